/*
 * Drives a WPF panel that sends LTE NB test commands to the current target and logs each exchange.
 * The constructor builds combo view models from enum types and creates command objects, binding
 * both to named controls so that typed values flow straight into the objects that get sent. Each
 * button handler calls one private method, which sets the target's mode id through FTMSetModeID,
 * copies combo selections into its input object, issues one CallAPI and logs the sent and received
 * strings through InitiateMessageSend. Output objects bound to text boxes are filled by the calls
 * that pass them. Set Mode can write a mid-band channel into ChannelIn, which Set Channel later
 * sends.
 */
using System.Windows.Controls;

using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Controls;
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling;
using ChannelIn = RALNOZA.QRCT.Technologies.Modem_Shared.ChannelIn;
using LNAStateOut = RALNOZA.QRCT.Technologies.Modem_Shared.LNAStateOut;
using FreqAdjustmentIn = RALNOZA.QRCT.Technologies.Modem_Shared.FreqAdjustmentIn;
using FreqAdjustmentOut = RALNOZA.QRCT.Technologies.Modem_Shared.FreqAdjustmentOut;


namespace RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling
{
    /// <summary>
    /// Interaction logic for LTENBRFUserControl.xaml
    /// </summary>
    public partial class LTENBRFUserControl : System.Windows.Controls.UserControl, RALNOZA.QRCT.ModuleLib.MessageBus.ISubscriber<PanelMessages>, RALNOZA.QRCT.ModuleLib.Interfaces.ICommunication
    {
        /// <summary>
        /// Each QComboBoxViewModel field is filled from an enum type in Constants by the
        /// constructor and serves as a combo box's DataContext; at send time a command method
        /// converts its string form into a byte or Int16 field of the matching input object.
        /// </summary>
        private ModuleLib.Controls.QComboBoxViewModel HdFdd { get; set; }
        /// <summary>
        /// Input object for the HD FDD command; its FddMode is overwritten from the HdFdd combo on
        /// every send, so nothing typed earlier survives.
        /// </summary>
        private HDFddModeIn HDFddModeIn { get; set; } 
        
        private NBModeIn NBModeIn { get; set; }
        /// <summary>
        /// Holds the text that is parsed into the mode-id enum; each command method assigns "29"
        /// just before calling SetModeID, so the value carries no state between calls.
        /// </summary>
        private string ModeID { get; set; }
        private ModuleLib.Controls.QComboBoxViewModel Mode { get; set; }
        private ModeIn ModeIn { get; set; }
        private ModuleLib.Controls.QComboBoxViewModel Band { get; set; }
        private TxBandWidthIn TxBandWidthIn { get; set; }
        private ModuleLib.Controls.QComboBoxViewModel TxBandWidth { get; set; }
        private RxBandWidthIn RxBandWidthIn { get; set; }
        private ModuleLib.Controls.QComboBoxViewModel RxBandWidth { get; set; }
        /// <summary>
        /// Bound to txbChannel and sent by SetChannel; CalculateChannel also writes its Channel, so
        /// a successful Set Mode can change the value that Set Channel sends next.
        /// </summary>
        private ChannelIn ChannelIn { get; set; }
        /// <summary>
        /// Receives the result of the Rx level command through the output list of CallAPI and is
        /// shown by txbRxAgc and txbRxPower.
        /// </summary>
        private RxLevelOut RxLevelOut { get; set; }
        private LNAStateIn LNAStateIn { get; set; }
        private LNAStateOut LNAStateOut { get; set; }
        /// <summary>
        /// Sent by SetTxWaveform; two of its fields come from text-box bindings, while
        /// ModulationType and ToneBandwidth are copied in from their combos at send time.
        /// </summary>
        private ConfigureNBULWaveformIn ConfigureNBULWaveformIn { get; set; }
        /// <summary>
        /// Filled with Min and Max by the channel helper call; it is not bound to any control and
        /// is read only inside CalculateChannel.
        /// </summary>
        private BandOut BandOut { get; set; }
        /// <summary>
        /// Shared by every command method, each of which calls SetModeID on it before issuing its
        /// own command.
        /// </summary>
        private Common.FTMSetModeID FTMSetModeID { get; set; }
        private ModuleLib.Controls.QComboBoxViewModel ModulationType { get; set; }
        private ModuleLib.Controls.QComboBoxViewModel ToneBandwidth { get; set; }
        private RxModeIn RxModeIn { get; set; }
        private ModuleLib.Controls.QComboBoxViewModel EnableRx { get; set; }
        private ULCarrierFreqOffsetIn ULCarrierFreqOffsetIn { get; set; }
        private ModuleLib.Controls.QComboBoxViewModel FreqOffset { get; set; }
        private FreqAdjustmentIn FreqAdjustmentIn { get; set; }
        private FreqAdjustmentOut FreqAdjustmentOut { get; set; }

