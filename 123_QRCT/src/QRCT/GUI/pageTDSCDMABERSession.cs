/*
 * Builds a test page that turns TD-SCDMA and HSDPA non-signaling BER library calls into buttons
 * and combo boxes, and places shared status and statistics sub-pages beneath them. The constructor
 * first lays out the controls and fills the fixed choice lists. It then runs one private setup
 * method per library call. Each method registers its input controls in ctrlTable under their Name,
 * puts a starting value in each control's Tag, and builds an ftmAction. That action names the call
 * and lists its input and output controls, each with a wire size. The method then hands the action
 * to Actions2Button or Actions2ComboBox. Inputs are added in the order the call expects its
 * arguments, so that order is part of each call's contract.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;

using System.Windows.Forms;
using QComLib;

using QLIB_FTM_TDSCDMA_BER;
using QLIB_FTM_HSDPA_BER;



namespace QRCT.GUI 
{
	/// <summary>
	/// Summary description for pageTDSCDMABER.
	/// </summary>
	public class pageTDSCDMABERSession : genericTestApi
	{
        private System.Windows.Forms.Button bnStartBERSession;
        private System.Windows.Forms.TextBox txtTimeOut;
        private System.Windows.Forms.Button bnAcquirePilot;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtAcquireChannel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox cboRMCType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDLSlot;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtULSlot;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtMaxTxPwr;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cboULTPCSize;
        private System.Windows.Forms.Button bnSetupRMCDCH;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox txtV2DLChannel;
        private System.Windows.Forms.Button bnHandover;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtV2DLSlot;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtV2ULSlot;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cboV2TPCSize;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtV2MaxTxPwr;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ComboBox cboV2RMCType;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Button bnDropAll;
        private System.Windows.Forms.Button bnStopSession;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.TextBox txtDPCNACKRptF;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtDPDeltaNACK;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtDPCDeltaACK;
        private System.Windows.Forms.TextBox txtDPCDeltaCQI;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtDPCPwrOffset;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtDPCQIRptF;
        private System.Windows.Forms.Button bnConfigDPCCH;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtDPCCQIFBCycle;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cboMemPrtInfo7;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cboMemPrtInfo6;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cboMemPrtInfo5;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.ComboBox cboMemPrtInfo4;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.ComboBox cboMemPrtInfo3;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.ComboBox cboMemPrtInfo2;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.ComboBox cboMemPrtInfo1;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.ComboBox cboMemPrtInfo0;
        private System.Windows.Forms.CheckBox chkMemParValid;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox txtDSCHRNTI;
        private System.Windows.Forms.Button bnConfigDSCH;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.ComboBox cboDSCHDefineNum;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txtPDSCHScrCode;
        private System.Windows.Forms.Button bnConfigPDSCH;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.Button bnReConfigure;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.TextBox txtSCCHCode4;
        private System.Windows.Forms.Label Channel;
        private System.Windows.Forms.TextBox txtSCCHCode1;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox txtSCCHCode3;
        private System.Windows.Forms.Button bnConfigSCCH;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtSCCHCode2;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.ComboBox cboSCCHCodeNum;
        private System.Windows.Forms.Button bnStartHSDPASession;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.Button bnStopHSDPASession;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.Button bnLoadDefault;
        private System.Windows.Forms.CheckedListBox clBoxRecfgCH;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.GroupBox groupBox18;
        /// <summary>
        /// Embedded sub-page for single-ended BER; the constructor gives it its actions with an
        /// empty argument.
        /// </summary>
        private pageSeBerCommon pageSeBerCommon1;
        /// <summary>
        /// Event status sub-page for the TD-SCDMA session; the constructor passes it "TDSCDMA",
        /// while HSDPABEREvent gets "HSDPA", so both panes share one type.
        /// </summary>
        private pageBEREventStatus TDSCDMABEREvent;
        private System.Windows.Forms.GroupBox groupBox19;
        private System.Windows.Forms.GroupBox groupBox20;
        private pageBEREventStatus HSDPABEREvent;
        /// <summary>
        /// Uplink power sub-page placed inside the TDSCDMA Controls group; its actions come from
        /// its own AddAction call in the constructor.
        /// </summary>
        private pageTDSCDMAULPwr pageTDSCDMAULPwr1;
        private pageSEBERStat pageSEBERStat1;
        private pageTDSCDMA_TPC pageTDSCDMA_TPC1;
        private pageTDSCDMARSCP pageTDSCDMARSCP1;
        private System.Windows.Forms.GroupBox groupBox21;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label51;
        /// <summary>
        /// Chooses the receive chain for the Rx level request; its items are bound in rxLevel with
        /// values 0 and 1.
        /// </summary>
        private System.Windows.Forms.ComboBox cboRxLevelChain;
        /// <summary>
        /// Read-only output box that receives the first result of the Rx level request, the AGC
        /// value.
        /// </summary>
        private System.Windows.Forms.TextBox txtRxLevelAGC;
        /// <summary>
        /// Read-only output box for the second Rx level result; the label beside it reads dBm*10,
        /// so the number is in tenths of a dB.
        /// </summary>
        private System.Windows.Forms.TextBox txtRxLeveldBm;
        private System.Windows.Forms.Button bnRxLevel;
        private System.Windows.Forms.GroupBox groupBox17;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.ComboBox cboDownLinkTFCS;
        private System.Windows.Forms.ComboBox cboUplinkTFCS;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Lays out every control and nests it into group boxes: groupBox4 holds the TD-SCDMA
        /// controls and groupBox6 the HSDPA controls, and the status sub-pages sit below both. No
        /// event handlers or list items are attached here; the constructor adds those after this
        /// method returns. All group boxes are wrapped in SuspendLayout and ResumeLayout, so layout
        /// runs once at the end rather than after every property change.
        /// </summary>
        private void InitializeComponent()
        {
            this.bnStartBERSession = new System.Windows.Forms.Button();
            this.txtTimeOut = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bnAcquirePilot = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtAcquireChannel = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.bnSetupRMCDCH = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.cboULTPCSize = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMaxTxPwr = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtULSlot = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDLSlot = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboRMCType = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtV2DLChannel = new System.Windows.Forms.TextBox();
            this.bnHandover = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.cboV2TPCSize = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtV2ULSlot = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtV2DLSlot = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtV2MaxTxPwr = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.cboV2RMCType = new System.Windows.Forms.ComboBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.bnDropAll = new System.Windows.Forms.Button();
            this.bnStopSession = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.label50 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.cboDownLinkTFCS = new System.Windows.Forms.ComboBox();
            this.cboUplinkTFCS = new System.Windows.Forms.ComboBox();
            this.pageTDSCDMAULPwr1 = new QRCT.GUI.pageTDSCDMAULPwr();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.bnLoadDefault = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.bnStopHSDPASession = new System.Windows.Forms.Button();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.bnStartHSDPASession = new System.Windows.Forms.Button();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.txtDPCNACKRptF = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtDPDeltaNACK = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtDPCDeltaACK = new System.Windows.Forms.TextBox();
            this.txtDPCDeltaCQI = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtDPCPwrOffset = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtDPCQIRptF = new System.Windows.Forms.TextBox();
            this.bnConfigDPCCH = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtDPCCQIFBCycle = new System.Windows.Forms.TextBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cboMemPrtInfo7 = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cboMemPrtInfo6 = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cboMemPrtInfo5 = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.cboMemPrtInfo4 = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.cboMemPrtInfo3 = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            this.cboMemPrtInfo2 = new System.Windows.Forms.ComboBox();
            this.label39 = new System.Windows.Forms.Label();
            this.cboMemPrtInfo1 = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.cboMemPrtInfo0 = new System.Windows.Forms.ComboBox();
            this.chkMemParValid = new System.Windows.Forms.CheckBox();
            this.label41 = new System.Windows.Forms.Label();
            this.txtDSCHRNTI = new System.Windows.Forms.TextBox();
            this.bnConfigDSCH = new System.Windows.Forms.Button();
            this.label42 = new System.Windows.Forms.Label();
            this.cboDSCHDefineNum = new System.Windows.Forms.ComboBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.label43 = new System.Windows.Forms.Label();
            this.txtPDSCHScrCode = new System.Windows.Forms.TextBox();
            this.bnConfigPDSCH = new System.Windows.Forms.Button();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.label48 = new System.Windows.Forms.Label();
            this.clBoxRecfgCH = new System.Windows.Forms.CheckedListBox();
            this.bnReConfigure = new System.Windows.Forms.Button();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.txtSCCHCode4 = new System.Windows.Forms.TextBox();
            this.Channel = new System.Windows.Forms.Label();
            this.txtSCCHCode1 = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.txtSCCHCode3 = new System.Windows.Forms.TextBox();
            this.bnConfigSCCH = new System.Windows.Forms.Button();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.txtSCCHCode2 = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.cboSCCHCodeNum = new System.Windows.Forms.ComboBox();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.pageSeBerCommon1 = new QRCT.GUI.pageSeBerCommon();
            this.TDSCDMABEREvent = new QRCT.GUI.pageBEREventStatus();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.HSDPABEREvent = new QRCT.GUI.pageBEREventStatus();
            this.pageSEBERStat1 = new QRCT.GUI.pageSEBERStat();
            this.pageTDSCDMA_TPC1 = new QRCT.GUI.pageTDSCDMA_TPC();
            this.pageTDSCDMARSCP1 = new QRCT.GUI.pageTDSCDMARSCP();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.label52 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.cboRxLevelChain = new System.Windows.Forms.ComboBox();
            this.txtRxLevelAGC = new System.Windows.Forms.TextBox();
            this.txtRxLeveldBm = new System.Windows.Forms.TextBox();
            this.bnRxLevel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.groupBox20.SuspendLayout();
            this.groupBox21.SuspendLayout();
            this.SuspendLayout();
            // 
            // bnStartBERSession
            // 
            this.bnStartBERSession.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnStartBERSession.Location = new System.Drawing.Point(8, 40);
            this.bnStartBERSession.Name = "bnStartBERSession";
            this.bnStartBERSession.Size = new System.Drawing.Size(110, 20);
            this.bnStartBERSession.TabIndex = 1;
            this.bnStartBERSession.Text = "Start TDSCDMA";
            // 
            // txtTimeOut
            // 
            this.txtTimeOut.Location = new System.Drawing.Point(8, 16);
            this.txtTimeOut.Name = "txtTimeOut";
            this.txtTimeOut.TabIndex = 0;
            this.txtTimeOut.Text = "";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(128, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "TimeOut(ms)";
            // 
            // bnAcquirePilot
            // 
            this.bnAcquirePilot.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnAcquirePilot.Location = new System.Drawing.Point(8, 40);
            this.bnAcquirePilot.Name = "bnAcquirePilot";
            this.bnAcquirePilot.Size = new System.Drawing.Size(110, 20);
            this.bnAcquirePilot.TabIndex = 1;
            this.bnAcquirePilot.Text = "Acquire Pilot";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(128, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "RF Channel";
            // 
            // txtAcquireChannel
            // 
            this.txtAcquireChannel.Location = new System.Drawing.Point(8, 16);
            this.txtAcquireChannel.Name = "txtAcquireChannel";
            this.txtAcquireChannel.TabIndex = 0;
            this.txtAcquireChannel.Text = "";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.bnStartBERSession);
            this.groupBox1.Controls.Add(this.txtTimeOut);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(8, 112);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(224, 64);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.txtAcquireChannel);
            this.groupBox2.Controls.Add(this.bnAcquirePilot);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox2.Location = new System.Drawing.Point(8, 176);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(224, 72);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.bnSetupRMCDCH);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.cboULTPCSize);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.txtMaxTxPwr);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.txtULSlot);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.txtDLSlot);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.cboRMCType);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Location = new System.Drawing.Point(8, 248);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(224, 216);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            // 
            // bnSetupRMCDCH
            // 
            this.bnSetupRMCDCH.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSetupRMCDCH.Location = new System.Drawing.Point(8, 152);
            this.bnSetupRMCDCH.Name = "bnSetupRMCDCH";
            this.bnSetupRMCDCH.Size = new System.Drawing.Size(110, 20);
            this.bnSetupRMCDCH.TabIndex = 7;
            this.bnSetupRMCDCH.Text = "Setup RMC";
            // 
            // label7
            // 
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label7.Location = new System.Drawing.Point(128, 120);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 16);
            this.label7.TabIndex = 12;
            this.label7.Text = "UL TPC Step Size";
            // 
            // cboULTPCSize
            // 
            this.cboULTPCSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboULTPCSize.Location = new System.Drawing.Point(8, 112);
            this.cboULTPCSize.Name = "cboULTPCSize";
            this.cboULTPCSize.Size = new System.Drawing.Size(100, 21);
            this.cboULTPCSize.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(128, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 16);
            this.label4.TabIndex = 9;
            this.label4.Text = "Max Tx Pwr";
            // 
            // txtMaxTxPwr
            // 
            this.txtMaxTxPwr.Location = new System.Drawing.Point(8, 88);
            this.txtMaxTxPwr.Name = "txtMaxTxPwr";
            this.txtMaxTxPwr.TabIndex = 1;
            this.txtMaxTxPwr.Text = "";
            // 
            // label6
            // 
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label6.Location = new System.Drawing.Point(128, 72);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(104, 16);
            this.label6.TabIndex = 10;
            this.label6.Text = "UL Slot";
            // 
            // txtULSlot
            // 
            this.txtULSlot.Location = new System.Drawing.Point(8, 64);
            this.txtULSlot.Name = "txtULSlot";
            this.txtULSlot.TabIndex = 1;
            this.txtULSlot.Text = "";
            // 
            // label5
            // 
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label5.Location = new System.Drawing.Point(128, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(104, 16);
            this.label5.TabIndex = 10;
            this.label5.Text = "DL Slot";
            // 
            // txtDLSlot
            // 
            this.txtDLSlot.Location = new System.Drawing.Point(8, 40);
            this.txtDLSlot.Name = "txtDLSlot";
            this.txtDLSlot.TabIndex = 1;
            this.txtDLSlot.Text = "";
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(163, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "RMC Type";
            // 
            // cboRMCType
            // 
            this.cboRMCType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRMCType.DropDownWidth = 150;
            this.cboRMCType.Location = new System.Drawing.Point(8, 16);
            this.cboRMCType.Name = "cboRMCType";
            this.cboRMCType.Size = new System.Drawing.Size(150, 21);
            this.cboRMCType.TabIndex = 0;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label20);
            this.groupBox5.Controls.Add(this.txtV2DLChannel);
            this.groupBox5.Controls.Add(this.bnHandover);
            this.groupBox5.Controls.Add(this.label25);
            this.groupBox5.Controls.Add(this.cboV2TPCSize);
            this.groupBox5.Controls.Add(this.label24);
            this.groupBox5.Controls.Add(this.txtV2ULSlot);
            this.groupBox5.Controls.Add(this.label23);
            this.groupBox5.Controls.Add(this.txtV2DLSlot);
            this.groupBox5.Controls.Add(this.label28);
            this.groupBox5.Controls.Add(this.txtV2MaxTxPwr);
            this.groupBox5.Controls.Add(this.label29);
            this.groupBox5.Controls.Add(this.cboV2RMCType);
            this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox5.Location = new System.Drawing.Point(240, 16);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(224, 392);
            this.groupBox5.TabIndex = 5;
            this.groupBox5.TabStop = false;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(120, 136);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(88, 16);
            this.label20.TabIndex = 32;
            this.label20.Text = "DL Channel";
            // 
            // txtV2DLChannel
            // 
            this.txtV2DLChannel.Location = new System.Drawing.Point(8, 136);
            this.txtV2DLChannel.Name = "txtV2DLChannel";
            this.txtV2DLChannel.TabIndex = 15;
            this.txtV2DLChannel.Text = "";
            // 
            // bnHandover
            // 
            this.bnHandover.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnHandover.Location = new System.Drawing.Point(8, 168);
            this.bnHandover.Name = "bnHandover";
            this.bnHandover.Size = new System.Drawing.Size(110, 20);
            this.bnHandover.TabIndex = 16;
            this.bnHandover.Text = "Handover";
            // 
            // label25
            // 
            this.label25.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label25.Location = new System.Drawing.Point(120, 112);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(88, 16);
            this.label25.TabIndex = 21;
            this.label25.Text = "UL TPC Step Size";
            // 
            // cboV2TPCSize
            // 
            this.cboV2TPCSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboV2TPCSize.Location = new System.Drawing.Point(8, 112);
            this.cboV2TPCSize.Name = "cboV2TPCSize";
            this.cboV2TPCSize.Size = new System.Drawing.Size(100, 21);
            this.cboV2TPCSize.TabIndex = 4;
            // 
            // label24
            // 
            this.label24.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label24.Location = new System.Drawing.Point(120, 64);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(72, 16);
            this.label24.TabIndex = 18;
            this.label24.Text = "UL Slot";
            // 
            // txtV2ULSlot
            // 
            this.txtV2ULSlot.Location = new System.Drawing.Point(8, 64);
            this.txtV2ULSlot.Name = "txtV2ULSlot";
            this.txtV2ULSlot.TabIndex = 1;
            this.txtV2ULSlot.Text = "";
            // 
            // label23
            // 
            this.label23.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label23.Location = new System.Drawing.Point(120, 40);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(72, 16);
            this.label23.TabIndex = 18;
            this.label23.Text = "DL Slot";
            // 
            // txtV2DLSlot
            // 
            this.txtV2DLSlot.Location = new System.Drawing.Point(8, 40);
            this.txtV2DLSlot.Name = "txtV2DLSlot";
            this.txtV2DLSlot.TabIndex = 1;
            this.txtV2DLSlot.Text = "";
            // 
            // label28
            // 
            this.label28.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label28.Location = new System.Drawing.Point(120, 88);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(72, 16);
            this.label28.TabIndex = 18;
            this.label28.Text = "Max Tx Pwr";
            // 
            // txtV2MaxTxPwr
            // 
            this.txtV2MaxTxPwr.Location = new System.Drawing.Point(8, 88);
            this.txtV2MaxTxPwr.Name = "txtV2MaxTxPwr";
            this.txtV2MaxTxPwr.TabIndex = 1;
            this.txtV2MaxTxPwr.Text = "";
            // 
            // label29
            // 
            this.label29.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label29.Location = new System.Drawing.Point(163, 18);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(51, 16);
            this.label29.TabIndex = 17;
            this.label29.Text = "RMC Type";
            // 
            // cboV2RMCType
            // 
            this.cboV2RMCType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboV2RMCType.Location = new System.Drawing.Point(8, 16);
            this.cboV2RMCType.Name = "cboV2RMCType";
            this.cboV2RMCType.Size = new System.Drawing.Size(150, 21);
            this.cboV2RMCType.TabIndex = 0;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.bnDropAll);
            this.groupBox9.Controls.Add(this.bnStopSession);
            this.groupBox9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox9.Location = new System.Drawing.Point(8, 472);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(144, 112);
            this.groupBox9.TabIndex = 3;
            this.groupBox9.TabStop = false;
            // 
            // bnDropAll
            // 
            this.bnDropAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnDropAll.Location = new System.Drawing.Point(16, 24);
            this.bnDropAll.Name = "bnDropAll";
            this.bnDropAll.Size = new System.Drawing.Size(110, 20);
            this.bnDropAll.TabIndex = 0;
            this.bnDropAll.Text = "Drop All";
            // 
            // bnStopSession
            // 
            this.bnStopSession.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnStopSession.Location = new System.Drawing.Point(16, 64);
            this.bnStopSession.Name = "bnStopSession";
            this.bnStopSession.Size = new System.Drawing.Size(110, 20);
            this.bnStopSession.TabIndex = 0;
            this.bnStopSession.Text = "Stop TDSCDMA";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.groupBox17);
            this.groupBox4.Controls.Add(this.pageTDSCDMAULPwr1);
            this.groupBox4.Controls.Add(this.groupBox16);
            this.groupBox4.Controls.Add(this.groupBox1);
            this.groupBox4.Controls.Add(this.groupBox2);
            this.groupBox4.Controls.Add(this.groupBox3);
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.Controls.Add(this.groupBox9);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox4.Location = new System.Drawing.Point(8, 8);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(472, 592);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "TDSCDMA Controls";
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.label50);
            this.groupBox17.Controls.Add(this.label49);
            this.groupBox17.Controls.Add(this.cboDownLinkTFCS);
            this.groupBox17.Controls.Add(this.cboUplinkTFCS);
            this.groupBox17.Location = new System.Drawing.Point(8, 32);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(224, 72);
            this.groupBox17.TabIndex = 8;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "TFCS ";
            // 
            // label50
            // 
            this.label50.Location = new System.Drawing.Point(128, 40);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(80, 20);
            this.label50.TabIndex = 3;
            this.label50.Text = "DL TFCS";
            // 
            // label49
            // 
            this.label49.Location = new System.Drawing.Point(128, 16);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(80, 20);
            this.label49.TabIndex = 2;
            this.label49.Text = "UL TFCS";
            // 
            // cboDownLinkTFCS
            // 
            this.cboDownLinkTFCS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDownLinkTFCS.Location = new System.Drawing.Point(8, 40);
            this.cboDownLinkTFCS.Name = "cboDownLinkTFCS";
            this.cboDownLinkTFCS.Size = new System.Drawing.Size(121, 21);
            this.cboDownLinkTFCS.TabIndex = 1;
            // 
            // cboUplinkTFCS
            // 
            this.cboUplinkTFCS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUplinkTFCS.Location = new System.Drawing.Point(8, 16);
            this.cboUplinkTFCS.Name = "cboUplinkTFCS";
            this.cboUplinkTFCS.Size = new System.Drawing.Size(121, 21);
            this.cboUplinkTFCS.TabIndex = 0;
            // 
            // pageTDSCDMAULPwr1
            // 
            this.pageTDSCDMAULPwr1.AutoScroll = true;
            this.pageTDSCDMAULPwr1.Location = new System.Drawing.Point(168, 520);
            this.pageTDSCDMAULPwr1.Name = "pageTDSCDMAULPwr1";
            this.pageTDSCDMAULPwr1.Size = new System.Drawing.Size(296, 64);
            this.pageTDSCDMAULPwr1.TabIndex = 7;
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.bnLoadDefault);
            this.groupBox16.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox16.Location = new System.Drawing.Point(240, 416);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(224, 48);
            this.groupBox16.TabIndex = 4;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "Restore Default Values";
            // 
            // bnLoadDefault
            // 
            this.bnLoadDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnLoadDefault.Location = new System.Drawing.Point(8, 16);
            this.bnLoadDefault.Name = "bnLoadDefault";
            this.bnLoadDefault.Size = new System.Drawing.Size(110, 20);
            this.bnLoadDefault.TabIndex = 0;
            this.bnLoadDefault.Text = "Restore Defaults";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.groupBox15);
            this.groupBox6.Controls.Add(this.groupBox13);
            this.groupBox6.Controls.Add(this.groupBox8);
            this.groupBox6.Controls.Add(this.groupBox10);
            this.groupBox6.Controls.Add(this.groupBox11);
            this.groupBox6.Controls.Add(this.groupBox12);
            this.groupBox6.Controls.Add(this.groupBox14);
            this.groupBox6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox6.Location = new System.Drawing.Point(488, 8);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(488, 536);
            this.groupBox6.TabIndex = 1;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "HSDPA Controls";
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.bnStopHSDPASession);
            this.groupBox15.Location = new System.Drawing.Point(248, 472);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(232, 48);
            this.groupBox15.TabIndex = 6;
            this.groupBox15.TabStop = false;
            // 
            // bnStopHSDPASession
            // 
            this.bnStopHSDPASession.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnStopHSDPASession.Location = new System.Drawing.Point(8, 16);
            this.bnStopHSDPASession.Name = "bnStopHSDPASession";
            this.bnStopHSDPASession.Size = new System.Drawing.Size(110, 20);
            this.bnStopHSDPASession.TabIndex = 0;
            this.bnStopHSDPASession.Text = "Stop HSDPA";
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.bnStartHSDPASession);
            this.groupBox13.Location = new System.Drawing.Point(248, 336);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(232, 48);
            this.groupBox13.TabIndex = 4;
            this.groupBox13.TabStop = false;
            // 
            // bnStartHSDPASession
            // 
            this.bnStartHSDPASession.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnStartHSDPASession.Location = new System.Drawing.Point(8, 16);
            this.bnStartHSDPASession.Name = "bnStartHSDPASession";
            this.bnStartHSDPASession.Size = new System.Drawing.Size(110, 20);
            this.bnStartHSDPASession.TabIndex = 0;
            this.bnStartHSDPASession.Text = "Start HSDPA";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.txtDPCNACKRptF);
            this.groupBox8.Controls.Add(this.label10);
            this.groupBox8.Controls.Add(this.txtDPDeltaNACK);
            this.groupBox8.Controls.Add(this.label11);
            this.groupBox8.Controls.Add(this.label12);
            this.groupBox8.Controls.Add(this.txtDPCDeltaACK);
            this.groupBox8.Controls.Add(this.txtDPCDeltaCQI);
            this.groupBox8.Controls.Add(this.label18);
            this.groupBox8.Controls.Add(this.txtDPCPwrOffset);
            this.groupBox8.Controls.Add(this.label19);
            this.groupBox8.Controls.Add(this.txtDPCQIRptF);
            this.groupBox8.Controls.Add(this.bnConfigDPCCH);
            this.groupBox8.Controls.Add(this.label13);
            this.groupBox8.Controls.Add(this.label14);
            this.groupBox8.Controls.Add(this.txtDPCCQIFBCycle);
            this.groupBox8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox8.Location = new System.Drawing.Point(8, 184);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(232, 224);
            this.groupBox8.TabIndex = 1;
            this.groupBox8.TabStop = false;
            // 
            // txtDPCNACKRptF
            // 
            this.txtDPCNACKRptF.Location = new System.Drawing.Point(8, 160);
            this.txtDPCNACKRptF.Name = "txtDPCNACKRptF";
            this.txtDPCNACKRptF.TabIndex = 6;
            this.txtDPCNACKRptF.Text = "";
            // 
            // label10
            // 
            this.label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label10.Location = new System.Drawing.Point(112, 138);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(72, 16);
            this.label10.TabIndex = 13;
            this.label10.Text = "Delta NACK";
            // 
            // txtDPDeltaNACK
            // 
            this.txtDPDeltaNACK.Location = new System.Drawing.Point(8, 136);
            this.txtDPDeltaNACK.Name = "txtDPDeltaNACK";
            this.txtDPDeltaNACK.TabIndex = 5;
            this.txtDPDeltaNACK.Text = "";
            // 
            // label11
            // 
            this.label11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label11.Location = new System.Drawing.Point(112, 162);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(112, 16);
            this.label11.TabIndex = 14;
            this.label11.Text = "ACK_NACK Rpt Factor";
            // 
            // label12
            // 
            this.label12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label12.Location = new System.Drawing.Point(112, 114);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(64, 16);
            this.label12.TabIndex = 12;
            this.label12.Text = "Delta ACK";
            // 
            // txtDPCDeltaACK
            // 
            this.txtDPCDeltaACK.Location = new System.Drawing.Point(8, 112);
            this.txtDPCDeltaACK.Name = "txtDPCDeltaACK";
            this.txtDPCDeltaACK.TabIndex = 4;
            this.txtDPCDeltaACK.Text = "";
            // 
            // txtDPCDeltaCQI
            // 
            this.txtDPCDeltaCQI.Location = new System.Drawing.Point(8, 88);
            this.txtDPCDeltaCQI.Name = "txtDPCDeltaCQI";
            this.txtDPCDeltaCQI.TabIndex = 3;
            this.txtDPCDeltaCQI.Text = "";
            // 
            // label18
            // 
            this.label18.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label18.Location = new System.Drawing.Point(112, 19);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(104, 14);
            this.label18.TabIndex = 8;
            this.label18.Text = "CPICH Power Offset";
            // 
            // txtDPCPwrOffset
            // 
            this.txtDPCPwrOffset.Location = new System.Drawing.Point(8, 16);
            this.txtDPCPwrOffset.Name = "txtDPCPwrOffset";
            this.txtDPCPwrOffset.TabIndex = 0;
            this.txtDPCPwrOffset.Text = "";
            // 
            // label19
            // 
            this.label19.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label19.Location = new System.Drawing.Point(112, 66);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(96, 16);
            this.label19.TabIndex = 10;
            this.label19.Text = "CQI Repeat Factor";
            // 
            // txtDPCQIRptF
            // 
            this.txtDPCQIRptF.Location = new System.Drawing.Point(8, 64);
            this.txtDPCQIRptF.Name = "txtDPCQIRptF";
            this.txtDPCQIRptF.TabIndex = 2;
            this.txtDPCQIRptF.Text = "";
            // 
            // bnConfigDPCCH
            // 
            this.bnConfigDPCCH.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnConfigDPCCH.Location = new System.Drawing.Point(8, 192);
            this.bnConfigDPCCH.Name = "bnConfigDPCCH";
            this.bnConfigDPCCH.Size = new System.Drawing.Size(110, 20);
            this.bnConfigDPCCH.TabIndex = 7;
            this.bnConfigDPCCH.Text = "Cfg HS-DPCCH";
            // 
            // label13
            // 
            this.label13.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label13.Location = new System.Drawing.Point(112, 90);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(64, 16);
            this.label13.TabIndex = 11;
            this.label13.Text = "Delta CQI";
            // 
            // label14
            // 
            this.label14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label14.Location = new System.Drawing.Point(112, 42);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(104, 16);
            this.label14.TabIndex = 9;
            this.label14.Text = "CQI Feedback Cycle";
            // 
            // txtDPCCQIFBCycle
            // 
            this.txtDPCCQIFBCycle.Location = new System.Drawing.Point(8, 40);
            this.txtDPCCQIFBCycle.Name = "txtDPCCQIFBCycle";
            this.txtDPCCQIFBCycle.TabIndex = 1;
            this.txtDPCCQIFBCycle.Text = "";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.label15);
            this.groupBox10.Controls.Add(this.cboMemPrtInfo7);
            this.groupBox10.Controls.Add(this.label16);
            this.groupBox10.Controls.Add(this.cboMemPrtInfo6);
            this.groupBox10.Controls.Add(this.label17);
            this.groupBox10.Controls.Add(this.cboMemPrtInfo5);
            this.groupBox10.Controls.Add(this.label36);
            this.groupBox10.Controls.Add(this.cboMemPrtInfo4);
            this.groupBox10.Controls.Add(this.label37);
            this.groupBox10.Controls.Add(this.cboMemPrtInfo3);
            this.groupBox10.Controls.Add(this.label38);
            this.groupBox10.Controls.Add(this.cboMemPrtInfo2);
            this.groupBox10.Controls.Add(this.label39);
            this.groupBox10.Controls.Add(this.cboMemPrtInfo1);
            this.groupBox10.Controls.Add(this.label40);
            this.groupBox10.Controls.Add(this.cboMemPrtInfo0);
            this.groupBox10.Controls.Add(this.chkMemParValid);
            this.groupBox10.Controls.Add(this.label41);
            this.groupBox10.Controls.Add(this.txtDSCHRNTI);
            this.groupBox10.Controls.Add(this.bnConfigDSCH);
            this.groupBox10.Controls.Add(this.label42);
            this.groupBox10.Controls.Add(this.cboDSCHDefineNum);
            this.groupBox10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox10.Location = new System.Drawing.Point(248, 16);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(232, 320);
            this.groupBox10.TabIndex = 3;
            this.groupBox10.TabStop = false;
            // 
            // label15
            // 
            this.label15.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label15.Location = new System.Drawing.Point(112, 266);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(72, 16);
            this.label15.TabIndex = 21;
            this.label15.Text = "Partition[7]";
            // 
            // cboMemPrtInfo7
            // 
            this.cboMemPrtInfo7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMemPrtInfo7.Location = new System.Drawing.Point(8, 264);
            this.cboMemPrtInfo7.Name = "cboMemPrtInfo7";
            this.cboMemPrtInfo7.Size = new System.Drawing.Size(100, 21);
            this.cboMemPrtInfo7.TabIndex = 10;
            // 
            // label16
            // 
            this.label16.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label16.Location = new System.Drawing.Point(112, 242);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(72, 16);
            this.label16.TabIndex = 20;
            this.label16.Text = "Partition[6]";
            // 
            // cboMemPrtInfo6
            // 
            this.cboMemPrtInfo6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMemPrtInfo6.Location = new System.Drawing.Point(8, 240);
            this.cboMemPrtInfo6.Name = "cboMemPrtInfo6";
            this.cboMemPrtInfo6.Size = new System.Drawing.Size(100, 21);
            this.cboMemPrtInfo6.TabIndex = 9;
            // 
            // label17
            // 
            this.label17.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label17.Location = new System.Drawing.Point(112, 218);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(72, 16);
            this.label17.TabIndex = 19;
            this.label17.Text = "Partition[5]";
            // 
            // cboMemPrtInfo5
            // 
            this.cboMemPrtInfo5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMemPrtInfo5.Location = new System.Drawing.Point(8, 216);
            this.cboMemPrtInfo5.Name = "cboMemPrtInfo5";
            this.cboMemPrtInfo5.Size = new System.Drawing.Size(100, 21);
            this.cboMemPrtInfo5.TabIndex = 8;
            // 
            // label36
            // 
            this.label36.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label36.Location = new System.Drawing.Point(112, 194);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(72, 16);
            this.label36.TabIndex = 18;
            this.label36.Text = "Partition[4]";
            // 
            // cboMemPrtInfo4
            // 
            this.cboMemPrtInfo4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMemPrtInfo4.Location = new System.Drawing.Point(8, 192);
            this.cboMemPrtInfo4.Name = "cboMemPrtInfo4";
            this.cboMemPrtInfo4.Size = new System.Drawing.Size(100, 21);
            this.cboMemPrtInfo4.TabIndex = 7;
            // 
            // label37
            // 
            this.label37.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label37.Location = new System.Drawing.Point(112, 170);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(72, 16);
            this.label37.TabIndex = 17;
            this.label37.Text = "Partition[3]";
            // 
            // cboMemPrtInfo3
            // 
            this.cboMemPrtInfo3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMemPrtInfo3.Location = new System.Drawing.Point(8, 168);
            this.cboMemPrtInfo3.Name = "cboMemPrtInfo3";
            this.cboMemPrtInfo3.Size = new System.Drawing.Size(100, 21);
            this.cboMemPrtInfo3.TabIndex = 6;
            // 
            // label38
            // 
            this.label38.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label38.Location = new System.Drawing.Point(112, 146);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(72, 16);
            this.label38.TabIndex = 16;
            this.label38.Text = "Partition[2]";
            // 
            // cboMemPrtInfo2
            // 
            this.cboMemPrtInfo2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMemPrtInfo2.Location = new System.Drawing.Point(8, 144);
            this.cboMemPrtInfo2.Name = "cboMemPrtInfo2";
            this.cboMemPrtInfo2.Size = new System.Drawing.Size(100, 21);
            this.cboMemPrtInfo2.TabIndex = 5;
            // 
            // label39
            // 
            this.label39.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label39.Location = new System.Drawing.Point(112, 122);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(72, 16);
            this.label39.TabIndex = 15;
            this.label39.Text = "Partition[1]";
            // 
            // cboMemPrtInfo1
            // 
            this.cboMemPrtInfo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMemPrtInfo1.Location = new System.Drawing.Point(8, 120);
            this.cboMemPrtInfo1.Name = "cboMemPrtInfo1";
            this.cboMemPrtInfo1.Size = new System.Drawing.Size(100, 21);
            this.cboMemPrtInfo1.TabIndex = 4;
            // 
            // label40
            // 
            this.label40.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label40.Location = new System.Drawing.Point(112, 98);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(72, 16);
            this.label40.TabIndex = 14;
            this.label40.Text = "Partition[0]";
            // 
            // cboMemPrtInfo0
            // 
            this.cboMemPrtInfo0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMemPrtInfo0.Location = new System.Drawing.Point(8, 96);
            this.cboMemPrtInfo0.Name = "cboMemPrtInfo0";
            this.cboMemPrtInfo0.Size = new System.Drawing.Size(100, 21);
            this.cboMemPrtInfo0.TabIndex = 3;
            // 
            // chkMemParValid
            // 
            this.chkMemParValid.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMemParValid.Location = new System.Drawing.Point(8, 40);
            this.chkMemParValid.Name = "chkMemParValid";
            this.chkMemParValid.Size = new System.Drawing.Size(184, 24);
            this.chkMemParValid.TabIndex = 1;
            this.chkMemParValid.Text = "Memory Partition Valid";
            // 
            // label41
            // 
            this.label41.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label41.Location = new System.Drawing.Point(112, 19);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(48, 14);
            this.label41.TabIndex = 12;
            this.label41.Text = "H-RNTI";
            // 
            // txtDSCHRNTI
            // 
            this.txtDSCHRNTI.Location = new System.Drawing.Point(8, 16);
            this.txtDSCHRNTI.Name = "txtDSCHRNTI";
            this.txtDSCHRNTI.TabIndex = 0;
            this.txtDSCHRNTI.Text = "";
            // 
            // bnConfigDSCH
            // 
            this.bnConfigDSCH.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnConfigDSCH.Location = new System.Drawing.Point(8, 288);
            this.bnConfigDSCH.Name = "bnConfigDSCH";
            this.bnConfigDSCH.Size = new System.Drawing.Size(110, 20);
            this.bnConfigDSCH.TabIndex = 11;
            this.bnConfigDSCH.Text = "Cfg HS-DSCH";
            // 
            // label42
            // 
            this.label42.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label42.Location = new System.Drawing.Point(112, 74);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(112, 16);
            this.label42.TabIndex = 13;
            this.label42.Text = "Num HARQ Processes";
            // 
            // cboDSCHDefineNum
            // 
            this.cboDSCHDefineNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDSCHDefineNum.Location = new System.Drawing.Point(8, 72);
            this.cboDSCHDefineNum.Name = "cboDSCHDefineNum";
            this.cboDSCHDefineNum.Size = new System.Drawing.Size(100, 21);
            this.cboDSCHDefineNum.TabIndex = 2;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.label43);
            this.groupBox11.Controls.Add(this.txtPDSCHScrCode);
            this.groupBox11.Controls.Add(this.bnConfigPDSCH);
            this.groupBox11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox11.Location = new System.Drawing.Point(8, 408);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(232, 112);
            this.groupBox11.TabIndex = 2;
            this.groupBox11.TabStop = false;
            // 
            // label43
            // 
            this.label43.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label43.Location = new System.Drawing.Point(112, 18);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(96, 16);
            this.label43.TabIndex = 5;
            this.label43.Text = "Radiolink PSC";
            // 
            // txtPDSCHScrCode
            // 
            this.txtPDSCHScrCode.Location = new System.Drawing.Point(8, 16);
            this.txtPDSCHScrCode.Name = "txtPDSCHScrCode";
            this.txtPDSCHScrCode.TabIndex = 0;
            this.txtPDSCHScrCode.Text = "";
            // 
            // bnConfigPDSCH
            // 
            this.bnConfigPDSCH.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnConfigPDSCH.Location = new System.Drawing.Point(8, 40);
            this.bnConfigPDSCH.Name = "bnConfigPDSCH";
            this.bnConfigPDSCH.Size = new System.Drawing.Size(110, 20);
            this.bnConfigPDSCH.TabIndex = 1;
            this.bnConfigPDSCH.Text = "Cfg HS-PDSCH";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.label48);
            this.groupBox12.Controls.Add(this.clBoxRecfgCH);
            this.groupBox12.Controls.Add(this.bnReConfigure);
            this.groupBox12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox12.Location = new System.Drawing.Point(248, 384);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(232, 88);
            this.groupBox12.TabIndex = 5;
            this.groupBox12.TabStop = false;
            // 
            // label48
            // 
            this.label48.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label48.Location = new System.Drawing.Point(136, 16);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(64, 16);
            this.label48.TabIndex = 6;
            this.label48.Text = "Channel";
            // 
            // clBoxRecfgCH
            // 
            this.clBoxRecfgCH.Location = new System.Drawing.Point(8, 16);
            this.clBoxRecfgCH.Name = "clBoxRecfgCH";
            this.clBoxRecfgCH.Size = new System.Drawing.Size(120, 34);
            this.clBoxRecfgCH.TabIndex = 0;
            // 
            // bnReConfigure
            // 
            this.bnReConfigure.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnReConfigure.Location = new System.Drawing.Point(8, 64);
            this.bnReConfigure.Name = "bnReConfigure";
            this.bnReConfigure.Size = new System.Drawing.Size(110, 20);
            this.bnReConfigure.TabIndex = 1;
            this.bnReConfigure.Text = "Recfg CH";
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.txtSCCHCode4);
            this.groupBox14.Controls.Add(this.Channel);
            this.groupBox14.Controls.Add(this.txtSCCHCode1);
            this.groupBox14.Controls.Add(this.label44);
            this.groupBox14.Controls.Add(this.txtSCCHCode3);
            this.groupBox14.Controls.Add(this.bnConfigSCCH);
            this.groupBox14.Controls.Add(this.label45);
            this.groupBox14.Controls.Add(this.label46);
            this.groupBox14.Controls.Add(this.txtSCCHCode2);
            this.groupBox14.Controls.Add(this.label47);
            this.groupBox14.Controls.Add(this.cboSCCHCodeNum);
            this.groupBox14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox14.Location = new System.Drawing.Point(8, 16);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(232, 168);
            this.groupBox14.TabIndex = 0;
            this.groupBox14.TabStop = false;
            // 
            // txtSCCHCode4
            // 
            this.txtSCCHCode4.Location = new System.Drawing.Point(8, 112);
            this.txtSCCHCode4.Name = "txtSCCHCode4";
            this.txtSCCHCode4.TabIndex = 4;
            this.txtSCCHCode4.Text = "";
            // 
            // Channel
            // 
            this.Channel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Channel.Location = new System.Drawing.Point(112, 43);
            this.Channel.Name = "Channel";
            this.Channel.Size = new System.Drawing.Size(48, 14);
            this.Channel.TabIndex = 7;
            this.Channel.Text = "Code 1";
            // 
            // txtSCCHCode1
            // 
            this.txtSCCHCode1.Location = new System.Drawing.Point(8, 40);
            this.txtSCCHCode1.Name = "txtSCCHCode1";
            this.txtSCCHCode1.TabIndex = 1;
            this.txtSCCHCode1.Text = "";
            // 
            // label44
            // 
            this.label44.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label44.Location = new System.Drawing.Point(112, 90);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(48, 16);
            this.label44.TabIndex = 9;
            this.label44.Text = "Code 3";
            // 
            // txtSCCHCode3
            // 
            this.txtSCCHCode3.Location = new System.Drawing.Point(8, 88);
            this.txtSCCHCode3.Name = "txtSCCHCode3";
            this.txtSCCHCode3.TabIndex = 3;
            this.txtSCCHCode3.Text = "";
            // 
            // bnConfigSCCH
            // 
            this.bnConfigSCCH.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnConfigSCCH.Location = new System.Drawing.Point(8, 136);
            this.bnConfigSCCH.Name = "bnConfigSCCH";
            this.bnConfigSCCH.Size = new System.Drawing.Size(110, 20);
            this.bnConfigSCCH.TabIndex = 5;
            this.bnConfigSCCH.Text = "Cfg HS-SCCH";
            // 
            // label45
            // 
            this.label45.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label45.Location = new System.Drawing.Point(112, 114);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(48, 16);
            this.label45.TabIndex = 10;
            this.label45.Text = "Code 4";
            // 
            // label46
            // 
            this.label46.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label46.Location = new System.Drawing.Point(112, 66);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(48, 16);
            this.label46.TabIndex = 8;
            this.label46.Text = "Code 2";
            // 
            // txtSCCHCode2
            // 
            this.txtSCCHCode2.Location = new System.Drawing.Point(8, 64);
            this.txtSCCHCode2.Name = "txtSCCHCode2";
            this.txtSCCHCode2.TabIndex = 2;
            this.txtSCCHCode2.Text = "";
            // 
            // label47
            // 
            this.label47.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label47.Location = new System.Drawing.Point(112, 18);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(112, 16);
            this.label47.TabIndex = 6;
            this.label47.Text = "Number of Codes";
            // 
            // cboSCCHCodeNum
            // 
            this.cboSCCHCodeNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSCCHCodeNum.Location = new System.Drawing.Point(8, 16);
            this.cboSCCHCodeNum.Name = "cboSCCHCodeNum";
            this.cboSCCHCodeNum.Size = new System.Drawing.Size(100, 21);
            this.cboSCCHCodeNum.TabIndex = 0;
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.pageSeBerCommon1);
            this.groupBox18.Location = new System.Drawing.Point(8, 620);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(240, 248);
            this.groupBox18.TabIndex = 2;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "Single Ended BER";
            // 
            // pageSeBerCommon1
            // 
            this.pageSeBerCommon1.AutoScroll = true;
            this.pageSeBerCommon1.Location = new System.Drawing.Point(8, 16);
            this.pageSeBerCommon1.Name = "pageSeBerCommon1";
            this.pageSeBerCommon1.Size = new System.Drawing.Size(224, 224);
            this.pageSeBerCommon1.TabIndex = 0;
            // 
            // TDSCDMABEREvent
            // 
            this.TDSCDMABEREvent.AutoScroll = true;
            this.TDSCDMABEREvent.Location = new System.Drawing.Point(8, 16);
            this.TDSCDMABEREvent.Name = "TDSCDMABEREvent";
            this.TDSCDMABEREvent.Size = new System.Drawing.Size(160, 208);
            this.TDSCDMABEREvent.TabIndex = 3;
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.TDSCDMABEREvent);
            this.groupBox19.Location = new System.Drawing.Point(424, 620);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(176, 232);
            this.groupBox19.TabIndex = 4;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "TDSCDMA BER Status";
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.HSDPABEREvent);
            this.groupBox20.Location = new System.Drawing.Point(608, 620);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(176, 232);
            this.groupBox20.TabIndex = 5;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "HSDPA BER Status";
            // 
            // HSDPABEREvent
            // 
            this.HSDPABEREvent.AutoScroll = true;
            this.HSDPABEREvent.Location = new System.Drawing.Point(8, 16);
            this.HSDPABEREvent.Name = "HSDPABEREvent";
            this.HSDPABEREvent.Size = new System.Drawing.Size(160, 208);
            this.HSDPABEREvent.TabIndex = 3;
            // 
            // pageSEBERStat1
            // 
            this.pageSEBERStat1.AutoScroll = true;
            this.pageSEBERStat1.Location = new System.Drawing.Point(256, 620);
            this.pageSEBERStat1.Name = "pageSEBERStat1";
            this.pageSEBERStat1.Size = new System.Drawing.Size(160, 188);
            this.pageSEBERStat1.TabIndex = 6;
            // 
            // pageTDSCDMA_TPC1
            // 
            this.pageTDSCDMA_TPC1.AutoScroll = true;
            this.pageTDSCDMA_TPC1.Location = new System.Drawing.Point(792, 620);
            this.pageTDSCDMA_TPC1.Name = "pageTDSCDMA_TPC1";
            this.pageTDSCDMA_TPC1.Size = new System.Drawing.Size(128, 224);
            this.pageTDSCDMA_TPC1.TabIndex = 12;
            // 
            // pageTDSCDMARSCP1
            // 
            this.pageTDSCDMARSCP1.AutoScroll = true;
            this.pageTDSCDMARSCP1.Location = new System.Drawing.Point(928, 560);
            this.pageTDSCDMARSCP1.Name = "pageTDSCDMARSCP1";
            this.pageTDSCDMARSCP1.Size = new System.Drawing.Size(192, 224);
            this.pageTDSCDMARSCP1.TabIndex = 13;
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.label52);
            this.groupBox21.Controls.Add(this.label51);
            this.groupBox21.Controls.Add(this.cboRxLevelChain);
            this.groupBox21.Controls.Add(this.txtRxLevelAGC);
            this.groupBox21.Controls.Add(this.txtRxLeveldBm);
            this.groupBox21.Controls.Add(this.bnRxLevel);
            this.groupBox21.Location = new System.Drawing.Point(488, 552);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(392, 48);
            this.groupBox21.TabIndex = 14;
            this.groupBox21.TabStop = false;
            this.groupBox21.Text = "Rx Level";
            // 
            // label52
            // 
            this.label52.Location = new System.Drawing.Point(240, 16);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(48, 23);
            this.label52.TabIndex = 12;
            this.label52.Text = "dBm*10";
            // 
            // label51
            // 
            this.label51.Location = new System.Drawing.Point(136, 16);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(32, 23);
            this.label51.TabIndex = 11;
            this.label51.Text = "AGC";
            // 
            // cboRxLevelChain
            // 
            this.cboRxLevelChain.Location = new System.Drawing.Point(8, 16);
            this.cboRxLevelChain.Name = "cboRxLevelChain";
            this.cboRxLevelChain.Size = new System.Drawing.Size(64, 21);
            this.cboRxLevelChain.TabIndex = 10;
            // 
            // txtRxLevelAGC
            // 
            this.txtRxLevelAGC.Location = new System.Drawing.Point(80, 16);
            this.txtRxLevelAGC.Name = "txtRxLevelAGC";
            this.txtRxLevelAGC.ReadOnly = true;
            this.txtRxLevelAGC.Size = new System.Drawing.Size(48, 20);
            this.txtRxLevelAGC.TabIndex = 7;
            this.txtRxLevelAGC.Text = "";
            // 
            // txtRxLeveldBm
            // 
            this.txtRxLeveldBm.Location = new System.Drawing.Point(184, 16);
            this.txtRxLeveldBm.Name = "txtRxLeveldBm";
            this.txtRxLeveldBm.ReadOnly = true;
            this.txtRxLeveldBm.Size = new System.Drawing.Size(48, 20);
            this.txtRxLeveldBm.TabIndex = 8;
            this.txtRxLeveldBm.Text = "";
            // 
            // bnRxLevel
            // 
            this.bnRxLevel.Location = new System.Drawing.Point(296, 16);
            this.bnRxLevel.Name = "bnRxLevel";
            this.bnRxLevel.Size = new System.Drawing.Size(48, 23);
            this.bnRxLevel.TabIndex = 9;
            this.bnRxLevel.Text = "Get";
            // 
            // pageTDSCDMABERSession
            // 
            this.Controls.Add(this.groupBox21);
            this.Controls.Add(this.pageTDSCDMARSCP1);
            this.Controls.Add(this.pageTDSCDMA_TPC1);
            this.Controls.Add(this.pageSEBERStat1);
            this.Controls.Add(this.groupBox20);
            this.Controls.Add(this.groupBox18);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox19);
            this.Name = "pageTDSCDMABERSession";
            this.Size = new System.Drawing.Size(1065, 797);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox17.ResumeLayout(false);
            this.groupBox16.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox15.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.groupBox14.ResumeLayout(false);
            this.groupBox18.ResumeLayout(false);
            this.groupBox19.ResumeLayout(false);
            this.groupBox20.ResumeLayout(false);
            this.groupBox21.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Builds the layout, binds the fixed choice lists, then wires one action per library call.
        /// The defaults handler is attached to both the Load event and the Restore Defaults button,
        /// so opening the page and pressing that button run the same code.
        /// </summary>
        public pageTDSCDMABERSession()
		{
			// Must run before anything else here, because every following line refers to controls
			// that only exist once this call has created them.
			InitializeComponent();

            // Title string kept by the genericTestApi base class for this page.
            testApiTitle = "TDSCDMA NS APIs";

            // Uplink TFCS choices: the first entry has an empty label, and the other two labels
            // list the four TFCS indices in different orders, each paired with its enum value.
            ArrayList arUL = new ArrayList();
            arUL.Add( new CFtmDataPair("", FTM_TDSCDMA_BER_RMC_UL_TFCS_CONFIG_Enum.UL) );
            arUL.Add( new CFtmDataPair("0,1,2,3", FTM_TDSCDMA_BER_RMC_UL_TFCS_CONFIG_Enum.UL_0_1_2_3) );
            arUL.Add( new CFtmDataPair("0,2,1,3", FTM_TDSCDMA_BER_RMC_UL_TFCS_CONFIG_Enum.UL_0_2_1_3) );
            ComboDataBind(cboUplinkTFCS, arUL);
            arUL = null;

            // Downlink TFCS choices, built the same way as the uplink list but with the downlink
            // enum.
            ArrayList arDL = new ArrayList();
            arDL.Add( new CFtmDataPair("", FTM_TDSCDMA_BER_RMC_DL_TFCS_CONFIG_Enum.DL) );
            arDL.Add( new CFtmDataPair("0,1,2,3", FTM_TDSCDMA_BER_RMC_DL_TFCS_CONFIG_Enum.DL_0_1_2_3) );
            arDL.Add( new CFtmDataPair("0,2,1,3", FTM_TDSCDMA_BER_RMC_DL_TFCS_CONFIG_Enum.DL_0_2_1_3) );
            ComboDataBind(cboDownLinkTFCS, arDL);
            arUL = null;

            // One list of five RMC types is bound to both the setup combo and the handover combo,
            // so both offer the same choices in the same order.
            ArrayList arRMC = new ArrayList();
            arRMC.Add( new CFtmDataPair("RMC12p2 SC", FTM_TDSCDMA_BER_RMC_Type_Enum.FTM_TDSCDMA_BER_RMC_TYPE_12_2_SC) );
            arRMC.Add( new CFtmDataPair("RMC12p2 MC", FTM_TDSCDMA_BER_RMC_Type_Enum.FTM_TDSCDMA_BER_RMC_TYPE_12_2_MC) );
            arRMC.Add( new CFtmDataPair("RMC64", FTM_TDSCDMA_BER_RMC_Type_Enum.FTM_TDSCDMA_BER_RMC_TYPE_64) );
            arRMC.Add( new CFtmDataPair("RMC144", FTM_TDSCDMA_BER_RMC_Type_Enum.FTM_TDSCDMA_BER_RMC_TYPE_144) );
            arRMC.Add( new CFtmDataPair("RMC384", FTM_TDSCDMA_BER_RMC_Type_Enum.FTM_TDSCDMA_BER_RMC_TYPE_384) );
            ComboDataBind(cboRMCType, arRMC);
            ComboDataBind(cboV2RMCType, arRMC);
            arRMC = null;

            // TPC step sizes from 0 dB to 3 dB, bound to the setup combo and the handover combo
            // alike.
            ArrayList arTPCSize = new ArrayList();
            arTPCSize.Add( new CFtmDataPair("0dB", FTM_TDSCDMA_BER_PCA_Size_Enum.FTM_TDSCDMA_BER_PCA_Size_0dB) );
            arTPCSize.Add( new CFtmDataPair("1dB", FTM_TDSCDMA_BER_PCA_Size_Enum.FTM_TDSCDMA_BER_PCA_Size_1dB) );
            arTPCSize.Add( new CFtmDataPair("2dB", FTM_TDSCDMA_BER_PCA_Size_Enum.FTM_TDSCDMA_BER_PCA_Size_2dB) );
            arTPCSize.Add( new CFtmDataPair("3dB", FTM_TDSCDMA_BER_PCA_Size_Enum.FTM_TDSCDMA_BER_PCA_Size_3dB) );
            ComboDataBind(cboULTPCSize, arTPCSize);
            ComboDataBind(cboV2TPCSize, arTPCSize);
            arTPCSize = null;

            // Actions to button
            ulTFCSConfig();
            // The two TFCS actions attach to their combo boxes rather than to buttons, so they are
            // driven through Actions2ComboBox and have no Go button.
            dlTFCSConfig();

            // Each call below registers its controls in ctrlTable and binds one action. A control
            // registered twice would repeat a Name key, so each control is registered by one
            // method only.
            startSession();
            acquirePilot();
            setupRMCDCH();
            handoverRMCDCH();
            dropAll();
            stopSession();
            startHSDPASession();
            reconfigChannel();
            configPDSCH();
            configSCCH();
            configDSCH();
            configDPCCH();
            stopHSDPASession();

            // The single-ended BER sub-page gets an empty prefix, while the two event panes below
            // get "TDSCDMA" and "HSDPA".
            pageSeBerCommon1.AddActions("");
            // Attaching the same handler to Load and to the button means the initial fill and a
            // later reset take the same path through the code.
            this.Load += new EventHandler(this.loadDefaultValues_Load);
            this.bnLoadDefault.Click += new EventHandler(this.loadDefaultValues_Load);
            TDSCDMABEREvent.AddActions("TDSCDMA");
            HSDPABEREvent.AddActions("HSDPA");

            // Each embedded sub-page wires its own controls; nothing from this page is passed to
            // them.
            pageTDSCDMAULPwr1.AddAction();
            pageSEBERStat1.AddAction();
            pageTDSCDMA_TPC1.AddAction();
            pageTDSCDMARSCP1.AddAction();

            // The Rx level action is wired last and is the only one here that has outputs as well
            // as an input.
            rxLevel();
            
        }

        /// <summary>
        /// Binds a one-byte chain selector as the input and two 16-bit signed outputs to the
        /// read-only AGC and dBm*10 boxes. Results land in the boxes in the order the outputs are
        /// added.
        /// </summary>
        private void rxLevel()
        {
            
            ArrayList arRMC = new ArrayList();
            // The chain index is the item value itself: Rx0 sends 0 and Rx1 sends 1.
            arRMC.Add( new CFtmDataPair("Rx0", 0) );
            arRMC.Add( new CFtmDataPair("Rx1", 1) );
            ComboDataBind(cboRxLevelChain, arRMC);
            
            ftmCtrlData di1;
            ftmCtrlData do1;
            ftmCtrlData do2;

            di1  = new ftmCtrlData(cboRxLevelChain, FTMDATASIZE.FTM_UCHAR);
            // FTM_SHORT is signed, so negative levels can come back. Per the dBm*10 label, a
            // returned -853 reads as -85.3 dBm.
            do1 = new ftmCtrlData(txtRxLevelAGC, FTMDATASIZE.FTM_SHORT);
            do2 = new ftmCtrlData(txtRxLeveldBm, FTMDATASIZE.FTM_SHORT);

            // The action keeps a reference to this page; the other setup methods pass the page the
            // same way.
            ftmAction ac = new ftmAction(this);

            ac.addInput(di1);

            ac.addOutput(do1);
            ac.addOutput(do2);

            // apiTestName holds the library call's name as a string, and testBriefDesp holds its
            // short description; every setup method fills both.
            ac.apiTestName = "QLIB_FTM_TDSCDMA_BER_RX_LEVEL_REQ";
            ac.testBriefDesp = "TDSCDMA Get Rx Level";

            ArrayList arAcs = new ArrayList();
            arAcs.Add( ac );
            Actions2Button(arAcs, bnRxLevel);
            
        }

        /// <summary>
        /// Wires the HS-DPCCH configuration call to seven one-byte inputs taken from the text boxes
        /// in this group.
        /// </summary>
        private void configDPCCH()
        {
            // HSPDPA BER DPCCH
            ctrlTable.Add(txtDPCCQIFBCycle.Name, txtDPCCQIFBCycle);
            ctrlTable.Add(txtDPCDeltaACK.Name, txtDPCDeltaACK);
            ctrlTable.Add(txtDPCDeltaCQI.Name, txtDPCDeltaCQI);
            ctrlTable.Add(txtDPCNACKRptF.Name, txtDPCNACKRptF);
            ctrlTable.Add(txtDPCPwrOffset.Name, txtDPCPwrOffset);
            ctrlTable.Add(txtDPCQIRptF.Name, txtDPCQIRptF);
            ctrlTable.Add(txtDPDeltaNACK.Name, txtDPDeltaNACK);
            // Starting values for each box, held as strings in Tag: CQI feedback cycle 4, delta
            // ACK 0, delta CQI 0, ACK/NACK repeat 1, power offset 3, CQI repeat 1, delta NACK 0.
            txtDPCCQIFBCycle.Tag = "4";
            txtDPCDeltaACK.Tag = "0";
            txtDPCDeltaCQI.Tag = "0";
            txtDPCNACKRptF.Tag = "1";
            txtDPCPwrOffset.Tag = "3";
            txtDPCQIRptF.Tag = "1";
            txtDPDeltaNACK.Tag = "0";
            
            ftmAction dpacDpcch = new ftmAction(this);
            dpacDpcch.apiTestName = "QLIB_FTM_HSDPA_BLER_Configure_HS_DPCCH";
            dpacDpcch.testBriefDesp = "Configure HS-DPCCH";

            ArrayList arDpcch = new ArrayList();
            // inputs
            ftmCtrlData di1 = new ftmCtrlData(txtDPCPwrOffset, FTMDATASIZE.FTM_UCHAR);
            // Every DPCCH field is sent as an unsigned byte, so only values from 0 to 255 can be
            // carried.
            ftmCtrlData di2 = new ftmCtrlData(txtDPCCQIFBCycle, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData di3 = new ftmCtrlData(txtDPCQIRptF, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData di4 = new ftmCtrlData(txtDPCDeltaCQI, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData di5 = new ftmCtrlData(txtDPCDeltaACK, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData di6 = new ftmCtrlData(txtDPDeltaNACK, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData di7 = new ftmCtrlData(txtDPCNACKRptF, FTMDATASIZE.FTM_UCHAR);

            dpacDpcch.addInput( di1 );
            dpacDpcch.addInput( di2 );
            dpacDpcch.addInput( di3 );
            dpacDpcch.addInput( di4 );
            dpacDpcch.addInput( di5 );
            dpacDpcch.addInput( di6 );
            dpacDpcch.addInput( di7 );

            arDpcch.Add( dpacDpcch );

            // actions

            Actions2Button(arDpcch, bnConfigDPCCH);

        }

        /// <summary>
        /// Wires the HS-DSCH configuration call. Its eleven inputs are the H-RNTI, the HARQ process
        /// count, the partition-valid flag, then partitions 0 through 7.
        /// </summary>
        private void configDSCH()
        {
            // HSDPA BER DSCH
            ctrlTable.Add(txtDSCHRNTI.Name, txtDSCHRNTI);
            ctrlTable.Add(cboDSCHDefineNum.Name, cboDSCHDefineNum);
            ctrlTable.Add(chkMemParValid.Name, chkMemParValid);
            ctrlTable.Add(cboMemPrtInfo0.Name, cboMemPrtInfo0);
            ctrlTable.Add(cboMemPrtInfo1.Name, cboMemPrtInfo1);
            ctrlTable.Add(cboMemPrtInfo2.Name, cboMemPrtInfo2);
            ctrlTable.Add(cboMemPrtInfo3.Name, cboMemPrtInfo3);
            ctrlTable.Add(cboMemPrtInfo4.Name, cboMemPrtInfo4);
            ctrlTable.Add(cboMemPrtInfo5.Name, cboMemPrtInfo5);
            ctrlTable.Add(cboMemPrtInfo6.Name, cboMemPrtInfo6);
            ctrlTable.Add(cboMemPrtInfo7.Name, cboMemPrtInfo7);

            // HARQ process counts from 1 to 8; each item's value equals its label.
            ArrayList arProcesses = new ArrayList();
            arProcesses.Add( new CFtmDataPair("1", 1) );
            arProcesses.Add( new CFtmDataPair("2", 2) );
            arProcesses.Add( new CFtmDataPair("3", 3) );
            arProcesses.Add( new CFtmDataPair("4", 4) );
            arProcesses.Add( new CFtmDataPair("5", 5) );
            arProcesses.Add( new CFtmDataPair("6", 6) );
            arProcesses.Add( new CFtmDataPair("7", 7) );
            arProcesses.Add( new CFtmDataPair("8", 8) );
            ComboDataBind(cboDSCHDefineNum, arProcesses);
            arProcesses = null;

            // memory
            ArrayList arSoftBits = new ArrayList();
            arSoftBits.Add( new CFtmDataPair("HMS800", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS800) );
            arSoftBits.Add( new CFtmDataPair("HMS1600", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS1600) );
            arSoftBits.Add( new CFtmDataPair("HMS2400", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS2400) );
            arSoftBits.Add( new CFtmDataPair("HMS3200", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS3200) );
            arSoftBits.Add( new CFtmDataPair("HMS4000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS4000) );
            arSoftBits.Add( new CFtmDataPair("HMS4800", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS4800) );
            arSoftBits.Add( new CFtmDataPair("HMS5600", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS5600) );
            arSoftBits.Add( new CFtmDataPair("HMS6400", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS6400) );
            arSoftBits.Add( new CFtmDataPair("HMS7200", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS7200) );
            arSoftBits.Add( new CFtmDataPair("HMS8000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS8000) );
            arSoftBits.Add( new CFtmDataPair("HMS8800", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS8800) );
            arSoftBits.Add( new CFtmDataPair("HMS9600", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS9600) );
            arSoftBits.Add( new CFtmDataPair("HMS10400", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS10400) );
            arSoftBits.Add( new CFtmDataPair("HMS11200", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS11200) );
            arSoftBits.Add( new CFtmDataPair("HMS12000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS12000) );
            arSoftBits.Add( new CFtmDataPair("HMS12800", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS12800) );
            arSoftBits.Add( new CFtmDataPair("HMS13600", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS13600) );
            arSoftBits.Add( new CFtmDataPair("HMS14400", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS14400) );
            arSoftBits.Add( new CFtmDataPair("HMS15200", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS15200) );
            arSoftBits.Add( new CFtmDataPair("HMS16000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS16000) );
            arSoftBits.Add( new CFtmDataPair("HMS17600", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS17600) );
            arSoftBits.Add( new CFtmDataPair("HMS19200", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS19200) );
            arSoftBits.Add( new CFtmDataPair("HMS20800", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS20800) );
            arSoftBits.Add( new CFtmDataPair("HMS22400", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS22400) );
            arSoftBits.Add( new CFtmDataPair("HMS24000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS24000) );
            arSoftBits.Add( new CFtmDataPair("HMS25600", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS25600) );
            arSoftBits.Add( new CFtmDataPair("HMS27200", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS27200) );
            arSoftBits.Add( new CFtmDataPair("HMS28800", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS28800) );
            arSoftBits.Add( new CFtmDataPair("HMS30400", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS30400) );
            arSoftBits.Add( new CFtmDataPair("HMS32000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS32000) );
            arSoftBits.Add( new CFtmDataPair("HMS36000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS36000) );
            arSoftBits.Add( new CFtmDataPair("HMS40000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS40000) );
            arSoftBits.Add( new CFtmDataPair("HMS44000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS44000) );
            arSoftBits.Add( new CFtmDataPair("HMS48000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS48000) );
            arSoftBits.Add( new CFtmDataPair("HMS52000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS52000) );
            arSoftBits.Add( new CFtmDataPair("HMS56000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS56000) );
            arSoftBits.Add( new CFtmDataPair("HMS60000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS60000) );
            arSoftBits.Add( new CFtmDataPair("HMS64000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS64000) );
            arSoftBits.Add( new CFtmDataPair("HMS68000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS68000) );
            arSoftBits.Add( new CFtmDataPair("HMS72000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS72000) );
            arSoftBits.Add( new CFtmDataPair("HMS76000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS76000) );
            arSoftBits.Add( new CFtmDataPair("HMS80000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS80000) );
            arSoftBits.Add( new CFtmDataPair("HMS88000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS88000) );
            arSoftBits.Add( new CFtmDataPair("HMS96000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS96000) );
            arSoftBits.Add( new CFtmDataPair("HMS104000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS104000) );
            arSoftBits.Add( new CFtmDataPair("HMS112000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS112000) );
            arSoftBits.Add( new CFtmDataPair("HMS120000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS120000) );
            arSoftBits.Add( new CFtmDataPair("HMS128000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS128000) );
            arSoftBits.Add( new CFtmDataPair("HMS136000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS136000) );
            arSoftBits.Add( new CFtmDataPair("HMS144000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS144000) );
            arSoftBits.Add( new CFtmDataPair("HMS152000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS152000) );
            arSoftBits.Add( new CFtmDataPair("HMS160000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS160000) );
            arSoftBits.Add( new CFtmDataPair("HMS176000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS176000) );
            arSoftBits.Add( new CFtmDataPair("HMS192000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS192000) );
            arSoftBits.Add( new CFtmDataPair("HMS208000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS208000) );
            arSoftBits.Add( new CFtmDataPair("HMS224000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS224000) );
            arSoftBits.Add( new CFtmDataPair("HMS240000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS240000) );
            arSoftBits.Add( new CFtmDataPair("HMS256000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS256000) );
            arSoftBits.Add( new CFtmDataPair("HMS272000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS272000) );
            arSoftBits.Add( new CFtmDataPair("HMS288000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS288000) );
            arSoftBits.Add( new CFtmDataPair("HMS304000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS304000) );
            
            // The one soft-bit list is bound to all eight partition combos, so they all offer
            // identical choices.
            ComboDataBind(cboMemPrtInfo0, arSoftBits);
            ComboDataBind(cboMemPrtInfo1, arSoftBits);
            ComboDataBind(cboMemPrtInfo2, arSoftBits);
            ComboDataBind(cboMemPrtInfo3, arSoftBits);
            ComboDataBind(cboMemPrtInfo4, arSoftBits);
            ComboDataBind(cboMemPrtInfo5, arSoftBits);
            ComboDataBind(cboMemPrtInfo6, arSoftBits);
            ComboDataBind(cboMemPrtInfo7, arSoftBits);
            arSoftBits = null;
            
            
            // The H-RNTI starting value is a string in Tag and is sent as FTM_USHORT, so it must
            // stay within 0 to 65535.
            txtDSCHRNTI.Tag = "43690";
            // Combo and check box Tags are typed values here (a bool and ints), while text box
            // Tags are strings.
            chkMemParValid.Tag = true;
            cboDSCHDefineNum.Tag = 2;
            // All eight partitions get the same Tag of 11; if the Tag is read as a list position,
            // that selects HMS9600, the twelfth entry.
            cboMemPrtInfo0.Tag = 11;
            cboMemPrtInfo1.Tag = 11;
            cboMemPrtInfo2.Tag = 11;
            cboMemPrtInfo3.Tag = 11;
            cboMemPrtInfo4.Tag = 11;
            cboMemPrtInfo5.Tag = 11;
            cboMemPrtInfo6.Tag = 11;
            cboMemPrtInfo7.Tag = 11;
        


            ftmAction dpacDSCH = new ftmAction(this);
            dpacDSCH.apiTestName = "QLIB_FTM_HSDPA_BLER_Configure_HS_DSCH";
            dpacDSCH.testBriefDesp = "Configure HS-DSCH";

            ArrayList arDsch = new ArrayList();
            // inputs
            ftmCtrlData di1 = new ftmCtrlData(txtDSCHRNTI, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData di2 = new ftmCtrlData(cboDSCHDefineNum, FTMDATASIZE.FTM_UCHAR);
            // The check box is sent as a one-byte input, carrying the partition-valid state.
            ftmCtrlData di3 = new ftmCtrlData(chkMemParValid, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData di4 = new ftmCtrlData(cboMemPrtInfo0, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData di5 = new ftmCtrlData(cboMemPrtInfo1, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData di6 = new ftmCtrlData(cboMemPrtInfo2, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData di7 = new ftmCtrlData(cboMemPrtInfo3, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData di8 = new ftmCtrlData(cboMemPrtInfo4, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData di9 = new ftmCtrlData(cboMemPrtInfo5, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData di10 = new ftmCtrlData(cboMemPrtInfo6, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData di11 = new ftmCtrlData(cboMemPrtInfo7, FTMDATASIZE.FTM_UCHAR);

            dpacDSCH.addInput( di1 );
            dpacDSCH.addInput( di2 );
            dpacDSCH.addInput( di3 );
            dpacDSCH.addInput( di4 );
            dpacDSCH.addInput( di5 );
            dpacDSCH.addInput( di6 );
            dpacDSCH.addInput( di7 );
            dpacDSCH.addInput( di8 );
            dpacDSCH.addInput( di9 );
            dpacDSCH.addInput( di10 );
            dpacDSCH.addInput( di11 );

            arDsch.Add( dpacDSCH );

            // actions
            Actions2Button(arDsch, bnConfigDSCH);

        }

        /// <summary>
        /// Wires the HS-SCCH configuration call: the number of codes followed by four code boxes.
        /// </summary>
        private void configSCCH()
        {
            // HSDPA BER SCCH
            ctrlTable.Add(txtSCCHCode1.Name, txtSCCHCode1);
            ctrlTable.Add(txtSCCHCode2.Name, txtSCCHCode2);
            ctrlTable.Add(txtSCCHCode3.Name, txtSCCHCode3);
            ctrlTable.Add(txtSCCHCode4.Name, txtSCCHCode4);
            ctrlTable.Add(cboSCCHCodeNum.Name, cboSCCHCodeNum);
            // Code counts from 1 to 4; the item value equals the label.
            ArrayList arTone = new ArrayList();
            arTone.Add( new CFtmDataPair("1", 1) );
            arTone.Add( new CFtmDataPair("2", 2) );
            arTone.Add( new CFtmDataPair("3", 3) );
            arTone.Add( new CFtmDataPair("4", 4) );
            ComboDataBind(cboSCCHCodeNum, arTone);
            arTone = null;
            // The count combo gets integer Tag 0 while the code boxes get strings. Code 1 starts
            // at "2" and codes 2 to 4 start at "0".
            cboSCCHCodeNum.Tag = 0;
            txtSCCHCode1.Tag = "2";
            txtSCCHCode2.Tag = "0";
            txtSCCHCode3.Tag = "0";
            txtSCCHCode4.Tag = "0";

            ftmAction dpacSCCH = new ftmAction(this);
            dpacSCCH.apiTestName = "QLIB_FTM_HSDPA_BLER_Configure_HS_SCCH";
            dpacSCCH.testBriefDesp = "Configure HS-SCCH";

            ArrayList arSCCH = new ArrayList();
            // inputs
            ftmCtrlData di1 = new ftmCtrlData(cboSCCHCodeNum, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData di2 = new ftmCtrlData(txtSCCHCode1, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData di3 = new ftmCtrlData(txtSCCHCode2, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData di4 = new ftmCtrlData(txtSCCHCode3, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData di5 = new ftmCtrlData(txtSCCHCode4, FTMDATASIZE.FTM_UCHAR);

            dpacSCCH.addInput( di1 );
            dpacSCCH.addInput( di2 );
            dpacSCCH.addInput( di3 );
            dpacSCCH.addInput( di4 );
            dpacSCCH.addInput( di5 );

            arSCCH.Add( dpacSCCH );

            // actions
            Actions2Button(arSCCH, bnConfigSCCH);

        }

        /// <summary>
        /// Binds the HSDPA stop call, which takes no inputs, to its button.
        /// </summary>
        private void stopHSDPASession()
        {
            // HSDPA stop session API
            ftmAction dpacHSDPAStopSess = new ftmAction(this);
            dpacHSDPAStopSess.apiTestName = "QLIB_FTM_HSDPA_BER_StopSession";
            dpacHSDPAStopSess.testBriefDesp = "Stop HSDPA Non-signaling session";

            ArrayList arAcs = new ArrayList();
            arAcs.Add( dpacHSDPAStopSess );
            Actions2Button(arAcs, bnStopHSDPASession);
        }

        /// <summary>
        /// Wires the HS-PDSCH configuration call to one two-byte input, the radiolink PSC box,
        /// which starts at "0".
        /// </summary>
        private void configPDSCH()
        {
            // HSDPA BER PDSCH
            ctrlTable.Add(txtPDSCHScrCode.Name, txtPDSCHScrCode);
            txtPDSCHScrCode.Tag = "0";

            ftmAction dpacPDSCH = new ftmAction(this);
            dpacPDSCH.apiTestName = "QLIB_FTM_HSDPA_BLER_Configure_PDSCH";
            dpacPDSCH.testBriefDesp = "Configure the HS-PDSCH";

            ArrayList arPDSCH = new ArrayList();
            // inputs
            ftmCtrlData di1 = new ftmCtrlData(txtPDSCHScrCode, FTMDATASIZE.FTM_USHORT);
            dpacPDSCH.addInput( di1 );
            arPDSCH.Add( dpacPDSCH );

            // actions
            Actions2Button(arPDSCH, bnConfigPDSCH);
        }

        /// <summary>
        /// Wires the reconfigure call to a checked list that picks which HSDPA channels to
        /// reconfigure.
        /// </summary>
        private void reconfigChannel()
        {
            // HSDPA BER channel reconfiguration
            ctrlTable.Add(clBoxRecfgCH.Name, clBoxRecfgCH);

            ArrayList arChannel = new ArrayList();
            // -> channel to be configured
            arChannel.Add( new CFtmCheckedListItem("HS-DSCH", 1ul, false) );
            arChannel.Add( new CFtmCheckedListItem("HS-PDSCH", 2ul, false) );
            arChannel.Add( new CFtmCheckedListItem("HS-SCCH", 4ul, false) );
            arChannel.Add( new CFtmCheckedListItem("HS-DPCCH", 8ul, false) );
            CheckedListDataBind(clBoxRecfgCH, arChannel);


            ftmAction acHSDPABER = new ftmAction(this);

            acHSDPABER.apiTestName = "QLIB_FTM_HSDPA_BLER_Reconfigure_HS";
            acHSDPABER.testBriefDesp = "Re-Configure HSDPA channel(s)";
            
            ArrayList arChs= new ArrayList();
            ftmCtrlData di1;
            // The whole checked list is one one-byte input, which has room for the four bit values
            // above.
            di1 = new ftmCtrlData(clBoxRecfgCH, FTMDATASIZE.FTM_UCHAR);
            acHSDPABER.addInput( di1 );
            arChs.Add( acHSDPABER );
            
            Actions2Button(arChs, bnReConfigure);
        }
        /// <summary>
        /// Binds the HSDPA start call, which takes no inputs, to its button.
        /// </summary>
        private void startHSDPASession()
        {
            // HSDPA start BER API
            ftmAction dpacHSDPAStartSess = new ftmAction(this);
            dpacHSDPAStartSess.apiTestName = "QLIB_FTM_HSDPA_BER_StartSession";
            dpacHSDPAStartSess.testBriefDesp = "Start a HSDPA BER Session.";
            
            ArrayList arAcs = new ArrayList();
            arAcs.Add( dpacHSDPAStartSess );
            Actions2Button(arAcs, bnStartHSDPASession);

        }

        /// <summary>
        /// Binds the TD-SCDMA drop-all call, which takes no inputs, to the Drop All button.
        /// </summary>
        private void dropAll()
        {
            ftmAction acTmp = new ftmAction(this);
            acTmp.apiTestName = "QLIB_FTM_TDSCDMA_BER_DropAll";
            acTmp.testBriefDesp = "Drop all TDSCDMA Channels";

            ArrayList arAcs = new ArrayList();
            arAcs.Add( acTmp );
            Actions2Button(arAcs, bnDropAll);
        }

        /// <summary>
        /// Binds the TD-SCDMA stop call, which takes no inputs, to its button.
        /// </summary>
        private void stopSession()
        {
            ftmAction acSessionStop = new ftmAction(this);
            acSessionStop.apiTestName = "QLIB_FTM_TDSCDMA_BER_StopSession";
            acSessionStop.testBriefDesp = "Stop TDSCDMA Non-signaling session";

            ArrayList arAcs = new ArrayList();
            arAcs.Add( acSessionStop );
            Actions2Button(arAcs, bnStopSession);
            
        }

        /// <summary>
        /// Wires the handover call. It uses the same five RMC inputs as setupRMCDCH, read from the
        /// second set of controls, plus a two-byte downlink channel as the sixth argument.
        /// </summary>
        private void handoverRMCDCH()
        {
            // register the objects,
            ctrlTable.Add(txtV2DLSlot.Name, txtV2DLSlot);
            ctrlTable.Add(txtV2ULSlot.Name, txtV2ULSlot);
            ctrlTable.Add(txtV2MaxTxPwr.Name, txtV2MaxTxPwr);
            ctrlTable.Add(cboV2RMCType.Name, cboV2RMCType);
            ctrlTable.Add(cboV2TPCSize.Name, cboV2TPCSize);
            ctrlTable.Add(txtV2DLChannel.Name, txtV2DLChannel);
            // These starting values match setupRMCDCH (RMC index 0, 23 max Tx power, DL slot 4, UL
            // slot 2, TPC index 1). The downlink channel starts at 10054, while the pilot acquire
            // box starts at 10055.
            cboV2RMCType.Tag = 0;
            txtV2MaxTxPwr.Tag = "23";
            txtV2DLSlot.Tag = "4";
            txtV2ULSlot.Tag = "2";
            cboV2TPCSize.Tag = 1;
            txtV2DLChannel.Tag = "10054";
            // InitializeComponent gives cboV2RMCType no DropDownWidth, so this line widens its
            // list to 150, the width the setup combo already has.
            cboV2RMCType.DropDownWidth = 150;

            //  TDSCDMA_BER RMC DCH Handover
            ftmAction acTmp = new ftmAction(this);
            acTmp.apiTestName = "QLIB_FTM_TDSCDMA_BER_Handover";
            acTmp.testBriefDesp = "Handover to a new RMC DCH Channel";

            ArrayList arAcs = new ArrayList();

            ftmCtrlData di1;
            ftmCtrlData di2;
            ftmCtrlData di3;
            ftmCtrlData di4;
            ftmCtrlData di5;
            ftmCtrlData di6;
     
            // The argument order is RMC type, DL slot, UL slot, max Tx power, TPC step, then DL
            // channel. Only the channel is two bytes wide.
            di1 = new ftmCtrlData(cboV2RMCType, FTMDATASIZE.FTM_UCHAR);
            di2 = new ftmCtrlData(txtV2DLSlot, FTMDATASIZE.FTM_UCHAR);
            di3 = new ftmCtrlData(txtV2ULSlot, FTMDATASIZE.FTM_UCHAR);
            // Max Tx power is an unsigned byte, so it carries 0 to 255 and no negative values.
            di4 = new ftmCtrlData(txtV2MaxTxPwr, FTMDATASIZE.FTM_UCHAR);
            di5 = new ftmCtrlData(cboV2TPCSize, FTMDATASIZE.FTM_UCHAR);
            di6 = new ftmCtrlData(txtV2DLChannel, FTMDATASIZE.FTM_USHORT);

            acTmp.addInput( di1 );
            acTmp.addInput( di2 );
            acTmp.addInput( di3 );
            acTmp.addInput( di4 );
            acTmp.addInput( di5 );
            acTmp.addInput( di6 );

            arAcs.Add( acTmp );
            Actions2Button(arAcs, bnHandover);
        }

        /// <summary>
        /// Wires the RMC DCH setup call to five one-byte inputs in the order RMC type, DL slot, UL
        /// slot, max Tx power, then TPC step size.
        /// </summary>
        private void setupRMCDCH()
        {
            // register the objects,
            ctrlTable.Add(txtDLSlot.Name, txtDLSlot);
            ctrlTable.Add(txtULSlot.Name, txtULSlot);
            ctrlTable.Add(txtMaxTxPwr.Name, txtMaxTxPwr);
            ctrlTable.Add(cboRMCType.Name, cboRMCType);
            ctrlTable.Add(cboULTPCSize.Name, cboULTPCSize);
            // Combo boxes get integer Tags and text boxes get string Tags. Max Tx power starts at
            // "23", DL slot at "4" and UL slot at "2".
            cboRMCType.Tag = 0;
            txtMaxTxPwr.Tag = "23";
            txtDLSlot.Tag = "4";
            txtULSlot.Tag = "2";
            cboULTPCSize.Tag = 1;
            // InitializeComponent already sets this width, so this line leaves it at 150.
            cboRMCType.DropDownWidth = 150;

            //  TDSCDMA_BER RMC DCH Setup
            ftmAction acTmp = new ftmAction(this);
            acTmp.apiTestName = "QLIB_FTM_TDSCDMA_BER_SetupRMC_DCH";
            acTmp.testBriefDesp = "Setup a RMC DCH Channel";

            ArrayList arAcs = new ArrayList();

            ftmCtrlData di1;
            ftmCtrlData di2;
            ftmCtrlData di3;
            ftmCtrlData di4;
            ftmCtrlData di5;
     
            di1 = new ftmCtrlData(cboRMCType, FTMDATASIZE.FTM_UCHAR);
            di2 = new ftmCtrlData(txtDLSlot, FTMDATASIZE.FTM_UCHAR);
            di3 = new ftmCtrlData(txtULSlot, FTMDATASIZE.FTM_UCHAR);
            di4 = new ftmCtrlData(txtMaxTxPwr, FTMDATASIZE.FTM_UCHAR);
            di5 = new ftmCtrlData(cboULTPCSize, FTMDATASIZE.FTM_UCHAR);

            acTmp.addInput( di1 );
            acTmp.addInput( di2 );
            acTmp.addInput( di3 );
            acTmp.addInput( di4 );
            acTmp.addInput( di5 );

            arAcs.Add( acTmp );
            Actions2Button(arAcs, bnSetupRMCDCH);
        }

        /// <summary>
        /// Wires pilot acquisition to a single two-byte RF channel input.
        /// </summary>
        private void acquirePilot()
        {
            // Acquire pilot
            
            ctrlTable.Add(txtAcquireChannel.Name, txtAcquireChannel);
            // The same digitOnly_KeyPress handler also guards the timeout box; it is attached only
            // to these two text boxes on this page.
            txtAcquireChannel.KeyPress += new KeyPressEventHandler(this.digitOnly_KeyPress);
            // The starting channel "10055" is held as a string and sent as FTM_USHORT, so any
            // entry must stay within 0 to 65535.
            txtAcquireChannel.Tag = "10055";

            ftmAction acqPilot = new ftmAction(this);
            acqPilot.apiTestName = "QLIB_FTM_TDSCDMA_BER_AcquirePilot";
            acqPilot.testBriefDesp = "Acquire a downlink pilot";
            ftmCtrlData di1;
            di1 = new ftmCtrlData(txtAcquireChannel, FTMDATASIZE.FTM_USHORT);
			acqPilot.addInput(di1);

			ArrayList arAcq = new ArrayList();
			arAcq.Add(acqPilot);
			Actions2Button( arAcq, bnAcquirePilot );
        }

        /// <summary>
        /// Builds the uplink TFCS action with the combo as its only input and attaches the action
        /// to that same combo.
        /// </summary>
        private void ulTFCSConfig()
        {
            // uplink TFCS
            ftmAction ac = new ftmAction(this);
            ac.apiTestName = "QLIB_FTM_TDSCDMA_BER_RMC_DCH_UL_TFCS_Config_Req";
            ac.testBriefDesp = "Config uplink TFCS";
            ftmCtrlData di1;
            // The combo's selected value is sent as one byte. Neither TFCS combo is added to
            // ctrlTable or given a Tag, unlike the button-driven inputs.
            di1 = new ftmCtrlData(cboUplinkTFCS, FTMDATASIZE.FTM_UCHAR);
            ac.addInput(di1);
            ArrayList arAcs = new ArrayList();
            arAcs.Add(ac);
            Actions2ComboBox(arAcs, cboUplinkTFCS);

            
        }


        /// <summary>
        /// Mirrors ulTFCSConfig for the downlink TFCS combo, with its own library call and the
        /// downlink enum values.
        /// </summary>
        private void dlTFCSConfig()
        {
            // down link TFCS
            ftmAction ac = new ftmAction(this);
            ac.apiTestName = "QLIB_FTM_TDSCDMA_BER_RMC_DCH_DL_TFCS_Config_Req";
            ac.testBriefDesp = "Config down link TFCS";
            ftmCtrlData di1;
            di1 = new ftmCtrlData(cboDownLinkTFCS, FTMDATASIZE.FTM_UCHAR);
            ac.addInput(di1);
            ArrayList arAcs = new ArrayList();
            arAcs.Add(ac);
            Actions2ComboBox(arAcs, cboDownLinkTFCS);
        }

        /// <summary>
        /// Wires the TD-SCDMA start call to a single timeout input; its description says pilot
        /// acquisition should be run after it.
        /// </summary>
        private void startSession()
        {
            ctrlTable.Add(txtTimeOut.Name, txtTimeOut);
            // Key filtering keeps the timeout box to digits.
            txtTimeOut.KeyPress += new KeyPressEventHandler(this.digitOnly_KeyPress);
            // The timeout starts at "2000"; the label gives the unit as milliseconds.
            txtTimeOut.Tag = "2000";

            // Start session
            ftmAction acTmp = new ftmAction(this);
            acTmp.apiTestName = "QLIB_FTM_TDSCDMA_BER_StartSession";
            acTmp.testBriefDesp = "Start a TDSCDMA BER Session. Acquisition should be called after this";
            ftmCtrlData di1;
            // The timeout goes out as an unsigned 32-bit value, the widest input on this page.
            di1 = new ftmCtrlData(txtTimeOut, FTMDATASIZE.FTM_ULONG);
			acTmp.addInput(di1);

			ArrayList arAcs = new ArrayList();
			arAcs.Add(acTmp);
			Actions2Button( arAcs, bnStartBERSession );
        }

    }
}
