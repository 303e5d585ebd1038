/*
 * Builds a Windows Forms page with two groups that each ask the device for a mobile-calculated
 * C/No and a frequency offset: one group for GPS / BDS and one for GLONASS. The constructor
 * creates the controls, then two config methods fill each combo box with text/value pairs and
 * register those combos through AddControl. Each config method then wraps the combos as inputs and
 * the read-only text boxes as outputs of one ftmAction, names the API it runs, and binds the
 * action to its group's button. The controls live in fields, so InitializeComponent must create
 * them before either config method reads them.
 */
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

namespace QRCT.GUI
{
    /// <summary>
    /// This page implements Get Mobile Calculated C/No page.
    /// </summary>
    public class pageGpsOneGen8_Mobile_CToN : genericTestApi
    {
        /// <summary>
        /// groupBox2 is the GPS / BDS group at the top of the page; the fields from here through
        /// bnGetMobileCNo belong to it and are used by configSNRControls.
        /// </summary>
        private GroupBox groupBox2;
        private Label label26;
        private Label label31;
        private ComboBox cboSnrCaptureSize;
        private Label label20;
        private TextBox txtFreqOffset;
        private Label label1;
        private Label label2;
        private ComboBox cboSnrNumFFTIntegrations;
        private ComboBox cboSnrCollectMode;
        /// <summary>
        /// Read-only output: the GPS / BDS action fills it with the C/No as a double, and fills
        /// txtFreqOffset with the offset as an int.
        /// </summary>
        private TextBox txtMobileCNo;
        private Button bnGetMobileCNo;
        /// <summary>
        /// groupBox1 is the GLONASS group below, with its own copies of the same controls plus the
        /// freq ID and HW ID combos, all set up by configGLONASSControls.
        /// </summary>
        private GroupBox groupBox1;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private ComboBox cboGLONASScaptureSize;
        private ComboBox cboGLONASSCollectMode;
        private Label label8;
        private Label label9;
        private TextBox txtGLONASSFreqOffset;
        private TextBox txtGLONASSMobileCtoN;
        private ComboBox cboGLONASS_NumFFT;
        private Button bnGetGLONASSCtoN;
        private ComboBox cboGLONASS_HWID;
        private ComboBox cboGLONASS_FreqID;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor implementation.
        /// The gui components get initialized in this function.
        /// </summary>
        public pageGpsOneGen8_Mobile_CToN()
        {
            // Must run first, because both config methods bind data to and register controls that
            // are null until InitializeComponent creates them.
            InitializeComponent();
            configSNRControls();
            configGLONASSControls();
            // The title is set and the defaults loaded only after both config methods have
            // registered their controls with AddControl.
            testApiTitle = "Mobile C/No";
            /* --- Load the default values --- */
            loadDefaultValues_V2();
        }


