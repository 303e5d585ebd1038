/*
 * Code-behind for a WPF panel that turns Bluetooth LE test inputs into named CallAPI commands. The
 * constructor builds the XAML controls, then creates one reusable command object per test kind and
 * binds each combo box to a QComboBoxViewModel filled from a Constants type. Each button handler
 * does the same three things. It parses text boxes and combo selections into fields of its command
 * object, and converts a frequency in MHz to a channel byte. It then passes a command name (mostly
 * the button's Tag) to CallAPI, together with the sorted field list and the object. Command
 * objects live as long as the panel, so fields a handler does not set keep earlier values, and two
 * handlers share leCommandsTxC. Errors reach the log through InitiateMessageSend only in the
 * handlers that catch them.
 */
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.Bluetooth.Common;
using System;
using System.Windows;

namespace RALNOZA.QRCT.Technologies.Bluetooth
{
    /// <summary>
    /// Interaction logic for BluetoothLE.xaml
    /// </summary>
    public partial class BluetoothLE : BluetoothQRCTBase, ICommunication
    {
        #region Construction

        public BluetoothLE()
        {
            // InitializeComponent must run first because it creates the named controls that
            // InitializeBluetoothLEControls binds; in the reverse order those control fields would
            // still be null.
            InitializeComponent();

            InitializeBluetoothLEControls();
        }
        
        /// <summary>
        /// Puts seven of the combo boxes back on their first item whenever the template is applied.
        /// Each box must already hold at least one item at that point, or the Items[0] indexer
        /// throws.
        /// </summary>
        public override void OnApplyTemplate()
        {
            cbTxLeDataRate.SelectedItem = cbTxLeDataRate.Items[0];
            cbTxLEPayloadType.SelectedItem = cbTxLEPayloadType.Items[0];
            cbRxLeDataRate.SelectedItem = cbRxLeDataRate.Items[0];
            cbLeTestTypeMain.SelectedItem = cbLeTestTypeMain.Items[0];
            cbTxLEPacketPayloadV3.SelectedItem = cbTxLEPacketPayloadV3.Items[0];
            cbTxLEPHYTypeV3.SelectedItem = cbTxLEPHYTypeV3.Items[0];
            cbRxLEPHYTypeV3.SelectedItem = cbRxLEPHYTypeV3.Items[0];
        }

        #endregion //Construction

        #region ICommunication members
        /// <summary>
        /// Set by the host; the catch blocks below call it to send error text to the log area, so
        /// it has to be assigned before any of those handlers fail.
        /// </summary>
        public override InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Handles no incoming message: it returns false for every message type and ignores the
        /// supplied data.
        /// </summary>
        public override bool OnMessageRecieved(string messageType, Object suppliedData)
        {
            return false;
        }
        #endregion //ICommunication members

