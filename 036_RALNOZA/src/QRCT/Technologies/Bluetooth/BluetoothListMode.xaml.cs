/*
 * Code-behind for the Bluetooth list-mode transmit panel. The constructor builds the controls,
 * then fills the TX-mode and power combo boxes and preselects an entry in each. It also creates
 * one Bluetooth_ListMode_TX object, which every later Start click reuses. Start copies the form
 * values into that object, converting text to numbers, and passes it to CallAPI with the
 * QLIB_FTM_BT_PROD_TEST_SUBCOMMAND_TEST_SEQ_TX command; Stop sends the HCI reset command instead.
 * Changing the mode selection rewrites the label that describes the packet sequence of the chosen
 * mode.
 */
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.Bluetooth.Common;
using System;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.Bluetooth
{
    public partial class BluetoothListMode : BluetoothQRCTBase, ICommunication
    {
        /// <summary>
        /// Seven uint counters for one receive run; LEStats below has the same first six and no
        /// totalBitError.
        /// </summary>
        public struct BREDRStats
        {
            public uint totalReceivePackets;
            public uint totalAccessOKPackets;
            public uint totalHECOKPackets;
            public uint totalTypeOKPackets;
            public uint totalCrcOKPackets;
            public uint totalPayloadOKPackets;
            public uint totalBitError;
        }

        public struct LEStats
        {
            public uint totalReceivePackets;
            public uint totalAccessOKPackets;
            public uint totalHECOKPackets;
            public uint totalTypeOKPackets;
            public uint totalCrcOKPackets;
            public uint totalPayloadOKPackets;
        }

        public BluetoothListMode()
        {
            // Creates the XAML-declared controls; it must run before
            // InitializeBluetoothListModeControls, which reads cbTXModeOption and cbTXPowerLevel
            // and would otherwise find them null.
            InitializeComponent();
            InitializeBluetoothListModeControls();
        }

		public override InitiateMessageSendDelegate InitiateMessageSend { get; set; }

		/// <summary>
		/// Always returns false, whatever messageType and suppliedData are.
		/// </summary>
		public override bool OnMessageRecieved(string messageType, object suppliedData)
		{
			return false;
		}

        void InitializeBluetoothListModeControls()
        {
            // Created once here; each Start click overwrites its properties rather than making a
            // new object.
            listmodeTX = new Bluetooth_ListMode_TX();
            ListModeTXModeOptions = new QComboBoxViewModel();
            ListModeTXModeOptions.SetComboBoxDataContext<Constants.ListModeTXMode>();
            cbTXModeOption.DataContext = ListModeTXModeOptions;
            // Index 0 matches case 0 of cbbDays_SelectionChanged, which shows the Mode 1
            // description.
            cbTXModeOption.SelectedIndex = 0;

            ListModeTXPowerLevelOptions = new QComboBoxViewModel();
            ListModeTXPowerLevelOptions.SetComboBoxDataContext<Constants.ListModeTXPower>();
            cbTXPowerLevel.DataContext = ListModeTXPowerLevelOptions;
            cbTXPowerLevel.SelectedIndex = 9;
        }

        QComboBoxViewModel ListModeTXModeOptions { get; set; }
        QComboBoxViewModel ListModeTXPowerLevelOptions { get; set; }

        Bluetooth_ListMode_TX listmodeTX { get; set; }

        private void buttonListModeStartTX_Click(object sender, RoutedEventArgs e)
        {
            // Every Convert call here throws on empty, non-numeric or out-of-range text
            // (FormatException or OverflowException); that is reported below and the API call is
            // not reached. A null SelectedValue throws NullReferenceException.
            try
            {
            // Fields are set in this order, so if a later conversion throws, the earlier ones keep
            // their new values in listmodeTX; the next successful click overwrites all seven.
            listmodeTX.TxTestMode = Convert.ToByte(cbTXModeOption.SelectedValue.ToString());
            // Example: "39" gives 39, "256" or "-1" throws OverflowException, and "abc" or an
            // empty box throws FormatException.
            listmodeTX.TxChannel = Convert.ToByte(tbChannelNum.Text.ToString());
            // Stored as typed, with no conversion or format check at this point.
            listmodeTX.deviceAddressStr = tbBDAddr.Text.ToString();
            listmodeTX.LTAddress = Convert.ToByte(tbLTAddress.Text.ToString());
            listmodeTX.transitOutputPower = Convert.ToByte(cbTXPowerLevel.SelectedValue.ToString());
            // ToUInt16 accepts 0 to 65535, the range of the ushort property; "65536" throws
            // OverflowException.
            listmodeTX.NumberofPacketsForEachMode = Convert.ToUInt16(tbPacketNum.Text.ToString());
            // IsChecked is a bool?; Convert.ToByte turns true into 1 and false into 0, and a null
            // (indeterminate) state also gives 0, so this line does not throw.
            listmodeTX.NullPacketsEnable = Convert.ToByte(cbEnableNullPacket.IsChecked);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                MessageBox.Show("Invalid input: " + ex.Message);
                return;
            }

            // Reached only when all seven assignments succeed. The object is passed twice: as the
            // list built by CommandObjectParser and as itself.
            CallAPI("QLIB_FTM_BT_PROD_TEST_SUBCOMMAND_TEST_SEQ_TX", CommandObjectParser.GetSortedListFromCommandObject(listmodeTX), listmodeTX);
        }

        private void buttonListModeStop_Click(object sender, RoutedEventArgs e)
        {
            // Stopping sends the HCI reset command named here; no separate list-mode stop command
            // is issued.
            CallAPI("QMCC_FTM_BT_HCI_Reset");
        }

        /// <summary>
        /// Reads cbTXModeOption.SelectedIndex rather than the sender, and index n shows the text
        /// for Mode n+1; for example, index 3 shows the Mode 4 LE 2M sequence.
        /// </summary>
        private void cbbDays_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch (cbTXModeOption.SelectedIndex)
            {
                case 0:
                    labelModeInfo.Text = "Mode 1 Sequence Details: [GFSK + EDR + LE] Null packet(optional)->DH1(PRBS9)->DH5(PRBS9)->DH5(11110000)->DH5(10101010)->2DH5(PRBS9)->3DH5(PRBS9)->LE (PN9)->LE (11110000) ->LE (10101010)";
                    break;
                case 1:
                    labelModeInfo.Text = "Mode 2 Sequence Details: [GFSK + EDR] Null packet(optional)->DH1(PRBS9)->DH5(PRBS9)->DH5(11110000)->DH5(10101010)->2DH5(PRBS9)->3DH5(PRBS9)";
                    break;
                case 2:
                    labelModeInfo.Text = "Mode 3 Sequence Details: [LE] Null packet (optional)->LE (PN9)->LE (11110000) ->LE (10101010)";
                    break;
                case 3:
                    labelModeInfo.Text = "Mode 4 Sequence Details: [LE 2M] Null packet (optional)->LE2M (PN9)->LE2M (11110000) ->LE2M (10101010)";
                    break;
                case 4:
                    labelModeInfo.Text = "Mode 5 Sequence Details: [LE Long Range S=8] Null packet (optional)->LELR(S=8) (11111111)";
                    break;
                case 5:
                    labelModeInfo.Text = "Mode 6 Sequence Details: [LE Long Range S=2] Null packet (optional)->LELR(S=2) (11111111)";
                    break;
                case 6:
                    labelModeInfo.Text = "Mode 7 Sequence Details: [LE Long Range S=8 + S=2]Null packet (optional)->LELR(S=8)(11111111)->LELR(S=2) (11111111)";
                    break;
                case 7:
                    labelModeInfo.Text = "Mode 8 Sequence Details: [LE 1M + LE 2M + LE Long Range S=8] Null packet (optional)->LE (PN9)->LE (11110000) ->LE (10101010)->LE2M (PN9)->LE2M (11110000) ->LE2M (10101010) -> LELR(S=8) (11111111)";
                    break;
                case 8:
                    labelModeInfo.Text = "Mode 9 Sequence Details: [LE 1M + LE 2M + LE Long Range S=8 + LE Long Range S=2] Null packet (optional)->LE (PN9)->LE (11110000) ->LE (10101010)->LE2M (PN9)->LE2M (11110000) ->LE2M (10101010) ->LELR(S = 8)(11111111)->LELR(S = 2)(11111111)";
                    break;
                case 9:
                    labelModeInfo.Text = "Mode 10 Sequence Details: [GFSK + EDR + LE + LE 2M] Null(optional)->DH1(PRBS9)->DH5(PRBS9)->DH5(11110000)->DH5(10101010)->2DH5(PRBS9)->3DH5(PRBS9)->LE (PN9)->LE (11110000) ->LE (10101010) ->LE2M (PN9)->LE2M (11110000) ->LE2M (10101010)";
                    break;
                case 10:
                    labelModeInfo.Text = "Mode 11 Sequence Details: [GFSK + EDR + LE1M + LE 2M + LELR (S=8) ] Null packet (optional)->DH1 (PRBS9)->DH5 (PRBS9)->DH5 (11110000)->DH5 (10101010)->2DH5 (PRBS9)->3DH5 (PRBS9)->LE (PN9)->LE (11110000) ->LE (10101010)->LE2M (PN9)->LE2M (11110000) ->LE2M (10101010)-> LELR(S=8) (11111111)";
                    break;
                case 11:
                    labelModeInfo.Text = "Mode 12 Sequence Details: [GFSK + EDR + LE1M + LE 2M + LELR(S=8) + LELR(S=2)] Null packet(optional)->DH1 (PRBS9)->DH5 (PRBS9)->DH5 (11110000)->DH5 (10101010)->2DH5 (PRBS9)->3DH5 (PRBS9)->LE (PN9)->LE (11110000) ->LE (10101010)->LE2M (PN9)->LE2M (11110000) ->LE2M (10101010)-> LELR(S=8) (11111111)-> LELR(S=2) (11111111)";
                    break;
                // Reached for SelectedIndex -1, which WPF uses when nothing is selected, and for
                // any index above 11.
                default:
                    labelModeInfo.Text = "Please select correct Mode from list";
                    break;
            }
        }
    }
}
