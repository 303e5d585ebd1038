/*
 * Windows Forms panel that drives a phone's IQ capture through QMSL command-center calls, then
 * analyses, graphs and saves the captured samples. The user first reads the capture configuration.
 * That fills the shared fields maxSampleSize, sampleDataFormat, samplingFrequency and
 * maxDiagSampleSize and offers a list of acquire sizes. Next the user acquires samples, which sets
 * acquireSamplesDoneFlag, and then fetches them into the IQSamples buffer, which is handed to
 * ConfigFFT. Only after a successful fetch are the Save IQ, Save FFT and Graph group boxes
 * enabled; those read processed results back through further command-center calls. Separate
 * buttons start or stop GSM IQ capture and run a single-shot TD-SCDMA capture without touching
 * this shared state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace QRCT.GUI
{
    /// <summary>
    /// Basic View for FTMRF-IQ-Capture APIs
    /// </summary>
    public class basicViewFTMRF_IQCapture : genericTestApi
    {
        #region Fields

        // main controls
        private System.Windows.Forms.GroupBox groupBoxFTMRFIQCapture;
        /// <summary>
        /// Its SelectedIndex, not its bound value, is sent as the path argument of the config,
        /// acquire and get-samples commands, and as the antenna port for TD-SCDMA logging.
        /// </summary>
        private System.Windows.Forms.ComboBox cboBoxPathSelection;
        /// <summary>
        /// Its SelectedIndex is sent as the one-byte carrier argument of the acquire command.
        /// </summary>
        private System.Windows.Forms.ComboBox cboBoxSelectCarrier;
        private System.Windows.Forms.Label labelSelectPath;
        private System.Windows.Forms.Label labelSelectCarrier;
        private System.Windows.Forms.GroupBox groupBoxGetConfig;
        private System.Windows.Forms.Label labelMaxSampleSize;
        private System.Windows.Forms.Label labelSampleDataFormat;
        private System.Windows.Forms.Label labelSamplingFreq;
        private System.Windows.Forms.Label labelMaxDiagSampleSize;
        private System.Windows.Forms.Label labelErrorCode;
        private System.Windows.Forms.TextBox txtIQCaptureMaxSampleSize;
        private System.Windows.Forms.TextBox txtIQCaptureSampleDataFormat;
        private System.Windows.Forms.TextBox txtIQCaptureSamplingFreq;
        private System.Windows.Forms.TextBox txtIQCaptureMaxDiagSampleSize;
        private System.Windows.Forms.TextBox textIQCaptureErrorCodeGetConfig;
        private System.Windows.Forms.Button bnGetConfig;
        private System.Windows.Forms.GroupBox groupBoxAcquireSamples;
        private System.Windows.Forms.Label labelAcquireSampleSize;
        private System.Windows.Forms.Label labelErrorCodeAcquireSamples;
        /// <summary>
        /// Disabled in the designer until a successful Get Config fills it with maxSampleSize
        /// divided by successive powers of two; the acquire step reads the chosen item back through
        /// its text.
        /// </summary>
        private System.Windows.Forms.ComboBox cboAcquireSampleSize;
        private System.Windows.Forms.TextBox textIQCaptureErrorCodeAcquireSamples;
        private System.Windows.Forms.Button bnAcquireSamples;
        private System.Windows.Forms.GroupBox groupBoxGetSamples;
        /// <summary>
        /// Chooses between pulling the whole acquired capture in chunks (checked) and pulling one
        /// window given by the offset and size text boxes (unchecked).
        /// </summary>
        private System.Windows.Forms.CheckBox ckBoxFetchAllSamples;
        private System.Windows.Forms.TextBox txtSampleOffset;
        private System.Windows.Forms.TextBox txtSampleSizeGetSamples;
        private System.Windows.Forms.TextBox textIQCaptureErrorCodeGetSamples;
        private System.Windows.Forms.TextBox txtFirstISample;
        private System.Windows.Forms.TextBox txtFirstQSample;
        private System.Windows.Forms.Label labelSampleOffset;
        private System.Windows.Forms.Label labelSampleSize;
        private System.Windows.Forms.Label labelErrorCodeGetSamples;
        private System.Windows.Forms.Label labelFirstISample;
        private System.Windows.Forms.Label labelFirstQSample;
        private System.Windows.Forms.Button bnFetchIQSamples;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxSave;
        private System.Windows.Forms.CheckBox chkIQCaptureSaveAsSignedDec;
        private System.Windows.Forms.Label labelIQCaptureFileName;
        private System.Windows.Forms.TextBox txtIQCaptureFileName;
        private System.Windows.Forms.Button bnIQCaptureFileOpenDialog;
        private System.Windows.Forms.Button bnSaveIq;
        private System.Windows.Forms.Button bnEditFile;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.GroupBox groupBoxSaveFFT;
        private System.Windows.Forms.Label labelFFTFileName;
        private System.Windows.Forms.TextBox txtBoxFFTFileName;
        private System.Windows.Forms.Button bnSelectFFTFile;
        private System.Windows.Forms.Button bnSaveFFTFile;

        private System.Windows.Forms.Button bnEditFFTFile;
        private System.Windows.Forms.OpenFileDialog openFileDialog2;
        private System.Windows.Forms.GroupBox groupBoxGraph;
        private System.Windows.Forms.Label labelIQCaptureGraphType;
        /// <summary>
        /// The graph handler casts this box's SelectedIndex straight to IQ_CAPTURE_GRAPH_TYPE, so
        /// its item order carries meaning.
        /// </summary>
        private System.Windows.Forms.ComboBox cboIQCaptureGraphType;
        private System.Windows.Forms.Label labelIQCaptureWindowing;
        /// <summary>
        /// DoWindowing casts this box's SelectedIndex straight to IQ_CAPTURE_WINDOWING_TYPE, so its
        /// item order carries meaning.
        /// </summary>
        private System.Windows.Forms.ComboBox cboIQCaptureWindowing;
        private System.Windows.Forms.Button bnGraphIq;
        private System.Windows.Forms.GroupBox groupBoxGSMIQConfig;
        private System.Windows.Forms.Button bnSingleShotIQCapture;
        private System.Windows.Forms.Button bnContinuousIQCapture;
        private System.Windows.Forms.Button bnStopIQCapture;
        private System.Windows.Forms.GroupBox groupBoxTDSCDMAIQConfig;
        private System.Windows.Forms.Button bnTDSSingleShotIQCapture;

        // IQ capture state
        private ushort maxSampleSize;
        private ushort sampleDataFormat;
        /// <summary>
        /// Reported by Get Config and passed, widened to double, to ConfigFFT.
        /// </summary>
        private uint samplingFrequency;
        /// <summary>
        /// Chunk length in samples used by FetchAllIQSamples; the capture is split into requests no
        /// larger than this.
        /// </summary>
        private uint maxDiagSampleSize;
        /// <summary>
        /// Taken from the acquire combo when an acquire is attempted; afterwards it sizes IQSamples
        /// and is the capture size given to ConfigFFT.
        /// </summary>
        private uint noOfSamplesToAcquire;
        /// <summary>
        /// Gate for fetching: set to 1 only after an acquire call succeeds. Nothing resets it to 0
        /// after the constructor, so later fetches keep using the most recent acquire count.
        /// </summary>
        private byte acquireSamplesDoneFlag;
        /// <summary>
        /// Rebuilt on every fetch click; holds the I,Q bytes at the capture's byte width and is
        /// passed to ConfigFFT.
        /// </summary>
        private byte[] IQSamples;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public basicViewFTMRF_IQCapture()
            : base()
        {
            // Must run first because the code below binds lists to combo boxes that
            // InitializeComponent creates.
            InitializeComponent();

            //
            // Initialize Class Members
            //

            maxSampleSize = 0;
            sampleDataFormat = 0;
            samplingFrequency = 0;
            maxDiagSampleSize = 0;
            // Starting at zero makes Fetch IQ Samples refuse to run until an acquire has
            // succeeded.
            acquireSamplesDoneFlag = 0;

            testApiTitle = "IQ Capture APIs -- Basic View";

            // path selection
            ArrayList dataList = new ArrayList();
            // Each CFtmDataPair pairs the shown text with an enum value; the handlers read
            // SelectedIndex, so only the position of each entry matters to them.
            dataList.Add(new CFtmDataPair("Path 0", IQ_CAPTURE_PATH_SELECTION.Path0));
            dataList.Add(new CFtmDataPair("Path 1", IQ_CAPTURE_PATH_SELECTION.Path1));
            // ValueMember and DisplayMember are set before DataSource, so the binding uses those
            // properties as soon as the list is attached.
            cboBoxPathSelection.ValueMember = "valueMember";
            cboBoxPathSelection.DisplayMember = "displayMember";
            cboBoxPathSelection.DataSource = dataList;

            // select carrier
            ArrayList dataList1 = new ArrayList();
            dataList1.Add(new CFtmDataPair("Carrier 0", IQ_CAPTURE_CARRIER_SELECTION.Carrier0));
            dataList1.Add(new CFtmDataPair("Carrier 1", IQ_CAPTURE_CARRIER_SELECTION.Carrier1));
            cboBoxSelectCarrier.ValueMember = "valueMember";
            cboBoxSelectCarrier.DisplayMember = "displayMember";
            cboBoxSelectCarrier.DataSource = dataList1;

            // Graph Type
            ArrayList dataList2 = new ArrayList();
            // bnGraphIq_Click casts the selected position to IQ_CAPTURE_GRAPH_TYPE, so these three
            // entries must stay in the same order as that enum's numbering.
            dataList2.Add(new CFtmDataPair("F-Domain", IQ_CAPTURE_GRAPH_TYPE.F_DOMAIN));
            dataList2.Add(new CFtmDataPair("T-Domain", IQ_CAPTURE_GRAPH_TYPE.T_DOMAIN));
            dataList2.Add(new CFtmDataPair("Polar(I vs Q)", IQ_CAPTURE_GRAPH_TYPE.POLAR));
            cboIQCaptureGraphType.ValueMember = "valueMember";
            cboIQCaptureGraphType.DisplayMember = "displayMember";
            cboIQCaptureGraphType.DataSource = dataList2;

            // Windowing
            ArrayList dataList3 = new ArrayList();
            // DoWindowing casts the selected position to IQ_CAPTURE_WINDOWING_TYPE and tests for
            // DISABLE, so this list must follow that enum's numbering.
            dataList3.Add(new CFtmDataPair("Hann", IQ_CAPTURE_WINDOWING_TYPE.HANN));
            dataList3.Add(new CFtmDataPair("Welch", IQ_CAPTURE_WINDOWING_TYPE.WELCH));
            dataList3.Add(new CFtmDataPair("Bartlett", IQ_CAPTURE_WINDOWING_TYPE.BARTLETT));
            dataList3.Add(new CFtmDataPair("Disable", IQ_CAPTURE_WINDOWING_TYPE.DISABLE));
            cboIQCaptureWindowing.ValueMember = "valueMember";
            cboIQCaptureWindowing.DisplayMember = "displayMember";
            cboIQCaptureWindowing.DataSource = dataList3;
            // Removing first replaces any entry already stored under this control's name, so the
            // Add does not meet an existing key of the same name.
            ctrlTable.Remove(ckBoxFetchAllSamples.Name);
            ctrlTable.Add(ckBoxFetchAllSamples.Name, ckBoxFetchAllSamples);
            // The tooltip text describes the two fetch modes that bnFetchIQSamples_Click chooses
            // between.
            apiToolTip.SetToolTip(ckBoxFetchAllSamples, "Check:Fetches all the IQ samples collected during last acquire, Uncheck:Fetches samples based on sample offset and sample size inputs ");
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null unless designer code creates a container, so it is disposed only
            // when present and only on an explicit dispose; base cleanup runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.groupBoxFTMRFIQCapture = new System.Windows.Forms.GroupBox();
            this.groupBoxGSMIQConfig = new System.Windows.Forms.GroupBox();
            this.bnStopIQCapture = new System.Windows.Forms.Button();
            this.bnContinuousIQCapture = new System.Windows.Forms.Button();
            this.bnSingleShotIQCapture = new System.Windows.Forms.Button();
            this.groupBoxGraph = new System.Windows.Forms.GroupBox();
            this.cboIQCaptureWindowing = new System.Windows.Forms.ComboBox();
            this.labelIQCaptureWindowing = new System.Windows.Forms.Label();
            this.cboIQCaptureGraphType = new System.Windows.Forms.ComboBox();
            this.labelIQCaptureGraphType = new System.Windows.Forms.Label();
            this.bnGraphIq = new System.Windows.Forms.Button();
            this.groupBoxSaveFFT = new System.Windows.Forms.GroupBox();
            this.bnEditFFTFile = new System.Windows.Forms.Button();
            this.labelFFTFileName = new System.Windows.Forms.Label();
            this.bnSelectFFTFile = new System.Windows.Forms.Button();
            this.txtBoxFFTFileName = new System.Windows.Forms.TextBox();
            this.bnSaveFFTFile = new System.Windows.Forms.Button();
            this.groupBoxSave = new System.Windows.Forms.GroupBox();
            this.bnEditFile = new System.Windows.Forms.Button();
            this.labelIQCaptureFileName = new System.Windows.Forms.Label();
            this.bnIQCaptureFileOpenDialog = new System.Windows.Forms.Button();
            this.txtIQCaptureFileName = new System.Windows.Forms.TextBox();
            this.bnSaveIq = new System.Windows.Forms.Button();
            this.chkIQCaptureSaveAsSignedDec = new System.Windows.Forms.CheckBox();
            this.groupBoxGetSamples = new System.Windows.Forms.GroupBox();
            this.txtSampleSizeGetSamples = new System.Windows.Forms.TextBox();
            this.txtSampleOffset = new System.Windows.Forms.TextBox();
            this.ckBoxFetchAllSamples = new System.Windows.Forms.CheckBox();
            this.labelErrorCodeGetSamples = new System.Windows.Forms.Label();
            this.labelFirstQSample = new System.Windows.Forms.Label();
            this.labelFirstISample = new System.Windows.Forms.Label();
            this.textIQCaptureErrorCodeGetSamples = new System.Windows.Forms.TextBox();
            this.txtFirstQSample = new System.Windows.Forms.TextBox();
            this.txtFirstISample = new System.Windows.Forms.TextBox();
            this.labelSampleOffset = new System.Windows.Forms.Label();
            this.labelSampleSize = new System.Windows.Forms.Label();
            this.bnFetchIQSamples = new System.Windows.Forms.Button();
            this.groupBoxAcquireSamples = new System.Windows.Forms.GroupBox();
            this.cboAcquireSampleSize = new System.Windows.Forms.ComboBox();
            this.labelErrorCodeAcquireSamples = new System.Windows.Forms.Label();
            this.textIQCaptureErrorCodeAcquireSamples = new System.Windows.Forms.TextBox();
            this.labelAcquireSampleSize = new System.Windows.Forms.Label();
            this.bnAcquireSamples = new System.Windows.Forms.Button();
            this.groupBoxGetConfig = new System.Windows.Forms.GroupBox();
            this.labelErrorCode = new System.Windows.Forms.Label();
            this.labelMaxDiagSampleSize = new System.Windows.Forms.Label();
            this.labelSamplingFreq = new System.Windows.Forms.Label();
            this.textIQCaptureErrorCodeGetConfig = new System.Windows.Forms.TextBox();
            this.txtIQCaptureMaxDiagSampleSize = new System.Windows.Forms.TextBox();
            this.txtIQCaptureSamplingFreq = new System.Windows.Forms.TextBox();
            this.labelMaxSampleSize = new System.Windows.Forms.Label();
            this.txtIQCaptureMaxSampleSize = new System.Windows.Forms.TextBox();
            this.labelSampleDataFormat = new System.Windows.Forms.Label();
            this.txtIQCaptureSampleDataFormat = new System.Windows.Forms.TextBox();
            this.bnGetConfig = new System.Windows.Forms.Button();
            this.cboBoxSelectCarrier = new System.Windows.Forms.ComboBox();
            this.labelSelectCarrier = new System.Windows.Forms.Label();
            this.cboBoxPathSelection = new System.Windows.Forms.ComboBox();
            this.labelSelectPath = new System.Windows.Forms.Label();
            this.groupBoxTDSCDMAIQConfig = new System.Windows.Forms.GroupBox();
            this.bnTDSSingleShotIQCapture = new System.Windows.Forms.Button();
            this.groupBoxFTMRFIQCapture.SuspendLayout();
            this.groupBoxGSMIQConfig.SuspendLayout();
            this.groupBoxGraph.SuspendLayout();
            this.groupBoxSaveFFT.SuspendLayout();
            this.groupBoxSave.SuspendLayout();
            this.groupBoxGetSamples.SuspendLayout();
            this.groupBoxAcquireSamples.SuspendLayout();
            this.groupBoxGetConfig.SuspendLayout();
            this.groupBoxTDSCDMAIQConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxFTMRFIQCapture
            // 
            this.groupBoxFTMRFIQCapture.Controls.Add(this.groupBoxTDSCDMAIQConfig);
            this.groupBoxFTMRFIQCapture.Controls.Add(this.groupBoxGSMIQConfig);
            this.groupBoxFTMRFIQCapture.Controls.Add(this.groupBoxGraph);
            this.groupBoxFTMRFIQCapture.Controls.Add(this.groupBoxSaveFFT);
            this.groupBoxFTMRFIQCapture.Controls.Add(this.groupBoxSave);
            this.groupBoxFTMRFIQCapture.Controls.Add(this.groupBoxGetSamples);
            this.groupBoxFTMRFIQCapture.Controls.Add(this.groupBoxAcquireSamples);
            this.groupBoxFTMRFIQCapture.Controls.Add(this.groupBoxGetConfig);
            this.groupBoxFTMRFIQCapture.Controls.Add(this.cboBoxSelectCarrier);
            this.groupBoxFTMRFIQCapture.Controls.Add(this.labelSelectCarrier);
            this.groupBoxFTMRFIQCapture.Controls.Add(this.cboBoxPathSelection);
            this.groupBoxFTMRFIQCapture.Controls.Add(this.labelSelectPath);
            this.groupBoxFTMRFIQCapture.Location = new System.Drawing.Point(3, 3);
            this.groupBoxFTMRFIQCapture.Name = "groupBoxFTMRFIQCapture";
            this.groupBoxFTMRFIQCapture.Size = new System.Drawing.Size(601, 605);
            this.groupBoxFTMRFIQCapture.TabIndex = 44;
            this.groupBoxFTMRFIQCapture.TabStop = false;
            this.groupBoxFTMRFIQCapture.Text = "IQ Capture";
            // 
            // groupBoxGSMIQConfig
            // 
            this.groupBoxGSMIQConfig.Controls.Add(this.bnStopIQCapture);
            this.groupBoxGSMIQConfig.Controls.Add(this.bnContinuousIQCapture);
            this.groupBoxGSMIQConfig.Controls.Add(this.bnSingleShotIQCapture);
            this.groupBoxGSMIQConfig.Location = new System.Drawing.Point(257, 73);
            this.groupBoxGSMIQConfig.Name = "groupBoxGSMIQConfig";
            this.groupBoxGSMIQConfig.Size = new System.Drawing.Size(248, 120);
            this.groupBoxGSMIQConfig.TabIndex = 55;
            this.groupBoxGSMIQConfig.TabStop = false;
            this.groupBoxGSMIQConfig.Text = "GSM - Enable IQ Capture";
            // 
            // bnStopIQCapture
            // 
            this.bnStopIQCapture.Location = new System.Drawing.Point(11, 81);
            this.bnStopIQCapture.Name = "bnStopIQCapture";
            this.bnStopIQCapture.Size = new System.Drawing.Size(137, 25);
            this.bnStopIQCapture.TabIndex = 4;
            this.bnStopIQCapture.Text = "Stop IQ Capture";
            this.bnStopIQCapture.Click += new System.EventHandler(this.bnStopIQCapture_Click);
            // 
            // bnContinuousIQCapture
            // 
            this.bnContinuousIQCapture.Location = new System.Drawing.Point(11, 50);
            this.bnContinuousIQCapture.Name = "bnContinuousIQCapture";
            this.bnContinuousIQCapture.Size = new System.Drawing.Size(137, 25);
            this.bnContinuousIQCapture.TabIndex = 3;
            this.bnContinuousIQCapture.Text = "Continuous IQ capture";
            this.bnContinuousIQCapture.Click += new System.EventHandler(this.bnContinuousIQCapture_Click);
            // 
            // bnSingleShotIQCapture
            // 
            this.bnSingleShotIQCapture.Location = new System.Drawing.Point(11, 19);
            this.bnSingleShotIQCapture.Name = "bnSingleShotIQCapture";
            this.bnSingleShotIQCapture.Size = new System.Drawing.Size(137, 25);
            this.bnSingleShotIQCapture.TabIndex = 2;
            this.bnSingleShotIQCapture.Text = "Single shot IQ capture";
            this.bnSingleShotIQCapture.Click += new System.EventHandler(this.bnSingleShotIQCapture_Click);
            // 
            // groupBoxGraph
            // 
            this.groupBoxGraph.Controls.Add(this.cboIQCaptureWindowing);
            this.groupBoxGraph.Controls.Add(this.labelIQCaptureWindowing);
            this.groupBoxGraph.Controls.Add(this.cboIQCaptureGraphType);
            this.groupBoxGraph.Controls.Add(this.labelIQCaptureGraphType);
            this.groupBoxGraph.Controls.Add(this.bnGraphIq);
            this.groupBoxGraph.Enabled = false;
            this.groupBoxGraph.Location = new System.Drawing.Point(257, 426);
            this.groupBoxGraph.Name = "groupBoxGraph";
            this.groupBoxGraph.Size = new System.Drawing.Size(248, 96);
            this.groupBoxGraph.TabIndex = 55;
            this.groupBoxGraph.TabStop = false;
            this.groupBoxGraph.Text = "Graph IQ";
            // 
            // cboIQCaptureWindowing
            // 
            this.cboIQCaptureWindowing.Location = new System.Drawing.Point(8, 40);
            this.cboIQCaptureWindowing.Name = "cboIQCaptureWindowing";
            this.cboIQCaptureWindowing.Size = new System.Drawing.Size(100, 21);
            this.cboIQCaptureWindowing.TabIndex = 1;
            // 
            // labelIQCaptureWindowing
            // 
            this.labelIQCaptureWindowing.Location = new System.Drawing.Point(112, 42);
            this.labelIQCaptureWindowing.Name = "labelIQCaptureWindowing";
            this.labelIQCaptureWindowing.Size = new System.Drawing.Size(72, 16);
            this.labelIQCaptureWindowing.TabIndex = 18;
            this.labelIQCaptureWindowing.Text = "Windowing";
            // 
            // cboIQCaptureGraphType
            // 
            this.cboIQCaptureGraphType.Location = new System.Drawing.Point(8, 16);
            this.cboIQCaptureGraphType.Name = "cboIQCaptureGraphType";
            this.cboIQCaptureGraphType.Size = new System.Drawing.Size(100, 21);
            this.cboIQCaptureGraphType.TabIndex = 0;
            // 
            // labelIQCaptureGraphType
            // 
            this.labelIQCaptureGraphType.Location = new System.Drawing.Point(112, 18);
            this.labelIQCaptureGraphType.Name = "labelIQCaptureGraphType";
            this.labelIQCaptureGraphType.Size = new System.Drawing.Size(72, 16);
            this.labelIQCaptureGraphType.TabIndex = 16;
            this.labelIQCaptureGraphType.Text = "Graph Type";
            // 
            // bnGraphIq
            // 
            this.bnGraphIq.Location = new System.Drawing.Point(8, 64);
            this.bnGraphIq.Name = "bnGraphIq";
            this.bnGraphIq.Size = new System.Drawing.Size(110, 20);
            this.bnGraphIq.TabIndex = 2;
            this.bnGraphIq.Text = "Graph IQ";
            this.bnGraphIq.Click += new System.EventHandler(this.bnGraphIq_Click);
            // 
            // groupBoxSaveFFT
            // 
            this.groupBoxSaveFFT.Controls.Add(this.bnEditFFTFile);
            this.groupBoxSaveFFT.Controls.Add(this.labelFFTFileName);
            this.groupBoxSaveFFT.Controls.Add(this.bnSelectFFTFile);
            this.groupBoxSaveFFT.Controls.Add(this.txtBoxFFTFileName);
            this.groupBoxSaveFFT.Controls.Add(this.bnSaveFFTFile);
            this.groupBoxSaveFFT.Enabled = false;
            this.groupBoxSaveFFT.Location = new System.Drawing.Point(257, 325);
            this.groupBoxSaveFFT.Name = "groupBoxSaveFFT";
            this.groupBoxSaveFFT.Size = new System.Drawing.Size(248, 95);
            this.groupBoxSaveFFT.TabIndex = 54;
            this.groupBoxSaveFFT.TabStop = false;
            this.groupBoxSaveFFT.Text = "Save FFT data";
            // 
            // bnEditFFTFile
            // 
            this.bnEditFFTFile.Location = new System.Drawing.Point(126, 64);
            this.bnEditFFTFile.Name = "bnEditFFTFile";
            this.bnEditFFTFile.Size = new System.Drawing.Size(110, 20);
            this.bnEditFFTFile.TabIndex = 3;
            this.bnEditFFTFile.Text = "Edit File";
            this.bnEditFFTFile.Click += new System.EventHandler(this.bnEditFFTFile_Click);
            // 
            // labelFFTFileName
            // 
            this.labelFFTFileName.Location = new System.Drawing.Point(6, 16);
            this.labelFFTFileName.Name = "labelFFTFileName";
            this.labelFFTFileName.Size = new System.Drawing.Size(72, 16);
            this.labelFFTFileName.TabIndex = 22;
            this.labelFFTFileName.Text = "File Name";
            // 
            // bnSelectFFTFile
            // 
            this.bnSelectFFTFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSelectFFTFile.Location = new System.Drawing.Point(214, 32);
            this.bnSelectFFTFile.Name = "bnSelectFFTFile";
            this.bnSelectFFTFile.Size = new System.Drawing.Size(24, 23);
            this.bnSelectFFTFile.TabIndex = 24;
            this.bnSelectFFTFile.Text = "...";
            this.bnSelectFFTFile.Click += new System.EventHandler(this.bnFFTFileOpenDialog_Click);
            // 
            // txtBoxFFTFileName
            // 
            this.txtBoxFFTFileName.Location = new System.Drawing.Point(6, 32);
            this.txtBoxFFTFileName.Name = "txtBoxFFTFileName";
            this.txtBoxFFTFileName.Size = new System.Drawing.Size(200, 20);
            this.txtBoxFFTFileName.TabIndex = 1;
            // 
            // bnSaveFFTFile
            // 
            this.bnSaveFFTFile.Location = new System.Drawing.Point(6, 64);
            this.bnSaveFFTFile.Name = "bnSaveFFTFile";
            this.bnSaveFFTFile.Size = new System.Drawing.Size(110, 20);
            this.bnSaveFFTFile.TabIndex = 2;
            this.bnSaveFFTFile.Text = "Save FFT";
            this.bnSaveFFTFile.Click += new System.EventHandler(this.bnSaveFFTFile_Click);
            // 
            // groupBoxSave
            // 
            this.groupBoxSave.Controls.Add(this.bnEditFile);
            this.groupBoxSave.Controls.Add(this.labelIQCaptureFileName);
            this.groupBoxSave.Controls.Add(this.bnIQCaptureFileOpenDialog);
            this.groupBoxSave.Controls.Add(this.txtIQCaptureFileName);
            this.groupBoxSave.Controls.Add(this.bnSaveIq);
            this.groupBoxSave.Controls.Add(this.chkIQCaptureSaveAsSignedDec);
            this.groupBoxSave.Enabled = false;
            this.groupBoxSave.Location = new System.Drawing.Point(257, 199);
            this.groupBoxSave.Name = "groupBoxSave";
            this.groupBoxSave.Size = new System.Drawing.Size(248, 120);
            this.groupBoxSave.TabIndex = 54;
            this.groupBoxSave.TabStop = false;
            this.groupBoxSave.Text = "Save IQ";
            // 
            // bnEditFile
            // 
            this.bnEditFile.Location = new System.Drawing.Point(128, 88);
            this.bnEditFile.Name = "bnEditFile";
            this.bnEditFile.Size = new System.Drawing.Size(110, 20);
            this.bnEditFile.TabIndex = 3;
            this.bnEditFile.Text = "Edit File";
            this.bnEditFile.Click += new System.EventHandler(this.bnEditFile_Click);
            // 
            // labelIQCaptureFileName
            // 
            this.labelIQCaptureFileName.Location = new System.Drawing.Point(8, 40);
            this.labelIQCaptureFileName.Name = "labelIQCaptureFileName";
            this.labelIQCaptureFileName.Size = new System.Drawing.Size(72, 16);
            this.labelIQCaptureFileName.TabIndex = 22;
            this.labelIQCaptureFileName.Text = "File Name";
            // 
            // bnIQCaptureFileOpenDialog
            // 
            this.bnIQCaptureFileOpenDialog.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnIQCaptureFileOpenDialog.Location = new System.Drawing.Point(216, 56);
            this.bnIQCaptureFileOpenDialog.Name = "bnIQCaptureFileOpenDialog";
            this.bnIQCaptureFileOpenDialog.Size = new System.Drawing.Size(24, 23);
            this.bnIQCaptureFileOpenDialog.TabIndex = 24;
            this.bnIQCaptureFileOpenDialog.Text = "...";
            this.bnIQCaptureFileOpenDialog.Click += new System.EventHandler(this.bnIQCaptureFileOpenDialog_Click);
            // 
            // txtIQCaptureFileName
            // 
            this.txtIQCaptureFileName.Location = new System.Drawing.Point(8, 56);
            this.txtIQCaptureFileName.Name = "txtIQCaptureFileName";
            this.txtIQCaptureFileName.Size = new System.Drawing.Size(200, 20);
            this.txtIQCaptureFileName.TabIndex = 1;
            // 
            // bnSaveIq
            // 
            this.bnSaveIq.Location = new System.Drawing.Point(8, 88);
            this.bnSaveIq.Name = "bnSaveIq";
            this.bnSaveIq.Size = new System.Drawing.Size(110, 20);
            this.bnSaveIq.TabIndex = 2;
            this.bnSaveIq.Text = "Save IQ";
            this.bnSaveIq.Click += new System.EventHandler(this.bnSaveIq_Click);
            // 
            // chkIQCaptureSaveAsSignedDec
            // 
            this.chkIQCaptureSaveAsSignedDec.Checked = true;
            this.chkIQCaptureSaveAsSignedDec.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIQCaptureSaveAsSignedDec.Location = new System.Drawing.Point(8, 16);
            this.chkIQCaptureSaveAsSignedDec.Name = "chkIQCaptureSaveAsSignedDec";
            this.chkIQCaptureSaveAsSignedDec.Size = new System.Drawing.Size(168, 24);
            this.chkIQCaptureSaveAsSignedDec.TabIndex = 0;
            this.chkIQCaptureSaveAsSignedDec.Text = "Save As Signed Decimal";
            // 
            // groupBoxGetSamples
            // 
            this.groupBoxGetSamples.Controls.Add(this.txtSampleSizeGetSamples);
            this.groupBoxGetSamples.Controls.Add(this.txtSampleOffset);
            this.groupBoxGetSamples.Controls.Add(this.ckBoxFetchAllSamples);
            this.groupBoxGetSamples.Controls.Add(this.labelErrorCodeGetSamples);
            this.groupBoxGetSamples.Controls.Add(this.labelFirstQSample);
            this.groupBoxGetSamples.Controls.Add(this.labelFirstISample);
            this.groupBoxGetSamples.Controls.Add(this.textIQCaptureErrorCodeGetSamples);
            this.groupBoxGetSamples.Controls.Add(this.txtFirstQSample);
            this.groupBoxGetSamples.Controls.Add(this.txtFirstISample);
            this.groupBoxGetSamples.Controls.Add(this.labelSampleOffset);
            this.groupBoxGetSamples.Controls.Add(this.labelSampleSize);
            this.groupBoxGetSamples.Controls.Add(this.bnFetchIQSamples);
            this.groupBoxGetSamples.Location = new System.Drawing.Point(6, 361);
            this.groupBoxGetSamples.Name = "groupBoxGetSamples";
            this.groupBoxGetSamples.Size = new System.Drawing.Size(245, 206);
            this.groupBoxGetSamples.TabIndex = 53;
            this.groupBoxGetSamples.TabStop = false;
            this.groupBoxGetSamples.Text = "IQ Capture - Get Samples";
            // 
            // txtSampleSizeGetSamples
            // 
            this.txtSampleSizeGetSamples.Location = new System.Drawing.Point(22, 72);
            this.txtSampleSizeGetSamples.Name = "txtSampleSizeGetSamples";
            this.txtSampleSizeGetSamples.Size = new System.Drawing.Size(77, 20);
            this.txtSampleSizeGetSamples.TabIndex = 49;
            // 
            // txtSampleOffset
            // 
            this.txtSampleOffset.Location = new System.Drawing.Point(22, 49);
            this.txtSampleOffset.Name = "txtSampleOffset";
            this.txtSampleOffset.Size = new System.Drawing.Size(77, 20);
            this.txtSampleOffset.TabIndex = 48;
            // 
            // ckBoxFetchAllSamples
            // 
            this.ckBoxFetchAllSamples.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ckBoxFetchAllSamples.Location = new System.Drawing.Point(22, 19);
            this.ckBoxFetchAllSamples.Name = "ckBoxFetchAllSamples";
            this.ckBoxFetchAllSamples.Size = new System.Drawing.Size(129, 24);
            this.ckBoxFetchAllSamples.TabIndex = 47;
            this.ckBoxFetchAllSamples.Text = "Fetch all I&Q samples";
            this.ckBoxFetchAllSamples.CheckStateChanged += new System.EventHandler(this.ckBoxFetchAllSamples_StateChange);
            // 
            // labelErrorCodeGetSamples
            // 
            this.labelErrorCodeGetSamples.Location = new System.Drawing.Point(105, 98);
            this.labelErrorCodeGetSamples.Name = "labelErrorCodeGetSamples";
            this.labelErrorCodeGetSamples.Size = new System.Drawing.Size(105, 24);
            this.labelErrorCodeGetSamples.TabIndex = 45;
            this.labelErrorCodeGetSamples.Text = "FTM Error Code";
            this.labelErrorCodeGetSamples.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelFirstQSample
            // 
            this.labelFirstQSample.Location = new System.Drawing.Point(105, 150);
            this.labelFirstQSample.Name = "labelFirstQSample";
            this.labelFirstQSample.Size = new System.Drawing.Size(122, 24);
            this.labelFirstQSample.TabIndex = 45;
            this.labelFirstQSample.Text = "First Q Sample";
            this.labelFirstQSample.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelFirstISample
            // 
            this.labelFirstISample.Location = new System.Drawing.Point(105, 124);
            this.labelFirstISample.Name = "labelFirstISample";
            this.labelFirstISample.Size = new System.Drawing.Size(105, 24);
            this.labelFirstISample.TabIndex = 45;
            this.labelFirstISample.Text = "First I sample ";
            this.labelFirstISample.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textIQCaptureErrorCodeGetSamples
            // 
            this.textIQCaptureErrorCodeGetSamples.Location = new System.Drawing.Point(22, 98);
            this.textIQCaptureErrorCodeGetSamples.Name = "textIQCaptureErrorCodeGetSamples";
            this.textIQCaptureErrorCodeGetSamples.ReadOnly = true;
            this.textIQCaptureErrorCodeGetSamples.Size = new System.Drawing.Size(77, 20);
            this.textIQCaptureErrorCodeGetSamples.TabIndex = 46;
            // 
            // txtFirstQSample
            // 
            this.txtFirstQSample.Location = new System.Drawing.Point(22, 150);
            this.txtFirstQSample.Name = "txtFirstQSample";
            this.txtFirstQSample.ReadOnly = true;
            this.txtFirstQSample.Size = new System.Drawing.Size(77, 20);
            this.txtFirstQSample.TabIndex = 46;
            // 
            // txtFirstISample
            // 
            this.txtFirstISample.Location = new System.Drawing.Point(22, 124);
            this.txtFirstISample.Name = "txtFirstISample";
            this.txtFirstISample.ReadOnly = true;
            this.txtFirstISample.Size = new System.Drawing.Size(77, 20);
            this.txtFirstISample.TabIndex = 46;
            // 
            // labelSampleOffset
            // 
            this.labelSampleOffset.Location = new System.Drawing.Point(105, 46);
            this.labelSampleOffset.Name = "labelSampleOffset";
            this.labelSampleOffset.Size = new System.Drawing.Size(105, 24);
            this.labelSampleOffset.TabIndex = 43;
            this.labelSampleOffset.Text = "Sample Offset";
            this.labelSampleOffset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSampleSize
            // 
            this.labelSampleSize.Location = new System.Drawing.Point(105, 72);
            this.labelSampleSize.Name = "labelSampleSize";
            this.labelSampleSize.Size = new System.Drawing.Size(105, 24);
            this.labelSampleSize.TabIndex = 40;
            this.labelSampleSize.Text = "Sample Size";
            this.labelSampleSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bnFetchIQSamples
            // 
            this.bnFetchIQSamples.Location = new System.Drawing.Point(64, 177);
            this.bnFetchIQSamples.Name = "bnFetchIQSamples";
            this.bnFetchIQSamples.Size = new System.Drawing.Size(106, 25);
            this.bnFetchIQSamples.TabIndex = 42;
            this.bnFetchIQSamples.Text = "Fetch IQ Samples";
            this.bnFetchIQSamples.Click += new System.EventHandler(this.bnFetchIQSamples_Click);
            // 
            // groupBoxAcquireSamples
            // 
            this.groupBoxAcquireSamples.Controls.Add(this.cboAcquireSampleSize);
            this.groupBoxAcquireSamples.Controls.Add(this.labelErrorCodeAcquireSamples);
            this.groupBoxAcquireSamples.Controls.Add(this.textIQCaptureErrorCodeAcquireSamples);
            this.groupBoxAcquireSamples.Controls.Add(this.labelAcquireSampleSize);
            this.groupBoxAcquireSamples.Controls.Add(this.bnAcquireSamples);
            this.groupBoxAcquireSamples.Location = new System.Drawing.Point(6, 254);
            this.groupBoxAcquireSamples.Name = "groupBoxAcquireSamples";
            this.groupBoxAcquireSamples.Size = new System.Drawing.Size(245, 101);
            this.groupBoxAcquireSamples.TabIndex = 47;
            this.groupBoxAcquireSamples.TabStop = false;
            this.groupBoxAcquireSamples.Text = "IQ Capture - Acquire Samples";
            // 
            // cboAcquireSampleSize
            // 
            this.cboAcquireSampleSize.Enabled = false;
            this.cboAcquireSampleSize.Location = new System.Drawing.Point(6, 21);
            this.cboAcquireSampleSize.Name = "cboAcquireSampleSize";
            this.cboAcquireSampleSize.Size = new System.Drawing.Size(77, 21);
            this.cboAcquireSampleSize.TabIndex = 48;
            // 
            // labelErrorCodeAcquireSamples
            // 
            this.labelErrorCodeAcquireSamples.Location = new System.Drawing.Point(89, 45);
            this.labelErrorCodeAcquireSamples.Name = "labelErrorCodeAcquireSamples";
            this.labelErrorCodeAcquireSamples.Size = new System.Drawing.Size(105, 24);
            this.labelErrorCodeAcquireSamples.TabIndex = 45;
            this.labelErrorCodeAcquireSamples.Text = "FTM Error Code";
            this.labelErrorCodeAcquireSamples.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textIQCaptureErrorCodeAcquireSamples
            // 
            this.textIQCaptureErrorCodeAcquireSamples.Location = new System.Drawing.Point(6, 45);
            this.textIQCaptureErrorCodeAcquireSamples.Name = "textIQCaptureErrorCodeAcquireSamples";
            this.textIQCaptureErrorCodeAcquireSamples.ReadOnly = true;
            this.textIQCaptureErrorCodeAcquireSamples.Size = new System.Drawing.Size(77, 20);
            this.textIQCaptureErrorCodeAcquireSamples.TabIndex = 46;
            // 
            // labelAcquireSampleSize
            // 
            this.labelAcquireSampleSize.Location = new System.Drawing.Point(89, 19);
            this.labelAcquireSampleSize.Name = "labelAcquireSampleSize";
            this.labelAcquireSampleSize.Size = new System.Drawing.Size(132, 24);
            this.labelAcquireSampleSize.TabIndex = 43;
            this.labelAcquireSampleSize.Text = "No. of Samples to Acquire";
            this.labelAcquireSampleSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bnAcquireSamples
            // 
            this.bnAcquireSamples.Location = new System.Drawing.Point(53, 72);
            this.bnAcquireSamples.Name = "bnAcquireSamples";
            this.bnAcquireSamples.Size = new System.Drawing.Size(141, 25);
            this.bnAcquireSamples.TabIndex = 42;
            this.bnAcquireSamples.Text = "Acquire IQ Samples";
            this.bnAcquireSamples.Click += new System.EventHandler(this.bnAcquireSamples_Click);
            // 
            // groupBoxGetConfig
            // 
            this.groupBoxGetConfig.Controls.Add(this.labelErrorCode);
            this.groupBoxGetConfig.Controls.Add(this.labelMaxDiagSampleSize);
            this.groupBoxGetConfig.Controls.Add(this.labelSamplingFreq);
            this.groupBoxGetConfig.Controls.Add(this.textIQCaptureErrorCodeGetConfig);
            this.groupBoxGetConfig.Controls.Add(this.txtIQCaptureMaxDiagSampleSize);
            this.groupBoxGetConfig.Controls.Add(this.txtIQCaptureSamplingFreq);
            this.groupBoxGetConfig.Controls.Add(this.labelMaxSampleSize);
            this.groupBoxGetConfig.Controls.Add(this.txtIQCaptureMaxSampleSize);
            this.groupBoxGetConfig.Controls.Add(this.labelSampleDataFormat);
            this.groupBoxGetConfig.Controls.Add(this.txtIQCaptureSampleDataFormat);
            this.groupBoxGetConfig.Controls.Add(this.bnGetConfig);
            this.groupBoxGetConfig.Location = new System.Drawing.Point(6, 73);
            this.groupBoxGetConfig.Name = "groupBoxGetConfig";
            this.groupBoxGetConfig.Size = new System.Drawing.Size(245, 175);
            this.groupBoxGetConfig.TabIndex = 52;
            this.groupBoxGetConfig.TabStop = false;
            this.groupBoxGetConfig.Text = "IQ Capture - Get Config";
            // 
            // labelErrorCode
            // 
            this.labelErrorCode.Location = new System.Drawing.Point(107, 120);
            this.labelErrorCode.Name = "labelErrorCode";
            this.labelErrorCode.Size = new System.Drawing.Size(105, 24);
            this.labelErrorCode.TabIndex = 45;
            this.labelErrorCode.Text = "FTM Error Code";
            this.labelErrorCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMaxDiagSampleSize
            // 
            this.labelMaxDiagSampleSize.Location = new System.Drawing.Point(107, 94);
            this.labelMaxDiagSampleSize.Name = "labelMaxDiagSampleSize";
            this.labelMaxDiagSampleSize.Size = new System.Drawing.Size(122, 24);
            this.labelMaxDiagSampleSize.TabIndex = 45;
            this.labelMaxDiagSampleSize.Text = "Max Diag Sample Size";
            this.labelMaxDiagSampleSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSamplingFreq
            // 
            this.labelSamplingFreq.Location = new System.Drawing.Point(107, 68);
            this.labelSamplingFreq.Name = "labelSamplingFreq";
            this.labelSamplingFreq.Size = new System.Drawing.Size(105, 24);
            this.labelSamplingFreq.TabIndex = 45;
            this.labelSamplingFreq.Text = "Sampling Frequency";
            this.labelSamplingFreq.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textIQCaptureErrorCodeGetConfig
            // 
            this.textIQCaptureErrorCodeGetConfig.Location = new System.Drawing.Point(24, 120);
            this.textIQCaptureErrorCodeGetConfig.Name = "textIQCaptureErrorCodeGetConfig";
            this.textIQCaptureErrorCodeGetConfig.ReadOnly = true;
            this.textIQCaptureErrorCodeGetConfig.Size = new System.Drawing.Size(77, 20);
            this.textIQCaptureErrorCodeGetConfig.TabIndex = 46;
            // 
            // txtIQCaptureMaxDiagSampleSize
            // 
            this.txtIQCaptureMaxDiagSampleSize.Location = new System.Drawing.Point(24, 94);
            this.txtIQCaptureMaxDiagSampleSize.Name = "txtIQCaptureMaxDiagSampleSize";
            this.txtIQCaptureMaxDiagSampleSize.ReadOnly = true;
            this.txtIQCaptureMaxDiagSampleSize.Size = new System.Drawing.Size(77, 20);
            this.txtIQCaptureMaxDiagSampleSize.TabIndex = 46;
            // 
            // txtIQCaptureSamplingFreq
            // 
            this.txtIQCaptureSamplingFreq.Location = new System.Drawing.Point(24, 68);
            this.txtIQCaptureSamplingFreq.Name = "txtIQCaptureSamplingFreq";
            this.txtIQCaptureSamplingFreq.ReadOnly = true;
            this.txtIQCaptureSamplingFreq.Size = new System.Drawing.Size(77, 20);
            this.txtIQCaptureSamplingFreq.TabIndex = 46;
            // 
            // labelMaxSampleSize
            // 
            this.labelMaxSampleSize.Location = new System.Drawing.Point(107, 16);
            this.labelMaxSampleSize.Name = "labelMaxSampleSize";
            this.labelMaxSampleSize.Size = new System.Drawing.Size(105, 24);
            this.labelMaxSampleSize.TabIndex = 43;
            this.labelMaxSampleSize.Text = "Max Sample Size";
            this.labelMaxSampleSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtIQCaptureMaxSampleSize
            // 
            this.txtIQCaptureMaxSampleSize.Location = new System.Drawing.Point(24, 16);
            this.txtIQCaptureMaxSampleSize.Name = "txtIQCaptureMaxSampleSize";
            this.txtIQCaptureMaxSampleSize.ReadOnly = true;
            this.txtIQCaptureMaxSampleSize.Size = new System.Drawing.Size(77, 20);
            this.txtIQCaptureMaxSampleSize.TabIndex = 44;
            // 
            // labelSampleDataFormat
            // 
            this.labelSampleDataFormat.Location = new System.Drawing.Point(107, 42);
            this.labelSampleDataFormat.Name = "labelSampleDataFormat";
            this.labelSampleDataFormat.Size = new System.Drawing.Size(105, 24);
            this.labelSampleDataFormat.TabIndex = 40;
            this.labelSampleDataFormat.Text = "Sample Data Format";
            this.labelSampleDataFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtIQCaptureSampleDataFormat
            // 
            this.txtIQCaptureSampleDataFormat.Location = new System.Drawing.Point(24, 42);
            this.txtIQCaptureSampleDataFormat.Name = "txtIQCaptureSampleDataFormat";
            this.txtIQCaptureSampleDataFormat.ReadOnly = true;
            this.txtIQCaptureSampleDataFormat.Size = new System.Drawing.Size(77, 20);
            this.txtIQCaptureSampleDataFormat.TabIndex = 41;
            // 
            // bnGetConfig
            // 
            this.bnGetConfig.Location = new System.Drawing.Point(75, 146);
            this.bnGetConfig.Name = "bnGetConfig";
            this.bnGetConfig.Size = new System.Drawing.Size(78, 25);
            this.bnGetConfig.TabIndex = 42;
            this.bnGetConfig.Text = "Get Config";
            this.bnGetConfig.Click += new System.EventHandler(this.bnGetConfig_Click);
            // 
            // cboBoxSelectCarrier
            // 
            this.cboBoxSelectCarrier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBoxSelectCarrier.Location = new System.Drawing.Point(6, 46);
            this.cboBoxSelectCarrier.Name = "cboBoxSelectCarrier";
            this.cboBoxSelectCarrier.Size = new System.Drawing.Size(100, 21);
            this.cboBoxSelectCarrier.TabIndex = 51;
            // 
            // labelSelectCarrier
            // 
            this.labelSelectCarrier.Location = new System.Drawing.Point(112, 43);
            this.labelSelectCarrier.Name = "labelSelectCarrier";
            this.labelSelectCarrier.Size = new System.Drawing.Size(132, 24);
            this.labelSelectCarrier.TabIndex = 50;
            this.labelSelectCarrier.Text = "Select Carrier";
            this.labelSelectCarrier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboBoxPathSelection
            // 
            this.cboBoxPathSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBoxPathSelection.Location = new System.Drawing.Point(6, 19);
            this.cboBoxPathSelection.Name = "cboBoxPathSelection";
            this.cboBoxPathSelection.Size = new System.Drawing.Size(100, 21);
            this.cboBoxPathSelection.TabIndex = 49;
            // 
            // labelSelectPath
            // 
            this.labelSelectPath.Location = new System.Drawing.Point(112, 16);
            this.labelSelectPath.Name = "labelSelectPath";
            this.labelSelectPath.Size = new System.Drawing.Size(132, 24);
            this.labelSelectPath.TabIndex = 48;
            this.labelSelectPath.Text = "Select Path";
            this.labelSelectPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBoxTDSCDMAIQConfig
            // 
            this.groupBoxTDSCDMAIQConfig.Controls.Add(this.bnTDSSingleShotIQCapture);
            this.groupBoxTDSCDMAIQConfig.Location = new System.Drawing.Point(257, 16);
            this.groupBoxTDSCDMAIQConfig.Name = "groupBoxTDSCDMAIQConfig";
            this.groupBoxTDSCDMAIQConfig.Size = new System.Drawing.Size(248, 51);
            this.groupBoxTDSCDMAIQConfig.TabIndex = 56;
            this.groupBoxTDSCDMAIQConfig.TabStop = false;
            this.groupBoxTDSCDMAIQConfig.Text = "TD-SCDMA - Enable IQ Capture";
            // 
            // bnTDSSingleShotIQCapture
            // 
            this.bnTDSSingleShotIQCapture.Location = new System.Drawing.Point(11, 19);
            this.bnTDSSingleShotIQCapture.Name = "bnTDSSingleShotIQCapture";
            this.bnTDSSingleShotIQCapture.Size = new System.Drawing.Size(137, 25);
            this.bnTDSSingleShotIQCapture.TabIndex = 2;
            this.bnTDSSingleShotIQCapture.Text = "Single shot IQ capture";
            this.bnTDSSingleShotIQCapture.Click += new System.EventHandler(this.bnTDSSingleShotIQCapture_Click);
            // 
            // basicViewFTMRF_IQCapture
            // 
            this.Controls.Add(this.groupBoxFTMRFIQCapture);
            this.Name = "basicViewFTMRF_IQCapture";
            this.Size = new System.Drawing.Size(920, 976);
            this.groupBoxFTMRFIQCapture.ResumeLayout(false);
            this.groupBoxGSMIQConfig.ResumeLayout(false);
            this.groupBoxGraph.ResumeLayout(false);
            this.groupBoxSaveFFT.ResumeLayout(false);
            this.groupBoxSaveFFT.PerformLayout();
            this.groupBoxSave.ResumeLayout(false);
            this.groupBoxSave.PerformLayout();
            this.groupBoxGetSamples.ResumeLayout(false);
            this.groupBoxGetSamples.PerformLayout();
            this.groupBoxAcquireSamples.ResumeLayout(false);
            this.groupBoxAcquireSamples.PerformLayout();
            this.groupBoxGetConfig.ResumeLayout(false);
            this.groupBoxGetConfig.PerformLayout();
            this.groupBoxTDSCDMAIQConfig.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Designer generated code

        #region Event Handlers

        /// <summary>
        /// Runs GetIqConfig and, on success, warns when the reported maximum sample size is not a
        /// power of two. Any exception is written to the debug log instead of reaching the form.
        /// </summary>
        private void bnGetConfig_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                //Execute get config
                bool GetConfigResult = GetIqConfig();

                // Sanity check data
                if (GetConfigResult)
                {
                    double tmp = 0;

                    // This is the base-2 logarithm by change of base. For 4096 it gives 12;
                    // truncation keeps 12, the ratio is 1 and nothing is logged. For 3000 it gives
                    // about 11.55; truncation gives 11, the ratio is about 1.05, and the warning
                    // is logged.
                    tmp = Math.Log10(maxSampleSize) / Math.Log10(2);
                    int tmpint = 0;

                    tmpint = (int)tmp;

                    if (tmp / tmpint != 1)
                    {
                        frameMain.ftmDebugMsg.GUIError("Warning: Max Record Size (" + maxSampleSize + ") is not a power of 2. Will Automatically round to nearest power of 2. \n");
                    }
                }
            }
            catch (Exception exc)
            {
                frameMain.ftmDebugMsg.GUIError(exc.Message + "\n");
            }
        }

        /// <summary>
        /// Sets acquireSamplesDoneFlag only when AcquireIqSamples reports success, and
        /// bnFetchIQSamples_Click checks that flag. Exceptions, such as one raised when no acquire
        /// size is selected, end up in the debug log.
        /// </summary>
        private void bnAcquireSamples_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                //Execute acquire samples
                bool AcquireSamplesResult = AcquireIqSamples();

                // Sanity check data
                if (AcquireSamplesResult)
                {
                    //Inform completion of Acquire IQ sample operation
                    acquireSamplesDoneFlag = 1;
                }
            }
            catch (Exception exc)
            {
                frameMain.ftmDebugMsg.GUIError(exc.Message + "\n");
            }
        }

        /// <summary>
        /// Requires an earlier successful acquire and sizes IQSamples from the acquired count and
        /// data format. It then fetches everything or one window and, on success, unlocks the save,
        /// FFT and graph groups.
        /// </summary>
        private void bnFetchIQSamples_Click(System.Object sender, System.EventArgs e)
        {
            if (acquireSamplesDoneFlag == 0)
            {
                frameMain.ftmDebugMsg.GUIError("Error: IQ samples must be collected before fetching IQ-data data from the phone.");
                return;
            }

            try
            {
                bool FetchIQSamplesResult = false;

                if (sampleDataFormat == 0)
                {
                    // Two bytes per sample in format 0 and four otherwise, so acquiring 1024
                    // samples gives a 2048- or 4096-byte buffer. A new zero-filled buffer is made
                    // on each click, so data from an earlier fetch is dropped.
                    IQSamples = new Byte[noOfSamplesToAcquire * 2];
                }
                else
                {
                    IQSamples = new Byte[noOfSamplesToAcquire * 2 * 2];
                }

                // Unchecked uses the offset and size typed by the user; checked pulls the full
                // capture chunk by chunk.
                if (ckBoxFetchAllSamples.Checked == false)
                {
                    FetchIQSamplesResult = FetchIQSamples(IQSamples);
                }
                else if (ckBoxFetchAllSamples.Checked == true)
                {
                    FetchIQSamplesResult = FetchAllIQSamples(IQSamples);
                }
                else
                {
                    frameMain.ftmDebugMsg.GUIError("Error: Not a valid option for Check-box. Please try again.");
                }
                // The three result groups start disabled in the designer and are enabled only
                // here. Nothing disables them again, so they stay enabled even if a later fetch
                // fails.
                if (FetchIQSamplesResult)
                {
                    groupBoxSave.Enabled = true;
                    groupBoxSaveFFT.Enabled = true;
                    groupBoxGraph.Enabled = true;
                }

            }
            catch (Exception exc)
            {
                frameMain.ftmDebugMsg.GUIError(exc.Message + "\n");
            }
        }
        #endregion Event Handlers

        /// <summary>
        /// execute function to get FTMRF-IQ-Capture-Config
        /// </summary>
        /// <returns>returns fail or success</returns>
        private bool GetIqConfig()
        {
            // rc stays 0 unless the config command itself runs, so any early rejection makes the
            // method return false. Early rejections are a failed mode query, an unknown mode, or
            // LTE without the feature key or internal install.
            Byte rc = 0; // return status of the QMSL API call
            // A fresh command-center object is created per call, and Reset runs before each
            // command so no parameters from an earlier command are carried into it.
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter QCCFTM = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();
            QCCFTM.Reset();

            // call ftm get mode id
            Byte status = QCCFTM.APICall("QLIB_FTM_GET_MODE_ID");

            // did we get the ftm mode id correctly
            if (status == 1)
            {
                // check if FTM set properly
                QMSL_FTM_MODE_ID FTMSTATUS = (QMSL_FTM_MODE_ID)QCCFTM.GetParamShort();
                // Enum.IsDefined rejects mode values the QMSL_FTM_MODE_ID enum does not name, and
                // these are reported as FTM mode not set. An LTE mode then proceeds only with a
                // registered special feature key or an internal-release install; any other defined
                // mode proceeds.
                if (Enum.IsDefined(typeof(QMSL_FTM_MODE_ID), FTMSTATUS))
                {
                    // check if LTE, if so check if the special feature key is registered
                    if (FTMSTATUS != QMSL_FTM_MODE_ID.LTE || frameMain.SpecialFeatureKeyRegistered == true || frameMain.InstallLevel == QRCT_INSTALL_LEVEL.INTERNAL_RELEASE)
                    {
                        // Set the cmd name
                        string strCmdName = "QLIB_FTM_IQ_CAPTURE_GET_CONFIG"; // define api call
                        string strDebugMsg = strCmdName + "()";
                        try
                        {
                            // Reset again so the mode query's response does not mix with this
                            // command; the only input is the path index.
                            QCCFTM.Reset();
                            // set the parameters to pass to api call
                            QCCFTM.AddParamUnsignedShort((ushort)this.cboBoxPathSelection.SelectedIndex);
                            // API call
                            rc = QCCFTM.APICall(strCmdName);
                            // Log GUI
                            frameMain.ftmDebugMsg.GUILogWithTime(strDebugMsg);
                            // check return value
                            if (rc == (byte)1)
                            {
                                // The response is read in a fixed sequence: max sample size, data
                                // format, sampling frequency, max diag sample size, then the
                                // status word. Reordering these reads would put values into the
                                // wrong fields.
                                maxSampleSize = QCCFTM.GetParamUnsignedShort();
                                sampleDataFormat = QCCFTM.GetParamUnsignedShort();
                                samplingFrequency = QCCFTM.GetParamUnsignedLong();
                                maxDiagSampleSize = QCCFTM.GetParamUnsignedLong();
                                ushort status1 = QCCFTM.GetParamUnsignedShort();

                                txtIQCaptureMaxSampleSize.Text = maxSampleSize.ToString();
                                txtIQCaptureSampleDataFormat.Text = sampleDataFormat.ToString();
                                txtIQCaptureMaxDiagSampleSize.Text = maxDiagSampleSize.ToString();
                                txtIQCaptureSamplingFreq.Text = samplingFrequency.ToString();
                                // The trailing status word is shown as the FTM error code,
                                // separately from rc, which only reports whether the call ran.
                                textIQCaptureErrorCodeGetConfig.Text = status1.ToString();
                                cboAcquireSampleSize.Enabled = true;
                                cboAcquireSampleSize.Items.Clear();
                                // Seven choices, each half of the previous one: a maximum of 4096
                                // yields 4096, 2048, 1024, 512, 256, 128 and 64. Integer division
                                // means a maximum of 32 makes the last entry 0.
                                cboAcquireSampleSize.Items.Add(maxSampleSize);
                                cboAcquireSampleSize.Items.Add(maxSampleSize / 2);
                                cboAcquireSampleSize.Items.Add(maxSampleSize / 4);
                                cboAcquireSampleSize.Items.Add(maxSampleSize / 8);
                                cboAcquireSampleSize.Items.Add(maxSampleSize / 16);
                                cboAcquireSampleSize.Items.Add(maxSampleSize / 32);
                                cboAcquireSampleSize.Items.Add(maxSampleSize / 64);
                                // Pre-selecting the first entry makes the full maximum the default
                                // acquire size.
                                cboAcquireSampleSize.SelectedIndex = 0;
                                strDebugMsg = "";
                                strDebugMsg = "MaxSampleSize = " + maxSampleSize + ", SampleDataFormat = " + sampleDataFormat + ", " + "MaxDiagSampleSize = " + maxDiagSampleSize + ", " +
                                  "SamplingFrequency = " + samplingFrequency;
                                frameMain.ftmDebugMsg.GUILog(strDebugMsg);
                            }
                            else
                            {
                                frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed.\n");
                            }
                        }
                        catch (Exception ex)
                        {
                            // rc is forced to 0 so that an exception thrown after a successful
                            // call still makes the method report failure.
                            frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed :" + ex.Message + "\n");
                            rc = 0;
                        }
                    }
                    else
                    {
                        frameMain.ftmDebugMsg.GUIError(" LTE IQ Capture not supported! \n");
                    }
                }
                else
                {
                    frameMain.ftmDebugMsg.GUIError(" FTM Mode not set \n");
                }
            }


            // A failed mode query logs nothing here; it simply leaves rc at 0 and returns false.
            if (rc == 0)
            { return false; }
            else
            { return true; }



        }

        /// <summary>
        /// execute function to acquire FTMRF-IQ-Capture samples
        /// </summary>
        /// <returns>returns fail or success</returns>
        private bool AcquireIqSamples()
        {
            // Applies the same mode and LTE gating as GetIqConfig, then sends the path, the sample
            // count and the carrier to the acquire command.
            Byte rc = 0; // return status of the QMSL API call
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter QCCFTM = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();
            QCCFTM.Reset();

            // call ftm get mode id
            Byte status = QCCFTM.APICall("QLIB_FTM_GET_MODE_ID");

            // did we get the ftm mode id correctly
            if (status == 1)
            {
                // check if FTM set properly
                QMSL_FTM_MODE_ID FTMSTATUS = (QMSL_FTM_MODE_ID)QCCFTM.GetParamShort();
                if (Enum.IsDefined(typeof(QMSL_FTM_MODE_ID), FTMSTATUS))
                {
                    // check if LTE, if so check if the special feature key is registered
                    if (FTMSTATUS != QMSL_FTM_MODE_ID.LTE || frameMain.SpecialFeatureKeyRegistered == true || frameMain.InstallLevel == QRCT_INSTALL_LEVEL.INTERNAL_RELEASE)
                    {
                        // Set the cmd name
                        string strCmdName = "QLIB_FTM_IQ_CAPTURE_ACQUIRE_SAMPLES"; // define api call
                        string strDebugMsg = strCmdName + "()";
                        // The selected item is turned into text and parsed. With no selection,
                        // SelectedItem is null and ToString throws; that exception is outside the
                        // try below and is logged by bnAcquireSamples_Click. The count is stored
                        // before any check, so it changes even when the acquire is refused.
                        noOfSamplesToAcquire = Convert.ToUInt32(cboAcquireSampleSize.SelectedItem.ToString());

                        // Rejects a count above the last reported maximum; returning here skips
                        // the command entirely.
                        if (noOfSamplesToAcquire > maxSampleSize)
                        {
                            frameMain.ftmDebugMsg.GUIError("Warning: Samples to acquire (" + noOfSamplesToAcquire + " ) exceeds MaxSampleSize (" + maxSampleSize + " ). Please correct and reissue  acquire IQ samples command. \n");
                            return false;  // exit if error
                        }

                        try
                        {
                            QCCFTM.Reset();
                            // set the parameters to pass to api call
                            QCCFTM.AddParamUnsignedShort((ushort)this.cboBoxPathSelection.SelectedIndex);
                            // Parameter order is path (unsigned short), sample count (unsigned
                            // long), then carrier (unsigned char).
                            QCCFTM.AddParamUnsignedLong(noOfSamplesToAcquire);
                            QCCFTM.AddParamUnsignedChar((byte)this.cboBoxSelectCarrier.SelectedIndex);


                            // API call
                            rc = QCCFTM.APICall(strCmdName);
                            // Log GUI
                            frameMain.ftmDebugMsg.GUILogWithTime(strDebugMsg);
                            // check return value
                            if (rc == (byte)1)
                            {
                                // Only the status word comes back from acquire; it is shown as the
                                // acquire error code.
                                ushort status1 = QCCFTM.GetParamUnsignedShort();

                                textIQCaptureErrorCodeAcquireSamples.Text = status1.ToString();

                                strDebugMsg = "";
                                strDebugMsg = "No.of Samples to Acquire = " + (noOfSamplesToAcquire);

                                frameMain.ftmDebugMsg.GUILog(strDebugMsg);
                            }
                            else
                            {
                                frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed.\n");
                            }
                        }
                        catch (Exception ex)
                        {
                            frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed :" + ex.Message + "\n");
                            rc = 0;
                        }
                    }
                    else
                    {
                        frameMain.ftmDebugMsg.GUIError(" LTE IQ Capture not supported! \n");
                    }
                }
                else
                {
                    frameMain.ftmDebugMsg.GUIError(" FTM Mode not set \n");
                }
            }


            // Returns true only when the acquire command returned non-zero and did not throw.
            if (rc == 0)
            { return false; }
            else
            { return true; }



        }
        /// <summary>
        /// Fetch All IQ Samples of the Data acquired during Acquire Samples API call
        /// </summary>
        /// <param name="IQSamples">buffer that receives the samples</param>
        /// <returns>true or false</returns>
        private bool FetchAllIQSamples(byte[] IQSamples)
        {
            Byte rc = 0; // return status of the QMSL API call
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter QCCFTM = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();
            QCCFTM.Reset();

            // call ftm get mode id
            Byte status = QCCFTM.APICall("QLIB_FTM_GET_MODE_ID");

            // did we get the ftm mode id correctly
            if (status == 1)
            {
                // check if FTM set properly
                QMSL_FTM_MODE_ID FTMSTATUS = (QMSL_FTM_MODE_ID)QCCFTM.GetParamShort();
                if (Enum.IsDefined(typeof(QMSL_FTM_MODE_ID), FTMSTATUS))
                {
                    // check if LTE, if so check if the special feature key is registered
                    if (FTMSTATUS != QMSL_FTM_MODE_ID.LTE || frameMain.SpecialFeatureKeyRegistered == true || frameMain.InstallLevel == QRCT_INSTALL_LEVEL.INTERNAL_RELEASE)
                    {
                        // Set the cmd name
                        string strCmdName = ""; // define api call
                        string strDebugMsg = "";

                        if (acquireSamplesDoneFlag == 1)
                        {

                            // With 1000 samples and a chunk size of 256, there are 3 full
                            // transactions and 232 samples left over. The loop therefore runs for
                            // i from 0 to 3 at offsets 0, 256, 512 and 768, and the last pass
                            // fetches 232 samples.
                            uint NumOfTransactions = (noOfSamplesToAcquire / maxDiagSampleSize);
                            uint NumOfSamplesLeft = (noOfSamplesToAcquire % maxDiagSampleSize);

                            uint sampleOffset = 0;
                            uint sampleSize = maxDiagSampleSize;
                            uint size = 0;

                            uint IQSampleIndex = 0;

                            // The loop makes one pass beyond the full chunks to cover the
                            // remainder. When the count divides exactly, for example 1024 by 256,
                            // the remainder is 0; that last pass sets sampleSize to 0 and the
                            // request is skipped.
                            for (ushort i = 0; i <= NumOfTransactions; i++)
                            {
                                if (sampleDataFormat == 0)
                                {
                                    if (i == NumOfTransactions)
                                    {
                                        sampleSize = NumOfSamplesLeft;
                                        // Byte count of the last chunk: 232 samples in format 0 is
                                        // 464 bytes.
                                        size = NumOfSamplesLeft * 2;
                                    }
                                    else
                                    {
                                        size = maxDiagSampleSize * 2;
                                    }

                                    // Destination byte index in IQSamples. In format 0 the chunk
                                    // at offset 768 starts at byte 1536, and 1536 plus 464 equals
                                    // 2000, which exactly fills a 1000-sample buffer.
                                    IQSampleIndex = sampleOffset * 2;
                                }
                                else
                                {
                                    if (i == NumOfTransactions)
                                    {
                                        sampleSize = NumOfSamplesLeft;
                                        size = NumOfSamplesLeft * 2 * 2;
                                    }
                                    else
                                    {
                                        size = maxDiagSampleSize * 2 * 2;
                                    }

                                    // Four bytes per sample here, so offset 768 starts at byte
                                    // 3072 and full chunks of 256 samples carry 1024 bytes.
                                    IQSampleIndex = sampleOffset * 2 * 2;
                                }


                                if (sampleSize != 0)
                                {
                                    QCCFTM.Reset();

                                    // Set the cmd name
                                    strCmdName = "QLIB_FTM_IQ_CAPTURE_GET_SAMPLES"; // define api call
                                    strDebugMsg = strCmdName + "()";


                                    // set the parameters to pass to api call
                                    QCCFTM.AddParamUnsignedShort((ushort)this.cboBoxPathSelection.SelectedIndex);
                                    // Each request carries the path, the sample offset, the sample
                                    // count and the expected byte count, in that order.
                                    QCCFTM.AddParamUnsignedLong(sampleOffset);
                                    QCCFTM.AddParamUnsignedLong(sampleSize);
                                    QCCFTM.AddParamUnsignedLong(size);

                                    // API call
                                    rc = QCCFTM.APICall(strCmdName);
                                    // Log GUI
                                    frameMain.ftmDebugMsg.GUILogWithTime(strDebugMsg);
                                    // check return value
                                    if (rc == (byte)1)
                                    {
                                        ushort status1 = QCCFTM.GetParamUnsignedShort();

                                        ushort sampleOffsetParam = 0;

                                        // The text boxes are set to offset 0 and the full acquired
                                        // count, showing the whole range this mode covers rather
                                        // than the current chunk.
                                        txtSampleOffset.Text = sampleOffsetParam.ToString();
                                        txtSampleSizeGetSamples.Text = noOfSamplesToAcquire.ToString();
                                        textIQCaptureErrorCodeGetSamples.Text = status1.ToString();

                                        // Each chunk is read into a temporary array of exactly
                                        // size bytes and then copied into place, so the chunks
                                        // fill IQSamples in order.
                                        byte[] myArray = new Byte[size];

                                        QCCFTM.GetParamByteArray(myArray, (int)(size));

                                        for (uint j = 0; j < (size); j++)
                                        {
                                            IQSamples[IQSampleIndex + j] = myArray[j];
                                        }

                                        if (i == 0)
                                        {
                                            if (sampleDataFormat == 0)
                                            {
                                                byte firstI = myArray[0];
                                                byte firstQ = myArray[1];

                                                txtFirstISample.Text = firstI.ToString();
                                                txtFirstQSample.Text = firstQ.ToString();
                                            }
                                            else
                                            {
                                                ushort firstI = myArray[0];
                                                ushort firstQ = myArray[1];

                                                txtFirstISample.Text = firstI.ToString();
                                                txtFirstQSample.Text = firstQ.ToString();
                                            }
                                        }

                                    }
                                    else
                                    {
                                        frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed.\n");
                                    }

                                    // The offset advances by a full chunk after every chunk that
                                    // is sent, whether or not it succeeded. A chunk that failed
                                    // leaves its part of the zero-filled buffer untouched, and
                                    // later chunks still land at their own positions.
                                    sampleOffset = sampleOffset + maxDiagSampleSize;

                                }
                            }
                            // Configure the FFT
                            ConfigFFT(maxSampleSize, (Int32)noOfSamplesToAcquire, sampleDataFormat, samplingFrequency, IQSamples);
                        }
                        else
                        {
                            frameMain.ftmDebugMsg.GUIError("Error: IQ samples must be collected before the IQ-data can be fetched from phone.");
                        }

                    }
                    else
                    {
                        frameMain.ftmDebugMsg.GUIError(" LTE IQ Capture not supported! \n");
                    }
                }
                else
                {
                    frameMain.ftmDebugMsg.GUIError(" FTM Mode not set \n");
                }
            }

            // The result follows rc of the last chunk request that was sent; ConfigFFT's return
            // value does not affect it.
            if (rc == 0)
            { return false; }
            else
            { return true; }
        }

        /// <summary>
        /// Fetch IQ Samples Based on Sample Offset and Sample Size input
        /// </summary>
        /// <param name="IQSamples">buffer that receives the samples</param>
        /// <returns>true or false</returns>
        private bool FetchIQSamples(byte[] IQSamples)
        {

            // Fetches one window, chosen by the Sample Offset and Sample Size text boxes, in a
            // single command, and writes the bytes to the start of IQSamples.
            Byte rc = 0; // return status of the QMSL API call
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter QCCFTM = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();
            QCCFTM.Reset();

            // call ftm get mode id
            Byte status = QCCFTM.APICall("QLIB_FTM_GET_MODE_ID");

            // did we get the ftm mode id correctly
            if (status == 1)
            {
                // check if FTM set properly
                QMSL_FTM_MODE_ID FTMSTATUS = (QMSL_FTM_MODE_ID)QCCFTM.GetParamShort();
                if (Enum.IsDefined(typeof(QMSL_FTM_MODE_ID), FTMSTATUS))
                {
                    // check if LTE, if so check if the special feature key is registered
                    if (FTMSTATUS != QMSL_FTM_MODE_ID.LTE || frameMain.SpecialFeatureKeyRegistered == true || frameMain.InstallLevel == QRCT_INSTALL_LEVEL.INTERNAL_RELEASE)
                    {
                        // Set the cmd name
                        string strCmdName = ""; // define api call
                        string strDebugMsg = "";

                        if (acquireSamplesDoneFlag == 1)
                        {

                            uint NumOfTransactions = (noOfSamplesToAcquire / maxDiagSampleSize);
                            uint NumOfSamplesLeft = (noOfSamplesToAcquire % maxDiagSampleSize);

                            uint sampleOffset = 0;
                            uint sampleSize = maxDiagSampleSize;
                            uint size = 0;

                            // Convert.ToUInt32 throws on empty or non-numeric text; the exception
                            // leaves this method and is logged by bnFetchIQSamples_Click.
                            sampleOffset = System.Convert.ToUInt32(txtSampleOffset.Text.ToString());
                            sampleSize = System.Convert.ToUInt32(txtSampleSizeGetSamples.Text.ToString());

                            if (sampleDataFormat == 0)
                            {
                                // Byte count of the window: 100 samples is 200 bytes in format 0
                                // and 400 bytes otherwise.
                                size = sampleSize * 2;
                            }
                            else
                            {
                                size = sampleSize * 2 * 2;
                            }

                            QCCFTM.Reset();

                            // Set the cmd name
                            strCmdName = "QLIB_FTM_IQ_CAPTURE_GET_SAMPLES"; // define api call
                            strDebugMsg = strCmdName + "()";


                            // set the parameters to pass to api call
                            QCCFTM.AddParamUnsignedShort((ushort)this.cboBoxPathSelection.SelectedIndex);
                            QCCFTM.AddParamUnsignedLong(sampleOffset);
                            QCCFTM.AddParamUnsignedLong(sampleSize);
                            QCCFTM.AddParamUnsignedLong(size);

                            // API call
                            rc = QCCFTM.APICall(strCmdName);
                            // Log GUI
                            frameMain.ftmDebugMsg.GUILogWithTime(strDebugMsg);
                            // check return value
                            if (rc == (byte)1)
                            {
                                ushort status1 = QCCFTM.GetParamUnsignedShort();

                                textIQCaptureErrorCodeGetSamples.Text = status1.ToString();

                                // The window is written from index 0 of IQSamples whatever its
                                // sample offset, so a window fetched at offset 500 appears at the
                                // start of the buffer.
                                QCCFTM.GetParamByteArray(IQSamples, (int)(size));

                                if (sampleDataFormat == 0)
                                {
                                    byte firstI = IQSamples[0];
                                    byte firstQ = IQSamples[1];

                                    txtFirstISample.Text = firstI.ToString();
                                    txtFirstQSample.Text = firstQ.ToString();
                                }
                                else
                                {
                                    ushort firstI = IQSamples[0];
                                    ushort firstQ = IQSamples[1];

                                    txtFirstISample.Text = firstI.ToString();
                                    txtFirstQSample.Text = firstQ.ToString();
                                }

                            }

                        }
                        else
                        {
                            frameMain.ftmDebugMsg.GUIError("Error: IQ samples must be collected before the IQ-data can be fetched from phone.");
                        }

                        // Configure the FFT
                        ConfigFFT(maxSampleSize, (Int32)noOfSamplesToAcquire, sampleDataFormat, samplingFrequency, IQSamples);
                    }
                    else
                    {
                        frameMain.ftmDebugMsg.GUIError(" LTE IQ Capture not supported! \n");
                    }
                }
                else
                {
                    frameMain.ftmDebugMsg.GUIError(" FTM Mode not set \n");
                }
            }

            // True only when the get-samples command returned non-zero. ConfigFFT is given the
            // acquired count, and so the whole IQSamples buffer, not only the fetched window.
            if (rc == 0)
            { return false; }
            else
            { return true; }

        }

        /// <summary>
        /// To Enable and Disable the fetchAllSamples and SampleOffet, SampleSize as per the CheckBox state change
        /// </summary>
        private void ckBoxFetchAllSamples_StateChange(object sender, EventArgs e)
        {
            // Checked disables the offset and size boxes, because fetch-all fills them itself;
            // unchecked enables them for a manual window.
            if (ckBoxFetchAllSamples.Checked == false)
            {
                txtSampleOffset.Enabled = true;
                txtSampleSizeGetSamples.Enabled = true;

            }
            else if (ckBoxFetchAllSamples.Checked == true)
            {
                txtSampleOffset.Enabled = false;
                txtSampleSizeGetSamples.Enabled = false;

            }
            else
            {
                frameMain.ftmDebugMsg.GUIError("Error: Not a valid option for Check-box. Please try again.");
            }
        }
        protected void bnGraphIq_Click(System.Object sender, System.EventArgs e)
        {
            // The combo position is cast directly, so it must line up with the enum's numbering
            // set up in the constructor.
            IQ_CAPTURE_GRAPH_TYPE graphType = (IQ_CAPTURE_GRAPH_TYPE)(this.cboIQCaptureGraphType.SelectedIndex);

            if (graphType == IQ_CAPTURE_GRAPH_TYPE.F_DOMAIN)
            {
                // The window setting is sent first, so the frequency-domain query that follows
                // uses the current window selection.
                DoWindowing();

                // GetFFTSize returns 0 on failure, which gives zero-length arrays here.
                int size = GetFFTSize();

                double[] data = new Double[size];
                double[] freqs = new Double[size];
                double CtoN = 0;

                GetFreqDomain(ref data, ref freqs, size, out CtoN);

            }
            else if (graphType == IQ_CAPTURE_GRAPH_TYPE.T_DOMAIN)
            {
                int size = GetFFTSize();

                double[] IData = new Double[size];
                double[] QData = new Double[size];
                double[] time = new Double[size];

                double IMean = 0;
                double IStdDev = 0;
                double QMean = 0;
                double QStdDev = 0;

                GetTimeDomain(ref IData, ref QData, ref time, size, out IMean,
                                                                     out IStdDev,
                                                                     out QMean,
                                                                     out QStdDev);


                frameMain.ftmDebugMsg.GUILog("T-Domain Stats:");
                // Means are rounded to 4 decimals and standard deviations to 2 for display only.
                frameMain.ftmDebugMsg.GUILog("   I mean: " + Math.Round(IMean, 4) + " I sdev: " + Math.Round(IStdDev, 2));
                frameMain.ftmDebugMsg.GUILog("   Q mean: " + Math.Round(QMean, 4) + " Q sdev: " + Math.Round(QStdDev, 2));
            }
            else if (graphType == IQ_CAPTURE_GRAPH_TYPE.POLAR)
            {
                // The polar view uses the same time-domain query as the T-domain branch, without
                // logging its statistics.
                int size = GetFFTSize();

                double[] IData = new Double[size];
                double[] QData = new Double[size];
                double[] time = new Double[size];

                double IMean = 0;
                double IStdDev = 0;
                double QMean = 0;
                double QStdDev = 0;

                GetTimeDomain(ref IData,
                                ref QData,
                                ref time,
                                size,
                                out IMean,
                                out IStdDev,
                                out QMean,
                                out QStdDev);

            }
            else
            {
                // An index that matches none of the three values throws; this handler has no catch
                // of its own.
                throw new Exception("Invalid Graph Type");
            }
        }

        private void DoWindowing()
        {
            // Sends the window choice to the command center as an enable byte, 0 for Disable and 1
            // otherwise, followed by the window type as an int. Failures are only logged, and the
            // caller carries on.
            Byte rc = 0; // return status of the QMSL API call
            string strCmdName = "";
            string strDebugMsg = "";
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter QCCFTM = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();

            try
            {
                IQ_CAPTURE_WINDOWING_TYPE windowType = (IQ_CAPTURE_WINDOWING_TYPE)(this.cboIQCaptureWindowing.SelectedIndex);


                Byte enable;

                if (windowType == IQ_CAPTURE_WINDOWING_TYPE.DISABLE)
                {
                    // Windows disable.
                    enable = 0;
                }
                else
                {
                    // Windows enable.
                    enable = 1;
                }

                // Set the cmd name.
                strCmdName = "QMCC_FTM_IQ_Capture_DoWindowing";
                strDebugMsg = strCmdName + "()";

                QCCFTM.Reset();

                // Set the API call parameters.
                QCCFTM.AddParamUnsignedChar(enable);
                // The window type is sent even when windowing is disabled, always as the second
                // parameter.
                QCCFTM.AddParamInt((int)windowType);

                // API call.
                rc = QCCFTM.APICall(strCmdName);

                // Log GUI.
                frameMain.ftmDebugMsg.GUILogWithTime(strDebugMsg);

                // Check return value.
                if (rc == (Byte)1)
                {
                    // Do nothing.
                }
                else
                {
                    frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed.\n");
                }
            }
            catch (Exception ex)
            {
                frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed :" + ex.Message + "\n");
            }
        }

        /// <summary>
        /// Returns the FFT record size reported by the command center, or 0 when the call fails or
        /// throws; callers then allocate zero-length arrays.
        /// </summary>
        private int GetFFTSize()
        {
            Byte rc = 0; // return status of the QMSL API call
            string strCmdName = "";
            string strDebugMsg = "";
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter QCCFTM = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();
            int size = 0;

            try
            {

                // Set the cmd name.
                strCmdName = "QMCC_FTM_IQ_Capture_GetFFTRecordSize";
                strDebugMsg = strCmdName + "()";

                QCCFTM.Reset();

                // API call.
                rc = QCCFTM.APICall(strCmdName);

                // Log GUI.
                frameMain.ftmDebugMsg.GUILogWithTime(strDebugMsg);

                // Check return value.
                if (rc == (Byte)1)
                {
                    size = QCCFTM.GetParamInt();
                }
                else
                {
                    frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed.\n");
                }
            }
            catch (Exception ex)
            {
                frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed :" + ex.Message + "\n");
            }

            return size;
        }

        /// <summary>
        /// Loads captured bytes into the command center's FFT processing. It sends max sample size,
        /// capture size, data format, sampling frequency and a fixed record count of 1, then the IQ
        /// bytes. Returns 1 on success and 0 on failure or exception.
        /// </summary>
        private int ConfigFFT(int maxSampleSize, int CaptureSize, int sampleDataFormat, double samplingFrequencey, byte[] iqBuffer)
        {
            Byte rc = 0; // return status of the QMSL API call
            string strCmdName = "";
            string strDebugMsg = "";
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter QCCFTM = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();

            try
            {
                QCCFTM.Reset();

                // Set the cmd name.
                strCmdName = "QMCC_FTM_Capture_ConfigFFT";
                strDebugMsg = strCmdName + "()";

                // Parameter order is fixed: max sample size, capture size, format, frequency,
                // record count, byte array.
                QCCFTM.AddParamInt(maxSampleSize);
                QCCFTM.AddParamInt(CaptureSize);
                QCCFTM.AddParamInt(sampleDataFormat);
                QCCFTM.AddParamDouble(samplingFrequencey);
                QCCFTM.AddParamInt(1);  // Number of records per IQ

                if (sampleDataFormat == 0)
                {
                    // The byte count mirrors the buffer sizing in bnFetchIQSamples_Click: 1024
                    // samples send 2048 bytes in format 0 and 4096 bytes otherwise.
                    QCCFTM.AddParamByteArray(iqBuffer, CaptureSize * 2);
                }
                else
                {
                    QCCFTM.AddParamByteArray(iqBuffer, CaptureSize * 2 * 2);
                }

                // API call.
                rc = QCCFTM.APICall(strCmdName);

                // Log GUI.
                frameMain.ftmDebugMsg.GUILogWithTime(strDebugMsg);

                // Check return value.
                if (rc == (Byte)1)
                {
                    return rc;
                }
                else
                {
                    frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed.\n");
                    return 0;
                }
            }

            catch (Exception ex)
            {
                frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed :" + ex.Message + "\n");
            }
            return 0;

        }

        //-------------------------------------------------------------------
        // Description:
        //   This function gets the frequency domain data of the
        //   configured IQ capture.
        //
        // Arguments:
        //   double data   - a double array to store data.
        //   double freqs  - a double array to store the frequencies.
        //   int    size   - size of data array.
        //   double CtoN   - receives the C/N value.
        //
        //-------------------------------------------------------------------
        unsafe private void GetFreqDomain(ref double[] data,
                                                            ref double[] freqs,
                                                            int size,
                                                            out double CtoN)
        {
            // Reads a count, then two blocks of that many doubles as raw bytes (values, then
            // frequencies), then the C/N figure. When the call fails, CtoN stays 0 and the arrays
            // are untouched.
            Byte rc = 0;
            string strCmdName = "";
            string strDebugMsg = "";
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter QCCFTM = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();

            // Assigned up front because an out parameter must be set on every path, including the
            // exception path.
            CtoN = 0;

            try
            {
                // Set the API name and debug message.
                strCmdName = "QMCC_FTM_IQ_Capture_GetFreqDomain";
                strDebugMsg = strCmdName + "()";

                QCCFTM.Reset();

                rc = QCCFTM.APICall(strCmdName);

                // Log GUI.
                frameMain.ftmDebugMsg.GUILogWithTime(strDebugMsg);

                if (rc == 1)
                {
                    int size1 = QCCFTM.GetParamInt();

                    // Eight bytes per double, so a count of 512 means 4096 bytes per block.
                    byte[] dataArray = new Byte[size1 * 8];
                    // fixed pins the array so its address stays valid while the pointer reads
                    // doubles out of it.
                    fixed (byte* ptr = dataArray)
                    {
                        QCCFTM.GetLargeParamByteArray(dataArray, size1 * 8);

                        byte[] freqArray = new Byte[size1 * 8];
                        fixed (byte* ptr1 = freqArray)
                        {
                            QCCFTM.GetLargeParamByteArray(freqArray, size1 * 8);

                            for (int i = 0; i < size1; i++)
                            {
                                // Element i is the eight bytes at offset 8*i, read as a double in
                                // the machine's byte order; the loop bound is the count from the
                                // response.
                                data[i] = *(double*)((long*)ptr + i);
                                freqs[i] = *(double*)((long*)ptr1 + i);
                            }
                        }
                    }

                    // C/N is read only after both blocks, matching the order of the response.
                    CtoN = QCCFTM.GetParamDouble();
                }
                else
                {
                    frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed.\n");
                }
            }
            catch (Exception ex)
            {
                frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed :" + ex.Message + "\n");
            }
        }

        //-------------------------------------------------------------------
        // Description:
        //   This function gets the time domain data of the
        //   configured IQ capture.
        //
        // Arguments:
        //   double IData   - a double array to store the I data.
        //   double QData   - a double array to store the Q data.
        //   double time    - a double array to store the time data.
        //   int    size    - size of QData, IData, and time.
        //   double Imean, IstdDev, Qmean, QstdDev - receive the statistics.
        //
        // Notes:
        //   All arrays must be preallocated.
        //-------------------------------------------------------------------
        unsafe private void GetTimeDomain(ref double[] IData,
                                                    ref double[] QData,
                                                    ref double[] time,
                                                    int size,
                                                    out double Imean,
                                                    out double IstdDev,
                                                    out double Qmean,
                                                    out double QstdDev)
        {
            Byte rc = 0;
            string strCmdName = "";
            string strDebugMsg = "";
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter QCCFTM = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();

            // All four out values are set first so they are defined even if the call fails or
            // throws.
            Imean = 0;
            IstdDev = 0;
            Qmean = 0;
            QstdDev = 0;

            try
            {
                // Set the API name and debug message.
                strCmdName = "QMCC_FTM_IQ_Capture_GetTimeDomain";
                strDebugMsg = strCmdName + "()";

                rc = QCCFTM.APICall(strCmdName);

                // Log GUI.
                frameMain.ftmDebugMsg.GUILogWithTime(strDebugMsg);

                if (rc == 1)
                {
                    int size1 = QCCFTM.GetParamInt();

                    byte[] dataArray = new Byte[size1 * 8];
                    fixed (byte* ptr = dataArray)
                    {
                        QCCFTM.GetLargeParamByteArray(dataArray, size1 * 8);

                        // This second block, held in freqArray, carries the Q values.
                        byte[] freqArray = new Byte[size1 * 8];
                        fixed (byte* ptr1 = freqArray)
                        {
                            QCCFTM.GetLargeParamByteArray(freqArray, size1 * 8);

                            byte[] timeArray = new Byte[size1 * 8];
                            fixed (byte* ptr2 = timeArray)
                            {
                                QCCFTM.GetLargeParamByteArray(timeArray, size1 * 8);

                                for (int i = 0; i < size1; i++)
                                {
                                    // Each block is read as consecutive eight-byte doubles: index
                                    // 3 reads bytes 24 to 31 of each array.
                                    IData[i] = *(double*)((long*)ptr + i);
                                    QData[i] = *(double*)((long*)ptr1 + i);
                                    time[i] = *(double*)((long*)ptr2 + i);
                                }
                            }
                        }
                    }

                    // Statistics follow the three blocks in this fixed order; reordering the reads
                    // would swap them.
                    Imean = QCCFTM.GetParamDouble();
                    IstdDev = QCCFTM.GetParamDouble();
                    Qmean = QCCFTM.GetParamDouble();
                    QstdDev = QCCFTM.GetParamDouble();
                }
                else
                {
                    frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed.\n");
                }
            }
            catch (Exception ex)
            {
                frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed :" + ex.Message + "\n");
            }
        }

        protected void bnSaveIq_Click(System.Object sender, System.EventArgs e)
        {
            string strCmdName = "";
            string strDebugMsg = "";
            int length = 0;

            double[] ISigned;
            double[] QSigned;

            int[] IRaw;
            int[] QRaw;

            Byte rc = 0;
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter QCCFTM = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();

            try
            {
                // Create and Open the file for writing.
                StreamWriter writer = new StreamWriter(txtIQCaptureFileName.Text);


                // The file is opened before any query, so it is created or truncated even if a
                // query later fails; every early return closes it first.
                if (chkIQCaptureSaveAsSignedDec.Checked == true)
                {
                    strCmdName = "QMCC_FTM_IQ_Capture_Get_I_Signed";
                    strDebugMsg = strCmdName + "()";

                    QCCFTM.Reset();

                    rc = QCCFTM.APICall(strCmdName);

                    // Log GUI.
                    frameMain.ftmDebugMsg.GUILogWithTime(strDebugMsg);

                    // Check return value.
                    if (rc == (Byte)1)
                    {
                        length = QCCFTM.GetParamInt();

                        // A length of 0 or less counts as a failure: the failure is logged and
                        // nothing but the open file is produced.
                        if (length <= 0)
                        {
                            rc = 0;
                        }
                    }
                    else
                    {
                        // Will exit into the error handle.
                        rc = 0;
                    }


                    if (rc == (byte)0)
                    {
                        frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed.\n");
                        writer.Close();
                        return;
                    }


                    // Get the results.
                    ISigned = new double[length];

                    // One double is read per call, in order, after the length.
                    for (int i = 0; i < length; ++i)
                    {
                        ISigned[i] = QCCFTM.GetParamDouble();
                    }

                    //
                    // Queried the Q Values
                    //
                    strCmdName = "QMCC_FTM_IQ_Capture_Get_Q_Signed";
                    strDebugMsg = strCmdName + "()";

                    QCCFTM.Reset();

                    rc = QCCFTM.APICall(strCmdName);

                    // Log GUI.
                    frameMain.ftmDebugMsg.GUILogWithTime(strDebugMsg);

                    // Check return value.
                    if (rc == (Byte)1)
                    {
                        length = QCCFTM.GetParamInt();

                        if (length <= 0)
                        {
                            rc = 0;
                        }
                    }
                    else
                    {
                        // Will exit into the error handle.
                        rc = 0;
                    }


                    if (rc == (byte)0)
                    {
                        frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed.\n");
                        // Close the writer.
                        writer.Close();
                        return;
                    }


                    // Get the results.
                    QSigned = new double[length];

                    // length now holds the Q count, which also bounds the write loop below.
                    for (int i = 0; i < length; ++i)
                    {
                        QSigned[i] = QCCFTM.GetParamDouble();
                    }

                    // Write the data to a file as signed decimal.
                    // Write first title line. (Column labeles).
                    writer.WriteLine("%I Q");
                    // Write the data.
                    for (int i = 0; i < length; i++)
                    {
                        // With I = 12.5 and Q = -3 the line is '12.5 -3'; ToString follows the
                        // current culture, so the decimal separator depends on system settings.
                        writer.WriteLine(ISigned[i].ToString() + " " + QSigned[i].ToString());
                    }
                }
                else // Save as raw source.
                {
                    //
                    // Queried the I values
                    //
                    strCmdName = "QMCC_FTM_IQ_Capture_Get_I_Raw";
                    strDebugMsg = strCmdName + "()";

                    QCCFTM.Reset();

                    rc = QCCFTM.APICall(strCmdName);

                    // Log GUI.
                    frameMain.ftmDebugMsg.GUILogWithTime(strDebugMsg);

                    // Check return value.
                    if (rc == (Byte)1)
                    {
                        // The raw branch follows the same query pattern, but its values come back
                        // as ints.
                        length = QCCFTM.GetParamInt();

                        if (length <= 0)
                        {
                            rc = 0;
                        }
                    }
                    else
                    {
                        // Will exit into the error handle.
                        rc = 0;
                    }

                    if (rc == (byte)0)
                    {
                        frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed.\n");
                        writer.Close();
                        return;
                    }


                    // Get the results.
                    IRaw = new int[length];

                    for (int i = 0; i < length; ++i)
                    {
                        // One int is read per call after the length.
                        IRaw[i] = QCCFTM.GetParamInt();
                    }

                    //
                    // Queried the Q Values
                    //
                    strCmdName = "QMCC_FTM_IQ_Capture_Get_Q_Raw";
                    strDebugMsg = strCmdName + "()";

                    QCCFTM.Reset();

                    rc = QCCFTM.APICall(strCmdName);

                    // Log GUI.
                    frameMain.ftmDebugMsg.GUILogWithTime(strDebugMsg);

                    // Check return value.
                    if (rc == (Byte)1)
                    {
                        length = QCCFTM.GetParamInt();

                        if (length <= 0)
                        {
                            rc = 0;
                        }
                    }
                    else
                    {
                        // Will exit into the error handle.
                        rc = 0;
                    }

                    if (rc == (byte)0)
                    {
                        frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed.\n");
                        writer.Close();
                        return;
                    }


                    // Get the results.
                    QRaw = new int[length];

                    for (int i = 0; i < length; ++i)
                    {
                        QRaw[i] = QCCFTM.GetParamInt();
                    }


                    // Write to a file as Raw.

                    // Write first title line. (Column labeles).
                    writer.WriteLine("%I Q");
                    // Write the data.
                    for (int i = 0; i < length; i++)
                    {
                        // A raw line looks like '-14 7'.
                        writer.WriteLine(IRaw[i].ToString() + " " + QRaw[i].ToString());
                    }
                }

                // Close the writer.
                writer.Close();
            }
            catch (Exception ex)
            {
                // Exceptions, such as an invalid path passed to StreamWriter, are reported under
                // strCmdName. It is still empty if the failure came before the first query.
                frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed :" + ex.Message + "\n");
            }
        }

        /// <summary>
        /// CheckFileExists is false so that a new, not-yet-existing file can be picked for saving.
        /// Cancel leaves the text box unchanged, and an empty name is logged but still copied into
        /// the box.
        /// </summary>
        private void bnIQCaptureFileOpenDialog_Click(System.Object sender, System.EventArgs e)
        {
            string fileName = "";

            openFileDialog1.Filter = "Text Files (*.txt)|*.txt|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.Title = "Select File";
            openFileDialog1.CheckFileExists = false;

            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            fileName = openFileDialog1.FileName;

            if (fileName == "" || fileName == null)
            {
                frameMain.ftmDebugMsg.GUIError("Invalid File Name.\n");
            }

            txtIQCaptureFileName.Text = fileName;
        }

        private void bnEditFile_Click(System.Object sender, System.EventArgs e)
        {
            // Opens the path currently in the text box in Notepad through Process.Start.
            Process.Start("notepad", txtIQCaptureFileName.Text);
        }

        /// <summary>
        /// The three GSM buttons differ only in the mode constant passed to DoGSMIQConfig; this one
        /// sends the stop mode.
        /// </summary>
        private void bnStopIQCapture_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                DoGSMIQConfig((ushort)QMSL.QMSL_FTM_GSM_IQ_MODE.GSM_IQ_STOP);
            }
            catch (Exception exc)
            {
                frameMain.ftmDebugMsg.GUIError(exc.Message + "\n");
            }
        }

        /// <summary>
        /// Sends the continuous-capture mode.
        /// </summary>
        private void bnContinuousIQCapture_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                DoGSMIQConfig((ushort)QMSL.QMSL_FTM_GSM_IQ_MODE.GSM_IQ_CAPTURE_CONTINOUS);
            }
            catch (Exception exc)
            {
                frameMain.ftmDebugMsg.GUIError(exc.Message + "\n");
            }
        }

        /// <summary>
        /// Sends the single-shot mode.
        /// </summary>
        private void bnSingleShotIQCapture_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                DoGSMIQConfig((ushort)QMSL.QMSL_FTM_GSM_IQ_MODE.GSM_IQ_CAPTURE_SINGLESHOT);
            }
            catch (Exception exc)
            {
                frameMain.ftmDebugMsg.GUIError(exc.Message + "\n");
            }
        }

        /// <summary>
        /// Sends QLIB_FTM_GSM_CAPTURE_IQ with the mode widened to int. Returns false when the call
        /// returns 0 or throws, and true otherwise.
        /// </summary>
        private bool DoGSMIQConfig(ushort GSMIQCaptureMode)
        {
            Byte rc = 0; // return status of the QMSL API call
            string strCmdName = "QLIB_FTM_GSM_CAPTURE_IQ";
            string strDebugMsg = strCmdName + "()";

            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter QCCFTM = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();

            try
            {
                QCCFTM.Reset();

                // Set the API call parameters.
                QCCFTM.AddParamInt((int)GSMIQCaptureMode);

                // API call.
                rc = QCCFTM.APICall(strCmdName);

                // Log GUI.
                frameMain.ftmDebugMsg.GUILogWithTime(strDebugMsg);

                // Check return value.
                if (rc == (Byte)0)
                {
                    frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed.\n");
                }
            }
            catch (Exception ex)
            {
                frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed :" + ex.Message + "\n");
                rc = 0;
            }

            if (rc == 0)
            { return false; }
            else
            { return true; }
        }

        /// <summary>
        /// The path combo index doubles as the antenna port argument for TD-SCDMA logging.
        /// </summary>
        private void bnTDSSingleShotIQCapture_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                DoTDSCDMAIQConfig((Int16)(this.cboBoxPathSelection.SelectedIndex));
            }
            catch (Exception exc)
            {
                frameMain.ftmDebugMsg.GUIError(exc.Message + "\n");
            }
        }

        /// <summary>
        /// Sends QLIB_FTM_TDSCDMA_IQ_LOGGING with the antenna port as an int; the result is false
        /// on a 0 return or an exception.
        /// </summary>
        private bool DoTDSCDMAIQConfig(Int16 AntennaPort)
        {
            Byte rc = 0; // return status of the QMSL API call
            string strCmdName = "QLIB_FTM_TDSCDMA_IQ_LOGGING";
            string strDebugMsg = strCmdName + "()";

            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter QCCFTM = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();

            try
            {
                QCCFTM.Reset();

                // Set the API call parameters.
                QCCFTM.AddParamInt((int)AntennaPort);

                // API call.
                rc = QCCFTM.APICall(strCmdName);

                // Log GUI.
                frameMain.ftmDebugMsg.GUILogWithTime(strDebugMsg);

                // Check return value.
                if (rc == (Byte)0)
                {
                    frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed.\n");
                }
            }
            catch (Exception ex)
            {
                frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed :" + ex.Message + "\n");
                rc = 0;
            }

            if (rc == 0)
            { return false; }
            else
            { return true; }
        }

        // Save FFT data
        protected void bnSaveFFTFile_Click(System.Object sender, System.EventArgs e)
        {
            // Fetches the FFT results as one count followed by six blocks of that many doubles,
            // and writes them as a tab-separated table with a header row.
            string strCmdName = "";
            string strDebugMsg = "";
            int length = 0;

            double[] shiftedFFT, shiftedFrequency, ShiftedPower, ShiftedPhase, IFFT, QFFT;

            Byte rc = 0;
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter QCCFTM = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();

            try
            {
                // Create and Open the file for writing.
                StreamWriter writer = new StreamWriter(txtBoxFFTFileName.Text);


                // Query for the FFT and frequency mag/phase
                strCmdName = "QMCC_FTM_IQ_Capture_Get_FFT_Data";
                strDebugMsg = strCmdName + "()";

                QCCFTM.Reset();

                rc = QCCFTM.APICall(strCmdName);

                // Log GUI.
                frameMain.ftmDebugMsg.GUILogWithTime(strDebugMsg);

                // Check return value.
                if (rc == (Byte)1)
                {
                    // A length of 0 or less is treated as a failure, so the file is closed and
                    // left empty.
                    length = QCCFTM.GetParamInt();

                    if (length <= 0)
                    {
                        rc = 0;
                    }
                }
                else
                {
                    // Will exit into the error handle.
                    rc = 0;
                }


                if (rc == (byte)0)
                {
                    frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed.\n");
                    writer.Close();
                    return;
                }


                shiftedFFT = new double[length];
                shiftedFrequency = new double[length];
                ShiftedPower = new double[length];
                ShiftedPhase = new double[length];
                IFFT = new double[length];
                QFFT = new double[length];

                // Blocks are read in response order: shifted FFT, frequency, power, phase, I FFT,
                // Q FFT. The read loops must keep this order.
                for (int i = 0; i < length; ++i)
                {
                    shiftedFFT[i] = QCCFTM.GetParamDouble();
                }

                for (int i = 0; i < length; ++i)
                {
                    shiftedFrequency[i] = QCCFTM.GetParamDouble();
                }

                for (int i = 0; i < length; ++i)
                {
                    ShiftedPower[i] = QCCFTM.GetParamDouble();
                }

                for (int i = 0; i < length; ++i)
                {
                    ShiftedPhase[i] = QCCFTM.GetParamDouble();
                }

                for (int i = 0; i < length; ++i)
                {
                    IFFT[i] = QCCFTM.GetParamDouble();
                }

                for (int i = 0; i < length; ++i)
                {
                    QFFT[i] = QCCFTM.GetParamDouble();
                }

                // Write the data to a file as signed decimal.

                // Write first title line. (Column labeles).
                writer.WriteLine("ShiftedFFT\tFrequency\tI-FFT\tQ-FFT\tMagnitude-Absolute\tMagnitude-Relative");
                // Write the data.
                for (int i = 0; i < length; i++)
                {
                    // Columns are written in a different order from the reads: shifted FFT,
                    // frequency, I FFT and Q FFT, with power and phase in the last two columns.
                    writer.WriteLine(shiftedFFT[i].ToString() + "\t" + shiftedFrequency[i].ToString() + "\t" + IFFT[i].ToString() + "\t" + QFFT[i].ToString() + "\t" + ShiftedPower[i].ToString() + "\t" + ShiftedPhase[i].ToString());
                }


                // Close the writer.
                writer.Close();
            }
            catch (Exception ex)
            {
                frameMain.ftmDebugMsg.GUIError(strCmdName + " Failed :" + ex.Message + "\n");
            }
        }

        /// <summary>
        /// Opens the FFT file path from its text box in Notepad.
        /// </summary>
        private void bnEditFFTFile_Click(System.Object sender, System.EventArgs e)
        {
            Process.Start("notepad", txtBoxFFTFileName.Text);
        }

        /// <summary>
        /// Behaves like the IQ file picker: new files are allowed, Cancel keeps the current text,
        /// and an empty name is logged but still copied.
        /// </summary>
        private void bnFFTFileOpenDialog_Click(System.Object sender, System.EventArgs e)
        {
            string fileName = "";

            openFileDialog2.Filter = "Text Files (*.txt)|*.txt|All files (*.*)|*.*";
            openFileDialog2.FilterIndex = 1;
            openFileDialog2.RestoreDirectory = true;
            openFileDialog2.Title = "Select File";
            openFileDialog2.CheckFileExists = false;

            if (openFileDialog2.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            fileName = openFileDialog2.FileName;

            if (fileName == "" || fileName == null)
            {
                frameMain.ftmDebugMsg.GUIError("Invalid File Name.\n");
            }

            txtBoxFFTFileName.Text = fileName;
        }



        #endregion Methods
    }
}
