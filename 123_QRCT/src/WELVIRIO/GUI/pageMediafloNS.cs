/*
 * Builds a test page for MediaFLO non-signaling commands, where each group box of inputs,
 * read-only result boxes and a button is wired to one named command. The constructor first creates
 * the controls, then runs one setup method per command. Each setup method registers its controls
 * in the inherited ctrlTable by name, fills any drop-down from label/enum pairs, stores a default
 * in the control's Tag, describes the command's inputs and outputs with their data sizes, and
 * binds that description to its button. Finally the constructor hosts three sub-pages in a tab
 * control and calls loadDefaultValues.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using AxXtremeSuiteControls;
using XtremeSuiteControls;
using WELVIRIO.FTMCommands;

namespace QRCT.GUI
{
    /// <summary>
    /// Relies on genericTestApi for ctrlTable, ComboDataBind, Actions2Button, testApiTitle and
    /// loadDefaultValues; this class only declares which controls feed or receive each command.
    /// </summary>
    public class pageMediafloNS : genericTestApi
    {
        /// <summary>
        /// Insert positions of the three sub-pages in MediafloNsTabControl; position 0 (GetInfo) is
        /// the tab selected at start.
        /// </summary>
        private int GetInfoPageNum = 0;
        private int MlcStatsPageNum = 1;
        private int ContChanPageNum = 2;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label4;
        private Label label5;
        private Button bnStartNS;
        private GroupBox groupBox3;
        private ComboBox cboBandwidth;
        private Button bnAcquireFloSystem;
        private ComboBox cboActivateBinding;
        private Button bnActivateFlow;
        private GroupBox groupBox4;
        private Button bnDeactivate;
        private Label label2;
        private TextBox txtDeactFlowId;
        private GroupBox groupBox5;
        private Label label3;
        private TextBox txtFreqKhz;
        private Button bnSetFreqAndBw;
        private GroupBox groupBox9;
        private Button bnDeactivateAll;
        private GroupBox groupBox10;
        private Button bnSetSleepMode;
        private TextBox txtActivateFlowId;
        private Label label6;
        private Label label7;
        private Label label8;
        private TextBox txtWaitTime;
        private TextBox txtLocal;
        private TextBox txtWide;
        private Label label9;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private TextBox txtMlcId;
        private TextBox txtBothLayers;
        private TextBox txtStreamId;
        private TextBox txtSystem;
        private TextBox txtInterleave;
        private Label label15;
        private TextBox txtActivateWaitTime;
        private Label label17;
        private ComboBox cboSleepSetting;
        /// <summary>
        /// ActiveX tab control that hosts the sub-pages; its initial state is read from this
        /// class's resources in InitializeComponent.
        /// </summary>
        private AxXtremeSuiteControls.AxTabControl MediafloNsTabControl;
        private System.ComponentModel.IContainer components;

        public pageMediafloNS()
        {

            // Must run first: every setup call below reads control Name properties and sets Tags,
            // which would fail on the still-null fields.
            InitializeComponent();

            testApiTitle = "MediaFLO NS APIs";

            InitializeRF();
            StartNS();
            SetFreqAndBandwidth();
            AcquireFloSystems();
            ActivateFlow();
            DeactivateFlow();
            DeactivateAllFlows();
            SetSleepMode();

            pageMediafloNSGetInfo      page1 = new pageMediafloNSGetInfo();
            pageMediafloNSMlcStats     page2 = new pageMediafloNSMlcStats();
            pageMediafloNSControlChan  page3 = new pageMediafloNSControlChan();

            // Parent is set before Handle is read, so each page's window is created as a child of
            // the tab control.
            page1.Parent = MediafloNsTabControl;
            page2.Parent = MediafloNsTabControl;
            page3.Parent = MediafloNsTabControl;

            // Only the first returned item is kept, because it is the one selected below.
            TabControlItem item1  = MediafloNsTabControl.InsertItem(this.GetInfoPageNum, page1.testApiTitle, page1.Handle.ToInt32(), 0);
            MediafloNsTabControl.InsertItem(this.MlcStatsPageNum, page2.testApiTitle, page2.Handle.ToInt32(), 0);
            MediafloNsTabControl.InsertItem(this.ContChanPageNum, page3.testApiTitle, page3.Handle.ToInt32(), 0);

            item1.Selected = true;

            // Called last, after every setup method has registered its controls and set their Tag
            // defaults.
            loadDefaultValues();
        }

        private GroupBox groupBox6;
        private Label label18;
        private Label label19;
        private Button bnInitRF;
        private TextBox txtInitFreq;
        private Label label20;
        private ComboBox cboInitBW;
        private Label label1;
        private ComboBox cboSetBandwidth;
        private ComboBox cboInitRfMode;

        /// <summary>
        /// Wires the Initialize RF group: RF mode and bandwidth drop-downs plus a frequency box
        /// become the three inputs of QLIB_FTM_MFLO_NS_INITIALIZE_RF.
        /// </summary>
        private void InitializeRF()
        {
            /* initialize mapping */

            this.ctrlTable.Add(cboInitRfMode.Name, cboInitRfMode);
            this.ctrlTable.Add(txtInitFreq.Name, txtInitFreq);
            this.ctrlTable.Add(cboInitBW.Name, cboInitBW);

            ArrayList dataPair = new ArrayList();
            dataPair.Add(new CFtmDataPair("UHF", FTM_MEDIAFLO_RF_MODE.FTM_MFLO_UHF));
            dataPair.Add(new CFtmDataPair("US", FTM_MEDIAFLO_RF_MODE.FTM_MFLO_US));
            dataPair.Add(new CFtmDataPair("L_Band", FTM_MEDIAFLO_RF_MODE.FTM_MFLO_L_BAND));
            ComboDataBind(cboInitRfMode, dataPair);

            dataPair = new ArrayList();
            dataPair.Add(new CFtmDataPair("5Mhz", FTM_MEDIAFLO_BANDWIDTH.FTM_MFLO_5_MHZ_BW));
            dataPair.Add(new CFtmDataPair("6Mhz", FTM_MEDIAFLO_BANDWIDTH.FTM_MFLO_6_MHZ_BW));
            dataPair.Add(new CFtmDataPair("7Mhz", FTM_MEDIAFLO_BANDWIDTH.FTM_MFLO_7_MHZ_BW));
            dataPair.Add(new CFtmDataPair("8Mhz", FTM_MEDIAFLO_BANDWIDTH.FTM_MFLO_8_MHZ_BW));
            ComboDataBind(cboInitBW, dataPair);

            /* initialize control value */
            cboInitRfMode.Tag = FTM_MEDIAFLO_RF_MODE.FTM_MFLO_UHF;
            // Frequency is entered in kHz (the group's label says Freq(Khz)), so 707000 means 707
            // MHz, sent as an unsigned long.
            txtInitFreq.Tag = "707000";
            // This Tag is a plain integer, whereas cboInitRfMode's Tag above holds an enum member.
            cboInitBW.Tag = 1;


            /* initialize ftmAction */
            ftmAction action = new ftmAction(this);
            action.apiTestName     = "QLIB_FTM_MFLO_NS_INITIALIZE_RF";
            action.testBriefDesp   = "Initialize MediaFLO RF";
            ftmCtrlData ctrlRfMode = new ftmCtrlData(cboInitRfMode, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlFreq   = new ftmCtrlData(txtInitFreq,   FTMDATASIZE.FTM_ULONG);
            ftmCtrlData ctrlBw     = new ftmCtrlData(cboInitBW,     FTMDATASIZE.FTM_UCHAR);
            action.addInput(ctrlRfMode);
            action.addInput(ctrlFreq);
            action.addInput(ctrlBw);

            /* bind ftmAction to control event */
            ArrayList actions = new ArrayList();
            actions.Add(action);
            Actions2Button(actions, bnInitRF);
        }

        /// <summary>
        /// The command takes no inputs or outputs, so pressing Start NS only sends the command
        /// name.
        /// </summary>
        private void StartNS()
        {
            ftmAction action = new ftmAction(this);
            action.apiTestName   = "QLIB_FTM_MFLO_NS_SET_NS_MODE";
            action.testBriefDesp = "Start MediaFLO Non-Signaling Mode";

            /* bind ftmAction to control event */
            ArrayList actions = new ArrayList();
            actions.Add(action);
            Actions2Button(actions, bnStartNS);
        }

        /// <summary>
        /// Same frequency and bandwidth inputs as InitializeRF, without the RF mode, sent with
        /// QLIB_FTM_MFLO_NS_TUNE_FREQ_AND_BW.
        /// </summary>
        private void SetFreqAndBandwidth()
        {
            /* initialize mapping */

            this.ctrlTable.Add(txtFreqKhz.Name,       txtFreqKhz);
            this.ctrlTable.Add(cboSetBandwidth.Name, cboSetBandwidth);

            ArrayList dataPair = new ArrayList();
            dataPair.Add(new CFtmDataPair("5Mhz", FTM_MEDIAFLO_BANDWIDTH.FTM_MFLO_5_MHZ_BW));
            dataPair.Add(new CFtmDataPair("6Mhz", FTM_MEDIAFLO_BANDWIDTH.FTM_MFLO_6_MHZ_BW));
            dataPair.Add(new CFtmDataPair("7Mhz", FTM_MEDIAFLO_BANDWIDTH.FTM_MFLO_7_MHZ_BW));
            dataPair.Add(new CFtmDataPair("8Mhz", FTM_MEDIAFLO_BANDWIDTH.FTM_MFLO_8_MHZ_BW));
            ComboDataBind(cboSetBandwidth, dataPair);

            /* initialize control value */
            txtFreqKhz.Tag        = "707000";
            cboSetBandwidth.Tag  = 1;


            /* initialize ftmAction */
            ftmAction action = new ftmAction(this);
            action.apiTestName    = "QLIB_FTM_MFLO_NS_TUNE_FREQ_AND_BW";
            action.testBriefDesp  = "Tune Frequency and Bandwidth";
            ftmCtrlData ctrlFreq  = new ftmCtrlData(txtFreqKhz,       FTMDATASIZE.FTM_ULONG);
            ftmCtrlData ctrlBw    = new ftmCtrlData(cboSetBandwidth,  FTMDATASIZE.FTM_UCHAR);
            action.addInput(ctrlFreq);
            action.addInput(ctrlBw);

            /* bind ftmAction to control event */
            ArrayList actions = new ArrayList();
            actions.Add(action);
            Actions2Button(actions, bnSetFreqAndBw);
        }

        /// <summary>
        /// One input, the wait time, and two string outputs shown in the read-only Local and Wide
        /// boxes.
        /// </summary>
        private void AcquireFloSystems()
        {
            /* initialize mapping */
            this.ctrlTable.Add(txtWaitTime.Name, txtWaitTime);
            this.ctrlTable.Add(txtLocal.Name, txtLocal);
            this.ctrlTable.Add(txtWide.Name, txtWide);

            /* initialize control value */
            txtWaitTime.Tag = "0";

            /* initialize ftmAction */
            ftmAction action = new ftmAction(this);
            action.apiTestName   = "QLIB_FTM_MFLO_NS_ACQUIRE_FLO_SYSTEM";
            action.testBriefDesp = "Perform a FLO system acquisition";
            // Sent as an unsigned 16-bit value, so the usable range is 0 to 65535.
            ftmCtrlData ctrlWaitTime = new ftmCtrlData(txtWaitTime, FTMDATASIZE.FTM_USHORT);
            action.addInput(ctrlWaitTime);
            ftmCtrlData ctrlLocal = new ftmCtrlData(txtLocal, FTMDATASIZE.FTM_STRING);
            ftmCtrlData ctrlWide  = new ftmCtrlData(txtWide,  FTMDATASIZE.FTM_STRING);
            action.addOutput(ctrlLocal);
            action.addOutput(ctrlWide);

            /* bind ftmAction to control event */
            ArrayList actions = new ArrayList();
            actions.Add(action);
            Actions2Button(actions, bnAcquireFloSystem);
        }

        /// <summary>
        /// Three inputs (wait time, flow ID, binding type) and five outputs that land in the
        /// read-only boxes of the Activate Flow group.
        /// </summary>
        private void ActivateFlow()
        {
            /* initialize mapping */
            this.ctrlTable.Add(txtActivateWaitTime.Name, txtActivateWaitTime);
            this.ctrlTable.Add(txtActivateFlowId.Name, txtActivateFlowId);
            this.ctrlTable.Add(cboActivateBinding.Name, cboActivateBinding);
            this.ctrlTable.Add(txtMlcId.Name, txtMlcId);
            this.ctrlTable.Add(txtStreamId.Name, txtStreamId);
            this.ctrlTable.Add(txtBothLayers.Name, txtBothLayers);
            this.ctrlTable.Add(txtInterleave.Name, txtInterleave);
            this.ctrlTable.Add(txtSystem.Name, txtSystem);

            ArrayList dataPair = new ArrayList();
            dataPair.Add(new CFtmDataPair("MFLO_OVERHEAD",     FTM_MEDIAFLO_BINDING_TYPE.MFLO_OVERHEAD));
            dataPair.Add(new CFtmDataPair("RT_VIDEO_CODEC",    FTM_MEDIAFLO_BINDING_TYPE.RT_VIDEO_CODEC));
            dataPair.Add(new CFtmDataPair("RT_AUDIO_CODEC",    FTM_MEDIAFLO_BINDING_TYPE.RT_AUDIO_CODEC));
            dataPair.Add(new CFtmDataPair("NRT_MEDIA",         FTM_MEDIAFLO_BINDING_TYPE.NRT_MEDIA));
            dataPair.Add(new CFtmDataPair("DATACAST",          FTM_MEDIAFLO_BINDING_TYPE.DATACAST));
            dataPair.Add(new CFtmDataPair("TAP",               FTM_MEDIAFLO_BINDING_TYPE.TAP));
            dataPair.Add(new CFtmDataPair("FIXED_TAP",         FTM_MEDIAFLO_BINDING_TYPE.FIXED_TAP));

            ComboDataBind(cboActivateBinding, dataPair);

            /* initialize control value */
            txtActivateWaitTime.Tag = "0";
            // Same default flow ID as the Deactivate Flow box, so with defaults Deactivate targets
            // the flow that Activate just started.
            txtActivateFlowId.Tag = "17";
            cboActivateBinding.Tag = 5;

            /* initialize ftmAction */
            ftmAction action = new ftmAction(this);
            action.apiTestName = "QLIB_FTM_MFLO_NS_ACTIVATE_FLOW";
            action.testBriefDesp = "Activates the specified Flow";

            ftmCtrlData ctrlWaitTime = new ftmCtrlData(txtActivateWaitTime, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData ctrlFlowId = new ftmCtrlData(txtActivateFlowId, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData ctrlBinding = new ftmCtrlData(cboActivateBinding, FTMDATASIZE.FTM_UCHAR);

            action.addInput(ctrlWaitTime);
            action.addInput(ctrlFlowId);
            action.addInput(ctrlBinding);

            // MLC ID and stream ID come back as single bytes; the remaining three outputs are
            // shown as strings.
            ftmCtrlData ctrlMlcId = new ftmCtrlData(txtMlcId, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlStreamId = new ftmCtrlData(txtStreamId, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlBothLayers = new ftmCtrlData(txtBothLayers, FTMDATASIZE.FTM_STRING);
            ftmCtrlData ctrlInterleave = new ftmCtrlData(txtInterleave, FTMDATASIZE.FTM_STRING);
            ftmCtrlData ctrlSystem = new ftmCtrlData(txtSystem, FTMDATASIZE.FTM_STRING);

            action.addOutput(ctrlMlcId);
            action.addOutput(ctrlStreamId);
            action.addOutput(ctrlBothLayers);
            action.addOutput(ctrlInterleave);
            action.addOutput(ctrlSystem);

            /* bind ftmAction to control event */
            ArrayList actions = new ArrayList();
            actions.Add(action);
            Actions2Button(actions, bnActivateFlow);
        }

        /// <summary>
        /// Single flow ID input, sent as an unsigned long like the one in ActivateFlow.
        /// </summary>
        private void DeactivateFlow()
        {
            /* initialize mapping */
            this.ctrlTable.Add(txtDeactFlowId.Name, txtDeactFlowId);

            /* initialize control value */
            txtDeactFlowId.Tag = "17";

            /* initialize ftmAction */
            ftmAction action = new ftmAction(this);
            action.apiTestName = "QLIB_FTM_MFLO_NS_DEACTIVATE_FLOW";
            action.testBriefDesp = "Deactivates the specified Flow";
            ftmCtrlData ctrlFlowId = new ftmCtrlData(txtDeactFlowId, FTMDATASIZE.FTM_ULONG);

            action.addInput(ctrlFlowId);

            /* bind ftmAction to control event */
            ArrayList actions = new ArrayList();
            actions.Add(action);
            Actions2Button(actions, bnDeactivate);
        }

        /// <summary>
        /// No inputs; the command alone stops every active flow.
        /// </summary>
        private void DeactivateAllFlows()
        {
            /* initialize ftmAction */
            ftmAction action = new ftmAction(this);
            action.apiTestName = "QLIB_FTM_MFLO_NS_DEACTIVATE_ALL_FLOWS";
            action.testBriefDesp = "Deactivates all Flows";

            /* bind ftmAction to control event */
            ArrayList actions = new ArrayList();
            actions.Add(action);
            Actions2Button(actions, bnDeactivateAll);
        }


        /// <summary>
        /// The four choices cover each on/off combination of sleep and snooze; the default Tag is
        /// the enum member with both disabled, sent as one byte.
        /// </summary>
        private void SetSleepMode()
        {
            /* init ctrl mapping */
            ctrlTable.Add(cboSleepSetting.Name, cboSleepSetting);

            ArrayList dataPair = new ArrayList();
            dataPair.Add(new CFtmDataPair("Disable Both", FTM_MEDIAFLO_SLEEP_SETTING_TYPE.SLEEP_AND_SNOOZE_DISABLED));
            dataPair.Add(new CFtmDataPair("Snooze", FTM_MEDIAFLO_SLEEP_SETTING_TYPE.SLEEP_DISABLED_SNOOZE_ENABLED));
            dataPair.Add(new CFtmDataPair("Sleep", FTM_MEDIAFLO_SLEEP_SETTING_TYPE.SLEEP_ENABLED_SNOOZE_DISABLED));
            dataPair.Add(new CFtmDataPair("Enable Both", FTM_MEDIAFLO_SLEEP_SETTING_TYPE.SLEEP_ENABLED_SNOOZE_ENABLED));
            ComboDataBind(cboSleepSetting, dataPair);

            cboSleepSetting.Tag   = FTM_MEDIAFLO_SLEEP_SETTING_TYPE.SLEEP_AND_SNOOZE_DISABLED;

            /* init control action */
            ftmAction action = new ftmAction(this);
            action.apiTestName = "QLIB_FTM_MFLO_NS_SET_FLO_SLEEP";
            action.testBriefDesp = "Enables/Disables FLO Sleep";
            ftmCtrlData ctrlSleepSetting = new ftmCtrlData(cboSleepSetting, FTMDATASIZE.FTM_UCHAR);
            action.addInput(ctrlSleepSetting);

            /* bind action event */
            ArrayList actions = new ArrayList();
            actions.Add(action);
            Actions2Button(actions, bnSetSleepMode);
        }

        /// <summary>
        /// components is never assigned in this class, so the null check keeps disposal from
        /// throwing before the base class disposes the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control, and sets the Name strings that the setup methods use
        /// as ctrlTable keys. Layout is suspended while the controls are added, and the ActiveX tab
        /// control is bracketed by BeginInit/EndInit while its state loads. The command groups are
        /// stacked at x = 8, with the tab control to their right at x = 224.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pageMediafloNS));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.bnStartNS = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtActivateWaitTime = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtSystem = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtInterleave = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtBothLayers = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtStreamId = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtMlcId = new System.Windows.Forms.TextBox();
            this.bnActivateFlow = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.cboActivateBinding = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtActivateFlowId = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtWide = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtLocal = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtWaitTime = new System.Windows.Forms.TextBox();
            this.bnAcquireFloSystem = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.bnDeactivate = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDeactFlowId = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cboSetBandwidth = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bnSetFreqAndBw = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtFreqKhz = new System.Windows.Forms.TextBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.bnDeactivateAll = new System.Windows.Forms.Button();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cboSleepSetting = new System.Windows.Forms.ComboBox();
            this.bnSetSleepMode = new System.Windows.Forms.Button();
            this.MediafloNsTabControl = new AxXtremeSuiteControls.AxTabControl();
            this.cboBandwidth = new System.Windows.Forms.ComboBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cboInitBW = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cboInitRfMode = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.bnInitRF = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.txtInitFreq = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MediafloNsTabControl)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.bnStartNS);
            this.groupBox1.Location = new System.Drawing.Point(8, 136);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(208, 48);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Start MediaFLO Non-Signaling";
            // 
            // bnStartNS
            // 
            this.bnStartNS.Location = new System.Drawing.Point(8, 16);
            this.bnStartNS.Name = "bnStartNS";
            this.bnStartNS.Size = new System.Drawing.Size(110, 20);
            this.bnStartNS.TabIndex = 0;
            this.bnStartNS.Text = "Start NS";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.txtActivateWaitTime);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.txtSystem);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.txtInterleave);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.txtBothLayers);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.txtStreamId);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.txtMlcId);
            this.groupBox2.Controls.Add(this.bnActivateFlow);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.cboActivateBinding);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.txtActivateFlowId);
            this.groupBox2.Location = new System.Drawing.Point(8, 424);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(208, 240);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Activate Flow";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(112, 18);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(72, 16);
            this.label15.TabIndex = 25;
            this.label15.Text = "Wait Time";
            // 
            // txtActivateWaitTime
            // 
            this.txtActivateWaitTime.Location = new System.Drawing.Point(8, 16);
            this.txtActivateWaitTime.Name = "txtActivateWaitTime";
            this.txtActivateWaitTime.TabIndex = 0;
            this.txtActivateWaitTime.Text = "";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(112, 184);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(72, 16);
            this.label13.TabIndex = 23;
            this.label13.Text = "System";
            // 
            // txtSystem
            // 
            this.txtSystem.Location = new System.Drawing.Point(8, 184);
            this.txtSystem.Name = "txtSystem";
            this.txtSystem.ReadOnly = true;
            this.txtSystem.TabIndex = 8;
            this.txtSystem.Text = "";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(112, 160);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(72, 16);
            this.label14.TabIndex = 21;
            this.label14.Text = "Interleave";
            // 
            // txtInterleave
            // 
            this.txtInterleave.Location = new System.Drawing.Point(8, 160);
            this.txtInterleave.Name = "txtInterleave";
            this.txtInterleave.ReadOnly = true;
            this.txtInterleave.TabIndex = 7;
            this.txtInterleave.Text = "";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(112, 136);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(93, 16);
            this.label11.TabIndex = 19;
            this.label11.Text = "Uses Both Layers";
            // 
            // txtBothLayers
            // 
            this.txtBothLayers.Location = new System.Drawing.Point(8, 136);
            this.txtBothLayers.Name = "txtBothLayers";
            this.txtBothLayers.ReadOnly = true;
            this.txtBothLayers.TabIndex = 6;
            this.txtBothLayers.Text = "";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(112, 112);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(72, 16);
            this.label12.TabIndex = 17;
            this.label12.Text = "Stream Id";
            // 
            // txtStreamId
            // 
            this.txtStreamId.Location = new System.Drawing.Point(8, 112);
            this.txtStreamId.Name = "txtStreamId";
            this.txtStreamId.ReadOnly = true;
            this.txtStreamId.TabIndex = 5;
            this.txtStreamId.Text = "";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(112, 88);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(72, 16);
            this.label9.TabIndex = 15;
            this.label9.Text = "MLC Id";
            // 
            // txtMlcId
            // 
            this.txtMlcId.Location = new System.Drawing.Point(8, 88);
            this.txtMlcId.Name = "txtMlcId";
            this.txtMlcId.ReadOnly = true;
            this.txtMlcId.TabIndex = 4;
            this.txtMlcId.Text = "";
            // 
            // bnActivateFlow
            // 
            this.bnActivateFlow.Location = new System.Drawing.Point(8, 208);
            this.bnActivateFlow.Name = "bnActivateFlow";
            this.bnActivateFlow.Size = new System.Drawing.Size(110, 20);
            this.bnActivateFlow.TabIndex = 9;
            this.bnActivateFlow.Text = "Activate";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(136, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "Binding Type";
            // 
            // cboActivateBinding
            // 
            this.cboActivateBinding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboActivateBinding.Location = new System.Drawing.Point(8, 64);
            this.cboActivateBinding.Name = "cboActivateBinding";
            this.cboActivateBinding.Size = new System.Drawing.Size(128, 21);
            this.cboActivateBinding.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(112, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 16);
            this.label5.TabIndex = 5;
            this.label5.Text = "Flow ID";
            // 
            // txtActivateFlowId
            // 
            this.txtActivateFlowId.Location = new System.Drawing.Point(8, 40);
            this.txtActivateFlowId.Name = "txtActivateFlowId";
            this.txtActivateFlowId.TabIndex = 1;
            this.txtActivateFlowId.Text = "";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.txtWide);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.txtLocal);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.txtWaitTime);
            this.groupBox3.Controls.Add(this.bnAcquireFloSystem);
            this.groupBox3.Location = new System.Drawing.Point(8, 296);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(208, 120);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Acquire FLO System";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(112, 66);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 16);
            this.label8.TabIndex = 11;
            this.label8.Text = "Wide";
            // 
            // txtWide
            // 
            this.txtWide.Location = new System.Drawing.Point(8, 64);
            this.txtWide.Name = "txtWide";
            this.txtWide.ReadOnly = true;
            this.txtWide.TabIndex = 2;
            this.txtWide.Text = "";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(112, 42);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 16);
            this.label7.TabIndex = 9;
            this.label7.Text = "Local";
            // 
            // txtLocal
            // 
            this.txtLocal.Location = new System.Drawing.Point(8, 40);
            this.txtLocal.Name = "txtLocal";
            this.txtLocal.ReadOnly = true;
            this.txtLocal.TabIndex = 1;
            this.txtLocal.Text = "";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(112, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 16);
            this.label6.TabIndex = 7;
            this.label6.Text = "Wait Time";
            // 
            // txtWaitTime
            // 
            this.txtWaitTime.Location = new System.Drawing.Point(8, 16);
            this.txtWaitTime.Name = "txtWaitTime";
            this.txtWaitTime.TabIndex = 0;
            this.txtWaitTime.Text = "";
            // 
            // bnAcquireFloSystem
            // 
            this.bnAcquireFloSystem.Location = new System.Drawing.Point(8, 88);
            this.bnAcquireFloSystem.Name = "bnAcquireFloSystem";
            this.bnAcquireFloSystem.Size = new System.Drawing.Size(110, 20);
            this.bnAcquireFloSystem.TabIndex = 3;
            this.bnAcquireFloSystem.Text = "Acquire";
            this.bnAcquireFloSystem.Click += new System.EventHandler(this.bnAcquireFloSystem_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.bnDeactivate);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.txtDeactFlowId);
            this.groupBox4.Location = new System.Drawing.Point(8, 672);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(208, 72);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Deactivate Flow";
            // 
            // bnDeactivate
            // 
            this.bnDeactivate.Location = new System.Drawing.Point(8, 40);
            this.bnDeactivate.Name = "bnDeactivate";
            this.bnDeactivate.Size = new System.Drawing.Size(110, 20);
            this.bnDeactivate.TabIndex = 2;
            this.bnDeactivate.Text = "Deactivate";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(112, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Flow ID";
            // 
            // txtDeactFlowId
            // 
            this.txtDeactFlowId.Location = new System.Drawing.Point(8, 16);
            this.txtDeactFlowId.Name = "txtDeactFlowId";
            this.txtDeactFlowId.TabIndex = 0;
            this.txtDeactFlowId.Text = "";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.cboSetBandwidth);
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.bnSetFreqAndBw);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.txtFreqKhz);
            this.groupBox5.Location = new System.Drawing.Point(8, 192);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(208, 96);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Set Frequency and Bandwidth";
            // 
            // cboSetBandwidth
            // 
            this.cboSetBandwidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSetBandwidth.Location = new System.Drawing.Point(8, 39);
            this.cboSetBandwidth.Name = "cboSetBandwidth";
            this.cboSetBandwidth.Size = new System.Drawing.Size(100, 21);
            this.cboSetBandwidth.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(112, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 11;
            this.label1.Text = "Bandwidth";
            // 
            // bnSetFreqAndBw
            // 
            this.bnSetFreqAndBw.Location = new System.Drawing.Point(8, 64);
            this.bnSetFreqAndBw.Name = "bnSetFreqAndBw";
            this.bnSetFreqAndBw.Size = new System.Drawing.Size(110, 20);
            this.bnSetFreqAndBw.TabIndex = 2;
            this.bnSetFreqAndBw.Text = "Set Freq and BW";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(112, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "Freq(Khz)";
            // 
            // txtFreqKhz
            // 
            this.txtFreqKhz.Location = new System.Drawing.Point(8, 16);
            this.txtFreqKhz.Name = "txtFreqKhz";
            this.txtFreqKhz.TabIndex = 0;
            this.txtFreqKhz.Text = "";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.bnDeactivateAll);
            this.groupBox9.Location = new System.Drawing.Point(8, 752);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(208, 48);
            this.groupBox9.TabIndex = 5;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Deactivate All Flows";
            // 
            // bnDeactivateAll
            // 
            this.bnDeactivateAll.Location = new System.Drawing.Point(8, 16);
            this.bnDeactivateAll.Name = "bnDeactivateAll";
            this.bnDeactivateAll.Size = new System.Drawing.Size(110, 20);
            this.bnDeactivateAll.TabIndex = 0;
            this.bnDeactivateAll.Text = "Deactivate All";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.label17);
            this.groupBox10.Controls.Add(this.cboSleepSetting);
            this.groupBox10.Controls.Add(this.bnSetSleepMode);
            this.groupBox10.Location = new System.Drawing.Point(8, 808);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(208, 72);
            this.groupBox10.TabIndex = 6;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Set Sleep Mode";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(133, 18);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(72, 16);
            this.label17.TabIndex = 8;
            this.label17.Text = "Sleep Setting";
            // 
            // cboSleepSetting
            // 
            this.cboSleepSetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSleepSetting.Location = new System.Drawing.Point(5, 16);
            this.cboSleepSetting.Name = "cboSleepSetting";
            this.cboSleepSetting.Size = new System.Drawing.Size(128, 21);
            this.cboSleepSetting.TabIndex = 0;
            // 
            // bnSetSleepMode
            // 
            this.bnSetSleepMode.Location = new System.Drawing.Point(8, 40);
            this.bnSetSleepMode.Name = "bnSetSleepMode";
            this.bnSetSleepMode.Size = new System.Drawing.Size(110, 20);
            this.bnSetSleepMode.TabIndex = 1;
            this.bnSetSleepMode.Text = "Set Sleep Mode";
            // 
            // MediafloNsTabControl
            // 
            this.MediafloNsTabControl.Location = new System.Drawing.Point(224, 8);
            this.MediafloNsTabControl.Name = "MediafloNsTabControl";
            this.MediafloNsTabControl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("MediafloNsTabControl.OcxState")));
            this.MediafloNsTabControl.Size = new System.Drawing.Size(760, 872);
            this.MediafloNsTabControl.TabIndex = 7;
            // 
            // cboBandwidth
            // 
            this.cboBandwidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBandwidth.Location = new System.Drawing.Point(8, 38);
            this.cboBandwidth.Name = "cboBandwidth";
            this.cboBandwidth.Size = new System.Drawing.Size(100, 21);
            this.cboBandwidth.TabIndex = 8;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cboInitBW);
            this.groupBox6.Controls.Add(this.label20);
            this.groupBox6.Controls.Add(this.cboInitRfMode);
            this.groupBox6.Controls.Add(this.label18);
            this.groupBox6.Controls.Add(this.bnInitRF);
            this.groupBox6.Controls.Add(this.label19);
            this.groupBox6.Controls.Add(this.txtInitFreq);
            this.groupBox6.Location = new System.Drawing.Point(8, 8);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(208, 120);
            this.groupBox6.TabIndex = 8;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Initialize RF";
            // 
            // cboInitBW
            // 
            this.cboInitBW.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInitBW.Location = new System.Drawing.Point(8, 64);
            this.cboInitBW.Name = "cboInitBW";
            this.cboInitBW.Size = new System.Drawing.Size(100, 21);
            this.cboInitBW.TabIndex = 10;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(112, 18);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(76, 16);
            this.label20.TabIndex = 9;
            this.label20.Text = "RF Mode";
            // 
            // cboInitRfMode
            // 
            this.cboInitRfMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInitRfMode.Location = new System.Drawing.Point(8, 16);
            this.cboInitRfMode.Name = "cboInitRfMode";
            this.cboInitRfMode.Size = new System.Drawing.Size(100, 21);
            this.cboInitRfMode.TabIndex = 8;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(112, 66);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(72, 16);
            this.label18.TabIndex = 7;
            this.label18.Text = "Bandwidth";
            // 
            // bnInitRF
            // 
            this.bnInitRF.Location = new System.Drawing.Point(8, 88);
            this.bnInitRF.Name = "bnInitRF";
            this.bnInitRF.Size = new System.Drawing.Size(110, 20);
            this.bnInitRF.TabIndex = 2;
            this.bnInitRF.Text = "Initialize RF";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(112, 42);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(56, 16);
            this.label19.TabIndex = 5;
            this.label19.Text = "Freq(Khz)";
            // 
            // txtInitFreq
            // 
            this.txtInitFreq.Location = new System.Drawing.Point(8, 40);
            this.txtInitFreq.Name = "txtInitFreq";
            this.txtInitFreq.TabIndex = 0;
            this.txtInitFreq.Text = "";
            // 
            // pageMediafloNS
            // 
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.MediafloNsTabControl);
            this.Controls.Add(this.groupBox10);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox9);
            this.Name = "pageMediafloNS";
            this.Size = new System.Drawing.Size(992, 992);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MediafloNsTabControl)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Extra handler on the Acquire button: it empties the five Activate Flow result boxes, so
        /// results from a flow activated before a new acquisition are not left on screen.
        /// </summary>
        private void bnAcquireFloSystem_Click(object sender, EventArgs e)
        {
            txtMlcId.Text = "";
            txtStreamId.Text = "";
            txtBothLayers.Text = "";
            txtInterleave.Text = "";
            txtSystem.Text = "";
        }

    }
}
