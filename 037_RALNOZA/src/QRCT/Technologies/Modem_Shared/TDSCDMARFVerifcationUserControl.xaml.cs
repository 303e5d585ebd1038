/*
 * A WPF user control for TD-SCDMA RF tests, in which each button sends test-mode commands to the
 * target through TargetFactory.Target.MSMMDMTarget.CallAPI and writes the exchanged strings to the
 * log area. The constructor creates one parameter object per command and makes it the DataContext
 * of the matching input or output elements. Values typed into the XAML are therefore already in
 * those objects when a button is clicked, and values a call returns land in objects that result
 * text blocks display. Every handler first sends a mode ID (TDSCDMA_RF for primary-chain actions,
 * TDSCDMA_RX1 for secondary ones), logs that exchange, then issues its own command and logs SEND
 * plus either REC or "Failed:" with the command name. All logging goes through
 * InitiateMessageSend, which the host must assign before any button is used, and messages the host
 * sends to this control are ignored.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Helpers;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using FTMSetModeID = RALNOZA.QRCT.Technologies.Cellular.Common.FTMSetModeID;
using ULChannelIn = RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common.ULChannelIn;
using CommandObjectParser = RALNOZA.QRCT.Technologies.Cellular.Common.CommandObjectParser;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    /// <summary>
    /// Interaction logic for TDSCDMARFVerifcationUserControl.xaml
    /// </summary>
    public partial class TDSCDMARFVerifcationUserControl : UserControl, ICommunication
    {
        Delegate messageSendDelegate;

        #region Structures

        /// <summary>
        /// Input of QLIB_FTM_SET_CHAN and also the source of the channel number fed to the
        /// frequency calculation; it is bound to txbUlChannel, so it holds the typed uplink
        /// channel.
        /// </summary>
        private ULChannelIn ULChannelIn { get; set; }
        /// <summary>
        /// Input of QLIB_FTM_SET_MODE. Unlike most of the other structures it is bound to no
        /// element: btnSetRFMode_Click copies the combobox choice into it just before each call.
        /// </summary>
        private RFModeIn RFModeIn { get; set; }
        /// <summary>
        /// Shared by every handler to send the mode ID command that precedes each request;
        /// SetModeID fills the two ref strings that the handlers then log as SEND and REC.
        /// </summary>
        private FTMSetModeID FTMSetModeID { get; set; }
        /// <summary>
        /// Burst transmit parameters sent by btnSet_Click; the uplink slot, modulation type and
        /// five per-slot power text boxes all edit properties of this single instance.
        /// </summary>
        private ConfigureBurstTxIn ConfigureBurstTxIn { get; set; }

        /// <summary>
        /// Bound to chkEnable in the constructor, so it holds the check box state.
        /// </summary>
        private BurstTxOnOffIn BurstTxOnOffIn { get; set; }

        /// <summary>
        /// Primary-chain burst receive request, bound to the expected downlink level box and the
        /// enable check box, and sent by btnSetRxOnOff_Click.
        /// </summary>
        private BurstRxOnOff BurstRxOnOff { get; set; }
        /// <summary>
        /// Separate instance for the secondary chain, so its expected level and enable state stay
        /// apart from the primary ones; btnSecondarySetRxOnOff_Click sends it after switching to
        /// TDSCDMA_RX1.
        /// </summary>
        private BurstRxOnOff SecondaryBurstRxOnOff { get; set; }
        /// <summary>
        /// Output object passed to the Rx level API by btnRxLevel_Click and shown through the AGC
        /// and dB10 text blocks.
        /// </summary>
        private RxLevelOut RxLevelOut { get; set; }
        /// <summary>
        /// Secondary-chain counterpart of RxLevelOut, filled by btnSecondaryRxLevel_Click and shown
        /// in its own pair of text blocks.
        /// </summary>
        private RxLevelOut SecondaryRxLevelOut { get; set; }

        /// <summary>
        /// Inputs of Helper_CalculateFrequency. It is not bound to the UI; each Set Channel click
        /// fills it from the RF mode combobox and ULChannelIn.
        /// </summary>
        private FreqIn FreqIn { get; set; }
        /// <summary>
        /// Output of Helper_CalculateFrequency and DataContext of the Tx and Rx UHF text blocks, so
        /// the calculated frequencies are what those blocks show.
        /// </summary>
        private FreqOut FreqOut { get; set; }
        
        #endregion

        #region RFMode combobox

        /// <summary>
        /// Selected RF mode. Its ToString text is converted to a number in two places: Int32 for
        /// the frequency calculation and Int16 for QLIB_FTM_SET_MODE. The text must therefore be a
        /// decimal integer within Int16 range for both buttons to work.
        /// </summary>
        public QComboBoxViewModel TDSCDMARFMode { get; set; }

        #endregion

        #region Second chain transmit on/off combobox

        /// <summary>
        /// Second chain transmit action choices, filled from Constants.TxAction. Its text is
        /// converted with Convert.ToByte, so it must be a decimal value from 0 to 255.
        /// </summary>
        private QComboBoxViewModel SecChain { get; set; }

        #endregion Second chain transmit on/off combobox

        /// <summary>
        /// Input of QLIB_FTM_SET_SECONDARY_CHAIN, refilled from SecChain on every click of the
        /// secondary chain button.
        /// </summary>
        private ChainIn ChainIn { get; set; }
        
        #region ICommunication Members

        /// <summary>
        /// This method is used to handle messages received from the master area 
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // default false
            bool messageSent = false;

            // Incoming messages are not acted on: messageType and suppliedData are ignored and
            // every call returns false.
            return messageSent;
        }

        /// <summary>
        /// This method will be used for sending messages from this area of QRCT 
        /// to be handled by the master area.
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend
        {
            // Assigned by the host. The handlers and SendMessage call it with no null check, so it
            // must be set before any button here or in FrequencyAdjust produces a message.
            get;
            set;
        }

        public Delegate MessageSendDelegate
        {
            // Write-only; the value is kept in messageSendDelegate.
            set { messageSendDelegate = value; }
        }

        /// <summary>
        /// Its signature matches SendMessage, so a typed delegate can be built from that method and
        /// handed to FrequencyAdjust.
        /// </summary>
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, Object suppliedData);

        /// <summary>
        /// Forwards messages from FrequencyAdjust unchanged to InitiateMessageSend, so the child
        /// control's log lines reach the same host as this control's own.
        /// </summary>
        private void SendMessage(ControlArea controlArea, string messageType, Object suppliedData)
        {
                InitiateMessageSend(controlArea, messageType, suppliedData);
        }
        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first: the named XAML elements used below only exist after
        /// it, and each one's DataContext is set from an object created just before it.
        /// </summary>
        public TDSCDMARFVerifcationUserControl()
        {
            InitializeComponent();

            FTMSetModeID = new FTMSetModeID();

            // FreqIn stays unbound and is filled in code, while FreqOut drives both UHF text
            // blocks.
            FreqIn = new FreqIn();
            FreqOut = new FreqOut();
            tblTxUHF.DataContext = FreqOut;
            tblRxUHF.DataContext = FreqOut;

            // Init is called before binding. This same instance is later passed as the output
            // object of the Rx level call, so its results appear in the two text blocks.
            RxLevelOut = new RxLevelOut();
            RxLevelOut.Init();
            tblRxLevelAgc.DataContext = RxLevelOut;
            tblRxLeveldB10.DataContext = RxLevelOut;

            // A second, independent RxLevelOut keeps the secondary-chain readings from overwriting
            // the primary ones.
            SecondaryRxLevelOut = new RxLevelOut();
            SecondaryRxLevelOut.Init();
            tblSecondaryRxLevelAgc.DataContext = SecondaryRxLevelOut;
            tblSecondaryRxLeveldB10.DataContext = SecondaryRxLevelOut;

            // Seven text boxes share this one object, each editing a different property;
            // btnSet_Click sends the whole object as it stands.
            ConfigureBurstTxIn = new ConfigureBurstTxIn();
            txbUplinkSlot.DataContext = ConfigureBurstTxIn;
            txbModType.DataContext = ConfigureBurstTxIn;
            txbPowerTS1.DataContext = ConfigureBurstTxIn;
            txbPowerTS2.DataContext = ConfigureBurstTxIn;
            txbPowerTS3.DataContext = ConfigureBurstTxIn;
            txbPowerTS4.DataContext = ConfigureBurstTxIn;
            txbPowerTS5.DataContext = ConfigureBurstTxIn;

            BurstTxOnOffIn = new BurstTxOnOffIn();
            chkEnable.DataContext = BurstTxOnOffIn;
            
            // Primary and secondary burst receive objects are separate instances, so each pair of
            // controls edits only its own chain's request.
            BurstRxOnOff = new BurstRxOnOff();
            txbExpectedDLLevel.DataContext = BurstRxOnOff;
            chkBurstRxEnable.DataContext = BurstRxOnOff;

            SecondaryBurstRxOnOff = new BurstRxOnOff();
            txbSecondaryExpectedDLLevel.DataContext = SecondaryBurstRxOnOff;
            chkSecondaryBurstRxEnable.DataContext = SecondaryBurstRxOnOff;
            
            // Wrapping SendMessage in the typed delegate gives FrequencyAdjust a route to this
            // control's log output; its ModeID is fixed here as well.
            DelegateMessageSend delegateMessageSend = SendMessage;
            FrequencyAdjust.MessageSendDelegate = delegateMessageSend;
            FrequencyAdjust.ModeID = 42;  // TDSCDMA

            // RF Mode combobox
            TDSCDMARFMode = new QComboBoxViewModel();
            // The combobox choices come from Constants.TDSCDMARFMode, and the view model becomes
            // cmbRFMode's DataContext so the selection can be read back through TDSCDMARFMode.
            TDSCDMARFMode.SetComboBoxDataContext<Constants.TDSCDMARFMode>();
            cmbRFMode.DataContext = TDSCDMARFMode;

            // RFModeIn is created without binding; ULChannelIn is bound so the channel box writes
            // straight into it.
            RFModeIn = new RFModeIn();
            ULChannelIn = new ULChannelIn();
            txbUlChannel.DataContext = ULChannelIn;

            // Second chain transmit on/off combobox
            SecChain = new QComboBoxViewModel();
            // The secondary chain choices come from Constants.TxAction.
            SecChain.SetComboBoxDataContext<Constants.TxAction>();
            cmbSecChain.DataContext = SecChain;

            // ChainIn has no binding; it is filled in btnSetSecondaryChain_Click.
            ChainIn = new ChainIn();
        }

        #endregion


        #region Event Handlers

        /// <summary>
        /// Request for setting the channel. 
        /// This method sends request to the QLIB function and displays 
        /// results in QRCT message area.
        /// </summary>
        private void btnSetChannel_Click(object sender, RoutedEventArgs e)
        {
            // The buffers are passed by ref to each call and are cleared between calls, so every
            // SEND and REC line shows only one exchange.
            String SendStringBuf = String.Empty;
            String ReceiveStringBuf = String.Empty;
            byte rsp = 0;

            //Set Mode ID
            rsp = this.FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.TDSCDMA_RF, ref SendStringBuf, ref ReceiveStringBuf);

            // The SetModeID result is stored in rsp but not tested: both strings are logged
            // whatever came back, and the handler goes on to the next command.
            InitiateMessageSend(ControlArea.Log,
                                                         MessageTypes.ADD_QRCT_MESSAGE,
                                                         "SEND: " + SendStringBuf);
            InitiateMessageSend(ControlArea.Log,
                                                         MessageTypes.ADD_QRCT_MESSAGE,
                                                         "REC: " + ReceiveStringBuf);

            SendStringBuf = String.Empty;
            ReceiveStringBuf = String.Empty;

            // Calculating Frequency
            String helperFunctionName = "Helper_CalculateFrequency";

            // The combobox text is parsed as Int32. A non-numeric selection throws
            // FormatException, and this handler has no catch, so the exception leaves the click
            // handler before anything further is sent.
            FreqIn.RfMode = Convert.ToInt32(TDSCDMARFMode.ToString());
            // Example: with "10087" typed in the channel box, Channel converts to 10087L; the
            // frequency helper receives the mode and channel, and the result fills FreqOut for
            // display.
            FreqIn.Channel = Convert.ToInt64(ULChannelIn.Channel);

            // Send the QMSL command and get the response
            rsp = TargetFactory.Target.MSMMDMTarget.CallAPI(helperFunctionName,
                                                            ref SendStringBuf, ref ReceiveStringBuf,
                                                            CommandObjectParser.GetSortedListFromCommandObject(FreqIn), FreqIn,
                                                            CommandObjectParser.GetSortedListFromCommandObject(FreqOut), FreqOut);

            // SEND is logged whether or not the call succeeded, so the request is always visible
            // in the log.
            InitiateMessageSend(ControlArea.Log,
                                                     MessageTypes.ADD_QRCT_MESSAGE,
                                                     "SEND: " + SendStringBuf);

            // Only an exact SUCCESS_RSP shows the received string. Any other code logs the helper
            // name instead, and the channel command below is still sent either way.
            if (rsp == (byte)ResponseType.SUCCESS_RSP) // Process only of success CF9 is received
            {
                InitiateMessageSend(ControlArea.Log,
                                                     MessageTypes.ADD_QRCT_MESSAGE,
                                                     "REC: " + ReceiveStringBuf);
            }
            else
            {
                InitiateMessageSend(ControlArea.Log,
                                                     MessageTypes.ADD_QRCT_MESSAGE,
                                                     "Failed: " + helperFunctionName);
            }

            // The buffers are cleared again so the channel command's log lines do not include the
            // frequency helper's strings.
            SendStringBuf = String.Empty;
            ReceiveStringBuf = String.Empty;

            // Send Channel
            String FTMBaseName = "QLIB_FTM_SET_CHAN";

            // Send the QMSL command and get the response
            rsp = TargetFactory.Target.MSMMDMTarget.CallAPI(FTMBaseName, ref SendStringBuf, ref ReceiveStringBuf,
                                                            CommandObjectParser.GetSortedListFromCommandObject(ULChannelIn), ULChannelIn,
                                                            null, null);

            // The channel command takes only input (ULChannelIn) and passes null for the output
            // list and object.
            InitiateMessageSend(ControlArea.Log,
                                                     MessageTypes.ADD_QRCT_MESSAGE,
                                                     "SEND: " + SendStringBuf);

            // Success logs the reply; any other byte logs "Failed:" with QLIB_FTM_SET_CHAN. There
            // is no retry.
            if (rsp == (byte)ResponseType.SUCCESS_RSP) // Process only of success CF9 is received
            {
                InitiateMessageSend(ControlArea.Log,
                                                     MessageTypes.ADD_QRCT_MESSAGE,
                                                     "REC: " + ReceiveStringBuf);
            }
            else
            {
                InitiateMessageSend(ControlArea.Log,
                                                     MessageTypes.ADD_QRCT_MESSAGE,
                                                     "Failed: " + FTMBaseName);
            }
        }

        /// <summary>
        /// Request for updating RF mode. 
        /// This method sends request to the QLIB function and displays 
        /// results in QRCT message area.
        /// </summary>
        private void btnSetRFMode_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as btnSetChannel_Click: mode ID first, then a single command, with no
            // exception handling around either.
            String SendStringBuf = String.Empty;
            String ReceiveStringBuf = String.Empty;
            byte rsp = 0;

            //Set Mode ID
            rsp = this.FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.TDSCDMA_RF, ref SendStringBuf, ref ReceiveStringBuf);

            InitiateMessageSend(ControlArea.Log,
                                                         MessageTypes.ADD_QRCT_MESSAGE,
                                                         "SEND: " + SendStringBuf);
            InitiateMessageSend(ControlArea.Log,
                                                         MessageTypes.ADD_QRCT_MESSAGE,
                                                         "REC: " + ReceiveStringBuf);

            SendStringBuf = String.Empty;
            ReceiveStringBuf = String.Empty;

            // Set RF Mode
            String FTMBaseName = "QLIB_FTM_SET_MODE";

            // Int16 conversion: text that parses but falls outside -32768..32767 throws
            // OverflowException, and this handler does not catch it.
            this.RFModeIn.RFMode = Convert.ToInt16(TDSCDMARFMode.ToString());
            
            // Send the QMSL command and get the response
            rsp = TargetFactory.Target.MSMMDMTarget.CallAPI(FTMBaseName, ref SendStringBuf, ref ReceiveStringBuf,
                                                            CommandObjectParser.GetSortedListFromCommandObject(this.RFModeIn), this.RFModeIn,
                                                            null, null);

            // The request string is logged before the response code is checked.
            InitiateMessageSend(ControlArea.Log,
                                                     MessageTypes.ADD_QRCT_MESSAGE,
                                                     "SEND: " + SendStringBuf);

            // Success shows the reply; any other response logs "Failed:" with QLIB_FTM_SET_MODE.
            if (rsp == (byte)ResponseType.SUCCESS_RSP) // Process only of success CF9 is received
            {
                InitiateMessageSend(ControlArea.Log,
                                                     MessageTypes.ADD_QRCT_MESSAGE,
                                                     "REC: " + ReceiveStringBuf);
            }
            else
            {
                InitiateMessageSend(ControlArea.Log,
                                                     MessageTypes.ADD_QRCT_MESSAGE,
                                                     "Failed: " + FTMBaseName);
            }
        }

        /// <summary>
        /// Request for reading the Rx level. 
        /// This method sends request to the QLIB function and displays 
        /// results in QRCT message area.
        /// </summary>
        private void btnRxLevel_Click(object sender, RoutedEventArgs e)
        {
            // Any exception in the sequence, including those from SetModeID and CallAPI, is caught
            // below. The handler then logs a Failed line and adds the exception message only when
            // its Source is QMSL_CommandCenter.
            try
            {
                byte rsp = 0;

                //Set Mode ID
                String SendStringBuf = String.Empty;
                String ReceiveStringBuf = String.Empty;

                // The primary chain uses TDSCDMA_RF before reading the Rx level.
                rsp = this.FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.TDSCDMA_RF, ref SendStringBuf, ref ReceiveStringBuf);

                InitiateMessageSend(ControlArea.Log,
                                                             MessageTypes.ADD_QRCT_MESSAGE,
                                                             "SEND: " + SendStringBuf);
                InitiateMessageSend(ControlArea.Log,
                                                             MessageTypes.ADD_QRCT_MESSAGE,
                                                             "REC: " + ReceiveStringBuf);

                //Reset buffers every time before calling the API
                SendStringBuf = String.Empty;
                ReceiveStringBuf = String.Empty;

                // Send the QMSL command and get the response
                rsp = TargetFactory.Target.MSMMDMTarget.CallAPI(btnRxLevel.Tag.ToString(),
                                                        ref SendStringBuf, ref ReceiveStringBuf,
                                                        null, null,
                                                        CommandObjectParser.GetSortedListFromCommandObject(this.RxLevelOut), this.RxLevelOut);

                // The API name comes from the button's Tag set in XAML. This call passes no inputs
                // and only an output list and object, which receive the level values.
                InitiateMessageSend(ControlArea.Log,
                                                         MessageTypes.ADD_QRCT_MESSAGE,
                                                         "SEND: " + SendStringBuf);

                // Only SUCCESS_RSP logs the reply; otherwise the Tag's API name is logged as
                // failed.
                if (rsp == (byte)ResponseType.SUCCESS_RSP) // Process only of success CF9 is received
                {
                    InitiateMessageSend(ControlArea.Log,
                                                         MessageTypes.ADD_QRCT_MESSAGE,
                                                         "REC: " + ReceiveStringBuf);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log,
                                          MessageTypes.ADD_QRCT_MESSAGE,
                                          "Failed: " + btnRxLevel.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                // Logged first so a failure is recorded even when the exception message is not
                // shown.
                InitiateMessageSend(ControlArea.Log,
                                   MessageTypes.ADD_QRCT_MESSAGE,
                                   "Failed: " + btnRxLevel.Tag.ToString());
                // Exceptions from any other source produce only the Failed line, without their
                // message.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log,
                                   MessageTypes.ADD_QRCT_MESSAGE, ex.Message);
                }
            }
        }

        /// <summary>
        /// Same sequence as btnRxLevel_Click, but it switches to TDSCDMA_RX1 first and reads into
        /// SecondaryRxLevelOut, so the secondary readings show in their own text blocks. The API
        /// name again comes from the button's Tag.
        /// </summary>
        private void btnSecondaryRxLevel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                byte rsp = 0;

                //Set Mode ID
                String SendStringBuf = String.Empty;
                String ReceiveStringBuf = String.Empty;

                // TDSCDMA_RX1 selects the secondary receive path for the read that follows.
                rsp = this.FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.TDSCDMA_RX1, ref SendStringBuf, ref ReceiveStringBuf);

                InitiateMessageSend(ControlArea.Log,
                                                             MessageTypes.ADD_QRCT_MESSAGE,
                                                             "SEND: " + SendStringBuf);
                InitiateMessageSend(ControlArea.Log,
                                                             MessageTypes.ADD_QRCT_MESSAGE,
                                                             "REC: " + ReceiveStringBuf);

                //Reset buffers every time before calling the API
                SendStringBuf = String.Empty;
                ReceiveStringBuf = String.Empty;

                // Send the QMSL command and get the response
                rsp = TargetFactory.Target.MSMMDMTarget.CallAPI(btnSecondaryRxLevel.Tag.ToString(),
                                                        ref SendStringBuf, ref ReceiveStringBuf,
                                                        null, null,
                                                        CommandObjectParser.GetSortedListFromCommandObject(this.SecondaryRxLevelOut), this.SecondaryRxLevelOut);

                // SEND is logged unconditionally, as in the primary handler.
                InitiateMessageSend(ControlArea.Log,
                                                         MessageTypes.ADD_QRCT_MESSAGE,
                                                         "SEND: " + SendStringBuf);

                // Success logs the reply; any other code logs the Tag's API name as failed.
                if (rsp == (byte)ResponseType.SUCCESS_RSP) // Process only of success CF9 is received
                {
                    InitiateMessageSend(ControlArea.Log,
                                                         MessageTypes.ADD_QRCT_MESSAGE,
                                                         "REC: " + ReceiveStringBuf);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log,
                                          MessageTypes.ADD_QRCT_MESSAGE,
                                          "Failed: " + btnSecondaryRxLevel.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                // The catch mirrors the primary handler: a Failed line always, plus the message
                // only for QMSL_CommandCenter exceptions.
                InitiateMessageSend(ControlArea.Log,
                                   MessageTypes.ADD_QRCT_MESSAGE,
                                   "Failed: " + btnSecondaryRxLevel.Tag.ToString());
                // Messages from other exception sources are dropped.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log,
                                   MessageTypes.ADD_QRCT_MESSAGE, ex.Message);
                }
            }
        }

        /// <summary>
        /// Set Burst TX method is common for setting parameters for the burst transmit and for turning the 
        /// burst transmit ON and OFF. 
        /// Request for Setting parameters for the burst transmit. 
        /// This method sends request to the QLIB function and displays 
        /// results in QRCT message area.
        /// </summary>
        private void btnSet_Click(object sender, RoutedEventArgs e)
        {
            // The call below sends only ConfigureBurstTxIn, as input with no output object, after
            // switching to TDSCDMA_RF.
            try
            {
                byte rsp = 0;

                //Set Mode ID
                String SendStringBuf = String.Empty;
                String ReceiveStringBuf = String.Empty;

                // The mode ID is sent before every configuration request, not once per session.
                rsp = this.FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.TDSCDMA_RF, ref SendStringBuf, ref ReceiveStringBuf);

                InitiateMessageSend(ControlArea.Log,
                                                             MessageTypes.ADD_QRCT_MESSAGE,
                                                             "SEND: " + SendStringBuf);
                InitiateMessageSend(ControlArea.Log,
                                                             MessageTypes.ADD_QRCT_MESSAGE,
                                                             "REC: " + ReceiveStringBuf);

                //Reset buffers every time before calling the API
                SendStringBuf = String.Empty;
                ReceiveStringBuf = String.Empty;

                // Send the QMSL command and get the response
                rsp = TargetFactory.Target.MSMMDMTarget.CallAPI(btnSet.Tag.ToString(),
                                                        ref SendStringBuf, ref ReceiveStringBuf,
                                                        CommandObjectParser.GetSortedListFromCommandObject(this.ConfigureBurstTxIn), this.ConfigureBurstTxIn,
                                                        null, null);

                // The logged SEND string shows the parameters as sent from the bound text boxes.
                InitiateMessageSend(ControlArea.Log,
                                                         MessageTypes.ADD_QRCT_MESSAGE,
                                                         "SEND: " + SendStringBuf);

                // Success logs the reply; any other response logs the Tag's API name as failed.
                if (rsp == (byte)ResponseType.SUCCESS_RSP) // Process only of success CF9 is received
                {
                    InitiateMessageSend(ControlArea.Log,
                                                         MessageTypes.ADD_QRCT_MESSAGE,
                                                         "REC: " + ReceiveStringBuf);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log,
                                          MessageTypes.ADD_QRCT_MESSAGE,
                                          "Failed: " + btnSet.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                // Failed is logged first; the exception message follows only when the Source is
                // QMSL_CommandCenter.
                InitiateMessageSend(ControlArea.Log,
                                   MessageTypes.ADD_QRCT_MESSAGE,
                                   "Failed: " + btnSet.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log,
                                   MessageTypes.ADD_QRCT_MESSAGE, ex.Message);
                }
            }
        }

        /// <summary>
        /// Turn ON/OFF the burst RX based on the UI Setting
        /// This method sends request to the QLIB function and displays 
        /// results in QRCT message area.
        /// </summary>
        private void btnSetRxOnOff_Click(object sender, RoutedEventArgs e)
        {
            // Sends BurstRxOnOff, whose expected level and enable flag come from the bound
            // controls, after switching to TDSCDMA_RF.
            try
            {
                byte rsp = 0;

                //Set Mode ID
                String SendStringBuf = String.Empty;
                String ReceiveStringBuf = String.Empty;

                // The primary-chain mode is selected before the burst receive request.
                rsp = this.FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.TDSCDMA_RF, ref SendStringBuf, ref ReceiveStringBuf);

                InitiateMessageSend(ControlArea.Log,
                                                             MessageTypes.ADD_QRCT_MESSAGE,
                                                             "SEND: " + SendStringBuf);
                InitiateMessageSend(ControlArea.Log,
                                                             MessageTypes.ADD_QRCT_MESSAGE,
                                                             "REC: " + ReceiveStringBuf);

                //Reset buffers every time before calling the API
                SendStringBuf = String.Empty;
                ReceiveStringBuf = String.Empty;

                // Send the QMSL command and get the response
                rsp = TargetFactory.Target.MSMMDMTarget.CallAPI(btnSetRxOnOff.Tag.ToString(),
                                                        ref SendStringBuf, ref ReceiveStringBuf,
                                                        CommandObjectParser.GetSortedListFromCommandObject(this.BurstRxOnOff), this.BurstRxOnOff,
                                                        null, null);

                // SEND is logged unconditionally.
                InitiateMessageSend(ControlArea.Log,
                                                         MessageTypes.ADD_QRCT_MESSAGE,
                                                         "SEND: " + SendStringBuf);

                // Success logs the reply; any other response logs the Tag's API name as failed.
                if (rsp == (byte)ResponseType.SUCCESS_RSP) // Process only of success CF9 is received
                {
                    InitiateMessageSend(ControlArea.Log,
                                                         MessageTypes.ADD_QRCT_MESSAGE,
                                                         "REC: " + ReceiveStringBuf);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log,
                                          MessageTypes.ADD_QRCT_MESSAGE,
                                          "Failed: " + btnSetRxOnOff.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                // Same catch handling as the other guarded handlers.
                InitiateMessageSend(ControlArea.Log,
                                   MessageTypes.ADD_QRCT_MESSAGE,
                                   "Failed: " + btnSetRxOnOff.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log,
                                   MessageTypes.ADD_QRCT_MESSAGE, ex.Message);
                }
            }
        }

        /// <summary>
        /// Secondary-chain counterpart of btnSetRxOnOff_Click: it switches to TDSCDMA_RX1 and sends
        /// SecondaryBurstRxOnOff, using the API name in this button's Tag.
        /// </summary>
        private void btnSecondarySetRxOnOff_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                byte rsp = 0;

                //Set Mode ID
                String SendStringBuf = String.Empty;
                String ReceiveStringBuf = String.Empty;

                // TDSCDMA_RX1 is selected so the burst receive request applies to the secondary
                // chain.
                rsp = this.FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.TDSCDMA_RX1, ref SendStringBuf, ref ReceiveStringBuf);

                InitiateMessageSend(ControlArea.Log,
                                                             MessageTypes.ADD_QRCT_MESSAGE,
                                                             "SEND: " + SendStringBuf);
                InitiateMessageSend(ControlArea.Log,
                                                             MessageTypes.ADD_QRCT_MESSAGE,
                                                             "REC: " + ReceiveStringBuf);

                //Reset buffers every time before calling the API
                SendStringBuf = String.Empty;
                ReceiveStringBuf = String.Empty;

                // Send the QMSL command and get the response
                rsp = TargetFactory.Target.MSMMDMTarget.CallAPI(btnSecondarySetRxOnOff.Tag.ToString(),
                                                        ref SendStringBuf, ref ReceiveStringBuf,
                                                        CommandObjectParser.GetSortedListFromCommandObject(this.SecondaryBurstRxOnOff), this.SecondaryBurstRxOnOff,
                                                        null, null);

                // The request string is logged before the response code is checked.
                InitiateMessageSend(ControlArea.Log,
                                                         MessageTypes.ADD_QRCT_MESSAGE,
                                                         "SEND: " + SendStringBuf);

                // Success logs the reply; any other response logs the Tag's API name as failed.
                if (rsp == (byte)ResponseType.SUCCESS_RSP) // Process only of success CF9 is received
                {
                    InitiateMessageSend(ControlArea.Log,
                                                         MessageTypes.ADD_QRCT_MESSAGE,
                                                         "REC: " + ReceiveStringBuf);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log,
                                          MessageTypes.ADD_QRCT_MESSAGE,
                                          "Failed: " + btnSecondarySetRxOnOff.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                // A Failed line is always logged; the exception message is added only for
                // QMSL_CommandCenter.
                InitiateMessageSend(ControlArea.Log,
                                   MessageTypes.ADD_QRCT_MESSAGE,
                                   "Failed: " + btnSecondarySetRxOnOff.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log,
                                   MessageTypes.ADD_QRCT_MESSAGE, ex.Message);
                }
            }
        }

        /// <summary>
        /// Switches to TDSCDMA_RX1, then sends QLIB_FTM_SET_SECONDARY_CHAIN with the action chosen
        /// in SecChain. There is no try/catch, so conversion or call exceptions leave the handler.
        /// </summary>
        private void btnSetSecondaryChain_Click(object sender, RoutedEventArgs e)
        {
            byte rsp = 0;

            //Set Mode ID
            String SendStringBuf = String.Empty;
            String ReceiveStringBuf = String.Empty;

            rsp = this.FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.TDSCDMA_RX1, ref SendStringBuf, ref ReceiveStringBuf);

            InitiateMessageSend(ControlArea.Log,
                                                         MessageTypes.ADD_QRCT_MESSAGE,
                                                         "SEND: " + SendStringBuf);
            InitiateMessageSend(ControlArea.Log,
                                                         MessageTypes.ADD_QRCT_MESSAGE,
                                                         "REC: " + ReceiveStringBuf);

            String FTMBaseName = "QLIB_FTM_SET_SECONDARY_CHAIN";

            // Example: a selection whose text is "1" gives Chain = 1; text above 255 throws
            // OverflowException and non-numeric text throws FormatException.
            ChainIn.Chain = Convert.ToByte(SecChain.ToString());
            
            // Send the QMSL command and get the response
            rsp = TargetFactory.Target.MSMMDMTarget.CallAPI(FTMBaseName, ref SendStringBuf, ref ReceiveStringBuf,
                                                            CommandObjectParser.GetSortedListFromCommandObject(this.ChainIn), this.ChainIn,
                                                            null, null);

            // SEND is logged whether or not the call succeeded.
            InitiateMessageSend(ControlArea.Log,
                                                     MessageTypes.ADD_QRCT_MESSAGE,
                                                     "SEND: " + SendStringBuf);

            // Success logs the reply; any other response logs "Failed:" with
            // QLIB_FTM_SET_SECONDARY_CHAIN.
            if (rsp == (byte)ResponseType.SUCCESS_RSP) // Process only of success CF9 is received
            {
                InitiateMessageSend(ControlArea.Log,
                                                     MessageTypes.ADD_QRCT_MESSAGE,
                                                     "REC: " + ReceiveStringBuf);
            }
            else
            {
                InitiateMessageSend(ControlArea.Log,
                                                     MessageTypes.ADD_QRCT_MESSAGE,
                                                     "Failed: " + FTMBaseName);
            }
        }

        #endregion Event Handlers
    }

    #region Structures

    /// <summary>
    /// Command structure with a single byte property, ApiVersion.
    /// </summary>
    class ThermIn
    {
        /// <summary>
        /// The Order attribute gives ApiVersion position 1, the only position in this structure.
        /// </summary>
        [Order(1)]
        public byte ApiVersion { get; set; }
    }

    #endregion Structures
}
