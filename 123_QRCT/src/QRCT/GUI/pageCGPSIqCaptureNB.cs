/*
 * Builds a narrowband GPS IQ-capture test page: a group box of combo boxes, check boxes and text
 * boxes whose settings are packed into one test action bound to the Perform Capture button. The
 * constructor lays out the controls. configIQ_CaptureControls then registers them in ctrlTable,
 * fills each combo with label/value pairs, adds digit-only key filtering and tooltips, stores a
 * starting value in most controls' Tag, and lists 29 action inputs in a fixed order. Event
 * handlers enable or disable dependent inputs as the user changes the SD input, the SM point or
 * the auto-center box.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{

	/// <summary>
	/// Derives from genericTestApi, whose ctrlTable, apiToolTip, ComboDataBind, Actions2Button and
	/// loadDefaultValues members this class uses rather than defines.
	/// </summary>
	public class pageCGPSIqCaptureNB : genericTestApi
	{
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button bnFFT_File_Open;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.TextBox txtFFT_File;
		private System.Windows.Forms.Button bnIQ_File_Open;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.TextBox txtIQ_File;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.TextBox txtNB_CenterFreq;
		private System.Windows.Forms.ComboBox cboCollectPoint_Other;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.ComboBox cboSampleFreq;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.ComboBox cboCollectPoint1;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.ComboBox cboCollectPoint0;
		private System.Windows.Forms.Label label18;
		/// <summary>
		/// cboSM_Point, both collect-point combos and cboSampleFreq are created hidden and disabled
		/// in InitializeComponent, alongside their labels.
		/// </summary>
		private System.Windows.Forms.ComboBox cboSM_Point;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.ComboBox cboInputToSD;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox txtFFT_Integration;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox txtKiloSamples;
		private System.Windows.Forms.ComboBox cboStartMode;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.ComboBox cboRTC_Select;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.CheckBox chkReportRawIQ;
		private System.Windows.Forms.Button bnPerformIQ_Capt;
		private System.Windows.Forms.ComboBox cboFFT_Config;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.CheckBox chkNB_AutoCenter;
		private System.Windows.Forms.Button bnReloadDefaults;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtTestSrcDoppShift;
		private System.Windows.Forms.TextBox txtTestSrcPwr;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Order matters: InitializeComponent must create the controls before
		/// configIQ_CaptureControls reads their Name properties and fills them. loadDefaultValues
		/// runs last, after the combo lists, Tags and actions all exist.
		/// </summary>
		public pageCGPSIqCaptureNB()
		{
			InitializeComponent();
			configIQ_CaptureControls();
			testApiTitle = "NB capture";
			loadDefaultValues();
		}
		/// <summary>
		/// Keys each control in ctrlTable by its designer Name string, so renaming a control in the
		/// designer changes its key.
		/// </summary>
		private void configIQ_CaptureControls()
		{
			//setting up control table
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
			ctrlTable.Add(this.txtNB_CenterFreq.Name, this.txtNB_CenterFreq);
			ctrlTable.Add(this.bnPerformIQ_Capt.Name, this.bnPerformIQ_Capt);
			ctrlTable.Add(this.txtIQ_File.Name, this.txtIQ_File);
			ctrlTable.Add(this.txtFFT_File.Name, this.txtFFT_File);
			ctrlTable.Add(this.bnIQ_File_Open.Name, this.bnIQ_File_Open);
			ctrlTable.Add(this.chkNB_AutoCenter.Name, this.chkNB_AutoCenter);

			//configuring combo box values
			ArrayList array = new System.Collections.ArrayList();
			// Every list built here numbers its pairs 0, 1, 2 and so on in list order, so a
			// combo's SelectedIndex equals the pair value. The handlers below rely on this when
			// they compare SelectedIndex with enum values.
			array.Add(new CFtmDataPair("No FFT", 0));
			array.Add(new CFtmDataPair("Report FFT", 1));
			array.Add(new CFtmDataPair("FFT+Hanning", 2));
			ComboDataBind(this.cboFFT_Config, array);

			ArrayList array0 = new System.Collections.ArrayList();
			array0.Add(new CFtmDataPair("GPS RTC", 0));
			array0.Add(new CFtmDataPair("CDMA RTC", 1));
			ComboDataBind(this.cboRTC_Select, array0);

			ArrayList array1 = new System.Collections.ArrayList();
			array1.Add(new CFtmDataPair("Immediate", 0));
			array1.Add(new CFtmDataPair("Sync to FCount", 1));
			ComboDataBind(this.cboStartMode, array1);

			ArrayList array2 = new System.Collections.ArrayList();
			array2.Add(new CFtmDataPair("RF", 0));
			array2.Add(new CFtmDataPair("TS", 1));
			ComboDataBind(this.cboInputToSD, array2);

			ArrayList array3 = new System.Collections.ArrayList();
			array3.Add(new CFtmDataPair("Dual Point SM Collect", 0));
			array3.Add(new CFtmDataPair("Single Point SM Collect, Ch.0", 1));
			array3.Add(new CFtmDataPair("Single Point SM Collect, Ch.1", 2));
			array3.Add(new CFtmDataPair("Any other single point", 3));
			ComboDataBind(this.cboSM_Point, array3);

			ArrayList array4 = new System.Collections.ArrayList();
			array4.Add(new CFtmDataPair("None", 0));
			array4.Add(new CFtmDataPair("Misc bits", 1));
			array4.Add(new CFtmDataPair("BC Output", 2));
			array4.Add(new CFtmDataPair("TS 'I' non-quantized", 3));
			array4.Add(new CFtmDataPair("BC 'I' filter output", 4));
			array4.Add(new CFtmDataPair("BC 'I' non-quantized", 5));
			array4.Add(new CFtmDataPair("BC signal log, lower 16 bits", 6));
			array4.Add(new CFtmDataPair("RTC input, chip and cycle count", 7));
			ComboDataBind(this.cboCollectPoint0, array4);

			ArrayList array5 = new System.Collections.ArrayList();
			array5.Add(new CFtmDataPair("TS 'IQ'", 0));
			array5.Add(new CFtmDataPair("Rx 'IQ' input", 1));
			array5.Add(new CFtmDataPair("Aux 'IQ' input", 2));
			array5.Add(new CFtmDataPair("TS 'Q' non-quantized", 3));
			array5.Add(new CFtmDataPair("BC 'Q' filter output", 4));
			array5.Add(new CFtmDataPair("BC 'Q' non-quantized", 5));
			array5.Add(new CFtmDataPair("BC signal log, upper 16 bits", 6));
			array5.Add(new CFtmDataPair("RTC input, FC", 7));
			ComboDataBind(this.cboCollectPoint1, array5);

			ArrayList array6 = new System.Collections.ArrayList();
			array6.Add(new CFtmDataPair("4bit I at 16.368MHz", 0));
			array6.Add(new CFtmDataPair("4bit Q at 16.368MHz", 1));
			array6.Add(new CFtmDataPair("2bit I & 2bit Q at 16.368MHz", 2));
			array6.Add(new CFtmDataPair("4bit I & 4bit Q at 8.184MHz", 3));
			ComboDataBind(this.cboSampleFreq, array6);

			ArrayList array7 = new System.Collections.ArrayList();
			array7.Add(new CFtmDataPair("2MHz Sample Server", 0));
			array7.Add(new CFtmDataPair("1kHz Searcher", 1));
			ComboDataBind(this.cboCollectPoint_Other, array7);

			//event handlers
			this.txtKiloSamples.KeyPress += new System.Windows.Forms.KeyPressEventHandler(digitOnly_KeyPress);
			// txtKiloSamples, txtFFT_Integration, txtNB_CenterFreq and txtTestSrcPwr share
			// digitOnly_KeyPress; txtTestSrcDoppShift is not given this handler.
			this.txtFFT_Integration.KeyPress += new System.Windows.Forms.KeyPressEventHandler(digitOnly_KeyPress);
			this.txtNB_CenterFreq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(digitOnly_KeyPress);
			this.txtTestSrcPwr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(digitOnly_KeyPress);

			//configuring tooltip
			apiToolTip.SetToolTip(this.cboFFT_Config, "Enables or disables sending FFT data");
			// Several tooltips describe conditions, such as test source fields applying only when
			// the SD input is TS; the SelectionChangeCommitted handlers enforce those conditions
			// through Enabled.
			apiToolTip.SetToolTip(this.chkReportRawIQ, "Enables or disables reporting raw IQ data");
			apiToolTip.SetToolTip(this.cboRTC_Select, "Specifies RTC clock source: GPS vs. CDMA");
			apiToolTip.SetToolTip(this.cboStartMode, "Start Immediately vs. Syncronous to FCount");
			apiToolTip.SetToolTip(this.cboInputToSD, "Specifies input to Sigma Delta: RF vs. TS");
			apiToolTip.SetToolTip(this.txtKiloSamples, "Number of samples collected in multiples of 1024 samples");
			apiToolTip.SetToolTip(this.txtFFT_Integration, "Number of FFT Integrations");
			apiToolTip.SetToolTip(this.cboSM_Point, "Block from which signal collection must be done");
			apiToolTip.SetToolTip(this.cboCollectPoint0, "Defines the collection point for the lower 16 bits of the test output");
			apiToolTip.SetToolTip(this.cboCollectPoint1, "Defines the collection point for the higher 16 bits of the test output");
			apiToolTip.SetToolTip(this.cboSampleFreq, "Specifies the sample frequency in case 'BC signal log' is chosen");
			apiToolTip.SetToolTip(this.cboCollectPoint_Other, "valid only if 'Other' is chosen in SM Point");
			apiToolTip.SetToolTip(this.txtNB_CenterFreq, "Narrowband FFT center frequency in Hz");
			apiToolTip.SetToolTip(this.bnIQ_File_Open, "File open dialog window");
			apiToolTip.SetToolTip(this.txtIQ_File, "Output path and file name to save IQ data");
			apiToolTip.SetToolTip(this.txtFFT_File, "Output path and file name to save FFT data");
			apiToolTip.SetToolTip(this.txtTestSrcPwr, "Specifies the test source power. Applies only when input to SD param = TS");
			apiToolTip.SetToolTip(this.txtTestSrcDoppShift, "Specifies the test source doppler shift in Hz. Applies only when input to SD param = TS");
          
			//binding controls values
			this.cboFFT_Config.Tag = (Int32)(CONST_CGPS_VALID_FFT_CONFIG.CGPS_FFT_DISABLED);
			// Tag types follow the control kind: integers for most combos, booleans for the check
			// boxes and for cboRTC_Select and cboStartMode, and strings for text boxes. For
			// example, txtKiloSamples gets "4", which by its tooltip means 4 × 1024 = 4096
			// samples.
			this.chkReportRawIQ.Tag = true;
			this.cboRTC_Select.Tag = false;
			this.cboStartMode.Tag = false;
			this.cboInputToSD.Tag = (Int32)(CONST_CGPS_SIGMA_DELTA_INPUT.CGPS_SD_INPUT_RF);
			this.txtTestSrcPwr.Tag = "128";
			this.txtTestSrcDoppShift.Tag = "100000";
			this.txtKiloSamples.Tag = "4";
			this.txtFFT_Integration.Tag = "1";
			this.cboSM_Point.Tag = (Int32)(CONST_CGPS_SM_POINT_ONLY3.SINGLE_POINT_COLLECT_3RD);
			this.cboCollectPoint0.Tag = 5;
			this.cboCollectPoint1.Tag = 5;
			this.cboSampleFreq.Tag = (Int32)(CONST_CGPS_SAMPLE_FREQ.FOUR_BITS_I_AND_FOUR_BITS_Q_AT_8_184);
			this.cboCollectPoint_Other.Tag = 1;
			this.chkNB_AutoCenter.Tag = true;
			this.txtNB_CenterFreq.Tag = "2147483648";
			this.txtFFT_File.Tag = @"C:\cgps_fft_nb_collect.txt";
			this.txtIQ_File.Tag = @"C:\cgps_iq_nb_collect.txt";

		    //binding test action
			ftmAction action0 = new ftmAction(this);
			// ftmCtrlData ties an input to a control on this page, while ftmValueData carries a
			// fixed value. Each also names an FTMDATASIZE giving the width of that input.
			ftmCtrlData data0 = new ftmCtrlData(this.cboFFT_Config, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData data1 = new ftmCtrlData(this.chkReportRawIQ, FTMDATASIZE.FTM_UCHAR);
			ftmValueData data2 = new ftmValueData(true, FTMDATASIZE.FTM_UCHAR);	//enableNb
			ftmCtrlData data3 = new ftmCtrlData(this.cboRTC_Select, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData data4 = new ftmCtrlData(this.cboStartMode, FTMDATASIZE.FTM_UCHAR);	//start mode
			ftmValueData data5 = new ftmValueData((Int64)(0), FTMDATASIZE.FTM_ULONG);
			ftmCtrlData data6 = new ftmCtrlData(this.cboInputToSD, FTMDATASIZE.FTM_UCHAR);	//selects input to SD
			ftmValueData data7 = new ftmValueData((Byte)(0), FTMDATASIZE.FTM_UCHAR);
			ftmValueData data8 = new ftmValueData((Byte)(0), FTMDATASIZE.FTM_UCHAR);
			ftmValueData data9 = new ftmValueData((Byte)(0), FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData data10 = new ftmCtrlData(this.txtTestSrcPwr, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData data11 = new ftmCtrlData(this.txtTestSrcDoppShift, FTMDATASIZE.FTM_LONG);
			ftmCtrlData data12 = new ftmCtrlData(this.txtKiloSamples, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData data13 = new ftmCtrlData(this.txtFFT_Integration, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData data14 = new ftmCtrlData(this.cboSM_Point, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData data15 = new ftmCtrlData(this.cboCollectPoint0, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData data16 = new ftmCtrlData(this.cboCollectPoint1, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData data17 = new ftmCtrlData(this.cboSampleFreq, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData data18 = new ftmCtrlData(this.cboCollectPoint_Other, FTMDATASIZE.FTM_UCHAR);
            ftmValueData data19 = new ftmValueData((Byte)(0), FTMDATASIZE.FTM_UCHAR);	//sm off time
            ftmValueData data20 = new ftmValueData((Int16)(1000), FTMDATASIZE.FTM_USHORT);	//time out
			ftmValueData data21 = new ftmValueData((Int64)(0), FTMDATASIZE.FTM_ULONG);		//sw trigger
			ftmCtrlData data22 = new ftmCtrlData(this.txtNB_CenterFreq, FTMDATASIZE.FTM_ULONG);
			ftmValueData data23= new ftmValueData((Byte)(0), FTMDATASIZE.FTM_UCHAR);
			ftmValueData data24 = new ftmValueData((Byte)(0), FTMDATASIZE.FTM_UCHAR);
			ftmValueData data25 = new ftmValueData((Byte)(0), FTMDATASIZE.FTM_UCHAR);
			ftmValueData data26 = new ftmValueData((Byte)(0), FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData data27 = new ftmCtrlData(this.txtIQ_File, FTMDATASIZE.FTM_STRING);
			ftmCtrlData data28 = new ftmCtrlData(this.txtFFT_File, FTMDATASIZE.FTM_STRING);

			// The addInput calls run from data0 to data28, and that order sets each value's
			// position in the action's input list, so moving a call shifts every later position.
			action0.addInput(data0);
			action0.addInput(data1);
			action0.addInput(data2);
			action0.addInput(data3);
			action0.addInput(data4);
			action0.addInput(data5);
			action0.addInput(data6);
			action0.addInput(data7);
			action0.addInput(data8);
			action0.addInput(data9);
			action0.addInput(data10);
			action0.addInput(data11);
			action0.addInput(data12);
			action0.addInput(data13);
			action0.addInput(data14);
			action0.addInput(data15);
			action0.addInput(data16);
			action0.addInput(data17);
			action0.addInput(data18);
			action0.addInput(data19);
			action0.addInput(data20);
			action0.addInput(data21);
			action0.addInput(data22);
			action0.addInput(data23);
			action0.addInput(data24);
			action0.addInput(data25);
			action0.addInput(data26);
			action0.addInput(data27);
			action0.addInput(data28);
			// The action is labelled with the library call name in apiTestName and a one-line
			// description in testBriefDesp.
			action0.apiTestName = "QLIB_DIAG_GPS_START_IQ_TEST_CollectResults";
			action0.testBriefDesp = "Starts an IQ collect at a given point along the GPS and AFLT signal paths, and performs FFT if requested";

			// Actions2Button takes a list of actions; this page binds a single action to
			// bnPerformIQ_Capt.
			ArrayList actions = new ArrayList();
			actions.Add(action0);

			//binding actions to button
			Actions2Button(actions, bnPerformIQ_Capt);

			// Each browse button stores an OPEN_EXIST_FILE_STRUCT in its Tag, naming the text box
			// to fill, the file filter and the starting folder. Both buttons share
			// OpenExistFile_OnClick, so the Tag is the only thing that differs between them.
			// checkFileExists is false, which fits the tooltips calling these output files to be
			// saved.
			genericTestApi.OPEN_EXIST_FILE_STRUCT localVar0 = new genericTestApi.OPEN_EXIST_FILE_STRUCT();
			localVar0.checkFileExists = false;
			localVar0.txtBox = this.txtIQ_File;
			localVar0.filter = "Text files (*.txt)|*.txt|All files(*.*)|*.*";
			localVar0.path = @"..\Databases";
			// This Tag holds the struct rather than a default value, unlike the Tags set above.
			this.bnIQ_File_Open.Tag = localVar0;
			this.bnIQ_File_Open.Click += new System.EventHandler(OpenExistFile_OnClick);

			genericTestApi.OPEN_EXIST_FILE_STRUCT localVar1 = new genericTestApi.OPEN_EXIST_FILE_STRUCT();
			localVar1.checkFileExists = false;
			localVar1.txtBox = this.txtFFT_File;
			localVar1.filter = "Text files (*.txt)|*.txt|All files(*.*)|*.*";
			localVar1.path = @"..\Databases";
			this.bnFFT_File_Open.Tag = localVar1;
			this.bnFFT_File_Open.Click += new System.EventHandler(OpenExistFile_OnClick);		
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only when disposing is true; the base class is
			// disposed in either case.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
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
			this.chkNB_AutoCenter = new System.Windows.Forms.CheckBox();
			this.bnFFT_File_Open = new System.Windows.Forms.Button();
			this.label28 = new System.Windows.Forms.Label();
			this.txtFFT_File = new System.Windows.Forms.TextBox();
			this.bnIQ_File_Open = new System.Windows.Forms.Button();
			this.label44 = new System.Windows.Forms.Label();
			this.txtIQ_File = new System.Windows.Forms.TextBox();
			this.label37 = new System.Windows.Forms.Label();
			this.txtNB_CenterFreq = new System.Windows.Forms.TextBox();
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
			this.groupBox2.Controls.Add(this.chkNB_AutoCenter);
			this.groupBox2.Controls.Add(this.bnFFT_File_Open);
			this.groupBox2.Controls.Add(this.label28);
			this.groupBox2.Controls.Add(this.txtFFT_File);
			this.groupBox2.Controls.Add(this.bnIQ_File_Open);
			this.groupBox2.Controls.Add(this.label44);
			this.groupBox2.Controls.Add(this.txtIQ_File);
			this.groupBox2.Controls.Add(this.label37);
			this.groupBox2.Controls.Add(this.txtNB_CenterFreq);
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
			this.groupBox2.Text = "Narrowband Capture";
			// 
			// txtTestSrcPwr
			// 
			this.txtTestSrcPwr.Enabled = false;
			this.txtTestSrcPwr.Location = new System.Drawing.Point(8, 144);
			this.txtTestSrcPwr.Name = "txtTestSrcPwr";
			this.txtTestSrcPwr.TabIndex = 99;
			this.txtTestSrcPwr.Text = "";
			// 
			// txtTestSrcDoppShift
			// 
			this.txtTestSrcDoppShift.Enabled = false;
			this.txtTestSrcDoppShift.Location = new System.Drawing.Point(8, 168);
			this.txtTestSrcDoppShift.Name = "txtTestSrcDoppShift";
			this.txtTestSrcDoppShift.TabIndex = 98;
			this.txtTestSrcDoppShift.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(112, 170);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(160, 14);
			this.label2.TabIndex = 97;
			this.label2.Text = "Test Source Doppler Shift (Hz)";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(112, 146);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(152, 16);
			this.label1.TabIndex = 95;
			this.label1.Text = "Test Source Power (0 to 255)";
			// 
			// bnReloadDefaults
			// 
			this.bnReloadDefaults.Location = new System.Drawing.Point(136, 432);
			this.bnReloadDefaults.Name = "bnReloadDefaults";
			this.bnReloadDefaults.Size = new System.Drawing.Size(110, 20);
			this.bnReloadDefaults.TabIndex = 17;
			this.bnReloadDefaults.Text = "Reload Defaults";
			this.bnReloadDefaults.Click += new System.EventHandler(this.bnReloadDefaults_Click);
			// 
			// chkNB_AutoCenter
			// 
			this.chkNB_AutoCenter.Location = new System.Drawing.Point(8, 264);
			this.chkNB_AutoCenter.Name = "chkNB_AutoCenter";
			this.chkNB_AutoCenter.Size = new System.Drawing.Size(136, 24);
			this.chkNB_AutoCenter.TabIndex = 10;
			this.chkNB_AutoCenter.Text = "NB Auto Center Freq";
			this.chkNB_AutoCenter.CheckedChanged += new System.EventHandler(this.chkNB_AutoCenter_CheckedChanged);
			// 
			// bnFFT_File_Open
			// 
			this.bnFFT_File_Open.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnFFT_File_Open.Location = new System.Drawing.Point(224, 400);
			this.bnFFT_File_Open.Name = "bnFFT_File_Open";
			this.bnFFT_File_Open.Size = new System.Drawing.Size(24, 23);
			this.bnFFT_File_Open.TabIndex = 15;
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
			this.txtFFT_File.TabIndex = 14;
			this.txtFFT_File.Text = "";
			// 
			// bnIQ_File_Open
			// 
			this.bnIQ_File_Open.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnIQ_File_Open.Location = new System.Drawing.Point(224, 360);
			this.bnIQ_File_Open.Name = "bnIQ_File_Open";
			this.bnIQ_File_Open.Size = new System.Drawing.Size(24, 23);
			this.bnIQ_File_Open.TabIndex = 13;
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
			this.txtIQ_File.TabIndex = 12;
			this.txtIQ_File.Text = "";
			// 
			// label37
			// 
			this.label37.Location = new System.Drawing.Point(112, 290);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(112, 16);
			this.label37.TabIndex = 69;
			this.label37.Text = "NB Center Freq(Hz)";
			// 
			// txtNB_CenterFreq
			// 
			this.txtNB_CenterFreq.Location = new System.Drawing.Point(8, 288);
			this.txtNB_CenterFreq.Name = "txtNB_CenterFreq";
			this.txtNB_CenterFreq.TabIndex = 11;
			this.txtNB_CenterFreq.Text = "";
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
			this.bnPerformIQ_Capt.TabIndex = 16;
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
			// pageCGPSIqCaptureNB
			// 
			this.Controls.Add(this.groupBox2);
			this.Location = new System.Drawing.Point(8, 8);
			this.Name = "pageCGPSIqCaptureNB";
			this.Size = new System.Drawing.Size(296, 600);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Compares SelectedIndex with enum members, so the order of the cboSM_Point list must
		/// match those members. The first three values enable collect points 0 and 1 and the sample
		/// frequency and disable the "Other" combo; SINGLE_POINT_COLLECT_3RD does the reverse. Any
		/// other index, such as -1, leaves every Enabled state unchanged.
		/// </summary>
		private void cboSM_Point_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// cboSM_Point starts hidden and disabled, so the user cannot commit a selection to
			// reach this test until the control is shown and enabled. SelectionChangeCommitted is
			// raised by user selection, not by setting SelectedIndex from code.
			if(this.cboSM_Point.SelectedIndex == (Int32)(CONST_CGPS_SM_POINT_ONLY3.DUAL_POINT_COLLECT) ||
				this.cboSM_Point.SelectedIndex == (Int32)(CONST_CGPS_SM_POINT_ONLY3.SINGLE_POINT_COLLECT_0ST) ||
				this.cboSM_Point.SelectedIndex == (Int32)(CONST_CGPS_SM_POINT_ONLY3.SINGLE_POINT_COLLECT_1ST))
			{
				//these are enabled
				this.cboCollectPoint0.Enabled = true;
				this.cboCollectPoint1.Enabled = true;
				this.cboSampleFreq.Enabled = true;

				// The "Other" collect point applies only when SM Point is the fourth choice, as
				// its tooltip says, so it is turned off for the first three.
				this.cboCollectPoint_Other.Enabled = false;
			}
			else if(this.cboSM_Point.SelectedIndex == (Int32)(CONST_CGPS_SM_POINT_ONLY3.SINGLE_POINT_COLLECT_3RD))
			{
				//these are disabled
				this.cboCollectPoint0.Enabled = false;
				// The same three combos are switched as a group in both branches; keep the two
				// branches symmetric when adding a dependent control.
				this.cboCollectPoint1.Enabled = false;
				this.cboSampleFreq.Enabled = false;

				//this is enabled
				this.cboCollectPoint_Other.Enabled = true;
			}
		}

		/// <summary>
		/// Both branches write the same text, so toggling the box discards any frequency the user
		/// typed and only ReadOnly differs. CheckedChanged also fires when Checked is set from
		/// code, so applying a default that changes the box runs this handler too.
		/// </summary>
		private void chkNB_AutoCenter_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.chkNB_AutoCenter.Checked == true)
			{
				this.txtNB_CenterFreq.ReadOnly = true;
				// Auto-centre locks the box to this fixed text instead of clearing it, so the
				// ULONG input bound to txtNB_CenterFreq still has a number to read.
				this.txtNB_CenterFreq.Text = "2147483648";
			}
			else
			{
				this.txtNB_CenterFreq.ReadOnly = false;
				this.txtNB_CenterFreq.Text = "2147483648";
			}
		}

		/// <summary>
		/// Reapplies defaults through the same base method the constructor calls last.
		/// </summary>
		private void bnReloadDefaults_Click(object sender, System.EventArgs e)
		{
			loadDefaultValues();
		}

		/// <summary>
		/// Any index other than RF enables the test source fields. For example, choosing TS (pair
		/// value 1) enables both boxes, and RF (value 0) disables them. The designer starts both
		/// boxes disabled, which matches the RF default in cboInputToSD's Tag.
		/// </summary>
		private void cboInputToSD_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// This compares SelectedIndex, not the bound pair value; that works only because the
			// SD input list orders RF at 0 and TS at 1.
			if(this.cboInputToSD.SelectedIndex == (Int32)(CONST_CGPS_SIGMA_DELTA_INPUT.CGPS_SD_INPUT_RF))
			{
				this.txtTestSrcPwr.Enabled = false;
				this.txtTestSrcDoppShift.Enabled = false;
			}
			else
			{
				// SelectionChangeCommitted does not fire when the selection is changed from code,
				// so a default load that picks TS would not pass through this branch.
				this.txtTestSrcPwr.Enabled = true;
				this.txtTestSrcDoppShift.Enabled = true;
			}
		}

	}
}
