/*
 * Provides the ANT test panel, where buttons start a transmit test, start a receive test, send a
 * reset, and query the status of the transmit and receive tests. Each start method reads the text
 * boxes into a fresh options object, leaving any field whose text fails to parse at that object's
 * default. It then hands the object and its sorted field list to CallAPI under the command name
 * stored in the button's Tag. The status methods pass an empty result object to CallAPI, then read
 * its fields to fill the display, and the receive side also works out percentage rates. The
 * transmit power combo box and the transmit start method share one view model through the
 * transmitPowerOptionID property, which the constructor sets up once.
 */
using RALNOZA.QRCT.ModuleLib.Controls;
using System;
using System.Windows;
using System.Windows.Controls;

using RALNOZA.QRCT.ModuleLib.Interfaces;
using System.Globalization;
using RALNOZA.QRCT.Technologies.ANT.Common;


namespace RALNOZA.QRCT.Technologies.ANT
{
    /// <summary>
    /// Interaction logic for AntMain.xaml.
    /// </summary>
    public partial class ANTMain : ANTQRCTBase, ICommunication
    {

        /// <summary>
        /// Gets or sets the initiate message send.
        /// </summary>
        /// <value>The initiate message send.</value>
        public override InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ANTMain" /> class.
        /// </summary>
        public ANTMain()
        {
            // InitializeComponent must run first because it creates cbTxPower and the other named
            // controls that the rest of the class uses.
            this.InitializeComponent();

            // The view model is filled from the Constants.TxPowerOptions values and then becomes
            // the combo box's DataContext; StartANTTransmitTest later reads the chosen power level
            // from this same object.
            transmitPowerOptionID = new QComboBoxViewModel();
            transmitPowerOptionID.SetComboBoxDataContext<Constants.TxPowerOptions>();

            cbTxPower.DataContext = transmitPowerOptionID;
            // Selecting index 0 means a power option is already chosen before the user touches the
            // box, so a transmit test can start without picking one.
            cbTxPower.SelectedIndex = 0;
        }

        /// <summary>
        /// Handles the Click event of the bnANTRxTest control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void bnANTRxTest_Click(object sender, RoutedEventArgs e)
        {
            // This only sends the start command; results are fetched separately through the
            // receive status button.
            StartANTReceiveTest();
        }

        /// <summary>
        /// Handles the Click event of the btnRxTestStatus control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void btnRxTestStatus_Click(object sender, RoutedEventArgs e)
        {
            GetANTReceiveResultStatus();
        }


        /// <summary>
        /// Handles the Click event of the bnANTTxTest control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void bnANTTxTest_Click(object sender, RoutedEventArgs e)
        {
            StartANTTransmitTest();
        }


        /// <summary>
        /// Gets or sets the transmit power options.
        /// </summary>
        /// <value>The transmit power options.</value>
        TransmitPowerOptions transmitPowerOptions
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the transmit power option ID.
        /// </summary>
        /// <value>The transmit power option ID.</value>
        QComboBoxViewModel transmitPowerOptionID
        {
            get;
            set;
        }

