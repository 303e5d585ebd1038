/*
 * Builds a WinForms test page that turns operator input into WCDMA and HSDPA non-signaling
 * commands. InitializeComponent creates and lays out every control. The constructor then fills the
 * drop-down lists and calls one setup method per command. Each setup method registers its controls
 * in ctrlTable, gives them Tag values, and builds an ftmAction naming a QLIB or QMCC command whose
 * inputs are read from those controls in a fixed order with fixed wire sizes. Each action is
 * attached to a button through Actions2Button, or, for the two TFCS choices, to the combo box
 * itself through Actions2ComboBox. Every setup method needs InitializeComponent to have run first,
 * because the controls and their Name keys exist only after it.
 */
namespace QRCT.GUI
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// ctrlTable, testApiTitle, ComboDataBind, CheckedListDataBind, Actions2Button and
	/// Actions2ComboBox are not declared in this class, so they are inherited from genericTestApi;
	/// this class only feeds them controls, lists and actions.
	/// </summary>
	public class pageWCDMABERSession : QRCT.GUI.genericTestApi
	{
		/// <summary>
		/// Controls are grouped by the command they feed. The unprefixed RMC fields feed
		/// setupRMCDCH, the txtV2 and cboV2 fields feed handoverRMCDCH, and the DPC, DSCH, SCCH and
		/// PDSCH fields feed the HSDPA configuration methods.
		/// </summary>
		Button bnStartBERSession;
		TextBox txtTimeOut;
		Button bnAcquirePilot;
		Label label2;
		TextBox txtAcquireChannel;
		GroupBox groupBox1;
		GroupBox groupBox2;
		GroupBox groupBox3;
		ComboBox cboRMCType;
		Label label3;
		Label label4;
		TextBox txtMaxTxPwr;
		Label label5;
		TextBox txtDPCHScrCode;
		Label label6;
		ComboBox cboULPCAType;
		Label label7;
		ComboBox cboULTPCSize;
		Label label8;
		TextBox txtPriCPICHScrCode;
		Label label9;
		TextBox txtDLChanCode;
		Button bnSetupRMCDCH;
		GroupBox groupBox5;
		Label label20;
		TextBox txtV2DLChannel;
		Label label21;
		TextBox txtV2DPDCHGainF;
		Label label22;
		TextBox txtV2DPCCHGainF;
		Button bnHandoverV2;
		Label label23;
		TextBox txtV2DLChanCode;
		Label label24;
		TextBox txtV2CPICHScrCode;
		Label label25;
		ComboBox cboV2TPCSize;
		Label label26;
		ComboBox cboV2PCAType;
		Label label27;
		TextBox txtV2DPCHScrCode;
		Label label28;
		TextBox txtV2MaxTxPwr;
		Label label29;
		ComboBox cboV2RMCType;
		Label label30;
		Label label31;
		ComboBox cboV2N312;
		Label label32;
		ComboBox cboV2N313;
		Label label33;
		ComboBox cboV2N315;
		Label label34;
		TextBox txtV2T312;
		Label label35;
		TextBox txtV2T313;
		TextBox txtV2DPCCHPwrOffset;
		GroupBox groupBox9;
		Button bnStopSession;
		GroupBox groupBox4;
		GroupBox groupBox6;
		GroupBox groupBox8;
		/// <summary>
		/// The txtDPC fields and txtDPDeltaNACK together form the seven HS-DPCCH inputs of
		/// configDPCCH, even though txtDPDeltaNACK has a shorter prefix.
		/// </summary>
		TextBox txtDPCNACKRptF;
		Label label10;
		TextBox txtDPDeltaNACK;
		Label label11;
		Label label12;
		TextBox txtDPCDeltaACK;
		TextBox txtDPCDeltaCQI;
		Label label18;
		TextBox txtDPCPwrOffset;
		Label label19;
		TextBox txtDPCQIRptF;
		Button bnConfigDPCCH;
		Label label13;
		Label label14;
		TextBox txtDPCCQIFBCycle;
		GroupBox groupBox10;
		Label label15;
		/// <summary>
		/// There are eight partition combo boxes, numbered 0 to 7 to match their Partition[n]
		/// labels. configDSCH binds all of them to one soft-bit list and sends them in index order.
		/// </summary>
		ComboBox cboMemPrtInfo7;
		Label label16;
		ComboBox cboMemPrtInfo6;
		Label label17;
		ComboBox cboMemPrtInfo5;
		Label label36;
		ComboBox cboMemPrtInfo4;
		Label label37;
		ComboBox cboMemPrtInfo3;
		Label label38;
		ComboBox cboMemPrtInfo2;
		Label label39;
		ComboBox cboMemPrtInfo1;
		Label label40;
		ComboBox cboMemPrtInfo0;
		CheckBox chkMemParValid;
		Label label41;
		TextBox txtDSCHRNTI;
		Button bnConfigDSCH;
		Label label42;
		ComboBox cboDSCHDefineNum;
		GroupBox groupBox11;
		Label label43;
		TextBox txtPDSCHScrCode;
		Button bnConfigPDSCH;
		GroupBox groupBox12;
		Button bnReConfigure;
		GroupBox groupBox14;
		TextBox txtSCCHCode4;
		Label Channel;
		TextBox txtSCCHCode1;
		Label label44;
		TextBox txtSCCHCode3;
		Button bnConfigSCCH;
		Label label45;
		Label label46;
		TextBox txtSCCHCode2;
		Label label47;
		ComboBox cboSCCHCodeNum;
		Button bnStartHSDPASession;
		GroupBox groupBox13;
		GroupBox groupBox15;
		Button bnStopHSDPASession;
		GroupBox groupBox16;
		Button bnLoadDefault;
		/// <summary>
		/// Each item in this checked list carries a channel bitmask value; see reconfigChannel.
		/// </summary>
		CheckedListBox clBoxRecfgCH;
		Label label48;
		GroupBox groupBox7;
		/// <summary>
		/// This is an embedded page, and the constructor passes it the WCDMA_RF mode id.
		/// </summary>
		QRCT.GUI.pageCDMAScndTestCallMode pageCDMAScndTestCallMode1;
		GroupBox groupBox17;
		Label label49;
		ComboBox cboUplinkTFCS;
		Label label50;
		ComboBox cboDownLinkTFCS;
		GroupBox groupBox18;
		QRCT.GUI.pageSeBerCommon pageSeBerCommon1;
		/// <summary>
		/// WCDMABEREvent and HSDPABEREvent are the same page type. They differ only in the string
		/// each one receives from AddActions in the constructor.
		/// </summary>
		pageBEREventStatus WCDMABEREvent;
		GroupBox groupBox19;
		GroupBox groupBox20;
		pageBEREventStatus HSDPABEREvent;
		QRCT.GUI.pageWCDMAULPwr pageWCDMAULPwr1;
        pageSEBERStat pageSEBERStat1;
		/// <summary>
		/// The designer marks this box and txtRxLeveldBm read-only. rxLevel registers both as
		/// outputs of the Rx level action rather than as inputs.
		/// </summary>
		TextBox txtRxLevelAGC;
		TextBox txtRxLeveldBm;
		Button bnRxLevel;
		/// <summary>
		/// This is the chain selector for rxLevel. Unlike the other combo boxes it keeps the
		/// default DropDown style, so text can also be typed into it.
		/// </summary>
		ComboBox cboRxLevelChain;
		GroupBox groupBox21;
		Label label52;
		Label label51;
		pageWCDMA_TPC pageWCDMA_TPC1;
        pageWCDMARSCP pageWCDMARSCP1;
		Label label1;
		#region designSection
		/// <summary>
		/// Creates every control and sets its position, size, tab order and caption. groupBox4
		/// holds the WCDMA groups, groupBox6 holds the HSDPA groups, and the BER status, Rx level
		/// and measurement pages sit directly on the page. Layout is suspended on each group before
		/// the properties are set and resumed at the end, so the nested controls are laid out once.
		/// The Name strings set here later become the ctrlTable keys.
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
            this.label9 = new System.Windows.Forms.Label();
            this.txtDLChanCode = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPriCPICHScrCode = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cboULTPCSize = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cboULPCAType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDPCHScrCode = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMaxTxPwr = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboRMCType = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label35 = new System.Windows.Forms.Label();
            this.txtV2T313 = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.txtV2T312 = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.cboV2N315 = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.cboV2N313 = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.cboV2N312 = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtV2DPCCHPwrOffset = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtV2DLChannel = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtV2DPDCHGainF = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtV2DPCCHGainF = new System.Windows.Forms.TextBox();
            this.bnHandoverV2 = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.txtV2DLChanCode = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtV2CPICHScrCode = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.cboV2TPCSize = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.cboV2PCAType = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtV2DPCHScrCode = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtV2MaxTxPwr = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.cboV2RMCType = new System.Windows.Forms.ComboBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.bnStopSession = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.pageWCDMAULPwr1 = new QRCT.GUI.pageWCDMAULPwr();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.label50 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.cboDownLinkTFCS = new System.Windows.Forms.ComboBox();
            this.cboUplinkTFCS = new System.Windows.Forms.ComboBox();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.bnLoadDefault = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.pageCDMAScndTestCallMode1 = new QRCT.GUI.pageCDMAScndTestCallMode();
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
            this.WCDMABEREvent = new QRCT.GUI.pageBEREventStatus();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.HSDPABEREvent = new QRCT.GUI.pageBEREventStatus();
            this.pageSEBERStat1 = new QRCT.GUI.pageSEBERStat();
            this.txtRxLevelAGC = new System.Windows.Forms.TextBox();
            this.txtRxLeveldBm = new System.Windows.Forms.TextBox();
            this.bnRxLevel = new System.Windows.Forms.Button();
            this.cboRxLevelChain = new System.Windows.Forms.ComboBox();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.label52 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.pageWCDMA_TPC1 = new QRCT.GUI.pageWCDMA_TPC();
            this.pageWCDMARSCP1 = new QRCT.GUI.pageWCDMARSCP();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox7.SuspendLayout();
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
            this.bnStartBERSession.Text = "Start WCDMA";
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
            this.label1.Location = new System.Drawing.Point(112, 18);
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
            this.label2.Location = new System.Drawing.Point(112, 18);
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
            this.groupBox1.Location = new System.Drawing.Point(16, 152);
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
            this.groupBox2.Location = new System.Drawing.Point(16, 216);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(224, 72);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.bnSetupRMCDCH);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.txtDLChanCode);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.txtPriCPICHScrCode);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.cboULTPCSize);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.cboULPCAType);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.txtDPCHScrCode);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.txtMaxTxPwr);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.cboRMCType);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Location = new System.Drawing.Point(8, 288);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(224, 216);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            // 
            // bnSetupRMCDCH
            // 
            this.bnSetupRMCDCH.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSetupRMCDCH.Location = new System.Drawing.Point(8, 184);
            this.bnSetupRMCDCH.Name = "bnSetupRMCDCH";
            this.bnSetupRMCDCH.Size = new System.Drawing.Size(110, 20);
            this.bnSetupRMCDCH.TabIndex = 7;
            this.bnSetupRMCDCH.Text = "Setup RMC";
            // 
            // label9
            // 
            this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label9.Location = new System.Drawing.Point(112, 162);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 16);
            this.label9.TabIndex = 14;
            this.label9.Text = "DL Chan Code";
            // 
            // txtDLChanCode
            // 
            this.txtDLChanCode.Location = new System.Drawing.Point(8, 160);
            this.txtDLChanCode.Name = "txtDLChanCode";
            this.txtDLChanCode.TabIndex = 6;
            this.txtDLChanCode.Text = "";
            // 
            // label8
            // 
            this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label8.Location = new System.Drawing.Point(112, 138);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(104, 14);
            this.label8.TabIndex = 13;
            this.label8.Text = "DL CPICH Scr Code";
            // 
            // txtPriCPICHScrCode
            // 
            this.txtPriCPICHScrCode.Location = new System.Drawing.Point(8, 136);
            this.txtPriCPICHScrCode.Name = "txtPriCPICHScrCode";
            this.txtPriCPICHScrCode.TabIndex = 5;
            this.txtPriCPICHScrCode.Text = "";
            // 
            // label7
            // 
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label7.Location = new System.Drawing.Point(112, 114);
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
            // label6
            // 
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label6.Location = new System.Drawing.Point(112, 90);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 16);
            this.label6.TabIndex = 11;
            this.label6.Text = "UL PCA Type";
            // 
            // cboULPCAType
            // 
            this.cboULPCAType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboULPCAType.Location = new System.Drawing.Point(8, 88);
            this.cboULPCAType.Name = "cboULPCAType";
            this.cboULPCAType.Size = new System.Drawing.Size(100, 21);
            this.cboULPCAType.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label5.Location = new System.Drawing.Point(112, 66);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(104, 16);
            this.label5.TabIndex = 10;
            this.label5.Text = "UL DPCH Scr Code";
            // 
            // txtDPCHScrCode
            // 
            this.txtDPCHScrCode.Location = new System.Drawing.Point(8, 64);
            this.txtDPCHScrCode.Name = "txtDPCHScrCode";
            this.txtDPCHScrCode.TabIndex = 2;
            this.txtDPCHScrCode.Text = "";
            // 
            // label4
            // 
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(112, 42);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 16);
            this.label4.TabIndex = 9;
            this.label4.Text = "Max Tx Pwr";
            // 
            // txtMaxTxPwr
            // 
            this.txtMaxTxPwr.Location = new System.Drawing.Point(8, 40);
            this.txtMaxTxPwr.Name = "txtMaxTxPwr";
            this.txtMaxTxPwr.TabIndex = 1;
            this.txtMaxTxPwr.Text = "";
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
            this.groupBox5.Controls.Add(this.label35);
            this.groupBox5.Controls.Add(this.txtV2T313);
            this.groupBox5.Controls.Add(this.label34);
            this.groupBox5.Controls.Add(this.txtV2T312);
            this.groupBox5.Controls.Add(this.label33);
            this.groupBox5.Controls.Add(this.cboV2N315);
            this.groupBox5.Controls.Add(this.label32);
            this.groupBox5.Controls.Add(this.cboV2N313);
            this.groupBox5.Controls.Add(this.label31);
            this.groupBox5.Controls.Add(this.cboV2N312);
            this.groupBox5.Controls.Add(this.label30);
            this.groupBox5.Controls.Add(this.txtV2DPCCHPwrOffset);
            this.groupBox5.Controls.Add(this.label20);
            this.groupBox5.Controls.Add(this.txtV2DLChannel);
            this.groupBox5.Controls.Add(this.label21);
            this.groupBox5.Controls.Add(this.txtV2DPDCHGainF);
            this.groupBox5.Controls.Add(this.label22);
            this.groupBox5.Controls.Add(this.txtV2DPCCHGainF);
            this.groupBox5.Controls.Add(this.bnHandoverV2);
            this.groupBox5.Controls.Add(this.label23);
            this.groupBox5.Controls.Add(this.txtV2DLChanCode);
            this.groupBox5.Controls.Add(this.label24);
            this.groupBox5.Controls.Add(this.txtV2CPICHScrCode);
            this.groupBox5.Controls.Add(this.label25);
            this.groupBox5.Controls.Add(this.cboV2TPCSize);
            this.groupBox5.Controls.Add(this.label26);
            this.groupBox5.Controls.Add(this.cboV2PCAType);
            this.groupBox5.Controls.Add(this.label27);
            this.groupBox5.Controls.Add(this.txtV2DPCHScrCode);
            this.groupBox5.Controls.Add(this.label28);
            this.groupBox5.Controls.Add(this.txtV2MaxTxPwr);
            this.groupBox5.Controls.Add(this.label29);
            this.groupBox5.Controls.Add(this.cboV2RMCType);
            this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox5.Location = new System.Drawing.Point(240, 16);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(224, 440);
            this.groupBox5.TabIndex = 5;
            this.groupBox5.TabStop = false;
            // 
            // label35
            // 
            this.label35.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label35.Location = new System.Drawing.Point(112, 354);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(48, 16);
            this.label35.TabIndex = 31;
            this.label35.Text = "T313";
            // 
            // txtV2T313
            // 
            this.txtV2T313.Location = new System.Drawing.Point(8, 352);
            this.txtV2T313.Name = "txtV2T313";
            this.txtV2T313.TabIndex = 14;
            this.txtV2T313.Text = "";
            // 
            // label34
            // 
            this.label34.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label34.Location = new System.Drawing.Point(112, 330);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(48, 16);
            this.label34.TabIndex = 30;
            this.label34.Text = "T312";
            // 
            // txtV2T312
            // 
            this.txtV2T312.Location = new System.Drawing.Point(8, 328);
            this.txtV2T312.Name = "txtV2T312";
            this.txtV2T312.TabIndex = 13;
            this.txtV2T312.Text = "";
            // 
            // label33
            // 
            this.label33.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label33.Location = new System.Drawing.Point(112, 306);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(64, 16);
            this.label33.TabIndex = 29;
            this.label33.Text = "N315";
            // 
            // cboV2N315
            // 
            this.cboV2N315.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboV2N315.Location = new System.Drawing.Point(8, 304);
            this.cboV2N315.Name = "cboV2N315";
            this.cboV2N315.Size = new System.Drawing.Size(100, 21);
            this.cboV2N315.TabIndex = 12;
            // 
            // label32
            // 
            this.label32.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label32.Location = new System.Drawing.Point(112, 282);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(40, 16);
            this.label32.TabIndex = 28;
            this.label32.Text = "N313";
            // 
            // cboV2N313
            // 
            this.cboV2N313.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboV2N313.Location = new System.Drawing.Point(8, 280);
            this.cboV2N313.Name = "cboV2N313";
            this.cboV2N313.Size = new System.Drawing.Size(100, 21);
            this.cboV2N313.TabIndex = 11;
            // 
            // label31
            // 
            this.label31.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label31.Location = new System.Drawing.Point(112, 258);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(64, 16);
            this.label31.TabIndex = 27;
            this.label31.Text = "N312";
            // 
            // cboV2N312
            // 
            this.cboV2N312.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboV2N312.Location = new System.Drawing.Point(8, 256);
            this.cboV2N312.Name = "cboV2N312";
            this.cboV2N312.Size = new System.Drawing.Size(100, 21);
            this.cboV2N312.TabIndex = 10;
            // 
            // label30
            // 
            this.label30.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label30.Location = new System.Drawing.Point(112, 234);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(104, 16);
            this.label30.TabIndex = 26;
            this.label30.Text = "DPCCH Pwr Offset";
            // 
            // txtV2DPCCHPwrOffset
            // 
            this.txtV2DPCCHPwrOffset.Location = new System.Drawing.Point(8, 232);
            this.txtV2DPCCHPwrOffset.Name = "txtV2DPCCHPwrOffset";
            this.txtV2DPCCHPwrOffset.TabIndex = 9;
            this.txtV2DPCCHPwrOffset.Text = "";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(112, 378);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(88, 16);
            this.label20.TabIndex = 32;
            this.label20.Text = "DL Channel";
            // 
            // txtV2DLChannel
            // 
            this.txtV2DLChannel.Location = new System.Drawing.Point(8, 376);
            this.txtV2DLChannel.Name = "txtV2DLChannel";
            this.txtV2DLChannel.TabIndex = 15;
            this.txtV2DLChannel.Text = "";
            // 
            // label21
            // 
            this.label21.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label21.Location = new System.Drawing.Point(112, 210);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(88, 16);
            this.label21.TabIndex = 25;
            this.label21.Text = "Beta_d";
            // 
            // txtV2DPDCHGainF
            // 
            this.txtV2DPDCHGainF.Location = new System.Drawing.Point(8, 208);
            this.txtV2DPDCHGainF.Name = "txtV2DPDCHGainF";
            this.txtV2DPDCHGainF.TabIndex = 8;
            this.txtV2DPDCHGainF.Text = "";
            // 
            // label22
            // 
            this.label22.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label22.Location = new System.Drawing.Point(112, 186);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(88, 16);
            this.label22.TabIndex = 24;
            this.label22.Text = "Beta_c";
            // 
            // txtV2DPCCHGainF
            // 
            this.txtV2DPCCHGainF.Location = new System.Drawing.Point(8, 184);
            this.txtV2DPCCHGainF.Name = "txtV2DPCCHGainF";
            this.txtV2DPCCHGainF.TabIndex = 7;
            this.txtV2DPCCHGainF.Text = "";
            // 
            // bnHandoverV2
            // 
            this.bnHandoverV2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnHandoverV2.Location = new System.Drawing.Point(8, 408);
            this.bnHandoverV2.Name = "bnHandoverV2";
            this.bnHandoverV2.Size = new System.Drawing.Size(110, 20);
            this.bnHandoverV2.TabIndex = 16;
            this.bnHandoverV2.Text = "Handover";
            // 
            // label23
            // 
            this.label23.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label23.Location = new System.Drawing.Point(112, 162);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(88, 16);
            this.label23.TabIndex = 23;
            this.label23.Text = "DL Chan Code";
            // 
            // txtV2DLChanCode
            // 
            this.txtV2DLChanCode.Location = new System.Drawing.Point(8, 160);
            this.txtV2DLChanCode.Name = "txtV2DLChanCode";
            this.txtV2DLChanCode.TabIndex = 6;
            this.txtV2DLChanCode.Text = "";
            // 
            // label24
            // 
            this.label24.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label24.Location = new System.Drawing.Point(112, 138);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(96, 16);
            this.label24.TabIndex = 22;
            this.label24.Text = "DL CPICH Scr Code";
            // 
            // txtV2CPICHScrCode
            // 
            this.txtV2CPICHScrCode.Location = new System.Drawing.Point(8, 136);
            this.txtV2CPICHScrCode.Name = "txtV2CPICHScrCode";
            this.txtV2CPICHScrCode.TabIndex = 5;
            this.txtV2CPICHScrCode.Text = "";
            // 
            // label25
            // 
            this.label25.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label25.Location = new System.Drawing.Point(112, 114);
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
            // label26
            // 
            this.label26.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label26.Location = new System.Drawing.Point(112, 90);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(80, 16);
            this.label26.TabIndex = 20;
            this.label26.Text = "UL PCA Type";
            // 
            // cboV2PCAType
            // 
            this.cboV2PCAType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboV2PCAType.Location = new System.Drawing.Point(8, 88);
            this.cboV2PCAType.Name = "cboV2PCAType";
            this.cboV2PCAType.Size = new System.Drawing.Size(100, 21);
            this.cboV2PCAType.TabIndex = 3;
            // 
            // label27
            // 
            this.label27.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label27.Location = new System.Drawing.Point(112, 66);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(96, 16);
            this.label27.TabIndex = 19;
            this.label27.Text = "UL DPCH Scr Code";
            // 
            // txtV2DPCHScrCode
            // 
            this.txtV2DPCHScrCode.Location = new System.Drawing.Point(8, 64);
            this.txtV2DPCHScrCode.Name = "txtV2DPCHScrCode";
            this.txtV2DPCHScrCode.TabIndex = 2;
            this.txtV2DPCHScrCode.Text = "";
            // 
            // label28
            // 
            this.label28.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label28.Location = new System.Drawing.Point(112, 42);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(72, 16);
            this.label28.TabIndex = 18;
            this.label28.Text = "Max Tx Pwr";
            // 
            // txtV2MaxTxPwr
            // 
            this.txtV2MaxTxPwr.Location = new System.Drawing.Point(8, 40);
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
            this.groupBox9.Controls.Add(this.bnStopSession);
            this.groupBox9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox9.Location = new System.Drawing.Point(8, 504);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(144, 48);
            this.groupBox9.TabIndex = 3;
            this.groupBox9.TabStop = false;
            // 
            // bnStopSession
            // 
            this.bnStopSession.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnStopSession.Location = new System.Drawing.Point(8, 16);
            this.bnStopSession.Name = "bnStopSession";
            this.bnStopSession.Size = new System.Drawing.Size(110, 20);
            this.bnStopSession.TabIndex = 0;
            this.bnStopSession.Text = "Stop WCDMA";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.pageWCDMAULPwr1);
            this.groupBox4.Controls.Add(this.groupBox17);
            this.groupBox4.Controls.Add(this.groupBox16);
            this.groupBox4.Controls.Add(this.groupBox1);
            this.groupBox4.Controls.Add(this.groupBox2);
            this.groupBox4.Controls.Add(this.groupBox3);
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.Controls.Add(this.groupBox9);
            this.groupBox4.Controls.Add(this.groupBox7);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox4.Location = new System.Drawing.Point(8, 8);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(472, 592);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "WCDMA Controls";
            // 
            // pageWCDMAULPwr1
            // 
            this.pageWCDMAULPwr1.AutoScroll = true;
            this.pageWCDMAULPwr1.Location = new System.Drawing.Point(168, 512);
            this.pageWCDMAULPwr1.Name = "pageWCDMAULPwr1";
            this.pageWCDMAULPwr1.Size = new System.Drawing.Size(296, 64);
            this.pageWCDMAULPwr1.TabIndex = 7;
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.label50);
            this.groupBox17.Controls.Add(this.label49);
            this.groupBox17.Controls.Add(this.cboDownLinkTFCS);
            this.groupBox17.Controls.Add(this.cboUplinkTFCS);
            this.groupBox17.Location = new System.Drawing.Point(8, 72);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(224, 72);
            this.groupBox17.TabIndex = 6;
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
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.bnLoadDefault);
            this.groupBox16.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox16.Location = new System.Drawing.Point(240, 456);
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
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.pageCDMAScndTestCallMode1);
            this.groupBox7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox7.Location = new System.Drawing.Point(8, 16);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(224, 48);
            this.groupBox7.TabIndex = 3;
            this.groupBox7.TabStop = false;
            // 
            // pageCDMAScndTestCallMode1
            // 
            this.pageCDMAScndTestCallMode1.AutoScroll = true;
            this.pageCDMAScndTestCallMode1.Location = new System.Drawing.Point(8, 8);
            this.pageCDMAScndTestCallMode1.Name = "pageCDMAScndTestCallMode1";
            this.pageCDMAScndTestCallMode1.Size = new System.Drawing.Size(208, 32);
            this.pageCDMAScndTestCallMode1.TabIndex = 0;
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
            // WCDMABEREvent
            // 
            this.WCDMABEREvent.AutoScroll = true;
            this.WCDMABEREvent.Location = new System.Drawing.Point(8, 16);
            this.WCDMABEREvent.Name = "WCDMABEREvent";
            this.WCDMABEREvent.Size = new System.Drawing.Size(160, 208);
            this.WCDMABEREvent.TabIndex = 3;
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.WCDMABEREvent);
            this.groupBox19.Location = new System.Drawing.Point(424, 620);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(176, 232);
            this.groupBox19.TabIndex = 4;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "WCDMA BER Status";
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
            // cboRxLevelChain
            // 
            this.cboRxLevelChain.Location = new System.Drawing.Point(8, 16);
            this.cboRxLevelChain.Name = "cboRxLevelChain";
            this.cboRxLevelChain.Size = new System.Drawing.Size(64, 21);
            this.cboRxLevelChain.TabIndex = 10;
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
            this.groupBox21.Size = new System.Drawing.Size(360, 48);
            this.groupBox21.TabIndex = 11;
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
            // pageWCDMA_TPC1
            // 
            this.pageWCDMA_TPC1.AutoScroll = true;
            this.pageWCDMA_TPC1.Location = new System.Drawing.Point(792, 620);
            this.pageWCDMA_TPC1.Name = "pageWCDMA_TPC1";
            this.pageWCDMA_TPC1.Size = new System.Drawing.Size(128, 224);
            this.pageWCDMA_TPC1.TabIndex = 12;
            // 
            // pageWCDMARSCP1
            // 
            this.pageWCDMARSCP1.AutoScroll = true;
            this.pageWCDMARSCP1.Location = new System.Drawing.Point(928, 560);
            this.pageWCDMARSCP1.Name = "pageWCDMARSCP1";
            this.pageWCDMARSCP1.Size = new System.Drawing.Size(192, 224);
            this.pageWCDMARSCP1.TabIndex = 13;
            // 
            // pageWCDMABERSession
            // 
            this.Controls.Add(this.pageWCDMARSCP1);
            this.Controls.Add(this.pageWCDMA_TPC1);
            this.Controls.Add(this.groupBox21);
            this.Controls.Add(this.pageSEBERStat1);
            this.Controls.Add(this.groupBox20);
            this.Controls.Add(this.groupBox18);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox19);
            this.Name = "pageWCDMABERSession";
            this.Size = new System.Drawing.Size(1116, 848);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox17.ResumeLayout(false);
            this.groupBox16.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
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
		#endregion
		/// <summary>
		/// Control creation comes first because every later step reads control fields or their Name
		/// values. Next the shared lists are bound, and then each setup method is called exactly
		/// once. Those methods share only ctrlTable, and each adds its own distinct control names
		/// to it.
		/// </summary>
		public pageWCDMABERSession()
		{
			InitializeComponent();
			// Sets the inherited testApiTitle to this page's caption.
			testApiTitle = "WCDMA NS APIs";
			ArrayList tmp = new ArrayList();
			// Each CFtmDataPair pairs the text shown in the list with the enum value sent for it.
			// The first entry has empty text, so the plain UL member appears as a blank choice.
			tmp.Add(new CFtmDataPair("", FTM_WCDMA_BER_RMC_UL_TFCS_CONFIG_Enum.UL));
			tmp.Add(new CFtmDataPair("0,1,2,3", FTM_WCDMA_BER_RMC_UL_TFCS_CONFIG_Enum.UL_0_1_2_3));
			tmp.Add(new CFtmDataPair("0,2,1,3", FTM_WCDMA_BER_RMC_UL_TFCS_CONFIG_Enum.UL_0_2_1_3));
			ComboDataBind(cboUplinkTFCS, tmp);
			tmp = null;
			ArrayList tmp3 = new ArrayList();
			// The downlink list has the same three-entry shape as the uplink list, using the DL
			// members.
			tmp3.Add(new CFtmDataPair("", FTM_WCDMA_BER_RMC_DL_TFCS_CONFIG_Enum.DL));
			tmp3.Add(new CFtmDataPair("0,1,2,3", FTM_WCDMA_BER_RMC_DL_TFCS_CONFIG_Enum.DL_0_1_2_3));
			tmp3.Add(new CFtmDataPair("0,2,1,3", FTM_WCDMA_BER_RMC_DL_TFCS_CONFIG_Enum.DL_0_2_1_3));
			ComboDataBind(cboDownLinkTFCS, tmp3);
			tmp = null;
			ArrayList tmp1 = new ArrayList();
			// Six RMC types are offered: three rates, each in a plain form and a Symmetric form.
			tmp1.Add(new CFtmDataPair("RMC12.2Kbps", FTM_WCDMA_BER_RMC_Type_Enum.FTM_WCDMA_BER_RMC_Type12_2kpbs));
			tmp1.Add(new CFtmDataPair("RMC64Kbps", FTM_WCDMA_BER_RMC_Type_Enum.FTM_WCDMA_BER_RMC_Type64kbps));
			tmp1.Add(new CFtmDataPair("RMC384Kbps", FTM_WCDMA_BER_RMC_Type_Enum.FTM_WCDMA_BER_RMC_Type384kpbs));
			tmp1.Add(new CFtmDataPair("RMC12.2Kbps Symmetric", FTM_WCDMA_BER_RMC_Type_Enum.FTM_WCDMA_BER_RMC_Type12_2kpbs_Symmetric));
			tmp1.Add(new CFtmDataPair("RMC64Kbps Symmetric", FTM_WCDMA_BER_RMC_Type_Enum.FTM_WCDMA_BER_RMC_Type64kbps_Symmetric));
			tmp1.Add(new CFtmDataPair("RMC384Kbps Symmetric", FTM_WCDMA_BER_RMC_Type_Enum.FTM_WCDMA_BER_RMC_Type384kbps_Symmetric));
			// The same list instance is passed to both the setup combo box and the handover combo
			// box, so they offer identical choices.
			ComboDataBind(cboRMCType, tmp1);
			ComboDataBind(cboV2RMCType, tmp1);
			tmp1 = null;

			ArrayList tmp12 = new ArrayList();
			// The two power-control algorithms are shared by the setup and handover PCA combo
			// boxes.
			tmp12.Add(new CFtmDataPair("PC Alg1", FTM_WCDMA_BER_PCA_Type_Enum.FTM_WCDMA_BER_PCA_Type_Alg1));
			tmp12.Add(new CFtmDataPair("PC Alg2", FTM_WCDMA_BER_PCA_Type_Enum.FTM_WCDMA_BER_PCA_Type_Alg2));
			ComboDataBind(cboULPCAType, tmp12);
			ComboDataBind(cboV2PCAType, tmp12);
			tmp12 = null;

			ArrayList tmp13 = new ArrayList();
			// The two TPC step sizes, 1dB and 2dB, are shared by the setup and handover step-size
			// combo boxes.
			tmp13.Add(new CFtmDataPair("1dB", FTM_WCDMA_BER_PCA_Size_Enum.FTM_WCDMA_BER_PCA_Size_1dB));
			tmp13.Add(new CFtmDataPair("2dB", FTM_WCDMA_BER_PCA_Size_Enum.FTM_WCDMA_BER_PCA_Size_2dB));
			ComboDataBind(cboULTPCSize, tmp13);
			ComboDataBind(cboV2TPCSize, tmp13);
			tmp13 = null;
			// Each call below wires one command to its own controls and button. The two TFCS calls
			// attach to combo boxes instead of buttons.
			ulTFCSConfig();
			dlTFCSConfig();
			startSession();
			acquirePilot();
			setupRMCDCH();
			handoverRMCDCH();
			stopSession();
			startHSDPASession();
			reconfigChannel();
			configPDSCH();
			configSCCH();
			configDSCH();
			configDPCCH();
			stopHSDPASession();
			// The child pages receive their mode or label strings here; pageSeBerCommon1 receives
			// an empty string.
			pageCDMAScndTestCallMode1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
			pageSeBerCommon1.AddActions("");
			// Load and the Restore Defaults button share one handler, so whatever that handler
			// does at first display the button repeats on demand.
			Load += new EventHandler(loadDefaultValues_Load);
			bnLoadDefault.Click += new EventHandler(loadDefaultValues_Load);
			WCDMABEREvent.AddActions("WCDMA");
			HSDPABEREvent.AddActions("HSDPA");
			pageWCDMAULPwr1.AddAction();
			pageSEBERStat1.AddAction();
			pageWCDMA_TPC1.AddAction();
            pageWCDMARSCP1.AddAction();
			// rxLevel is called last, after the other child pages have received their actions.
			rxLevel();

		}
		/// <summary>
		/// Wires the Rx level query. Its one FTM_UCHAR input is the chain index: Rx0 sends 0 and
		/// Rx1 sends 1. Its two FTM_SHORT outputs are registered on the read-only AGC and dBm
		/// boxes, in that order. The dBm box is labelled dBm*10, so a returned -650 reads as -65.0
		/// dBm.
		/// </summary>
		void rxLevel()
		{
			ArrayList rxlevel = new ArrayList();
			rxlevel.Add(new CFtmDataPair("Rx0", 0));
			rxlevel.Add(new CFtmDataPair("Rx1", 1));
			ComboDataBind(cboRxLevelChain, rxlevel);
			ftmCtrlData chain = new ftmCtrlData(cboRxLevelChain, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData txtAgc = new ftmCtrlData(txtRxLevelAGC, FTMDATASIZE.FTM_SHORT);
			ftmCtrlData txtdBm = new ftmCtrlData(txtRxLeveldBm, FTMDATASIZE.FTM_SHORT);
			ftmAction tmp3 = new ftmAction(this);
			tmp3.addInput(chain);
			// Output order follows the addOutput calls: AGC first, then dBm.
			tmp3.addOutput(txtAgc);
			tmp3.addOutput(txtdBm);
			tmp3.apiTestName = "QLIB_FTM_WCDMA_BER_RX_LEVEL_REQ";
			tmp3.testBriefDesp = "WCDMA Get Rx Level";
			ArrayList tmp = new ArrayList();
			tmp.Add(tmp3);
			// The single action is wrapped in a list because Actions2Button takes an ArrayList.
			// Every method below uses the same pattern.
			Actions2Button(tmp, bnRxLevel);
		}

		/// <summary>
		/// Builds the HS-DPCCH configuration command from seven one-byte inputs attached to
		/// bnConfigDPCCH.
		/// </summary>
		void configDPCCH()
		{
			ctrlTable.Add(txtDPCCQIFBCycle.Name, txtDPCCQIFBCycle);
			ctrlTable.Add(txtDPCDeltaACK.Name, txtDPCDeltaACK);
			ctrlTable.Add(txtDPCDeltaCQI.Name, txtDPCDeltaCQI);
			ctrlTable.Add(txtDPCNACKRptF.Name, txtDPCNACKRptF);
			ctrlTable.Add(txtDPCPwrOffset.Name, txtDPCPwrOffset);
			ctrlTable.Add(txtDPCQIRptF.Name, txtDPCQIRptF);
			ctrlTable.Add(txtDPDeltaNACK.Name, txtDPDeltaNACK);

			// The text boxes receive string Tag values: CQI feedback cycle "4", CPICH power offset
			// "3", both repeat factors "1", and the three deltas "0".
			txtDPCCQIFBCycle.Tag = "4";
			txtDPCDeltaACK.Tag = "0";
			txtDPCDeltaCQI.Tag = "0";
			txtDPCNACKRptF.Tag = "1";
			txtDPCPwrOffset.Tag = "3";
			txtDPCQIRptF.Tag = "1";
			txtDPDeltaNACK.Tag = "0";

			ftmAction tmp = new ftmAction(this);
			tmp.apiTestName = "QLIB_FTM_HSDPA_BLER_Configure_HS_DPCCH";
			tmp.testBriefDesp = "Configure HS-DPCCH";
			ArrayList tmp2 = new ArrayList();

			// The send order differs from the ctrlTable order above: power offset, feedback cycle,
			// CQI repeat factor, delta CQI, delta ACK, delta NACK, then the ACK/NACK repeat
			// factor. Reordering these addInput calls changes which field each value lands in.
			// Each value is sent as an unsigned byte, so it must lie in 0 to 255.
			ftmCtrlData txtDPCPwrOffset1 = new ftmCtrlData(txtDPCPwrOffset, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData txtDPCCQIFBCycle1 = new ftmCtrlData(txtDPCCQIFBCycle, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData txtDPCQIRptF1 = new ftmCtrlData(txtDPCQIRptF, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData txtDPCDeltaCQI1 = new ftmCtrlData(txtDPCDeltaCQI, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData txtDPCDeltaACK1 = new ftmCtrlData(txtDPCDeltaACK, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData txtDPDeltaNACK1 = new ftmCtrlData(txtDPDeltaNACK, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData txtDPCNACKRptF1 = new ftmCtrlData(txtDPCNACKRptF, FTMDATASIZE.FTM_UCHAR);
			tmp.addInput(txtDPCPwrOffset1);
			tmp.addInput(txtDPCCQIFBCycle1);
			tmp.addInput(txtDPCQIRptF1);
			tmp.addInput(txtDPCDeltaCQI1);
			tmp.addInput(txtDPCDeltaACK1);
			tmp.addInput(txtDPDeltaNACK1);
			tmp.addInput(txtDPCNACKRptF1);
			tmp2.Add(tmp);
			Actions2Button(tmp2, bnConfigDPCCH);
		}

		/// <summary>
		/// Builds the HS-DSCH configuration command with eleven inputs: a two-byte H-RNTI, one byte
		/// for the HARQ process count, one byte for the partition-valid flag, and one byte for each
		/// of the eight partitions.
		/// </summary>
		void configDSCH()
		{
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

			// HARQ process counts 1 to 8 are offered, and each sends its own number.
			ArrayList defineNum = new ArrayList();
			defineNum.Add(new CFtmDataPair("1", 1));
			defineNum.Add(new CFtmDataPair("2", 2));
			defineNum.Add(new CFtmDataPair("3", 3));
			defineNum.Add(new CFtmDataPair("4", 4));
			defineNum.Add(new CFtmDataPair("5", 5));
			defineNum.Add(new CFtmDataPair("6", 6));
			defineNum.Add(new CFtmDataPair("7", 7));
			defineNum.Add(new CFtmDataPair("8", 8));
			ComboDataBind(cboDSCHDefineNum, defineNum);
			defineNum = null;

			// The soft-bit sizes are listed in ascending order. This single list instance is bound
			// to all eight partition combo boxes.
			ArrayList pInfo = new ArrayList();
			pInfo.Add(new CFtmDataPair("HMS800", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS800));
			pInfo.Add(new CFtmDataPair("HMS1600", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS1600));
			pInfo.Add(new CFtmDataPair("HMS2400", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS2400));
			pInfo.Add(new CFtmDataPair("HMS3200", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS3200));
			pInfo.Add(new CFtmDataPair("HMS4000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS4000));
			pInfo.Add(new CFtmDataPair("HMS4800", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS4800));
			pInfo.Add(new CFtmDataPair("HMS5600", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS5600));
			pInfo.Add(new CFtmDataPair("HMS6400", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS6400));
			pInfo.Add(new CFtmDataPair("HMS7200", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS7200));
			pInfo.Add(new CFtmDataPair("HMS8000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS8000));
			pInfo.Add(new CFtmDataPair("HMS8800", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS8800));
			pInfo.Add(new CFtmDataPair("HMS9600", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS9600));
			pInfo.Add(new CFtmDataPair("HMS10400", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS10400));
			pInfo.Add(new CFtmDataPair("HMS11200", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS11200));
			pInfo.Add(new CFtmDataPair("HMS12000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS12000));
			pInfo.Add(new CFtmDataPair("HMS12800", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS12800));
			pInfo.Add(new CFtmDataPair("HMS13600", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS13600));
			pInfo.Add(new CFtmDataPair("HMS14400", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS14400));
			pInfo.Add(new CFtmDataPair("HMS15200", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS15200));
			pInfo.Add(new CFtmDataPair("HMS16000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS16000));
			pInfo.Add(new CFtmDataPair("HMS17600", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS17600));
			pInfo.Add(new CFtmDataPair("HMS19200", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS19200));
			pInfo.Add(new CFtmDataPair("HMS20800", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS20800));
			pInfo.Add(new CFtmDataPair("HMS22400", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS22400));
			pInfo.Add(new CFtmDataPair("HMS24000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS24000));
			pInfo.Add(new CFtmDataPair("HMS25600", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS25600));
			pInfo.Add(new CFtmDataPair("HMS27200", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS27200));
			pInfo.Add(new CFtmDataPair("HMS28800", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS28800));
			pInfo.Add(new CFtmDataPair("HMS30400", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS30400));
			pInfo.Add(new CFtmDataPair("HMS32000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS32000));
			pInfo.Add(new CFtmDataPair("HMS36000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS36000));
			pInfo.Add(new CFtmDataPair("HMS40000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS40000));
			pInfo.Add(new CFtmDataPair("HMS44000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS44000));
			pInfo.Add(new CFtmDataPair("HMS48000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS48000));
			pInfo.Add(new CFtmDataPair("HMS52000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS52000));
			pInfo.Add(new CFtmDataPair("HMS56000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS56000));
			pInfo.Add(new CFtmDataPair("HMS60000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS60000));
			pInfo.Add(new CFtmDataPair("HMS64000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS64000));
			pInfo.Add(new CFtmDataPair("HMS68000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS68000));
			pInfo.Add(new CFtmDataPair("HMS72000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS72000));
			pInfo.Add(new CFtmDataPair("HMS76000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS76000));
			pInfo.Add(new CFtmDataPair("HMS80000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS80000));
			pInfo.Add(new CFtmDataPair("HMS88000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS88000));
			pInfo.Add(new CFtmDataPair("HMS96000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS96000));
			pInfo.Add(new CFtmDataPair("HMS104000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS104000));
			pInfo.Add(new CFtmDataPair("HMS112000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS112000));
			pInfo.Add(new CFtmDataPair("HMS120000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS120000));
			pInfo.Add(new CFtmDataPair("HMS128000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS128000));
			pInfo.Add(new CFtmDataPair("HMS136000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS136000));
			pInfo.Add(new CFtmDataPair("HMS144000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS144000));
			pInfo.Add(new CFtmDataPair("HMS152000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS152000));
			pInfo.Add(new CFtmDataPair("HMS160000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS160000));
			pInfo.Add(new CFtmDataPair("HMS176000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS176000));
			pInfo.Add(new CFtmDataPair("HMS192000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS192000));
			pInfo.Add(new CFtmDataPair("HMS208000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS208000));
			pInfo.Add(new CFtmDataPair("HMS224000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS224000));
			pInfo.Add(new CFtmDataPair("HMS240000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS240000));
			pInfo.Add(new CFtmDataPair("HMS256000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS256000));
			pInfo.Add(new CFtmDataPair("HMS272000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS272000));
			pInfo.Add(new CFtmDataPair("HMS288000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS288000));
			pInfo.Add(new CFtmDataPair("HMS304000", FTM_HSDPA_BLER_DSCH_HARQ_SoftBits.HMS304000));
			ComboDataBind(cboMemPrtInfo0, pInfo);
			ComboDataBind(cboMemPrtInfo1, pInfo);
			ComboDataBind(cboMemPrtInfo2, pInfo);
			ComboDataBind(cboMemPrtInfo3, pInfo);
			ComboDataBind(cboMemPrtInfo4, pInfo);
			ComboDataBind(cboMemPrtInfo5, pInfo);
			ComboDataBind(cboMemPrtInfo6, pInfo);
			ComboDataBind(cboMemPrtInfo7, pInfo);
			pInfo = null;

			// The H-RNTI Tag "43690" lies inside the 0 to 65535 range of the FTM_USHORT it is sent
			// as. Unlike the text boxes, the check box gets a bool Tag and the combo boxes get
			// integer Tags.
			txtDSCHRNTI.Tag = "43690";
			chkMemParValid.Tag = true;
			cboDSCHDefineNum.Tag = 2;

			// All eight partitions receive the same Tag, 11.
			cboMemPrtInfo0.Tag = 11;
			cboMemPrtInfo1.Tag = 11;
			cboMemPrtInfo2.Tag = 11;
			cboMemPrtInfo3.Tag = 11;
			cboMemPrtInfo4.Tag = 11;
			cboMemPrtInfo5.Tag = 11;
			cboMemPrtInfo6.Tag = 11;
			cboMemPrtInfo7.Tag = 11;

			ftmAction tmp2 = new ftmAction(this);
			tmp2.apiTestName = "QLIB_FTM_HSDPA_BLER_Configure_HS_DSCH";
			tmp2.testBriefDesp = "Configure HS-DSCH";
			ArrayList tmp3 = new ArrayList();
			ftmCtrlData txtDSCHRNTI1 = new ftmCtrlData(txtDSCHRNTI, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData cboDSCHDefineNum1 = new ftmCtrlData(cboDSCHDefineNum, FTMDATASIZE.FTM_UCHAR);
			// The check box is sent as a single unsigned byte, between the process count and
			// partition 0.
			ftmCtrlData chkMemParValid1 = new ftmCtrlData(chkMemParValid, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData cboMemPrtInfo01 = new ftmCtrlData(cboMemPrtInfo0, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData cboMemPrtInfo11 = new ftmCtrlData(cboMemPrtInfo1, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData cboMemPrtInfo21 = new ftmCtrlData(cboMemPrtInfo2, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData cboMemPrtInfo31 = new ftmCtrlData(cboMemPrtInfo3, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData cboMemPrtInfo41 = new ftmCtrlData(cboMemPrtInfo4, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData cboMemPrtInfo51 = new ftmCtrlData(cboMemPrtInfo5, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData cboMemPrtInfo61 = new ftmCtrlData(cboMemPrtInfo6, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData cboMemPrtInfo71 = new ftmCtrlData(cboMemPrtInfo7, FTMDATASIZE.FTM_UCHAR);
			tmp2.addInput(txtDSCHRNTI1);
			tmp2.addInput(cboDSCHDefineNum1);
			tmp2.addInput(chkMemParValid1);
			tmp2.addInput(cboMemPrtInfo01);
			tmp2.addInput(cboMemPrtInfo11);
			tmp2.addInput(cboMemPrtInfo21);
			tmp2.addInput(cboMemPrtInfo31);
			tmp2.addInput(cboMemPrtInfo41);
			tmp2.addInput(cboMemPrtInfo51);
			tmp2.addInput(cboMemPrtInfo61);
			tmp2.addInput(cboMemPrtInfo71);
			tmp3.Add(tmp2);
			Actions2Button(tmp3, bnConfigDSCH);
		}

		/// <summary>
		/// Builds the HS-SCCH command: the code count followed by four code fields, each one byte.
		/// All four code boxes are always attached. The count combo box, which offers 1 to 4, does
		/// not change how many inputs are sent.
		/// </summary>
		void configSCCH()
		{
			ctrlTable.Add(txtSCCHCode1.Name, txtSCCHCode1);
			ctrlTable.Add(txtSCCHCode2.Name, txtSCCHCode2);
			ctrlTable.Add(txtSCCHCode3.Name, txtSCCHCode3);
			ctrlTable.Add(txtSCCHCode4.Name, txtSCCHCode4);
			ctrlTable.Add(cboSCCHCodeNum.Name, cboSCCHCodeNum);


			ArrayList defineNum = new ArrayList();
			defineNum.Add(new CFtmDataPair("1", 1));
			defineNum.Add(new CFtmDataPair("2", 2));
			defineNum.Add(new CFtmDataPair("3", 3));
			defineNum.Add(new CFtmDataPair("4", 4));
			ComboDataBind(cboSCCHCodeNum, defineNum);
			defineNum = null;

			// The count box gets the integer Tag 0. The first code box gets "2" and the other
			// three get "0".
			cboSCCHCodeNum.Tag = 0;
			txtSCCHCode1.Tag = "2";
			txtSCCHCode2.Tag = "0";
			txtSCCHCode3.Tag = "0";
			txtSCCHCode4.Tag = "0";

			ftmAction tmp = new ftmAction(this);
			tmp.apiTestName = "QLIB_FTM_HSDPA_BLER_Configure_HS_SCCH";
			tmp.testBriefDesp = "Configure HS-SCCH";
			ArrayList tmp2 = new ArrayList();
			ftmCtrlData cboSCCHCodeNum1 = new ftmCtrlData(cboSCCHCodeNum, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData txtSCCHCode11 = new ftmCtrlData(txtSCCHCode1, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData txtSCCHCode21 = new ftmCtrlData(txtSCCHCode2, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData txtSCCHCode31 = new ftmCtrlData(txtSCCHCode3, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData txtSCCHCode41 = new ftmCtrlData(txtSCCHCode4, FTMDATASIZE.FTM_UCHAR);
			tmp.addInput(cboSCCHCodeNum1);
			tmp.addInput(txtSCCHCode11);
			tmp.addInput(txtSCCHCode21);
			tmp.addInput(txtSCCHCode31);
			tmp.addInput(txtSCCHCode41);
			tmp2.Add(tmp);

			Actions2Button(tmp2, bnConfigSCCH);
		}

		/// <summary>
		/// This command has no inputs, so pressing bnStopHSDPASession sends only the HSDPA stop
		/// request.
		/// </summary>
		void stopHSDPASession()
		{
			ftmAction tmp = new ftmAction(this);
			tmp.apiTestName = "QLIB_FTM_HSDPA_BER_StopSession";
			tmp.testBriefDesp = "Stop HSDPA Non-signaling session";
			ArrayList tmp1 = new ArrayList();
			tmp1.Add(tmp);
			Actions2Button(tmp1, bnStopHSDPASession);
		}

		/// <summary>
		/// Sends one input, the radio link PSC, as FTM_USHORT; its Tag is "0".
		/// </summary>
		void configPDSCH()
		{
			ctrlTable.Add(txtPDSCHScrCode.Name, txtPDSCHScrCode);
			txtPDSCHScrCode.Tag = "0";

			ftmAction tmp = new ftmAction(this);
			tmp.apiTestName = "QLIB_FTM_HSDPA_BLER_Configure_PDSCH";
			tmp.testBriefDesp = "Configure the HS-PDSCH";
			ArrayList tmp2 = new ArrayList();
			ftmCtrlData txtPDSCHScrCode1 = new ftmCtrlData(txtPDSCHScrCode, FTMDATASIZE.FTM_USHORT);
			tmp.addInput(txtPDSCHScrCode1);
			tmp2.Add(tmp);
			Actions2Button(tmp2, bnConfigPDSCH);
		}

		/// <summary>
		/// Offers four HSDPA channels. Each item holds its bitmask enum cast to UInt32 and starts
		/// unchecked. The whole checked list is then registered as one FTM_UCHAR input, so whatever
		/// value it yields must fit in a single byte.
		/// </summary>
		void reconfigChannel()
		{
			ctrlTable.Add(clBoxRecfgCH.Name, clBoxRecfgCH);

			ArrayList tmp = new ArrayList();
			tmp.Add(new CFtmCheckedListItem("HS-DSCH", (UInt32)FTM_HSDPA_BLER_RECFG_CH_BMASK.DSCH, false));
			tmp.Add(new CFtmCheckedListItem("HS-PDSCH", (UInt32)FTM_HSDPA_BLER_RECFG_CH_BMASK.HS_PDSCH, false));
			tmp.Add(new CFtmCheckedListItem("HS-SCCH", (UInt32)FTM_HSDPA_BLER_RECFG_CH_BMASK.HS_SCCH, false));
			tmp.Add(new CFtmCheckedListItem("HS-DPCCH", (UInt32)FTM_HSDPA_BLER_RECFG_CH_BMASK.HS_DPCCH, false));
			CheckedListDataBind(clBoxRecfgCH, tmp);

			ftmAction tmp2 = new ftmAction(this);
			tmp2.apiTestName = "QLIB_FTM_HSDPA_BLER_Reconfigure_HS";
			tmp2.testBriefDesp = "Re-Configure HSDPA channel(s)";
			ArrayList tmp3 = new ArrayList();
			ftmCtrlData chlist1 = new ftmCtrlData(clBoxRecfgCH, FTMDATASIZE.FTM_UCHAR);
			tmp2.addInput(chlist1);
			tmp3.Add(tmp2);

			Actions2Button(tmp3, bnReConfigure);
		}

		/// <summary>
		/// Like the stop commands, the HSDPA start command takes no inputs.
		/// </summary>
		void startHSDPASession()
		{
			ftmAction tmp = new ftmAction(this);
			tmp.apiTestName = "QLIB_FTM_HSDPA_BER_StartSession";
			tmp.testBriefDesp = "Start a HSDPA BER Session.";
			ArrayList tmp1 = new ArrayList();
			tmp1.Add(tmp);
			Actions2Button(tmp1, bnStartHSDPASession);

		}

		/// <summary>
		/// Stops the WCDMA session with a command that has no inputs, attached to bnStopSession.
		/// </summary>
		void stopSession()
		{
			ftmAction tmp = new ftmAction(this);
			tmp.apiTestName = "QLIB_FTM_WCDMA_BER_StopSession";
			tmp.testBriefDesp = "Stop WCDMA Non-signaling session";
			ArrayList tmp1 = new ArrayList();
			tmp1.Add(tmp);
			Actions2Button(tmp1, bnStopSession);
		}

		/// <summary>
		/// Builds the handover command with sixteen inputs. The first seven are the same RMC fields
		/// as setupRMCDCH. They are followed by Beta_c, Beta_d, the DPCCH power offset, N312, N313,
		/// N315, T312, T313 and the downlink channel.
		/// </summary>
		void handoverRMCDCH()
		{
			ctrlTable.Add(txtV2DLChanCode.Name, txtV2DLChanCode);
			ctrlTable.Add(txtV2DPCHScrCode.Name, txtV2DPCHScrCode);
			ctrlTable.Add(txtV2MaxTxPwr.Name, txtV2MaxTxPwr);
			ctrlTable.Add(txtV2CPICHScrCode.Name, txtV2CPICHScrCode);
			ctrlTable.Add(cboV2RMCType.Name, cboV2RMCType);
			ctrlTable.Add(cboV2PCAType.Name, cboV2PCAType);
			ctrlTable.Add(cboV2TPCSize.Name, cboV2TPCSize);
			ctrlTable.Add(txtV2DPCCHGainF.Name, txtV2DPCCHGainF);
			ctrlTable.Add(txtV2DPDCHGainF.Name, txtV2DPDCHGainF);
			ctrlTable.Add(txtV2DLChannel.Name, txtV2DLChannel);
			ctrlTable.Add(cboV2N312.Name, cboV2N312);
			ctrlTable.Add(cboV2N313.Name, cboV2N313);
			ctrlTable.Add(cboV2N315.Name, cboV2N315);
			ctrlTable.Add(txtV2T312.Name, txtV2T312);
			ctrlTable.Add(txtV2T313.Name, txtV2T313);
			ctrlTable.Add(txtV2DPCCHPwrOffset.Name, txtV2DPCCHPwrOffset);

			// Eight N312 choices are offered. The N313 and N315 lists below follow the same
			// pattern with their own enums.
			ArrayList tmp7 = new ArrayList();
			tmp7.Add(new CFtmDataPair("S1", FTM_WCDMA_BER_N312_Enum.FTM_WCDMA_BER_N312_s1));
			tmp7.Add(new CFtmDataPair("S50", FTM_WCDMA_BER_N312_Enum.FTM_WCDMA_BER_N312_s50));
			tmp7.Add(new CFtmDataPair("S100", FTM_WCDMA_BER_N312_Enum.FTM_WCDMA_BER_N312_s100));
			tmp7.Add(new CFtmDataPair("S200", FTM_WCDMA_BER_N312_Enum.FTM_WCDMA_BER_N312_s200));
			tmp7.Add(new CFtmDataPair("S400", FTM_WCDMA_BER_N312_Enum.FTM_WCDMA_BER_N312_s400));
			tmp7.Add(new CFtmDataPair("S600", FTM_WCDMA_BER_N312_Enum.FTM_WCDMA_BER_N312_s600));
			tmp7.Add(new CFtmDataPair("S800", FTM_WCDMA_BER_N312_Enum.FTM_WCDMA_BER_N312_s800));
			tmp7.Add(new CFtmDataPair("S1000", FTM_WCDMA_BER_N312_Enum.FTM_WCDMA_BER_N312_s1000));
			ComboDataBind(cboV2N312, tmp7);
			tmp7 = null;

			ArrayList tmp8 = new ArrayList();
			tmp8.Add(new CFtmDataPair("S1", FTM_WCDMA_BER_N313_Enum.FTM_WCDMA_BER_N313_s1));
			tmp8.Add(new CFtmDataPair("S2", FTM_WCDMA_BER_N313_Enum.FTM_WCDMA_BER_N313_s2));
			tmp8.Add(new CFtmDataPair("S4", FTM_WCDMA_BER_N313_Enum.FTM_WCDMA_BER_N313_s4));
			tmp8.Add(new CFtmDataPair("S10", FTM_WCDMA_BER_N313_Enum.FTM_WCDMA_BER_N313_s10));
			tmp8.Add(new CFtmDataPair("S20", FTM_WCDMA_BER_N313_Enum.FTM_WCDMA_BER_N313_s20));
			tmp8.Add(new CFtmDataPair("S50", FTM_WCDMA_BER_N313_Enum.FTM_WCDMA_BER_N313_s50));
			tmp8.Add(new CFtmDataPair("S100", FTM_WCDMA_BER_N313_Enum.FTM_WCDMA_BER_N313_s100));
			tmp8.Add(new CFtmDataPair("S200", FTM_WCDMA_BER_N313_Enum.FTM_WCDMA_BER_N313_s200));
			ComboDataBind(cboV2N313, tmp8);
			tmp8 = null;

			ArrayList tmp9 = new ArrayList();
			tmp9.Add(new CFtmDataPair("S1", FTM_WCDMA_BER_N315_Enum.FTM_WCDMA_BER_N315_s1));
			tmp9.Add(new CFtmDataPair("S50", FTM_WCDMA_BER_N315_Enum.FTM_WCDMA_BER_N315_s50));
			tmp9.Add(new CFtmDataPair("S100", FTM_WCDMA_BER_N315_Enum.FTM_WCDMA_BER_N315_s100));
			tmp9.Add(new CFtmDataPair("S200", FTM_WCDMA_BER_N315_Enum.FTM_WCDMA_BER_N315_s200));
			tmp9.Add(new CFtmDataPair("S400", FTM_WCDMA_BER_N315_Enum.FTM_WCDMA_BER_N315_s400));
			tmp9.Add(new CFtmDataPair("S600", FTM_WCDMA_BER_N315_Enum.FTM_WCDMA_BER_N315_s600));
			tmp9.Add(new CFtmDataPair("S800", FTM_WCDMA_BER_N315_Enum.FTM_WCDMA_BER_N315_s800));
			tmp9.Add(new CFtmDataPair("S1000", FTM_WCDMA_BER_N315_Enum.FTM_WCDMA_BER_N315_s1000));
			ComboDataBind(cboV2N315, tmp9);
			tmp9 = null;

			// For the fields shared with setupRMCDCH, the Tag values match it (Max Tx Pwr "24", DL
			// channel code "9", scrambling codes "0"). This method adds Beta_c "8", Beta_d "15",
			// DPCCH power offset "-60", T312 "1", T313 "3" and DL channel "10562".
			cboV2RMCType.Tag = 0;
			txtV2MaxTxPwr.Tag = "24";
			txtV2DPCHScrCode.Tag = "0";
			cboV2PCAType.Tag = 0;
			cboV2TPCSize.Tag = 0;
			txtV2CPICHScrCode.Tag = "0";
			txtV2DLChanCode.Tag = "9";
			txtV2DPCCHGainF.Tag = "8";
			txtV2DPDCHGainF.Tag = "15";
			txtV2DPCCHPwrOffset.Tag = "-60";

			cboV2N312.Tag = 0;
			cboV2N313.Tag = 4;
			cboV2N315.Tag = 0;
			txtV2T312.Tag = "1";
			txtV2T313.Tag = "3";
			txtV2DLChannel.Tag = "10562";

			cboV2RMCType.DropDownWidth = 150;
			ftmAction tmp = new ftmAction(this);
			tmp.apiTestName = "QLIB_FTM_WCDMA_BER_Handover_V2B";
			tmp.testBriefDesp = "Handover to a new RMC DCH Channel";
			ArrayList tmp2 = new ArrayList();
			ftmCtrlData rmcType = new ftmCtrlData(cboV2RMCType, FTMDATASIZE.FTM_UCHAR);
			// Here Max Tx Pwr is sent as FTM_INT, while setupRMCDCH sends its own Max Tx Pwr as
			// FTM_UCHAR.
			ftmCtrlData maxtxpwr = new ftmCtrlData(txtV2MaxTxPwr, FTMDATASIZE.FTM_INT);
			ftmCtrlData rmcScrCode1 = new ftmCtrlData(txtV2DPCHScrCode, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData pcaType1 = new ftmCtrlData(cboV2PCAType, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData tpcSize1 = new ftmCtrlData(cboV2TPCSize, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData cpichScrCode1 = new ftmCtrlData(txtV2CPICHScrCode, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData dlCode1 = new ftmCtrlData(txtV2DLChanCode, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrlGain1 = new ftmCtrlData(txtV2DPCCHGainF, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData dataGain1 = new ftmCtrlData(txtV2DPDCHGainF, FTMDATASIZE.FTM_UCHAR);
			// The DPCCH power offset is the only signed two-byte input in this command, so its
			// "-60" Tag fits.
			ftmCtrlData ctrlpwroffset1 = new ftmCtrlData(txtV2DPCCHPwrOffset, FTMDATASIZE.FTM_SHORT);
			ftmCtrlData n3121 = new ftmCtrlData(cboV2N312, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData n3131 = new ftmCtrlData(cboV2N313, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData n3151 = new ftmCtrlData(cboV2N315, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData t3121 = new ftmCtrlData(txtV2T312, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData t3131 = new ftmCtrlData(txtV2T313, FTMDATASIZE.FTM_UCHAR);
			// The downlink channel is sent last, as FTM_USHORT; "10562" fits within 0 to 65535.
			ftmCtrlData dlChan1 = new ftmCtrlData(txtV2DLChannel, FTMDATASIZE.FTM_USHORT);
			tmp.addInput(rmcType);
			tmp.addInput(maxtxpwr);
			tmp.addInput(rmcScrCode1);
			tmp.addInput(pcaType1);
			tmp.addInput(tpcSize1);
			tmp.addInput(cpichScrCode1);
			tmp.addInput(dlCode1);
			tmp.addInput(ctrlGain1);
			tmp.addInput(dataGain1);
			tmp.addInput(ctrlpwroffset1);
			tmp.addInput(n3121);
			tmp.addInput(n3131);
			tmp.addInput(n3151);
			tmp.addInput(t3121);
			tmp.addInput(t3131);
			tmp.addInput(dlChan1);
			tmp2.Add(tmp);
			Actions2Button(tmp2, bnHandoverV2);
		}

		/// <summary>
		/// Builds the RMC DCH setup command from seven inputs, in this order: RMC type, Max Tx Pwr,
		/// UL DPCH scrambling code, PCA type, TPC step size, CPICH scrambling code and DL channel
		/// code.
		/// </summary>
		void setupRMCDCH()
		{
			ctrlTable.Add(txtDLChanCode.Name, txtDLChanCode);
			ctrlTable.Add(txtDPCHScrCode.Name, txtDPCHScrCode);
			ctrlTable.Add(txtMaxTxPwr.Name, txtMaxTxPwr);
			ctrlTable.Add(txtPriCPICHScrCode.Name, txtPriCPICHScrCode);
			ctrlTable.Add(cboRMCType.Name, cboRMCType);
			ctrlTable.Add(cboULPCAType.Name, cboULPCAType);
			ctrlTable.Add(cboULTPCSize.Name, cboULTPCSize);

			cboRMCType.Tag = 0;
			txtMaxTxPwr.Tag = "24";
			txtDPCHScrCode.Tag = "0";
			cboULPCAType.Tag = 0;
			cboULTPCSize.Tag = 0;
			txtPriCPICHScrCode.Tag = "0";
			txtDLChanCode.Tag = "9";

			cboRMCType.DropDownWidth = 150;
			ftmAction tmp = new ftmAction(this);
			tmp.apiTestName = "QLIB_FTM_WCDMA_BER_SetupRMC_DCH";
			tmp.testBriefDesp = "Setup a RMC DCH Channel";
			ArrayList tmp2 = new ArrayList();
			ftmCtrlData rmcType = new ftmCtrlData(cboRMCType, FTMDATASIZE.FTM_UCHAR);
			// Max Tx Pwr is sent as one unsigned byte here, so its value must lie in 0 to 255; the
			// Tag "24" does.
			ftmCtrlData maxtxpwr = new ftmCtrlData(txtMaxTxPwr, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData rmcScrCode1 = new ftmCtrlData(txtDPCHScrCode, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData pcaType1 = new ftmCtrlData(cboULPCAType, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData tpcSize1 = new ftmCtrlData(cboULTPCSize, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData cpichScrCode1 = new ftmCtrlData(txtPriCPICHScrCode, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData dlCode1 = new ftmCtrlData(txtDLChanCode, FTMDATASIZE.FTM_USHORT);
			tmp.addInput(rmcType);
			tmp.addInput(maxtxpwr);
			tmp.addInput(rmcScrCode1);
			tmp.addInput(pcaType1);
			tmp.addInput(tpcSize1);
			tmp.addInput(cpichScrCode1);
			tmp.addInput(dlCode1);
			tmp2.Add(tmp);
			Actions2Button(tmp2, bnSetupRMCDCH);

		}


		/// <summary>
		/// Sends one FTM_USHORT input, the RF channel. Its Tag "10562" fits within 0 to 65535.
		/// </summary>
		void acquirePilot()
		{
			ctrlTable.Add(txtAcquireChannel.Name, txtAcquireChannel);
			// startSession attaches the same digitOnly_KeyPress handler to txtTimeOut.
			txtAcquireChannel.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);
			txtAcquireChannel.Tag = "10562";

			ftmAction tmp = new ftmAction(this);
			tmp.apiTestName = "QLIB_FTM_WCDMA_BER_AcquirePilot";
			tmp.testBriefDesp = "Acquire a downlink pilot";
			ArrayList tmp2 = new ArrayList();
			ftmCtrlData txtAcquire1 = new ftmCtrlData(txtAcquireChannel, FTMDATASIZE.FTM_USHORT);
			tmp.addInput(txtAcquire1);
			tmp2.Add(tmp);
			Actions2Button(tmp2, bnAcquirePilot);
		}
		/// <summary>
		/// Attaches the uplink TFCS command to the combo box itself through Actions2ComboBox, with
		/// no button. Its only input is that combo box's value, sent as one byte. Unlike the
		/// button-driven fields, this control is not added to ctrlTable and gets no Tag.
		/// </summary>
		void ulTFCSConfig()
		{
			ftmAction tmp = new ftmAction(this);
			tmp.apiTestName = "QMCC_FTM_WCDMA_BER_RMC_DCH_UL_TFCS_Config_Req";
			tmp.testBriefDesp = "Config uplink TFCS";
			ArrayList tmp2 = new ArrayList();
			ftmCtrlData ULTfcs1 = new ftmCtrlData(cboUplinkTFCS, FTMDATASIZE.FTM_UCHAR);
			tmp.addInput(ULTfcs1);
			tmp2.Add(tmp);
			Actions2ComboBox(tmp2, cboUplinkTFCS);
		}

		/// <summary>
		/// This is the downlink counterpart of ulTFCSConfig, reading cboDownLinkTFCS.
		/// </summary>
		void dlTFCSConfig()
		{
			ftmAction tmp = new ftmAction(this);
			tmp.apiTestName = "QMCC_FTM_WCDMA_BER_RMC_DCH_DL_TFCS_Config_Req";
			tmp.testBriefDesp = "Config down link TFCS";
			ArrayList tmp2 = new ArrayList();
			ftmCtrlData DLTfcs1 = new ftmCtrlData(cboDownLinkTFCS, FTMDATASIZE.FTM_UCHAR);
			tmp.addInput(DLTfcs1);
			tmp2.Add(tmp);
			Actions2ComboBox(tmp2, cboDownLinkTFCS);
		}

		/// <summary>
		/// The timeout box, labelled in ms, is sent as FTM_ULONG with Tag "2000". The description
		/// text tells the user to acquire after starting, and the layout matches: the Start WCDMA
		/// group sits above the Acquire Pilot group.
		/// </summary>
		void startSession()
		{
			ctrlTable.Add(txtTimeOut.Name, txtTimeOut);
			txtTimeOut.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);
			txtTimeOut.Tag = "2000";
			ftmAction tmp = new ftmAction(this);
			tmp.apiTestName = "QLIB_FTM_WCDMA_BER_StartSession";
			tmp.testBriefDesp = "Start a WCDMA BER Session. Acquisition should be called after this";
			ArrayList tmp2 = new ArrayList();
			ftmCtrlData tmp1 = new ftmCtrlData(txtTimeOut, FTMDATASIZE.FTM_ULONG);
			tmp.addInput(tmp1);
			tmp2.Add(tmp);
			Actions2Button(tmp2, bnStartBERSession);

		}
	}
}