        /// <summary>
        /// Logging callback supplied by the host; every command method logs through it, including
        /// from its catch block, so it has to be assigned before the first button click.
        /// </summary>
        public ModuleLib.Interfaces.InitiateMessageSendDelegate InitiateMessageSend
        {
            get;
            set;
        }

        /// <summary>
        /// Methode used to Initialise the Control variables.
        /// </summary>
        public LTENBRFUserControl()
        {
            // Must run first because every following line that sets a DataContext refers to a
            // named control created by InitializeComponent.
            InitializeComponent();

            HDFddModeIn = new HDFddModeIn();
            HdFdd = new ModuleLib.Controls.QComboBoxViewModel();
            // SetComboBoxDataContext fills the view model with the members of the given enum type,
            // and assigning DataContext binds the combo to that list.
            HdFdd.SetComboBoxDataContext<Constants.LTENSHdFdd>();
            cmbHdFdd.DataContext = HdFdd;

            NBModeIn = new NBModeIn();

            ConfigureNBULWaveformIn = new ConfigureNBULWaveformIn();
            ModulationType = new ModuleLib.Controls.QComboBoxViewModel();
            ModulationType.SetComboBoxDataContext<Constants.LTENBModulationType>();
            cmbCfgNBUlModulationType.DataContext = ModulationType;
            // Starting at -1 leaves the modulation combo with no selection until the user picks
            // one.
            ModulationType.IndexSelected = -1;
            ToneBandwidth = new ModuleLib.Controls.QComboBoxViewModel();
            ToneBandwidth.SetComboBoxDataContext<Constants.LTENBToneBandwidth>();
            cmbCfgNBUlToneBandwidth.DataContext = ToneBandwidth;
            ToneBandwidth.IndexSelected = -1;
            // Both text boxes share ConfigureNBULWaveformIn, so whatever is typed there is already
            // in the object when SetTxWaveform sends it.
            txbCfgNBUlStartToneIndex.DataContext = ConfigureNBULWaveformIn;
            txbCfgUlNBTxPwr.DataContext = ConfigureNBULWaveformIn;

            // The Rx enable combo feeds RxModeIn.RxMode and the NB mode combo feeds
            // NBModeIn.NBMode; both are converted at click time, not through bindings.
            EnableRx = new ModuleLib.Controls.QComboBoxViewModel();
            EnableRx.SetComboBoxDataContext<Constants.LTENBEnableRx>();
            cmbEnableRx.DataContext = EnableRx;
            RxModeIn = new RxModeIn();
            Mode = new ModuleLib.Controls.QComboBoxViewModel();
            Mode.SetComboBoxDataContext<Constants.LTENBMode>();
            cmbNBMode.DataContext = Mode;

            ULCarrierFreqOffsetIn = new ULCarrierFreqOffsetIn();
            FreqOffset = new ModuleLib.Controls.QComboBoxViewModel();
            FreqOffset.SetComboBoxDataContext<Constants.LTENBFreqOffset>();
            cmbFreqOffset.DataContext = FreqOffset;

            // Created once and reused by every command method for its preliminary mode-id call.
            FTMSetModeID = new Common.FTMSetModeID();

            // ModeIn is written twice during Set Mode: first from the Band combo, then again by
            // CalculateChannel from the selected display text.
            ModeIn = new ModeIn();
            Band = new ModuleLib.Controls.QComboBoxViewModel();
            Band.SetComboBoxDataContext<Constants.LTENBBand>();
            cmbBand.DataContext = Band;

            TxBandWidthIn = new TxBandWidthIn();
            TxBandWidth = new ModuleLib.Controls.QComboBoxViewModel();
            // The Tx and Rx bandwidth view models are both filled from the same Bandwidth enum.
            TxBandWidth.SetComboBoxDataContext<Constants.Bandwidth>();

            RxBandWidthIn = new RxBandWidthIn();
            RxBandWidth = new ModuleLib.Controls.QComboBoxViewModel();
            RxBandWidth.SetComboBoxDataContext<Constants.Bandwidth>();

            ChannelIn = new ChannelIn();
            txbChannel.DataContext = ChannelIn;

            RxLevelOut = new RxLevelOut();
            // Init is called on each output object before its text boxes are bound, so those boxes
            // start from the object's initialised values.
            RxLevelOut.Init();
            txbRxAgc.DataContext = RxLevelOut;
            txbRxPower.DataContext = RxLevelOut;

            LNAStateIn = new LNAStateIn();
            LNAStateIn.Init();
            // Expected Rx power typed into this box lands in LNAStateIn, which GetLNAState sends
            // as its input.
            txbExpectedRxPower.DataContext = LNAStateIn;

            LNAStateOut = new LNAStateOut();
            LNAStateOut.Init();
            txbLNARange.DataContext = LNAStateOut;

            BandOut = new BandOut();

            FreqAdjustmentIn = new FreqAdjustmentIn();
            // Three text boxes write into one FreqAdjustmentIn, so all three values go out
            // together when SetFreqAdjust runs.
            txbUserAdjust.DataContext = FreqAdjustmentIn;
            txbCenterFreq.DataContext = FreqAdjustmentIn;
            txbEnableXO.DataContext = FreqAdjustmentIn;


            FreqAdjustmentOut = new FreqAdjustmentOut();
            FreqAdjustmentOut.Init();
            // Shows the total adjustment that SetFreqAdjust reads back into FreqAdjustmentOut.
            txbTotalAdjust.DataContext = FreqAdjustmentOut;
        }

