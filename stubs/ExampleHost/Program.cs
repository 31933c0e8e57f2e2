// Stand-in for the host program: it loads the sibling plug-ins Alias and Remote and this
// plug-in, and shows the plug-in's window. Its menu does for a user what the host's other
// plug-ins do: connect to the directory and select a server connection.
using System;
using System.Windows.Forms;
using Cydemex.CydemexPS.Server.Configuration.CydemexServerSettings.Connections;
using log4net.Config;
using PluginInterface;
using Plugin.UI.ADUserConnector;

namespace ExampleHost
{
    public class HostWindow : Form
    {
        private readonly PluginHost host = new PluginHost();
        private readonly Main plugin = new Main();

        public HostWindow()
        {
            Plugin.Alias.Alias alias = new Plugin.Alias.Alias();
            Plugin.Remote.Remote remote = new Plugin.Remote.Remote();
            host.Load(alias);
            host.Load(remote);
            host.Load(plugin);
            alias.Initialize();
            remote.Initialize();
            plugin.Initialize();

            MenuStrip menu = new MenuStrip();
            menu.Items.Add("Anslut", null, (sender, e) => host.RaiseEvent(this, new Plugin.Remote.RemoteConnectEvent()));
            ToolStripMenuItem connections = new ToolStripMenuItem("Anslutningar");
            foreach (ConnectionSettings connection in alias.CrudOperationsManager.Connections)
            {
                connections.DropDownItems.Add(connection.Name, null, (sender, e) => alias.SelectedConnection = connection);
            }
            menu.Items.Add(connections);
            menu.Items.Add(plugin.Caption, null, (sender, e) => ShowPlugin());
            Controls.Add(menu);
            MainMenuStrip = menu;
            Text = plugin.Name;
            Size = new System.Drawing.Size(480, 100);
            // Shown after Load: Mono sends the keys of a window shown during Load to this one.
            Load += (sender, e) => BeginInvoke(new Action(ShowPlugin));
        }

        public PluginHost Host
        {
            get { return host; }
        }

        public Main Plugin
        {
            get { return plugin; }
        }

        /// <summary>
        /// Without a DockPanel the window is shown on its own.
        /// </summary>
        public void ShowPlugin()
        {
            WeifenLuo.WinFormsUI.Docking.DockContent window = plugin.MainInterface;
            window.Text = plugin.Caption;
            window.Show();
        }

        [STAThread]
        public static void Main()
        {
            BasicConfigurator.Configure();
            Application.Run(new HostWindow());
        }
    }
}
