/*
 * Lays out a panel holding five xPT tool sub-pages, each in its own titled group box at fixed
 * pixel positions. Beyond building that layout and disposing it, the class adds no behaviour.
 */
namespace QRCT.GUI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.DirectoryServices;
    using System.Linq;
    using System.Windows.Forms;

    public class pageXptMain : QRCT.GUI.genericTestApi{

        public pageXptMain() {

            // This must run in the constructor, because every control field stays null until it is
            // created here.
            InitializeComponent();

        }

        #region Component Designer generated code
        private System.DirectoryServices.DirectoryEntry directoryEntry1;
        private System.Windows.Forms.GroupBox groupBox4;
        private pageXptGetQrctDpdFile pageXptGetQrctDpdFile1;
        private System.Windows.Forms.GroupBox groupBox3;
        private pageXptTxAgcOverride pageXptTxAgcOverride1;
        private System.Windows.Forms.GroupBox groupBox2;
        private pageXptTriggerEptIqCap pageXptTriggerEptIqCap1;
        private System.Windows.Forms.GroupBox groupBox1;
        private pageXptLoadDpdTbls pageXptLoadDpdTbls1;
        private System.Windows.Forms.GroupBox groupBox5;
        private pageExpandNV_xPT_Data pageExpandNV_xPT_Data1;


        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The disposing flag is false when called from a finalizer, where other managed
            // objects must not be touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // This runs in every case, so the base control still disposes the child controls it
            // holds.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.directoryEntry1 = new System.DirectoryServices.DirectoryEntry();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.pageXptGetQrctDpdFile1 = new QRCT.GUI.pageXptGetQrctDpdFile();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pageXptTxAgcOverride1 = new QRCT.GUI.pageXptTxAgcOverride();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pageXptTriggerEptIqCap1 = new QRCT.GUI.pageXptTriggerEptIqCap();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pageXptLoadDpdTbls1 = new QRCT.GUI.pageXptLoadDpdTbls();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.pageExpandNV_xPT_Data1 = new QRCT.GUI.pageExpandNV_xPT_Data();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.pageXptGetQrctDpdFile1);
            this.groupBox4.Location = new System.Drawing.Point(8, 181);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(316, 314);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Convert To QRCT Load DPD Formatted File";
            // 
            // pageXptGetQrctDpdFile1
            // 
            this.pageXptGetQrctDpdFile1.AutoScroll = true;
            this.pageXptGetQrctDpdFile1.Location = new System.Drawing.Point(6, 28);
            this.pageXptGetQrctDpdFile1.Name = "pageXptGetQrctDpdFile1";
            this.pageXptGetQrctDpdFile1.Size = new System.Drawing.Size(306, 280);
            this.pageXptGetQrctDpdFile1.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pageXptTxAgcOverride1);
            this.groupBox3.Location = new System.Drawing.Point(342, 8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(232, 487);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Tx AGC Override";
            // 
            // pageXptTxAgcOverride1
            // 
            this.pageXptTxAgcOverride1.AutoScroll = true;
            this.pageXptTxAgcOverride1.Location = new System.Drawing.Point(6, 19);
            this.pageXptTxAgcOverride1.Name = "pageXptTxAgcOverride1";
            this.pageXptTxAgcOverride1.Size = new System.Drawing.Size(211, 346);
            this.pageXptTxAgcOverride1.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pageXptTriggerEptIqCap1);
            this.groupBox2.Location = new System.Drawing.Point(590, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(322, 487);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Trigger xPT IQ Capture";
            // 
            // pageXptTriggerEptIqCap1
            // 
            this.pageXptTriggerEptIqCap1.AutoScroll = true;
            this.pageXptTriggerEptIqCap1.Location = new System.Drawing.Point(5, 15);
            this.pageXptTriggerEptIqCap1.Name = "pageXptTriggerEptIqCap1";
            this.pageXptTriggerEptIqCap1.Size = new System.Drawing.Size(311, 319);
            this.pageXptTriggerEptIqCap1.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pageXptLoadDpdTbls1);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(316, 167);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Load Dpd Tables";
            // 
            // pageXptLoadDpdTbls1
            // 
            this.pageXptLoadDpdTbls1.AutoScroll = true;
            this.pageXptLoadDpdTbls1.Location = new System.Drawing.Point(6, 19);
            this.pageXptLoadDpdTbls1.Name = "pageXptLoadDpdTbls1";
            this.pageXptLoadDpdTbls1.Size = new System.Drawing.Size(303, 144);
            this.pageXptLoadDpdTbls1.TabIndex = 0;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.pageExpandNV_xPT_Data1);
            this.groupBox5.Location = new System.Drawing.Point(14, 501);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(473, 262);
            this.groupBox5.TabIndex = 7;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Extract Multi-Lin V3 NV AMAM, AMPM,EPT tables from QCN, Expand and Convert To DPD" +
                " file";
            // 
            // pageExpandNV_xPT_Data1
            // 
            this.pageExpandNV_xPT_Data1.AutoScroll = true;
            this.pageExpandNV_xPT_Data1.Location = new System.Drawing.Point(20, 19);
            this.pageExpandNV_xPT_Data1.Name = "pageExpandNV_xPT_Data1";
            this.pageExpandNV_xPT_Data1.Size = new System.Drawing.Size(446, 218);
            this.pageExpandNV_xPT_Data1.TabIndex = 0;
            // 
            // pageXptMain
            // 
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "pageXptMain";
            this.Size = new System.Drawing.Size(918, 803);
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

    }


}
