/*
 * Builds a Windows Forms test page for GSM and EGPRS non-signaling BER work and binds each button
 * to a list of ftmAction objects, each naming one QLIB API. The constructor lays out the controls,
 * fills the band, slot and loopback combo boxes from shared lookup lists, and prepares one mode-ID
 * action. It then calls one setup method per button. Each setup method registers its controls in
 * ctrlTable, stores a per-control value in Tag, describes the call's inputs and outputs as
 * ftmCtrlData entries with a fixed data size, and passes the action list to Actions2Button. Every
 * action button in the GSM NS Controls group shares the same mode-ID action ahead of its own call,
 * so SetModeID must run before those setup methods.
 */
using System;
using OBVIRO.Services.FTM;

namespace QRCT.GUI
{
    /// <summary>
    /// Derives from genericTestApi and uses its ctrlTable, ComboDataBind, Actions2Button,
    /// digitOnly_KeyPress and loadDefaultValues_Load members; the code shown here only wires
    /// controls to actions and makes no API call itself.
    /// </summary>
    public class pageGSMBERSession : genericTestApi
    {
        private System.Windows.Forms.Button bnStartBERSession;
        private System.Windows.Forms.TextBox txtTimeOut;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button bnHandover;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Button bnStopSession;
        private System.Windows.Forms.Button bnAssignBCCH;
        private System.Windows.Forms.TextBox txtAssignChannel;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.ComboBox cboAssignBand;
        private System.Windows.Forms.Button bnAssignTraffic;
        private System.Windows.Forms.ComboBox cboTCHSlot;
        private System.Windows.Forms.ComboBox cboTCHMode;
        private System.Windows.Forms.ComboBox cboLoopbackType;
        private System.Windows.Forms.TextBox txtHdPwrLevel;
        private System.Windows.Forms.ComboBox cboHdLpBkType;
        private System.Windows.Forms.ComboBox cboHdSlot;
        private System.Windows.Forms.TextBox txtHdTSC;
        private System.Windows.Forms.ComboBox cboHdBand;
        private System.Windows.Forms.Label Channel;
        private System.Windows.Forms.TextBox txtHdChannel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cboHdMode;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtRxLev;
        private System.Windows.Forms.Button bnGetRxLevel;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtRxBraneno;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button bnReleaseTCH;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.Button bnReleaseAllTBFs;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Button bnEstbSRBLpBk;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.TextBox txtULTSC;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox chkULSlot1Active;
        private System.Windows.Forms.CheckBox chkULSlot2Active;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtULUSF;
        private System.Windows.Forms.Button bnConfigULTBF;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cboULSlot1Num;
        private System.Windows.Forms.ComboBox cboULSlot2Num;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtULGamma;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtEGPRSRx;
        private System.Windows.Forms.Button bnEGPRSGetRx;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.CheckBox chkDLSlot1Active;
        private System.Windows.Forms.CheckBox chkDLSlot2Active;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox cboDLBand;
        private System.Windows.Forms.TextBox txtDLTSC;
        private System.Windows.Forms.TextBox txtDLChannel;
        private System.Windows.Forms.Button bnConfigDLTBF;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox cboDLSlot1Num;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox cboDLSlot2Num;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtDLTFI;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.ComboBox cboEGPRSBand;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtEGPRSChannel;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Button bnEGPRSBCCH;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.Button bnLoadDefault;
        private System.Windows.Forms.GroupBox groupBox17;
        private System.Windows.Forms.Button bnSetLBType;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.ComboBox cboStandaloneLBType;
        private System.Windows.Forms.GroupBox groupBox18;
        /// <summary>
        /// Sits inside the "Start Log" group; its actions are added by the constructor through
        /// AddActions with an empty string.
        /// </summary>
        private pageSeBerCommon pageSeBerCommon1;
        private System.Windows.Forms.GroupBox groupBox19;
        private System.Windows.Forms.GroupBox groupBox20;
        private System.Windows.Forms.Button bnSeBer_BitReordering;
        private System.Windows.Forms.CheckBox chkSeBer_ReorderBits;
        private System.Windows.Forms.GroupBox groupBox21;
        /// <summary>
        /// Same type as GSMBEREvent; the constructor passes "EDGE" here and "GSM" there, which is
        /// the only thing that sets the two instances apart.
        /// </summary>
        private pageBEREventStatus EDGEBEREvent;
        private System.Windows.Forms.GroupBox groupBox22;
        private pageBEREventStatus GSMBEREvent;
        /// <summary>
        /// Its actions are added through the argument-less AddAction call in the constructor.
        /// </summary>
        private pageSEBERStat pageSEBERStat1;
        private System.Windows.Forms.TextBox txtRxLevelRSSI;
        private System.Windows.Forms.TextBox txtRxLeveldBm;
        private System.Windows.Forms.Button bnRxLevel;
        private System.Windows.Forms.GroupBox groupBox23;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Mode passed to the constructor, kept so SetModeID can build the mode-ID input from it.
        /// </summary>
        private QMSL_FTM_MODE_ID mModeID;
        /// <summary>
        /// Value input of the mode-ID action, rebuilt on every SetModeID call.
        /// </summary>
        private ftmValueData m_ModeIDData;
        /// <summary>
        /// Created once and then shared: the same object is placed at the head of every GSM NS
        /// button's action list.
        /// </summary>
        private ftmAction m_ModeIDAction;