        /// <summary>
        /// Returns false for every message type and data, so callers see no message as handled by
        /// this control.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            bool processed = false;

            return processed;
        }

        /// <summary>
        /// Methode used to notify the message received
        /// </summary>
        /// <param name="message"></param>
        public void OnMessage(PanelMessages message)
        {
        }

        /* SetHDFDDMode Button */
        /// <summary>
        /// Methode used to set set HD FDD.
        /// </summary>
        private void set_LTE_HD_FDD_MODE_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Each click handler only delegates to one method in the internal region; all of them
            // run on the UI thread and block it until the target call returns.
            SetHDFDDMode();
        }

        /* SetTxWaveform Button */
        /// <summary>
        /// Methode used to set Tx waveform parameters.
        /// </summary>
        private void configure_LTE_FTM_NB_SET_TX_WAVEFORM(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxWaveform();
        }

        /* StopTxWaveform Button */
        /// <summary>
        /// Methode used to stop Tx waveform.
        /// </summary>
        private void configure_LTE_FTM_NB_STOP_TX_WAVEFORM(object sender, System.Windows.RoutedEventArgs e)
        {
            StopTxWaveform();
        }

        /* Enable/Disable Rx */
        /// <summary>
        /// Methode used to enable or disable Rx.
        /// </summary>
        private void configure_LTE_FTM_NB_ENABLE_RX(object sender, System.Windows.RoutedEventArgs e)
        {
            // The Rx enable button sends the value chosen in cmbEnableRx; the method does not
            // toggle anything itself.
            SetRxMode();
        }

        /* SetUlCarrierFreqOffset Button */
        /// <summary>
        /// Methode used to set UL Carrier Freq Offset.
        /// </summary>
        private void configure_LTE_FTM_NB_SET_UL_CARRIER_FREQ_OFFSET(object sender, System.Windows.RoutedEventArgs e)
        {
            SetUlCarrierFreqOffset();
        }

        /* LTE Set Mode Button */
        /// <summary>
        /// Methode used to LTE set Mode
        /// </summary>		
        private void set_LTE_Mode_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // A successful Set Mode may also compute a new channel into ChannelIn, so it should be
            // clicked before Set Channel when the mid-band channel is wanted.
            SetMode();
        }

        /// <summary>
        /// Methode used to LTE set Rx Bandwidth
        /// </summary>		
        private void set_Rx_BandWidth_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SetRxBandWidth();
        }

        /* LTE Set Tx Rx Bandwidth Button */
        /// <summary>
        /// Methode used to LTE set Bandwidth
        /// </summary>		
        private void set_Tx_Rx_BandWidth_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Tx goes out before Rx, and each method makes its own mode-id call, so one click
            // issues four target calls and logs each pair.
            SetTxBandWidth();
            SetRxBandWidth();
        }

        /* LTE Set Channel Button */
        /// <summary>
        /// Methode used to LTE set Channel
        /// </summary>		
        private void set_Channel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SetChannel();
        }
        /* LTE Rx Level Button */
        /// <summary>
        /// Methode used to LTE Rx level
        /// </summary>		
        private void configure_LTE_FTM_NB_Rx_Level(object sender, System.Windows.RoutedEventArgs e)
        {
            SetUpGetRxLevel();
        }

        /* LTE Set NB Mode Button */
        /// <summary>
        /// Methode used to LTE set NB Mode
        /// </summary>		
        private void set_Nb_Mode_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SetNBMode();
        }

        /* FTM LTE Set LNA Range Button */
        /// <summary>
        /// Methode used to LTE set LNA Range
        /// </summary>		
        private void configure_FTM_LTE_SET_LNA_STATE_DBM(object sender, System.Windows.RoutedEventArgs e)
        {
            // Despite the handler's name, this runs GetLNAState, which sends LNAStateIn and reads
            // the reply into LNAStateOut.
            GetLNAState();
        }

        /* LTE Frequency Adjustment Button */
        /// <summary>
        /// Methode used to LTE Frequency Adjustment
        /// </summary>		
        private void set_Freq_Adjust_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SetFreqAdjust();
        }

        #region Internal Methodes


        /// <summary>
        /// Sends the HD FDD setting. Like every command method below, it sets the mode id, logs
        /// that exchange, clears the strings, copies a combo value into its input object, calls
        /// CallAPI with the command named by a button Tag, then logs SEND and either REC or a
        /// Failed line.
        /// </summary>
        private void SetHDFDDMode()
        {
            try
            {
                byte result = 0;
                string strSAP = string.Empty;
                string strRAP = string.Empty;

                // Enum.Parse accepts a numeric string, so "29" yields the enum value with
                // underlying value 29 and does not throw even if no member is defined with that
                // value.
                ModeID = "29";
                result = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)Enum.Parse(typeof(Constants.QMSL_FTM_MODE_ID), ModeID), ref strSAP, ref strRAP);
                // The SEND and REC lines for the mode-id call are logged whatever SetModeID
                // returned, because result is overwritten by the next call without being checked.
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);

                // Reset so that the command call below starts from empty ref strings and its log
                // lines cannot repeat the mode-id text.
                strSAP = string.Empty;
                strRAP = string.Empty;

                // Convert.ToByte throws on text that is not a whole number from 0 to 255; the
                // exception skips the target call and ends in the catch, which logs Failed.
                HDFddModeIn.FddMode = Convert.ToByte(HdFdd.ToString());

                // The command name comes from the button's Tag set in XAML, so changing which
                // command runs needs only the Tag; the sorted property list and the object are
                // passed together as the input.
                result = TargetFactory.Target.MSMMDMTarget.CallAPI(btnHdFddMode.Tag.ToString(), ref strSAP, ref strRAP,
                                                        CommandObjectParser.GetSortedListFromCommandObject(HDFddModeIn),
                                                        HDFddModeIn);

                // SEND is logged before checking the result, so a failed call still shows what was
                // sent.
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);

                // A result of 1 counts as success; any other value logs Failed with the command
                // name, and the received string is not logged.
                if (result == 1)
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);
                }
                else
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnHdFddMode.Tag.ToString());
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnHdFddMode.Tag.ToString());
                // The exception message is added only when its Source equals the fixed string;
                // exceptions from other sources leave just the Failed line.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }


        private void SetTxWaveform()
        {
            try
            {
                byte result = 0;
                string strSAP = string.Empty;
                string strRAP = string.Empty;

                ModeID = "29";
                result = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)Enum.Parse(typeof(Constants.QMSL_FTM_MODE_ID), ModeID), ref strSAP, ref strRAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);

                strSAP = string.Empty;
                strRAP = string.Empty;

                // Both combo values are converted here at send time; if either combo still has no
                // selection from its -1 start, the conversion outcome depends on the view model's
                // ToString.
                ConfigureNBULWaveformIn.ModulationType = Convert.ToByte(ModulationType.ToString());
                ConfigureNBULWaveformIn.ToneBandwidth = Convert.ToByte(ToneBandwidth.ToString());
                              

                // The waveform object goes out with the fields bound to the text boxes plus the
                // two bytes just copied in.
                result = TargetFactory.Target.MSMMDMTarget.CallAPI(btnConfigureNBUlWaveform.Tag.ToString(), ref strSAP, ref strRAP,
                                                        CommandObjectParser.GetSortedListFromCommandObject(ConfigureNBULWaveformIn),
                                                        ConfigureNBULWaveformIn);

                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);

                if (result == 1)
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);
                }
                else
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnConfigureNBUlWaveform.Tag.ToString());
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnConfigureNBUlWaveform.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private void StopTxWaveform()
        {
            try
            {
                byte result = 0;
                string strSAP = string.Empty;
                string strRAP = string.Empty;

                ModeID = "29";
                result = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)Enum.Parse(typeof(Constants.QMSL_FTM_MODE_ID), ModeID), ref strSAP, ref strRAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);

                strSAP = string.Empty;
                strRAP = string.Empty;                

                // Uses the CallAPI overload without parameter objects, so only the command named
                // by the stop button's Tag is sent.
                result = TargetFactory.Target.MSMMDMTarget.CallAPI(btnStopeNBUlWaveform.Tag.ToString(), ref strSAP, ref strRAP);

                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);

                if (result == 1)
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);
                }
                else
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnStopeNBUlWaveform.Tag.ToString());
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnStopeNBUlWaveform.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private void SetNBMode()
        {
            try
            {
                byte result = 0;
                string strSAP = string.Empty;
                string strRAP = string.Empty;

                ModeID = "29";
                result = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)Enum.Parse(typeof(Constants.QMSL_FTM_MODE_ID), ModeID), ref strSAP, ref strRAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);

                strSAP = string.Empty;
                strRAP = string.Empty;

                // The NB mode byte is taken from the cmbNBMode combo (the Mode view model).
                NBModeIn.NBMode = Convert.ToByte(Mode.ToString());
               

                result = TargetFactory.Target.MSMMDMTarget.CallAPI(btnSetNbMode.Tag.ToString(), ref strSAP, ref strRAP,
                                                        CommandObjectParser.GetSortedListFromCommandObject(NBModeIn),
                                                        NBModeIn);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);

                if (result == 1)
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);
                }
                else
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnSetNbMode.Tag.ToString());
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnSetNbMode.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private void SetRxMode()
        {
            try
            {
                byte result = 0;
                string strSAP = string.Empty;
                string strRAP = string.Empty;

                ModeID = "29";
                result = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)Enum.Parse(typeof(Constants.QMSL_FTM_MODE_ID), ModeID), ref strSAP, ref strRAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);

                strSAP = string.Empty;
                strRAP = string.Empty;

                // The Rx mode byte is taken from cmbEnableRx; a non-numeric or out-of-range string
                // ends in the catch.
                RxModeIn.RxMode = Convert.ToByte(EnableRx.ToString());


                result = TargetFactory.Target.MSMMDMTarget.CallAPI(btnEnableRx.Tag.ToString(), ref strSAP, ref strRAP,
                                                        CommandObjectParser.GetSortedListFromCommandObject(RxModeIn),
                                                        RxModeIn);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);

                if (result == 1)
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);
                }
                else
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnEnableRx.Tag.ToString());
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnEnableRx.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private void SetUlCarrierFreqOffset()
        {
            try
            {
                byte result = 0;
                string strSAP = string.Empty;
                string strRAP = string.Empty;

                ModeID = "29";
                result = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)Enum.Parse(typeof(Constants.QMSL_FTM_MODE_ID), ModeID), ref strSAP, ref strRAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);

                strSAP = string.Empty;
                strRAP = string.Empty;

                // The offset is taken from cmbFreqOffset and must convert to a byte from 0 to 255.
                ULCarrierFreqOffsetIn.FreqOffset = Convert.ToByte(FreqOffset.ToString());


                result = TargetFactory.Target.MSMMDMTarget.CallAPI(btnSetUlCarrierFreqOffset.Tag.ToString(), ref strSAP, ref strRAP,
                                                        CommandObjectParser.GetSortedListFromCommandObject(ULCarrierFreqOffsetIn),
                                                        ULCarrierFreqOffsetIn);

                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);

                if (result == 1)
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);
                }
                else
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnSetUlCarrierFreqOffset.Tag.ToString());
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnSetUlCarrierFreqOffset.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Sends the selected band, and on success may derive a default channel through
        /// CalculateChannel.
        /// </summary>
        private void SetMode()
        {
            try
            {
                byte result = 0;
                string strSAP = string.Empty;
                string strRAP = string.Empty;

                ModeID = "29";
                result = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)Enum.Parse(typeof(Constants.QMSL_FTM_MODE_ID), ModeID), ref strSAP, ref strRAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);

                strSAP = string.Empty;
                strRAP = string.Empty;

                // Int16 allows -32768 to 32767; the string form of the Band combo must convert
                // within that range or the method ends in the catch before any command is sent.
                ModeIn.Band = Convert.ToInt16(Band.ToString());

                result = TargetFactory.Target.MSMMDMTarget.CallAPI(btnSetMode.Tag.ToString(), ref strSAP, ref strRAP,
                                                        CommandObjectParser.GetSortedListFromCommandObject(ModeIn),
                                                        ModeIn);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);
                if (result == 1)
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);

                    // CalculateChannel runs only on success and only when the selected display
                    // text is outside this list; for a band listed here ChannelIn keeps its
                    // earlier value.
                    String[] Bands = { "BC1", "BC7", "BC13", "BC17", "BC38", "BC40" };
                    if (!Bands.Contains(((QComboBoxItem)cmbBand.SelectedItem).DisplayMember))
                    {
                        // This runs inside the same try, so an exception thrown here is logged by
                        // CalculateChannel's own catch and does not reach SetMode's catch.
                        CalculateChannel();
                    }
                }
                else
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnSetMode.Tag.ToString());
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnSetMode.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Asks the target for the minimum and maximum channel of the selected band and stores
        /// their midpoint in ChannelIn. It does not set the mode id first, relying on SetMode
        /// having just done so.
        /// </summary>
        private void CalculateChannel()
        {
            try
            {
                byte result = 0;
                string strSAP = string.Empty;
                string strRAP = string.Empty;

                // Every 'B' is removed from the selected display text before conversion, so a
                // display text such as "B5" gives Band 5; text left with other letters throws and
                // ends in the catch.
                ModeIn.Band = Convert.ToInt16(((QComboBoxItem)cmbBand.SelectedItem).DisplayMember.Replace("B", ""));

                // The helper is passed ModeIn as its input and BandOut as its output, plus two
                // boolean flags, and fills BandOut.Min and BandOut.Max.
                result = TargetFactory.Target.MSMMDMTarget.CallAPI("Helper_CalculateMinMaxULChannel", ref strSAP, ref strRAP,
                                                        CommandObjectParser.GetSortedListFromCommandObject(ModeIn),
                                                        ModeIn, 
                                                        CommandObjectParser.GetSortedListFromCommandObject(BandOut),
                                                        BandOut,
                                                        true,
                                                        true);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);
                if (result == 1)
                {
                    // Midpoint of the range, truncated: for Min 18000 and Max 18599 the sum is
                    // 36599, and halving it gives 18299. It is written only when the helper
                    // returns 1.
                    ChannelIn.Channel = (uint)((BandOut.Max + BandOut.Min) / 2);
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);                    
                }
                else
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + "Helper_CalculateMinMaxULChannel()");
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + "Helper_CalculateMinMaxULChannel()");
                if (ex.Source == "QMSL_CommandCenter")
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Sends the Rx bandwidth; it is reached both from the Rx-only button and, after
        /// SetTxBandWidth, from the Tx-and-Rx button.
        /// </summary>
        private void SetRxBandWidth()
        {
            try
            {
                byte result = 0;
                string strSAP = string.Empty;
                string strRAP = string.Empty;

                ModeID = "29";
                result = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)Enum.Parse(typeof(Constants.QMSL_FTM_MODE_ID), ModeID), ref strSAP, ref strRAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);

                strSAP = string.Empty;
                strRAP = string.Empty;

                RxBandWidthIn.BandWidth = 0;


                // The command name is a string literal here, not a button Tag, and the same
                // literal is reused in both Failed messages.
                result = TargetFactory.Target.MSMMDMTarget.CallAPI("QLIB_FTM_LTE_SET_RX_BANDWIDTH", ref strSAP, ref strRAP,
                                                        CommandObjectParser.GetSortedListFromCommandObject(RxBandWidthIn),
                                                        RxBandWidthIn);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);
                if (result == 1)
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);
                }
                else
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + "QLIB_FTM_LTE_SET_RX_BANDWIDTH");
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " +  "QLIB_FTM_LTE_SET_RX_BANDWIDTH");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE",  ex.Message);
                }
            }
        }

        /// <summary>
        /// Mirrors SetRxBandWidth for the Tx side, using TxBandWidthIn and its own literal command
        /// name.
        /// </summary>
        private void SetTxBandWidth()
        {
            try
            {
                byte result = 0;
                string strSAP = string.Empty;
                string strRAP = string.Empty;

                ModeID = "29";
                result = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)Enum.Parse(typeof(Constants.QMSL_FTM_MODE_ID), ModeID), ref strSAP, ref strRAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);

                strSAP = string.Empty;
                strRAP = string.Empty;

                TxBandWidthIn.BandWidth = 0;


                result = TargetFactory.Target.MSMMDMTarget.CallAPI("QLIB_FTM_LTE_SET_TX_BANDWIDTH", ref strSAP, ref strRAP,
                                                        CommandObjectParser.GetSortedListFromCommandObject(TxBandWidthIn),
                                                        TxBandWidthIn);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);
                if (result == 1)
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);
                }
                else
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + "QLIB_FTM_LTE_SET_TX_BANDWIDTH");
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + "QLIB_FTM_LTE_SET_TX_BANDWIDTH");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Sends ChannelIn as it currently stands: either the value typed into txbChannel or the
        /// midpoint written by a successful Set Mode.
        /// </summary>
        private void SetChannel()
        {
            try
            {
                byte result = 0;
                string strSAP = string.Empty;
                string strRAP = string.Empty;

                ModeID = "29";
                result = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)Enum.Parse(typeof(Constants.QMSL_FTM_MODE_ID), ModeID), ref strSAP, ref strRAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);

                strSAP = string.Empty;
                strRAP = string.Empty;

                // No field is copied in before this call, because ChannelIn is the text box's
                // DataContext and already holds the channel.
                result = TargetFactory.Target.MSMMDMTarget.CallAPI(btnSetChannel.Tag.ToString(), ref strSAP, ref strRAP,
                                                        CommandObjectParser.GetSortedListFromCommandObject(ChannelIn),
                                                        ChannelIn);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);
                if (result == 1)
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);
                }
                else
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnSetChannel.Tag.ToString());
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnSetChannel.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE",  ex.Message);
                }
            }
        }

        /// <summary>
        /// Reads the Rx level from the target into RxLevelOut, whose values the two bound text
        /// boxes display.
        /// </summary>
        private void SetUpGetRxLevel()
        {
            try
            {
                byte result = 0;
                string strSAP = string.Empty;
                string strRAP = string.Empty;

                ModeID = "29";
                result = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)Enum.Parse(typeof(Constants.QMSL_FTM_MODE_ID), ModeID), ref strSAP, ref strRAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);

                strSAP = string.Empty;
                strRAP = string.Empty;

                // Passing a default property list and a null object means the command has no input
                // fields; only the output list and RxLevelOut are supplied for the reply.
                result = TargetFactory.Target.MSMMDMTarget.CallAPI(btnRxLevel.Tag.ToString(), ref strSAP, ref strRAP,
                                                        default(IList<PropertyInfo>),
                                                        null,
                                                        CommandObjectParser.GetSortedListFromCommandObject(RxLevelOut),
                                                        RxLevelOut);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);
                if (result == 1)
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);
                }
                else
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnRxLevel.Tag.ToString());
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " +  btnRxLevel.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE",  ex.Message);
                }
            }
        }

        /// <summary>
        /// Sends the expected Rx power from LNAStateIn and reads the reply into LNAStateOut, shown
        /// in txbLNARange.
        /// </summary>
        private void GetLNAState()
        {
            try
            {
                byte result = 0;
                string strSAP = string.Empty;
                string strRAP = string.Empty;

                ModeID = "29";
                result = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)Enum.Parse(typeof(Constants.QMSL_FTM_MODE_ID), ModeID), ref strSAP, ref strRAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);

                strSAP = string.Empty;
                strRAP = string.Empty;

                // Both input and output lists are passed, so one call both sends LNAStateIn and
                // fills LNAStateOut.
                result = TargetFactory.Target.MSMMDMTarget.CallAPI(btnLNAState.Tag.ToString(), ref strSAP, ref strRAP,
                                                        CommandObjectParser.GetSortedListFromCommandObject(LNAStateIn),
                                                        LNAStateIn,
                                                        CommandObjectParser.GetSortedListFromCommandObject(LNAStateOut),
                                                        LNAStateOut);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);
                if (result == 1)
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);
                }
                else
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnLNAState.Tag.ToString());
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " +  btnLNAState.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE",  ex.Message);
                }
            }
        }

        /// <summary>
        /// Sends the three frequency adjustment inputs and reads the reply into FreqAdjustmentOut,
        /// shown in txbTotalAdjust.
        /// </summary>
        private void SetFreqAdjust()
        {
            try
            {
                byte result = 0;
                string strSAP = string.Empty;
                string strRAP = string.Empty;

                ModeID = "29";
                result = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)Enum.Parse(typeof(Constants.QMSL_FTM_MODE_ID), ModeID), ref strSAP, ref strRAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);

                strSAP = string.Empty;
                strRAP = string.Empty;

                // As in GetLNAState, one call carries the bound input object and fills the output
                // object from the reply.
                result = TargetFactory.Target.MSMMDMTarget.CallAPI(btnSetFrequencyAdjust.Tag.ToString(), ref strSAP, ref strRAP,
                                                        CommandObjectParser.GetSortedListFromCommandObject(FreqAdjustmentIn),
                                                        FreqAdjustmentIn,
                                                        CommandObjectParser.GetSortedListFromCommandObject(FreqAdjustmentOut),
                                                        FreqAdjustmentOut);
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSAP);
                if (result == 1)
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRAP);
                }
                else
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnSetFrequencyAdjust.Tag.ToString());
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " +  btnSetFrequencyAdjust.Tag.ToString());
                // As in the other methods, the message text is logged only for exceptions whose
                // Source equals the fixed string.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE",  ex.Message);
                }
            }
        }
        #endregion
    }
}
