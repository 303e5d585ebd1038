/*
 * WPF user control that lets an operator run GSM RF test commands on a connected target and see
 * the results. The constructor creates one parameter object per command, plus combo-box view
 * models, and binds them to the XAML controls, so values typed in the UI land directly in the
 * objects that are sent. Each click handler puts the target into GSM_RF mode through FTMSetModeID,
 * reads any combo selections into its parameter object, and calls
 * TargetFactory.Target.MSMMDMTarget.CallAPI with the API name and the object flattened by
 * CommandObjectParser. The sent command and the reply or a failure line are then passed to
 * SendMessage for the Log area. The parameter objects live for the life of the control, so values
 * persist between clicks, and InitiateMessageSend must be set before any button is used.
 */
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies;
using RALNOZA.QRCT.Technologies.FTM_RF_Debug.Legacy.GSM;
using RALNOZA.QRCT.ModuleLib.Helpers;
using FTMSetModeID = RALNOZA.QRCT.Technologies.Cellular.Common.FTMSetModeID;
using ULChannelIn = RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common.ULChannelIn;
using CommandObjectParser = RALNOZA.QRCT.Technologies.Cellular.Common.CommandObjectParser;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    /// <summary>
    /// Interaction logic for GSMPrimaryCell.xaml
    /// </summary>
    public partial class GSMPrimaryCell : UserControl, ICommunication
    {
        /// <summary>
        /// Setter only: the value is stored in messageSendDelegate, and logging in this class goes
        /// through InitiateMessageSend instead.
        /// </summary>
        public Delegate MessageSendDelegate { set { this.messageSendDelegate = value; } }
        private Delegate messageSendDelegate;
        /// <summary>
        /// Single mode-setting helper shared by all click handlers; each one calls SetModeID with
        /// QMSL_FTM_MODE_ID.GSM_RF before its own API call.
        /// </summary>
        private FTMSetModeID FTMSetModeID { get; set; }

        /// <summary>
        /// Channel entered in txbUlChannel; read by btnSetChannel_Click both as the
        /// QLIB_FTM_SET_CHAN argument and to fill FreqIn.Channel.
        /// </summary>
        private ULChannelIn ULChannelIn { get; set; }
        /// <summary>
        /// Input for Helper_CalculateFrequency and Helper_IsValidULChannel; its RfMode and Channel
        /// are copied from the UI on each channel click.
        /// </summary>
        private FreqIn FreqIn { get; set; }
        /// <summary>
        /// Output of Helper_CalculateFrequency; tblTxFreq and tblRxFreq are bound to it.
        /// </summary>
        private FreqOut FreqOut { get; set; }
        private ModeIn ModeIn { get; set; }
        /// <summary>
        /// Combo model for cmbRFMode; its string form is parsed as the RF mode number by both the
        /// channel and the RF mode handlers.
        /// </summary>
        private QComboBoxViewModel RfMode { get; set; }

        private GainRangeIn GainRangeIn { get; set; }
        /// <summary>
        /// Shared by the burst Rx and continuous Rx handlers: txbSlotNumber is bound to it, and
        /// each handler overwrites Func before sending.
        /// </summary>
        private BurstRxIn BurstRxIn { get; set; }
        private RSSIOut RSSIOut { get; set; }
        private RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel LNARange { get; set; }
        private PADACIn PADACIn { get; set; }
        private PADeltaIn PADeltaIn { get; set; }
        private PAStopDeltaIn PAStopDeltaIn { get; set; }
        private TxPowerLevelIn TxPowerLevelIn { get; set; }
        private QComboBoxViewModel PowerLevel { get; set; }
        private PAProfileIn PAProfileIn { get; set; }
        private SweepIn SweepIn { get; set; }
        /// <summary>
        /// Scratch list that btnSetMatrix_Click fills with the eight slot objects, sends one by
        /// one, then clears.
        /// </summary>
        private List<MatrixIn> MatrixInList { get; set; }
        private PrxDrxRSSIOut PrxDrxRSSIOut { get; set; }
        private RFModeIn RFModeIn { get; set; }

        /// <summary>
        /// ActiveSlot and ActiveSlot1 to ActiveSlot7 back cmbActive to cmbActive7, one per frame
        /// slot 0 to 7; the suffix matches the MatrixIn object and Slot number they feed.
        /// </summary>
        private QComboBoxViewModel ActiveSlot { get; set; }
        private QComboBoxViewModel ActiveSlot1 { get; set; }
        private QComboBoxViewModel ActiveSlot2 { get; set; }
        private QComboBoxViewModel ActiveSlot3 { get; set; }
        private QComboBoxViewModel ActiveSlot4 { get; set; }
        private QComboBoxViewModel ActiveSlot5 { get; set; }
        private QComboBoxViewModel ActiveSlot6 { get; set; }
        private QComboBoxViewModel ActiveSlot7 { get; set; }
        /// <summary>
        /// MCS and MCS1 to MCS7 back cmbMcs to cmbMcs7 and feed the MCS field of the matching
        /// slot's MatrixIn.
        /// </summary>
        private QComboBoxViewModel MCS { get; set; }
        private QComboBoxViewModel MCS1 { get; set; }
        private QComboBoxViewModel MCS2 { get; set; }
        private QComboBoxViewModel MCS3 { get; set; }
        private QComboBoxViewModel MCS4 { get; set; }
        private QComboBoxViewModel MCS5 { get; set; }
        private QComboBoxViewModel MCS6 { get; set; }
        private QComboBoxViewModel MCS7 { get; set; }
        private ThermIn ThermIn { get; set; }
        private ThermOut ThermOut { get; set; }
        /// <summary>
        /// Parameters for both the burst and continuous transmit calls; its DataSource is refreshed
        /// from the DataSource combo just before each call.
        /// </summary>
        private TransmitIn TransmitIn { get; set; }
        private QComboBoxViewModel DataSource { get; set; }

        private GainRangeOut GainRangeOut { get; set; }
        /// <summary>
        /// MatrixIn and MatrixIn1 to MatrixIn7 hold one frame slot each; txbdBm to txbdBm7 are
        /// bound to them, and the matrix handler sets Active, MCS and Slot.
        /// </summary>
        private MatrixIn MatrixIn { get; set; }
        private MatrixIn MatrixIn1 { get; set; }
        private MatrixIn MatrixIn2 { get; set; }
        private MatrixIn MatrixIn3 { get; set; }
        private MatrixIn MatrixIn4 { get; set; }
        private MatrixIn MatrixIn5 { get; set; }
        private MatrixIn MatrixIn6 { get; set; }
        /// <summary>
        /// In and out objects for the frequency adjust call whose API name comes from the button's
        /// Tag.
        /// </summary>
        private FreqAdjustmentIn FreqAdjustmentIn { get; set; }
        private FreqAdjustmentOut FreqAdjustmentOut { get; set; }
        private MatrixIn MatrixIn7 { get; set; }
        /// <summary>
        /// Input and output for QLIB_FTM_GSM_SETUP_RX_BURST_FOR_EXPECTED_PWR; txbRxBursts and
        /// txbDLPower edit the input.
        /// </summary>
        private LNAStateIn LNAStateIn { get; set; }
        private LNAStateOut LNAStateOut { get; set; }
        /// <summary>
        /// Output of QLIB_FTM_GSM_GET_MEAS_PWR, shown through tblDLPower and tblRSSI.
        /// </summary>
        private MeasurePowerOut MeasurePowerOut { get; set; }

        /// <summary>
        /// ICommunication entry point for incoming messages; it takes no action and returns false
        /// whatever messageType or suppliedData is passed.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            bool actionOccurred = false;

            return actionOccurred;
        }

        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);

        /// <summary>
        /// Host-supplied callback that carries log messages out of this control; SendMessage
        /// invokes it directly, so it must be assigned before any button is clicked.
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend
        {
            get;
            set;
        }

        /// <summary>
        /// Single funnel for all logging in this class; every handler passes ControlArea.Log with
        /// Constants.ADD_QRCT_MESSAGE and a text prefixed "SEND: ", "REC: " or "Failed: ".
        /// </summary>
        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            InitiateMessageSend(controlArea, messageType, suppliedData);
        }

        public GSMPrimaryCell()
        {
            // Runs first so the named XAML controls exist before DataContexts are assigned to them
            // below.
            InitializeComponent();

            this.FTMSetModeID = new FTMSetModeID();

            this.ULChannelIn = new ULChannelIn();
            // Binding the text box to the same object that is later passed to CallAPI means no
            // copying is needed when the channel is sent.
            txbUlChannel.DataContext = this.ULChannelIn;

            this.FreqIn = new FreqIn();
            this.FreqOut = new FreqOut();
            tblTxFreq.DataContext = this.FreqOut;
            tblRxFreq.DataContext = this.FreqOut;

            RfMode = new QComboBoxViewModel();
            // Loads the combo items from the Constants.GSMRFMode type; the same pattern fills the
            // power level, slot, MCS and data source combos below.
            RfMode.SetComboBoxDataContext<Constants.GSMRFMode>();
            cmbRFMode.DataContext = RfMode;

            this.ModeIn = new ModeIn();

            this.BurstRxIn = new BurstRxIn();

            this.RSSIOut = new RSSIOut();
            tblRSSI.DataContext = this.RSSIOut;

            this.PADACIn = new PADACIn();
            this.PADeltaIn = new PADeltaIn();
            this.PAStopDeltaIn = new PAStopDeltaIn();
            this.TxPowerLevelIn = new TxPowerLevelIn();
            this.PowerLevel = new QComboBoxViewModel();
            PowerLevel.SetComboBoxDataContext<Constants.GSMPCL>();
            this.PAProfileIn = new PAProfileIn();

            // Starts empty; btnSetMatrix_Click relies on it being empty at the start of each
            // click.
            MatrixInList = new List<MatrixIn>();

            // Sixteen near-identical blocks follow, eight slot combos and eight MCS combos; each
            // model is bound to the combo with the same suffix, and a changed suffix pairs the
            // wrong combo with the wrong slot.
            ActiveSlot = new QComboBoxViewModel();
            ActiveSlot.SetComboBoxDataContext<Constants.GSMActiveSlot>();
            cmbActive.DataContext = ActiveSlot;

            ActiveSlot1 = new QComboBoxViewModel();
            ActiveSlot1.SetComboBoxDataContext<Constants.GSMActiveSlot>();
            cmbActive1.DataContext = ActiveSlot1;

            ActiveSlot2 = new QComboBoxViewModel();
            ActiveSlot2.SetComboBoxDataContext<Constants.GSMActiveSlot>();
            cmbActive2.DataContext = ActiveSlot2;

            ActiveSlot3 = new QComboBoxViewModel();
            ActiveSlot3.SetComboBoxDataContext<Constants.GSMActiveSlot>();
            cmbActive3.DataContext = ActiveSlot3;

            ActiveSlot4 = new QComboBoxViewModel();
            ActiveSlot4.SetComboBoxDataContext<Constants.GSMActiveSlot>();
            cmbActive4.DataContext = ActiveSlot4;

            ActiveSlot5 = new QComboBoxViewModel();
            ActiveSlot5.SetComboBoxDataContext<Constants.GSMActiveSlot>();
            cmbActive5.DataContext = ActiveSlot5;

            ActiveSlot6 = new QComboBoxViewModel();
            ActiveSlot6.SetComboBoxDataContext<Constants.GSMActiveSlot>();
            cmbActive6.DataContext = ActiveSlot6;

            ActiveSlot7 = new QComboBoxViewModel();
            ActiveSlot7.SetComboBoxDataContext<Constants.GSMActiveSlot>();
            cmbActive7.DataContext = ActiveSlot7;

            MCS = new QComboBoxViewModel();
            MCS.SetComboBoxDataContext<Constants.GSMMCS>();
            cmbMcs.DataContext = MCS;

            MCS1 = new QComboBoxViewModel();
            MCS1.SetComboBoxDataContext<Constants.GSMMCS>();
            cmbMcs1.DataContext = MCS1;

            MCS2 = new QComboBoxViewModel();
            MCS2.SetComboBoxDataContext<Constants.GSMMCS>();
            cmbMcs2.DataContext = MCS2;

            MCS3 = new QComboBoxViewModel();
            MCS3.SetComboBoxDataContext<Constants.GSMMCS>();
            cmbMcs3.DataContext = MCS3;

            MCS4 = new QComboBoxViewModel();
            MCS4.SetComboBoxDataContext<Constants.GSMMCS>();
            cmbMcs4.DataContext = MCS4;

            MCS5 = new QComboBoxViewModel();
            MCS5.SetComboBoxDataContext<Constants.GSMMCS>();
            cmbMcs5.DataContext = MCS5;

            MCS6 = new QComboBoxViewModel();
            MCS6.SetComboBoxDataContext<Constants.GSMMCS>();
            cmbMcs6.DataContext = MCS6;

            MCS7 = new QComboBoxViewModel();
            MCS7.SetComboBoxDataContext<Constants.GSMMCS>();
            cmbMcs7.DataContext = MCS7;

            this.TransmitIn = new TransmitIn();
            DataSource = new QComboBoxViewModel();
            DataSource.SetComboBoxDataContext<Constants.FTM_GSM_TX_DATA_SOURCE>();
            cmbDataSource.DataContext = DataSource;
            // Four transmit controls share TransmitIn as their DataContext, so the burst and
            // continuous transmit calls both send whatever was last entered here.
            chkInfiniteBurst.DataContext = this.TransmitIn;
            txbTxBurstSlotNumber.DataContext = this.TransmitIn;
            txbTSCIndex.DataContext = this.TransmitIn;
            txbNumberOfBurst.DataContext = this.TransmitIn;

            this.PrxDrxRSSIOut = new PrxDrxRSSIOut();
            // Both PRx and DRx RSSI text blocks read from one output object filled by
            // QLIB_FTM_GET_GSM_PRX_DRX_RSSI.
            tblPRXRSSI.DataContext = this.PrxDrxRSSIOut;
            tblDRXRSSI.DataContext = this.PrxDrxRSSIOut;

            // One power text box per slot: txbdBm edits slot 0, txbdBm1 slot 1, and so on to
            // txbdBm7 for slot 7.
            this.MatrixIn = new MatrixIn();
            txbdBm.DataContext = this.MatrixIn;

            this.MatrixIn1 = new MatrixIn();
            txbdBm1.DataContext = this.MatrixIn1;

            this.MatrixIn2 = new MatrixIn();
            txbdBm2.DataContext = this.MatrixIn2;

            this.MatrixIn3 = new MatrixIn();
            txbdBm3.DataContext = this.MatrixIn3;

            this.MatrixIn4 = new MatrixIn();
            txbdBm4.DataContext = this.MatrixIn4;

            this.MatrixIn5 = new MatrixIn();
            txbdBm5.DataContext = this.MatrixIn5;

            this.MatrixIn6 = new MatrixIn();
            txbdBm6.DataContext = this.MatrixIn6;

            this.MatrixIn7 = new MatrixIn();
            txbdBm7.DataContext = this.MatrixIn7;

            // BurstRxIn was created earlier but is bound here, after the matrix boxes; the order
            // does not matter, since the object already exists.
            txbSlotNumber.DataContext = this.BurstRxIn;

            this.FreqAdjustmentIn = new FreqAdjustmentIn();
            // Three adjust inputs share one object, so a single CallAPI sends all of them
            // together.
            txbUserAdjust.DataContext = this.FreqAdjustmentIn;
            txbCenterFreq.DataContext = this.FreqAdjustmentIn;
            txbEnableXO.DataContext = this.FreqAdjustmentIn;

            this.FreqAdjustmentOut = new FreqAdjustmentOut();
            // Init is called before the binding so txbTotalAdjust first shows the object in its
            // initialized state.
            this.FreqAdjustmentOut.Init();
            txbTotalAdjust.DataContext = this.FreqAdjustmentOut;

            this.LNAStateIn = new LNAStateIn();
            this.LNAStateOut = new LNAStateOut();
            this.MeasurePowerOut = new MeasurePowerOut();

            txbRxBursts.DataContext = this.LNAStateIn;
            txbDLPower.DataContext = this.LNAStateIn;

            // tblRSSI was given RSSIOut earlier; this later assignment replaces it, so tblRSSI
            // ends up showing MeasurePowerOut.
            tblDLPower.DataContext = this.MeasurePowerOut;
            tblRSSI.DataContext = this.MeasurePowerOut;

            this.RFModeIn = new RFModeIn();
        }

        /// <summary>
        /// Sets GSM_RF mode, then sends QLIB_FTM_SET_SECONDARY_CHAIN with the state of the ChainOn
        /// check box.
        /// </summary>
        private void btnSet_Click(object sender, RoutedEventArgs e)
        {
            byte rc = 0;
            string strCommandSent = string.Empty;
            string strResponse = string.Empty;

            //Call the set mode method
            rc = this.FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.GSM_RF, ref strCommandSent, ref strResponse);

            // The set-mode step logs both SEND and REC without checking rc; the later calls log
            // REC only when rc equals Constants.SUCCESS.
            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);
            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);

            // The strings are passed by ref to each call, so they are reset here before the next
            // call reuses them.
            strCommandSent = string.Empty;
            strResponse = string.Empty;

            string apiName = "QLIB_FTM_SET_SECONDARY_CHAIN";

            // IsChecked is a nullable bool boxed into Convert.ToUInt16(object): checked gives 1,
            // unchecked gives 0, and null (indeterminate) also gives 0.
            this.ModeIn.Mode = Convert.ToUInt16(this.ChainOn.IsChecked);

            rc = TargetFactory.Target.MSMMDMTarget.CallAPI(apiName, ref strCommandSent, ref strResponse,
                CommandObjectParser.GetSortedListFromCommandObject(this.ModeIn), this.ModeIn);

            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);


            // On failure the reply is not logged, only the API name.
            if (rc == Constants.SUCCESS)
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);
            else
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed: " + apiName);
        }

        /// <summary>
        /// Runs four steps in a fixed order: calculate the frequency for the chosen mode and
        /// channel, set GSM_RF mode, set the channel, then check the channel against FreqIn.
        /// </summary>
        private void btnSetChannel_Click(object sender, RoutedEventArgs e)
        {
            // Declared outside the try and updated before each step, so the catch block reports
            // the step that threw.
            string apiName = string.Empty;
            try
            {
                byte rc = 0;
                string strCommandSent = string.Empty;
                string strResponse = string.Empty;

                apiName = "Helper_CalculateFrequency";

                // The combo's string form must be numeric; otherwise Convert throws, the catch
                // logs "Failed: Helper_CalculateFrequency()", and the remaining steps are skipped.
                this.FreqIn.RfMode = Convert.ToInt32(RfMode.ToString());
                this.FreqIn.Channel = Convert.ToInt64(this.ULChannelIn.Channel);


                // Passes both the input object and the FreqOut object with its sorted field list;
                // tblTxFreq and tblRxFreq are bound to FreqOut.
                rc = TargetFactory.Target.MSMMDMTarget.CallAPI(apiName, ref strCommandSent, ref strResponse,
                     CommandObjectParser.GetSortedListFromCommandObject(this.FreqIn), this.FreqIn,
                     CommandObjectParser.GetSortedListFromCommandObject(this.FreqOut), this.FreqOut);

                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);

                if (rc == Constants.SUCCESS)
                    SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);
                else
                    SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed: " + apiName);

                strCommandSent = string.Empty;
                strResponse = string.Empty;

                //Call the set mode method
                rc = this.FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.GSM_RF, ref strCommandSent, ref strResponse);
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);
                strCommandSent = string.Empty;
                strResponse = string.Empty;

                // Sends the ULChannelIn object that txbUlChannel edits, not the FreqIn copy made
                // above.
                apiName = "QLIB_FTM_SET_CHAN";

                rc = TargetFactory.Target.MSMMDMTarget.CallAPI(apiName,
                    ref strCommandSent, ref strResponse, CommandObjectParser.GetSortedListFromCommandObject(this.ULChannelIn),
                    this.ULChannelIn);

                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);

                if (rc == Constants.SUCCESS)
                    SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);
                else
                    SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed: " + apiName);

                strCommandSent = string.Empty;
                strResponse = string.Empty;

                apiName = "Helper_IsValidULChannel";

                // Reuses the FreqIn values set at the start of this click and passes no output
                // object.
                rc = TargetFactory.Target.MSMMDMTarget.CallAPI(apiName, ref strCommandSent, ref strResponse,
                     CommandObjectParser.GetSortedListFromCommandObject(this.FreqIn), this.FreqIn);

                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);

                if (rc == Constants.SUCCESS)
                    SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);
                else
                    SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed: " + apiName);
            }
            catch (System.Exception ex)
            {
                // "()" is appended here, so exception failures can be told apart from non-success
                // return codes, which are logged without it.
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed: " + apiName + "()");

                // The exception message is logged only when its Source is "QMSL_CommandCenter";
                // for any other source, only the failure line appears.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                    SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, ex.Message);
            }
        }

        /// <summary>
        /// Sets GSM_RF mode, then sends QLIB_FTM_SET_TX_ON with no parameter object.
        /// </summary>
        private void btnSetTxOn_Click(object sender, RoutedEventArgs e)
        {
            byte rc = 0;
            string strCommandSent = string.Empty;
            string strResponse = string.Empty;

            //Call the set mode method
            rc = this.FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.GSM_RF, ref strCommandSent, ref strResponse);
            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);
            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);

            // The by-ref strings still hold the set-mode text when passed here, unlike most other
            // handlers, which clear them first.
            string apiName = "QLIB_FTM_SET_TX_ON";
            rc = TargetFactory.Target.MSMMDMTarget.CallAPI(apiName,
                ref strCommandSent, ref strResponse);

            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);

            if (rc == Constants.SUCCESS)
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);
            else
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed: " + apiName);
        }

        /// <summary>
        /// Mirrors btnSetTxOn_Click but sends QLIB_FTM_SET_TX_OFF; the strings are likewise not
        /// cleared between the two calls.
        /// </summary>
        private void btnSetTxOff_Click(object sender, RoutedEventArgs e)
        {
            byte rc = 0;
            string strCommandSent = string.Empty;
            string strResponse = string.Empty;

            //Call the set mode method
            rc = this.FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.GSM_RF, ref strCommandSent, ref strResponse);
            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);
            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);

            string apiName = "QLIB_FTM_SET_TX_OFF";
            rc = TargetFactory.Target.MSMMDMTarget.CallAPI(apiName,
                ref strCommandSent, ref strResponse);

            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);

            if (rc == Constants.SUCCESS)
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);
            else
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed: " + apiName);
        }

        /// <summary>
        /// Sends one burst transmit request built from the bound TransmitIn fields plus the data
        /// source combo.
        /// </summary>
        private void btnSetTxBurst_Click(object sender, RoutedEventArgs e)
        {
            byte rc = 0;
            string strCommandSent = string.Empty;
            string strResponse = string.Empty;

            //Call the set mode method
            rc = this.FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.GSM_RF, ref strCommandSent, ref strResponse);
            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);
            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);

            strCommandSent = string.Empty;
            strResponse = string.Empty;

            string apiName = "QLIB_FTM_SET_TRANSMIT_BURST";

            // The data source is read at click time, so a combo change takes effect on the next
            // send; a non-numeric or out-of-Int16 string throws here, and this handler has no try
            // block.
            this.TransmitIn.DataSource = Convert.ToInt16(DataSource.ToString());

            rc = TargetFactory.Target.MSMMDMTarget.CallAPI(apiName,
                ref strCommandSent, ref strResponse, CommandObjectParser.GetSortedListFromCommandObject(this.TransmitIn),
                this.TransmitIn);

            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);

            if (rc == Constants.SUCCESS)
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);
            else
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed: " + apiName);
        }

        /// <summary>
        /// One handler can serve several buttons: the API name comes from the clicked button's Tag,
        /// so each button wired here must carry a non-null API name in Tag.
        /// </summary>
        private void btnSetFrequencyAdjust_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                byte rc = 0;
                string strCommandSent = string.Empty;
                string strResponse = string.Empty;

                //Call the set mode method
                rc = this.FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.GSM_RF, ref strCommandSent, ref strResponse);
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);
                strCommandSent = string.Empty;
                strResponse = string.Empty;


                // Input and output lists are both passed; txbTotalAdjust is bound to
                // FreqAdjustmentOut.
                rc = TargetFactory.Target.MSMMDMTarget.CallAPI(((Button)sender).Tag.ToString(),
                    ref strCommandSent, ref strResponse, CommandObjectParser.GetSortedListFromCommandObject(this.FreqAdjustmentIn),
                    this.FreqAdjustmentIn,
                    CommandObjectParser.GetSortedListFromCommandObject(this.FreqAdjustmentOut), this.FreqAdjustmentOut);

                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);

                if (rc == Constants.SUCCESS)
                    SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);
                else
                    SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed: " + ((Button)sender).Tag.ToString());
            }
            catch (System.Exception ex)
            {
                // The catch also reads Tag to name the failed call.
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed: " + ((Button)sender).Tag.ToString());

                if (ex.Source.Equals("QMSL_CommandCenter"))
                    SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, ex.Message);
            }
        }

        /// <summary>
        /// Same flow as the burst handler but sends QLIB_FTM_SET_TRANSMIT_CONT with the same
        /// TransmitIn object.
        /// </summary>
        private void btnSetTxCont_Click(object sender, RoutedEventArgs e)
        {
            byte rc = 0;
            string strCommandSent = string.Empty;
            string strResponse = string.Empty;

            //Call the set mode method
            rc = this.FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.GSM_RF, ref strCommandSent, ref strResponse);
            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);
            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);

            strCommandSent = string.Empty;
            strResponse = string.Empty;

            string apiName = "QLIB_FTM_SET_TRANSMIT_CONT";

            this.TransmitIn.DataSource = Convert.ToInt16(DataSource.ToString());

            rc = TargetFactory.Target.MSMMDMTarget.CallAPI(apiName,
                ref strCommandSent, ref strResponse, CommandObjectParser.GetSortedListFromCommandObject(this.TransmitIn),
                this.TransmitIn);

            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);

            if (rc == Constants.SUCCESS)
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);
            else
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed: " + apiName);
        }

        /// <summary>
        /// One handler for both Burst Rx buttons; the button's label text decides which Func value
        /// is sent with QLIB_FTM_SET_RX_BURST.
        /// </summary>
        private void btnBurstRxOnOff_Click(object sender, RoutedEventArgs e)
        {
            byte rc = 0;
            string strCommandSent = string.Empty;
            string strResponse = string.Empty;

            //Call the set mode method
            rc = this.FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.GSM_RF, ref strCommandSent, ref strResponse);
            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);
            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);

            strCommandSent = string.Empty;
            strResponse = string.Empty;

            string apiName = "QLIB_FTM_SET_RX_BURST";

            // The `as` cast yields null if the sender is not a Button, and the next line would
            // then throw, so this handler must only be attached to buttons.
            Button btn = sender as Button;
            // An exact, case-sensitive match on the label: "Burst Rx On" sets Func to 0; any other
            // label, including a small wording change, sets Func to 2.
            if (btn.Content.ToString() == "Burst Rx On")
                this.BurstRxIn.Func = 0;
            else
                this.BurstRxIn.Func = 2;

            rc = TargetFactory.Target.MSMMDMTarget.CallAPI(apiName,
                ref strCommandSent, ref strResponse, CommandObjectParser.GetSortedListFromCommandObject(this.BurstRxIn),
                this.BurstRxIn);

            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);

            if (rc == Constants.SUCCESS)
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);
            else
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed: " + apiName);
        }

        /// <summary>
        /// Sets GSM_RF mode, then sends QLIB_FTM_GSM_SETUP_RX_BURST_FOR_EXPECTED_PWR with
        /// LNAStateIn as input and LNAStateOut as output.
        /// </summary>
        private void btnConfigureLNAState_Click(object sender, RoutedEventArgs e)
        {
            byte rc = 0;
            string strCommandSent = string.Empty;
            string strResponse = string.Empty;

            //Call the set mode method
            rc = this.FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.GSM_RF, ref strCommandSent, ref strResponse);
            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);
            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);

            strCommandSent = string.Empty;
            strResponse = string.Empty;

            string apiName = "QLIB_FTM_GSM_SETUP_RX_BURST_FOR_EXPECTED_PWR";

            rc = TargetFactory.Target.MSMMDMTarget.CallAPI(apiName,
                ref strCommandSent, ref strResponse, CommandObjectParser.GetSortedListFromCommandObject(this.LNAStateIn),
                 this.LNAStateIn, CommandObjectParser.GetSortedListFromCommandObject(this.LNAStateOut), this.LNAStateOut);

            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);

            if (rc == Constants.SUCCESS)
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);
            else
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed: " + apiName);
        }

        /// <summary>
        /// Reads a measured power result; the call takes no input object, only MeasurePowerOut as
        /// output.
        /// </summary>
        private void btnGetRSSI_Click(object sender, RoutedEventArgs e)
        {
            byte rc = 0;
            string strCommandSent = string.Empty;
            string strResponse = string.Empty;

            //Call the set mode method
            rc = this.FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.GSM_RF, ref strCommandSent, ref strResponse);
            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);
            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);
            strCommandSent = string.Empty;
            strResponse = string.Empty;


            string apiName = "QLIB_FTM_GSM_GET_MEAS_PWR";

            // The two nulls fill the input list and input object slots, so the output list and
            // object stay in the positions the other calls use.
            rc = TargetFactory.Target.MSMMDMTarget.CallAPI(apiName,
                ref strCommandSent, ref strResponse, null, null, CommandObjectParser.GetSortedListFromCommandObject(this.MeasurePowerOut), this.MeasurePowerOut);

            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);

            if (rc == Constants.SUCCESS)
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);
            else
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed: " + apiName);
        }

        /// <summary>
        /// Same shape as btnGetRSSI_Click but fills PrxDrxRSSIOut through
        /// QLIB_FTM_GET_GSM_PRX_DRX_RSSI.
        /// </summary>
        private void btnGetRSSIValues_Click(object sender, RoutedEventArgs e)
        {
            byte rc = 0;
            string strCommandSent = string.Empty;
            string strResponse = string.Empty;

            //Call the set mode method
            rc = this.FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.GSM_RF, ref strCommandSent, ref strResponse);
            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);
            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);
            strCommandSent = string.Empty;
            strResponse = string.Empty;


            string apiName = "QLIB_FTM_GET_GSM_PRX_DRX_RSSI";

            rc = TargetFactory.Target.MSMMDMTarget.CallAPI(apiName,
                ref strCommandSent, ref strResponse, null, null, CommandObjectParser.GetSortedListFromCommandObject(this.PrxDrxRSSIOut), this.PrxDrxRSSIOut);

            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);

            if (rc == Constants.SUCCESS)
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);
            else
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed: " + apiName);
        }

        /// <summary>
        /// Builds the eight frame slots from the combos and sends QLIB_FTM_SET_TX_FRAME_MATRIX once
        /// per slot, making eight calls and eight SEND lines per click.
        /// </summary>
        private void btnSetMatrix_Click(object sender, RoutedEventArgs e)
        {
            byte rc = 0;
            string strCommandSent = string.Empty;
            string strResponse = string.Empty;

            //Call the set mode method
            rc = this.FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.GSM_RF, ref strCommandSent, ref strResponse);
            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);
            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);

            string apiName = "QLIB_FTM_SET_TX_FRAME_MATRIX";

            // Convert.ToByte throws on a non-numeric string or a value above 255; with no try
            // block here, the exception leaves the handler before anything is sent.
            this.MatrixIn.Active = Convert.ToByte(ActiveSlot.ToString());
            this.MatrixIn.MCS = Convert.ToByte(MCS.ToString());
            // Slot numbers are fixed by position: MatrixIn is 0 and MatrixIn7 is 7, while the dBm
            // value comes from the bound text box.
            this.MatrixIn.Slot = 0;
            MatrixInList.Add(this.MatrixIn);

            MatrixIn1.Active = Convert.ToByte(ActiveSlot1.ToString());
            MatrixIn1.MCS = Convert.ToByte(MCS1.ToString());
            MatrixIn1.Slot = 1;
            MatrixInList.Add(MatrixIn1);

            MatrixIn2.Active = Convert.ToByte(ActiveSlot2.ToString());
            MatrixIn2.MCS = Convert.ToByte(MCS2.ToString());
            MatrixIn2.Slot = 2;
            MatrixInList.Add(MatrixIn2);

            MatrixIn3.Active = Convert.ToByte(ActiveSlot3.ToString());
            MatrixIn3.MCS = Convert.ToByte(MCS3.ToString());
            MatrixIn3.Slot = 3;
            MatrixInList.Add(MatrixIn3);

            MatrixIn4.Active = Convert.ToByte(ActiveSlot4.ToString());
            MatrixIn4.MCS = Convert.ToByte(MCS4.ToString());
            MatrixIn4.Slot = 4;
            MatrixInList.Add(MatrixIn4);

            MatrixIn5.Active = Convert.ToByte(ActiveSlot5.ToString());
            MatrixIn5.MCS = Convert.ToByte(MCS5.ToString());
            MatrixIn5.Slot = 5;
            MatrixInList.Add(MatrixIn5);

            MatrixIn6.Active = Convert.ToByte(ActiveSlot6.ToString());
            MatrixIn6.MCS = Convert.ToByte(MCS6.ToString());
            MatrixIn6.Slot = 6;
            MatrixInList.Add(MatrixIn6);

            MatrixIn7.Active = Convert.ToByte(ActiveSlot7.ToString());
            MatrixIn7.MCS = Convert.ToByte(MCS7.ToString());
            MatrixIn7.Slot = 7;
            MatrixInList.Add(MatrixIn7);

            // Items go out in list order, slot 0 first, and a failure on one slot is logged
            // without stopping the later slots.
            foreach (MatrixIn item in MatrixInList)
            {
                rc = TargetFactory.Target.MSMMDMTarget.CallAPI(apiName,
                    ref strCommandSent, ref strResponse, CommandObjectParser.GetSortedListFromCommandObject(item), item);

                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);

                if (rc == Constants.SUCCESS)
                    SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);
                else
                    SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed: " + apiName);
            }
            // Without this Clear, the same eight objects would be added again on the next click,
            // so a second click would make 16 calls and a third 24.
            MatrixInList.Clear();
        }

        /// <summary>
        /// Sends QLIB_FTM_SET_MODE with the number chosen in cmbRFMode, the same combo that
        /// btnSetChannel_Click uses for frequency calculation.
        /// </summary>
        private void btnSetRFMode_Click(object sender, RoutedEventArgs e)
        {
            byte rc = 0;
            string strCommandSent = string.Empty;
            string strResponse = string.Empty;

            //Call the set mode method
            rc = this.FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.GSM_RF, ref strCommandSent, ref strResponse);
            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);
            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);
            strCommandSent = string.Empty;
            strResponse = string.Empty;

            string apiName = "QLIB_FTM_SET_MODE";

            // The combo string is parsed as Int16 here but as Int32 for FreqIn.RfMode, so both
            // handlers read the same selection.
            this.RFModeIn.RFMode = Convert.ToInt16(RfMode.ToString());

            rc = TargetFactory.Target.MSMMDMTarget.CallAPI(apiName,
                ref strCommandSent, ref strResponse, CommandObjectParser.GetSortedListFromCommandObject(this.RFModeIn),
                this.RFModeIn);

            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);

            if (rc == Constants.SUCCESS)
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);
            else
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed: " + apiName);
        }

        /// <summary>
        /// Shares BurstRxIn with the burst handler, so Func is always overwritten here before
        /// sending QLIB_FTM_SET_RX_CONTINUOUS.
        /// </summary>
        private void btnContRxOnOff_Click(object sender, RoutedEventArgs e)
        {
            byte rc = 0;
            string strCommandSent = string.Empty;
            string strResponse = string.Empty;

            //Call the set mode method
            rc = this.FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.GSM_RF, ref strCommandSent, ref strResponse);
            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);
            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);

            strCommandSent = string.Empty;
            strResponse = string.Empty;

            string apiName = "QLIB_FTM_SET_RX_CONTINUOUS";

            Button btn = sender as Button;

            // An exact label match again: "Cont Rx On" sets Func to 3, and any other label sets 4;
            // the slot number typed for burst Rx is sent as well.
            if (btn.Content.ToString() == "Cont Rx On")
                this.BurstRxIn.Func = 3;
            else
                this.BurstRxIn.Func = 4;

            rc = TargetFactory.Target.MSMMDMTarget.CallAPI(apiName,
                ref strCommandSent, ref strResponse, CommandObjectParser.GetSortedListFromCommandObject(this.BurstRxIn),
                this.BurstRxIn);

            SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strCommandSent);

            if (rc == Constants.SUCCESS)
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strResponse);
            else
                SendMessage(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed: " + apiName);
        }
    }
}
