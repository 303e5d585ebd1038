/*
 * Drives a Bluetooth production-test screen. Combo boxes are filled from constant lists, and each
 * start button copies text boxes, check boxes and combo selections into a command object that
 * CallAPI sends under a named command. The stop buttons all send one reset command. The RX stats
 * handler reads per-channel counters for five channels back from a stats object, sums them into
 * the total fields and averages RSSI. It writes the raw result string to the log through
 * InitiateMessageSend and shows the totals and a bit error rate in labels. Data contexts are bound
 * in the constructor, and OnApplyTemplate then replaces the starting selections.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Helpers;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.Bluetooth.Common;
using RALNOZA.QRCT.Technologies.Bluetooth;
using RALNOZA.QRCT.ModuleLib.Controls;

namespace RALNOZA.QRCT.Technologies.Bluetooth
{
    /// <summary>
    /// Interaction logic for BluetoothEPTM.xaml
    /// </summary>
    public partial class BluetoothEPTM : BluetoothQRCTBase, ICommunication
    {
        #region Properties

        /// <summary>
        /// Primary channel for all communication between QRCT and module.
        /// </summary>
        public override InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Handles messages recieved by the module from QRCT
        /// </summary>
        /// <param name="messageType">The message being sent.</param>
        /// <param name="suppliedData">Any extra data supplied with the message</param>
        /// <returns>true if handled, else false for unrecognized commands</returns>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Every message returns false, so this screen reports no command from the host as
            // handled.
            return false;
        }

        #endregion

        /// <summary>
        /// Constructor for the BT EPTM screen.
        /// </summary>
        public BluetoothEPTM()
        {
            // InitializeComponent must run first so the named controls exist before their data
            // contexts are bound.
            InitializeComponent();

            // The command objects created here must exist before any button handler runs, since
            // those handlers write into them without creating them.
            InitializeBluetoothEPTMControls();
        }

        public override void OnApplyTemplate()
        {
            // Replaces the selections set in InitializeBluetoothEPTMControls with fixed item
            // positions, so each Items[n] lookup needs the bound list to hold at least n+1
            // entries. cbProdTestTxEnhancedTransmit_TypeID is not touched here and keeps index 0.
            cbPacketType1.SelectedItem = cbPacketType1.Items[4];
            cbPacketType1Rx.SelectedItem = cbPacketType1Rx.Items[4];
            cbPower.SelectedItem = cbPower.Items[9];
            cbPowerRx.SelectedItem = cbPowerRx.Items[9];
            cbTrasmitPattern.SelectedItem = cbTrasmitPattern.Items[4];
            cbTrasmitPatternRx.SelectedItem = cbTrasmitPatternRx.Items[4];
            cbTXContPower.SelectedItem = cbTXContPower.Items[9];
            cbTestType.SelectedItem = cbTestType.Items[0];
            cbProdTestTxEnhancedPacket_TypeID.SelectedItem = cbProdTestTxEnhancedPacket_TypeID.Items[4];
            cbProdTestTxEnhancedPayload_TypeID.SelectedItem = cbProdTestTxEnhancedPayload_TypeID.Items[4];
            cbProdTestTxEnhancedPower_Level.SelectedItem = cbProdTestTxEnhancedPower_Level.Items[9];
        }

        private void InitializeBluetoothEPTMControls()
        {
            // These command objects are created once and reused on each click. Each handler
            // overwrites the fields it sends rather than building a new object.
            txonlyBurst = new Bluetooth_EPTMTXOnlyBurst();
            rxonlyBurst = new Bluetooth_EPTMRXOnlyBurst();
            configrx = new Bluetooth_EPTMConfigRX();
            txCont = new Bluetooth_EPTMTXCont();

            // One view model is shared by the TX and RX packet type boxes, so both list the same
            // BTPacketType items.
            BTPacketTypeOptions = new QComboBoxViewModel();
            BTPacketTypeOptions.SetComboBoxDataContext<Constants.BTPacketType>();
            cbPacketType1.DataContext = BTPacketTypeOptions;
            cbPacketType1.SelectedIndex = 0;
            cbPacketType1Rx.DataContext = BTPacketTypeOptions;
            cbPacketType1Rx.SelectedIndex = 0;

            TransmitPatternOptions = new QComboBoxViewModel();
            TransmitPatternOptions.SetComboBoxDataContext<Constants.TransmitPattern>();
            cbTrasmitPattern.DataContext = TransmitPatternOptions;
            cbTrasmitPattern.SelectedIndex = 0;
            cbTrasmitPatternRx.DataContext = TransmitPatternOptions;
            cbTrasmitPatternRx.SelectedIndex = 0;

            PowerLevelOptions = new QComboBoxViewModel();
            PowerLevelOptions.SetComboBoxDataContext<Constants.PowerLevel>();
            cbPower.DataContext = PowerLevelOptions;
            cbPower.SelectedIndex = 0;
            cbPowerRx.DataContext = PowerLevelOptions;
            cbPowerRx.SelectedIndex = 0;

            // The continuous TX power box gets its own view model built from the same PowerLevel
            // constants, while cbPower and cbPowerRx share one.
            PowerLevelTXContOptions = new QComboBoxViewModel();
            PowerLevelTXContOptions.SetComboBoxDataContext<Constants.PowerLevel>();
            cbTXContPower.DataContext = PowerLevelTXContOptions;
            cbTXContPower.SelectedIndex = 0;

            TestTypeOptions = new QComboBoxViewModel();
            TestTypeOptions.SetComboBoxDataContext<Constants.TestType>();
            cbTestType.DataContext = TestTypeOptions;
            cbTestType.SelectedIndex = 0;

            btProdTestTxEnhancedPacketTypeID = new QComboBoxViewModel();
            btProdTestTxEnhancedPacketTypeID.SetComboBoxDataContext<Constants.BTPacketType>();
            cbProdTestTxEnhancedPacket_TypeID.DataContext = btProdTestTxEnhancedPacketTypeID;
            cbProdTestTxEnhancedPacket_TypeID.SelectedIndex = 0;

            btProdTestTxEnhancedPayloadTypeID = new QComboBoxViewModel();
            btProdTestTxEnhancedPayloadTypeID.SetComboBoxDataContext<Constants.TransmitPattern>();
            cbProdTestTxEnhancedPayload_TypeID.DataContext = btProdTestTxEnhancedPayloadTypeID;
            // The enhanced payload box starts at index 4 and the enhanced power level box at index
            // 9. These match the positions that OnApplyTemplate selects again.
            cbProdTestTxEnhancedPayload_TypeID.SelectedIndex = 4;

            btProdTestTxEnhancedTransmitTypeID = new QComboBoxViewModel();
            btProdTestTxEnhancedTransmitTypeID.SetComboBoxDataContext<Constants.BTTransmitType>();
            cbProdTestTxEnhancedTransmit_TypeID.DataContext = btProdTestTxEnhancedTransmitTypeID;
            cbProdTestTxEnhancedTransmit_TypeID.SelectedIndex = 0;

            btProdTestTxEnhancedPowerLevelID = new QComboBoxViewModel();
            btProdTestTxEnhancedPowerLevelID.SetComboBoxDataContext<Constants.PowerLevel>();
            cbProdTestTxEnhancedPower_Level.DataContext = btProdTestTxEnhancedPowerLevelID;
            cbProdTestTxEnhancedPower_Level.SelectedIndex = 9;
        }

        #region "BT EPTM"
        /// <summary>
        /// View models behind the combo boxes, assigned only in InitializeBluetoothEPTMControls.
        /// </summary>
        private QComboBoxViewModel TransmitPatternOptions { get; set; }
        private QComboBoxViewModel BTPacketTypeOptions { get; set; }
        private QComboBoxViewModel PowerLevelOptions { get; set; }
        private QComboBoxViewModel PowerLevelTXContOptions { get; set; }
        private QComboBoxViewModel TestTypeOptions { get; set; }

        private void cbPacketType1_DropDownClosed(object sender, EventArgs e)
        {
            string payloadLength = "27";
            // GetPacketLength maps the displayed packet type text to a length string, which
            // replaces the starting value. The TX and RX labels and boxes are both updated, so the
            // two payload lengths stay equal whichever side changes. The TX box also feeds the BER
            // calculation.
            payloadLength = Constants.GetPacketLength(this.cbPacketType1.Text);
            this.labelPayloadength1.Text = "Payload Length (< " + payloadLength + ")";
            this.tbPayloadLength1.Text = payloadLength;
            this.labelPayloadength1Rx.Text = "Payload Length (< " + payloadLength + ")";
            this.tbPayloadLength1Rx.Text = payloadLength;
        }

        private void cbPacketType1Rx_DropDownClosed(object sender, EventArgs e)
        {
            string payloadLength = "27";
            // Mirror of the TX handler: an RX choice updates both the RX and TX payload fields.
            payloadLength = Constants.GetPacketLength(this.cbPacketType1Rx.Text);
            this.labelPayloadength1Rx.Text = "Payload Length (< " + payloadLength + ")";
            this.tbPayloadLength1Rx.Text = payloadLength;
            this.labelPayloadength1.Text = "Payload Length (< " + payloadLength + ")";
            this.tbPayloadLength1.Text = payloadLength;
        }

        private void cbEnableHopping_CheckedChanged(object sender, RoutedEventArgs e)
        {
            // IsChecked is nullable, so comparing with true treats unchecked and indeterminate
            // alike. The label and tooltip only guide entry: the text in tbHoppingMode is sent as
            // the unparsed HopChannel string.
            if (true == this.cbEnableHopping.IsChecked)
            {
                this.hop.Text = "Hopping Mode (One Channel Value)";
                this.tbHoppingMode.ToolTip = "One Channel Value in Decimal";
            }
            else
            {
                this.hop.Text = "Hopping Mode(5 Space Separated Values)";
                this.tbHoppingMode.ToolTip = "5 Space separated Channel values in decimal";
            }
        }

        private void cbEnableHoppingRx_CheckedChanged(object sender, RoutedEventArgs e)
        {
            // Same label and tooltip switch for the RX hopping box.
            if (true == this.cbEnableHoppingRx.IsChecked)
            {
                this.hopRx.Text = "Hopping Mode (One Channel Value)";
                this.tbHoppingModeRx.ToolTip = "One Channel Value in Decimal";
            }
            else
            {
                this.hopRx.Text = "Hopping Mode(5 Space Separated Values)";
                this.tbHoppingModeRx.ToolTip = "5 Space separated Channel values in decimal";
            }
        }

        private void buttonStop_Click(object sender, RoutedEventArgs e)
        {
            // The same reset command with no data is also sent by the TX continuous and enhanced
            // stop buttons.
            this.CallAPI("QMCC_FTM_BT_HCI_Reset", null, null, null, null);
        }

        private Bluetooth_EPTMConfigRX configrx { get; set; }
        private void buttonRXBurstConfig_Click(object sender, RoutedEventArgs e)
        {
            // Only the packet count is copied from the screen. Convert.ToUInt16 throws on text
            // that is not a whole number from 0 to 65535, and CallAPI is then not reached.
            configrx.NumPackets = Convert.ToUInt16(this.tbRXPacketNumber.Text.ToString());
            this.CallAPI("QLIB_FTM_BT_PROD_TEST_SUBCOMMAND_TEST_RX_BURST_CONFIG", CommandObjectParser.GetSortedListFromCommandObject(configrx), configrx);
        }


        private Bluetooth_EPTMTXOnlyBurst txonlyBurst { get; set; }

        private void buttonTXOnlyBurst_Click(object sender, RoutedEventArgs e)
        {
            // Check box values convert to byte as 1 for true and 0 for false or null. Numeric
            // boxes are parsed by Convert, which throws on text that is not a number or does not
            // fit a byte, stopping the handler before CallAPI. Hop channel and BD address go out
            // as the typed strings.
            txonlyBurst.HopChannel = Convert.ToString(this.tbHoppingMode.Text.ToString());
            txonlyBurst.TransmitPattern = Convert.ToByte(this.cbTrasmitPattern.SelectedValue.ToString());
            txonlyBurst.PacketType = Convert.ToByte(this.cbPacketType1.SelectedValue.ToString());
            txonlyBurst.WhiteningEnabled = Convert.ToByte(this.cbWhitening.IsChecked);
            txonlyBurst.Power = Convert.ToByte(this.cbPower.SelectedValue.ToString());
            txonlyBurst.ReceiverHighGain = Convert.ToByte(this.tbReceiverGainEnable.Text.ToString());
            txonlyBurst.BDAddress = Convert.ToString(this.tbBDAddress.Text.ToString());
            txonlyBurst.EnableHopping = Convert.ToByte(this.cbEnableHopping.IsChecked);
            txonlyBurst.PayloadLength = Convert.ToUInt16(this.tbPayloadLength1.Text.ToString());
            txonlyBurst.LTAddress = Convert.ToByte(this.tbLTAddress.Text.ToString());

            // The command object is flattened into a sorted list and passed together with the
            // object itself.
            this.CallAPI("QLIB_FTM_BT_PROD_TEST_SUBCOMMAND_TEST_TX", CommandObjectParser.GetSortedListFromCommandObject(txonlyBurst), txonlyBurst);
        }

        private Bluetooth_EPTMRXOnlyBurst rxonlyBurst { get; set; }

        private void buttonRXOnlyBurst_Click(object sender, RoutedEventArgs e)
        {
            // Same field mapping as the TX burst, read from the RX copy of each control.
            rxonlyBurst.HopChannel = Convert.ToString(this.tbHoppingModeRx.Text.ToString());
            rxonlyBurst.TransmitPattern = Convert.ToByte(this.cbTrasmitPatternRx.SelectedValue.ToString());
            rxonlyBurst.PacketType = Convert.ToByte(this.cbPacketType1Rx.SelectedValue.ToString());
            rxonlyBurst.WhiteningEnabled = Convert.ToByte(this.cbWhiteningRx.IsChecked);
            rxonlyBurst.Power = Convert.ToByte(this.cbPowerRx.SelectedValue.ToString());
            rxonlyBurst.ReceiverHighGain = Convert.ToByte(this.tbReceiverGainEnableRx.Text.ToString());
            rxonlyBurst.BDAddress = Convert.ToString(this.tbBDAddressRx.Text.ToString());
            rxonlyBurst.EnableHopping = Convert.ToByte(this.cbEnableHoppingRx.IsChecked);
            rxonlyBurst.PayloadLength = Convert.ToUInt16(this.tbPayloadLength1Rx.Text.ToString());
            rxonlyBurst.LTAddress = Convert.ToByte(this.tbLTAddressRx.Text.ToString());

            this.CallAPI("QLIB_FTM_BT_PROD_TEST_SUBCOMMAND_TEST_RX_ONLY", CommandObjectParser.GetSortedListFromCommandObject(rxonlyBurst), rxonlyBurst);
        }

        // Fields storing the total RX statistics.
        uint totalPacketsReceived = 0;
        uint totalPacketAccessErrors = 0;
        uint totalHecErrors = 0;
        uint totalCrcErrors = 0;
        uint totalPacketBitErrors = 0;
        uint totalFirstHalfBitErrors = 0;
        uint totalLastHalfBitErrors = 0;
        int totalRSSIReading = 0;

        /// <summary>
        /// The total fields hold only the latest query's result. Each click first zeroes them and
        /// then assigns fresh sums, so values from earlier queries are never added in.
        /// </summary>
        private void buttonRXTestStats_Click(object sender, RoutedEventArgs e)
        {
            Bluetooth_EPTM_RXStats test_stats = new Bluetooth_EPTM_RXStats();
            // The input slots are null, and the list and object go in the later slots. The
            // counters are read from test_stats right after this call, so the call is expected to
            // fill it.
            this.CallAPI("QLIB_FTM_BT_PROD_TEST_SUBCOMMAND_TEST_STATS", null, null, CommandObjectParser.GetSortedListFromCommandObject(test_stats), test_stats);

            // Zeroing first also refreshes the labels to zero and an empty BER before the new sums
            // are computed.
            this.ResetTestStats();

            // Add the returned test stats to the QRCT message window
            string message = test_stats.Concstring;
            int stringLength = message.Length;
            // An empty message and a header line are logged ahead of the result slices.
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "");
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "RX STATS RESULTS");
            // The result string is logged as slices of 200, 200, 200, 201 and 201 characters
            // covering positions 0 through 1001. Substring therefore needs the string to be at
            // least 1002 characters long.
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", message.Substring(0, 200));
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", message.Substring(200, 200));
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", message.Substring(400, 200));
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", message.Substring(600, 201));
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", message.Substring(801, 201));

            // Get total RSSI
            totalRSSIReading =  test_stats.ch1rssiReading +
                                test_stats.ch2rssiReading +
                                test_stats.ch3rssiReading +
                                test_stats.ch4rssiReading +
                                test_stats.ch5rssiReading;

            // Each remaining total is the plain sum of the same counter over the five channels.
            totalLastHalfBitErrors =  test_stats.ch1lastHalfBitErrors +
                                        test_stats.ch2lastHalfBitErrors +
                                        test_stats.ch3lastHalfBitErrors +
                                        test_stats.ch4lastHalfBitErrors +
                                        test_stats.ch5lastHalfBitErrors;

            totalFirstHalfBitErrors = test_stats.ch1firstHalfBitErrors +
                                        test_stats.ch2firstHalfBitErrors +
                                        test_stats.ch3firstHalfBitErrors +
                                        test_stats.ch4firstHalfBitErrors +
                                        test_stats.ch5firstHalfBitErrors;

            totalPacketBitErrors =  test_stats.ch1totalPacketBitErrors +
                                    test_stats.ch2totalPacketBitErrors +
                                    test_stats.ch3totalPacketBitErrors +
                                    test_stats.ch4totalPacketBitErrors +
                                    test_stats.ch5totalPacketBitErrors;

            // Get Errors
            totalCrcErrors =    test_stats.ch1crcError +
                                test_stats.ch2crcError +
                                test_stats.ch3crcError +
                                test_stats.ch4crcError +
                                test_stats.ch5crcError;

            totalHecErrors =    test_stats.ch1hecError +
                                 test_stats.ch2hecError +
                                 test_stats.ch3hecError +
                                 test_stats.ch4hecError +
                                 test_stats.ch5hecError;

            totalPacketAccessErrors =   test_stats.ch1packetAccessError +
                                       test_stats.ch2packetAccessError +
                                       test_stats.ch3packetAccessError +
                                       test_stats.ch4packetAccessError +
                                       test_stats.ch5packetAccessError;

            // Get total packets received.
            totalPacketsReceived =  test_stats.ch1packetReceived +
                                    test_stats.ch2packetReceived +
                                    test_stats.ch3packetReceived +
                                    test_stats.ch4packetReceived +
                                    test_stats.ch5packetReceived;

            // Integer division truncates toward zero. Readings of -50, -51, -52, -53 and -54 sum
            // to -260 and give -52, and a sum of -262 also gives -52.
            totalRSSIReading = totalRSSIReading / 5;

            // Pushes the new totals and the recomputed BER to the labels.
            UpdateBTTestStats();
        }

        private Bluetooth_EPTMTXCont txCont { get; set; }

        private void buttonTXCont_Click(object sender, RoutedEventArgs e)
        {
            // Channel, power, transmit type and pattern length are decimal bytes, and Convert
            // throws if any will not fit.
            txCont.Channel = Convert.ToByte(this.tbTXChannel.Text.ToString());
            txCont.TransmitOutputPower = Convert.ToByte(this.cbTXContPower.SelectedValue.ToString());
            txCont.TransmitType = Convert.ToByte(this.cbTestType.SelectedValue.ToString());
            txCont.PatternLength = Convert.ToByte(this.tbPatternLength.Text.ToString());
            // The bit pattern is parsed as hexadecimal, so FF gives 255.
            txCont.BitPattern = Convert.ToUInt64(this.tbPattern.Text.ToString(), 16);

            this.CallAPI("QLIB_FTM_BT_PROD_TEST_SUBCOMMAND_TEST_TXC_ONLY", CommandObjectParser.GetSortedListFromCommandObject(txCont), txCont);
        }

        private void buttonTXStop_Click(object sender, RoutedEventArgs e)
        {
            this.CallAPI("QMCC_FTM_BT_HCI_Reset", null, null, null, null);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Zeroes every total and shows the zeros. With no packets, UpdateBTTestStats computes 0
        /// over 0 and blanks the BER label.
        /// </summary>
        private void ResetTestStats()
        {
            totalRSSIReading = 0;
            totalLastHalfBitErrors = 0;
            totalFirstHalfBitErrors = 0;
            totalPacketBitErrors = 0;
            totalCrcErrors = 0;
            totalHecErrors = 0;
            totalPacketAccessErrors = 0;
            totalPacketsReceived = 0;
            UpdateBTTestStats();
        }

        private void UpdateBTTestStats()
        {
            // Counters are shown as plain numbers and RSSI as the truncated five-channel average.
            this.labelTotalPacketsReceived.Text = totalPacketsReceived.ToString();
            this.labelTotalAccess.Text = totalPacketAccessErrors.ToString();
            this.labelTotalHECError.Text = totalHecErrors.ToString();
            this.labelTotalCRCError.Text = totalCrcErrors.ToString();
            this.labelTotalPacketBitError.Text = totalPacketBitErrors.ToString();
            this.labelTotalFirst.Text = totalFirstHalfBitErrors.ToString();
            this.labelTotalLast.Text = totalLastHalfBitErrors.ToString();
            this.labelAvgRSSI.Text = totalRSSIReading.ToString();

            // Calculate BER.
            double BER = totalPacketBitErrors / (totalPacketsReceived * (Double.Parse(this.tbPayloadLength1.Text) * 8));
            this.labelBER.Text = BER.ToString("P4");

            // When the division yields NaN, as with zero errors over zero packets, the formatted
            // NaN text is replaced by an empty label.
            if (this.labelBER.Text == "NaN")
            {
                this.labelBER.Text = "";
            }
        }

        #endregion

        private QComboBoxViewModel btProdTestTxEnhancedPacketTypeID { get; set; }
        private QComboBoxViewModel btProdTestTxEnhancedPayloadTypeID { get; set; }
        private QComboBoxViewModel btProdTestTxEnhancedTransmitTypeID { get; set; }
        private QComboBoxViewModel btProdTestTxEnhancedPowerLevelID { get; set; }

        private Bluetooth_ProdtestTxEnhanced btProdTestTxEnhanced { get; set; }

        private void buttonProdTestTXEnhancedID_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the other start handlers, this one builds a fresh command object on every
            // click, so no field keeps a value from an earlier send.
            btProdTestTxEnhanced = new Bluetooth_ProdtestTxEnhanced();

            btProdTestTxEnhanced.Channel = Convert.ToByte(this.tbProdTestTxEnhancedChannel.Text.ToString());
            btProdTestTxEnhanced.PacketType = Convert.ToByte(this.cbProdTestTxEnhancedPacket_TypeID.SelectedValue.ToString());
            // short.Parse accepts -32768 to 32767. Changing the enhanced packet type drop-down
            // refills this box with the length for that type.
            btProdTestTxEnhanced.PayloadLength = short.Parse(this.tbProdTestTxEnhancedPayloadLength.Text.ToString());
            btProdTestTxEnhanced.PayloadType = Convert.ToByte(this.cbProdTestTxEnhancedPayload_TypeID.SelectedValue.ToString());
            // The payload pattern is read as hexadecimal, while max packets is read as a decimal
            // 64-bit unsigned value.
            btProdTestTxEnhanced.BitPattern = Convert.ToUInt64(this.tbProdTestTxEnhancedPayloadPattern.Text.ToString(),16);
            btProdTestTxEnhanced.TransmitType = Convert.ToByte(this.cbProdTestTxEnhancedTransmit_TypeID.SelectedValue.ToString());
            btProdTestTxEnhanced.LTAddress = Convert.ToByte(this.tbProdTestTxEnhancedLT_ADDR.Text.ToString());
            btProdTestTxEnhanced.Hopping = Convert.ToByte(this.cbProdTestTxEnhancedEnableHopping.IsChecked);
            btProdTestTxEnhanced.BDAddress = Convert.ToString(this.tbProdTestTxEnhancedBDAddress.Text.ToString());
            btProdTestTxEnhanced.MaxPackets = Convert.ToUInt64(this.tbProdTestTxEnhancedMax_Packets.Text.ToString());
            btProdTestTxEnhanced.OffSlots = Convert.ToByte(this.tbProdTestTxEnhancedOff_Slots.Text.ToString());
            btProdTestTxEnhanced.PowerLevel = Convert.ToByte(this.cbProdTestTxEnhancedPower_Level.SelectedValue.ToString());

            // The command name is read from the button's Tag rather than written as a literal, so
            // the Tag must be set for ToString to succeed.
            this.CallAPI(this.buttonProdTestTxEnhancedID.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(btProdTestTxEnhanced), btProdTestTxEnhanced);
            
        }

        private void buttonProdTestTxEnhancedStop_Click(object sender, RoutedEventArgs e)
        {
            this.CallAPI("QMCC_FTM_BT_HCI_Reset", null, null, null, null);
        }

        private void cbProdTestTxEnhancedPacket_TypeID_DropDownClosed(object sender, EventArgs e)
        {
            string payloadLength = "27";
            // Only the enhanced test's label and payload box change here. The burst-test payload
            // fields are left as they are.
            payloadLength = Constants.GetPacketLength(this.cbProdTestTxEnhancedPacket_TypeID.Text);
            this.labelPayloadLength.Text = "Payload Length (< " + payloadLength + ")";
            this.tbProdTestTxEnhancedPayloadLength.Text = payloadLength;
        }
    }
}
