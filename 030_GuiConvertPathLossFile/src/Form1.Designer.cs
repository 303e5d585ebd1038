namespace GuiConvertPathLossFile
{
    partial class Form1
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.txtPaths = new System.Windows.Forms.TextBox();
            this.lblPaths = new System.Windows.Forms.Label();
            this.lstConvertedFiles = new System.Windows.Forms.ListBox();
            this.cmsRecordsDropDownMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblConvertedFiles = new System.Windows.Forms.Label();
            this.lstNotConvertedFiles = new System.Windows.Forms.ListBox();
            this.pbConvertionProgress = new System.Windows.Forms.ProgressBar();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.ttHints = new System.Windows.Forms.ToolTip(this.components);
            this.chkHistoricalFile = new System.Windows.Forms.CheckBox();
            this.txtInstructions = new System.Windows.Forms.TextBox();
            this.lblNotConvertedFiles = new System.Windows.Forms.Label();
            this.lblInstructions2 = new System.Windows.Forms.Label();
            this.lblInstructions1 = new System.Windows.Forms.Label();
            this.btnSaveRecords = new System.Windows.Forms.Button();
            this.btnSelectDirectory = new System.Windows.Forms.Button();
            this.btnSelectFiles = new System.Windows.Forms.Button();
            this.btnConvertPaths = new System.Windows.Forms.Button();
            this.cmsRecordsDropDownMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtPaths
            // 
            this.txtPaths.AcceptsReturn = true;
            this.txtPaths.AllowDrop = true;
            this.txtPaths.Location = new System.Drawing.Point(12, 152);
            this.txtPaths.Multiline = true;
            this.txtPaths.Name = "txtPaths";
            this.txtPaths.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtPaths.Size = new System.Drawing.Size(525, 108);
            this.txtPaths.TabIndex = 2;
            this.txtPaths.WordWrap = false;
            this.txtPaths.TextChanged += new System.EventHandler(this.txtPaths_TextChanged);
            this.txtPaths.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtPaths_DragDrop);
            this.txtPaths.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtPaths_DragEnter);
            // 
            // lblPaths
            // 
            this.lblPaths.AutoSize = true;
            this.lblPaths.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPaths.ForeColor = System.Drawing.SystemColors.Window;
            this.lblPaths.Location = new System.Drawing.Point(12, 136);
            this.lblPaths.Name = "lblPaths";
            this.lblPaths.Size = new System.Drawing.Size(39, 13);
            this.lblPaths.TabIndex = 10;
            this.lblPaths.Text = "Paths";
            // 
            // lstConvertedFiles
            // 
            this.lstConvertedFiles.ContextMenuStrip = this.cmsRecordsDropDownMenu;
            this.lstConvertedFiles.FormattingEnabled = true;
            this.lstConvertedFiles.HorizontalScrollbar = true;
            this.lstConvertedFiles.Location = new System.Drawing.Point(12, 289);
            this.lstConvertedFiles.Name = "lstConvertedFiles";
            this.lstConvertedFiles.Size = new System.Drawing.Size(525, 108);
            this.lstConvertedFiles.TabIndex = 6;
            this.lstConvertedFiles.TabStop = false;
            this.lstConvertedFiles.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstConvertedFiles_KeyUp);
            // 
            // cmsRecordsDropDownMenu
            // 
            this.cmsRecordsDropDownMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.saveToolStripMenuItem});
            this.cmsRecordsDropDownMenu.Name = "cmRecordsDropDownMenu";
            this.cmsRecordsDropDownMenu.Size = new System.Drawing.Size(172, 48);
            this.cmsRecordsDropDownMenu.Opening += new System.ComponentModel.CancelEventHandler(this.cmsRecordsDropDownMenu_Opening);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = global::GuiConvertPathLossFile.Properties.Resources.copy_414445;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.copyToolStripMenuItem.Text = "&Copy to Clipboard";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = global::GuiConvertPathLossFile.Properties.Resources.save_414445;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.saveToolStripMenuItem.Text = "&Save Records\' File";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // lblConvertedFiles
            // 
            this.lblConvertedFiles.AutoSize = true;
            this.lblConvertedFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConvertedFiles.ForeColor = System.Drawing.SystemColors.Window;
            this.lblConvertedFiles.Location = new System.Drawing.Point(12, 273);
            this.lblConvertedFiles.Name = "lblConvertedFiles";
            this.lblConvertedFiles.Size = new System.Drawing.Size(140, 13);
            this.lblConvertedFiles.TabIndex = 10;
            this.lblConvertedFiles.Text = "Converted Files Record";
            // 
            // lstNotConvertedFiles
            // 
            this.lstNotConvertedFiles.ContextMenuStrip = this.cmsRecordsDropDownMenu;
            this.lstNotConvertedFiles.FormattingEnabled = true;
            this.lstNotConvertedFiles.Location = new System.Drawing.Point(12, 426);
            this.lstNotConvertedFiles.Name = "lstNotConvertedFiles";
            this.lstNotConvertedFiles.Size = new System.Drawing.Size(525, 108);
            this.lstNotConvertedFiles.TabIndex = 7;
            this.lstNotConvertedFiles.TabStop = false;
            this.lstNotConvertedFiles.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstNotConvertedFiles_KeyUp);
            // 
            // pbConvertionProgress
            // 
            this.pbConvertionProgress.Location = new System.Drawing.Point(54, 125);
            this.pbConvertionProgress.Name = "pbConvertionProgress";
            this.pbConvertionProgress.Size = new System.Drawing.Size(483, 23);
            this.pbConvertionProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbConvertionProgress.TabIndex = 10;
            this.pbConvertionProgress.Visible = false;
            // 
            // lblCopyright
            // 
            this.lblCopyright.AutoSize = true;
            this.lblCopyright.ForeColor = System.Drawing.SystemColors.Window;
            this.lblCopyright.Location = new System.Drawing.Point(9, 547);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(353, 13);
            this.lblCopyright.TabIndex = 12;
            this.lblCopyright.Text = "Copyright © 2017-2018 Talvavan Technologies, Inc.  All rights reserved.";
            // 
            // chkHistoricalFile
            // 
            this.chkHistoricalFile.AutoSize = true;
            this.chkHistoricalFile.BackColor = System.Drawing.SystemColors.ControlLight;
            this.chkHistoricalFile.Checked = true;
            this.chkHistoricalFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHistoricalFile.Location = new System.Drawing.Point(261, 103);
            this.chkHistoricalFile.Name = "chkHistoricalFile";
            this.chkHistoricalFile.Size = new System.Drawing.Size(122, 17);
            this.chkHistoricalFile.TabIndex = 3;
            this.chkHistoricalFile.Text = "Retain \"_history\" file";
            this.chkHistoricalFile.UseVisualStyleBackColor = false;
            this.chkHistoricalFile.CheckedChanged += new System.EventHandler(this.chkHistoricalFile_CheckedChanged);
            // 
            // txtInstructions
            // 
            this.txtInstructions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtInstructions.Enabled = false;
            this.txtInstructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInstructions.HideSelection = false;
            this.txtInstructions.Location = new System.Drawing.Point(12, 12);
            this.txtInstructions.Multiline = true;
            this.txtInstructions.Name = "txtInstructions";
            this.txtInstructions.Size = new System.Drawing.Size(332, 72);
            this.txtInstructions.TabIndex = 23;
            this.txtInstructions.TabStop = false;
            this.txtInstructions.Text = "   Instructions";
            // 
            // lblNotConvertedFiles
            // 
            this.lblNotConvertedFiles.AutoSize = true;
            this.lblNotConvertedFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotConvertedFiles.ForeColor = System.Drawing.SystemColors.Window;
            this.lblNotConvertedFiles.Location = new System.Drawing.Point(9, 410);
            this.lblNotConvertedFiles.Name = "lblNotConvertedFiles";
            this.lblNotConvertedFiles.Size = new System.Drawing.Size(164, 13);
            this.lblNotConvertedFiles.TabIndex = 24;
            this.lblNotConvertedFiles.Text = "Not Converted Files Record";
            // 
            // lblInstructions2
            // 
            this.lblInstructions2.AutoSize = true;
            this.lblInstructions2.BackColor = System.Drawing.SystemColors.Window;
            this.lblInstructions2.Image = global::GuiConvertPathLossFile.Properties.Resources.file_transfer_414445;
            this.lblInstructions2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblInstructions2.Location = new System.Drawing.Point(26, 58);
            this.lblInstructions2.Name = "lblInstructions2";
            this.lblInstructions2.Size = new System.Drawing.Size(173, 13);
            this.lblInstructions2.TabIndex = 21;
            this.lblInstructions2.Text = "        2) Convert the selected paths.";
            this.lblInstructions2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblInstructions1
            // 
            this.lblInstructions1.AutoSize = true;
            this.lblInstructions1.BackColor = System.Drawing.SystemColors.Window;
            this.lblInstructions1.Image = global::GuiConvertPathLossFile.Properties.Resources.folder_414445;
            this.lblInstructions1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblInstructions1.Location = new System.Drawing.Point(26, 36);
            this.lblInstructions1.Name = "lblInstructions1";
            this.lblInstructions1.Size = new System.Drawing.Size(297, 13);
            this.lblInstructions1.TabIndex = 20;
            this.lblInstructions1.Text = "        1) Select the path loss files (*.xml) or directory to convert.";
            this.lblInstructions1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSaveRecords
            // 
            this.btnSaveRecords.Image = global::GuiConvertPathLossFile.Properties.Resources.save_414445;
            this.btnSaveRecords.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveRecords.Location = new System.Drawing.Point(409, 542);
            this.btnSaveRecords.Name = "btnSaveRecords";
            this.btnSaveRecords.Size = new System.Drawing.Size(129, 23);
            this.btnSaveRecords.TabIndex = 5;
            this.btnSaveRecords.Text = "Save Records\' Log";
            this.btnSaveRecords.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSaveRecords.UseVisualStyleBackColor = true;
            this.btnSaveRecords.Click += new System.EventHandler(this.btnSaveRecords_Click);
            // 
            // btnSelectDirectory
            // 
            this.btnSelectDirectory.Image = global::GuiConvertPathLossFile.Properties.Resources.folder_414445;
            this.btnSelectDirectory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectDirectory.Location = new System.Drawing.Point(117, 99);
            this.btnSelectDirectory.Name = "btnSelectDirectory";
            this.btnSelectDirectory.Size = new System.Drawing.Size(111, 23);
            this.btnSelectDirectory.TabIndex = 1;
            this.btnSelectDirectory.Text = "Select Directory";
            this.btnSelectDirectory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSelectDirectory.UseVisualStyleBackColor = true;
            this.btnSelectDirectory.Click += new System.EventHandler(this.btnSelectDirectory_Click);
            // 
            // btnSelectFiles
            // 
            this.btnSelectFiles.Image = global::GuiConvertPathLossFile.Properties.Resources.folder_414445;
            this.btnSelectFiles.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectFiles.Location = new System.Drawing.Point(12, 99);
            this.btnSelectFiles.Name = "btnSelectFiles";
            this.btnSelectFiles.Size = new System.Drawing.Size(90, 23);
            this.btnSelectFiles.TabIndex = 0;
            this.btnSelectFiles.Text = "Select Files";
            this.btnSelectFiles.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSelectFiles.UseVisualStyleBackColor = true;
            this.btnSelectFiles.Click += new System.EventHandler(this.btnSelectFiles_Click);
            // 
            // btnConvertPaths
            // 
            this.btnConvertPaths.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConvertPaths.Image = global::GuiConvertPathLossFile.Properties.Resources.file_transfer_414445;
            this.btnConvertPaths.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConvertPaths.Location = new System.Drawing.Point(416, 97);
            this.btnConvertPaths.Name = "btnConvertPaths";
            this.btnConvertPaths.Size = new System.Drawing.Size(121, 26);
            this.btnConvertPaths.TabIndex = 4;
            this.btnConvertPaths.Text = "Convert Paths";
            this.btnConvertPaths.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConvertPaths.UseVisualStyleBackColor = true;
            this.btnConvertPaths.Click += new System.EventHandler(this.btnConvertPaths_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(551, 569);
            this.Controls.Add(this.lblNotConvertedFiles);
            this.Controls.Add(this.lblInstructions2);
            this.Controls.Add(this.lblInstructions1);
            this.Controls.Add(this.btnSaveRecords);
            this.Controls.Add(this.chkHistoricalFile);
            this.Controls.Add(this.btnSelectDirectory);
            this.Controls.Add(this.btnSelectFiles);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.btnConvertPaths);
            this.Controls.Add(this.pbConvertionProgress);
            this.Controls.Add(this.lstNotConvertedFiles);
            this.Controls.Add(this.lblConvertedFiles);
            this.Controls.Add(this.lstConvertedFiles);
            this.Controls.Add(this.lblPaths);
            this.Controls.Add(this.txtPaths);
            this.Controls.Add(this.txtInstructions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "EVNEZO WLAN Path Loss File Converter";
            this.cmsRecordsDropDownMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtPaths;
        private System.Windows.Forms.Label lblPaths;
        private System.Windows.Forms.ListBox lstConvertedFiles;
        private System.Windows.Forms.Label lblConvertedFiles;
        private System.Windows.Forms.ListBox lstNotConvertedFiles;
        private System.Windows.Forms.ProgressBar pbConvertionProgress;
        private System.Windows.Forms.Button btnConvertPaths;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.ToolTip ttHints;
        private System.Windows.Forms.Button btnSelectFiles;
        private System.Windows.Forms.Button btnSelectDirectory;
        private System.Windows.Forms.CheckBox chkHistoricalFile;
        private System.Windows.Forms.Button btnSaveRecords;
        private System.Windows.Forms.Label lblInstructions1;
        private System.Windows.Forms.Label lblInstructions2;
        private System.Windows.Forms.TextBox txtInstructions;
        private System.Windows.Forms.Label lblNotConvertedFiles;
        private System.Windows.Forms.ContextMenuStrip cmsRecordsDropDownMenu;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
    }
}
