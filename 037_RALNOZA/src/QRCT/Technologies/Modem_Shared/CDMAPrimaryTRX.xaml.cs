/*
 * Runs CDMA primary and secondary-chain RF tests from a WPF panel. The constructor creates view
 * models and command objects and binds them to named XAML elements. Each button handler first
 * sends an FTM mode ID (CDMA_PRIMARY or CDMA_SECONDARY) through FTMSetModeID, then calls one named
 * API on TargetFactory.Target.MSMMDMTarget.CallAPI with input and output command objects flattened
 * by CommandObjectParser. Every request and response goes to the log area through
 * InitiateMessageSend, so that property must be assigned before any button is clicked. A return of
 * 1 from CallAPI counts as success, and incoming messages are never handled here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using FTMSetModeID = RALNOZA.QRCT.Technologies.Cellular.Common.FTMSetModeID;
using ULChannelIn = RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common.ULChannelIn;
using CommandObjectParser = RALNOZA.QRCT.Technologies.Cellular.Common.CommandObjectParser;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    /// <summary>
    /// Interaction logic for CDMAPrimaryTRX.xaml
    /// </summary>
    public partial class CDMAPrimaryTRX : System.Windows.Controls.UserControl, ICommunication
    {
        #region MessageHandling
        private Delegate messageSendDelegate;

        /// <summary>
        /// Write-only. The value is stored in messageSendDelegate, while every send in this control
        /// goes through InitiateMessageSend instead.
        /// </summary>
        public Delegate MessageSendDelegate
        {
            set { this.messageSendDelegate = value; }
        }

        /// <summary>
        /// Command objects and view models are created once in the constructor and reused on every
        /// click. Values set by one handler, such as FreqIn or ChainIn.Chain, stay in place until
        /// the next handler overwrites them.
        /// </summary>
        private RFModeIn RFModeIn { get; set; }
        private QComboBoxViewModel RfMode { get; set; }
        private FTMSetModeID FTMSetModeID { get; set; }
        private FreqIn FreqIn { get; set; }
        private FreqOut FreqOut { get; set; }
        private RxLevelOut RxLevelOut { get; set; }
        private RxLevelOut SecondaryRxLevelOut { get; set; }
        private TxPowerIn TxPowerIn { get; set; }
        private ULChannelIn ULChannelIn { get; set; }
        private QComboBoxViewModel SecChain { get; set; }
        private QComboBoxViewModel SecondaryChainMode { get; set; }
        private ChainIn ChainIn { get; set; }

        #region OnMessageRecieved

        /// <summary>
        /// Returns false for every messageType and ignores suppliedData, so the caller learns that
        /// this control consumed nothing.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            bool messageHandled = false;
            return messageHandled;
        }

        #endregion

        /// <summary>
        /// Same signature as SendMessage, so SendMessage can be wrapped and handed to the
        /// FrequencyAdjust child control.
        /// </summary>
        private delegate void DelegateMessageSend(ControlArea controlArea, String messageType, Object suppliedData);

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Reads InitiateMessageSend on each call rather than capturing it. Because of this, the
        /// child control keeps working even though the host assigns the property after
        /// construction.
        /// </summary>
        private void SendMessage(ControlArea controlArea, String messageType, Object suppliedData)
        {
            this.InitiateMessageSend(controlArea, messageType, suppliedData);
        }
        #endregion


        /// <summary>
        /// Constructor for CDMAPrimaryTRX user control
        /// </summary>
        public CDMAPrimaryTRX()
        {
            // Required to initialize variables
            this.InitializeComponent();

            // RF Mode ComboBox Settings
            RfMode = new QComboBoxViewModel();
            // Fills the combo box view model from the CDMARFMode constants. The selection is later
            // read back by parsing RfMode.ToString() in btnSetRFMode_Click and
            // btnSetChannel_Click.
            RfMode.SetComboBoxDataContext<Constants.CDMARFMode>();
            this.cmbRFMode.DataContext = this.RfMode;

            // Initialize Abstractions
            this.FTMSetModeID = new FTMSetModeID();

            // RxLevel Settings
            this.RxLevelOut = new RxLevelOut();
            // Both Rx level objects are initialised before binding, so the four text blocks have
            // values to show before the first reading arrives.
            this.RxLevelOut.Init();
            this.tblRxLevelAgc.DataContext = this.RxLevelOut;
            this.tblRxLeveldB10.DataContext = this.RxLevelOut;
            //Do also the same for the secoundary reg.
            SecondaryRxLevelOut = new RxLevelOut();
            SecondaryRxLevelOut.Init();
            this.tblSecondaryRxLevelAgc.DataContext = SecondaryRxLevelOut;
            this.tblSecondaryRxLeveldB10.DataContext = SecondaryRxLevelOut;

            // TX Settings
            this.TxPowerIn = new TxPowerIn();
            // The checkbox and the power text box share one TxPowerIn. Together they fill the
            // single input object that btnSetTxPower_Click sends.
            this.chkEnable.DataContext = this.TxPowerIn;
            this.txbTxPower.DataContext = this.TxPowerIn;

            // Frequency Settings
            DelegateMessageSend fa_dms = new DelegateMessageSend(SendMessage);
            // Log messages from FrequencyAdjust are routed through this control's SendMessage, and
            // so reach the same InitiateMessageSend sink.
            this.FrequencyAdjust.MessageSendDelegate = fa_dms;
            this.FrequencyAdjust.ModeID = 0;
            this.RFModeIn = new RFModeIn();
            this.ChainIn = new ChainIn();

            // ULChannelIn is bound to txbUlChannel, so the typed channel becomes the input to
            // QLIB_FTM_SET_CHAN. Its Channel value also seeds FreqIn.Channel.
            this.ULChannelIn = new ULChannelIn();
            this.txbUlChannel.DataContext = this.ULChannelIn;
            this.FreqIn = new FreqIn();
            this.FreqOut = new FreqOut();
            // FreqOut is the output object of Helper_CalculateFrequency. Whatever that call writes
            // into it appears in both the Tx and Rx frequency text blocks.
            this.tblTxUHF.DataContext = this.FreqOut;
            this.tblRxUHF.DataContext = this.FreqOut;

            //Chain Modes ComboBox Settings
            this.SecondaryChainMode = new QComboBoxViewModel();
            // The chain-mode combo box is fed from FTM_CDMA_SCND_CHAIN_MODE, and its parsed value
            // goes into ChainIn.Chain in btnSecondaryChainMode_Click.
            this.SecondaryChainMode.SetComboBoxDataContext<Constants.FTM_CDMA_SCND_CHAIN_MODE>();
            this.cmbChainMode.DataContext = this.SecondaryChainMode;

            //Secondary chain on/off, sent by btnSetSecondaryChain_Click
            this.SecChain = new QComboBoxViewModel();
            // SecChain is filled from the TxAction constants but gets no DataContext binding here.
            // btnSetSecondaryChain_Click reads it only through ToString().
            this.SecChain.SetComboBoxDataContext<Constants.TxAction>();
        }

        /// <summary>
        /// #12. API:FTM_SET_MODE. Set the UE to operate in a specified FTM_MODE_ID which is the main FTM Mode
        /// </summary>
        private void btnSetRFMode_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Set the mode to CDMA
            byte ret;
            string strRequest = string.Empty;
            string strResponse = string.Empty;
            // The first step always switches the target to CDMA_PRIMARY. The request and response
            // strings are logged as they come back, because ret is reassigned by the next call
            // before anyone reads it.
            ret = FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.CDMA_PRIMARY, ref strRequest, ref strResponse);
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strRequest); ;
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strResponse); ;

            //Then look which RF Mode to set
            strRequest = string.Empty;
            strResponse = string.Empty;
            string CommandName = "QLIB_FTM_SET_MODE";
            // The selected RF mode is parsed from the view model's string form. For example, "10"
            // gives RFMode 10. A non-numeric string or one outside the Int16 range throws, and
            // this handler has no catch around the conversion.
            RFModeIn.RFMode = Convert.ToInt16(RfMode.ToString());
            // RFModeIn is passed as the input pair, with a sorted list from CommandObjectParser
            // and the object itself. Both output arguments are null because the mode change
            // returns no fields.
            ret = TargetFactory.Target.MSMMDMTarget.CallAPI(CommandName, ref strRequest, ref strResponse, CommandObjectParser.GetSortedListFromCommandObject(RFModeIn), RFModeIn, null, null);
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strRequest);
            // Only a return of exactly 1 logs the response. Any other value logs the command name
            // as failed.
            if (ret == 1) this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strResponse);
            else this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + CommandName);
        }

        /// <summary>
        /// Event triggered when the Set Chans button is clicked
        /// </summary>
        private void btnSetChannel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            TriLogger.Instance.LogDebug("Target | btnSetChannel_Click Function Called", "ModuleCDMA:Shared");

            // Holds the name of the step in progress, so the catch block can report which call
            // failed. If SetModeID throws before the first assignment, the log reads "Failed: ()".
            string function = string.Empty;

            try
            {
                byte ret;
                string requestStr = string.Empty;
                string responseStr = string.Empty;


                // Setting Mode info
                ret = FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.CDMA_PRIMARY, ref requestStr, ref responseStr);
                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + requestStr);
                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseStr);


                // Set Valid_FIN_CH input and get FDD_TX_CF output
                requestStr = string.Empty;
                responseStr = string.Empty;

                // The name is set before the conversions below. As a result, a FormatException
                // from parsing RfMode or the channel is reported as "Failed:
                // Helper_CalculateFrequency()".
                function = "Helper_CalculateFrequency";
                FreqIn.RfMode = Convert.ToInt32(RfMode.ToString());
                // The UL channel is copied from ULChannelIn into FreqIn. FreqIn then carries both
                // the RF mode and the channel to the frequency helper and again to the validity
                // check further down.
                FreqIn.Channel = Convert.ToInt64(ULChannelIn.Channel);
                // Sends FreqIn as input and FreqOut as output, so the calculated frequencies can
                // land in the object bound to tblTxUHF and tblRxUHF.
                ret = TargetFactory.Target.MSMMDMTarget.CallAPI(function, ref requestStr, ref responseStr, CommandObjectParser.GetSortedListFromCommandObject(this.FreqIn), this.FreqIn, CommandObjectParser.GetSortedListFromCommandObject(this.FreqOut), this.FreqOut);

                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + requestStr);
                if (ret == 1) { this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseStr); }
                else {
                    // A failed step is logged and execution moves on. The channel set and the
                    // validity check still run even when the frequency calculation returns
                    // something other than 1.
                    this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + function);
                }

                // Now set the param with approved value
                requestStr = string.Empty;
                responseStr = string.Empty;

                function = "QLIB_FTM_SET_CHAN";
                // Sends ULChannelIn as the only input pair, so the channel sent is whatever
                // txbUlChannel last bound into it.
                ret = TargetFactory.Target.MSMMDMTarget.CallAPI(function, ref requestStr, ref responseStr, CommandObjectParser.GetSortedListFromCommandObject(this.ULChannelIn), ULChannelIn);

                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + requestStr);
                if (ret == 1) { this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseStr); }
                else {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + function);
                }

                requestStr = string.Empty;
                responseStr = string.Empty;

                function = "Helper_IsValidULChannel";
                // Reuses the FreqIn filled earlier in this handler, so the check covers the same
                // RF mode and channel just used for the frequency calculation.
                ret = TargetFactory.Target.MSMMDMTarget.CallAPI(function, ref requestStr, ref responseStr, CommandObjectParser.GetSortedListFromCommandObject(this.FreqIn), this.FreqIn);

                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + requestStr);
                if (ret == 1) { this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseStr); }
                else {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + function);
                }
            }
            catch (Exception ex)
            {
                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + function + "()");
                // The exception text is added to the log only when its Source is
                // "QMSL_CommandCenter". Any other exception leaves just the "Failed:" line.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }

            TriLogger.Instance.LogDebug("Target | btnSetChannel_Click Function Closed", "ModuleCDMA:Shared");
        }

        // Event triggered when the Set Tx Power button is clicked
        private void btnSetTxPower_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            TriLogger.Instance.LogDebug("Target | btnSetTxPower_Click Function Called", "ModuleCDMA:Shared");

            try
            {
                byte ret = 0;
                string requestStr = string.Empty;
                string responseStr = string.Empty;


                // Setting Mode info
                ret = FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.CDMA_PRIMARY, ref requestStr, ref responseStr);
                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + requestStr);
                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseStr);


                requestStr = string.Empty;
                responseStr = string.Empty;

                // The API name comes from the button's Tag, so the command sent is fixed in
                // markup. The Tag must be set, otherwise ToString() throws and the catch below
                // throws again when it reads the same Tag.
                ret = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnSetTxPower.Tag.ToString(), ref requestStr, ref responseStr, CommandObjectParser.GetSortedListFromCommandObject(this.TxPowerIn), this.TxPowerIn);

                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + requestStr);
                if (ret == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseStr);
                }
                else
                {
                    // Failure messages reuse the Tag text, so the log names the same command that
                    // was attempted.
                    this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + this.btnSetTxPower.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + this.btnSetTxPower.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }

            TriLogger.Instance.LogDebug("Target | btnSetTxPower_Click Function Closed", "ModuleCDMA:Shared");
        }

        private void btnSetSecondaryChain_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Set the mode to CDMA
            byte ret;
            string strRequest = string.Empty;
            string strResponse = string.Empty;
            // Secondary-chain operations switch the target to CDMA_SECONDARY first, unlike the Tx
            // and primary Rx handlers, which use CDMA_PRIMARY.
            ret = FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.CDMA_SECONDARY, ref strRequest, ref strResponse);
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strRequest); ;
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strResponse); ;

            //Then set the secondary chain
            strRequest = string.Empty;
            strResponse = string.Empty;
            string CommandName = "QLIB_FTM_SET_SECONDARY_CHAIN";
            // Convert.ToByte accepts only 0 to 255, so a selection string such as "300" throws an
            // OverflowException. A value such as "1" becomes Chain 1, widened to UInt16.
            ChainIn.Chain = Convert.ToByte(this.SecChain.ToString());
            // ChainIn is the only input and nothing is read back. The same command name and object
            // are also used by btnSecondaryChainMode_Click.
            ret = TargetFactory.Target.MSMMDMTarget.CallAPI(CommandName, ref strRequest, ref strResponse, CommandObjectParser.GetSortedListFromCommandObject(ChainIn), ChainIn, null, null);
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strRequest);
            if (ret == 1) this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strResponse);
            else this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + CommandName);
        }

        private void btnRxLevel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            TriLogger.Instance.LogDebug("Target | btnRxLevel_Click Function Called", "ModuleCDMA:Shared");

            try
            {
                byte ret = 0;
                string requestStr = string.Empty;
                string responseStr = string.Empty;

                // Setting Mode info
                ret = FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.CDMA_PRIMARY, ref requestStr, ref responseStr);
                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + requestStr);
                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseStr);

                requestStr = string.Empty;
                responseStr = string.Empty;

                // No input pair is sent. RxLevelOut is passed as the output object, and since it
                // is the DataContext of tblRxLevelAgc and tblRxLeveldB10, any values written into
                // it appear there.
                ret = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnRxLevel.Tag.ToString(), ref requestStr, ref responseStr, null, null, CommandObjectParser.GetSortedListFromCommandObject(this.RxLevelOut), this.RxLevelOut);

                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + requestStr);
                if (ret == 1) { this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseStr); }
                else { this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + this.btnRxLevel.Tag.ToString()); }
            }
            catch (Exception ex)
            {
                // Reached for any exception in the try block, including a null Tag on btnRxLevel.
                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + this.btnRxLevel.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }

            TriLogger.Instance.LogDebug("Target | btnRxLevel_Click Function Closed", "ModuleCDMA:Shared");
        }

        // Event triggered when the SecondaryRx level buttun is clicked
        private void btnSecondaryRxLevel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            TriLogger.Instance.LogDebug("Target | btnSecondaryRxLevel_Click Function Called", "ModuleCDMA:Shared");

            try
            {
                byte ret = 0;
                string requestStr = string.Empty;
                string responseStr = string.Empty;

                // Setting Mode info
                ret = FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.CDMA_SECONDARY, ref requestStr, ref responseStr);
                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + requestStr);
                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseStr);

                requestStr = string.Empty;
                responseStr = string.Empty;

                // Mirrors btnRxLevel_Click, but takes the command name from
                // btnSecondaryRxLevel.Tag and writes into the secondary text blocks' object.
                ret = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnSecondaryRxLevel.Tag.ToString(), ref requestStr, ref responseStr, null, null, CommandObjectParser.GetSortedListFromCommandObject(this.SecondaryRxLevelOut), this.SecondaryRxLevelOut);

                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + requestStr);
                if (ret == 1) { this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseStr); }
                else { this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + this.btnSecondaryRxLevel.Tag.ToString()); }
            }
            catch (Exception ex)
            {
                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + this.btnSecondaryRxLevel.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }

            TriLogger.Instance.LogDebug("Target | btnSecondaryRxLevel_Click Function Closed", "ModuleCDMA:Shared");
        }

        private void btnSecondaryChainMode_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Set the mode to CDMA
            byte ret;
            string strRequest = string.Empty;
            string strResponse = string.Empty;
            // Switches to CDMA_SECONDARY before the chain command, in the same order as
            // btnSetSecondaryChain_Click.
            ret = FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.CDMA_SECONDARY, ref strRequest, ref strResponse);
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strRequest); ;
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strResponse); ;

            //Then set the secondary chain mode
            strRequest = string.Empty;
            strResponse = string.Empty;
            string CommandName = "QLIB_FTM_SET_SECONDARY_CHAIN";
            // Convert.ToUInt16 takes the full 0 to 65535 range, so a mode value that
            // btnSetSecondaryChain_Click would reject as too large for a byte is still accepted
            // here.
            ChainIn.Chain = Convert.ToUInt16(SecondaryChainMode.ToString());
            // Sends the same QLIB_FTM_SET_SECONDARY_CHAIN command as the secondary chain button.
            // Only the source of ChainIn.Chain differs: the chain-mode combo box here, SecChain
            // there.
            ret = TargetFactory.Target.MSMMDMTarget.CallAPI(CommandName, ref strRequest, ref strResponse, CommandObjectParser.GetSortedListFromCommandObject(ChainIn), ChainIn, null, null);
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strRequest);
            if (ret == 1) this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strResponse);
            else this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + CommandName);
        }
    }

    /// <summary>
    /// Input command object for QLIB_FTM_SET_SECONDARY_CHAIN. Its single Chain property is written
    /// by both secondary-chain handlers, so the last handler to run decides the value held.
    /// </summary>
    internal class ChainIn
    {
        #region Constructors

        public ChainIn() { }
        #endregion
        #region Properties
        /// <summary>
        /// Chain is the only property with an Order attribute, and this object is the one passed to
        /// CommandObjectParser.GetSortedListFromCommandObject before each chain call.
        /// </summary>
        [Order(1)]
        public UInt16 Chain { get; set; }
        #endregion
    }
}