        /// <summary>
        /// Starts the transmit test with the options entered in the transmit section.
        /// </summary>
        private void StartANTTransmitTest()
        {
            int freqOffset, pwrlevel;
            double pktRate;
            int numPackets, deviceNo, deviceType, txType;
            short Playload0, Playload1, Playload2, Playload3, Playload4, Playload5, Playload6, Playload7;

            // A new options object is built on each click, so a field whose text does not parse
            // keeps the object's default value rather than a value from an earlier click.
            ANTTransmitTestOptions antTransmitTestOptions = new ANTTransmitTestOptions();

            // Parsing uses the current culture, so sign and group characters follow the user's
            // regional settings; empty or non-numeric text fails, and the offset is left unset.
            if (int.TryParse(tbTxFreqOffset.Text, NumberStyles.Integer, NumberFormatInfo.CurrentInfo, out freqOffset))
            {
                antTransmitTestOptions.FrequencyOffset = freqOffset;
            }

            // The power level is taken from the view model's string form and is assigned only when
            // that string is a plain integer.
            if (int.TryParse(transmitPowerOptionID.ToString(), NumberStyles.Integer, NumberFormatInfo.CurrentInfo, out pwrlevel))
            {
                antTransmitTestOptions.PowerLevel = pwrlevel;
            }
            // The packet rate is the only transmit field read as a floating-point number, so text
            // such as 2.5 is accepted here.
            if (double.TryParse(tbTxPacketRate.Text, NumberStyles.Float, NumberFormatInfo.CurrentInfo, out pktRate))
            {
                antTransmitTestOptions.PktRate = pktRate;
            }
            if (int.TryParse(tbTxNoOfPackets.Text, NumberStyles.Integer, NumberFormatInfo.CurrentInfo, out numPackets))
            {
                antTransmitTestOptions.NoOfPacket = numPackets;
            }
            if (int.TryParse(tbTxDeviceNumber.Text, NumberStyles.Integer, NumberFormatInfo.CurrentInfo, out deviceNo))
            {
                antTransmitTestOptions.DeviceNumber = deviceNo;
            }
            if (int.TryParse(tbTxDeviceType.Text, NumberStyles.Integer, NumberFormatInfo.CurrentInfo, out deviceType))
            {
                antTransmitTestOptions.DeviceType = deviceType;
            }
            if (int.TryParse(tbTxTransmissionType.Text, NumberStyles.Integer, NumberFormatInfo.CurrentInfo, out txType))
            {
                antTransmitTestOptions.TransmissionType = txType;
            }
            // Payload bytes are read as hexadecimal with no 0x prefix: "1F" gives 31, "FFFF" gives
            // -1 as a short, and five hex digits overflow, fail, and leave the field at its
            // default.
            if (short.TryParse(tbTxData0.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out Playload0))
            {
                antTransmitTestOptions.Playload0 = Playload0;
            }
            if (short.TryParse(tbTxData1.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out Playload1))
            {
                antTransmitTestOptions.Playload1 = Playload1;
            }
            if (short.TryParse(tbTxData2.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out Playload2))
            {
                antTransmitTestOptions.Playload2 = Playload2;
            }
            if (short.TryParse(tbTxData3.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out Playload3))
            {
                antTransmitTestOptions.Playload3 = Playload3;
            }
            if (short.TryParse(tbTxData4.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out Playload4))
            {
                antTransmitTestOptions.Playload4 = Playload4;
            }
            if (short.TryParse(tbTxData5.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out Playload5))
            {
                antTransmitTestOptions.Playload5 = Playload5;
            }
            if (short.TryParse(tbTxData6.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out Playload6))
            {
                antTransmitTestOptions.Playload6 = Playload6;
            }
            if (short.TryParse(tbTxData7.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out Playload7))
            {
                antTransmitTestOptions.Playload7 = Playload7;
            }

            // The command name comes from the button's Tag, so the XAML must set it. The options
            // travel both as the sorted field list and as the object itself. The two trailing
            // slots that the status calls use for results are null here.
            CallAPI(bnANTTxTest.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(antTransmitTestOptions),
                         antTransmitTestOptions, null, null);

            Console.Read();
        }

        /// <summary>
        /// Handles the Click event of the btnTxTestStatus control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void btnTxTestStatus_Click(object sender, RoutedEventArgs e)
        {
            GetANTTransmitResultStatus();
        }

        /// <summary>
        /// Queries the transmit test status and shows the transmitted packet count and state.
        /// </summary>
        private void GetANTTransmitResultStatus()
        {
            // An empty result object goes into the result slots of CallAPI and its fields are read
            // straight after the call, so the display shows whatever values the call left in it.
            ANTTransmitterTestResultStatus antTransmitterTestResultStatus = new ANTTransmitterTestResultStatus();

            CallAPI(btnTxTestStatus.Tag.ToString(), null, null,
                         CommandObjectParser.GetSortedListFromCommandObject(antTransmitterTestResultStatus),
                         antTransmitterTestResultStatus);

            tbTxPacketsTransmitted.Text = antTransmitterTestResultStatus.PktsTransmitted.ToString();


            // A TestStatus of 0 is shown as completed; any other value, including a negative one,
            // takes the else branch.
            if (antTransmitterTestResultStatus.TestStatus == 0)
            {
                tbTxStatus.Text = "Completed";
            }
            else
            {
                tbTxStatus.Text = "Runnig";
            }
        }

