/*
 * Builds an audio test page on which each button, and some input fields, run a named QLIB audio
 * function with values taken from the page or fixed in code. Each config method fills its combo
 * boxes with label/value pairs and wraps controls or constant values as typed inputs of an
 * ftmAction. Two of those actions also get an output bound to a read-only status box. Each config
 * method then hands a list holding its action to a button and sometimes to its input controls. The
 * constructor must create the controls before any config method runs, and it calls
 * loadDefaultValues_V2 only after every config method has finished.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace QRCT.GUI
{
 	/// <summary>
 	/// Every helper it uses without declaring comes from genericTestApi: AddControl, ComboDataBind,
 	/// Actions2Button, Actions2Control_OnEnter, apiToolTip, testApiTitle and the file-open handler.
 	/// Changing those helpers changes how every binding on this page behaves.
 	/// </summary>
 	public class pageAudio : genericTestApi
	{
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ComboBox cboPath;
		private System.Windows.Forms.Button bnSetPath;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button bnSetVolume;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button bnPlayTones;
		private System.Windows.Forms.TextBox txtHiFreq;
		private System.Windows.Forms.TextBox txtLoFreq;
		private System.Windows.Forms.Button bnStopTones;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button bnDisableDspLb;
		private System.Windows.Forms.Button bnDisablePcmLb;
		private System.Windows.Forms.Button bnDisableSuppression;
		private System.Windows.Forms.Button bnEnableDspLb;
		private System.Windows.Forms.Button bnEnablePcmLb;
		private System.Windows.Forms.Button bnEnableSuppression;
		private System.Windows.Forms.ComboBox cboSoundMethod;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Button bnFileSelect;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txtFileName;
		private System.Windows.Forms.Button bnGetPCMData;
		private System.Windows.Forms.CheckBox chkWavFormat;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtNumBuffers;
		private System.Windows.Forms.TextBox txtVolume;
		/// <summary>
		/// The two I/O path combos and txtIOPathStatus belong to the single action built in
		/// configIOPath. The status box is bound as that action's output, not as something the user
		/// types.
		/// </summary>
		private System.Windows.Forms.ComboBox cboIOPathInput;
		private System.Windows.Forms.ComboBox cboIOPathOutput;
		private System.Windows.Forms.TextBox txtIOPathStatus;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Button bnIOPath;
		/// <summary>
		/// The eight fields from here through txtPCMStatus are the arguments and result of
		/// configEnablePCMWithParams. Unlike most input fields on the page, none of them is
		/// registered through AddControl.
		/// </summary>
		private System.Windows.Forms.TextBox txtPCMNumBuffers;
		private System.Windows.Forms.ComboBox cboPCMRate;
		private System.Windows.Forms.TextBox txtPCMNumChans;
		private System.Windows.Forms.ComboBox cboPCMWidth;
		private System.Windows.Forms.TextBox txtPCMFrameSize;
		private System.Windows.Forms.TextBox txtPCMFilename;
		private System.Windows.Forms.TextBox txtPCMFilepath;
		private System.Windows.Forms.TextBox txtPCMStatus;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.Button bnEnablePCMParams;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		
		/// <summary>
		///	Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Order matters: controls first, then the config methods that bind them, then
		/// loadDefaultValues_V2 at the end.
		/// </summary>
		public pageAudio()
		{
			// Must come first, because every config method below reads control fields that stay
			// null until this call creates them.
			InitializeComponent();

			testApiTitle = "Audio";
			configSetPathControls();
			configSetVolumeControls();
			configDspLoopbackControls();
			configPcmLoopbackControls();
			
			configPlayTonesControls();
			configStopTonesControls();
			
			configNoiseSuppressionControls();

			configCapturePcmDataControls();
			configIOPath();

			configEnablePCMWithParams();
			// Called after all config methods, so every AddControl registration and combo binding
			// above already exists when it runs.
			loadDefaultValues_V2();
		}

		private void configSetPathControls()
		{
			AddControl(cboPath, 0, "Specifies the audio path");

			// Each pair holds a label and a number, and the label starts with that number. Values
			// 0 to 20 sit at matching list positions, but 21, 23, 25 and 27 are absent, so from
			// position 21 position and value differ. Position 21 holds 22, position 23 holds 26,
			// and the last, position 27, holds 31.
			ArrayList items = new ArrayList();
			items.Add(new CFtmDataPair("0 = Handset", 0));
			items.Add(new CFtmDataPair("1 = Handsfree kit", 1));
			items.Add(new CFtmDataPair("2 = Mono headset", 2));
			items.Add(new CFtmDataPair("3 = Stereo headset", 3));
			items.Add(new CFtmDataPair("4 = Analog handsfree kit", 4));
			items.Add(new CFtmDataPair("5 = Stereo DAC", 5));
			items.Add(new CFtmDataPair("6 = Speaker phone", 6));
			items.Add(new CFtmDataPair("7 = TTY Handsfree kit", 7));
			items.Add(new CFtmDataPair("8 = TTY headset", 8));
			items.Add(new CFtmDataPair("9 = TTY VCO", 9));
			items.Add(new CFtmDataPair("10 = TTY HCO", 10));
			
			items.Add(new CFtmDataPair("11 = Bluetooth intercom", 11));
			items.Add(new CFtmDataPair("12 = Bluetooth headset", 12));
			items.Add(new CFtmDataPair("13 = Bluetooth local audio", 13));
			items.Add(new CFtmDataPair("14 = USB audio", 14));
			items.Add(new CFtmDataPair("15 = FM_RADIO_HEADSET", 15));

			items.Add(new CFtmDataPair("16 = FTM_HANDSET", 16));
			items.Add(new CFtmDataPair("17 = FTM_HEADSET", 17));
			items.Add(new CFtmDataPair("18 = FTM_SPEAKER", 18));
			items.Add(new CFtmDataPair("19 = FTM_CARKIT", 19));

			items.Add(new CFtmDataPair("20 = MIC2 to EAR", 20));
			items.Add(new CFtmDataPair("22 = MIC2 to SPKR", 22));
			items.Add(new CFtmDataPair("24 = MIC1 to EAR", 24));
			items.Add(new CFtmDataPair("26 = MIC1 to SPKR", 26));
			items.Add(new CFtmDataPair("28 = MIC2 to HPH_L", 28));
			items.Add(new CFtmDataPair("29 = MIC2 to HPH_R", 29));
			items.Add(new CFtmDataPair("30 = MIC1 to HPH_L", 30));
			items.Add(new CFtmDataPair("31 = MIC1 to HPH_R", 31));

			ComboDataBind(cboPath, items);

			// bind controls
			ftmCtrlData ctrlPath = new ftmCtrlData(cboPath, FTMDATASIZE.FTM_USHORT);

			// prepare actions
			ftmAction action = new ftmAction(this);
			// The selected path is the action's only argument, typed as FTM_USHORT.
			action.addInput(ctrlPath);
			action.apiTestName = "QLIB_FTM_AUDIO_SET_PATH";
			action.testBriefDesp = "Activates a supported audio device in the phone";

			// bind button
			ArrayList actions;
			actions = new ArrayList();
			actions.Add(action);

			// Both bindings receive the same list, so cboPath and the Set Path button trigger one
			// shared action object and the same QLIB_FTM_AUDIO_SET_PATH call.
			Actions2Control_OnEnter(actions, cboPath);
			Actions2Button(actions, bnSetPath);
		}

		private void configSetVolumeControls()
		{
			// Unlike the tone and buffer boxes, the volume box gets no digitOnly_KeyPress handler.
			AddControl(txtVolume, 0, "Specifies the volume");
			
			// bind controls
			ftmCtrlData ctrlVolume = new ftmCtrlData(txtVolume, FTMDATASIZE.FTM_UCHAR);

			// prepare actions
			ftmAction action = new ftmAction(this);
			// Declared FTM_UCHAR, whereas the path uses FTM_USHORT, so the two arguments are sized
			// differently.
			action.addInput(ctrlVolume);
			action.apiTestName = "QLIB_FTM_AUDIO_SET_VOLUME";
			action.testBriefDesp = "sets the RX volume on the current audio path to the specified level.";
			
			// bind button
			ArrayList actions;
			actions = new ArrayList();
			actions.Add(action);

			Actions2Button(actions, bnSetVolume);
			Actions2Control_OnEnter(actions, txtVolume);
		}


		private void configDspLoopbackControls()
		{
			// No control is read here. The argument is the constant 1 wrapped in ftmValueData, so
			// this button always sends the same value. The disable action below differs only in
			// sending 0 to the same function name.
			ftmAction action0 = new ftmAction(this);
			ftmValueData par0 = new ftmValueData(1, FTMDATASIZE.FTM_UCHAR);
			action0.addInput(par0);
			action0.apiTestName = "QLIB_FTM_AUDIO_DSP_LOOPBACK";
			action0.testBriefDesp = "Enables audio loopback in the DSP";
	
            ArrayList actions0 = new ArrayList();
            actions0.Add(action0);
            Actions2Button(actions0, bnEnableDspLb);


			// The disable side needs its own action and its own list, because each button is bound
			// to the list it is given.
			ftmAction action1 = new ftmAction(this);
			ftmValueData par1 = new ftmValueData(0, FTMDATASIZE.FTM_UCHAR);
			action1.addInput(par1);
			action1.apiTestName = "QLIB_FTM_AUDIO_DSP_LOOPBACK";
			action1.testBriefDesp = "Disables audio loopback in the DSP";
	
			ArrayList actions1 = new ArrayList();
			actions1.Add(action1);
            Actions2Button(actions1, bnDisableDspLb);
		}
		
		private void configPcmLoopbackControls()
		{
            // Same enable/disable shape as the DSP loopback, aimed at QLIB_FTM_AUDIO_PCM_LOOPBACK:
            // 1 on the enable button, 0 on the disable button.
            ftmAction action0 = new ftmAction(this);
            ftmValueData par0 = new ftmValueData(1, FTMDATASIZE.FTM_UCHAR);
            action0.addInput(par0);
            action0.apiTestName = "QLIB_FTM_AUDIO_PCM_LOOPBACK";
            action0.testBriefDesp = "Enables PCM loopback in the codec";
	
            ArrayList actions0 = new ArrayList();
            actions0.Add(action0);
            Actions2Button(actions0, bnEnablePcmLb);


   			ftmAction action1 = new ftmAction(this);
			ftmValueData par1 = new ftmValueData(0, FTMDATASIZE.FTM_UCHAR);
			action1.addInput(par1);
			action1.apiTestName = "QLIB_FTM_AUDIO_PCM_LOOPBACK";
			action1.testBriefDesp = "Disables PCM loopback in the codec";
	
			ArrayList actions1 = new ArrayList();
			actions1.Add(action1);
            Actions2Button(actions1, bnDisablePcmLb);
		}


		private void configPlayTonesControls()
		{
			ArrayList actions;

			AddControl(txtHiFreq, "3500", "");
			AddControl(txtLoFreq, "50", "");
			AddControl(cboSoundMethod, 0, "");

			ArrayList items = new ArrayList();
			items.Add(new CFtmDataPair("Voice", 0));
			items.Add(new CFtmDataPair("Key Beep", 1));
			items.Add(new CFtmDataPair("Message ", 2));
			items.Add(new CFtmDataPair("Ring", 3));
			ComboDataBind(cboSoundMethod, items);

			//allow only digits
			txtHiFreq.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);
			// Both frequency boxes share digitOnly_KeyPress, the same handler later attached to
			// txtNumBuffers.
			txtLoFreq.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);

			apiToolTip.SetToolTip(cboSoundMethod, "The Sound Method controls whether a sound is mapped as 'voice', keybeep', etc. This parameter takes an integer. Refer to snddev.h for sound generation methods supported by your product.");
			apiToolTip.SetToolTip(txtLoFreq, "If only one frequency is desired, set the LoFreq parameter to 0.");

			// Inputs are added as high frequency, low frequency, then sound method. With 3500 and
			// 50 in the boxes and Voice selected, the call gets 3500, 50, 0.
			ftmAction action3 = new ftmAction(this);
			ftmCtrlData ctrlpar0 = new ftmCtrlData(txtHiFreq, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrlpar1 = new ftmCtrlData(txtLoFreq, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrlpar2 = new ftmCtrlData(cboSoundMethod, FTMDATASIZE.FTM_USHORT);
			action3.addInput(ctrlpar0);
			action3.addInput(ctrlpar1);
			action3.addInput(ctrlpar2);
			action3.apiTestName = "QLIB_FTM_AUDIO_TONES_PLAY";
			action3.testBriefDesp = "Plays out tones in specified frequencies, using the speaker in the current audio path.";
		
			actions = new ArrayList();
			actions.Add(action3);
			Actions2Button(actions, bnPlayTones);
			// All three controls and the button share one action list, so each of them runs the
			// same three-argument call.
			Actions2Control_OnEnter(actions, txtHiFreq);
			Actions2Control_OnEnter(actions, txtLoFreq);
			Actions2Control_OnEnter(actions, cboSoundMethod);
		}
		
		private void configStopTonesControls()
		{
			// There are no addInput calls, so the stop action carries no arguments. The list is
			// called items here but plays the same role as the actions lists elsewhere.
			ftmAction action = new ftmAction(this);
			action.apiTestName = "QLIB_FTM_AUDIO_TONES_STOP";
			action.testBriefDesp = "Stops the current tone that is being played";

			ArrayList items = new ArrayList();
			items.Add(action);
			Actions2Button(items, bnStopTones);
		}
		

		private void configNoiseSuppressionControls()
		{
			// The numbering is reversed from the loopback methods. Here action1 carries 1 and goes
			// to the Enable button, and action0 carries 0 and goes to Disable, so check both
			// halves when editing.
			ftmAction action1 = new ftmAction(this);
			ftmValueData par1 = new ftmValueData(1, FTMDATASIZE.FTM_UCHAR);
			action1.addInput(par1);
			action1.apiTestName = "QLIB_FTM_AUDIO_NS_CONTROL";
			action1.testBriefDesp = "Turns the noise suppressor on";
			
			ArrayList actions1 = new ArrayList();
			actions1.Add(action1);
			Actions2Button(actions1, bnEnableSuppression);


			ftmAction action0 = new ftmAction(this);
			ftmValueData par0 = new ftmValueData(0, FTMDATASIZE.FTM_UCHAR);
			action0.addInput(par0);
			action0.apiTestName = "QLIB_FTM_AUDIO_NS_CONTROL";
			action0.testBriefDesp = "Turns the noise suppressor off";
			
			ArrayList actions0 = new ArrayList();
			actions0.Add(action0);
			Actions2Button(actions0, bnDisableSuppression);
		}
		
		private void configCapturePcmDataControls()
		{
			AddControl(txtNumBuffers, "", "");

			// Restrict the capture number of buffers to Digits Only
			txtNumBuffers.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);

			// Three inputs in this order: buffer count as FTM_USHORT, the WAV check box as
			// FTM_UCHAR, and the file name as FTM_STRING. The label next to the count says each
			// buffer is 160 samples, so a count of 50 means 8000 samples.
			ftmAction action = new ftmAction(this);
			ftmCtrlData ctrlBuffer = new ftmCtrlData(txtNumBuffers, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrlWavFormat = new ftmCtrlData(chkWavFormat, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData ctrlFileName = new ftmCtrlData(txtFileName, FTMDATASIZE.FTM_STRING);

			action.addInput(ctrlBuffer);
			action.addInput(ctrlWavFormat);
			action.addInput(ctrlFileName);

			action.apiTestName = "QLIB_FTM_AUDIO_CapturePCMandTransferData";
			action.testBriefDesp = "Calls the FTM_AUDIO_PCM_CAPTURE and FTM_AUDIO_GET_PCM_CAPTURE_DATA functions such that the PCM data will be captured and all of the data filled into the file specified by the user.";
			

			ArrayList actions = new ArrayList();
			actions.Add(action);
			Actions2Button(actions, bnGetPCMData);
			Actions2Control_OnEnter(actions, txtNumBuffers);
			Actions2Control_OnEnter(actions, chkWavFormat);
			Actions2Control_OnEnter(actions, txtFileName);

			// The file picker's settings are packed into this struct, stored on bnFileSelect.Tag,
			// and only then is the shared OpenExistFile_OnClick handler attached to that button.
			genericTestApi.OPEN_EXIST_FILE_STRUCT s;
			s = new genericTestApi.OPEN_EXIST_FILE_STRUCT();

			s.checkFileExists = false;
			s.txtBox = txtFileName;
			// Two entries in the WinForms description|pattern form: WAV files first, all files
			// second.
			s.filter = "WAV Files(*.wav)|*.wav|All files(*.*)|*.*";
			// The picker starts in the folder that holds the running executable.
			s.path = Application.StartupPath;
			bnFileSelect.Tag = s;
			bnFileSelect.Click += new EventHandler(this.OpenExistFile_OnClick);
		}

		/// <summary>
		/// Unlike Set Path, this action is bound only to bnIOPath, and it is one of the two actions
		/// on the page that also collects an output.
		/// </summary>
		private void configIOPath()
		{

			AddControl(cboIOPathInput, 0, "Specifies the audio input path");
			ArrayList itemsInput = new ArrayList();
            itemsInput.Add(new CFtmDataPair("0 = Handset Mic(MIC1)", 0));
            itemsInput.Add(new CFtmDataPair("1 = Handset Mic(MIC2)", 1));
			itemsInput.Add(new CFtmDataPair("2 = Digital Mic 1", 2));
            itemsInput.Add(new CFtmDataPair("3 = Digital Mic 2", 3));
            itemsInput.Add(new CFtmDataPair("4 = Digital Mic 3", 4));
            itemsInput.Add(new CFtmDataPair("5 = Digital Mic 4", 5));
			itemsInput.Add(new CFtmDataPair("6 = Aux in(analog)", 6));
			itemsInput.Add(new CFtmDataPair("7 = FM Input (L and R)", 7));
			itemsInput.Add(new CFtmDataPair("8 = Line in Left", 8));
			itemsInput.Add(new CFtmDataPair("9 = Line in Right", 9));
            itemsInput.Add(new CFtmDataPair("10 = Mic 1 and Aux in", 10));
			itemsInput.Add(new CFtmDataPair("11 = Mic 1 and Mic 2", 11));
			itemsInput.Add(new CFtmDataPair("12 = Digital Mic 1 and Mic 2", 12));
            itemsInput.Add(new CFtmDataPair("13 = Digital Mic 3 and Mic 4", 13));
			ComboDataBind(cboIOPathInput, itemsInput);

			AddControl(cboIOPathOutput, 0, "Specifies the audio output path");
			ArrayList itemsOutput = new ArrayList();
			itemsOutput.Add(new CFtmDataPair("0 = Headset Earphone", 0));
            itemsOutput.Add(new CFtmDataPair("1 = Headset Earphone Left", 1));
            itemsOutput.Add(new CFtmDataPair("2 = Headset Mono Differential Output", 2));
			itemsOutput.Add(new CFtmDataPair("3 = Headset Left & Right", 3));
			itemsOutput.Add(new CFtmDataPair("4 = Speaker Phone 1 Left", 4));
			itemsOutput.Add(new CFtmDataPair("5 = Speaker Phone 1 Left & Right", 5));
            itemsOutput.Add(new CFtmDataPair("6 = Speaker Phone 2 Left", 6));
            itemsOutput.Add(new CFtmDataPair("7 = Speaker Phone 2 Left & Right", 7));
			itemsOutput.Add(new CFtmDataPair("8 = Lineout Left", 8));
            itemsOutput.Add(new CFtmDataPair("9 = Lineout Differential Output", 9));
			itemsOutput.Add(new CFtmDataPair("10 = Lineout Left & Right", 10));
			itemsOutput.Add(new CFtmDataPair("11 = Aux Out", 11));
			itemsOutput.Add(new CFtmDataPair("12 = FM Output (L&R)", 12));
            itemsOutput.Add(new CFtmDataPair("13 = HDMI SD0", 13));
            itemsOutput.Add(new CFtmDataPair("14 = HDMI SD1", 14));
            itemsOutput.Add(new CFtmDataPair("15 = HDMI SD2", 15));
            itemsOutput.Add(new CFtmDataPair("16 = HDMI SD3", 16));
            ComboDataBind(cboIOPathOutput, itemsOutput);

			// bind controls
			ftmCtrlData ctrlIn = new ftmCtrlData(cboIOPathInput, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrlOut = new ftmCtrlData(cboIOPathOutput, FTMDATASIZE.FTM_USHORT);
			// The status box is wrapped as FTM_USHORT and added with addOutput rather than
			// addInput, which matches its ReadOnly setting in the designer code.
			ftmCtrlData ctrlStatus = new ftmCtrlData(txtIOPathStatus, FTMDATASIZE.FTM_USHORT);

			// prepare actions
			ftmAction action = new ftmAction(this);
			action.addInput(ctrlIn);
			action.addInput(ctrlOut);
			action.addOutput(ctrlStatus);
			action.apiTestName = "QLIB_FTM_AUDIO_SET_PATH_INPUT_OUTPUT";
			action.testBriefDesp = "Set Audio Input/Output Path";

			// bind button
			ArrayList actions;
			actions = new ArrayList();
			actions.Add(action);

			Actions2Button(actions, bnIOPath);
		}

		private void configEnablePCMWithParams()
		{
			// The rate and width combos get fixed lists. The largest rate, 48000, stays below
			// 65535, the ceiling of the unsigned short that FTM_USHORT names.
			ArrayList items = new ArrayList();
			items.Add(new CFtmDataPair("8000", 8000));
			items.Add(new CFtmDataPair("16000", 16000));
			items.Add(new CFtmDataPair("48000", 48000));
			ComboDataBind(cboPCMRate, items);

			ArrayList items1 = new ArrayList();
			items1.Add(new CFtmDataPair("8", 8));
			items1.Add(new CFtmDataPair("16", 16));
			items1.Add(new CFtmDataPair("24", 24));
			items1.Add(new CFtmDataPair("32", 32));
			ComboDataBind(cboPCMWidth, items1);

			// bind controls
			ftmCtrlData ctrlNumBuffers = new ftmCtrlData(txtPCMNumBuffers, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrlSamplingRate = new ftmCtrlData(cboPCMRate, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrlNumChannels = new ftmCtrlData(txtPCMNumChans, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrlSamplingWidth = new ftmCtrlData(cboPCMWidth, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrlFrameSize = new ftmCtrlData(txtPCMFrameSize, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrlFilename = new ftmCtrlData(txtPCMFilename, FTMDATASIZE.FTM_STRING);
			ftmCtrlData ctrlFilepath = new ftmCtrlData(txtPCMFilepath, FTMDATASIZE.FTM_STRING);
			ftmCtrlData ctrlStatus = new ftmCtrlData(txtPCMStatus, FTMDATASIZE.FTM_USHORT);

			// prepare actions
			ftmAction action = new ftmAction(this);
			// Seven inputs in this order: buffers, rate, channels, width, frame size, file name,
			// file path. The two strings come last, and the status box follows as the only output.
			action.addInput(ctrlNumBuffers);
			action.addInput(ctrlSamplingRate);
			action.addInput(ctrlNumChannels);
			action.addInput(ctrlSamplingWidth);
			action.addInput(ctrlFrameSize);
			action.addInput(ctrlFilename);
			action.addInput(ctrlFilepath);
			action.addOutput(ctrlStatus);
			action.apiTestName = "QLIB_FTM_AUDIO_PCM_ENABLE_WITH_PARAMS";
			action.testBriefDesp = "Enable PCM with parameters";

			// bind button
			ArrayList actions;
			actions = new ArrayList();
			actions.Add(action);

			Actions2Button(actions, bnEnablePCMParams);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only when disposing is true, while base.Dispose runs in both
			// cases. InitializeComponent never assigns components, so the null check is what keeps
			// this from throwing.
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
			this.label1 = new System.Windows.Forms.Label();
			this.bnSetPath = new System.Windows.Forms.Button();
			this.cboPath = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtVolume = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.bnSetVolume = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.bnEnableDspLb = new System.Windows.Forms.Button();
			this.bnDisableDspLb = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.bnEnablePcmLb = new System.Windows.Forms.Button();
			this.bnDisablePcmLb = new System.Windows.Forms.Button();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.bnStopTones = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.txtLoFreq = new System.Windows.Forms.TextBox();
			this.bnPlayTones = new System.Windows.Forms.Button();
			this.txtHiFreq = new System.Windows.Forms.TextBox();
			this.cboSoundMethod = new System.Windows.Forms.ComboBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.bnEnableSuppression = new System.Windows.Forms.Button();
			this.bnDisableSuppression = new System.Windows.Forms.Button();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.txtNumBuffers = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.chkWavFormat = new System.Windows.Forms.CheckBox();
			this.bnFileSelect = new System.Windows.Forms.Button();
			this.label11 = new System.Windows.Forms.Label();
			this.txtFileName = new System.Windows.Forms.TextBox();
			this.bnGetPCMData = new System.Windows.Forms.Button();
			this.cboIOPathInput = new System.Windows.Forms.ComboBox();
			this.cboIOPathOutput = new System.Windows.Forms.ComboBox();
			this.txtIOPathStatus = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.bnIOPath = new System.Windows.Forms.Button();
			this.txtPCMNumBuffers = new System.Windows.Forms.TextBox();
			this.cboPCMRate = new System.Windows.Forms.ComboBox();
			this.txtPCMNumChans = new System.Windows.Forms.TextBox();
			this.cboPCMWidth = new System.Windows.Forms.ComboBox();
			this.txtPCMFrameSize = new System.Windows.Forms.TextBox();
			this.txtPCMFilename = new System.Windows.Forms.TextBox();
			this.txtPCMFilepath = new System.Windows.Forms.TextBox();
			this.txtPCMStatus = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.bnEnablePCMParams = new System.Windows.Forms.Button();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.bnSetPath);
			this.groupBox2.Controls.Add(this.cboPath);
			this.groupBox2.Location = new System.Drawing.Point(8, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(224, 72);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Set Path";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(184, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(27, 16);
			this.label1.TabIndex = 10;
			this.label1.Text = "Path";
			// 
			// bnSetPath
			// 
			this.bnSetPath.Location = new System.Drawing.Point(8, 40);
			this.bnSetPath.Name = "bnSetPath";
			this.bnSetPath.Size = new System.Drawing.Size(110, 20);
			this.bnSetPath.TabIndex = 1;
			this.bnSetPath.Text = "Set Path";
			// 
			// cboPath
			// 
			this.cboPath.Location = new System.Drawing.Point(8, 16);
			this.cboPath.Name = "cboPath";
			this.cboPath.Size = new System.Drawing.Size(168, 21);
			this.cboPath.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtVolume);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.bnSetVolume);
			this.groupBox1.Location = new System.Drawing.Point(8, 88);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(224, 72);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Set Volume";
			// 
			// txtVolume
			// 
			this.txtVolume.Location = new System.Drawing.Point(8, 16);
			this.txtVolume.Name = "txtVolume";
			this.txtVolume.TabIndex = 0;
			this.txtVolume.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(112, 18);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 11;
			this.label2.Text = "Volume";
			// 
			// bnSetVolume
			// 
			this.bnSetVolume.Location = new System.Drawing.Point(8, 40);
			this.bnSetVolume.Name = "bnSetVolume";
			this.bnSetVolume.Size = new System.Drawing.Size(110, 20);
			this.bnSetVolume.TabIndex = 1;
			this.bnSetVolume.Text = "Set Volume";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.bnEnableDspLb);
			this.groupBox3.Controls.Add(this.bnDisableDspLb);
			this.groupBox3.Location = new System.Drawing.Point(8, 168);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(224, 72);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "DSP Loopback";
			// 
			// bnEnableDspLb
			// 
			this.bnEnableDspLb.Location = new System.Drawing.Point(8, 16);
			this.bnEnableDspLb.Name = "bnEnableDspLb";
			this.bnEnableDspLb.Size = new System.Drawing.Size(110, 20);
			this.bnEnableDspLb.TabIndex = 0;
			this.bnEnableDspLb.Text = "Enable DSP LB";
			// 
			// bnDisableDspLb
			// 
			this.bnDisableDspLb.Location = new System.Drawing.Point(8, 40);
			this.bnDisableDspLb.Name = "bnDisableDspLb";
			this.bnDisableDspLb.Size = new System.Drawing.Size(110, 20);
			this.bnDisableDspLb.TabIndex = 1;
			this.bnDisableDspLb.Text = "Disable DSP LB";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.bnEnablePcmLb);
			this.groupBox4.Controls.Add(this.bnDisablePcmLb);
			this.groupBox4.Location = new System.Drawing.Point(8, 248);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(224, 72);
			this.groupBox4.TabIndex = 3;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "PCM Loopback";
			// 
			// bnEnablePcmLb
			// 
			this.bnEnablePcmLb.Location = new System.Drawing.Point(8, 16);
			this.bnEnablePcmLb.Name = "bnEnablePcmLb";
			this.bnEnablePcmLb.Size = new System.Drawing.Size(110, 20);
			this.bnEnablePcmLb.TabIndex = 0;
			this.bnEnablePcmLb.Text = "Enable PCM LB";
			// 
			// bnDisablePcmLb
			// 
			this.bnDisablePcmLb.Location = new System.Drawing.Point(8, 40);
			this.bnDisablePcmLb.Name = "bnDisablePcmLb";
			this.bnDisablePcmLb.Size = new System.Drawing.Size(110, 20);
			this.bnDisablePcmLb.TabIndex = 1;
			this.bnDisablePcmLb.Text = "Disable PCM LB";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.bnStopTones);
			this.groupBox5.Controls.Add(this.label6);
			this.groupBox5.Controls.Add(this.label5);
			this.groupBox5.Controls.Add(this.label4);
			this.groupBox5.Controls.Add(this.txtLoFreq);
			this.groupBox5.Controls.Add(this.bnPlayTones);
			this.groupBox5.Controls.Add(this.txtHiFreq);
			this.groupBox5.Controls.Add(this.cboSoundMethod);
			this.groupBox5.Location = new System.Drawing.Point(240, 8);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(224, 232);
			this.groupBox5.TabIndex = 4;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Tones Play";
			// 
			// bnStopTones
			// 
			this.bnStopTones.Location = new System.Drawing.Point(8, 112);
			this.bnStopTones.Name = "bnStopTones";
			this.bnStopTones.Size = new System.Drawing.Size(110, 20);
			this.bnStopTones.TabIndex = 4;
			this.bnStopTones.Text = "Stop Tones";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(112, 66);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 16);
			this.label6.TabIndex = 9;
			this.label6.Text = "Sound Method";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(112, 42);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 16);
			this.label5.TabIndex = 8;
			this.label5.Text = "Low Freq (Hz)";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(112, 18);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 16);
			this.label4.TabIndex = 7;
			this.label4.Text = "High Freq (Hz)";
			// 
			// txtLoFreq
			// 
			this.txtLoFreq.Location = new System.Drawing.Point(8, 40);
			this.txtLoFreq.Name = "txtLoFreq";
			this.txtLoFreq.TabIndex = 1;
			this.txtLoFreq.Text = "";
			// 
			// bnPlayTones
			// 
			this.bnPlayTones.Location = new System.Drawing.Point(8, 88);
			this.bnPlayTones.Name = "bnPlayTones";
			this.bnPlayTones.Size = new System.Drawing.Size(110, 20);
			this.bnPlayTones.TabIndex = 3;
			this.bnPlayTones.Text = "Play Tones";
			// 
			// txtHiFreq
			// 
			this.txtHiFreq.Location = new System.Drawing.Point(8, 16);
			this.txtHiFreq.Name = "txtHiFreq";
			this.txtHiFreq.TabIndex = 0;
			this.txtHiFreq.Text = "";
			// 
			// cboSoundMethod
			// 
			this.cboSoundMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSoundMethod.Location = new System.Drawing.Point(8, 64);
			this.cboSoundMethod.Name = "cboSoundMethod";
			this.cboSoundMethod.Size = new System.Drawing.Size(100, 21);
			this.cboSoundMethod.TabIndex = 2;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.bnEnableSuppression);
			this.groupBox6.Controls.Add(this.bnDisableSuppression);
			this.groupBox6.Location = new System.Drawing.Point(240, 248);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(224, 72);
			this.groupBox6.TabIndex = 5;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Noise Suppression";
			// 
			// bnEnableSuppression
			// 
			this.bnEnableSuppression.Location = new System.Drawing.Point(8, 16);
			this.bnEnableSuppression.Name = "bnEnableSuppression";
			this.bnEnableSuppression.Size = new System.Drawing.Size(110, 20);
			this.bnEnableSuppression.TabIndex = 0;
			this.bnEnableSuppression.Text = "Enable";
			// 
			// bnDisableSuppression
			// 
			this.bnDisableSuppression.Location = new System.Drawing.Point(8, 40);
			this.bnDisableSuppression.Name = "bnDisableSuppression";
			this.bnDisableSuppression.Size = new System.Drawing.Size(110, 20);
			this.bnDisableSuppression.TabIndex = 1;
			this.bnDisableSuppression.Text = "Disable";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.txtNumBuffers);
			this.groupBox7.Controls.Add(this.label3);
			this.groupBox7.Controls.Add(this.chkWavFormat);
			this.groupBox7.Controls.Add(this.bnFileSelect);
			this.groupBox7.Controls.Add(this.label11);
			this.groupBox7.Controls.Add(this.txtFileName);
			this.groupBox7.Controls.Add(this.bnGetPCMData);
			this.groupBox7.Location = new System.Drawing.Point(8, 328);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(456, 136);
			this.groupBox7.TabIndex = 6;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Capture PCM Data";
			// 
			// txtNumBuffers
			// 
			this.txtNumBuffers.Location = new System.Drawing.Point(8, 58);
			this.txtNumBuffers.Name = "txtNumBuffers";
			this.txtNumBuffers.TabIndex = 1;
			this.txtNumBuffers.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(112, 60);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(240, 16);
			this.label3.TabIndex = 18;
			this.label3.Text = "Number of Buffers (each buffer = 160 samples)";
			// 
			// chkWavFormat
			// 
			this.chkWavFormat.Location = new System.Drawing.Point(8, 80);
			this.chkWavFormat.Name = "chkWavFormat";
			this.chkWavFormat.TabIndex = 2;
			this.chkWavFormat.Text = "Wav Format";
			// 
			// bnFileSelect
			// 
			this.bnFileSelect.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnFileSelect.Location = new System.Drawing.Point(312, 32);
			this.bnFileSelect.Name = "bnFileSelect";
			this.bnFileSelect.Size = new System.Drawing.Size(24, 23);
			this.bnFileSelect.TabIndex = 15;
			this.bnFileSelect.Text = "...";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 16);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(104, 16);
			this.label11.TabIndex = 8;
			this.label11.Text = "File Name";
			// 
			// txtFileName
			// 
			this.txtFileName.Location = new System.Drawing.Point(8, 32);
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.Size = new System.Drawing.Size(304, 20);
			this.txtFileName.TabIndex = 0;
			this.txtFileName.Text = "";
			// 
			// bnGetPCMData
			// 
			this.bnGetPCMData.Location = new System.Drawing.Point(8, 104);
			this.bnGetPCMData.Name = "bnGetPCMData";
			this.bnGetPCMData.Size = new System.Drawing.Size(110, 20);
			this.bnGetPCMData.TabIndex = 3;
			this.bnGetPCMData.Text = "Get PCM Data";
			// 
			// cboIOPathInput
			// 
			this.cboIOPathInput.Location = new System.Drawing.Point(16, 16);
			this.cboIOPathInput.Name = "cboIOPathInput";
			this.cboIOPathInput.Size = new System.Drawing.Size(121, 21);
			this.cboIOPathInput.TabIndex = 7;
			// 
			// cboIOPathOutput
			// 
			this.cboIOPathOutput.Location = new System.Drawing.Point(16, 40);
			this.cboIOPathOutput.Name = "cboIOPathOutput";
			this.cboIOPathOutput.Size = new System.Drawing.Size(121, 21);
			this.cboIOPathOutput.TabIndex = 8;
			// 
			// txtIOPathStatus
			// 
			this.txtIOPathStatus.Location = new System.Drawing.Point(16, 64);
			this.txtIOPathStatus.Name = "txtIOPathStatus";
			this.txtIOPathStatus.ReadOnly = true;
			this.txtIOPathStatus.TabIndex = 9;
			this.txtIOPathStatus.Text = "";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(152, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(40, 23);
			this.label7.TabIndex = 10;
			this.label7.Text = "Input";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(152, 40);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(40, 23);
			this.label8.TabIndex = 11;
			this.label8.Text = "Output";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(152, 64);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(48, 23);
			this.label9.TabIndex = 12;
			this.label9.Text = "Status";
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.bnIOPath);
			this.groupBox8.Controls.Add(this.txtIOPathStatus);
			this.groupBox8.Controls.Add(this.cboIOPathOutput);
			this.groupBox8.Controls.Add(this.label8);
			this.groupBox8.Controls.Add(this.label9);
			this.groupBox8.Controls.Add(this.cboIOPathInput);
			this.groupBox8.Controls.Add(this.label7);
			this.groupBox8.Location = new System.Drawing.Point(472, 8);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(232, 120);
			this.groupBox8.TabIndex = 13;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Set Input/Output Path";
			// 
			// bnIOPath
			// 
			this.bnIOPath.Location = new System.Drawing.Point(16, 88);
			this.bnIOPath.Name = "bnIOPath";
			this.bnIOPath.Size = new System.Drawing.Size(104, 23);
			this.bnIOPath.TabIndex = 13;
			this.bnIOPath.Text = "Set In/Out Path";
			// 
			// txtPCMNumBuffers
			// 
			this.txtPCMNumBuffers.Location = new System.Drawing.Point(16, 16);
			this.txtPCMNumBuffers.Name = "txtPCMNumBuffers";
			this.txtPCMNumBuffers.TabIndex = 14;
			this.txtPCMNumBuffers.Text = "";
			// 
			// cboPCMRate
			// 
			this.cboPCMRate.Location = new System.Drawing.Point(16, 40);
			this.cboPCMRate.Name = "cboPCMRate";
			this.cboPCMRate.Size = new System.Drawing.Size(64, 21);
			this.cboPCMRate.TabIndex = 15;
			// 
			// txtPCMNumChans
			// 
			this.txtPCMNumChans.Location = new System.Drawing.Point(16, 64);
			this.txtPCMNumChans.Name = "txtPCMNumChans";
			this.txtPCMNumChans.TabIndex = 16;
			this.txtPCMNumChans.Text = "";
			// 
			// cboPCMWidth
			// 
			this.cboPCMWidth.Location = new System.Drawing.Point(16, 88);
			this.cboPCMWidth.Name = "cboPCMWidth";
			this.cboPCMWidth.Size = new System.Drawing.Size(64, 21);
			this.cboPCMWidth.TabIndex = 17;
			// 
			// txtPCMFrameSize
			// 
			this.txtPCMFrameSize.Location = new System.Drawing.Point(16, 112);
			this.txtPCMFrameSize.Name = "txtPCMFrameSize";
			this.txtPCMFrameSize.TabIndex = 18;
			this.txtPCMFrameSize.Text = "";
			// 
			// txtPCMFilename
			// 
			this.txtPCMFilename.Location = new System.Drawing.Point(16, 136);
			this.txtPCMFilename.Name = "txtPCMFilename";
			this.txtPCMFilename.TabIndex = 19;
			this.txtPCMFilename.Text = "";
			// 
			// txtPCMFilepath
			// 
			this.txtPCMFilepath.Location = new System.Drawing.Point(16, 160);
			this.txtPCMFilepath.Name = "txtPCMFilepath";
			this.txtPCMFilepath.TabIndex = 20;
			this.txtPCMFilepath.Text = "";
			// 
			// txtPCMStatus
			// 
			this.txtPCMStatus.Location = new System.Drawing.Point(16, 184);
			this.txtPCMStatus.Name = "txtPCMStatus";
			this.txtPCMStatus.ReadOnly = true;
			this.txtPCMStatus.TabIndex = 21;
			this.txtPCMStatus.Text = "";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(128, 16);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(88, 23);
			this.label10.TabIndex = 22;
			this.label10.Text = "# PCM buffers";
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.label18);
			this.groupBox9.Controls.Add(this.label17);
			this.groupBox9.Controls.Add(this.label16);
			this.groupBox9.Controls.Add(this.label15);
			this.groupBox9.Controls.Add(this.label14);
			this.groupBox9.Controls.Add(this.label13);
			this.groupBox9.Controls.Add(this.label12);
			this.groupBox9.Controls.Add(this.bnEnablePCMParams);
			this.groupBox9.Controls.Add(this.txtPCMFrameSize);
			this.groupBox9.Controls.Add(this.txtPCMStatus);
			this.groupBox9.Controls.Add(this.cboPCMWidth);
			this.groupBox9.Controls.Add(this.txtPCMFilename);
			this.groupBox9.Controls.Add(this.txtPCMNumChans);
			this.groupBox9.Controls.Add(this.cboPCMRate);
			this.groupBox9.Controls.Add(this.txtPCMFilepath);
			this.groupBox9.Controls.Add(this.txtPCMNumBuffers);
			this.groupBox9.Controls.Add(this.label10);
			this.groupBox9.Location = new System.Drawing.Point(472, 136);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(232, 240);
			this.groupBox9.TabIndex = 23;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Enable PCM With Params";
			// 
			// bnEnablePCMParams
			// 
			this.bnEnablePCMParams.Location = new System.Drawing.Point(16, 208);
			this.bnEnablePCMParams.Name = "bnEnablePCMParams";
			this.bnEnablePCMParams.Size = new System.Drawing.Size(104, 23);
			this.bnEnablePCMParams.TabIndex = 23;
			this.bnEnablePCMParams.Text = "Enable PCM";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(128, 40);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(80, 23);
			this.label12.TabIndex = 24;
			this.label12.Text = "Sampling Rate";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(128, 64);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(88, 23);
			this.label13.TabIndex = 25;
			this.label13.Text = "# Channels";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(128, 88);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(88, 24);
			this.label14.TabIndex = 26;
			this.label14.Text = "Sampling Width";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(128, 112);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(88, 16);
			this.label15.TabIndex = 27;
			this.label15.Text = "Frame Size";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(128, 144);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(88, 16);
			this.label16.TabIndex = 28;
			this.label16.Text = "Filename";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(128, 168);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(88, 16);
			this.label17.TabIndex = 29;
			this.label17.Text = "File Path";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(128, 192);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(48, 23);
			this.label18.TabIndex = 30;
			this.label18.Text = "Status";
			// 
			// pageAudio
			// 
			this.Controls.Add(this.groupBox9);
			this.Controls.Add(this.groupBox8);
			this.Controls.Add(this.groupBox7);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox6);
			this.Name = "pageAudio";
			this.Size = new System.Drawing.Size(832, 480);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
