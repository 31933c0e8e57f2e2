/*
 * Links Active Directory users and groups to the connection currently selected in the Alias plugin
 * and opens the window that does this. Alias and Remote are fetched from the host inside the
 * plugin environment and otherwise created and initialized locally. The managers form a chain:
 * ConfManager comes from Alias, ConnectionManager from ConfManager, and CrudOperationsManager from
 * ConnectionManager, each fetched once and cached. AddSid walks a directory subtree and adds a
 * user record for each user or group, but stores nothing itself, so callers must call
 * CrudOperationsManager.Save afterwards.
 */
using System;
using PluginInterface;
using System.DirectoryServices;
using Cydemex.CydemexPS.Server.Configuration.CydemexServerSettings.Connections;
using Plugin.UI.ADUserConnector;
using System.Security.Principal;
using Plugin.Remote;
using Plugin.Alias;
using WeifenLuo.WinFormsUI.Docking;
using Cydemex.CydemexPS.Server.Configuration.CydemexServerSettings;

using log4net;
using System.Reflection;

namespace Plugin.UI.ADUserConnector
{
    /// <summary>
    /// Allows user to connect user information from a path on Active Directory.
    /// </summary>
    public class Main : UIPluginBase
    {
        /// <summary>
        /// One logger per declaring type, shared by all instances.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The three manager fields stay null until their getter succeeds, so a failed fetch is
        /// tried again on the next access.
        /// </summary>
        private IConfigurationManager configurationManager;

        private ICydemexServerConnectionManager connectionManager;
        private ICydemexServerConnectionCrudOperations crudOperationsManager;

        /// <summary>
        /// The window is kept so repeated opens show the same form until it is disposed.
        /// </summary>
        private MainInterface mainInterface;

        #region Property overrides
        public override string Name
        {
            get { return "Aliasanvändarkoppling"; }
        }

        public override string Description
        {
            get { return "Verktyg för att koppla active directory användare till Agdas behörighetssystem."; }
        }

        public override string Author
        {
            get { return "Nils Exempelsson"; }
        }
        #endregion

        #region Methods overrides and initializes
        /// <summary>
        /// Nothing is set up here. Every dependency is fetched lazily by the getters below.
        /// </summary>
        public override void Initialize()
        {
        }

        public override void Dispose()
        {
        }
        #endregion

        #region UIPluginBase Members

        public override string Caption
        {
            get { return "Användaranslutningskoppling"; }
        }

        public override UIPluginCategory Category
        {
            get { return UIPluginCategory.Tools; }
        }

        public override DockContent MainInterface
        {
            get 
            {
                // A closed and disposed form can't be shown again, so a new one is built in its
                // place.
                if (mainInterface == null || mainInterface.IsDisposed)
                {
                    mainInterface = new MainInterface(this);
                }
                
                return mainInterface;
            }
        }

        private Plugin.Alias.Alias alias;
        public Plugin.Alias.Alias Alias
        {
            get
            {
                if (alias == null)
                {
                    // Inside the host, the shared instance comes from PluginServices. Outside it,
                    // a private instance is built and must be initialized before use.
                    if (this.IsInPluginEnvironment)
                    {
                        alias = (Plugin.Alias.Alias)this.Host.PluginServices.GetInstance(typeof(Plugin.Alias.Alias));
                    }
                    else
                    {
                        alias = new Plugin.Alias.Alias();
                        alias.Initialize();
                    }
                }
                return alias;
            }
        }

        private Plugin.Remote.Remote remote = null;
        public Plugin.Remote.Remote Remote
        {
            get
            {
                if (remote == null)
                {
                    // This getter asks Host.GetInstance directly, while Alias goes through
                    // Host.PluginServices.
                    if (this.IsInPluginEnvironment)
                    {
                        remote = (Plugin.Remote.Remote)this.Host.GetInstance(typeof(Plugin.Remote.Remote));
                    }
                    else
                    {
                        remote = new Plugin.Remote.Remote();
                        remote.Initialize();
                    }
                }
                return remote;
            }
        }

