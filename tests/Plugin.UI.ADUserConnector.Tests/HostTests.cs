/*
 * Covers the plug-in's host side: reopening its window after a close, listing the users linked to
 * the selected connection, removing them, and reaching the configuration with no host present. The
 * tests drive the example host's menus and read the file back through SavedUsers, so each step is
 * checked both in the list and in what was saved. A second, separate configuration reader writes
 * changes, to show how the list reacts to edits made outside the plug-in.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cydemex.CydemexPS.Server.Configuration.CydemexServerSettings;
using Cydemex.CydemexPS.Server.Configuration.CydemexServerSettings.Connections;
using Xunit;

namespace Plugin.UI.ADUserConnector.Tests
{
    /// <summary>
    /// The jobs that need the host and the configuration: open, list, delete, service chain.
    /// </summary>
    public class HostTests : WindowTest
    {
        [Fact]
        public void WindowOpensAndAfterCloseTheHostOpensANewOne()
        {
            // The window is already visible because the host shows it right after its own Load.
            Assert.True(Window.Visible);
            Assert.Same(Window, Plugin.MainInterface);

            // After Close, the plug-in must hand out a new window. That window must list the
            // connection selected while no window was open.
            Window.Close();
            ClickHostMenu("Anslutningar", "Produktion");
            ClickHostMenu(Plugin.Caption);

            MainInterface reopened = (MainInterface)Plugin.MainInterface;
            Assert.NotSame(Window, reopened);
            Assert.True(reopened.Visible);
            Assert.Equal(new[] { "Anna Andersson", "Ekonomi" }, ListedNames((ListView)reopened.Controls.Find("listDBUsers", true).Single()));
            reopened.Close();
        }

        [Fact]
        public void SelectedConnectionFillsTheListAndUppdateraReloads()
        {
            Assert.Empty(List.Items);

            ClickHostMenu("Anslutningar", "Produktion");
            Assert.Equal(new[] { "Anna Andersson", "Ekonomi" }, ListedNames(List));
            UserSettings anna = SavedUsers("Produktion")[0];
            // Indexes 2 and 5 are the same ones the tree uses for this user and this group.
            Assert.Equal(2, List.Items[0].ImageIndex);
            Assert.Equal(5, List.Items[1].ImageIndex);
            // The tooltip puts the Guid and the Sid on two lines, joined with Environment.NewLine.
            Assert.Equal("Guid: " + anna.Guid + Environment.NewLine + "Sid: " + anna.Sid, List.Items[0].ToolTipText);

            // A separate reader saves a third user to the file. The list must not change until
            // Uppdatera reloads it.
            ICydemexServerConnectionCrudOperations other = new XmlConfigurationManager(ConfigurationFile).CrudOperationManager;
            Guid produktion = other.Connections[0].Guid;
            UserSettings added = other.CreateUser(produktion);
            added.Name = "Cecilia Carlsson";
            added.Sid = "01";
            added.Type = 'U';
            other.AddUser(added, produktion);
            other.Save();
            Assert.Equal(2, List.Items.Count);
            ClickContextMenu("uppdateraToolStripMenuItem");
            Assert.Equal(new[] { "Anna Andersson", "Ekonomi", "Cecilia Carlsson" }, ListedNames(List));

            Plugin.Alias.SelectedConnection = null;
            Assert.Empty(List.Items);
        }

        [Fact]
        public void DeleteKeyAndTaBortRemoveTheSelectedEntries()
        {
            ClickHostMenu("Anslutningar", "Produktion");

            List.Items[0].Selected = true;
            // The Delete key goes through OnKeyDown, as a real key press would, and must update
            // both the file and the list at once.
            Raise(List, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            Assert.Equal(new[] { "Ekonomi" }, SavedUsers("Produktion").Select(user => user.Name));
            Assert.Equal(new[] { "Ekonomi" }, ListedNames(List));

            List.Items[0].Selected = true;
            ClickContextMenu("taBortToolStripMenuItem");
            Assert.Empty(SavedUsers("Produktion"));
            Assert.Empty(List.Items);
        }

        [Fact]
        public void FailingConfigurationIsLoggedGivesNullAndIsTriedAgain()
        {
            // A Main with no host, with the file moved away: the first access must log the failure
            // and give null instead of throwing.
            Main outsideHost = new Main();
            File.Move(ConfigurationFile, ConfigurationFile + ".away");

            Assert.Null(outsideHost.CrudOperationsManager);
            Assert.True(Logged("Kunde inte ansluta till ConfigurationManager"));

            File.Move(ConfigurationFile + ".away", ConfigurationFile);
            // Once the file is back, the same property succeeds, so the failure was not kept. The
            // connection found through the plug-in matches the one read through Alias.
            Assert.Equal("Produktion", outsideHost.CrudOperationsManager.ReadConnection(outsideHost.Alias.CrudOperationsManager.Connections[0].Guid).Name);
        }
    }
}
