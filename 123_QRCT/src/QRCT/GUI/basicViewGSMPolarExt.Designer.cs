namespace QRCT.GUI
{
    partial class basicViewGSMPolarExt
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private pageGSMSetOPLLBW pageGSMSetOPLLBW2;
        private pageGSMTwoToneOffset pageGSMTwoToneOffset2;
        private pageGSMPolarRefCal pageGSMPolarRefCal2;
        private pageGSMBaseBWCal pageGSMBaseBWCal2;
        private System.Windows.Forms.GroupBox groupBox4;
        private pageGSMSetPathDelay pageGSMSetPathDelay1;
        private pageGSMPolarTxSweepCal pageGSMPolarTxSweepCal1;
        private pageGSMTxRsbDcSweep pageGSMTxRsbDcSweep1;
        private pageGSMTxRsbDcSweep pageGSMTxRsbDcSweep2;
        private System.Windows.Forms.GroupBox groupBox2;
        private pageGSMTxRsbDcSweepFileGenerator pageGSMTxRsbDcSweepFileGenerator1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox6;
        private pageGSMPolarTx4xFmodSweep pageGSMPolarTx4xFmodSweep1;
        private System.Windows.Forms.GroupBox groupBox7;
        private pageGSMPolarTxDetectorCal pageGSMPolarTxDetectorCal1;
        private pageGSMTxCSSweep pageGSMTxCSSweep1;
        private System.Windows.Forms.GroupBox groupBox8;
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pageGSMPolarTxSweepCal1 = new QRCT.GUI.pageGSMPolarTxSweepCal();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pageGSMBaseBWCal2 = new QRCT.GUI.pageGSMBaseBWCal();
            this.pageGSMPolarRefCal2 = new QRCT.GUI.pageGSMPolarRefCal();
            this.pageGSMTwoToneOffset2 = new QRCT.GUI.pageGSMTwoToneOffset();
            this.pageGSMSetOPLLBW2 = new QRCT.GUI.pageGSMSetOPLLBW();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.pageGSMSetPathDelay1 = new QRCT.GUI.pageGSMSetPathDelay();
            this.pageGSMTxRsbDcSweep1 = new QRCT.GUI.pageGSMTxRsbDcSweep();
            this.pageGSMTxRsbDcSweep2 = new QRCT.GUI.pageGSMTxRsbDcSweep();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pageGSMTxRsbDcSweepFileGenerator1 = new QRCT.GUI.pageGSMTxRsbDcSweepFileGenerator();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.pageGSMPolarTx4xFmodSweep1 = new QRCT.GUI.pageGSMPolarTx4xFmodSweep();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.pageGSMPolarTxDetectorCal1 = new QRCT.GUI.pageGSMPolarTxDetectorCal();
            this.pageGSMTxCSSweep1 = new QRCT.GUI.pageGSMTxCSSweep();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pageGSMPolarTxSweepCal1);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(256, 120);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Polar Tx Sweep Cal";
            // 
            // pageGSMPolarTxSweepCal1
            // 
            this.pageGSMPolarTxSweepCal1.AutoScroll = true;
            this.pageGSMPolarTxSweepCal1.Location = new System.Drawing.Point(9, 18);
            this.pageGSMPolarTxSweepCal1.Name = "pageGSMPolarTxSweepCal1";
            this.pageGSMPolarTxSweepCal1.Size = new System.Drawing.Size(242, 79);
            this.pageGSMPolarTxSweepCal1.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pageGSMBaseBWCal2);
            this.groupBox3.Controls.Add(this.pageGSMPolarRefCal2);
            this.groupBox3.Controls.Add(this.pageGSMTwoToneOffset2);
            this.groupBox3.Controls.Add(this.pageGSMSetOPLLBW2);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Location = new System.Drawing.Point(272, 96);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(256, 160);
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
            this.groupBox4.Location = new System.Drawing.Point(272, 8);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(256, 80);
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
            // pageGSMTxRsbDcSweep1
            // 
            this.pageGSMTxRsbDcSweep1.AutoScroll = true;
            this.pageGSMTxRsbDcSweep1.Location = new System.Drawing.Point(9, 18);
            this.pageGSMTxRsbDcSweep1.Name = "pageGSMTxRsbDcSweep1";
            this.pageGSMTxRsbDcSweep1.Size = new System.Drawing.Size(240, 80);
            this.pageGSMTxRsbDcSweep1.TabIndex = 3;
            // 
            // pageGSMTxRsbDcSweep2
            // 
            this.pageGSMTxRsbDcSweep2.AutoScroll = true;
            this.pageGSMTxRsbDcSweep2.Location = new System.Drawing.Point(9, 19);
            this.pageGSMTxRsbDcSweep2.Name = "pageGSMTxRsbDcSweep2";
            this.pageGSMTxRsbDcSweep2.Size = new System.Drawing.Size(241, 80);
            this.pageGSMTxRsbDcSweep2.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pageGSMTxRsbDcSweep2);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox2.Location = new System.Drawing.Point(8, 136);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(256, 120);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Tx RSB DC Sweep";
            // 
            // pageGSMTxRsbDcSweepFileGenerator1
            // 
            this.pageGSMTxRsbDcSweepFileGenerator1.AutoScroll = true;
            this.pageGSMTxRsbDcSweepFileGenerator1.Location = new System.Drawing.Point(16, 24);
            this.pageGSMTxRsbDcSweepFileGenerator1.Name = "pageGSMTxRsbDcSweepFileGenerator1";
            this.pageGSMTxRsbDcSweepFileGenerator1.Size = new System.Drawing.Size(456, 240);
            this.pageGSMTxRsbDcSweepFileGenerator1.TabIndex = 0;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.pageGSMTxRsbDcSweepFileGenerator1);
            this.groupBox5.Location = new System.Drawing.Point(8, 272);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(520, 272);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "File Generator - Tx RSB DC Sweep";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.pageGSMPolarTx4xFmodSweep1);
            this.groupBox6.Location = new System.Drawing.Point(536, 8);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(256, 112);
            this.groupBox6.TabIndex = 5;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Tx 4x FMod Sweep";
            // 
            // pageGSMPolarTx4xFmodSweep1
            // 
            this.pageGSMPolarTx4xFmodSweep1.AutoScroll = true;
            this.pageGSMPolarTx4xFmodSweep1.Location = new System.Drawing.Point(8, 16);
            this.pageGSMPolarTx4xFmodSweep1.Name = "pageGSMPolarTx4xFmodSweep1";
            this.pageGSMPolarTx4xFmodSweep1.Size = new System.Drawing.Size(208, 88);
            this.pageGSMPolarTx4xFmodSweep1.TabIndex = 0;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.pageGSMPolarTxDetectorCal1);
            this.groupBox7.Location = new System.Drawing.Point(536, 128);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(256, 288);
            this.groupBox7.TabIndex = 6;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Tx Detector Cal";
            // 
            // pageGSMPolarTxDetectorCal1
            // 
            this.pageGSMPolarTxDetectorCal1.AutoScroll = true;
            this.pageGSMPolarTxDetectorCal1.Location = new System.Drawing.Point(8, 16);
            this.pageGSMPolarTxDetectorCal1.Name = "pageGSMPolarTxDetectorCal1";
            this.pageGSMPolarTxDetectorCal1.Size = new System.Drawing.Size(192, 184);
            this.pageGSMPolarTxDetectorCal1.TabIndex = 0;
            // 
            // pageGSMTxCSSweep1
            // 
            this.pageGSMTxCSSweep1.AutoScroll = true;
            this.pageGSMTxCSSweep1.Location = new System.Drawing.Point(8, 24);
            this.pageGSMTxCSSweep1.Name = "pageGSMTxCSSweep1";
            this.pageGSMTxCSSweep1.Size = new System.Drawing.Size(240, 80);
            this.pageGSMTxCSSweep1.TabIndex = 1;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.pageGSMTxCSSweep1);
            this.groupBox8.Location = new System.Drawing.Point(536, 424);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(256, 120);
            this.groupBox8.TabIndex = 7;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Tx CS Sweep";
            // 
            // basicViewGSMPolarExt
            // 
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "basicViewGSMPolarExt";
            this.Size = new System.Drawing.Size(800, 552);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
