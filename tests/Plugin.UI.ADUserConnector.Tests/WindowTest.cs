/*
 * Base fixture for the test classes. Every test gets a fresh copy of sample.xml as
 * connections.xml, a cleared log, and a new example host that shows the plug-in window. The
 * helpers find controls by name anywhere in the window, click toolbar, context menu and host menu
 * items, call protected On methods by reflection, and read the saved file anew. xUnit builds one
 * instance per test and disposes it afterwards. Parallel runs are off because all tests share one
 * file, the static log and the open forms.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cydemex.CydemexPS.Server.Configuration.CydemexServerSettings;
using Cydemex.CydemexPS.Server.Configuration.CydemexServerSettings.Connections;
using ExampleHost;
using log4net.Appender;
using log4net.Config;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Plugin.UI.ADUserConnector.Tests
{
    /// <summary>
    /// Starts the example host on a fresh copy of the sample configuration, which shows the
    /// plug-in's window, and reaches the window's controls as a user would.
    /// </summary>
    public abstract class WindowTest : IDisposable
    {
        /// <summary>
        /// One static appender collects log4net events for all tests. The static constructor
        /// attaches it once, and each test clears it.
        /// </summary>
        protected static readonly MemoryAppender Log = new MemoryAppender();
        protected static readonly string ConfigurationFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "connections.xml");

        protected readonly HostWindow Host;
        protected readonly Main Plugin;
        protected readonly MainInterface Window;

        static WindowTest()
        {
            BasicConfigurator.Configure(Log);
        }

        protected WindowTest()
        {
            // Overwriting with the sample undoes whatever the previous test saved. It has to
            // happen before the host is built, because the host's constructor reads the
            // connections for its menu.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.xml"), ConfigurationFile, true);
            Log.Clear();
            Host = new HostWindow();
            Host.Show();
            // DoEvents runs the host's queued Load work, which shows the plug-in window, so
            // MainInterface is open when the test body starts.
            Application.DoEvents();
            Plugin = Host.Plugin;
            Window = (MainInterface)Plugin.MainInterface;
        }

        public void Dispose()
        {
            Window.Close();
            Host.Close();
        }

        protected T Find<T>(string name) where T : Control
        {
            // Passing true makes Find search nested containers. Single fails the test if the name
            // is missing or repeated.
            return (T)Window.Controls.Find(name, true).Single();
        }

        protected ListView List
        {
            get { return Find<ListView>("listDBUsers"); }
        }

        protected TreeView Tree
        {
            get { return Find<TreeView>("treeADUsers"); }
        }

        protected void ClickToolbar(string name)
        {
            Find<ToolStrip>("toolStripMain").Items[name].PerformClick();
        }

        protected void ClickContextMenu(string name)
        {
            // PerformClick raises the item's Click without opening the menu.
            List.ContextMenuStrip.Items[name].PerformClick();
        }

        protected void ClickHostMenu(params string[] path)
        {
            // Matches a top-level item by exact text and, when a second element is given, one
            // drop-down item under it.
            ToolStripItem item = Host.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == path[0]);
            if (path.Length > 1)
            {
                item = ((ToolStripMenuItem)item).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == path[1]);
            }
            item.PerformClick();
        }

        /// <summary>
        /// Raises a control's event as Windows Forms does, through its protected On method.
        /// </summary>
        protected static void Raise(Control control, string method, EventArgs e)
        {
            // Finds the protected method declared on Control. Invoke still calls it virtually, so
            // a subclass override runs.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        protected static bool Logged(string message)
        {
            // Compares the whole rendered message, not a part of it.
            return Log.GetEvents().Any(e => e.RenderedMessage == message);
        }

        protected static string[] ListedNames(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
        }

        /// <summary>
        /// The users of a connection as the file holds them now.
        /// </summary>
        protected static UserSettings[] SavedUsers(string connection)
        {
            // A new manager reads the file at this moment, so the result shows only what has been
            // saved.
            return new XmlConfigurationManager(ConfigurationFile).CrudOperationManager.Connections.Single(c => c.Name == connection).Users.ToArray();
        }
    }
}
