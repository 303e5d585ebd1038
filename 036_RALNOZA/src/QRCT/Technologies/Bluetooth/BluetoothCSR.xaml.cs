/*
 * A WPF page that sends Bluetooth test-mode commands. Each button handler copies text-box or combo
 * values into one of the command objects created at construction. It then passes that object and
 * its ordered property list to the inherited CallAPI, which sends it through the Bluetooth target
 * and logs the exchange. The combos are set up once after the XAML loads, and the packet-type
 * combo rewrites the payload-length box whenever its drop-down closes. The RX statistics handler
 * is the only one that reads results back; it turns them into BER and PER percentages using the
 * payload length and packet count still in the text boxes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.Bluetooth;
using RALNOZA.QRCT.Technologies.Bluetooth.Common;

namespace RALNOZA.QRCT.Technologies.Bluetooth
{
    /// <summary>
    /// Interaction logic for BluetoothCSR.xaml
    /// </summary>
    public partial class BluetoothCSR : BluetoothQRCTBase, ICommunication
    {
        public BluetoothCSR()
        {
            // InitializeComponent must run first: it creates the named XAML controls, such as
            // cbCSRPacketType, that the next call writes to.
            InitializeComponent();
            InitializeBluetoothCSRControls();
        }

        public override InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// No message types are handled here; every call returns false.
        /// </summary>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        #region Initializations

        /// <summary>
        /// Each command object is created once and reused, so every click overwrites its fields
        /// before sending instead of building a new object.
        /// </summary>
        private void InitializeBluetoothCSRControls()
        {
            csrPacketType = new Bluetooth_CSR_PacketType();
            csrBDAddr = new Bluetooth_CSR_BDAddr();
            csrTXPwr = new Bluetooth_CSR_SetTXPwr();
            csrBLETXPwr = new Bluetooth_CSR_SetBLETXPwr();
            csrTxDataOn = new Bluetooth_CSR_TXDataOn();
            csrBerOn = new Bluetooth_CSR_BEROn();
            csrXtalTrim = new Bluetooth_CSR_XtalTrim();

            CSRPacketTypeOptions = new QComboBoxViewModel();
            CSRPacketTypeOptions.SetComboBoxDataContext<Constants.CSRPacketType>();
            cbCSRPacketType.DataContext = CSRPacketTypeOptions;
            // The packet-type combo starts on _1 and the payload combo below starts on _0;
            // SelectedValue is what buttonCSRTXDataOn_Click later reads from both.
            cbCSRPacketType.SelectedIndex = 1;
            cbCSRPacketType.SelectedValue = Constants.CSRPacketType._1;
            cbCSRPacketType.SelectedItem = Constants.CSRPacketType._1;
            
            CSRTXPayloadOptions = new QComboBoxViewModel();
            CSRTXPayloadOptions.SetComboBoxDataContext<Constants.CSRTXPayload>();
            cbCSRTXPayload.DataContext = CSRTXPayloadOptions;
            cbCSRTXPayload.SelectedIndex = 0;
            cbCSRTXPayload.SelectedValue = Constants.CSRTXPayload._0;
            cbCSRTXPayload.SelectedItem = Constants.CSRTXPayload._0;
        }
 
        private QComboBoxViewModel CSRPacketTypeOptions { get; set; }      
        private QComboBoxViewModel CSRTXPayloadOptions { get; set; }

        #endregion
        private void buttonCSRWarmReset_Click(object sender, RoutedEventArgs e)
        {
            // The API name comes from the button's Tag rather than a literal, and the call sends
            // no command or result objects.
            CallAPI(buttonCSRWarmReset.Tag.ToString(), null, null, null, null, false, false, false);
        }

        private void buttonCSRPause_Click(object sender, RoutedEventArgs e)
        {
            CallAPI("QLIB_FTM_BT_CSR8811_Pause", null, null, null, null, false, false, false);
        }


        private Bluetooth_CSR_PacketType csrPacketType { get; set; }
        private void cbCSRPacketType_DropDownClosed(object sender, EventArgs e)
        {
            // The "27" default is always replaced by the GetPacketLength result for the combo's
            // current text. Both the label limit and the payload box get that value, and the RX
            // statistics PER calculation reads the payload box again later.
            string pktlen = "27";
            pktlen=Constants.GetPacketLength(cbCSRPacketType.Text);
            labelPayloadength.Text = "Payload Length (< " + pktlen + ")";
            tbPayloadLength.Text = pktlen;

        }

        private void buttonCSRSetPacketType_Click(object sender, RoutedEventArgs e)
        {
            // Both values must parse as 0–65535 or Convert throws before CallAPI runs, so nothing
            // is logged for that click.
            csrPacketType.PacketType = Convert.ToUInt16(CSRPacketTypeOptions.ToString());
            csrPacketType.PayloadLength = Convert.ToUInt16(tbPayloadLength.Text.ToString());
            CallAPI("QLIB_FTM_BT_CSR8811_SetPacketType", CommandObjectParser.GetSortedListFromCommandObject(csrPacketType), csrPacketType);
        }

        private Bluetooth_CSR_BDAddr csrBDAddr { get; set; }
        private void buttonCSRSetBDAddr_Click(object sender, RoutedEventArgs e)
        {
            // UAP is parsed as hexadecimal, so "A5" becomes 165 and anything above FF throws; LAP
            // is passed on as the typed string without parsing.
            csrBDAddr.UAP = Convert.ToByte(tbCSRUAP.Text.ToString(), 16);
            csrBDAddr.LAP = Convert.ToString(tbCSRLAP.Text.ToString());
            CallAPI("QLIB_FTM_BT_CSR8811_SET_BD_ADDR", CommandObjectParser.GetSortedListFromCommandObject(csrBDAddr), csrBDAddr);
        }

        private Bluetooth_CSR_SetTXPwr csrTXPwr { get; set; }
        private void buttonCSRSetTXPwr_Click(object sender, RoutedEventArgs e)
        {
            // TX power is a decimal byte (0–255), while the BLE power below is a signed short, so
            // only that one accepts negative entries.
            csrTXPwr.TXPwr = Convert.ToByte(tbCSRTXPwr.Text.ToString());
            CallAPI("QLIB_FTM_BT_CSR8811_SetTxPower", CommandObjectParser.GetSortedListFromCommandObject(csrTXPwr), csrTXPwr);
        }

        private Bluetooth_CSR_SetBLETXPwr csrBLETXPwr { get; set; }
        private void buttonCSRSetBLETXPwr_Click(object sender, RoutedEventArgs e)
        {
            csrBLETXPwr.BLETXPwr = Convert.ToInt16(tbCSRBLETXPwr.Text.ToString());
            CallAPI("QLIB_FTM_BT_CSR8811_SetBLETxPower", CommandObjectParser.GetSortedListFromCommandObject(csrBLETXPwr), csrBLETXPwr);
        }

        private Bluetooth_CSR_XtalTrim csrXtalTrim { get; set; }
        private void buttonXtalFtrim_Click(object sender, RoutedEventArgs e)
        {
            csrXtalTrim.XTALTrim = Convert.ToUInt16(tbCSRXtal.Text.ToString());
            CallAPI("QLIB_FTM_BT_CSR8811_ConfigXtalFTrim", CommandObjectParser.GetSortedListFromCommandObject(csrXtalTrim), csrXtalTrim);
        }

        private Bluetooth_CSR_TXDataOn csrTxDataOn { get; set; }

        private void buttonCSRTXDataOn_Click(object sender, RoutedEventArgs e)
        {
            // Payload and packet type come from the combos' selected values here, not from
            // csrPacketType, so this command does not depend on Set Packet Type having been
            // clicked. Assignment order does not matter here: the [Order] attributes put TXFreq
            // first.
            csrTxDataOn.PayloadType = Convert.ToByte(cbCSRTXPayload.SelectedValue.ToString());
            csrTxDataOn.PacketType = Convert.ToByte(cbCSRPacketType.SelectedValue.ToString());
            csrTxDataOn.TXFreq = Convert.ToUInt16(tbCSRTXFreq.Text.ToString());
            CallAPI("QLIB_FTM_BT_CSR8811_Tx_Data_ON", CommandObjectParser.GetSortedListFromCommandObject(csrTxDataOn), csrTxDataOn);
        }

        private Bluetooth_CSR_BEROn csrBerOn { get; set; }

        private void buttonCSRRXBerOn_Click(object sender, RoutedEventArgs e)
        {
            csrBerOn.RXFreq = Convert.ToUInt16(tbCSRRXFreq.Text.ToString());
            csrBerOn.RXPackets = Convert.ToUInt16(tbCSRNumOfPackets.Text.ToString());
            CallAPI("QLIB_FTM_BT_CSR8811_Rx_BER_ON", CommandObjectParser.GetSortedListFromCommandObject(csrBerOn), csrBerOn);
        }

        private void buttonCSRGetRXStats_Click(object sender, RoutedEventArgs e)
        {
            // A fresh output object is made on each click and passed as the out object, so the
            // target call can fill bitsInError and totalBitsReceived, which are read straight
            // after.
            Bluetooth_CSROut_RxStats csrRXOutDet = new Bluetooth_CSROut_RxStats();

            CallAPI("QLIB_FTM_BT_CSR8811_Get_Rx_Stats", SortedPropertiesOut: CommandObjectParser.GetSortedListFromCommandObject(csrRXOutDet), CommandObjectOut: csrRXOutDet);

            ulong BitErrors = csrRXOutDet.bitsInError;
            ulong TotBits = csrRXOutDet.totalBitsReceived; 
            labelCSRTotalBitsReceived.Text = csrRXOutDet.totalBitsReceived.ToString();
            labelCSRBitsInError.Text = csrRXOutDet.bitsInError.ToString();
            // BER is a percentage rounded to five places: 3 error bits out of 21600 give
            // 3*100/21600 = 0.013888…, shown as 0.01389. With 0 total bits the double division
            // gives NaN or infinity instead of throwing.
            double x = BitErrors * 100d / TotBits;
            x = Math.Round(x, 5);
            labelCSRBerPercentage.Text = x.ToString();

            double per = 0;
            // Packets received are estimated as total bits over payload bits per packet: 21600
            // bits with a payload length of 27 gives 21600 / 216 = 100 packets by integer
            // division. A payload length of 0 throws here.
            int totalPktsReceived = (int)TotBits / (int.Parse(tbPayloadLength.Text) * 8);
            int totalTxedPkts = int.Parse(tbCSRNumOfPackets.Text);
            // PER is the share of sent packets not received: with 120 in tbCSRNumOfPackets and 100
            // estimated received, 100 * 20 / 120 ≈ 16.67.
            per = (100 * ((double)(totalTxedPkts - totalPktsReceived) / totalTxedPkts));
            labelCSRPERPercentage.Text = per.ToString();


        }
    }
}
