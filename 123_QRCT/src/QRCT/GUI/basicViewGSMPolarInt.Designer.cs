namespace QRCT.GUI
{
    partial class basicViewGSMPolarInt
    {
        private pageGSMAutoCal pageGSMAutoCal1;
        private System.Windows.Forms.GroupBox groupBox1;
        private pageGSMCalpathRSB pageGSMCalpathRSB1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private pageGSMSetOPLLBW pageGSMSetOPLLBW2;
        private pageGSMTwoToneOffset pageGSMTwoToneOffset2;
        private pageGSMPolarRefCal pageGSMPolarRefCal2;
        private pageGSMBaseBWCal pageGSMBaseBWCal2;
        private System.Windows.Forms.GroupBox groupBox4;
        private pageGSMSetPathDelay pageGSMSetPathDelay1;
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
            this.pageGSMAutoCal1 = new QRCT.GUI.pageGSMAutoCal();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pageGSMCalpathRSB1 = new QRCT.GUI.pageGSMCalpathRSB();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pageGSMBaseBWCal2 = new QRCT.GUI.pageGSMBaseBWCal();
            this.pageGSMPolarRefCal2 = new QRCT.GUI.pageGSMPolarRefCal();
            this.pageGSMTwoToneOffset2 = new QRCT.GUI.pageGSMTwoToneOffset();
            this.pageGSMSetOPLLBW2 = new QRCT.GUI.pageGSMSetOPLLBW();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.pageGSMSetPathDelay1 = new QRCT.GUI.pageGSMSetPathDelay();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // pageGSMAutoCal1
            // 
            this.pageGSMAutoCal1.AutoScroll = true;
            this.pageGSMAutoCal1.Location = new System.Drawing.Point(4, 16);
            this.pageGSMAutoCal1.Name = "pageGSMAutoCal1";
            this.pageGSMAutoCal1.Size = new System.Drawing.Size(466, 369);
            this.pageGSMAutoCal1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pageGSMAutoCal1);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(480, 400);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Do AutoCal";
            // 
            // pageGSMCalpathRSB1
            // 
            this.pageGSMCalpathRSB1.AutoScroll = true;
            this.pageGSMCalpathRSB1.Location = new System.Drawing.Point(8, 16);
            this.pageGSMCalpathRSB1.Name = "pageGSMCalpathRSB1";
            this.pageGSMCalpathRSB1.Size = new System.Drawing.Size(208, 128);
            this.pageGSMCalpathRSB1.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pageGSMCalpathRSB1);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox2.Location = new System.Drawing.Point(496, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(248, 152);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Calpath RSB";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pageGSMBaseBWCal2);
            this.groupBox3.Controls.Add(this.pageGSMPolarRefCal2);
            this.groupBox3.Controls.Add(this.pageGSMTwoToneOffset2);
            this.groupBox3.Controls.Add(this.pageGSMSetOPLLBW2);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Location = new System.Drawing.Point(496, 248);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(248, 160);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Misc";
            // 
            // pageGSMBaseBWCal2
            // 
            this.pageGSMBaseBWCal2.AutoScroll = true;
            this.pageGSMBaseBWCal2.Location = new System.Drawing.Point(8, 112);
            this.pageGSMBaseBWCal2.Name = "pageGSMBaseBWCal2";
            this.pageGSMBaseBWCal2.Size = new System.Drawing.Size(232, 32);
            this.pageGSMBaseBWCal2.TabIndex = 3;
            // 
            // pageGSMPolarRefCal2
            // 
            this.pageGSMPolarRefCal2.AutoScroll = true;
            this.pageGSMPolarRefCal2.Location = new System.Drawing.Point(8, 80);
            this.pageGSMPolarRefCal2.Name = "pageGSMPolarRefCal2";
            this.pageGSMPolarRefCal2.Size = new System.Drawing.Size(232, 32);
            this.pageGSMPolarRefCal2.TabIndex = 2;
            // 
            // pageGSMTwoToneOffset2
            // 
            this.pageGSMTwoToneOffset2.AutoScroll = true;
            this.pageGSMTwoToneOffset2.Location = new System.Drawing.Point(8, 48);
            this.pageGSMTwoToneOffset2.Name = "pageGSMTwoToneOffset2";
            this.pageGSMTwoToneOffset2.Size = new System.Drawing.Size(232, 32);
            this.pageGSMTwoToneOffset2.TabIndex = 1;
            // 
            // pageGSMSetOPLLBW2
            // 
            this.pageGSMSetOPLLBW2.AutoScroll = true;
            this.pageGSMSetOPLLBW2.Location = new System.Drawing.Point(8, 16);
            this.pageGSMSetOPLLBW2.Name = "pageGSMSetOPLLBW2";
            this.pageGSMSetOPLLBW2.Size = new System.Drawing.Size(232, 32);
            this.pageGSMSetOPLLBW2.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.pageGSMSetPathDelay1);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox4.Location = new System.Drawing.Point(496, 168);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(248, 80);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Set Path Delay";
            // 
            // pageGSMSetPathDelay1
            // 
            this.pageGSMSetPathDelay1.AutoScroll = true;
            this.pageGSMSetPathDelay1.Location = new System.Drawing.Point(8, 16);
            this.pageGSMSetPathDelay1.Name = "pageGSMSetPathDelay1";
            this.pageGSMSetPathDelay1.Size = new System.Drawing.Size(232, 56);
            this.pageGSMSetPathDelay1.TabIndex = 0;
            // 
            // basicViewGSMPolarInt
            // 
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "basicViewGSMPolarInt";
            this.Size = new System.Drawing.Size(752, 416);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
