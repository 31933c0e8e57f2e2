// Stand-in for the host's sibling plug-in Alias: it opens the server's configuration and
// holds the connection that the user selected. The real plug-in ships with the host program.
using System;
using System.Configuration;
using System.IO;
using Cydemex.CydemexPS.Server.Configuration.CydemexServerSettings;
using Cydemex.CydemexPS.Server.Configuration.CydemexServerSettings.Connections;
using PluginInterface;

namespace Plugin.Alias
{
    /// <summary>
    /// Sent through the host when another connection is selected.
    /// </summary>
    public class SelectedConnectionChangedEvent : PluginEventArgs
    {
    }

    public class Alias : PluginBase
    {
        private string configurationFile;
        private IConfigurationManager confManager;
        private ICydemexServerConnectionCrudOperations crudOperationsManager;
        private ConnectionSettings selectedConnection;

        public override string Name
        {
            get { return "Alias"; }
        }

        /// <summary>
        /// Reads the setting ConfigurationFile, a path beside the program.
        /// </summary>
        public override void Initialize()
        {
            configurationFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["ConfigurationFile"]);
        }

        /// <summary>
        /// Opened on first use; throws while the configuration can't be opened.
        /// </summary>
        public IConfigurationManager ConfManager
        {
            get { return confManager ?? (confManager = new XmlConfigurationManager(configurationFile)); }
        }

        public ICydemexServerConnectionCrudOperations CrudOperationsManager
        {
            get
            {
                if (crudOperationsManager == null) RefreshCrud();
                return crudOperationsManager;
            }
        }

        /// <summary>
        /// Reads the connections again, with what has been saved since.
        /// </summary>
        public void RefreshCrud()
        {
            crudOperationsManager = ConfManager.CydemexServerConnectionManager.CrudOperationManager;
        }

        public bool HasSelection
        {
            get { return selectedConnection != null; }
        }

        public ConnectionSettings SelectedConnection
        {
            get { return selectedConnection; }
            set
            {
                selectedConnection = value;
                if (IsInPluginEnvironment) Host.RaiseEvent(this, new SelectedConnectionChangedEvent());
            }
        }
    }
}
