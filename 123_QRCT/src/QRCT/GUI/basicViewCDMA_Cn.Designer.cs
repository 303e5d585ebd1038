namespace QRCT.GUI
{
    partial class basicViewCDMA_Cn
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
            this.Misc = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pageADCCtrl1 = new QRCT.GUI.pageADCCtrl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pageCDMASetScndChain2 = new QRCT.GUI.pageCDMASetScndChain();
            this.pageCDMARFMode1 = new QRCT.GUI.pageCDMARFMode();
            this.pageCDMARFFreq1 = new QRCT.GUI.pageCDMARFFreq();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.pageSetSMPS = new QRCT.GUI.pages.RF.commonPage.pageSetSMPS();
            this.pageSetTxPower = new QRCT.GUI.pages.RF.commonPage.pageSetTxPower();
            this.groupBox22 = new System.Windows.Forms.GroupBox();
            this.pageSetTxOnOff1 = new QRCT.GUI.pageSetTxOnOff();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.pageTxSweep1 = new QRCT.GUI.pageTxSweep();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.pageSetTxPARange1 = new QRCT.GUI.pageSetTxPARange();
            this.pageSetTxPAState1 = new QRCT.GUI.pageSetTxPAState();
            this.pageCDMATxWaveform1 = new QRCT.GUI.pageCDMATxWaveform();
            this.pageSetTxAGC1 = new QRCT.GUI.pageSetTxAGC();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.pageCDMARxDVGAOffset1 = new QRCT.GUI.pageCDMARxDVGAOffset();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.pageCDMARxLNAOffset1 = new QRCT.GUI.pageCDMARxLNAOffset();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.pageGetRxIM21 = new QRCT.GUI.pageGetRxIM2();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.pageGetRxAGC1 = new QRCT.GUI.pageGetRxAGC();
            this.pageGetRxCtoN1 = new QRCT.GUI.pageGetRxCtoN();
            this.pageSetRxLNARange1 = new QRCT.GUI.pageSetRxLNARange();
            this.pageCDMASelectRxAntenna1 = new QRCT.GUI.pageCDMASelectRxAntenna();
            this.Misc.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox22.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.SuspendLayout();
            // 
            // Misc
            // 
            this.Misc.Controls.Add(this.groupBox3);
            this.Misc.Controls.Add(this.groupBox1);
            this.Misc.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Misc.Location = new System.Drawing.Point(8, 0);
            this.Misc.Name = "Misc";
            this.Misc.Size = new System.Drawing.Size(272, 544);
            this.Misc.TabIndex = 0;
            this.Misc.TabStop = false;
            this.Misc.Text = "Misc";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pageADCCtrl1);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Location = new System.Drawing.Point(16, 360);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(240, 80);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "ADC Control";
            // 
            // pageADCCtrl1
            // 
            this.pageADCCtrl1.AutoScroll = true;
            this.pageADCCtrl1.Location = new System.Drawing.Point(8, 16);
            this.pageADCCtrl1.Name = "pageADCCtrl1";
            this.pageADCCtrl1.Size = new System.Drawing.Size(229, 56);
            this.pageADCCtrl1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pageCDMASetScndChain2);
            this.groupBox1.Controls.Add(this.pageCDMARFMode1);
            this.groupBox1.Controls.Add(this.pageCDMARFFreq1);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(16, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(240, 264);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tx && Primary Rx RF Freq";
            // 
            // pageCDMASetScndChain2
            // 
            this.pageCDMASetScndChain2.AutoScroll = true;
            this.pageCDMASetScndChain2.Location = new System.Drawing.Point(8, 24);
            this.pageCDMASetScndChain2.Name = "pageCDMASetScndChain2";
            this.pageCDMASetScndChain2.Size = new System.Drawing.Size(200, 40);
            this.pageCDMASetScndChain2.TabIndex = 2;
            // 
            // pageCDMARFMode1
            // 
            this.pageCDMARFMode1.AutoScroll = true;
            this.pageCDMARFMode1.Location = new System.Drawing.Point(8, 72);
            this.pageCDMARFMode1.Name = "pageCDMARFMode1";
            this.pageCDMARFMode1.Size = new System.Drawing.Size(224, 104);
            this.pageCDMARFMode1.TabIndex = 0;
            // 
            // pageCDMARFFreq1
            // 
            this.pageCDMARFFreq1.AutoScroll = true;
            this.pageCDMARFFreq1.Location = new System.Drawing.Point(8, 192);
            this.pageCDMARFFreq1.Name = "pageCDMARFFreq1";
            this.pageCDMARFFreq1.Size = new System.Drawing.Size(224, 56);
            this.pageCDMARFFreq1.TabIndex = 1;
            // 
            // groupBox21
            // 
            this.groupBox21.Location = new System.Drawing.Point(0, 0);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(200, 100);
            this.groupBox21.TabIndex = 0;
            this.groupBox21.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.pageSetSMPS);
            this.groupBox4.Controls.Add(this.pageSetTxPower);
            this.groupBox4.Controls.Add(this.groupBox22);
            this.groupBox4.Controls.Add(this.groupBox7);
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox4.Location = new System.Drawing.Point(296, 288);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(909, 336);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Tx Controls";
            // 
            // pageSetSMPS
            // 
            this.pageSetSMPS.AutoScroll = true;
            this.pageSetSMPS.Location = new System.Drawing.Point(8, 96);
            this.pageSetSMPS.Name = "pageSetSMPS";
            this.pageSetSMPS.Size = new System.Drawing.Size(344, 64);
            this.pageSetSMPS.TabIndex = 4;
            // 
            // pageSetTxPower
            // 
            this.pageSetTxPower.AutoScroll = true;
            this.pageSetTxPower.Location = new System.Drawing.Point(352, 104);
            this.pageSetTxPower.Name = "pageSetTxPower";
            this.pageSetTxPower.Size = new System.Drawing.Size(336, 56);
            this.pageSetTxPower.TabIndex = 5;
            // 
            // groupBox22
            // 
            this.groupBox22.Controls.Add(this.pageSetTxOnOff1);
            this.groupBox22.Location = new System.Drawing.Point(8, 18);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(134, 72);
            this.groupBox22.TabIndex = 0;
            this.groupBox22.TabStop = false;
            // 
            // pageSetTxOnOff1
            // 
            this.pageSetTxOnOff1.AutoScroll = true;
            this.pageSetTxOnOff1.Location = new System.Drawing.Point(8, 10);
            this.pageSetTxOnOff1.Name = "pageSetTxOnOff1";
            this.pageSetTxOnOff1.Size = new System.Drawing.Size(120, 56);
            this.pageSetTxOnOff1.TabIndex = 0;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.pageTxSweep1);
            this.groupBox7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox7.Location = new System.Drawing.Point(16, 168);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(696, 144);
            this.groupBox7.TabIndex = 2;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Tx Sweep";
            // 
            // pageTxSweep1
            // 
            this.pageTxSweep1.AutoScroll = true;
            this.pageTxSweep1.Location = new System.Drawing.Point(16, 24);
            this.pageTxSweep1.Name = "pageTxSweep1";
            this.pageTxSweep1.Size = new System.Drawing.Size(664, 104);
            this.pageTxSweep1.TabIndex = 0;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.pageSetTxPARange1);
            this.groupBox5.Controls.Add(this.pageSetTxPAState1);
            this.groupBox5.Controls.Add(this.pageCDMATxWaveform1);
            this.groupBox5.Controls.Add(this.pageSetTxAGC1);
            this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox5.Location = new System.Drawing.Point(148, 16);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(755, 72);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            // 
            // pageSetTxPARange1
            // 
            this.pageSetTxPARange1.AutoScroll = true;
            this.pageSetTxPARange1.Location = new System.Drawing.Point(176, 16);
            this.pageSetTxPARange1.Name = "pageSetTxPARange1";
            this.pageSetTxPARange1.Size = new System.Drawing.Size(176, 32);
            this.pageSetTxPARange1.TabIndex = 1;
            // 
            // pageSetTxPAState1
            // 
            this.pageSetTxPAState1.AutoScroll = true;
            this.pageSetTxPAState1.Location = new System.Drawing.Point(358, 16);
            this.pageSetTxPAState1.Name = "pageSetTxPAState1";
            this.pageSetTxPAState1.Size = new System.Drawing.Size(167, 32);
            this.pageSetTxPAState1.TabIndex = 0;
            // 
            // pageCDMATxWaveform1
            // 
            this.pageCDMATxWaveform1.AutoScroll = true;
            this.pageCDMATxWaveform1.Location = new System.Drawing.Point(6, 19);
            this.pageCDMATxWaveform1.Name = "pageCDMATxWaveform1";
            this.pageCDMATxWaveform1.Size = new System.Drawing.Size(176, 32);
            this.pageCDMATxWaveform1.TabIndex = 0;
            this.pageCDMATxWaveform1.Load += new System.EventHandler(this.pageCDMATxWaveform1_Load);
            // 
            // pageSetTxAGC1
            // 
            this.pageSetTxAGC1.AutoScroll = true;
            this.pageSetTxAGC1.Location = new System.Drawing.Point(525, 19);
            this.pageSetTxAGC1.Name = "pageSetTxAGC1";
            this.pageSetTxAGC1.Size = new System.Drawing.Size(224, 32);
            this.pageSetTxAGC1.TabIndex = 2;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.groupBox17);
            this.groupBox11.Controls.Add(this.groupBox16);
            this.groupBox11.Controls.Add(this.groupBox14);
            this.groupBox11.Controls.Add(this.groupBox12);
            this.groupBox11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox11.Location = new System.Drawing.Point(296, 0);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(656, 272);
            this.groupBox11.TabIndex = 1;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Primary Rx";
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.pageCDMARxDVGAOffset1);
            this.groupBox17.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox17.Location = new System.Drawing.Point(272, 32);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(368, 96);
            this.groupBox17.TabIndex = 2;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "DVGA Offset";
            // 
            // pageCDMARxDVGAOffset1
            // 
            this.pageCDMARxDVGAOffset1.AutoScroll = true;
            this.pageCDMARxDVGAOffset1.Location = new System.Drawing.Point(8, 15);
            this.pageCDMARxDVGAOffset1.Name = "pageCDMARxDVGAOffset1";
            this.pageCDMARxDVGAOffset1.Size = new System.Drawing.Size(288, 61);
            this.pageCDMARxDVGAOffset1.TabIndex = 0;
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.pageCDMARxLNAOffset1);
            this.groupBox16.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox16.Location = new System.Drawing.Point(272, 144);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(368, 96);
            this.groupBox16.TabIndex = 3;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "LNA Offset";
            // 
            // pageCDMARxLNAOffset1
            // 
            this.pageCDMARxLNAOffset1.AutoScroll = true;
            this.pageCDMARxLNAOffset1.Location = new System.Drawing.Point(8, 15);
            this.pageCDMARxLNAOffset1.Name = "pageCDMARxLNAOffset1";
            this.pageCDMARxLNAOffset1.Size = new System.Drawing.Size(344, 63);
            this.pageCDMARxLNAOffset1.TabIndex = 0;
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.pageGetRxIM21);
            this.groupBox14.Enabled = false;
            this.groupBox14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox14.Location = new System.Drawing.Point(16, 144);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(240, 96);
            this.groupBox14.TabIndex = 1;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "IM2";
            this.groupBox14.Visible = false;
            // 
            // pageGetRxIM21
            // 
            this.pageGetRxIM21.AutoScroll = true;
            this.pageGetRxIM21.Enabled = false;
            this.pageGetRxIM21.Location = new System.Drawing.Point(8, 16);
            this.pageGetRxIM21.Name = "pageGetRxIM21";
            this.pageGetRxIM21.Size = new System.Drawing.Size(168, 72);
            this.pageGetRxIM21.TabIndex = 0;
            this.pageGetRxIM21.Visible = false;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.pageGetRxAGC1);
            this.groupBox12.Controls.Add(this.pageGetRxCtoN1);
            this.groupBox12.Controls.Add(this.pageSetRxLNARange1);
            this.groupBox12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox12.Location = new System.Drawing.Point(16, 32);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(240, 96);
            this.groupBox12.TabIndex = 0;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Rx AGC";
            // 
            // pageGetRxAGC1
            // 
            this.pageGetRxAGC1.AutoScroll = true;
            this.pageGetRxAGC1.Location = new System.Drawing.Point(8, 12);
            this.pageGetRxAGC1.Name = "pageGetRxAGC1";
            this.pageGetRxAGC1.Size = new System.Drawing.Size(224, 32);
            this.pageGetRxAGC1.TabIndex = 0;
            // 
            // pageGetRxCtoN1
            // 
            this.pageGetRxCtoN1.AutoScroll = true;
            this.pageGetRxCtoN1.Location = new System.Drawing.Point(8, 36);
            this.pageGetRxCtoN1.Name = "pageGetRxCtoN1";
            this.pageGetRxCtoN1.Size = new System.Drawing.Size(224, 32);
            this.pageGetRxCtoN1.TabIndex = 1;
            // 
            // pageSetRxLNARange1
            // 
            this.pageSetRxLNARange1.AutoScroll = true;
            this.pageSetRxLNARange1.Location = new System.Drawing.Point(12, 68);
            this.pageSetRxLNARange1.Name = "pageSetRxLNARange1";
            this.pageSetRxLNARange1.Size = new System.Drawing.Size(216, 21);
            this.pageSetRxLNARange1.TabIndex = 2;
            // 
            // pageCDMASelectRxAntenna1
            // 
            this.pageCDMASelectRxAntenna1.AutoScroll = true;
            this.pageCDMASelectRxAntenna1.Location = new System.Drawing.Point(16, 24);
            this.pageCDMASelectRxAntenna1.Name = "pageCDMASelectRxAntenna1";
            this.pageCDMASelectRxAntenna1.Size = new System.Drawing.Size(184, 24);
            this.pageCDMASelectRxAntenna1.TabIndex = 2;
            // 
            // basicViewCDMA_Cn
            // 
            this.Controls.Add(this.groupBox11);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.Misc);
            this.Name = "basicViewCDMA_Cn";
            this.Size = new System.Drawing.Size(1208, 960);
            this.Load += new System.EventHandler(this.basicViewCDMA_Cn_Load);
            this.Misc.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox22.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox17.ResumeLayout(false);
            this.groupBox16.ResumeLayout(false);
            this.groupBox14.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox Misc;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.GroupBox groupBox17;
     
        private QRCT.GUI.pageCDMARFMode pageCDMARFMode1;
        private QRCT.GUI.pageCDMARFFreq pageCDMARFFreq1;
        private QRCT.GUI.pageADCCtrl pageADCCtrl1;
        private QRCT.GUI.pageSetTxOnOff pageSetTxOnOff1;
        private QRCT.GUI.pageCDMATxWaveform pageCDMATxWaveform1;
        private QRCT.GUI.pageSetTxPARange pageSetTxPARange1;
        private QRCT.GUI.pageSetTxPAState pageSetTxPAState1;
        private QRCT.GUI.pageSetTxAGC pageSetTxAGC1;
        private QRCT.GUI.pageGetRxAGC pageGetRxAGC1;
        private QRCT.GUI.pageGetRxCtoN pageGetRxCtoN1;
        private QRCT.GUI.pageSetRxLNARange pageSetRxLNARange1;
        private QRCT.GUI.pageGetRxIM2 pageGetRxIM21;
        private QRCT.GUI.pageCDMARxDVGAOffset pageCDMARxDVGAOffset1;
        private QRCT.GUI.pageCDMARxLNAOffset pageCDMARxLNAOffset1;
        
        private System.Windows.Forms.GroupBox groupBox22;
        private QRCT.GUI.pageTxSweep pageTxSweep1;
        private QRCT.GUI.pages.RF.commonPage.pageSetSMPS pageSetSMPS;
        private QRCT.GUI.pages.RF.commonPage.pageSetTxPower pageSetTxPower;
       
        private QRCT.GUI.pageCDMASelectRxAntenna pageCDMASelectRxAntenna1;
        private System.Windows.Forms.GroupBox groupBox21;
        private pageCDMASetScndChain pageCDMASetScndChain2;
    }
}