        #region Private methods
        /// <summary>
        /// Command objects are created once in InitializeBluetoothLEControls and reused on every
        /// click, so any field a handler does not assign keeps its value from earlier calls.
        /// </summary>
        Bluetooth_LE_TX leCommandsTx { get; set; }
        Bluetooth_LE_TXC leCommandsTxC { get; set; }
        Bluetooth_LE_2M_TX leCommands2MTx { get; set; }
        Bluetooth_LE_TX_V3 leCommandsTxV3 { get; set; }
        Bluetooth_LE_RX_V3 leCommandsRxV3 { get; set; }
        Bluetooth_CapValue leCapValue { get; set; }
        /// <summary>
        /// View models behind the combo boxes; the handlers convert their string form to a byte and
        /// store it as a command field.
        /// </summary>
        RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel BLETxPayloadOptions { get; set; }
        RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel BLETxPayloadOptionsV3 { get; set; }
        RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel BLETxDataRateOptions { get; set; }
        RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel BLERxDataRateOptions { get; set; }
        RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel BLETestTypeOptions { get; set; }
        RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel BLETestTypeOptionsMain { get; set; }
        RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel BLEPHYTypeOptionsV3 { get; set; }
        RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel BLERxPHYTypeOptionsV3 { get; set; }
        /// <summary>
        /// Creates every command object, then, for each combo box, builds a QComboBoxViewModel from
        /// a Constants type and sets it as the box's DataContext; most boxes are also moved to
        /// index 0 right away.
        /// </summary>
        private void InitializeBluetoothLEControls()
        {
            leCommandsTx = new Bluetooth_LE_TX();
            leCommandsTxC = new Bluetooth_LE_TXC();
            leCommands2MTx = new Bluetooth_LE_2M_TX();
            leCommandsTxV3 = new Bluetooth_LE_TX_V3();
            leCommandsRxV3 = new Bluetooth_LE_RX_V3();
            leCapValue = new Bluetooth_CapValue();

            leCommandsRx = new Bluetooth_LE_RX();
            leCommandsRx2M = new Bluetooth_LE_RX_2M();
            leCommandsRxStable = new Bluetooth_LE_RX_2M_StableModulation();

            //BLETx Menu Options
            BLETxPayloadOptions = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
            BLETxPayloadOptions.SetComboBoxDataContext<Constants.BLEPayloadOptions>();
            cbTxLEPayloadType.DataContext = BLETxPayloadOptions;
            cbTxLEPayloadType.SelectedIndex = 0;

            BLETxPayloadOptionsV3 = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
            BLETxPayloadOptionsV3.SetComboBoxDataContext<Constants.BLEPayloadOptions>();
            cbTxLEPacketPayloadV3.DataContext = BLETxPayloadOptionsV3;
            cbTxLEPacketPayloadV3.SelectedIndex = 0;

            BLETestTypeOptions = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
            BLETestTypeOptions.SetComboBoxDataContext<Constants.BLETestType>();
            cbLeTestType.DataContext = BLETestTypeOptions;
            cbLeTestType.SelectedIndex = 0;

            BLETestTypeOptionsMain = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
            BLETestTypeOptionsMain.SetComboBoxDataContext<Constants.BLETestTypeMain>();
            cbLeTestTypeMain.DataContext = BLETestTypeOptionsMain;

            // The two V3 PHY boxes share the Constants.BLEDataRateOptionsV3 list through separate
            // view models, so TX and RX choices stay independent; neither gets a SelectedIndex
            // here, and OnApplyTemplate selects their first item.
            BLEPHYTypeOptionsV3 = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
            BLEPHYTypeOptionsV3.SetComboBoxDataContext<Constants.BLEDataRateOptionsV3>();
            cbTxLEPHYTypeV3.DataContext = BLEPHYTypeOptionsV3;

            BLERxPHYTypeOptionsV3 = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
            BLERxPHYTypeOptionsV3.SetComboBoxDataContext<Constants.BLEDataRateOptionsV3>();
            cbRxLEPHYTypeV3.DataContext = BLERxPHYTypeOptionsV3;

            cbLeTestTypeMain.SelectedIndex = 0;

            BLETxDataRateOptions = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
            BLETxDataRateOptions.SetComboBoxDataContext<Constants.BLEDataRateOptions>();
            cbTxLeDataRate.DataContext = BLETxDataRateOptions;
            cbTxLeDataRate.SelectedIndex = 0;

            BLERxDataRateOptions = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
            BLERxDataRateOptions.SetComboBoxDataContext<Constants.BLEDataRateOptions>();
            cbRxLeDataRate.DataContext = BLERxDataRateOptions;
            cbRxLeDataRate.SelectedIndex = 0;
            // The production burst command and its two combo-box view models are set up here,
            // though their properties are declared further down.
            prodTestLETxBurst = new ProdTestLETxBurst();
            BTLEPayloadOptions = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
            BTLEPayloadOptions.SetComboBoxDataContext<Constants.BLEPayloadOptions>();
            cbBTLEPayload_Type.DataContext = BTLEPayloadOptions;
            cbBTLEPayload_Type.SelectedIndex = 0;
            BTLEPacketTypeOptions = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
            BTLEPacketTypeOptions.SetComboBoxDataContext<Constants.BLEPacketType>();
            cbBLEPacketType.DataContext = BTLEPacketTypeOptions;
            cbBLEPacketType.SelectedIndex = 0;
        }

