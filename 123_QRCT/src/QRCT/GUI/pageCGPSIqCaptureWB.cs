/*
 * Builds a WinForms page that gathers the settings for a GPS wideband IQ capture and sends them as
 * one test action when Perform Capture is clicked. The constructor creates the controls, then
 * configIQ_CaptureControls registers the input controls in ctrlTable by name and fills each combo
 * box with text/value pairs. It also stores a default in each input's Tag, builds an ftmAction
 * whose ordered inputs mix live control values with fixed constants, and wires the two file-picker
 * buttons. loadDefaultValues runs only after the Tags are set, and Reload Defaults calls it again
 * later. Two SelectionChangeCommitted handlers switch dependent controls on or off from the user's
 * choice.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Globalization;                 // NUMBER_STYLES

namespace QRCT.GUI
{
	/// <summary>
	/// Page for configuring and starting a GPS wideband IQ capture.
	/// </summary>
	public class pageCGPSIqCaptureWB : genericTestApi
	{
        #region Control Table Variables
        /// <summary>
        /// All controls below are created in InitializeComponent. Those that feed the capture are
        /// also added to ctrlTable under their Name in configIQ_CaptureControls, so renaming a
        /// control changes its key there.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button bnFFT_File_Open;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtFFT_File;
        private System.Windows.Forms.Button bnIQ_File_Open;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox txtIQ_File;
        private System.Windows.Forms.ComboBox cboCollectPoint_Other;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.ComboBox cboSampleFreq;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.ComboBox cboCollectPoint1;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox cboCollectPoint0;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cboSM_Point;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cboInputToSD;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtFFT_Integration;
        private System.Windows.Forms.Label label20;
        /// <summary>
        /// Holds a count in units of 1024 samples, sent as an unsigned short. The default "32" asks
        /// for 32 × 1024 = 32768 samples.
        /// </summary>
        private System.Windows.Forms.TextBox txtKiloSamples;
        private System.Windows.Forms.ComboBox cboStartMode;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox cboRTC_Select;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.CheckBox chkReportRawIQ;
        private System.Windows.Forms.Button bnPerformIQ_Capt;
        private System.Windows.Forms.ComboBox cboFFT_Config;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Button bnReloadDefaults;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Its label gives a range of 0 to 255, which matches the single unsigned byte it is sent
        /// as. The key filter only blocks non-digit keystrokes and does not check that range.
        /// </summary>
        private System.Windows.Forms.TextBox txtTestSrcPwr;
        /// <summary>
        /// Sent as a signed long in Hz, with a default of "100000". Unlike the power box, it gets
        /// no digit-only key handler in configIQ_CaptureControls.
        /// </summary>
        private System.Windows.Forms.TextBox txtTestSrcDoppShift;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion

		/// <summary>
		/// The order matters: InitializeComponent must create the controls before
		/// configIQ_CaptureControls reads their Names and attaches handlers. loadDefaultValues must
		/// come after configIQ_CaptureControls, which is where the default Tags are written.
		/// </summary>
		public pageCGPSIqCaptureWB()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			configIQ_CaptureControls();
            this.testApiTitle = "WB capture";
            loadDefaultValues();
		}
        //------------------------------------------------------------------------------
        private void configIQ_CaptureControls()
        {
            // Keys are the designer-assigned Name strings, so each control needs a distinct Name
            // here.
            ctrlTable.Add(this.cboFFT_Config.Name, this.cboFFT_Config);
            ctrlTable.Add(this.chkReportRawIQ.Name, this.chkReportRawIQ);
            ctrlTable.Add(this.cboRTC_Select.Name, this.cboRTC_Select);
            ctrlTable.Add(this.cboStartMode.Name, this.cboStartMode);

            ctrlTable.Add(this.cboInputToSD.Name, this.cboInputToSD);
            ctrlTable.Add(this.txtTestSrcPwr.Name, this.txtTestSrcPwr);
            ctrlTable.Add(this.txtTestSrcDoppShift.Name, this.txtTestSrcDoppShift);
            ctrlTable.Add(this.txtKiloSamples.Name, this.txtKiloSamples);
            ctrlTable.Add(this.txtFFT_Integration.Name, this.txtFFT_Integration);
            
            ctrlTable.Add(this.cboSM_Point.Name, this.cboSM_Point);
            ctrlTable.Add(this.cboCollectPoint0.Name, this.cboCollectPoint0);
            ctrlTable.Add(this.cboCollectPoint1.Name, this.cboCollectPoint1);
            ctrlTable.Add(this.cboSampleFreq.Name, this.cboSampleFreq);
            ctrlTable.Add(this.cboCollectPoint_Other.Name, this.cboCollectPoint_Other);
            
            ctrlTable.Add(this.bnPerformIQ_Capt.Name, this.bnPerformIQ_Capt);
            ctrlTable.Add(this.txtIQ_File.Name, this.txtIQ_File);
            ctrlTable.Add(this.txtFFT_File.Name, this.txtFFT_File);
            ctrlTable.Add(this.bnIQ_File_Open.Name, this.bnIQ_File_Open);

            // set up the FFT config pulldown box
            ArrayList a = new ArrayList();
            // Each CFtmDataPair pairs the text shown in the list with the numeric value behind it.
            // In every list in this method the values run 0, 1, 2… in list order, so a selected
            // index equals its value.
            a.Add (new CFtmDataPair("No FFT", 0));
            a.Add (new CFtmDataPair("Report FFT", 1));
            a.Add (new CFtmDataPair("FFT+Hanning", 2));
            ComboDataBind(this.cboFFT_Config, a);

            // set up RTC source pulldown box
            ArrayList RTCSel_List = new ArrayList();
            RTCSel_List.Add (new CFtmDataPair ("GPS RTC", 0));
            RTCSel_List.Add (new CFtmDataPair ("CDMA RTC", 1));
            ComboDataBind(this.cboRTC_Select, RTCSel_List);

            // set up FCount pulse source pulldown box
            ArrayList StartMode_List = new ArrayList();
            StartMode_List.Add (new CFtmDataPair("Immediate", 0));
            StartMode_List.Add (new CFtmDataPair("Sync to FCount", 1));
            ComboDataBind(this.cboStartMode, StartMode_List);

            // set up input to sample server pulldown box
            ArrayList InputToSD_List = new ArrayList();
            InputToSD_List.Add (new CFtmDataPair("RF", 0));
            InputToSD_List.Add (new CFtmDataPair("TS", 1));
            ComboDataBind(this.cboInputToSD, InputToSD_List);

            // set up GPS side Sample Server collect pulldown box
            ArrayList SM_Point_List = new ArrayList();
            // The SelectedIndex values 0 to 3 of this list are what
            // cboSM_Point_SelectionChangeCommitted tests. Adding or reordering entries here
            // changes which controls that handler enables.
            SM_Point_List.Add (new CFtmDataPair("Dual Point SM Collect", 0));
            SM_Point_List.Add (new CFtmDataPair("Single Point SM Collect, Ch.0", 1));
            SM_Point_List.Add (new CFtmDataPair("Single Point SM Collect, Ch.1", 2));
            SM_Point_List.Add (new CFtmDataPair("Any other single point", 3));
            ComboDataBind(this.cboSM_Point, SM_Point_List);

            // set up GPS side Sample Server collect pulldown box
            ArrayList Collect_Point0_List = new ArrayList();
            // These entries choose the source of the lower 16 bits of the test output, and the
            // cboCollectPoint1 list chooses the upper 16 bits. The two lists line up by value, so
            // value 6 is the two halves of the BC signal log.
            Collect_Point0_List.Add (new CFtmDataPair("None", 0));
            Collect_Point0_List.Add (new CFtmDataPair("Misc bits", 1));
            Collect_Point0_List.Add (new CFtmDataPair("BC Output", 2));
            Collect_Point0_List.Add (new CFtmDataPair("TS 'I' non-quantized", 3));
            Collect_Point0_List.Add (new CFtmDataPair("BC 'I' filter output", 4));
            Collect_Point0_List.Add (new CFtmDataPair("BC 'I' non-quantized", 5));
            Collect_Point0_List.Add (new CFtmDataPair("BC signal log, lower 16 bits", 6));
            Collect_Point0_List.Add (new CFtmDataPair("RTC input, chip and cycle count", 7));
            ComboDataBind(this.cboCollectPoint0, Collect_Point0_List);

            // set up GPS side Sample Server collect pulldown box
            ArrayList Collect_Point1_List = new ArrayList();
            Collect_Point1_List.Add (new CFtmDataPair("TS 'IQ'", 0));
            Collect_Point1_List.Add (new CFtmDataPair("Rx 'IQ' input", 1));
            Collect_Point1_List.Add (new CFtmDataPair("Aux 'IQ' input", 2));
            Collect_Point1_List.Add (new CFtmDataPair("TS 'Q' non-quantized", 3));
            Collect_Point1_List.Add (new CFtmDataPair("BC 'Q' filter output", 4));
            Collect_Point1_List.Add (new CFtmDataPair("BC 'Q' non-quantized", 5));
            Collect_Point1_List.Add (new CFtmDataPair("BC signal log, upper 16 bits", 6));
            Collect_Point1_List.Add (new CFtmDataPair("RTC input, FC", 7));
            ComboDataBind(this.cboCollectPoint1, Collect_Point1_List);

            // set up Sample freq pull down box (applies only if 'BC signal log' is chosen)
            ArrayList Sample_Freq_List = new ArrayList();
            // These choices only matter when a BC signal log collect point is selected. The combo
            // box is enabled together with the collect-point boxes whenever SM Point index 0 to 2
            // is chosen.
            Sample_Freq_List.Add (new CFtmDataPair("4bit I at 16.368MHz", 0));
            Sample_Freq_List.Add (new CFtmDataPair("4bit Q at 16.368MHz", 1));
            Sample_Freq_List.Add (new CFtmDataPair("2bit I & 2bit Q at 16.368MHz", 2));
            Sample_Freq_List.Add (new CFtmDataPair("4bit I & 4bit Q at 8.184MHz", 3));
            ComboDataBind(this.cboSampleFreq, Sample_Freq_List);

            // set up collect point for Other selection
            ArrayList Collect_Point_Other_List = new ArrayList();
            // This list has a single entry, so value 0 is the only value cboCollectPoint_Other can
            // hold.
            Collect_Point_Other_List.Add (new CFtmDataPair("2MHz Sample Server", 0));
            ComboDataBind(this.cboCollectPoint_Other, Collect_Point_Other_List);

            // One shared handler filters keystrokes for the three numeric boxes. Pasted text or
            // text set in code does not go through it.
            txtKiloSamples.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);
            txtFFT_Integration.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);
            txtTestSrcPwr.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);

            apiToolTip.SetToolTip(this.cboFFT_Config, "Enables or disables sending FFT data");
            apiToolTip.SetToolTip(this.chkReportRawIQ, "Enables or disables reporting raw IQ data");
            apiToolTip.SetToolTip(this.cboRTC_Select, "Specifies RTC clock source: GPS vs. CDMA");
            apiToolTip.SetToolTip(this.cboStartMode, "Start Immediately vs. Syncronous to FCount");
            apiToolTip.SetToolTip(this.cboInputToSD, "Specifies input to SD: RF vs. TS");
            apiToolTip.SetToolTip(this.txtKiloSamples, "Number of samples collected in multiples of 1024 samples");
            apiToolTip.SetToolTip(this.txtFFT_Integration, "Number of FFT Integrations");
            apiToolTip.SetToolTip(this.cboSM_Point, "Block from which signal collection must be done");
            apiToolTip.SetToolTip(this.cboCollectPoint0, "Defines the collection point for the lower 16 bits of the test output");
            apiToolTip.SetToolTip(this.cboCollectPoint1, "Defines the collection point for the higher 16 bits of the test output");
            apiToolTip.SetToolTip(this.cboSampleFreq, "Specifies the sample frequency in case 'BC signal log' is chosen");
            apiToolTip.SetToolTip(this.cboCollectPoint_Other, "valid only if 'Other' is chosen in SM Point");
            apiToolTip.SetToolTip(this.bnIQ_File_Open, "File open dialog window");
            apiToolTip.SetToolTip(this.txtIQ_File, "Output path and file name to save IQ data");
            apiToolTip.SetToolTip(this.txtFFT_File, "Output path and file name to save FFT data");
            apiToolTip.SetToolTip(this.txtTestSrcPwr, "Specifies the test source power. Applies only when input to SD param = TS");
            apiToolTip.SetToolTip(this.txtTestSrcDoppShift, "Specifies the test source doppler shift in Hz. Applies only when input to SD param = TS");

            // in the Tag field of the input controls,
            // enter the corresponding default value
            cboFFT_Config.Tag = 0; //No FFT
            chkReportRawIQ.Tag = true;
            cboRTC_Select.Tag = false; //GPS RTC
            cboStartMode.Tag = false;  //Start Immediately
            cboInputToSD.Tag = 0; //RF
            txtTestSrcPwr.Tag = "128";
            txtTestSrcDoppShift.Tag = "100000";
            txtKiloSamples.Tag = "32"; // KSamples
            txtFFT_Integration.Tag = "10"; // FFT Integration
            // The default of 3 selects "Any other single point". SelectionChangeCommitted fires
            // only on a user commit, not when the selection is set in code. So after defaults
            // load, the Enabled states from InitializeComponent stay in force until the user picks
            // an SM Point.
            cboSM_Point.Tag = 3; // Other
            cboCollectPoint0.Tag = 5; //BC 'I' non-quantized
            cboCollectPoint1.Tag = 5; //BC 'Q' non-quantized
            cboSampleFreq.Tag = 3; //"4bit I & 4bit Q at 8.184MHz"
            cboCollectPoint_Other.Tag = 0;
            // Default output paths point at the root of drive C. Either can be replaced by typing
            // or through the "..." file buttons.
            txtFFT_File.Tag = @"C:\cgps_fft_wb_collect.txt";
            txtIQ_File.Tag = @"C:\cgps_iq_wb_collect.txt";

            // A single action carries every capture parameter. It is given this page as its owner.
            ftmAction ftmIQ = new ftmAction(this);
            
            // Each ftmCtrlData is tied to a control and a wire size. Each ftmValueData carries a
            // fixed value and size that the user cannot change from this page.
            ftmCtrlData c0 = new ftmCtrlData(this.cboFFT_Config, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData c1 = new ftmCtrlData(this.chkReportRawIQ, FTMDATASIZE.FTM_UCHAR);
            // A constant false sent as one unsigned byte, placed between the raw-IQ flag and the
            // RTC selection.
            ftmValueData v2 = new ftmValueData(false, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData c2 = new ftmCtrlData(this.cboRTC_Select, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData c3 = new ftmCtrlData(this.cboStartMode, FTMDATASIZE.FTM_UCHAR);
            ftmValueData v3 = new ftmValueData(0L, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData c4 = new ftmCtrlData(this.cboInputToSD, FTMDATASIZE.FTM_UCHAR);
            // Three constant zero bytes sit between the input-to-SD choice and the test-source
            // power.
            ftmValueData v4 = new ftmValueData((byte)0, FTMDATASIZE.FTM_UCHAR);
            ftmValueData v5 = new ftmValueData((byte)0, FTMDATASIZE.FTM_UCHAR);
            ftmValueData v6 = new ftmValueData((byte)0, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData c5 = new ftmCtrlData(this.txtTestSrcPwr, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData c6 = new ftmCtrlData(this.txtTestSrcDoppShift, FTMDATASIZE.FTM_LONG);
            ftmCtrlData c7 = new ftmCtrlData(this.txtKiloSamples, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData c8 = new ftmCtrlData(this.txtFFT_Integration, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData c9 = new ftmCtrlData(this.cboSM_Point, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData c10 = new ftmCtrlData(this.cboCollectPoint0, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData c11 = new ftmCtrlData(this.cboCollectPoint1, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData c12 = new ftmCtrlData(this.cboSampleFreq, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData c13 = new ftmCtrlData(this.cboCollectPoint_Other, FTMDATASIZE.FTM_UCHAR);
            ftmValueData v8 = new ftmValueData((byte)0, FTMDATASIZE.FTM_UCHAR); // gAGCOverride
            // The constant 1000 is stored as a short but declared as an unsigned short on the
            // wire. It fits either way.
            ftmValueData v9 = new ftmValueData((short)1000, FTMDATASIZE.FTM_USHORT); // AGCWindowLen
            ftmValueData v10 = new ftmValueData(0L, FTMDATASIZE.FTM_ULONG); // ui32ManualLNAgain
            ftmValueData v11 = new ftmValueData(0L, FTMDATASIZE.FTM_ULONG);      // UI32ManualRFagc
            ftmValueData v12 = new ftmValueData((byte)0, FTMDATASIZE.FTM_UCHAR); // UB08ReportTSPar
            ftmValueData v13 = new ftmValueData((byte)0, FTMDATASIZE.FTM_UCHAR); // ub08ReportBCPar
            ftmValueData v14 = new ftmValueData((byte)0, FTMDATASIZE.FTM_UCHAR); // ub08ReportFilterPar
            ftmValueData v15 = new ftmValueData((byte)0, FTMDATASIZE.FTM_UCHAR); // ub08ReportRFpar              
            // The two path text boxes are passed as strings and come last among the inputs.
            ftmCtrlData str0 = new ftmCtrlData(this.txtIQ_File, FTMDATASIZE.FTM_STRING);
            ftmCtrlData str1 = new ftmCtrlData(this.txtFFT_File, FTMDATASIZE.FTM_STRING);

            // The sequence of addInput calls fixes the order of the inputs held by ftmIQ.
            // Inserting or moving one shifts every input after it.
            ftmIQ.addInput(c0); 
            ftmIQ.addInput(c1); 
            ftmIQ.addInput(v2);
            ftmIQ.addInput(c2);
            ftmIQ.addInput(c3);
            ftmIQ.addInput(v3);
            ftmIQ.addInput(c4);
            ftmIQ.addInput(v4);
            ftmIQ.addInput(v5);
            ftmIQ.addInput(v6);
            ftmIQ.addInput(c5);
            ftmIQ.addInput(c6);
            ftmIQ.addInput(c7);
            ftmIQ.addInput(c8);
            ftmIQ.addInput(c9);
            ftmIQ.addInput(c10);
            ftmIQ.addInput(c11);
            ftmIQ.addInput(c12);
            ftmIQ.addInput(c13);
            ftmIQ.addInput(v8);
            ftmIQ.addInput(v9);
            ftmIQ.addInput(v10);
            ftmIQ.addInput(v11);
            ftmIQ.addInput(v12);
            ftmIQ.addInput(v13);
            ftmIQ.addInput(v14);
            ftmIQ.addInput(v15);
            ftmIQ.addInput(str0);
            ftmIQ.addInput(str1);

            // Names the test that the button runs with the inputs above.
            ftmIQ.apiTestName

                = "QLIB_DIAG_GPS_START_IQ_TEST_CollectResults";


              ftmIQ.testBriefDesp
                  = "Starts an IQ collect at a given point along the GPS and AFLT signal paths, and performs FFT if requested";

            // Actions2Button takes a list, but only this one action is bound to Perform Capture.
            ArrayList iqActions = new ArrayList();
            iqActions.Add (ftmIQ);
            Actions2Button (iqActions, this.bnPerformIQ_Capt);

            // set the tags
            genericTestApi.OPEN_EXIST_FILE_STRUCT oefs_iq = new OPEN_EXIST_FILE_STRUCT();
            oefs_iq.checkFileExists = false; // form controls assume input file (so that checkpath succeeds)
            oefs_iq.txtBox = this.txtIQ_File;
            oefs_iq.filter = "Text files (*.txt)|*.txt|All files(*.*)|*.*";
            // A relative starting folder, so where it points depends on the process's working
            // directory.
            oefs_iq.path = @"..\Databases";
            this.bnIQ_File_Open.Tag = oefs_iq;
            bnIQ_File_Open.Click
                += new System.EventHandler(this.OpenExistFile_OnClick);

            // Same setup as for the IQ file, but tied to the FFT path box.
            genericTestApi.OPEN_EXIST_FILE_STRUCT oefs_fft = new OPEN_EXIST_FILE_STRUCT();
            oefs_fft.checkFileExists = false; // form controls assume input file (so that checkpath succeeds)
            oefs_fft.txtBox = this.txtFFT_File;
            oefs_fft.filter = "Text files (*.txt)|*.txt|All files(*.*)|*.*";
            oefs_fft.path = @"..\Databases";
            this.bnFFT_File_Open.Tag = oefs_fft;
            bnFFT_File_Open.Click
                += new System.EventHandler(this.OpenExistFile_OnClick);

        }
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on an explicit Dispose call. The base class is
			// called in either case.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtTestSrcPwr = new System.Windows.Forms.TextBox();
            this.txtTestSrcDoppShift = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.bnReloadDefaults = new System.Windows.Forms.Button();
            this.bnFFT_File_Open = new System.Windows.Forms.Button();
            this.label28 = new System.Windows.Forms.Label();
            this.txtFFT_File = new System.Windows.Forms.TextBox();
            this.bnIQ_File_Open = new System.Windows.Forms.Button();
            this.label44 = new System.Windows.Forms.Label();
            this.txtIQ_File = new System.Windows.Forms.TextBox();
            this.cboCollectPoint_Other = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.cboSampleFreq = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.cboCollectPoint1 = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.cboCollectPoint0 = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cboSM_Point = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cboInputToSD = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.txtFFT_Integration = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtKiloSamples = new System.Windows.Forms.TextBox();
            this.cboStartMode = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.cboRTC_Select = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.chkReportRawIQ = new System.Windows.Forms.CheckBox();
            this.bnPerformIQ_Capt = new System.Windows.Forms.Button();
            this.cboFFT_Config = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtTestSrcPwr);
            this.groupBox2.Controls.Add(this.txtTestSrcDoppShift);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.bnReloadDefaults);
            this.groupBox2.Controls.Add(this.bnFFT_File_Open);
            this.groupBox2.Controls.Add(this.label28);
            this.groupBox2.Controls.Add(this.txtFFT_File);
            this.groupBox2.Controls.Add(this.bnIQ_File_Open);
            this.groupBox2.Controls.Add(this.label44);
            this.groupBox2.Controls.Add(this.txtIQ_File);
            this.groupBox2.Controls.Add(this.cboCollectPoint_Other);
            this.groupBox2.Controls.Add(this.label33);
            this.groupBox2.Controls.Add(this.cboSampleFreq);
            this.groupBox2.Controls.Add(this.label32);
            this.groupBox2.Controls.Add(this.cboCollectPoint1);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.cboCollectPoint0);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.cboSM_Point);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.cboInputToSD);
            this.groupBox2.Controls.Add(this.label25);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.txtFFT_Integration);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.txtKiloSamples);
            this.groupBox2.Controls.Add(this.cboStartMode);
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Controls.Add(this.cboRTC_Select);
            this.groupBox2.Controls.Add(this.label29);
            this.groupBox2.Controls.Add(this.chkReportRawIQ);
            this.groupBox2.Controls.Add(this.bnPerformIQ_Capt);
            this.groupBox2.Controls.Add(this.cboFFT_Config);
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Location = new System.Drawing.Point(8, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(280, 464);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Wideband Capture";
            // 
            // txtTestSrcPwr
            // 
            this.txtTestSrcPwr.Enabled = false;
            this.txtTestSrcPwr.Location = new System.Drawing.Point(8, 144);
            this.txtTestSrcPwr.Name = "txtTestSrcPwr";
            this.txtTestSrcPwr.TabIndex = 101;
            this.txtTestSrcPwr.Text = "";
            // 
            // txtTestSrcDoppShift
            // 
            this.txtTestSrcDoppShift.Enabled = false;
            this.txtTestSrcDoppShift.Location = new System.Drawing.Point(8, 168);
            this.txtTestSrcDoppShift.Name = "txtTestSrcDoppShift";
            this.txtTestSrcDoppShift.TabIndex = 100;
            this.txtTestSrcDoppShift.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(112, 170);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 16);
            this.label2.TabIndex = 93;
            this.label2.Text = "Test Source Doppler Shift (Hz)";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(112, 146);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 16);
            this.label1.TabIndex = 91;
            this.label1.Text = "Test Source Power (0 to 255)";
            // 
            // bnReloadDefaults
            // 
            this.bnReloadDefaults.Location = new System.Drawing.Point(136, 432);
            this.bnReloadDefaults.Name = "bnReloadDefaults";
            this.bnReloadDefaults.Size = new System.Drawing.Size(110, 20);
            this.bnReloadDefaults.TabIndex = 15;
            this.bnReloadDefaults.Text = "Reload Defaults";
            this.bnReloadDefaults.Click += new System.EventHandler(this.bnReloadDefaults_Click);
            // 
            // bnFFT_File_Open
            // 
            this.bnFFT_File_Open.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnFFT_File_Open.Location = new System.Drawing.Point(224, 400);
            this.bnFFT_File_Open.Name = "bnFFT_File_Open";
            this.bnFFT_File_Open.Size = new System.Drawing.Size(24, 23);
            this.bnFFT_File_Open.TabIndex = 13;
            this.bnFFT_File_Open.Text = "...";
            // 
            // label28
            // 
            this.label28.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label28.Location = new System.Drawing.Point(16, 384);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(112, 16);
            this.label28.TabIndex = 87;
            this.label28.Text = "Select FFT File";
            // 
            // txtFFT_File
            // 
            this.txtFFT_File.Location = new System.Drawing.Point(8, 400);
            this.txtFFT_File.Name = "txtFFT_File";
            this.txtFFT_File.Size = new System.Drawing.Size(200, 20);
            this.txtFFT_File.TabIndex = 12;
            this.txtFFT_File.Text = "";
            // 
            // bnIQ_File_Open
            // 
            this.bnIQ_File_Open.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnIQ_File_Open.Location = new System.Drawing.Point(224, 360);
            this.bnIQ_File_Open.Name = "bnIQ_File_Open";
            this.bnIQ_File_Open.Size = new System.Drawing.Size(24, 23);
            this.bnIQ_File_Open.TabIndex = 11;
            this.bnIQ_File_Open.Text = "...";
            // 
            // label44
            // 
            this.label44.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label44.Location = new System.Drawing.Point(16, 344);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(112, 16);
            this.label44.TabIndex = 82;
            this.label44.Text = "Select IQ File";
            // 
            // txtIQ_File
            // 
            this.txtIQ_File.Location = new System.Drawing.Point(8, 360);
            this.txtIQ_File.Name = "txtIQ_File";
            this.txtIQ_File.Size = new System.Drawing.Size(200, 20);
            this.txtIQ_File.TabIndex = 10;
            this.txtIQ_File.Text = "";
            // 
            // cboCollectPoint_Other
            // 
            this.cboCollectPoint_Other.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCollectPoint_Other.DropDownWidth = 150;
            this.cboCollectPoint_Other.Enabled = false;
            this.cboCollectPoint_Other.Location = new System.Drawing.Point(8, 240);
            this.cboCollectPoint_Other.Name = "cboCollectPoint_Other";
            this.cboCollectPoint_Other.Size = new System.Drawing.Size(150, 21);
            this.cboCollectPoint_Other.TabIndex = 9;
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(160, 242);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(112, 16);
            this.label33.TabIndex = 61;
            this.label33.Text = "Collect Point (Other)";
            // 
            // cboSampleFreq
            // 
            this.cboSampleFreq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSampleFreq.DropDownWidth = 150;
            this.cboSampleFreq.Enabled = false;
            this.cboSampleFreq.Location = new System.Drawing.Point(224, 96);
            this.cboSampleFreq.Name = "cboSampleFreq";
            this.cboSampleFreq.Size = new System.Drawing.Size(150, 21);
            this.cboSampleFreq.TabIndex = 18;
            this.cboSampleFreq.Visible = false;
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(376, 98);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(104, 16);
            this.label32.TabIndex = 59;
            this.label32.Text = "Sample Freq(MHz)";
            this.label32.Visible = false;
            // 
            // cboCollectPoint1
            // 
            this.cboCollectPoint1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCollectPoint1.DropDownWidth = 150;
            this.cboCollectPoint1.Enabled = false;
            this.cboCollectPoint1.Location = new System.Drawing.Point(224, 72);
            this.cboCollectPoint1.Name = "cboCollectPoint1";
            this.cboCollectPoint1.Size = new System.Drawing.Size(150, 21);
            this.cboCollectPoint1.TabIndex = 17;
            this.cboCollectPoint1.Visible = false;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(376, 74);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(80, 16);
            this.label23.TabIndex = 57;
            this.label23.Text = "Collect Point 1";
            this.label23.Visible = false;
            // 
            // cboCollectPoint0
            // 
            this.cboCollectPoint0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCollectPoint0.DropDownWidth = 150;
            this.cboCollectPoint0.Enabled = false;
            this.cboCollectPoint0.Location = new System.Drawing.Point(224, 48);
            this.cboCollectPoint0.Name = "cboCollectPoint0";
            this.cboCollectPoint0.Size = new System.Drawing.Size(150, 21);
            this.cboCollectPoint0.TabIndex = 16;
            this.cboCollectPoint0.Visible = false;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(376, 50);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(80, 16);
            this.label18.TabIndex = 55;
            this.label18.Text = "Collect Point 0";
            this.label18.Visible = false;
            // 
            // cboSM_Point
            // 
            this.cboSM_Point.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSM_Point.DropDownWidth = 150;
            this.cboSM_Point.Enabled = false;
            this.cboSM_Point.Location = new System.Drawing.Point(224, 24);
            this.cboSM_Point.Name = "cboSM_Point";
            this.cboSM_Point.Size = new System.Drawing.Size(150, 21);
            this.cboSM_Point.TabIndex = 15;
            this.cboSM_Point.Visible = false;
            this.cboSM_Point.SelectionChangeCommitted += new System.EventHandler(this.cboSM_Point_SelectionChangeCommitted);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(376, 26);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(80, 16);
            this.label17.TabIndex = 53;
            this.label17.Text = "SM Point";
            this.label17.Visible = false;
            // 
            // cboInputToSD
            // 
            this.cboInputToSD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInputToSD.Location = new System.Drawing.Point(8, 120);
            this.cboInputToSD.Name = "cboInputToSD";
            this.cboInputToSD.Size = new System.Drawing.Size(100, 21);
            this.cboInputToSD.TabIndex = 4;
            this.cboInputToSD.SelectionChangeCommitted += new System.EventHandler(this.cboInputToSD_SelectionChangeCommitted);
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(112, 122);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(80, 16);
            this.label25.TabIndex = 48;
            this.label25.Text = "Input to SD";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(112, 218);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(88, 16);
            this.label19.TabIndex = 42;
            this.label19.Text = "FFT Integration";
            // 
            // txtFFT_Integration
            // 
            this.txtFFT_Integration.Location = new System.Drawing.Point(8, 216);
            this.txtFFT_Integration.Name = "txtFFT_Integration";
            this.txtFFT_Integration.TabIndex = 8;
            this.txtFFT_Integration.Text = "";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(112, 194);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(80, 16);
            this.label20.TabIndex = 40;
            this.label20.Text = "Kilo Samples";
            // 
            // txtKiloSamples
            // 
            this.txtKiloSamples.Location = new System.Drawing.Point(8, 192);
            this.txtKiloSamples.Name = "txtKiloSamples";
            this.txtKiloSamples.TabIndex = 7;
            this.txtKiloSamples.Text = "";
            // 
            // cboStartMode
            // 
            this.cboStartMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStartMode.Enabled = false;
            this.cboStartMode.Location = new System.Drawing.Point(8, 72);
            this.cboStartMode.Name = "cboStartMode";
            this.cboStartMode.Size = new System.Drawing.Size(100, 21);
            this.cboStartMode.TabIndex = 2;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(112, 74);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(80, 16);
            this.label26.TabIndex = 28;
            this.label26.Text = "Start Mode";
            // 
            // cboRTC_Select
            // 
            this.cboRTC_Select.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRTC_Select.Enabled = false;
            this.cboRTC_Select.Location = new System.Drawing.Point(8, 96);
            this.cboRTC_Select.Name = "cboRTC_Select";
            this.cboRTC_Select.Size = new System.Drawing.Size(100, 21);
            this.cboRTC_Select.TabIndex = 3;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(112, 98);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(80, 16);
            this.label29.TabIndex = 21;
            this.label29.Text = "RTC Selection";
            // 
            // chkReportRawIQ
            // 
            this.chkReportRawIQ.Location = new System.Drawing.Point(8, 48);
            this.chkReportRawIQ.Name = "chkReportRawIQ";
            this.chkReportRawIQ.Size = new System.Drawing.Size(152, 24);
            this.chkReportRawIQ.TabIndex = 1;
            this.chkReportRawIQ.Text = "Report raw IQ samples";
            // 
            // bnPerformIQ_Capt
            // 
            this.bnPerformIQ_Capt.Location = new System.Drawing.Point(8, 432);
            this.bnPerformIQ_Capt.Name = "bnPerformIQ_Capt";
            this.bnPerformIQ_Capt.Size = new System.Drawing.Size(110, 20);
            this.bnPerformIQ_Capt.TabIndex = 14;
            this.bnPerformIQ_Capt.Text = "Perform Capture";
            // 
            // cboFFT_Config
            // 
            this.cboFFT_Config.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFFT_Config.DropDownWidth = 100;
            this.cboFFT_Config.Location = new System.Drawing.Point(8, 24);
            this.cboFFT_Config.Name = "cboFFT_Config";
            this.cboFFT_Config.Size = new System.Drawing.Size(100, 21);
            this.cboFFT_Config.TabIndex = 0;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(112, 26);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(80, 16);
            this.label31.TabIndex = 13;
            this.label31.Text = "FFT config";
            // 
            // pageCGPSIqCaptureWB
            // 
            this.Controls.Add(this.groupBox2);
            this.Location = new System.Drawing.Point(8, 8);
            this.Name = "pageCGPSIqCaptureWB";
            this.Size = new System.Drawing.Size(288, 472);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
        /// <summary>
        /// SM Point indices 0 to 2 (the dual and single-channel collects) enable both collect-point
        /// boxes and the sample-frequency box and disable the Other box. Index 3 does the reverse.
        /// Any other index, such as -1 with nothing selected, leaves all four states as they are.
        /// The designer also sets these combo boxes to Visible = false, and this handler never
        /// changes visibility.
        /// </summary>
        private void cboSM_Point_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if ((cboSM_Point.SelectedIndex == 0) || (cboSM_Point.SelectedIndex == 1) || (cboSM_Point.SelectedIndex == 2))
            {
                this.cboCollectPoint0.Enabled = true;
                this.cboCollectPoint1.Enabled = true;
                this.cboSampleFreq.Enabled = true;
                this.cboCollectPoint_Other.Enabled = false;
            }
            else if (cboSM_Point.SelectedIndex == 3)
            {
                this.cboCollectPoint0.Enabled = false;
                this.cboCollectPoint1.Enabled = false;
                this.cboSampleFreq.Enabled = false;
                this.cboCollectPoint_Other.Enabled = true;
            }
        }

        /// <summary>
        /// Restores every input to the defaults held in the control Tags, by the same call the
        /// constructor makes.
        /// </summary>
        private void bnReloadDefaults_Click(object sender, System.EventArgs e)
        {
            loadDefaultValues ();
        }

        /// <summary>
        /// Index 0 (RF) disables the two test-source boxes. Every other index enables them,
        /// including TS and -1 with nothing selected. This matches the designer's starting state,
        /// where both boxes are disabled for the RF default.
        /// </summary>
        private void cboInputToSD_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if (cboInputToSD.SelectedIndex == 0)
            {
                txtTestSrcPwr.Enabled = false;
                txtTestSrcDoppShift.Enabled = false;
            }
            else
            {
                txtTestSrcPwr.Enabled = true;
                txtTestSrcDoppShift.Enabled = true;
            }
        }

    }
}
