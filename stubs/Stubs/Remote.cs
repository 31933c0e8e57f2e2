// Stand-in for the host's sibling plug-in Remote: it holds the directory's address and
// credentials and the entry of the open directory connection. The real plug-in ships with the
// host program.
using System.Configuration;
using System.DirectoryServices;
using PluginInterface;

namespace Plugin.Remote
{
    /// <summary>
    /// Sent through the host when the user asks to connect to the directory.
    /// </summary>
    public class RemoteConnectEvent : PluginEventArgs
    {
    }

    /// <summary>
    /// Sent through the host when a directory entry has been stored.
    /// </summary>
    public class SelectedDirectoryEntryChangedEvent : PluginEventArgs
    {
        public DirectoryEntry NewSelection { get; set; }
    }

    public class Remote : PluginBase
    {
        private DirectoryEntry directoryEntry;

        public override string Name
        {
            get { return "Remote"; }
        }

        public string Domain { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// Reads the settings Domain, Username and Password.
        /// </summary>
        public override void Initialize()
        {
            Domain = ConfigurationManager.AppSettings["Domain"];
            Username = ConfigurationManager.AppSettings["Username"];
            Password = ConfigurationManager.AppSettings["Password"];
        }

        public DirectoryEntry DirectoryEntry
        {
            get { return directoryEntry; }
            set
            {
                directoryEntry = value;
                if (IsInPluginEnvironment) Host.RaiseEvent(this, new SelectedDirectoryEntryChangedEvent { NewSelection = value });
            }
        }

        public bool HasDirectoryEntry
        {
            get { return directoryEntry != null; }
        }
    }
}