        private void buttonLETxStop_Click(object sender, RoutedEventArgs e)
        {
            // Stop sends only the command named in the button's Tag, with no parameters.
            this.CallAPI(buttonLETxStop.Tag.ToString());
        }

        private void buttonLETxStart_Click(object sender, RoutedEventArgs e)
        {
            // Frequency is in MHz and becomes a channel index in 2 MHz steps from 2402: for 2440,
            // (2440 - 2402) / 2 = 19. Integer division drops odd remainders, so 2403 also gives 0.
            // Non-numeric text makes Int32.Parse throw, and this handler has no try block.
            int inFrequency = Int32.Parse(tbLETxFrequency.Text);
            byte bTxFreq;
            bTxFreq = (byte)((inFrequency - 2402) / 2);

            // A reference comparison with the first data-rate item picks the plain transmitter
            // test named by the button Tag. Any other rate goes to the enhanced transmitter test,
            // which also carries PhyType.
            if (cbTxLeDataRate.SelectedItem == BLETxDataRateOptions.QComboBoxItems[0])
            {
                leCommandsTx.TxFreq = System.Convert.ToByte(bTxFreq);
                // Convert.ToByte reads decimal text, e.g. "37" becomes 37, and throws for
                // non-numeric input or values above 255.
                leCommandsTx.PayloadLength = System.Convert.ToByte(tbLETxPayloadLength.Text.ToString());
                // The payload type is the view model's string form, so that text must convert to a
                // decimal byte.
                leCommandsTx.PayloadType = System.Convert.ToByte(BLETxPayloadOptions.ToString());

                this.CallAPI(buttonLETxStart.Tag.ToString(),
                                                 Common.CommandObjectParser.GetSortedListFromCommandObject(leCommandsTx),
                                                 leCommandsTx);
            }
            else
            {
                leCommands2MTx.TxFreq = System.Convert.ToByte(bTxFreq);
                leCommands2MTx.PayloadLength = System.Convert.ToByte(tbLETxPayloadLength.Text.ToString());
                leCommands2MTx.PayloadType = System.Convert.ToByte(BLETxPayloadOptions.ToString());
                leCommands2MTx.PhyType = System.Convert.ToByte(BLETxDataRateOptions.ToString());

                this.CallAPI("QLIB_FTM_BT_LE_HCI_ENHANCED_TRANSMITTER_TEST",
                                                 Common.CommandObjectParser.GetSortedListFromCommandObject(leCommands2MTx),
                                                 leCommands2MTx);
            }

        }

        /// <summary>
        /// Validation failures and conversion exceptions inside the try are sent to the log instead
        /// of leaving the handler.
        /// </summary>
        private void buttonLETXCStart_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Int32 inFrequency = -99;
                if (!Int32.TryParse(tbLeTxCFrequency.Text, out inFrequency))
                {
                    throw new Exception(string.Format("Not valid Frequency {0}", tbLeTxCFrequency.Text));
                }
                // Unlike the other TX handlers, this maps frequency in 1 MHz steps with no
                // halving, so 2440 becomes 38.
                byte bTxFreq = (byte)(inFrequency - 2402);
                byte powerLevel = 15;
                if (!byte.TryParse(tbLeTxCPowerLevel.Text, out powerLevel))
                {
                    throw new Exception(string.Format("Not valid Power level {0}", tbLeTxCPowerLevel.Text));
                }

