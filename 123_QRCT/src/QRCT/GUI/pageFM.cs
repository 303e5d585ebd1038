/*
 * Builds a Windows Forms test page that drives an FM radio core's receive, transmit and audio
 * functions through named API tests. The constructor runs in a fixed order: the designer code
 * creates the controls, then the drop-downs are filled with display-text/value pairs, then
 * controls are registered in ctrlTable by name. After that, each configure method builds an
 * ftmAction that names an API test, wraps its input and output controls in ftmCtrlData with a wire
 * size, and binds the action list to a button through Actions2Button. Event handlers fill in
 * regional presets when a band is picked, enable or disable panels for the chosen product, and
 * fold the RDS option check boxes into a hex mask that the group-processing action sends. Two
 * buttons call the command-center object directly and write the returned values into read-only
 * boxes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// ctrlTable, ComboDataBind and Actions2Button are not declared in this class and come from
	/// genericTestApi; every configure method below depends on them.
	/// </summary>
	public class pageFM : genericTestApi
	{
		/// <summary>
		/// Outer Rx frame holding the enable/configure, set-parameter, station-parameter and RDS
		/// counter panels. The product handlers toggle the inner panels and leave this frame
		/// enabled.
		/// </summary>
		private System.Windows.Forms.GroupBox grpBoxRx;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboBox9;
		private System.Windows.Forms.Button button9;
		private System.Windows.Forms.Button button10;
		private System.Windows.Forms.ComboBox comboBox10;
		private System.Windows.Forms.GroupBox grpBoxTx;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.GroupBox grpBoxSetRxParams;
		private System.Windows.Forms.GroupBox grpBoxRxEnableConfigDisable;
		private System.Windows.Forms.GroupBox grpBoxTxParams;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.ComboBox cboStereoModeRx;
		private System.Windows.Forms.ComboBox cboMuteModeRx;
		private System.Windows.Forms.ComboBox cboChSpacingRx;
		private System.Windows.Forms.ComboBox cboEmphasisRx;
		private System.Windows.Forms.ComboBox cboRadioBandRx;
		private System.Windows.Forms.ComboBox cboRDSStdRx;
		private System.Windows.Forms.ComboBox cboRDSStdTx;
		private System.Windows.Forms.ComboBox cboChSpacingTx;
		private System.Windows.Forms.ComboBox cboEmphasisTx;
		private System.Windows.Forms.ComboBox cboRadioBandTx;
		private System.Windows.Forms.ComboBox cboRouteAudio;
		private System.Windows.Forms.ComboBox cboWWANRfMode;
		private System.Windows.Forms.ComboBox cboCurrentFMMode;
		/// <summary>
		/// The four band-limit boxes hold kHz values, as their designer labels state. They are sent
		/// as FTM_ULONG, and the band handlers overwrite them with presets.
		/// </summary>
		private System.Windows.Forms.TextBox txtBandFreqMaxRx;
		private System.Windows.Forms.TextBox txtBandFreqMinRx;
		private System.Windows.Forms.TextBox txtBandFreqMaxTx;
		private System.Windows.Forms.TextBox txtBandFreqMinTx;
		private System.Windows.Forms.Button bnEnableRx;
		private System.Windows.Forms.Button bnDisableRx;
		private System.Windows.Forms.Button bnDisableTx;
		private System.Windows.Forms.Button bnEnableTx;
		private System.Windows.Forms.Button bnConfigureTx;
		private System.Windows.Forms.Button bnSetMuteMode;
		private System.Windows.Forms.Button bnSetStereoMode;
		private System.Windows.Forms.TextBox txtSetStationRx;
		private System.Windows.Forms.Button bnSetStationRx;
		private System.Windows.Forms.TextBox txtSetStationTx;
		private System.Windows.Forms.Button bnSetStationTx;
		private System.Windows.Forms.Button bnNotifyFM;
		private System.Windows.Forms.TextBox txtNumCarrier;
		private System.Windows.Forms.TextBox txtCarrierIndice3;
		private System.Windows.Forms.TextBox txtCarrierIndice2;
		private System.Windows.Forms.TextBox txtCarrierIndice1;
		private System.Windows.Forms.TextBox txtWWANRFFreq;
		private System.Windows.Forms.Button bnSetRouteAudio;
		private System.Windows.Forms.Button bnNotifyWAN;
		private System.Windows.Forms.Button bnConfigureRx;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox txtStereoProg;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox txtRSSI;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox txtServiceAvaialbe;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox txtStationFreq;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Button bnGetStationParameters;
		private System.Windows.Forms.GroupBox grpBoxGetStationParams;
		private System.Windows.Forms.TextBox txtMuteMode;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TextBox txtScaledRSSI;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox txtRDSSyncStatus;
		/// <summary>
		/// Hidden output combo (Visible is false in the designer) that ConfigureComboBoxes binds to
		/// the same mute list as cboMuteModeRx.
		/// </summary>
		private System.Windows.Forms.ComboBox cboMuteModeOut;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Button bnFmRxSetAfThreshold;
		private System.Windows.Forms.Button bnFmRxGetAfThreshold;
		private System.Windows.Forms.Button bnFmRxGetRssiCheckTimer;
		private System.Windows.Forms.Button bnFmRxSetRssiCheckTimer;
		private System.Windows.Forms.Button bnFmRxGetRdsPiTimer;
		private System.Windows.Forms.Button bnFmRxSetRdsPiTimer;
		private System.Windows.Forms.Button bnFmRxCancelSearch;
		private System.Windows.Forms.Button bnFmRxSearchStations;
		private System.Windows.Forms.Button bnFmRxSetRdsGroupProcessingOptions;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.GroupBox grpBoxSearch;
		private System.Windows.Forms.TextBox txtFmRxRssiCheckTimerOut;
		private System.Windows.Forms.TextBox txtFmRxSignalThresholdOut;
		private System.Windows.Forms.TextBox txtFmRxRssiCheckTimerIn;
		private System.Windows.Forms.GroupBox grpBoxSearchParams;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.GroupBox grpBoxRDSProcessing;
		/// <summary>
		/// Each checkRDSProc box carries one power of two as its Tag, from "1" up to "128".
		/// checkRDSProc_CheckedChanged ORs that bit into, or clears it from, the mask in
		/// txtFmRxRdsProcFlags.
		/// </summary>
		private System.Windows.Forms.CheckBox checkRDSProc2;
		private System.Windows.Forms.CheckBox checkRDSProc1;
		private System.Windows.Forms.CheckBox checkRDSProc3;
		private System.Windows.Forms.CheckBox checkRDSProc4;
		private System.Windows.Forms.CheckBox checkRDSProc5;
		/// <summary>
		/// Read-only box that holds the RDS group-processing mask as upper-case hex with no prefix.
		/// Only checkRDSProc_CheckedChanged changes it, and configureRdsProcessingOptions sends its
		/// text as FTM_UINT_HEX.
		/// </summary>
		private System.Windows.Forms.TextBox txtFmRxRdsProcFlags;
		private System.Windows.Forms.ComboBox cboFmRxSearchMode;
		private System.Windows.Forms.ComboBox cboFmRxScanDwellTime;
		private System.Windows.Forms.ComboBox cboFmRxSignalThresholdIn;
		private System.Windows.Forms.ComboBox cboFmRxSearchDirection;
		private System.Windows.Forms.TextBox txtFmRxRdsPiTimerOut;
		private System.Windows.Forms.TextBox txtFmRxRdsPiTimerIn;
		/// <summary>
		/// Filled by ConfigureComboBoxes with the integers -70 down to -101, and sent as a signed
		/// FTM_SHORT by the set-AF-threshold action.
		/// </summary>
		private System.Windows.Forms.ComboBox cboFmRxAfThresholdIn;
		private System.Windows.Forms.TextBox txtFmRxAfThresholdOut;
		private System.Windows.Forms.Button bnFmRxGetSignalThreshold;
		private System.Windows.Forms.Button bnFmRxSetSignalThreshold;
		private System.Windows.Forms.GroupBox grpBoxProductSelect;
		private System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.ComboBox cboProducts;
		private System.Windows.Forms.GroupBox grpBoxRouteAudio;
		private System.Windows.Forms.Button bnSetNotchControl;
		private System.Windows.Forms.ComboBox cboNotchControl;
		private System.Windows.Forms.Button bnSetHLSI;
		private System.Windows.Forms.ComboBox cboHLSI;
		private System.Windows.Forms.Button bnSetSoftMute;
		private System.Windows.Forms.ComboBox cboSoftMute;
		private System.Windows.Forms.Button bnSetAntenna;
		private System.Windows.Forms.ComboBox cboAntenna;
		private System.Windows.Forms.ComboBox cboTxSetInternalTone;
		private System.Windows.Forms.Button bnTxSetInternalTone;
		private System.Windows.Forms.GroupBox grpBoxGetRxGroupCounters;
		private System.Windows.Forms.Label lblTotalRDSGroups;
		private System.Windows.Forms.Label lblTotalRDSBlockErrors;
		private System.Windows.Forms.Label lblTotalRDSGroups0;
		private System.Windows.Forms.Label lblTotalRDSGroups2;
		private System.Windows.Forms.Label lblTotalRDSBlockB;
		private System.Windows.Forms.Label lblTotalRdsProcessedGroup0;
		private System.Windows.Forms.Label lblTotalRdsProcessedGroup2;
		private System.Windows.Forms.Label lblTotalRDSGroupFiltered;
		private System.Windows.Forms.Label lblTotalRDSChangeFiltered;
		private System.Windows.Forms.TextBox txtTotalRDSGroups2;
		private System.Windows.Forms.TextBox txtTotalRdsProcessedGroup2;
		private System.Windows.Forms.TextBox txtTotalRdsProcessedGroup0;
		private System.Windows.Forms.TextBox txtTotalRDSBlockB;
		private System.Windows.Forms.TextBox txtTotalRDSGroups0;
		private System.Windows.Forms.TextBox txtTotalRDSGroups;
		private System.Windows.Forms.TextBox txtTotalRDSBlockErrors;
		private System.Windows.Forms.TextBox txtTotalRDSGroupFiltered;
		private System.Windows.Forms.TextBox txtTotalRDSChangeFiltered;
		/// <summary>
		/// Its checked state is the single FTM_UCHAR input of the read-RDS-group-counters action,
		/// sent before the nine counter outputs are filled.
		/// </summary>
		private System.Windows.Forms.CheckBox chkResetRDSGroupCounters;
		private System.Windows.Forms.Button bnRxReadGroupCounters;
		private System.Windows.Forms.GroupBox grpBoxRDSPS;
		private System.Windows.Forms.Label lblRDSProgramService;
		private System.Windows.Forms.TextBox txtRDSProgramService;
		private System.Windows.Forms.Button bnGetRDSProgramService;
		private System.Windows.Forms.Button bnGetPinConnectivity;
		private System.Windows.Forms.TextBox txtGetPinConnBTRESULT;
		private System.Windows.Forms.TextBox txtGetPinConnFMRESULT;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.GroupBox grpBoxPinConn;
		private System.Windows.Forms.TextBox txtSetAudioFileName;
		/// <summary>
		/// Capture length sent as FTM_INT. The designer default is 10000, which the neighbouring
		/// "ms" label reads as ten seconds.
		/// </summary>
		private System.Windows.Forms.TextBox txtSetAudioCaptureDuration;
		private System.Windows.Forms.TextBox txtGetTotalPackets;
		private System.Windows.Forms.TextBox txtGetMissedPackets;
		private System.Windows.Forms.Button bnCaptureAudio;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.GroupBox grpBoxCaptureAudio;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.CheckBox checkRDSProc7;
		private System.Windows.Forms.CheckBox checkRDSProc6;
		private System.Windows.Forms.Button bnAudioEnable;
		private System.Windows.Forms.ComboBox cboAudioEnable;
		private System.Windows.Forms.Button bnAudioDisable;
		private System.Windows.Forms.Button bnSetAudioVolume;
		private System.Windows.Forms.GroupBox grpBoxAudio;
		private System.Windows.Forms.TextBox txtAudioVolume;
		private System.Windows.Forms.CheckBox checkRDSProc8;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Order matters here: the controls must exist before anything binds or wraps them, and
		/// every button gets its action during construction, so the page is complete once it has
		/// been built.
		/// </summary>
		public pageFM()
		{
			// Designer code creates and lays out every control and hooks the band, product, RDS
			// check box and two Click handlers. Each later call reads these fields, and any of
			// them would hit null before this runs.
			InitializeComponent();

			// The drop-downs get their item lists before any action is built. The band handlers
			// set the text of the spacing, emphasis and RDS combos to the display strings added
			// here.
			ConfigureComboBoxes();
			// Registers the Rx and Tx regional controls that the enable and configure actions
			// share. The individual configure methods register only their own controls, so no name
			// is added twice.
			AddCommonControl();

            // initialize RDS group processing flag 
            txtFmRxRdsProcFlags.Text = "0";

			// Configure each of the function control panels...
			configureEnableReceiver();
			// Each configure call builds its own ftmCtrlData objects, even where controls are
			// shared. For example, enable-receiver and configure-receiver each wrap the same six
			// Rx controls separately.
			configureConfigureReceiver();
            configureDisableReceiver();
			configureSetMuteMode();
			configureSetStereoMode();
			configureSetStationRx();
			configureGetStationParameters();
			configureReadRDSGroupCounters();
            configureSetNotchControl();
            configureSetHLSI();
            configureSetSoftMute();
            configureSetAntenna();
            configureSetTxInternalTone();

            // The search call wires two buttons, search and cancel, from one method.
            configureReceiverSearch();

            // Each of these three methods wires a matching set/get button pair for one kind of
            // receive parameter.
            configureRdsAfSignalThresholds();
            configureRdsAfTimers();
            configureRdsProcessingOptions();

            configureGetProgramService();
            configureSetRouteAudio();

            configureCaptureAudio();
            configureEnableAudio();
            configureDisableAudio();
            configureSetAudioVolume();

			// Transmit actions use their own Tx combos and text boxes, which are fully separate
			// from the Rx ones, so Rx and Tx can be set up with different regional settings.
			configureEnableTransmitter();
			configureConfigureTransmitter();
			configureDisableTransmitter();
			configureSetStationTx();
			configureNotifyWAN();
		}

		/// <summary>
		/// Creates and populates the drop-down comboboxes that provide the different
		/// configuration options.
		/// </summary>
		void ConfigureComboBoxes()
		{
			// Products
			ArrayList listProducts = new ArrayList();
            // Product values go in as FM_PRODUCT enum members without an int cast, and
            // cboProducts_SelectedIndexChanged casts SelectedValue straight back to FM_PRODUCT.
            // The entries appear in this list order, which is not the order of the handler's
            // switch cases.
            listProducts.Add(new CFtmDataPair("WCN36xx", FM_PRODUCT.WCN_36xx));	
            listProducts.Add(new CFtmDataPair("WCN2243", FM_PRODUCT.WCN_2243));
            listProducts.Add(new CFtmDataPair("Third Party FM", FM_PRODUCT.Si4705));
			// Binding the product list can raise cboProducts' SelectedIndexChanged, which sets the
			// Enabled state of the panels created by InitializeComponent.
			ComboDataBind(cboProducts, listProducts);

            // Notch Control
            ArrayList listNotchControl = new ArrayList();
            // Notch, HLSI, soft-mute, antenna and tone values are raw small integers. Each is sent
            // as one FTM_UCHAR by its configure method, so the value after the label is exactly
            // what goes out.
            listNotchControl.Add(new CFtmDataPair("Disable", 0x00));
            listNotchControl.Add(new CFtmDataPair("Enable Low Pass", 0x01));
            listNotchControl.Add(new CFtmDataPair("Enable High Pass", 0x02));
            ComboDataBind(cboNotchControl, listNotchControl);

            // HLSI
            ArrayList listHLSI = new ArrayList();
            listHLSI.Add(new CFtmDataPair("Auto", 0x00));
            listHLSI.Add(new CFtmDataPair("Low Side", 0x01));
            listHLSI.Add(new CFtmDataPair("High Side", 0x02));
            ComboDataBind(cboHLSI, listHLSI);

            // SOFT MUTE
            ArrayList listSoftMute = new ArrayList();
            listSoftMute.Add(new CFtmDataPair("Disabled", 0x00));
            listSoftMute.Add(new CFtmDataPair("Enabled", 0x01));
            ComboDataBind(cboSoftMute, listSoftMute);

            // ANTENNA
            ArrayList listAntenna = new ArrayList();
            listAntenna.Add(new CFtmDataPair("Wired Headset", 0x00));
            listAntenna.Add(new CFtmDataPair("PWB", 0x01));
            ComboDataBind(cboAntenna, listAntenna);

            // INTERNAL TONE
            ArrayList listTxInternalTone = new ArrayList();
            listTxInternalTone.Add(new CFtmDataPair("NO_TONE", 0x00));
            listTxInternalTone.Add(new CFtmDataPair("1KHZ_0DBFS_LR", 0x01));
            listTxInternalTone.Add(new CFtmDataPair("1KHZ_0DBFS_LEFT", 0x02));
            listTxInternalTone.Add(new CFtmDataPair("1KHZ_0DBFS_RIGHT", 0x03));
            listTxInternalTone.Add(new CFtmDataPair("1KHZ_N18DBFS_LR", 0x04));
            listTxInternalTone.Add(new CFtmDataPair("15KHZ_N18DBFS_LR", 0x05));
            ComboDataBind(cboTxSetInternalTone, listTxInternalTone);

			// A single list instance backs both the Rx and Tx emphasis combos. The same pattern is
			// used for channel spacing, RDS standard and band below.
			ArrayList listEmphases = new ArrayList();
			listEmphases.Add(new CFtmDataPair("75 us", (int)FM_EMPHASIS.EMPHASIS_75_US));
			listEmphases.Add(new CFtmDataPair("50 us", (int)FM_EMPHASIS.EMPHASIS_50_US));
			ComboDataBind(cboEmphasisRx, listEmphases);
			ComboDataBind(cboEmphasisTx, listEmphases);

			// The labels "200 KHz", "100 KHz" and "50 KHz" must stay identical to the strings the
			// band preset methods assign to the spacing combos' Text, so that a preset lands on an
			// existing entry.
			ArrayList listChSpacings = new ArrayList();
			listChSpacings.Add(new CFtmDataPair("200 KHz", (int)FM_CHSPACING.CHSPACE_200KHZ));
			listChSpacings.Add(new CFtmDataPair("100 KHz", (int)FM_CHSPACING.CHSPACE_100KHZ));
			listChSpacings.Add(new CFtmDataPair("50 KHz", (int)FM_CHSPACING.CHSPACE_50KHZ));
			ComboDataBind(cboChSpacingRx, listChSpacings);
			ComboDataBind(cboChSpacingTx, listChSpacings);

			// The band presets assign "RBDS" or "NONE" to the RDS standard combos' Text, so these
			// labels must also keep their exact spelling.
			ArrayList listTypes = new ArrayList();
			listTypes.Add(new CFtmDataPair("RBDS", (int)RDS_STD.RDS_RBDS));
			listTypes.Add(new CFtmDataPair("RDS", (int)RDS_STD.RDS_RDS));
			listTypes.Add(new CFtmDataPair("NONE", (int)RDS_STD.RDS_NONE));
			ComboDataBind(cboRDSStdRx, listTypes);
			ComboDataBind(cboRDSStdTx, listTypes);

			// Band values are stored as int. The band handlers unbox SelectedValue to
			// FM_RADIOBAND, which works because the enum value was stored as its underlying int.
			ArrayList listBands = new ArrayList();
			listBands.Add(new CFtmDataPair("US-Europe", (int)FM_RADIOBAND.BAND_US_EUROPE));
			listBands.Add(new CFtmDataPair("Japan Standard", (int)FM_RADIOBAND.BAND_JAPAN_STANDARD));
			listBands.Add(new CFtmDataPair("Japan Wide", (int)FM_RADIOBAND.BAND_JAPAN_WIDE));
			// The band handlers have no case for this entry, so choosing it keeps whatever
			// spacing, emphasis, RDS and frequency values were there, letting the user type custom
			// limits.
			listBands.Add(new CFtmDataPair("User Defined", (int)FM_RADIOBAND.BAND_USER_DEFINED_BAND));
			ComboDataBind(cboRadioBandRx, listBands);
			ComboDataBind(cboRadioBandTx, listBands);


			// Mute codes 0 through 3 are sent as one FTM_UCHAR by the set-mute-mode action: 0 is
			// no mute, 3 mutes both channels.
			ArrayList listMuteSettings = new ArrayList();
			listMuteSettings.Add(new CFtmDataPair("NoMute", 0));
			listMuteSettings.Add(new CFtmDataPair("MuteLeft", 1));
			listMuteSettings.Add(new CFtmDataPair("MuteRight", 2));
			listMuteSettings.Add(new CFtmDataPair("MuteBoth", 3));
			ComboDataBind(cboMuteModeRx, listMuteSettings);
			ComboDataBind(cboMuteModeOut, listMuteSettings);

			ArrayList listStereoModes = new ArrayList();
			listStereoModes.Add(new CFtmDataPair("AutoMonoStereo", 0));
			listStereoModes.Add(new CFtmDataPair("ForceMonoOnly", 1));
			ComboDataBind(cboStereoModeRx, listStereoModes);

			ArrayList listWWANModes = new ArrayList();
			listWWANModes.Add(new CFtmDataPair("None", (int)FM_WWAN_MODE.WWAN_NONE));
			listWWANModes.Add(new CFtmDataPair("CDMA 1X", (int)FM_WWAN_MODE.WWAN_1X));
			listWWANModes.Add(new CFtmDataPair("WCDMA", (int)FM_WWAN_MODE.WWAN_WCDMA));
			listWWANModes.Add(new CFtmDataPair("SVDO", (int)FM_WWAN_MODE.WWAN_SVDO));
			listWWANModes.Add(new CFtmDataPair("MCDO", (int)FM_WWAN_MODE.WWAN_SVDO));
			listWWANModes.Add(new CFtmDataPair("Other", (int)FM_WWAN_MODE.WWAN_SVDO));
			ComboDataBind(cboWWANRfMode, listWWANModes);

			// Sent as FTM_ULONG by configureNotifyWAN, even though the list holds only two
			// entries.
			ArrayList listCurrentFMModes = new ArrayList();
			listCurrentFMModes.Add(new CFtmDataPair("Off", (int)FM_CURRENT_MODE.FM_MODE_OFF));
			listCurrentFMModes.Add(new CFtmDataPair("Receiver Active", (int)FM_CURRENT_MODE.FM_RX_MODE_ACTIVE));
			ComboDataBind(cboCurrentFMMode, listCurrentFMModes);

			// Route codes 0 to 7 follow list position. The text on each entry describes the
			// analog/digital and master/slave mix sent to the set-route-audio action.
			ArrayList listRouteAudio = new ArrayList();
			listRouteAudio.Add(new CFtmDataPair("Audio to/from the FM core disabled. ", 0));
			listRouteAudio.Add(new CFtmDataPair("Analog audio from the FM core enabled", 1));
			listRouteAudio.Add(new CFtmDataPair("Digital audio from the FM core enabled (FM core is the master)", 2));
			listRouteAudio.Add(new CFtmDataPair("Digital audio from the FM core enabled (FM core is the slave)", 3));
			listRouteAudio.Add(new CFtmDataPair("Analog and digital audio from the FM core enabled (FM core is the master).", 4));
			listRouteAudio.Add(new CFtmDataPair("Analog and digital audio from the FM core enabled (FM core is the slave).", 5));
			listRouteAudio.Add(new CFtmDataPair(" FM core digital input enabled (FM core is the master)", 6));
			listRouteAudio.Add(new CFtmDataPair(" FM core digital input enabled (FM core is the slave)", 7));
			ComboDataBind(cboRouteAudio, listRouteAudio);

			ArrayList listAudioEnable = new ArrayList();
			listAudioEnable.Add(new CFtmDataPair("HEADSET", (int)FM_DEST_DEVICE.FM_DEST_HEADSET));
			listAudioEnable.Add(new CFtmDataPair("SPEAKER", (int)FM_DEST_DEVICE.FM_DEST_SPEAKER));
			ComboDataBind(cboAudioEnable, listAudioEnable);

            ArrayList listSearchMode = new ArrayList();
            listSearchMode.Add(new CFtmDataPair("SEEK", (int)FM_RX_SEARCH_MODE.SEARCH_MODE_SEEK));
            listSearchMode.Add(new CFtmDataPair("SCAN", (int)FM_RX_SEARCH_MODE.SEARCH_MODE_SCAN));
            ComboDataBind(cboFmRxSearchMode, listSearchMode);

            ArrayList listSearchDwellTime = new ArrayList();
            listSearchDwellTime.Add(new CFtmDataPair("1 Sec", (int)FM_RX_SEARCH_DWELL.DWELL_PERIOD_1S));
            listSearchDwellTime.Add(new CFtmDataPair("2 Sec", (int)FM_RX_SEARCH_DWELL.DWELL_PERIOD_2S));
            listSearchDwellTime.Add(new CFtmDataPair("3 Sec", (int)FM_RX_SEARCH_DWELL.DWELL_PERIOD_3S));
            listSearchDwellTime.Add(new CFtmDataPair("4 Sec", (int)FM_RX_SEARCH_DWELL.DWELL_PERIOD_4S));
            listSearchDwellTime.Add(new CFtmDataPair("5 Sec", (int)FM_RX_SEARCH_DWELL.DWELL_PERIOD_5S));
            listSearchDwellTime.Add(new CFtmDataPair("6 Sec", (int)FM_RX_SEARCH_DWELL.DWELL_PERIOD_6S));
            listSearchDwellTime.Add(new CFtmDataPair("7 Sec", (int)FM_RX_SEARCH_DWELL.DWELL_PERIOD_7S));
            ComboDataBind(cboFmRxScanDwellTime, listSearchDwellTime);

            ArrayList listSearchDirection = new ArrayList();
            listSearchDirection.Add(new CFtmDataPair("UP", (int)FM_RX_SEARCH_DIRECTION.SEARCH_DIR_UP));
            listSearchDirection.Add(new CFtmDataPair("DOWN", (int)FM_RX_SEARCH_DIRECTION.SEARCH_DIR_DOWN));
            ComboDataBind(cboFmRxSearchDirection, listSearchDirection);

            // The loop counts down from -70 while i is above -102, so it yields 32 entries, from
            // -70 to -101 inclusive. Each entry's text is the number itself.
            ArrayList listAfThreshold = new ArrayList();
            int i;
            for (i = -70; i > -102; i--)
            {
                listAfThreshold.Add(new CFtmDataPair(Convert.ToString(i), i));
            }
            ComboDataBind(cboFmRxAfThresholdIn, listAfThreshold);

            // Signal-threshold levels are enum values. Unlike the AF threshold, which is a signed
            // short, they go out as FTM_UCHAR.
            ArrayList listSignalThreshold = new ArrayList();
            listSignalThreshold.Add(new CFtmDataPair("VERY WEAK", (int)FM_RSSI_THRESHOLD.SIGNAL_THRESHOLD_VERY_WEAK));
            listSignalThreshold.Add(new CFtmDataPair("WEAK", (int)FM_RSSI_THRESHOLD.SIGNAL_THRESHOLD_WEAK));
            listSignalThreshold.Add(new CFtmDataPair("STRONG", (int)FM_RSSI_THRESHOLD.SIGNAL_THRESHOLD_STRONG));
            listSignalThreshold.Add(new CFtmDataPair("VERY STRONG", (int)FM_RSSI_THRESHOLD.SIGNAL_THRESHOLD_VERY_STRONG));
            ComboDataBind(cboFmRxSignalThresholdIn, listSignalThreshold);
		}

		/// <summary>
        /// Add common Rx/Tx control to ctrlTable
		/// </summary>
		void AddCommonControl()
		{
            // Rx 
            ctrlTable.Add(cboRadioBandRx.Name, cboRadioBandRx);
            // Names serve as the ctrlTable keys. These six Rx controls are registered here rather
            // than in configureEnableReceiver or configureConfigureReceiver, because both of those
            // wrap them and registering in each would add the same name twice.
            ctrlTable.Add(cboEmphasisRx.Name, cboEmphasisRx);
            ctrlTable.Add(cboChSpacingRx.Name, cboChSpacingRx);
            ctrlTable.Add(cboRDSStdRx.Name, cboRDSStdRx);
            ctrlTable.Add(txtBandFreqMinRx.Name, txtBandFreqMinRx);
            ctrlTable.Add(txtBandFreqMaxRx.Name, txtBandFreqMaxRx);

            // Tx
            ctrlTable.Add(cboRadioBandTx.Name, cboRadioBandTx);
            ctrlTable.Add(cboEmphasisTx.Name, cboEmphasisTx);
            ctrlTable.Add(cboChSpacingTx.Name, cboChSpacingTx);
            ctrlTable.Add(cboRDSStdTx.Name, cboRDSStdTx);
            ctrlTable.Add(txtBandFreqMinTx.Name, txtBandFreqMinTx);
            ctrlTable.Add(txtBandFreqMaxTx.Name, txtBandFreqMaxTx);
        }

        /// <summary>
        /// Builds the receiver power-on action from the six regional Rx controls. The resulting
        /// values are whatever those controls hold when the button is pressed, including any band
        /// preset.
        /// </summary>
        void configureEnableReceiver()
        {
            // Combo selections fit in FTM_UCHAR. The frequency limits use FTM_ULONG because kHz
            // values such as 108000 are larger than 65535 and would not fit in 16 bits.
            ftmCtrlData bandCtrl = new ftmCtrlData(cboRadioBandRx, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData emphCtrl = new ftmCtrlData(cboEmphasisRx, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData chSpacingCtrl = new ftmCtrlData(cboChSpacingRx, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData rdsStdCtrl = new ftmCtrlData(cboRDSStdRx, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData bandMinCtrl = new ftmCtrlData(txtBandFreqMinRx, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData bandMaxCtrl = new ftmCtrlData(txtBandFreqMaxRx, FTMDATASIZE.FTM_ULONG);

            // configure function action
            ftmAction a1 = new ftmAction(this);
            a1.apiTestName = "QLIB_FTM_FM_RX_ENABLE_RECEIVER";
            a1.testBriefDesp = "Powers on and initializes the FM receiver. ";
            // The inputs are added in the order band, emphasis, spacing, RDS standard, min, max.
            // configureConfigureReceiver and the two transmitter methods repeat that order for
            // their controls.
            a1.addInput(bandCtrl);
            a1.addInput(emphCtrl);
            a1.addInput(chSpacingCtrl);
            a1.addInput(rdsStdCtrl);
            a1.addInput(bandMinCtrl);
            a1.addInput(bandMaxCtrl);
            ArrayList al = new ArrayList();
            al.Add(a1);

            // One action per list. Actions2Button takes a list, so a button could run several
            // actions in sequence, but none here does.
            Actions2Button(al, bnEnableRx);
        }

        /// <summary>
        /// Same six controls and input order as configureEnableReceiver, only under the reconfigure
        /// API name, so Rx settings can be changed without powering the receiver off and on.
        /// </summary>
        void configureConfigureReceiver()
        {
            ftmCtrlData bandCtrl = new ftmCtrlData(cboRadioBandRx, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData emphCtrl = new ftmCtrlData(cboEmphasisRx, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData chSpacingCtrl = new ftmCtrlData(cboChSpacingRx, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData rdsStdCtrl = new ftmCtrlData(cboRDSStdRx, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData bandMinCtrl = new ftmCtrlData(txtBandFreqMinRx, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData bandMaxCtrl = new ftmCtrlData(txtBandFreqMaxRx, FTMDATASIZE.FTM_ULONG);

            // configure function action
            ftmAction a1 = new ftmAction(this);
            a1.apiTestName = "QLIB_FTM_FM_RX_CONFIGURE_RECEIVER";
            a1.testBriefDesp = "Reconfigures the receiver's regional settings  ";
            a1.addInput(bandCtrl);
            a1.addInput(emphCtrl);
            a1.addInput(chSpacingCtrl);
            a1.addInput(rdsStdCtrl);
            a1.addInput(bandMinCtrl);
            a1.addInput(bandMaxCtrl);
            ArrayList al = new ArrayList();
            al.Add(a1);

            Actions2Button(al, bnConfigureRx);
        }

        /// <summary>
        /// An action with no inputs or outputs only names the API test, so pressing the button
        /// sends just the call.
        /// </summary>
        void configureDisableReceiver()
        {
            ftmAction a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_FM_RX_DISABLE_RECEIVER";
            a.testBriefDesp = " Powers off and disables the FM Receiver. ";
            ArrayList l = new ArrayList();
            l.Add(a);

            Actions2Button(l, bnDisableRx);
        }

		/// <summary>
		/// The mute-mode combo is registered here because AddCommonControl covers only the regional
		/// controls.
		/// </summary>
		void configureSetMuteMode()
		{
			ctrlTable.Add(cboMuteModeRx.Name, cboMuteModeRx);

			// The combo's bound value (0-3 from ConfigureComboBoxes) is the byte sent, not its
			// display text.
			ftmCtrlData muteModeCtrl = new ftmCtrlData(cboMuteModeRx, FTMDATASIZE.FTM_UCHAR);

			ftmAction a = new ftmAction(this);
			a.apiTestName = "QLIB_FTM_FM_RX_SET_MUTE_MODE";
			a.testBriefDesp = "Allows the muting and un-muting of the audio coming from the FM receiver. ";
			a.addInput(muteModeCtrl);

			ArrayList l = new ArrayList();
			l.Add(a);

			Actions2Button(l, bnSetMuteMode);
		}

		/// <summary>
		/// Stereo mode is 0 for automatic mono/stereo and 1 for forced mono, sent as one byte.
		/// </summary>
		void configureSetStereoMode()
		{
			ctrlTable.Add(cboStereoModeRx.Name, cboStereoModeRx);

			ftmCtrlData stereoModeCtrl = new ftmCtrlData(cboStereoModeRx, FTMDATASIZE.FTM_UCHAR);

			ftmAction a = new ftmAction(this);
			a.apiTestName = "QLIB_FTM_FM_RX_SET_STEREO_MODE";
			a.testBriefDesp = "Sets Stereo mode. ";
			a.addInput(stereoModeCtrl);

			ArrayList l = new ArrayList();
			l.Add(a);

			Actions2Button(l, bnSetStereoMode);
		}

        /// <summary>
        /// The notch setting is 0 to disable, 1 for low pass and 2 for high pass, from the list
        /// bound in ConfigureComboBoxes.
        /// </summary>
        void configureSetNotchControl()
        {
            ctrlTable.Add(cboNotchControl.Name, cboNotchControl);

            ftmCtrlData notchModeCtrl = new ftmCtrlData(cboNotchControl, FTMDATASIZE.FTM_UCHAR);

            ftmAction a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_FM_RX_ENABLE_NOTCH";
            a.testBriefDesp = "Sets Notch Filter. ";
            a.addInput(notchModeCtrl);

            ArrayList l = new ArrayList();
            l.Add(a);

            Actions2Button(l, bnSetNotchControl);
        }

        /// <summary>
        /// HLSI choice is 0 auto, 1 low side, 2 high side. The product handlers disable this pair
        /// of controls for two of the three products.
        /// </summary>
        void configureSetHLSI()
        {
            ctrlTable.Add(cboHLSI.Name, cboHLSI);

            ftmCtrlData hlsiModeCtrl = new ftmCtrlData(cboHLSI, FTMDATASIZE.FTM_UCHAR);

            ftmAction a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_FM_RX_SET_HLSI";
            a.testBriefDesp = "Sets HLSI. ";
            a.addInput(hlsiModeCtrl);

            ArrayList l = new ArrayList();
            l.Add(a);

            Actions2Button(l, bnSetHLSI);
        }

        /// <summary>
        /// Soft mute is 0 disabled and 1 enabled. It is the one set-parameter pair that every
        /// product handler leaves enabled.
        /// </summary>
        void configureSetSoftMute()
        {
            ctrlTable.Add(cboSoftMute.Name, cboSoftMute);

            ftmCtrlData softMuteCtrl = new ftmCtrlData(cboSoftMute, FTMDATASIZE.FTM_UCHAR);

            ftmAction a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_FM_RX_SET_SOFTMUTE";
            a.testBriefDesp = "Sets Soft Mute. ";
            a.addInput(softMuteCtrl);

            ArrayList l = new ArrayList();
            l.Add(a);

            Actions2Button(l, bnSetSoftMute);
        }

        /// <summary>
        /// Antenna choice is 0 for wired headset and 1 for the other entry. The third product's
        /// handler disables this pair.
        /// </summary>
        void configureSetAntenna()
        {
            ctrlTable.Add(cboAntenna.Name, cboAntenna);

            ftmCtrlData antennaCtrl = new ftmCtrlData(cboAntenna, FTMDATASIZE.FTM_UCHAR);

            ftmAction a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_FM_RX_SET_ANTENNA";
            a.testBriefDesp = "Sets antenna for the receiver. ";
            a.addInput(antennaCtrl);

            ArrayList l = new ArrayList();
            l.Add(a);

            Actions2Button(l, bnSetAntenna);
        }

		/// <summary>
		/// Tuning takes a typed kHz value, so 98100 tunes to 98.1 MHz. It is sent as FTM_ULONG
		/// because band edges reach 108000.
		/// </summary>
		void configureSetStationRx()
		{
			ctrlTable.Add(txtSetStationRx.Name, txtSetStationRx);

			ftmCtrlData freqCtrl = new ftmCtrlData(txtSetStationRx, FTMDATASIZE.FTM_ULONG);

			ftmAction a = new ftmAction(this);
			a.apiTestName = "QLIB_FTM_FM_RX_SET_STATION";
			a.testBriefDesp = " Tunes the FM receiver to the supplied FM frequency.  ";
			a.addInput(freqCtrl);

			ArrayList l = new ArrayList();
			l.Add(a);

			Actions2Button(l, bnSetStationRx);
		}

		/// <summary>
		/// A read-only action: it takes no inputs, and after the call its seven outputs fill the
		/// station boxes in the order added.
		/// </summary>
		void configureGetStationParameters()
		{
			ctrlTable.Add(txtStationFreq.Name, txtStationFreq);
			ctrlTable.Add(txtServiceAvaialbe.Name, txtServiceAvaialbe);
			ctrlTable.Add(txtRSSI.Name, txtRSSI);
			ctrlTable.Add(txtStereoProg,txtStereoProg);
			ctrlTable.Add(txtRDSSyncStatus.Name, txtRDSSyncStatus);
			ctrlTable.Add(txtMuteMode.Name, txtMuteMode);
			ctrlTable.Add(txtScaledRSSI.Name, txtScaledRSSI);
			// cboProducts is registered under its own name here, although the station action never
			// wraps it.
			ctrlTable.Add(cboProducts.Name, cboProducts);

			ftmCtrlData freqCtrl = new ftmCtrlData(txtStationFreq, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData serviceCtrl = new ftmCtrlData(txtServiceAvaialbe, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData rssiCtrl = new ftmCtrlData(txtRSSI, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData stereoProgCtrl = new ftmCtrlData(txtStereoProg, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData rdsSyncCtrl = new ftmCtrlData(txtRDSSyncStatus, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData muteModeCtrl = new ftmCtrlData(txtMuteMode, FTMDATASIZE.FTM_UCHAR);
			// Scaled RSSI is shown in dBm, per its label, and is read as signed FTM_INT so
			// negative levels display correctly. The other status fields are single unsigned
			// bytes.
			ftmCtrlData scaledRssiCtrl = new ftmCtrlData(txtScaledRSSI, FTMDATASIZE.FTM_INT);

			ftmAction a = new ftmAction(this);
			a.apiTestName = "QLIB_FTM_FM_RX_GET_STATION_PARAMETERS";
			a.testBriefDesp = "Gets parametric data about the currently tuned FM station. ";
			a.addOutput(freqCtrl);
			a.addOutput(serviceCtrl);
			a.addOutput(rssiCtrl);
			a.addOutput(stereoProgCtrl);
			a.addOutput(rdsSyncCtrl);
			a.addOutput(muteModeCtrl);
			a.addOutput(scaledRssiCtrl);

			ArrayList al = new ArrayList();
			al.Add(a);

			Actions2Button(al, bnGetStationParameters);
		}

        /// <summary>
        /// One input, the reset check box, then nine FTM_ULONG counters read back in the order they
        /// are added below.
        /// </summary>
        void configureReadRDSGroupCounters()
        {
            ctrlTable.Add(txtTotalRDSBlockErrors.Name, txtTotalRDSBlockErrors);
            ctrlTable.Add(txtTotalRDSGroups.Name, txtTotalRDSGroups);
            ctrlTable.Add(txtTotalRDSGroups0.Name, txtTotalRDSGroups0);
            ctrlTable.Add(txtTotalRDSGroups2, txtTotalRDSGroups2);
            ctrlTable.Add(txtTotalRDSBlockB.Name, txtTotalRDSBlockB);
            ctrlTable.Add(txtTotalRdsProcessedGroup0.Name, txtTotalRdsProcessedGroup0);
            ctrlTable.Add(txtTotalRdsProcessedGroup2.Name, txtTotalRdsProcessedGroup2);
            ctrlTable.Add(txtTotalRDSGroupFiltered.Name, txtTotalRDSGroupFiltered);
            ctrlTable.Add(txtTotalRDSChangeFiltered.Name, txtTotalRDSChangeFiltered);

            // The reset check box is the only input; its checked state goes out as one byte.
            ftmCtrlData UserCtrl = new ftmCtrlData(chkResetRDSGroupCounters, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData sd0Ctrl = new ftmCtrlData(txtTotalRDSBlockErrors, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData sd1Ctrl = new ftmCtrlData(txtTotalRDSGroups, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData sd2Ctrl = new ftmCtrlData(txtTotalRDSGroups0, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData sd3Ctrl = new ftmCtrlData(txtTotalRDSGroups2, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData sd4Ctrl = new ftmCtrlData(txtTotalRDSBlockB, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData sd5Ctrl = new ftmCtrlData(txtTotalRdsProcessedGroup0, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData sd6Ctrl = new ftmCtrlData(txtTotalRdsProcessedGroup2, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData sd7Ctrl = new ftmCtrlData(txtTotalRDSGroupFiltered, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData sd8Ctrl = new ftmCtrlData(txtTotalRDSChangeFiltered, FTMDATASIZE.FTM_ULONG);

            ftmAction a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_FM_RX_READ_RDS_GROUP_COUNTERS";
            a.testBriefDesp = "Gets RDS Group Counters. ";
            a.addInput(UserCtrl);
            a.addOutput(sd0Ctrl);
            a.addOutput(sd1Ctrl);
            a.addOutput(sd2Ctrl);
            a.addOutput(sd3Ctrl);
            a.addOutput(sd4Ctrl);
            a.addOutput(sd5Ctrl);
            a.addOutput(sd6Ctrl);
            a.addOutput(sd7Ctrl);
            a.addOutput(sd8Ctrl);

            ArrayList al = new ArrayList();
            al.Add(a);

            Actions2Button(al, bnRxReadGroupCounters);
        }

        /// <summary>
        /// Reading the program service is handled by bnGetRDSProgramService_Click, which
        /// InitializeComponent wires to the button's Click event, so no action is built here.
        /// </summary>
        void configureGetProgramService()
        {
        }

        /// <summary>
        /// Mode, dwell time and direction are each a one-byte enum value. Seek and scan both take
        /// all three, so the dwell choice is sent even in seek mode.
        /// </summary>
        void configureReceiverSearch()
        {
            ftmCtrlData modeCtrl = new ftmCtrlData(cboFmRxSearchMode, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData dwellTimeCtrl = new ftmCtrlData(cboFmRxScanDwellTime, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData directionCtrl = new ftmCtrlData(cboFmRxSearchDirection, FTMDATASIZE.FTM_UCHAR);

            ftmAction a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_FM_RX_SEARCH_STATIONS";
            a.testBriefDesp = "Initiates basic seek and scan operations.";
            a.addInput(modeCtrl);
            a.addInput(dwellTimeCtrl);
            a.addInput(directionCtrl);

            ArrayList l = new ArrayList();
            l.Add(a);

            Actions2Button(l, bnFmRxSearchStations);

            // A new action and a new list are created for cancel rather than reusing the objects,
            // so the search button keeps the list it was given. Cancel needs no inputs.
            a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_FM_RX_CANCEL_SEARCH";
            a.testBriefDesp = "Cancels any ongoing search operation (including seek, scan, and searchlist).";            
            l = new ArrayList();
            l.Add(a);

            Actions2Button(l, bnFmRxCancelSearch);
        }

        /// <summary>
        /// Sends the mask that the RDS check boxes have built up. With Radio Text (tag 1) and Alt
        /// Freq List (tag 8) checked, the box reads "9" and 0x9 goes out.
        /// </summary>
        void configureRdsProcessingOptions()
        {
            // FTM_UINT_HEX matches the box's base-16 text. A decimal size would misread a mask
            // such as "A" (10).
            ftmCtrlData flags = new ftmCtrlData(txtFmRxRdsProcFlags, FTMDATASIZE.FTM_UINT_HEX);

            ftmAction a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_FM_RX_RDS_GROUP_PROC_OPTIONS";
            a.testBriefDesp = "Enables or disables RDS/RBDS group processing features.";
            a.addInput(flags);

            ArrayList l = new ArrayList();
            l.Add(a);

            Actions2Button(l, bnFmRxSetRdsGroupProcessingOptions);
        }

        /// <summary>
        /// The two timers are written and read in units the labels give as 5 ms, so typing 20 in a
        /// set box asks for 100 ms. Each set button has a get button that fills a read-only box.
        /// </summary>
        void configureRdsAfTimers()
        {
            ftmCtrlData rssiCheckTimer = new ftmCtrlData(txtFmRxRssiCheckTimerIn, FTMDATASIZE.FTM_UCHAR);

            ftmAction a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_FM_RX_SET_RSSI_CHECK_TIMER";
            a.testBriefDesp = "Set RSSI Check Timer";
            a.addInput(rssiCheckTimer);

            ArrayList l = new ArrayList();
            l.Add(a);

            Actions2Button(l, bnFmRxSetRssiCheckTimer);
  
            // Get actions have only outputs, so the read-only box is wrapped with the same
            // FTM_UCHAR size used for setting.
            ftmCtrlData rssiCheckTimerOut = new ftmCtrlData(txtFmRxRssiCheckTimerOut, FTMDATASIZE.FTM_UCHAR);

            a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_FM_RX_GET_RSSI_CHECK_TIMER";
            a.testBriefDesp = "Get RSSI Check Timer";
            a.addOutput(rssiCheckTimerOut);

            l = new ArrayList();
            l.Add(a);

            Actions2Button(l, bnFmRxGetRssiCheckTimer);



            // The PI timer follows the same set-then-get pattern as the RSSI check timer above,
            // reusing the variables a and l with fresh objects.
            ftmCtrlData rdsPiTimer = new ftmCtrlData(txtFmRxRdsPiTimerIn, FTMDATASIZE.FTM_UCHAR);

            a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_FM_RX_SET_RDS_PI_TIMER";
            a.testBriefDesp = "Set RDS PI Timer";
            a.addInput(rdsPiTimer);

            l = new ArrayList();
            l.Add(a);

            Actions2Button(l, bnFmRxSetRdsPiTimer);

            ftmCtrlData rdsPiTimerOut = new ftmCtrlData(txtFmRxRdsPiTimerOut, FTMDATASIZE.FTM_UCHAR);

            a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_FM_RX_GET_RDS_PI_TIMER";
            a.testBriefDesp = "Get RDS PI Timer";
            a.addOutput(rdsPiTimerOut);

            l = new ArrayList();
            l.Add(a);

            Actions2Button(l, bnFmRxGetRdsPiTimer);
        }

        /// <summary>
        /// Wires four buttons: set and get for the signal threshold, then set and get for the AF
        /// threshold.
        /// </summary>
        void configureRdsAfSignalThresholds()
        {
            ftmCtrlData rssiThreshold = new ftmCtrlData(cboFmRxSignalThresholdIn, FTMDATASIZE.FTM_UCHAR);

            ftmAction a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_FM_RX_SET_SIGNAL_THRESHOLD";
            a.testBriefDesp = "Set Rx Signal Threshold.";
            a.addInput(rssiThreshold);

            ArrayList l = new ArrayList();
            l.Add(a);

            Actions2Button(l, bnFmRxSetSignalThreshold);

            ftmCtrlData rssiThresholdOut = new ftmCtrlData(txtFmRxSignalThresholdOut, FTMDATASIZE.FTM_UCHAR);

            a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_FM_RX_GET_SIGNAL_THRESHOLD";
            a.testBriefDesp = "Get Rx Signal Threshold.";
            a.addOutput(rssiThresholdOut);

            l = new ArrayList();
            l.Add(a);

            Actions2Button(l, bnFmRxGetSignalThreshold);

            // FTM_SHORT keeps the sign of the AF levels, which range from -70 to -101. An unsigned
            // byte could not carry them.
            ftmCtrlData afThreshold = new ftmCtrlData(cboFmRxAfThresholdIn, FTMDATASIZE.FTM_SHORT);

            a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_FM_RX_SET_AF_THRESHOLD";
            a.testBriefDesp = "Set AF Threshold";
            a.addInput(afThreshold);

            l = new ArrayList();
            l.Add(a);

            Actions2Button(l, bnFmRxSetAfThreshold);

            // The read-back uses the same signed short size, so a stored -85 displays as -85.
            ftmCtrlData afThresholdOut = new ftmCtrlData(txtFmRxAfThresholdOut, FTMDATASIZE.FTM_SHORT);

            a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_FM_RX_GET_AF_THRESHOLD";
            a.testBriefDesp = "Get AF Threshold";
            a.addOutput(afThresholdOut);

            l = new ArrayList();
            l.Add(a);

            Actions2Button(l, bnFmRxGetAfThreshold);
        }

        /// <summary>
        /// Transmitter counterpart of configureEnableReceiver, wrapping the six Tx controls in the
        /// same input order. The third product's handler disables the whole Tx frame.
        /// </summary>
        void configureEnableTransmitter()
        {
            ftmCtrlData bandCtrl = new ftmCtrlData(cboRadioBandTx, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData emphCtrl = new ftmCtrlData(cboEmphasisTx, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData chSpacingCtrl = new ftmCtrlData(cboChSpacingTx, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData rdsStdCtrl = new ftmCtrlData(cboRDSStdTx, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData bandMinCtrl = new ftmCtrlData(txtBandFreqMinTx, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData bandMaxCtrl = new ftmCtrlData(txtBandFreqMaxTx, FTMDATASIZE.FTM_ULONG);

            // configure function action
            ftmAction a1 = new ftmAction(this);
            a1.apiTestName = "QLIB_FTM_FM_TX_ENABLE_TRANSMITTER";
            a1.testBriefDesp = "Powers on and initializes the FM transmitter. ";
            a1.addInput(bandCtrl);
            a1.addInput(emphCtrl);
            a1.addInput(chSpacingCtrl);
            a1.addInput(rdsStdCtrl);
            a1.addInput(bandMinCtrl);
            a1.addInput(bandMaxCtrl);
            ArrayList al = new ArrayList();
            al.Add(a1);

            Actions2Button(al, bnEnableTx);
        }

		/// <summary>
		/// Same Tx inputs as configureEnableTransmitter, under the reconfigure API name.
		/// </summary>
		void configureConfigureTransmitter()
		{
			ftmCtrlData bandCtrl = new ftmCtrlData(cboRadioBandTx, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData emphCtrl = new ftmCtrlData(cboEmphasisTx, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData chSpacingCtrl = new ftmCtrlData(cboChSpacingTx, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData rdsStdCtrl = new ftmCtrlData(cboRDSStdTx, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData bandMinCtrl = new ftmCtrlData(txtBandFreqMinTx, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData bandMaxCtrl = new ftmCtrlData(txtBandFreqMaxTx, FTMDATASIZE.FTM_ULONG);

			// configure function action
			ftmAction a1 = new ftmAction(this);
			a1.apiTestName = "QLIB_FTM_FM_TX_CONFIGURE_TRANSMITTER";
			a1.testBriefDesp = "Reconfigures the transmitter's regional settings  ";
			a1.addInput(bandCtrl);
			a1.addInput(emphCtrl);
			a1.addInput(chSpacingCtrl);
			a1.addInput(rdsStdCtrl);
			a1.addInput(bandMinCtrl);
			a1.addInput(bandMaxCtrl);
			ArrayList al = new ArrayList();
			al.Add(a1);

			Actions2Button(al, bnConfigureTx);
		}

        /// <summary>
        /// A bare call with no data, like configureDisableReceiver.
        /// </summary>
        void configureDisableTransmitter()
        {
            ftmAction a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_FM_TX_DISABLE_TRANSMITTER";
            a.testBriefDesp = " Powers off and disables the FM transmitter. ";
            ArrayList l = new ArrayList();
            l.Add(a);

            Actions2Button(l, bnDisableTx);
        }

		/// <summary>
		/// The Tx station box is registered here, and its kHz value is sent as FTM_ULONG, as for
		/// receive.
		/// </summary>
		void configureSetStationTx()
		{
			ctrlTable.Add(txtSetStationTx.Name, txtSetStationTx);

			ftmCtrlData freqCtrl = new ftmCtrlData(txtSetStationTx, FTMDATASIZE.FTM_ULONG);

			ftmAction a = new ftmAction(this);
			a.apiTestName = "QLIB_FTM_FM_TX_SET_STATION";
			a.testBriefDesp = " Tunes the FM receiver to the supplied FM frequency.  ";
			a.addInput(freqCtrl);

			ArrayList l = new ArrayList();
			l.Add(a);

			Actions2Button(l, bnSetStationTx);
		}

        /// <summary>
        /// Tone codes 0 to 5 come from the internal tone list; 0 selects no tone.
        /// </summary>
        void configureSetTxInternalTone()
        {
            ctrlTable.Add(cboTxSetInternalTone.Name, cboTxSetInternalTone);

            ftmCtrlData toneCtrl = new ftmCtrlData(cboTxSetInternalTone, FTMDATASIZE.FTM_UCHAR);

            ftmAction a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_FM_TX_SET_INTERNAL_TONE";
            a.testBriefDesp = "Sets internal tone. ";
            a.addInput(toneCtrl);

            ArrayList l = new ArrayList();
            l.Add(a);

            Actions2Button(l, bnTxSetInternalTone);
        }

        /// <summary>
        /// Both packet-count boxes are registered here. The file name and duration boxes are
        /// wrapped as inputs without being registered.
        /// </summary>
        void configureCaptureAudio()
        {
            ctrlTable.Add(txtGetMissedPackets.Name, txtGetMissedPackets);
            ctrlTable.Add(txtGetTotalPackets.Name, txtGetTotalPackets);

            // The file path is passed as FTM_STRING, and the duration as a signed FTM_INT in
            // milliseconds.
            ftmCtrlData fileNameCtrl = new ftmCtrlData(txtSetAudioFileName, FTMDATASIZE.FTM_STRING);
            ftmCtrlData durationCtrl = new ftmCtrlData(txtSetAudioCaptureDuration, FTMDATASIZE.FTM_INT);

            // Outputs are added missed first, then total, so the returned values fill the boxes in
            // that order.
            ftmCtrlData mpCtrl = new ftmCtrlData(txtGetMissedPackets, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData tpCtrl = new ftmCtrlData(txtGetTotalPackets, FTMDATASIZE.FTM_ULONG);

            ftmAction a = new ftmAction(this);
            a.apiTestName = "QLIB_WCNSS_Audio_Capture_FM_RX";
            a.testBriefDesp = "Capture FM RX audio. ";
            a.addInput(fileNameCtrl);
            a.addInput(durationCtrl);
            a.addOutput(mpCtrl);
            a.addOutput(tpCtrl);

            ArrayList l = new ArrayList();
            l.Add(a);

            Actions2Button(l, bnCaptureAudio);
        }

        /// <summary>
        /// The destination device is a one-byte enum value for headset or speaker.
        /// </summary>
        void configureEnableAudio()
        {
            ctrlTable.Add(cboAudioEnable.Name, cboAudioEnable);

            ftmCtrlData devCtrl = new ftmCtrlData(cboAudioEnable, FTMDATASIZE.FTM_UCHAR);

            ftmAction a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_FM_RX_ENABLE_AUDIO";
            a.testBriefDesp = "Setup FM audio to headset or speaker. ";
            a.addInput(devCtrl);

            ArrayList l = new ArrayList();
            l.Add(a);

            Actions2Button(l, bnAudioEnable);
        }

        /// <summary>
        /// Turns FM audio off with no inputs, pairing with the enable button above.
        /// </summary>
        void configureDisableAudio()
        {
            ftmAction a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_FM_RX_DISABLE_AUDIO";
            a.testBriefDesp = "Disable FM audio. ";
            ArrayList l = new ArrayList();
            l.Add(a);

            Actions2Button(l, bnAudioDisable);
        }

        /// <summary>
        /// The volume box's text is sent as one FTM_UCHAR.
        /// </summary>
        void configureSetAudioVolume()
        {
            ctrlTable.Add(txtAudioVolume.Name, txtAudioVolume);

            ftmCtrlData volCtrl = new ftmCtrlData(txtAudioVolume, FTMDATASIZE.FTM_UCHAR);

            ftmAction a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_FM_RX_SET_AUDIO_VOLUME";
            a.testBriefDesp = "Set the FM audio volume.  ";
            a.addInput(volCtrl);

            ArrayList l = new ArrayList();
            l.Add(a);

            Actions2Button(l, bnSetAudioVolume);
        }

        /// <summary>
        /// Wired to a button inside a group box that the designer hides.
        /// </summary>
        void configureNotifyWAN()
        {
            ctrlTable.Add(cboCurrentFMMode.Name, cboCurrentFMMode);

            // The current FM mode goes out as FTM_ULONG, a wider size than the byte-sized combos
            // elsewhere.
            ftmCtrlData modeCtrl = new ftmCtrlData(cboCurrentFMMode, FTMDATASIZE.FTM_ULONG);

            ftmAction a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_FM_NOTIFY_WAN";
            a.testBriefDesp = "to the RF driver whether the FM transmitter or receiver is active   ";
            a.addInput(modeCtrl);

            ArrayList l = new ArrayList();
            l.Add(a);

            Actions2Button(l, bnNotifyWAN);
        }

        /// <summary>
        /// The route code, 0 to 7, goes out as one byte. The product handlers turn this panel off
        /// for two products.
        /// </summary>
        void configureSetRouteAudio()
        {
            ctrlTable.Add(cboRouteAudio.Name, cboRouteAudio);

            ftmCtrlData devCtrl = new ftmCtrlData(cboRouteAudio, FTMDATASIZE.FTM_UCHAR);

            ftmAction a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_FM_SET_ROUTE_AUDIO";
            a.testBriefDesp = " Set FM Audio Route  ";
            a.addInput(devCtrl);

            ArrayList l = new ArrayList();
            l.Add(a);

            Actions2Button(l, bnSetRouteAudio);
        }


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a disposing call releases the designer component container; a finalizer-path
			// call skips straight to the base class.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			// The base Dispose still runs, so the child controls are released in both paths.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.grpBoxRx = new System.Windows.Forms.GroupBox();
            this.grpBoxGetRxGroupCounters = new System.Windows.Forms.GroupBox();
            this.chkResetRDSGroupCounters = new System.Windows.Forms.CheckBox();
            this.txtTotalRDSChangeFiltered = new System.Windows.Forms.TextBox();
            this.lblTotalRDSChangeFiltered = new System.Windows.Forms.Label();
            this.txtTotalRDSGroupFiltered = new System.Windows.Forms.TextBox();
            this.lblTotalRDSGroupFiltered = new System.Windows.Forms.Label();
            this.txtTotalRDSGroups2 = new System.Windows.Forms.TextBox();
            this.lblTotalRDSGroups2 = new System.Windows.Forms.Label();
            this.txtTotalRdsProcessedGroup2 = new System.Windows.Forms.TextBox();
            this.lblTotalRdsProcessedGroup2 = new System.Windows.Forms.Label();
            this.txtTotalRdsProcessedGroup0 = new System.Windows.Forms.TextBox();
            this.lblTotalRdsProcessedGroup0 = new System.Windows.Forms.Label();
            this.txtTotalRDSBlockB = new System.Windows.Forms.TextBox();
            this.lblTotalRDSBlockB = new System.Windows.Forms.Label();
            this.txtTotalRDSGroups0 = new System.Windows.Forms.TextBox();
            this.lblTotalRDSGroups0 = new System.Windows.Forms.Label();
            this.txtTotalRDSGroups = new System.Windows.Forms.TextBox();
            this.lblTotalRDSGroups = new System.Windows.Forms.Label();
            this.txtTotalRDSBlockErrors = new System.Windows.Forms.TextBox();
            this.lblTotalRDSBlockErrors = new System.Windows.Forms.Label();
            this.bnRxReadGroupCounters = new System.Windows.Forms.Button();
            this.grpBoxGetStationParams = new System.Windows.Forms.GroupBox();
            this.cboMuteModeOut = new System.Windows.Forms.ComboBox();
            this.txtScaledRSSI = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtMuteMode = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtRDSSyncStatus = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtStereoProg = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtRSSI = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtServiceAvaialbe = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtStationFreq = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.bnGetStationParameters = new System.Windows.Forms.Button();
            this.grpBoxSetRxParams = new System.Windows.Forms.GroupBox();
            this.bnSetAntenna = new System.Windows.Forms.Button();
            this.cboAntenna = new System.Windows.Forms.ComboBox();
            this.bnSetSoftMute = new System.Windows.Forms.Button();
            this.cboSoftMute = new System.Windows.Forms.ComboBox();
            this.bnSetHLSI = new System.Windows.Forms.Button();
            this.cboHLSI = new System.Windows.Forms.ComboBox();
            this.bnSetNotchControl = new System.Windows.Forms.Button();
            this.cboNotchControl = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtSetStationRx = new System.Windows.Forms.TextBox();
            this.cboStereoModeRx = new System.Windows.Forms.ComboBox();
            this.bnSetMuteMode = new System.Windows.Forms.Button();
            this.bnSetStationRx = new System.Windows.Forms.Button();
            this.cboMuteModeRx = new System.Windows.Forms.ComboBox();
            this.bnSetStereoMode = new System.Windows.Forms.Button();
            this.grpBoxRxEnableConfigDisable = new System.Windows.Forms.GroupBox();
            this.bnConfigureRx = new System.Windows.Forms.Button();
            this.bnEnableRx = new System.Windows.Forms.Button();
            this.bnDisableRx = new System.Windows.Forms.Button();
            this.cboChSpacingRx = new System.Windows.Forms.ComboBox();
            this.cboEmphasisRx = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cboRadioBandRx = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cboRDSStdRx = new System.Windows.Forms.ComboBox();
            this.txtBandFreqMaxRx = new System.Windows.Forms.TextBox();
            this.txtBandFreqMinRx = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBox9 = new System.Windows.Forms.ComboBox();
            this.button9 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.comboBox10 = new System.Windows.Forms.ComboBox();
            this.grpBoxTx = new System.Windows.Forms.GroupBox();
            this.grpBoxTxParams = new System.Windows.Forms.GroupBox();
            this.bnTxSetInternalTone = new System.Windows.Forms.Button();
            this.cboTxSetInternalTone = new System.Windows.Forms.ComboBox();
            this.txtSetStationTx = new System.Windows.Forms.TextBox();
            this.bnSetStationTx = new System.Windows.Forms.Button();
            this.label27 = new System.Windows.Forms.Label();
            this.txtBandFreqMaxTx = new System.Windows.Forms.TextBox();
            this.txtBandFreqMinTx = new System.Windows.Forms.TextBox();
            this.cboRDSStdTx = new System.Windows.Forms.ComboBox();
            this.cboChSpacingTx = new System.Windows.Forms.ComboBox();
            this.cboEmphasisTx = new System.Windows.Forms.ComboBox();
            this.cboRadioBandTx = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.bnDisableTx = new System.Windows.Forms.Button();
            this.bnEnableTx = new System.Windows.Forms.Button();
            this.bnConfigureTx = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.bnNotifyFM = new System.Windows.Forms.Button();
            this.txtNumCarrier = new System.Windows.Forms.TextBox();
            this.txtCarrierIndice3 = new System.Windows.Forms.TextBox();
            this.txtCarrierIndice2 = new System.Windows.Forms.TextBox();
            this.txtCarrierIndice1 = new System.Windows.Forms.TextBox();
            this.txtWWANRFFreq = new System.Windows.Forms.TextBox();
            this.cboWWANRfMode = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.bnSetRouteAudio = new System.Windows.Forms.Button();
            this.cboRouteAudio = new System.Windows.Forms.ComboBox();
            this.bnNotifyWAN = new System.Windows.Forms.Button();
            this.cboCurrentFMMode = new System.Windows.Forms.ComboBox();
            this.grpBoxRouteAudio = new System.Windows.Forms.GroupBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.bnFmRxSetAfThreshold = new System.Windows.Forms.Button();
            this.bnFmRxGetAfThreshold = new System.Windows.Forms.Button();
            this.bnFmRxGetRssiCheckTimer = new System.Windows.Forms.Button();
            this.bnFmRxSetRssiCheckTimer = new System.Windows.Forms.Button();
            this.bnFmRxGetRdsPiTimer = new System.Windows.Forms.Button();
            this.bnFmRxSetRdsPiTimer = new System.Windows.Forms.Button();
            this.bnFmRxGetSignalThreshold = new System.Windows.Forms.Button();
            this.bnFmRxSetSignalThreshold = new System.Windows.Forms.Button();
            this.bnFmRxCancelSearch = new System.Windows.Forms.Button();
            this.bnFmRxSearchStations = new System.Windows.Forms.Button();
            this.bnFmRxSetRdsGroupProcessingOptions = new System.Windows.Forms.Button();
            this.cboFmRxSearchMode = new System.Windows.Forms.ComboBox();
            this.cboFmRxScanDwellTime = new System.Windows.Forms.ComboBox();
            this.cboFmRxSearchDirection = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.grpBoxSearch = new System.Windows.Forms.GroupBox();
            this.cboFmRxAfThresholdIn = new System.Windows.Forms.ComboBox();
            this.txtFmRxAfThresholdOut = new System.Windows.Forms.TextBox();
            this.txtFmRxRssiCheckTimerOut = new System.Windows.Forms.TextBox();
            this.txtFmRxSignalThresholdOut = new System.Windows.Forms.TextBox();
            this.txtFmRxRdsPiTimerOut = new System.Windows.Forms.TextBox();
            this.txtFmRxRssiCheckTimerIn = new System.Windows.Forms.TextBox();
            this.cboFmRxSignalThresholdIn = new System.Windows.Forms.ComboBox();
            this.grpBoxSearchParams = new System.Windows.Forms.GroupBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtFmRxRdsPiTimerIn = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.grpBoxRDSProcessing = new System.Windows.Forms.GroupBox();
            this.checkRDSProc8 = new System.Windows.Forms.CheckBox();
            this.checkRDSProc7 = new System.Windows.Forms.CheckBox();
            this.checkRDSProc6 = new System.Windows.Forms.CheckBox();
            this.checkRDSProc5 = new System.Windows.Forms.CheckBox();
            this.checkRDSProc4 = new System.Windows.Forms.CheckBox();
            this.checkRDSProc2 = new System.Windows.Forms.CheckBox();
            this.checkRDSProc3 = new System.Windows.Forms.CheckBox();
            this.checkRDSProc1 = new System.Windows.Forms.CheckBox();
            this.txtFmRxRdsProcFlags = new System.Windows.Forms.TextBox();
            this.grpBoxProductSelect = new System.Windows.Forms.GroupBox();
            this.lblProduct = new System.Windows.Forms.Label();
            this.cboProducts = new System.Windows.Forms.ComboBox();
            this.grpBoxRDSPS = new System.Windows.Forms.GroupBox();
            this.bnGetRDSProgramService = new System.Windows.Forms.Button();
            this.txtRDSProgramService = new System.Windows.Forms.TextBox();
            this.lblRDSProgramService = new System.Windows.Forms.Label();
            this.bnGetPinConnectivity = new System.Windows.Forms.Button();
            this.txtGetPinConnBTRESULT = new System.Windows.Forms.TextBox();
            this.txtGetPinConnFMRESULT = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.grpBoxPinConn = new System.Windows.Forms.GroupBox();
            this.txtSetAudioFileName = new System.Windows.Forms.TextBox();
            this.txtSetAudioCaptureDuration = new System.Windows.Forms.TextBox();
            this.txtGetTotalPackets = new System.Windows.Forms.TextBox();
            this.txtGetMissedPackets = new System.Windows.Forms.TextBox();
            this.bnCaptureAudio = new System.Windows.Forms.Button();
            this.label35 = new System.Windows.Forms.Label();
            this.grpBoxCaptureAudio = new System.Windows.Forms.GroupBox();
            this.label39 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.bnAudioEnable = new System.Windows.Forms.Button();
            this.cboAudioEnable = new System.Windows.Forms.ComboBox();
            this.bnAudioDisable = new System.Windows.Forms.Button();
            this.bnSetAudioVolume = new System.Windows.Forms.Button();
            this.grpBoxAudio = new System.Windows.Forms.GroupBox();
            this.txtAudioVolume = new System.Windows.Forms.TextBox();
            this.grpBoxRx.SuspendLayout();
            this.grpBoxGetRxGroupCounters.SuspendLayout();
            this.grpBoxGetStationParams.SuspendLayout();
            this.grpBoxSetRxParams.SuspendLayout();
            this.grpBoxRxEnableConfigDisable.SuspendLayout();
            this.grpBoxTx.SuspendLayout();
            this.grpBoxTxParams.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.grpBoxRouteAudio.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.grpBoxSearch.SuspendLayout();
            this.grpBoxSearchParams.SuspendLayout();
            this.grpBoxRDSProcessing.SuspendLayout();
            this.grpBoxProductSelect.SuspendLayout();
            this.grpBoxRDSPS.SuspendLayout();
            this.grpBoxPinConn.SuspendLayout();
            this.grpBoxCaptureAudio.SuspendLayout();
            this.grpBoxAudio.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBoxRx
            // 
            this.grpBoxRx.Controls.Add(this.grpBoxGetRxGroupCounters);
            this.grpBoxRx.Controls.Add(this.grpBoxGetStationParams);
            this.grpBoxRx.Controls.Add(this.grpBoxSetRxParams);
            this.grpBoxRx.Controls.Add(this.grpBoxRxEnableConfigDisable);
            this.grpBoxRx.Location = new System.Drawing.Point(16, 64);
            this.grpBoxRx.Name = "grpBoxRx";
            this.grpBoxRx.Size = new System.Drawing.Size(792, 512);
            this.grpBoxRx.TabIndex = 0;
            this.grpBoxRx.TabStop = false;
            this.grpBoxRx.Text = "Rx";
            // 
            // grpBoxGetRxGroupCounters
            // 
            this.grpBoxGetRxGroupCounters.Controls.Add(this.chkResetRDSGroupCounters);
            this.grpBoxGetRxGroupCounters.Controls.Add(this.txtTotalRDSChangeFiltered);
            this.grpBoxGetRxGroupCounters.Controls.Add(this.lblTotalRDSChangeFiltered);
            this.grpBoxGetRxGroupCounters.Controls.Add(this.txtTotalRDSGroupFiltered);
            this.grpBoxGetRxGroupCounters.Controls.Add(this.lblTotalRDSGroupFiltered);
            this.grpBoxGetRxGroupCounters.Controls.Add(this.txtTotalRDSGroups2);
            this.grpBoxGetRxGroupCounters.Controls.Add(this.lblTotalRDSGroups2);
            this.grpBoxGetRxGroupCounters.Controls.Add(this.txtTotalRdsProcessedGroup2);
            this.grpBoxGetRxGroupCounters.Controls.Add(this.lblTotalRdsProcessedGroup2);
            this.grpBoxGetRxGroupCounters.Controls.Add(this.txtTotalRdsProcessedGroup0);
            this.grpBoxGetRxGroupCounters.Controls.Add(this.lblTotalRdsProcessedGroup0);
            this.grpBoxGetRxGroupCounters.Controls.Add(this.txtTotalRDSBlockB);
            this.grpBoxGetRxGroupCounters.Controls.Add(this.lblTotalRDSBlockB);
            this.grpBoxGetRxGroupCounters.Controls.Add(this.txtTotalRDSGroups0);
            this.grpBoxGetRxGroupCounters.Controls.Add(this.lblTotalRDSGroups0);
            this.grpBoxGetRxGroupCounters.Controls.Add(this.txtTotalRDSGroups);
            this.grpBoxGetRxGroupCounters.Controls.Add(this.lblTotalRDSGroups);
            this.grpBoxGetRxGroupCounters.Controls.Add(this.txtTotalRDSBlockErrors);
            this.grpBoxGetRxGroupCounters.Controls.Add(this.lblTotalRDSBlockErrors);
            this.grpBoxGetRxGroupCounters.Controls.Add(this.bnRxReadGroupCounters);
            this.grpBoxGetRxGroupCounters.Location = new System.Drawing.Point(16, 376);
            this.grpBoxGetRxGroupCounters.Name = "grpBoxGetRxGroupCounters";
            this.grpBoxGetRxGroupCounters.Size = new System.Drawing.Size(760, 120);
            this.grpBoxGetRxGroupCounters.TabIndex = 28;
            this.grpBoxGetRxGroupCounters.TabStop = false;
            this.grpBoxGetRxGroupCounters.Text = "RDS Group Counters";
            // 
            // chkResetRDSGroupCounters
            // 
            this.chkResetRDSGroupCounters.Location = new System.Drawing.Point(480, 88);
            this.chkResetRDSGroupCounters.Name = "chkResetRDSGroupCounters";
            this.chkResetRDSGroupCounters.Size = new System.Drawing.Size(104, 24);
            this.chkResetRDSGroupCounters.TabIndex = 43;
            this.chkResetRDSGroupCounters.Text = "Reset Counters";
            // 
            // txtTotalRDSChangeFiltered
            // 
            this.txtTotalRDSChangeFiltered.Location = new System.Drawing.Point(632, 64);
            this.txtTotalRDSChangeFiltered.Name = "txtTotalRDSChangeFiltered";
            this.txtTotalRDSChangeFiltered.ReadOnly = true;
            this.txtTotalRDSChangeFiltered.Size = new System.Drawing.Size(64, 20);
            this.txtTotalRDSChangeFiltered.TabIndex = 42;
            // 
            // lblTotalRDSChangeFiltered
            // 
            this.lblTotalRDSChangeFiltered.Location = new System.Drawing.Point(632, 16);
            this.lblTotalRDSChangeFiltered.Name = "lblTotalRDSChangeFiltered";
            this.lblTotalRDSChangeFiltered.Size = new System.Drawing.Size(64, 40);
            this.lblTotalRDSChangeFiltered.TabIndex = 41;
            this.lblTotalRDSChangeFiltered.Text = "Total RDS Change Filtered";
            this.lblTotalRDSChangeFiltered.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtTotalRDSGroupFiltered
            // 
            this.txtTotalRDSGroupFiltered.Location = new System.Drawing.Point(560, 64);
            this.txtTotalRDSGroupFiltered.Name = "txtTotalRDSGroupFiltered";
            this.txtTotalRDSGroupFiltered.ReadOnly = true;
            this.txtTotalRDSGroupFiltered.Size = new System.Drawing.Size(64, 20);
            this.txtTotalRDSGroupFiltered.TabIndex = 40;
            // 
            // lblTotalRDSGroupFiltered
            // 
            this.lblTotalRDSGroupFiltered.Location = new System.Drawing.Point(560, 16);
            this.lblTotalRDSGroupFiltered.Name = "lblTotalRDSGroupFiltered";
            this.lblTotalRDSGroupFiltered.Size = new System.Drawing.Size(64, 40);
            this.lblTotalRDSGroupFiltered.TabIndex = 39;
            this.lblTotalRDSGroupFiltered.Text = "Total RDS Group Filtered";
            this.lblTotalRDSGroupFiltered.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtTotalRDSGroups2
            // 
            this.txtTotalRDSGroups2.Location = new System.Drawing.Point(264, 64);
            this.txtTotalRDSGroups2.Name = "txtTotalRDSGroups2";
            this.txtTotalRDSGroups2.ReadOnly = true;
            this.txtTotalRDSGroups2.Size = new System.Drawing.Size(64, 20);
            this.txtTotalRDSGroups2.TabIndex = 38;
            // 
            // lblTotalRDSGroups2
            // 
            this.lblTotalRDSGroups2.Location = new System.Drawing.Point(264, 16);
            this.lblTotalRDSGroups2.Name = "lblTotalRDSGroups2";
            this.lblTotalRDSGroups2.Size = new System.Drawing.Size(64, 40);
            this.lblTotalRDSGroups2.TabIndex = 37;
            this.lblTotalRDSGroups2.Text = "Total RDS Groups 2";
            this.lblTotalRDSGroups2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtTotalRdsProcessedGroup2
            // 
            this.txtTotalRdsProcessedGroup2.Location = new System.Drawing.Point(488, 64);
            this.txtTotalRdsProcessedGroup2.Name = "txtTotalRdsProcessedGroup2";
            this.txtTotalRdsProcessedGroup2.ReadOnly = true;
            this.txtTotalRdsProcessedGroup2.Size = new System.Drawing.Size(64, 20);
            this.txtTotalRdsProcessedGroup2.TabIndex = 36;
            // 
            // lblTotalRdsProcessedGroup2
            // 
            this.lblTotalRdsProcessedGroup2.Location = new System.Drawing.Point(488, 16);
            this.lblTotalRdsProcessedGroup2.Name = "lblTotalRdsProcessedGroup2";
            this.lblTotalRdsProcessedGroup2.Size = new System.Drawing.Size(64, 40);
            this.lblTotalRdsProcessedGroup2.TabIndex = 35;
            this.lblTotalRdsProcessedGroup2.Text = "Total RDS Processed Group 2";
            this.lblTotalRdsProcessedGroup2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtTotalRdsProcessedGroup0
            // 
            this.txtTotalRdsProcessedGroup0.Location = new System.Drawing.Point(408, 64);
            this.txtTotalRdsProcessedGroup0.Name = "txtTotalRdsProcessedGroup0";
            this.txtTotalRdsProcessedGroup0.ReadOnly = true;
            this.txtTotalRdsProcessedGroup0.Size = new System.Drawing.Size(72, 20);
            this.txtTotalRdsProcessedGroup0.TabIndex = 34;
            // 
            // lblTotalRdsProcessedGroup0
            // 
            this.lblTotalRdsProcessedGroup0.Location = new System.Drawing.Point(408, 16);
            this.lblTotalRdsProcessedGroup0.Name = "lblTotalRdsProcessedGroup0";
            this.lblTotalRdsProcessedGroup0.Size = new System.Drawing.Size(72, 40);
            this.lblTotalRdsProcessedGroup0.TabIndex = 33;
            this.lblTotalRdsProcessedGroup0.Text = "Total RDS Processed Group 0";
            this.lblTotalRdsProcessedGroup0.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtTotalRDSBlockB
            // 
            this.txtTotalRDSBlockB.Location = new System.Drawing.Point(336, 64);
            this.txtTotalRDSBlockB.Name = "txtTotalRDSBlockB";
            this.txtTotalRDSBlockB.ReadOnly = true;
            this.txtTotalRDSBlockB.Size = new System.Drawing.Size(64, 20);
            this.txtTotalRDSBlockB.TabIndex = 32;
            // 
            // lblTotalRDSBlockB
            // 
            this.lblTotalRDSBlockB.Location = new System.Drawing.Point(336, 16);
            this.lblTotalRDSBlockB.Name = "lblTotalRDSBlockB";
            this.lblTotalRDSBlockB.Size = new System.Drawing.Size(64, 40);
            this.lblTotalRDSBlockB.TabIndex = 31;
            this.lblTotalRDSBlockB.Text = "Total RDS Block B";
            this.lblTotalRDSBlockB.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtTotalRDSGroups0
            // 
            this.txtTotalRDSGroups0.Location = new System.Drawing.Point(184, 64);
            this.txtTotalRDSGroups0.Name = "txtTotalRDSGroups0";
            this.txtTotalRDSGroups0.ReadOnly = true;
            this.txtTotalRDSGroups0.Size = new System.Drawing.Size(64, 20);
            this.txtTotalRDSGroups0.TabIndex = 30;
            // 
            // lblTotalRDSGroups0
            // 
            this.lblTotalRDSGroups0.Location = new System.Drawing.Point(184, 16);
            this.lblTotalRDSGroups0.Name = "lblTotalRDSGroups0";
            this.lblTotalRDSGroups0.Size = new System.Drawing.Size(64, 40);
            this.lblTotalRDSGroups0.TabIndex = 29;
            this.lblTotalRDSGroups0.Text = "Total RDS Groups 0";
            this.lblTotalRDSGroups0.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtTotalRDSGroups
            // 
            this.txtTotalRDSGroups.Location = new System.Drawing.Point(104, 64);
            this.txtTotalRDSGroups.Name = "txtTotalRDSGroups";
            this.txtTotalRDSGroups.ReadOnly = true;
            this.txtTotalRDSGroups.Size = new System.Drawing.Size(64, 20);
            this.txtTotalRDSGroups.TabIndex = 28;
            // 
            // lblTotalRDSGroups
            // 
            this.lblTotalRDSGroups.Location = new System.Drawing.Point(104, 16);
            this.lblTotalRDSGroups.Name = "lblTotalRDSGroups";
            this.lblTotalRDSGroups.Size = new System.Drawing.Size(64, 40);
            this.lblTotalRDSGroups.TabIndex = 27;
            this.lblTotalRDSGroups.Text = "Total RDS Groups";
            this.lblTotalRDSGroups.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtTotalRDSBlockErrors
            // 
            this.txtTotalRDSBlockErrors.Location = new System.Drawing.Point(16, 64);
            this.txtTotalRDSBlockErrors.Name = "txtTotalRDSBlockErrors";
            this.txtTotalRDSBlockErrors.ReadOnly = true;
            this.txtTotalRDSBlockErrors.Size = new System.Drawing.Size(72, 20);
            this.txtTotalRDSBlockErrors.TabIndex = 26;
            // 
            // lblTotalRDSBlockErrors
            // 
            this.lblTotalRDSBlockErrors.Location = new System.Drawing.Point(16, 16);
            this.lblTotalRDSBlockErrors.Name = "lblTotalRDSBlockErrors";
            this.lblTotalRDSBlockErrors.Size = new System.Drawing.Size(72, 40);
            this.lblTotalRDSBlockErrors.TabIndex = 25;
            this.lblTotalRDSBlockErrors.Text = "Total RDS Block Errors";
            this.lblTotalRDSBlockErrors.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // bnRxReadGroupCounters
            // 
            this.bnRxReadGroupCounters.Location = new System.Drawing.Point(304, 88);
            this.bnRxReadGroupCounters.Name = "bnRxReadGroupCounters";
            this.bnRxReadGroupCounters.Size = new System.Drawing.Size(144, 23);
            this.bnRxReadGroupCounters.TabIndex = 24;
            this.bnRxReadGroupCounters.Text = "Read Group Counters";
            // 
            // grpBoxGetStationParams
            // 
            this.grpBoxGetStationParams.Controls.Add(this.cboMuteModeOut);
            this.grpBoxGetStationParams.Controls.Add(this.txtScaledRSSI);
            this.grpBoxGetStationParams.Controls.Add(this.label25);
            this.grpBoxGetStationParams.Controls.Add(this.txtMuteMode);
            this.grpBoxGetStationParams.Controls.Add(this.label24);
            this.grpBoxGetStationParams.Controls.Add(this.txtRDSSyncStatus);
            this.grpBoxGetStationParams.Controls.Add(this.label23);
            this.grpBoxGetStationParams.Controls.Add(this.txtStereoProg);
            this.grpBoxGetStationParams.Controls.Add(this.label22);
            this.grpBoxGetStationParams.Controls.Add(this.txtRSSI);
            this.grpBoxGetStationParams.Controls.Add(this.label21);
            this.grpBoxGetStationParams.Controls.Add(this.txtServiceAvaialbe);
            this.grpBoxGetStationParams.Controls.Add(this.label20);
            this.grpBoxGetStationParams.Controls.Add(this.txtStationFreq);
            this.grpBoxGetStationParams.Controls.Add(this.label19);
            this.grpBoxGetStationParams.Controls.Add(this.bnGetStationParameters);
            this.grpBoxGetStationParams.Location = new System.Drawing.Point(16, 256);
            this.grpBoxGetStationParams.Name = "grpBoxGetStationParams";
            this.grpBoxGetStationParams.Size = new System.Drawing.Size(760, 112);
            this.grpBoxGetStationParams.TabIndex = 27;
            this.grpBoxGetStationParams.TabStop = false;
            // 
            // cboMuteModeOut
            // 
            this.cboMuteModeOut.Location = new System.Drawing.Point(624, 80);
            this.cboMuteModeOut.Name = "cboMuteModeOut";
            this.cboMuteModeOut.Size = new System.Drawing.Size(121, 21);
            this.cboMuteModeOut.TabIndex = 39;
            this.cboMuteModeOut.Text = "comboBox1";
            this.cboMuteModeOut.Visible = false;
            // 
            // txtScaledRSSI
            // 
            this.txtScaledRSSI.Location = new System.Drawing.Point(328, 48);
            this.txtScaledRSSI.Name = "txtScaledRSSI";
            this.txtScaledRSSI.ReadOnly = true;
            this.txtScaledRSSI.Size = new System.Drawing.Size(94, 20);
            this.txtScaledRSSI.TabIndex = 38;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(328, 16);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(88, 24);
            this.label25.TabIndex = 37;
            this.label25.Text = "Scaled RSSI(dbm)";
            this.label25.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtMuteMode
            // 
            this.txtMuteMode.Location = new System.Drawing.Point(640, 48);
            this.txtMuteMode.Name = "txtMuteMode";
            this.txtMuteMode.ReadOnly = true;
            this.txtMuteMode.Size = new System.Drawing.Size(94, 20);
            this.txtMuteMode.TabIndex = 36;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(640, 16);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(88, 24);
            this.label24.TabIndex = 35;
            this.label24.Text = "Mute Mode";
            this.label24.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtRDSSyncStatus
            // 
            this.txtRDSSyncStatus.Location = new System.Drawing.Point(536, 48);
            this.txtRDSSyncStatus.Name = "txtRDSSyncStatus";
            this.txtRDSSyncStatus.ReadOnly = true;
            this.txtRDSSyncStatus.Size = new System.Drawing.Size(94, 20);
            this.txtRDSSyncStatus.TabIndex = 34;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(536, 16);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(96, 24);
            this.label23.TabIndex = 33;
            this.label23.Text = "RDS Sync Status";
            this.label23.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtStereoProg
            // 
            this.txtStereoProg.Location = new System.Drawing.Point(432, 48);
            this.txtStereoProg.Name = "txtStereoProg";
            this.txtStereoProg.ReadOnly = true;
            this.txtStereoProg.Size = new System.Drawing.Size(94, 20);
            this.txtStereoProg.TabIndex = 32;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(432, 16);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(88, 24);
            this.label22.TabIndex = 31;
            this.label22.Text = "Stereo Prog";
            this.label22.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtRSSI
            // 
            this.txtRSSI.Location = new System.Drawing.Point(224, 48);
            this.txtRSSI.Name = "txtRSSI";
            this.txtRSSI.ReadOnly = true;
            this.txtRSSI.Size = new System.Drawing.Size(94, 20);
            this.txtRSSI.TabIndex = 30;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(224, 16);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(88, 24);
            this.label21.TabIndex = 29;
            this.label21.Text = "RSSI";
            this.label21.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtServiceAvaialbe
            // 
            this.txtServiceAvaialbe.Location = new System.Drawing.Point(120, 48);
            this.txtServiceAvaialbe.Name = "txtServiceAvaialbe";
            this.txtServiceAvaialbe.ReadOnly = true;
            this.txtServiceAvaialbe.Size = new System.Drawing.Size(94, 20);
            this.txtServiceAvaialbe.TabIndex = 28;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(120, 16);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(88, 24);
            this.label20.TabIndex = 27;
            this.label20.Text = "Service available";
            this.label20.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtStationFreq
            // 
            this.txtStationFreq.Location = new System.Drawing.Point(16, 48);
            this.txtStationFreq.Name = "txtStationFreq";
            this.txtStationFreq.ReadOnly = true;
            this.txtStationFreq.Size = new System.Drawing.Size(94, 20);
            this.txtStationFreq.TabIndex = 26;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(16, 16);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(96, 24);
            this.label19.TabIndex = 25;
            this.label19.Text = "Station Freq.(KHz)";
            this.label19.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // bnGetStationParameters
            // 
            this.bnGetStationParameters.Location = new System.Drawing.Point(304, 80);
            this.bnGetStationParameters.Name = "bnGetStationParameters";
            this.bnGetStationParameters.Size = new System.Drawing.Size(144, 23);
            this.bnGetStationParameters.TabIndex = 24;
            this.bnGetStationParameters.Text = "Get Station Parameters";
            // 
            // grpBoxSetRxParams
            // 
            this.grpBoxSetRxParams.Controls.Add(this.bnSetAntenna);
            this.grpBoxSetRxParams.Controls.Add(this.cboAntenna);
            this.grpBoxSetRxParams.Controls.Add(this.bnSetSoftMute);
            this.grpBoxSetRxParams.Controls.Add(this.cboSoftMute);
            this.grpBoxSetRxParams.Controls.Add(this.bnSetHLSI);
            this.grpBoxSetRxParams.Controls.Add(this.cboHLSI);
            this.grpBoxSetRxParams.Controls.Add(this.bnSetNotchControl);
            this.grpBoxSetRxParams.Controls.Add(this.cboNotchControl);
            this.grpBoxSetRxParams.Controls.Add(this.label26);
            this.grpBoxSetRxParams.Controls.Add(this.txtSetStationRx);
            this.grpBoxSetRxParams.Controls.Add(this.cboStereoModeRx);
            this.grpBoxSetRxParams.Controls.Add(this.bnSetMuteMode);
            this.grpBoxSetRxParams.Controls.Add(this.bnSetStationRx);
            this.grpBoxSetRxParams.Controls.Add(this.cboMuteModeRx);
            this.grpBoxSetRxParams.Controls.Add(this.bnSetStereoMode);
            this.grpBoxSetRxParams.Location = new System.Drawing.Point(440, 8);
            this.grpBoxSetRxParams.Name = "grpBoxSetRxParams";
            this.grpBoxSetRxParams.Size = new System.Drawing.Size(312, 240);
            this.grpBoxSetRxParams.TabIndex = 25;
            this.grpBoxSetRxParams.TabStop = false;
            // 
            // bnSetAntenna
            // 
            this.bnSetAntenna.Location = new System.Drawing.Point(176, 16);
            this.bnSetAntenna.Name = "bnSetAntenna";
            this.bnSetAntenna.Size = new System.Drawing.Size(128, 23);
            this.bnSetAntenna.TabIndex = 33;
            this.bnSetAntenna.Text = "Set Antenna";
            // 
            // cboAntenna
            // 
            this.cboAntenna.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAntenna.ItemHeight = 13;
            this.cboAntenna.Location = new System.Drawing.Point(8, 16);
            this.cboAntenna.Name = "cboAntenna";
            this.cboAntenna.Size = new System.Drawing.Size(121, 21);
            this.cboAntenna.TabIndex = 32;
            // 
            // bnSetSoftMute
            // 
            this.bnSetSoftMute.Location = new System.Drawing.Point(176, 48);
            this.bnSetSoftMute.Name = "bnSetSoftMute";
            this.bnSetSoftMute.Size = new System.Drawing.Size(128, 23);
            this.bnSetSoftMute.TabIndex = 31;
            this.bnSetSoftMute.Text = "Set Soft Mute";
            // 
            // cboSoftMute
            // 
            this.cboSoftMute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSoftMute.ItemHeight = 13;
            this.cboSoftMute.Location = new System.Drawing.Point(8, 48);
            this.cboSoftMute.Name = "cboSoftMute";
            this.cboSoftMute.Size = new System.Drawing.Size(121, 21);
            this.cboSoftMute.TabIndex = 30;
            // 
            // bnSetHLSI
            // 
            this.bnSetHLSI.Location = new System.Drawing.Point(176, 80);
            this.bnSetHLSI.Name = "bnSetHLSI";
            this.bnSetHLSI.Size = new System.Drawing.Size(128, 23);
            this.bnSetHLSI.TabIndex = 29;
            this.bnSetHLSI.Text = "Set HLSI";
            // 
            // cboHLSI
            // 
            this.cboHLSI.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHLSI.ItemHeight = 13;
            this.cboHLSI.Location = new System.Drawing.Point(8, 80);
            this.cboHLSI.Name = "cboHLSI";
            this.cboHLSI.Size = new System.Drawing.Size(121, 21);
            this.cboHLSI.TabIndex = 28;
            // 
            // bnSetNotchControl
            // 
            this.bnSetNotchControl.Location = new System.Drawing.Point(176, 112);
            this.bnSetNotchControl.Name = "bnSetNotchControl";
            this.bnSetNotchControl.Size = new System.Drawing.Size(128, 23);
            this.bnSetNotchControl.TabIndex = 27;
            this.bnSetNotchControl.Text = "Set Notch Control";
            // 
            // cboNotchControl
            // 
            this.cboNotchControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNotchControl.ItemHeight = 13;
            this.cboNotchControl.Location = new System.Drawing.Point(8, 112);
            this.cboNotchControl.Name = "cboNotchControl";
            this.cboNotchControl.Size = new System.Drawing.Size(121, 21);
            this.cboNotchControl.TabIndex = 26;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(120, 208);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(40, 23);
            this.label26.TabIndex = 25;
            this.label26.Text = "(KHz)";
            // 
            // txtSetStationRx
            // 
            this.txtSetStationRx.Location = new System.Drawing.Point(8, 208);
            this.txtSetStationRx.Name = "txtSetStationRx";
            this.txtSetStationRx.Size = new System.Drawing.Size(100, 20);
            this.txtSetStationRx.TabIndex = 24;
            // 
            // cboStereoModeRx
            // 
            this.cboStereoModeRx.ItemHeight = 13;
            this.cboStereoModeRx.Location = new System.Drawing.Point(8, 176);
            this.cboStereoModeRx.Name = "cboStereoModeRx";
            this.cboStereoModeRx.Size = new System.Drawing.Size(121, 21);
            this.cboStereoModeRx.TabIndex = 19;
            this.cboStereoModeRx.Text = "comboBox6";
            // 
            // bnSetMuteMode
            // 
            this.bnSetMuteMode.Location = new System.Drawing.Point(176, 144);
            this.bnSetMuteMode.Name = "bnSetMuteMode";
            this.bnSetMuteMode.Size = new System.Drawing.Size(128, 23);
            this.bnSetMuteMode.TabIndex = 21;
            this.bnSetMuteMode.Text = "Set Mute Mode";
            // 
            // bnSetStationRx
            // 
            this.bnSetStationRx.Location = new System.Drawing.Point(176, 208);
            this.bnSetStationRx.Name = "bnSetStationRx";
            this.bnSetStationRx.Size = new System.Drawing.Size(128, 23);
            this.bnSetStationRx.TabIndex = 23;
            this.bnSetStationRx.Text = "Set Station";
            // 
            // cboMuteModeRx
            // 
            this.cboMuteModeRx.ItemHeight = 13;
            this.cboMuteModeRx.Location = new System.Drawing.Point(8, 144);
            this.cboMuteModeRx.Name = "cboMuteModeRx";
            this.cboMuteModeRx.Size = new System.Drawing.Size(121, 21);
            this.cboMuteModeRx.TabIndex = 18;
            this.cboMuteModeRx.Text = "comboBox5";
            // 
            // bnSetStereoMode
            // 
            this.bnSetStereoMode.Location = new System.Drawing.Point(176, 176);
            this.bnSetStereoMode.Name = "bnSetStereoMode";
            this.bnSetStereoMode.Size = new System.Drawing.Size(128, 23);
            this.bnSetStereoMode.TabIndex = 22;
            this.bnSetStereoMode.Text = "Set Stereo Mode";
            // 
            // grpBoxRxEnableConfigDisable
            // 
            this.grpBoxRxEnableConfigDisable.Controls.Add(this.bnConfigureRx);
            this.grpBoxRxEnableConfigDisable.Controls.Add(this.bnEnableRx);
            this.grpBoxRxEnableConfigDisable.Controls.Add(this.bnDisableRx);
            this.grpBoxRxEnableConfigDisable.Controls.Add(this.cboChSpacingRx);
            this.grpBoxRxEnableConfigDisable.Controls.Add(this.cboEmphasisRx);
            this.grpBoxRxEnableConfigDisable.Controls.Add(this.label3);
            this.grpBoxRxEnableConfigDisable.Controls.Add(this.label2);
            this.grpBoxRxEnableConfigDisable.Controls.Add(this.label1);
            this.grpBoxRxEnableConfigDisable.Controls.Add(this.cboRadioBandRx);
            this.grpBoxRxEnableConfigDisable.Controls.Add(this.label5);
            this.grpBoxRxEnableConfigDisable.Controls.Add(this.cboRDSStdRx);
            this.grpBoxRxEnableConfigDisable.Controls.Add(this.txtBandFreqMaxRx);
            this.grpBoxRxEnableConfigDisable.Controls.Add(this.txtBandFreqMinRx);
            this.grpBoxRxEnableConfigDisable.Controls.Add(this.label4);
            this.grpBoxRxEnableConfigDisable.Controls.Add(this.label6);
            this.grpBoxRxEnableConfigDisable.Location = new System.Drawing.Point(16, 16);
            this.grpBoxRxEnableConfigDisable.Name = "grpBoxRxEnableConfigDisable";
            this.grpBoxRxEnableConfigDisable.Size = new System.Drawing.Size(408, 232);
            this.grpBoxRxEnableConfigDisable.TabIndex = 26;
            this.grpBoxRxEnableConfigDisable.TabStop = false;
            // 
            // bnConfigureRx
            // 
            this.bnConfigureRx.Location = new System.Drawing.Point(280, 80);
            this.bnConfigureRx.Name = "bnConfigureRx";
            this.bnConfigureRx.Size = new System.Drawing.Size(112, 23);
            this.bnConfigureRx.TabIndex = 12;
            this.bnConfigureRx.Text = "Configure  Receiver";
            // 
            // bnEnableRx
            // 
            this.bnEnableRx.Location = new System.Drawing.Point(280, 48);
            this.bnEnableRx.Name = "bnEnableRx";
            this.bnEnableRx.Size = new System.Drawing.Size(112, 23);
            this.bnEnableRx.TabIndex = 13;
            this.bnEnableRx.Text = "Enable Receiver";
            // 
            // bnDisableRx
            // 
            this.bnDisableRx.Location = new System.Drawing.Point(280, 112);
            this.bnDisableRx.Name = "bnDisableRx";
            this.bnDisableRx.Size = new System.Drawing.Size(112, 23);
            this.bnDisableRx.TabIndex = 14;
            this.bnDisableRx.Text = "Disable  Receiver";
            // 
            // cboChSpacingRx
            // 
            this.cboChSpacingRx.Location = new System.Drawing.Point(128, 80);
            this.cboChSpacingRx.Name = "cboChSpacingRx";
            this.cboChSpacingRx.Size = new System.Drawing.Size(121, 21);
            this.cboChSpacingRx.TabIndex = 8;
            this.cboChSpacingRx.Text = "comboBox3";
            // 
            // cboEmphasisRx
            // 
            this.cboEmphasisRx.Location = new System.Drawing.Point(128, 48);
            this.cboEmphasisRx.Name = "cboEmphasisRx";
            this.cboEmphasisRx.Size = new System.Drawing.Size(121, 21);
            this.cboEmphasisRx.TabIndex = 7;
            this.cboEmphasisRx.Text = "comboBox2";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 23);
            this.label3.TabIndex = 2;
            this.label3.Text = "Ch Spacing";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 1;
            this.label2.Text = "De-Emphasis";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Radio Band";
            // 
            // cboRadioBandRx
            // 
            this.cboRadioBandRx.Location = new System.Drawing.Point(128, 16);
            this.cboRadioBandRx.Name = "cboRadioBandRx";
            this.cboRadioBandRx.Size = new System.Drawing.Size(121, 21);
            this.cboRadioBandRx.TabIndex = 6;
            this.cboRadioBandRx.Text = "comboBox1";
            this.cboRadioBandRx.SelectedIndexChanged += new System.EventHandler(this.cboRadioBandRx_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(16, 144);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 32);
            this.label5.TabIndex = 4;
            this.label5.Text = "Band Freq Min (KHz)";
            // 
            // cboRDSStdRx
            // 
            this.cboRDSStdRx.Location = new System.Drawing.Point(128, 112);
            this.cboRDSStdRx.Name = "cboRDSStdRx";
            this.cboRDSStdRx.Size = new System.Drawing.Size(121, 21);
            this.cboRDSStdRx.TabIndex = 9;
            this.cboRDSStdRx.Text = "comboBox4";
            // 
            // txtBandFreqMaxRx
            // 
            this.txtBandFreqMaxRx.Location = new System.Drawing.Point(128, 176);
            this.txtBandFreqMaxRx.Name = "txtBandFreqMaxRx";
            this.txtBandFreqMaxRx.Size = new System.Drawing.Size(100, 20);
            this.txtBandFreqMaxRx.TabIndex = 11;
            // 
            // txtBandFreqMinRx
            // 
            this.txtBandFreqMinRx.Location = new System.Drawing.Point(128, 144);
            this.txtBandFreqMinRx.Name = "txtBandFreqMinRx";
            this.txtBandFreqMinRx.Size = new System.Drawing.Size(100, 20);
            this.txtBandFreqMinRx.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(16, 112);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 23);
            this.label4.TabIndex = 3;
            this.label4.Text = "RDS Std";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(16, 176);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 32);
            this.label6.TabIndex = 5;
            this.label6.Text = "Band Freq Max (KHz)";
            // 
            // comboBox9
            // 
            this.comboBox9.Location = new System.Drawing.Point(0, 0);
            this.comboBox9.Name = "comboBox9";
            this.comboBox9.Size = new System.Drawing.Size(121, 21);
            this.comboBox9.TabIndex = 0;
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(0, 0);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(75, 23);
            this.button9.TabIndex = 0;
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(0, 0);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(75, 23);
            this.button10.TabIndex = 0;
            // 
            // comboBox10
            // 
            this.comboBox10.Location = new System.Drawing.Point(0, 0);
            this.comboBox10.Name = "comboBox10";
            this.comboBox10.Size = new System.Drawing.Size(121, 21);
            this.comboBox10.TabIndex = 0;
            // 
            // grpBoxTx
            // 
            this.grpBoxTx.Controls.Add(this.grpBoxTxParams);
            this.grpBoxTx.Controls.Add(this.txtBandFreqMaxTx);
            this.grpBoxTx.Controls.Add(this.txtBandFreqMinTx);
            this.grpBoxTx.Controls.Add(this.cboRDSStdTx);
            this.grpBoxTx.Controls.Add(this.cboChSpacingTx);
            this.grpBoxTx.Controls.Add(this.cboEmphasisTx);
            this.grpBoxTx.Controls.Add(this.cboRadioBandTx);
            this.grpBoxTx.Controls.Add(this.label7);
            this.grpBoxTx.Controls.Add(this.label8);
            this.grpBoxTx.Controls.Add(this.label9);
            this.grpBoxTx.Controls.Add(this.label10);
            this.grpBoxTx.Controls.Add(this.label11);
            this.grpBoxTx.Controls.Add(this.label12);
            this.grpBoxTx.Controls.Add(this.bnDisableTx);
            this.grpBoxTx.Controls.Add(this.bnEnableTx);
            this.grpBoxTx.Controls.Add(this.bnConfigureTx);
            this.grpBoxTx.Location = new System.Drawing.Point(16, 592);
            this.grpBoxTx.Name = "grpBoxTx";
            this.grpBoxTx.Size = new System.Drawing.Size(432, 320);
            this.grpBoxTx.TabIndex = 1;
            this.grpBoxTx.TabStop = false;
            this.grpBoxTx.Text = "Tx";
            // 
            // grpBoxTxParams
            // 
            this.grpBoxTxParams.Controls.Add(this.bnTxSetInternalTone);
            this.grpBoxTxParams.Controls.Add(this.cboTxSetInternalTone);
            this.grpBoxTxParams.Controls.Add(this.txtSetStationTx);
            this.grpBoxTxParams.Controls.Add(this.bnSetStationTx);
            this.grpBoxTxParams.Controls.Add(this.label27);
            this.grpBoxTxParams.Location = new System.Drawing.Point(16, 224);
            this.grpBoxTxParams.Name = "grpBoxTxParams";
            this.grpBoxTxParams.Size = new System.Drawing.Size(328, 80);
            this.grpBoxTxParams.TabIndex = 47;
            this.grpBoxTxParams.TabStop = false;
            // 
            // bnTxSetInternalTone
            // 
            this.bnTxSetInternalTone.Location = new System.Drawing.Point(168, 16);
            this.bnTxSetInternalTone.Name = "bnTxSetInternalTone";
            this.bnTxSetInternalTone.Size = new System.Drawing.Size(128, 23);
            this.bnTxSetInternalTone.TabIndex = 52;
            this.bnTxSetInternalTone.Text = "Set Internal Tone";
            // 
            // cboTxSetInternalTone
            // 
            this.cboTxSetInternalTone.Location = new System.Drawing.Point(8, 16);
            this.cboTxSetInternalTone.Name = "cboTxSetInternalTone";
            this.cboTxSetInternalTone.Size = new System.Drawing.Size(121, 21);
            this.cboTxSetInternalTone.TabIndex = 51;
            // 
            // txtSetStationTx
            // 
            this.txtSetStationTx.Location = new System.Drawing.Point(8, 48);
            this.txtSetStationTx.Name = "txtSetStationTx";
            this.txtSetStationTx.Size = new System.Drawing.Size(100, 20);
            this.txtSetStationTx.TabIndex = 47;
            // 
            // bnSetStationTx
            // 
            this.bnSetStationTx.Location = new System.Drawing.Point(168, 48);
            this.bnSetStationTx.Name = "bnSetStationTx";
            this.bnSetStationTx.Size = new System.Drawing.Size(128, 23);
            this.bnSetStationTx.TabIndex = 46;
            this.bnSetStationTx.Text = "Set Station";
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(112, 56);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(40, 16);
            this.label27.TabIndex = 48;
            this.label27.Text = "(KHz)";
            // 
            // txtBandFreqMaxTx
            // 
            this.txtBandFreqMaxTx.Location = new System.Drawing.Point(144, 184);
            this.txtBandFreqMaxTx.Name = "txtBandFreqMaxTx";
            this.txtBandFreqMaxTx.Size = new System.Drawing.Size(100, 20);
            this.txtBandFreqMaxTx.TabIndex = 36;
            // 
            // txtBandFreqMinTx
            // 
            this.txtBandFreqMinTx.Location = new System.Drawing.Point(144, 152);
            this.txtBandFreqMinTx.Name = "txtBandFreqMinTx";
            this.txtBandFreqMinTx.Size = new System.Drawing.Size(100, 20);
            this.txtBandFreqMinTx.TabIndex = 35;
            // 
            // cboRDSStdTx
            // 
            this.cboRDSStdTx.Location = new System.Drawing.Point(144, 112);
            this.cboRDSStdTx.Name = "cboRDSStdTx";
            this.cboRDSStdTx.Size = new System.Drawing.Size(121, 21);
            this.cboRDSStdTx.TabIndex = 34;
            this.cboRDSStdTx.Text = "comboBox5";
            // 
            // cboChSpacingTx
            // 
            this.cboChSpacingTx.Location = new System.Drawing.Point(144, 80);
            this.cboChSpacingTx.Name = "cboChSpacingTx";
            this.cboChSpacingTx.Size = new System.Drawing.Size(121, 21);
            this.cboChSpacingTx.TabIndex = 33;
            this.cboChSpacingTx.Text = "comboBox6";
            // 
            // cboEmphasisTx
            // 
            this.cboEmphasisTx.Location = new System.Drawing.Point(144, 48);
            this.cboEmphasisTx.Name = "cboEmphasisTx";
            this.cboEmphasisTx.Size = new System.Drawing.Size(121, 21);
            this.cboEmphasisTx.TabIndex = 32;
            this.cboEmphasisTx.Text = "comboBox12";
            // 
            // cboRadioBandTx
            // 
            this.cboRadioBandTx.Location = new System.Drawing.Point(144, 16);
            this.cboRadioBandTx.Name = "cboRadioBandTx";
            this.cboRadioBandTx.Size = new System.Drawing.Size(121, 21);
            this.cboRadioBandTx.TabIndex = 31;
            this.cboRadioBandTx.Text = "comboBox13";
            this.cboRadioBandTx.SelectedIndexChanged += new System.EventHandler(this.cboRadioBandTx_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(16, 184);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 32);
            this.label7.TabIndex = 30;
            this.label7.Text = "Band Freq Max (KHz)";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(16, 152);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(88, 32);
            this.label8.TabIndex = 29;
            this.label8.Text = "Band Freq Min (KHz)";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(16, 112);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 23);
            this.label9.TabIndex = 28;
            this.label9.Text = "RDS Std";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(16, 80);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(100, 23);
            this.label10.TabIndex = 27;
            this.label10.Text = "Ch Spacing";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(16, 48);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(100, 23);
            this.label11.TabIndex = 26;
            this.label11.Text = "Pre-Emphasis";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(16, 15);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(100, 23);
            this.label12.TabIndex = 25;
            this.label12.Text = "Radio Band";
            // 
            // bnDisableTx
            // 
            this.bnDisableTx.Location = new System.Drawing.Point(288, 128);
            this.bnDisableTx.Name = "bnDisableTx";
            this.bnDisableTx.Size = new System.Drawing.Size(112, 23);
            this.bnDisableTx.TabIndex = 39;
            this.bnDisableTx.Text = "Disable  Transmitter";
            // 
            // bnEnableTx
            // 
            this.bnEnableTx.Location = new System.Drawing.Point(288, 48);
            this.bnEnableTx.Name = "bnEnableTx";
            this.bnEnableTx.Size = new System.Drawing.Size(112, 23);
            this.bnEnableTx.TabIndex = 38;
            this.bnEnableTx.Text = "Enable Transmitter";
            // 
            // bnConfigureTx
            // 
            this.bnConfigureTx.Location = new System.Drawing.Point(288, 88);
            this.bnConfigureTx.Name = "bnConfigureTx";
            this.bnConfigureTx.Size = new System.Drawing.Size(112, 23);
            this.bnConfigureTx.TabIndex = 37;
            this.bnConfigureTx.Text = "Configure  Transmitter";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.bnNotifyFM);
            this.groupBox3.Controls.Add(this.txtNumCarrier);
            this.groupBox3.Controls.Add(this.txtCarrierIndice3);
            this.groupBox3.Controls.Add(this.txtCarrierIndice2);
            this.groupBox3.Controls.Add(this.txtCarrierIndice1);
            this.groupBox3.Controls.Add(this.txtWWANRFFreq);
            this.groupBox3.Controls.Add(this.cboWWANRfMode);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Location = new System.Drawing.Point(1232, 24);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(336, 280);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Visible = false;
            // 
            // bnNotifyFM
            // 
            this.bnNotifyFM.Location = new System.Drawing.Point(56, 240);
            this.bnNotifyFM.Name = "bnNotifyFM";
            this.bnNotifyFM.Size = new System.Drawing.Size(112, 23);
            this.bnNotifyFM.TabIndex = 58;
            this.bnNotifyFM.Text = "Notify FM";
            // 
            // txtNumCarrier
            // 
            this.txtNumCarrier.Location = new System.Drawing.Point(152, 200);
            this.txtNumCarrier.Name = "txtNumCarrier";
            this.txtNumCarrier.Size = new System.Drawing.Size(100, 20);
            this.txtNumCarrier.TabIndex = 57;
            // 
            // txtCarrierIndice3
            // 
            this.txtCarrierIndice3.Location = new System.Drawing.Point(152, 168);
            this.txtCarrierIndice3.Name = "txtCarrierIndice3";
            this.txtCarrierIndice3.Size = new System.Drawing.Size(100, 20);
            this.txtCarrierIndice3.TabIndex = 56;
            // 
            // txtCarrierIndice2
            // 
            this.txtCarrierIndice2.Location = new System.Drawing.Point(154, 130);
            this.txtCarrierIndice2.Name = "txtCarrierIndice2";
            this.txtCarrierIndice2.Size = new System.Drawing.Size(100, 20);
            this.txtCarrierIndice2.TabIndex = 55;
            // 
            // txtCarrierIndice1
            // 
            this.txtCarrierIndice1.Location = new System.Drawing.Point(152, 96);
            this.txtCarrierIndice1.Name = "txtCarrierIndice1";
            this.txtCarrierIndice1.Size = new System.Drawing.Size(100, 20);
            this.txtCarrierIndice1.TabIndex = 54;
            // 
            // txtWWANRFFreq
            // 
            this.txtWWANRFFreq.Location = new System.Drawing.Point(152, 64);
            this.txtWWANRFFreq.Name = "txtWWANRFFreq";
            this.txtWWANRFFreq.Size = new System.Drawing.Size(100, 20);
            this.txtWWANRFFreq.TabIndex = 53;
            // 
            // cboWWANRfMode
            // 
            this.cboWWANRfMode.Location = new System.Drawing.Point(152, 32);
            this.cboWWANRfMode.Name = "cboWWANRfMode";
            this.cboWWANRfMode.Size = new System.Drawing.Size(121, 21);
            this.cboWWANRfMode.TabIndex = 52;
            this.cboWWANRfMode.Text = "comboBox15";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(16, 192);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(100, 32);
            this.label18.TabIndex = 51;
            this.label18.Text = "Num Of Carrier Enabled";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(16, 160);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(100, 23);
            this.label17.TabIndex = 50;
            this.label17.Text = "Carrier Indice 3";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(16, 128);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(100, 23);
            this.label16.TabIndex = 49;
            this.label16.Text = "Carrier Indice 2";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(16, 96);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(100, 23);
            this.label15.TabIndex = 48;
            this.label15.Text = "Carrier Indice 1";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(16, 32);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(100, 23);
            this.label13.TabIndex = 0;
            this.label13.Text = "WWAN RF Mode";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(16, 64);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(128, 23);
            this.label14.TabIndex = 47;
            this.label14.Text = "WWAN RF Freq (KHz)";
            // 
            // bnSetRouteAudio
            // 
            this.bnSetRouteAudio.Location = new System.Drawing.Point(24, 56);
            this.bnSetRouteAudio.Name = "bnSetRouteAudio";
            this.bnSetRouteAudio.Size = new System.Drawing.Size(96, 23);
            this.bnSetRouteAudio.TabIndex = 62;
            this.bnSetRouteAudio.Text = "Set Route Audio";
            // 
            // cboRouteAudio
            // 
            this.cboRouteAudio.Location = new System.Drawing.Point(24, 24);
            this.cboRouteAudio.Name = "cboRouteAudio";
            this.cboRouteAudio.Size = new System.Drawing.Size(448, 21);
            this.cboRouteAudio.TabIndex = 61;
            this.cboRouteAudio.Text = "comboBox17";
            // 
            // bnNotifyWAN
            // 
            this.bnNotifyWAN.Location = new System.Drawing.Point(16, 56);
            this.bnNotifyWAN.Name = "bnNotifyWAN";
            this.bnNotifyWAN.Size = new System.Drawing.Size(75, 23);
            this.bnNotifyWAN.TabIndex = 60;
            this.bnNotifyWAN.Text = "Notify WAN";
            // 
            // cboCurrentFMMode
            // 
            this.cboCurrentFMMode.Location = new System.Drawing.Point(16, 24);
            this.cboCurrentFMMode.Name = "cboCurrentFMMode";
            this.cboCurrentFMMode.Size = new System.Drawing.Size(121, 21);
            this.cboCurrentFMMode.TabIndex = 59;
            this.cboCurrentFMMode.Text = "comboBox16";
            // 
            // grpBoxRouteAudio
            // 
            this.grpBoxRouteAudio.Controls.Add(this.cboRouteAudio);
            this.grpBoxRouteAudio.Controls.Add(this.bnSetRouteAudio);
            this.grpBoxRouteAudio.Location = new System.Drawing.Point(448, 179);
            this.grpBoxRouteAudio.Name = "grpBoxRouteAudio";
            this.grpBoxRouteAudio.Size = new System.Drawing.Size(492, 96);
            this.grpBoxRouteAudio.TabIndex = 63;
            this.grpBoxRouteAudio.TabStop = false;
            this.grpBoxRouteAudio.Text = "I2S audio config";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.cboCurrentFMMode);
            this.groupBox8.Controls.Add(this.bnNotifyWAN);
            this.groupBox8.Location = new System.Drawing.Point(1336, 336);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(152, 100);
            this.groupBox8.TabIndex = 64;
            this.groupBox8.TabStop = false;
            this.groupBox8.Visible = false;
            // 
            // bnFmRxSetAfThreshold
            // 
            this.bnFmRxSetAfThreshold.Location = new System.Drawing.Point(16, 112);
            this.bnFmRxSetAfThreshold.Name = "bnFmRxSetAfThreshold";
            this.bnFmRxSetAfThreshold.Size = new System.Drawing.Size(128, 23);
            this.bnFmRxSetAfThreshold.TabIndex = 65;
            this.bnFmRxSetAfThreshold.Text = "Set AF Threshold";
            // 
            // bnFmRxGetAfThreshold
            // 
            this.bnFmRxGetAfThreshold.Location = new System.Drawing.Point(16, 144);
            this.bnFmRxGetAfThreshold.Name = "bnFmRxGetAfThreshold";
            this.bnFmRxGetAfThreshold.Size = new System.Drawing.Size(128, 23);
            this.bnFmRxGetAfThreshold.TabIndex = 66;
            this.bnFmRxGetAfThreshold.Text = "Get AF Threshold";
            // 
            // bnFmRxGetRssiCheckTimer
            // 
            this.bnFmRxGetRssiCheckTimer.Location = new System.Drawing.Point(16, 232);
            this.bnFmRxGetRssiCheckTimer.Name = "bnFmRxGetRssiCheckTimer";
            this.bnFmRxGetRssiCheckTimer.Size = new System.Drawing.Size(128, 23);
            this.bnFmRxGetRssiCheckTimer.TabIndex = 68;
            this.bnFmRxGetRssiCheckTimer.Text = "Get RSSI Check Timer";
            // 
            // bnFmRxSetRssiCheckTimer
            // 
            this.bnFmRxSetRssiCheckTimer.Location = new System.Drawing.Point(16, 200);
            this.bnFmRxSetRssiCheckTimer.Name = "bnFmRxSetRssiCheckTimer";
            this.bnFmRxSetRssiCheckTimer.Size = new System.Drawing.Size(128, 23);
            this.bnFmRxSetRssiCheckTimer.TabIndex = 67;
            this.bnFmRxSetRssiCheckTimer.Text = "Set RSSI Check Timer";
            // 
            // bnFmRxGetRdsPiTimer
            // 
            this.bnFmRxGetRdsPiTimer.Location = new System.Drawing.Point(16, 320);
            this.bnFmRxGetRdsPiTimer.Name = "bnFmRxGetRdsPiTimer";
            this.bnFmRxGetRdsPiTimer.Size = new System.Drawing.Size(128, 23);
            this.bnFmRxGetRdsPiTimer.TabIndex = 70;
            this.bnFmRxGetRdsPiTimer.Text = "Get RDS PI Timer";
            // 
            // bnFmRxSetRdsPiTimer
            // 
            this.bnFmRxSetRdsPiTimer.Location = new System.Drawing.Point(16, 288);
            this.bnFmRxSetRdsPiTimer.Name = "bnFmRxSetRdsPiTimer";
            this.bnFmRxSetRdsPiTimer.Size = new System.Drawing.Size(128, 23);
            this.bnFmRxSetRdsPiTimer.TabIndex = 69;
            this.bnFmRxSetRdsPiTimer.Text = "Set RDS PI Timer";
            // 
            // bnFmRxGetSignalThreshold
            // 
            this.bnFmRxGetSignalThreshold.Location = new System.Drawing.Point(16, 56);
            this.bnFmRxGetSignalThreshold.Name = "bnFmRxGetSignalThreshold";
            this.bnFmRxGetSignalThreshold.Size = new System.Drawing.Size(128, 23);
            this.bnFmRxGetSignalThreshold.TabIndex = 72;
            this.bnFmRxGetSignalThreshold.Text = "Get Signal Threshold";
            // 
            // bnFmRxSetSignalThreshold
            // 
            this.bnFmRxSetSignalThreshold.Location = new System.Drawing.Point(16, 24);
            this.bnFmRxSetSignalThreshold.Name = "bnFmRxSetSignalThreshold";
            this.bnFmRxSetSignalThreshold.Size = new System.Drawing.Size(128, 23);
            this.bnFmRxSetSignalThreshold.TabIndex = 71;
            this.bnFmRxSetSignalThreshold.Text = "Set Signal Threshold";
            // 
            // bnFmRxCancelSearch
            // 
            this.bnFmRxCancelSearch.Location = new System.Drawing.Point(24, 128);
            this.bnFmRxCancelSearch.Name = "bnFmRxCancelSearch";
            this.bnFmRxCancelSearch.Size = new System.Drawing.Size(96, 23);
            this.bnFmRxCancelSearch.TabIndex = 75;
            this.bnFmRxCancelSearch.Text = "Cancel Search";
            // 
            // bnFmRxSearchStations
            // 
            this.bnFmRxSearchStations.Location = new System.Drawing.Point(136, 128);
            this.bnFmRxSearchStations.Name = "bnFmRxSearchStations";
            this.bnFmRxSearchStations.Size = new System.Drawing.Size(96, 23);
            this.bnFmRxSearchStations.TabIndex = 74;
            this.bnFmRxSearchStations.Text = "Search Stations";
            // 
            // bnFmRxSetRdsGroupProcessingOptions
            // 
            this.bnFmRxSetRdsGroupProcessingOptions.Location = new System.Drawing.Point(16, 214);
            this.bnFmRxSetRdsGroupProcessingOptions.Name = "bnFmRxSetRdsGroupProcessingOptions";
            this.bnFmRxSetRdsGroupProcessingOptions.Size = new System.Drawing.Size(160, 23);
            this.bnFmRxSetRdsGroupProcessingOptions.TabIndex = 73;
            this.bnFmRxSetRdsGroupProcessingOptions.Text = "Set RDS Group Proc Options";
            // 
            // cboFmRxSearchMode
            // 
            this.cboFmRxSearchMode.Location = new System.Drawing.Point(112, 24);
            this.cboFmRxSearchMode.Name = "cboFmRxSearchMode";
            this.cboFmRxSearchMode.Size = new System.Drawing.Size(121, 21);
            this.cboFmRxSearchMode.TabIndex = 48;
            this.cboFmRxSearchMode.Text = "comboBox5";
            // 
            // cboFmRxScanDwellTime
            // 
            this.cboFmRxScanDwellTime.Location = new System.Drawing.Point(112, 56);
            this.cboFmRxScanDwellTime.Name = "cboFmRxScanDwellTime";
            this.cboFmRxScanDwellTime.Size = new System.Drawing.Size(121, 21);
            this.cboFmRxScanDwellTime.TabIndex = 76;
            this.cboFmRxScanDwellTime.Text = "comboBox5";
            // 
            // cboFmRxSearchDirection
            // 
            this.cboFmRxSearchDirection.Location = new System.Drawing.Point(112, 88);
            this.cboFmRxSearchDirection.Name = "cboFmRxSearchDirection";
            this.cboFmRxSearchDirection.Size = new System.Drawing.Size(121, 21);
            this.cboFmRxSearchDirection.TabIndex = 77;
            this.cboFmRxSearchDirection.Text = "comboBox5";
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(24, 24);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(80, 23);
            this.label28.TabIndex = 48;
            this.label28.Text = "Search Mode";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(8, 56);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(96, 23);
            this.label29.TabIndex = 78;
            this.label29.Text = "Scan Dwell Time";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(16, 88);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(88, 23);
            this.label30.TabIndex = 79;
            this.label30.Text = "Search Direction";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpBoxSearch
            // 
            this.grpBoxSearch.Controls.Add(this.cboFmRxScanDwellTime);
            this.grpBoxSearch.Controls.Add(this.cboFmRxSearchDirection);
            this.grpBoxSearch.Controls.Add(this.cboFmRxSearchMode);
            this.grpBoxSearch.Controls.Add(this.label29);
            this.grpBoxSearch.Controls.Add(this.label30);
            this.grpBoxSearch.Controls.Add(this.bnFmRxCancelSearch);
            this.grpBoxSearch.Controls.Add(this.bnFmRxSearchStations);
            this.grpBoxSearch.Controls.Add(this.label28);
            this.grpBoxSearch.Location = new System.Drawing.Point(464, 592);
            this.grpBoxSearch.Name = "grpBoxSearch";
            this.grpBoxSearch.Size = new System.Drawing.Size(248, 184);
            this.grpBoxSearch.TabIndex = 80;
            this.grpBoxSearch.TabStop = false;
            this.grpBoxSearch.Text = "Search";
            // 
            // cboFmRxAfThresholdIn
            // 
            this.cboFmRxAfThresholdIn.Location = new System.Drawing.Point(152, 112);
            this.cboFmRxAfThresholdIn.Name = "cboFmRxAfThresholdIn";
            this.cboFmRxAfThresholdIn.Size = new System.Drawing.Size(121, 21);
            this.cboFmRxAfThresholdIn.TabIndex = 48;
            this.cboFmRxAfThresholdIn.Text = "comboBox13";
            // 
            // txtFmRxAfThresholdOut
            // 
            this.txtFmRxAfThresholdOut.Location = new System.Drawing.Point(152, 144);
            this.txtFmRxAfThresholdOut.Name = "txtFmRxAfThresholdOut";
            this.txtFmRxAfThresholdOut.ReadOnly = true;
            this.txtFmRxAfThresholdOut.Size = new System.Drawing.Size(100, 20);
            this.txtFmRxAfThresholdOut.TabIndex = 40;
            // 
            // txtFmRxRssiCheckTimerOut
            // 
            this.txtFmRxRssiCheckTimerOut.Location = new System.Drawing.Point(152, 232);
            this.txtFmRxRssiCheckTimerOut.Name = "txtFmRxRssiCheckTimerOut";
            this.txtFmRxRssiCheckTimerOut.ReadOnly = true;
            this.txtFmRxRssiCheckTimerOut.Size = new System.Drawing.Size(100, 20);
            this.txtFmRxRssiCheckTimerOut.TabIndex = 81;
            // 
            // txtFmRxSignalThresholdOut
            // 
            this.txtFmRxSignalThresholdOut.Location = new System.Drawing.Point(152, 56);
            this.txtFmRxSignalThresholdOut.Name = "txtFmRxSignalThresholdOut";
            this.txtFmRxSignalThresholdOut.ReadOnly = true;
            this.txtFmRxSignalThresholdOut.Size = new System.Drawing.Size(100, 20);
            this.txtFmRxSignalThresholdOut.TabIndex = 82;
            // 
            // txtFmRxRdsPiTimerOut
            // 
            this.txtFmRxRdsPiTimerOut.Location = new System.Drawing.Point(152, 320);
            this.txtFmRxRdsPiTimerOut.Name = "txtFmRxRdsPiTimerOut";
            this.txtFmRxRdsPiTimerOut.ReadOnly = true;
            this.txtFmRxRdsPiTimerOut.Size = new System.Drawing.Size(100, 20);
            this.txtFmRxRdsPiTimerOut.TabIndex = 83;
            // 
            // txtFmRxRssiCheckTimerIn
            // 
            this.txtFmRxRssiCheckTimerIn.Location = new System.Drawing.Point(152, 200);
            this.txtFmRxRssiCheckTimerIn.Name = "txtFmRxRssiCheckTimerIn";
            this.txtFmRxRssiCheckTimerIn.Size = new System.Drawing.Size(100, 20);
            this.txtFmRxRssiCheckTimerIn.TabIndex = 84;
            // 
            // cboFmRxSignalThresholdIn
            // 
            this.cboFmRxSignalThresholdIn.Location = new System.Drawing.Point(152, 24);
            this.cboFmRxSignalThresholdIn.Name = "cboFmRxSignalThresholdIn";
            this.cboFmRxSignalThresholdIn.Size = new System.Drawing.Size(121, 21);
            this.cboFmRxSignalThresholdIn.TabIndex = 48;
            this.cboFmRxSignalThresholdIn.Text = "comboBox13";
            // 
            // grpBoxSearchParams
            // 
            this.grpBoxSearchParams.Controls.Add(this.label32);
            this.grpBoxSearchParams.Controls.Add(this.txtFmRxRdsPiTimerIn);
            this.grpBoxSearchParams.Controls.Add(this.bnFmRxSetSignalThreshold);
            this.grpBoxSearchParams.Controls.Add(this.txtFmRxAfThresholdOut);
            this.grpBoxSearchParams.Controls.Add(this.bnFmRxSetRssiCheckTimer);
            this.grpBoxSearchParams.Controls.Add(this.txtFmRxSignalThresholdOut);
            this.grpBoxSearchParams.Controls.Add(this.bnFmRxGetRssiCheckTimer);
            this.grpBoxSearchParams.Controls.Add(this.cboFmRxSignalThresholdIn);
            this.grpBoxSearchParams.Controls.Add(this.txtFmRxRssiCheckTimerOut);
            this.grpBoxSearchParams.Controls.Add(this.bnFmRxSetRdsPiTimer);
            this.grpBoxSearchParams.Controls.Add(this.bnFmRxGetRdsPiTimer);
            this.grpBoxSearchParams.Controls.Add(this.cboFmRxAfThresholdIn);
            this.grpBoxSearchParams.Controls.Add(this.txtFmRxRssiCheckTimerIn);
            this.grpBoxSearchParams.Controls.Add(this.bnFmRxGetAfThreshold);
            this.grpBoxSearchParams.Controls.Add(this.txtFmRxRdsPiTimerOut);
            this.grpBoxSearchParams.Controls.Add(this.bnFmRxSetAfThreshold);
            this.grpBoxSearchParams.Controls.Add(this.bnFmRxGetSignalThreshold);
            this.grpBoxSearchParams.Controls.Add(this.label31);
            this.grpBoxSearchParams.Location = new System.Drawing.Point(816, 208);
            this.grpBoxSearchParams.Name = "grpBoxSearchParams";
            this.grpBoxSearchParams.Size = new System.Drawing.Size(336, 368);
            this.grpBoxSearchParams.TabIndex = 85;
            this.grpBoxSearchParams.TabStop = false;
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(264, 200);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(64, 23);
            this.label32.TabIndex = 86;
            this.label32.Text = "5 mSec/unit";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtFmRxRdsPiTimerIn
            // 
            this.txtFmRxRdsPiTimerIn.Location = new System.Drawing.Point(152, 288);
            this.txtFmRxRdsPiTimerIn.Name = "txtFmRxRdsPiTimerIn";
            this.txtFmRxRdsPiTimerIn.Size = new System.Drawing.Size(100, 20);
            this.txtFmRxRdsPiTimerIn.TabIndex = 85;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(256, 288);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(64, 23);
            this.label31.TabIndex = 48;
            this.label31.Text = "5 mSec/unit";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpBoxRDSProcessing
            // 
            this.grpBoxRDSProcessing.Controls.Add(this.checkRDSProc8);
            this.grpBoxRDSProcessing.Controls.Add(this.checkRDSProc7);
            this.grpBoxRDSProcessing.Controls.Add(this.checkRDSProc6);
            this.grpBoxRDSProcessing.Controls.Add(this.checkRDSProc5);
            this.grpBoxRDSProcessing.Controls.Add(this.checkRDSProc4);
            this.grpBoxRDSProcessing.Controls.Add(this.checkRDSProc2);
            this.grpBoxRDSProcessing.Controls.Add(this.checkRDSProc3);
            this.grpBoxRDSProcessing.Controls.Add(this.checkRDSProc1);
            this.grpBoxRDSProcessing.Controls.Add(this.bnFmRxSetRdsGroupProcessingOptions);
            this.grpBoxRDSProcessing.Controls.Add(this.txtFmRxRdsProcFlags);
            this.grpBoxRDSProcessing.Location = new System.Drawing.Point(728, 592);
            this.grpBoxRDSProcessing.Name = "grpBoxRDSProcessing";
            this.grpBoxRDSProcessing.Size = new System.Drawing.Size(256, 261);
            this.grpBoxRDSProcessing.TabIndex = 86;
            this.grpBoxRDSProcessing.TabStop = false;
            this.grpBoxRDSProcessing.Text = "RDS Processing";
            // 
            // checkRDSProc8
            // 
            this.checkRDSProc8.Location = new System.Drawing.Point(16, 184);
            this.checkRDSProc8.Name = "checkRDSProc8";
            this.checkRDSProc8.Size = new System.Drawing.Size(212, 24);
            this.checkRDSProc8.TabIndex = 81;
            this.checkRDSProc8.Tag = "128";
            this.checkRDSProc8.Text = "Radio Text Plus (RT+) enable";
            this.checkRDSProc8.CheckedChanged += new System.EventHandler(this.checkRDSProc_CheckedChanged);
            // 
            // checkRDSProc7
            // 
            this.checkRDSProc7.Location = new System.Drawing.Point(16, 160);
            this.checkRDSProc7.Name = "checkRDSProc7";
            this.checkRDSProc7.Size = new System.Drawing.Size(212, 24);
            this.checkRDSProc7.TabIndex = 80;
            this.checkRDSProc7.Tag = "64";
            this.checkRDSProc7.Text = "Program Type Name (PTYN) enable";
            this.checkRDSProc7.CheckedChanged += new System.EventHandler(this.checkRDSProc_CheckedChanged);
            // 
            // checkRDSProc6
            // 
            this.checkRDSProc6.Location = new System.Drawing.Point(16, 136);
            this.checkRDSProc6.Name = "checkRDSProc6";
            this.checkRDSProc6.Size = new System.Drawing.Size(216, 24);
            this.checkRDSProc6.TabIndex = 79;
            this.checkRDSProc6.Tag = "32";
            this.checkRDSProc6.Text = "Extended Country Code (ECC) enable";
            this.checkRDSProc6.CheckedChanged += new System.EventHandler(this.checkRDSProc_CheckedChanged);
            // 
            // checkRDSProc5
            // 
            this.checkRDSProc5.Location = new System.Drawing.Point(16, 112);
            this.checkRDSProc5.Name = "checkRDSProc5";
            this.checkRDSProc5.Size = new System.Drawing.Size(160, 24);
            this.checkRDSProc5.TabIndex = 78;
            this.checkRDSProc5.Tag = "16";
            this.checkRDSProc5.Text = "Alt Freq Jump enable";
            this.checkRDSProc5.CheckedChanged += new System.EventHandler(this.checkRDSProc_CheckedChanged);
            // 
            // checkRDSProc4
            // 
            this.checkRDSProc4.Location = new System.Drawing.Point(16, 88);
            this.checkRDSProc4.Name = "checkRDSProc4";
            this.checkRDSProc4.Size = new System.Drawing.Size(160, 24);
            this.checkRDSProc4.TabIndex = 77;
            this.checkRDSProc4.Tag = "8";
            this.checkRDSProc4.Text = "Alt Freq List enable";
            this.checkRDSProc4.CheckedChanged += new System.EventHandler(this.checkRDSProc_CheckedChanged);
            // 
            // checkRDSProc2
            // 
            this.checkRDSProc2.Location = new System.Drawing.Point(16, 40);
            this.checkRDSProc2.Name = "checkRDSProc2";
            this.checkRDSProc2.Size = new System.Drawing.Size(202, 24);
            this.checkRDSProc2.TabIndex = 76;
            this.checkRDSProc2.Tag = "2";
            this.checkRDSProc2.Text = "Program Service (PS) enable";
            this.checkRDSProc2.CheckedChanged += new System.EventHandler(this.checkRDSProc_CheckedChanged);
            // 
            // checkRDSProc3
            // 
            this.checkRDSProc3.Location = new System.Drawing.Point(16, 64);
            this.checkRDSProc3.Name = "checkRDSProc3";
            this.checkRDSProc3.Size = new System.Drawing.Size(200, 24);
            this.checkRDSProc3.TabIndex = 75;
            this.checkRDSProc3.Tag = "4";
            this.checkRDSProc3.Text = "Simple Program Service enable";
            this.checkRDSProc3.CheckedChanged += new System.EventHandler(this.checkRDSProc_CheckedChanged);
            // 
            // checkRDSProc1
            // 
            this.checkRDSProc1.Location = new System.Drawing.Point(16, 16);
            this.checkRDSProc1.Name = "checkRDSProc1";
            this.checkRDSProc1.Size = new System.Drawing.Size(176, 24);
            this.checkRDSProc1.TabIndex = 74;
            this.checkRDSProc1.Tag = "1";
            this.checkRDSProc1.Text = "Radio Text (RT) enable";
            this.checkRDSProc1.CheckedChanged += new System.EventHandler(this.checkRDSProc_CheckedChanged);
            // 
            // txtFmRxRdsProcFlags
            // 
            this.txtFmRxRdsProcFlags.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFmRxRdsProcFlags.ForeColor = System.Drawing.Color.PowderBlue;
            this.txtFmRxRdsProcFlags.Location = new System.Drawing.Point(182, 214);
            this.txtFmRxRdsProcFlags.Name = "txtFmRxRdsProcFlags";
            this.txtFmRxRdsProcFlags.ReadOnly = true;
            this.txtFmRxRdsProcFlags.Size = new System.Drawing.Size(24, 20);
            this.txtFmRxRdsProcFlags.TabIndex = 40;
            this.txtFmRxRdsProcFlags.Text = "0";
            this.txtFmRxRdsProcFlags.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // grpBoxProductSelect
            // 
            this.grpBoxProductSelect.Controls.Add(this.lblProduct);
            this.grpBoxProductSelect.Controls.Add(this.cboProducts);
            this.grpBoxProductSelect.Location = new System.Drawing.Point(16, 8);
            this.grpBoxProductSelect.Name = "grpBoxProductSelect";
            this.grpBoxProductSelect.Size = new System.Drawing.Size(208, 56);
            this.grpBoxProductSelect.TabIndex = 87;
            this.grpBoxProductSelect.TabStop = false;
            this.grpBoxProductSelect.Text = "Product Selection";
            // 
            // lblProduct
            // 
            this.lblProduct.Location = new System.Drawing.Point(16, 24);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(48, 16);
            this.lblProduct.TabIndex = 1;
            this.lblProduct.Text = "Product";
            // 
            // cboProducts
            // 
            this.cboProducts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProducts.Location = new System.Drawing.Point(72, 24);
            this.cboProducts.Name = "cboProducts";
            this.cboProducts.Size = new System.Drawing.Size(121, 21);
            this.cboProducts.TabIndex = 0;
            this.cboProducts.SelectedIndexChanged += new System.EventHandler(this.cboProducts_SelectedIndexChanged);
            // 
            // grpBoxRDSPS
            // 
            this.grpBoxRDSPS.Controls.Add(this.bnGetRDSProgramService);
            this.grpBoxRDSPS.Controls.Add(this.txtRDSProgramService);
            this.grpBoxRDSPS.Controls.Add(this.lblRDSProgramService);
            this.grpBoxRDSPS.Location = new System.Drawing.Point(816, 64);
            this.grpBoxRDSPS.Name = "grpBoxRDSPS";
            this.grpBoxRDSPS.Size = new System.Drawing.Size(336, 136);
            this.grpBoxRDSPS.TabIndex = 88;
            this.grpBoxRDSPS.TabStop = false;
            this.grpBoxRDSPS.Text = "RDS";
            // 
            // bnGetRDSProgramService
            // 
            this.bnGetRDSProgramService.Location = new System.Drawing.Point(80, 104);
            this.bnGetRDSProgramService.Name = "bnGetRDSProgramService";
            this.bnGetRDSProgramService.Size = new System.Drawing.Size(128, 23);
            this.bnGetRDSProgramService.TabIndex = 3;
            this.bnGetRDSProgramService.Text = "Get Program Service";
            this.bnGetRDSProgramService.Click += new System.EventHandler(this.bnGetRDSProgramService_Click);
            // 
            // txtRDSProgramService
            // 
            this.txtRDSProgramService.Location = new System.Drawing.Point(16, 48);
            this.txtRDSProgramService.Multiline = true;
            this.txtRDSProgramService.Name = "txtRDSProgramService";
            this.txtRDSProgramService.ReadOnly = true;
            this.txtRDSProgramService.Size = new System.Drawing.Size(304, 48);
            this.txtRDSProgramService.TabIndex = 2;
            // 
            // lblRDSProgramService
            // 
            this.lblRDSProgramService.Location = new System.Drawing.Point(16, 24);
            this.lblRDSProgramService.Name = "lblRDSProgramService";
            this.lblRDSProgramService.Size = new System.Drawing.Size(88, 16);
            this.lblRDSProgramService.TabIndex = 1;
            this.lblRDSProgramService.Text = "Program Service";
            // 
            // bnGetPinConnectivity
            // 
            this.bnGetPinConnectivity.Location = new System.Drawing.Point(16, 24);
            this.bnGetPinConnectivity.Name = "bnGetPinConnectivity";
            this.bnGetPinConnectivity.Size = new System.Drawing.Size(128, 23);
            this.bnGetPinConnectivity.TabIndex = 89;
            this.bnGetPinConnectivity.Text = "Get Pin Connectivity";
            this.bnGetPinConnectivity.Click += new System.EventHandler(this.bnFmGetPinConnectivity_Click);
            // 
            // txtGetPinConnBTRESULT
            // 
            this.txtGetPinConnBTRESULT.Location = new System.Drawing.Point(162, 28);
            this.txtGetPinConnBTRESULT.Name = "txtGetPinConnBTRESULT";
            this.txtGetPinConnBTRESULT.ReadOnly = true;
            this.txtGetPinConnBTRESULT.Size = new System.Drawing.Size(60, 20);
            this.txtGetPinConnBTRESULT.TabIndex = 90;
            // 
            // txtGetPinConnFMRESULT
            // 
            this.txtGetPinConnFMRESULT.Location = new System.Drawing.Point(235, 28);
            this.txtGetPinConnFMRESULT.Name = "txtGetPinConnFMRESULT";
            this.txtGetPinConnFMRESULT.ReadOnly = true;
            this.txtGetPinConnFMRESULT.Size = new System.Drawing.Size(60, 20);
            this.txtGetPinConnFMRESULT.TabIndex = 91;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(163, 12);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(49, 13);
            this.label33.TabIndex = 92;
            this.label33.Text = "BT result";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(239, 12);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(50, 13);
            this.label34.TabIndex = 93;
            this.label34.Text = "FM result";
            // 
            // grpBoxPinConn
            // 
            this.grpBoxPinConn.Controls.Add(this.label34);
            this.grpBoxPinConn.Controls.Add(this.label33);
            this.grpBoxPinConn.Controls.Add(this.txtGetPinConnFMRESULT);
            this.grpBoxPinConn.Controls.Add(this.txtGetPinConnBTRESULT);
            this.grpBoxPinConn.Controls.Add(this.bnGetPinConnectivity);
            this.grpBoxPinConn.Location = new System.Drawing.Point(296, 8);
            this.grpBoxPinConn.Name = "grpBoxPinConn";
            this.grpBoxPinConn.Size = new System.Drawing.Size(320, 57);
            this.grpBoxPinConn.TabIndex = 94;
            this.grpBoxPinConn.TabStop = false;
            this.grpBoxPinConn.Text = "Pin Connectivity";
            // 
            // txtSetAudioFileName
            // 
            this.txtSetAudioFileName.Location = new System.Drawing.Point(24, 23);
            this.txtSetAudioFileName.Name = "txtSetAudioFileName";
            this.txtSetAudioFileName.Size = new System.Drawing.Size(445, 20);
            this.txtSetAudioFileName.TabIndex = 95;
            this.txtSetAudioFileName.Text = "C:\\temp\\fm_audio.wav";
            // 
            // txtSetAudioCaptureDuration
            // 
            this.txtSetAudioCaptureDuration.Location = new System.Drawing.Point(27, 70);
            this.txtSetAudioCaptureDuration.Name = "txtSetAudioCaptureDuration";
            this.txtSetAudioCaptureDuration.Size = new System.Drawing.Size(100, 20);
            this.txtSetAudioCaptureDuration.TabIndex = 96;
            this.txtSetAudioCaptureDuration.Text = "10000";
            // 
            // txtGetTotalPackets
            // 
            this.txtGetTotalPackets.Location = new System.Drawing.Point(201, 70);
            this.txtGetTotalPackets.Name = "txtGetTotalPackets";
            this.txtGetTotalPackets.ReadOnly = true;
            this.txtGetTotalPackets.Size = new System.Drawing.Size(100, 20);
            this.txtGetTotalPackets.TabIndex = 97;
            // 
            // txtGetMissedPackets
            // 
            this.txtGetMissedPackets.Location = new System.Drawing.Point(371, 70);
            this.txtGetMissedPackets.Name = "txtGetMissedPackets";
            this.txtGetMissedPackets.ReadOnly = true;
            this.txtGetMissedPackets.Size = new System.Drawing.Size(100, 20);
            this.txtGetMissedPackets.TabIndex = 98;
            // 
            // bnCaptureAudio
            // 
            this.bnCaptureAudio.Location = new System.Drawing.Point(25, 116);
            this.bnCaptureAudio.Name = "bnCaptureAudio";
            this.bnCaptureAudio.Size = new System.Drawing.Size(96, 23);
            this.bnCaptureAudio.TabIndex = 63;
            this.bnCaptureAudio.Text = "Capture Audio";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(131, 73);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(20, 13);
            this.label35.TabIndex = 99;
            this.label35.Text = "ms";
            // 
            // grpBoxCaptureAudio
            // 
            this.grpBoxCaptureAudio.Controls.Add(this.label39);
            this.grpBoxCaptureAudio.Controls.Add(this.label38);
            this.grpBoxCaptureAudio.Controls.Add(this.label37);
            this.grpBoxCaptureAudio.Controls.Add(this.label36);
            this.grpBoxCaptureAudio.Controls.Add(this.label35);
            this.grpBoxCaptureAudio.Controls.Add(this.bnCaptureAudio);
            this.grpBoxCaptureAudio.Controls.Add(this.txtGetMissedPackets);
            this.grpBoxCaptureAudio.Controls.Add(this.txtGetTotalPackets);
            this.grpBoxCaptureAudio.Controls.Add(this.txtSetAudioCaptureDuration);
            this.grpBoxCaptureAudio.Controls.Add(this.txtSetAudioFileName);
            this.grpBoxCaptureAudio.Location = new System.Drawing.Point(446, 19);
            this.grpBoxCaptureAudio.Name = "grpBoxCaptureAudio";
            this.grpBoxCaptureAudio.Size = new System.Drawing.Size(492, 154);
            this.grpBoxCaptureAudio.TabIndex = 100;
            this.grpBoxCaptureAudio.TabStop = false;
            this.grpBoxCaptureAudio.Text = "Capture Audio from Log Packets";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(24, 45);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(46, 13);
            this.label39.TabIndex = 103;
            this.label39.Text = "filename";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(25, 93);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(45, 13);
            this.label38.TabIndex = 102;
            this.label38.Text = "duration";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(198, 98);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(90, 13);
            this.label37.TabIndex = 101;
            this.label37.Text = "captured packets";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(378, 101);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(80, 13);
            this.label36.TabIndex = 100;
            this.label36.Text = "missed packets";
            // 
            // bnAudioEnable
            // 
            this.bnAudioEnable.Location = new System.Drawing.Point(179, 41);
            this.bnAudioEnable.Name = "bnAudioEnable";
            this.bnAudioEnable.Size = new System.Drawing.Size(128, 23);
            this.bnAudioEnable.TabIndex = 54;
            this.bnAudioEnable.Text = "Enable FM Audio";
            // 
            // cboAudioEnable
            // 
            this.cboAudioEnable.Location = new System.Drawing.Point(19, 41);
            this.cboAudioEnable.Name = "cboAudioEnable";
            this.cboAudioEnable.Size = new System.Drawing.Size(121, 21);
            this.cboAudioEnable.TabIndex = 53;
            // 
            // bnAudioDisable
            // 
            this.bnAudioDisable.Location = new System.Drawing.Point(179, 84);
            this.bnAudioDisable.Name = "bnAudioDisable";
            this.bnAudioDisable.Size = new System.Drawing.Size(128, 23);
            this.bnAudioDisable.TabIndex = 101;
            this.bnAudioDisable.Text = "Disable FM Audio";
            // 
            // bnSetAudioVolume
            // 
            this.bnSetAudioVolume.Location = new System.Drawing.Point(179, 122);
            this.bnSetAudioVolume.Name = "bnSetAudioVolume";
            this.bnSetAudioVolume.Size = new System.Drawing.Size(128, 23);
            this.bnSetAudioVolume.TabIndex = 103;
            this.bnSetAudioVolume.Text = "Set FM Audio Volume";
            // 
            // grpBoxAudio
            // 
            this.grpBoxAudio.Controls.Add(this.txtAudioVolume);
            this.grpBoxAudio.Controls.Add(this.grpBoxCaptureAudio);
            this.grpBoxAudio.Controls.Add(this.bnSetAudioVolume);
            this.grpBoxAudio.Controls.Add(this.cboAudioEnable);
            this.grpBoxAudio.Controls.Add(this.bnAudioEnable);
            this.grpBoxAudio.Controls.Add(this.bnAudioDisable);
            this.grpBoxAudio.Controls.Add(this.grpBoxRouteAudio);
            this.grpBoxAudio.Location = new System.Drawing.Point(16, 918);
            this.grpBoxAudio.Name = "grpBoxAudio";
            this.grpBoxAudio.Size = new System.Drawing.Size(968, 293);
            this.grpBoxAudio.TabIndex = 104;
            this.grpBoxAudio.TabStop = false;
            this.grpBoxAudio.Text = "FM Audio";
            // 
            // txtAudioVolume
            // 
            this.txtAudioVolume.Location = new System.Drawing.Point(19, 122);
            this.txtAudioVolume.Name = "txtAudioVolume";
            this.txtAudioVolume.Size = new System.Drawing.Size(121, 20);
            this.txtAudioVolume.TabIndex = 53;
            // 
            // pageFM
            // 
            this.Controls.Add(this.grpBoxAudio);
            this.Controls.Add(this.grpBoxPinConn);
            this.Controls.Add(this.grpBoxRDSPS);
            this.Controls.Add(this.grpBoxProductSelect);
            this.Controls.Add(this.grpBoxRDSProcessing);
            this.Controls.Add(this.grpBoxSearchParams);
            this.Controls.Add(this.grpBoxSearch);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.grpBoxTx);
            this.Controls.Add(this.grpBoxRx);
            this.Name = "pageFM";
            this.Size = new System.Drawing.Size(1220, 1220);
            this.grpBoxRx.ResumeLayout(false);
            this.grpBoxGetRxGroupCounters.ResumeLayout(false);
            this.grpBoxGetRxGroupCounters.PerformLayout();
            this.grpBoxGetStationParams.ResumeLayout(false);
            this.grpBoxGetStationParams.PerformLayout();
            this.grpBoxSetRxParams.ResumeLayout(false);
            this.grpBoxSetRxParams.PerformLayout();
            this.grpBoxRxEnableConfigDisable.ResumeLayout(false);
            this.grpBoxRxEnableConfigDisable.PerformLayout();
            this.grpBoxTx.ResumeLayout(false);
            this.grpBoxTx.PerformLayout();
            this.grpBoxTxParams.ResumeLayout(false);
            this.grpBoxTxParams.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.grpBoxRouteAudio.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.grpBoxSearch.ResumeLayout(false);
            this.grpBoxSearchParams.ResumeLayout(false);
            this.grpBoxSearchParams.PerformLayout();
            this.grpBoxRDSProcessing.ResumeLayout(false);
            this.grpBoxRDSProcessing.PerformLayout();
            this.grpBoxProductSelect.ResumeLayout(false);
            this.grpBoxRDSPS.ResumeLayout(false);
            this.grpBoxRDSPS.PerformLayout();
            this.grpBoxPinConn.ResumeLayout(false);
            this.grpBoxPinConn.PerformLayout();
            this.grpBoxCaptureAudio.ResumeLayout(false);
            this.grpBoxCaptureAudio.PerformLayout();
            this.grpBoxAudio.ResumeLayout(false);
            this.grpBoxAudio.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Shared by all eight RDS check boxes. It reads the sender's Tag bit and the current hex
        /// mask, sets or clears that bit, and writes the mask back.
        /// </summary>
        private void checkRDSProc_CheckedChanged(object sender, EventArgs e)
        {
            uint flag;
            
            // Tag holds a decimal string such as "16" set in the designer; Convert turns it into
            // the bit value 16.
            flag = Convert.ToUInt32(((CheckBox)sender).Tag);

            // The box is parsed as base 16. It starts at "0", from both the designer and the
            // constructor, so the first parse succeeds.
            uint flags = Convert.ToUInt32(txtFmRxRdsProcFlags.Text, 16);

            // Example: flags 0x3 with the box tagged 8 being checked gives 0x3 | 0x8 = 0xB.
            if (((CheckBox)sender).Checked)
            {
                flags |= flag;
            }
            else
            {
                // Unchecking clears only this bit. For example, 0xB with tag 2 unchecked gives 0xB
                // & ~0x2 = 0x9, and the other bits stay as they were.
                flags &= ~flag;
            }
            // Convert.ToString with base 16 gives lower-case digits with no prefix, for example
            // "b".
            txtFmRxRdsProcFlags.Text = Convert.ToString(flags, 16);
            // Upper-casing turns "b" into "B" for display. The next parse with base 16 accepts
            // either case.
            txtFmRxRdsProcFlags.Text = txtFmRxRdsProcFlags.Text.ToUpper();
        }

        /// <summary>
        /// Fills in the regional fields for the selected Rx band. The User Defined entry falls to
        /// the default case and changes nothing.
        /// </summary>
        private void cboRadioBandRx_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unboxing SelectedValue to FM_RADIOBAND relies on the values having been stored as
            // ints in ConfigureComboBoxes.
            switch ((FM_RADIOBAND)cboRadioBandRx.SelectedValue)
            {
                case FM_RADIOBAND.BAND_US_EUROPE:
                    ConfigureRxBandUSEurope();
                    break;
                case FM_RADIOBAND.BAND_JAPAN_STANDARD:
                    ConfigureRxBandJapanStandard();
                    break;
                case FM_RADIOBAND.BAND_JAPAN_WIDE:
                    ConfigureRxBandJapanWide();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The US-Europe preset is 87500 to 108000 kHz, 200 kHz spacing, 75 us emphasis and RBDS.
        /// The strings must match the bound entries' display text.
        /// </summary>
        private void ConfigureRxBandUSEurope()
        {
            cboChSpacingRx.Text = "200 KHz";
			cboEmphasisRx.Text =  "75 us";
			cboRDSStdRx.Text = "RBDS";
			txtBandFreqMinRx.Text = "87500";
			txtBandFreqMaxRx.Text = "108000";
        }

        /// <summary>
        /// Japan standard preset: 76000 to 90000 kHz, 100 kHz spacing, 75 us emphasis, no RDS.
        /// </summary>
        private void ConfigureRxBandJapanStandard()
        {
			cboChSpacingRx.Text = "100 KHz";
			cboEmphasisRx.Text =  "75 us";
            cboRDSStdRx.Text = "NONE";
            txtBandFreqMinRx.Text = "76000";
            txtBandFreqMaxRx.Text = "90000";
        }

        /// <summary>
        /// Japan wide preset: 76000 to 108000 kHz with 50 kHz spacing, otherwise the same as Japan
        /// standard.
        /// </summary>
        private void ConfigureRxBandJapanWide()
        {
			cboChSpacingRx.Text = "50 KHz";
			cboEmphasisRx.Text =  "75 us";
            cboRDSStdRx.Text = "NONE";
            txtBandFreqMinRx.Text = "76000";
            txtBandFreqMaxRx.Text = "108000";
        }

        /// <summary>
        /// Transmit mirror of cboRadioBandRx_SelectedIndexChanged. It writes only Tx controls, so
        /// choosing a band on one side leaves the other side alone.
        /// </summary>
        private void cboRadioBandTx_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch ((FM_RADIOBAND)cboRadioBandTx.SelectedValue)
            {
                case FM_RADIOBAND.BAND_US_EUROPE:
                    ConfigureTxBandUSEurope();
                    break;
                case FM_RADIOBAND.BAND_JAPAN_STANDARD:
                    ConfigureTxBandJapanStandard();
                    break;
                case FM_RADIOBAND.BAND_JAPAN_WIDE:
                    ConfigureTxBandJapanWide();
                    break;
                default:
                    break;
            }        
        }

        /// <summary>
        /// The Tx presets use the same numbers and strings as the Rx presets.
        /// </summary>
        private void ConfigureTxBandUSEurope()
        {
			cboChSpacingTx.Text = "200 KHz";
			cboEmphasisTx.Text =  "75 us";
			cboRDSStdTx.Text = "RBDS";
			txtBandFreqMinTx.Text = "87500";
			txtBandFreqMaxTx.Text = "108000"; 
        }

        private void ConfigureTxBandJapanStandard()
        {
			cboChSpacingTx.Text = "100 KHz";
			cboEmphasisTx.Text =  "75 us";
            cboRDSStdTx.Text = "NONE";
            txtBandFreqMinTx.Text = "76000";
            txtBandFreqMaxTx.Text = "90000";
        }

        private void ConfigureTxBandJapanWide()
        {
			cboChSpacingTx.Text = "50 KHz";
			cboEmphasisTx.Text =  "75 us";
            cboRDSStdTx.Text = "NONE";
            txtBandFreqMinTx.Text = "76000";
            txtBandFreqMaxTx.Text = "108000";
        }

        /// <summary>
        /// Enables or disables panels for the selected product. Each of the three setup methods
        /// assigns the same set of controls, so switching products leaves nothing over from the
        /// previous choice.
        /// </summary>
        private void cboProducts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue holds a boxed FM_PRODUCT, because the product list stored the enum
            // members without an int cast.
            switch ((FM_PRODUCT)cboProducts.SelectedValue)
            {
                case FM_PRODUCT.WCN_2243:
                    ConfigureUIForWCN2243();
                    break;
                case FM_PRODUCT.WCN_36xx:
                    ConfigureUIForWCN3660();
                    break;
                case FM_PRODUCT.Si4705:
                    ConfigureUIForSiLabs4705();
                    break;
                default:
                    break;
            }        
        }

        /// <summary>
        /// For this product, Tx and most Rx controls are on, while HLSI, notch, the RDS counters,
        /// pin connectivity and audio capture are off.
        /// </summary>
        private void ConfigureUIForWCN2243()
        {
            grpBoxPinConn.Enabled = false;

			grpBoxTx.Enabled = true;

            grpBoxRxEnableConfigDisable.Enabled = true;
            cboAntenna.Enabled = true;
            bnSetAntenna.Enabled = true;
            cboSoftMute.Enabled = true;
            bnSetSoftMute.Enabled = true;
            cboHLSI.Enabled = false;
            bnSetHLSI.Enabled = false;
            cboNotchControl.Enabled = false;
            bnSetNotchControl.Enabled = false;
            cboMuteModeRx.Enabled = true;
            bnSetMuteMode.Enabled = true;
            cboStereoModeRx.Enabled = true;
            bnSetStereoMode.Enabled = true;
            txtSetStationRx.Enabled = true;
            bnSetStationRx.Enabled = true;
            grpBoxGetStationParams.Enabled = true;
            grpBoxGetRxGroupCounters.Enabled = false;
            grpBoxRDSPS.Enabled = true;
            grpBoxSearchParams.Enabled = true;
            grpBoxSearch.Enabled = true;
            grpBoxRDSProcessing.Enabled = true;
            grpBoxAudio.Enabled = true;
            grpBoxRouteAudio.Enabled = true;
            // grpBoxCaptureAudio and grpBoxRouteAudio sit inside grpBoxAudio, so each can be
            // turned off while the parent audio panel stays enabled.
            grpBoxCaptureAudio.Enabled = false;
        }

        /// <summary>
        /// Turns on every panel and set-parameter pair, including pin connectivity, HLSI, notch and
        /// the RDS counters, except the route-audio panel.
        /// </summary>
        private void ConfigureUIForWCN3660()
        {

            grpBoxPinConn.Enabled = true;

			grpBoxTx.Enabled = true;

            grpBoxRxEnableConfigDisable.Enabled = true;
            cboAntenna.Enabled = true;
            bnSetAntenna.Enabled = true;
            cboSoftMute.Enabled = true;
            bnSetSoftMute.Enabled = true;
            cboHLSI.Enabled = true;
            bnSetHLSI.Enabled = true;
            cboNotchControl.Enabled = true;
            bnSetNotchControl.Enabled = true;
            cboMuteModeRx.Enabled = true;
            bnSetMuteMode.Enabled = true;
            cboStereoModeRx.Enabled = true;
            bnSetStereoMode.Enabled = true;
            txtSetStationRx.Enabled = true;
            bnSetStationRx.Enabled = true;
            grpBoxGetStationParams.Enabled = true;
            grpBoxGetRxGroupCounters.Enabled = true;
            grpBoxRDSPS.Enabled = true;
            grpBoxSearchParams.Enabled = true;
            grpBoxSearch.Enabled = true;
            grpBoxRDSProcessing.Enabled = true;
            grpBoxAudio.Enabled = true;
            grpBoxRouteAudio.Enabled = false;
            grpBoxCaptureAudio.Enabled = true;
        }

        /// <summary>
        /// For the third-party receiver, the whole Tx frame, antenna, mute, stereo, HLSI and notch
        /// controls, the search parameters and RDS processing are off. Soft mute, tuning, station
        /// parameters, search and audio stay on.
        /// </summary>
        private void ConfigureUIForSiLabs4705()
        {

            grpBoxPinConn.Enabled = false;

            // Disabling the outer Tx frame also disables the Tx parameter panel and every control
            // inside it.
            grpBoxTx.Enabled = false;

            grpBoxRxEnableConfigDisable.Enabled = true;
            cboAntenna.Enabled = false;
            bnSetAntenna.Enabled = false;
            cboSoftMute.Enabled = true;
            bnSetSoftMute.Enabled = true;
            cboHLSI.Enabled = false;
            bnSetHLSI.Enabled = false;
            cboNotchControl.Enabled = false;
            bnSetNotchControl.Enabled = false;
            cboMuteModeRx.Enabled = false;
            bnSetMuteMode.Enabled = false;
            cboStereoModeRx.Enabled = false;
            bnSetStereoMode.Enabled = false;
            txtSetStationRx.Enabled = true;
            bnSetStationRx.Enabled = true;
            grpBoxGetStationParams.Enabled = true;
            grpBoxGetRxGroupCounters.Enabled = false;
            grpBoxRDSPS.Enabled = true;
            grpBoxSearchParams.Enabled = false;
            grpBoxSearch.Enabled = true;
            grpBoxRDSProcessing.Enabled = false;
            grpBoxAudio.Enabled = true;
            grpBoxRouteAudio.Enabled = false;
            grpBoxCaptureAudio.Enabled = false;
        }

        /// <summary>
        /// Calls the program-service API directly rather than through an ftmAction and shows the
        /// returned string. On failure or an exception the box is cleared.
        /// </summary>
        private void bnGetRDSProgramService_Click(object sender, EventArgs e)
        {
            // The button stays disabled during the call so it cannot be pressed again before the
            // result is shown.
            bnGetRDSProgramService.Enabled = false;

            // Starts empty so that a failed or throwing call writes an empty string to the box.
            string strPS = "";


            try
            {
                // A new command-center object is created for each click.
                ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter qmc = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();

                frameMain.ftmDebugMsg.GUILog("QLIB_FTM_FM_RX_GET_RDS_PS()");

                // A non-zero return is treated as success. Only then is the result read with
                // GetParamString.
                if (qmc.APICall("QLIB_FTM_FM_RX_GET_RDS_PS") != (byte)0)
                {
                    strPS = qmc.GetParamString();
                    frameMain.ftmDebugMsg.GUILog("Program Service = " + strPS);
                }
                else
                {
                    frameMain.ftmDebugMsg.GUIError("QLIB_FTM_FM_RX_GET_RDS_PS() Failed");
                }
            }
            catch (Exception err)
            {
                // Exceptions are logged rather than rethrown, so control reaches the lines that
                // update the box and re-enable the button.
                frameMain.ftmDebugMsg.GUIError(string.Format("QLIB_FTM_FM_RX_GET_RDS_PS Failed: {0}", err.Message));
            }

            // Written after the try/catch so the box always reflects this click: either the new
            // string or empty.
            txtRDSProgramService.Text = strPS;

            bnGetRDSProgramService.Enabled = true;
        }

        /// <summary>
        /// Reads two 16-bit results from the pin-connectivity API, logs them and shows both as
        /// four-digit hex. If the call fails, both boxes show 0xFFFF.
        /// </summary>
        private void bnFmGetPinConnectivity_Click(object sender, EventArgs e)
        {
            bnGetPinConnectivity.Enabled = false;

            // 0xffff is the value left in place when the call fails or throws, so both boxes then
            // read "0xFFFF".
            ushort btResult = 0xffff;
            ushort fmResult = 0xffff;

            try
            {
                ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter qmc = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();

                frameMain.ftmDebugMsg.GUILog("QLIB_FTM_FM_GET_PIN_CONNECTIVITY()");

                if (qmc.APICall("QLIB_FTM_FM_GET_PIN_CONNECTIVITY") != (byte)0)
                {
                     // Results are read one after the other, BT first and FM second, and the boxes
                     // and log lines assume that order.
                     btResult = qmc.GetParamUnsignedShort();
                     fmResult = qmc.GetParamUnsignedShort();

                     // X4 pads to four hex digits, so 0x12 is logged as "0x0012".
                     frameMain.ftmDebugMsg.GUILog("btResult = " + String.Format("0x{0:X4}", (int)((ushort)btResult)));
                     frameMain.ftmDebugMsg.GUILog("fmResult = " + String.Format("0x{0:X4}", (int)((ushort)fmResult)));
                }
                else
                {
                    frameMain.ftmDebugMsg.GUIError("QLIB_FTM_FM_GET_PIN_CONNECTIVITY() Failed");
                }
            }
            catch (Exception err)
            {
                frameMain.ftmDebugMsg.GUIError(string.Format("QLIB_FTM_FM_GET_PIN_CONNECTIVITY Failed: {0}", err.Message));
            }

            // Runs after the try/catch in every case, showing either the read values or the
            // initial 0xffff.
            txtGetPinConnBTRESULT.Text = String.Format("0x{0:X4}", (int)btResult);
            txtGetPinConnFMRESULT.Text = String.Format("0x{0:X4}", (int)fmResult);

            // Re-enabled only after both boxes are written, matching the disable at the start of
            // the handler.
            bnGetPinConnectivity.Enabled = true;
        }
	}
}
