/*
 * Runs the CDMA non-signaling test panel. Each button handler reads its combo boxes, text boxes
 * and check boxes into a command object and sends the command named by the button's Tag through
 * TargetFactory.Target.MSMMDMTarget.CallAPI. It then logs the request, the response or the failure
 * through the host-assigned InitiateMessageSend delegate. InitializeNsConfig, called by the
 * constructor after InitializeComponent, creates every combo view model and command object and
 * binds them to the named controls, so every later method depends on it having run. The pilot,
 * forward-traffic and hard-handoff handlers follow their command with a channel-to-frequency
 * conversion whose result lands in FreqOut objects bound to UHF text blocks. SavePanelState and
 * LoadPanelState turn the command objects and combo selections into a PanelCollection of panels
 * named after each command type, and restore them from one.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling;
using static RALNOZA.QRCT.Technologies.Cellular.Constants;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.Cellular.Controls.NonSignaling.S11Magnitude;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using RxLevelOut = RALNOZA.QRCT.Technologies.Modem_Shared.RxLevelOut;

namespace RALNOZA.QRCT.Technologies.Cellular.CDMA.NonSignaling
{
    /// <summary>
    /// Interaction logic for CDMANonSignalingUserControl.xaml
    /// </summary>
    public partial class CDMANonSignalingUserControl : UserControl, ISubscriber<PanelMessages>, ICommunication
    {
        /// <summary>
        /// Has the same signature as SendMessage, so a single instance built in InitializeNsConfig
        /// can be handed to S11MagCtrl and ChannelHelper. Their log messages then reach the host
        /// through this control's InitiateMessageSend.
        /// </summary>
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);

        #region DependentProperties
        /// <summary>
        /// Always returns "CDMA". SavePanel_Click builds the file name
        /// "CDMA_FTM_NS_Panel_State.xml" from it, and SavePanelState parses it as a
        /// Constants.S11MagTechnology member name, so that enum needs a member spelled exactly
        /// "CDMA".
        /// </summary>
        public string Technology
        {
            get
            {
                return "CDMA";
            }
        }
        #endregion
        #region InputOutputs

        #region CommonIO

        /// <summary>
        /// Holds the start command's inputs. StartNS fills it from the two combos and the DRx AGC
        /// log check box before sending, and SavePanelState serializes it first.
        /// </summary>
        private StartNSIn StartNSIn { get; set; }

        /// <summary>
        /// Holds the input of the Rx level command; only its RxLevelChain field is set in this
        /// code, from the RxLevelChain combo.
        /// </summary>
        private RxLevelIn RxLevelIn { get; set; }

        /// <summary>
        /// Uses the Modem_Shared RxLevelOut type through the alias at the top of the file. It is
        /// the DataContext of tblRxLevelAgc and tblRxLeveldB10, and SetupRxLevel passes it in the
        /// output slots of CallAPI.
        /// </summary>
        private RxLevelOut RxLevelOut { get; set; }

        #endregion

        #region CdmaIO
        /// <summary>
        /// Receives band class, channel number and acquire mode in AcquirePilotChannel. Its
        /// PilotChannel value is then reused by the click handler for the frequency conversion.
        /// </summary>
        private AcquirePilotChannelIn AcquirePilotChannelIn { get; set; }

        /// <summary>
        /// Lists the RxLevelChain enum. Its string form is parsed to a byte, so the selected value
        /// must fit 0 to 255.
        /// </summary>
        private QComboBoxViewModel RxLevelChain { get; set; }

        /// <summary>
        /// Lists the FtmCdma2000NsDr enum. StartNS parses its string form with Convert.ToByte.
        /// </summary>
        private QComboBoxViewModel SetNsDynRange { get; set; }
        private QComboBoxViewModel SetNsTc { get; set; }

        /// <summary>
        /// Lists the CDMA_Bands enum. Its string form becomes PilotBandClass as a UInt32 and is
        /// also passed to ChannelHelper as the band for the pilot frequency conversion.
        /// </summary>
        private QComboBoxViewModel PilotChannelBandClass { get; set; }

        /// <summary>
        /// Lists the CDMA2000_PILOT_ACQ_MODE enum. Its string form is parsed into
        /// AcquirePilotChannelIn.PilotAcquireMode as a UInt32.
        /// </summary>
        private QComboBoxViewModel PilotChannelAcquireMode { get; set; }

        /// <summary>
        /// Uses the same CDMA_Bands enum as the pilot and hard-handoff band combos, but each of the
        /// three combos keeps its own independent selection.
        /// </summary>
        private QComboBoxViewModel FwdTrafficStateBandClass { get; set; }

        /// <summary>
        /// Lists the CDMA2000_FWD_RC_ENUM values. The same enum also fills SerMeasRadioConfigure,
        /// AssignFfchRadioConfig and AssignRfchRadioConfig.
        /// </summary>
        private QComboBoxViewModel FwdTrafficStateRadioConfig { get; set; }
        /// <summary>
        /// Takes band class, channel, radio config, Walsh and the FFPC flag in
        /// ForwardTrafficStateExcute. Its FwdTrafficChannel feeds the traffic-state frequency
        /// conversion.
        /// </summary>
        private ExecuteFwdTrafficStateIn ExecuteFwdTrafficStateIn { get; set; }

        private QComboBoxViewModel HardHandoffBandClass { get; set; }
        /// <summary>
        /// Takes band class, channel and the RPC flag in HardHandoffExecute. Its Channel value
        /// feeds the hard-handoff frequency conversion.
        /// </summary>
        private HardHandoffExecuteIn HardHandoffExecuteIn { get; set; }

        private QComboBoxViewModel SerMeasRadioConfigure { get; set; }

        private QComboBoxViewModel SerMeasRateSet { get; set; }
        /// <summary>
        /// Takes only the radio config and rate set. Both come from combos, so ConfigSerMeasurement
        /// reads no text boxes.
        /// </summary>
        private ConfigSerMeasurementIn ConfigSerMeasurementIn { get; set; }

        private QComboBoxViewModel AssignFfchRadioConfig { get; set; }

        private QComboBoxViewModel AssignFfchQofMaskId { get; set; }

        /// <summary>
        /// Takes twelve values in AssignFfch: two from combos, two from check boxes and eight from
        /// text boxes.
        /// </summary>
        private FFCHConfigurationIn FFCHConfigurationIn { get; set; }

        private QComboBoxViewModel AssignRfchRadioConfig { get; set; }

        private QComboBoxViewModel AssignRfchFchRate { get; set; }
        /// <summary>
        /// Takes radio config and FCH rate from combos and frame offset, RPC flag, preamble count
        /// and Tx pattern from the other controls.
        /// </summary>
        private RFCHConfigurationIn RFCHConfigurationIn { get; set; }

        private QComboBoxViewModel ReversePowerType { get; set; }
        private ReversePowerIn ReversePowerIn { get; set; }

        /// <summary>
        /// Lists CDMA2000_Fsch_FWD_RC_ENUM, which also backs AssignFdcchRadioConfig. It is a
        /// different enum from the one behind the FFCH and RFCH radio-config combos.
        /// </summary>
        private QComboBoxViewModel AssignFschRadioConfig { get; set; }

        private QComboBoxViewModel AssignFschQofMaskId { get; set; }
        private QComboBoxViewModel AssignFschSchRate { get; set; }

        private QComboBoxViewModel AssignFschCodingType { get; set; }
        private FSCHConfigurationIn FSCHConfigurationIn { get; set; }

        /// <summary>
        /// Lists CDMA2000_Rsch_RC_ENUM, which also backs AssignRdcchRadioConfig and
        /// AssignRdcchSchRc.
        /// </summary>
        private QComboBoxViewModel AssignRschRadioConfig { get; set; }

        private QComboBoxViewModel AssignRschCodingType { get; set; }
        private RSchIn RSchIn { get; set; }
        /// <summary>
        /// Filled only by GetFfchStatistics, which passes it in the output slots of CallAPI. It is
        /// the DataContext of the six statistics text blocks from tblNumFrames to tblSer.
        /// </summary>
        private FFCHStatOut FFCHStatOut { get; set; }

        private QComboBoxViewModel AssignFdcchRadioConfig { get; set; }

        private QComboBoxViewModel AssignFdcchQofMaskId { get; set; }

        private QComboBoxViewModel AssignFdcchSOSec { get; set; }
        private FDCCHConfigurationIn FDCCHConfigurationIn { get; set; }

        private QComboBoxViewModel AssignRdcchRadioConfig { get; set; }

        private QComboBoxViewModel AssignRdcchSchRc { get; set; }

        /// <summary>
        /// Lists CDMA2000_SCH_CODING_TYPE, the same enum as AssignFschCodingType and
        /// AssignRschCodingType.
        /// </summary>
        private QComboBoxViewModel AssignRdcchSchTurbo { get; set; }

        private QComboBoxViewModel AssignRdcchSchRate { get; set; }
        private RDCCHConfigurationIn RDCCHConfigurationIn { get; set; }
        /// <summary>
        /// No button sends this object. SavePanelState fills its CallMode from
        /// TestCallModeUserControl, and LoadPanelState writes the saved value back to that control,
        /// not to this object.
        /// </summary>
        private TestCallModeIn TestCallModeIn { get; set; }

        #endregion

        /// <summary>
        /// Used only when saving panel state. Carrier comes from S11MagCtrl and Technology from
        /// this control's Technology string.
        /// </summary>
        private S11MagIn S11MagIn { get; set; }
        /// <summary>
        /// Receives the pilot channel's frequencies from ChannelHelper and is the DataContext of
        /// tblTxUHF and tblRxUHF.
        /// </summary>
        private RALNOZA.QRCT.Technologies.Cellular.Common.FreqOut FreqOut { get; set; }
        /// <summary>
        /// Receives the forward-traffic channel's frequencies and is bound to the two traffic-state
        /// UHF text blocks.
        /// </summary>
        private RALNOZA.QRCT.Technologies.Cellular.Common.FreqOut TrafficStateFreqOut { get; set; }

        /// <summary>
        /// Converts a band and channel to frequencies for all three FreqOut objects. It logs
        /// through the same delegate given to S11MagCtrl.
        /// </summary>
        private RALNOZA.QRCT.Technologies.Cellular.Common.ChannelHelper ChannelHelper {get;set;}
        /// <summary>
        /// Receives the hard-handoff channel's frequencies and is bound to the two hard-handoff UHF
        /// text blocks.
        /// </summary>
        private RALNOZA.QRCT.Technologies.Cellular.Common.FreqOut HardHandoffFreqOut { get; set; }
        #endregion
        #region Constructor/Initializer

        /// <summary>
        /// InitializeComponent must run first because InitializeNsConfig assigns DataContext on
        /// named XAML elements, which would still be null before it.
        /// </summary>
        public CDMANonSignalingUserControl()
        {
            this.InitializeComponent();
            this.InitializeNsConfig();
        }
        #endregion
        #region ISubscriber<MessageID> Members

        /// <summary>
        /// Returns false for every message type and payload; this control does not act on any
        /// message received this way.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            bool retValue = false;

            return retValue;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// The command runs first because AcquirePilotChannel copies the channel text into
        /// AcquirePilotChannelIn.PilotChannel, which the conversion then reads. If the text cannot
        /// be parsed, the conversion still runs, with whatever channel value the object held
        /// before.
        /// </summary>
        private void cdma_Ns_Acquire_Pilot_Channel_Click(object sender, RoutedEventArgs e)
        {
            this.AcquirePilotChannel();
            this.ChannelHelper.ConvertChannelToFrequency(Constants.Technology.CDMA, PilotChannelBandClass.ToString(), this.AcquirePilotChannelIn.PilotChannel, this.FreqOut, true);
        }

        /// <summary>
        /// Sends the command named by btnAcquireSyncChannel's Tag with no payload; the method name
        /// is used as it stands.
        /// </summary>
        private void cdma_Ns_Acquire_Sync_Channel_Click(object sender, RoutedEventArgs e)
        {
            this.AcquireSyncChannelIn();
        }

        private void cdma_Ns_Assign_Ffch_Click(object sender, RoutedEventArgs e)
        {
            this.AssignFfch();
        }

        private void cdma_Ns_Assign_Fsch_Click(object sender, RoutedEventArgs e)
        {
            this.AssignFsch();
        }

        private void cdma_Ns_Assign_Rfch_Click(object sender, RoutedEventArgs e)
        {
            this.AssignRfch();
        }

        /// <summary>
        /// Maps the deassign button to ReleaseAllChannels, which sends its command with no payload.
        /// </summary>
        private void cdma_Ns_Deassign_All_Channels_Click(object sender, RoutedEventArgs e)
        {
            this.ReleaseAllChannels();
        }

        private void cdma_Ns_Fch_Loopback_Click(object sender, RoutedEventArgs e)
        {
            this.FchLoopback();
        }

        /// <summary>
        /// Same order as the pilot handler: ForwardTrafficStateExcute stores the parsed channel in
        /// FwdTrafficChannel before the conversion writes to TrafficStateFreqOut using the
        /// FwdTrafficStateBandClass selection.
        /// </summary>
        private void cdma_Ns_Fwd_Traffic_Execute_Click(object sender, RoutedEventArgs e)
        {
            this.ForwardTrafficStateExcute();
            this.ChannelHelper.ConvertChannelToFrequency(Constants.Technology.CDMA, FwdTrafficStateBandClass.ToString(), this.ExecuteFwdTrafficStateIn.FwdTrafficChannel, this.TrafficStateFreqOut, true);
        }

        /// <summary>
        /// Refreshes the six statistics text blocks only if CallAPI fills FFCHStatOut, the one
        /// output object this command passes.
        /// </summary>
        private void cdma_Ns_Get_Ffch_Statistics_Click(object sender, RoutedEventArgs e)
        {
            this.GetFfchStatistics();
        }

        /// <summary>
        /// HardHandoffExecute parses the channel into HardHandoffExecuteIn.Channel first, so the
        /// conversion into HardHandoffFreqOut uses the value just entered.
        /// </summary>
        private void cdma_Ns_Hard_Handoff_Execute_Click(object sender, RoutedEventArgs e)
        {
            this.HardHandoffExecute();
            this.ChannelHelper.ConvertChannelToFrequency(Constants.Technology.CDMA, HardHandoffBandClass.ToString(), this.HardHandoffExecuteIn.Channel, this.HardHandoffFreqOut, true);
        }

        /// <summary>
        /// SetupRxLevel is the only other command besides the FFCH statistics that passes an output
        /// object, RxLevelOut, which the AGC and dB10 text blocks display.
        /// </summary>
        private void cdma_Ns_Rx_Level_Click(object sender, RoutedEventArgs e)
        {
            this.SetupRxLevel();
        }

        private void cdma_Ns_Sch_Loopback_Click(object sender, RoutedEventArgs e)
        {
            this.SchLoopback();
        }

        private void cdma_Ns_Start_NS_Click(object sender, RoutedEventArgs e)
        {
            this.StartNS();
        }

        private void cdma_Ns_Stop_NS_Click(object sender, RoutedEventArgs e)
        {
            this.StopNS();
        }

        private void cdma_Ns_Config_Ser_Measurement_Click(object sender, RoutedEventArgs e)
        {
            this.ConfigSerMeasurement();
        }

        private void cdma_Ns_Reverse_Power_Click(object sender, RoutedEventArgs e)
        {
            this.ReversePower();
        }

        private void cdma_Ns_Assign_Rsch_Click(object sender, RoutedEventArgs e)
        {
            this.AssignRsch();
        }

        private void cdma_Ns_Assign_Fdcch_Click(object sender, RoutedEventArgs e)
        {
            this.AssignFdcch();
        }

        private void cdma_Ns_Assign_Rdcch_Click(object sender, RoutedEventArgs e)
        {
            this.AssignRdcch();
        }

        private void cdma_Ns_Dcch_Loopback_Click(object sender, RoutedEventArgs e)
        {
            this.DcchLoopback();
        }

        /// <summary>
        /// ResetFfchStat passes no output object, so the statistics text blocks keep their last
        /// values until GetFfchStatistics runs again.
        /// </summary>
        private void btnResetFfchStat_Click(object sender, RoutedEventArgs e)
        {
            this.ResetFfchStat();
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Builds every view model and command object and wires them to controls. Each combo
        /// follows the same three steps: create a QComboBoxViewModel, fill it from an enum type
        /// with SetComboBoxDataContext, and make it the combo's DataContext. The command methods
        /// later read the combos only through these view models' ToString.
        /// </summary>
        private void InitializeNsConfig()
        {
            // FtmCdma2000NsDr supplies the dynamic-range choices that StartNS converts to a byte.
            this.SetNsDynRange = new QComboBoxViewModel();
            this.SetNsDynRange.SetComboBoxDataContext<FtmCdma2000NsDr>();
            this.cmbSetNsDynRange.DataContext = this.SetNsDynRange;

            this.SetNsTc = new QComboBoxViewModel();
            this.SetNsTc.SetComboBoxDataContext<FtmCdma2000NsTc>();
            this.cmbSetNsTc.DataContext = this.SetNsTc;

            // Created here and reused on every StartNS click, so fields not overwritten by a call
            // keep their previous values.
            this.StartNSIn = new StartNSIn();

            this.RxLevelChain = new QComboBoxViewModel();
            this.RxLevelChain.SetComboBoxDataContext<RxLevelChain>();
            this.cmbRxLevelChain.DataContext = this.RxLevelChain;

            this.RxLevelIn = new RxLevelIn();

            // One RxLevelOut instance backs both Rx level text blocks, so a single CallAPI result
            // updates both.
            this.RxLevelOut = new RxLevelOut();
            this.tblRxLevelAgc.DataContext = this.RxLevelOut;
            this.tblRxLeveldB10.DataContext = this.RxLevelOut;

            // Band combos for pilot, forward traffic and hard handoff are built from CDMA_Bands;
            // their string forms are also passed to ChannelHelper as band names.
            this.PilotChannelBandClass = new QComboBoxViewModel();
            this.PilotChannelBandClass.SetComboBoxDataContext<CDMA_Bands>();
            this.cmbPilotChannelBandClass.DataContext = this.PilotChannelBandClass;

            this.PilotChannelAcquireMode = new QComboBoxViewModel();
            this.PilotChannelAcquireMode.SetComboBoxDataContext<CDMA2000_PILOT_ACQ_MODE>();
            this.cmbPilotChannelAcquireMode.DataContext = this.PilotChannelAcquireMode;

            this.AcquirePilotChannelIn = new AcquirePilotChannelIn();

            // The forward-traffic band and radio-config combos feed ExecuteFwdTrafficStateIn,
            // created right after them.
            this.FwdTrafficStateBandClass = new QComboBoxViewModel();
            this.FwdTrafficStateBandClass.SetComboBoxDataContext<CDMA_Bands>();
            this.cmbFwdTrafficBandClass.DataContext = this.FwdTrafficStateBandClass;

            this.FwdTrafficStateRadioConfig = new QComboBoxViewModel();
            this.FwdTrafficStateRadioConfig.SetComboBoxDataContext<CDMA2000_FWD_RC_ENUM>();
            this.cmbFwdTrafficRadioConfig.DataContext = this.FwdTrafficStateRadioConfig;
            this.ExecuteFwdTrafficStateIn = new ExecuteFwdTrafficStateIn();

            this.HardHandoffBandClass = new QComboBoxViewModel();
            this.HardHandoffBandClass.SetComboBoxDataContext<CDMA_Bands>();
            this.cmbHardHandoffBandClass.DataContext = this.HardHandoffBandClass;
            this.HardHandoffExecuteIn = new HardHandoffExecuteIn();

            // Rate set uses CDMA2000_RFCH_RATE, the same enum later used for AssignRfchFchRate.
            this.SerMeasRadioConfigure = new QComboBoxViewModel();
            this.SerMeasRadioConfigure.SetComboBoxDataContext<CDMA2000_FWD_RC_ENUM>();
            this.cmbSerMeasRadioConfigure.DataContext = this.SerMeasRadioConfigure;

            this.SerMeasRateSet = new QComboBoxViewModel();
            this.SerMeasRateSet.SetComboBoxDataContext<CDMA2000_RFCH_RATE>();
            this.cmbSerMeasRateSet.DataContext = this.SerMeasRateSet;
            this.ConfigSerMeasurementIn = new ConfigSerMeasurementIn();

            this.AssignFfchRadioConfig = new QComboBoxViewModel();
            this.AssignFfchRadioConfig.SetComboBoxDataContext<CDMA2000_FWD_RC_ENUM>();
            this.cmbAssignFfchRadioConfig.DataContext = this.AssignFfchRadioConfig;

            this.AssignFfchQofMaskId = new QComboBoxViewModel();
            this.AssignFfchQofMaskId.SetComboBoxDataContext<CDMA2000_MaskID>();
            this.cmbAssignFfchQofMaskId.DataContext = this.AssignFfchQofMaskId;
            this.FFCHConfigurationIn = new FFCHConfigurationIn();

            this.AssignRfchRadioConfig = new QComboBoxViewModel();
            this.AssignRfchRadioConfig.SetComboBoxDataContext<CDMA2000_FWD_RC_ENUM>();
            this.cmbAssignRfchRadioConfig.DataContext = this.AssignRfchRadioConfig;

            this.AssignRfchFchRate = new QComboBoxViewModel();
            this.AssignRfchFchRate.SetComboBoxDataContext<CDMA2000_RFCH_RATE>();
            this.cmbAssignRfchFchRate.DataContext = this.AssignRfchFchRate;
            this.RFCHConfigurationIn = new RFCHConfigurationIn();

            this.ReversePowerType = new QComboBoxViewModel();
            this.ReversePowerType.SetComboBoxDataContext<CDMA2000_NS_REV_POWER_TYPE>();
            this.cmbReversePowerType.DataContext = this.ReversePowerType;
            this.ReversePowerIn = new ReversePowerIn();

            // The FSCH section has four combos, the most of any command; all four are parsed in
            // AssignFsch and again in SavePanelState.
            this.AssignFschRadioConfig = new QComboBoxViewModel();
            this.AssignFschRadioConfig.SetComboBoxDataContext<CDMA2000_Fsch_FWD_RC_ENUM>();
            this.cmbAssignFschRadioConfig.DataContext = this.AssignFschRadioConfig;

            this.AssignFschQofMaskId = new QComboBoxViewModel();
            this.AssignFschQofMaskId.SetComboBoxDataContext<CDMA2000_MaskID>();
            this.cmbAssignFschQofMaskId.DataContext = this.AssignFschQofMaskId;

            this.AssignFschSchRate = new QComboBoxViewModel();
            this.AssignFschSchRate.SetComboBoxDataContext<CDMA2000_FSCH_RATE>();
            this.cmbAssignFschSchRate.DataContext = this.AssignFschSchRate;

            this.AssignFschCodingType = new QComboBoxViewModel();
            this.AssignFschCodingType.SetComboBoxDataContext<CDMA2000_SCH_CODING_TYPE>();
            this.cmbAssignFschCodingType.DataContext = this.AssignFschCodingType;
            this.FSCHConfigurationIn = new FSCHConfigurationIn();

            // The RSCH coding-type combo is built before its radio-config combo; the order has no
            // effect because each is only read on demand.
            this.AssignRschCodingType = new QComboBoxViewModel();
            this.AssignRschCodingType.SetComboBoxDataContext<CDMA2000_SCH_CODING_TYPE>();
            this.cmbAssignRschCodingType.DataContext = this.AssignRschCodingType;
            this.AssignRschRadioConfig = new QComboBoxViewModel();
            this.AssignRschRadioConfig.SetComboBoxDataContext<CDMA2000_Rsch_RC_ENUM>();
            this.cmbAssignRschRadioConfig.DataContext = this.AssignRschRadioConfig;
            this.RSchIn = new RSchIn();
            // Every FFCH statistics text block shares this one output object, so a single
            // successful GetFfchStatistics updates all six values together.
            this.FFCHStatOut = new FFCHStatOut();
            this.tblNumFrames.DataContext = this.FFCHStatOut;
            this.tblFrameErrors.DataContext = this.FFCHStatOut;
            this.tblFer.DataContext = this.FFCHStatOut;
            this.tblNumSyms.DataContext = this.FFCHStatOut;
            this.tblSymErrors.DataContext = this.FFCHStatOut;
            this.tblSer.DataContext = this.FFCHStatOut;

            // FDCCH reuses the FSCH radio-config enum and the shared CDMA2000_MaskID enum. Its
            // SOSec combo field is declared but not created here; SOSec is read from a text box
            // instead.
            this.AssignFdcchRadioConfig = new QComboBoxViewModel();
            this.AssignFdcchRadioConfig.SetComboBoxDataContext<CDMA2000_Fsch_FWD_RC_ENUM>();
            this.cmbAssignFdcchRadioConfig.DataContext = this.AssignFdcchRadioConfig;

            this.AssignFdcchQofMaskId = new QComboBoxViewModel();
            this.AssignFdcchQofMaskId.SetComboBoxDataContext<CDMA2000_MaskID>();
            this.cmbAssignFdcchQofMaskId.DataContext = this.AssignFdcchQofMaskId;

            // All three RDCCH radio-config and SCH RC combos are filled from
            // CDMA2000_Rsch_RC_ENUM; the SCH rate combo uses CDMA2000_FSCH_RATE.
            this.AssignRdcchRadioConfig = new QComboBoxViewModel();
            this.AssignRdcchRadioConfig.SetComboBoxDataContext<CDMA2000_Rsch_RC_ENUM>();
            this.cmbAssignRdcchRadioConfig.DataContext = this.AssignRdcchRadioConfig;

            this.AssignRdcchSchRc = new QComboBoxViewModel();
            this.AssignRdcchSchRc.SetComboBoxDataContext<CDMA2000_Rsch_RC_ENUM>();
            this.cmbAssignRdcchSchRc.DataContext = this.AssignRdcchSchRc;

            this.AssignRdcchSchTurbo = new QComboBoxViewModel();
            this.AssignRdcchSchTurbo.SetComboBoxDataContext<CDMA2000_SCH_CODING_TYPE>();
            this.cmbAssignRdcchSchTurbo.DataContext = this.AssignRdcchSchTurbo;

            this.AssignRdcchSchRate = new QComboBoxViewModel();
            this.AssignRdcchSchRate.SetComboBoxDataContext<CDMA2000_FSCH_RATE>();
            this.cmbAssignRdcchSchRate.DataContext = this.AssignRdcchSchRate;
            this.FDCCHConfigurationIn = new FDCCHConfigurationIn();

            this.RDCCHConfigurationIn = new RDCCHConfigurationIn();
            this.TestCallModeIn = new TestCallModeIn();

            // The pilot channel text box gets the command object as DataContext;
            // AcquirePilotChannel still reads the box's Text directly rather than relying on the
            // binding.
            this.txbPilotChannelAcquireChannel.DataContext = this.AcquirePilotChannelIn;

            // One delegate instance is shared with S11MagCtrl and ChannelHelper, so their messages
            // go through SendMessage to the host's InitiateMessageSend.
            DelegateMessageSend messageDelegate = new DelegateMessageSend(SendMessage);
            this.S11MagCtrl.LogMessageDelegate = messageDelegate;
            this.txbFwdTrafficChannel.DataContext = this.ExecuteFwdTrafficStateIn;
            this.txbFwdTrafficWalsh.DataContext = this.ExecuteFwdTrafficStateIn;
            this.txbHardHandoffChannel.DataContext = this.HardHandoffExecuteIn;
            // Check boxes get their command objects as DataContext, and the command methods read
            // IsChecked themselves and convert it with Convert.ToByte.
            this.chkSetNsEnableDRxAgcLog.DataContext = this.StartNSIn;
            this.chkFwdTrafficFfpcEnable.DataContext = this.ExecuteFwdTrafficStateIn;
            this.chkHardHandoffRpcEnable.DataContext = this.HardHandoffExecuteIn;

            // Ten FFCH controls share FFCHConfigurationIn as DataContext, matching the ten
            // non-combo fields AssignFfch reads.
            this.txbAssignFfchWalsh.DataContext = this.FFCHConfigurationIn;
            this.chkAssignFfchBypassLc.DataContext = this.FFCHConfigurationIn;
            this.txbAssignFfchFrameOffset.DataContext = this.FFCHConfigurationIn;
            this.txbAssignFfchSubchanGain.DataContext = this.FFCHConfigurationIn;
            this.chkAssignFfchFfpcEnable.DataContext = this.FFCHConfigurationIn;
            this.txbAssignFfchFpcMode.DataContext = this.FFCHConfigurationIn;
            this.txbAssignFfchInitSetpt.DataContext = this.FFCHConfigurationIn;
            this.txbAssignFfchTargetFer.DataContext = this.FFCHConfigurationIn;
            this.txbAssignFfchMinSetpt.DataContext = this.FFCHConfigurationIn;
            this.txbAssignFfchMaxSetpt.DataContext = this.FFCHConfigurationIn;

            // Four RFCH controls share RFCHConfigurationIn, one for each text or check value read
            // in AssignRfch.
            this.txbAssignRfchFrameOffset.DataContext = this.RFCHConfigurationIn;
            this.chkAssignRfchEnableRpc.DataContext = this.RFCHConfigurationIn;
            this.txbAssignRfchNumPream.DataContext = this.RFCHConfigurationIn;
            this.txbAssignRfchTxPattern.DataContext = this.RFCHConfigurationIn;

            // Only the dB10 text box is bound here; the power type comes from the ReversePowerType
            // combo.
            this.txbReversePowerdB10.DataContext = ReversePowerIn;

            // These are the FSCH text and check controls that AssignFsch reads, all bound to
            // FSCHConfigurationIn.
            this.txbAssignFschWalsh.DataContext = this.FSCHConfigurationIn;
            this.chkAssignFschFfpcEnable.DataContext = this.FSCHConfigurationIn;
            this.chkAssignFschFfpcEnable.DataContext = this.FSCHConfigurationIn;
            this.txbAssignFschFpcMode.DataContext = this.FSCHConfigurationIn;
            this.txbAssignFschInitSetpt.DataContext = this.FSCHConfigurationIn;
            this.txbAssignFschTargetFer.DataContext = this.FSCHConfigurationIn;
            this.txbAssignFschMinSetpt.DataContext = this.FSCHConfigurationIn;
            this.txbAssignFschMaxSetpt.DataContext = this.FSCHConfigurationIn;

            // The two RSCH text boxes hold SchRate and TxPattern, both parsed as bytes in
            // AssignRsch.
            this.txbAssignRschSchRate.DataContext = this.RSchIn;
            this.txbAssignRschTxPattern.DataContext = this.RSchIn;

            // Ten FDCCH controls share FDCCHConfigurationIn, including the SOPri and SOSec text
            // boxes parsed as bytes in AssignFdcch.
            this.txbAssignFdcchWalsh.DataContext = this.FDCCHConfigurationIn;
            this.chkBypassLC.DataContext = this.FDCCHConfigurationIn;
            this.txbAssignFdcchSOPri.DataContext = this.FDCCHConfigurationIn;
            this.txbAssignFdcchSOSec.DataContext = this.FDCCHConfigurationIn;
            this.chkILPCEnable.DataContext = this.FDCCHConfigurationIn;
            this.chkOLPCEnable.DataContext = this.FDCCHConfigurationIn;
            this.txbSubChanGain.DataContext = this.FDCCHConfigurationIn;
            this.txbAssignFdcchTargetFer.DataContext = this.FDCCHConfigurationIn;
            this.txbAssignFdcchMinSetpt.DataContext = this.FDCCHConfigurationIn;
            this.txbAssignFdcchMaxSetpt.DataContext = this.FDCCHConfigurationIn;

            // Created here but not bound to any control; SavePanelState fills it just before
            // serializing.
            this.S11MagIn = new S11MagIn();

            // Five RDCCH controls share RDCCHConfigurationIn, matching the non-combo fields
            // AssignRdcch reads.
            this.txbAssignRdcchFrameOffset.DataContext = this.RDCCHConfigurationIn;
            this.chkAssignSCHOn.DataContext = this.RDCCHConfigurationIn;
            this.txbAssignRdcchSchLtuSize.DataContext = this.RDCCHConfigurationIn;
            this.txbAssignRdcchNumPream.DataContext = this.RDCCHConfigurationIn;
            this.txbAssignRdcchTxPattern.DataContext = this.RDCCHConfigurationIn;
            // ChannelHelper needs the message delegate set before any click handler calls
            // ConvertChannelToFrequency.
            this.ChannelHelper = new ChannelHelper();
            this.ChannelHelper.MessageSendDelegate = messageDelegate;
            // Each of the three conversions writes into its own FreqOut, so pilot, traffic and
            // handoff frequencies are shown separately and do not overwrite each other.
            this.FreqOut = new FreqOut();
            this.tblTxUHF.DataContext = this.FreqOut;
            this.tblRxUHF.DataContext = this.FreqOut;
            this.TrafficStateFreqOut = new FreqOut();
            this.tblTrafficStateTxUHF.DataContext = this.TrafficStateFreqOut;
            this.tblTrafficStateRxUHF.DataContext = this.TrafficStateFreqOut;
            this.HardHandoffFreqOut = new FreqOut();
            this.tblHardHandOffTxUHF.DataContext = this.HardHandoffFreqOut;
            this.tblHardHandOffRxUHF.DataContext = this.HardHandoffFreqOut;

        }

        /// <summary>
        /// Shared pattern, repeated in each command method: fill the inputs, call CallAPI with the
        /// Tag text as the command name, then always log "SEND:" with the request string that
        /// CallAPI filled by ref. A return of 1 logs "REC:" with the response; any other value logs
        /// "Failed: name()". A thrown exception, including a parse error from a control, logs
        /// "Failed: name" without the parentheses.
        /// </summary>
        private void StartNS()
        {
            try
            {
                byte rspPayloadValue = 0;
                string requestString = string.Empty;
                string responseString = string.Empty;
                // The null checks pass whenever the constructor has run, since InitializeNsConfig
                // assigns every combo view model; the value is whatever the view model's ToString
                // yields.
                if (SetNsDynRange != null) this.StartNSIn.NsDynRange = Convert.ToByte(this.SetNsDynRange.ToString());
                // A double is used here, unlike the byte and integer fields elsewhere; text like
                // "0.5" parses only when the current culture uses a dot as the decimal separator.
                if (SetNsTc != null) this.StartNSIn.NsTc = Convert.ToDouble(this.SetNsTc.ToString());
                // IsChecked is a nullable bool. Convert.ToByte turns true into 1, false into 0,
                // and an indeterminate (null) state also into 0.
                this.StartNSIn.NsEnableDRxAgcLog = Convert.ToByte(this.chkSetNsEnableDRxAgcLog.IsChecked);
                // Passes the input list built from StartNSIn together with the object itself. The
                // two output slots are null because this command returns nothing to display.
                rspPayloadValue = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnStartNS.Tag.ToString(),
                    ref requestString, ref responseString, CommandObjectParser.GetSortedListFromCommandObject(this.StartNSIn),
                    this.StartNSIn, null, null, false, false, false);
                // The request string is logged only after CallAPI returns, because the call fills
                // it through the ref parameter.
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "SEND: " + requestString);
                // Only the value 1 counts as success; 0 or any other byte takes the failure branch
                // even if a response string was filled.
                if (rspPayloadValue == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "REC: " + responseString);
                }
                else
                {
                    // The trailing "()" marks a failure reported by CallAPI's return value, as
                    // opposed to an exception.
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnStartNS.Tag.ToString() + "()");
                }
            }
            catch (Exception e)
            {
                // Reached for parse errors too: for example, if a control yields "300",
                // Convert.ToByte throws OverflowException before CallAPI runs, so no "SEND:" line
                // is logged.
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnStartNS.Tag.ToString());
                // The exception text is logged only when its Source names the command library;
                // other exceptions, such as Convert's format errors, log just the failure line.
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, e.Message);
                }
            }
        }

        /// <summary>
        /// Sends the stop command with every payload argument null, so nothing is read from the
        /// panel.
        /// </summary>
        private void StopNS()
        {   // No input and No Output
            try
            {
                byte rspPayloadValue = 0;
                string requestString = string.Empty;
                string responseString = string.Empty;
                rspPayloadValue = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnStopNS.Tag.ToString(),
                    ref requestString, ref responseString, null,
                    null, null, null, false, false, false);
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "SEND: " + requestString);
                if (rspPayloadValue == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "REC: " + responseString);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnStopNS.Tag.ToString() + "()");
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnStopNS.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, e.Message);
                }
            }
        }

        /// <summary>
        /// Reads band class and acquire mode from combos and the channel from text, then sends them
        /// as one command object.
        /// </summary>
        private void AcquirePilotChannel()
        {
            try
            {
                byte rspPayloadValue = 0;
                string requestString = string.Empty;
                string responseString = string.Empty;
                if (PilotChannelBandClass != null) this.AcquirePilotChannelIn.PilotBandClass = Convert.ToUInt32(this.PilotChannelBandClass.ToString());
                // The channel must fit a UInt16 (0 to 65535). For example, "70000" throws
                // OverflowException, the command is not sent, and PilotChannel keeps its earlier
                // value.
                this.AcquirePilotChannelIn.PilotChannel = Convert.ToUInt16(this.txbPilotChannelAcquireChannel.Text);
                if (PilotChannelAcquireMode != null) this.AcquirePilotChannelIn.PilotAcquireMode = Convert.ToUInt32(this.PilotChannelAcquireMode.ToString());
                // The sorted list passed here is built from AcquirePilotChannelIn after all three
                // fields are set, so it reflects this click's values.
                rspPayloadValue = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnAcquirePilotChannel.Tag.ToString(),
                    ref requestString, ref responseString, CommandObjectParser.GetSortedListFromCommandObject(this.AcquirePilotChannelIn),
                    this.AcquirePilotChannelIn, null, null, false, false, false);
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "SEND: " + requestString);
                if (rspPayloadValue == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "REC: " + responseString);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnAcquirePilotChannel.Tag.ToString() + "()");
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnAcquirePilotChannel.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, e.Message);
                }
            }
        }

        /// <summary>
        /// Sends the sync-channel command with no payload and logs the result the same way as the
        /// other commands.
        /// </summary>
        private void AcquireSyncChannelIn()
        {// No input and No Output
            try
            {
                byte rspPayloadValue = 0;
                string requestString = string.Empty;
                string responseString = string.Empty;
                rspPayloadValue = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnAcquireSyncChannel.Tag.ToString(),
                    ref requestString, ref responseString, null,
                    null, null, null, false, false, false);
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "SEND: " + requestString);
                if (rspPayloadValue == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "REC: " + responseString);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnAcquireSyncChannel.Tag.ToString() + "()");
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnAcquireSyncChannel.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, e.Message);
                }
            }
        }

        /// <summary>
        /// Five fields are refreshed before sending: two from combos, two parsed from text boxes
        /// and one from a check box.
        /// </summary>
        private void ForwardTrafficStateExcute()
        {
            try
            {
                byte rspPayloadValue = 0;
                string requestString = string.Empty;
                string responseString = string.Empty;
                if (this.FwdTrafficStateBandClass != null) this.ExecuteFwdTrafficStateIn.FwdTrafficBandClass = Convert.ToUInt32(this.FwdTrafficStateBandClass.ToString());
                // Like the pilot channel, the traffic channel is a UInt16, and on a parse failure
                // the conversion in the click handler uses the previously stored value.
                this.ExecuteFwdTrafficStateIn.FwdTrafficChannel = Convert.ToUInt16(this.txbFwdTrafficChannel.Text);
                if (this.FwdTrafficStateRadioConfig != null) this.ExecuteFwdTrafficStateIn.FwdTrafficRadioConfig = Convert.ToUInt32(this.FwdTrafficStateRadioConfig.ToString());
                // Walsh is parsed as a byte, so valid entries are 0 to 255, and a blank box throws
                // FormatException.
                this.ExecuteFwdTrafficStateIn.FwdTrafficWalsh = Convert.ToByte(this.txbFwdTrafficWalsh.Text);
                this.ExecuteFwdTrafficStateIn.FwdTrafficFFPCEnable = Convert.ToByte(this.chkFwdTrafficFfpcEnable.IsChecked);
                rspPayloadValue = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnFwdTrafficExecute.Tag.ToString(),
                    ref requestString, ref responseString, CommandObjectParser.GetSortedListFromCommandObject(this.ExecuteFwdTrafficStateIn),
                    this.ExecuteFwdTrafficStateIn, null, null, false, false, false);
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "SEND: " + requestString);
                if (rspPayloadValue == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "REC: " + responseString);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnFwdTrafficExecute.Tag.ToString() + "()");
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnFwdTrafficExecute.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, e.Message);
                }
            }
        }

        /// <summary>
        /// Band class comes from the hard-handoff combo, which is independent of the pilot and
        /// traffic band selections.
        /// </summary>
        private void HardHandoffExecute()
        {
            try
            {
                byte rspPayloadValue = 0;
                string requestString = string.Empty;
                string responseString = string.Empty;
                if (this.HardHandoffBandClass != null) this.HardHandoffExecuteIn.BandClass = Convert.ToUInt32(this.HardHandoffBandClass.ToString());
                // Parsed as UInt16. The click handler passes this same field to the frequency
                // conversion right after the command.
                this.HardHandoffExecuteIn.Channel = Convert.ToUInt16(this.txbHardHandoffChannel.Text);
                this.HardHandoffExecuteIn.RPCEnable = Convert.ToByte(this.chkHardHandoffRpcEnable.IsChecked);
                rspPayloadValue = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnHardHandoffExecute.Tag.ToString(),
                    ref requestString, ref responseString, CommandObjectParser.GetSortedListFromCommandObject(this.HardHandoffExecuteIn),
                    this.HardHandoffExecuteIn, null, null, false, false, false);
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "SEND: " + requestString);
                if (rspPayloadValue == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "REC: " + responseString);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnHardHandoffExecute.Tag.ToString() + "()");
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnHardHandoffExecute.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, e.Message);
                }
            }
        }

        /// <summary>
        /// Both inputs come from combos, so the only failures possible before the call come from
        /// the combo strings not parsing as UInt32.
        /// </summary>
        private void ConfigSerMeasurement()
        {
            try
            {
                byte rspPayloadValue = 0;
                string requestString = string.Empty;
                string responseString = string.Empty;
                if (this.SerMeasRadioConfigure != null) this.ConfigSerMeasurementIn.RadioConfigure = Convert.ToUInt32(this.SerMeasRadioConfigure.ToString());
                if (this.SerMeasRateSet != null) this.ConfigSerMeasurementIn.RateSet = Convert.ToUInt32(this.SerMeasRateSet.ToString());
                rspPayloadValue = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnConfigSerMeasurement.Tag.ToString(),
                                    ref requestString, ref responseString, CommandObjectParser.GetSortedListFromCommandObject(this.ConfigSerMeasurementIn),
                                    this.ConfigSerMeasurementIn, null, null, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "SEND: " + requestString);
                if (rspPayloadValue == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "REC: " + responseString);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnConfigSerMeasurement.Tag.ToString() + "()");
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnConfigSerMeasurement.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, e.Message);
                }
            }
        }

        /// <summary>
        /// Wired to the deassign-all button; it sends the command with no payload.
        /// </summary>
        private void ReleaseAllChannels()
        {// No input and No Output
            try
            {
                byte rspPayloadValue = 0;
                string requestString = string.Empty;
                string responseString = string.Empty;
                rspPayloadValue = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnDeassignAllChannels.Tag.ToString(),
                    ref requestString, ref responseString, null,
                    null, null, null, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "SEND: " + requestString);
                if (rspPayloadValue == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "REC: " + responseString);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnDeassignAllChannels.Tag.ToString() + "()");
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnDeassignAllChannels.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, e.Message);
                }
            }
        }

        /// <summary>
        /// Fills all twelve FFCHConfigurationIn fields in order before sending; the first field
        /// that fails to parse throws and stops the command, leaving the later fields with their
        /// old values.
        /// </summary>
        private void AssignFfch()
        {
            try
            {
                byte rspPayloadValue = 0;
                string requestString = string.Empty;
                string responseString = string.Empty;
                if (AssignFfchRadioConfig != null) this.FFCHConfigurationIn.RadioConfig = Convert.ToUInt32(this.AssignFfchRadioConfig.ToString());
                // Byte fields such as Walsh, frame offset, subchannel gain and the setpoints each
                // accept 0 to 255; any other number throws OverflowException and is caught below.
                this.FFCHConfigurationIn.Walsh = Convert.ToByte(this.txbAssignFfchWalsh.Text);
                if (this.AssignFfchQofMaskId != null) this.FFCHConfigurationIn.QofMaskId = Convert.ToByte(this.AssignFfchQofMaskId.ToString());
                this.FFCHConfigurationIn.BypassLc = Convert.ToByte(this.chkAssignFfchBypassLc.IsChecked);
                this.FFCHConfigurationIn.FrameOffset = Convert.ToByte(this.txbAssignFfchFrameOffset.Text);
                this.FFCHConfigurationIn.SubchanGain = Convert.ToByte(this.txbAssignFfchSubchanGain.Text);
                this.FFCHConfigurationIn.FfpcEnable = Convert.ToByte(this.chkAssignFfchFfpcEnable.IsChecked);
                // FpcMode is the one FFCH field parsed as UInt32, so it accepts values beyond 255.
                this.FFCHConfigurationIn.FpcMode = Convert.ToUInt32(this.txbAssignFfchFpcMode.Text);
                this.FFCHConfigurationIn.InitSetpt = Convert.ToByte(this.txbAssignFfchInitSetpt.Text);
                this.FFCHConfigurationIn.TargetFER = Convert.ToByte(this.txbAssignFfchTargetFer.Text);
                this.FFCHConfigurationIn.MinSetpt = Convert.ToByte(this.txbAssignFfchMinSetpt.Text);
                this.FFCHConfigurationIn.MaxSetpt = Convert.ToByte(this.txbAssignFfchMaxSetpt.Text);
                // The command list is built from the fully updated object, so every field read
                // above goes out in this request.
                rspPayloadValue = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnAssignFfch.Tag.ToString(),
                    ref requestString, ref responseString, CommandObjectParser.GetSortedListFromCommandObject(this.FFCHConfigurationIn),
                    this.FFCHConfigurationIn, null, null, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "SEND: " + requestString);
                if (rspPayloadValue == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "REC: " + responseString);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnAssignFfch.Tag.ToString() + "()");
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnAssignFfch.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, e.Message);
                }
            }
        }

        /// <summary>
        /// Reads radio config and FCH rate from combos and four values from the frame offset, RPC,
        /// preamble and Tx pattern controls.
        /// </summary>
        private void AssignRfch()
        {
            try
            {
                byte rspPayloadValue = 0;
                string requestString = string.Empty;
                string responseString = string.Empty;
                if (AssignRfchRadioConfig != null) this.RFCHConfigurationIn.RadioConfig = Convert.ToUInt32(this.AssignRfchRadioConfig.ToString());
                this.RFCHConfigurationIn.FrameOffset = Convert.ToByte(this.txbAssignRfchFrameOffset.Text);
                if (this.AssignRfchFchRate != null) this.RFCHConfigurationIn.FCHRate = Convert.ToUInt32(this.AssignRfchFchRate.ToString());
                this.RFCHConfigurationIn.EnableRPC = Convert.ToByte(this.chkAssignRfchEnableRpc.IsChecked);
                // The preamble count is a UInt16, accepting 0 to 65535.
                this.RFCHConfigurationIn.NumPream = Convert.ToUInt16(this.txbAssignRfchNumPream.Text);
                // The Tx pattern is parsed as a decimal UInt32 with Convert.ToUInt32(string), so a
                // value like "0xFF" throws FormatException.
                this.RFCHConfigurationIn.TxPattern = Convert.ToUInt32(this.txbAssignRfchTxPattern.Text);

                rspPayloadValue = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnAssignRfch.Tag.ToString(),
                    ref requestString, ref responseString, CommandObjectParser.GetSortedListFromCommandObject(this.RFCHConfigurationIn),
                    this.RFCHConfigurationIn, null, null, false, false, false);
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "SEND: " + requestString);
                if (rspPayloadValue == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "REC: " + responseString);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnAssignRfch.Tag.ToString() + "()");
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnAssignRfch.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, e.Message);
                }
            }
        }

        /// <summary>
        /// Sends the FCH loopback command with no payload.
        /// </summary>
        private void FchLoopback()
        {
            try	    // No input and No Output
            {
                byte rspPayloadValue = 0;
                string requestString = string.Empty;
                string responseString = string.Empty;
                rspPayloadValue = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnFchLoopback.Tag.ToString(),
                    ref requestString, ref responseString, null,
                    null, null, null, false, false, false);
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "SEND: " + requestString);
                if (rspPayloadValue == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "REC: " + responseString);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnFchLoopback.Tag.ToString() + "()");
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnFchLoopback.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, e.Message);
                }
            }
        }

        /// <summary>
        /// Sets the power type from the combo and the dB10 value from the text box, then sends
        /// both.
        /// </summary>
        private void ReversePower()
        {
            try
            {
                byte rspPayloadValue = 0;
                string requestString = string.Empty;
                string responseString = string.Empty;
                if (this.ReversePowerType != null) this.ReversePowerIn.PowerType = Convert.ToByte(this.ReversePowerType.ToString());
                // Parsed as UInt32, so a negative entry such as "-5" throws OverflowException and
                // the command is not sent.
                this.ReversePowerIn.DB10 = Convert.ToUInt32(this.txbReversePowerdB10.Text);

                rspPayloadValue = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnReversePower.Tag.ToString(),
                    ref requestString, ref responseString, CommandObjectParser.GetSortedListFromCommandObject(this.ReversePowerIn),
                    this.ReversePowerIn, null, null, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "SEND: " + requestString);
                if (rspPayloadValue == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "REC: " + responseString);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnReversePower.Tag.ToString() + "()");
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnReversePower.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, e.Message);
                }
            }
        }

        /// <summary>
        /// Sends the chain selection and receives the Rx level result into RxLevelOut, whose two
        /// bound text blocks show it.
        /// </summary>
        private void SetupRxLevel()
        {
            try
            {
                byte rspPayloadValue = 0;
                string requestString = string.Empty;
                string responseString = string.Empty;
                if (RxLevelChain != null) this.RxLevelIn.RxLevelChain = Convert.ToByte(this.RxLevelChain.ToString());

                // Passes RxLevelIn in the input slots and RxLevelOut in the output slots;
                // input-only commands leave the output slots null.
                rspPayloadValue = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnRxLevel.Tag.ToString(),
                    ref requestString, ref responseString, CommandObjectParser.GetSortedListFromCommandObject(this.RxLevelIn),
                    this.RxLevelIn, CommandObjectParser.GetSortedListFromCommandObject(this.RxLevelOut),
                    this.RxLevelOut, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "SEND: " + requestString);
                if (rspPayloadValue == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "REC: " + responseString);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnRxLevel.Tag.ToString() + "()");
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnRxLevel.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, e.Message);
                }
            }
        }

        /// <summary>
        /// Four combo values and seven control values make up the FSCH command; unlike FFCH there
        /// is no bypass flag, frame offset or subchannel gain.
        /// </summary>
        private void AssignFsch()
        {
            try
            {
                byte rspPayloadValue = 0;
                string requestString = string.Empty;
                string responseString = string.Empty;
                if (AssignFschRadioConfig != null) this.FSCHConfigurationIn.RadioConfig = Convert.ToUInt32(this.AssignFschRadioConfig.ToString());
                this.FSCHConfigurationIn.Walsh = Convert.ToByte(this.txbAssignFschWalsh.Text);
                if (AssignFschQofMaskId != null) this.FSCHConfigurationIn.QofMaskId = Convert.ToByte(this.AssignFschQofMaskId.ToString());
                // Here the SCH rate is stored with Convert.ToByte, so the combo's string form must
                // fit 0 to 255.
                if (AssignFschSchRate != null) this.FSCHConfigurationIn.SCHRate = Convert.ToByte(this.AssignFschSchRate.ToString());
                if (AssignFschCodingType != null) this.FSCHConfigurationIn.CodingType = Convert.ToByte(this.AssignFschCodingType.ToString());
                this.FSCHConfigurationIn.FfpcEnable = Convert.ToByte(this.chkAssignFschFfpcEnable.IsChecked);
                this.FSCHConfigurationIn.FpcMode = Convert.ToUInt32(this.txbAssignFschFpcMode.Text);
                this.FSCHConfigurationIn.InitSetpt = Convert.ToByte(this.txbAssignFschInitSetpt.Text);
                this.FSCHConfigurationIn.TargetFER = Convert.ToByte(this.txbAssignFschTargetFer.Text);
                this.FSCHConfigurationIn.MinSetpt = Convert.ToByte(this.txbAssignFschMinSetpt.Text);
                this.FSCHConfigurationIn.MaxSetpt = Convert.ToByte(this.txbAssignFschMaxSetpt.Text);
                rspPayloadValue = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnAssignFsch.Tag.ToString(),
                    ref requestString, ref responseString, CommandObjectParser.GetSortedListFromCommandObject(this.FSCHConfigurationIn),
                    this.FSCHConfigurationIn, null, null, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "SEND: " + requestString);
                if (rspPayloadValue == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "REC: " + responseString);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnAssignFsch.Tag.ToString() + "()");
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnAssignFsch.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, e.Message);
                }
            }
        }

        /// <summary>
        /// Sends the SCH loopback command with no payload.
        /// </summary>
        private void SchLoopback()
        {
            try		// No input and No Output
            {
                byte rspPayloadValue = 0;
                string requestString = string.Empty;
                string responseString = string.Empty;
                rspPayloadValue = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnSchLoopback.Tag.ToString(),
                    ref requestString, ref responseString, null,
                    null, null, null, false, false, false);
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "SEND: " + requestString);
                if (rspPayloadValue == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "REC: " + responseString);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnSchLoopback.Tag.ToString() + "()");
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnSchLoopback.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, e.Message);
                }
            }
        }

        /// <summary>
        /// Sends radio config and coding type from combos plus SchRate and TxPattern from text
        /// boxes.
        /// </summary>
        private void AssignRsch()
        {                   // No Output
            try
            {
                byte rspPayloadValue = 0;
                string requestString = string.Empty;
                string responseString = string.Empty;
                if (AssignRschRadioConfig != null) this.RSchIn.RadioConfig = Convert.ToUInt32(this.AssignRschRadioConfig.ToString());
                // Both RSCH text values are parsed as bytes, so an entry above 255 throws
                // OverflowException and nothing is sent.
                this.RSchIn.SchRate = Convert.ToByte(this.txbAssignRschSchRate.Text);
                if (AssignRschCodingType != null) this.RSchIn.CodingType = Convert.ToByte(this.AssignRschCodingType.ToString());
                this.RSchIn.TxPattern = Convert.ToByte(this.txbAssignRschTxPattern.Text);

                rspPayloadValue = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnAssignRsch.Tag.ToString(),
                    ref requestString, ref responseString, CommandObjectParser.GetSortedListFromCommandObject(this.RSchIn),
                    this.RSchIn, null, null, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "SEND: " + requestString);
                if (rspPayloadValue == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "REC: " + responseString);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnAssignRsch.Tag.ToString() + "()");
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnAssignRsch.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, e.Message);
                }
            }
        }

        /// <summary>
        /// Sends no input and passes FFCHStatOut in the output slots so its bound statistics text
        /// blocks can show the result.
        /// </summary>
        private void GetFfchStatistics()
        {               // No Input
            try
            {
                byte rspPayloadValue = 0;
                string requestString = string.Empty;
                string responseString = string.Empty;
                // The input slots are null and only the output slots carry the FFCHStatOut list
                // and object.
                rspPayloadValue = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnGetFfchStatistics.Tag.ToString(),
                    ref requestString, ref responseString, null,
                    null, CommandObjectParser.GetSortedListFromCommandObject(this.FFCHStatOut),
                    this.FFCHStatOut, false, false, false);
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "SEND: " + requestString);
                if (rspPayloadValue == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "REC: " + responseString);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnGetFfchStatistics.Tag.ToString() + "()");
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnGetFfchStatistics.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, e.Message);
                }
            }
        }

        /// <summary>
        /// Three values come from combos or check boxes for mask and flags, and the rest from text
        /// boxes, all placed into FDCCHConfigurationIn before the call.
        /// </summary>
        private void AssignFdcch()
        {
            try
            {
                byte rspPayloadValue = 0;
                string requestString = string.Empty;
                string responseString = string.Empty;
                if (AssignFdcchRadioConfig != null) this.FDCCHConfigurationIn.RadioConfig = Convert.ToUInt32(this.AssignFdcchRadioConfig.ToString());
                this.FDCCHConfigurationIn.Walsh = Convert.ToByte(this.txbAssignFdcchWalsh.Text);
                if (AssignFdcchQofMaskId != null) this.FDCCHConfigurationIn.QofMaskId = Convert.ToByte(this.AssignFdcchQofMaskId.ToString());
                this.FDCCHConfigurationIn.BypassLC = Convert.ToByte(this.chkBypassLC.IsChecked);
                // SOPri and SOSec are parsed as bytes here, so each must be 0 to 255.
                this.FDCCHConfigurationIn.SOPri = Convert.ToByte(this.txbAssignFdcchSOPri.Text);
                this.FDCCHConfigurationIn.SOSec = Convert.ToByte(this.txbAssignFdcchSOSec.Text);
                this.FDCCHConfigurationIn.ILPCEnable = Convert.ToByte(this.chkILPCEnable.IsChecked);
                this.FDCCHConfigurationIn.OLPCEnable = Convert.ToByte(this.chkOLPCEnable.IsChecked);
                this.FDCCHConfigurationIn.SubChanGain = Convert.ToByte(this.txbSubChanGain.Text);
                this.FDCCHConfigurationIn.TargetFER = Convert.ToByte(this.txbAssignFdcchTargetFer.Text);
                this.FDCCHConfigurationIn.MinSetpt = Convert.ToByte(this.txbAssignFdcchMinSetpt.Text);
                this.FDCCHConfigurationIn.MaxSetpt = Convert.ToByte(this.txbAssignFdcchMaxSetpt.Text);
                rspPayloadValue = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnAssignFdcch.Tag.ToString(),
                    ref requestString, ref responseString, CommandObjectParser.GetSortedListFromCommandObject(this.FDCCHConfigurationIn),
                    this.FDCCHConfigurationIn, null, null, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "SEND: " + requestString);
                if (rspPayloadValue == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "REC: " + responseString);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnAssignFdcch.Tag.ToString() + "()");
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnAssignFdcch.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, e.Message);
                }
            }
        }

        /// <summary>
        /// Combines four combo selections with five control values; RadioConfig, SCHRC and SCHRate
        /// are parsed as UInt32, and SCHTurbo as a byte.
        /// </summary>
        private void AssignRdcch()
        {
            try		// No Output
            {
                byte rspPayloadValue = 0;
                string requestString = string.Empty;
                string responseString = string.Empty;
                if (AssignRdcchRadioConfig != null) this.RDCCHConfigurationIn.RadioConfig = Convert.ToUInt32(this.AssignRdcchRadioConfig.ToString());
                this.RDCCHConfigurationIn.FrameOffset = Convert.ToByte(this.txbAssignRdcchFrameOffset.Text);
                this.RDCCHConfigurationIn.SCHOn = Convert.ToByte(this.chkAssignSCHOn.IsChecked);
                if (AssignRdcchSchRc != null) this.RDCCHConfigurationIn.SCHRC = Convert.ToUInt32(this.AssignRdcchSchRc.ToString());
                if (AssignRdcchSchTurbo != null) this.RDCCHConfigurationIn.SCHTurbo = Convert.ToByte(this.AssignRdcchSchTurbo.ToString());
                // The LTU size is a UInt16, accepting 0 to 65535.
                this.RDCCHConfigurationIn.SCHLtuSize = Convert.ToUInt16(this.txbAssignRdcchSchLtuSize.Text);
                if (AssignRdcchSchRate != null) this.RDCCHConfigurationIn.SCHRate = Convert.ToUInt32(this.AssignRdcchSchRate.ToString());
                this.RDCCHConfigurationIn.NumPream = Convert.ToUInt16(this.txbAssignRdcchNumPream.Text);
                this.RDCCHConfigurationIn.TxPattern = Convert.ToUInt32(this.txbAssignRdcchTxPattern.Text);

                rspPayloadValue = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnAssignRdcch.Tag.ToString(),
                    ref requestString, ref responseString, CommandObjectParser.GetSortedListFromCommandObject(this.RDCCHConfigurationIn),
                    this.RDCCHConfigurationIn, null, null, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "SEND: " + requestString);
                if (rspPayloadValue == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "REC: " + responseString);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnAssignRdcch.Tag.ToString() + "()");
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnAssignRdcch.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, e.Message);
                }
            }
        }

        /// <summary>
        /// Sends the DCCH loopback command with no payload.
        /// </summary>
        private void DcchLoopback()
        {
            try		// No input and No Output
            {
                byte rspPayloadValue = 0;
                string requestString = string.Empty;
                string responseString = string.Empty;
                rspPayloadValue = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnDcchLoopback.Tag.ToString(),
                    ref requestString, ref responseString, null,
                    null, null, null, false, false, false);
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "SEND: " + requestString);
                if (rspPayloadValue == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "REC: " + responseString);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnDcchLoopback.Tag.ToString() + "()");
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnDcchLoopback.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, e.Message);
                }
            }
        }

        /// <summary>
        /// Sends the reset-statistics command with no payload and does not clear FFCHStatOut.
        /// </summary>
        private void ResetFfchStat()
        {			
            try   //No input and no output
            {
                byte rspPayloadValue = 0;
                string requestString = string.Empty;
                string responseString = string.Empty;
                rspPayloadValue = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnResetFfchStat.Tag.ToString(),
                    ref requestString, ref responseString, null,
                    null, null, null, false, false, false);
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "SEND: " + requestString);
                if (rspPayloadValue == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "REC: " + responseString);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnResetFfchStat.Tag.ToString() + "()");
                }
            }
            catch (Exception e)
            {
                this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, "Failed: " + this.btnResetFfchStat.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, AUTOMATION_MESSAGES.ADD_QRCT_MESSAGE, e.Message);
                }
            }
        }
        /// <summary>
        /// Forwards to InitiateMessageSend so that S11MagCtrl and ChannelHelper log through the
        /// host even though they only hold a DelegateMessageSend.
        /// </summary>
        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            this.InitiateMessageSend(controlArea, messageType, suppliedData);
        }
        #endregion
        #region ICommunication Interface Implementation

        /// <summary>
        /// Must be assigned by the host before any button is used, since every command method and
        /// both helpers log through it.
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        #endregion
        #region ISubscriber<PanelMessages> Members

        /// <summary>
        /// Panel messages delivered to this subscriber are ignored.
        /// </summary>
        public void OnMessage(PanelMessages message)
        {
        }

        #endregion
        #region Save/Load Function
        /// <summary>
        /// Serializes the current state and writes it to a file named from Technology.
        /// </summary>
        private void SavePanel_Click(object sender, RoutedEventArgs e)
        {

            PanelCollection pc = this.SavePanelState();
            // With Technology "CDMA", the file name is "CDMA_FTM_NS_Panel_State.xml".
            PanelCollection.SavePanelCollectionToFile(this.Technology + "_FTM_NS_Panel_State.xml", pc);
        }

        /// <summary>
        /// Reads a PanelCollection and applies it only when the loader returns a non-null
        /// collection.
        /// </summary>
        private void LoadPanel_Click(object sender, RoutedEventArgs e)
        {
            PanelCollection pc = PanelCollection.LoadPanelCollectinFromFile();

            if (pc != null)
            {
                this.LoadPanelState(pc);
            }
        }

        /// <summary>
        /// Copies combo selections into each command object, serializes each object with
        /// PrepareRfDebugCommandByteArray_V3, and turns the result into panels named after the
        /// command type. Text-box and check-box fields are not read here, except the StartNS check
        /// box, so those fields hold whatever the objects already contain from earlier commands or
        /// bindings.
        /// </summary>
        public PanelCollection SavePanelState()
        {
            // A counter passed by ref through every PrepareRfDebugCommandByteArray_V3 call, so it
            // carries over from one command object to the next instead of restarting for each.
            int pc = 0;
            PanelCollection pc1 = new PanelCollection();
            List<List<PropertySet>> propertyList = new List<List<PropertySet>>();

            // Unlike StartNS, there is no null check on the view models here; they exist once the
            // constructor has run.
            this.StartNSIn.NsDynRange = Convert.ToByte(this.SetNsDynRange.ToString());
            this.StartNSIn.NsTc = Convert.ToDouble(this.SetNsTc.ToString());
            this.StartNSIn.NsEnableDRxAgcLog = Convert.ToByte(this.chkSetNsEnableDRxAgcLog.IsChecked);
            // Appends this object's serialized properties to propertyList, which AppendProperties
            // then walks completely.
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(propertyList, this.StartNSIn, ref pc);
            // typeof(StartNSIn).Name gives the panel name "StartNSIn", the same name
            // LoadPanelState looks up.
            this.AppendProperties(pc1, propertyList, typeof(StartNSIn));
            // Clearing is required because AppendProperties adds a panel for every entry still in
            // the list; without it, earlier objects would be written again under the next type's
            // name.
            propertyList.Clear();
            if (this.TestCallModeUserControl.TestCallMode.ToString() != null) this.TestCallModeIn.CallMode = Convert.ToByte(this.TestCallModeUserControl.TestCallMode.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(propertyList, this.TestCallModeIn, ref pc);
            this.AppendProperties(pc1, propertyList, typeof(TestCallModeIn));
            propertyList.Clear();
            if (PilotChannelBandClass.ToString() != null) this.AcquirePilotChannelIn.PilotBandClass = Convert.ToUInt32(this.PilotChannelBandClass.ToString());
            if (PilotChannelAcquireMode.ToString() != null) this.AcquirePilotChannelIn.PilotAcquireMode = Convert.ToUInt32(this.PilotChannelAcquireMode.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(propertyList, this.AcquirePilotChannelIn, ref pc);
            this.AppendProperties(pc1, propertyList, typeof(AcquirePilotChannelIn));
            propertyList.Clear();

            propertyList.Clear();            
            if (FwdTrafficStateBandClass.ToString() != null) this.ExecuteFwdTrafficStateIn.FwdTrafficBandClass = Convert.ToUInt32(this.FwdTrafficStateBandClass.ToString());
            if (FwdTrafficStateRadioConfig.ToString() != null) this.ExecuteFwdTrafficStateIn.FwdTrafficRadioConfig = Convert.ToUInt32(this.FwdTrafficStateRadioConfig.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(propertyList, this.ExecuteFwdTrafficStateIn, ref pc);
            this.AppendProperties(pc1, propertyList, typeof(ExecuteFwdTrafficStateIn));
            propertyList.Clear();

            if (FwdTrafficStateBandClass.ToString() != null) this.HardHandoffExecuteIn.BandClass = Convert.ToUInt32(this.HardHandoffBandClass.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(propertyList, this.HardHandoffExecuteIn, ref pc);
            this.AppendProperties(pc1, propertyList, typeof(HardHandoffExecuteIn));
            propertyList.Clear();

            if (SerMeasRadioConfigure.ToString() != null) this.ConfigSerMeasurementIn.RadioConfigure = Convert.ToUInt32(this.SerMeasRadioConfigure.ToString());
            if (SerMeasRateSet.ToString() != null) this.ConfigSerMeasurementIn.RateSet = Convert.ToUInt32(this.SerMeasRateSet.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(propertyList, this.ConfigSerMeasurementIn, ref pc);
            this.AppendProperties(pc1, propertyList, typeof(ConfigSerMeasurementIn));
            propertyList.Clear();

            // The FFCH object is serialized with only its two combo fields refreshed; its other
            // ten fields come from the last AssignFfch call or the bindings.
            this.FFCHConfigurationIn.RadioConfig = Convert.ToUInt32(this.AssignFfchRadioConfig.ToString());
            this.FFCHConfigurationIn.QofMaskId = Convert.ToByte(this.AssignFfchQofMaskId.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(propertyList, this.FFCHConfigurationIn, ref pc);
            this.AppendProperties(pc1, propertyList, typeof(FFCHConfigurationIn));
            propertyList.Clear();

            this.RFCHConfigurationIn.RadioConfig = Convert.ToUInt32(this.AssignRfchRadioConfig.ToString());
            this.RFCHConfigurationIn.FCHRate = Convert.ToUInt32(this.AssignRfchFchRate.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(propertyList, this.RFCHConfigurationIn, ref pc);
            this.AppendProperties(pc1, propertyList, typeof(RFCHConfigurationIn));
            propertyList.Clear();

            ReversePowerIn.PowerType = Convert.ToByte(this.ReversePowerType.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(propertyList, this.ReversePowerIn, ref pc);
            this.AppendProperties(pc1, propertyList, typeof(ReversePowerIn));
            propertyList.Clear();

            // RxLevelIn's panel is "RxLevelIn", the name LoadPanelState uses for its second Rx
            // level lookup.
            this.RxLevelIn.RxLevelChain = Convert.ToByte(this.RxLevelChain.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(propertyList, this.RxLevelIn, ref pc);
            this.AppendProperties(pc1, propertyList, typeof(RxLevelIn));

            propertyList.Clear();
            propertyList.Clear();
            this.FSCHConfigurationIn.RadioConfig = Convert.ToUInt32(this.AssignFschRadioConfig.ToString());
            this.FSCHConfigurationIn.QofMaskId = Convert.ToByte(this.AssignFschQofMaskId.ToString());
            this.FSCHConfigurationIn.SCHRate = Convert.ToUInt32(this.AssignFschSchRate.ToString());
            this.FSCHConfigurationIn.CodingType = Convert.ToByte(this.AssignFschCodingType.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(propertyList, this.FSCHConfigurationIn, ref pc);
            this.AppendProperties(pc1, propertyList, typeof(FSCHConfigurationIn));
            propertyList.Clear();

            this.RSchIn.RadioConfig = Convert.ToUInt32(this.AssignRschRadioConfig.ToString());
            this.RSchIn.CodingType = Convert.ToByte(this.AssignRschCodingType.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(propertyList, this.RSchIn, ref pc);
            this.AppendProperties(pc1, propertyList, typeof(RSchIn));
            propertyList.Clear();

            this.FDCCHConfigurationIn.RadioConfig = Convert.ToUInt32(this.AssignFdcchRadioConfig.ToString());
            this.FDCCHConfigurationIn.QofMaskId = Convert.ToByte(this.AssignFdcchQofMaskId.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(propertyList, this.FDCCHConfigurationIn, ref pc);
            this.AppendProperties(pc1, propertyList, typeof(FDCCHConfigurationIn));
            propertyList.Clear();

            this.RDCCHConfigurationIn.RadioConfig = Convert.ToUInt32(this.AssignRdcchRadioConfig.ToString());
            this.RDCCHConfigurationIn.SCHRC = Convert.ToByte(this.AssignRdcchSchRc.ToString());
            this.RDCCHConfigurationIn.SCHTurbo = Convert.ToByte(this.AssignRdcchSchTurbo.ToString());
            this.RDCCHConfigurationIn.SCHRate = Convert.ToByte(this.AssignRdcchSchRate.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(propertyList, this.RDCCHConfigurationIn, ref pc);
            this.AppendProperties(pc1, propertyList, typeof(RDCCHConfigurationIn));
            propertyList.Clear();

            // Carrier is copied only when S11MagCtrl has one; otherwise S11MagIn keeps its
            // previous Carrier value.
            if (this.S11MagCtrl.Carrier != null)
            {
                this.S11MagIn.Carrier = Convert.ToByte(this.S11MagCtrl.Carrier.ToString());
            }
            // Enum.Parse looks up the member named "CDMA", and Convert.ToByte stores that member's
            // numeric value, not its name.
            this.S11MagIn.Technology = Convert.ToByte(Enum.Parse(typeof(Constants.S11MagTechnology), this.Technology));
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(propertyList, this.S11MagIn, ref pc);
            // This is the last panel; no Clear follows because propertyList is not used after
            // this.
            this.AppendProperties(pc1, propertyList, typeof(S11MagIn));

            return pc1;
        }

        /// <summary>
        /// Restores panels by type name. Combo values go back through ValueSelected, and plain
        /// fields are converted into the command objects; the text boxes show them only through
        /// their bindings. Most sections skip a key when its value is null or empty, since Convert
        /// would throw FormatException on an empty string. The method returns true on every path
        /// that completes.
        /// </summary>
        public bool LoadPanelState(PanelCollection pc)
        {
            // This panel is used without a null check, so the collection is expected to contain a
            // StartNSIn panel.
            panel p = pc.GetPanel("StartNSIn");
            // Keys "1", "2", "3" and so on must match the PropType strings that AppendProperties
            // stored for each property when saving.
            this.SetNsDynRange.ValueSelected = p.GetValue("1");
            this.SetNsTc.ValueSelected = p.GetValue("2");
            // The saved check-box value goes into StartNSIn, not into chkSetNsEnableDRxAgcLog
            // directly.
            this.StartNSIn.NsEnableDRxAgcLog = Convert.ToByte(p.GetValue("3"));

            // The saved call mode is applied to TestCallModeUserControl's combo, not to
            // TestCallModeIn.
            p = pc.GetPanel("TestCallModeIn");
            if (p != null)
            {
                this.TestCallModeUserControl.TestCallMode.ValueSelected = p.GetValue("1");
            }

            p = pc.GetPanel("AcquirePilotChannelIn");
            if (p != null)
            {
                // The band class is restored as a combo selection, while the channel on the next
                // line is converted into the command object.
                if (!string.IsNullOrEmpty(p.GetValue("1"))) { this.PilotChannelBandClass.ValueSelected = p.GetValue("1"); }
                // A stored channel above 65535 would throw OverflowException here, and nothing in
                // this method catches it.
                if (!string.IsNullOrEmpty(p.GetValue("2"))) { this.AcquirePilotChannelIn.PilotChannel = Convert.ToUInt16(p.GetValue("2")); }
                if (!string.IsNullOrEmpty(p.GetValue("3"))) { this.PilotChannelAcquireMode.ValueSelected = p.GetValue("3"); }
            }

            p = pc.GetPanel("ExecuteFwdTrafficStateIn");
            if (p != null)
            {
                if (!string.IsNullOrEmpty(p.GetValue("1"))) { this.FwdTrafficStateBandClass.ValueSelected = p.GetValue("1"); }
                if (!string.IsNullOrEmpty(p.GetValue("2"))) { this.ExecuteFwdTrafficStateIn.FwdTrafficChannel = Convert.ToUInt16(p.GetValue("2")); }
                if (!string.IsNullOrEmpty(p.GetValue("3"))) { this.FwdTrafficStateRadioConfig.ValueSelected = p.GetValue("3"); }
                if (!string.IsNullOrEmpty(p.GetValue("4"))) { this.ExecuteFwdTrafficStateIn.FwdTrafficWalsh = Convert.ToByte(p.GetValue("4")); }
                if (!string.IsNullOrEmpty(p.GetValue("5"))) { this.ExecuteFwdTrafficStateIn.FwdTrafficFFPCEnable = Convert.ToByte(p.GetValue("5")); }
            }

            p = pc.GetPanel("HardHandoffExecuteIn");
            if (p != null)
            {
                if (!string.IsNullOrEmpty(p.GetValue("1"))) { this.HardHandoffBandClass.ValueSelected = p.GetValue("1"); }
                if (!string.IsNullOrEmpty(p.GetValue("2"))) { this.HardHandoffExecuteIn.Channel = Convert.ToUInt16(p.GetValue("2")); }
                if (!string.IsNullOrEmpty(p.GetValue("3"))) { this.HardHandoffExecuteIn.RPCEnable = Convert.ToByte(p.GetValue("3")); }
            }

            p = pc.GetPanel("ConfigSerMeasurementIn");
            if (p != null)
            {
                if (!string.IsNullOrEmpty(p.GetValue("1"))) { this.SerMeasRadioConfigure.ValueSelected = p.GetValue("1"); }
                if (!string.IsNullOrEmpty(p.GetValue("2"))) { this.SerMeasRateSet.ValueSelected = p.GetValue("2"); }
            }

            p = pc.GetPanel("FFCHConfigurationIn");
            if (p != null)
            {
                if (!string.IsNullOrEmpty(p.GetValue("1"))) { this.AssignFfchRadioConfig.ValueSelected = p.GetValue("1"); }
                if (!string.IsNullOrEmpty(p.GetValue("2"))) { this.FFCHConfigurationIn.Walsh = Convert.ToByte(p.GetValue("2")); }
                if (!string.IsNullOrEmpty(p.GetValue("3"))) { this.AssignFfchQofMaskId.ValueSelected = p.GetValue("3"); }
                if (!string.IsNullOrEmpty(p.GetValue("4"))) { this.FFCHConfigurationIn.BypassLc = Convert.ToByte(p.GetValue("4")); }
                if (!string.IsNullOrEmpty(p.GetValue("5"))) { this.FFCHConfigurationIn.FrameOffset = Convert.ToByte(p.GetValue("5")); }
                if (!string.IsNullOrEmpty(p.GetValue("6"))) { this.FFCHConfigurationIn.SubchanGain = Convert.ToByte(p.GetValue("6")); }
                if (!string.IsNullOrEmpty(p.GetValue("7"))) { this.FFCHConfigurationIn.FfpcEnable = Convert.ToByte(p.GetValue("7")); }
                if (!string.IsNullOrEmpty(p.GetValue("8"))) { this.FFCHConfigurationIn.FpcMode = Convert.ToByte(p.GetValue("8")); }
                if (!string.IsNullOrEmpty(p.GetValue("9"))) { this.FFCHConfigurationIn.InitSetpt = Convert.ToByte(p.GetValue("9")); }
                if (!string.IsNullOrEmpty(p.GetValue("10"))) { this.FFCHConfigurationIn.TargetFER = Convert.ToByte(p.GetValue("10")); }
                if (!string.IsNullOrEmpty(p.GetValue("11"))) { this.FFCHConfigurationIn.MinSetpt = Convert.ToByte(p.GetValue("11")); }
                if (!string.IsNullOrEmpty(p.GetValue("12"))) { this.FFCHConfigurationIn.MaxSetpt = Convert.ToByte(p.GetValue("12")); }
            }

            p = pc.GetPanel("RFCHConfigurationIn");
            if (p != null)
            {
                if (!string.IsNullOrEmpty(p.GetValue("1"))) { this.AssignRfchRadioConfig.ValueSelected = p.GetValue("1"); }
                if (!string.IsNullOrEmpty(p.GetValue("2"))) { this.RFCHConfigurationIn.FrameOffset = Convert.ToByte(p.GetValue("2")); }
                if (!string.IsNullOrEmpty(p.GetValue("3"))) { this.AssignRfchFchRate.ValueSelected = p.GetValue("3"); }
                if (!string.IsNullOrEmpty(p.GetValue("4"))) { this.RFCHConfigurationIn.EnableRPC = Convert.ToByte(p.GetValue("4")); }
                if (!string.IsNullOrEmpty(p.GetValue("5"))) { this.RFCHConfigurationIn.NumPream = Convert.ToUInt16(p.GetValue("5")); }
                if (!string.IsNullOrEmpty(p.GetValue("6"))) { this.RFCHConfigurationIn.TxPattern = Convert.ToUInt32(p.GetValue("6")); }
            }

            p = pc.GetPanel("ReversePowerIn");
            if (p != null)
            {
                // These two values are set without the empty check used elsewhere, so an empty "2"
                // value would throw FormatException.
                this.ReversePowerType.ValueSelected = p.GetValue("1");
                this.ReversePowerIn.DB10 = Convert.ToUInt16(p.GetValue("2"));
            }

            p = pc.GetPanel("ReversePowerIn");
            if (p != null)
            {
                this.RxLevelChain.ValueSelected = p.GetValue("1");
            }

            p = pc.GetPanel("FSCHConfigurationIn");
            if (p != null)
            {
                if (!string.IsNullOrEmpty(p.GetValue("1"))) { this.AssignFschRadioConfig.ValueSelected = p.GetValue("1"); }
                if (!string.IsNullOrEmpty(p.GetValue("2"))) { this.FSCHConfigurationIn.Walsh = Convert.ToByte(p.GetValue("2")); }
                if (!string.IsNullOrEmpty(p.GetValue("3"))) { this.AssignFschQofMaskId.ValueSelected = p.GetValue("3"); }
                if (!string.IsNullOrEmpty(p.GetValue("4"))) { this.AssignFschSchRate.ValueSelected = p.GetValue("4"); }
                if (!string.IsNullOrEmpty(p.GetValue("5"))) { this.AssignFschCodingType.ValueSelected = p.GetValue("5"); }
                if (!string.IsNullOrEmpty(p.GetValue("6"))) { this.FSCHConfigurationIn.FfpcEnable = Convert.ToByte(p.GetValue("6")); }
                if (!string.IsNullOrEmpty(p.GetValue("7"))) { this.FSCHConfigurationIn.FpcMode = Convert.ToByte(p.GetValue("7")); }
                if (!string.IsNullOrEmpty(p.GetValue("8"))) { this.FSCHConfigurationIn.InitSetpt = Convert.ToByte(p.GetValue("8")); }
                if (!string.IsNullOrEmpty(p.GetValue("9"))) { this.FSCHConfigurationIn.TargetFER = Convert.ToByte(p.GetValue("9")); }
                if (!string.IsNullOrEmpty(p.GetValue("10"))) { this.FSCHConfigurationIn.MinSetpt = Convert.ToByte(p.GetValue("10")); }
                if (!string.IsNullOrEmpty(p.GetValue("11"))) { this.FSCHConfigurationIn.MaxSetpt = Convert.ToByte(p.GetValue("11")); }
            }

            p = pc.GetPanel("RSchIn");
            if (p != null)
            {
                if (!string.IsNullOrEmpty(p.GetValue("1"))) { this.AssignRschRadioConfig.ValueSelected = p.GetValue("1"); }
                if (!string.IsNullOrEmpty(p.GetValue("2"))) { this.RSchIn.SchRate = Convert.ToUInt32(p.GetValue("2")); }
                if (!string.IsNullOrEmpty(p.GetValue("3"))) { this.AssignRschCodingType.ValueSelected = p.GetValue("3"); }
                if (!string.IsNullOrEmpty(p.GetValue("4"))) { this.RSchIn.TxPattern = Convert.ToUInt32(p.GetValue("4")); }
            }

            p = pc.GetPanel("FDCCHConfigurationIn");
            if (p != null)
            {
                if (!string.IsNullOrEmpty(p.GetValue("1"))) { this.AssignFdcchRadioConfig.ValueSelected = p.GetValue("1"); }
                if (!string.IsNullOrEmpty(p.GetValue("2"))) { this.FDCCHConfigurationIn.Walsh = Convert.ToByte(p.GetValue("2")); }
                if (!string.IsNullOrEmpty(p.GetValue("3"))) { this.AssignFdcchQofMaskId.ValueSelected = p.GetValue("3"); }
                if (!string.IsNullOrEmpty(p.GetValue("4"))) { this.FDCCHConfigurationIn.BypassLC = Convert.ToByte(p.GetValue("4")); }
                if (!string.IsNullOrEmpty(p.GetValue("5"))) { this.FDCCHConfigurationIn.SOPri = Convert.ToUInt16(p.GetValue("5")); }
                if (!string.IsNullOrEmpty(p.GetValue("6"))) { this.FDCCHConfigurationIn.SOSec = Convert.ToUInt16(p.GetValue("6")); }
                if (!string.IsNullOrEmpty(p.GetValue("7"))) { this.FDCCHConfigurationIn.ILPCEnable = Convert.ToByte(p.GetValue("7")); }
                if (!string.IsNullOrEmpty(p.GetValue("8"))) { this.FDCCHConfigurationIn.OLPCEnable = Convert.ToByte(p.GetValue("8")); }
                if (!string.IsNullOrEmpty(p.GetValue("9"))) { this.FDCCHConfigurationIn.SubChanGain = Convert.ToByte(p.GetValue("9")); }
                if (!string.IsNullOrEmpty(p.GetValue("10"))) { this.FDCCHConfigurationIn.TargetFER = Convert.ToByte(p.GetValue("10")); }
                if (!string.IsNullOrEmpty(p.GetValue("11"))) { this.FDCCHConfigurationIn.MinSetpt = Convert.ToByte(p.GetValue("11")); }
                if (!string.IsNullOrEmpty(p.GetValue("12"))) { this.FDCCHConfigurationIn.MaxSetpt = Convert.ToByte(p.GetValue("12")); }
            }

            // Restores the chain selection from the panel saved under the RxLevelIn type name.
            p = pc.GetPanel("RxLevelIn");
            if (p != null)
            {
                this.RxLevelChain.ValueSelected = p.GetValue("1");
            }

            p = pc.GetPanel("RDCCHConfigurationIn");
            if (p != null)
            {
                if (!string.IsNullOrEmpty(p.GetValue("1"))) { this.AssignRdcchRadioConfig.ValueSelected = p.GetValue("1"); }
                if (!string.IsNullOrEmpty(p.GetValue("2"))) { this.RDCCHConfigurationIn.FrameOffset = Convert.ToByte(p.GetValue("2")); }
                if (!string.IsNullOrEmpty(p.GetValue("3"))) { this.RDCCHConfigurationIn.SCHOn = Convert.ToByte(p.GetValue("3")); }
                if (!string.IsNullOrEmpty(p.GetValue("4"))) { this.AssignRdcchSchRc.ValueSelected = p.GetValue("4"); }
                if (!string.IsNullOrEmpty(p.GetValue("5"))) { this.AssignRdcchSchTurbo.ValueSelected = p.GetValue("5"); }
                if (!string.IsNullOrEmpty(p.GetValue("6"))) { this.RDCCHConfigurationIn.SCHLtuSize = Convert.ToUInt16(p.GetValue("6")); }
                if (!string.IsNullOrEmpty(p.GetValue("7"))) { this.AssignRdcchSchRate.ValueSelected = p.GetValue("7"); }
                if (!string.IsNullOrEmpty(p.GetValue("8"))) { this.RDCCHConfigurationIn.NumPream = Convert.ToUInt16(p.GetValue("8")); }
                if (!string.IsNullOrEmpty(p.GetValue("9"))) { this.RDCCHConfigurationIn.TxPattern = Convert.ToUInt32(p.GetValue("9")); }
            }

            p = pc.GetPanel("S11MagIn");
            if (p != null)
            {
                // The saved technology is the enum's numeric value; Enum.Parse accepts a numeric
                // string and returns that value even if no member has it.
                S11MagCtrl.Technology = (Constants.S11MagTechnology)Enum.Parse(typeof(Constants.S11MagTechnology), p.GetValue("1"));
                this.S11MagCtrl.Carrier.ValueSelected = p.GetValue("2");
            }
            // Always returns true; a failed conversion above ends the method with an exception
            // instead of returning.
            return true;
        }

        /// <summary>
        /// Turns each inner list of PropertySet entries into one panel named after the type, adding
        /// each entry's type and value as strings. Each call adds one panel per inner list, so the
        /// caller must clear propertyList between types.
        /// </summary>
        private void AppendProperties(PanelCollection pc, List<List<PropertySet>> propertyList, Type type)
        {
            for (int i = 0; i < propertyList.Count; i++)
            {
                List<PropertySet> cmd = propertyList[i];
                // The panel name is the type's short name, for example "RSchIn", which is the key
                // LoadPanelState passes to GetPanel.
                panel p = new panel(type.Name);
                for (int j = 0; j < cmd.Count; j++)
                {
                    // PropType and PropValue are stored with ToString, so a null PropValue here
                    // would throw NullReferenceException.
                    p.Add_UIData(cmd[j].PropType.ToString(), cmd[j].PropValue.ToString());
                }
                pc.Add_Panel(p);
            }
        }
        #endregion
    }
}
