namespace SELSATRO.CYNENIA.NFC
{
    partial class NFCATETranslationUserControl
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
            this.labelPacketBytesXMLFile = new System.Windows.Forms.Label();
            this.textBoxPacketBytesXMLFile = new System.Windows.Forms.TextBox();
            this.textBoxATEFilePreview = new System.Windows.Forms.TextBox();
            this.buttonTranslateFile = new System.Windows.Forms.Button();
            this.buttonChoosePacketBytesXMLFile = new System.Windows.Forms.Button();
            this.buttonSaveFile = new System.Windows.Forms.Button();
            this.labelATEFilePreview = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelPacketBytesXMLFile
            // 
            this.labelPacketBytesXMLFile.AutoSize = true;
            this.labelPacketBytesXMLFile.Location = new System.Drawing.Point(16, 14);
            this.labelPacketBytesXMLFile.Name = "labelPacketBytesXMLFile";
            this.labelPacketBytesXMLFile.Size = new System.Drawing.Size(114, 13);
            this.labelPacketBytesXMLFile.TabIndex = 0;
            this.labelPacketBytesXMLFile.Text = "Packet Bytes XML File";
            // 
            // textBoxPacketBytesXMLFile
            // 
            this.textBoxPacketBytesXMLFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPacketBytesXMLFile.Location = new System.Drawing.Point(140, 11);
            this.textBoxPacketBytesXMLFile.Name = "textBoxPacketBytesXMLFile";
            this.textBoxPacketBytesXMLFile.Size = new System.Drawing.Size(241, 20);
            this.textBoxPacketBytesXMLFile.TabIndex = 1;
            // 
            // textBoxATEFilePreview
            // 
            this.textBoxATEFilePreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxATEFilePreview.Location = new System.Drawing.Point(19, 103);
            this.textBoxATEFilePreview.Multiline = true;
            this.textBoxATEFilePreview.Name = "textBoxATEFilePreview";
            this.textBoxATEFilePreview.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxATEFilePreview.Size = new System.Drawing.Size(362, 180);
            this.textBoxATEFilePreview.TabIndex = 6;
            this.textBoxATEFilePreview.WordWrap = false;
            // 
            // buttonTranslateFile
            // 
            this.buttonTranslateFile.Location = new System.Drawing.Point(136, 47);
            this.buttonTranslateFile.Name = "buttonTranslateFile";
            this.buttonTranslateFile.Size = new System.Drawing.Size(111, 23);
            this.buttonTranslateFile.TabIndex = 3;
            this.buttonTranslateFile.Text = "Translate XML File";
            this.buttonTranslateFile.UseVisualStyleBackColor = true;
            this.buttonTranslateFile.Click += new System.EventHandler(this.buttonTranslateFile_Click);
            // 
            // buttonChoosePacketBytesXMLFile
            // 
            this.buttonChoosePacketBytesXMLFile.AutoSize = true;
            this.buttonChoosePacketBytesXMLFile.Location = new System.Drawing.Point(19, 47);
            this.buttonChoosePacketBytesXMLFile.Name = "buttonChoosePacketBytesXMLFile";
            this.buttonChoosePacketBytesXMLFile.Size = new System.Drawing.Size(111, 23);
            this.buttonChoosePacketBytesXMLFile.TabIndex = 2;
            this.buttonChoosePacketBytesXMLFile.Text = "Choose XML File";
            this.buttonChoosePacketBytesXMLFile.UseVisualStyleBackColor = true;
            this.buttonChoosePacketBytesXMLFile.Click += new System.EventHandler(this.buttonChoosePacketBytesXMLFile_Click);
            // 
            // buttonSaveFile
            // 
            this.buttonSaveFile.Location = new System.Drawing.Point(253, 47);
            this.buttonSaveFile.Name = "buttonSaveFile";
            this.buttonSaveFile.Size = new System.Drawing.Size(111, 23);
            this.buttonSaveFile.TabIndex = 4;
            this.buttonSaveFile.Text = "Save ATE File";
            this.buttonSaveFile.UseVisualStyleBackColor = true;
            this.buttonSaveFile.Click += new System.EventHandler(this.buttonSaveFile_Click);
            // 
            // labelATEFilePreview
            // 
            this.labelATEFilePreview.AutoSize = true;
            this.labelATEFilePreview.Location = new System.Drawing.Point(16, 87);
            this.labelATEFilePreview.Name = "labelATEFilePreview";
            this.labelATEFilePreview.Size = new System.Drawing.Size(88, 13);
            this.labelATEFilePreview.TabIndex = 5;
            this.labelATEFilePreview.Text = "ATE File Preview";
            // 
            // NFCATETranslationUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonChoosePacketBytesXMLFile);
            this.Controls.Add(this.buttonSaveFile);
            this.Controls.Add(this.buttonTranslateFile);
            this.Controls.Add(this.textBoxATEFilePreview);
            this.Controls.Add(this.textBoxPacketBytesXMLFile);
            this.Controls.Add(this.labelATEFilePreview);
            this.Controls.Add(this.labelPacketBytesXMLFile);
            this.Name = "NFCATETranslationUserControl";
            this.Size = new System.Drawing.Size(400, 300);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelPacketBytesXMLFile;
        private System.Windows.Forms.TextBox textBoxPacketBytesXMLFile;
        private System.Windows.Forms.TextBox textBoxATEFilePreview;
        private System.Windows.Forms.Button buttonTranslateFile;
        private System.Windows.Forms.Button buttonChoosePacketBytesXMLFile;
        private System.Windows.Forms.Button buttonSaveFile;
        private System.Windows.Forms.Label labelATEFilePreview;
    }
}
