/*
 * A WinForms control, derived from genericTestApi, that gathers TDSCDMA test pages into four group
 * boxes: Mode Control, Tx Controls, Primary Rx and Diversity Rx. The constructor first has
 * InitializeComponent build and lay out every page. It then binds each page to an FTM mode id
 * through AddActions. Primary-path pages are bound to TDSCDMA_RF, while the diversity pages and
 * the second-chain page are bound to TDSCDMA_RX1.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace QRCT.GUI
{
    /// <summary>
    /// The pages do the test work themselves; this class only creates them, places them and tells
    /// each one which mode id to act on.
    /// </summary>
    public class basicViewTDSCDMA : genericTestApi  
    {
        private System.Windows.Forms.GroupBox Misc;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.GroupBox groupBox16;
        private QRCT.GUI.pageTDSCDMARFMode pageTDSCDMARFMode1;
        private QRCT.GUI.pageTDSCDMARFFreq pageTDSCDMARFFreq1;
        private QRCT.GUI.pageADCCtrl pageADCCtrl1;
        private QRCT.GUI.pageSetTxOnOff pageSetTxOnOff1;
        private QRCT.GUI.pageTDSCDMATxWaveform pageTDSCDMATxWaveform1;
        private QRCT.GUI.pageSetTxPARange pageSetTxPARange1;
        private QRCT.GUI.pageSetTxHDETTrack pageSetTxHDETTrack1;
        private QRCT.GUI.pageTxSweep pageTxSweep1;
        private QRCT.GUI.pageGetRxAGC pageGetRxAGC1;
        private QRCT.GUI.pageGetRxCtoN pageGetRxCtoN1;
        private QRCT.GUI.pageSetRxLNARange pageSetRxLNARange1;
        private QRCT.GUI.pageTDSCDMARxLNAOffset pageTDSCDMARxLNAOffset1;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.GroupBox groupBox18;
        private System.Windows.Forms.GroupBox groupBox19;
        private System.Windows.Forms.GroupBox groupBox20;
        private System.Windows.Forms.GroupBox groupBox21;
        private QRCT.GUI.pageSetTxAGC pageSetTxAGC1;
        private QRCT.GUI.pages.RF.commonPage.pageSetTxAGC_2 pageSetTxAGC_21;
        private QRCT.GUI.pages.RF.PageTDSCDMA.pageTDSCDMAFTMRF pageTDSCDMAFTMRF1;
        private QRCT.GUI.pages.RF.commonPage.pageSetSMPS pageSetSMPS1;
        private GroupBox groupBox6;
        private GroupBox groupBox8;
        /// <summary>
        /// The diversity fields are second instances of the same page types used for primary Rx.
        /// Only the mode id they get in the constructor sets them apart.
        /// </summary>
        private pageTDSCDMARxLNAOffset pageTDSCDMARxLNAOffsetDiversity;
        private GroupBox groupBox9;
        private pageGetRxAGC pageGetRxAGCDiversity;
        private pageSetRxLNARange pageSetRxLNARangeDiversity;
        /// <summary>
        /// A WCDMA page type is used here and bound to the TDSCDMA_RX1 mode id. It sits in the Mode
        /// Control group, under the RF mode page.
        /// </summary>
        private pageWCDMASetScndChain pageSetScndChain;
        private pageSetTxPAState pageSetTxPAState1;
        /// <summary>
        /// Handed to Dispose. InitializeComponent as shown never assigns it, so the null check in
        /// Dispose is what keeps disposal from failing.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public basicViewTDSCDMA()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
            // A field inherited from genericTestApi, set after the layout is built.
            testApiTitle = "TDSCDMA Tests -- Basic View";




            // Each AddActions call passes the page a mode id and an empty string as the second
            // argument.
            pageADCCtrl1.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RF, "");



            pageSetTxAGC1.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RF, "");


            pageSetTxHDETTrack1.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RF, "");



            pageSetTxOnOff1.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RF, "");
            pageSetTxPARange1.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RF, "");

            pageSetTxPAState1.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RF, "");


            pageTxSweep1.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RF, "");


            pageTDSCDMARFFreq1.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RF, "");
            pageTDSCDMARFMode1.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RF, "");
            pageTDSCDMATxWaveform1.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RF, "");



            pageSetTxAGC_21.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RF, "");
            pageTDSCDMAFTMRF1.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RF, "");
            pageSetSMPS1.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RF, "");


            // The primary and diversity AGC pages both get the same SIGNED16BIT setting, applied
            // before their actions are added.
            pageGetRxAGC1.SetBits(pageGetRxAGC.AGC_BIT_TYPE.SIGNED16BIT);
            pageGetRxAGC1.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RF, "");
            pageGetRxCtoN1.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RF, "");






            pageSetRxLNARange1.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RF, "");
            pageTDSCDMARxLNAOffset1.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RF, "");

            pageGetRxAGCDiversity.SetBits(pageGetRxAGC.AGC_BIT_TYPE.SIGNED16BIT);
            // The diversity pages get TDSCDMA_RX1 instead of TDSCDMA_RF. Swapping these ids would
            // make the Diversity Rx and Primary Rx groups act on each other's mode.
            pageGetRxAGCDiversity.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RX1, "");

            pageSetRxLNARangeDiversity.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RX1, "");
            pageTDSCDMARxLNAOffsetDiversity.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RX1, "");

            // The second-chain page uses TDSCDMA_RX1 like the diversity pages, although it is laid
            // out in the Mode Control group.
            pageSetScndChain.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RX1, "");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // disposing is false on the finalizer path, where other managed objects must not be
            // touched, so components is released only on an explicit Dispose.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            // Runs whether or not disposing is true, so the base control always releases its own
            // resources.
            base.Dispose( disposing );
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
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pageTDSCDMARFFreq1 = new QRCT.GUI.pageTDSCDMARFFreq();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pageSetScndChain = new QRCT.GUI.pageWCDMASetScndChain();
            this.pageTDSCDMARFMode1 = new QRCT.GUI.pageTDSCDMARFMode();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.pageSetSMPS1 = new QRCT.GUI.pages.RF.commonPage.pageSetSMPS();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.pageSetTxOnOff1 = new QRCT.GUI.pageSetTxOnOff();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.pageSetTxHDETTrack1 = new QRCT.GUI.pageSetTxHDETTrack();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.pageTxSweep1 = new QRCT.GUI.pageTxSweep();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.pageTDSCDMATxWaveform1 = new QRCT.GUI.pageTDSCDMATxWaveform();
            this.pageSetTxAGC_21 = new QRCT.GUI.pages.RF.commonPage.pageSetTxAGC_2();
            this.pageSetTxAGC1 = new QRCT.GUI.pageSetTxAGC();
            this.pageSetTxPARange1 = new QRCT.GUI.pageSetTxPARange();
            this.pageTDSCDMAFTMRF1 = new QRCT.GUI.pages.RF.PageTDSCDMA.pageTDSCDMAFTMRF();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.pageTDSCDMARxLNAOffset1 = new QRCT.GUI.pageTDSCDMARxLNAOffset();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.pageGetRxAGC1 = new QRCT.GUI.pageGetRxAGC();
            this.pageGetRxCtoN1 = new QRCT.GUI.pageGetRxCtoN();
            this.pageSetRxLNARange1 = new QRCT.GUI.pageSetRxLNARange();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.pageGetRxAGCDiversity = new QRCT.GUI.pageGetRxAGC();
            this.pageSetRxLNARangeDiversity = new QRCT.GUI.pageSetRxLNARange();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.pageTDSCDMARxLNAOffsetDiversity = new QRCT.GUI.pageTDSCDMARxLNAOffset();
            this.pageSetTxPAState1 = new QRCT.GUI.pageSetTxPAState();
            this.Misc.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox21.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox8.SuspendLayout();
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
            this.Misc.Text = "Mode Control";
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
            this.groupBox2.Controls.Add(this.pageTDSCDMARFFreq1);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox2.Location = new System.Drawing.Point(8, 240);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(240, 112);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "PLL Lock";
            this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
            // 
            // pageTDSCDMARFFreq1
            // 
            this.pageTDSCDMARFFreq1.AutoScroll = true;
            this.pageTDSCDMARFFreq1.Location = new System.Drawing.Point(8, 16);
            this.pageTDSCDMARFFreq1.Name = "pageTDSCDMARFFreq1";
            this.pageTDSCDMARFFreq1.Size = new System.Drawing.Size(224, 56);
            this.pageTDSCDMARFFreq1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pageSetScndChain);
            this.groupBox1.Controls.Add(this.pageTDSCDMARFMode1);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(8, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(240, 216);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "RF Mode && Channel";
            // 
            // pageSetScndChain
            // 
            this.pageSetScndChain.AutoScroll = true;
            this.pageSetScndChain.Location = new System.Drawing.Point(8, 128);
            this.pageSetScndChain.Name = "pageSetScndChain";
            this.pageSetScndChain.Size = new System.Drawing.Size(184, 40);
            this.pageSetScndChain.TabIndex = 2;
            // 
            // pageTDSCDMARFMode1
            // 
            this.pageTDSCDMARFMode1.AutoScroll = true;
            this.pageTDSCDMARFMode1.Location = new System.Drawing.Point(8, 16);
            this.pageTDSCDMARFMode1.Name = "pageTDSCDMARFMode1";
            this.pageTDSCDMARFMode1.Size = new System.Drawing.Size(224, 104);
            this.pageTDSCDMARFMode1.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.pageSetSMPS1);
            this.groupBox4.Controls.Add(this.groupBox21);
            this.groupBox4.Controls.Add(this.groupBox10);
            this.groupBox4.Controls.Add(this.groupBox7);
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.Controls.Add(this.pageTDSCDMAFTMRF1);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox4.Location = new System.Drawing.Point(8, 480);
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
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.pageSetTxOnOff1);
            this.groupBox21.Location = new System.Drawing.Point(8, 16);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(131, 72);
            this.groupBox21.TabIndex = 0;
            this.groupBox21.TabStop = false;
            // 
            // pageSetTxOnOff1
            // 
            this.pageSetTxOnOff1.AutoScroll = true;
            this.pageSetTxOnOff1.Location = new System.Drawing.Point(5, 10);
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
            this.groupBox5.Controls.Add(this.pageSetTxPAState1);
            this.groupBox5.Controls.Add(this.pageTDSCDMATxWaveform1);
            this.groupBox5.Controls.Add(this.pageSetTxAGC_21);
            this.groupBox5.Controls.Add(this.pageSetTxAGC1);
            this.groupBox5.Controls.Add(this.pageSetTxPARange1);
            this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox5.Location = new System.Drawing.Point(145, 16);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(743, 128);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            // 
            // pageTDSCDMATxWaveform1
            // 
            this.pageTDSCDMATxWaveform1.AutoScroll = true;
            this.pageTDSCDMATxWaveform1.Location = new System.Drawing.Point(6, 16);
            this.pageTDSCDMATxWaveform1.Name = "pageTDSCDMATxWaveform1";
            this.pageTDSCDMATxWaveform1.Size = new System.Drawing.Size(184, 104);
            this.pageTDSCDMATxWaveform1.TabIndex = 4;
            this.pageTDSCDMATxWaveform1.Load += new System.EventHandler(this.pageTDSCDMATxWaveform1_Load_1);
            // 
            // pageSetTxAGC_21
            // 
            this.pageSetTxAGC_21.AutoScroll = true;
            this.pageSetTxAGC_21.Location = new System.Drawing.Point(216, 72);
            this.pageSetTxAGC_21.Name = "pageSetTxAGC_21";
            this.pageSetTxAGC_21.Size = new System.Drawing.Size(448, 48);
            this.pageSetTxAGC_21.TabIndex = 3;
            // 
            // pageSetTxAGC1
            // 
            this.pageSetTxAGC1.AutoScroll = true;
            this.pageSetTxAGC1.Location = new System.Drawing.Point(505, 19);
            this.pageSetTxAGC1.Name = "pageSetTxAGC1";
            this.pageSetTxAGC1.Size = new System.Drawing.Size(232, 40);
            this.pageSetTxAGC1.TabIndex = 2;
            // 
            // pageSetTxPARange1
            // 
            this.pageSetTxPARange1.AutoScroll = true;
            this.pageSetTxPARange1.Location = new System.Drawing.Point(183, 16);
            this.pageSetTxPARange1.Name = "pageSetTxPARange1";
            this.pageSetTxPARange1.Size = new System.Drawing.Size(176, 32);
            this.pageSetTxPARange1.TabIndex = 1;
            // 
            // pageTDSCDMAFTMRF1
            // 
            this.pageTDSCDMAFTMRF1.AutoScroll = true;
            this.pageTDSCDMAFTMRF1.Location = new System.Drawing.Point(16, 344);
            this.pageTDSCDMAFTMRF1.Name = "pageTDSCDMAFTMRF1";
            this.pageTDSCDMAFTMRF1.Size = new System.Drawing.Size(880, 120);
            this.pageTDSCDMAFTMRF1.TabIndex = 4;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.groupBox16);
            this.groupBox11.Controls.Add(this.groupBox12);
            this.groupBox11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox11.Location = new System.Drawing.Point(272, 0);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(632, 144);
            this.groupBox11.TabIndex = 1;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Primary Rx";
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.pageTDSCDMARxLNAOffset1);
            this.groupBox16.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox16.Location = new System.Drawing.Point(256, 16);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(368, 112);
            this.groupBox16.TabIndex = 3;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "LNA Offset";
            // 
            // pageTDSCDMARxLNAOffset1
            // 
            this.pageTDSCDMARxLNAOffset1.AutoScroll = true;
            this.pageTDSCDMARxLNAOffset1.Location = new System.Drawing.Point(8, 16);
            this.pageTDSCDMARxLNAOffset1.Name = "pageTDSCDMARxLNAOffset1";
            this.pageTDSCDMARxLNAOffset1.Size = new System.Drawing.Size(344, 88);
            this.pageTDSCDMARxLNAOffset1.TabIndex = 0;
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
            // groupBox15
            // 
            this.groupBox15.Location = new System.Drawing.Point(0, 0);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(200, 100);
            this.groupBox15.TabIndex = 0;
            this.groupBox15.TabStop = false;
            // 
            // groupBox18
            // 
            this.groupBox18.Location = new System.Drawing.Point(0, 0);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(200, 100);
            this.groupBox18.TabIndex = 0;
            this.groupBox18.TabStop = false;
            // 
            // groupBox19
            // 
            this.groupBox19.Location = new System.Drawing.Point(0, 0);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(200, 100);
            this.groupBox19.TabIndex = 0;
            this.groupBox19.TabStop = false;
            // 
            // groupBox20
            // 
            this.groupBox20.Location = new System.Drawing.Point(0, 0);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(200, 100);
            this.groupBox20.TabIndex = 0;
            this.groupBox20.TabStop = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.groupBox9);
            this.groupBox6.Controls.Add(this.groupBox8);
            this.groupBox6.Location = new System.Drawing.Point(272, 152);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(632, 144);
            this.groupBox6.TabIndex = 5;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Diversity Rx";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.pageGetRxAGCDiversity);
            this.groupBox9.Controls.Add(this.pageSetRxLNARangeDiversity);
            this.groupBox9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox9.Location = new System.Drawing.Point(16, 16);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(240, 112);
            this.groupBox9.TabIndex = 6;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Rx AGC";
            this.groupBox9.Enter += new System.EventHandler(this.groupBox9_Enter);
            // 
            // pageGetRxAGCDiversity
            // 
            this.pageGetRxAGCDiversity.AutoScroll = true;
            this.pageGetRxAGCDiversity.Location = new System.Drawing.Point(8, 16);
            this.pageGetRxAGCDiversity.Name = "pageGetRxAGCDiversity";
            this.pageGetRxAGCDiversity.Size = new System.Drawing.Size(224, 32);
            this.pageGetRxAGCDiversity.TabIndex = 0;
            // 
            // pageSetRxLNARangeDiversity
            // 
            this.pageSetRxLNARangeDiversity.AutoScroll = true;
            this.pageSetRxLNARangeDiversity.Location = new System.Drawing.Point(12, 56);
            this.pageSetRxLNARangeDiversity.Name = "pageSetRxLNARangeDiversity";
            this.pageSetRxLNARangeDiversity.Size = new System.Drawing.Size(200, 24);
            this.pageSetRxLNARangeDiversity.TabIndex = 2;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.pageTDSCDMARxLNAOffsetDiversity);
            this.groupBox8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox8.Location = new System.Drawing.Point(264, 16);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(368, 112);
            this.groupBox8.TabIndex = 5;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "LNA Offset";
            // 
            // pageTDSCDMARxLNAOffsetDiversity
            // 
            this.pageTDSCDMARxLNAOffsetDiversity.AutoScroll = true;
            this.pageTDSCDMARxLNAOffsetDiversity.Location = new System.Drawing.Point(8, 16);
            this.pageTDSCDMARxLNAOffsetDiversity.Name = "pageTDSCDMARxLNAOffsetDiversity";
            this.pageTDSCDMARxLNAOffsetDiversity.Size = new System.Drawing.Size(344, 88);
            this.pageTDSCDMARxLNAOffsetDiversity.TabIndex = 0;
            // 
            // pageSetTxPAState1
            // 
            this.pageSetTxPAState1.AutoScroll = true;
            this.pageSetTxPAState1.Location = new System.Drawing.Point(353, 16);
            this.pageSetTxPAState1.Name = "pageSetTxPAState1";
            this.pageSetTxPAState1.Size = new System.Drawing.Size(156, 32);
            this.pageSetTxPAState1.TabIndex = 5;
            // 
            // basicViewTDSCDMA
            // 
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox11);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.Misc);
            this.Name = "basicViewTDSCDMA";
            this.Size = new System.Drawing.Size(909, 976);
            this.Misc.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox21.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox16.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void pageTDSCDMATxWaveform1_Load(object sender, EventArgs e)
        {

        }

        private void pageTDSCDMATxWaveform1_Load_1(object sender, EventArgs e)
        {

        }

        private void groupBox9_Enter(object sender, EventArgs e)
        {

        }
    }
}
