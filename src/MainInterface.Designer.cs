namespace Plugin.UI.ADUserConnector
{
    partial class MainInterface
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainInterface));
            this.treeADUsers = new System.Windows.Forms.TreeView();
            this.imageListTrees = new System.Windows.Forms.ImageList(this.components);
            this.splitterLeft = new System.Windows.Forms.Splitter();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.taBortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uppdateraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitterRight = new System.Windows.Forms.Splitter();
            this.panelMiddle = new System.Windows.Forms.Panel();
            this.panelMiddleDown = new System.Windows.Forms.Panel();
            this.textCydemexSid = new System.Windows.Forms.TextBox();
            this.labelCydemexSid = new System.Windows.Forms.Label();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.labelSelected = new System.Windows.Forms.Label();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.labelADUsers = new System.Windows.Forms.Label();
            this.panelRight = new System.Windows.Forms.Panel();
            this.listDBUsers = new System.Windows.Forms.ListView();
            this.columnHeaderDBUsersList = new System.Windows.Forms.ColumnHeader();
            this.labelDBUsers = new System.Windows.Forms.Label();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonConnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonToggleDetails = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStrip.SuspendLayout();
            this.panelMiddle.SuspendLayout();
            this.panelMiddleDown.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeADUsers
            // 
            this.treeADUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeADUsers.ImageIndex = 0;
            this.treeADUsers.ImageList = this.imageListTrees;
            this.treeADUsers.Location = new System.Drawing.Point(0, 20);
            this.treeADUsers.Name = "treeADUsers";
            this.treeADUsers.SelectedImageIndex = 0;
            this.treeADUsers.Size = new System.Drawing.Size(354, 212);
            this.treeADUsers.TabIndex = 0;
            this.treeADUsers.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeADUsers_AfterSelect);
            this.treeADUsers.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeADUsers_ItemDrag);
            // 
            // imageListTrees
            // 
            this.imageListTrees.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTrees.ImageStream")));
            this.imageListTrees.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTrees.Images.SetKeyName(0, "folder.png");
            this.imageListTrees.Images.SetKeyName(1, "user_go.png");
            this.imageListTrees.Images.SetKeyName(2, "user_gray.png");
            this.imageListTrees.Images.SetKeyName(3, "page_white.png");
            this.imageListTrees.Images.SetKeyName(4, "folder_brick.png");
            this.imageListTrees.Images.SetKeyName(5, "group.png");
            this.imageListTrees.Images.SetKeyName(6, "computer.png");
            // 
            // splitterLeft
            // 
            this.splitterLeft.Location = new System.Drawing.Point(354, 25);
            this.splitterLeft.Name = "splitterLeft";
            this.splitterLeft.Size = new System.Drawing.Size(3, 232);
            this.splitterLeft.TabIndex = 1;
            this.splitterLeft.TabStop = false;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.taBortToolStripMenuItem,
            this.uppdateraToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(130, 48);
            // 
            // taBortToolStripMenuItem
            // 
            this.taBortToolStripMenuItem.Name = "taBortToolStripMenuItem";
            this.taBortToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.taBortToolStripMenuItem.Text = "Ta bort";
            this.taBortToolStripMenuItem.Click += new System.EventHandler(this.taBortToolStripMenuItem_Click);
            // 
            // uppdateraToolStripMenuItem
            // 
            this.uppdateraToolStripMenuItem.Name = "uppdateraToolStripMenuItem";
            this.uppdateraToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.uppdateraToolStripMenuItem.Text = "Uppdatera";
            this.uppdateraToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItemUpdate_Click);
            // 
            // splitterRight
            // 
            this.splitterRight.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterRight.Location = new System.Drawing.Point(0, 257);
            this.splitterRight.Name = "splitterRight";
            this.splitterRight.Size = new System.Drawing.Size(708, 3);
            this.splitterRight.TabIndex = 3;
            this.splitterRight.TabStop = false;
            // 
            // panelMiddle
            // 
            this.panelMiddle.Controls.Add(this.panelMiddleDown);
            this.panelMiddle.Controls.Add(this.propertyGrid);
            this.panelMiddle.Controls.Add(this.labelSelected);
            this.panelMiddle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelMiddle.Location = new System.Drawing.Point(0, 260);
            this.panelMiddle.Name = "panelMiddle";
            this.panelMiddle.Size = new System.Drawing.Size(708, 172);
            this.panelMiddle.TabIndex = 4;
            this.panelMiddle.Visible = false;
            // 
            // panelMiddleDown
            // 
            this.panelMiddleDown.Controls.Add(this.textCydemexSid);
            this.panelMiddleDown.Controls.Add(this.labelCydemexSid);
            this.panelMiddleDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelMiddleDown.Location = new System.Drawing.Point(0, 140);
            this.panelMiddleDown.Name = "panelMiddleDown";
            this.panelMiddleDown.Size = new System.Drawing.Size(708, 32);
            this.panelMiddleDown.TabIndex = 4;
            // 
            // textCydemexSid
            // 
            this.textCydemexSid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCydemexSid.Location = new System.Drawing.Point(68, 6);
            this.textCydemexSid.Name = "textCydemexSid";
            this.textCydemexSid.ReadOnly = true;
            this.textCydemexSid.Size = new System.Drawing.Size(634, 20);
            this.textCydemexSid.TabIndex = 1;
            // 
            // labelCydemexSid
            // 
            this.labelCydemexSid.AutoSize = true;
            this.labelCydemexSid.Location = new System.Drawing.Point(6, 6);
            this.labelCydemexSid.Name = "labelCydemexSid";
            this.labelCydemexSid.Size = new System.Drawing.Size(56, 13);
            this.labelCydemexSid.TabIndex = 0;
            this.labelCydemexSid.Text = "Cydemex SID:";
            // 
            // propertyGrid
            // 
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.HelpVisible = false;
            this.propertyGrid.Location = new System.Drawing.Point(0, 20);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.propertyGrid.Size = new System.Drawing.Size(708, 152);
            this.propertyGrid.TabIndex = 3;
            this.propertyGrid.ToolbarVisible = false;
            // 
            // labelSelected
            // 
            this.labelSelected.BackColor = System.Drawing.Color.Black;
            this.labelSelected.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSelected.ForeColor = System.Drawing.Color.White;
            this.labelSelected.Location = new System.Drawing.Point(0, 0);
            this.labelSelected.Name = "labelSelected";
            this.labelSelected.Size = new System.Drawing.Size(708, 20);
            this.labelSelected.TabIndex = 2;
            this.labelSelected.Text = "Markerat objekt";
            this.labelSelected.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.treeADUsers);
            this.panelLeft.Controls.Add(this.labelADUsers);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 25);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(354, 232);
            this.panelLeft.TabIndex = 5;
            // 
            // labelADUsers
            // 
            this.labelADUsers.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.labelADUsers.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelADUsers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelADUsers.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelADUsers.Image = global::Plugin.UI.ADUserConnector.Properties.Resources.adconnector_16x16_32;
            this.labelADUsers.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelADUsers.Location = new System.Drawing.Point(0, 0);
            this.labelADUsers.Name = "labelADUsers";
            this.labelADUsers.Size = new System.Drawing.Size(354, 20);
            this.labelADUsers.TabIndex = 0;
            this.labelADUsers.Text = "Active Directory";
            this.labelADUsers.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.listDBUsers);
            this.panelRight.Controls.Add(this.labelDBUsers);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.Location = new System.Drawing.Point(354, 25);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(354, 232);
            this.panelRight.TabIndex = 6;
            // 
            // listDBUsers
            // 
            this.listDBUsers.AllowDrop = true;
            this.listDBUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDBUsersList});
            this.listDBUsers.ContextMenuStrip = this.contextMenuStrip;
            this.listDBUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listDBUsers.FullRowSelect = true;
            this.listDBUsers.Location = new System.Drawing.Point(0, 20);
            this.listDBUsers.Name = "listDBUsers";
            this.listDBUsers.ShowItemToolTips = true;
            this.listDBUsers.Size = new System.Drawing.Size(354, 212);
            this.listDBUsers.SmallImageList = this.imageListTrees;
            this.listDBUsers.TabIndex = 3;
            this.listDBUsers.UseCompatibleStateImageBehavior = false;
            this.listDBUsers.View = System.Windows.Forms.View.Details;
            this.listDBUsers.SizeChanged += new System.EventHandler(this.listDBUsers_SizeChanged);
            this.listDBUsers.DragDrop += new System.Windows.Forms.DragEventHandler(this.listDBUsers_DragDrop);
            this.listDBUsers.DragEnter += new System.Windows.Forms.DragEventHandler(this.listDBUsers_DragEnter);
            this.listDBUsers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listDBUsers_KeyDown);
            // 
            // columnHeaderDBUsersList
            // 
            this.columnHeaderDBUsersList.Text = "Namn";
            this.columnHeaderDBUsersList.Width = 344;
            // 
            // labelDBUsers
            // 
            this.labelDBUsers.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.labelDBUsers.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDBUsers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDBUsers.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelDBUsers.Image = global::Plugin.UI.ADUserConnector.Properties.Resources.Cydemex___Kopia_16x16_8;
            this.labelDBUsers.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelDBUsers.Location = new System.Drawing.Point(0, 0);
            this.labelDBUsers.Name = "labelDBUsers";
            this.labelDBUsers.Size = new System.Drawing.Size(354, 20);
            this.labelDBUsers.TabIndex = 1;
            this.labelDBUsers.Text = "Kopplade användare/grupper";
            this.labelDBUsers.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // toolStripMain
            // 
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonConnect,
            this.toolStripButtonToggleDetails});
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(708, 25);
            this.toolStripMain.TabIndex = 7;
            this.toolStripMain.Text = "toolStrip1";
            // 
            // toolStripButtonConnect
            // 
            this.toolStripButtonConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonConnect.Image = global::Plugin.UI.ADUserConnector.Properties.Resources.connect;
            this.toolStripButtonConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonConnect.Name = "toolStripButtonConnect";
            this.toolStripButtonConnect.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonConnect.Text = "Anslut";
            this.toolStripButtonConnect.Click += new System.EventHandler(this.toolStripButtonConnect_Click);
            // 
            // toolStripButtonToggleDetails
            // 
            this.toolStripButtonToggleDetails.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonToggleDetails.Image = global::Plugin.UI.ADUserConnector.Properties.Resources.table;
            this.toolStripButtonToggleDetails.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonToggleDetails.Name = "toolStripButtonToggleDetails";
            this.toolStripButtonToggleDetails.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonToggleDetails.Text = "Visa detaljer";
            this.toolStripButtonToggleDetails.Click += new System.EventHandler(this.toolStripButtonToggleDetails_Click);
            // 
            // MainInterface
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(708, 432);
            this.Controls.Add(this.splitterLeft);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.splitterRight);
            this.Controls.Add(this.panelMiddle);
            this.Controls.Add(this.toolStripMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainInterface";
            this.TabText = "Användaranslutningskoppling";
            this.Text = "Användaranslutningskoppling";
            this.Load += new System.EventHandler(this.MainInterface_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainInterface_FormClosed);
            this.Resize += new System.EventHandler(this.MainInterface_Resize);
            this.contextMenuStrip.ResumeLayout(false);
            this.panelMiddle.ResumeLayout(false);
            this.panelMiddleDown.ResumeLayout(false);
            this.panelMiddleDown.PerformLayout();
            this.panelLeft.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TreeView treeADUsers;
        private System.Windows.Forms.Splitter splitterLeft;
        private System.Windows.Forms.Splitter splitterRight;
        private System.Windows.Forms.Panel panelMiddle;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.Label labelADUsers;
        private System.Windows.Forms.Label labelDBUsers;
        private System.Windows.Forms.Label labelSelected;
        private System.Windows.Forms.ImageList imageListTrees;
        private System.Windows.Forms.PropertyGrid propertyGrid;
        private System.Windows.Forms.Panel panelMiddleDown;
        private System.Windows.Forms.TextBox textCydemexSid;
        private System.Windows.Forms.Label labelCydemexSid;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem taBortToolStripMenuItem;
        private System.Windows.Forms.ListView listDBUsers;
        private System.Windows.Forms.ColumnHeader columnHeaderDBUsersList;
        private System.Windows.Forms.ToolStripMenuItem uppdateraToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripButton toolStripButtonConnect;
        private System.Windows.Forms.ToolStripButton toolStripButtonToggleDetails;
    }
}
