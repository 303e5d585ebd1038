namespace QRCT.GUI
{
    public class basicViewGSM : genericTestApi
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public basicViewGSM(QMSL_FTM_MODE_ID modeID)
        {
            InitializeComponent();

            this.testApiTitle = "GSM RF Commands";
            this.pageGetRxIM2.AddActions(modeID, "");
            this.pageRFMode.AddActions(modeID, "");
            pageGSMRxLNARange1.AddActions(modeID, "");
            pageGSMRxOnOff1.AddActions(modeID, "");
            pageGSMGetRSSI1.AddActions(modeID, "");
            pageGSMTxOnOff1.AddActions(modeID, "");
            pageGSMSetTx1.AddActions(modeID, "");
            pageGSMTxFrameMatrix1.AddActions(modeID, "");
            pageGSMRxGainRangeCal1.AddActions(modeID, "");
            pageGetEnhTherm1.AddActions(modeID, "");
        }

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
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pageGSMPDM1 = new pageGSMPDM();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.pageGSMRxOnOff1 = new pageGSMRxOnOff();
            this.pageGSMRxLNARange1 = new pageGSMRxLNARange();
            this.pageGSMGetRSSI1 = new pageGSMGetRSSI();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.pageGSMTxOnOff1 = new pageGSMTxOnOff();
            this.pageGSMTxCalSweep1 = new pageGSMTxCalSweep();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pageGSMSetTx1 = new pageGSMSetTx();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.pageGSMTxPowerLevel1 = new pageGSMTxPowerLevel();
            this.pageGSMPAStopDelta1 = new pageGSMPAStopDelta();
            this.pageGSMPAStartDelta1 = new pageGSMPAStartDelta();
            this.pageGSMPADACInput1 = new pageGSMPADACInput();
            this.pageRFMode = new pageGSMRFMode();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.pageGSMTxFrameMatrix1 = new pageGSMTxFrameMatrix();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.pageGSMSetPAProfile1 = new pageGSMSetPAProfile();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.pageGSMRxGainRangeCal1 = new pageGSMRxGainRangeCal();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.pageGetRxIM2 = new QRCT.GUI.pageGetRxIM2();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.pageGetEnhTherm1 = new pageGetEnhTherm();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.pageGSMKVCOCal1 = new pageGSMKVCOCal();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pageGSMPDM1);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Location = new System.Drawing.Point(272, 512);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(440, 200);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "PDM";
            // 
            // pageGSMPDM1
            // 
            this.pageGSMPDM1.AutoScroll = true;
            this.pageGSMPDM1.Location = new System.Drawing.Point(8, 16);
            this.pageGSMPDM1.Name = "pageGSMPDM1";
            this.pageGSMPDM1.Size = new System.Drawing.Size(232, 32);
            this.pageGSMPDM1.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.pageGSMRxOnOff1);
            this.groupBox4.Controls.Add(this.pageGSMRxLNARange1);
            this.groupBox4.Controls.Add(this.pageGSMGetRSSI1);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox4.Location = new System.Drawing.Point(8, 136);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(256, 168);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Rx Burst Command";
            // 
            // pageGSMRxOnOff1
            // 
            this.pageGSMRxOnOff1.AutoScroll = true;
            this.pageGSMRxOnOff1.Location = new System.Drawing.Point(8, 16);
            this.pageGSMRxOnOff1.Name = "pageGSMRxOnOff1";
            this.pageGSMRxOnOff1.Size = new System.Drawing.Size(232, 88);
            this.pageGSMRxOnOff1.TabIndex = 0;
            // 
            // pageGSMRxLNARange1
            // 
            this.pageGSMRxLNARange1.AutoScroll = true;
            this.pageGSMRxLNARange1.Location = new System.Drawing.Point(8, 128);
            this.pageGSMRxLNARange1.Name = "pageGSMRxLNARange1";
            this.pageGSMRxLNARange1.Size = new System.Drawing.Size(184, 32);
            this.pageGSMRxLNARange1.TabIndex = 2;
            // 
            // pageGSMGetRSSI1
            // 
            this.pageGSMGetRSSI1.AutoScroll = true;
            this.pageGSMGetRSSI1.Location = new System.Drawing.Point(8, 96);
            this.pageGSMGetRSSI1.Name = "pageGSMGetRSSI1";
            this.pageGSMGetRSSI1.Size = new System.Drawing.Size(224, 40);
            this.pageGSMGetRSSI1.TabIndex = 1;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.pageGSMTxOnOff1);
            this.groupBox6.Controls.Add(this.pageGSMTxCalSweep1);
            this.groupBox6.Controls.Add(this.groupBox2);
            this.groupBox6.Controls.Add(this.groupBox5);
            this.groupBox6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox6.Location = new System.Drawing.Point(272, 8);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(440, 224);
            this.groupBox6.TabIndex = 4;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Tx Burst Command";
            // 
            // pageGSMTxOnOff1
            // 
            this.pageGSMTxOnOff1.AutoScroll = true;
            this.pageGSMTxOnOff1.Location = new System.Drawing.Point(8, 24);
            this.pageGSMTxOnOff1.Name = "pageGSMTxOnOff1";
            this.pageGSMTxOnOff1.Size = new System.Drawing.Size(128, 56);
            this.pageGSMTxOnOff1.TabIndex = 0;
            // 
            // pageGSMTxCalSweep1
            // 
            this.pageGSMTxCalSweep1.AutoScroll = true;
            this.pageGSMTxCalSweep1.Location = new System.Drawing.Point(16, 96);
            this.pageGSMTxCalSweep1.Name = "pageGSMTxCalSweep1";
            this.pageGSMTxCalSweep1.Size = new System.Drawing.Size(176, 104);
            this.pageGSMTxCalSweep1.TabIndex = 2;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pageGSMSetTx1);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox2.Location = new System.Drawing.Point(208, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(224, 200);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            // 
            // pageGSMSetTx1
            // 
            this.pageGSMSetTx1.AutoScroll = true;
            this.pageGSMSetTx1.Location = new System.Drawing.Point(8, 16);
            this.pageGSMSetTx1.Name = "pageGSMSetTx1";
            this.pageGSMSetTx1.Size = new System.Drawing.Size(208, 176);
            this.pageGSMSetTx1.TabIndex = 0;
            // 
            // groupBox5
            // 
            this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox5.Location = new System.Drawing.Point(8, 80);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(192, 136);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.pageGSMTxPowerLevel1);
            this.groupBox8.Controls.Add(this.pageGSMPAStopDelta1);
            this.groupBox8.Controls.Add(this.pageGSMPAStartDelta1);
            this.groupBox8.Controls.Add(this.pageGSMPADACInput1);
            this.groupBox8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox8.Location = new System.Drawing.Point(8, 304);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(256, 152);
            this.groupBox8.TabIndex = 2;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Power Control";
            // 
            // pageGSMTxPowerLevel1
            // 
            this.pageGSMTxPowerLevel1.AutoScroll = true;
            this.pageGSMTxPowerLevel1.Location = new System.Drawing.Point(8, 112);
            this.pageGSMTxPowerLevel1.Name = "pageGSMTxPowerLevel1";
            this.pageGSMTxPowerLevel1.Size = new System.Drawing.Size(232, 32);
            this.pageGSMTxPowerLevel1.TabIndex = 3;
            // 
            // pageGSMPAStopDelta1
            // 
            this.pageGSMPAStopDelta1.AutoScroll = true;
            this.pageGSMPAStopDelta1.Location = new System.Drawing.Point(8, 80);
            this.pageGSMPAStopDelta1.Name = "pageGSMPAStopDelta1";
            this.pageGSMPAStopDelta1.Size = new System.Drawing.Size(232, 32);
            this.pageGSMPAStopDelta1.TabIndex = 2;
            // 
            // pageGSMPAStartDelta1
            // 
            this.pageGSMPAStartDelta1.AutoScroll = true;
            this.pageGSMPAStartDelta1.Location = new System.Drawing.Point(8, 48);
            this.pageGSMPAStartDelta1.Name = "pageGSMPAStartDelta1";
            this.pageGSMPAStartDelta1.Size = new System.Drawing.Size(232, 32);
            this.pageGSMPAStartDelta1.TabIndex = 1;
            // 
            // pageGSMPADACInput1
            // 
            this.pageGSMPADACInput1.AutoScroll = true;
            this.pageGSMPADACInput1.Location = new System.Drawing.Point(8, 16);
            this.pageGSMPADACInput1.Name = "pageGSMPADACInput1";
            this.pageGSMPADACInput1.Size = new System.Drawing.Size(232, 32);
            this.pageGSMPADACInput1.TabIndex = 0;
            // 
            // pageRFMode
            // 
            this.pageRFMode.AutoScroll = true;
            this.pageRFMode.Location = new System.Drawing.Point(8, 16);
            this.pageRFMode.Name = "pageRFMode";
            this.pageRFMode.Size = new System.Drawing.Size(232, 104);
            this.pageRFMode.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox7);
            this.groupBox1.Controls.Add(this.pageRFMode);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(256, 128);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "RF Frequency";
            // 
            // groupBox7
            // 
            this.groupBox7.Location = new System.Drawing.Point(1288, 304);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabIndex = 1;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "groupBox7";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.pageGSMTxFrameMatrix1);
            this.groupBox9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox9.Location = new System.Drawing.Point(272, 232);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(440, 280);
            this.groupBox9.TabIndex = 5;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Tx Frame Matrix";
            // 
            // pageGSMTxFrameMatrix1
            // 
            this.pageGSMTxFrameMatrix1.AutoScroll = true;
            this.pageGSMTxFrameMatrix1.Location = new System.Drawing.Point(8, 16);
            this.pageGSMTxFrameMatrix1.Name = "pageGSMTxFrameMatrix1";
            this.pageGSMTxFrameMatrix1.Size = new System.Drawing.Size(392, 256);
            this.pageGSMTxFrameMatrix1.TabIndex = 0;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.pageGSMSetPAProfile1);
            this.groupBox10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox10.Location = new System.Drawing.Point(8, 456);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(256, 96);
            this.groupBox10.TabIndex = 3;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Set PA Profile";
            // 
            // pageGSMSetPAProfile1
            // 
            this.pageGSMSetPAProfile1.AutoScroll = true;
            this.pageGSMSetPAProfile1.Location = new System.Drawing.Point(8, 16);
            this.pageGSMSetPAProfile1.Name = "pageGSMSetPAProfile1";
            this.pageGSMSetPAProfile1.Size = new System.Drawing.Size(240, 72);
            this.pageGSMSetPAProfile1.TabIndex = 0;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.pageGSMRxGainRangeCal1);
            this.groupBox11.Location = new System.Drawing.Point(720, 8);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(256, 368);
            this.groupBox11.TabIndex = 7;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Rx Gain Range Calibration";
            // 
            // pageGSMRxGainRangeCal1
            // 
            this.pageGSMRxGainRangeCal1.AutoScroll = true;
            this.pageGSMRxGainRangeCal1.Location = new System.Drawing.Point(8, 16);
            this.pageGSMRxGainRangeCal1.Name = "pageGSMRxGainRangeCal1";
            this.pageGSMRxGainRangeCal1.Size = new System.Drawing.Size(240, 344);
            this.pageGSMRxGainRangeCal1.TabIndex = 0;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.pageGetRxIM2);
            this.groupBox12.Location = new System.Drawing.Point(720, 382);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(256, 184);
            this.groupBox12.TabIndex = 8;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "IM2";
            //
            // pageGetRxIM2
            //
            this.pageGetRxIM2.AutoScroll = true;
            this.pageGetRxIM2.Location = new System.Drawing.Point(8, 16);
            this.pageGetRxIM2.Name = "pageGetRxIM2";
            this.pageGetRxIM2.Size = new System.Drawing.Size(176, 80);
            this.pageGetRxIM2.TabIndex = 0;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.pageGetEnhTherm1);
            this.groupBox13.Location = new System.Drawing.Point(720, 568);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(256, 144);
            this.groupBox13.TabIndex = 9;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Thermistor";
            // 
            // pageGetEnhTherm1
            // 
            this.pageGetEnhTherm1.AutoScroll = true;
            this.pageGetEnhTherm1.Location = new System.Drawing.Point(8, 16);
            this.pageGetEnhTherm1.Name = "pageGetEnhTherm1";
            this.pageGetEnhTherm1.Size = new System.Drawing.Size(216, 72);
            this.pageGetEnhTherm1.TabIndex = 0;
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.pageGSMKVCOCal1);
            this.groupBox14.Location = new System.Drawing.Point(8, 554);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(256, 158);
            this.groupBox14.TabIndex = 11;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "KVCO Cal";
            // 
            // pageGSMKVCOCal1
            // 
            this.pageGSMKVCOCal1.AutoScroll = true;
            this.pageGSMKVCOCal1.Location = new System.Drawing.Point(8, 16);
            this.pageGSMKVCOCal1.Name = "pageGSMKVCOCal1";
            this.pageGSMKVCOCal1.Size = new System.Drawing.Size(192, 136);
            this.pageGSMKVCOCal1.TabIndex = 0;
            // 
            // basicViewGSM
            // 
            this.Controls.Add(this.groupBox14);
            this.Controls.Add(this.groupBox13);
            this.Controls.Add(this.groupBox12);
            this.Controls.Add(this.groupBox11);
            this.Controls.Add(this.groupBox10);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Name = "basicViewGSM";
            this.Size = new System.Drawing.Size(984, 776);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox14.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox8;
        private pageGSMRFMode pageRFMode;
        private System.Windows.Forms.GroupBox groupBox1;
        private pageGSMGetRSSI pageGSMGetRSSI1;
        private pageGSMRxLNARange pageGSMRxLNARange1;
        private pageGSMRxOnOff pageGSMRxOnOff1;
        private pageGSMTxCalSweep pageGSMTxCalSweep1;
        private pageGSMTxOnOff pageGSMTxOnOff1;
        private pageGSMSetTx pageGSMSetTx1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox9;
        private pageGSMTxFrameMatrix pageGSMTxFrameMatrix1;
        private pageGSMPADACInput pageGSMPADACInput1;
        private pageGSMPAStartDelta pageGSMPAStartDelta1;
        private pageGSMPAStopDelta pageGSMPAStopDelta1;
        private pageGSMTxPowerLevel pageGSMTxPowerLevel1;
        private System.Windows.Forms.GroupBox groupBox10;
        private pageGSMSetPAProfile pageGSMSetPAProfile1;
        private pageGSMPDM pageGSMPDM1;
        private System.Windows.Forms.GroupBox groupBox11;
        private pageGSMRxGainRangeCal pageGSMRxGainRangeCal1;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.GroupBox groupBox13;
        private pageGetRxIM2 pageGetRxIM2;
        private pageGetEnhTherm pageGetEnhTherm1;
        private System.Windows.Forms.GroupBox groupBox14;
        private pageGSMKVCOCal pageGSMKVCOCal1;
    }
}
