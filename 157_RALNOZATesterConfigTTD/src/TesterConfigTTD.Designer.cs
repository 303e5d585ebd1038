namespace RALNOZA.TesterConfigTTD
{
    partial class TesterConfigTTD
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TesterConfigTTD));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openLinkFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addNewLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.embedLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topPanel = new System.Windows.Forms.Panel();
            this.lblMergerError = new System.Windows.Forms.Label();
            this.lblCurrentFileMerger = new System.Windows.Forms.Label();
            this.lblCurrentFileName = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listViewConfigs = new System.Windows.Forms.ListView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.contextMenuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuDeleteRow = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addNewConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.duplicateConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.makeDefaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emptyTable = new System.Data.DataTable();
            this.toolTipGrid = new System.Windows.Forms.ToolTip(this.components);
            this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DropdownOptions = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.descriptionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.regExDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.addToSessionDataDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.displayAtGoNoGoDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.editableAtGoNoGoDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.partOfUnitIDDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.rememberLastValueDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.OverwriteWhenLinkedDataGridViewCheckBox = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.linkFileDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuStrip.SuspendLayout();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.contextMenuGrid.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.emptyTable)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.linkToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.closeAllToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(903, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip";
            this.menuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip_ItemClicked);
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
            this.newToolStripMenuItem.Text = "New";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.openToolStripMenuItem.Text = "Open";
            // 
            // linkToolStripMenuItem
            // 
            this.linkToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openLinkFileToolStripMenuItem,
            this.addNewLinkToolStripMenuItem,
            this.removeLinkToolStripMenuItem,
            this.embedLinkToolStripMenuItem});
            this.linkToolStripMenuItem.Name = "linkToolStripMenuItem";
            this.linkToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.linkToolStripMenuItem.Text = "Link";
            // 
            // openLinkFileToolStripMenuItem
            // 
            this.openLinkFileToolStripMenuItem.Name = "openLinkFileToolStripMenuItem";
            this.openLinkFileToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.openLinkFileToolStripMenuItem.Text = "Open Linked File";
            this.openLinkFileToolStripMenuItem.Click += new System.EventHandler(this.openLinkFileToolStripMenuItem_Click);
            // 
            // addNewLinkToolStripMenuItem
            // 
            this.addNewLinkToolStripMenuItem.Name = "addNewLinkToolStripMenuItem";
            this.addNewLinkToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.addNewLinkToolStripMenuItem.Text = "Add New Link";
            this.addNewLinkToolStripMenuItem.Click += new System.EventHandler(this.addNewLinkToolStripMenuItem_Click);
            // 
            // removeLinkToolStripMenuItem
            // 
            this.removeLinkToolStripMenuItem.Name = "removeLinkToolStripMenuItem";
            this.removeLinkToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.removeLinkToolStripMenuItem.Text = "Remove Link";
            this.removeLinkToolStripMenuItem.Click += new System.EventHandler(this.removeLinkToolStripMenuItem_Click);
            // 
            // embedLinkToolStripMenuItem
            // 
            this.embedLinkToolStripMenuItem.Name = "embedLinkToolStripMenuItem";
            this.embedLinkToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.embedLinkToolStripMenuItem.Text = "Embed File";
            this.embedLinkToolStripMenuItem.Click += new System.EventHandler(this.embedLinkToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
            this.saveToolStripMenuItem.Text = "Save";
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.saveAsToolStripMenuItem.Text = "Save As";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // closeAllToolStripMenuItem
            // 
            this.closeAllToolStripMenuItem.Name = "closeAllToolStripMenuItem";
            this.closeAllToolStripMenuItem.Size = new System.Drawing.Size(68, 20);
            this.closeAllToolStripMenuItem.Text = "Close All ";
            this.closeAllToolStripMenuItem.Click += new System.EventHandler(this.closeAllToolStripMenuItem_Click);
            // 
            // topPanel
            // 
            this.topPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.topPanel.Controls.Add(this.lblMergerError);
            this.topPanel.Controls.Add(this.lblCurrentFileMerger);
            this.topPanel.Controls.Add(this.lblCurrentFileName);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 24);
            this.topPanel.Name = "topPanel";
            this.topPanel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.topPanel.Size = new System.Drawing.Size(903, 70);
            this.topPanel.TabIndex = 30;
            // 
            // lblMergerError
            // 
            this.lblMergerError.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblMergerError.ForeColor = System.Drawing.Color.Red;
            this.lblMergerError.Location = new System.Drawing.Point(0, 30);
            this.lblMergerError.Name = "lblMergerError";
            this.lblMergerError.Size = new System.Drawing.Size(903, 13);
            this.lblMergerError.TabIndex = 31;
            this.lblMergerError.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCurrentFileMerger
            // 
            this.lblCurrentFileMerger.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrentFileMerger.ForeColor = System.Drawing.Color.Blue;
            this.lblCurrentFileMerger.Location = new System.Drawing.Point(0, 48);
            this.lblCurrentFileMerger.Name = "lblCurrentFileMerger";
            this.lblCurrentFileMerger.Size = new System.Drawing.Size(903, 23);
            this.lblCurrentFileMerger.TabIndex = 31;
            this.lblCurrentFileMerger.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCurrentFileName
            // 
            this.lblCurrentFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrentFileName.ForeColor = System.Drawing.Color.Maroon;
            this.lblCurrentFileName.Location = new System.Drawing.Point(0, 0);
            this.lblCurrentFileName.Name = "lblCurrentFileName";
            this.lblCurrentFileName.Size = new System.Drawing.Size(903, 23);
            this.lblCurrentFileName.TabIndex = 31;
            this.lblCurrentFileName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 94);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.listViewConfigs);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView);
            this.splitContainer1.Size = new System.Drawing.Size(903, 506);
            this.splitContainer1.SplitterDistance = 124;
            this.splitContainer1.TabIndex = 2;
            // 
            // listViewConfigs
            // 
            this.listViewConfigs.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.listViewConfigs.ContextMenuStrip = this.contextMenuStrip1;
            this.listViewConfigs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewConfigs.LabelEdit = true;
            this.listViewConfigs.LargeImageList = this.imageList;
            this.listViewConfigs.Location = new System.Drawing.Point(0, 0);
            this.listViewConfigs.MultiSelect = false;
            this.listViewConfigs.Name = "listViewConfigs";
            this.listViewConfigs.Size = new System.Drawing.Size(124, 506);
            this.listViewConfigs.SmallImageList = this.imageList;
            this.listViewConfigs.TabIndex = 18;
            this.listViewConfigs.UseCompatibleStateImageBehavior = false;
            this.listViewConfigs.SelectedIndexChanged += new System.EventHandler(this.listViewConfigs_SelectedIndexChanged);
            this.listViewConfigs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewConfigs_MouseDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newFileToolStripMenuItem,
            this.refreshFileToolStripMenuItem,
            this.saveFileToolStripMenuItem,
            this.saveFileAsToolStripMenuItem,
            this.closeFileToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(136, 114);
            // 
            // newFileToolStripMenuItem
            // 
            this.newFileToolStripMenuItem.Name = "newFileToolStripMenuItem";
            this.newFileToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.newFileToolStripMenuItem.Text = "New File";
            this.newFileToolStripMenuItem.Click += new System.EventHandler(this.newFileToolStripMenuItem_Click);
            // 
            // refreshFileToolStripMenuItem
            // 
            this.refreshFileToolStripMenuItem.Name = "refreshFileToolStripMenuItem";
            this.refreshFileToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.refreshFileToolStripMenuItem.Text = "Refresh File";
            this.refreshFileToolStripMenuItem.Click += new System.EventHandler(this.refreshFileToolStripMenuItem_Click);
            // 
            // saveFileToolStripMenuItem
            // 
            this.saveFileToolStripMenuItem.Name = "saveFileToolStripMenuItem";
            this.saveFileToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.saveFileToolStripMenuItem.Text = "Save File";
            this.saveFileToolStripMenuItem.Click += new System.EventHandler(this.saveFileToolStripMenuItem_Click);
            // 
            // saveFileAsToolStripMenuItem
            // 
            this.saveFileAsToolStripMenuItem.Name = "saveFileAsToolStripMenuItem";
            this.saveFileAsToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.saveFileAsToolStripMenuItem.Text = "Save File As";
            this.saveFileAsToolStripMenuItem.Click += new System.EventHandler(this.saveFileAsToolStripMenuItem_Click);
            // 
            // closeFileToolStripMenuItem
            // 
            this.closeFileToolStripMenuItem.Name = "closeFileToolStripMenuItem";
            this.closeFileToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.closeFileToolStripMenuItem.Text = "Close File";
            this.closeFileToolStripMenuItem.Click += new System.EventHandler(this.closeFileToolStripMenuItem_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.White;
            this.imageList.Images.SetKeyName(0, "Config.bmp");
            this.imageList.Images.SetKeyName(1, "ConfigTester.bmp");
            // 
            // dataGridView
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.dataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(219)))), ((int)(((byte)(171)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.YellowGreen;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView.ColumnHeadersHeight = 20;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nameDataGridViewTextBoxColumn,
            this.DropdownOptions,
            this.valueDataGridViewTextBoxColumn,
            this.descriptionDataGridViewTextBoxColumn,
            this.regExDataGridViewTextBoxColumn,
            this.addToSessionDataDataGridViewCheckBoxColumn,
            this.displayAtGoNoGoDataGridViewCheckBoxColumn,
            this.editableAtGoNoGoDataGridViewCheckBoxColumn,
            this.partOfUnitIDDataGridViewCheckBoxColumn,
            this.rememberLastValueDataGridViewCheckBoxColumn,
            this.OverwriteWhenLinkedDataGridViewCheckBox,
            this.linkFileDataGridViewTextBoxColumn});
            this.dataGridView.ContextMenuStrip = this.contextMenuGrid;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(219)))), ((int)(((byte)(171)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView.EnableHeadersVisualStyles = false;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(219)))), ((int)(((byte)(171)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(219)))), ((int)(((byte)(171)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridView.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridView.Size = new System.Drawing.Size(775, 506);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEndEdit);
            this.dataGridView.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellMouseEnter);
            this.dataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellValueChanged);
            this.dataGridView.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView_ColumnAdded);
            this.dataGridView.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
            this.dataGridView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyUp);
            this.dataGridView.MouseLeave += new System.EventHandler(this.dataGridView_MouseLeave);
            this.dataGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseUp);
            // 
            // contextMenuGrid
            // 
            this.contextMenuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDeleteRow});
            this.contextMenuGrid.Name = "contextMenuGrid";
            this.contextMenuGrid.Size = new System.Drawing.Size(134, 26);
            // 
            // mnuDeleteRow
            // 
            this.mnuDeleteRow.Enabled = false;
            this.mnuDeleteRow.Name = "mnuDeleteRow";
            this.mnuDeleteRow.Size = new System.Drawing.Size(133, 22);
            this.mnuDeleteRow.Text = "Delete Row";
            this.mnuDeleteRow.Click += new System.EventHandler(this.mnuDeleteRow_Click);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewConfigurationToolStripMenuItem,
            this.deleteConfigurationToolStripMenuItem,
            this.duplicateConfigurationToolStripMenuItem,
            this.makeDefaultToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(202, 92);
            // 
            // addNewConfigurationToolStripMenuItem
            // 
            this.addNewConfigurationToolStripMenuItem.Name = "addNewConfigurationToolStripMenuItem";
            this.addNewConfigurationToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.addNewConfigurationToolStripMenuItem.Text = "Add New Configuration";
            // 
            // deleteConfigurationToolStripMenuItem
            // 
            this.deleteConfigurationToolStripMenuItem.Name = "deleteConfigurationToolStripMenuItem";
            this.deleteConfigurationToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.deleteConfigurationToolStripMenuItem.Text = "Delete Configuration";
            // 
            // duplicateConfigurationToolStripMenuItem
            // 
            this.duplicateConfigurationToolStripMenuItem.Name = "duplicateConfigurationToolStripMenuItem";
            this.duplicateConfigurationToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.duplicateConfigurationToolStripMenuItem.Text = "Duplicate Configuration";
            // 
            // makeDefaultToolStripMenuItem
            // 
            this.makeDefaultToolStripMenuItem.Name = "makeDefaultToolStripMenuItem";
            this.makeDefaultToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.makeDefaultToolStripMenuItem.Text = "Make Default";
            // 
            // toolTipGrid
            // 
            this.toolTipGrid.AutoPopDelay = 5000;
            this.toolTipGrid.InitialDelay = 0;
            this.toolTipGrid.IsBalloon = true;
            this.toolTipGrid.OwnerDraw = true;
            this.toolTipGrid.ReshowDelay = 0;
            this.toolTipGrid.ShowAlways = true;
            this.toolTipGrid.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTipGrid.ToolTipTitle = "QSPR Help Center";
            // 
            // nameDataGridViewTextBoxColumn
            // 
            this.nameDataGridViewTextBoxColumn.HeaderText = TesterConfigTTD.NAME;
            this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
            // 
            // DropdownOptions
            // 
            this.DropdownOptions.HeaderText = "DropdownOptions";
            this.DropdownOptions.Name = "DropdownOptions";
            // 
            // valueDataGridViewTextBoxColumn
            // 
            this.valueDataGridViewTextBoxColumn.HeaderText = TesterConfigTTD.VALUE;
            this.valueDataGridViewTextBoxColumn.Name = "valueDataGridViewTextBoxColumn";
            // 
            // descriptionDataGridViewTextBoxColumn
            // 
            this.descriptionDataGridViewTextBoxColumn.HeaderText = TesterConfigTTD.DESCRIPTION;
            this.descriptionDataGridViewTextBoxColumn.Name = "descriptionDataGridViewTextBoxColumn";
            // 
            // regExDataGridViewTextBoxColumn
            // 
            this.regExDataGridViewTextBoxColumn.HeaderText = TesterConfigTTD.REGEX;
            this.regExDataGridViewTextBoxColumn.Name = "regExDataGridViewTextBoxColumn";
            // 
            // addToSessionDataDataGridViewCheckBoxColumn
            // 
            this.addToSessionDataDataGridViewCheckBoxColumn.HeaderText = TesterConfigTTD.ADD_TO_SESSION_DATA;
            this.addToSessionDataDataGridViewCheckBoxColumn.Name = "addToSessionDataDataGridViewCheckBoxColumn";
            // 
            // displayAtGoNoGoDataGridViewCheckBoxColumn
            // 
            this.displayAtGoNoGoDataGridViewCheckBoxColumn.HeaderText = TesterConfigTTD.DISPLAY_AT_GONOGO;
            this.displayAtGoNoGoDataGridViewCheckBoxColumn.Name = "displayAtGoNoGoDataGridViewCheckBoxColumn";
            // 
            // editableAtGoNoGoDataGridViewCheckBoxColumn
            // 
            this.editableAtGoNoGoDataGridViewCheckBoxColumn.HeaderText = TesterConfigTTD.EDITABLE_AT_GONOGO;
            this.editableAtGoNoGoDataGridViewCheckBoxColumn.Name = "editableAtGoNoGoDataGridViewCheckBoxColumn";
            // 
            // partOfUnitIDDataGridViewCheckBoxColumn
            // 
            this.partOfUnitIDDataGridViewCheckBoxColumn.HeaderText = TesterConfigTTD.PART_OF_UNIT_ID;
            this.partOfUnitIDDataGridViewCheckBoxColumn.Name = "partOfUnitIDDataGridViewCheckBoxColumn";
            // 
            // rememberLastValueDataGridViewCheckBoxColumn
            // 
            this.rememberLastValueDataGridViewCheckBoxColumn.HeaderText = TesterConfigTTD.REMEMBER_LAST_VALUE;
            this.rememberLastValueDataGridViewCheckBoxColumn.Name = "rememberLastValueDataGridViewCheckBoxColumn";
            // 
            // OverwriteWhenLinkedDataGridViewCheckBox
            // 
            this.OverwriteWhenLinkedDataGridViewCheckBox.HeaderText = TesterConfigTTD.OVERWRITE_WHEN_LINKED;
            this.OverwriteWhenLinkedDataGridViewCheckBox.Name = "OverwriteWhenLinkedDataGridViewCheckBox";
            this.OverwriteWhenLinkedDataGridViewCheckBox.ToolTipText = "If linked tree, the value will be overwritten by the main tree.";
            // 
            // linkFileDataGridViewTextBoxColumn
            // 
            this.linkFileDataGridViewTextBoxColumn.HeaderText = TesterConfigTTD.LINKFILE;
            this.linkFileDataGridViewTextBoxColumn.Name = "linkFileDataGridViewTextBoxColumn";
            // 
            // TesterConfigTTD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.menuStrip);
            this.Name = "TesterConfigTTD";
            this.Size = new System.Drawing.Size(903, 600);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.topPanel.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.contextMenuGrid.ResumeLayout(false);
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.emptyTable)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }   
}
