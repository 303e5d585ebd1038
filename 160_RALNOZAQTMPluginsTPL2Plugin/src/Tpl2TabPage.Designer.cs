namespace RALNOZA.QTM.Plugins.TPL2Plugin
{
    partial class Tpl2TabPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeViewTestSequence = new System.Windows.Forms.TreeView();
            this.dataGridViewTime = new System.Windows.Forms.DataGridView();
            this.contextMenuFilter = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editFilterListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuTestSequence = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTime)).BeginInit();
            this.contextMenuFilter.SuspendLayout();
            this.contextMenuTestSequence.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeViewTestSequence);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewTime);
            this.splitContainer1.Size = new System.Drawing.Size(680, 244);
            this.splitContainer1.SplitterDistance = 141;
            this.splitContainer1.TabIndex = 0;
            // 
            // treeViewTestSequence
            // 
            this.treeViewTestSequence.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewTestSequence.HideSelection = false;
            this.treeViewTestSequence.Location = new System.Drawing.Point(0, 0);
            this.treeViewTestSequence.Name = "treeViewTestSequence";
            this.treeViewTestSequence.Size = new System.Drawing.Size(141, 244);
            this.treeViewTestSequence.TabIndex = 0;
            this.treeViewTestSequence.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeViewTestSequence_MouseClick);
            this.treeViewTestSequence.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewTestSequence_DrawNode);
            this.treeViewTestSequence.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewTestSequence_AfterSelect);
            // 
            // dataGridViewTime
            // 
            this.dataGridViewTime.AllowUserToAddRows = false;
            this.dataGridViewTime.AllowUserToDeleteRows = false;
            this.dataGridViewTime.AllowUserToOrderColumns = true;
            this.dataGridViewTime.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewTime.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTime.ContextMenuStrip = this.contextMenuFilter;
            this.dataGridViewTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewTime.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewTime.Name = "dataGridViewTime";
            this.dataGridViewTime.ReadOnly = true;
            this.dataGridViewTime.RowHeadersVisible = false;
            this.dataGridViewTime.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewTime.Size = new System.Drawing.Size(535, 244);
            this.dataGridViewTime.TabIndex = 0;
            this.dataGridViewTime.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewTime_CellMouseClick);
            this.dataGridViewTime.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewTime_CellFormatting);
            // 
            // contextMenuFilter
            // 
            this.contextMenuFilter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editFilterListToolStripMenuItem,
            this.backgroundColorToolStripMenuItem});
            this.contextMenuFilter.Name = "contextMenuFilter";
            this.contextMenuFilter.Size = new System.Drawing.Size(159, 70);
            // 
            // editFilterListToolStripMenuItem
            // 
            this.editFilterListToolStripMenuItem.Name = "editFilterListToolStripMenuItem";
            this.editFilterListToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.editFilterListToolStripMenuItem.Text = "E&dit Filter List";
            this.editFilterListToolStripMenuItem.Click += new System.EventHandler(this.editFilterListToolStripMenuItem_Click);
            // 
            // backgroundColorToolStripMenuItem
            // 
            this.backgroundColorToolStripMenuItem.Name = "backgroundColorToolStripMenuItem";
            this.backgroundColorToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.backgroundColorToolStripMenuItem.Text = "Background Color";
            this.backgroundColorToolStripMenuItem.Click += new System.EventHandler(this.backgroundColorToolStripMenuItem_Click);
            // 
            // contextMenuTestSequence
            // 
            this.contextMenuTestSequence.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem});
            this.contextMenuTestSequence.Name = "contextMenuTestSequence";
            this.contextMenuTestSequence.Size = new System.Drawing.Size(106, 26);
            this.contextMenuTestSequence.Click += new System.EventHandler(this.contextMenuTestSequence_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = global::RALNOZA.QTM.Plugins.TPL2Plugin.Properties.Resources.Delete;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(680, 244);
            this.panel1.TabIndex = 5;
            // 
            // Tpl2TabPage
            // 
            this.Controls.Add(this.panel1);
            this.Name = "Tpl2TabPage";
            this.Size = new System.Drawing.Size(680, 244);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTime)).EndInit();
            this.contextMenuFilter.ResumeLayout(false);
            this.contextMenuTestSequence.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeViewTestSequence;
        private System.Windows.Forms.DataGridView dataGridViewTime;
        private System.Windows.Forms.ContextMenuStrip contextMenuFilter;
        private System.Windows.Forms.ToolStripMenuItem editFilterListToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuTestSequence;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripMenuItem backgroundColorToolStripMenuItem;
        private System.Windows.Forms.ColorDialog colorDialog;
    }
}
