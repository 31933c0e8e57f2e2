/*
 * Drives the plug-in's directory side through its window: connecting from the toolbar or the host
 * menu, loading tree children on selection, the read-only details grid and SID box, and dropping
 * tree nodes onto the list to link them to the selected connection. Each directory test first
 * connects, then finds nodes by their exact text. Every TreeNode carries its DirectoryEntry in
 * Tag, so WithSid can place a SID in the entry's property cache before the node is selected or
 * dropped. Children are checked as sorted text:imageIndex pairs, which fixes both what is shown
 * and which image each entry gets.
 */
using System;
using System.ComponentModel;
using System.DirectoryServices;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Plugin.UI.ADUserConnector.Tests
{
    /// <summary>
    /// The jobs that need the directory stand-in: connect, browse, details, link.
    /// </summary>
    public class DirectoryTests : WindowTest
    {
        /// <summary>
        /// The SID box and the saved user are expected to show exactly these strings, so Bytes must
        /// produce the bytes that the plug-in's hex conversion turns back into them.
        /// </summary>
        private static readonly string AnnaSid = "010500000000000515000000DD9CE53B78AC3F842B379EC850040000";
        private static readonly string EkonomiSid = "010500000000000515000000DD9CE53B78AC3F842B379EC852040000";

        private static byte[] Bytes(string hex)
        {
            // Reads two hex characters per byte in base 16: "010A" gives { 0x01, 0x0A }. An odd
            // length drops the last character, since Length / 2 rounds down.
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }

        private TreeNode Node(TreeNodeCollection nodes, string text)
        {
            // Single throws when no node, or more than one node, has the text, so a missing or
            // duplicated entry fails the test right here.
            return nodes.Cast<TreeNode>().Single(node => node.Text == text);
        }

        /// <summary>
        /// Puts the SID's bytes into the entry's cache, as .NET Framework hands objectSid over.
        /// </summary>
        private static TreeNode WithSid(TreeNode node, string hex)
        {
            ((DirectoryEntry)node.Tag).Properties["objectSid"].Value = Bytes(hex);
            // Returns the node so the lookup can be wrapped inline. The cast throws if Tag holds
            // anything but a DirectoryEntry.
            return node;
        }

        private TreeNode Personal()
        {
            // Tree.Nodes[0] is the root. Setting SelectedNode raises the tree's selection events,
            // which these tests rely on to load children and fill the details.
            TreeNode personal = Node(Tree.Nodes[0].Nodes, "ou=Personal");
            Tree.SelectedNode = personal;
            return personal;
        }

        private void Drop(TreeNode node)
        {
            // Calls OnDragDrop directly with a DataObject wrapping the node, so no real mouse drag
            // is needed. Both the allowed and the chosen effect are Move; the key state and
            // coordinates are zero.
            Raise(List, "OnDragDrop", new DragEventArgs(new DataObject(node), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
        }

        private void AssertRootAndFirstLevel()
        {
            TreeNode root = Tree.Nodes.Cast<TreeNode>().Single();
            Assert.Equal("dc=example", root.Text);
            Assert.True(root.IsExpanded);
            // Sorting the text:imageIndex pairs makes the check independent of the order in which
            // the directory returns children.
            Assert.Equal(new[] { "cn=Computers:0", "ou=Personal:4" }, root.Nodes.Cast<TreeNode>().Select(node => node.Text + ":" + node.ImageIndex).OrderBy(text => text));
        }

        [Fact]
        public void ConnectFromToolbarOrHostFillsTheTree()
        {
            // The host menu's Anslut raises a RemoteConnectEvent through the host, and the plug-in
            // must answer it the way it answers the toolbar button.
            ClickHostMenu("Anslut");
            AssertRootAndFirstLevel();

            // Clearing the tree first proves that the toolbar button refills it, rather than the
            // host's earlier result still being there.
            Tree.Nodes.Clear();
            ClickToolbar("toolStripButtonConnect");
            AssertRootAndFirstLevel();
        }

        [Fact]
        public void ConnectWithWrongPasswordIsLoggedShownAndKeepsTheOpenDirectory()
        {
            ClickToolbar("toolStripButtonConnect");
            DirectoryEntry open = Plugin.Remote.DirectoryEntry;
            string shown = null;
            // A Forms timer still ticks inside the message box's modal loop. It can therefore
            // record the box's caption and close it; without the timer, ClickToolbar would block.
            Timer closeMessage = new Timer { Interval = 50 };
            closeMessage.Tick += (sender, e) =>
            {
                Form message = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal);
                if (message == null) return;
                shown = message.Text;
                message.Close();
            };
            closeMessage.Start();

            Plugin.Remote.Password = "fel";
            ClickToolbar("toolStripButtonConnect");
            closeMessage.Stop();

            Assert.True(Logged("Kunde inte ansluta till."));
            Assert.Equal(Window.Text, shown);
            // The failed attempt must leave the Remote plug-in's earlier entry in place, the same
            // instance, and the tree must still show the earlier result.
            Assert.Same(open, Plugin.Remote.DirectoryEntry);
            AssertRootAndFirstLevel();
        }

        [Fact]
        public void SelectingANodeLoadsItsChildrenOnce()
        {
            ClickToolbar("toolStripButtonConnect");
            TreeNode personal = Personal();
            // Selecting another node and then returning checks that a second selection does not
            // add the children again.
            Tree.SelectedNode = Node(Tree.Nodes[0].Nodes, "cn=Computers");
            Tree.SelectedNode = personal;

            Assert.Equal(new[] { "cn=Anna Andersson:2", "cn=Bertil Berg:2", "cn=Ekonomi:5" }, personal.Nodes.Cast<TreeNode>().Select(node => node.Text + ":" + node.ImageIndex).OrderBy(text => text));
            // cn=Computers was loaded when it was selected. It must hold exactly one child, or
            // Single throws, and that child must have image index 6.
            Assert.Equal(6, Node(Tree.SelectedNode.Parent.Nodes, "cn=Computers").Nodes.Cast<TreeNode>().Single().ImageIndex);
        }

        [Fact]
        public void DetailsShowEveryAttributeReadOnlyAndTheSid()
        {
            ClickToolbar("toolStripButtonConnect");
            TreeNode personal = Personal();

            object table = Find<PropertyGrid>("propertyGrid").SelectedObject;
            PropertyDescriptorCollection rows = TypeDescriptor.GetProperties(table);
            Assert.Equal(new[] { "description", "objectclass", "ou" }, rows.Cast<PropertyDescriptor>().Select(row => row.Name).OrderBy(name => name));
            // Each row must be read-only, which PropertyTable derives from a ReadOnlyAttribute in
            // each spec's attributes.
            Assert.All(rows.Cast<PropertyDescriptor>(), row => Assert.True(row.IsReadOnly));
            // Reads the value through the descriptor, as the grid does, and expects this exact
            // string.
            Assert.Equal("Anstallda, Konsulter", rows["description"].GetValue(table));
            // A node with no objectSid leaves the SID box empty.
            Assert.Equal(string.Empty, Find<TextBox>("textCydemexSid").Text);

            Tree.SelectedNode = WithSid(Node(personal.Nodes, "cn=Anna Andersson"), AnnaSid);
            Assert.Equal(AnnaSid, Find<TextBox>("textCydemexSid").Text);

            // Each click flips panelMiddle's visibility; two clicks check both directions.
            ClickToolbar("toolStripButtonToggleDetails");
            Assert.True(Find<Panel>("panelMiddle").Visible);
            ClickToolbar("toolStripButtonToggleDetails");
            Assert.False(Find<Panel>("panelMiddle").Visible);
        }

        [Fact]
        public void DroppingAUserOrGroupLinksItToTheSelectedConnectionOnly()
        {
            // Selects the connection named Test through the host menu, which the drops below need.
            ClickHostMenu("Anslutningar", "Test");
            ClickToolbar("toolStripButtonConnect");
            TreeNode personal = Personal();
            TreeNode anna = WithSid(Node(personal.Nodes, "cn=Anna Andersson"), AnnaSid);

            Drop(anna);
            Drop(WithSid(Node(personal.Nodes, "cn=Ekonomi"), EkonomiSid));
            // SavedUsers reads the file again, so both drops must already be saved. The type
            // letter is U for the user and G for the group.
            Assert.Equal(new[] { "Anna Andersson " + AnnaSid + " U", "Ekonomi " + EkonomiSid + " G" }, SavedUsers("Test").Select(user => user.Name + " " + user.Sid + " " + user.Type));
            Assert.Equal(new[] { "Anna Andersson", "Ekonomi" }, ListedNames(List));

            // With no connection selected, a drop must leave the file unchanged.
            Plugin.Alias.SelectedConnection = null;
            Drop(anna);
            Assert.Equal(2, SavedUsers("Test").Length);
        }

        [Fact]
        public void ByteToStringGivesTwoUpperCaseHexDigitsPerByte()
        {
            // Two bytes give four upper-case characters, and the leading zero of 0x01 is kept.
            Assert.Equal("010A", Plugin.ByteToString(new byte[] { 0x01, 0x0a }));
        }
    }
}