        /// <summary>
        /// Creates every control, nests the controls in group boxes and sets positions, sizes and
        /// tab order. Layout is suspended on each container first and resumed at the end without
        /// forcing an immediate layout pass. GSM controls go in groupBox7, EGPRS controls in
        /// groupBox8, single-ended BER controls in groupBox18, and the RSSI/dBm boxes in
        /// groupBox23. No events are attached here; the constructor wires the buttons afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.bnStartBERSession = new System.Windows.Forms.Button();
            this.txtTimeOut = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bnAssignBCCH = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtAssignChannel = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cboAssignBand = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.bnAssignTraffic = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.cboTCHSlot = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cboTCHMode = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboLoopbackType = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cboHdMode = new System.Windows.Forms.ComboBox();
            this.Channel = new System.Windows.Forms.Label();
            this.txtHdChannel = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtHdPwrLevel = new System.Windows.Forms.TextBox();
            this.bnHandover = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.cboHdLpBkType = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cboHdSlot = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtHdTSC = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cboHdBand = new System.Windows.Forms.ComboBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.bnStopSession = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtRxBraneno = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtRxLev = new System.Windows.Forms.TextBox();
            this.bnGetRxLevel = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.bnReleaseTCH = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.bnLoadDefault = new System.Windows.Forms.Button();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.bnSetLBType = new System.Windows.Forms.Button();
            this.label31 = new System.Windows.Forms.Label();
            this.cboStandaloneLBType = new System.Windows.Forms.ComboBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.bnReleaseAllTBFs = new System.Windows.Forms.Button();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.bnEstbSRBLpBk = new System.Windows.Forms.Button();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.txtULTSC = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.chkULSlot1Active = new System.Windows.Forms.CheckBox();
            this.chkULSlot2Active = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtULUSF = new System.Windows.Forms.TextBox();
            this.bnConfigULTBF = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.cboULSlot1Num = new System.Windows.Forms.ComboBox();
            this.cboULSlot2Num = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtULGamma = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtEGPRSRx = new System.Windows.Forms.TextBox();
            this.bnEGPRSGetRx = new System.Windows.Forms.Button();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.chkDLSlot1Active = new System.Windows.Forms.CheckBox();
            this.chkDLSlot2Active = new System.Windows.Forms.CheckBox();
            this.label21 = new System.Windows.Forms.Label();
            this.cboDLBand = new System.Windows.Forms.ComboBox();
            this.txtDLTSC = new System.Windows.Forms.TextBox();
            this.txtDLChannel = new System.Windows.Forms.TextBox();
            this.bnConfigDLTBF = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.cboDLSlot1Num = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.cboDLSlot2Num = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtDLTFI = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.cboEGPRSBand = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtEGPRSChannel = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.bnEGPRSBCCH = new System.Windows.Forms.Button();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.chkSeBer_ReorderBits = new System.Windows.Forms.CheckBox();
            this.bnSeBer_BitReordering = new System.Windows.Forms.Button();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.pageSeBerCommon1 = new pageSeBerCommon();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.EDGEBEREvent = new pageBEREventStatus();
            this.groupBox22 = new System.Windows.Forms.GroupBox();
            this.GSMBEREvent = new pageBEREventStatus();
            this.pageSEBERStat1 = new pageSEBERStat();
            this.txtRxLevelRSSI = new System.Windows.Forms.TextBox();
            this.txtRxLeveldBm = new System.Windows.Forms.TextBox();
            this.bnRxLevel = new System.Windows.Forms.Button();
            this.groupBox23 = new System.Windows.Forms.GroupBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.groupBox20.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.groupBox21.SuspendLayout();
            this.groupBox22.SuspendLayout();
            this.groupBox23.SuspendLayout();
            this.SuspendLayout();
            // 
            // bnStartBERSession
            // 
            this.bnStartBERSession.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnStartBERSession.Location = new System.Drawing.Point(8, 40);
            this.bnStartBERSession.Name = "bnStartBERSession";
            this.bnStartBERSession.Size = new System.Drawing.Size(110, 20);
            this.bnStartBERSession.TabIndex = 1;
            this.bnStartBERSession.Text = "Start GSM";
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
            this.label1.Location = new System.Drawing.Point(112, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "Timeout(ms)";
            // 
            // bnAssignBCCH
            // 
            this.bnAssignBCCH.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnAssignBCCH.Location = new System.Drawing.Point(8, 64);
            this.bnAssignBCCH.Name = "bnAssignBCCH";
            this.bnAssignBCCH.Size = new System.Drawing.Size(110, 20);
            this.bnAssignBCCH.TabIndex = 2;
            this.bnAssignBCCH.Text = "GSM BCCH";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(112, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "ARFCN";
            // 
            // txtAssignChannel
            // 
            this.txtAssignChannel.Location = new System.Drawing.Point(8, 16);
            this.txtAssignChannel.Name = "txtAssignChannel";
            this.txtAssignChannel.TabIndex = 0;
            this.txtAssignChannel.Text = "";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.bnStartBERSession,
                                                                                    this.txtTimeOut,
                                                                                    this.label1});
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(8, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 72);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.cboAssignBand,
                                                                                    this.label36,
                                                                                    this.label2,
                                                                                    this.txtAssignChannel,
                                                                                    this.bnAssignBCCH});
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox2.Location = new System.Drawing.Point(8, 88);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(200, 96);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // cboAssignBand
            // 
            this.cboAssignBand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAssignBand.Location = new System.Drawing.Point(8, 40);
            this.cboAssignBand.Name = "cboAssignBand";
            this.cboAssignBand.Size = new System.Drawing.Size(100, 21);
            this.cboAssignBand.TabIndex = 1;
            // 
            // label36
            // 
            this.label36.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label36.Location = new System.Drawing.Point(112, 42);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(40, 16);
            this.label36.TabIndex = 7;
            this.label36.Text = "Band";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.bnAssignTraffic,
                                                                                    this.label7,
                                                                                    this.cboTCHSlot,
                                                                                    this.label6,
                                                                                    this.cboTCHMode,
                                                                                    this.label3,
                                                                                    this.cboLoopbackType});
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Location = new System.Drawing.Point(216, 16);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(192, 120);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            // 
            // bnAssignTraffic
            // 
            this.bnAssignTraffic.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnAssignTraffic.Location = new System.Drawing.Point(8, 88);
            this.bnAssignTraffic.Name = "bnAssignTraffic";
            this.bnAssignTraffic.Size = new System.Drawing.Size(110, 20);
            this.bnAssignTraffic.TabIndex = 3;
            this.bnAssignTraffic.Text = "Assign TCH";
            // 
            // label7
            // 
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label7.Location = new System.Drawing.Point(112, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(64, 16);
            this.label7.TabIndex = 4;
            this.label7.Text = "TCH Slot";
            // 
            // cboTCHSlot
            // 
            this.cboTCHSlot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTCHSlot.Location = new System.Drawing.Point(8, 16);
            this.cboTCHSlot.Name = "cboTCHSlot";
            this.cboTCHSlot.Size = new System.Drawing.Size(100, 21);
            this.cboTCHSlot.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label6.Location = new System.Drawing.Point(144, 66);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(32, 16);
            this.label6.TabIndex = 6;
            this.label6.Text = "Mode";
            // 
            // cboTCHMode
            // 
            this.cboTCHMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTCHMode.Location = new System.Drawing.Point(8, 64);
            this.cboTCHMode.Name = "cboTCHMode";
            this.cboTCHMode.Size = new System.Drawing.Size(130, 21);
            this.cboTCHMode.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(144, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "LB Type";
            // 
            // cboLoopbackType
            // 
            this.cboLoopbackType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLoopbackType.Location = new System.Drawing.Point(8, 40);
            this.cboLoopbackType.Name = "cboLoopbackType";
            this.cboLoopbackType.Size = new System.Drawing.Size(130, 21);
            this.cboLoopbackType.TabIndex = 1;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.label5,
                                                                                    this.cboHdMode,
                                                                                    this.Channel,
                                                                                    this.txtHdChannel,
                                                                                    this.label17,
                                                                                    this.txtHdPwrLevel,
                                                                                    this.bnHandover,
                                                                                    this.label12,
                                                                                    this.cboHdLpBkType,
                                                                                    this.label13,
                                                                                    this.cboHdSlot,
                                                                                    this.label15,
                                                                                    this.txtHdTSC,
                                                                                    this.label16,
                                                                                    this.cboHdBand});
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox4.Location = new System.Drawing.Point(216, 136);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(192, 216);
            this.groupBox4.TabIndex = 7;
            this.groupBox4.TabStop = false;
            // 
            // label5
            // 
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label5.Location = new System.Drawing.Point(144, 138);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(30, 16);
            this.label5.TabIndex = 13;
            this.label5.Text = "Mode";
            // 
            // cboHdMode
            // 
            this.cboHdMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHdMode.Location = new System.Drawing.Point(8, 136);
            this.cboHdMode.Name = "cboHdMode";
            this.cboHdMode.Size = new System.Drawing.Size(130, 21);
            this.cboHdMode.TabIndex = 5;
            // 
            // Channel
            // 
            this.Channel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Channel.Location = new System.Drawing.Point(112, 19);
            this.Channel.Name = "Channel";
            this.Channel.Size = new System.Drawing.Size(72, 14);
            this.Channel.TabIndex = 8;
            this.Channel.Text = "ARFCN";
            // 
            // txtHdChannel
            // 
            this.txtHdChannel.Location = new System.Drawing.Point(8, 16);
            this.txtHdChannel.Name = "txtHdChannel";
            this.txtHdChannel.TabIndex = 0;
            this.txtHdChannel.Text = "";
            // 
            // label17
            // 
            this.label17.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label17.Location = new System.Drawing.Point(112, 162);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(72, 16);
            this.label17.TabIndex = 14;
            this.label17.Text = "Power Level";
            // 
            // txtHdPwrLevel
            // 
            this.txtHdPwrLevel.Location = new System.Drawing.Point(8, 160);
            this.txtHdPwrLevel.Name = "txtHdPwrLevel";
            this.txtHdPwrLevel.TabIndex = 6;
            this.txtHdPwrLevel.Text = "";
            // 
            // bnHandover
            // 
            this.bnHandover.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnHandover.Location = new System.Drawing.Point(8, 184);
            this.bnHandover.Name = "bnHandover";
            this.bnHandover.Size = new System.Drawing.Size(110, 20);
            this.bnHandover.TabIndex = 7;
            this.bnHandover.Text = "Handover";
            // 
            // label12
            // 
            this.label12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label12.Location = new System.Drawing.Point(144, 90);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 16);
            this.label12.TabIndex = 11;
            this.label12.Text = "LB Type";
            // 
            // cboHdLpBkType
            // 
            this.cboHdLpBkType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHdLpBkType.Location = new System.Drawing.Point(8, 88);
            this.cboHdLpBkType.Name = "cboHdLpBkType";
            this.cboHdLpBkType.Size = new System.Drawing.Size(130, 21);
            this.cboHdLpBkType.TabIndex = 3;
            // 
            // label13
            // 
            this.label13.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label13.Location = new System.Drawing.Point(112, 66);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(40, 16);
            this.label13.TabIndex = 10;
            this.label13.Text = "Slot";
            // 
            // cboHdSlot
            // 
            this.cboHdSlot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHdSlot.Location = new System.Drawing.Point(8, 64);
            this.cboHdSlot.Name = "cboHdSlot";
            this.cboHdSlot.Size = new System.Drawing.Size(100, 21);
            this.cboHdSlot.TabIndex = 2;
            // 
            // label15
            // 
            this.label15.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label15.Location = new System.Drawing.Point(112, 114);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(48, 16);
            this.label15.TabIndex = 12;
            this.label15.Text = "TSC";
            // 
            // txtHdTSC
            // 
            this.txtHdTSC.Location = new System.Drawing.Point(8, 112);
            this.txtHdTSC.Name = "txtHdTSC";
            this.txtHdTSC.TabIndex = 4;
            this.txtHdTSC.Text = "";
            // 
            // label16
            // 
            this.label16.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label16.Location = new System.Drawing.Point(112, 42);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(64, 16);
            this.label16.TabIndex = 9;
            this.label16.Text = "Band";
            // 
            // cboHdBand
            // 
            this.cboHdBand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHdBand.Location = new System.Drawing.Point(8, 40);
            this.cboHdBand.Name = "cboHdBand";
            this.cboHdBand.Size = new System.Drawing.Size(100, 21);
            this.cboHdBand.TabIndex = 1;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.bnStopSession});
            this.groupBox9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox9.Location = new System.Drawing.Point(8, 328);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(200, 48);
            this.groupBox9.TabIndex = 4;
            this.groupBox9.TabStop = false;
            // 
            // bnStopSession
            // 
            this.bnStopSession.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnStopSession.Location = new System.Drawing.Point(8, 14);
            this.bnStopSession.Name = "bnStopSession";
            this.bnStopSession.Size = new System.Drawing.Size(110, 20);
            this.bnStopSession.TabIndex = 0;
            this.bnStopSession.Text = "Stop GSM";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.label8,
                                                                                    this.txtRxBraneno,
                                                                                    this.label4,
                                                                                    this.txtRxLev,
                                                                                    this.bnGetRxLevel});
            this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox5.Location = new System.Drawing.Point(8, 184);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(200, 96);
            this.groupBox5.TabIndex = 2;
            this.groupBox5.TabStop = false;
            // 
            // label8
            // 
            this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label8.Location = new System.Drawing.Point(112, 42);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 16);
            this.label8.TabIndex = 8;
            this.label8.Text = "RxBraneno-Full";
            // 
            // txtRxBraneno
            // 
            this.txtRxBraneno.Location = new System.Drawing.Point(8, 40);
            this.txtRxBraneno.Name = "txtRxBraneno";
            this.txtRxBraneno.ReadOnly = true;
            this.txtRxBraneno.TabIndex = 1;
            this.txtRxBraneno.Text = "";
            // 
            // label4
            // 
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(112, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 16);
            this.label4.TabIndex = 5;
            this.label4.Text = "RxLev-Full";
            // 
            // txtRxLev
            // 
            this.txtRxLev.Location = new System.Drawing.Point(8, 16);
            this.txtRxLev.Name = "txtRxLev";
            this.txtRxLev.ReadOnly = true;
            this.txtRxLev.TabIndex = 0;
            this.txtRxLev.Text = "";
            // 
            // bnGetRxLevel
            // 
            this.bnGetRxLevel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnGetRxLevel.Location = new System.Drawing.Point(8, 64);
            this.bnGetRxLevel.Name = "bnGetRxLevel";
            this.bnGetRxLevel.Size = new System.Drawing.Size(110, 20);
            this.bnGetRxLevel.TabIndex = 2;
            this.bnGetRxLevel.Text = "Get Level Rx";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.bnReleaseTCH});
            this.groupBox6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox6.Location = new System.Drawing.Point(8, 280);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(200, 48);
            this.groupBox6.TabIndex = 3;
            this.groupBox6.TabStop = false;
            // 
            // bnReleaseTCH
            // 
            this.bnReleaseTCH.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnReleaseTCH.Location = new System.Drawing.Point(8, 14);
            this.bnReleaseTCH.Name = "bnReleaseTCH";
            this.bnReleaseTCH.Size = new System.Drawing.Size(110, 20);
            this.bnReleaseTCH.TabIndex = 0;
            this.bnReleaseTCH.Text = "Release TCH";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.groupBox16,
                                                                                    this.groupBox1,
                                                                                    this.groupBox2,
                                                                                    this.groupBox4,
                                                                                    this.groupBox6,
                                                                                    this.groupBox9,
                                                                                    this.groupBox3,
                                                                                    this.groupBox5,
                                                                                    this.groupBox17});
            this.groupBox7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox7.Location = new System.Drawing.Point(8, 8);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(416, 432);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "GSM NS Controls";
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                     this.bnLoadDefault});
            this.groupBox16.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox16.Location = new System.Drawing.Point(8, 376);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(200, 48);
            this.groupBox16.TabIndex = 5;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "Restore Default Values";
            // 
            // bnLoadDefault
            // 
            this.bnLoadDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnLoadDefault.Location = new System.Drawing.Point(8, 14);
            this.bnLoadDefault.Name = "bnLoadDefault";
            this.bnLoadDefault.Size = new System.Drawing.Size(110, 20);
            this.bnLoadDefault.TabIndex = 0;
            this.bnLoadDefault.Text = "Restore Defaults";
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                     this.bnSetLBType,
                                                                                     this.label31,
                                                                                     this.cboStandaloneLBType});
            this.groupBox17.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox17.Location = new System.Drawing.Point(216, 352);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(192, 72);
            this.groupBox17.TabIndex = 8;
            this.groupBox17.TabStop = false;
            // 
            // bnSetLBType
            // 
            this.bnSetLBType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSetLBType.Location = new System.Drawing.Point(8, 40);
            this.bnSetLBType.Name = "bnSetLBType";
            this.bnSetLBType.Size = new System.Drawing.Size(110, 20);
            this.bnSetLBType.TabIndex = 1;
            this.bnSetLBType.Text = "Cfg Loopback";
            // 
            // label31
            // 
            this.label31.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label31.Location = new System.Drawing.Point(144, 18);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(41, 16);
            this.label31.TabIndex = 2;
            this.label31.Text = "LB Type";
            // 
            // cboStandaloneLBType
            // 
            this.cboStandaloneLBType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStandaloneLBType.Location = new System.Drawing.Point(8, 16);
            this.cboStandaloneLBType.Name = "cboStandaloneLBType";
            this.cboStandaloneLBType.Size = new System.Drawing.Size(130, 21);
            this.cboStandaloneLBType.TabIndex = 0;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.groupBox11,
                                                                                    this.groupBox10,
                                                                                    this.groupBox12,
                                                                                    this.groupBox13,
                                                                                    this.groupBox14,
                                                                                    this.groupBox15});
            this.groupBox8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox8.Location = new System.Drawing.Point(432, 8);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(432, 432);
            this.groupBox8.TabIndex = 1;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "EGPRS NS Controls";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                     this.bnReleaseAllTBFs});
            this.groupBox11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox11.Location = new System.Drawing.Point(208, 376);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(216, 48);
            this.groupBox11.TabIndex = 5;
            this.groupBox11.TabStop = false;
            // 
            // bnReleaseAllTBFs
            // 
            this.bnReleaseAllTBFs.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnReleaseAllTBFs.Location = new System.Drawing.Point(8, 16);
            this.bnReleaseAllTBFs.Name = "bnReleaseAllTBFs";
            this.bnReleaseAllTBFs.Size = new System.Drawing.Size(110, 20);
            this.bnReleaseAllTBFs.TabIndex = 0;
            this.bnReleaseAllTBFs.Text = "Release All TBF";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                     this.bnEstbSRBLpBk});
            this.groupBox10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox10.Location = new System.Drawing.Point(208, 328);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(216, 48);
            this.groupBox10.TabIndex = 4;
            this.groupBox10.TabStop = false;
            // 
            // bnEstbSRBLpBk
            // 
            this.bnEstbSRBLpBk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnEstbSRBLpBk.Location = new System.Drawing.Point(8, 15);
            this.bnEstbSRBLpBk.Name = "bnEstbSRBLpBk";
            this.bnEstbSRBLpBk.Size = new System.Drawing.Size(110, 20);
            this.bnEstbSRBLpBk.TabIndex = 0;
            this.bnEstbSRBLpBk.Text = "SRB Loopback";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                     this.txtULTSC,
                                                                                     this.label9,
                                                                                     this.chkULSlot1Active,
                                                                                     this.chkULSlot2Active,
                                                                                     this.label10,
                                                                                     this.txtULUSF,
                                                                                     this.bnConfigULTBF,
                                                                                     this.label11,
                                                                                     this.cboULSlot1Num,
                                                                                     this.cboULSlot2Num,
                                                                                     this.label14,
                                                                                     this.txtULGamma,
                                                                                     this.label18});
            this.groupBox12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox12.Location = new System.Drawing.Point(208, 112);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(216, 216);
            this.groupBox12.TabIndex = 3;
            this.groupBox12.TabStop = false;
            // 
            // txtULTSC
            // 
            this.txtULTSC.Location = new System.Drawing.Point(8, 16);
            this.txtULTSC.Name = "txtULTSC";
            this.txtULTSC.TabIndex = 0;
            this.txtULTSC.Text = "";
            // 
            // label9
            // 
            this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label9.Location = new System.Drawing.Point(112, 162);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 16);
            this.label9.TabIndex = 12;
            this.label9.Text = "2nd Slot";
            // 
            // chkULSlot1Active
            // 
            this.chkULSlot1Active.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkULSlot1Active.Location = new System.Drawing.Point(8, 88);
            this.chkULSlot1Active.Name = "chkULSlot1Active";
            this.chkULSlot1Active.Size = new System.Drawing.Size(120, 24);
            this.chkULSlot1Active.TabIndex = 3;
            this.chkULSlot1Active.Text = "1st Slot Active";
            // 
            // chkULSlot2Active
            // 
            this.chkULSlot2Active.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkULSlot2Active.Location = new System.Drawing.Point(8, 136);
            this.chkULSlot2Active.Name = "chkULSlot2Active";
            this.chkULSlot2Active.Size = new System.Drawing.Size(136, 24);
            this.chkULSlot2Active.TabIndex = 5;
            this.chkULSlot2Active.Text = "2nd Slot Active";
            // 
            // label10
            // 
            this.label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label10.Location = new System.Drawing.Point(112, 66);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(48, 16);
            this.label10.TabIndex = 10;
            this.label10.Text = "Gamma";
            // 
            // txtULUSF
            // 
            this.txtULUSF.Location = new System.Drawing.Point(8, 40);
            this.txtULUSF.Name = "txtULUSF";
            this.txtULUSF.TabIndex = 1;
            this.txtULUSF.Text = "";
            // 
            // bnConfigULTBF
            // 
            this.bnConfigULTBF.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnConfigULTBF.Location = new System.Drawing.Point(8, 184);
            this.bnConfigULTBF.Name = "bnConfigULTBF";
            this.bnConfigULTBF.Size = new System.Drawing.Size(110, 20);
            this.bnConfigULTBF.TabIndex = 7;
            this.bnConfigULTBF.Text = "Cfg UL TBF";
            // 
            // label11
            // 
            this.label11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label11.Location = new System.Drawing.Point(112, 114);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 16);
            this.label11.TabIndex = 11;
            this.label11.Text = "1st Slot";
            // 
            // cboULSlot1Num
            // 
            this.cboULSlot1Num.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboULSlot1Num.Location = new System.Drawing.Point(8, 112);
            this.cboULSlot1Num.Name = "cboULSlot1Num";
            this.cboULSlot1Num.Size = new System.Drawing.Size(100, 21);
            this.cboULSlot1Num.TabIndex = 4;
            // 
            // cboULSlot2Num
            // 
            this.cboULSlot2Num.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboULSlot2Num.Location = new System.Drawing.Point(8, 160);
            this.cboULSlot2Num.Name = "cboULSlot2Num";
            this.cboULSlot2Num.Size = new System.Drawing.Size(100, 21);
            this.cboULSlot2Num.TabIndex = 6;
            // 
            // label14
            // 
            this.label14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label14.Location = new System.Drawing.Point(112, 18);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(48, 16);
            this.label14.TabIndex = 8;
            this.label14.Text = "TSC";
            // 
            // txtULGamma
            // 
            this.txtULGamma.Location = new System.Drawing.Point(8, 64);
            this.txtULGamma.Name = "txtULGamma";
            this.txtULGamma.TabIndex = 2;
            this.txtULGamma.Text = "";
            // 
            // label18
            // 
            this.label18.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label18.Location = new System.Drawing.Point(112, 42);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(32, 16);
            this.label18.TabIndex = 9;
            this.label18.Text = "USF";
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                     this.label19,
                                                                                     this.txtEGPRSRx,
                                                                                     this.bnEGPRSGetRx});
            this.groupBox13.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox13.Location = new System.Drawing.Point(208, 16);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(216, 96);
            this.groupBox13.TabIndex = 2;
            this.groupBox13.TabStop = false;
            // 
            // label19
            // 
            this.label19.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label19.Location = new System.Drawing.Point(112, 18);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(88, 16);
            this.label19.TabIndex = 1;
            this.label19.Text = "RxLev-Avg";
            // 
            // txtEGPRSRx
            // 
            this.txtEGPRSRx.Location = new System.Drawing.Point(8, 16);
            this.txtEGPRSRx.Name = "txtEGPRSRx";
            this.txtEGPRSRx.ReadOnly = true;
            this.txtEGPRSRx.TabIndex = 0;
            this.txtEGPRSRx.Text = "";
            // 
            // bnEGPRSGetRx
            // 
            this.bnEGPRSGetRx.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnEGPRSGetRx.Location = new System.Drawing.Point(8, 40);
            this.bnEGPRSGetRx.Name = "bnEGPRSGetRx";
            this.bnEGPRSGetRx.Size = new System.Drawing.Size(110, 20);
            this.bnEGPRSGetRx.TabIndex = 2;
            this.bnEGPRSGetRx.Text = "Get EGPRS Rx";
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                     this.label20,
                                                                                     this.chkDLSlot1Active,
                                                                                     this.chkDLSlot2Active,
                                                                                     this.label21,
                                                                                     this.cboDLBand,
                                                                                     this.txtDLTSC,
                                                                                     this.txtDLChannel,
                                                                                     this.bnConfigDLTBF,
                                                                                     this.label22,
                                                                                     this.cboDLSlot1Num,
                                                                                     this.label23,
                                                                                     this.cboDLSlot2Num,
                                                                                     this.label24,
                                                                                     this.txtDLTFI,
                                                                                     this.label25});
            this.groupBox14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox14.Location = new System.Drawing.Point(8, 184);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(192, 240);
            this.groupBox14.TabIndex = 1;
            this.groupBox14.TabStop = false;
            // 
            // label20
            // 
            this.label20.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label20.Location = new System.Drawing.Point(112, 186);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(55, 16);
            this.label20.TabIndex = 14;
            this.label20.Text = "2nd Slot";
            // 
            // chkDLSlot1Active
            // 
            this.chkDLSlot1Active.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDLSlot1Active.Location = new System.Drawing.Point(8, 112);
            this.chkDLSlot1Active.Name = "chkDLSlot1Active";
            this.chkDLSlot1Active.Size = new System.Drawing.Size(120, 24);
            this.chkDLSlot1Active.TabIndex = 4;
            this.chkDLSlot1Active.Text = "1st Slot Active";
            // 
            // chkDLSlot2Active
            // 
            this.chkDLSlot2Active.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDLSlot2Active.Location = new System.Drawing.Point(8, 160);
            this.chkDLSlot2Active.Name = "chkDLSlot2Active";
            this.chkDLSlot2Active.Size = new System.Drawing.Size(136, 24);
            this.chkDLSlot2Active.TabIndex = 6;
            this.chkDLSlot2Active.Text = "2nd Slot Active";
            // 
            // label21
            // 
            this.label21.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label21.Location = new System.Drawing.Point(112, 90);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(48, 16);
            this.label21.TabIndex = 12;
            this.label21.Text = "Band";
            // 
            // cboDLBand
            // 
            this.cboDLBand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDLBand.Location = new System.Drawing.Point(8, 88);
            this.cboDLBand.Name = "cboDLBand";
            this.cboDLBand.Size = new System.Drawing.Size(100, 21);
            this.cboDLBand.TabIndex = 3;
            // 
            // txtDLTSC
            // 
            this.txtDLTSC.Location = new System.Drawing.Point(8, 16);
            this.txtDLTSC.Name = "txtDLTSC";
            this.txtDLTSC.TabIndex = 0;
            this.txtDLTSC.Text = "";
            // 
            // txtDLChannel
            // 
            this.txtDLChannel.Location = new System.Drawing.Point(8, 64);
            this.txtDLChannel.Name = "txtDLChannel";
            this.txtDLChannel.TabIndex = 2;
            this.txtDLChannel.Text = "";
            // 
            // bnConfigDLTBF
            // 
            this.bnConfigDLTBF.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnConfigDLTBF.Location = new System.Drawing.Point(8, 208);
            this.bnConfigDLTBF.Name = "bnConfigDLTBF";
            this.bnConfigDLTBF.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.bnConfigDLTBF.Size = new System.Drawing.Size(110, 20);
            this.bnConfigDLTBF.TabIndex = 8;
            this.bnConfigDLTBF.Text = "Cfg DL TBF";
            // 
            // label22
            // 
            this.label22.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label22.Location = new System.Drawing.Point(112, 138);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(55, 16);
            this.label22.TabIndex = 13;
            this.label22.Text = "1st Slot";
            // 
            // cboDLSlot1Num
            // 
            this.cboDLSlot1Num.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDLSlot1Num.Location = new System.Drawing.Point(8, 136);
            this.cboDLSlot1Num.Name = "cboDLSlot1Num";
            this.cboDLSlot1Num.Size = new System.Drawing.Size(100, 21);
            this.cboDLSlot1Num.TabIndex = 5;
            // 
            // label23
            // 
            this.label23.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label23.Location = new System.Drawing.Point(112, 66);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(48, 16);
            this.label23.TabIndex = 11;
            this.label23.Text = "ARFCN";
            // 
            // cboDLSlot2Num
            // 
            this.cboDLSlot2Num.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDLSlot2Num.Location = new System.Drawing.Point(8, 184);
            this.cboDLSlot2Num.Name = "cboDLSlot2Num";
            this.cboDLSlot2Num.Size = new System.Drawing.Size(100, 21);
            this.cboDLSlot2Num.TabIndex = 7;
            // 
            // label24
            // 
            this.label24.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label24.Location = new System.Drawing.Point(112, 42);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(48, 16);
            this.label24.TabIndex = 10;
            this.label24.Text = "TFI";
            // 
            // txtDLTFI
            // 
            this.txtDLTFI.Location = new System.Drawing.Point(8, 40);
            this.txtDLTFI.Name = "txtDLTFI";
            this.txtDLTFI.TabIndex = 1;
            this.txtDLTFI.Text = "";
            // 
            // label25
            // 
            this.label25.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label25.Location = new System.Drawing.Point(112, 18);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(32, 16);
            this.label25.TabIndex = 9;
            this.label25.Text = "TSC";
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                     this.cboEGPRSBand,
                                                                                     this.label26,
                                                                                     this.txtEGPRSChannel,
                                                                                     this.label27,
                                                                                     this.bnEGPRSBCCH});
            this.groupBox15.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox15.Location = new System.Drawing.Point(8, 16);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(192, 168);
            this.groupBox15.TabIndex = 0;
            this.groupBox15.TabStop = false;
            // 
            // cboEGPRSBand
            // 
            this.cboEGPRSBand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEGPRSBand.Location = new System.Drawing.Point(8, 40);
            this.cboEGPRSBand.Name = "cboEGPRSBand";
            this.cboEGPRSBand.Size = new System.Drawing.Size(100, 21);
            this.cboEGPRSBand.TabIndex = 1;
            // 
            // label26
            // 
            this.label26.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label26.Location = new System.Drawing.Point(112, 42);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(40, 16);
            this.label26.TabIndex = 4;
            this.label26.Text = "Band";
            // 
            // txtEGPRSChannel
            // 
            this.txtEGPRSChannel.Location = new System.Drawing.Point(8, 16);
            this.txtEGPRSChannel.Name = "txtEGPRSChannel";
            this.txtEGPRSChannel.TabIndex = 0;
            this.txtEGPRSChannel.Text = "";
            // 
            // label27
            // 
            this.label27.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label27.Location = new System.Drawing.Point(112, 18);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(48, 16);
            this.label27.TabIndex = 3;
            this.label27.Text = "ARFCN";
            // 
            // bnEGPRSBCCH
            // 
            this.bnEGPRSBCCH.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnEGPRSBCCH.Location = new System.Drawing.Point(8, 64);
            this.bnEGPRSBCCH.Name = "bnEGPRSBCCH";
            this.bnEGPRSBCCH.Size = new System.Drawing.Size(110, 20);
            this.bnEGPRSBCCH.TabIndex = 2;
            this.bnEGPRSBCCH.Text = "EGPRS BCCH";
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                     this.groupBox20,
                                                                                     this.groupBox19});
            this.groupBox18.Location = new System.Drawing.Point(8, 448);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(232, 352);
            this.groupBox18.TabIndex = 3;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "Single Ended BER";
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                     this.chkSeBer_ReorderBits,
                                                                                     this.bnSeBer_BitReordering});
            this.groupBox20.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox20.Location = new System.Drawing.Point(8, 16);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(216, 72);
            this.groupBox20.TabIndex = 2;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "Bit Reordering";
            // 
            // chkSeBer_ReorderBits
            // 
            this.chkSeBer_ReorderBits.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSeBer_ReorderBits.Location = new System.Drawing.Point(8, 16);
            this.chkSeBer_ReorderBits.Name = "chkSeBer_ReorderBits";
            this.chkSeBer_ReorderBits.Size = new System.Drawing.Size(136, 24);
            this.chkSeBer_ReorderBits.TabIndex = 3;
            this.chkSeBer_ReorderBits.Text = "Reorder Bits";
            // 
            // bnSeBer_BitReordering
            // 
            this.bnSeBer_BitReordering.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSeBer_BitReordering.Location = new System.Drawing.Point(8, 40);
            this.bnSeBer_BitReordering.Name = "bnSeBer_BitReordering";
            this.bnSeBer_BitReordering.Size = new System.Drawing.Size(110, 20);
            this.bnSeBer_BitReordering.TabIndex = 2;
            this.bnSeBer_BitReordering.Text = "Config";
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                     this.pageSeBerCommon1});
            this.groupBox19.Location = new System.Drawing.Point(8, 96);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(216, 248);
            this.groupBox19.TabIndex = 1;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "Start Log";
            // 
            // pageSeBerCommon1
            // 
            this.pageSeBerCommon1.AutoScroll = true;
            this.pageSeBerCommon1.Location = new System.Drawing.Point(5, 16);
            this.pageSeBerCommon1.Name = "pageSeBerCommon1";
            this.pageSeBerCommon1.Size = new System.Drawing.Size(207, 224);
            this.pageSeBerCommon1.TabIndex = 0;
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                     this.EDGEBEREvent});
            this.groupBox21.Location = new System.Drawing.Point(654, 480);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(232, 232);
            this.groupBox21.TabIndex = 7;
            this.groupBox21.TabStop = false;
            this.groupBox21.Text = "EDGE BER Status";
            // 
            // EDGEBEREvent
            // 
            this.EDGEBEREvent.AutoScroll = true;
            this.EDGEBEREvent.Location = new System.Drawing.Point(8, 16);
            this.EDGEBEREvent.Name = "EDGEBEREvent";
            this.EDGEBEREvent.Size = new System.Drawing.Size(208, 208);
            this.EDGEBEREvent.TabIndex = 3;
            // 
            // groupBox22
            // 
            this.groupBox22.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                     this.GSMBEREvent});
            this.groupBox22.Location = new System.Drawing.Point(414, 480);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(232, 232);
            this.groupBox22.TabIndex = 6;
            this.groupBox22.TabStop = false;
            this.groupBox22.Text = "GSM BER Status";
            // 
            // GSMBEREvent
            // 
            this.GSMBEREvent.AutoScroll = true;
            this.GSMBEREvent.Location = new System.Drawing.Point(8, 16);
            this.GSMBEREvent.Name = "GSMBEREvent";
            this.GSMBEREvent.Size = new System.Drawing.Size(208, 208);
            this.GSMBEREvent.TabIndex = 3;
            // 
            // pageSEBERStat1
            // 
            this.pageSEBERStat1.AutoScroll = true;
            this.pageSEBERStat1.Location = new System.Drawing.Point(248, 480);
            this.pageSEBERStat1.Name = "pageSEBERStat1";
            this.pageSEBERStat1.Size = new System.Drawing.Size(160, 184);
            this.pageSEBERStat1.TabIndex = 8;
            // 
            // txtRxLevelRSSI
            // 
            this.txtRxLevelRSSI.Location = new System.Drawing.Point(16, 16);
            this.txtRxLevelRSSI.Name = "txtRxLevelRSSI";
            this.txtRxLevelRSSI.ReadOnly = true;
            this.txtRxLevelRSSI.Size = new System.Drawing.Size(56, 20);
            this.txtRxLevelRSSI.TabIndex = 9;
            this.txtRxLevelRSSI.Text = "";
            // 
            // txtRxLeveldBm
            // 
            this.txtRxLeveldBm.Location = new System.Drawing.Point(16, 40);
            this.txtRxLeveldBm.Name = "txtRxLeveldBm";
            this.txtRxLeveldBm.ReadOnly = true;
            this.txtRxLeveldBm.Size = new System.Drawing.Size(56, 20);
            this.txtRxLeveldBm.TabIndex = 10;
            this.txtRxLeveldBm.Text = "";
            // 
            // bnRxLevel
            // 
            this.bnRxLevel.Location = new System.Drawing.Point(16, 64);
            this.bnRxLevel.Name = "bnRxLevel";
            this.bnRxLevel.TabIndex = 11;
            this.bnRxLevel.Text = "Rx Level";
            // 
            // groupBox23
            // 
            this.groupBox23.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                     this.label29,
                                                                                     this.label28,
                                                                                     this.txtRxLevelRSSI,
                                                                                     this.txtRxLeveldBm,
                                                                                     this.bnRxLevel});
            this.groupBox23.Location = new System.Drawing.Point(248, 672);
            this.groupBox23.Name = "groupBox23";
            this.groupBox23.Size = new System.Drawing.Size(160, 104);
            this.groupBox23.TabIndex = 12;
            this.groupBox23.TabStop = false;
            this.groupBox23.Text = "Rx Level";
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(80, 41);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(48, 15);
            this.label29.TabIndex = 13;
            this.label29.Text = "dBm*16";
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(80, 16);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(56, 23);
            this.label28.TabIndex = 12;
            this.label28.Text = "RSSI";
            // 
            // pageGSMBERSession
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.groupBox23,
                                                                          this.pageSEBERStat1,
                                                                          this.groupBox21,
                                                                          this.groupBox22,
                                                                          this.groupBox18,
                                                                          this.groupBox7,
                                                                          this.groupBox8});
            this.Name = "pageGSMBERSession";
            this.Size = new System.Drawing.Size(838, 782);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox16.ResumeLayout(false);
            this.groupBox17.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox14.ResumeLayout(false);
            this.groupBox15.ResumeLayout(false);
            this.groupBox18.ResumeLayout(false);
            this.groupBox20.ResumeLayout(false);
            this.groupBox19.ResumeLayout(false);
            this.groupBox21.ResumeLayout(false);
            this.groupBox22.ResumeLayout(false);
            this.groupBox23.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public pageGSMBERSession(QMSL_FTM_MODE_ID modeID)
            : base()
        {
            // Must come first, because every setup method below reads control Name values and sets
            // Tag on controls that exist only after this call.
            InitializeComponent();
            base.testApiTitle = "GSM NS APIs";
            // Initialize lookup values

            // Lookup values: Loopbacks
            System.Collections.ArrayList pairs = new System.Collections.ArrayList();

            // Four loopback choices, from disabled through type C, with the enum value carried
            // alongside each display string.
            pairs.Add(new CFtmDataPair("Disable Loopback", FTM_GSM_BER_TCH_LOOPBACK_TYPE.Disable_Loopback));
            pairs.Add(new CFtmDataPair("Type A", FTM_GSM_BER_TCH_LOOPBACK_TYPE.Loopback_Type_A));
            pairs.Add(new CFtmDataPair("Type B", FTM_GSM_BER_TCH_LOOPBACK_TYPE.Loopback_Type_B));
            pairs.Add(new CFtmDataPair("Type C", FTM_GSM_BER_TCH_LOOPBACK_TYPE.Loopback_Type_C));

            // One list instance is bound to three combo boxes. The variable is then pointed at a
            // new list for the bands, so each group of combos shares only its own list.
            this.ComboDataBind(cboHdLpBkType, pairs);
            this.ComboDataBind(cboLoopbackType, pairs);
            this.ComboDataBind(cboStandaloneLBType, pairs);

            pairs = null;

            // Lookup values: RF Bands
            pairs = new System.Collections.ArrayList();

            // Five bands, bound to the GSM BCCH, EGPRS BCCH, downlink TBF and handover band
            // combos.
            pairs.Add(new CFtmDataPair("PGSM 900", FTM_GSM_BER_DCCH_BAND.FTM_GSM_BER_PGSM_900));
            pairs.Add(new CFtmDataPair("EGSM 900", FTM_GSM_BER_DCCH_BAND.FTM_GSM_BER_EGSM_900));
            pairs.Add(new CFtmDataPair("PCS 1900", FTM_GSM_BER_DCCH_BAND.FTM_GSM_BER_PCS_1900));
            pairs.Add(new CFtmDataPair("DCS 1800", FTM_GSM_BER_DCCH_BAND.FTM_GSM_BER_DCS_1800));
            pairs.Add(new CFtmDataPair("CELL 850", FTM_GSM_BER_DCCH_BAND.FTM_GSM_BER_CELL_850));

            this.ComboDataBind(cboAssignBand, pairs);
            this.ComboDataBind(cboEGPRSBand, pairs);
            this.ComboDataBind(cboDLBand, pairs);
            this.ComboDataBind(cboHdBand, pairs);
            pairs = null;

            // Lookup values: Slots
            pairs = new System.Collections.ArrayList();

            // Eight entries, slot 0 to slot 7, shared by the two downlink, two uplink, handover
            // and TCH slot combos.
            pairs.Add(new CFtmDataPair("Slot 0", FTM_GSM_BER_TCH_SLOT.SLOT0));
            pairs.Add(new CFtmDataPair("Slot 1", FTM_GSM_BER_TCH_SLOT.SLOT1));
            pairs.Add(new CFtmDataPair("Slot 2", FTM_GSM_BER_TCH_SLOT.SLOT2));
            pairs.Add(new CFtmDataPair("Slot 3", FTM_GSM_BER_TCH_SLOT.SLOT3));
            pairs.Add(new CFtmDataPair("Slot 4", FTM_GSM_BER_TCH_SLOT.SLOT4));
            pairs.Add(new CFtmDataPair("Slot 5", FTM_GSM_BER_TCH_SLOT.SLOT5));
            pairs.Add(new CFtmDataPair("Slot 6", FTM_GSM_BER_TCH_SLOT.SLOT6));
            pairs.Add(new CFtmDataPair("Slot 7", FTM_GSM_BER_TCH_SLOT.SLOT7));

            this.ComboDataBind(cboDLSlot1Num, pairs);
            this.ComboDataBind(cboDLSlot2Num, pairs);
            this.ComboDataBind(cboULSlot1Num, pairs);
            this.ComboDataBind(cboULSlot2Num, pairs);
            this.ComboDataBind(cboHdSlot, pairs);
            this.ComboDataBind(cboTCHSlot, pairs);

            pairs = null;

            // SetModeID must run before the GSM setup methods, because they add m_ModeIDAction to
            // their lists; before this call the field is null, and a null entry would be added
            // instead.
            mModeID = modeID;
            this.SetModeID(mModeID);
            // Each call wires one button. The methods register disjoint control names in
            // ctrlTable, so no name is added twice across them.
            this.startSession();
            this.assignBCCH();
            this.assignTraffic();
            this.handover();
            this.setLBType();
            this.getRxLevel();
            this.releaseTCH();
            this.stopSession();
            this.assignEGPRSBCCH();
            this.configDLTBF();
            this.configULTBF();
            this.establishSRBLpBk();
            this.releaseAllTBFs();
            this.getEGPRSRxLevel();
            seBerBitReordering();

            // The hosted child pages add their own actions; the strings tell the two BER status
            // pages apart.
            pageSeBerCommon1.AddActions("");
            GSMBEREvent.AddActions("GSM");
            EDGEBEREvent.AddActions("EDGE");
            pageSEBERStat1.AddAction();
            this.rxLevel();

            // Load and the Restore Defaults button run the same handler, so pressing the button
            // repeats what happens when the page is first shown. All Tag values set by the setup
            // methods are in place before Load can fire.
            this.Load += new EventHandler(this.loadDefaultValues_Load);
            this.bnLoadDefault.Click += new EventHandler(this.loadDefaultValues_Load);
        }

        /// <summary>
        /// Wraps modeID as an unsigned int and makes it the only input of the QLIB_FTM_SET_MODE_ID
        /// action. The action object is created once and reused: clearInput drops the previous
        /// input before the new one is added. A second call therefore changes the mode for every
        /// button list that already holds this action, rather than adding a second input.
        /// </summary>
        private void SetModeID(QMSL_FTM_MODE_ID modeID)
        {
            this.m_ModeIDData = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);

            if (this.m_ModeIDAction == null)
                this.m_ModeIDAction = new ftmAction(this);

            // Without this clear, a repeat call would leave the earlier mode value in place ahead
            // of the new one.
            this.m_ModeIDAction.clearInput();
            this.m_ModeIDAction.apiTestName = "QLIB_FTM_SET_MODE_ID";
            this.m_ModeIDAction.addInput(this.m_ModeIDData);
        }

        /// <summary>
        /// Wires the Rx Level button to a call with two outputs, no inputs and no mode-ID step.
        /// RSSI is read as an unsigned long. The second value is a signed short, so it can hold
        /// negative levels; its label marks it as dBm times 16, so a reading of -1280 stands for
        /// -80 dBm. These two boxes are not added to ctrlTable.
        /// </summary>
        private void rxLevel()
        {
            ftmCtrlData fcd_rssi = new ftmCtrlData(txtRxLevelRSSI, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData fcd_dbm = new ftmCtrlData(txtRxLeveldBm, FTMDATASIZE.FTM_SHORT);
            ftmAction fa = new ftmAction(this);
            fa.addOutput(fcd_rssi);
            fa.addOutput(fcd_dbm);

            fa.apiTestName = "QLIB_FTM_GSM_BER_RX_LEVEL_REQ";
            fa.testBriefDesp = "GSM Rx Level";

            System.Collections.ArrayList aList = new System.Collections.ArrayList();
            aList.Add(fa);

            this.Actions2Button(aList, this.bnRxLevel);
        }

        /// <summary>
        /// Reads one unsigned byte into the read-only average Rx level box. Unlike the GSM metrics
        /// call, it returns a single value and has no mode-ID step.
        /// </summary>
        private void getEGPRSRxLevel()
        {
            // The output box is registered in ctrlTable the same way as input controls.
            this.ctrlTable.Add(this.txtEGPRSRx.Name, this.txtEGPRSRx);

            ftmAction aGetRx = new ftmAction(this);
            aGetRx.apiTestName = "QLIB_FTM_EGPRS_BER_GetRxMetrics";
            aGetRx.testBriefDesp = "Return the current Rx Level reported by Level 1";

            ftmCtrlData fData = new ftmCtrlData(this.txtEGPRSRx, FTMDATASIZE.FTM_UCHAR);

            aGetRx.addOutput(fData);

            System.Collections.ArrayList aList = new System.Collections.ArrayList();
            aList.Add(aGetRx);

            this.Actions2Button(aList, this.bnEGPRSGetRx);
        }

        /// <summary>
        /// A single parameterless call with no mode-ID step; the button just runs it.
        /// </summary>
        private void releaseAllTBFs()
        {
            ftmAction aRelease = new ftmAction(this);
            aRelease.apiTestName = "QLIB_FTM_EGPRS_BER_Release_All_TBF";
            aRelease.testBriefDesp = "Direct the UE to release DL&UL TBFs";

            System.Collections.ArrayList aList = new System.Collections.ArrayList();
            aList.Add(aRelease);

            this.Actions2Button(aList, this.bnReleaseAllTBFs);
        }

        /// <summary>
        /// Same shape as releaseAllTBFs: one call with no inputs, outputs or mode-ID step.
        /// </summary>
        private void establishSRBLpBk()
        {
            ftmAction aSRB = new ftmAction(this);
            aSRB.apiTestName = "QLIB_FTM_EGPRS_BER_Establish_SRB_LOOPBACK";
            aSRB.testBriefDesp = "Establish SRB loopback";

            System.Collections.ArrayList aList = new System.Collections.ArrayList();
            aList.Add(aSRB);

            this.Actions2Button(aList, this.bnEstbSRBLpBk);

        }

        /// <summary>
        /// Sends seven unsigned bytes: TSC, USF and Gamma from text boxes, then, for each of two
        /// slots, an active flag from a check box followed by a slot number from a combo. Text
        /// boxes get string Tags (Gamma "13", TSC and USF "0"), both check boxes get true, and the
        /// slot combos get the integers 3 and 4.
        /// </summary>
        private void configULTBF()
        {
            this.ctrlTable.Add(this.txtULGamma.Name, this.txtULGamma);
            this.ctrlTable.Add(this.txtULTSC.Name, this.txtULTSC);
            this.ctrlTable.Add(this.txtULUSF.Name, this.txtULUSF);
            this.ctrlTable.Add(this.cboULSlot1Num.Name, this.cboULSlot1Num);
            this.ctrlTable.Add(this.cboULSlot2Num.Name, this.cboULSlot2Num);
            this.ctrlTable.Add(this.chkULSlot1Active.Name, this.chkULSlot1Active);
            this.ctrlTable.Add(this.chkULSlot2Active.Name, this.chkULSlot2Active);

            this.txtULGamma.Tag = "13";
            this.txtULTSC.Tag = "0";
            this.txtULUSF.Tag = "0";
            this.chkULSlot1Active.Tag = true;
            this.cboULSlot1Num.Tag = 3;
            this.chkULSlot2Active.Tag = true;
            this.cboULSlot2Num.Tag = 4;

            ftmAction aConfig = new ftmAction(this);
            aConfig.apiTestName = "QLIB_FTM_EGPRS_BER_Configure_UL_TBF";
            aConfig.testBriefDesp = "Configure uplink TBF";

            System.Collections.ArrayList aList = new System.Collections.ArrayList();

            ftmCtrlData fTSC = new ftmCtrlData(this.txtULTSC, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData fUSF = new ftmCtrlData(this.txtULUSF, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData fGamma = new ftmCtrlData(this.txtULGamma, FTMDATASIZE.FTM_UCHAR);

            ftmCtrlData fSlot1Active = new ftmCtrlData(this.chkULSlot1Active, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData fSlot2Active = new ftmCtrlData(this.chkULSlot2Active, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData fSlot1Num = new ftmCtrlData(this.cboULSlot1Num, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData fSlot2Num = new ftmCtrlData(this.cboULSlot2Num, FTMDATASIZE.FTM_UCHAR);

            // The sequence of addInput calls sets the input order: TSC, USF, Gamma, slot 1 active,
            // slot 1 number, slot 2 active, slot 2 number. The Tag lines above follow a different
            // order and have no bearing on this one.
            aConfig.addInput(fTSC);
            aConfig.addInput(fUSF);
            aConfig.addInput(fGamma);
            aConfig.addInput(fSlot1Active);
            aConfig.addInput(fSlot1Num);
            aConfig.addInput(fSlot2Active);
            aConfig.addInput(fSlot2Num);

            aList.Add(aConfig);

            this.Actions2Button(aList, this.bnConfigULTBF);
        }

        /// <summary>
        /// Sends eight inputs in this order: TSC and TFI as bytes, ARFCN as an unsigned short, band
        /// as a byte, then the active flag and slot number for each of two slots, all as bytes. No
        /// mode-ID step precedes it.
        /// </summary>
        private void configDLTBF()
        {
            this.ctrlTable.Add(this.cboDLBand.Name, this.cboDLBand);
            this.ctrlTable.Add(this.cboDLSlot1Num.Name, this.cboDLSlot1Num);
            this.ctrlTable.Add(this.cboDLSlot2Num.Name, this.cboDLSlot2Num);
            this.ctrlTable.Add(this.txtDLChannel.Name, this.txtDLChannel);
            this.ctrlTable.Add(this.txtDLTFI.Name, this.txtDLTFI);
            this.ctrlTable.Add(this.txtDLTSC.Name, this.txtDLTSC);
            this.ctrlTable.Add(this.chkDLSlot1Active.Name, this.chkDLSlot1Active);
            this.ctrlTable.Add(this.chkDLSlot2Active.Name, this.chkDLSlot2Active);

            // Combo Tags are integers (band 1, slots 3 and 4), text box Tags are strings (channel
            // "62", TFI and TSC "0"), and both check boxes get true.
            this.cboDLBand.Tag = 1;
            this.cboDLSlot1Num.Tag = 3;
            this.cboDLSlot2Num.Tag = 4;
            this.txtDLChannel.Tag = "62";
            this.txtDLTFI.Tag = "0";
            this.txtDLTSC.Tag = "0";
            this.chkDLSlot1Active.Tag = true;
            this.chkDLSlot2Active.Tag = true;

            ftmAction aConfig = new ftmAction(this);
            aConfig.apiTestName = "QLIB_FTM_EGPRS_BER_Configure_DL_TBF";
            aConfig.testBriefDesp = "Configure downlink TBF";

            System.Collections.ArrayList aList = new System.Collections.ArrayList();

            ftmCtrlData fTSC = new ftmCtrlData(this.txtDLTSC, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData fTFI = new ftmCtrlData(this.txtDLTFI, FTMDATASIZE.FTM_UCHAR);
            // ARFCN is the only 16-bit input here, because GSM channel numbers run past 255 and
            // would not fit in a byte.
            ftmCtrlData fChannel = new ftmCtrlData(this.txtDLChannel, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData fBand = new ftmCtrlData(this.cboDLBand, FTMDATASIZE.FTM_UCHAR);

            ftmCtrlData fSlot1Active = new ftmCtrlData(this.chkDLSlot1Active, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData fSlot1Num = new ftmCtrlData(this.cboDLSlot1Num, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData fSlot2Active = new ftmCtrlData(this.chkDLSlot2Active, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData fSlot2Num = new ftmCtrlData(this.cboDLSlot2Num, FTMDATASIZE.FTM_UCHAR);

            aConfig.addInput(fTSC);
            aConfig.addInput(fTFI);
            aConfig.addInput(fChannel);
            aConfig.addInput(fBand);
            aConfig.addInput(fSlot1Active);
            aConfig.addInput(fSlot1Num);
            aConfig.addInput(fSlot2Active);
            aConfig.addInput(fSlot2Num);

            aList.Add(aConfig);

            this.Actions2Button(aList, this.bnConfigDLTBF);
        }

        /// <summary>
        /// Same input shape as the GSM BCCH assignment, channel as an unsigned short then band as a
        /// byte, but without the mode-ID step.
        /// </summary>
        private void assignEGPRSBCCH()
        {
            this.ctrlTable.Add(this.txtEGPRSChannel.Name, this.txtEGPRSChannel);
            this.ctrlTable.Add(this.cboEGPRSBand.Name, this.cboEGPRSBand);

            // Only the channel box gets the digit-only key filter; the band is picked from a
            // drop-down list and needs none.
            this.txtEGPRSChannel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.digitOnly_KeyPress);

            // Text box Tag is the string "32"; the combo Tag is the integer 1.
            this.txtEGPRSChannel.Tag = "32";
            this.cboEGPRSBand.Tag = 1;

            ftmAction aAssign = new ftmAction(this);
            aAssign.apiTestName = "QLIB_FTM_EGPRS_BER_AssignBCCH";
            aAssign.testBriefDesp = "Assign a BCCH channel";

            System.Collections.ArrayList aList = new System.Collections.ArrayList();

            ftmCtrlData fChannel = new ftmCtrlData(this.txtEGPRSChannel, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData fBand = new ftmCtrlData(this.cboEGPRSBand, FTMDATASIZE.FTM_UCHAR);

            aAssign.addInput(fChannel);
            aAssign.addInput(fBand);

            aList.Add(aAssign);

            this.Actions2Button(aList, this.bnEGPRSBCCH);
        }

        /// <summary>
        /// The mode-ID action runs first, then the parameterless release call. stopSession uses the
        /// same two-step pattern.
        /// </summary>
        private void releaseTCH()
        {
            ftmAction aRelease = new ftmAction(this);
            aRelease.apiTestName = "QLIB_FTM_GSM_BER_ReleaseTCH";
            aRelease.testBriefDesp = "Release the TCH channel";

            System.Collections.ArrayList aList = new System.Collections.ArrayList();

            aList.Add(this.m_ModeIDAction);
            aList.Add(aRelease);

            this.Actions2Button(aList, this.bnReleaseTCH);
        }

        /// <summary>
        /// Two steps, with no inputs beyond the shared mode ID.
        /// </summary>
        private void stopSession()
        {
            ftmAction aStop = new ftmAction(this);
            aStop.apiTestName = "QLIB_FTM_GSM_BER_StopSession";
            aStop.testBriefDesp = "Stop GSM Non-signaling session";

            System.Collections.ArrayList aList = new System.Collections.ArrayList();
            aList.Add(this.m_ModeIDAction);
            aList.Add(aStop);

            this.Actions2Button(aList, this.bnStopSession);
        }

        /// <summary>
        /// RxLev and RxBraneno come back as two unsigned bytes, in that order, into read-only boxes.
        /// </summary>
        private void getRxLevel()
        {
            this.ctrlTable.Add(this.txtRxLev.Name, this.txtRxLev);
            this.ctrlTable.Add(this.txtRxBraneno.Name, this.txtRxBraneno);

            ftmAction aGetRx = new ftmAction(this);
            aGetRx.apiTestName = "QLIB_FTM_GSM_BER_GetRxMetrics";
            aGetRx.testBriefDesp = "Return the current Rx Level reported by Level 1";

            ftmCtrlData fData1 = new ftmCtrlData(this.txtRxLev, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData fData2 = new ftmCtrlData(this.txtRxBraneno, FTMDATASIZE.FTM_UCHAR);

            aGetRx.addOutput(fData1);
            aGetRx.addOutput(fData2);

            System.Collections.ArrayList aList = new System.Collections.ArrayList();

            // The mode ID goes out before the metrics are read, as it does for every GSM NS
            // button.
            aList.Add(this.m_ModeIDAction);
            aList.Add(aGetRx);

            this.Actions2Button(aList, this.bnGetRxLevel);
        }

        /// <summary>
        /// Sends seven inputs in this order: channel as an unsigned short, then band, TSC, slot,
        /// mode, power level and loopback type, each as one byte. The mode combo gets its own TCH
        /// mode list here; the band, slot and loopback combos were filled by the constructor.
        /// </summary>
        private void handover()
        {
            this.ctrlTable.Add(this.txtHdChannel.Name, this.txtHdChannel);
            this.ctrlTable.Add(this.txtHdTSC.Name, this.txtHdTSC);
            this.ctrlTable.Add(this.txtHdPwrLevel.Name, this.txtHdPwrLevel);
            this.ctrlTable.Add(this.cboHdBand.Name, this.cboHdBand);
            this.ctrlTable.Add(this.cboHdLpBkType.Name, this.cboHdLpBkType);
            this.ctrlTable.Add(this.cboHdMode.Name, this.cboHdMode);
            this.ctrlTable.Add(this.cboHdSlot.Name, this.cboHdSlot);

            System.Collections.ArrayList vals = new System.Collections.ArrayList();
            // Same seven modes as the TCH mode list in assignTraffic, but built as a separate list
            // instance.
            vals.Add(new CFtmDataPair("SpeechFullRate", FTM_GSM_BER_TCH_MODE.SPEECH_FULL_RATE));
            vals.Add(new CFtmDataPair("SpeechHalfRate", FTM_GSM_BER_TCH_MODE.SPEECH_HALF_RATE));
            vals.Add(new CFtmDataPair("SpeechEnFullRate", FTM_GSM_BER_TCH_MODE.SPEECH_ENHANCED_FULL_RATE));
            vals.Add(new CFtmDataPair("AMRFullRate", FTM_GSM_BER_TCH_MODE.AMR_FULL_RATE));
            vals.Add(new CFtmDataPair("AMRHalfRate", FTM_GSM_BER_TCH_MODE.AMR_HALF_RATE));
            vals.Add(new CFtmDataPair("Data14.4KFull", FTM_GSM_BER_TCH_MODE.DATA_14_4_KBPS_FULL_RATE));
            vals.Add(new CFtmDataPair("Data9.6KFull", FTM_GSM_BER_TCH_MODE.DATA_9_6_KBPS_FULL_RATE));
            this.ComboDataBind(this.cboHdMode, vals);
            vals = null;

            // Text boxes get string Tags (channel "32", power level "5", TSC "0"); the combos get
            // integers (band 0, slot 3, loopback 3, mode 0).
            this.txtHdChannel.Tag = "32";
            this.txtHdPwrLevel.Tag = "5";
            this.txtHdTSC.Tag = "0";
            this.cboHdBand.Tag = 0;
            this.cboHdSlot.Tag = 3;
            this.cboHdLpBkType.Tag = 3;
            this.cboHdMode.Tag = 0;

            ftmAction aHandover = new ftmAction(this);
            aHandover.apiTestName = "QLIB_FTM_GSM_BER_Handover";
            aHandover.testBriefDesp = "Do a handover operation";

            System.Collections.ArrayList aList = new System.Collections.ArrayList();

            ftmCtrlData fChannel = new ftmCtrlData(this.txtHdChannel, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData fBand = new ftmCtrlData(this.cboHdBand, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData fTSC = new ftmCtrlData(this.txtHdTSC, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData fSlot = new ftmCtrlData(this.cboHdSlot, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData fMode = new ftmCtrlData(this.cboHdMode, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData fPower = new ftmCtrlData(this.txtHdPwrLevel, FTMDATASIZE.FTM_UCHAR);
            // The loopback type is sized as one byte in this action, while assignTraffic and
            // setLBType size their loopback combos as unsigned shorts.
            ftmCtrlData fLoopbackType = new ftmCtrlData(this.cboHdLpBkType, FTMDATASIZE.FTM_UCHAR);

            aHandover.addInput(fChannel);
            aHandover.addInput(fBand);
            aHandover.addInput(fTSC);
            aHandover.addInput(fSlot);
            aHandover.addInput(fMode);
            aHandover.addInput(fPower);
            aHandover.addInput(fLoopbackType);

            // The handover call is preceded by the shared mode-ID action, like the other GSM NS
            // buttons.
            aList.Add(this.m_ModeIDAction);
            aList.Add(aHandover);

            this.Actions2Button(aList, this.bnHandover);
        }

        /// <summary>
        /// Sends three inputs after the mode ID: loopback type as an unsigned short, then slot and
        /// mode as bytes. No channel or band is part of this call.
        /// </summary>
        private void assignTraffic()
        {
            this.ctrlTable.Add(this.cboLoopbackType.Name, this.cboLoopbackType);
            this.ctrlTable.Add(this.cboTCHSlot.Name, this.cboTCHSlot);
            this.ctrlTable.Add(this.cboTCHMode.Name, this.cboTCHMode);

            System.Collections.ArrayList vals = new System.Collections.ArrayList();
            vals.Add(new CFtmDataPair("SpeechFullRate", FTM_GSM_BER_TCH_MODE.SPEECH_FULL_RATE));
            vals.Add(new CFtmDataPair("SpeechHalfRate", FTM_GSM_BER_TCH_MODE.SPEECH_HALF_RATE));
            vals.Add(new CFtmDataPair("SpeechEnFullRate", FTM_GSM_BER_TCH_MODE.SPEECH_ENHANCED_FULL_RATE));
            vals.Add(new CFtmDataPair("AMRFullRate", FTM_GSM_BER_TCH_MODE.AMR_FULL_RATE));
            vals.Add(new CFtmDataPair("AMRHalfRate", FTM_GSM_BER_TCH_MODE.AMR_HALF_RATE));
            vals.Add(new CFtmDataPair("Data14.4KFull", FTM_GSM_BER_TCH_MODE.DATA_14_4_KBPS_FULL_RATE));
            vals.Add(new CFtmDataPair("Data9.6KFull", FTM_GSM_BER_TCH_MODE.DATA_9_6_KBPS_FULL_RATE));
            this.ComboDataBind(this.cboTCHMode, vals);
            vals = null;

            // Integer Tags: slot 3, mode 0 and loopback 3.
            this.cboTCHSlot.Tag = 3;
            this.cboTCHMode.Tag = 0;
            this.cboLoopbackType.Tag = 3;

            ftmAction aAssign = new ftmAction(this);
            aAssign.apiTestName = "QLIB_FTM_GSM_BER_AssignTraffic";
            aAssign.testBriefDesp = "Assign a traffic channel and configure a loopback";

            System.Collections.ArrayList aList = new System.Collections.ArrayList();

            ftmCtrlData fLoopBackType = new ftmCtrlData(this.cboLoopbackType, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData fSlot = new ftmCtrlData(this.cboTCHSlot, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData fMode = new ftmCtrlData(this.cboTCHMode, FTMDATASIZE.FTM_UCHAR);

            aAssign.addInput(fLoopBackType);
            aAssign.addInput(fSlot);
            aAssign.addInput(fMode);

            aList.Add(this.m_ModeIDAction);
            aList.Add(aAssign);

            this.Actions2Button(aList, this.bnAssignTraffic);
        }

        /// <summary>
        /// Sends only the standalone loopback combo, as an unsigned short, after the mode ID; its
        /// Tag is the integer 3.
        /// </summary>
        private void setLBType()
        {
            // set up test actions
            this.ctrlTable.Add(this.cboStandaloneLBType.Name, this.cboStandaloneLBType);

            this.cboStandaloneLBType.Tag = 3;

            ftmAction aSetLB = new ftmAction(this);
            aSetLB.apiTestName = "QLIB_FTM_GSM_ConfigLoopbackType";
            aSetLB.testBriefDesp = "Sets the UE to one of the supported loopback modes.";

            System.Collections.ArrayList aList = new System.Collections.ArrayList();
            ftmCtrlData fLBType = new ftmCtrlData(this.cboStandaloneLBType, FTMDATASIZE.FTM_USHORT);
            aSetLB.addInput(fLBType);
            aList.Add(this.m_ModeIDAction);
            aList.Add(aSetLB);
            this.Actions2Button(aList, this.bnSetLBType);
        }

        private void assignBCCH()
        {
            // define control/parameter table
            this.ctrlTable.Add(this.txtAssignChannel.Name, this.txtAssignChannel);
            // The band combo is registered alongside the channel box; its drop-down list style
            // allows only the five bound bands.
            this.ctrlTable.Add(this.cboAssignBand.Name, this.cboAssignBand);

            // Restricts typed input to digits, so the channel text has no sign or decimal point
            // when typed by key.
            this.txtAssignChannel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.digitOnly_KeyPress);

            // The channel Tag is the string "32" and the band Tag is the integer 1, the same pair
            // used by the EGPRS BCCH assignment.
            this.txtAssignChannel.Tag = "32";
            this.cboAssignBand.Tag = 1;

            ftmAction aAssign = new ftmAction(this);
            aAssign.apiTestName = "QLIB_FTM_GSM_BER_AssignBCCH";
            aAssign.testBriefDesp = "Assign a BCCH channel";

            System.Collections.ArrayList aList = new System.Collections.ArrayList();

            // Channel goes first as an unsigned short, then band as a byte.
            ftmCtrlData fChannel = new ftmCtrlData(this.txtAssignChannel, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData fBand = new ftmCtrlData(this.cboAssignBand, FTMDATASIZE.FTM_UCHAR);

            aAssign.addInput(fChannel);
            aAssign.addInput(fBand);

            aList.Add(this.m_ModeIDAction);
            aList.Add(aAssign);

            this.Actions2Button(aList, this.bnAssignBCCH);
        }

        private void startSession()
        {
            // define control/parameter table
            this.ctrlTable.Add(this.txtTimeOut.Name, this.txtTimeOut);

            // only allow digit entry
            this.txtTimeOut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.digitOnly_KeyPress);

            // Default Tag of "1000"; the label beside the box gives the unit as milliseconds.
            this.txtTimeOut.Tag = "1000";

            ftmAction aStart = new ftmAction(this);

            // define the actions for this test, each action with typically a QRCT DLL API
            aStart.apiTestName = "QLIB_FTM_GSM_BER_StartSession";

            // define the inputs, outputs and parameters for each action
            aStart.testBriefDesp = "Start a GSM BER Session.";

            System.Collections.ArrayList aList = new System.Collections.ArrayList();

            // The timeout is the widest input on this page, an unsigned long, and the only input
            // to the start call.
            ftmCtrlData fTimeOut = new ftmCtrlData(this.txtTimeOut, FTMDATASIZE.FTM_ULONG);

            // add it into action
            aStart.addInput(fTimeOut);

            // set up the actions for this test
            aList.Add(this.m_ModeIDAction);
            // Mode ID first, then the start call, so the session starts under the mode given to
            // the constructor.
            aList.Add(aStart);

            this.Actions2Button(aList, this.bnStartBERSession);

        }

        /// <summary>
        /// Sends the Reorder Bits check box as an unsigned short, with no mode-ID step. Its Tag is
        /// the integer 0, whereas the TBF check boxes use the boolean true.
        /// </summary>
        private void seBerBitReordering()
        {
            this.ctrlTable.Add(this.chkSeBer_ReorderBits.Name, this.chkSeBer_ReorderBits);
            this.chkSeBer_ReorderBits.Tag = 0;

            ftmAction aReorderBit = new ftmAction(this);

            // define the actions for this test, each action with typically a QRCT DLL API
            aReorderBit.apiTestName = "QLIB_FTM_SE_BER_Configure_Bit_Reordering";
            // define the inputs, outputs and parameters for each action
            aReorderBit.testBriefDesp = "Configures the bit re-ordering (Call box dependent).";

            System.Collections.ArrayList aList = new System.Collections.ArrayList();

            ftmCtrlData fReorderBit = new ftmCtrlData(this.chkSeBer_ReorderBits, FTMDATASIZE.FTM_USHORT);

            // add it into action
            aReorderBit.addInput(fReorderBit);

            // set up the actions for this test
            aList.Add(aReorderBit);

            this.Actions2Button(aList, this.bnSeBer_BitReordering);

        }
    }
}
