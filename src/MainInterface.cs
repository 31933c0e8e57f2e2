/*
 * A docked window with the directory tree on the left and the users linked to the selected
 * connection on the right. Host plugin events drive it: a connect request binds an LDAP entry into
 * Remote, a changed directory entry rebuilds the tree, and a changed connection reloads the list.
 * Dragging a tree node onto the list links that entry and its subtree through Main.AddSid, saves,
 * and reloads. The Delete key or the context menu removes selected links the same way. The tree
 * loads children one level at a time on selection, and the selected entry's attributes and SID
 * fill the details panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.DirectoryServices;
using Cydemex.CydemexPS.Server.Configuration.CydemexServerSettings.Connections;
using Plugin.Remote;
using Plugin.Alias;

using log4net;
using System.Reflection;

namespace Plugin.UI.ADUserConnector
{
    public partial class MainInterface : DockContent
    {
        /// <summary>
        /// One logger per declaring type, shared by all instances.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private Main owner;

        /// <summary>
        /// InitializeComponent runs first so the controls exist before any event arrives.
        /// OwnerPlugin is set before subscribing because every handler reads it. All three handlers
        /// share the one PluginEvent and filter by event type. FormClosed must remove them again,
        /// or the host keeps calling into a closed form.
        /// </summary>
        public MainInterface(Main ownerPlugin)
        {
            InitializeComponent();

            this.OwnerPlugin = ownerPlugin;
            OwnerPlugin.Host.PluginEvent += new PluginInterface.PluginEvent(Host_SelectedDirectoryEntryChanged);

            OwnerPlugin.Host.PluginEvent += new PluginInterface.PluginEvent(Host_SelectedConnectionChanged);
            OwnerPlugin.Host.PluginEvent += new PluginInterface.PluginEvent(Host_RemoteConnect);
        }

        /// <summary>
        /// Reuses the connect button's logic. It passes null event args, which that handler never
        /// reads.
        /// </summary>
        private void Host_RemoteConnect(object sender, PluginInterface.PluginEventArgs e)
        {
            if (!(e is Plugin.Remote.RemoteConnectEvent)) return;

            toolStripButtonConnect_Click(sender, null);
        }

        private void Host_SelectedConnectionChanged(object sender, PluginInterface.PluginEventArgs e)
        {
            if (!(e is SelectedConnectionChangedEvent)) return;

            UpdateCydemexList();
        }

        private void Host_SelectedDirectoryEntryChanged(object sender, PluginInterface.PluginEventArgs e)
        {
            if (!(e is SelectedDirectoryEntryChangedEvent)) return;
            SelectedDirectoryEntryChangedEvent evt = (SelectedDirectoryEntryChangedEvent)e;
            // The tree is rebuilt from Remote.DirectoryEntry, not from the entry carried by the
            // event.
            UpdateADTree(evt.NewSelection);
        }

        /// <summary>
        /// If Remote holds no entry, the current tree is left as it is. Otherwise the tree is
        /// cleared and gets the root plus one level of children; deeper levels are loaded by
        /// treeADUsers_AfterSelect.
        /// </summary>
        private void UpdateADTree(DirectoryEntry entry)
        {
            if (OwnerPlugin.Remote.HasDirectoryEntry)
            {
                try
                {
                    treeADUsers.BeginUpdate();
                    treeADUsers.Nodes.Clear();
                    TreeNode treeRoot = treeADUsers.Nodes.Add(OwnerPlugin.Remote.DirectoryEntry.Name);
                    treeRoot.Tag = OwnerPlugin.Remote.DirectoryEntry;
                    try
                    {
                        foreach (DirectoryEntry entryChild in OwnerPlugin.Remote.DirectoryEntry.Children)
                        {
                            TreeNode treeChild = treeRoot.Nodes.Add(entryChild.Name);
                            treeChild.Tag = entryChild;
                            SetEntryImage(entryChild, treeChild);
                        }
                    }
                    finally
                    {
                        // The root is expanded even if listing children fails partway, so whatever
                        // was added stays visible.
                        treeRoot.Expand();
                    }
                }
                finally
                {
                    // EndUpdate sits in finally so drawing resumes even when the directory throws.
                    // The exception still reaches the event raiser.
                    treeADUsers.EndUpdate();
                }
            }
        }

        public Main OwnerPlugin
        {
            get { return owner; }
            set { owner = value; }
        }

        /// <summary>
        /// Loads children the first time a node is selected. A node without children, such as a
        /// user or an empty unit, asks the directory again on each selection and adds nothing.
        /// </summary>
        private void treeADUsers_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Nodes.Count == 0)
            {
                DirectoryEntry parentEntry = (DirectoryEntry)e.Node.Tag;
                if (parentEntry != null && parentEntry.Children != null)
                {
                    foreach (DirectoryEntry entry in parentEntry.Children)
                    {
                        TreeNode treeChild = e.Node.Nodes.Add(entry.Name);
                        treeChild.Tag = entry;
                        SetEntryImage(entry, treeChild);
                    }
                }
            }

            // SelectedNode is the node just selected here, so this is the same node as e.Node.
            if (treeADUsers.SelectedNode.Tag != null && treeADUsers.SelectedNode.Tag is DirectoryEntry)
            {
                DirectoryEntry entry = (DirectoryEntry)treeADUsers.SelectedNode.Tag;
                PropertyTable table = new PropertyTable();

                foreach (string propertyName in entry.Properties.PropertyNames)
                {
                    // Mono also lists a property that was only looked up (objectSid below), with
                    // no values. It is no attribute of the entry and is not shown.
                    if (entry.Properties[propertyName].Count == 0) continue;

                    PropertySpec spec = new PropertySpec(propertyName, typeof(string), null, "Beskrivning");
                    spec.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };

                    table.Properties.Add(spec);

                    // Values are joined with ", " and the trailing separator is cut off. For
                    // example, "top" and "person" give "top, person". The Count check above keeps
                    // the builder non-empty, so Remove never gets a negative start.
                    StringBuilder sb = new StringBuilder();
                    foreach (Object value in entry.Properties[propertyName])
                    {
                        sb.Append(value.ToString() + ", ");
                    }

                    table[propertyName] = sb.Remove(sb.Length - 2, 2).ToString();
                }

                // Entries without a SID, such as units and containers, clear the SID box instead
                // of keeping the previous entry's value.
                Object objectSidValue = entry.Properties["objectSid"].Value;
                if (objectSidValue != null)
                {
                    textCydemexSid.Text = OwnerPlugin.ByteToString((byte[])objectSidValue);
                }
                else
                {
                    textCydemexSid.Text = string.Empty;
                }

                propertyGrid.SelectedObject = table;
            }
        }

        /// <summary>
        /// Maps the lowercased schema class to an index in imageListTrees: user 2 (user_gray),
        /// group 5 (group), organizationalunit 4 (folder_brick), container 0 (folder), computer 6
        /// (computer), anything else 3 (page_white).
        /// </summary>
        private void SetEntryImage(DirectoryEntry entry, TreeNode node)
        {
            if (entry.SchemaClassName.ToLower().Equals("user"))
            {
                node.ImageIndex = 2;
                node.SelectedImageIndex = 2;
            }
            else if (entry.SchemaClassName.ToLower().Equals("group"))
            {
                node.ImageIndex = 5;
                node.SelectedImageIndex = 5;
            }
            else if (entry.SchemaClassName.ToLower().Equals("organizationalunit"))
            {
                node.ImageIndex = 4;
                node.SelectedImageIndex = 4;
            }
            else if (entry.SchemaClassName.ToLower().Equals("container"))
            {
                node.ImageIndex = 0;
                node.SelectedImageIndex = 0;
            }
            else if (entry.SchemaClassName.ToLower().Equals("computer"))
            {
                node.ImageIndex = 6;
                node.SelectedImageIndex = 6;
            }
            else
            {
                node.ImageIndex = 3;
                node.SelectedImageIndex = 3;
            }
        }

        private void treeADUsers_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Set the drag node and initiate the DragDrop
            treeADUsers.DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private void listDBUsers_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag is accepted as Move. listDBUsers_DragDrop ignores data that is not a
            // TreeNode with a DirectoryEntry tag.
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Only a dragged TreeNode tagged with a DirectoryEntry is acted on. AddSid links the whole
        /// subtree, one Save stores all the additions, and the list is reloaded from the store
        /// rather than updated item by item.
        /// </summary>
        private void listDBUsers_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                TreeNode treeNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                if (treeNode.Tag != null && treeNode.Tag is DirectoryEntry)
                {
                    DirectoryEntry entry = (DirectoryEntry)treeNode.Tag;

                    OwnerPlugin.AddSid(entry);

                    OwnerPlugin.CrudOperationsManager.Save();

                    UpdateCydemexList();
                }
            }
        }

        /// <summary>
        /// Clears the list, then calls RefreshCrud before reading so the list shows stored data. It
        /// reads through Alias.CrudOperationsManager, not Main's manager. With no selected
        /// connection, or a connection with no users, the list stays empty.
        /// </summary>
        private void UpdateCydemexList()
        {
            listDBUsers.BeginUpdate();
            listDBUsers.Items.Clear();
            OwnerPlugin.Alias.RefreshCrud();
            if (OwnerPlugin.Alias.SelectedConnection != null)
            {
                ConnectionSettings conn = OwnerPlugin.Alias.CrudOperationsManager.ReadConnection(OwnerPlugin.Alias.SelectedConnection.Guid);

                if (conn.Users != null)
                {
                    foreach (UserSettings userSettings in conn.Users)
                    {
                        ListViewItem item = listDBUsers.Items.Add(userSettings.Name);
                        item.Tag = userSettings;
                        // The tooltip shows the Guid and the Sid on two lines.
                        item.ToolTipText = string.Format("Guid: {0}{1}Sid: {2}", userSettings.Guid, Environment.NewLine, userSettings.Sid);
                        // The type codes match AddSid: 'G' gets the group image 5, and anything
                        // else gets the user image 2, the same icons as in the tree.
                        if (userSettings.Type.Equals('G'))
                        {
                            item.ImageIndex = 5;
                        }
                        else
                        {
                            item.ImageIndex = 2;
                        }
                    }
                }
            }
            listDBUsers.EndUpdate();
        }

        private void taBortToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteItems();
        }

        /// <summary>
        /// With nothing selected, nothing happens. Otherwise every selected item tagged with
        /// UserSettings is deleted by Guid, one Save follows, and the list is rebuilt instead of
        /// removing items directly.
        /// </summary>
        private void DeleteItems()
        {
            if (listDBUsers.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in listDBUsers.SelectedItems)
                {
                    if (item.Tag != null && item.Tag is UserSettings)
                    {
                        UserSettings userSettings = (UserSettings)item.Tag;
                        OwnerPlugin.CrudOperationsManager.DeleteUser(userSettings.Guid);
                    }
                }

                OwnerPlugin.CrudOperationsManager.Save();

                UpdateCydemexList();
            }
        }

        private void listDBUsers_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete) DeleteItems();
        }

        private void MainInterface_FormClosed(object sender, FormClosedEventArgs e)
        {
            // These removals mirror the three subscriptions in the constructor.
            OwnerPlugin.Host.PluginEvent -= new PluginInterface.PluginEvent(Host_SelectedDirectoryEntryChanged);
            OwnerPlugin.Host.PluginEvent -= new PluginInterface.PluginEvent(Host_SelectedConnectionChanged);
            OwnerPlugin.Host.PluginEvent -= new PluginInterface.PluginEvent(Host_RemoteConnect);
        }

        private void MainInterface_Load(object sender, EventArgs e)
        {
            // Fills the list as soon as the window loads, before any connection-change event has
            // arrived.
            UpdateCydemexList();
        }

        private void listDBUsers_SizeChanged(object sender, EventArgs e)
        {
            // The single column always spans the list's width.
            this.columnHeaderDBUsersList.Width = listDBUsers.Width;
        }

        private void toolStripMenuItemUpdate_Click(object sender, EventArgs e)
        {
            UpdateCydemexList();
        }

        private void toolStripButtonToggleDetails_Click(object sender, EventArgs e)
        {
            // The details panel starts hidden (set in the designer), and each click flips it.
            panelMiddle.Visible = !panelMiddle.Visible;
        }

        private void toolStripButtonConnect_Click(object sender, EventArgs e)
        {
            try
            {
                DirectoryEntry activeDirectoryEntry = new DirectoryEntry("LDAP://" + OwnerPlugin.Remote.Domain, OwnerPlugin.Remote.Username, OwnerPlugin.Remote.Password,
                    AuthenticationTypes.Secure | AuthenticationTypes.Delegation);
                // Reading Name makes the entry bind to the server, so a bad domain or bad
                // credentials throw here, before the entry is stored.
                log.Info("Ansluten till " + activeDirectoryEntry.Name);
                OwnerPlugin.Remote.DirectoryEntry = activeDirectoryEntry;
            }
            catch (Exception ex)
            {
                // Failures are logged and shown. Remote keeps the entry it had before.
                log.Info("Kunde inte ansluta till.", ex);
                // Also reached through Host_RemoteConnect, so a connect request from another
                // plugin shows this dialog on failure too.
                MessageBox.Show(this, "Kunde inte ansluta till " + OwnerPlugin.Remote.Domain + ": " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void MainInterface_Resize(object sender, EventArgs e)
        {
            // Keeps the two lists equal in width. For example, a form 708 wide gives a left panel
            // of 354.
            panelLeft.Width = this.Width / 2;
        }
    }
}
