/*
 * Builds the "CDMA Tests -- Basic View" panel for the test tool: a fixed 960×960 layout of group
 * boxes (Misc, Primary Rx, Secondary Rx, Tx Controls), each holding page controls that send test
 * commands. The constructor first creates and places every control through InitializeComponent. It
 * then binds each page to the CDMA primary or secondary FTM mode with AddActions, so the same page
 * type can drive either receive chain. Dispose releases the component container, and the Load
 * handler adds no setup.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QMSL;
using QRCT;
using QRCT.GUI.pages.RF.commonPage;
using QRCT.DIAG;

namespace QRCT.GUI
{
    /// <summary>
    /// Derives from genericTestApi and sets its testApiTitle in the constructor; all behaviour
    /// comes from the hosted pages once they are bound.
    /// </summary>
    public class basicViewCDMA : QRCT.GUI.genericTestApi
    {
        /// <summary>
        /// Group boxes only frame and caption the pages; none is bound to a mode or read after
        /// layout.
        /// </summary>
        private System.Windows.Forms.GroupBox Misc;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.GroupBox groupBox17;
        /// <summary>
        /// The numeric suffix on a page field does not decide its chain: pageCDMAScndRFMode1 and
        /// pageCDMASetScndChain1 are bound to the secondary mode, and only the constructor's
        /// AddActions calls fix which mode a page targets.
        /// </summary>
        private QRCT.GUI.pageCDMARFMode pageCDMARFMode1;
        private QRCT.GUI.pageCDMARFFreq pageCDMARFFreq1;
        private QRCT.GUI.pageADCCtrl pageADCCtrl1;
        private QRCT.GUI.pageSetTxOnOff pageSetTxOnOff1;
        private QRCT.GUI.pageCDMATxWaveform pageCDMATxWaveform1;
        private QRCT.GUI.pageSetTxPARange pageSetTxPARange1;
        private QRCT.GUI.pageSetTxHDETTrack pageSetTxHDETTrack1;
        private QRCT.GUI.pageSetTxAGC pageSetTxAGC1;
        private QRCT.GUI.pageGetRxAGC pageGetRxAGC1;
        private QRCT.GUI.pageGetRxCtoN pageGetRxCtoN1;
        private QRCT.GUI.pageSetRxLNARange pageSetRxLNARange1;
        private QRCT.GUI.pageGetRxIM2 pageGetRxIM21;
        private QRCT.GUI.pageCDMARxDVGAOffset pageCDMARxDVGAOffset1;
        private QRCT.GUI.pageCDMARxLNAOffset pageCDMARxLNAOffset1;
        private QRCT.GUI.pageCDMASetScndChain pageCDMASetScndChain1;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.GroupBox groupBox15;
        /// <summary>
        /// Second instances of the Rx page types, bound to CDMA_SECONDARY and shown under the
        /// "Secondary Rx" box, so primary and secondary readings stay on separate controls.
        /// </summary>
        private QRCT.GUI.pageCDMARxDVGAOffset pageCDMARxDVGAOffset2;
        private System.Windows.Forms.GroupBox groupBox18;
        private QRCT.GUI.pageCDMARxLNAOffset pageCDMARxLNAOffset2;
        private System.Windows.Forms.GroupBox groupBox19;
        private QRCT.GUI.pageGetRxIM2 pageGetRxIM22;
        private System.Windows.Forms.GroupBox groupBox20;
        private QRCT.GUI.pageGetRxAGC pageGetRxAGC2;
        private QRCT.GUI.pageGetRxCtoN pageGetRxCtoN2;
        private QRCT.GUI.pageSetRxLNARange pageSetRxLNARange2;
        private QRCT.GUI.pageCDMAScndRFMode pageCDMAScndRFMode1;
        private System.Windows.Forms.GroupBox groupBox21;
        private System.Windows.Forms.GroupBox groupBox22;
        private QRCT.GUI.pageTxSweep pageTxSweep1;
        private QRCT.GUI.pageCDMASelectRxAntenna pageCDMASelectRxAntenna1;
        private System.Windows.Forms.GroupBox groupBox2;
        private QRCT.GUI.pageCDMASetBlock pageCDMASetBlock1;
        /// <summary>
        /// The field has the same name as its type, which comes from the commonPage namespace
        /// imported above.
        /// </summary>
        private pageSetSMPS pageSetSMPS;
        private pageSetTxPAState pageSetTxPAState1;
        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public basicViewCDMA()
        {
            // Must run first: every page field is null until InitializeComponent creates it, so
            // any AddActions call before this line would throw NullReferenceException.
            InitializeComponent();
            testApiTitle = "CDMA Tests -- Basic View";
            // Binds each primary-chain and Tx page to CDMA_PRIMARY; every call passes an empty
            // string as its second argument.
            this.pageADCCtrl1.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            this.pageCDMARFFreq1.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            this.pageCDMARFMode1.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            this.pageCDMARxDVGAOffset1.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            this.pageCDMARxLNAOffset1.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            this.pageCDMATxWaveform1.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            this.pageGetRxAGC1.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            this.pageGetRxCtoN1.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            this.pageGetRxIM21.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            this.pageSetRxLNARange1.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            this.pageSetTxAGC1.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            this.pageSetTxHDETTrack1.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            this.pageSetTxOnOff1.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            this.pageSetTxPARange1.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            this.pageSetTxPAState1.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            this.pageTxSweep1.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            this.pageCDMASetBlock1.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            this.pageSetSMPS.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");

            // Binds the secondary-chain pages to CDMA_SECONDARY, which includes the second copies
            // of the Rx AGC, C/N, IM2, LNA range and offset pages.
            this.pageCDMARxDVGAOffset2.AddActions(QMSL_FTM_MODE_ID.CDMA_SECONDARY, "");
            this.pageCDMARxLNAOffset2.AddActions(QMSL_FTM_MODE_ID.CDMA_SECONDARY, "");
            this.pageCDMAScndRFMode1.AddActions(QMSL_FTM_MODE_ID.CDMA_SECONDARY, "");
            this.pageCDMASetScndChain1.AddActions(QMSL_FTM_MODE_ID.CDMA_SECONDARY, "");
            this.pageGetRxAGC2.AddActions(QMSL_FTM_MODE_ID.CDMA_SECONDARY, "");
            this.pageGetRxCtoN2.AddActions(QMSL_FTM_MODE_ID.CDMA_SECONDARY, "");
            this.pageGetRxIM22.AddActions(QMSL_FTM_MODE_ID.CDMA_SECONDARY, "");
            this.pageSetRxLNARange2.AddActions(QMSL_FTM_MODE_ID.CDMA_SECONDARY, "");
            // The antenna selector is the only page bound without a mode or string argument.
            this.pageCDMASelectRxAntenna1.AddActions();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only on an explicit Dispose call, so the container is skipped on
            // the finalizer path and when it was never created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class runs its own cleanup on both paths, whatever happened above.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox22 = new System.Windows.Forms.GroupBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.Misc = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pageCDMARxDVGAOffset2 = new QRCT.GUI.pageCDMARxDVGAOffset();
            this.pageCDMARxLNAOffset2 = new QRCT.GUI.pageCDMARxLNAOffset();
            this.pageGetRxIM22 = new QRCT.GUI.pageGetRxIM2();
            this.pageGetRxAGC2 = new QRCT.GUI.pageGetRxAGC();
            this.pageGetRxCtoN2 = new QRCT.GUI.pageGetRxCtoN();
            this.pageSetRxLNARange2 = new QRCT.GUI.pageSetRxLNARange();
            this.pageCDMARxDVGAOffset1 = new QRCT.GUI.pageCDMARxDVGAOffset();
            this.pageCDMARxLNAOffset1 = new QRCT.GUI.pageCDMARxLNAOffset();
            this.pageGetRxIM21 = new QRCT.GUI.pageGetRxIM2();
            this.pageGetRxAGC1 = new QRCT.GUI.pageGetRxAGC();
            this.pageGetRxCtoN1 = new QRCT.GUI.pageGetRxCtoN();
            this.pageSetRxLNARange1 = new QRCT.GUI.pageSetRxLNARange();
            this.pageSetSMPS = new QRCT.GUI.pages.RF.commonPage.pageSetSMPS();
            this.pageSetTxOnOff1 = new QRCT.GUI.pageSetTxOnOff();
            this.pageSetTxHDETTrack1 = new QRCT.GUI.pageSetTxHDETTrack();
            this.pageTxSweep1 = new QRCT.GUI.pageTxSweep();
            this.pageSetTxPAState1 = new QRCT.GUI.pageSetTxPAState();
            this.pageSetTxPARange1 = new QRCT.GUI.pageSetTxPARange();
            this.pageCDMATxWaveform1 = new QRCT.GUI.pageCDMATxWaveform();
            this.pageSetTxAGC1 = new QRCT.GUI.pageSetTxAGC();
            this.pageADCCtrl1 = new QRCT.GUI.pageADCCtrl();
            this.pageCDMARFMode1 = new QRCT.GUI.pageCDMARFMode();
            this.pageCDMARFFreq1 = new QRCT.GUI.pageCDMARFFreq();
            this.pageCDMASelectRxAntenna1 = new QRCT.GUI.pageCDMASelectRxAntenna();
            this.pageCDMAScndRFMode1 = new QRCT.GUI.pageCDMAScndRFMode();
            this.pageCDMASetScndChain1 = new QRCT.GUI.pageCDMASetScndChain();
            this.pageCDMASetBlock1 = new QRCT.GUI.pageCDMASetBlock();
            this.groupBox13.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.groupBox20.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox22.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.Misc.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox21.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.groupBox15);
            this.groupBox13.Controls.Add(this.groupBox18);
            this.groupBox13.Controls.Add(this.groupBox19);
            this.groupBox13.Controls.Add(this.groupBox20);
            this.groupBox13.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox13.Location = new System.Drawing.Point(296, 256);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(656, 248);
            this.groupBox13.TabIndex = 2;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Secondary Rx";
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.pageCDMARxDVGAOffset2);
            this.groupBox15.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox15.Location = new System.Drawing.Point(272, 32);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(368, 96);
            this.groupBox15.TabIndex = 2;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "DVGA Offset";
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.pageCDMARxLNAOffset2);
            this.groupBox18.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox18.Location = new System.Drawing.Point(272, 144);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(368, 96);
            this.groupBox18.TabIndex = 3;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "LNA Offset";
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.pageGetRxIM22);
            this.groupBox19.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox19.Location = new System.Drawing.Point(16, 144);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(240, 96);
            this.groupBox19.TabIndex = 1;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "IM2";
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.pageGetRxAGC2);
            this.groupBox20.Controls.Add(this.pageGetRxCtoN2);
            this.groupBox20.Controls.Add(this.pageSetRxLNARange2);
            this.groupBox20.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox20.Location = new System.Drawing.Point(16, 32);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(240, 96);
            this.groupBox20.TabIndex = 0;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "Rx AGC";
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
            this.groupBox11.Size = new System.Drawing.Size(656, 256);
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
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.pageGetRxIM21);
            this.groupBox14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox14.Location = new System.Drawing.Point(16, 144);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(240, 96);
            this.groupBox14.TabIndex = 1;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "IM2";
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
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.pageSetSMPS);
            this.groupBox4.Controls.Add(this.groupBox22);
            this.groupBox4.Controls.Add(this.groupBox10);
            this.groupBox4.Controls.Add(this.groupBox7);
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox4.Location = new System.Drawing.Point(8, 576);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(944, 336);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Tx Controls";
            // 
            // groupBox22
            // 
            this.groupBox22.Controls.Add(this.pageSetTxOnOff1);
            this.groupBox22.Location = new System.Drawing.Point(16, 16);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(176, 72);
            this.groupBox22.TabIndex = 0;
            this.groupBox22.TabStop = false;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.pageSetTxHDETTrack1);
            this.groupBox10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox10.Location = new System.Drawing.Point(736, 184);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(192, 144);
            this.groupBox10.TabIndex = 3;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "HDET Tracking";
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
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.pageSetTxPAState1);
            this.groupBox5.Controls.Add(this.pageSetTxPARange1);
            this.groupBox5.Controls.Add(this.pageCDMATxWaveform1);
            this.groupBox5.Controls.Add(this.pageSetTxAGC1);
            this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox5.Location = new System.Drawing.Point(198, 16);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(740, 72);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            // 
            // Misc
            // 
            this.Misc.Controls.Add(this.groupBox3);
            this.Misc.Controls.Add(this.groupBox1);
            this.Misc.Controls.Add(this.groupBox21);
            this.Misc.Controls.Add(this.groupBox2);
            this.Misc.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Misc.Location = new System.Drawing.Point(8, 0);
            this.Misc.Name = "Misc";
            this.Misc.Size = new System.Drawing.Size(272, 568);
            this.Misc.TabIndex = 0;
            this.Misc.TabStop = false;
            this.Misc.Text = "Misc";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pageADCCtrl1);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Location = new System.Drawing.Point(16, 476);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(240, 80);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "ADC Control";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pageCDMARFMode1);
            this.groupBox1.Controls.Add(this.pageCDMARFFreq1);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(16, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(240, 184);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tx && Primary Rx RF Freq";
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.pageCDMASelectRxAntenna1);
            this.groupBox21.Controls.Add(this.pageCDMAScndRFMode1);
            this.groupBox21.Controls.Add(this.pageCDMASetScndChain1);
            this.groupBox21.Location = new System.Drawing.Point(16, 316);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(240, 152);
            this.groupBox21.TabIndex = 2;
            this.groupBox21.TabStop = false;
            this.groupBox21.Text = "Secondary Rx RF Freq";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pageCDMASetBlock1);
            this.groupBox2.Location = new System.Drawing.Point(16, 208);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(240, 100);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Set Block Mask";
            // 
            // pageCDMARxDVGAOffset2
            // 
            this.pageCDMARxDVGAOffset2.AutoScroll = true;
            this.pageCDMARxDVGAOffset2.Location = new System.Drawing.Point(8, 15);
            this.pageCDMARxDVGAOffset2.Name = "pageCDMARxDVGAOffset2";
            this.pageCDMARxDVGAOffset2.Size = new System.Drawing.Size(288, 61);
            this.pageCDMARxDVGAOffset2.TabIndex = 0;
            // 
            // pageCDMARxLNAOffset2
            // 
            this.pageCDMARxLNAOffset2.AutoScroll = true;
            this.pageCDMARxLNAOffset2.Location = new System.Drawing.Point(8, 15);
            this.pageCDMARxLNAOffset2.Name = "pageCDMARxLNAOffset2";
            this.pageCDMARxLNAOffset2.Size = new System.Drawing.Size(344, 62);
            this.pageCDMARxLNAOffset2.TabIndex = 0;
            // 
            // pageGetRxIM22
            // 
            this.pageGetRxIM22.AutoScroll = true;
            this.pageGetRxIM22.Location = new System.Drawing.Point(8, 16);
            this.pageGetRxIM22.Name = "pageGetRxIM22";
            this.pageGetRxIM22.Size = new System.Drawing.Size(168, 72);
            this.pageGetRxIM22.TabIndex = 0;
            // 
            // pageGetRxAGC2
            // 
            this.pageGetRxAGC2.AutoScroll = true;
            this.pageGetRxAGC2.Location = new System.Drawing.Point(8, 12);
            this.pageGetRxAGC2.Name = "pageGetRxAGC2";
            this.pageGetRxAGC2.Size = new System.Drawing.Size(224, 32);
            this.pageGetRxAGC2.TabIndex = 0;
            // 
            // pageGetRxCtoN2
            // 
            this.pageGetRxCtoN2.AutoScroll = true;
            this.pageGetRxCtoN2.Location = new System.Drawing.Point(8, 36);
            this.pageGetRxCtoN2.Name = "pageGetRxCtoN2";
            this.pageGetRxCtoN2.Size = new System.Drawing.Size(224, 32);
            this.pageGetRxCtoN2.TabIndex = 1;
            // 
            // pageSetRxLNARange2
            // 
            this.pageSetRxLNARange2.AutoScroll = true;
            this.pageSetRxLNARange2.Location = new System.Drawing.Point(12, 68);
            this.pageSetRxLNARange2.Name = "pageSetRxLNARange2";
            this.pageSetRxLNARange2.Size = new System.Drawing.Size(200, 21);
            this.pageSetRxLNARange2.TabIndex = 2;
            // 
            // pageCDMARxDVGAOffset1
            // 
            this.pageCDMARxDVGAOffset1.AutoScroll = true;
            this.pageCDMARxDVGAOffset1.Location = new System.Drawing.Point(8, 15);
            this.pageCDMARxDVGAOffset1.Name = "pageCDMARxDVGAOffset1";
            this.pageCDMARxDVGAOffset1.Size = new System.Drawing.Size(288, 61);
            this.pageCDMARxDVGAOffset1.TabIndex = 0;
            // 
            // pageCDMARxLNAOffset1
            // 
            this.pageCDMARxLNAOffset1.AutoScroll = true;
            this.pageCDMARxLNAOffset1.Location = new System.Drawing.Point(8, 15);
            this.pageCDMARxLNAOffset1.Name = "pageCDMARxLNAOffset1";
            this.pageCDMARxLNAOffset1.Size = new System.Drawing.Size(344, 63);
            this.pageCDMARxLNAOffset1.TabIndex = 0;
            // 
            // pageGetRxIM21
            // 
            this.pageGetRxIM21.AutoScroll = true;
            this.pageGetRxIM21.Location = new System.Drawing.Point(8, 16);
            this.pageGetRxIM21.Name = "pageGetRxIM21";
            this.pageGetRxIM21.Size = new System.Drawing.Size(168, 72);
            this.pageGetRxIM21.TabIndex = 0;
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
            // pageSetSMPS
            // 
            this.pageSetSMPS.AutoScroll = true;
            this.pageSetSMPS.Location = new System.Drawing.Point(8, 96);
            this.pageSetSMPS.Name = "pageSetSMPS";
            this.pageSetSMPS.Size = new System.Drawing.Size(344, 64);
            this.pageSetSMPS.TabIndex = 4;
            // 
            // pageSetTxOnOff1
            // 
            this.pageSetTxOnOff1.AutoScroll = true;
            this.pageSetTxOnOff1.Location = new System.Drawing.Point(8, 8);
            this.pageSetTxOnOff1.Name = "pageSetTxOnOff1";
            this.pageSetTxOnOff1.Size = new System.Drawing.Size(120, 56);
            this.pageSetTxOnOff1.TabIndex = 0;
            // 
            // pageSetTxHDETTrack1
            // 
            this.pageSetTxHDETTrack1.AutoScroll = true;
            this.pageSetTxHDETTrack1.Location = new System.Drawing.Point(8, 16);
            this.pageSetTxHDETTrack1.Name = "pageSetTxHDETTrack1";
            this.pageSetTxHDETTrack1.Size = new System.Drawing.Size(176, 56);
            this.pageSetTxHDETTrack1.TabIndex = 0;
            // 
            // pageTxSweep1
            // 
            this.pageTxSweep1.AutoScroll = true;
            this.pageTxSweep1.Location = new System.Drawing.Point(16, 24);
            this.pageTxSweep1.Name = "pageTxSweep1";
            this.pageTxSweep1.Size = new System.Drawing.Size(664, 104);
            this.pageTxSweep1.TabIndex = 0;
            // 
            // pageSetTxPAState1
            // 
            this.pageSetTxPAState1.AutoScroll = true;
            this.pageSetTxPAState1.Location = new System.Drawing.Point(338, 16);
            this.pageSetTxPAState1.Name = "pageSetTxPAState1";
            this.pageSetTxPAState1.Size = new System.Drawing.Size(176, 32);
            this.pageSetTxPAState1.TabIndex = 3;
            // 
            // pageSetTxPARange1
            // 
            this.pageSetTxPARange1.AutoScroll = true;
            this.pageSetTxPARange1.Location = new System.Drawing.Point(170, 16);
            this.pageSetTxPARange1.Name = "pageSetTxPARange1";
            this.pageSetTxPARange1.Size = new System.Drawing.Size(176, 32);
            this.pageSetTxPARange1.TabIndex = 1;
            // 
            // pageCDMATxWaveform1
            // 
            this.pageCDMATxWaveform1.AutoScroll = true;
            this.pageCDMATxWaveform1.Location = new System.Drawing.Point(6, 16);
            this.pageCDMATxWaveform1.Name = "pageCDMATxWaveform1";
            this.pageCDMATxWaveform1.Size = new System.Drawing.Size(192, 32);
            this.pageCDMATxWaveform1.TabIndex = 0;
            // 
            // pageSetTxAGC1
            // 
            this.pageSetTxAGC1.AutoScroll = true;
            this.pageSetTxAGC1.Location = new System.Drawing.Point(506, 16);
            this.pageSetTxAGC1.Name = "pageSetTxAGC1";
            this.pageSetTxAGC1.Size = new System.Drawing.Size(224, 32);
            this.pageSetTxAGC1.TabIndex = 2;
            // 
            // pageADCCtrl1
            // 
            this.pageADCCtrl1.AutoScroll = true;
            this.pageADCCtrl1.Location = new System.Drawing.Point(8, 16);
            this.pageADCCtrl1.Name = "pageADCCtrl1";
            this.pageADCCtrl1.Size = new System.Drawing.Size(229, 56);
            this.pageADCCtrl1.TabIndex = 0;
            // 
            // pageCDMARFMode1
            // 
            this.pageCDMARFMode1.AutoScroll = true;
            this.pageCDMARFMode1.Location = new System.Drawing.Point(8, 16);
            this.pageCDMARFMode1.Name = "pageCDMARFMode1";
            this.pageCDMARFMode1.Size = new System.Drawing.Size(224, 104);
            this.pageCDMARFMode1.TabIndex = 0;
            // 
            // pageCDMARFFreq1
            // 
            this.pageCDMARFFreq1.AutoScroll = true;
            this.pageCDMARFFreq1.Location = new System.Drawing.Point(8, 120);
            this.pageCDMARFFreq1.Name = "pageCDMARFFreq1";
            this.pageCDMARFFreq1.Size = new System.Drawing.Size(224, 56);
            this.pageCDMARFFreq1.TabIndex = 1;
            // 
            // pageCDMASelectRxAntenna1
            // 
            this.pageCDMASelectRxAntenna1.AutoScroll = true;
            this.pageCDMASelectRxAntenna1.Location = new System.Drawing.Point(16, 120);
            this.pageCDMASelectRxAntenna1.Name = "pageCDMASelectRxAntenna1";
            this.pageCDMASelectRxAntenna1.Size = new System.Drawing.Size(184, 24);
            this.pageCDMASelectRxAntenna1.TabIndex = 2;
            // 
            // pageCDMAScndRFMode1
            // 
            this.pageCDMAScndRFMode1.AutoScroll = true;
            this.pageCDMAScndRFMode1.Location = new System.Drawing.Point(8, 16);
            this.pageCDMAScndRFMode1.Name = "pageCDMAScndRFMode1";
            this.pageCDMAScndRFMode1.Size = new System.Drawing.Size(224, 80);
            this.pageCDMAScndRFMode1.TabIndex = 0;
            // 
            // pageCDMASetScndChain1
            // 
            this.pageCDMASetScndChain1.AutoScroll = true;
            this.pageCDMASetScndChain1.Location = new System.Drawing.Point(8, 88);
            this.pageCDMASetScndChain1.Name = "pageCDMASetScndChain1";
            this.pageCDMASetScndChain1.Size = new System.Drawing.Size(192, 32);
            this.pageCDMASetScndChain1.TabIndex = 1;
            // 
            // pageCDMASetBlock1
            // 
            this.pageCDMASetBlock1.AutoScroll = true;
            this.pageCDMASetBlock1.Location = new System.Drawing.Point(8, 16);
            this.pageCDMASetBlock1.Name = "pageCDMASetBlock1";
            this.pageCDMASetBlock1.Size = new System.Drawing.Size(200, 80);
            this.pageCDMASetBlock1.TabIndex = 0;
            // 
            // basicViewCDMA
            // 
            this.Controls.Add(this.groupBox13);
            this.Controls.Add(this.groupBox11);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.Misc);
            this.Name = "basicViewCDMA";
            this.Size = new System.Drawing.Size(960, 960);
            this.Load += new System.EventHandler(this.basicViewCDMA_Load);
            this.groupBox13.ResumeLayout(false);
            this.groupBox15.ResumeLayout(false);
            this.groupBox18.ResumeLayout(false);
            this.groupBox19.ResumeLayout(false);
            this.groupBox20.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox17.ResumeLayout(false);
            this.groupBox16.ResumeLayout(false);
            this.groupBox14.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox22.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.Misc.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox21.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Handles the Load event that InitializeComponent wires up; the body is empty, so all
        /// setup happens in the constructor.
        /// </summary>
        private void basicViewCDMA_Load(object sender, System.EventArgs e)
        {

        }

    }
}
