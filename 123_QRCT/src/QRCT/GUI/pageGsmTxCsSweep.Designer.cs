namespace QRCT.GUI
{
    partial class pageGSMTxCSSweep
    {
        #region Windows.Forms Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bnEditFile = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.bnFileOpen = new System.Windows.Forms.Button();
            this.bnTxCsSweep = new System.Windows.Forms.Button();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // bnEditFile
            // 
            this.bnEditFile.Location = new System.Drawing.Point(128, 56);
            this.bnEditFile.Name = "bnEditFile";
            this.bnEditFile.Size = new System.Drawing.Size(110, 20);
            this.bnEditFile.TabIndex = 9;
            this.bnEditFile.Text = "Edit File";
            this.bnEditFile.Click += new System.EventHandler(this.bnEditFile_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "File Name";
            // 
            // bnFileOpen
            // 
            this.bnFileOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnFileOpen.Location = new System.Drawing.Point(216, 23);
            this.bnFileOpen.Name = "bnFileOpen";
            this.bnFileOpen.Size = new System.Drawing.Size(24, 23);
            this.bnFileOpen.TabIndex = 7;
            this.bnFileOpen.Text = "...";
            // 
            // bnTxCsSweep
            // 
            this.bnTxCsSweep.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnTxCsSweep.Location = new System.Drawing.Point(8, 56);
            this.bnTxCsSweep.Name = "bnTxCsSweep";
            this.bnTxCsSweep.Size = new System.Drawing.Size(110, 20);
            this.bnTxCsSweep.TabIndex = 8;
            this.bnTxCsSweep.Text = "Execute Sweep";
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(8, 24);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(200, 20);
            this.txtFileName.TabIndex = 6;
            this.txtFileName.Text = "";
            // 
            // pageGSMTxCSSweep
            // 
            this.Controls.Add(this.bnEditFile);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bnFileOpen);
            this.Controls.Add(this.bnTxCsSweep);
            this.Controls.Add(this.txtFileName);
            this.Name = "pageGSMTxCSSweep";
            this.Size = new System.Drawing.Size(248, 80);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button bnEditFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Button bnFileOpen;
        private System.Windows.Forms.Button bnTxCsSweep;
    }
}
