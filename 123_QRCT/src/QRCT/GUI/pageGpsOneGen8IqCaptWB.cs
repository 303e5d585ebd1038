/*
 * Builds a settings page for GPS and GLONASS I/Q and FFT capture. The user picks a collection mode
 * and enters sample, integration, channel, frequency, file and timeout values. The page turns
 * those controls into a timeout-setup call followed by a start command, both bound to the Start
 * button, and a separate stop command bound to the Stop button. Changing the mode enables or
 * disables the dependent text boxes, and each box's Leave handler range-checks its value, often
 * with limits that depend on the selected mode's code. The IQ file path, sample count and
 * integration count are restored from the current user's registry at construction and written back
 * on Dispose.
 */
namespace QRCT.GUI
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Microsoft.Win32;

    /// <summary>
    /// Derives from genericTestApi, whose AddControl, ComboDataBind, Actions2Button,
    /// Actions2Control_OnEnter and textBoxRangeCheck_OnLeave helpers carry out the binding and
    /// validation that this page only configures.
    /// </summary>
    public class pageGpsOneGen8IqCaptWB : genericTestApi
    {
        private Label label7;
        private TextBox txtCenterFreq;
        private Button bnReloadDefaults;
        private Button bnFFTFileOpen;
        private Label label28;
        private TextBox txtFFTFile;
        private Button bnIQFileOpen;
        private Label label44;
        private TextBox txtIQFile;
        private Label label19;
        private TextBox txtIntegrations;
        private Label label5;
        private TextBox txtSamples;
        private Label label4;
        private TextBox txtGLOHWChan;
        private Label label3;
        private TextBox txtGLOR1Chan;
        private ComboBox cboCollectMode;
        private Label label2;
        private Label label20;
        private TextBox txtStatusLogRate;
        private ComboBox cboFFTConfig;
        private Label label1;
        private GroupBox groupBox1;
        private Button bnStopCapture;
        private Button bnStartCapture;
        private Button bnConfigTimeout;
        private Label label6;
        private Button bnIQCaptureTimeout;
        private Label label8;
        private TextBox txtIQTimeout;
        private Label label9;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Path under the current user hive where the IQ file, sample and integration entries
        /// persist between sessions; the loader and the saver both use it.
        /// </summary>
        private string UISettingRegistryKey = @"Software\Talvavan\QRCT\GPSGen8IQCapture";

        /// <summary>
        /// The order matters: controls must exist before configIqCaptCtrls binds them, and the
        /// registry load runs last so that saved values override the defaults for the three
        /// persisted boxes.
        /// </summary>
        public pageGpsOneGen8IqCaptWB()
        {
            this.InitializeComponent();

            testApiTitle = "I/Q Spectrum Analysis";
            configIqCaptCtrls();
            loadDefaultValues_V2();
            LoadSettingsFromRegistry();
        }

        private void configIqCaptCtrls()
        {
            // Each input goes to the base class with a starting value and its help text; the
            // combos get 0, the text boxes get strings.
            base.AddControl(this.cboFFTConfig, 0, "Specifies the FFT configuration");
            base.AddControl(this.txtStatusLogRate, "1", "Specifies the logging rate of the RF Status Log. Typical Range:1 - 65535.");
            base.AddControl(this.cboCollectMode, 0, "Specifies the collection mode");
            base.AddControl(this.txtGLOR1Chan, "0", "Specifies the Glonass R1 frequencies starting from 1598.0625MHz and increasing in steps of 562.5KHz. Typical Range: -7 to 6");
            base.AddControl(this.txtGLOHWChan, "0", "Specifies one of twelve BP3 hardware channels. Typical range 0 to 11.");
            base.AddControl(this.txtSamples, "1", "Number of samples in multiples of 1024.");
            base.AddControl(this.txtIntegrations, "1", "Number of integrations. Must be greater than 0.");
            base.AddControl(this.txtCenterFreq, "0", "Specifies the center frequency used in searcher for NB IQ Capture.");
            base.AddControl(this.txtFFTFile, @"C:\gnss_fft_collect.bin", "Specifies the path and file name to save FFT data");
            base.AddControl(this.txtIQFile, @"C:\gnss_iq_collect.bin", "Specifies the path and file name to save IQ data");
            base.AddControl(txtIQTimeout, "25000", "IQ capture timeout (ms)");

            // Each CFtmDataPair pairs the text shown in the list with a numeric code, and the
            // Leave handlers read that code back through SelectedValue.
            ArrayList FFTConfig = new ArrayList();
            FFTConfig.Add(new CFtmDataPair("IQ Logging Only", 9));

            // hide FFT config for external version
            if (frameMain.InstallLevel == QRCT_INSTALL_LEVEL.INTERNAL_RELEASE)
            {
                FFTConfig.Add(new CFtmDataPair("IQ & FFT Logging (Hanning)", 15));
                FFTConfig.Add(new CFtmDataPair("FFT Only Logging (Hanning)", 14));
                FFTConfig.Add(new CFtmDataPair("IQ & FFT Logging (No Hanning)", 11));
                FFTConfig.Add(new CFtmDataPair("FFT Only Logging (No Hanning)", 10));
            }
            this.ComboDataBind(this.cboFFTConfig, FFTConfig);

            // The list order fixes the combo indices that cboCollectMode_SelectedIndexChanged and
            // bnStartCapture_Click test, while the codes are what the Leave handlers test. For
            // example, index 3 is code 5 and index 6 is code 10, so inserting or reordering
            // entries means updating both sets of checks.
            ArrayList CollectMode = new ArrayList();
            CollectMode.Add(new CFtmDataPair("GPS WBIQ", 1));
            CollectMode.Add(new CFtmDataPair("GLONASS WBIQ", 3));
            CollectMode.Add(new CFtmDataPair("BP4 FBIQ (GPS OR GLO) for Gen8", 4));
            CollectMode.Add(new CFtmDataPair("GPS NBIQ - Auto Freq Center", 5));
            CollectMode.Add(new CFtmDataPair("GLONASS NBIQ - Auto Freq Center", 7));
            CollectMode.Add(new CFtmDataPair("GPS NBIQ - Manual Freq Center", 8));
            CollectMode.Add(new CFtmDataPair("GLONASS NBIQ Manual Freq Center", 10));
            CollectMode.Add(new CFtmDataPair("GLO BP3 FBIQ for Gen8A", 15));
            CollectMode.Add(new CFtmDataPair("ADC IQ test for Gen8A", 16));
            CollectMode.Add(new CFtmDataPair("BP2 WBIQ for Gen8B", 17));
            this.ComboDataBind(this.cboCollectMode, CollectMode);

            //constants used in some api conmmands
            ftmValueData ftmIqControlStart = new ftmValueData(0, FTMDATASIZE.FTM_UCHAR);
            // The start and stop actions share every later input and differ only in this leading
            // value, 0 for start and 1 for stop.
            ftmValueData ftmIqControlStop = new ftmValueData(1, FTMDATASIZE.FTM_UCHAR);
            ftmValueData freqDetectThreshold = new ftmValueData(1, FTMDATASIZE.FTM_USHORT);
            ftmValueData ftmIqControlConfigTimeout = new ftmValueData(10, FTMDATASIZE.FTM_ULONG);

            // Each ftmCtrlData ties a control to the data size it is sent as, and the same objects
            // are shared by the start and stop actions.
            ftmCtrlData ctrlFFTConfig = new ftmCtrlData(this.cboFFTConfig, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData ctrlStatusLogRate = new ftmCtrlData(this.txtStatusLogRate, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlCollectMode = new ftmCtrlData(this.cboCollectMode, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlGLOR1Chan = new ftmCtrlData(this.txtGLOR1Chan, FTMDATASIZE.FTM_CHAR);
            ftmCtrlData ctrlGLOHWChan = new ftmCtrlData(this.txtGLOHWChan, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlSamples = new ftmCtrlData(this.txtSamples, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData ctrlIntegrations = new ftmCtrlData(this.txtIntegrations, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlCenterFreq = new ftmCtrlData(this.txtCenterFreq, FTMDATASIZE.FTM_LONG);
            ftmCtrlData ctrlFFTFile = new ftmCtrlData(this.txtFFTFile, FTMDATASIZE.FTM_STRING);
            ftmCtrlData ctrlIQFile = new ftmCtrlData(this.txtIQFile, FTMDATASIZE.FTM_STRING);
            ftmCtrlData ctrlIQTimeout = new ftmCtrlData(this.txtIQTimeout, FTMDATASIZE.FTM_ULONG);

            #region ftmActionStart
            //this is main function that is called to collect IQ
            //First call to configure the timeout of QLIB
            ftmAction startAction1 = new ftmAction(this);
            startAction1.addInput(ftmIqControlConfigTimeout);
            startAction1.addInput(ctrlIQTimeout);

            startAction1.apiTestName = "QLIB_ConfigureTimeOut";
            startAction1.testBriefDesp = "Set 25 sec timeout for collect IQ";

            // The timeout call goes into the list first and the start call second, so the QLIB
            // timeout is set ahead of the collection it guards.
            ArrayList startActions = new ArrayList();
            startActions.Add((object)startAction1);
            ftmAction startAction = new ftmAction(this);

            // Inputs are added in a fixed order. If a parameter is added here, it must be added at
            // the same position in the stop list below.
            startAction.addInput(ftmIqControlStart);
            startAction.addInput(ctrlFFTConfig);
            startAction.addInput(freqDetectThreshold);
            startAction.addInput(ctrlStatusLogRate);
            startAction.addInput(ctrlCollectMode);
            startAction.addInput(ctrlGLOR1Chan);
            startAction.addInput(ctrlGLOHWChan);
            startAction.addInput(ctrlSamples);
            startAction.addInput(ctrlIntegrations);
            startAction.addInput(ctrlCenterFreq);
            startAction.addInput(ctrlFFTFile);
            startAction.addInput(ctrlIQFile);
            startAction.apiTestName = "QLIB_DIAG_GPS_GEN8_START_IQ_TEST_CollectResults";
            startAction.testBriefDesp = "Starts IQ collection";

            startActions.Add((object)startAction);
            #endregion

            #region ftmActionStop
            ftmAction stopAction = new ftmAction(this);

            stopAction.addInput(ftmIqControlStop);
            stopAction.addInput(ctrlFFTConfig);
            stopAction.addInput(freqDetectThreshold);
            stopAction.addInput(ctrlStatusLogRate);
            stopAction.addInput(ctrlCollectMode);
            stopAction.addInput(ctrlGLOR1Chan);
            stopAction.addInput(ctrlGLOHWChan);
            stopAction.addInput(ctrlSamples);
            stopAction.addInput(ctrlIntegrations);
            stopAction.addInput(ctrlCenterFreq);
            stopAction.addInput(ctrlFFTFile);
            stopAction.addInput(ctrlIQFile);
            // The same API name as the start action; only the leading control value of 1 turns the
            // call into a stop request.
            stopAction.apiTestName = "QLIB_DIAG_GPS_GEN8_START_IQ_TEST_CollectResults";
            stopAction.testBriefDesp = "Stops IQ collection";

            ArrayList stopActions = new ArrayList();
            stopActions.Add((object)stopAction);
            #endregion

            // The Start button runs both queued actions. The same start list is also attached to
            // each parameter control's enter event; txtIQTimeout is not among those controls.
            base.Actions2Button(startActions, this.bnStartCapture);
        
            base.Actions2Control_OnEnter(startActions, this.cboFFTConfig);
            base.Actions2Control_OnEnter(startActions, this.txtStatusLogRate);
            base.Actions2Control_OnEnter(startActions, this.cboCollectMode);
            base.Actions2Control_OnEnter(startActions, this.txtGLOR1Chan);
            base.Actions2Control_OnEnter(startActions, this.txtGLOHWChan);
            base.Actions2Control_OnEnter(startActions, this.txtSamples);
            base.Actions2Control_OnEnter(startActions, this.txtIntegrations);
            base.Actions2Control_OnEnter(startActions, this.txtCenterFreq);
            base.Actions2Control_OnEnter(startActions, this.txtFFTFile);
            base.Actions2Control_OnEnter(startActions, this.txtIQFile);

            // The stop list has one action, and the Stop button starts disabled;
            // bnStartCapture_Click and bnStopCapture_Click toggle it.
            base.Actions2Button(stopActions, this.bnStopCapture);

            
            // Each file button's Tag carries its own text box, filter and starting folder, so one
            // handler, OpenExistFile_OnClick, serves both buttons.
            OPEN_EXIST_FILE_STRUCT IqOpenFile = new OPEN_EXIST_FILE_STRUCT();
            OPEN_EXIST_FILE_STRUCT FFTOpenFile = new OPEN_EXIST_FILE_STRUCT();

            // Existence is not required because the chosen path names a file that the capture is
            // to write.
            IqOpenFile.checkFileExists = false;
            IqOpenFile.txtBox = this.txtIQFile;
            IqOpenFile.filter = "Bin files (*.bin)|*.bin|All files(*.*)|*.*";
            IqOpenFile.path = "..\\Databases";
            this.bnIQFileOpen.Tag = IqOpenFile;
            this.bnIQFileOpen.Click += new System.EventHandler(this.OpenExistFile_OnClick);         
            FFTOpenFile.checkFileExists = false;
            FFTOpenFile.txtBox = this.txtFFTFile;
            FFTOpenFile.filter = "Bin files (*.bin)|*.bin|All files(*.*)|*.*";
            FFTOpenFile.path = "..\\Databases";
            this.bnFFTFileOpen.Tag = FFTOpenFile;
            this.bnFFTFileOpen.Click += new System.EventHandler(this.OpenExistFile_OnClick);
        }

        /// <summary>
        /// Calls the same default loader as the constructor but not LoadSettingsFromRegistry, so
        /// the registry-restored values are not reapplied.
        /// </summary>
        private void bnReloadDefaults_Click(object sender, EventArgs e)
        {
            loadDefaultValues_V2();

        }

        private void cboCollectMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            #region  switch (cboCollectMode.SelectedIndex)
            // This switches on the combo index, not the code. Only indices 5 and 6 (codes 8 and
            // 10) enable the center frequency box. Indices 7 and 8 leave it in whatever state it
            // had, and any index past 8, such as the tenth entry, reaches the default branch and
            // is reported through the GUI error log.
            switch (cboCollectMode.SelectedIndex)
            {
                case -1:
                case 0:
                case 1:
                case 2:
                    this.txtCenterFreq.Enabled = false;
                    break;
                case 3:
                case 4:
                    this.txtCenterFreq.Enabled = false;                                                            
                    break;
                case 5:
                case 6:
                    this.txtCenterFreq.Enabled = true;
                    break;
                case 7:
                case 8:
                    break;

                default:
                    frameMain.ftmDebugMsg.GUIError("cboCollectMode_SelectedIndexChanged() - cboCollectMode.SelectedIndex undefined.");
                    break;
            }
            #endregion 

            // Indices 1, 4 and 6 are codes 3, 7 and 10, the three GLONASS wideband and narrowband
            // entries; every other selection, including -1 for none, disables both GLONASS channel
            // boxes.
            if ((cboCollectMode.SelectedIndex == 1) || (cboCollectMode.SelectedIndex == 4) || (cboCollectMode.SelectedIndex == 6))
            {
                this.txtGLOR1Chan.Enabled = true;
                this.txtGLOHWChan.Enabled = true;
            }
            else
            {
                this.txtGLOR1Chan.Enabled = false;
                this.txtGLOHWChan.Enabled = false;
            }
        }

        /// <summary>
        /// Pressing Enter on a file button opens the dialog the same way a click does, passing the
        /// button as the sender.
        /// </summary>
        private void bnFileOpen_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                OpenFileDialog(sender);
            }
        }

        /// <summary>
        /// Settings are saved before the child components are disposed, while the text boxes still
        /// hold the user's values.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SaveSettingsToRegistry();
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out every control inside groupBox1. The FFT file label, box and button start hidden
        /// and disabled, and the center frequency and GLONASS channel boxes start disabled until a
        /// mode change enables them. The Stop button also starts disabled. Each parameter box gets
        /// a Leave handler for range checking.
        /// </summary>
        private void InitializeComponent()
        {
            this.label7 = new Label();
            this.txtCenterFreq = new TextBox();
            this.bnReloadDefaults = new Button();
            this.bnFFTFileOpen = new Button();
            this.label28 = new Label();
            this.txtFFTFile = new TextBox();
            this.bnIQFileOpen = new Button();
            this.label44 = new Label();
            this.txtIQFile = new TextBox();
            this.bnStartCapture = new Button();
            this.label19 = new Label();
            this.txtIntegrations = new TextBox();
            this.label5 = new Label();
            this.txtSamples = new TextBox();
            this.label4 = new Label();
            this.txtGLOHWChan = new TextBox();
            this.label3 = new Label();
            this.txtGLOR1Chan = new TextBox();
            this.cboCollectMode = new ComboBox();
            this.label2 = new Label();
            this.label20 = new Label();
            this.txtStatusLogRate = new TextBox();
            this.cboFFTConfig = new ComboBox();
            this.label1 = new Label();
            this.groupBox1 = new GroupBox();
            this.label9 = new Label();
            this.bnIQCaptureTimeout = new Button();
            this.txtIQTimeout = new TextBox();
            this.bnStopCapture = new Button();
            this.label8 = new Label();
            this.label6 = new Label();
            this.bnConfigTimeout = new Button();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.label7.Location = new Point(0x70, 0xc2);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x58, 0x10);
            this.label7.TabIndex = 0x1d;
            this.label7.Text = "Center Freq NB";
            this.label7.TextAlign = ContentAlignment.MiddleLeft;
            this.txtCenterFreq.Enabled = false;
            this.txtCenterFreq.Location = new Point(8, 0xc0);
            this.txtCenterFreq.Name = "txtCenterFreq";
            this.txtCenterFreq.TabIndex = 8;
            this.txtCenterFreq.Text = "";
            this.txtCenterFreq.Leave+= new EventHandler(this.txtCenterFreq_Leave);
            this.bnReloadDefaults.Location = new Point(8, 0x180);
            this.bnReloadDefaults.Name = "bnReloadDefaults";
            this.bnReloadDefaults.Size = new Size(110, 20);
            this.bnReloadDefaults.TabIndex = 15;
            this.bnReloadDefaults.Text = "Restore Defaults";
            this.bnReloadDefaults.KeyPress += new KeyPressEventHandler(this.bnReloadDefaults_KeyPress);
            this.bnReloadDefaults.Click += new EventHandler(this.bnReloadDefaults_Click);
            this.bnFFTFileOpen.Enabled = false;
            this.bnFFTFileOpen.FlatStyle = FlatStyle.System;
            this.bnFFTFileOpen.Location = new Point(0xe0, 0x120);
            this.bnFFTFileOpen.Name = "bnFFTFileOpen";
            this.bnFFTFileOpen.Size = new Size(0x18, 0x17);
            this.bnFFTFileOpen.TabIndex = 12;
            this.bnFFTFileOpen.Text = "...";
            this.bnFFTFileOpen.Visible = false;
            this.label28.FlatStyle = FlatStyle.System;
            this.label28.Location = new Point(0x10, 0x110);
            this.label28.Name = "label28";
            this.label28.Size = new Size(0x70, 0x10);
            this.label28.TabIndex = 0x19;
            this.label28.Text = "Select FFT File";
            this.label28.Visible = false;
            this.txtFFTFile.Enabled = false;
            this.txtFFTFile.Location = new Point(8, 0x120);
            this.txtFFTFile.Name = "txtFFTFile";
            this.txtFFTFile.Size = new Size(200, 0x14);
            this.txtFFTFile.TabIndex = 11;
            this.txtFFTFile.Text = "";
            this.txtFFTFile.Visible = false;
            this.bnIQFileOpen.FlatStyle = FlatStyle.System;
            this.bnIQFileOpen.Location = new Point(0xe0, 0xf8);
            this.bnIQFileOpen.Name = "bnIQFileOpen";
            this.bnIQFileOpen.Size = new Size(0x18, 0x17);
            this.bnIQFileOpen.TabIndex = 10;
            this.bnIQFileOpen.Text = "...";
            this.label44.FlatStyle = FlatStyle.System;
            this.label44.Location = new Point(0x10, 0xe8);
            this.label44.Name = "label44";
            this.label44.Size = new Size(0x70, 0x10);
            this.label44.TabIndex = 0x18;
            this.label44.Text = "Select IQ File";
            this.txtIQFile.Location = new Point(8, 0xf8);
            this.txtIQFile.Name = "txtIQFile";
            this.txtIQFile.Size = new Size(200, 0x14);
            this.txtIQFile.TabIndex = 9;
            this.txtIQFile.Text = "";
            this.bnStartCapture.Location = new Point(8, 320);
            this.bnStartCapture.Name = "bnStartCapture";
            this.bnStartCapture.Size = new Size(110, 20);
            this.bnStartCapture.TabIndex = 13;
            this.bnStartCapture.Text = "Start Capture";
            this.bnStartCapture.Click += new EventHandler(this.bnStartCapture_Click);
            this.label19.Location = new Point(0x70, 170);
            this.label19.Name = "label19";
            this.label19.Size = new Size(0x58, 0x10);
            this.label19.TabIndex = 0x16;
            this.label19.Text = "Integrations";
            this.label19.TextAlign = ContentAlignment.MiddleLeft;
            this.txtIntegrations.Location = new Point(8, 0xa8);
            this.txtIntegrations.Name = "txtIntegrations";
            this.txtIntegrations.TabIndex = 7;
            this.txtIntegrations.Text = "";
            this.txtIntegrations.Leave +=new EventHandler(this.txtIntegrations_Leave);
            this.label5.Location = new Point(0x70, 0x92);
            this.label5.Name = "label5";
            this.label5.Size = new Size(80, 0x10);
            this.label5.TabIndex = 0x15;
            this.label5.Text = "Kilo Samples";
            this.label5.TextAlign = ContentAlignment.MiddleLeft;
            this.txtSamples.Location = new Point(8, 0x90);
            this.txtSamples.Name = "txtSamples";
            this.txtSamples.TabIndex = 6;
            this.txtSamples.Text = "";
            this.txtSamples.Leave+= new EventHandler(this.txtSamples_Leave);
            this.label4.Location = new Point(0x70, 0x7a);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x70, 0x10);
            this.label4.TabIndex = 20;
            this.label4.Text = "GLO HW Channel";
            this.label4.TextAlign = ContentAlignment.MiddleLeft;
            this.txtGLOHWChan.Enabled = false;
            this.txtGLOHWChan.Location = new Point(8, 120);
            this.txtGLOHWChan.Name = "txtGLOHWChan";
            this.txtGLOHWChan.TabIndex = 5;
            this.txtGLOHWChan.Text = "";
            this.txtGLOHWChan.Leave+= new EventHandler(this.txtGLOHWChan_Leave);
            this.label3.Location = new Point(0x70, 0x62);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x70, 0x10);
            this.label3.TabIndex = 0x13;
            this.label3.Text = "GLO R1 Channel";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            this.txtGLOR1Chan.Enabled = false;
            this.txtGLOR1Chan.Location = new Point(8, 0x60);
            this.txtGLOR1Chan.Name = "txtGLOR1Chan";
            this.txtGLOR1Chan.TabIndex = 4;
            this.txtGLOR1Chan.Text = "";
            this.txtGLOR1Chan.Leave +=new EventHandler(this.txtGLOR1Chan_Leave);
            this.cboCollectMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboCollectMode.ItemHeight = 13;
            this.cboCollectMode.Location = new Point(8, 0x18);
            this.cboCollectMode.Name = "cboCollectMode";
            this.cboCollectMode.Size = new Size(200, 0x15);
            this.cboCollectMode.TabIndex = 0;
            this.cboCollectMode.SelectedIndexChanged += new EventHandler(this.cboCollectMode_SelectedIndexChanged);
            this.label2.Location = new Point(0xd8, 0x1a);
            this.label2.Name = "label2";
            this.label2.Size = new Size(80, 0x10);
            this.label2.TabIndex = 0x12;
            this.label2.Text = "Collect Mode";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            this.label20.Location = new Point(0x70, 0x4a);
            this.label20.Name = "label20";
            this.label20.Size = new Size(0x80, 0x10);
            this.label20.TabIndex = 0x11;
            this.label20.Text = "RF Status Log Rate (Hz)";
            this.label20.TextAlign = ContentAlignment.MiddleLeft;
            this.txtStatusLogRate.Location = new Point(8, 0x48);
            this.txtStatusLogRate.Name = "txtStatusLogRate";
            this.txtStatusLogRate.TabIndex = 3;
            this.txtStatusLogRate.Text = "";
            this.txtStatusLogRate.Leave+= new EventHandler(this.txtStatusLogRate_Leave);
            this.cboFFTConfig.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboFFTConfig.ItemHeight = 13;
            this.cboFFTConfig.Location = new Point(8, 0x30);
            this.cboFFTConfig.Name = "cboFFTConfig";
            this.cboFFTConfig.Size = new Size(200, 0x15);
            this.cboFFTConfig.TabIndex = 2;
            this.label1.Location = new Point(0xd8, 50);
            this.label1.Name = "label1";
            this.label1.Size = new Size(80, 0x10);
            this.label1.TabIndex = 16;
            this.label1.Text = "Control Flag";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.bnIQCaptureTimeout);
            this.groupBox1.Controls.Add(this.txtIQTimeout);
            this.groupBox1.Controls.Add(this.bnStopCapture);
            this.groupBox1.Controls.Add(this.txtFFTFile);
            this.groupBox1.Controls.Add(this.cboFFTConfig);
            this.groupBox1.Controls.Add(this.txtIntegrations);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.label44);
            this.groupBox1.Controls.Add(this.bnIQFileOpen);
            this.groupBox1.Controls.Add(this.txtIQFile);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cboCollectMode);
            this.groupBox1.Controls.Add(this.txtGLOHWChan);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.bnStartCapture);
            this.groupBox1.Controls.Add(this.txtStatusLogRate);
            this.groupBox1.Controls.Add(this.txtSamples);
            this.groupBox1.Controls.Add(this.txtGLOR1Chan);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.txtCenterFreq);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.bnReloadDefaults);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.bnFFTFileOpen);
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(300, 0x23c);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "I/Q Spectrum Analysis";
            this.groupBox1.Enter += new EventHandler(this.groupBox1_Enter);
            this.label9.Location = new Point(0x58, 0x1a0);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x48, 0x17);
            this.label9.TabIndex = 0x20;
            this.label9.Text = "Timeout(ms)";
            this.bnIQCaptureTimeout.Location = new Point(0xa8, 0x198);
            this.bnIQCaptureTimeout.Name = "bnIQCaptureTimeout";
            this.bnIQCaptureTimeout.TabIndex = 0x1f;
            this.bnIQCaptureTimeout.Text = "Compute";
            this.bnIQCaptureTimeout.Click += new EventHandler(this.bnIQCaptureTimeout_Click);
            this.txtIQTimeout.Location = new Point(0x10, 0x198);
            this.txtIQTimeout.Name = "txtIQTimeout";
            this.txtIQTimeout.Size = new Size(0x38, 20);
            this.txtIQTimeout.TabIndex = 30;
            this.txtIQTimeout.Text = "";
            this.bnStopCapture.Enabled = false;
            this.bnStopCapture.Location = new Point(8, 0x160);
            this.bnStopCapture.Name = "bnStopCapture";
            this.bnStopCapture.Size = new Size(110, 20);
            this.bnStopCapture.TabIndex = 14;
            this.bnStopCapture.Text = "Stop Capture";
            this.bnStopCapture.Click += new EventHandler(this.bnStopCapture_Click);
            this.label8.Location = new Point(0, 0);
            this.label8.Name = "label8";
            this.label8.TabIndex = 0;
            this.label6.Location = new Point(0, 0);
            this.label6.Name = "label6";
            this.label6.TabIndex = 0;
            this.bnConfigTimeout.Location = new Point(0, 0);
            this.bnConfigTimeout.Name = "bnConfigTimeout";
            this.bnConfigTimeout.TabIndex = 0;
            base.Controls.Add(this.groupBox1);
            base.Name = "pageGpsOneGen8IqCaptWB";
            base.Size = new Size(0x198, 600);
            this.groupBox1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Limits the RF status log rate to 1 through 10 whenever focus leaves the box.
        /// </summary>
        private void txtStatusLogRate_Leave(object sender, EventArgs e)
        {
            base.textBoxRangeCheck_OnLeave(sender, e, 1, 10);
        }

        /// <summary>
        /// Allows the GLONASS R1 channel offsets -7 through 6; the box is sent as a signed char, so
        /// negatives are valid.
        /// </summary>
        private void txtGLOR1Chan_Leave(object sender, EventArgs e)
        {
            base.textBoxRangeCheck_OnLeave(sender, e, -7, 6);
        }

        /// <summary>
        /// Accepts hardware channel indices 0 through 11, which gives twelve channels.
        /// </summary>
        private void txtGLOHWChan_Leave(object sender, EventArgs e)
        {
            base.textBoxRangeCheck_OnLeave(sender, e, 0, 11);
        }

        /// <summary>
        /// Limits follow the selected mode's code. For example, code 3 gives 1 to 1024, code 8
        /// gives 0 to 1024 and code 15 gives 1 to 512. Codes 16 and 17 match no branch, so their
        /// sample entry is not range-checked. A null SelectedValue converts to 0 and takes the
        /// first branch.
        /// </summary>
        private void txtSamples_Leave(object sender, EventArgs e)
        {
            long min, max;
            // The limits go by the mode's code, not its combo index. The wideband modes (codes 1-4)
            // need at least one kilo-sample, the narrowband modes (codes 5-10) also accept 0.
            if (Convert.ToInt32(cboCollectMode.SelectedValue) <= 4)
            {
                min = 1; max = 1024; //The value passed in is checked to be between 1-n where n is 1024 for this test
                textBoxRangeCheck_OnLeave(sender, e, min, max);
            }
            else if (Convert.ToInt32(cboCollectMode.SelectedValue) <= 11)
            {
                min = 0; max = 1024; //The value passed in is checked to be between 0-n where n is 1024 for this test
                textBoxRangeCheck_OnLeave(sender, e, min, max);
            }
            else if (Convert.ToInt32(cboCollectMode.SelectedValue) == 15)
            {
                min = 1; max = 512; //The value passed in is checked to be between 1-n where n is 512 for this test
                textBoxRangeCheck_OnLeave(sender, e, min, max);
            }
        }

        private void txtIntegrations_Leave(object sender, EventArgs e)
        {
            // The upper bound starts at 4294967295, the largest unsigned 32-bit value. Code 15
            // lowers it to 15 and code 16 to 20, and every mode requires at least 1.
            long min = 1, max = 4294967295;
            if (Convert.ToInt32(cboCollectMode.SelectedValue) == 15)
            {
                max = 15;
            }
            else if (Convert.ToInt32(cboCollectMode.SelectedValue) == 16)
            {
                max = 20;
            }
            textBoxRangeCheck_OnLeave(sender, e, min, max);
            
        }

        private void txtCenterFreq_Leave(object sender, EventArgs e)
        {
            long min, max;
            // Among the listed modes, code 8 (GPS manual center) is checked against ±1023000 and
            // code 10 (GLONASS manual center) against ±511000. Any other mode leaves the value
            // unchecked, which matches the box being disabled for them.
            if ((Convert.ToInt32(cboCollectMode.SelectedValue) == 8) || (Convert.ToInt32(cboCollectMode.SelectedValue) == 9))
            {
                min = -1023000; max = 1023000; //The value passed in is checked to be between -1023000 to 1023000 for this test
                textBoxRangeCheck_OnLeave(sender, e, min, max);
            }
            else if (Convert.ToInt32(cboCollectMode.SelectedValue) == 10)
            {
                min = -511000; max = 511000; //The value passed in is checked to be between -511000 to 511000 for this test
                textBoxRangeCheck_OnLeave(sender, e, min, max);
            }
            else if (Convert.ToInt32(cboCollectMode.SelectedValue) == 11)
            {
                min = -10230000; max = 10230000; //The value passed in is checked to be between -10230000 to 10230000 for this test
                textBoxRangeCheck_OnLeave(sender, e, min, max);
            }
        }

        private void bnStartCapture_Click(object sender, EventArgs e)
        {
            // Indices 3 through 6 are the narrowband codes 5, 7, 8 and 10, the only modes whose
            // sample check accepts 0. Only that combination with a text of exactly "0" enables
            // Stop; otherwise the button stays disabled.
            if ((cboCollectMode.SelectedIndex >= 3) && (cboCollectMode.SelectedIndex <= 6) 
                && (txtSamples.Text == "0"))
            {
                bnStopCapture.Enabled = true;
            }
        }

        private void bnStopCapture_Click(object sender, EventArgs e)
        {
            // Disabling again means Stop is usable only once after each qualifying start.
            bnStopCapture.Enabled = false;
        }
        private void groupBox1_Enter(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// The timeout in ms is samples × integrations × 1500 / 256 + integrations × 1000, using
        /// integer division. With 1 sample and 1 integration, 1500 / 256 = 5 and 5 + 1000 = 1005.
        /// With 1024 samples and 2 integrations, 3072000 / 256 = 12000 and 12000 + 2000 = 14000.
        /// Non-numeric text makes Convert.ToInt32 throw.
        /// </summary>
        private void bnIQCaptureTimeout_Click(object sender, EventArgs e)
        {
            int intNumSamples = Convert.ToInt32(txtSamples.Text.ToString());
            long intNumIntegrations = Convert.ToInt32(txtIntegrations.Text);
            // intNumSamples is an int, but multiplying it by the long integration count widens the
            // product to long before the division.
            long intIQTimeout = ((intNumSamples * intNumIntegrations * 1500) / 256) + (intNumIntegrations * 1000);
            txtIQTimeout.Text = Convert.ToString(intIQTimeout);
        }
        /// <summary>
        /// Hard-coded fallbacks are written first, so a missing key or value leaves usable text in
        /// the boxes.
        /// </summary>
        public void LoadSettingsFromRegistry()
        {
            txtIQFile.Text = @"C:\gnss_iq_collect.bin";
            txtSamples.Text = "1";
            txtIntegrations.Text = "1";

            try
            {
                // OpenSubKey returns null when the key has never been created, as on a first run,
                // and the fallbacks then stand.
                RegistryKey userKey = Registry.CurrentUser.OpenSubKey(UISettingRegistryKey);
                if (userKey != null)
                {
                    // A missing value makes GetValue return null and ToString throw. The empty
                    // catch then stops at that point, so boxes read earlier keep their registry
                    // text and later ones keep the fallbacks.
                    txtIQFile.Text = userKey.GetValue("txtIQFile").ToString();
                    txtSamples.Text = userKey.GetValue("txtSamples").ToString();
                    // The stored name is "txtIntegration", without the final s, and
                    // SaveSettingsToRegistry must write the same name for the value to round-trip.
                    txtIntegrations.Text = userKey.GetValue("txtIntegration").ToString();

                    userKey.Close();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Called from Dispose, this writes the same three value names that
        /// LoadSettingsFromRegistry reads back.
        /// </summary>
        public void SaveSettingsToRegistry()
        {
            try
            {
                RegistryKey userKey = Registry.CurrentUser.OpenSubKey(UISettingRegistryKey, true);
                if (userKey != null)
                {
                    userKey.SetValue("txtIQFile", txtIQFile.Text);
                    userKey.SetValue("txtSamples", txtSamples.Text);
                    userKey.SetValue("txtIntegration", txtIntegrations.Text);
                 }
                else
                {
                    // On the first save the key does not exist yet, so it is created here and then
                    // filled.
                    userKey = Registry.CurrentUser.CreateSubKey(UISettingRegistryKey);
                    userKey.OpenSubKey(UISettingRegistryKey, true);
                    userKey.SetValue("txtIQFile", txtIQFile.Text);
                    userKey.SetValue("txtSamples", txtSamples.Text);
                    userKey.SetValue("txtIntegration", txtIntegrations.Text);
                    userKey.Close();
                }

                Registry.LocalMachine.Close();
            }
            catch (Exception)
            {
                // Any failure in opening, creating or writing shows a generic message box, and
                // values after the failing call are not saved.
                MessageBox.Show("Exception");
            }
        }
    }
}
