/*
 * Shows a fixed-size About dialog that, as it loads, looks for the QMSCT executable in two install
 * folders and fills two labels with its file description, file version and last-write time. If
 * neither file exists, a localized message box appears instead. Any exception during the lookup is
 * reported in a message box rather than passed on. OK closes the dialog.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace RALNOZA.QMSCT
{
    /// <summary>
    /// Summary description for AboutForm.
    /// </summary>
    public class AboutForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Label label_QmsctVersion;
        private System.Windows.Forms.Label label_QmsctDate;
        private System.Windows.Forms.Label label_VersionLabel;
        private System.Windows.Forms.Label label_DateLabel;
        private System.Windows.Forms.GroupBox groupBox_VersionInfo;

        public AboutForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired to the form's Load event in InitializeComponent, so the labels are filled before
        /// the dialog is first shown.
        /// </summary>
        private void AboutForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                string fPath = null;

                // The Program Files folder is checked before Program Files (x86), so if both
                // copies exist, the first one is reported.
                if (File.Exists("C:\\Program Files\\TALVAVAN\\ELBERIA\\bin\\QMSCT.exe"))
                    fPath = @"C:\Program Files\TALVAVAN\ELBERIA\bin\QMSCT.exe";
                else if (File.Exists("C:\\Program Files (x86)\\TALVAVAN\\ELBERIA\\bin\\QMSCT.exe"))
                    fPath = @"C:\Program Files (x86)\TALVAVAN\ELBERIA\bin\QMSCT.exe";


                if (fPath != null)
                {
                    FileVersionInfo fvInfo = FileVersionInfo.GetVersionInfo(fPath);
                    label_QmsctVersion.Text = fvInfo.FileDescription + "- Version " + fvInfo.FileVersion;

                    // The build date shown is the file's last write time, formatted with the
                    // current culture's short date and short time patterns.
                    DateTime createDate = File.GetLastWriteTime(fPath);
                    label_QmsctDate.Text = "Built on " + createDate.ToShortDateString() + " " + createDate.ToShortTimeString();
                }
                else
                {
                    MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgFailToFindExec + fPath);
                }
            }
            catch (Exception err)
            {
                // If lookup fails, the labels keep their designer text "label1" and the dialog
                // still opens.
                MessageBox.Show(err.Message);
            }

        }

        private void button_OK_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.button_OK = new System.Windows.Forms.Button();
            this.label_QmsctVersion = new System.Windows.Forms.Label();
            this.label_QmsctDate = new System.Windows.Forms.Label();
            this.label_VersionLabel = new System.Windows.Forms.Label();
            this.label_DateLabel = new System.Windows.Forms.Label();
            this.groupBox_VersionInfo = new System.Windows.Forms.GroupBox();
            this.groupBox_VersionInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(139, 76);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(145, 23);
            this.button_OK.TabIndex = 0;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // label_QmsctVersion
            // 
            this.label_QmsctVersion.AutoSize = true;
            this.label_QmsctVersion.Location = new System.Drawing.Point(75, 16);
            this.label_QmsctVersion.Name = "label_QmsctVersion";
            this.label_QmsctVersion.Size = new System.Drawing.Size(35, 13);
            this.label_QmsctVersion.TabIndex = 1;
            this.label_QmsctVersion.Text = "label1";
            // 
            // label_QmsctDate
            // 
            this.label_QmsctDate.AutoSize = true;
            this.label_QmsctDate.Location = new System.Drawing.Point(75, 43);
            this.label_QmsctDate.Name = "label_QmsctDate";
            this.label_QmsctDate.Size = new System.Drawing.Size(35, 13);
            this.label_QmsctDate.TabIndex = 2;
            this.label_QmsctDate.Text = "label1";
            // 
            // label_VersionLabel
            // 
            this.label_VersionLabel.AutoSize = true;
            this.label_VersionLabel.Location = new System.Drawing.Point(9, 16);
            this.label_VersionLabel.Name = "label_VersionLabel";
            this.label_VersionLabel.Size = new System.Drawing.Size(45, 13);
            this.label_VersionLabel.TabIndex = 3;
            this.label_VersionLabel.Text = "Version:";
            // 
            // label_DateLabel
            // 
            this.label_DateLabel.AutoSize = true;
            this.label_DateLabel.Location = new System.Drawing.Point(9, 43);
            this.label_DateLabel.Name = "label_DateLabel";
            this.label_DateLabel.Size = new System.Drawing.Size(33, 13);
            this.label_DateLabel.TabIndex = 4;
            this.label_DateLabel.Text = "Date:";
            // 
            // groupBox_VersionInfo
            // 
            this.groupBox_VersionInfo.Controls.Add(this.label_VersionLabel);
            this.groupBox_VersionInfo.Controls.Add(this.label_DateLabel);
            this.groupBox_VersionInfo.Controls.Add(this.label_QmsctVersion);
            this.groupBox_VersionInfo.Controls.Add(this.label_QmsctDate);
            this.groupBox_VersionInfo.Location = new System.Drawing.Point(3, -2);
            this.groupBox_VersionInfo.Name = "groupBox_VersionInfo";
            this.groupBox_VersionInfo.Size = new System.Drawing.Size(426, 72);
            this.groupBox_VersionInfo.TabIndex = 5;
            this.groupBox_VersionInfo.TabStop = false;
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 105);
            this.Controls.Add(this.groupBox_VersionInfo);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AboutForm";
            this.Text = "About QMSCT";
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.groupBox_VersionInfo.ResumeLayout(false);
            this.groupBox_VersionInfo.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