                leCommandsTxC.TxFreq = System.Convert.ToByte(bTxFreq);
                leCommandsTxC.PowerLevel = powerLevel;
                // TransmitType is the test-type box's SelectedValue read as decimal text.
                leCommandsTxC.TransmitType = System.Convert.ToByte(cbLeTestType.SelectedValue.ToString());
                leCommandsTxC.PatternLength = System.Convert.ToByte(tbLePatternLength.Text.ToString());
                // The bit pattern is hexadecimal text: "F0" becomes 240, and up to 16 hex digits
                // fit the UInt64.
                leCommandsTxC.BitPattern = Convert.ToUInt64(tbLePattern.Text.ToString(), 16);

                this.CallAPI(buttonLETXCTest.Tag.ToString(),
                                         Common.CommandObjectParser.GetSortedListFromCommandObject(leCommandsTxC),
                                         leCommandsTxC);
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", ex.Message);
            }
        }
        /// <summary>
        /// Production burst command and the view models for its payload-type and packet-type boxes,
        /// all created in InitializeBluetoothLEControls.
        /// </summary>
        ProdTestLETxBurst prodTestLETxBurst { get; set; }
        RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel BTLEPayloadOptions { get; set; }
        RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel BTLEPacketTypeOptions { get; set; }
        /// <summary>
        /// Fills the production burst command from five inputs. Payload_Length is the only 16-bit
        /// field, so it accepts 0 to 65535 while the others stop at 255. There is no try block, so
        /// bad text throws out of the handler.
        /// </summary>
        private void buttonProdTestLETxBurst_Click(object sender, RoutedEventArgs e)
        {
            prodTestLETxBurst.Hop_Channels = Convert.ToByte(tbHop_Channels.Text.ToString());
            prodTestLETxBurst.Payload_Length = Convert.ToUInt16(tbPayload_Length.Text.ToString());
            prodTestLETxBurst.Payload_Type = Convert.ToByte(cbBTLEPayload_Type.SelectedValue.ToString());
            prodTestLETxBurst.Packet_Type = Convert.ToByte(cbBLEPacketType.SelectedValue.ToString());
            prodTestLETxBurst.Transmit_Output_Powers = Convert.ToByte(tbTransmit_Output_Power.Text.ToString());
            this.CallAPI(buttonProdTestLETxBurst.Tag.ToString(), Common.CommandObjectParser.GetSortedListFromCommandObject(prodTestLETxBurst),
                                    prodTestLETxBurst);

        }

        /// <summary>
        /// Receiver command objects, one per receive path chosen in buttonLERxStart_Click.
        /// </summary>
        Bluetooth_LE_RX leCommandsRx { get; set; }
        Bluetooth_LE_RX_2M leCommandsRx2M { get; set; }
        Bluetooth_LE_RX_2M_StableModulation leCommandsRxStable { get; set; }

        private void buttonLERxStart_Click(object sender, RoutedEventArgs e)
        {
            // Same MHz-to-channel mapping as the TX start handler: 2480 gives (2480 - 2402) / 2 =
            // 39.
            Int32 inFrequency = Int32.Parse(tbLeRxFrequency.Text);
            byte bRxFreq;
            bRxFreq = (byte)((inFrequency - 2402) / 2);

            // The first data rate uses the plain receiver test from the button Tag and sends only
            // RxFreq. Other rates use one of two enhanced tests, chosen by the stable-modulation
            // check box.
            if (cbRxLeDataRate.SelectedItem == BLERxDataRateOptions.QComboBoxItems[0])
            {
                leCommandsRx.RxFreq = System.Convert.ToByte(bRxFreq);

                this.CallAPI(buttonLEReceiverTest.Tag.ToString(),
                               Common.CommandObjectParser.GetSortedListFromCommandObject(leCommandsRx),
                               leCommandsRx);
            }
            else
            {
                // IsChecked is a nullable bool, so .Value throws InvalidOperationException if the
                // box is ever in the indeterminate state.
                if (cbLERxStableModulation.IsChecked.Value)
                {
                    leCommandsRxStable.RxFreq = System.Convert.ToByte(bRxFreq);
                    leCommandsRxStable.PhyType = System.Convert.ToByte(BLERxDataRateOptions.ToString());
                    leCommandsRxStable.ModulationIndex = 1; //stable BLE

                    this.CallAPI("QLIB_FTM_BT_LE_HCI_ENHANCED_RECEIVER_TEST_MODULATIONINDEX",
                                                        Common.CommandObjectParser.GetSortedListFromCommandObject(leCommandsRxStable),
                                                        leCommandsRxStable);
                }
                else
                {
                    leCommandsRx2M.RxFreq = System.Convert.ToByte(bRxFreq);
                    leCommandsRx2M.PhyType = System.Convert.ToByte(BLERxDataRateOptions.ToString());

                    this.CallAPI("QLIB_FTM_BT_LE_HCI_ENHANCED_RECEIVER_TEST",
                                                        Common.CommandObjectParser.GetSortedListFromCommandObject(leCommandsRx2M),
                                                        leCommandsRx2M);
                }
            }
        }

        /// <summary>
        /// Ends the running test: no input fields are sent, and a fresh output object is passed to
        /// receive the results.
        /// </summary>
        private void buttonLEEndTest_Click(object sender, RoutedEventArgs e)
        {
            Bluetooth_LE_RX_OUT_PARAMS leCommandsRxOut = new Bluetooth_LE_RX_OUT_PARAMS();

            this.CallAPI(buttonLEEndTest.Tag.ToString(),
                                        null,
                                        null,
                                        Common.CommandObjectParser.GetSortedListFromCommandObject(leCommandsRxOut),
                                        leCommandsRxOut);

            // Shows NumberOfPackets as it stands once CallAPI returns, so the label reflects the
            // test result only if CallAPI has filled leCommandsRxOut by then.
            labelLENumOfPackets.Text = leCommandsRxOut.NumberOfPackets.ToString();
        }

        private void buttonsetCapValue_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                byte capValue = 0;
                // byte.TryParse reads decimal text, so 0 to 255 is accepted (e.g. "200"), while
                // "256", negative or empty text raises the logged exception.
                if (!byte.TryParse(tbCapValue.Text, out capValue))
                {
                    throw new Exception(string.Format("Not valid Cap value {0}, valid range 0 to FF", tbCapValue.Text));
                }
                leCapValue.CapValue = capValue;

                this.CallAPI(buttonsetCapValue.Tag.ToString(),
                                         Common.CommandObjectParser.GetSortedListFromCommandObject(leCapValue),
                                         leCapValue);
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", ex.Message);
            }
        }
        /// <summary>
        /// Main-tab copy of the continuous-transmit handler with its own controls; it writes into
        /// the same leCommandsTxC object as buttonLETXCStart_Click.
        /// </summary>
        private void buttonLETXCStartMain_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Int32 inFrequency = -99;
                if (!Int32.TryParse(tbLeTxCFrequencyMain.Text, out inFrequency))
                {
                    throw new Exception(string.Format("Not valid Frequency {0}", tbLeTxCFrequencyMain.Text));
                }
                // Unlike buttonLETXCStart_Click, this maps frequency in 2 MHz steps: 2440 gives 19
                // here, not 38.
                byte bTxFreq = (byte)((inFrequency - 2402) / 2);
                byte powerLevel = 9;
                if (!byte.TryParse(tbLeTxCPowerLevelMain.Text, out powerLevel))
                {
                    throw new Exception(string.Format("Not valid Power level {0}", tbLeTxCPowerLevelMain.Text));
                }

                leCommandsTxC.TxFreq = System.Convert.ToByte(bTxFreq);
                leCommandsTxC.PowerLevel = powerLevel;
                leCommandsTxC.TransmitType = System.Convert.ToByte(cbLeTestTypeMain.SelectedValue.ToString());
                leCommandsTxC.PatternLength = System.Convert.ToByte(tbLePatternLengthMain.Text.ToString());
                leCommandsTxC.BitPattern = Convert.ToUInt64(tbLePatternMain.Text.ToString(), 16);

                this.CallAPI(buttonLETXCTestMain.Tag.ToString(),
                                         Common.CommandObjectParser.GetSortedListFromCommandObject(leCommandsTxC),
                                         leCommandsTxC);
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", ex.Message);
            }
        }

        private void buttonLETxV3Start_Click(object sender, RoutedEventArgs e)
        {
            // V3 transmitter test; the command name is fixed in code rather than read from a Tag,
            // and the channel uses the same 2 MHz mapping as the other handlers.
            int inFrequency = Int32.Parse(tbLETxFrequencyV3.Text);
            byte bTxFreq;
            bTxFreq = (byte)((inFrequency - 2402) / 2);

            leCommandsTxV3.TxFreq = System.Convert.ToByte(bTxFreq);
            leCommandsTxV3.LengthOfTestData = System.Convert.ToByte(tbLETxLengthOfTestDataV3.Text.ToString());
            // Payload and PHY come from the two V3 view models; the remaining CTE and
            // switching-pattern fields are decimal bytes read from text boxes.
            leCommandsTxV3.PacketPayload = Convert.ToByte(BLETxPayloadOptionsV3.ToString());
            leCommandsTxV3.PHY = Convert.ToByte(BLEPHYTypeOptionsV3.ToString());
            leCommandsTxV3.CTE_LENGTH = Convert.ToByte(tbCTELength.Text.ToString());
            leCommandsTxV3.SupplementalSlotType = Convert.ToByte(tbSupplementalSlotType.Text.ToString());
            leCommandsTxV3.LengthOfSwitchingPattern = Convert.ToByte(tbLengthOfSwitchingPattern.Text.ToString());

            this.CallAPI("QLIB_FTM_BT_LE_HCI_Transmitter_Test_V3",
                                        Common.CommandObjectParser.GetSortedListFromCommandObject(leCommandsTxV3),
                                        leCommandsTxV3);
        }

        private void buttonLERxV3Start_Click(object sender, RoutedEventArgs e)
        {
            Int32 inFrequency = Int32.Parse(tbLERxFrequencyV3.Text);
            byte bRxFreq;
            bRxFreq = (byte)((inFrequency - 2402) / 2);

            // The computed receive channel is stored in the RX V3 object's TxFreq property.
            leCommandsRxV3.TxFreq = System.Convert.ToByte(bRxFreq);
            leCommandsRxV3.PHY = Convert.ToByte(BLERxPHYTypeOptionsV3.ToString());
            leCommandsRxV3.ModulationIndex = Convert.ToByte(tbLERxModulationIndexV3.Text.ToString());
            leCommandsRxV3.ExpectedCTELength = Convert.ToByte(tbLERxExpectedCTELengthV3.Text.ToString());
            leCommandsRxV3.ExpectedCTEType = Convert.ToByte(tbLERxExpectedCTETypeV3.Text.ToString());
            leCommandsRxV3.SlotDuration = Convert.ToByte(tbLERxSlotDurationV3.Text.ToString());
            leCommandsRxV3.LengthOfSwitchingPattern = Convert.ToByte(tbLengthOfSwitchingPatternRXV3.Text.ToString());
            // Antenna IDs are passed on as the raw text box contents, without parsing.
            leCommandsRxV3.AntennaIDs = tbAntennaIDsRXV3.Text.ToString();

            this.CallAPI("QLIB_FTM_BT_LE_HCI_Receiver_Test_V3",
                                      Common.CommandObjectParser.GetSortedListFromCommandObject(leCommandsRxV3),
                                      leCommandsRxV3);
        }
        #endregion //Private methods
    }
}
