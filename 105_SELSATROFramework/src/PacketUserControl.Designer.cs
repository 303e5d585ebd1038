namespace SELSATRO.Framework
{
    partial class PacketUserControl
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

        private System.Windows.Forms.SplitContainer splitContainerHorizontal;
        private System.Windows.Forms.TextBox textBoxPacketRawBytes;
        private System.Windows.Forms.Button buttonSendPacket;
        private System.Windows.Forms.ListView listViewCurrentPacket;
        private System.Windows.Forms.SplitContainer splitContainerVertical;
        private System.Windows.Forms.Label labelCurrentPacket;
        private System.Windows.Forms.Button buttonDecode;
        private System.Windows.Forms.SplitContainer splitContainerHorizontalInPacketUserControl;
        private System.Windows.Forms.TreeView treeViewPacketList;
        private System.Windows.Forms.Button buttonPacketSearch;
        private System.Windows.Forms.Button buttonNextPacket;
        private System.Windows.Forms.Button buttonPreviousPacket;
        private System.Windows.Forms.Button buttonClearHistory;
        private System.Windows.Forms.ComboBox comboBoxPacketSearch;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainerHorizontal = new System.Windows.Forms.SplitContainer();
            this.splitContainerHorizontalInPacketUserControl = new System.Windows.Forms.SplitContainer();
            this.treeViewPacketList = new System.Windows.Forms.TreeView();
            this.comboBoxPacketSearch = new System.Windows.Forms.ComboBox();
            this.buttonNextPacket = new System.Windows.Forms.Button();
            this.buttonPreviousPacket = new System.Windows.Forms.Button();
            this.buttonClearHistory = new System.Windows.Forms.Button();
            this.buttonPacketSearch = new System.Windows.Forms.Button();
            this.buttonDecode = new System.Windows.Forms.Button();
            this.splitContainerVertical = new System.Windows.Forms.SplitContainer();
            this.labelCurrentPacket = new System.Windows.Forms.Label();
            this.listViewCurrentPacket = new System.Windows.Forms.ListView();
            this.textBoxPacketRawBytes = new System.Windows.Forms.TextBox();
            this.buttonSendPacket = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerHorizontal)).BeginInit();
            this.splitContainerHorizontal.Panel1.SuspendLayout();
            this.splitContainerHorizontal.Panel2.SuspendLayout();
            this.splitContainerHorizontal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerHorizontalInPacketUserControl)).BeginInit();
            this.splitContainerHorizontalInPacketUserControl.Panel1.SuspendLayout();
            this.splitContainerHorizontalInPacketUserControl.Panel2.SuspendLayout();
            this.splitContainerHorizontalInPacketUserControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerVertical)).BeginInit();
            this.splitContainerVertical.Panel1.SuspendLayout();
            this.splitContainerVertical.Panel2.SuspendLayout();
            this.splitContainerVertical.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerHorizontal
            // 
            this.splitContainerHorizontal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerHorizontal.Location = new System.Drawing.Point(0, 0);
            this.splitContainerHorizontal.Name = "splitContainerHorizontal";
            // 
            // splitContainerHorizontal.Panel1
            // 
            this.splitContainerHorizontal.Panel1.Controls.Add(this.splitContainerHorizontalInPacketUserControl);
            // 
            // splitContainerHorizontal.Panel2
            // 
            this.splitContainerHorizontal.Panel2.Controls.Add(this.buttonDecode);
            this.splitContainerHorizontal.Panel2.Controls.Add(this.splitContainerVertical);
            this.splitContainerHorizontal.Panel2.Controls.Add(this.buttonSendPacket);
            this.splitContainerHorizontal.Size = new System.Drawing.Size(400, 300);
            this.splitContainerHorizontal.SplitterDistance = 133;
            this.splitContainerHorizontal.SplitterIncrement = 10;
            this.splitContainerHorizontal.TabIndex = 1;
            this.splitContainerHorizontal.SplitterMoving += new System.Windows.Forms.SplitterCancelEventHandler(this.splitContainerHorizontal_SplitterMoving);
            this.splitContainerHorizontal.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainerHorizontal_SplitterMoved);
            // 
            // splitContainerHorizontalInPacketUserControl
            // 
            this.splitContainerHorizontalInPacketUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerHorizontalInPacketUserControl.Location = new System.Drawing.Point(0, 0);
            this.splitContainerHorizontalInPacketUserControl.Name = "splitContainerHorizontalInPacketUserControl";
            this.splitContainerHorizontalInPacketUserControl.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerHorizontalInPacketUserControl.Panel1
            // 
            this.splitContainerHorizontalInPacketUserControl.Panel1.Controls.Add(this.treeViewPacketList);
            this.splitContainerHorizontalInPacketUserControl.Panel1MinSize = 200;
            // 
            // splitContainerHorizontalInPacketUserControl.Panel2
            // 
            this.splitContainerHorizontalInPacketUserControl.Panel2.Controls.Add(this.comboBoxPacketSearch);
            this.splitContainerHorizontalInPacketUserControl.Panel2.Controls.Add(this.buttonNextPacket);
            this.splitContainerHorizontalInPacketUserControl.Panel2.Controls.Add(this.buttonPreviousPacket);
            this.splitContainerHorizontalInPacketUserControl.Panel2.Controls.Add(this.buttonClearHistory);
            this.splitContainerHorizontalInPacketUserControl.Panel2.Controls.Add(this.buttonPacketSearch);
            this.splitContainerHorizontalInPacketUserControl.Size = new System.Drawing.Size(133, 300);
            this.splitContainerHorizontalInPacketUserControl.SplitterDistance = 200;
            this.splitContainerHorizontalInPacketUserControl.TabIndex = 0;
            // 
            // treeViewPacketList
            // 
            this.treeViewPacketList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewPacketList.Location = new System.Drawing.Point(0, 0);
            this.treeViewPacketList.Name = "treeViewPacketList";
            this.treeViewPacketList.Size = new System.Drawing.Size(133, 200);
            this.treeViewPacketList.TabIndex = 1;
            // 
            // comboBoxPacketSearch
            // 
            this.comboBoxPacketSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.comboBoxPacketSearch.FormattingEnabled = true;
            this.comboBoxPacketSearch.Location = new System.Drawing.Point(8, 7);
            this.comboBoxPacketSearch.Name = "comboBoxPacketSearch";
            this.comboBoxPacketSearch.Size = new System.Drawing.Size(0, 21);
            this.comboBoxPacketSearch.TabIndex = 8;
            this.comboBoxPacketSearch.SelectionChangeCommitted += new System.EventHandler(this.comboBoxPacketSearch_SelectionChangeCommitted);
            this.comboBoxPacketSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxPacketSearch_KeyDown);
            // 
            // buttonNextPacket
            // 
            this.buttonNextPacket.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNextPacket.Font = new System.Drawing.Font("Webdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.buttonNextPacket.Location = new System.Drawing.Point(103, 34);
            this.buttonNextPacket.Name = "buttonNextPacket";
            this.buttonNextPacket.Size = new System.Drawing.Size(28, 28);
            this.buttonNextPacket.TabIndex = 7;
            this.buttonNextPacket.Text = "6";
            this.buttonNextPacket.UseVisualStyleBackColor = true;
            this.buttonNextPacket.Click += new System.EventHandler(this.buttonNextPacket_Click);
            // 
            // buttonPreviousPacket
            // 
            this.buttonPreviousPacket.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPreviousPacket.Font = new System.Drawing.Font("Webdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.buttonPreviousPacket.Location = new System.Drawing.Point(103, 4);
            this.buttonPreviousPacket.Name = "buttonPreviousPacket";
            this.buttonPreviousPacket.Size = new System.Drawing.Size(28, 28);
            this.buttonPreviousPacket.TabIndex = 6;
            this.buttonPreviousPacket.Text = "5";
            this.buttonPreviousPacket.UseVisualStyleBackColor = true;
            this.buttonPreviousPacket.Click += new System.EventHandler(this.buttonPreviousPacket_Click);
            // 
            // buttonClearHistory
            // 
            this.buttonClearHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClearHistory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.buttonClearHistory.Location = new System.Drawing.Point(15, 34);
            this.buttonClearHistory.Margin = new System.Windows.Forms.Padding(4);
            this.buttonClearHistory.Name = "buttonClearHistory";
            this.buttonClearHistory.Size = new System.Drawing.Size(80, 28);
            this.buttonClearHistory.TabIndex = 5;
            this.buttonClearHistory.Text = "Clear History";
            this.buttonClearHistory.UseVisualStyleBackColor = true;
            this.buttonClearHistory.Click += new System.EventHandler(this.buttonClearHistory_Click);
            // 
            // buttonPacketSearch
            // 
            this.buttonPacketSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPacketSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.buttonPacketSearch.Location = new System.Drawing.Point(15, 4);
            this.buttonPacketSearch.Name = "buttonPacketSearch";
            this.buttonPacketSearch.Size = new System.Drawing.Size(80, 28);
            this.buttonPacketSearch.TabIndex = 5;
            this.buttonPacketSearch.Text = "Search";
            this.buttonPacketSearch.UseVisualStyleBackColor = true;
            this.buttonPacketSearch.Click += new System.EventHandler(this.buttonPacketSearch_Click);
            // 
            // buttonDecode
            // 
            this.buttonDecode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDecode.Location = new System.Drawing.Point(191, 245);
            this.buttonDecode.Name = "buttonDecode";
            this.buttonDecode.Size = new System.Drawing.Size(64, 52);
            this.buttonDecode.TabIndex = 4;
            this.buttonDecode.Text = "&Decode";
            this.buttonDecode.UseVisualStyleBackColor = true;
            this.buttonDecode.Click += new System.EventHandler(this.buttonDecode_Click);
            // 
            // splitContainerVertical
            // 
            this.splitContainerVertical.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerVertical.Location = new System.Drawing.Point(-2, 3);
            this.splitContainerVertical.Name = "splitContainerVertical";
            this.splitContainerVertical.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerVertical.Panel1
            // 
            this.splitContainerVertical.Panel1.Controls.Add(this.labelCurrentPacket);
            this.splitContainerVertical.Panel1.Controls.Add(this.listViewCurrentPacket);
            // 
            // splitContainerVertical.Panel2
            // 
            this.splitContainerVertical.Panel2.Controls.Add(this.textBoxPacketRawBytes);
            this.splitContainerVertical.Size = new System.Drawing.Size(260, 236);
            this.splitContainerVertical.SplitterDistance = 194;
            this.splitContainerVertical.SplitterIncrement = 14;
            this.splitContainerVertical.TabIndex = 3;
            // 
            // labelCurrentPacket
            // 
            this.labelCurrentPacket.AutoSize = true;
            this.labelCurrentPacket.Location = new System.Drawing.Point(5, 3);
            this.labelCurrentPacket.Name = "labelCurrentPacket";
            this.labelCurrentPacket.Size = new System.Drawing.Size(114, 13);
            this.labelCurrentPacket.TabIndex = 0;
            this.labelCurrentPacket.Text = "Current Packet: (none)";
            // 
            // listViewCurrentPacket
            // 
            this.listViewCurrentPacket.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewCurrentPacket.FullRowSelect = true;
            this.listViewCurrentPacket.GridLines = true;
            this.listViewCurrentPacket.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewCurrentPacket.Location = new System.Drawing.Point(4, 19);
            this.listViewCurrentPacket.Name = "listViewCurrentPacket";
            this.listViewCurrentPacket.Size = new System.Drawing.Size(253, 173);
            this.listViewCurrentPacket.TabIndex = 1;
            this.listViewCurrentPacket.UseCompatibleStateImageBehavior = false;
            this.listViewCurrentPacket.View = System.Windows.Forms.View.Details;
            this.listViewCurrentPacket.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewCurrentPacket_MouseMove);
            // 
            // textBoxPacketRawBytes
            // 
            this.textBoxPacketRawBytes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPacketRawBytes.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPacketRawBytes.Location = new System.Drawing.Point(4, 0);
            this.textBoxPacketRawBytes.Multiline = true;
            this.textBoxPacketRawBytes.Name = "textBoxPacketRawBytes";
            this.textBoxPacketRawBytes.ReadOnly = true;
            this.textBoxPacketRawBytes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxPacketRawBytes.Size = new System.Drawing.Size(253, 38);
            this.textBoxPacketRawBytes.TabIndex = 0;
            // 
            // buttonSendPacket
            // 
            this.buttonSendPacket.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSendPacket.Location = new System.Drawing.Point(2, 245);
            this.buttonSendPacket.Name = "buttonSendPacket";
            this.buttonSendPacket.Size = new System.Drawing.Size(182, 52);
            this.buttonSendPacket.TabIndex = 0;
            this.buttonSendPacket.Text = "&Send Packet";
            this.buttonSendPacket.UseVisualStyleBackColor = true;
            this.buttonSendPacket.Click += new System.EventHandler(this.buttonSendPacket_Click);
            // 
            // PacketUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerHorizontal);
            this.MinimumSize = new System.Drawing.Size(200, 150);
            this.Name = "PacketUserControl";
            this.Size = new System.Drawing.Size(400, 300);
            this.Load += new System.EventHandler(this.PacketUserControl_Load);
            this.VisibleChanged += new System.EventHandler(this.PacketUserControl_VisibleChanged);
            this.Resize += new System.EventHandler(this.PacketUserControl_Resize);
            this.splitContainerHorizontal.Panel1.ResumeLayout(false);
            this.splitContainerHorizontal.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerHorizontal)).EndInit();
            this.splitContainerHorizontal.ResumeLayout(false);
            this.splitContainerHorizontalInPacketUserControl.Panel1.ResumeLayout(false);
            this.splitContainerHorizontalInPacketUserControl.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerHorizontalInPacketUserControl)).EndInit();
            this.splitContainerHorizontalInPacketUserControl.ResumeLayout(false);
            this.splitContainerVertical.Panel1.ResumeLayout(false);
            this.splitContainerVertical.Panel1.PerformLayout();
            this.splitContainerVertical.Panel2.ResumeLayout(false);
            this.splitContainerVertical.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerVertical)).EndInit();
            this.splitContainerVertical.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
