/*
 * Drives an FM test panel in which combo boxes and text boxes collect settings, and most button
 * handlers copy them into a parameter object and pass it to CallAPI under the command name stored
 * in that button's Tag. A pass-through check box switches the panel between two command sets. It
 * rewrites those Tags, enables or disables controls, and sets isPassThroughEnabled, which the
 * handlers use to choose between legacy and pass-through parameter objects. The flag and the Tag
 * strings must therefore change together. Read-style handlers pass an object in the output slots
 * of CallAPI and then copy its fields into labels. Handlers that wrap their conversions in
 * try/catch report failures to the log area through InitiateMessageSend.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.FM.Common;
using RALNOZA.QRCT.ModuleLib.Controls;

namespace RALNOZA.QRCT.Technologies.FM
{
    /// <summary>
    /// Interaction logic for FMMain.xaml
    /// </summary>
    public partial class FMMain : FMQRCTBase, ICommunication
    {
        /// <summary>
        /// Running sum of the RDS processing check boxes, where each box is worth one power of two
        /// (1, 2, 4, 8, 16, 32, 64 or 128). It starts at 0 as an int field and changes only in the
        /// Checked/Unchecked pairs at the end of the class, so with all eight boxes ticked it
        /// reaches 255. buttonSetRdsGroupProcOptions_Click sends it as Groups.
        /// </summary>
        int rdsProcOptionsValue;
        /// <summary>
        /// Mirrors the pass-through check box. It is false until cbFMPassThroughEnabled_Checked
        /// runs, and several handlers read it to choose between the legacy and pass-through objects
        /// for the same button.
        /// </summary>
        bool isPassThroughEnabled;

        /// <summary>
        /// Class constructor
        /// </summary>
        public FMMain() 
            : base()
        {
            // InitializeComponent must run first, because both init methods below use the named
            // XAML controls, which do not exist until it has run.
            InitializeComponent();
            // The combo view models are created before the parameter objects, and the click
            // handlers need both to be in place.
            InitializeFMMainControls();
            InitializeFMParamsClasses();
        }

        /// <summary>
        /// This is a delegate for sending messages at controller level.
        /// </summary>
        public override InitiateMessageSendDelegate InitiateMessageSend { get; set; }
        /// <summary>
        /// This function receives the message sent from controller.
        /// </summary>
        /// <param name="messageType">type of the message received from controller</param>
        /// <param name="suppliedData">data object associated to the message</param>
        /// <returns>true if the message is processed successfully</returns>
        public override bool OnMessageRecieved(string messageType, Object suppliedData)
        {
            // Every message is reported as not handled: the method ignores both arguments and
            // returns false.
            return false;
        }

        #region Initializations
        /// <summary>
        /// This function initializes GUI controls specific to FM.
        /// </summary>
        private void InitializeFMMainControls()
        {
            // Each block follows the same pattern. It builds a QComboBoxViewModel from an enum in
            // Constants, binds it as the combo's DataContext, then selects the _0 member by index,
            // value and item, so every combo starts on its first entry.
            this.productSelectionOptions = new QComboBoxViewModel();
            this.productSelectionOptions.SetComboBoxDataContext<Constants.ProductOptions>();
            this.cbProductSelection.DataContext = this.productSelectionOptions;
            // Setting SelectedIndex here can raise cbProductSelection_SelectionChanged, which for
            // index 0 enables the AGC and extended group counter controls.
            this.cbProductSelection.SelectedIndex = 0;
            this.cbProductSelection.SelectedValue = Constants.ProductOptions._0;
            this.cbProductSelection.SelectedItem = Constants.ProductOptions._0;

            // Setting cbRadioBand.SelectedIndex after its DataContext is assigned can raise
            // cbRadioBand_SelectionChanged, which fills tbBandFreqMin and tbBandFreqMax from the
            // selected band index.
            this.rxRadioBandOptions = new QComboBoxViewModel();
            this.rxRadioBandOptions.SetComboBoxDataContext<Constants.RadioBandOptions>();
            this.cbRadioBand.DataContext = this.rxRadioBandOptions;
            this.cbRadioBand.SelectedIndex = 0;
            this.cbRadioBand.SelectedValue = Constants.RadioBandOptions._0;
            this.cbRadioBand.SelectedItem = Constants.RadioBandOptions._0;

            // The de-emphasis, channel spacing and RDS standard combos feed both the legacy and
            // the pass-through receiver objects. The pass-through enable also writes read-back
            // values into their SelectedIndex.
            this.rxDeEmphasisOptions = new QComboBoxViewModel();
            this.rxDeEmphasisOptions.SetComboBoxDataContext<Constants.DeEmphasisOptions>();
            this.cbDeEmphasis.DataContext = this.rxDeEmphasisOptions;
            this.cbDeEmphasis.SelectedIndex = 0;
            this.cbDeEmphasis.SelectedValue = Constants.DeEmphasisOptions._0;
            this.cbDeEmphasis.SelectedItem = Constants.DeEmphasisOptions._0;

            this.rxChSpacingOptions = new QComboBoxViewModel();
            this.rxChSpacingOptions.SetComboBoxDataContext<Constants.ChSpacingOptions>();
            this.cbChSpacing.DataContext = this.rxChSpacingOptions;
            this.cbChSpacing.SelectedIndex = 0;
            this.cbChSpacing.SelectedValue = Constants.ChSpacingOptions._0;
            this.cbChSpacing.SelectedItem = Constants.ChSpacingOptions._0;

            this.rxRdsStdOptions = new QComboBoxViewModel();
            this.rxRdsStdOptions.SetComboBoxDataContext<Constants.RdsStandard>();
            this.cbRdsStd.DataContext = this.rxRdsStdOptions;
            this.cbRdsStd.SelectedIndex = 0;
            this.cbRdsStd.SelectedValue = Constants.RdsStandard._0;
            this.cbRdsStd.SelectedItem = Constants.RdsStandard._0;

            this.rxRadioBandOptions.SetComboBoxDataContext<Constants.RadioBandOptions>();
            this.cbRadioBand.DataContext = this.rxRadioBandOptions;
            this.cbRadioBand.SelectedIndex = 0;
            this.cbRadioBand.SelectedValue = Constants.RadioBandOptions._0;
            this.cbRadioBand.SelectedItem = Constants.RadioBandOptions._0;

            // buttonSetAntenna_Click reads this selection as the antenna type byte. The same
            // object is sent in both modes, and only the Tag differs.
            this.antennaOptions = new QComboBoxViewModel();
            this.antennaOptions.SetComboBoxDataContext<Constants.AntennaOptions>();
            this.cbAntenna.DataContext = this.antennaOptions;
            this.cbAntenna.SelectedIndex = 0;
            this.cbAntenna.SelectedValue = Constants.AntennaOptions._0;
            this.cbAntenna.SelectedItem = Constants.AntennaOptions._0;

            // The soft-mute selection is read by buttonSetSoftMute_Click in legacy mode. In
            // pass-through mode both mute handlers read it alongside the mute mode combo.
            this.softMuteOptions = new QComboBoxViewModel();
            this.softMuteOptions.SetComboBoxDataContext<Constants.SoftMuteOptions>();
            this.cbSoftMute.DataContext = this.softMuteOptions;
            this.cbSoftMute.SelectedIndex = 0;
            this.cbSoftMute.SelectedValue = Constants.SoftMuteOptions._0;
            this.cbSoftMute.SelectedItem = Constants.SoftMuteOptions._0;

            // buttonSetHlsi_Click reads cbHlsi by SelectedIndex rather than through this view
            // model, and cbHlsi is disabled while pass-through is on.
            this.hlsiOptions = new QComboBoxViewModel();
            this.hlsiOptions.SetComboBoxDataContext<Constants.HlsiOptions>();
            this.cbHlsi.DataContext = this.hlsiOptions;
            this.cbHlsi.SelectedIndex = 0;
            this.cbHlsi.SelectedValue = Constants.HlsiOptions._0;
            this.cbHlsi.SelectedItem = Constants.HlsiOptions._0;

            this.notchControlOptions = new QComboBoxViewModel();
            this.notchControlOptions.SetComboBoxDataContext<Constants.NotchControlOptions>();
            this.cbNotchControl.DataContext = this.notchControlOptions;
            this.cbNotchControl.SelectedIndex = 0;
            this.cbNotchControl.SelectedValue = Constants.NotchControlOptions._0;
            this.cbNotchControl.SelectedItem = Constants.NotchControlOptions._0;

            // The mute mode selection becomes MuteMode in the legacy object and HardMuteMode in
            // the pass-through object.
            this.muteModeOptions = new QComboBoxViewModel();
            this.muteModeOptions.SetComboBoxDataContext<Constants.MuteModeOptions>();
            this.cbMuteMode.DataContext = this.muteModeOptions;
            this.cbMuteMode.SelectedIndex = 0;
            this.cbMuteMode.SelectedValue = Constants.MuteModeOptions._0;
            this.cbMuteMode.SelectedItem = Constants.MuteModeOptions._0;

            // The stereo mode selection is sent in both modes. Pass-through mode adds the three
            // blending check boxes to the same command.
            this.stereoModeOptions = new QComboBoxViewModel();
            this.stereoModeOptions.SetComboBoxDataContext<Constants.StereoModeOptions>();
            this.cbStereoMode.DataContext = this.stereoModeOptions;
            this.cbStereoMode.SelectedIndex = 0;
            this.cbStereoMode.SelectedValue = Constants.StereoModeOptions._0;
            this.cbStereoMode.SelectedItem = Constants.StereoModeOptions._0;

            // buttonEnableFmAudio_Click reads the audio output selection. That button keeps one
            // Tag in both modes.
            this.audioOutputOptions = new QComboBoxViewModel();
            this.audioOutputOptions.SetComboBoxDataContext<Constants.AudioOutputOptions>();
            this.cbAudioOutputType.DataContext = this.audioOutputOptions;
            this.cbAudioOutputType.SelectedIndex = 0;
            this.cbAudioOutputType.SelectedValue = Constants.AudioOutputOptions._0;
            this.cbAudioOutputType.SelectedItem = Constants.AudioOutputOptions._0;

            // The signal threshold selection goes through the view model's ToString and
            // Convert.ToByte. The AF threshold below is read through ValueSelected instead.
            this.rdsSignalThresholdOptions = new QComboBoxViewModel();
            this.rdsSignalThresholdOptions.SetComboBoxDataContext<Constants.RDSSignalThresholdOptions>();
            this.cbRdsSignalThreshold.DataContext = this.rdsSignalThresholdOptions;
            this.cbRdsSignalThreshold.SelectedIndex = 0;
            this.cbRdsSignalThreshold.SelectedValue = Constants.RDSSignalThresholdOptions._0;
            this.cbRdsSignalThreshold.SelectedItem = Constants.RDSSignalThresholdOptions._0;

            this.rdsAFThresholdOptions = new QComboBoxViewModel();
            this.rdsAFThresholdOptions.SetComboBoxDataContext<Constants.RDSAFThresholdOptions>();
            this.cbRdsAFThreshold.DataContext = this.rdsAFThresholdOptions;
            this.cbRdsAFThreshold.SelectedIndex = 0;
            this.cbRdsAFThreshold.SelectedValue = Constants.RDSAFThresholdOptions._0;
            this.cbRdsAFThreshold.SelectedItem = Constants.RDSAFThresholdOptions._0;

            // The AGC combos and their button are enabled or disabled by
            // cbProductSelection_SelectionChanged according to the product index.
            this.agcControlOptions = new QComboBoxViewModel();
            this.agcControlOptions.SetComboBoxDataContext<Constants.AgcControlOptions>();
            this.cbAgcControl.DataContext = this.agcControlOptions;
            this.cbAgcControl.SelectedIndex = 0;
            this.cbAgcControl.SelectedValue = Constants.AgcControlOptions._0;
            this.cbAgcControl.SelectedItem = Constants.AgcControlOptions._0;

            this.agcGainStateOptions = new QComboBoxViewModel();
            this.agcGainStateOptions.SetComboBoxDataContext<Constants.AgcGainStateOptions>();
            this.cbAgcGainState.DataContext = this.agcGainStateOptions;
            this.cbAgcGainState.SelectedIndex = 0;
            this.cbAgcGainState.SelectedValue = Constants.AgcGainStateOptions._0;
            this.cbAgcGainState.SelectedItem = Constants.AgcGainStateOptions._0;

            this.searchModeOptions = new QComboBoxViewModel();
            this.searchModeOptions.SetComboBoxDataContext<Constants.SearchModeOptions>();
            this.cbSearchMode.DataContext = this.searchModeOptions;
            this.cbSearchMode.SelectedIndex = 0;
            this.cbSearchMode.SelectedValue = Constants.SearchModeOptions._0;
            this.cbSearchMode.SelectedItem = Constants.SearchModeOptions._0;

            // buttonSearchStations_Click reads dwell time through ValueSelected, while search mode
            // and direction go through the view model's own ToString.
            this.searchDwellTimeOptions = new QComboBoxViewModel();
            this.searchDwellTimeOptions.SetComboBoxDataContext<Constants.SearchDwellTimeOptions>();
            this.cbSearchDwellTime.DataContext = this.searchDwellTimeOptions;
            this.cbSearchDwellTime.SelectedIndex = 0;
            this.cbSearchDwellTime.SelectedValue = Constants.SearchDwellTimeOptions._0;
            this.cbSearchDwellTime.SelectedItem = Constants.SearchDwellTimeOptions._0;

            this.searchDirectionOptions = new QComboBoxViewModel();
            this.searchDirectionOptions.SetComboBoxDataContext<Constants.SearchDirectionOptions>();
            this.cbSearchDirection.DataContext = this.searchDirectionOptions;
            this.cbSearchDirection.SelectedIndex = 0;
            this.cbSearchDirection.SelectedValue = Constants.SearchDirectionOptions._0;
            this.cbSearchDirection.SelectedItem = Constants.SearchDirectionOptions._0;
        }
        /// <summary>
        /// This function initializes the FM parameter classes.
        /// </summary>
        private void InitializeFMParamsClasses()
        {
            // Each parameter object is created once here and reused on every click. Fields a
            // handler does not overwrite keep the values from the previous call or read.
            this.enableReceiverLegacyOptions = new EnableReceiverLegacyOptions();
            this.enableReceiverOptions = new EnableReceiverOptions();
            this.setAntennaOptions = new SetAntennaOptions();
            this.setStationOptions = new SetStationOptions();
            this.enableFMAudioOptions = new EnableFMAudioOptions();
            this.audioVolumeOptions = new AudioVolumeOptions();
            this.setMuteModeOptionsLegacy = new SetMuteModeOptionsLegacy();
            this.setMuteModeOptions = new SetMuteModeOptions();
            this.setNotchControlOptions = new SetNotchControlOptions();
            this.setStereoModeLegacyOptions = new SetStereoModeLegacyOptions();
            this.setStereoModeOptions = new SetStereoModeOptions();
            this.setHlsiOptions = new SetHlsiOptions();
            this.setSoftMuteOptions = new SetSoftMuteOptions();
            this.rdsGetProgramServiceOptions = new RdsGetProgramServiceOptions();
            this.rdsSetSignalThresholdOptions = new RdsSetSignalThresholdOptions();
            this.rdsSetAFThresholdOptions = new RdsSetAFThresholdOptions();
            this.rdsSetRssiCheckTimerOptions = new RdsSetRssiCheckTimerOptions();
            this.rdsPiTimerOptions = new RdsPiTimerOptions();
            // The legacy and pass-through station-parameter objects are kept separately because
            // the pass-through read also returns SINR and the interference detector threshold.
            this.getStationParamsLegacyOptions = new GetStationParamsLegacyOptions();
            this.getStationParamsOptions = new GetStationParamsOptions();
            this.setGetResetAgcInputOptions = new SetGetResetAgcInputOptions();
            this.setGetResetAgcOutputOptions = new SetGetResetAgcOutputOptions();
            this.searchStationsOptions = new SearchStationsOptions();
            // One input object serves both the normal and the extended group counter reads. Each
            // of those handlers sets ResetGroupCounters just before its own call.
            this.readGroupCountersInputOptions = new ReadGroupCountersInputOptions();
            this.readGroupCountersOutputOptions = new ReadGroupCountersOutputOptions();
            this.setRdsGroupProcOptions = new SetRdsGroupProcOptions();
            this.readGroupCountersExtOutputOptions = new ReadGroupCountersExtOutputOptions();
            this.wcnssAudioCaptureOutputOptions = new WcnssAudioCaptureOutputOptions();
            this.wcnssAudioCaptureInputOptions = new WcnssAudioCaptureInputOptions();
            this.configTxOptions = new ConfigTxOptions();
            this.txSetStationOptions = new TxSetStationOptions();
            this.txSetInternalToneOptions = new TxSetInternalToneOptions();
            this.enableTransmitterOutOptions = new EnableTransmitterOutOptions();
        }
        #endregion
        #region local variables
        /// <summary>
        /// One combo view model per combo. They are assigned in InitializeFMMainControls and read
        /// by the click handlers when building parameter objects.
        /// </summary>
        QComboBoxViewModel productSelectionOptions { get; set; }
        QComboBoxViewModel rxRadioBandOptions { get; set; }
        QComboBoxViewModel rxDeEmphasisOptions { get; set; }
        QComboBoxViewModel rxChSpacingOptions { get; set; }
        QComboBoxViewModel rxRdsStdOptions { get; set; }
        QComboBoxViewModel antennaOptions { get; set; }
        QComboBoxViewModel softMuteOptions { get; set; }
        QComboBoxViewModel hlsiOptions { get; set; }
        QComboBoxViewModel notchControlOptions { get; set; }
        QComboBoxViewModel muteModeOptions { get; set; }
        QComboBoxViewModel stereoModeOptions { get; set; }
        QComboBoxViewModel audioOutputOptions { get; set; }
        QComboBoxViewModel rdsSignalThresholdOptions { get; set; }
        QComboBoxViewModel rdsAFThresholdOptions { get; set; }
        QComboBoxViewModel agcControlOptions { get; set; }
        QComboBoxViewModel agcGainStateOptions { get; set; }
        QComboBoxViewModel searchModeOptions { get; set; }
        QComboBoxViewModel searchDwellTimeOptions { get; set; }
        QComboBoxViewModel searchDirectionOptions { get; set; }
        QComboBoxViewModel txRadioBandOptions { get; set; }
        QComboBoxViewModel txPreEmphasisOptions { get; set; }
        QComboBoxViewModel txChSpacingOptions { get; set; }
        QComboBoxViewModel txRdsStdOptions { get; set; }
        QComboBoxViewModel txInternalToneOptions { get; set; }


        /// <summary>
        /// Parameter objects passed to CallAPI. Legacy and pass-through variants exist where the
        /// two command sets take different fields, and the handlers pick one by
        /// isPassThroughEnabled.
        /// </summary>
        EnableFMAudioOptions enableFMAudioOptions { get; set; }
        SetStationOptions setStationOptions { get; set; }
        AudioVolumeOptions audioVolumeOptions { get; set; }
        GetStationParamsLegacyOptions getStationParamsLegacyOptions { get; set; }
        GetStationParamsOptions getStationParamsOptions { get; set; }
        SetHlsiOptions setHlsiOptions { get; set; }
        SetNotchControlOptions setNotchControlOptions { get; set; }
        SetMuteModeOptionsLegacy setMuteModeOptionsLegacy { get; set; }
        SetMuteModeOptions setMuteModeOptions { get; set; }
        SetStereoModeLegacyOptions setStereoModeLegacyOptions { get; set; }
        SetStereoModeOptions setStereoModeOptions { get; set; }
        SetSoftMuteOptions setSoftMuteOptions { get; set; }
        RdsGetProgramServiceOptions rdsGetProgramServiceOptions { get; set; }
        RdsSetSignalThresholdOptions rdsSetSignalThresholdOptions { get; set; }
        RdsSetAFThresholdOptions rdsSetAFThresholdOptions { get; set; }
        RdsSetRssiCheckTimerOptions rdsSetRssiCheckTimerOptions { get; set; }
        RdsPiTimerOptions rdsPiTimerOptions { get; set; }
        SetGetResetAgcInputOptions setGetResetAgcInputOptions { get; set; }
        SetGetResetAgcOutputOptions setGetResetAgcOutputOptions { get; set; }
        SearchStationsOptions searchStationsOptions { get; set; }
        ReadGroupCountersInputOptions readGroupCountersInputOptions { get; set; }
        ReadGroupCountersOutputOptions readGroupCountersOutputOptions { get; set; }
        SetRdsGroupProcOptions setRdsGroupProcOptions { get; set; }
        ReadGroupCountersExtOutputOptions readGroupCountersExtOutputOptions { get; set; }
        EnableReceiverLegacyOptions enableReceiverLegacyOptions { get; set; }
        SetAntennaOptions setAntennaOptions { get; set; }

        TxSetInternalToneOptions txSetInternalToneOptions { get; set; }
        TxSetStationOptions txSetStationOptions { get; set; }
        ConfigTxOptions configTxOptions { get; set; }
        EnableTransmitterOutOptions enableTransmitterOutOptions { get; set; }
        EnableReceiverOptions enableReceiverOptions { get; set; }
        WcnssAudioCaptureOutputOptions wcnssAudioCaptureOutputOptions { get; set; }
        WcnssAudioCaptureInputOptions wcnssAudioCaptureInputOptions { get; set; }

        #endregion

        #region Events
        /// <summary>
        /// This is an event associated with pass-through checkbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbFMPassThroughEnabled_Checked(object sender, RoutedEventArgs e)
        {
            // Turning pass-through on enables the three blending check boxes that the pass-through
            // stereo command sends. It disables the HLSI and RDS threshold and timer controls, and
            // shows the SINR and interference threshold labels that only the pass-through
            // station-parameter read fills.
            this.isPassThroughEnabled = true;
            this.cbEnableInterferenceBlending.IsEnabled = true;
            this.cbEnableMonoStereoSwitch.IsEnabled = true;
            this.cbEnableSignalBlending.IsEnabled = true;
            this.buttonSetHlsi.IsEnabled = false;
            this.cbHlsi.IsEnabled = false;
            this.buttonRDSGetProgramService.IsEnabled = false;
            this.buttonRDSSetSignalThreshold.IsEnabled = false;
            this.cbRdsSignalThreshold.IsEnabled = false;
            this.buttonRDSGetSignalThreshold.IsEnabled = false;
            this.buttonRDSSetAFThreshold.IsEnabled = false;
            this.cbRdsAFThreshold.IsEnabled = false;
            this.buttonRDSGetAFThreshold.IsEnabled = false;
            this.buttonRDSSetRSSITimer.IsEnabled = false;
            this.tbRDSRSSISetTimer.IsEnabled = false;
            this.buttonRDSGetRSSITimer.IsEnabled = false;
            this.buttonRDSSetPITimer.IsEnabled = false;
            this.tbRDSPISetTimer.IsEnabled = false;
            this.buttonRDSGetPITimer.IsEnabled = false;
            this.labelStationParametersSinr.Visibility = Visibility.Visible;
            this.labelStationParametersSinrValue.Visibility = Visibility.Visible;
            this.labelStationParametersIntThreshold.Visibility = Visibility.Visible;
            this.labelStationParametersIntThresholdValue.Visibility = Visibility.Visible;

            //1 Receiver
            buttonEnableReceiver.Tag = "QLIB_FTM_FM_PT_RX_ENABLE_RECEIVER";
            // The Tags are the command names passed to CallAPI. Each handler reads its own
            // button's Tag at click time, so rewriting them here is what sends every later click
            // to the pass-through command set.
            buttonConfigReceiver.Tag = "QLIB_FTM_FM_PT_SET_RECEIVER_CONFIGURATION";
            buttonDisableReceiver.Tag = "QLIB_FTM_FM_PT_DISABLE_RECEIVER";
            buttonSetAntenna.Tag = "QLIB_FTM_FM_PT_SET_ANTENNA";
            buttonSetMuteMode.Tag = "QLIB_FTM_FM_PT_SET_MUTE_MODE";
            buttonSetNotchControl.Tag = "QLIB_FTM_FM_PT_ENABLE_NOTCH_CONTROL";
            

            buttonSetMuteMode.Tag = "QLIB_FTM_FM_PT_SET_MUTE_MODE";
            buttonSetStereoMode.Tag = "QLIB_FTM_FM_PT_SET_STEREO_MODE";
            // buttonSetSoftMute and buttonSetHlsi keep their Tags here. In pass-through mode the
            // soft-mute handler sends through buttonSetMuteMode's Tag instead, and the HLSI button
            // is disabled above.
            buttonSetStation.Tag = "QLIB_FTM_FM_PT_TUNE_STATION";
            buttonGetStationParameters.Tag = "QLIB_FTM_FM_PT_GET_STATION_PARAMETERS";
            buttonReadGroupCounters.Tag = "QLIB_FTM_FM_PT_READ_GROUP_COUNTERS";
            buttonSetGetResetAgc.Tag = "QLIB_FTM_FM_PT_SET_GET_RESET_AGC";

            // 6 Seek
            buttonCancelSearch.Tag = "QLIB_FTM_FM_PT_CANCEL_SEARCH";
            buttonSearchStations.Tag = "QLIB_FTM_FM_PT_SEARCH_STATIONS";

            // 7 RDS
            buttonSetRdsGroupProcOptions.Tag = "QLIB_FTM_FM_PT_RDS_GROUP_PROCESSING";
            buttonReadExtGroupCounters.Tag = "QLIB_FTM_FM_PT_READ_EXT_GROUP_COUNTERS";
        }

        private void cbFMPassThroughEnabled_Unchecked(object sender, RoutedEventArgs e)
        {
            // Turning pass-through off reverses every enable and visibility change made by
            // cbFMPassThroughEnabled_Checked, so the two handlers must be edited together. Hidden,
            // unlike Collapsed, keeps the labels' layout space.
            this.isPassThroughEnabled = false;
            this.cbEnableInterferenceBlending.IsEnabled = false;
            this.cbEnableMonoStereoSwitch.IsEnabled = false;
            this.cbEnableSignalBlending.IsEnabled = false;
            this.buttonSetHlsi.IsEnabled = true;
            this.cbHlsi.IsEnabled = true;
            this.buttonRDSGetProgramService.IsEnabled = true;
            this.buttonRDSSetSignalThreshold.IsEnabled = true;
            this.cbRdsSignalThreshold.IsEnabled = true;
            this.buttonRDSGetSignalThreshold.IsEnabled = true;
            this.buttonRDSSetAFThreshold.IsEnabled = true;
            this.cbRdsAFThreshold.IsEnabled = true;
            this.buttonRDSGetAFThreshold.IsEnabled = true;
            this.buttonRDSSetRSSITimer.IsEnabled = true;
            this.tbRDSRSSISetTimer.IsEnabled = true;
            this.buttonRDSGetRSSITimer.IsEnabled = true;
            this.buttonRDSSetPITimer.IsEnabled = true;
            this.tbRDSPISetTimer.IsEnabled = true;
            this.buttonRDSGetPITimer.IsEnabled = true;
            this.labelStationParametersSinr.Visibility = Visibility.Hidden;
            this.labelStationParametersSinrValue.Visibility = Visibility.Hidden;
            this.labelStationParametersIntThreshold.Visibility = Visibility.Hidden;
            this.labelStationParametersIntThresholdValue.Visibility = Visibility.Hidden;

            //1 Receiver
            buttonEnableReceiver.Tag = "QLIB_FTM_FM_RX_ENABLE_RECEIVER";
            // The legacy command names are restored here, including the soft-mute and HLSI Tags
            // that the pass-through handler leaves untouched.
            buttonConfigReceiver.Tag = "QLIB_FTM_FM_RX_CONFIGURE_RECEIVER";
            buttonDisableReceiver.Tag = "QLIB_FTM_FM_RX_DISABLE_RECEIVER";
            buttonSetAntenna.Tag = "QLIB_FTM_FM_RX_SET_ANTENNA";
            
            //4 Unmute
            buttonSetSoftMute.Tag = "QLIB_FTM_FM_RX_SET_SOFTMUTE";
            buttonSetHlsi.Tag = "QLIB_FTM_FM_RX_SET_HLSI";
            buttonSetNotchControl.Tag = "QLIB_FTM_FM_RX_ENABLE_NOTCH";

            //5 Audio/Channel
            buttonSetMuteMode.Tag = "QLIB_FTM_FM_RX_SET_MUTE_MODE";
            buttonSetStereoMode.Tag = "QLIB_FTM_FM_RX_SET_STEREO_MODE";
            buttonSetStation.Tag = "QLIB_FTM_FM_RX_SET_STATION";
            buttonGetStationParameters.Tag = "QLIB_FTM_FM_RX_GET_STATION_PARAMETERS";
            buttonReadGroupCounters.Tag = "QLIB_FTM_FM_RX_READ_RDS_GROUP_COUNTERS";
            buttonSetGetResetAgc.Tag = "QLIB_FTM_FM_RX_SET_GET_RESET_AGC";

            // 6 Seek
            buttonCancelSearch.Tag = "QLIB_FTM_FM_RX_CANCEL_SEARCH";
            buttonSearchStations.Tag = "QLIB_FTM_FM_RX_SEARCH_STATIONS";

            // 7 RDS
            buttonSetRdsGroupProcOptions.Tag = "QLIB_FTM_FM_RX_RDS_GROUP_PROC_OPTIONS";
            buttonReadExtGroupCounters.Tag = "QLIB_FTM_FM_RX_READ_RDS_GROUP_COUNTERS_EXT";
        }

        /// <summary>
        /// Index 0 enables the AGC and extended group counter controls, and index 1 disables them.
        /// Any other index, such as -1 with nothing selected, leaves them as they are.
        /// </summary>
        private void cbProductSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // If agc available
            if (this.cbProductSelection.SelectedIndex == 0)
            {
                this.cbAgcControl.IsEnabled = true;
                this.cbAgcGainState.IsEnabled = true;
                this.buttonSetGetResetAgc.IsEnabled = true;
                // The readouts are reset to "---" in both branches, so values read under one
                // product are not left on screen after switching.
                this.labelAgcStatusValue.Text = "---";
                this.labelAgcCurrentValue.Text = "---";
                this.labelAgcBack1Value.Text = "---";
                this.labelAgcBack2Value.Text = "---";
                this.labelAgcBack3Value.Text = "---";

                // If RDS interrupt available
                this.buttonReadExtGroupCounters.IsEnabled = true;
                this.cbResetExtGroupCounters.IsEnabled = true;
                this.labelRdsBlockSyncValue.Text = "---";
                this.labelRdsBlockLostSyncValue.Text = "---";
                this.labelRdsBlockNoSyncValue.Text = "---";
            }
            // If agc not available
            else if (this.cbProductSelection.SelectedIndex == 1)
            {
                this.cbAgcControl.IsEnabled = false;
                this.cbAgcGainState.IsEnabled = false;
                this.buttonSetGetResetAgc.IsEnabled = false;
                this.labelAgcStatusValue.Text = "---";
                this.labelAgcCurrentValue.Text = "---";
                this.labelAgcBack1Value.Text = "---";
                this.labelAgcBack2Value.Text = "---";
                this.labelAgcBack3Value.Text = "---";
                // If RDS interrupt not available
                this.buttonReadExtGroupCounters.IsEnabled = false;
                this.cbResetExtGroupCounters.IsEnabled = false;
                this.labelRdsBlockSyncValue.Text = "---";
                this.labelRdsBlockLostSyncValue.Text = "---";
                this.labelRdsBlockNoSyncValue.Text = "---";
            }
        }

        private void cbRadioBand_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returns early while the view model is not yet assigned or has no selection. This
            // covers selection events raised before InitializeFMMainControls builds it.
            if (this.rxRadioBandOptions == null || this.rxRadioBandOptions.ItemSelected == null)
                return;
            // Index 0 gives 87500 to 108000, index 1 gives 76000 to 90000, and index 2 gives 76000
            // to 108000. Other indexes leave the boxes unchanged, and the user can still edit
            // them, because the receiver handlers read the text boxes rather than the band.
            if(this.rxRadioBandOptions.IndexSelected == 0)
            {
                tbBandFreqMin.Text = "87500";
                tbBandFreqMax.Text = "108000";
            }
            else if (this.rxRadioBandOptions.IndexSelected == 1)
            {
                tbBandFreqMin.Text = "76000";
                tbBandFreqMax.Text = "90000";
            }
            else if (this.rxRadioBandOptions.IndexSelected == 2)
            {
                tbBandFreqMin.Text = "76000";
                tbBandFreqMax.Text = "108000";
            }
        }

        #region RxMethods
        // M1) "ENABLE_RECEIVER method
        private void buttonEnableReceiver_Click(object sender, RoutedEventArgs e)
        {
            // Legacy mode sends the settings as input. Pass-through mode sends nothing in: it
            // passes enableReceiverOptions in the output slots, then copies its fields back onto
            // the combos and text boxes.
            if (!isPassThroughEnabled)
            {

                try
                {
                    // Convert.ToByte throws FormatException for non-numeric text and
                    // OverflowException above 255. The catch logs either message and the call is
                    // skipped.
                    this.enableReceiverLegacyOptions.RadioBand = Convert.ToByte(this.rxRadioBandOptions.ToString());
                    this.enableReceiverLegacyOptions.DeEmphasis = Convert.ToByte(this.rxDeEmphasisOptions.ToString());
                    this.enableReceiverLegacyOptions.ChSpacing = Convert.ToByte(this.rxChSpacingOptions.ToString());
                    this.enableReceiverLegacyOptions.RdsStd = Convert.ToByte(this.rxRdsStdOptions.ToString());
                    // Empty or non-numeric band text throws FormatException here, so the enable
                    // command is not sent and the error is logged.
                    this.enableReceiverLegacyOptions.BandFreqMin = Convert.ToUInt32(this.tbBandFreqMin.Text.ToString());
                    this.enableReceiverLegacyOptions.BandFreqMax = Convert.ToUInt32(this.tbBandFreqMax.Text.ToString());
                    // Set-style calls fill the second and third arguments and pass null for the
                    // fourth and fifth. Get-style calls do the reverse and read the object
                    // afterwards. All calls in this class pass false for the last three.
                    this.CallAPI(this.buttonEnableReceiver.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.enableReceiverLegacyOptions), this.enableReceiverLegacyOptions, null, null, false, false, false);
                }
                catch(Exception ex)
                {
                    this.InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", ex.Message);
                }
            }
            else
            {
                this.CallAPI(this.buttonEnableReceiver.Tag.ToString(), null, null, CommandObjectParser.GetSortedListFromCommandObject(this.enableReceiverOptions), this.enableReceiverOptions, false, false, false);
                // The read values are written straight into SelectedIndex, so the combos assume
                // DeEmphasis, ChSpacing and RdsStd match their item positions. The radio band
                // combo is not updated from the read.
                this.cbDeEmphasis.SelectedIndex = this.enableReceiverOptions.DeEmphasis;
                this.cbChSpacing.SelectedIndex = this.enableReceiverOptions.ChSpacing;
                this.cbRdsStd.SelectedIndex = this.enableReceiverOptions.RdsStd;
                this.tbBandFreqMin.Text = this.enableReceiverOptions.BandFreqMin.ToString();
                this.tbBandFreqMax.Text = this.enableReceiverOptions.BandFreqMax.ToString();
            }
        }

        private void buttonConfigReceiver_Click(object sender, RoutedEventArgs e)
        {
            // Pass-through configuration sends enableReceiverOptions as input, the same object the
            // pass-through enable fills as output. Every field assigned here is refreshed from the
            // controls first.
            if (isPassThroughEnabled)
            {
                this.enableReceiverOptions.DeEmphasis = Convert.ToByte(this.rxDeEmphasisOptions.ToString());
                this.enableReceiverOptions.ChSpacing = Convert.ToByte(this.rxChSpacingOptions.ToString());
                this.enableReceiverOptions.RdsStd = Convert.ToByte(this.rxRdsStdOptions.ToString());
                // Hlsi is sent as 0 in this message. cbHlsi is disabled in pass-through mode and
                // is not read here.
                this.enableReceiverOptions.Hlsi = 0;
                this.enableReceiverOptions.BandFreqMin = Convert.ToUInt32(this.tbBandFreqMin.Text.ToString());
                this.enableReceiverOptions.BandFreqMax = Convert.ToUInt32(this.tbBandFreqMax.Text.ToString());
                this.CallAPI(this.buttonConfigReceiver.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.enableReceiverOptions), this.enableReceiverOptions, null, null, false, false, false);
            }
            else
            {
                try
                {
                    // Legacy configuration sends the same six fields as the legacy enable, only
                    // under buttonConfigReceiver's Tag.
                    this.enableReceiverLegacyOptions.RadioBand = Convert.ToByte(this.rxRadioBandOptions.ToString());
                    this.enableReceiverLegacyOptions.DeEmphasis = Convert.ToByte(this.rxDeEmphasisOptions.ToString());
                    this.enableReceiverLegacyOptions.ChSpacing = Convert.ToByte(this.rxChSpacingOptions.ToString());
                    this.enableReceiverLegacyOptions.RdsStd = Convert.ToByte(this.rxRdsStdOptions.ToString());
                    this.enableReceiverLegacyOptions.BandFreqMin = Convert.ToUInt32(this.tbBandFreqMin.Text.ToString());
                    this.enableReceiverLegacyOptions.BandFreqMax = Convert.ToUInt32(this.tbBandFreqMax.Text.ToString());
                    this.CallAPI(this.buttonConfigReceiver.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.enableReceiverLegacyOptions), this.enableReceiverLegacyOptions, null, null, false, false, false);
                }
                catch (Exception ex)
                {
                    this.InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", ex.Message);
                }
            }
        }

        // M2) disable receiver
        private void buttonDisableReceiver_Click(object sender, RoutedEventArgs e)
        {
            // The disable command takes no parameter objects in either mode; only the Tag decides
            // which one is sent.
            this.CallAPI(this.buttonDisableReceiver.Tag.ToString(), null, null, null, null, false, false, false);
        }

        // M3) set antenna method
        private void buttonSetAntenna_Click(object sender, RoutedEventArgs e)
        {
            // antenna type
            this.setAntennaOptions.AntennaType = Convert.ToByte(this.antennaOptions.ToString());
            // The antenna object is the same in both modes. The Tag set by the pass-through
            // handlers decides which command it goes to.
            this.CallAPI(this.buttonSetAntenna.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.setAntennaOptions), this.setAntennaOptions, null, null, false, false, false);
        }
        // M4) Set soft mute method
        private void buttonSetSoftMute_Click(object sender, RoutedEventArgs e)
        {
            // In pass-through mode soft and hard mute travel together in setMuteModeOptions under
            // buttonSetMuteMode's Tag, so this button and buttonSetMuteMode_Click send the same
            // command with the same values.
            if (!isPassThroughEnabled)
            {
                // soft mute mode
                this.setSoftMuteOptions.SoftMuteMode = Convert.ToByte(this.softMuteOptions.ToString());
                this.CallAPI(this.buttonSetSoftMute.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.setSoftMuteOptions), this.setSoftMuteOptions, null, null, false, false, false);
            }
            else
            {
                // hard mute value
                this.setMuteModeOptions.HardMuteMode = Convert.ToByte(this.muteModeOptions.ToString());
                // soft mute value
                this.setMuteModeOptions.SoftMuteMode = Convert.ToByte(this.softMuteOptions.ToString());
                this.CallAPI(this.buttonSetMuteMode.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.setMuteModeOptions), this.setMuteModeOptions, null, null, false, false, false);
            }
        }
        // Set Hlsi method
        private void buttonSetHlsi_Click(object sender, RoutedEventArgs e)
        {
            // HLSI control
            this.setHlsiOptions.Hlsi = (byte)this.cbHlsi.SelectedIndex;
            // The byte sent is the combo's SelectedIndex, i.e. the position of the selected HLSI
            // item.
            this.CallAPI(this.buttonSetHlsi.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.setHlsiOptions), this.setHlsiOptions, null, null, false, false, false);
        }
        // M6) Set notch control method
        private void buttonSetNotchControl_Click(object sender, RoutedEventArgs e)
        {
            // notch control 
            this.setNotchControlOptions.NotchType = Convert.ToByte(this.notchControlOptions.ToString());
            // The notch type object is shared by both modes. The Tag alone selects the legacy or
            // pass-through notch command.
            this.CallAPI(this.buttonSetNotchControl.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.setNotchControlOptions), this.setNotchControlOptions, null, null, false, false, false);
        }

        private void buttonSetMuteMode_Click(object sender, RoutedEventArgs e)
        {
            // Legacy mode sends a single MuteMode byte. Pass-through mode sends hard and soft mute
            // together, reading the soft-mute combo as well.
            if (!isPassThroughEnabled)
            {
                // mute mode
                setMuteModeOptionsLegacy.MuteMode = Convert.ToByte(this.muteModeOptions.ToString());
                this.CallAPI(this.buttonSetMuteMode.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.setMuteModeOptionsLegacy), this.setMuteModeOptionsLegacy, null, null, false, false, false);
            }
            else
            {
                // mute mode
                this.setMuteModeOptions.HardMuteMode = Convert.ToByte(this.muteModeOptions.ToString());
                this.setMuteModeOptions.SoftMuteMode = Convert.ToByte(this.softMuteOptions.ToString());
                this.CallAPI(this.buttonSetMuteMode.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.setMuteModeOptions), this.setMuteModeOptions, null, null, false, false, false);
            }
        }

        private void buttonSetStereoMode_Click(object sender, RoutedEventArgs e)
        {
            // Legacy mode sends only the stereo mode. Pass-through mode also sends the three
            // blending flags from the check boxes that pass-through enables.
            if (!isPassThroughEnabled)
            {
                // stereo mode
                setStereoModeLegacyOptions.StereoMode = Convert.ToByte(this.stereoModeOptions.ToString());
                this.CallAPI(this.buttonSetStereoMode.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.setStereoModeLegacyOptions), this.setStereoModeLegacyOptions, null, null, false, false, false);
            }
            else
            {
                setStereoModeOptions.StereoMode = Convert.ToByte(this.stereoModeOptions.ToString());
                // Convert.ToByte on the boxed bool? gives 1 for true and 0 for false. A null
                // IsChecked gives 0 as well, because Convert.ToByte(object) returns 0 for null.
                this.setStereoModeOptions.EnableSignalBlending = Convert.ToByte(this.cbEnableSignalBlending.IsChecked);
                this.setStereoModeOptions.EnableInterferenceBlending = Convert.ToByte(this.cbEnableInterferenceBlending.IsChecked);
                this.setStereoModeOptions.EnableMonoStereoSwitch = Convert.ToByte(this.cbEnableMonoStereoSwitch.IsChecked);
                this.CallAPI(this.buttonSetStereoMode.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.setStereoModeOptions), this.setStereoModeOptions, null, null, false, false, false);
            }
        }
        // M9) Tune station method
        private void buttonSetStation_Click(object sender, RoutedEventArgs e)
        {
            // An empty box is replaced by "0" in the UI as well, so tuning with no frequency sends
            // 0 and the box shows what was sent.
            if (this.tbStationFreq.Text == "")
            {
                this.tbStationFreq.Text = "0";
            }
            try
            {
                // ToUInt64 rejects negative or non-numeric text with an exception that the catch
                // logs. The result is then cast to long for StationFrequency.
                this.setStationOptions.StationFrequency = (long)Convert.ToUInt64(this.tbStationFreq.Text.ToString());
                this.CallAPI(this.buttonSetStation.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.setStationOptions), this.setStationOptions, null, null, false, false, false);
            }
            catch (Exception ex)
            {
                this.InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", ex.Message);
            }
        }
        // M27: enable Audio
        private void buttonEnableFmAudio_Click(object sender, RoutedEventArgs e)
        {
            this.enableFMAudioOptions.AudioOutputType = Convert.ToByte(this.audioOutputOptions.ToString());
            // This button is not retagged by the pass-through handlers, so it sends the same
            // command in both modes.
            this.CallAPI(buttonEnableFmAudio.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.enableFMAudioOptions), this.enableFMAudioOptions, null, null, false, false, false);
        }

        // M28: disable FM audio
        private void buttonDisableFmAudio_Click(object sender, RoutedEventArgs e)
        {
            this.CallAPI(buttonDisableFmAudio.Tag.ToString(), null, null, null, null, false, false, false);
        }
        // M24 : Set Volume
        private void buttonSetAudioVolume_Click(object sender, RoutedEventArgs e)
        {
            // An empty volume box becomes "0" on screen and in the request.
            if (this.tbAudioVolume.Text == "")
            {
                this.tbAudioVolume.Text = "0";
            }
            try
            {
                // Convert.ToInt16 accepts -32768 to 32767. For example, "40000" throws
                // OverflowException, which is logged instead of calling.
                this.audioVolumeOptions.Volume = Convert.ToInt16(this.tbAudioVolume.Text.ToString());
                this.CallAPI(this.buttonSetAudioVolume.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.audioVolumeOptions), this.audioVolumeOptions, null, null, false, false, false);
            }
            catch (Exception ex)
            {
                this.InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", ex.Message);
            }
        }
        // M13) Get station parameters
        private void buttonGetStationParameters_Click(object sender, RoutedEventArgs e) 
        {
            if (isPassThroughEnabled)
            {
                // The labels are copied from getStationParamsOptions right after CallAPI returns,
                // so they show whatever the object holds at that point.
                this.CallAPI(buttonGetStationParameters.Tag.ToString(), null, null, CommandObjectParser.GetSortedListFromCommandObject(this.getStationParamsOptions), this.getStationParamsOptions, false, false, false);
                this.labelStationParametersFreqValue.Text = this.getStationParamsOptions.StationFreq.ToString();
                this.labelStationParametersMuteModeValue.Text = this.getStationParamsOptions.MuteMode.ToString();
                this.labelStationParametersRDSSyncValue.Text = this.getStationParamsOptions.RdsSync.ToString();
                this.labelStationParametersRssiValue.Text = this.getStationParamsOptions.Rssi.ToString();
                this.labelStationParametersServiceAvailableValue.Text = this.getStationParamsOptions.ServiceAvailable.ToString();
                this.labelStationParametersStereoProgValue.Text = this.getStationParamsOptions.StereoProg.ToString();
                this.labelStationParametersScaledRssiValue.Text = this.getStationParamsOptions.ScaledRssi.ToString();
                this.labelStationParametersSinrValue.Text = this.getStationParamsOptions.SINR.ToString();
                this.labelStationParametersIntThresholdValue.Text = this.getStationParamsOptions.InterferenceDetectorThreshold.ToString();
            }
            else
            {
                this.CallAPI(buttonGetStationParameters.Tag.ToString(), null, null, CommandObjectParser.GetSortedListFromCommandObject(this.getStationParamsLegacyOptions), this.getStationParamsLegacyOptions, false, false, false);
                this.labelStationParametersFreqValue.Text = this.getStationParamsLegacyOptions.StationFreq.ToString();
                this.labelStationParametersMuteModeValue.Text = this.getStationParamsLegacyOptions.MuteMode.ToString();
                this.labelStationParametersRDSSyncValue.Text = this.getStationParamsLegacyOptions.RdsSync.ToString();
                this.labelStationParametersRssiValue.Text = this.getStationParamsLegacyOptions.Rssi.ToString();
                this.labelStationParametersServiceAvailableValue.Text = this.getStationParamsLegacyOptions.ServiceAvailable.ToString();
                this.labelStationParametersStereoProgValue.Text = this.getStationParamsLegacyOptions.StereoProg.ToString();
                this.labelStationParametersScaledRssiValue.Text = this.getStationParamsLegacyOptions.ScaledRssi.ToString();
                // The legacy read has no SINR or interference threshold, so those labels show
                // "---". They are also Hidden outside pass-through mode.
                this.labelStationParametersSinrValue.Text = "---";
                this.labelStationParametersIntThresholdValue.Text = "---";
            }
        }

        #endregion

        #region GroupM18

        private void buttonRDSGetProgramService_Click(object sender, RoutedEventArgs e)
        {
            // The program service read passes its object in the output slots. Its button is
            // disabled in pass-through mode.
            this.CallAPI(this.buttonRDSGetProgramService.Tag.ToString(), null, null, CommandObjectParser.GetSortedListFromCommandObject(this.rdsGetProgramServiceOptions), this.rdsGetProgramServiceOptions, false, false, false);
            // A null or empty program service name shows "---" rather than a blank label.
            if (this.rdsGetProgramServiceOptions.RdsProgramService != null && this.rdsGetProgramServiceOptions.RdsProgramService != "")
            {
                this.labelRDSProgramServiceValue.Text = this.rdsGetProgramServiceOptions.RdsProgramService.ToString();
            }
            else
            {
                this.labelRDSProgramServiceValue.Text = "---";
            }
        }

        private void buttonRDSSetSignalThreshold_Click(object sender, RoutedEventArgs e)
        {
            // Set and get share rdsSetSignalThresholdOptions: the set sends it as input and the
            // get passes it as output. After a get, the object holds the read value until the next
            // set refills it.
            this.rdsSetSignalThresholdOptions.RdsSignalThreshold = Convert.ToByte(this.rdsSignalThresholdOptions.ToString());
            this.CallAPI(this.buttonRDSSetSignalThreshold.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.rdsSetSignalThresholdOptions), this.rdsSetSignalThresholdOptions, null, null, false, false, false);
        }

        private void buttonRDSGetSignalThreshold_Click(object sender, RoutedEventArgs e)
        {
            this.CallAPI(this.buttonRDSGetSignalThreshold.Tag.ToString(), null, null, CommandObjectParser.GetSortedListFromCommandObject(this.rdsSetSignalThresholdOptions), this.rdsSetSignalThresholdOptions, false, false, false);
            // The label shows the threshold field of the shared object after the read.
            this.labelRDSSignalThreshold.Text = this.rdsSetSignalThresholdOptions.RdsSignalThreshold.ToString();
        }

        private void buttonRDSSetAFThreshold_Click(object sender, RoutedEventArgs e)
        {
            // The AF threshold comes from ValueSelected through Convert.ToInt16(object), unlike
            // most combos, which go through the view model's ToString.
            this.rdsSetAFThresholdOptions.RdsAFThreshold = Convert.ToInt16(rdsAFThresholdOptions.ValueSelected);
            this.CallAPI(this.buttonRDSSetAFThreshold.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.rdsSetAFThresholdOptions), this.rdsSetAFThresholdOptions, null, null, false, false, false);
        }

        private void buttonRDSGetAFThreshold_Click(object sender, RoutedEventArgs e)
        {
            // Like the signal threshold, the AF get reuses the set object as output and shows its
            // field afterwards.
            this.CallAPI(this.buttonRDSGetAFThreshold.Tag.ToString(), null, null, CommandObjectParser.GetSortedListFromCommandObject(this.rdsSetAFThresholdOptions), this.rdsSetAFThresholdOptions, false, false, false);
            this.labelRDSAFThreshold.Text = this.rdsSetAFThresholdOptions.RdsAFThreshold.ToString();
        }

        private void buttonRDSSetRSSITimer_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Convert.ToByte limits the timer text to 0 to 255. For example, "300" throws
                // OverflowException, which is logged, and no call is made.
                this.rdsSetRssiCheckTimerOptions.RdsRssiCheckTimer = Convert.ToByte(tbRDSRSSISetTimer.Text);
                this.CallAPI(this.buttonRDSSetRSSITimer.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.rdsSetRssiCheckTimerOptions), this.rdsSetRssiCheckTimerOptions, null, null, false, false, false);
            }
            catch(Exception ex)
            {
                this.InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", ex.Message);
            }

        }

        private void buttonRDSGetRSSITimer_Click(object sender, RoutedEventArgs e)
        {
            this.CallAPI(this.buttonRDSGetRSSITimer.Tag.ToString(), null, null, CommandObjectParser.GetSortedListFromCommandObject(this.rdsSetRssiCheckTimerOptions), this.rdsSetRssiCheckTimerOptions, false, false, false);
            // The RSSI timer read goes to its own label, leaving the set text box untouched.
            this.labelRDSRSSIGetTimer.Text = this.rdsSetRssiCheckTimerOptions.RdsRssiCheckTimer.ToString();
        }

        private void buttonRDSSetPITimer_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The PI timer text follows the same 0 to 255 limit as the RSSI timer, with the
                // error logged on failure.
                this.rdsPiTimerOptions.RdsPiTimer = Convert.ToByte(tbRDSPISetTimer.Text);
                this.CallAPI(this.buttonRDSSetPITimer.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.rdsPiTimerOptions), this.rdsPiTimerOptions, null, null, false, false, false);
            }
            catch(Exception ex)
            {
                this.InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", ex.Message);
            }
        }

        private void buttonRDSGetPITimer_Click(object sender, RoutedEventArgs e)
        {
            this.CallAPI(this.buttonRDSGetPITimer.Tag.ToString(), null, null, CommandObjectParser.GetSortedListFromCommandObject(this.rdsPiTimerOptions), this.rdsPiTimerOptions, false, false, false);
            // The PI timer read is written back into the set text box rather than a separate
            // label, so the next set sends the read value unless it is edited.
            this.tbRDSPISetTimer.Text = this.rdsPiTimerOptions.RdsPiTimer.ToString();
        }

        private void buttonReadGroupCounters_Click(object sender, RoutedEventArgs e)
        {
            // Only a ticked box (IsChecked == true) sends 1. Both unchecked and indeterminate
            // states send 0.
            if (this.cbResetGroupCounters.IsChecked == true)
            {
                this.readGroupCountersInputOptions.ResetGroupCounters = 1;
            }
            else
            {
                this.readGroupCountersInputOptions.ResetGroupCounters = 0;
            }
            // Input and output objects are both passed. The counter labels are filled from the
            // output object right after the call.
            this.CallAPI(this.buttonReadGroupCounters.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.readGroupCountersInputOptions), this.readGroupCountersInputOptions, CommandObjectParser.GetSortedListFromCommandObject(this.readGroupCountersOutputOptions), this.readGroupCountersOutputOptions, false, false, false);
            this.labelRDSBlockErrorsValue.Text = this.readGroupCountersOutputOptions.TotalRdsBlockErrors.ToString();
            this.labelRDSGroupsValue.Text = this.readGroupCountersOutputOptions.TotalRdsGroups.ToString();
            this.labelRDSGroups0Value.Text = this.readGroupCountersOutputOptions.TotalRdsGroup0.ToString();
            this.labelRDSGroups2Value.Text = this.readGroupCountersOutputOptions.TotalRdsGroup2.ToString();
            this.labelRDSBlockBValue.Text = this.readGroupCountersOutputOptions.TotalRdsBlockB.ToString();
            this.labelRDSProcessed0Value.Text = this.readGroupCountersOutputOptions.TotalRdsProcessedGroup0.ToString();
            this.labelRDSProcessed2Value.Text = this.readGroupCountersOutputOptions.TotalRdsProcessedGroup2.ToString();
            this.labelRDSGroupFilteredValue.Text = this.readGroupCountersOutputOptions.TotalRdsGroupFiltered.ToString();
            this.labelRDSChangeFilteredValue.Text = this.readGroupCountersOutputOptions.TotalRdsGroupFiltered.ToString();
        }

        #endregion

        #region Setting GetResetAgc
        private void buttonSetGetResetAgc_Click(object sender, RoutedEventArgs e)
        {
            // Control type and gain state are converted as bytes. The product handler disables
            // these controls, and this button, for product index 1.
            this.setGetResetAgcInputOptions.ControlType = Convert.ToByte(this.agcControlOptions.ToString());
            this.setGetResetAgcInputOptions.GainState = Convert.ToByte(this.agcGainStateOptions.ToString());
            this.CallAPI(this.buttonSetGetResetAgc.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.setGetResetAgcInputOptions), this.setGetResetAgcInputOptions, CommandObjectParser.GetSortedListFromCommandObject(this.setGetResetAgcOutputOptions), this.setGetResetAgcOutputOptions, false, false, false);
            // Status is shown as at least two hex digits, e.g. 10 as "0A" and 255 as "FF". The
            // gain states are shown in decimal.
            this.labelAgcStatusValue.Text = this.setGetResetAgcOutputOptions.Status.ToString("X2");
            this.labelAgcCurrentValue.Text = this.setGetResetAgcOutputOptions.CurrentGainState.ToString();
            this.labelAgcBack1Value.Text = this.setGetResetAgcOutputOptions.CurrentGainState1.ToString();
            this.labelAgcBack2Value.Text = this.setGetResetAgcOutputOptions.CurrentGainState2.ToString();
            this.labelAgcBack3Value.Text = this.setGetResetAgcOutputOptions.CurrentGainState3.ToString();
        }
        #endregion

        // M26: Capture audio
        private void buttonCaptureAudio_Click(object sender, RoutedEventArgs e)
        {
            // An empty file name is logged as an error and nothing is sent. An empty duration
            // becomes "0" in the box and in the request.
            if (this.tbAudioFileName.Text == "")
            {
                this.InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Missing filename");
            }
            else
            {
                if (this.tbAudioDuration.Text == "")
                {
                    this.tbAudioDuration.Text = "0";
                }
                try
                {
                    this.wcnssAudioCaptureInputOptions.Filename = this.tbAudioFileName.Text;
                    // Convert.ToInt32 throws on a non-numeric duration. The catch logs it and
                    // skips both the call and the packet labels.
                    this.wcnssAudioCaptureInputOptions.Duration = Convert.ToInt32(this.tbAudioDuration.Text);
                    // The capture sends the file name and duration and reads the packet counts
                    // from the output object.
                    this.CallAPI(this.buttonCaptureAudio.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.wcnssAudioCaptureInputOptions), this.wcnssAudioCaptureInputOptions, CommandObjectParser.GetSortedListFromCommandObject(this.wcnssAudioCaptureOutputOptions), this.wcnssAudioCaptureOutputOptions, false, false, false);
                    this.labelCapturedPacketsValue.Text = this.wcnssAudioCaptureOutputOptions.TotalPackets.ToString();
                    this.labelMissedPacketsValue.Text = this.wcnssAudioCaptureOutputOptions.MissedPackets.ToString();
                }
                catch (Exception ex)
                {
                    this.InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", ex.Message);
                }
            }
        }

        private void buttonCancelSearch_Click(object sender, RoutedEventArgs e)
        {
            // Cancel takes no parameters. Its Tag is rewritten by the pass-through handlers.
            this.CallAPI(this.buttonCancelSearch.Tag.ToString(), null, null, null, null, false, false, false);
        }

        private void buttonSearchStations_Click(object sender, RoutedEventArgs e)
        {
            this.searchStationsOptions.SearchMode = Convert.ToByte(this.searchModeOptions.ToString());
            // All three search values must convert to a byte. Dwell time goes through
            // ValueSelected.ToString(), while mode and direction use the view model's own
            // ToString.
            this.searchStationsOptions.DwellTime = Convert.ToByte(this.searchDwellTimeOptions.ValueSelected.ToString());
            this.searchStationsOptions.SearchDirection = Convert.ToByte(this.searchDirectionOptions.ToString());
            this.CallAPI(this.buttonSearchStations.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.searchStationsOptions), this.searchStationsOptions, null, null, false, false, false);
        }

        private void buttonSetRdsGroupProcOptions_Click(object sender, RoutedEventArgs e)
        {
            // Sends the running check-box sum. For example, with radio text, alternate frequency
            // and radio text plus ticked, it sends 1 + 8 + 128 = 137.
            this.setRdsGroupProcOptions.Groups = Convert.ToUInt32(rdsProcOptionsValue);
            this.CallAPI(this.buttonSetRdsGroupProcOptions.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.setRdsGroupProcOptions), this.setRdsGroupProcOptions, null, null, false, false, false);
        }

        private void buttonReadExtGroupCounters_Click(object sender, RoutedEventArgs e)
        {
            // Uses its own reset check box but the same readGroupCountersInputOptions as
            // buttonReadGroupCounters_Click, overwriting the flag that handler last set.
            if (this.cbResetExtGroupCounters.IsChecked == true)
            {
                this.readGroupCountersInputOptions.ResetGroupCounters = 1;
            }
            else
            {
                this.readGroupCountersInputOptions.ResetGroupCounters = 0;
            }
            this.CallAPI(this.buttonReadExtGroupCounters.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(this.readGroupCountersInputOptions), this.readGroupCountersInputOptions, CommandObjectParser.GetSortedListFromCommandObject(this.readGroupCountersExtOutputOptions), this.readGroupCountersExtOutputOptions, false, false, false);
            // The three sync counters come from the extended output object, which is separate from
            // the one the normal counter read fills.
            this.labelRdsBlockSyncValue.Text = this.readGroupCountersExtOutputOptions.TotalRdsGroupSyncIntr.ToString();
            this.labelRdsBlockLostSyncValue.Text = this.readGroupCountersExtOutputOptions.TotalRdsGroupLostSync.ToString();
            this.labelRdsBlockNoSyncValue.Text = this.readGroupCountersExtOutputOptions.TotalRdsGroupNoSync.ToString();
        }

        #region RDS process options

        /// <summary>
        /// Radio text is worth 1. Each Checked adds its box's value and the matching Unchecked
        /// subtracts it, so the sum stays correct only while every Unchecked follows its own
        /// Checked.
        /// </summary>
        private void cbRdsRadioTextEnable_Checked(object sender, RoutedEventArgs e)
        {
            this.rdsProcOptionsValue ++;
            // X2 shows at least two hex digits, e.g. 1 + 2 + 8 = 11 appears as "0B".
            this.labelRdsGroupOptionsValue.Text = this.rdsProcOptionsValue.ToString("X2");
        }

        private void cbRdsRadioTextEnable_Unchecked(object sender, RoutedEventArgs e)
        {
            this.rdsProcOptionsValue--;
            this.labelRdsGroupOptionsValue.Text = this.rdsProcOptionsValue.ToString("X2");
        }

        /// <summary>
        /// Alternate frequency is worth 8, matching the subtraction in its Unchecked handler.
        /// </summary>
        private void cbRdsAltFreqEnable_Checked(object sender, RoutedEventArgs e)
        {
            this.rdsProcOptionsValue+=8;
            this.labelRdsGroupOptionsValue.Text = this.rdsProcOptionsValue.ToString("X2");
        }

        private void cbRdsAltFreqEnable_Unchecked(object sender, RoutedEventArgs e)
        {
            this.rdsProcOptionsValue-=8;
            this.labelRdsGroupOptionsValue.Text = this.rdsProcOptionsValue.ToString("X2");
        }

        /// <summary>
        /// Alternate frequency jump is worth 16.
        /// </summary>
        private void cbRdsAltFreqJumpEnable_Checked(object sender, RoutedEventArgs e)
        {
            this.rdsProcOptionsValue+=16;
            this.labelRdsGroupOptionsValue.Text = this.rdsProcOptionsValue.ToString("X2");
        }

        private void cbRdsAltFreqJumpEnable_Unchecked(object sender, RoutedEventArgs e)
        {
            this.rdsProcOptionsValue-=16;
            this.labelRdsGroupOptionsValue.Text = this.rdsProcOptionsValue.ToString("X2");
        }

        /// <summary>
        /// Radio text plus is worth 128, the highest of the eight values. With every box ticked the
        /// sum is 255 and the label shows "FF".
        /// </summary>
        private void cbRdsRadioTextPlusEnable_Checked(object sender, RoutedEventArgs e)
        {
            this.rdsProcOptionsValue+=128;
            this.labelRdsGroupOptionsValue.Text = this.rdsProcOptionsValue.ToString("X2");
        }

        private void cbRdsRadioTextPlusEnable_Unchecked(object sender, RoutedEventArgs e)
        {
            this.rdsProcOptionsValue-=128;
            this.labelRdsGroupOptionsValue.Text = this.rdsProcOptionsValue.ToString("X2");
        }

        /// <summary>
        /// Program service is worth 2.
        /// </summary>
        private void cbRdsProgramServiceEnable_Checked(object sender, RoutedEventArgs e)
        {
            this.rdsProcOptionsValue += 2;
            this.labelRdsGroupOptionsValue.Text = this.rdsProcOptionsValue.ToString("X2");
        }

        private void cbRdsProgramServiceEnable_Unchecked(object sender, RoutedEventArgs e)
        {
            this.rdsProcOptionsValue-=2;
            this.labelRdsGroupOptionsValue.Text = this.rdsProcOptionsValue.ToString("X2");
        }

        /// <summary>
        /// Simple program service is worth 4.
        /// </summary>
        private void cbRdsSimpleProgramServiceEnable_Checked(object sender, RoutedEventArgs e)
        {
            this.rdsProcOptionsValue+=4;
            this.labelRdsGroupOptionsValue.Text = this.rdsProcOptionsValue.ToString("X2");
        }

        private void cbRdsSimpleProgramServiceEnable_Unchecked(object sender, RoutedEventArgs e)
        {
            this.rdsProcOptionsValue-=4;
            this.labelRdsGroupOptionsValue.Text = this.rdsProcOptionsValue.ToString("X2");
        }

        /// <summary>
        /// Extended country code is worth 32.
        /// </summary>
        private void cbRdsExtCountryCodeEnable_Checked(object sender, RoutedEventArgs e)
        {
            this.rdsProcOptionsValue+=32;
            this.labelRdsGroupOptionsValue.Text = this.rdsProcOptionsValue.ToString("X2");
        }

        private void cbRdsExtCountryCodeEnable_Unchecked(object sender, RoutedEventArgs e)
        {
            this.rdsProcOptionsValue-=32;
            this.labelRdsGroupOptionsValue.Text = this.rdsProcOptionsValue.ToString("X2");
        }

        /// <summary>
        /// Program type name is worth 64.
        /// </summary>
        private void cbRdsProgramTypeNameEnable_Checked(object sender, RoutedEventArgs e)
        {
            this.rdsProcOptionsValue+=64;
            this.labelRdsGroupOptionsValue.Text = this.rdsProcOptionsValue.ToString("X2");
        }

        private void cbRdsProgramTypeNameEnable_Unchecked(object sender, RoutedEventArgs e)
        {
            this.rdsProcOptionsValue-=64;
            this.labelRdsGroupOptionsValue.Text = this.rdsProcOptionsValue.ToString("X2");
        }

        #endregion
        #endregion
    }
}
