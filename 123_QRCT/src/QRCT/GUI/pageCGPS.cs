/*
 * Builds a Windows Forms test page for GPS diagnostics with three control groups (mode switch,
 * prescribed dwell, SV track) and a tab control that hosts four child test pages. After
 * InitializeComponent creates the controls, each config method registers its controls in ctrlTable
 * by Name, fills combo boxes from CFtmDataPair lists, stores default values in control Tags, and
 * builds ftmAction objects. Those actions take fixed values or controls as inputs, name a QLIB
 * call in apiTestName, and are handed with a button to Actions2Button. The child pages are then
 * parented to iqCaptureTabControl and inserted as tabs, and loadDefaultValues runs last, after
 * every Tag has been set.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
    /// <summary>
    /// Summary description for pageCGPS.
    /// </summary>
    public class pageCGPS : QRCT.GUI.genericTestApi
    {
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button bnExitMode;
        private System.Windows.Forms.Button bnEnterMode;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboChipRate;
        private System.Windows.Forms.CheckBox chkReportIncohSums;
        private System.Windows.Forms.CheckBox chkReportCohSums;
        private System.Windows.Forms.ComboBox cboStartMethod;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboSignalSource;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkInitTS_BC;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtTOA;
        private System.Windows.Forms.ComboBox cboSV;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cboSearchMode;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtNumberPostdetect;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtTaskMask1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtTaskMask2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtDopplerFreq;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtDopplerFreqRate;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtSUB_MS;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtCNo_Threshold;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtJammerThreshold;
        private System.Windows.Forms.Button bnPerformDwell;
        private System.Windows.Forms.Label label54;
		private System.Windows.Forms.Button bnPerformSVTrack;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox chkEnableDwellResults;
		private System.Windows.Forms.ComboBox cboTrackCommand;
		private System.Windows.Forms.ComboBox cboSVId_track;
        /// <summary>
        /// Container for designer components; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
		/// <summary>
		/// ActiveX tab control that hosts the four child pages, each inserted by window handle in
		/// the constructor.
		/// </summary>
		private AxXtremeSuiteControls.AxTabControl iqCaptureTabControl;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Read-only in the designer; both mode switch actions share one output bound to this box,
		/// so it shows the status of whichever ran last.
		/// </summary>
		private System.Windows.Forms.TextBox txtModeStatus;
		/// <summary>
		/// Tab positions passed to InsertItem. They run 0 to 3 in the same order the tabs are
		/// inserted, so changing them changes the tab order.
		/// </summary>
		private int WBPageNum = 0;
		private int NBPageNum = 1;
		private int SNRPageNum = 2;
		private int EMBEDDED_CTON_PageNum = 3;

        public pageCGPS()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The child pages expose the same testApiTitle field, and the constructor reads it
            // below as their tab captions.
            testApiTitle = "gpsOne Gen 7";
            // The config methods read control Names and Tags, so they must run after
            // InitializeComponent has created the controls.
            configModeSwitchControls();
            configPrescribedDwellControls();
            configSV_TrackControls();

			pageCGPSIqCaptureWB		WBform				= new pageCGPSIqCaptureWB();
			pageCGPSIqCaptureNB		NBform				= new pageCGPSIqCaptureNB();
			pageCGPSSNR				SNRform				= new pageCGPSSNR();
			pageCGPS_Embedded_CToN	embedded_CToN_Form	= new pageCGPS_Embedded_CToN();

			// Parent is assigned before Handle is read below; reading Handle creates the window if
			// it does not exist yet, so each page's window is created under the tab control.
			WBform.Parent	= iqCaptureTabControl;
			NBform.Parent	= iqCaptureTabControl;
			SNRform.Parent	= iqCaptureTabControl;
			embedded_CToN_Form.Parent	= iqCaptureTabControl;

			// The returned item for the first tab is kept so that it can be selected once all four
			// tabs exist.
			XtremeSuiteControls.TabControlItem temp = iqCaptureTabControl.InsertItem(WBPageNum, WBform.testApiTitle,  WBform.Handle.ToInt32(),0);
			iqCaptureTabControl.InsertItem(NBPageNum, NBform.testApiTitle,  NBform.Handle.ToInt32(),0);
			iqCaptureTabControl.InsertItem(SNRPageNum, SNRform.testApiTitle,  SNRform.Handle.ToInt32(),0);
			iqCaptureTabControl.InsertItem(EMBEDDED_CTON_PageNum, embedded_CToN_Form.testApiTitle,  embedded_CToN_Form.Handle.ToInt32(),0);
			// Makes the first tab (WBPageNum, 0) the active one after insertion.
			temp.Selected=true;
			// Runs after all three config methods, so every default they stored in a Tag is
			// already in place when it is called.
			loadDefaultValues();
        }

        /// <summary>
        /// Wires the Enter and Exit buttons to the same QLIB call, which differs only in its mode
        /// constant, and routes the result to txtModeStatus.
        /// </summary>
        private void configModeSwitchControls()
        {
            // Keys are the controls' Name strings, for example "txtModeStatus" as set in
            // InitializeComponent.
            ctrlTable.Add(txtModeStatus.Name, txtModeStatus);
            ctrlTable.Add(bnEnterMode.Name, bnEnterMode);
            ctrlTable.Add(bnExitMode.Name, bnExitMode);

            ftmAction action = new ftmAction(this);
            // The input is a constant rather than a control, so Enter always sends ENTER_MODE as
            // one unsigned char, whatever the UI shows.
            ftmValueData inputMode = new ftmValueData(GPS_SA_RF_VERIF_MODE_SWITCH.ENTER_MODE, FTMDATASIZE.FTM_UCHAR);
            action.addInput(inputMode);
            
            // This output object is added to both actions, so Enter and Exit write their string
            // result into the same text box.
            ftmCtrlData ret = new ftmCtrlData(txtModeStatus, FTMDATASIZE.FTM_STRING);
            action.addOutput(ret);
            
            action.apiTestName = "QLIB_DIAG_GPS_SA_RF_VERIF_MODE_SWITCH_WithWait";
            action.testBriefDesp = "Enters the GPS Standalone RF Verification Mode";

            // Actions2Button takes an ArrayList of actions; here the list holds just the one
            // action.
            ArrayList initList = new ArrayList();
            initList.Add(action);
            Actions2Button(initList, bnEnterMode);

            ftmAction action1 = new ftmAction(this);
            // Same layout as the Enter action, but the constant is EXIT_MODE.
            ftmValueData inputMode1 = new ftmValueData(GPS_SA_RF_VERIF_MODE_SWITCH.EXIT_MODE, FTMDATASIZE.FTM_UCHAR);
            action1.addInput(inputMode1);

			// Reuses ret rather than creating a second output, keeping one status box for both
			// directions.
			action1.addOutput(ret);

			action1.apiTestName = "QLIB_DIAG_GPS_SA_RF_VERIF_MODE_SWITCH_WithWait";
            action1.testBriefDesp = "Exits the GPS Standalone RF Verification Mode";

            ArrayList initList1 = new ArrayList();
            initList1.Add(action1);
            Actions2Button(initList1, bnExitMode);

        }

        /// <summary>
        /// Sets up the Prescribed Dwell group: registers its 19 controls, fills four combo boxes,
        /// restricts numeric boxes through digitOnly_KeyPress, sets tooltips and Tag defaults, and
        /// binds one action with 18 control inputs to bnPerformDwell.
        /// </summary>
        private void configPrescribedDwellControls()
        {
            ctrlTable.Add(chkEnableDwellResults.Name, chkEnableDwellResults);
            ctrlTable.Add(cboChipRate.Name, cboChipRate);
            ctrlTable.Add(chkReportIncohSums.Name, chkReportIncohSums);
            ctrlTable.Add(chkReportCohSums.Name, chkReportCohSums);
            ctrlTable.Add(cboStartMethod.Name, cboStartMethod);
            ctrlTable.Add(cboSignalSource.Name, cboSignalSource);
            ctrlTable.Add(chkInitTS_BC.Name, chkInitTS_BC);
            ctrlTable.Add(txtTOA.Name, txtTOA);
            ctrlTable.Add(cboSV.Name, cboSV);
			ctrlTable.Add(cboSearchMode.Name, cboSearchMode);
            ctrlTable.Add(txtNumberPostdetect.Name, txtNumberPostdetect);
            ctrlTable.Add(txtTaskMask1.Name, txtTaskMask1);
			ctrlTable.Add(txtTaskMask2.Name, txtTaskMask2);
            ctrlTable.Add(txtDopplerFreq.Name, txtDopplerFreq);
            ctrlTable.Add(txtDopplerFreqRate.Name, txtDopplerFreqRate);
            ctrlTable.Add(txtSUB_MS.Name, txtSUB_MS);
            ctrlTable.Add(txtCNo_Threshold.Name, txtCNo_Threshold);
            ctrlTable.Add(txtJammerThreshold.Name, txtJammerThreshold);
            ctrlTable.Add(bnPerformDwell.Name, bnPerformDwell);

            // Add Combobox Descriptions
            ArrayList item_2 = new ArrayList();
            // Each CFtmDataPair pairs display text with the value that ComboDataBind attaches to
            // the combo box item.
            item_2.Add(new CFtmDataPair("Chipx1", GPS_PRESCRIBED_DWELL_CHIP_RATE.CHIPX1));
			item_2.Add(new CFtmDataPair("Chipx2", GPS_PRESCRIBED_DWELL_CHIP_RATE.CHIPX2));
			ComboDataBind(cboChipRate, item_2);

			ArrayList item_3 = new ArrayList();
			item_3.Add(new CFtmDataPair("Start Now", GPS_PRESCRIBED_DWELL_START_TIME.START_NOW));
			item_3.Add(new CFtmDataPair("Use ToA", GPS_PRESCRIBED_DWELL_START_TIME.USE_TOA));
			ComboDataBind(cboStartMethod, item_3);

            ArrayList item_4 = new ArrayList();
            item_4.Add(new CFtmDataPair("RF", GPS_PRESCRIBED_DWELL_SOURCE.USE_RF));
            item_4.Add(new CFtmDataPair("TS", GPS_PRESCRIBED_DWELL_SOURCE.USE_TS));
            ComboDataBind(cboSignalSource, item_4);

            ArrayList item_5 = new ArrayList();
			// Entry 0 gets its own label; the loop adds 1 through 32 (Index < 33 stops at 32),
			// giving 33 entries that match the tooltip's PRN range 0..32.
			item_5.Add(new CFtmDataPair("0-codeless", 0));
			for (int  Index=1; Index < 33; Index++)
				item_5.Add( new CFtmDataPair(Index.ToString(), Index));
            ComboDataBind(cboSV, item_5);

            ArrayList item_6 = new ArrayList();
            // The display text gives durations, and the values are the SEARCH_MODE_0..2 enum
            // members, in the same order.
            item_6.Add(new CFtmDataPair("10 ms", GPS_PRESCRIBED_DWELL_SEARCH_MODE.SEARCH_MODE_0));
            item_6.Add(new CFtmDataPair("20 ms", GPS_PRESCRIBED_DWELL_SEARCH_MODE.SEARCH_MODE_1));
            item_6.Add(new CFtmDataPair("160 ms", GPS_PRESCRIBED_DWELL_SEARCH_MODE.SEARCH_MODE_2));
			ComboDataBind(cboSearchMode, item_6);

            // The same digitOnly_KeyPress handler is attached to all nine text boxes that feed
            // numeric inputs.
            txtTOA.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);
            txtNumberPostdetect.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);
            txtTaskMask1.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);
			txtTaskMask2.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);
            txtDopplerFreq.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);
			txtDopplerFreqRate.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);
            txtSUB_MS.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);
            txtCNo_Threshold.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);
			txtJammerThreshold.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);

            apiToolTip.SetToolTip(chkEnableDwellResults, "Enables or disables sending dwell results");
            apiToolTip.SetToolTip(cboStartMethod, "Start now vs. Use Time of Applicability");
            apiToolTip.SetToolTip(cboSignalSource, "Defines the signal source RF vs. Test Source");
            apiToolTip.SetToolTip(chkInitTS_BC, "Initializes TS and BC at start of dwell");
            apiToolTip.SetToolTip(txtTOA, "Time of Applicability");
            apiToolTip.SetToolTip(cboSV, "Satellite PRN[0..32]. Zero tracks all SVs.");
            apiToolTip.SetToolTip(cboSearchMode, "Defines pre-detection mode duration");
            apiToolTip.SetToolTip(txtNumberPostdetect, "Number of post-detections");
            apiToolTip.SetToolTip(txtTaskMask1, "A set bit implies that that task must be selected");
            apiToolTip.SetToolTip(txtTaskMask2, "A set bit implies that that task must be selected");
            apiToolTip.SetToolTip(txtDopplerFreq, "Specifies Doppler frequency in Hz");
            apiToolTip.SetToolTip(txtDopplerFreqRate, "Specifies Doppler frequency rate in Hz/s");
			// The 0 to 1023 range appears only in this tooltip; the code here does not check it.
			apiToolTip.SetToolTip(txtSUB_MS, "Range: 0 to 1023 chips");
			apiToolTip.SetToolTip(txtCNo_Threshold, "C/No Threshold in tenths of dB");
			apiToolTip.SetToolTip(txtJammerThreshold, "Jammer Threshold in tenths of dB");
            apiToolTip.SetToolTip(bnPerformDwell, "Sends the command to the phone");
            // Set the defaults
            chkEnableDwellResults.Tag = true;
			// Defaults are stored in Tag with a type per control kind: bool for checkboxes, int
			// for combo boxes and strings for text boxes.
			cboChipRate.Tag = (int)1;
            chkReportIncohSums.Tag = false;
            chkReportCohSums.Tag = false;
            cboStartMethod.Tag = (int)0;
            cboSignalSource.Tag = (int)0;
            chkInitTS_BC.Tag = false;
            txtTOA.Tag = "43981";
            cboSV.Tag = (int)1;
            cboSearchMode.Tag = (int)0;
            txtNumberPostdetect.Tag = "100";
            txtTaskMask1.Tag = "4294967295"; // 0xFFFFFFFF
            txtTaskMask2.Tag = "0";
            txtDopplerFreq.Tag = "34406";
            txtDopplerFreqRate.Tag = "0";
            txtSUB_MS.Tag = "0";
            txtCNo_Threshold.Tag = "0";
            txtJammerThreshold.Tag = "0";


            // All 18 inputs are ftmCtrlData bound to controls, so the dwell uses whatever the
            // controls hold when it runs. Ten use FTM_UCHAR (all checkboxes and combos plus task
            // mask 2), five use FTM_ULONG (TOA, task mask 1, both Doppler values and SUB_MS), and
            // three use FTM_USHORT (postdetect count and both thresholds).
            ftmAction action2 = new ftmAction(this);
            ftmCtrlData report_config = new ftmCtrlData(chkEnableDwellResults, FTMDATASIZE.FTM_UCHAR);
            action2.addInput(report_config);
            ftmCtrlData apt_chip_rate = new ftmCtrlData(cboChipRate, FTMDATASIZE.FTM_UCHAR);
            action2.addInput(apt_chip_rate);
            ftmCtrlData incoh_sums_enabled = new ftmCtrlData(chkReportIncohSums, FTMDATASIZE.FTM_UCHAR);
            action2.addInput(incoh_sums_enabled);
            ftmCtrlData coh_sums_enabled = new ftmCtrlData(chkReportCohSums, FTMDATASIZE.FTM_UCHAR);
            action2.addInput(coh_sums_enabled);
            ftmCtrlData start_method = new ftmCtrlData(cboStartMethod, FTMDATASIZE.FTM_UCHAR);
            action2.addInput(start_method);
            ftmCtrlData signal_source = new ftmCtrlData(cboSignalSource, FTMDATASIZE.FTM_UCHAR);
            action2.addInput(signal_source);
            ftmCtrlData init_ts_and_bc = new ftmCtrlData(chkInitTS_BC, FTMDATASIZE.FTM_UCHAR);
            action2.addInput(init_ts_and_bc);
            ftmCtrlData toa = new ftmCtrlData(txtTOA, FTMDATASIZE.FTM_ULONG);
            action2.addInput(toa);
            ftmCtrlData svid = new ftmCtrlData(cboSV, FTMDATASIZE.FTM_UCHAR);
            action2.addInput(svid);
            ftmCtrlData search_mode = new ftmCtrlData(cboSearchMode, FTMDATASIZE.FTM_UCHAR);
            action2.addInput(search_mode);
            ftmCtrlData num_postdetect = new ftmCtrlData(txtNumberPostdetect, FTMDATASIZE.FTM_USHORT);
            action2.addInput(num_postdetect);
            ftmCtrlData task_mask1 = new ftmCtrlData(txtTaskMask1, FTMDATASIZE.FTM_ULONG);
            action2.addInput(task_mask1);
            // Unlike txtTaskMask1, this box is given the FTM_UCHAR size.
            ftmCtrlData task_mask2 = new ftmCtrlData(txtTaskMask2, FTMDATASIZE.FTM_UCHAR);
            action2.addInput(task_mask2);
            ftmCtrlData doppler = new ftmCtrlData(txtDopplerFreq, FTMDATASIZE.FTM_ULONG);
            action2.addInput(doppler);
            ftmCtrlData dopplerrate = new ftmCtrlData(txtDopplerFreqRate, FTMDATASIZE.FTM_ULONG);
            action2.addInput(dopplerrate);
            ftmCtrlData sub = new ftmCtrlData(txtSUB_MS, FTMDATASIZE.FTM_ULONG);
            action2.addInput(sub);
            ftmCtrlData cnothresh = new ftmCtrlData(txtCNo_Threshold, FTMDATASIZE.FTM_USHORT);
            action2.addInput(cnothresh);
            ftmCtrlData jammerthresh = new ftmCtrlData(txtJammerThreshold, FTMDATASIZE.FTM_USHORT);
            action2.addInput(jammerthresh);
			// Like the mode switch, this uses the _WithWait variant of the call name.
			action2.apiTestName = "QLIB_DIAG_GPS_PRESCRIBED_DWELL_WithWait";
            action2.testBriefDesp = "Performs one dwell on one channel";

            ArrayList initList2 = new ArrayList();
            initList2.Add(action2);
            Actions2Button(initList2, bnPerformDwell);
        }

        /// <summary>
        /// Sets up the SV Track group: an SV id combo, a command combo with four fixed codes, and
        /// one two-input action bound to bnPerformSVTrack.
        /// </summary>
        private void configSV_TrackControls()
        {
            ctrlTable.Add(cboSVId_track.Name, cboSVId_track);
            ctrlTable.Add(cboTrackCommand.Name, cboTrackCommand);
            ctrlTable.Add(bnPerformSVTrack.Name, bnPerformSVTrack);

			ArrayList item_1 = new ArrayList();
			// Lists 0 through 32 with the number as both text and value, 33 entries in all; unlike
			// cboSV, entry 0 has no extra label.
			for (int  Index=0; Index < 33; Index++)
				item_1.Add( new CFtmDataPair(Index.ToString(), Index));
			ComboDataBind(cboSVId_track, item_1);

			ArrayList item_6 = new ArrayList();
            // The command codes are the literals 1 to 4 rather than enum members, with display
            // text naming the start or stop and clear choice.
            item_6.Add(new CFtmDataPair("START CLEAR ALL", 1));
            item_6.Add(new CFtmDataPair("START NO CLEAR", 2));
            item_6.Add(new CFtmDataPair("STOP CLEAR ALL", 3));
            item_6.Add(new CFtmDataPair("STOP NO CLEAR", 4));
            ComboDataBind(cboTrackCommand, item_6);

            apiToolTip.SetToolTip(cboSVId_track, "Satellite Vehicle Id");
            apiToolTip.SetToolTip(cboTrackCommand, "Specifies the type of SV Track command to perform");
            apiToolTip.SetToolTip(bnPerformSVTrack, "Sends the command to the phone");

            // Both Tags are ints; the cast on the first one and its absence on the second give the
            // same boxed int.
            cboSVId_track.Tag = (int)1;
            cboTrackCommand.Tag = 1;
            
            // Both inputs are single unsigned chars read from the two combo boxes, SV id first and
            // then the command code.
            ftmAction action7 = new ftmAction(this);

            ftmCtrlData svTrack_svid = new ftmCtrlData(cboSVId_track, FTMDATASIZE.FTM_UCHAR);
            action7.addInput(svTrack_svid);

            ftmCtrlData track_flags = new ftmCtrlData(cboTrackCommand, FTMDATASIZE.FTM_UCHAR);
            action7.addInput(track_flags);

			// Unlike the other two groups, this call name has no _WithWait suffix.
			action7.apiTestName = "QLIB_DIAG_GPS_SV_TRACK";
            action7.testBriefDesp = "Instructs the gpsOne Gen 7 engine to track the specified SV or all the SVs";

            ArrayList initList7 = new ArrayList();
            initList7.Add(action7);
            Actions2Button(initList7, bnPerformSVTrack);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only when disposing is true, meaning the call came
            // from Dispose rather than a finalizer.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // The base class is always called, whether or not disposing is true.
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pageCGPS));
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtModeStatus = new System.Windows.Forms.TextBox();
			this.bnExitMode = new System.Windows.Forms.Button();
			this.bnEnterMode = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label16 = new System.Windows.Forms.Label();
			this.txtJammerThreshold = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.txtCNo_Threshold = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.txtSUB_MS = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.txtDopplerFreqRate = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.txtDopplerFreq = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.txtTaskMask2 = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtTaskMask1 = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtNumberPostdetect = new System.Windows.Forms.TextBox();
			this.cboSearchMode = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.cboSV = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.txtTOA = new System.Windows.Forms.TextBox();
			this.chkInitTS_BC = new System.Windows.Forms.CheckBox();
			this.cboSignalSource = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cboStartMethod = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.chkReportCohSums = new System.Windows.Forms.CheckBox();
			this.chkReportIncohSums = new System.Windows.Forms.CheckBox();
			this.bnPerformDwell = new System.Windows.Forms.Button();
			this.chkEnableDwellResults = new System.Windows.Forms.CheckBox();
			this.cboChipRate = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cboTrackCommand = new System.Windows.Forms.ComboBox();
			this.label54 = new System.Windows.Forms.Label();
			this.bnPerformSVTrack = new System.Windows.Forms.Button();
			this.cboSVId_track = new System.Windows.Forms.ComboBox();
			this.label56 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.iqCaptureTabControl = new AxXtremeSuiteControls.AxTabControl();
			this.groupBox5.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.iqCaptureTabControl)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.label1);
			this.groupBox5.Controls.Add(this.txtModeStatus);
			this.groupBox5.Controls.Add(this.bnExitMode);
			this.groupBox5.Controls.Add(this.bnEnterMode);
			this.groupBox5.Location = new System.Drawing.Point(8, 8);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(184, 104);
			this.groupBox5.TabIndex = 0;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Mode Switch";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(120, 74);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 16);
			this.label1.TabIndex = 17;
			this.label1.Text = "Status";
			// 
			// txtModeStatus
			// 
			this.txtModeStatus.Location = new System.Drawing.Point(8, 72);
			this.txtModeStatus.Name = "txtModeStatus";
			this.txtModeStatus.ReadOnly = true;
			this.txtModeStatus.TabIndex = 16;
			this.txtModeStatus.Text = "";
			// 
			// bnExitMode
			// 
			this.bnExitMode.Location = new System.Drawing.Point(8, 48);
			this.bnExitMode.Name = "bnExitMode";
			this.bnExitMode.Size = new System.Drawing.Size(110, 20);
			this.bnExitMode.TabIndex = 1;
			this.bnExitMode.Text = "Exit GPS Mode";
			// 
			// bnEnterMode
			// 
			this.bnEnterMode.Location = new System.Drawing.Point(8, 24);
			this.bnEnterMode.Name = "bnEnterMode";
			this.bnEnterMode.Size = new System.Drawing.Size(110, 20);
			this.bnEnterMode.TabIndex = 0;
			this.bnEnterMode.Text = "Enter GPS Mode";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.txtJammerThreshold);
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Controls.Add(this.txtCNo_Threshold);
			this.groupBox1.Controls.Add(this.label14);
			this.groupBox1.Controls.Add(this.txtSUB_MS);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.txtDopplerFreqRate);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.txtDopplerFreq);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.txtTaskMask2);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.txtTaskMask1);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.txtNumberPostdetect);
			this.groupBox1.Controls.Add(this.cboSearchMode);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.cboSV);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.txtTOA);
			this.groupBox1.Controls.Add(this.chkInitTS_BC);
			this.groupBox1.Controls.Add(this.cboSignalSource);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.cboStartMethod);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.chkReportCohSums);
			this.groupBox1.Controls.Add(this.chkReportIncohSums);
			this.groupBox1.Controls.Add(this.bnPerformDwell);
			this.groupBox1.Controls.Add(this.chkEnableDwellResults);
			this.groupBox1.Controls.Add(this.cboChipRate);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(200, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(264, 520);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Prescribed Dwell";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(112, 425);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(144, 18);
			this.label16.TabIndex = 46;
			this.label16.Text = "Jammer Threshold (0.1dB)";
			// 
			// txtJammerThreshold
			// 
			this.txtJammerThreshold.Location = new System.Drawing.Point(8, 424);
			this.txtJammerThreshold.Name = "txtJammerThreshold";
			this.txtJammerThreshold.TabIndex = 17;
			this.txtJammerThreshold.Text = "";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(112, 402);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(120, 16);
			this.label15.TabIndex = 44;
			this.label15.Text = "CNo Threshold (0.1dB)";
			// 
			// txtCNo_Threshold
			// 
			this.txtCNo_Threshold.Location = new System.Drawing.Point(8, 400);
			this.txtCNo_Threshold.Name = "txtCNo_Threshold";
			this.txtCNo_Threshold.TabIndex = 16;
			this.txtCNo_Threshold.Text = "";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(112, 378);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(80, 16);
			this.label14.TabIndex = 42;
			this.label14.Text = "SUB MS";
			// 
			// txtSUB_MS
			// 
			this.txtSUB_MS.Location = new System.Drawing.Point(8, 376);
			this.txtSUB_MS.Name = "txtSUB_MS";
			this.txtSUB_MS.TabIndex = 15;
			this.txtSUB_MS.Text = "";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(112, 354);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(104, 16);
			this.label13.TabIndex = 40;
			this.label13.Text = "Doppler Freq Rate";
			// 
			// txtDopplerFreqRate
			// 
			this.txtDopplerFreqRate.Location = new System.Drawing.Point(8, 352);
			this.txtDopplerFreqRate.Name = "txtDopplerFreqRate";
			this.txtDopplerFreqRate.TabIndex = 14;
			this.txtDopplerFreqRate.Text = "";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(112, 330);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(80, 16);
			this.label12.TabIndex = 38;
			this.label12.Text = "Doppler Freq";
			// 
			// txtDopplerFreq
			// 
			this.txtDopplerFreq.Location = new System.Drawing.Point(8, 328);
			this.txtDopplerFreq.Name = "txtDopplerFreq";
			this.txtDopplerFreq.TabIndex = 13;
			this.txtDopplerFreq.Text = "";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(112, 306);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(80, 16);
			this.label11.TabIndex = 36;
			this.label11.Text = "Task Mask 2";
			// 
			// txtTaskMask2
			// 
			this.txtTaskMask2.Location = new System.Drawing.Point(8, 304);
			this.txtTaskMask2.Name = "txtTaskMask2";
			this.txtTaskMask2.TabIndex = 12;
			this.txtTaskMask2.Text = "";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(112, 282);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(80, 16);
			this.label10.TabIndex = 34;
			this.label10.Text = "Task Mask 1";
			// 
			// txtTaskMask1
			// 
			this.txtTaskMask1.Location = new System.Drawing.Point(8, 280);
			this.txtTaskMask1.Name = "txtTaskMask1";
			this.txtTaskMask1.TabIndex = 11;
			this.txtTaskMask1.Text = "";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(112, 258);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(80, 16);
			this.label9.TabIndex = 32;
			this.label9.Text = "Postdetections";
			// 
			// txtNumberPostdetect
			// 
			this.txtNumberPostdetect.Location = new System.Drawing.Point(8, 256);
			this.txtNumberPostdetect.Name = "txtNumberPostdetect";
			this.txtNumberPostdetect.TabIndex = 10;
			this.txtNumberPostdetect.Text = "";
			// 
			// cboSearchMode
			// 
			this.cboSearchMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSearchMode.Location = new System.Drawing.Point(8, 232);
			this.cboSearchMode.Name = "cboSearchMode";
			this.cboSearchMode.Size = new System.Drawing.Size(100, 21);
			this.cboSearchMode.TabIndex = 9;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(112, 234);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(80, 16);
			this.label8.TabIndex = 30;
			this.label8.Text = "Search Mode";
			// 
			// cboSV
			// 
			this.cboSV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSV.Location = new System.Drawing.Point(8, 208);
			this.cboSV.Name = "cboSV";
			this.cboSV.Size = new System.Drawing.Size(100, 21);
			this.cboSV.TabIndex = 8;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(112, 210);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(80, 16);
			this.label7.TabIndex = 28;
			this.label7.Text = "SV Id";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(112, 186);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 16);
			this.label6.TabIndex = 26;
			this.label6.Text = "TOA";
			// 
			// txtTOA
			// 
			this.txtTOA.Location = new System.Drawing.Point(8, 184);
			this.txtTOA.Name = "txtTOA";
			this.txtTOA.TabIndex = 7;
			this.txtTOA.Text = "";
			// 
			// chkInitTS_BC
			// 
			this.chkInitTS_BC.Location = new System.Drawing.Point(8, 160);
			this.chkInitTS_BC.Name = "chkInitTS_BC";
			this.chkInitTS_BC.Size = new System.Drawing.Size(152, 24);
			this.chkInitTS_BC.TabIndex = 6;
			this.chkInitTS_BC.Text = "Initialize TS and BC";
			// 
			// cboSignalSource
			// 
			this.cboSignalSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSignalSource.Location = new System.Drawing.Point(8, 136);
			this.cboSignalSource.Name = "cboSignalSource";
			this.cboSignalSource.Size = new System.Drawing.Size(100, 21);
			this.cboSignalSource.TabIndex = 5;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(112, 138);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 16);
			this.label5.TabIndex = 23;
			this.label5.Text = "Signal Source";
			// 
			// cboStartMethod
			// 
			this.cboStartMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboStartMethod.Location = new System.Drawing.Point(8, 112);
			this.cboStartMethod.Name = "cboStartMethod";
			this.cboStartMethod.Size = new System.Drawing.Size(100, 21);
			this.cboStartMethod.TabIndex = 4;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(112, 114);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 16);
			this.label3.TabIndex = 21;
			this.label3.Text = "Start Method";
			// 
			// chkReportCohSums
			// 
			this.chkReportCohSums.Location = new System.Drawing.Point(8, 88);
			this.chkReportCohSums.Name = "chkReportCohSums";
			this.chkReportCohSums.Size = new System.Drawing.Size(152, 24);
			this.chkReportCohSums.TabIndex = 3;
			this.chkReportCohSums.Text = "Report Coherent Sums";
			// 
			// chkReportIncohSums
			// 
			this.chkReportIncohSums.Location = new System.Drawing.Point(8, 64);
			this.chkReportIncohSums.Name = "chkReportIncohSums";
			this.chkReportIncohSums.Size = new System.Drawing.Size(152, 24);
			this.chkReportIncohSums.TabIndex = 2;
			this.chkReportIncohSums.Text = "Report Incoherent Sums";
			// 
			// bnPerformDwell
			// 
			this.bnPerformDwell.Location = new System.Drawing.Point(8, 488);
			this.bnPerformDwell.Name = "bnPerformDwell";
			this.bnPerformDwell.Size = new System.Drawing.Size(110, 20);
			this.bnPerformDwell.TabIndex = 19;
			this.bnPerformDwell.Text = "Perform Dwell";
			// 
			// chkEnableDwellResults
			// 
			this.chkEnableDwellResults.Location = new System.Drawing.Point(8, 16);
			this.chkEnableDwellResults.Name = "chkEnableDwellResults";
			this.chkEnableDwellResults.Size = new System.Drawing.Size(128, 24);
			this.chkEnableDwellResults.TabIndex = 0;
			this.chkEnableDwellResults.Text = "Send Dwell Results";
			// 
			// cboChipRate
			// 
			this.cboChipRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboChipRate.Location = new System.Drawing.Point(8, 40);
			this.cboChipRate.Name = "cboChipRate";
			this.cboChipRate.Size = new System.Drawing.Size(100, 21);
			this.cboChipRate.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(112, 42);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 13;
			this.label2.Text = "Chip Rate";
			// 
			// cboTrackCommand
			// 
			this.cboTrackCommand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTrackCommand.ItemHeight = 13;
			this.cboTrackCommand.Location = new System.Drawing.Point(8, 48);
			this.cboTrackCommand.Name = "cboTrackCommand";
			this.cboTrackCommand.Size = new System.Drawing.Size(100, 21);
			this.cboTrackCommand.TabIndex = 1;
			// 
			// label54
			// 
			this.label54.Location = new System.Drawing.Point(112, 50);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(64, 16);
			this.label54.TabIndex = 21;
			this.label54.Text = "Command";
			// 
			// bnPerformSVTrack
			// 
			this.bnPerformSVTrack.Location = new System.Drawing.Point(8, 72);
			this.bnPerformSVTrack.Name = "bnPerformSVTrack";
			this.bnPerformSVTrack.Size = new System.Drawing.Size(110, 20);
			this.bnPerformSVTrack.TabIndex = 3;
			this.bnPerformSVTrack.Text = "Perform SV Track";
			// 
			// cboSVId_track
			// 
			this.cboSVId_track.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSVId_track.ItemHeight = 13;
			this.cboSVId_track.Location = new System.Drawing.Point(8, 24);
			this.cboSVId_track.Name = "cboSVId_track";
			this.cboSVId_track.Size = new System.Drawing.Size(100, 21);
			this.cboSVId_track.TabIndex = 0;
			// 
			// label56
			// 
			this.label56.Location = new System.Drawing.Point(112, 26);
			this.label56.Name = "label56";
			this.label56.Size = new System.Drawing.Size(40, 16);
			this.label56.TabIndex = 13;
			this.label56.Text = "SV Id";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.cboTrackCommand);
			this.groupBox3.Controls.Add(this.label54);
			this.groupBox3.Controls.Add(this.bnPerformSVTrack);
			this.groupBox3.Controls.Add(this.cboSVId_track);
			this.groupBox3.Controls.Add(this.label56);
			this.groupBox3.Location = new System.Drawing.Point(8, 120);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(184, 104);
			this.groupBox3.TabIndex = 1;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "SV Track";
			// 
			// iqCaptureTabControl
			// 
			this.iqCaptureTabControl.Location = new System.Drawing.Point(472, 8);
			this.iqCaptureTabControl.Name = "iqCaptureTabControl";
			this.iqCaptureTabControl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("iqCaptureTabControl.OcxState")));
			this.iqCaptureTabControl.Size = new System.Drawing.Size(296, 520);
			this.iqCaptureTabControl.TabIndex = 8;
			// 
			// pageCGPS
			// 
			this.Controls.Add(this.iqCaptureTabControl);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox5);
			this.Name = "pageCGPS";
			this.Size = new System.Drawing.Size(832, 552);
			this.groupBox5.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.iqCaptureTabControl)).EndInit();
			this.ResumeLayout(false);

        }
        #endregion
    }
}
