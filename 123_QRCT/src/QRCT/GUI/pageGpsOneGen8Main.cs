/*
 * Builds the gpsOne Gen 8 RF test page: each button or input control is tied to a named QLIB call
 * through an ftmAction, whose inputs are fixed values or values read from controls, and whose
 * output can go to a control. The constructor runs InitializeComponent first, then the config
 * methods build the actions and attach them. It then creates five sub-pages, parents them to an
 * ActiveX tab control and inserts them as tabs by window handle, and finally calls
 * loadDefaultValues_V2. Several groups are hidden unless the install level is INTERNAL_RELEASE,
 * and the hardware RF mode combo decides whether the RxD timing inputs are enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using QCT.CommandCenter;
using QCT.DiagPacket;
using QCT.Mask;
using QCT.Config;
using QCT.Diag;
using QMSL;

using QRCT;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageGpsOneGen8Main.
	/// </summary>
	public class pageGpsOneGen8Main : genericTestApi 
	{
		private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button bnExitMode;
        private System.Windows.Forms.Button bnEnterMode;
        
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtModeStatus;
        /// <summary>
        /// Tab positions for the sub-pages. They are inserted in ascending order 0 to 4, so each
        /// index is the next free slot when InsertItem is called; reordering the inserts without
        /// renumbering would change where tabs land.
        /// </summary>
        private int WBPageNum = 0;
        private int SvTrackPageNum = 1;
        private int DwellPageNum = 2;
        private int Mobile_CToN_PageNum = 3;
        private int XoCalPageNum = 4;
		private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label17;
        /// <summary>
        /// ActiveX tab control that shows the sub-pages below by their window handles rather than
        /// by holding them as tab page objects.
        /// </summary>
        private AxXtremeSuiteControls.AxTabControl gpsTabControl;
        
        /// <summary>
        /// Sub-pages hosted in gpsTabControl; created and attached in the constructor after the
        /// main controls are configured.
        /// </summary>
        private pageGpsOneGen8IqCaptWB pageIqCaptWB;
        private pageGpsOneGen8SvTrack pageSvTrk;
        private pageGpsOneGen8Dwell pageDwell;
        private pageGpsOneGen8XoCal pageXoCal;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button bnEnableExtLna;
        private System.Windows.Forms.Button bnDisableExtLna;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox cboRfLin;

        private System.Windows.Forms.ComboBox cboPrxRfMode;
        private System.Windows.Forms.Button bnPrxRfMode;
        private System.Windows.Forms.Button bnRfLin;

        private System.Windows.Forms.GroupBox groupBoxHwCfg;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.ComboBox cboHwRfMode;
        public System.Windows.Forms.ComboBox cboHwRfLineraty;
        public System.Windows.Forms.Button bnConfigRfHw;
        public System.Windows.Forms.NumericUpDown nudRfRxDOffTime;
        public System.Windows.Forms.NumericUpDown nudRfRxDOnTime;
        private pageGpsOneGen8_Mobile_CToN pageMobile_CToN;


        private const long CGPS_GEN8_GNSS_ENGINE_REVISION_UNKNOWN                = 0;
        private const long CGPS_GEN8_GNSS_ENGINE_REVISION_GEN8                   = 50;
        private const long CGPS_GEN8_GNSS_ENGINE_REVISION_GEN8A                  = 51;
        private const long CGPS_GEN8_GNSS_ENGINE_REVISION_GEN8A_SpecAn           = 52;
        private const long CGPS_GEN8_GNSS_ENGINE_REVISION_GEN8B                  = 53;
        private const long CGPS_GEN8_GNSS_ENGINE_REVISION_GEN8B_BDS              = 54;


        /// <summary>
        /// HW config RF mode codes, listed in cboHwRfMode in this same order with values 0 to 5.
        /// Selected index therefore equals value, which cboHwRfMode_SelectedIndexChanged relies on
        /// when it tests index 3.
        /// </summary>
        private const long CGPS_GEN8_HW_CONFIG_RF_MODE_IGNORE_FIELD                     = 0;
        private const long CGPS_GEN8_HW_CONFIG_RF_MODE_PRI_NB_RXD_ALWAYS_OFF            = 1;
        private const long CGPS_GEN8_HW_CONFIG_RF_MODE_PRI_WB_RXD_ALWAYS_OFF            = 2;
        private const long CGPS_GEN8_HW_CONFIG_RF_MODE_PRI_WB_RXD_ON                    = 3;
        private const long CGPS_GEN8_HW_CONFIG_RF_MODE_BP4_GLO_TEST                     = 4;
        private const long CGPS_GEN8_HW_CONFIG_RF_MODE_BP2_BDS_TEST                     = 5;

        private const long CGPS_GEN8_HW_CONFIG_RF_LINEARITY_IGNORE_FIELD                     = 0;

        private const int GpsCodePhaseWin_Min = 1;
        private const int GpsCodePhaseWin_Max = 1023;
        private const int GloCodePhaseWin_Min = 1;
        private const int GloCodePhaseWin_Max = 511;
 
		
		public pageGpsOneGen8Main()
		{
			// Must run before the config methods below, since they bind and hide controls that
			// exist only once InitializeComponent has created them.
			InitializeComponent();
			
            // Do not modify this line
            testApiTitle = "gpsOne Gen 8";
            // AddButtonFunctionality
            configModeSwitchControls();
            configPrxRfMode();
            configLinearityMode();
            configExternalLNA();
            configRfHwConfig();

			// Sub-pages are built only after this page's own buttons have their actions.
			pageIqCaptWB = new pageGpsOneGen8IqCaptWB();
            pageSvTrk = new pageGpsOneGen8SvTrack();
            pageDwell = new pageGpsOneGen8Dwell();
            pageMobile_CToN = new pageGpsOneGen8_Mobile_CToN();
            pageXoCal = new pageGpsOneGen8XoCal();

            // Parenting each page before its Handle is read means the window handle created by
            // that read belongs to a child of the tab control; InsertItem receives that handle as
            // an int.
            pageIqCaptWB.Parent = gpsTabControl;
            pageSvTrk.Parent    = gpsTabControl;
            pageDwell.Parent    = gpsTabControl;
            pageMobile_CToN.Parent    = gpsTabControl;
            pageXoCal.Parent    = gpsTabControl;

            // Only the first item is kept, so it can be marked selected once all five tabs exist.
            XtremeSuiteControls.TabControlItem gpsTabControlItem = gpsTabControl.InsertItem(WBPageNum, pageIqCaptWB.testApiTitle, pageIqCaptWB.Handle.ToInt32(), 0);
            gpsTabControl.InsertItem(SvTrackPageNum, pageSvTrk.testApiTitle, pageSvTrk.Handle.ToInt32(), 0);
            gpsTabControl.InsertItem(DwellPageNum, pageDwell.testApiTitle, pageDwell.Handle.ToInt32(), 0);
            gpsTabControl.InsertItem(Mobile_CToN_PageNum, pageMobile_CToN.testApiTitle, pageMobile_CToN.Handle.ToInt32(), 0);
            gpsTabControl.InsertItem(XoCalPageNum, pageXoCal.testApiTitle, pageXoCal.Handle.ToInt32(), 0);

            gpsTabControlItem.Selected = true;

            // Runs last, after every control has been given to AddControl and every action
            // attached.
            loadDefaultValues_V2();
						
		}

		#region Button Functionality
		
        private void configModeSwitchControls()
        {
            // Registered with an empty initial value; it is the shared output of both mode-switch
            // actions.
            AddControl(txtModeStatus, "", "Specifies status of the command");

            // Enter Mode Button
            ftmAction action1 = new ftmAction(this);
            // The mode-switch argument is a fixed constant packed as one byte, not read from any
            // control.
            ftmValueData input1 = new ftmValueData(GPS_SA_RF_VERIF_MODE_SWITCH.ENTER_MODE, FTMDATASIZE.FTM_UCHAR);
            action1.addInput(input1);
            ftmCtrlData output1 = new ftmCtrlData(txtModeStatus, FTMDATASIZE.FTM_STRING);
            action1.addOutput(output1);
            action1.apiTestName = "QLIB_DIAG_GPS_SA_RF_VERIF_MODE_SWITCH_WithWait";
            action1.testBriefDesp = "Enters the GPS Standalone RF Verification Mode";

            // Each button takes a list of actions; here every list holds a single action.
            ArrayList al = new ArrayList();
            al.Add(action1);
            Actions2Button(al, bnEnterMode);

            // Exit Mode Button
            ftmAction action2 = new ftmAction(this);
            ftmValueData input2 = new ftmValueData(GPS_SA_RF_VERIF_MODE_SWITCH.EXIT_MODE, FTMDATASIZE.FTM_UCHAR);
            action2.addInput(input2);
            // Reuses output1, so entering and exiting both write their status into the same
            // txtModeStatus box.
            action2.addOutput(output1);
            action2.apiTestName = "QLIB_DIAG_GPS_SA_RF_VERIF_MODE_SWITCH_WithWait";
            action2.testBriefDesp = "Exits the GPS Standalone RF Verification Mode";

            ArrayList al2 = new ArrayList();
            al2.Add(action2);
            Actions2Button(al2, bnExitMode);
        }

        private void configPrxRfMode()
        {
            ArrayList prxModeCboItems = new ArrayList();
            // Each label is paired with the byte value it stands for, so index and value differ
            // for GLONASS: index 2 carries value 3, and value 2 is never offered.
            prxModeCboItems.Add(new CFtmDataPair("Primary Narrowband", 0));
            prxModeCboItems.Add(new CFtmDataPair("Primary Wideband", 1)); 
            prxModeCboItems.Add(new CFtmDataPair("GLONASS", 3)); 
            ComboDataBind(cboPrxRfMode, prxModeCboItems);
            AddControl(cboPrxRfMode, 0, "Specifies the desired RF Mode for the primary receive chain");

            // The combo is wrapped as a one-byte input, read when the action runs rather than
            // here.
            ftmCtrlData cboRfMode = new ftmCtrlData(cboPrxRfMode, FTMDATASIZE.FTM_UCHAR);
            ftmAction action = new ftmAction(this);
            action.addInput(cboRfMode);
            action.apiTestName = "QLIB_GPS_GEN8_PRx_Mode_Config";
            action.testBriefDesp = "Configures the primary chain RF mode";
            ArrayList al = new ArrayList();
            al.Add(action);
            Actions2Button(al, bnPrxRfMode);
        }

        private void configLinearityMode()
        {
            ArrayList prxLinCboItems = new ArrayList();
            prxLinCboItems.Add(new CFtmDataPair("Low Linearity", 0)); 
            prxLinCboItems.Add(new CFtmDataPair("High Linearity", 1)); 
            prxLinCboItems.Add(new CFtmDataPair("Automatic", 2)); 
            ComboDataBind(cboRfLin, prxLinCboItems);
            AddControl(cboRfLin, 0, "Specifies the desired RF Linearity. Applies to all receive chains");

            ftmCtrlData rfLinData = new ftmCtrlData(this.cboRfLin, FTMDATASIZE.FTM_UCHAR);
            ftmAction action = new ftmAction(this);
            action.addInput(rfLinData);
            action.apiTestName = "QLIB_GPS_GEN8_RF_Linearity_Config";
            action.testBriefDesp = "Configures the RF linearity for all receive chains";
            ArrayList al = new ArrayList();
            al.Add(action);
            // The same action list goes both to Actions2Control_OnEnter for cboPrxRfMode, the
            // primary RF mode combo, and to the bnRfLin button. The value sent in both cases comes
            // from cboRfLin.
            Actions2Control_OnEnter(al, cboPrxRfMode);
            Actions2Button(al, bnRfLin);

            // Workaround for CR 426367
            if (frameMain.InstallLevel != QRCT_INSTALL_LEVEL.INTERNAL_RELEASE)
            {
                // Outside INTERNAL_RELEASE the linearity controls are only hidden; the actions
                // above stay attached to them.
                this.bnRfLin.Visible = false;
                this.cboRfLin.Visible = false;
                this.label17.Visible = false;
                this.groupBox4.Visible = false;
            }
        }

        private void configRfHwConfig()
        {
            ArrayList cboItems = new ArrayList();
            // Values come from the HW config constants, 0 (ignore) through 5, in ascending order
            // so the combo index matches the value.
            cboItems.Add(new CFtmDataPair("Ignore this field", CGPS_GEN8_HW_CONFIG_RF_MODE_IGNORE_FIELD));
            cboItems.Add(new CFtmDataPair("Primary Narrowband: RxD Always off", CGPS_GEN8_HW_CONFIG_RF_MODE_PRI_NB_RXD_ALWAYS_OFF));
            cboItems.Add(new CFtmDataPair("Primary Wideband: RxD Always off", CGPS_GEN8_HW_CONFIG_RF_MODE_PRI_WB_RXD_ALWAYS_OFF));
            cboItems.Add(new CFtmDataPair("Primary Wideband: RxD Always on", CGPS_GEN8_HW_CONFIG_RF_MODE_PRI_WB_RXD_ON));
            cboItems.Add(new CFtmDataPair("BP4 GLO Test Mode", CGPS_GEN8_HW_CONFIG_RF_MODE_BP4_GLO_TEST));
            cboItems.Add(new CFtmDataPair("GPS+GLO+BDS", CGPS_GEN8_HW_CONFIG_RF_MODE_BP2_BDS_TEST));
            ComboDataBind(cboHwRfMode, cboItems);
            AddControl(cboHwRfMode, 0, "Specifies the desired RF Mode");

            ArrayList cboItems1 = new ArrayList();
            // Linearity choices with values 0 to 3, where 0 means the field is ignored.
            cboItems1.Add(new CFtmDataPair("Ignore",0));
            cboItems1.Add(new CFtmDataPair("Low Intensity",1));
            cboItems1.Add(new CFtmDataPair("High Intensity", 2));
            cboItems1.Add(new CFtmDataPair("Automatic", 3));
            ComboDataBind(cboHwRfLineraty, cboItems1);
            AddControl(cboHwRfLineraty, 0, "Specifies the linerarty for primary and RxD");

            // Both NumericUpDowns start disabled, with a designer maximum of 255, so any value
            // fits the one-byte packing used below.
            AddControl(nudRfRxDOnTime, 0, "Number of seconds RxD path must be turned on before turning it off");
            AddControl(nudRfRxDOffTime, 0, "Number of seconds RxD path must be turned off before turning it on");

            ftmCtrlData cbo1 = new ftmCtrlData(cboHwRfMode, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData cbo2 = new ftmCtrlData(cboHwRfLineraty, FTMDATASIZE.FTM_UCHAR);
            // Four one-byte inputs added in a fixed order: RF mode, linearity, RxD on time, RxD
            // off time.
            ftmCtrlData cbo3 = new ftmCtrlData(nudRfRxDOnTime, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData cbo4 = new ftmCtrlData(nudRfRxDOffTime, FTMDATASIZE.FTM_UCHAR);

            ftmAction action = new ftmAction(this); 
            action.addInput(cbo1);
            action.addInput(cbo2);
            action.addInput(cbo3);
            action.addInput(cbo4);
            action.apiTestName = "QLIB_DIAG_GPS_GEN8_HW_CONFIG";
            action.testBriefDesp = "Configures the RF Hardware";
            ArrayList al = new ArrayList();
            al.Add(action); 
            Actions2Button(al, bnConfigRfHw);

            // workaround
            if (frameMain.InstallLevel != QRCT_INSTALL_LEVEL.INTERNAL_RELEASE)
            {
                // Outside INTERNAL_RELEASE the whole hardware configuration group and its labels
                // and inputs are hidden.
                this.label2.Visible = false;
                this.cboHwRfMode.Visible = false;
                this.label3.Visible = false;
                this.cboHwRfLineraty.Visible = false;
                this.label5.Visible = false;
                this.nudRfRxDOnTime.Visible = false;
                this.label6.Visible = false;
                this.nudRfRxDOffTime.Visible = false;
                this.groupBoxHwCfg.Visible = false;
            }
        }

        private void configExternalLNA()
        {   
            // Enable and disable differ only in the fixed byte sent, 1 or 0; both actions name the
            // same QLIB call.
            ftmValueData enableData = new ftmValueData(1, FTMDATASIZE.FTM_UCHAR);
            ftmValueData disableData = new ftmValueData(0, FTMDATASIZE.FTM_UCHAR);

            ftmAction enableAction = new ftmAction(this);
            enableAction.addInput(enableData);
            enableAction.apiTestName = "QLIB_FTM_GNSS_EXTERNAL_LNA";
            enableAction.testBriefDesp = "Enables the external LNA";
            
            ArrayList enableActionList = new ArrayList();
            enableActionList.Add(enableAction);

            ftmAction disableAction = new ftmAction(this);
            disableAction.addInput(disableData);
            disableAction.apiTestName = "QLIB_FTM_GNSS_EXTERNAL_LNA";
            disableAction.testBriefDesp = "Disables the external LNA";

            ArrayList disableActionList = new ArrayList();
            disableActionList.Add(disableAction);

            Actions2Button(enableActionList, bnEnableExtLna);
            Actions2Button(disableActionList, bnDisableExtLna);
            // Workaround for CR 426367
            if (frameMain.InstallLevel != QRCT_INSTALL_LEVEL.INTERNAL_RELEASE)
            {
                // Outside INTERNAL_RELEASE both LNA buttons and their group are hidden, though
                // their actions stay bound.
                this.bnDisableExtLna.Visible = false;
                this.bnEnableExtLna.Visible = false;
                this.groupBox1.Visible = false;
            }
        }

        private void txtHwCfg_OnTime_Leave(object sender, System.EventArgs e)
        {
            // On time accepts 1 to 255; off time below allows 0 as its lower bound.
            textBoxRangeCheck_OnLeave(sender,e, 1, 255);
        }

        private void txtHwCfg_OffTime_Leave(object sender, System.EventArgs e)
        {
            textBoxRangeCheck_OnLeave(sender, e, 0, 255);
        }

        private void txtSvTrk_Svid_Leave(object sender, System.EventArgs e)
        {
            // Accepts 1 through 52, the value of the constant passed as the upper bound.
            textBoxRangeCheck_OnLeave(sender, e, 1, CGPS_GEN8_GNSS_ENGINE_REVISION_GEN8A_SpecAn);
        }

        private void txtSvTrk_FreqId_Leave(object sender, System.EventArgs e)
        {
            // Accepts the signed range -8 to 6.
            textBoxRangeCheck_OnLeave(sender, e, -8, 6);
        }
        #endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, not from a finalizer
			// pass; the base call always runs.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pageGpsOneGen8Main));
            this.groupBoxHwCfg = new System.Windows.Forms.GroupBox();
            this.bnConfigRfHw = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.nudRfRxDOffTime = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.nudRfRxDOnTime = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.cboHwRfLineraty = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboHwRfMode = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cboRfLin = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.bnRfLin = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cboPrxRfMode = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.bnPrxRfMode = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.bnDisableExtLna = new System.Windows.Forms.Button();
            this.bnEnableExtLna = new System.Windows.Forms.Button();
            this.gpsTabControl = new AxXtremeSuiteControls.AxTabControl();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtModeStatus = new System.Windows.Forms.TextBox();
            this.bnExitMode = new System.Windows.Forms.Button();
            this.bnEnterMode = new System.Windows.Forms.Button();
            this.groupBoxHwCfg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRfRxDOffTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRfRxDOnTime)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gpsTabControl)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxHwCfg
            // 
            this.groupBoxHwCfg.Controls.Add(this.bnConfigRfHw);
            this.groupBoxHwCfg.Controls.Add(this.label6);
            this.groupBoxHwCfg.Controls.Add(this.nudRfRxDOffTime);
            this.groupBoxHwCfg.Controls.Add(this.label5);
            this.groupBoxHwCfg.Controls.Add(this.nudRfRxDOnTime);
            this.groupBoxHwCfg.Controls.Add(this.label3);
            this.groupBoxHwCfg.Controls.Add(this.cboHwRfLineraty);
            this.groupBoxHwCfg.Controls.Add(this.label2);
            this.groupBoxHwCfg.Controls.Add(this.cboHwRfMode);
            this.groupBoxHwCfg.Location = new System.Drawing.Point(11, 403);
            this.groupBoxHwCfg.Name = "groupBoxHwCfg";
            this.groupBoxHwCfg.Size = new System.Drawing.Size(252, 208);
            this.groupBoxHwCfg.TabIndex = 5;
            this.groupBoxHwCfg.TabStop = false;
            this.groupBoxHwCfg.Text = "Hardware Configuration";
            // 
            // bnConfigRfHw
            // 
            this.bnConfigRfHw.Location = new System.Drawing.Point(9, 178);
            this.bnConfigRfHw.Name = "bnConfigRfHw";
            this.bnConfigRfHw.Size = new System.Drawing.Size(120, 22);
            this.bnConfigRfHw.TabIndex = 8;
            this.bnConfigRfHw.Text = "Config RF Hardware";
            this.bnConfigRfHw.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 136);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 13);
            this.label6.TabIndex = 7;
            this.label6.Text = "RxD Off Time";
            // 
            // nudRfRxDOffTime
            // 
            this.nudRfRxDOffTime.Enabled = false;
            this.nudRfRxDOffTime.Location = new System.Drawing.Point(9, 152);
            this.nudRfRxDOffTime.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudRfRxDOffTime.Name = "nudRfRxDOffTime";
            this.nudRfRxDOffTime.Size = new System.Drawing.Size(237, 20);
            this.nudRfRxDOffTime.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 97);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "RxD On Time";
            // 
            // nudRfRxDOnTime
            // 
            this.nudRfRxDOnTime.Enabled = false;
            this.nudRfRxDOnTime.Location = new System.Drawing.Point(9, 113);
            this.nudRfRxDOnTime.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudRfRxDOnTime.Name = "nudRfRxDOnTime";
            this.nudRfRxDOnTime.Size = new System.Drawing.Size(237, 20);
            this.nudRfRxDOnTime.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "RF Lineraty";
            // 
            // cboHwRfLineraty
            // 
            this.cboHwRfLineraty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHwRfLineraty.FormattingEnabled = true;
            this.cboHwRfLineraty.Location = new System.Drawing.Point(9, 73);
            this.cboHwRfLineraty.Name = "cboHwRfLineraty";
            this.cboHwRfLineraty.Size = new System.Drawing.Size(237, 21);
            this.cboHwRfLineraty.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "HW Rf Mode";
            // 
            // cboHwRfMode
            // 
            this.cboHwRfMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHwRfMode.FormattingEnabled = true;
            this.cboHwRfMode.Location = new System.Drawing.Point(9, 33);
            this.cboHwRfMode.Name = "cboHwRfMode";
            this.cboHwRfMode.Size = new System.Drawing.Size(239, 21);
            this.cboHwRfMode.TabIndex = 0;
            this.cboHwRfMode.SelectedIndexChanged += new System.EventHandler(this.cboHwRfMode_SelectedIndexChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cboRfLin);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.bnRfLin);
            this.groupBox4.Location = new System.Drawing.Point(8, 208);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(256, 88);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "RF Linearity";
            // 
            // cboRfLin
            // 
            this.cboRfLin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRfLin.ItemHeight = 13;
            this.cboRfLin.Location = new System.Drawing.Point(8, 24);
            this.cboRfLin.Name = "cboRfLin";
            this.cboRfLin.Size = new System.Drawing.Size(152, 21);
            this.cboRfLin.TabIndex = 0;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(160, 26);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 16);
            this.label17.TabIndex = 27;
            this.label17.Text = "RF Linearity";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bnRfLin
            // 
            this.bnRfLin.Location = new System.Drawing.Point(8, 56);
            this.bnRfLin.Name = "bnRfLin";
            this.bnRfLin.Size = new System.Drawing.Size(110, 20);
            this.bnRfLin.TabIndex = 1;
            this.bnRfLin.Text = "Config RF Linearity";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cboPrxRfMode);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.bnPrxRfMode);
            this.groupBox3.Location = new System.Drawing.Point(8, 304);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(256, 88);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Primary Rx RF Mode";
            // 
            // cboPrxRfMode
            // 
            this.cboPrxRfMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPrxRfMode.ItemHeight = 13;
            this.cboPrxRfMode.Location = new System.Drawing.Point(8, 24);
            this.cboPrxRfMode.Name = "cboPrxRfMode";
            this.cboPrxRfMode.Size = new System.Drawing.Size(152, 21);
            this.cboPrxRfMode.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(160, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 16);
            this.label4.TabIndex = 25;
            this.label4.Text = "RF Mode";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bnPrxRfMode
            // 
            this.bnPrxRfMode.Location = new System.Drawing.Point(8, 56);
            this.bnPrxRfMode.Name = "bnPrxRfMode";
            this.bnPrxRfMode.Size = new System.Drawing.Size(110, 20);
            this.bnPrxRfMode.TabIndex = 1;
            this.bnPrxRfMode.Text = "Config RF Mode";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.bnDisableExtLna);
            this.groupBox1.Controls.Add(this.bnEnableExtLna);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(132, 80);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "External LNA";
            // 
            // bnDisableExtLna
            // 
            this.bnDisableExtLna.Location = new System.Drawing.Point(8, 24);
            this.bnDisableExtLna.Name = "bnDisableExtLna";
            this.bnDisableExtLna.Size = new System.Drawing.Size(110, 20);
            this.bnDisableExtLna.TabIndex = 0;
            this.bnDisableExtLna.Text = "Disable Ext LNA";
            // 
            // bnEnableExtLna
            // 
            this.bnEnableExtLna.Location = new System.Drawing.Point(8, 48);
            this.bnEnableExtLna.Name = "bnEnableExtLna";
            this.bnEnableExtLna.Size = new System.Drawing.Size(110, 20);
            this.bnEnableExtLna.TabIndex = 1;
            this.bnEnableExtLna.Text = "Enable Ext LNA";
            // 
            // gpsTabControl
            // 
            this.gpsTabControl.Location = new System.Drawing.Point(280, 8);
            this.gpsTabControl.Name = "gpsTabControl";
            this.gpsTabControl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("gpsTabControl.OcxState")));
            this.gpsTabControl.Size = new System.Drawing.Size(500, 603);
            this.gpsTabControl.TabIndex = 4;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.txtModeStatus);
            this.groupBox5.Controls.Add(this.bnExitMode);
            this.groupBox5.Controls.Add(this.bnEnterMode);
            this.groupBox5.Location = new System.Drawing.Point(8, 96);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(256, 104);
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
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtModeStatus
            // 
            this.txtModeStatus.Location = new System.Drawing.Point(8, 72);
            this.txtModeStatus.Name = "txtModeStatus";
            this.txtModeStatus.ReadOnly = true;
            this.txtModeStatus.Size = new System.Drawing.Size(100, 20);
            this.txtModeStatus.TabIndex = 2;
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
            // pageGpsOneGen8Main
            // 
            this.Controls.Add(this.groupBoxHwCfg);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gpsTabControl);
            this.Controls.Add(this.groupBox5);
            this.Name = "pageGpsOneGen8Main";
            this.Size = new System.Drawing.Size(796, 624);
            this.groupBoxHwCfg.ResumeLayout(false);
            this.groupBoxHwCfg.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRfRxDOffTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRfRxDOnTime)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gpsTabControl)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        private void bnReloadDefaults_Click(object sender, System.EventArgs e)
        {
            // Reapplies the same defaults the constructor loads as its last step.
            loadDefaultValues_V2();
        }

        private void cboHwRfMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 3 is "Primary Wideband: RxD Always on", the only mode for which the RxD on and
            // off times are enabled. Both branches reset both times to 0, so any mode change
            // discards entered values. For example, choosing index 3 enables both inputs at 0;
            // then choosing index 1 disables them and leaves both at 0.
            if (this.cboHwRfMode.SelectedIndex == 3)
            {
                this.nudRfRxDOnTime.Enabled = true;
                this.nudRfRxDOnTime.Value = 0;
                this.nudRfRxDOffTime.Enabled = true;
                this.nudRfRxDOffTime.Value = 0; 
            }
            else
            {
                this.nudRfRxDOnTime.Enabled = false ;
                this.nudRfRxDOnTime.Value = 0;
                this.nudRfRxDOffTime.Enabled = false;
                this.nudRfRxDOffTime.Value = 0; 
            }
        }
	}
}