        /// <summary>
        /// sets up gui controls and api actions for the mobile C/No query api.
        /// </summary>
        private void configSNRControls()
        {
            // Each CFtmDataPair pairs the shown text with the value the action sends; Beidou
            // carries 17, so the value is not the list position.
            ArrayList collectMode = new ArrayList();
            collectMode.Add(new CFtmDataPair("GPS PRx", 1));
            collectMode.Add(new CFtmDataPair("GPS DRx", 2));
            collectMode.Add(new CFtmDataPair("GPS High BW", 3));
            collectMode.Add(new CFtmDataPair("Beidou", 17));
            ComboDataBind(cboSnrCollectMode, collectMode);

            // Capture sizes double from 1 to 32 kilosamples, giving six entries at positions 0 to
            // 5.
            ArrayList capSize = new ArrayList();
            capSize.Add(new CFtmDataPair("1", 1));
            capSize.Add(new CFtmDataPair("2", 2));
            capSize.Add(new CFtmDataPair("4", 4));
            capSize.Add(new CFtmDataPair("8", 8));
            capSize.Add(new CFtmDataPair("16", 16));
            capSize.Add(new CFtmDataPair("32", 32));
            ComboDataBind(cboSnrCaptureSize, capSize);

            // FFT integration counts run 1 to 10, so position n holds the value n + 1.
            ArrayList numFFT = new ArrayList();
            numFFT.Add(new CFtmDataPair("1", 1));
            numFFT.Add(new CFtmDataPair("2", 2));
            numFFT.Add(new CFtmDataPair("3", 3));
            numFFT.Add(new CFtmDataPair("4", 4));
            numFFT.Add(new CFtmDataPair("5", 5));
            numFFT.Add(new CFtmDataPair("6", 6));
            numFFT.Add(new CFtmDataPair("7", 7));
            numFFT.Add(new CFtmDataPair("8", 8));
            numFFT.Add(new CFtmDataPair("9", 9));
            numFFT.Add(new CFtmDataPair("10", 10));
            ComboDataBind(cboSnrNumFFTIntegrations, numFFT);

            /* ---  Add key control to list  --- */
            AddControl(cboSnrCollectMode, 0, "Collect Mode");
            // Counted from zero in the bound lists, 5 lands on 32 and 9 on 10, the same values the
            // designer stores in these combos' Tag.
            AddControl(cboSnrCaptureSize, 5, "Capture size of IQ data in kilo samples");
            AddControl(cboSnrNumFFTIntegrations, 9, "Number of FFT integrations (separate IQ captures) to use.  The higher the number of integrations, the more the noise will be reduced by the averaging affect");

            // Tooltips name the unit of the output box and the query the button runs.
            this.apiToolTip.SetToolTip(this.txtMobileCNo, "SNR (dB)");
            this.apiToolTip.SetToolTip(this.bnGetMobileCNo, "Get Mobile-calculated C/No");

            /* --- create api objects and api actions and link it up to UI --- */
            ftmAction action1 = new ftmAction(this);
            // Each ftmCtrlData pairs a control with the data size of its value: single bytes for
            // mode and FFT count, an unsigned short for capture size, a double for C/No and an int
            // for the offset.
            ftmCtrlData cmCtrlData = new ftmCtrlData(cboSnrCollectMode, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData capSizeCtrlData = new ftmCtrlData(cboSnrCaptureSize, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData numFftCtrlData = new ftmCtrlData(cboSnrNumFFTIntegrations, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData curCNoCtrlData = new ftmCtrlData(txtMobileCNo, FTMDATASIZE.FTM_DOUBLE);
            ftmCtrlData freqOffsetCtrlData = new ftmCtrlData(txtFreqOffset, FTMDATASIZE.FTM_INT);
            // Inputs go in as collect mode, capture size, then FFT count, and outputs as C/No,
            // then offset; the GLONASS action keeps this order and puts freq ID and HW ID after
            // the FFT count.
            action1.addInput(cmCtrlData);
            action1.addInput(capSizeCtrlData);
            action1.addInput(numFftCtrlData);
            action1.addOutput(curCNoCtrlData);
            action1.addOutput(freqOffsetCtrlData);
            // The API name picks the call the action runs; the GLONASS group uses a separate GNSS
            // name.
            action1.apiTestName = "QLIB_DIAG_GEN8_GET_EMBEDDED_CALCULATED_CTON";
            action1.testBriefDesp = "Get Mobile-calculated C/No";
            // The action list holds a single action, shared by the button and the three combos
            // below.
            ArrayList actionList = new ArrayList();
            actionList.Add(action1);

            Actions2Button(actionList, bnGetMobileCNo);
            // Besides the button, the same action list is attached to each GPS / BDS input combo
            // through Actions2Control_OnEnter.
            Actions2Control_OnEnter(actionList, cboSnrCollectMode);
            Actions2Control_OnEnter(actionList, cboSnrCaptureSize);
            Actions2Control_OnEnter(actionList, cboSnrNumFFTIntegrations);

        }

        /// <summary>
        /// Sets up the GLONASS group in the same way as configSNRControls, adding frequency ID and
        /// hardware ID inputs.
        /// </summary>
        private void configGLONASSControls()
        {
            ArrayList collectMode = new ArrayList();
            // GLONASS is listed first, so it sits at position 0, the position passed to AddControl
            // below; its value is 3, while the GPS PRx and DRx values match the other group's.
            collectMode.Add(new CFtmDataPair("GLONASS", 3));
            collectMode.Add(new CFtmDataPair("GPS PRx", 1));
            collectMode.Add(new CFtmDataPair("GPS DRx", 2));
            ComboDataBind(cboGLONASSCollectMode, collectMode);

            ArrayList capSize = new ArrayList();
            capSize.Add(new CFtmDataPair("1", 1));
            capSize.Add(new CFtmDataPair("2", 2));
            capSize.Add(new CFtmDataPair("4", 4));
            capSize.Add(new CFtmDataPair("8", 8));
            capSize.Add(new CFtmDataPair("16", 16));
            capSize.Add(new CFtmDataPair("32", 32));
            ComboDataBind(cboGLONASScaptureSize, capSize);

            ArrayList numFFT = new ArrayList();
            numFFT.Add(new CFtmDataPair("1", 1));
            numFFT.Add(new CFtmDataPair("2", 2));
            numFFT.Add(new CFtmDataPair("3", 3));
            numFFT.Add(new CFtmDataPair("4", 4));
            numFFT.Add(new CFtmDataPair("5", 5));
            numFFT.Add(new CFtmDataPair("6", 6));
            numFFT.Add(new CFtmDataPair("7", 7));
            numFFT.Add(new CFtmDataPair("8", 8));
            numFFT.Add(new CFtmDataPair("9", 9));
            numFFT.Add(new CFtmDataPair("10", 10));
            ComboDataBind(cboGLONASS_NumFFT, numFFT);

            ArrayList freqIdList = new ArrayList();
            // Fourteen signed frequency IDs from -7 to 6; position 7 holds 0.
            freqIdList.Add(new CFtmDataPair("-7", -7));
            freqIdList.Add(new CFtmDataPair("-6", -6));
            freqIdList.Add(new CFtmDataPair("-5", -5));
            freqIdList.Add(new CFtmDataPair("-4", -4));
            freqIdList.Add(new CFtmDataPair("-3", -3));
            freqIdList.Add(new CFtmDataPair("-2", -2));
            freqIdList.Add(new CFtmDataPair("-1", -1));
            freqIdList.Add(new CFtmDataPair("0", 0));
            freqIdList.Add(new CFtmDataPair("1", 1));
            freqIdList.Add(new CFtmDataPair("2", 2));
            freqIdList.Add(new CFtmDataPair("3", 3));
            freqIdList.Add(new CFtmDataPair("4", 4));
            freqIdList.Add(new CFtmDataPair("5", 5));
            freqIdList.Add(new CFtmDataPair("6", 6));
            ComboDataBind(cboGLONASS_FreqID, freqIdList);
            
            // Hardware IDs run 1 to 12, so position 0 holds 1.
            ArrayList hwIdList = new ArrayList();
            hwIdList.Add(new CFtmDataPair("1", 1));
            hwIdList.Add(new CFtmDataPair("2", 2));
            hwIdList.Add(new CFtmDataPair("3", 3));
            hwIdList.Add(new CFtmDataPair("4", 4));
            hwIdList.Add(new CFtmDataPair("5", 5));
            hwIdList.Add(new CFtmDataPair("6", 6));
            hwIdList.Add(new CFtmDataPair("7", 7));
            hwIdList.Add(new CFtmDataPair("8", 8));
            hwIdList.Add(new CFtmDataPair("9", 9));
            hwIdList.Add(new CFtmDataPair("10", 10));
            hwIdList.Add(new CFtmDataPair("11", 11));
            hwIdList.Add(new CFtmDataPair("12", 12));
            ComboDataBind(cboGLONASS_HWID, hwIdList);
            
            /* ---  Add key control to list  --- */
            AddControl(cboGLONASSCollectMode, 0, "Collect Mode");
            AddControl(cboGLONASScaptureSize, 5, "Capture size of IQ data in kilo samples");
            AddControl(cboGLONASS_NumFFT, 9, "Number of FFT integrations (separate IQ captures) to use.  The higher the number of integrations, the more the noise will be reduced by the averaging affect");
            // Position 7 in the freq ID list is the entry 0, and position 0 in the HW ID list is
            // 1.
            AddControl(cboGLONASS_FreqID, 7, "GLONASS Freq ID");
            AddControl(cboGLONASS_HWID, 0, "GLONASS HW ID");

            this.apiToolTip.SetToolTip(this.txtGLONASSMobileCtoN, "SNR (dB)");
            this.apiToolTip.SetToolTip(this.bnGetGLONASSCtoN, "Get Mobile-calculated C/No");

            /* --- create api objects and api actions and link it up to UI --- */
            ftmAction action1 = new ftmAction(this);
            ftmCtrlData collectModeCtrl = new ftmCtrlData(cboGLONASSCollectMode, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData captureSizeCtrl = new ftmCtrlData(cboGLONASScaptureSize, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData numFFTCtrl = new ftmCtrlData(cboGLONASS_NumFFT, FTMDATASIZE.FTM_UCHAR);
            // Uses FTM_CHAR rather than FTM_UCHAR because this list holds negative IDs down to -7.
            ftmCtrlData freqIDCtrl = new ftmCtrlData(cboGLONASS_FreqID, FTMDATASIZE.FTM_CHAR);
            ftmCtrlData hwIdCtrl = new ftmCtrlData(cboGLONASS_HWID, FTMDATASIZE.FTM_UCHAR);
            // The outputs keep the same types as the GPS / BDS action: C/No as a double and the
            // offset as an int.
            ftmCtrlData curMobileCNoCtrl = new ftmCtrlData(txtGLONASSMobileCtoN, FTMDATASIZE.FTM_DOUBLE);
            ftmCtrlData curFreqOffsetCtrl = new ftmCtrlData(txtGLONASSFreqOffset, FTMDATASIZE.FTM_INT);
            action1.addInput(collectModeCtrl);
            action1.addInput(captureSizeCtrl);
            action1.addInput(numFFTCtrl);
            action1.addInput(freqIDCtrl);
            action1.addInput(hwIdCtrl);
            action1.addOutput(curMobileCNoCtrl);
            action1.addOutput(curFreqOffsetCtrl);
            // The GLONASS query runs a different API from the GPS / BDS group, and it takes the
            // two extra inputs.
            action1.apiTestName = "QLIB_DIAG_GNSS_GET_EMBEDDED_CALCULATED_CTON";
            action1.testBriefDesp = "Get Mobile-calculated C/No";
            ArrayList actionList = new ArrayList();
            actionList.Add(action1);

            // This action is bound only to its button; no Actions2Control_OnEnter calls are made
            // for the GLONASS combos.
            Actions2Button(actionList, bnGetGLONASSCtoN);
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true; on the finalizer path
            // (false) they are skipped and only the base class runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Always called last, so the base control releases its own resources after the
            // designer container is disposed.
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cboSnrCollectMode = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFreqOffset = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtMobileCNo = new System.Windows.Forms.TextBox();
            this.cboSnrNumFFTIntegrations = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.bnGetMobileCNo = new System.Windows.Forms.Button();
            this.cboSnrCaptureSize = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cboGLONASS_HWID = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cboGLONASS_FreqID = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cboGLONASSCollectMode = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtGLONASSFreqOffset = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtGLONASSMobileCtoN = new System.Windows.Forms.TextBox();
            this.cboGLONASS_NumFFT = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.bnGetGLONASSCtoN = new System.Windows.Forms.Button();
            this.cboGLONASScaptureSize = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cboSnrCollectMode);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.txtFreqOffset);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.txtMobileCNo);
            this.groupBox2.Controls.Add(this.cboSnrNumFFTIntegrations);
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Controls.Add(this.bnGetMobileCNo);
            this.groupBox2.Controls.Add(this.cboSnrCaptureSize);
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Location = new System.Drawing.Point(8, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(280, 176);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Tag = "";
            this.groupBox2.Text = "GPS / BDS Mobile-reported C/No (On board FFT)";
            // 
            // cboSnrCollectMode
            // 
            this.cboSnrCollectMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSnrCollectMode.DropDownWidth = 100;
            this.cboSnrCollectMode.Location = new System.Drawing.Point(8, 24);
            this.cboSnrCollectMode.Name = "cboSnrCollectMode";
            this.cboSnrCollectMode.Size = new System.Drawing.Size(100, 21);
            this.cboSnrCollectMode.TabIndex = 0;
            this.cboSnrCollectMode.Tag = "1";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(112, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(136, 16);
            this.label2.TabIndex = 95;
            this.label2.Text = "Collect mode (IQ source)";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(112, 122);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 16);
            this.label1.TabIndex = 93;
            this.label1.Text = "Frequency offset (Hz)";
            // 
            // txtFreqOffset
            // 
            this.txtFreqOffset.Location = new System.Drawing.Point(8, 120);
            this.txtFreqOffset.Name = "txtFreqOffset";
            this.txtFreqOffset.ReadOnly = true;
            this.txtFreqOffset.Size = new System.Drawing.Size(100, 20);
            this.txtFreqOffset.TabIndex = 4;
            this.txtFreqOffset.TabStop = false;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(112, 98);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(128, 16);
            this.label20.TabIndex = 90;
            this.label20.Text = "Mobile C/No (dB)";
            // 
            // txtMobileCNo
            // 
            this.txtMobileCNo.Location = new System.Drawing.Point(8, 96);
            this.txtMobileCNo.Name = "txtMobileCNo";
            this.txtMobileCNo.ReadOnly = true;
            this.txtMobileCNo.Size = new System.Drawing.Size(100, 20);
            this.txtMobileCNo.TabIndex = 3;
            this.txtMobileCNo.TabStop = false;
            // 
            // cboSnrNumFFTIntegrations
            // 
            this.cboSnrNumFFTIntegrations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSnrNumFFTIntegrations.Location = new System.Drawing.Point(8, 72);
            this.cboSnrNumFFTIntegrations.MaxDropDownItems = 10;
            this.cboSnrNumFFTIntegrations.Name = "cboSnrNumFFTIntegrations";
            this.cboSnrNumFFTIntegrations.Size = new System.Drawing.Size(100, 21);
            this.cboSnrNumFFTIntegrations.TabIndex = 2;
            this.cboSnrNumFFTIntegrations.Tag = "10";
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(112, 74);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(144, 16);
            this.label26.TabIndex = 28;
            this.label26.Text = "Number of FFT integrations";
            // 
            // bnGetMobileCNo
            // 
            this.bnGetMobileCNo.Location = new System.Drawing.Point(8, 144);
            this.bnGetMobileCNo.Name = "bnGetMobileCNo";
            this.bnGetMobileCNo.Size = new System.Drawing.Size(120, 20);
            this.bnGetMobileCNo.TabIndex = 5;
            this.bnGetMobileCNo.Text = "Get Mobile C/No";
            // 
            // cboSnrCaptureSize
            // 
            this.cboSnrCaptureSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSnrCaptureSize.DropDownWidth = 100;
            this.cboSnrCaptureSize.Location = new System.Drawing.Point(8, 48);
            this.cboSnrCaptureSize.Name = "cboSnrCaptureSize";
            this.cboSnrCaptureSize.Size = new System.Drawing.Size(100, 21);
            this.cboSnrCaptureSize.TabIndex = 1;
            this.cboSnrCaptureSize.Tag = "32";
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(112, 50);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(152, 16);
            this.label31.TabIndex = 13;
            this.label31.Text = "Capture size (kilosamples)";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cboGLONASS_HWID);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.cboGLONASS_FreqID);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.cboGLONASSCollectMode);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtGLONASSFreqOffset);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtGLONASSMobileCtoN);
            this.groupBox1.Controls.Add(this.cboGLONASS_NumFFT);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.bnGetGLONASSCtoN);
            this.groupBox1.Controls.Add(this.cboGLONASScaptureSize);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Location = new System.Drawing.Point(8, 200);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(280, 248);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Tag = "";
            this.groupBox1.Text = "GLONASS Mobile-reported C/No (On board FFT)";
            // 
            // cboGLONASS_HWID
            // 
            this.cboGLONASS_HWID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGLONASS_HWID.Location = new System.Drawing.Point(8, 120);
            this.cboGLONASS_HWID.MaxDropDownItems = 10;
            this.cboGLONASS_HWID.Name = "cboGLONASS_HWID";
            this.cboGLONASS_HWID.Size = new System.Drawing.Size(100, 21);
            this.cboGLONASS_HWID.TabIndex = 97;
            this.cboGLONASS_HWID.Tag = "10";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(112, 120);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(144, 16);
            this.label8.TabIndex = 99;
            this.label8.Text = "GLONASS HW ID";
            // 
            // cboGLONASS_FreqID
            // 
            this.cboGLONASS_FreqID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGLONASS_FreqID.DropDownWidth = 100;
            this.cboGLONASS_FreqID.Location = new System.Drawing.Point(8, 96);
            this.cboGLONASS_FreqID.Name = "cboGLONASS_FreqID";
            this.cboGLONASS_FreqID.Size = new System.Drawing.Size(100, 21);
            this.cboGLONASS_FreqID.TabIndex = 96;
            this.cboGLONASS_FreqID.Tag = "32";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(112, 96);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(152, 16);
            this.label9.TabIndex = 98;
            this.label9.Text = "GLONASS Freq ID";
            // 
            // cboGLONASSCollectMode
            // 
            this.cboGLONASSCollectMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGLONASSCollectMode.DropDownWidth = 100;
            this.cboGLONASSCollectMode.Location = new System.Drawing.Point(8, 24);
            this.cboGLONASSCollectMode.Name = "cboGLONASSCollectMode";
            this.cboGLONASSCollectMode.Size = new System.Drawing.Size(100, 21);
            this.cboGLONASSCollectMode.TabIndex = 0;
            this.cboGLONASSCollectMode.Tag = "1";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(112, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(136, 16);
            this.label3.TabIndex = 95;
            this.label3.Text = "Collect mode (IQ source)";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(112, 176);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(128, 16);
            this.label4.TabIndex = 93;
            this.label4.Text = "Frequency offset (Hz)";
            // 
            // txtGLONASSFreqOffset
            // 
            this.txtGLONASSFreqOffset.Location = new System.Drawing.Point(8, 176);
            this.txtGLONASSFreqOffset.Name = "txtGLONASSFreqOffset";
            this.txtGLONASSFreqOffset.ReadOnly = true;
            this.txtGLONASSFreqOffset.Size = new System.Drawing.Size(100, 20);
            this.txtGLONASSFreqOffset.TabIndex = 4;
            this.txtGLONASSFreqOffset.TabStop = false;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(112, 152);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(128, 16);
            this.label5.TabIndex = 90;
            this.label5.Text = "Mobile C/No (dB)";
            // 
            // txtGLONASSMobileCtoN
            // 
            this.txtGLONASSMobileCtoN.Location = new System.Drawing.Point(8, 152);
            this.txtGLONASSMobileCtoN.Name = "txtGLONASSMobileCtoN";
            this.txtGLONASSMobileCtoN.ReadOnly = true;
            this.txtGLONASSMobileCtoN.Size = new System.Drawing.Size(100, 20);
            this.txtGLONASSMobileCtoN.TabIndex = 3;
            this.txtGLONASSMobileCtoN.TabStop = false;
            // 
            // cboGLONASS_NumFFT
            // 
            this.cboGLONASS_NumFFT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGLONASS_NumFFT.Location = new System.Drawing.Point(8, 72);
            this.cboGLONASS_NumFFT.MaxDropDownItems = 10;
            this.cboGLONASS_NumFFT.Name = "cboGLONASS_NumFFT";
            this.cboGLONASS_NumFFT.Size = new System.Drawing.Size(100, 21);
            this.cboGLONASS_NumFFT.TabIndex = 2;
            this.cboGLONASS_NumFFT.Tag = "10";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(112, 74);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(144, 16);
            this.label6.TabIndex = 28;
            this.label6.Text = "Number of FFT integrations";
            // 
            // bnGetGLONASSCtoN
            // 
            this.bnGetGLONASSCtoN.Location = new System.Drawing.Point(8, 200);
            this.bnGetGLONASSCtoN.Name = "bnGetGLONASSCtoN";
            this.bnGetGLONASSCtoN.Size = new System.Drawing.Size(120, 20);
            this.bnGetGLONASSCtoN.TabIndex = 5;
            this.bnGetGLONASSCtoN.Text = "Get Mobile C/No";
            // 
            // cboGLONASScaptureSize
            // 
            this.cboGLONASScaptureSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGLONASScaptureSize.DropDownWidth = 100;
            this.cboGLONASScaptureSize.Location = new System.Drawing.Point(8, 48);
            this.cboGLONASScaptureSize.Name = "cboGLONASScaptureSize";
            this.cboGLONASScaptureSize.Size = new System.Drawing.Size(100, 21);
            this.cboGLONASScaptureSize.TabIndex = 1;
            this.cboGLONASScaptureSize.Tag = "32";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(112, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(152, 16);
            this.label7.TabIndex = 13;
            this.label7.Text = "Capture size (kilosamples)";
            // 
            // pageGpsOneGen8_Mobile_CToN
            // 
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "pageGpsOneGen8_Mobile_CToN";
            this.Size = new System.Drawing.Size(296, 488);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }


        #endregion
    }
}
