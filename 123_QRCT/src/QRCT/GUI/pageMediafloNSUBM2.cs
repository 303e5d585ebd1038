/*
 * Builds a WinForms test page for a set of MediaFLO non-signaling commands, with each command
 * wired to its own button. The constructor creates the designer controls and then runs one setup
 * method per command. Each setup method registers its controls in the inherited ctrlTable, fills
 * drop-down lists with text/value pairs, and stores preset values in the controls' Tag. It then
 * hands a named ftmAction, with its inputs and outputs in order, to Actions2Button for that
 * command's button. Four more pages are hosted as tabs in an ActiveX tab control, and
 * loadDefaultValues runs last, after every control is registered and preset.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageMediafloNSUBM2.
	/// </summary>
	public class pageMediafloNSUBM2 : genericTestApi
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button bnStartNS;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button bnAcquireFloSystem;
		private System.Windows.Forms.Button bnActivateFlow;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button bnDeactivate;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtDeactFlowId;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtFreqKhz;
		private System.Windows.Forms.Button bnSetFreqAndBw;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.Button bnDeactivateAll;
		/// <summary>
		/// ActiveX tab control on the right of the page; the constructor inserts the four sub-pages
		/// into it by their window handles.
		/// </summary>
		private AxXtremeSuiteControls.AxTabControl MediafloNsTabControl;

		/// <summary>
		/// Tab positions passed to InsertItem, 0 to 3, so the four pages appear in the order they
		/// are created in the constructor.
		/// </summary>
		int ConfigPageNum = 0;
		int GetInfoPageNum = 1;
		int MlcStatsPageNum = 2;
		int ContChanPageNum = 3;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox cboBandwidth;
		private System.Windows.Forms.ComboBox cboActivateBinding;
		private System.Windows.Forms.TextBox txtActivateFlowId;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtWaitTime;
		private System.Windows.Forms.TextBox txtLocal;
		private System.Windows.Forms.TextBox txtWide;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtMlcId;
		private System.Windows.Forms.TextBox txtBothLayers;
		private System.Windows.Forms.TextBox txtStreamId;
		private System.Windows.Forms.TextBox txtSystem;
		private System.Windows.Forms.TextBox txtInterleave;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox txtActivateWaitTime;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Button bnInitRF;
		private System.Windows.Forms.TextBox txtInitFreq;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.ComboBox cboInitBW;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboSetBandwidth;
		private System.Windows.Forms.ComboBox cboInitRfMode;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.ComboBox cboFFTSize;
		private System.Windows.Forms.ComboBox cboCPLength;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.ComboBox cboPPC;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.ComboBox cboPilotPattern;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.ComboBox cboAdaptThresh;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.ComboBox cboICMode;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.ComboBox cboDMTTMode;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Button bnConfigOptions;

		/// <summary>
		/// Constructer
		/// </summary>
		public pageMediafloNSUBM2()
		{
			// Must run first: every setup method below uses the designer-created controls, and a
			// null field there would throw a NullReferenceException.
			InitializeComponent();
			testApiTitle = "MediaFLO NS UBM2 APIs";
			// Each setup method registers a different group of controls and sets its own presets,
			// so all of them must finish before loadDefaultValues at the end of the constructor.
			ConfigOptions();
			InitializeRF();
			StartNS();
			SetFreqAndBandwidth();
			AcquireFloSystems();
			ActivateFlow();
			DeactivateFlow();
			DeactivateAllFlows();
			pageMediafloNSConfigUBM2 firstPage = new pageMediafloNSConfigUBM2();
			pageMediafloNSGetInfoUBM2 secondPage = new pageMediafloNSGetInfoUBM2();
			pageMediafloNSMlcStats thirdPage = new pageMediafloNSMlcStats();
			pageMediafloNSControlChan fourthPage = new pageMediafloNSControlChan();
			// Each page is parented to the tab control before its Handle is read below; reading
			// Handle creates the page's window if it does not exist yet.
			firstPage.Parent = MediafloNsTabControl;
			secondPage.Parent = MediafloNsTabControl;
			thirdPage.Parent = MediafloNsTabControl;
			fourthPage.Parent = MediafloNsTabControl;

			// Only the first inserted item is kept, so that the Config tab can be marked selected
			// once all four items are in place.
			XtremeSuiteControls.TabControlItem item = MediafloNsTabControl.InsertItem(ConfigPageNum, firstPage.testApiTitle, firstPage.Handle.ToInt32(), 0);
			MediafloNsTabControl.InsertItem(GetInfoPageNum, secondPage.testApiTitle, secondPage.Handle.ToInt32(), 0);
			MediafloNsTabControl.InsertItem(MlcStatsPageNum, thirdPage.testApiTitle, thirdPage.Handle.ToInt32(), 0);
			MediafloNsTabControl.InsertItem(ContChanPageNum, fourthPage.testApiTitle, fourthPage.Handle.ToInt32(), 0);
			item.Selected = true;
			// Runs after every setup method has registered its controls in ctrlTable and set its
			// Tag presets.
			loadDefaultValues();
		}

		// Config Options
		private void ConfigOptions() 
		{                        
			// Registers each combo under its Name; the same controls are then bound to lists,
			// preset and wrapped as action inputs below.
			ctrlTable.Add(cboFFTSize.Name, cboFFTSize);
			ctrlTable.Add(cboCPLength.Name, cboCPLength);
			ctrlTable.Add(cboPPC.Name, cboPPC);
			ctrlTable.Add(cboPilotPattern.Name, cboPilotPattern);
			ctrlTable.Add(cboAdaptThresh.Name, cboAdaptThresh);
			ctrlTable.Add(cboICMode.Name, cboICMode);
			ctrlTable.Add(cboDMTTMode.Name, cboDMTTMode);

			ArrayList dataList = new ArrayList();
			dataList.Add(new CFtmDataPair("2K", FTM_MEDIAFLO_FFT_SIZE.FTM_MFLO_2K_FFT) );
			dataList.Add(new CFtmDataPair("4K", FTM_MEDIAFLO_FFT_SIZE.FTM_MFLO_4K_FFT) );
			dataList.Add(new CFtmDataPair("8K", FTM_MEDIAFLO_FFT_SIZE.FTM_MFLO_8K_FFT) );
			ComboDataBind(cboFFTSize, dataList);

			dataList = new ArrayList();
			dataList.Add(new CFtmDataPair("1/16", FTM_MEDIAFLO_CP_LENGTH.FTM_MFLO_1_16_CP_LENGTH) );
			dataList.Add(new CFtmDataPair("1/8", FTM_MEDIAFLO_CP_LENGTH.FTM_MFLO_1_8_CP_LENGTH) );
			dataList.Add(new CFtmDataPair("3/16", FTM_MEDIAFLO_CP_LENGTH.FTM_MFLO_3_16_CP_LENGTH) );
			dataList.Add(new CFtmDataPair("1/4", FTM_MEDIAFLO_CP_LENGTH.FTM_MFLO_1_4_CP_LENGTH) );
			ComboDataBind(cboCPLength, dataList);

			dataList = new ArrayList();
			// PPC uses plain 0/1 ints rather than an enum member as the value sent for each
			// choice.
			dataList.Add(new CFtmDataPair("No PPC Symbols", 0 ));
			dataList.Add(new CFtmDataPair("PPC Symbols", 1 ));
			ComboDataBind(cboPPC, dataList);

			dataList = new ArrayList();
			dataList.Add(new CFtmDataPair("(2, 6)", FTM_MFLO_PILOT_PATTERN.FTM_MFLO_2_6_PILOT_PATTERN) );
			dataList.Add(new CFtmDataPair("(0, 3, 6)", FTM_MFLO_PILOT_PATTERN.FTM_MFLO_0_3_6_PILOT_PATTERN) );
			ComboDataBind(cboPilotPattern, dataList);

			dataList = new ArrayList();
			dataList.Add(new CFtmDataPair("Disabled", 0));
			dataList.Add(new CFtmDataPair("Enabled", 1));
			ComboDataBind(cboAdaptThresh, dataList);

			dataList = new ArrayList();
			dataList.Add(new CFtmDataPair("Disabled", 0));
			dataList.Add(new CFtmDataPair("Fixed Enabled", 1));
			// Values are not contiguous: the third entry, "Dynamic", sends 3, so selecting index 2
			// sends value 3.
			dataList.Add(new CFtmDataPair("Dynamic", 3));
			ComboDataBind(cboICMode, dataList);

			dataList = new ArrayList();
			dataList.Add(new CFtmDataPair("Disabled", FTM_MFLO_DMTT_MODE.FTM_MFLO_DMTT_DISABLED));
			dataList.Add(new CFtmDataPair("Legacy", FTM_MFLO_DMTT_MODE.FTM_MFLO_DMTT_LEGACY));
			dataList.Add(new CFtmDataPair("TDM2 (rDSP Not Used)", FTM_MFLO_DMTT_MODE.FTM_MFLO_DMTT_W_TDM2_DS_ASSISTED_RDSP_NOT_USED));
			dataList.Add(new CFtmDataPair("TDM2 (rDSP Used)", FTM_MFLO_DMTT_MODE.FTM_MFLO_DMTT_W_TDM2_DS_ASSISTED_RDSP_USED));
			dataList.Add(new CFtmDataPair("TPC Based", FTM_MFLO_DMTT_MODE.FTM_MFLO_DMTT_TPC_BASED));
			ComboDataBind(cboDMTTMode, dataList);

			// Preset values (use index)
			cboFFTSize.Tag = 1;
			// Combo Tags are list indexes, as the comment above says: cboFFTSize's 1 picks "4K",
			// this 3 picks "1/4", and cboDMTTMode's 2 picks "TDM2 (rDSP Not Used)".
			cboCPLength.Tag = 3;
			cboPPC.Tag = 0;
			cboPilotPattern.Tag = 0;
			cboAdaptThresh.Tag = 0;
			// Index 1 here is "Fixed Enabled", which sends value 1.
			cboICMode.Tag = 1;
			cboDMTTMode.Tag = 2;

			// Actions
			ftmAction act_config_options = new ftmAction(this);
			act_config_options.apiTestName = "QLIB_FTM_MFLO_NS_SET_CONFIG_OPTIONS";
			act_config_options.testBriefDesp = "MediaFLO Set Config Options";

			/* ftmCtrlData(Control desp, FTMDATASIZE varSize) */
			ftmCtrlData fft_size = new ftmCtrlData(cboFFTSize, FTMDATASIZE.FTM_UCHAR);
			// All seven options are sized FTM_UCHAR, so each list value has to fit an unsigned
			// char; the largest plain value is IC mode's 3.
			ftmCtrlData cp_length = new ftmCtrlData(cboCPLength, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData ppc_present = new ftmCtrlData(cboPPC, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData pilot_pattern = new ftmCtrlData(cboPilotPattern, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData adaptive_thresh = new ftmCtrlData(cboAdaptThresh, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData ic_mode = new ftmCtrlData(cboICMode, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData dmtt_mode = new ftmCtrlData(cboDMTTMode, FTMDATASIZE.FTM_UCHAR);

			// Inputs are added in the field order FFT size, CP length, PPC, pilot pattern,
			// adaptive threshold, IC mode, DMTT mode; keep this order when editing.
			act_config_options.addInput(fft_size);
			act_config_options.addInput(cp_length);
			act_config_options.addInput(ppc_present);
			act_config_options.addInput(pilot_pattern);
			act_config_options.addInput(adaptive_thresh);
			act_config_options.addInput(ic_mode);
			act_config_options.addInput(dmtt_mode);

			ArrayList actionList = new ArrayList();
			actionList.Add(act_config_options);
			// The button gets a list holding just this one action.
			Actions2Button(actionList, bnConfigOptions);
		}

		// Initialize RF
		private void InitializeRF()
		{
			ctrlTable.Add(cboInitRfMode.Name, cboInitRfMode);
			ctrlTable.Add(txtInitFreq.Name, txtInitFreq);
			ctrlTable.Add(cboInitBW.Name, cboInitBW);

			ArrayList dataList = new ArrayList();
			// Each entry pairs the text shown with the enum member that is sent when it is
			// selected.
			dataList.Add(new CFtmDataPair("VHF", FTM_MEDIAFLO_RF_MODE.FTM_MFLO_VHF));
			dataList.Add(new CFtmDataPair("UHF", FTM_MEDIAFLO_RF_MODE.FTM_MFLO_UHF));
			dataList.Add(new CFtmDataPair("US", FTM_MEDIAFLO_RF_MODE.FTM_MFLO_US));
			dataList.Add(new CFtmDataPair("L_Band", FTM_MEDIAFLO_RF_MODE.FTM_MFLO_L_BAND));
			ComboDataBind(cboInitRfMode, dataList);
			
			dataList = new ArrayList();
			dataList.Add(new CFtmDataPair("5Mhz", FTM_MEDIAFLO_BANDWIDTH.FTM_MFLO_5_MHZ_BW));
			dataList.Add(new CFtmDataPair("6Mhz", FTM_MEDIAFLO_BANDWIDTH.FTM_MFLO_6_MHZ_BW));
			dataList.Add(new CFtmDataPair("7Mhz", FTM_MEDIAFLO_BANDWIDTH.FTM_MFLO_7_MHZ_BW));
			dataList.Add(new CFtmDataPair("8Mhz", FTM_MEDIAFLO_BANDWIDTH.FTM_MFLO_8_MHZ_BW));
			ComboDataBind(cboInitBW, dataList);

			// Preset values (use index)                      
			cboInitRfMode.Tag = 2;
			// Frequency for this command is in kHz, per its "Freq(kHz)" label. With
			// cboInitRfMode's index 2 ("US") and cboInitBW's index 1 ("6Mhz"), the defaults ask
			// for 707000 kHz at 6 MHz.
			txtInitFreq.Tag = "707000";
			cboInitBW.Tag = 1;

			// Actions			
			ftmAction actInitRf = new ftmAction(this);
			actInitRf.apiTestName = "QLIB_FTM_MFLO_NS_INITIALIZE_RF";
			actInitRf.testBriefDesp = "Initialize MediaFLO RF";

			/* ftmCtrlData(Control desp, FTMDATASIZE varSize) */
			ftmCtrlData rfmode = new ftmCtrlData(cboInitRfMode, FTMDATASIZE.FTM_UCHAR);
			// The frequency is sent as FTM_ULONG while mode and bandwidth are FTM_UCHAR; the
			// inputs go in the order mode, frequency, bandwidth.
			ftmCtrlData freq = new ftmCtrlData(txtInitFreq, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData bw = new ftmCtrlData(cboInitBW, FTMDATASIZE.FTM_UCHAR);

			actInitRf.addInput(rfmode);
			actInitRf.addInput(freq);
			actInitRf.addInput(bw);

			ArrayList actionList = new ArrayList();
			actionList.Add(actInitRf);
			Actions2Button(actionList, bnInitRF);
		}

		// Start NS
		private void StartNS()
		{			
			// No inputs or outputs, so this method adds nothing to ctrlTable and the button runs
			// the action as is.
			ftmAction actStartNS = new ftmAction(this);
			actStartNS.apiTestName = "QLIB_FTM_MFLO_NS_SET_NS_MODE";
			actStartNS.testBriefDesp = "Start MediaFLO Non-Signaling Mode";
			
			ArrayList actionList = new ArrayList();
			actionList.Add(actStartNS);
			Actions2Button(actionList, bnStartNS);
		}

		// Set Freq and Bandwidth
		private void SetFreqAndBandwidth()
		{
			ctrlTable.Add(txtFreqKhz.Name, txtFreqKhz);
			ctrlTable.Add(cboSetBandwidth.Name, cboSetBandwidth);

			ArrayList dataList = new ArrayList();
			// Same four bandwidth choices as Initialize RF, bound to a separate combo so the two
			// commands can be set independently.
			dataList.Add(new CFtmDataPair("5Mhz", FTM_MEDIAFLO_BANDWIDTH.FTM_MFLO_5_MHZ_BW));
			dataList.Add(new CFtmDataPair("6Mhz", FTM_MEDIAFLO_BANDWIDTH.FTM_MFLO_6_MHZ_BW));
			dataList.Add(new CFtmDataPair("7Mhz", FTM_MEDIAFLO_BANDWIDTH.FTM_MFLO_7_MHZ_BW));
			dataList.Add(new CFtmDataPair("8Mhz", FTM_MEDIAFLO_BANDWIDTH.FTM_MFLO_8_MHZ_BW));
			ComboDataBind(cboSetBandwidth, dataList);
			
			// Preset values (use index)
			txtFreqKhz.Tag = "707000000";
			// Despite the field name, this box is labelled "Freq(Hz)". The preset 707000000 Hz is
			// the same 707 MHz as the 707000 kHz Initialize RF preset, and it fits FTM_ULONG,
			// whose maximum is 4294967295. Index 1 again selects "6Mhz".
			cboSetBandwidth.Tag = 1;

			// Actions
			ftmAction actSetFreqBw = new ftmAction(this);
			actSetFreqBw.apiTestName = "QLIB_FTM_MFLO_NS_TUNE_FREQ_AND_BW";
			actSetFreqBw.testBriefDesp = "Tune Frequency and Bandwidth";
			
			// Frequency goes first and bandwidth second in this command's inputs.
			ftmCtrlData freq = new ftmCtrlData(txtFreqKhz, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData bw = new ftmCtrlData(cboSetBandwidth, FTMDATASIZE.FTM_UCHAR);

			actSetFreqBw.addInput(freq);
			actSetFreqBw.addInput(bw);

			ArrayList actionList = new ArrayList();
			actionList.Add(actSetFreqBw);
			Actions2Button(actionList, bnSetFreqAndBw);
		}

		// Acquire Flo Systems
		private void AcquireFloSystems()
		{
			// Wait time is the only input; the Local and Wide boxes are registered so the action
			// can write its results into them.
			ctrlTable.Add(txtWaitTime.Name, txtWaitTime);
			ctrlTable.Add(txtLocal.Name, txtLocal);
			ctrlTable.Add(txtWide.Name, txtWide);

			// Preset values (use index)
			txtWaitTime.Tag = "0";			

			// Actions
			ftmAction actAcquireFlo = new ftmAction(this);
			actAcquireFlo.apiTestName = "QLIB_FTM_MFLO_NS_ACQUIRE_FLO_SYSTEM";
			actAcquireFlo.testBriefDesp = "Perform a FLO system acquisition";

			/* ftmCtrlData(Control desp, FTMDATASIZE varSize) */
			ftmCtrlData wait_time = new ftmCtrlData(txtWaitTime, FTMDATASIZE.FTM_USHORT);

			actAcquireFlo.addInput(wait_time);

			// Both results are strings shown in read-only boxes, so the user cannot type into
			// them.
			ftmCtrlData local = new ftmCtrlData(txtLocal, FTMDATASIZE.FTM_STRING);
			ftmCtrlData wide = new ftmCtrlData(txtWide, FTMDATASIZE.FTM_STRING);
			actAcquireFlo.addOutput(local);
			actAcquireFlo.addOutput(wide);

			ArrayList actionList = new ArrayList();
			actionList.Add(actAcquireFlo);
			Actions2Button(actionList, bnAcquireFloSystem);
		}

		// Activate Flow
		private void ActivateFlow()
		{
			// Registers three input controls and five read-only result boxes for this command.
			ctrlTable.Add(txtActivateWaitTime.Name, txtActivateWaitTime);
			ctrlTable.Add(txtActivateFlowId.Name, txtActivateFlowId);
			ctrlTable.Add(cboActivateBinding.Name, cboActivateBinding);
			ctrlTable.Add(txtMlcId.Name, txtMlcId);
			ctrlTable.Add(txtStreamId.Name, txtStreamId);
			ctrlTable.Add(txtBothLayers.Name, txtBothLayers);
			ctrlTable.Add(txtInterleave.Name, txtInterleave);
			ctrlTable.Add(txtSystem.Name, txtSystem);

			ArrayList dataList = new ArrayList();         
			dataList.Add(new CFtmDataPair("MFLO_OVERHEAD", FTM_MEDIAFLO_BINDING_TYPE.MFLO_OVERHEAD));
			dataList.Add(new CFtmDataPair("RT_VIDEO_CODEC", FTM_MEDIAFLO_BINDING_TYPE.RT_VIDEO_CODEC));
			dataList.Add(new CFtmDataPair("RT_AUDIO_CODEC", FTM_MEDIAFLO_BINDING_TYPE.RT_AUDIO_CODEC));
			dataList.Add(new CFtmDataPair("NRT_MEDIA", FTM_MEDIAFLO_BINDING_TYPE.NRT_MEDIA));
			dataList.Add(new CFtmDataPair("DATACAST", FTM_MEDIAFLO_BINDING_TYPE.DATACAST));
			dataList.Add(new CFtmDataPair("TAP", FTM_MEDIAFLO_BINDING_TYPE.TAP));
			dataList.Add(new CFtmDataPair("FIXED_TAP", FTM_MEDIAFLO_BINDING_TYPE.FIXED_TAP));
			ComboDataBind(cboActivateBinding, dataList);

			// Preset values (use index)       
			txtActivateWaitTime.Tag = "0";
			// Flow ID defaults to 17, the same default as Deactivate Flow, so the two commands
			// target the same flow unless edited.
			txtActivateFlowId.Tag = "17";
			// Index 5 of the binding list above selects "TAP".
			cboActivateBinding.Tag = 5;

			// Actions			
			ftmAction actActivateFlow = new ftmAction(this);
			actActivateFlow.apiTestName = "QLIB_FTM_MFLO_NS_ACTIVATE_FLOW";
			actActivateFlow.testBriefDesp = "Activates the specified Flow";

			/* ftmCtrlData(Control desp, FTMDATASIZE varSize) */
			ftmCtrlData actWaitTime = new ftmCtrlData(txtActivateWaitTime, FTMDATASIZE.FTM_USHORT);
			// Wait time is FTM_USHORT, flow ID FTM_ULONG and binding type FTM_UCHAR, added in that
			// order.
			ftmCtrlData flowId = new ftmCtrlData(txtActivateFlowId, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData bindingType = new ftmCtrlData(cboActivateBinding, FTMDATASIZE.FTM_UCHAR);

			actActivateFlow.addInput(actWaitTime);
			actActivateFlow.addInput(flowId);
			actActivateFlow.addInput(bindingType);

			// MLC and stream IDs come back as FTM_UCHAR while the other three come back as
			// strings. All five go into read-only boxes, which the Acquire button's click handler
			// empties.
			ftmCtrlData mlcId = new ftmCtrlData(txtMlcId, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData streamId = new ftmCtrlData(txtStreamId, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData bothLayers = new ftmCtrlData(txtBothLayers, FTMDATASIZE.FTM_STRING);
			ftmCtrlData interleave = new ftmCtrlData(txtInterleave, FTMDATASIZE.FTM_STRING);
			ftmCtrlData system = new ftmCtrlData(txtSystem, FTMDATASIZE.FTM_STRING);

			actActivateFlow.addOutput(mlcId);
			actActivateFlow.addOutput(streamId);
			actActivateFlow.addOutput(bothLayers);
			actActivateFlow.addOutput(interleave);
			actActivateFlow.addOutput(system);

			ArrayList actionList = new ArrayList();
			actionList.Add(actActivateFlow);
			Actions2Button(actionList, bnActivateFlow);
		}

		// Deactivate Flow
		private void DeactivateFlow()
		{
			// Only the flow ID is registered; it is sent as FTM_ULONG with a preset of 17.
			ctrlTable.Add(txtDeactFlowId.Name, txtDeactFlowId);

			// Preset values (use index)       
			txtDeactFlowId.Tag = "17";

			// Actions
			ftmAction actDeact = new ftmAction(this);
			actDeact.apiTestName = "QLIB_FTM_MFLO_NS_DEACTIVATE_FLOW";
			actDeact.testBriefDesp = "Deactivates the specified Flow";

			/* ftmCtrlData(Control desp, FTMDATASIZE varSize) */
			ftmCtrlData flowId = new ftmCtrlData(txtDeactFlowId, FTMDATASIZE.FTM_ULONG);

			actDeact.addInput(flowId);

			ArrayList actionList = new ArrayList();
			actionList.Add(actDeact);
			Actions2Button(actionList, bnDeactivate);
		}

		// Deactivate All Flows
		private void DeactivateAllFlows()
		{		
			// Takes no inputs, so nothing is added to ctrlTable.
			ftmAction actDeact = new ftmAction(this);
			actDeact.apiTestName = "QLIB_FTM_MFLO_NS_DEACTIVATE_ALL_FLOWS";
			actDeact.testBriefDesp = "Deactivates all Flows";

			ArrayList actionList = new ArrayList();
			actionList.Add(actDeact);
			Actions2Button(actionList, bnDeactivateAll);
		}
		
		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only on an explicit Dispose(true) and only if
			// the designer created it; the base class is always called afterwards.
			if( disposing )
			{
				if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pageMediafloNSUBM2));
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
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.bnConfigOptions = new System.Windows.Forms.Button();
			this.label25 = new System.Windows.Forms.Label();
			this.cboDMTTMode = new System.Windows.Forms.ComboBox();
			this.label24 = new System.Windows.Forms.Label();
			this.cboICMode = new System.Windows.Forms.ComboBox();
			this.label23 = new System.Windows.Forms.Label();
			this.cboAdaptThresh = new System.Windows.Forms.ComboBox();
			this.label22 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.cboPPC = new System.Windows.Forms.ComboBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.cboFFTSize = new System.Windows.Forms.ComboBox();
			this.cboCPLength = new System.Windows.Forms.ComboBox();
			this.cboPilotPattern = new System.Windows.Forms.ComboBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MediafloNsTabControl)).BeginInit();
			this.groupBox6.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.bnStartNS);
			this.groupBox1.Location = new System.Drawing.Point(8, 360);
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
			this.groupBox2.Location = new System.Drawing.Point(224, 136);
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
			this.groupBox3.Location = new System.Drawing.Point(224, 8);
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
			this.groupBox4.Location = new System.Drawing.Point(224, 384);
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
			this.groupBox5.Location = new System.Drawing.Point(8, 416);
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
			this.label3.Text = "Freq(Hz)";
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
			this.groupBox9.Location = new System.Drawing.Point(224, 464);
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
			// MediafloNsTabControl
			// 
			this.MediafloNsTabControl.Location = new System.Drawing.Point(440, 8);
			this.MediafloNsTabControl.Name = "MediafloNsTabControl";
			this.MediafloNsTabControl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("MediafloNsTabControl.OcxState")));
			this.MediafloNsTabControl.Size = new System.Drawing.Size(752, 600);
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
			this.groupBox6.Location = new System.Drawing.Point(8, 232);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(208, 120);
			this.groupBox6.TabIndex = 2;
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
			this.label19.Text = "Freq(kHz)";
			// 
			// txtInitFreq
			// 
			this.txtInitFreq.Location = new System.Drawing.Point(8, 40);
			this.txtInitFreq.Name = "txtInitFreq";
			this.txtInitFreq.TabIndex = 0;
			this.txtInitFreq.Text = "";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.bnConfigOptions);
			this.groupBox7.Controls.Add(this.label25);
			this.groupBox7.Controls.Add(this.cboDMTTMode);
			this.groupBox7.Controls.Add(this.label24);
			this.groupBox7.Controls.Add(this.cboICMode);
			this.groupBox7.Controls.Add(this.label23);
			this.groupBox7.Controls.Add(this.cboAdaptThresh);
			this.groupBox7.Controls.Add(this.label22);
			this.groupBox7.Controls.Add(this.label21);
			this.groupBox7.Controls.Add(this.cboPPC);
			this.groupBox7.Controls.Add(this.label16);
			this.groupBox7.Controls.Add(this.label10);
			this.groupBox7.Controls.Add(this.cboFFTSize);
			this.groupBox7.Controls.Add(this.cboCPLength);
			this.groupBox7.Controls.Add(this.cboPilotPattern);
			this.groupBox7.Location = new System.Drawing.Point(8, 8);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(208, 216);
			this.groupBox7.TabIndex = 1;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Configure Options";
			// 
			// bnConfigOptions
			// 
			this.bnConfigOptions.Location = new System.Drawing.Point(8, 184);
			this.bnConfigOptions.Name = "bnConfigOptions";
			this.bnConfigOptions.Size = new System.Drawing.Size(110, 20);
			this.bnConfigOptions.TabIndex = 14;
			this.bnConfigOptions.Text = "Config Options";
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(152, 160);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(48, 16);
			this.label25.TabIndex = 13;
			this.label25.Text = "DMTT";
			// 
			// cboDMTTMode
			// 
			this.cboDMTTMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDMTTMode.Location = new System.Drawing.Point(8, 160);
			this.cboDMTTMode.Name = "cboDMTTMode";
			this.cboDMTTMode.Size = new System.Drawing.Size(136, 21);
			this.cboDMTTMode.TabIndex = 12;
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(112, 136);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(88, 16);
			this.label24.TabIndex = 11;
			this.label24.Text = "IC Mode";
			// 
			// cboICMode
			// 
			this.cboICMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboICMode.Location = new System.Drawing.Point(8, 136);
			this.cboICMode.Name = "cboICMode";
			this.cboICMode.Size = new System.Drawing.Size(100, 21);
			this.cboICMode.TabIndex = 10;
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(112, 112);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(88, 16);
			this.label23.TabIndex = 9;
			this.label23.Text = "Adapt. Thresh.";
			// 
			// cboAdaptThresh
			// 
			this.cboAdaptThresh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAdaptThresh.Location = new System.Drawing.Point(8, 112);
			this.cboAdaptThresh.Name = "cboAdaptThresh";
			this.cboAdaptThresh.Size = new System.Drawing.Size(100, 21);
			this.cboAdaptThresh.TabIndex = 8;
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(112, 88);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(88, 16);
			this.label22.TabIndex = 7;
			this.label22.Text = "Pilot Pattern";
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(112, 64);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(88, 16);
			this.label21.TabIndex = 5;
			this.label21.Text = "PPC Symbols";
			// 
			// cboPPC
			// 
			this.cboPPC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPPC.Location = new System.Drawing.Point(8, 64);
			this.cboPPC.Name = "cboPPC";
			this.cboPPC.Size = new System.Drawing.Size(100, 21);
			this.cboPPC.TabIndex = 4;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(112, 40);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(88, 16);
			this.label16.TabIndex = 3;
			this.label16.Text = "CP Length";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(112, 16);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(88, 16);
			this.label10.TabIndex = 2;
			this.label10.Text = "FFT Size";
			// 
			// cboFFTSize
			// 
			this.cboFFTSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFFTSize.Location = new System.Drawing.Point(8, 16);
			this.cboFFTSize.Name = "cboFFTSize";
			this.cboFFTSize.Size = new System.Drawing.Size(100, 21);
			this.cboFFTSize.TabIndex = 0;
			// 
			// cboCPLength
			// 
			this.cboCPLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCPLength.Location = new System.Drawing.Point(8, 40);
			this.cboCPLength.Name = "cboCPLength";
			this.cboCPLength.Size = new System.Drawing.Size(100, 21);
			this.cboCPLength.TabIndex = 1;
			// 
			// cboPilotPattern
			// 
			this.cboPilotPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPilotPattern.Location = new System.Drawing.Point(8, 88);
			this.cboPilotPattern.Name = "cboPilotPattern";
			this.cboPilotPattern.Size = new System.Drawing.Size(100, 21);
			this.cboPilotPattern.TabIndex = 6;
			// 
			// pageMediafloNSUBM2
			// 
			this.Controls.Add(this.groupBox7);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.MediafloNsTabControl);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox9);
			this.Controls.Add(this.groupBox5);
			this.Name = "pageMediafloNSUBM2";
			this.Size = new System.Drawing.Size(1200, 680);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.MediafloNsTabControl)).EndInit();
			this.groupBox6.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Wired to the Acquire button in InitializeComponent. It empties the five Activate Flow
		/// result boxes, so values from an earlier activation are not shown next to a fresh
		/// acquisition.
		/// </summary>
		private void bnAcquireFloSystem_Click(object sender, System.EventArgs e)
		{
			txtMlcId.Text = ""; 
			txtStreamId.Text = ""; 
			txtBothLayers.Text = ""; 
			txtInterleave.Text = ""; 
			txtSystem.Text = "";
		}
	}
}
