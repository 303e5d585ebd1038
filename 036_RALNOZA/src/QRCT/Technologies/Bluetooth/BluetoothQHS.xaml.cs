/*
 * Code-behind for a Bluetooth QHS test panel. The constructor binds each combo box to a view model
 * filled from a Constants enum. The Start, Stop and Rx End Test buttons then turn the control
 * values into command calls through CallAPI. Start copies the inputs into the shared QHSTxRx
 * object and passes it to CallAPI with its property list, ordered by CommandObjectParser.
 * InitializeQHSControls must run before Start, since it creates QHSTxRx.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.Technologies.Bluetooth.Common;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.Technologies.Bluetooth
{
    /// <summary>
    /// Interaction logic for QHS.xaml
    /// </summary>
    public partial class BluetoothQHS : BluetoothQRCTBase, ICommunication
    {
        public BluetoothQHS()
            : base()
        {
            this.InitializeComponent();

            // Runs after InitializeComponent, because the combo boxes it binds are created there.
            InitializeQHSControls();
        }

        public override void OnApplyTemplate()
        {
            // Resets the defaults on template apply: the first item of each list, and item 9 for
            // power. The lists must already hold items, and the power list at least ten, or the
            // indexer throws.
            this.cbPayloadPatternQHS.SelectedItem = this.cbPayloadPatternQHS.Items[0];
            this.cbPhyRateQHS.SelectedItem = this.cbPhyRateQHS.Items[0];
            this.cbTestModeOption.SelectedItem = this.cbTestModeOption.Items[0];
            this.cbPowerLevelQHS.SelectedItem = this.cbPowerLevelQHS.Items[9];
        }

        public override ModuleLib.Interfaces.InitiateMessageSendDelegate InitiateMessageSend
        {
            get;
            set;
        }

        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Returns false for every message type.
            return false;
        }

        private QComboBoxViewModel QHSPayloadOptions { get; set; }
        private QComboBoxViewModel QHSTestMode { get; set; }
        private QComboBoxViewModel QHSPhyRates { get; set; }
        private QComboBoxViewModel QHSPowerLevel { get; set; }

        private void InitializeQHSControls()
        {
            QHSTxRx = new QHS_TX_RX();
            QHSPayloadOptions = new QComboBoxViewModel();
            QHSPayloadOptions.SetComboBoxDataContext<Constants.BLEPayloadOptions>();
            cbPayloadPatternQHS.DataContext = QHSPayloadOptions;
            cbPayloadPatternQHS.SelectedIndex = 0;

            QHSPhyRates = new QComboBoxViewModel();
            QHSPhyRates.SetComboBoxDataContext<Constants.QHSPhyRate>();
            cbPhyRateQHS.DataContext = QHSPhyRates;
            cbPhyRateQHS.SelectedIndex = 0;

            QHSTestMode = new QComboBoxViewModel();
            QHSTestMode.SetComboBoxDataContext<Constants.QHSTestMode>();
            cbTestModeOption.DataContext = QHSTestMode;
            cbTestModeOption.SelectedIndex = 0;

            QHSPowerLevel = new QComboBoxViewModel();
            QHSPowerLevel.SetComboBoxDataContext<Constants.PowerLevel>();
            cbPowerLevelQHS.DataContext = QHSPowerLevel;
            cbPowerLevelQHS.SelectedIndex = 9; //Default Power Level is the Index 9
            // Sets the shown text to match the default power index.
            cbPowerLevelQHS.Text = "9";
        }

        private void buttonQHSStop_Click(object sender, RoutedEventArgs e)
        {
            // Stop sends an HCI reset command with no parameters, using a fixed command name
            // rather than the button Tag.
            CallAPI("QMCC_FTM_BT_HCI_Reset", null, null, null, null, false, false, false);
        }

        private QHS_TX_RX QHSTxRx
        {
            get;
            set;
        }
        private void buttonQHSStart_Click(object sender, RoutedEventArgs e)
        {
            // A null SelectedValue throws here, and a value outside 0..255 makes Convert.ToByte
            // throw.
            QHSTxRx.TxTestMode = Convert.ToByte(cbTestModeOption.SelectedValue.ToString());
            int frequency = -99;

            // Non-numeric frequency text aborts Start with an exception before anything is sent.
            if (!int.TryParse(tbFrequency.Text, out frequency))
            {
                throw new Exception(String.Format("Not valid Frequency {0}", tbFrequency.Text));
            }

            // Channels are 2 MHz apart from 2402. For example, 2440 gives (38)/2 = 19, and 2403
            // truncates to 0. A frequency below 2402 gives a negative value that the unchecked
            // byte cast wraps.
            byte Channel = (byte)((frequency - 2402) / 2);
            QHSTxRx.Channel = Convert.ToByte(Channel.ToString());
            QHSTxRx.PayLoadLength = Convert.ToUInt16(tbPayLoadLength.Text.ToString());
            QHSTxRx.PayLoadPattern = Convert.ToByte(cbPayloadPatternQHS.SelectedValue.ToString());
            QHSTxRx.PhyRate = Convert.ToByte(cbPhyRateQHS.SelectedValue.ToString());
            QHSTxRx.PowerLevel = Convert.ToByte(cbPowerLevelQHS.SelectedValue.ToString());
            QHSTxRx.MaxPackets = Convert.ToUInt16(tbMaxPackets.Text.ToString());

            // The button's Tag supplies the command name. The object goes with its properties
            // sorted by OrderAttribute.
            CallAPI(buttonQHSStart.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(QHSTxRx), QHSTxRx, null, null, false, false, false);
        }

        private void buttonQHSRxEndTest_Click(object sender, RoutedEventArgs e)
        {
            Bluetooth_QHS_RX_OUT_PARAMS BLE_QHS_Packets = new Bluetooth_QHS_RX_OUT_PARAMS();
            // The fresh out-params object is passed as the output target, and the label then shows
            // whatever NumberOfPackets holds once CallAPI returns.
            CallAPI(buttonQHSRxEndTest.Tag.ToString(), null, null, CommandObjectParser.GetSortedListFromCommandObject(BLE_QHS_Packets), BLE_QHS_Packets, false, false, false);
            labelQHSRxNumOfPackets.Text = BLE_QHS_Packets.NumberOfPackets.ToString();
        }

    }
}