        /// <summary>
        /// Queries the receive test status and shows the packet count and error rates.
        /// </summary>
        private void GetANTReceiveResultStatus()
        {
            // This follows the same pattern as the transmit status: a fresh result object is
            // passed in the last two slots and read back after the call.
            ANTReceiveResultStatus antReceiverTestResultStatus = new ANTReceiveResultStatus();

            CallAPI(btnRxTestStatus.Tag.ToString(), null, null,
                         CommandObjectParser.GetSortedListFromCommandObject(antReceiverTestResultStatus),
                         antReceiverTestResultStatus);

            // Lost packet rate is lost packets as a percentage of received plus lost; the guard
            // yields 0 when both counts are 0, which avoids dividing by zero. For 900 received and
            // 100 lost it gives 100*100/1000 = 10.
            double LostPacketRate = ((antReceiverTestResultStatus.PktsReceived + antReceiverTestResultStatus.LostPacket) > 0) ? ((100.0 * antReceiverTestResultStatus.LostPacket) / (antReceiverTestResultStatus.PktsReceived + antReceiverTestResultStatus.LostPacket)) : 0;
            // Packet error rate counts lost and CRC-failed packets over the same
            // received-plus-lost total; adding 50 CRC errors to the example gives 100*150/1000 =
            // 15.
            double PacketErrorRate = ((antReceiverTestResultStatus.PktsReceived + antReceiverTestResultStatus.LostPacket) > 0) ? (100.0 * (antReceiverTestResultStatus.LostPacket + antReceiverTestResultStatus.CrcError)) / (antReceiverTestResultStatus.PktsReceived + antReceiverTestResultStatus.LostPacket) : 0;
            // CRC error rate is relative to received packets only, so the example gives
            // 100*50/900, shown as 5.555556.
            double CRCErrorRate = (antReceiverTestResultStatus.PktsReceived > 0) ? 100.0 * (antReceiverTestResultStatus.CrcError) / (antReceiverTestResultStatus.PktsReceived) : 0;
            // Bit error rate divides bit errors by the received count times 120, so 240 bit errors
            // over 900 packets give 24000/108000, shown as 0.222222. Starting each product with
            // 100.0 makes the division floating-point, so small rates are not cut down to 0.
            double BitErrorRate = ((antReceiverTestResultStatus.PktsReceived > 0)) ? 100.0 * (antReceiverTestResultStatus.BitError) / (antReceiverTestResultStatus.PktsReceived * 120) : 0;


            tbRxPacketsReceived.Text = antReceiverTestResultStatus.PktsReceived.ToString();
            // Rates are written with six decimals in the invariant culture, so the separator is
            // always a period, whatever regional settings were used to parse the inputs.
            tbRxLostPacketRate.Text = LostPacketRate.ToString("F6", CultureInfo.InvariantCulture);
            tbRxPacketErrorRate.Text = PacketErrorRate.ToString("F6", CultureInfo.InvariantCulture);
            tbRxCRCErrorRate.Text = CRCErrorRate.ToString("F6", CultureInfo.InvariantCulture);
            tbRxBitErrorRate.Text = BitErrorRate.ToString("F6", CultureInfo.InvariantCulture);
            tbRxNoSyncLosses.Text = antReceiverTestResultStatus.NoSyncLosses.ToString();
            tbRxStatus.Text = antReceiverTestResultStatus.TestStatus.ToString();

            // The rule matches the transmit status: 0 is shown as completed, and any other value
            // takes the else branch.
            if (antReceiverTestResultStatus.TestStatus == 0)
            {
                tbRxStatus.Text = "Completed";
            }
            else
            {
                tbRxStatus.Text = "Runnig";
            }
        }

