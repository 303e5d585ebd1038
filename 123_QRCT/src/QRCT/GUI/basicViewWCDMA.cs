/*
 * Builds a WCDMA test view out of reusable RF sub-pages and binds each one to an FTM mode. The
 * constructor first creates and lays out every page inside nested group boxes, then sets the title
 * and calls AddActions on each page. Tx, Misc and Primary Rx pages get WCDMA_RF, and Secondary Rx
 * pages get WCDMA_RX1. This order is required because the page fields stay null until
 * InitializeComponent runs. Dispose releases the component container and then defers to the base
 * control.
 */
using System.ComponentModel;
using QRCT.GUI.common;
using QRCT.GUI.pages.Common_Header_Files;
using QRCT.GUI.pages.RF.commonPage;
using QRCT.GUI.pages.RF.PageWCDMA;
using QRCT.GUI.pages.RF.PagePower;
using System.Windows.Forms;

namespace QRCT.GUI
{
    public class basicViewWCDMA : genericTestApi
    {
        System.Windows.Forms.GroupBox Misc;
        System.Windows.Forms.GroupBox groupBox1;
        System.Windows.Forms.GroupBox groupBox2;
        System.Windows.Forms.GroupBox groupBox3;
        System.Windows.Forms.GroupBox groupBox4;
        System.Windows.Forms.GroupBox groupBox5;
        System.Windows.Forms.GroupBox groupBox7;
        System.Windows.Forms.GroupBox groupBox10;
        System.Windows.Forms.GroupBox groupBox11;
        System.Windows.Forms.GroupBox groupBox12;
        System.Windows.Forms.GroupBox groupBox14;
        System.Windows.Forms.GroupBox groupBox16;
        System.Windows.Forms.GroupBox groupBox17;

        /// <summary>
        /// Pages whose names end in 1 sit in the Primary Rx box, and the Rx pages ending in 2 sit
        /// in the Secondary Rx box.
        /// </summary>
        pageWCDMARFMode pageWCDMARFMode1;
        pageWCDMARFFreq pageWCDMARFFreq1;
        pageADCCtrl pageADCCtrl1;
        pageSetTxOnOff pageSetTxOnOff1;
        pageWCDMATxWaveform pageWCDMATxWaveform1;
        pageSetTxPARange pageSetTxPARange1;
        pageSetTxPAState pageSetTxPAState1;
        pageSetTxHDETTrack pageSetTxHDETTrack1;
        pageTxSweep pageTxSweep1;
        pageGetRxAGC pageGetRxAGC1;
        pageGetRxCtoN pageGetRxCtoN1;
        pageSetRxLNARange pageSetRxLNARange1;
        pageGetRxIM2 pageGetRxIM21;
        pageWCDMARxDVGAOffset pageWCDMARxDVGAOffset1;
        pageWCDMARxLNAOffset pageWCDMARxLNAOffset1;
        pageWCDMASetScndChain pageWCDMASetScndChain1;
        System.Windows.Forms.GroupBox groupBox13;
        System.Windows.Forms.GroupBox groupBox15;
        pageWCDMARxDVGAOffset pageWCDMARxDVGAOffset2;
        System.Windows.Forms.GroupBox groupBox18;
        pageWCDMARxLNAOffset pageWCDMARxLNAOffset2;
        System.Windows.Forms.GroupBox groupBox19;
        pageGetRxIM2 pageGetRxIM22;
        System.Windows.Forms.GroupBox groupBox20;
        pageGetRxAGC pageGetRxAGC2;
        pageGetRxCtoN pageGetRxCtoN2;
        pageSetRxLNARange pageSetRxLNARange2;
        System.Windows.Forms.GroupBox groupBox21;
        pageSetTxAGC pageSetTxAGC1;
        System.Windows.Forms.GroupBox groupBox6;
        pageWCDMATxDoDcCal pageWCDMATxDoDcCal1;
        pageSetTxAGC_2 pageSetTxAGC_21;
        pageWCDMAFTMRF pageWCDMAFTMRF1;
        pageSetSMPS pageSetSMPS1;
        /// <summary>
        /// Container released by Dispose, which skips it when it is null.
        /// </summary>
        System.ComponentModel.IContainer components;