        public ICydemexServerConnectionManager ConnectionManager
        {
            get
            {
                // Exceptions are logged and swallowed, so callers get null and must check for it.
                if (connectionManager == null)
                {
                    try
                    {
                        log.Info("Hämtar ConnectionManager");
                        connectionManager = ConfManager.CydemexServerConnectionManager;
                    }
                    catch (Exception exception)
                    {
                        log.Error("Kunde inte hämta ConnectionManager", exception);
                    }
                }
                return connectionManager;
            }
        }

        public ICydemexServerConnectionCrudOperations CrudOperationsManager
        {
            get
            {
                // If ConnectionManager is null, no attempt is made and null is returned.
                if (crudOperationsManager == null && ConnectionManager != null)
                {
                    try
                    {
                        log.Info("Hämtar CrudOperationsManager");
                        crudOperationsManager = ConnectionManager.CrudOperationManager;
                    }
                    catch (Exception exception)
                    {
                        log.Error("Kunde inte hämta CrudOperationsManager", exception);
                    }
                }
                return crudOperationsManager;
            }
        }

        public IConfigurationManager ConfManager
        {
            get
            {
                if (configurationManager == null)
                {
                    try
                    {
                        log.Info("Ansluter till ConfigurationManager...");
                        // Head of the manager chain. A failure here leaves ConnectionManager and
                        // CrudOperationsManager null as well.
                        configurationManager = Alias.ConfManager;
                    }
                    catch (Exception exception)
                    {
                        log.Error("Kunde inte ansluta till ConfigurationManager", exception);
                    }
                }
                return configurationManager;
            }
        }

        public void AddSid(DirectoryEntry entry)
        {
            // Does nothing when no connection is selected in Alias, so a drop without a selection
            // links nobody.
            if (entry == null) return;
            if (!Alias.HasSelection) return;

            try
            {
                // The class name match ignores case. Only users and groups become records; other
                // entries are only walked through.
                if (string.Compare(entry.SchemaClassName, "user", true) == 0 ||
                    string.Compare(entry.SchemaClassName, "group", true) == 0)
                {
                    // An entry with no objectSid gives a null array, and ByteToString then throws;
                    // the catch below logs it and the walk goes on.
                    string sid = ByteToString((byte[])entry.Properties["objectSid"].Value);
                    string name = entry.Properties["name"].Value.ToString();

                    // CreateUser and AddUser both get the selected connection's Guid, so the
                    // record is filled in between and added to that connection.
                    UserSettings userSettings = CrudOperationsManager.CreateUser(Alias.SelectedConnection.Guid);
                    userSettings.Name = name;
                    userSettings.Sid = sid;

                    // The objectClass check is case-sensitive, unlike the class name check above,
                    // so a value such as "Group" would be typed 'U'.
                    if (HasProperty(entry, "objectClass", "group"))
                    {
                        userSettings.Type = 'G';
                    }
                    else
                    {
                        userSettings.Type = 'U';
                    }

                    CrudOperationsManager.AddUser(userSettings, Alias.SelectedConnection.Guid);
                    log.Info(name + " är länkad till " + Alias.SelectedConnection.Name);
                }
            }
            catch (Exception exception)
            {
                // A failing entry is only logged as a warning. Its children are still visited
                // below.
                log.Warn("Fel vid länkning av " + entry.Name, exception);
            }

            // The walk recurses into the children of every entry, so dropping an organizational
            // unit links every user and group beneath it. Enumerating the children is outside the
            // try, so an error there reaches the caller.
            foreach (DirectoryEntry child in entry.Children)
            {
                AddSid(child);
            }
        }

        /// <summary>
        /// True when any value of a possibly multi-valued property has a ToString that exactly
        /// equals value. A property with no values gives false.
        /// </summary>
        private bool HasProperty(DirectoryEntry entry, string propertyName, string value)
        {
            foreach (var property in entry.Properties[propertyName])
            {
                if(property.ToString().Equals(value)) return true;
            }

            return false;
        }

        /// <summary>
        /// Writes each byte as two hex digits and upper-cases the result. For example, bytes 0x01,
        /// 0x05, 0xAB give "0105AB", twice as many characters as bytes. An empty array gives an
        /// empty string.
        /// </summary>
        internal string ByteToString(byte[] SID)
        {
            string sidString = string.Empty;

            foreach (byte b in SID)
                sidString += String.Format("{0:x2}", b);

            return sidString.ToUpper();
        }
        #endregion
    }
}