        /// <summary>
        /// Starts the receive test with the options entered in the receive section.
        /// </summary>
        private void StartANTReceiveTest()
        {
            // As with the transmit test, a fresh options object means any field that fails to
            // parse keeps its default.
            ANTReceiverTestOptions receiverTestOptions = new ANTReceiverTestOptions();
            int freqOffset;
            int numPackets, deviceNo, deviceType, txType;
            int PacketRate;
            short Playload0, Playload1, Playload2, Playload3, Playload4, Playload5, Playload6, Playload7;

            if (int.TryParse(tbRxFrequencyOffset.Text, NumberStyles.Integer, NumberFormatInfo.CurrentInfo, out freqOffset))
            {
                receiverTestOptions.FrequencyOffset = freqOffset;
            }


            // Unlike the transmit rate, the receive packet rate is parsed as an integer, so "2.5"
            // fails and the field keeps its default.
            if (int.TryParse(tbRxPacketRate.Text, NumberStyles.Integer, NumberFormatInfo.CurrentInfo, out PacketRate))
            {
                receiverTestOptions.PacketRate = PacketRate;
            }

            if (int.TryParse(tbRxNoOfPackets.Text, NumberStyles.Integer, NumberFormatInfo.CurrentInfo, out numPackets))
            {
                receiverTestOptions.NoofPackets = numPackets;
            }

            if (int.TryParse(tbRxDeviceNumber.Text, NumberStyles.Integer, NumberFormatInfo.CurrentInfo, out deviceNo))
            {
                receiverTestOptions.DeviceNumber = deviceNo;
            }

            if (int.TryParse(tbRxDeviceType.Text, NumberStyles.Integer, NumberFormatInfo.CurrentInfo, out deviceType))
            {
                receiverTestOptions.DeviceType = deviceType;
            }

            if (int.TryParse(tbRxTransmissionType.Text, NumberStyles.Integer, NumberFormatInfo.CurrentInfo, out txType))
            {
                receiverTestOptions.TransmissionType = txType;
            }

            // The payload fields use the same hexadecimal rules as the transmit payload: no
            // prefix, at most four digits, and values from 8000 upward wrap to negative shorts.
            if (short.TryParse(tbRxData0.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out Playload0))
            { receiverTestOptions.Playload0 = Playload0; }


            if (short.TryParse(tbRxData1.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out Playload1))
            { receiverTestOptions.Playload1 = Playload1; }

            if (short.TryParse(tbRxData2.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out Playload2))
            { receiverTestOptions.Playload2 = Playload2; }

            if (short.TryParse(tbRxData3.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out Playload3))
            { receiverTestOptions.Playload3 = Playload3; }

            if (short.TryParse(tbRxData4.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out Playload4))
            { receiverTestOptions.Playload4 = Playload4; }

            if (short.TryParse(tbRxData5.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out Playload5))
            { receiverTestOptions.Playload5 = Playload5; }

            if (short.TryParse(tbRxData6.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out Playload6))
            { receiverTestOptions.Playload6 = Playload6; }

            if (short.TryParse(tbRxData7.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out Playload7))
            { receiverTestOptions.Playload7 = Playload7; }


            // This is sent like the transmit start, with the command name from the button's Tag,
            // the options as both list and object, and null result slots.
            CallAPI(bnANTRxTest.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(receiverTestOptions),
                         receiverTestOptions, null, null);

        }

        /// <summary>
        /// Handles the Click event of the btANTResetTest control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void btANTResetTest_Click(object sender, RoutedEventArgs e)
        {
            SendANTResetTest();
        }

        /// <summary>
        /// Called when [message recieved].
        /// </summary>
        /// <param name="messageType">Type of the message.</param>
        /// <param name="suppliedData">The supplied data.</param>
        /// <returns></returns>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Every incoming message gets false back, whatever its type, and nothing is read from
            // the supplied data.
            return false;
        }


        /// <summary>
        /// Sends the reset test command.
        /// </summary>
        private void SendANTResetTest()
        {
            // The reset command name is a fixed string rather than a button Tag, and the call
            // carries no options and reads no results.
            CallAPI("QLIB_FTM_ANT_Reset_Test",
              null, null, null, null);
        }
    }
}
