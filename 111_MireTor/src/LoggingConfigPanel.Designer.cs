namespace MireTor
{
    public partial class LoggingConfigPanel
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
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cbUseGlobalSettings = new System.Windows.Forms.CheckBox();
            this.clbLogType = new System.Windows.Forms.CheckedListBox();
            this.cmsLogTypeList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.createToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbBaseFolder = new System.Windows.Forms.TextBox();
            this.btnBaseFolderBrower = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbSubFolder = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbLogOnErrOnly = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tbFileName = new System.Windows.Forms.TextBox();
            this.btnSubFolder = new System.Windows.Forms.Button();
            this.btnFileName = new System.Windows.Forms.Button();
            this.btnResetAll = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnStylesheetFolder = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbStylesheetFolder = new System.Windows.Forms.TextBox();
            this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.label4 = new System.Windows.Forms.Label();
            this.tbPreview = new System.Windows.Forms.TextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.cbCreateFolderForEachLogFlag = new System.Windows.Forms.CheckBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.cmsLogTypeList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // cbUseGlobalSettings
            // 
            this.cbUseGlobalSettings.AutoSize = true;
            this.cbUseGlobalSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbUseGlobalSettings.Location = new System.Drawing.Point(12, 10);
            this.cbUseGlobalSettings.Name = "cbUseGlobalSettings";
            this.cbUseGlobalSettings.Size = new System.Drawing.Size(165, 20);
            this.cbUseGlobalSettings.TabIndex = 1;
            this.cbUseGlobalSettings.Text = "Use Global Settings";
            this.toolTip1.SetToolTip(this.cbUseGlobalSettings, "Determines if all tools should use the configuration items in this file");
            this.cbUseGlobalSettings.UseVisualStyleBackColor = true;
            this.cbUseGlobalSettings.CheckedChanged += new System.EventHandler(this.cbUseGlobalSettings_CheckedChanged);
            // 
            // clbLogType
            // 
            this.clbLogType.CheckOnClick = true;
            this.clbLogType.ContextMenuStrip = this.cmsLogTypeList;
            this.clbLogType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clbLogType.FormattingEnabled = true;
            this.clbLogType.Location = new System.Drawing.Point(149, 289);
            this.clbLogType.MultiColumn = true;
            this.clbLogType.Name = "clbLogType";
            this.clbLogType.Size = new System.Drawing.Size(423, 72);
            this.clbLogType.TabIndex = 2;
            this.clbLogType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.clbLogType_MouseClick);
            this.clbLogType.SelectedValueChanged += new System.EventHandler(this.clbLogType_SelectedValueChanged_1);
            // 
            // cmsLogTypeList
            // 
            this.cmsLogTypeList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createToolStripMenuItem,
            this.renameToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.cmsLogTypeList.Name = "cmsLogTypeList";
            this.cmsLogTypeList.Size = new System.Drawing.Size(159, 70);
            this.cmsLogTypeList.Opening += new System.ComponentModel.CancelEventHandler(this.cmsLogTypeList_Opening);
            // 
            // createToolStripMenuItem
            // 
            this.createToolStripMenuItem.Name = "createToolStripMenuItem";
            this.createToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.createToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.createToolStripMenuItem.Text = "&New";
            this.createToolStripMenuItem.Click += new System.EventHandler(this.createToolStripMenuItem_Click);
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.renameToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.renameToolStripMenuItem.Text = "&Rename";
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.deleteToolStripMenuItem.Text = "&Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.panel1.Location = new System.Drawing.Point(9, 37);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(625, 1);
            this.panel1.TabIndex = 3;
            // 
            // tbBaseFolder
            // 
            this.tbBaseFolder.Location = new System.Drawing.Point(149, 148);
            this.tbBaseFolder.Name = "tbBaseFolder";
            this.tbBaseFolder.Size = new System.Drawing.Size(423, 20);
            this.tbBaseFolder.TabIndex = 4;
            this.tbBaseFolder.TextChanged += new System.EventHandler(this.tbBaseFolder_TextChanged);
            // 
            // btnBaseFolderBrower
            // 
            this.btnBaseFolderBrower.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBaseFolderBrower.Location = new System.Drawing.Point(591, 146);
            this.btnBaseFolderBrower.Name = "btnBaseFolderBrower";
            this.btnBaseFolderBrower.Size = new System.Drawing.Size(44, 23);
            this.btnBaseFolderBrower.TabIndex = 5;
            this.btnBaseFolderBrower.Text = "...";
            this.btnBaseFolderBrower.UseVisualStyleBackColor = true;
            this.btnBaseFolderBrower.Click += new System.EventHandler(this.btnBaseFolderBrower_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(54, 151);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 16);
            this.label1.TabIndex = 6;
            this.label1.Text = "Base Folder";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTip1.SetToolTip(this.label1, "Must configure. Base folder for all log files");
            // 
            // tbSubFolder
            // 
            this.tbSubFolder.Location = new System.Drawing.Point(149, 181);
            this.tbSubFolder.Name = "tbSubFolder";
            this.tbSubFolder.Size = new System.Drawing.Size(423, 20);
            this.tbSubFolder.TabIndex = 4;
            this.tbSubFolder.TextChanged += new System.EventHandler(this.tbSubFolder_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(54, 289);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "Log Flags";
            this.toolTip1.SetToolTip(this.label3, "Log flags for log type");
            // 
            // cbLogOnErrOnly
            // 
            this.cbLogOnErrOnly.AutoSize = true;
            this.cbLogOnErrOnly.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbLogOnErrOnly.Location = new System.Drawing.Point(54, 428);
            this.cbLogOnErrOnly.Name = "cbLogOnErrOnly";
            this.cbLogOnErrOnly.Size = new System.Drawing.Size(149, 20);
            this.cbLogOnErrOnly.TabIndex = 7;
            this.cbLogOnErrOnly.Text = "Log On Error Only";
            this.toolTip1.SetToolTip(this.cbLogOnErrOnly, "Write-On-Error, generate logs only when there is an error when it\'s true");
            this.cbLogOnErrOnly.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.panel2.Location = new System.Drawing.Point(10, 278);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(625, 1);
            this.panel2.TabIndex = 4;
            // 
            // tbFileName
            // 
            this.tbFileName.Location = new System.Drawing.Point(149, 212);
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.Size = new System.Drawing.Size(423, 20);
            this.tbFileName.TabIndex = 8;
            this.tbFileName.TextChanged += new System.EventHandler(this.tbFileName_TextChanged);
            // 
            // btnSubFolder
            // 
            this.btnSubFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubFolder.Location = new System.Drawing.Point(591, 178);
            this.btnSubFolder.Name = "btnSubFolder";
            this.btnSubFolder.Size = new System.Drawing.Size(44, 23);
            this.btnSubFolder.TabIndex = 5;
            this.btnSubFolder.Text = "<<";
            this.btnSubFolder.UseVisualStyleBackColor = true;
            this.btnSubFolder.Click += new System.EventHandler(this.btnSubFolder_Click);
            // 
            // btnFileName
            // 
            this.btnFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFileName.Location = new System.Drawing.Point(591, 212);
            this.btnFileName.Name = "btnFileName";
            this.btnFileName.Size = new System.Drawing.Size(44, 23);
            this.btnFileName.TabIndex = 5;
            this.btnFileName.Text = "<<";
            this.btnFileName.UseVisualStyleBackColor = true;
            this.btnFileName.Click += new System.EventHandler(this.btnFileName_Click);
            // 
            // btnResetAll
            // 
            this.btnResetAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetAll.Location = new System.Drawing.Point(284, 423);
            this.btnResetAll.Name = "btnResetAll";
            this.btnResetAll.Size = new System.Drawing.Size(112, 29);
            this.btnResetAll.TabIndex = 5;
            this.btnResetAll.Text = "Reset All";
            this.btnResetAll.UseVisualStyleBackColor = true;
            this.btnResetAll.Click += new System.EventHandler(this.btnResetAll_Click);
            // 
            // btnStylesheetFolder
            // 
            this.btnStylesheetFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStylesheetFolder.Location = new System.Drawing.Point(591, 382);
            this.btnStylesheetFolder.Name = "btnStylesheetFolder";
            this.btnStylesheetFolder.Size = new System.Drawing.Size(44, 23);
            this.btnStylesheetFolder.TabIndex = 5;
            this.btnStylesheetFolder.Text = "...";
            this.toolTip1.SetToolTip(this.btnStylesheetFolder, "Folder which contains the stylesheets to be used for transforming XML log files");
            this.btnStylesheetFolder.UseVisualStyleBackColor = true;
            this.btnStylesheetFolder.Click += new System.EventHandler(this.btnStylesheetFolder_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(54, 185);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(92, 16);
            this.label5.TabIndex = 6;
            this.label5.Text = "Sub   Folder";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTip1.SetToolTip(this.label5, "Optional to configure. Empty if no need this folder level.");
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(54, 216);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(87, 16);
            this.label6.TabIndex = 6;
            this.label6.Text = "File   Name";
            this.toolTip1.SetToolTip(this.label6, "Optional to configure. File Name format. Empty for keep file name default.");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(50, 378);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 32);
            this.label2.TabIndex = 6;
            this.label2.Text = "Stylesheet\r\n Folder";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.label2, "Optional to configure. SUITE dlls use the stylesheet to format test data.");
            // 
            // tbStylesheetFolder
            // 
            this.tbStylesheetFolder.Location = new System.Drawing.Point(149, 384);
            this.tbStylesheetFolder.Name = "tbStylesheetFolder";
            this.tbStylesheetFolder.Size = new System.Drawing.Size(423, 20);
            this.tbStylesheetFolder.TabIndex = 4;
            this.tbStylesheetFolder.TextChanged += new System.EventHandler(this.tbStylesheetFolder_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label4.Location = new System.Drawing.Point(3, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(187, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "Log folder and file naming";
            // 
            // tbPreview
            // 
            this.tbPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPreview.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.tbPreview.Location = new System.Drawing.Point(54, 93);
            this.tbPreview.Multiline = true;
            this.tbPreview.Name = "tbPreview";
            this.tbPreview.ReadOnly = true;
            this.tbPreview.Size = new System.Drawing.Size(580, 47);
            this.tbPreview.TabIndex = 8;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.Highlight;
            this.panel4.Location = new System.Drawing.Point(30, 84);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1, 140);
            this.panel4.TabIndex = 4;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.SystemColors.Highlight;
            this.panel6.Location = new System.Drawing.Point(37, 158);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(16, 1);
            this.panel6.TabIndex = 6;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.SystemColors.Highlight;
            this.panel5.Location = new System.Drawing.Point(37, 192);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(16, 1);
            this.panel5.TabIndex = 6;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.SystemColors.Highlight;
            this.panel7.Location = new System.Drawing.Point(37, 224);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(16, 1);
            this.panel7.TabIndex = 6;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(51, 77);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(45, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "Preview";
            // 
            // cbCreateFolderForEachLogFlag
            // 
            this.cbCreateFolderForEachLogFlag.AutoSize = true;
            this.cbCreateFolderForEachLogFlag.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCreateFolderForEachLogFlag.Location = new System.Drawing.Point(53, 249);
            this.cbCreateFolderForEachLogFlag.Name = "cbCreateFolderForEachLogFlag";
            this.cbCreateFolderForEachLogFlag.Size = new System.Drawing.Size(253, 20);
            this.cbCreateFolderForEachLogFlag.TabIndex = 7;
            this.cbCreateFolderForEachLogFlag.Text = "Create Folder For Each Log Flag";
            this.toolTip1.SetToolTip(this.cbCreateFolderForEachLogFlag, "Create folders for all types of logs or not.");
            this.cbCreateFolderForEachLogFlag.UseVisualStyleBackColor = true;
            this.cbCreateFolderForEachLogFlag.CheckedChanged += new System.EventHandler(this.cbCreateFolderForEachLogFlag_CheckedChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // LoggingConfigPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.tbPreview);
            this.Controls.Add(this.tbFileName);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.cbCreateFolderForEachLogFlag);
            this.Controls.Add(this.cbLogOnErrOnly);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbSubFolder);
            this.Controls.Add(this.btnFileName);
            this.Controls.Add(this.btnSubFolder);
            this.Controls.Add(this.btnResetAll);
            this.Controls.Add(this.btnStylesheetFolder);
            this.Controls.Add(this.btnBaseFolderBrower);
            this.Controls.Add(this.tbStylesheetFolder);
            this.Controls.Add(this.tbBaseFolder);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.clbLogType);
            this.Controls.Add(this.cbUseGlobalSettings);
            this.Name = "LoggingConfigPanel";
            this.Size = new System.Drawing.Size(643, 471);
            this.cmsLogTypeList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cbUseGlobalSettings;
        private System.Windows.Forms.CheckedListBox clbLogType;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox tbBaseFolder;
        private System.Windows.Forms.Button btnBaseFolderBrower;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbSubFolder;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cbLogOnErrOnly;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox tbFileName;
        private System.Windows.Forms.Button btnSubFolder;
        private System.Windows.Forms.Button btnFileName;
        private System.Windows.Forms.Button btnResetAll;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox tbStylesheetFolder;
        private System.Windows.Forms.Button btnStylesheetFolder;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.FolderBrowserDialog folderBrowser;
        private System.Windows.Forms.ContextMenuStrip cmsLogTypeList;
        private System.Windows.Forms.ToolStripMenuItem createToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbPreview;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox cbCreateFolderForEachLogFlag;
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