        public basicViewWCDMA()
        {
            // Must come before any AddActions call, since every page field referenced below is
            // created here.
            InitializeComponent();

            // Initialize the page's members...
            this.testApiTitle = "WCDMA Tests -- Basic View";
            //Add the test API calls that this page must respond to.
            pageADCCtrl1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            // Each Tx page is bound to WCDMA_RF with an empty second argument. Both pageSetTxAGC1
            // and pageSetTxAGC_21 share the same Tx box.
            pageSetTxAGC1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            pageSetTxHDETTrack1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            pageSetTxOnOff1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            pageSetTxPARange1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            pageSetTxPAState1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            pageTxSweep1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            pageWCDMARFFreq1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            pageWCDMARFMode1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            pageWCDMATxWaveform1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            pageWCDMATxDoDcCal1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            pageSetTxAGC_21.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            pageWCDMAFTMRF1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            pageSetSMPS1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");


            // Primary Rx pages share the WCDMA_RF mode with the Tx pages.
            pageGetRxAGC1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            pageGetRxCtoN1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            pageGetRxIM21.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            pageSetRxLNARange1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            pageWCDMARxDVGAOffset1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            pageWCDMARxLNAOffset1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");

            // These pages have the same types as the primary ones, so this mode argument is what
            // separates the two sets of actions.
            pageGetRxAGC2.AddActions(QMSL_FTM_MODE_ID.WCDMA_RX1, "");
            pageGetRxCtoN2.AddActions(QMSL_FTM_MODE_ID.WCDMA_RX1, "");
            pageGetRxIM22.AddActions(QMSL_FTM_MODE_ID.WCDMA_RX1, "");
            pageSetRxLNARange2.AddActions(QMSL_FTM_MODE_ID.WCDMA_RX1, "");
            pageWCDMARxDVGAOffset2.AddActions(QMSL_FTM_MODE_ID.WCDMA_RX1, "");
            pageWCDMARxLNAOffset2.AddActions(QMSL_FTM_MODE_ID.WCDMA_RX1, "");
            // This page is laid out in the RF Mode && Channel box under Misc, yet it is registered
            // with WCDMA_RX1 like the secondary Rx pages.
            pageWCDMASetScndChain1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RX1, "");
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose; base.Dispose runs in both
            // cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates all controls, suspends layout on every container, sets bounds, then resumes
        /// layout with false. Misc (8,0, 256x480) sits beside the two Rx boxes (272,0 and 272,240,
        /// each 240 high), so the top band ends at y=480, and Tx Controls begins at y=486 inside
        /// the 904x1024 view.
        /// </summary>
        private void InitializeComponent()
        {
            this.Misc = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pageADCCtrl1 = new QRCT.GUI.pageADCCtrl();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pageWCDMARFFreq1 = new QRCT.GUI.pageWCDMARFFreq();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pageWCDMARFMode1 = new QRCT.GUI.pageWCDMARFMode();
            this.pageWCDMASetScndChain1 = new QRCT.GUI.pageWCDMASetScndChain();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.pageSetSMPS1 = new QRCT.GUI.pages.RF.commonPage.pageSetSMPS();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.pageWCDMATxDoDcCal1 = new QRCT.GUI.pageWCDMATxDoDcCal();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.pageSetTxOnOff1 = new QRCT.GUI.pageSetTxOnOff();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.pageSetTxHDETTrack1 = new QRCT.GUI.pageSetTxHDETTrack();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.pageTxSweep1 = new QRCT.GUI.pageTxSweep();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.pageSetTxAGC_21 = new QRCT.GUI.pages.RF.commonPage.pageSetTxAGC_2();
            this.pageSetTxAGC1 = new QRCT.GUI.pageSetTxAGC();
            this.pageSetTxPARange1 = new QRCT.GUI.pageSetTxPARange();
            this.pageSetTxPAState1 = new QRCT.GUI.pageSetTxPAState();
            this.pageWCDMATxWaveform1 = new QRCT.GUI.pageWCDMATxWaveform();
            this.pageWCDMAFTMRF1 = new QRCT.GUI.pages.RF.PageWCDMA.pageWCDMAFTMRF();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.pageWCDMARxDVGAOffset1 = new QRCT.GUI.pageWCDMARxDVGAOffset();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.pageWCDMARxLNAOffset1 = new QRCT.GUI.pageWCDMARxLNAOffset();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.pageGetRxIM21 = new QRCT.GUI.pageGetRxIM2();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.pageGetRxAGC1 = new QRCT.GUI.pageGetRxAGC();
            this.pageGetRxCtoN1 = new QRCT.GUI.pageGetRxCtoN();
            this.pageSetRxLNARange1 = new QRCT.GUI.pageSetRxLNARange();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.pageWCDMARxDVGAOffset2 = new QRCT.GUI.pageWCDMARxDVGAOffset();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.pageWCDMARxLNAOffset2 = new QRCT.GUI.pageWCDMARxLNAOffset();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.pageGetRxIM22 = new QRCT.GUI.pageGetRxIM2();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.pageGetRxAGC2 = new QRCT.GUI.pageGetRxAGC();
            this.pageGetRxCtoN2 = new QRCT.GUI.pageGetRxCtoN();
            this.pageSetRxLNARange2 = new QRCT.GUI.pageSetRxLNARange();
            this.Misc.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox21.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.groupBox20.SuspendLayout();
            this.SuspendLayout();
            // 
            // Misc
            // 
            this.Misc.Controls.Add(this.groupBox3);
            this.Misc.Controls.Add(this.groupBox2);
            this.Misc.Controls.Add(this.groupBox1);
            this.Misc.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Misc.Location = new System.Drawing.Point(8, 0);
            this.Misc.Name = "Misc";
            this.Misc.Size = new System.Drawing.Size(256, 480);
            this.Misc.TabIndex = 0;
            this.Misc.TabStop = false;
            this.Misc.Text = "Misc";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pageADCCtrl1);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Location = new System.Drawing.Point(8, 360);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(240, 112);
            this.groupBox3.TabIndex = 2;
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
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pageWCDMARFFreq1);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox2.Location = new System.Drawing.Point(8, 240);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(240, 112);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // pageWCDMARFFreq1
            // 
            this.pageWCDMARFFreq1.AutoScroll = true;
            this.pageWCDMARFFreq1.Location = new System.Drawing.Point(8, 16);
            this.pageWCDMARFFreq1.Name = "pageWCDMARFFreq1";
            this.pageWCDMARFFreq1.Size = new System.Drawing.Size(224, 56);
            this.pageWCDMARFFreq1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pageWCDMARFMode1);
            this.groupBox1.Controls.Add(this.pageWCDMASetScndChain1);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(8, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(240, 216);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "RF Mode && Channel";
            // 
            // pageWCDMARFMode1
            // 
            this.pageWCDMARFMode1.AutoScroll = true;
            this.pageWCDMARFMode1.Location = new System.Drawing.Point(8, 16);
            this.pageWCDMARFMode1.Name = "pageWCDMARFMode1";
            this.pageWCDMARFMode1.Size = new System.Drawing.Size(224, 104);
            this.pageWCDMARFMode1.TabIndex = 0;
            // 
            // pageWCDMASetScndChain1
            // 
            this.pageWCDMASetScndChain1.AutoScroll = true;
            this.pageWCDMASetScndChain1.Location = new System.Drawing.Point(8, 120);
            this.pageWCDMASetScndChain1.Name = "pageWCDMASetScndChain1";
            this.pageWCDMASetScndChain1.Size = new System.Drawing.Size(184, 40);
            this.pageWCDMASetScndChain1.TabIndex = 1;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.pageSetSMPS1);
            this.groupBox4.Controls.Add(this.groupBox6);
            this.groupBox4.Controls.Add(this.groupBox21);
            this.groupBox4.Controls.Add(this.groupBox10);
            this.groupBox4.Controls.Add(this.groupBox7);
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.Controls.Add(this.pageWCDMAFTMRF1);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox4.Location = new System.Drawing.Point(8, 486);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(896, 472);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Tx Controls";
            // 
            // pageSetSMPS1
            // 
            this.pageSetSMPS1.AutoScroll = true;
            this.pageSetSMPS1.Location = new System.Drawing.Point(0, 144);
            this.pageSetSMPS1.Name = "pageSetSMPS1";
            this.pageSetSMPS1.Size = new System.Drawing.Size(344, 64);
            this.pageSetSMPS1.TabIndex = 5;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.pageWCDMATxDoDcCal1);
            this.groupBox6.Location = new System.Drawing.Point(8, 88);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(176, 56);
            this.groupBox6.TabIndex = 2;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "DC Cal";
            // 
            // pageWCDMATxDoDcCal1
            // 
            this.pageWCDMATxDoDcCal1.AutoScroll = true;
            this.pageWCDMATxDoDcCal1.Location = new System.Drawing.Point(14, 16);
            this.pageWCDMATxDoDcCal1.Name = "pageWCDMATxDoDcCal1";
            this.pageWCDMATxDoDcCal1.Size = new System.Drawing.Size(120, 31);
            this.pageWCDMATxDoDcCal1.TabIndex = 0;
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.pageSetTxOnOff1);
            this.groupBox21.Location = new System.Drawing.Point(8, 16);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(176, 72);
            this.groupBox21.TabIndex = 0;
            this.groupBox21.TabStop = false;
            // 
            // pageSetTxOnOff1
            // 
            this.pageSetTxOnOff1.AutoScroll = true;
            this.pageSetTxOnOff1.Location = new System.Drawing.Point(8, 8);
            this.pageSetTxOnOff1.Name = "pageSetTxOnOff1";
            this.pageSetTxOnOff1.Size = new System.Drawing.Size(120, 56);
            this.pageSetTxOnOff1.TabIndex = 0;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.pageSetTxHDETTrack1);
            this.groupBox10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox10.Location = new System.Drawing.Point(696, 208);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(192, 128);
            this.groupBox10.TabIndex = 4;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "HDET Tracking";
            // 
            // pageSetTxHDETTrack1
            // 
            this.pageSetTxHDETTrack1.AutoScroll = true;
            this.pageSetTxHDETTrack1.Location = new System.Drawing.Point(8, 16);
            this.pageSetTxHDETTrack1.Name = "pageSetTxHDETTrack1";
            this.pageSetTxHDETTrack1.Size = new System.Drawing.Size(177, 56);
            this.pageSetTxHDETTrack1.TabIndex = 0;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.pageTxSweep1);
            this.groupBox7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox7.Location = new System.Drawing.Point(8, 208);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(680, 128);
            this.groupBox7.TabIndex = 3;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Tx Sweep";
            // 
            // pageTxSweep1
            // 
            this.pageTxSweep1.AutoScroll = true;
            this.pageTxSweep1.Location = new System.Drawing.Point(8, 16);
            this.pageTxSweep1.Name = "pageTxSweep1";
            this.pageTxSweep1.Size = new System.Drawing.Size(664, 104);
            this.pageTxSweep1.TabIndex = 0;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.pageSetTxAGC_21);
            this.groupBox5.Controls.Add(this.pageSetTxAGC1);
            this.groupBox5.Controls.Add(this.pageSetTxPARange1);
            this.groupBox5.Controls.Add(this.pageSetTxPAState1);
            this.groupBox5.Controls.Add(this.pageWCDMATxWaveform1);
            this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox5.Location = new System.Drawing.Point(192, 16);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(696, 128);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            // 
            // pageSetTxAGC_21
            // 
            this.pageSetTxAGC_21.AutoScroll = true;
            this.pageSetTxAGC_21.Location = new System.Drawing.Point(187, 62);
            this.pageSetTxAGC_21.Name = "pageSetTxAGC_21";
            this.pageSetTxAGC_21.Size = new System.Drawing.Size(448, 48);
            this.pageSetTxAGC_21.TabIndex = 3;
            // 
            // pageSetTxAGC1
            // 
            this.pageSetTxAGC1.AutoScroll = true;
            this.pageSetTxAGC1.Location = new System.Drawing.Point(471, 15);
            this.pageSetTxAGC1.Name = "pageSetTxAGC1";
            this.pageSetTxAGC1.Size = new System.Drawing.Size(225, 40);
            this.pageSetTxAGC1.TabIndex = 2;
            // 
            // pageSetTxPARange1
            // 
            this.pageSetTxPARange1.AutoScroll = true;
            this.pageSetTxPARange1.Location = new System.Drawing.Point(168, 15);
            this.pageSetTxPARange1.Name = "pageSetTxPARange1";
            this.pageSetTxPARange1.Size = new System.Drawing.Size(176, 32);
            this.pageSetTxPARange1.TabIndex = 1;
            // 
            // pageSetTxPAState1
            // 
            this.pageSetTxPAState1.AutoScroll = true;
            this.pageSetTxPAState1.Location = new System.Drawing.Point(336, 15);
            this.pageSetTxPAState1.Name = "pageSetTxPAState1";
            this.pageSetTxPAState1.Size = new System.Drawing.Size(152, 32);
            this.pageSetTxPAState1.TabIndex = 1;
            // 
            // pageWCDMATxWaveform1
            // 
            this.pageWCDMATxWaveform1.AutoScroll = true;
            this.pageWCDMATxWaveform1.Location = new System.Drawing.Point(6, 15);
            this.pageWCDMATxWaveform1.Name = "pageWCDMATxWaveform1";
            this.pageWCDMATxWaveform1.Size = new System.Drawing.Size(192, 104);
            this.pageWCDMATxWaveform1.TabIndex = 0;
            // 
            // pageWCDMAFTMRF1
            // 
            this.pageWCDMAFTMRF1.AutoScroll = true;
            this.pageWCDMAFTMRF1.Location = new System.Drawing.Point(16, 344);
            this.pageWCDMAFTMRF1.Name = "pageWCDMAFTMRF1";
            this.pageWCDMAFTMRF1.Size = new System.Drawing.Size(880, 120);
            this.pageWCDMAFTMRF1.TabIndex = 4;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.groupBox17);
            this.groupBox11.Controls.Add(this.groupBox16);
            this.groupBox11.Controls.Add(this.groupBox14);
            this.groupBox11.Controls.Add(this.groupBox12);
            this.groupBox11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox11.Location = new System.Drawing.Point(272, 0);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(632, 240);
            this.groupBox11.TabIndex = 1;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Primary Rx";
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.pageWCDMARxDVGAOffset1);
            this.groupBox17.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox17.Location = new System.Drawing.Point(256, 16);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(368, 104);
            this.groupBox17.TabIndex = 2;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "DVGA Offset";
            // 
            // pageWCDMARxDVGAOffset1
            // 
            this.pageWCDMARxDVGAOffset1.AutoScroll = true;
            this.pageWCDMARxDVGAOffset1.Location = new System.Drawing.Point(8, 16);
            this.pageWCDMARxDVGAOffset1.Name = "pageWCDMARxDVGAOffset1";
            this.pageWCDMARxDVGAOffset1.Size = new System.Drawing.Size(288, 72);
            this.pageWCDMARxDVGAOffset1.TabIndex = 0;
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.pageWCDMARxLNAOffset1);
            this.groupBox16.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox16.Location = new System.Drawing.Point(256, 120);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(368, 112);
            this.groupBox16.TabIndex = 3;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "LNA Offset";
            // 
            // pageWCDMARxLNAOffset1
            // 
            this.pageWCDMARxLNAOffset1.AutoScroll = true;
            this.pageWCDMARxLNAOffset1.Location = new System.Drawing.Point(8, 16);
            this.pageWCDMARxLNAOffset1.Name = "pageWCDMARxLNAOffset1";
            this.pageWCDMARxLNAOffset1.Size = new System.Drawing.Size(344, 88);
            this.pageWCDMARxLNAOffset1.TabIndex = 0;
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.pageGetRxIM21);
            this.groupBox14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox14.Location = new System.Drawing.Point(8, 120);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(240, 112);
            this.groupBox14.TabIndex = 1;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "IM2";
            // 
            // pageGetRxIM21
            // 
            this.pageGetRxIM21.AutoScroll = true;
            this.pageGetRxIM21.Location = new System.Drawing.Point(8, 16);
            this.pageGetRxIM21.Name = "pageGetRxIM21";
            this.pageGetRxIM21.Size = new System.Drawing.Size(168, 80);
            this.pageGetRxIM21.TabIndex = 0;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.pageGetRxAGC1);
            this.groupBox12.Controls.Add(this.pageGetRxCtoN1);
            this.groupBox12.Controls.Add(this.pageSetRxLNARange1);
            this.groupBox12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox12.Location = new System.Drawing.Point(8, 16);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(240, 104);
            this.groupBox12.TabIndex = 0;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Rx AGC";
            // 
            // pageGetRxAGC1
            // 
            this.pageGetRxAGC1.AutoScroll = true;
            this.pageGetRxAGC1.Location = new System.Drawing.Point(8, 16);
            this.pageGetRxAGC1.Name = "pageGetRxAGC1";
            this.pageGetRxAGC1.Size = new System.Drawing.Size(224, 32);
            this.pageGetRxAGC1.TabIndex = 0;
            // 
            // pageGetRxCtoN1
            // 
            this.pageGetRxCtoN1.AutoScroll = true;
            this.pageGetRxCtoN1.Location = new System.Drawing.Point(8, 40);
            this.pageGetRxCtoN1.Name = "pageGetRxCtoN1";
            this.pageGetRxCtoN1.Size = new System.Drawing.Size(224, 32);
            this.pageGetRxCtoN1.TabIndex = 1;
            // 
            // pageSetRxLNARange1
            // 
            this.pageSetRxLNARange1.AutoScroll = true;
            this.pageSetRxLNARange1.Location = new System.Drawing.Point(12, 72);
            this.pageSetRxLNARange1.Name = "pageSetRxLNARange1";
            this.pageSetRxLNARange1.Size = new System.Drawing.Size(200, 24);
            this.pageSetRxLNARange1.TabIndex = 2;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.groupBox15);
            this.groupBox13.Controls.Add(this.groupBox18);
            this.groupBox13.Controls.Add(this.groupBox19);
            this.groupBox13.Controls.Add(this.groupBox20);
            this.groupBox13.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox13.Location = new System.Drawing.Point(272, 240);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(632, 240);
            this.groupBox13.TabIndex = 2;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Secondary Rx";
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.pageWCDMARxDVGAOffset2);
            this.groupBox15.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox15.Location = new System.Drawing.Point(256, 16);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(368, 104);
            this.groupBox15.TabIndex = 2;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "DVGA Offset";
            // 
            // pageWCDMARxDVGAOffset2
            // 
            this.pageWCDMARxDVGAOffset2.AutoScroll = true;
            this.pageWCDMARxDVGAOffset2.Location = new System.Drawing.Point(8, 16);
            this.pageWCDMARxDVGAOffset2.Name = "pageWCDMARxDVGAOffset2";
            this.pageWCDMARxDVGAOffset2.Size = new System.Drawing.Size(288, 72);
            this.pageWCDMARxDVGAOffset2.TabIndex = 0;
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.pageWCDMARxLNAOffset2);
            this.groupBox18.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox18.Location = new System.Drawing.Point(256, 120);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(368, 112);
            this.groupBox18.TabIndex = 3;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "LNA Offset";
            // 
            // pageWCDMARxLNAOffset2
            // 
            this.pageWCDMARxLNAOffset2.AutoScroll = true;
            this.pageWCDMARxLNAOffset2.Location = new System.Drawing.Point(8, 16);
            this.pageWCDMARxLNAOffset2.Name = "pageWCDMARxLNAOffset2";
            this.pageWCDMARxLNAOffset2.Size = new System.Drawing.Size(344, 88);
            this.pageWCDMARxLNAOffset2.TabIndex = 0;
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.pageGetRxIM22);
            this.groupBox19.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox19.Location = new System.Drawing.Point(8, 120);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(240, 112);
            this.groupBox19.TabIndex = 1;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "IM2";
            // 
            // pageGetRxIM22
            // 
            this.pageGetRxIM22.AutoScroll = true;
            this.pageGetRxIM22.Location = new System.Drawing.Point(8, 16);
            this.pageGetRxIM22.Name = "pageGetRxIM22";
            this.pageGetRxIM22.Size = new System.Drawing.Size(168, 80);
            this.pageGetRxIM22.TabIndex = 0;
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.pageGetRxAGC2);
            this.groupBox20.Controls.Add(this.pageGetRxCtoN2);
            this.groupBox20.Controls.Add(this.pageSetRxLNARange2);
            this.groupBox20.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox20.Location = new System.Drawing.Point(8, 16);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(240, 104);
            this.groupBox20.TabIndex = 0;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "Rx AGC";
            // 
            // pageGetRxAGC2
            // 
            this.pageGetRxAGC2.AutoScroll = true;
            this.pageGetRxAGC2.Location = new System.Drawing.Point(8, 16);
            this.pageGetRxAGC2.Name = "pageGetRxAGC2";
            this.pageGetRxAGC2.Size = new System.Drawing.Size(224, 32);
            this.pageGetRxAGC2.TabIndex = 0;
            // 
            // pageGetRxCtoN2
            // 
            this.pageGetRxCtoN2.AutoScroll = true;
            this.pageGetRxCtoN2.Location = new System.Drawing.Point(8, 40);
            this.pageGetRxCtoN2.Name = "pageGetRxCtoN2";
            this.pageGetRxCtoN2.Size = new System.Drawing.Size(224, 32);
            this.pageGetRxCtoN2.TabIndex = 1;
            // 
            // pageSetRxLNARange2
            // 
            this.pageSetRxLNARange2.AutoScroll = true;
            this.pageSetRxLNARange2.Location = new System.Drawing.Point(12, 72);
            this.pageSetRxLNARange2.Name = "pageSetRxLNARange2";
            this.pageSetRxLNARange2.Size = new System.Drawing.Size(208, 24);
            this.pageSetRxLNARange2.TabIndex = 2;
            // 
            // basicViewWCDMA
            // 
            this.Controls.Add(this.groupBox13);
            this.Controls.Add(this.groupBox11);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.Misc);
            this.Name = "basicViewWCDMA";
            this.Size = new System.Drawing.Size(904, 1024);
            this.Misc.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox21.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox17.ResumeLayout(false);
            this.groupBox16.ResumeLayout(false);
            this.groupBox14.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox15.ResumeLayout(false);
            this.groupBox18.ResumeLayout(false);
            this.groupBox19.ResumeLayout(false);
            this.groupBox20.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
