/*
 * Adapts the baseband and RF panels to the connected device type and the chosen work mode. It
 * fills combo boxes with channels, work modes, channel types and MCS rates, and shows, hides,
 * enables or dims controls to match. HiddenControlAccrodingTypeDUT drives the per-device setup
 * from DutProp.dutTypeName. BbPageFillTypeChannels keeps the previous work mode in
 * BbWorkModePreivew and sends a band-location command to BizLogic when RX or LPBK is newly
 * entered. BbPageFillMcs reads the current channel and channel-type selections, so the rates it
 * lists follow whatever those combos hold when it runs.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Resources;

using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Messages;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using System.Windows.Media.Animation;
using RALNOZA.QRCT.Technologies.WiGig;

namespace RALNOZA.QRCT.Technologies.WiGig
{
	/// <summary>
	/// Interaction logic for MainPage.xaml
	/// </summary>
    public partial class MainPage : GenericQRCTBase, ICommunication, RALNOZA.QRCT.ModuleLib.MessageBus.ISubscriber<WigigStatusInfo>
	{
        /// <summary>
        /// Hides the file options and BRD message controls and refills the work-mode list for every
        /// device type, including unknown ones. Refilling clears the work-mode selection. Only
        /// "Talyn" and "Sparrow" then get further changes.
        /// </summary>
        public void HiddenControlAccrodingTypeDUT()
        {
            rfPage.FilesOptionsControl.Visibility = System.Windows.Visibility.Hidden;
            BbPageFilllWorkMode(DutProp.dutTypeName);
            rfPage.RfSectorParams.MessageBRDValueChange.Visibility = System.Windows.Visibility.Hidden;

            // The match is exact and case-sensitive. Any other name, including null, reaches the
            // empty default branch and leaves the remaining controls as they were.
            switch (DutProp.dutTypeName)
            {
                case "Talyn":
                    {

                        // Talyn hides the send-tone max value picker and disables the IQ, DC and
                        // LO calibration gain spinners. The Sparrow branch reverses most of these
                        // settings.
                        BbPage.BbPage1.SendTone.LabelMaxVal.Visibility = System.Windows.Visibility.Hidden;
                        BbPage.BbPage1.SendTone.MaxVal.Visibility = System.Windows.Visibility.Hidden;

                        BbPage.BbPage1.Calibration.Iq_I_GainNumUpDown.IsEnabled = false;
                        BbPage.BbPage1.Calibration.Iq_Q_GainNumUpDown.IsEnabled = false;
                        BbPage.BbPage1.Calibration.Dc_I_GainNumUpDown.IsEnabled = false;
                        BbPage.BbPage1.Calibration.Dc_Q_GainNumUpDown.IsEnabled = false;

                        BbPage.BbPage1.Calibration.Lo_I_GainNumUpDown.IsEnabled = false;
                        BbPage.BbPage1.Calibration.Lo_Q_GainNumUpDown.IsEnabled = false;

                        BbPage.BbPage1.BbIfCommon.labelGainControl.Visibility = System.Windows.Visibility.Visible;
                        BbPage.BbPage1.BbIfCommon.IfComGcValue.Visibility = System.Windows.Visibility.Visible;
                        BbPage.BbPage1.IfMux.Visibility = System.Windows.Visibility.Visible;

                        BbPage.BbPage1.LabelToXif.Visibility = System.Windows.Visibility.Hidden;
                        BbPage.BbPage1.LoPowerCalibration.Visibility = System.Windows.Visibility.Hidden;
                        BbPage.BbPage1.BB_RxCorrelator.Visibility = System.Windows.Visibility.Hidden;


                        // Talyn labels the RF ids with plain indices 0 to 7. Sparrow's labels add
                        // a second number in parentheses, which its title marks as the xif number.
                        rfPage.RfSelect.LabelTitle.Content = "RF Select";
                        rfPage.RfSelect.LabelRfId0.Content = "0";
                        rfPage.RfSelect.LabelRfId1.Content = "1";
                        rfPage.RfSelect.LabelRfId2.Content = "2";
                        rfPage.RfSelect.LabelRfId3.Content = "3";
                        rfPage.RfSelect.LabelRfId4.Content = "4";
                        rfPage.RfSelect.LabelRfId5.Content = "5";
                        rfPage.RfSelect.LabelRfId6.Content = "6";
                        rfPage.RfSelect.LabelRfId7.Content = "7";

                        rfPage.RfSectorParams.UpdateAllCheckBox.Visibility = System.Windows.Visibility.Visible;
                        rfPage.RfSectorParams.LabelRtype.Visibility = System.Windows.Visibility.Visible;
                        rfPage.RfSectorParams.RtypeOffset.Visibility = System.Windows.Visibility.Visible;

                        // RfMode is upper-cased before the compare, so "tx" and "Tx" both match.
                        // It must not be null here, since ToUpper is called on it.
                        if (rfPage.RfSwitchMode.RfMode.ToUpper() == "TX")
                        {
                            RF_Common_Control_Visibility(System.Windows.Visibility.Visible);

                        }
                        else
                        {
                            RF_Common_Control_Visibility(System.Windows.Visibility.Hidden);

                        }

                        // The correlator button and the TPC control follow the InteranlCommands
                        // flag. The TPC control is visible only when that flag is true.
                        rfPage.RfFunctions.CorrelatorClick.IsEnabled = InteranlCommands;
                        rfPage.RfSectorParams.LabelGainIndex.Content = "Lineup Index";
                        rfPage.RfSectorParams.Add90Phase.Visibility = System.Windows.Visibility.Visible;
                        rfPage.RfTPCControl.Visibility = InteranlCommands ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                        break;
                    }
                // Mirrors the Talyn branch: the controls Talyn hides become visible and vice
                // versa. The LO I/Q gain spinners stay disabled for both device types.
                case "Sparrow":
                    {
                        BbPage.BbPage1.SendTone.LabelMaxVal.Visibility = System.Windows.Visibility.Visible;
                        BbPage.BbPage1.SendTone.MaxVal.Visibility = System.Windows.Visibility.Visible;

                        BbPage.BbPage1.Calibration.Iq_I_GainNumUpDown.IsEnabled = true;
                        BbPage.BbPage1.Calibration.Iq_Q_GainNumUpDown.IsEnabled = true;
                        BbPage.BbPage1.Calibration.Dc_I_GainNumUpDown.IsEnabled = true;
                        BbPage.BbPage1.Calibration.Dc_Q_GainNumUpDown.IsEnabled = true;

                        BbPage.BbPage1.Calibration.Lo_I_GainNumUpDown.IsEnabled = false;
                        BbPage.BbPage1.Calibration.Lo_Q_GainNumUpDown.IsEnabled = false;

                        BbPage.BbPage1.BbIfCommon.labelGainControl.Visibility = System.Windows.Visibility.Hidden;
                        BbPage.BbPage1.BbIfCommon.IfComGcValue.Visibility = System.Windows.Visibility.Hidden;
                        BbPage.BbPage1.IfMux.Visibility = System.Windows.Visibility.Hidden;

                        BbPage.BbPage1.LabelToXif.Visibility = System.Windows.Visibility.Visible;
                        BbPage.BbPage1.LoPowerCalibration.Visibility = System.Windows.Visibility.Visible;
                        BbPage.BbPage1.BB_RxCorrelator.Visibility = System.Windows.Visibility.Visible;

                        rfPage.RfSelect.LabelTitle.Content = "RF Select (xif#)";
                        rfPage.RfSelect.LabelRfId0.Content = "0(7)";
                        rfPage.RfSelect.LabelRfId1.Content = "1(4)";
                        rfPage.RfSelect.LabelRfId2.Content = "2(3)";
                        rfPage.RfSelect.LabelRfId3.Content = "3(0)";
                        rfPage.RfSelect.LabelRfId4.Content = "4(6)";
                        rfPage.RfSelect.LabelRfId5.Content = "5(5)";
                        rfPage.RfSelect.LabelRfId6.Content = "6(2)";
                        rfPage.RfSelect.LabelRfId7.Content = "7(1)";

                        rfPage.RfSectorParams.UpdateAllCheckBox.Visibility = System.Windows.Visibility.Hidden;
                        rfPage.RfSectorParams.LabelRtype.Visibility = System.Windows.Visibility.Hidden;
                        rfPage.RfSectorParams.RtypeOffset.Visibility = System.Windows.Visibility.Hidden;
                        // On Sparrow the RF common controls are hidden whatever the RF switch
                        // mode, unlike Talyn, where TX shows them.
                        RF_Common_Control_Visibility(System.Windows.Visibility.Hidden);
                        rfPage.RfFunctions.CorrelatorClick.IsEnabled = true;
                        rfPage.RfSectorParams.LabelGainIndex.Content = "Gain Index";
                        rfPage.RfSectorParams.Add90Phase.Visibility = System.Windows.Visibility.Hidden;
                        rfPage.RfTPCControl.Visibility = System.Windows.Visibility.Hidden;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }


        }
        /// <summary>
        /// Only the exact text "No Phone Connected" raises a modal error box. Every other message
        /// clears the status bar's user message rather than showing the text.
        /// </summary>
        private void UpdateMessageForUser(string message)
        {

            if (message == "No Phone Connected")
            {
                MessageBox.Show("Please check DUT connect", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                StatusBar.UserMsg = "";
            }
        }
        #region UpdateUserInterface
      
        /// <summary>
        /// Appends without clearing, so a second call duplicates both entries. The first entry is
        /// selected.
        /// </summary>
        public void BbPageFillMode()
        {

            BbPage.BbPage1.SendTone.ModeCombo.Items.Add("FreqA Exp(CW)");
            BbPage.BbPage1.SendTone.ModeCombo.Items.Add("Two Tones FreqA & B");
            BbPage.BbPage1.SendTone.ModeCombo.SelectedIndex = 0;
        }
        /// <summary>
        /// Appends four choices without clearing, then selects index 2, the "24" entry.
        /// </summary>
        public void BbPageFillMaxVal()
        {
            BbPage.BbPage1.SendTone.MaxVal.Items.Add("12");
            BbPage.BbPage1.SendTone.MaxVal.Items.Add("18");
            BbPage.BbPage1.SendTone.MaxVal.Items.Add("24");
            BbPage.BbPage1.SendTone.MaxVal.Items.Add("31");
            BbPage.BbPage1.SendTone.MaxVal.SelectedIndex = 2;
        }
        /// <summary>
        /// Adds four gain entries to XifGcList without clearing it first.
        /// </summary>
        public void BbPageFillLoGC()
        {
            BbPage.BbPage1.LoPowerCalibration.XifGcList.Items.Add("0");
            BbPage.BbPage1.LoPowerCalibration.XifGcList.Items.Add("-6");
            BbPage.BbPage1.LoPowerCalibration.XifGcList.Items.Add("-12");
            BbPage.BbPage1.LoPowerCalibration.XifGcList.Items.Add("-18");

            BbPage.BbPage1.SendTone.MaxVal.SelectedIndex = 0;
        }

        /// <summary>
        /// The selection is reset before Clear so no index is left pointing into the old list.
        /// Every type gets channels 1 to 4 at indices 0 to 3. Talyn also gets channels 9 to 11 at
        /// indices 4 to 6. Their two-digit labels are parsed by BbPageFillMcs.
        /// </summary>
        public void BbPageFillChannels()
        {
            BbPage.BbPage1.ChannelComboBox.SelectedIndex = -1;
            BbPage.BbPage1.ChannelComboBox.Items.Clear();
            BbPage.BbPage1.ChannelComboBox.Items.Add("1 (58.32 GHz)");
            BbPage.BbPage1.ChannelComboBox.Items.Add("2 (60.48 GHz)");
            BbPage.BbPage1.ChannelComboBox.Items.Add("3 (62.64 GHz)");
            BbPage.BbPage1.ChannelComboBox.Items.Add("4 (64.80 GHz)");
            if (DutProp.dutTypeName == "Talyn")
            {
                BbPage.BbPage1.ChannelComboBox.Items.Add("09 (59.40 GHz)");
                BbPage.BbPage1.ChannelComboBox.Items.Add("10 (61.56 GHz)");
                BbPage.BbPage1.ChannelComboBox.Items.Add("11 (63.72 GHz)");
            }
        }
        /// <summary>
        /// The optional phy_tx_mode and phy_rx_mode pick the initial channel-type entry. -1 means
        /// keep the previous choice.
        /// </summary>
        public void BbPageFillTypeChannels(int phy_tx_mode = -1, int phy_rx_mode = -1)
        {
            // The previous work mode and type index are captured before Clear, because Clear
            // discards the current selection. Both are needed below to decide what to reselect.
            string prewWorkModel = BbPage.BbPage1.BbWorkModePreivew.ToUpper();
            int type = BbPage.BbPage1.TypeChannelComboBox.SelectedIndex;

            string workMode = "";
            // With no work mode selected, workMode stays empty and falls into the default
            // branches, which hide the type combo.
            if (BbPage.BbPage1.BBWorkModeSelect.SelectedIndex > -1)
            {
                workMode = BbPage.BbPage1.BBWorkModeSelect.SelectedValue.ToString().ToUpper();
            }

            BbPage.BbPage1.TypeChannelComboBox.Items.Clear();
            // && binds tighter than ||, so this reads as (Talyn and channel index below 4) or
            // Sparrow. Index below 4 covers channels 1 to 4 and no selection (-1). This branch
            // returns early, so BbWorkModePreivew is not updated and no band command is sent.
            if (DutProp.dutTypeName == "Talyn" && BbPage.BbPage1.ChannelComboBox.SelectedIndex < 4 || DutProp.dutTypeName == "Sparrow")
            {

                switch (workMode)
                {
                    case "TX":
                    case "LPBK":
                        BbPage.BbPage1.TypeChannelComboBox.Visibility = System.Windows.Visibility.Visible;
                        BbPage.BbPage1.TypeChannelComboBox.Items.Add("DMG");
                        break;
                    case "RX":
                        BbPage.BbPage1.TypeChannelComboBox.Visibility = System.Windows.Visibility.Visible;
                        BbPage.BbPage1.TypeChannelComboBox.Items.Add("CB1");
                        break;
                    default:
                        BbPage.BbPage1.TypeChannelComboBox.SelectedIndex = -1;
                        BbPage.BbPage1.TypeChannelComboBox.Visibility = System.Windows.Visibility.Hidden;
                        break;
                }

                BbPage.BbPage1.TypeChannelComboBox.SelectedIndex = 0;
                return;
            }
            else
            {
                switch (workMode)
                {
                    case "TX":
                    case "LPBK":
                        BbPage.BbPage1.TypeChannelComboBox.Visibility = System.Windows.Visibility.Visible;
                        BbPage.BbPage1.TypeChannelComboBox.Items.Add("DMG Low Band");
                        BbPage.BbPage1.TypeChannelComboBox.Items.Add("DMG High Band");
                        BbPage.BbPage1.TypeChannelComboBox.Items.Add("DMG Duplicate Band");
                        BbPage.BbPage1.TypeChannelComboBox.Items.Add("EDMG CB1 Low Band");
                        BbPage.BbPage1.TypeChannelComboBox.Items.Add("EDMG CB1 High Band");
                        BbPage.BbPage1.TypeChannelComboBox.Items.Add("EDMG CB2");
                        // Maps the PHY TX mode onto the six entries, skipping 0 and 4. Modes 1 to
                        // 3 become indices 0 to 2. Modes 5 to 7 become indices 3 to 5. For
                        // example, 2 selects "DMG High Band" and 6 selects "EDMG CB1 High Band".
                        // Modes -1, 0 and 4 keep the saved type index, or 0 if none was saved.
                        if (phy_tx_mode != -1 && phy_tx_mode != 0 && phy_tx_mode != 4)
                        {
                            if (phy_tx_mode < 4)
                            {
                                BbPage.BbPage1.TypeChannelComboBox.SelectedIndex = phy_tx_mode - 1;
                            }
                            else
                            {
                                BbPage.BbPage1.TypeChannelComboBox.SelectedIndex = phy_tx_mode - 2;
                            }
                        }
                        else
                        {
                            BbPage.BbPage1.TypeChannelComboBox.SelectedIndex = type > -1 ? type : 0;

                        }

                        // When TX or LPBK is entered from any other mode, such as RX, STBY or
                        // none, the selection is forced to index 5, "EDMG CB2". Switching between
                        // TX and LPBK keeps the selection computed above.
                        if (prewWorkModel != workMode && prewWorkModel != "TX" && prewWorkModel != "LPBK")
                        {
                            BbPage.BbPage1.TypeChannelComboBox.SelectedIndex = 5;
                        }
                        break;
                    case "RX":
                        BbPage.BbPage1.TypeChannelComboBox.Visibility = System.Windows.Visibility.Visible;
                        BbPage.BbPage1.TypeChannelComboBox.Items.Add("CB2 Primary Low");
                        BbPage.BbPage1.TypeChannelComboBox.Items.Add("CB2 Primary High");

                        // phy_rx_mode is used directly as the index: 0 selects "CB2 Primary Low"
                        // and 1 selects "CB2 Primary High".
                        if (phy_rx_mode != -1)
                        {
                            BbPage.BbPage1.TypeChannelComboBox.SelectedIndex = phy_rx_mode;

                        }
                        else
                        {
                            BbPage.BbPage1.TypeChannelComboBox.SelectedIndex = type > -1 ? type : -1;

                        }



                        // Any change of work mode into RX resets the choice to "CB2 Primary Low".
                        // This overrides both phy_rx_mode and the saved index.
                        if (prewWorkModel != workMode)
                        {
                            BbPage.BbPage1.TypeChannelComboBox.SelectedIndex = 0;
                        }
                        break;
                    default:
                        BbPage.BbPage1.TypeChannelComboBox.SelectedIndex = -1;
                        BbPage.BbPage1.TypeChannelComboBox.Visibility = System.Windows.Visibility.Hidden;
                        break;
                }

            }
            // Stored so the next call can tell whether the work mode changed. The branches above
            // and the band command below depend on that comparison.
            BbPage.BbPage1.BbWorkModePreivew = workMode;

            // Runs only when RX or LPBK is newly entered, and needs a selected entry, since
            // SelectedValue is read. The band value is 1 when the entry text contains "Low" and 2
            // otherwise, and any "EDMG CB2" entry forces 1. For example, "DMG High Band" gives 2,
            // "EDMG CB2" gives 1 and "CB2 Primary Low" gives 1.
            if ((workMode == "RX") || (workMode == "LPBK"))
            {

                if (prewWorkModel != workMode)
                {
                    int rx_mode = BbPage.BbPage1.TypeChannelComboBox.SelectedValue.ToString().IndexOf("Low") >= 0 ? 1 : 2;
                    rx_mode = BbPage.BbPage1.TypeChannelComboBox.SelectedValue.ToString().IndexOf("EDMG CB2") >= 0 ? 1 : rx_mode;
                    // The band value is passed as a string. A non-null result is printed as flow
                    // messages, and a null result is ignored.
                    string[] strStatus = this.BizLogic.BB_RxBandLoc_Set(rx_mode.ToString());
                    
                    if (strStatus != null)
                        PrintMessages(strStatus, printMessageType.Flow);
                }
            }

        }
        /// <summary>
        /// Rebuilds the list from scratch with no selection. The entries are mixed case, so callers
        /// upper-case them before comparing. Sparrow gets four modes, and every other type also
        /// gets IDLE.
        /// </summary>
        public void BbPageFilllWorkMode(string dutTypeName)
        {
            BbPage.BbPage1.BBWorkModeSelect.SelectedIndex = -1;
            BbPage.BbPage1.BBWorkModeSelect.Items.Clear();
            BbPage.BbPage1.BBWorkModeSelect.Items.Add("Tx");
            BbPage.BbPage1.BBWorkModeSelect.Items.Add("Rx");
            BbPage.BbPage1.BBWorkModeSelect.Items.Add("STBY");
            BbPage.BbPage1.BBWorkModeSelect.Items.Add("LPBK");
            if (DutProp.dutTypeName != "Sparrow")
                BbPage.BbPage1.BBWorkModeSelect.Items.Add("IDLE");
        }
        /// <summary>
        /// The compare is case-insensitive. TX enables only the transmit sections, RX only the
        /// receive sections, and LPBK both. Any other mode, such as STBY or IDLE, disables both.
        /// </summary>
        public void BbPageEnableTxRxSection(string workMode)
        {
            bool txEnable = false;
            bool rxEnable = false;
            // Disabled sections are dimmed to a quarter opacity instead of being hidden, so the
            // layout stays in place. Enabled sections are drawn at full opacity.
            double TxOpacity = 0.25;
            double RxOpacity = 0.25;
            if (workMode.ToUpper() == "TX" || workMode.ToUpper() == "LPBK")
            {
                txEnable = true;
                TxOpacity = 1;
            }
            if (workMode.ToUpper() == "RX" || workMode.ToUpper() == "LPBK")
            {
                rxEnable = true;
                RxOpacity = 1;
            }
            BbPage.BbPage1.BbPackets.IsEnabled = txEnable;
            BbPage.BbPage1.SendTone.IsEnabled = txEnable;
            BbPage.BbPage1.Calibration.IsEnabled = txEnable;
            BbPage.BbPage1.DacControl.IsEnabled = txEnable;
            BbPage.BbPage1.TxRowNumericUpDown.IsEnabled = txEnable;
            BbPage.BbPage1.BbIfCommon.IsEnabled = txEnable;
            BbPage.BbPage1.IfMux.IsEnabled = txEnable;
            BbPage.BbPage1.LoPowerCalibration.IsEnabled = txEnable;

            BbPage.BbPage1.BbPackets.Opacity = TxOpacity;
            BbPage.BbPage1.SendTone.Opacity = TxOpacity;
            BbPage.BbPage1.Calibration.Opacity = TxOpacity;
            BbPage.BbPage1.DacControl.Opacity = TxOpacity;
            BbPage.BbPage1.TxRowNumericUpDown.Opacity = TxOpacity;
            BbPage.BbPage1.BbIfCommon.Opacity = TxOpacity;
            BbPage.BbPage1.IfMux.Opacity = TxOpacity;
            BbPage.BbPage1.LoPowerCalibration.Opacity = TxOpacity;
            // The wires and lineup label get only an opacity change, so they show the transmit
            // state without an enabled flag.
            BbPage.BbPage1.TxWire1.Opacity = TxOpacity;
            BbPage.BbPage1.TxLineupLabel.Opacity = TxOpacity;

            BbPage.BbPage1.BbRx.IsEnabled = rxEnable;
            // The receive controls follow the same pattern. The RX LO gain label, zero-dB row,
            // wires and xif label change only their opacity.
            BbPage.BbPage1.label_Rx_LO_GC.Opacity = RxOpacity;
            BbPage.BbPage1.RxLoGcNumericUpDown.IsEnabled = rxEnable;
            BbPage.BbPage1.RxLoGcNumericUpDown.Opacity = RxOpacity;
            BbPage.BbPage1.BbRxVga.IsEnabled = rxEnable;
            BbPage.BbPage1.BbRx.Opacity = RxOpacity;
            BbPage.BbPage1.BbRxVga.Opacity = RxOpacity;
            BbPage.BbPage1.RxZerodBRow.Opacity = RxOpacity;
            BbPage.BbPage1.RxWire1.Opacity = RxOpacity;
            BbPage.BbPage1.RxWire2.Opacity = RxOpacity;
            BbPage.BbPage1.RxXifLabel.Opacity = RxOpacity;
        }
        /// <summary>
        /// Empties the type-channel list, then adjusts SelectedIndex based on its value read after
        /// the clear. Values below 3, including -1, become 0.
        /// </summary>
        public void BbPageFillTypeChannel()
        {


            BbPage.BbPage1.TypeChannelComboBox.Items.Clear();
            if (BbPage.BbPage1.TypeChannelComboBox.SelectedIndex < 3)
            {
                BbPage.BbPage1.TypeChannelComboBox.SelectedIndex = 0;
            }
            else
            {

                BbPage.BbPage1.TypeChannelComboBox.SelectedIndex = BbPage.BbPage1.TypeChannelComboBox.SelectedIndex != 0 ? BbPage.BbPage1.TypeChannelComboBox.SelectedIndex : -1;
            }
        }
        /// <summary>
        /// The selected MCS index is saved before Clear so it can be restored into the rebuilt
        /// list, capped to fit in some cases.
        /// </summary>
        public void BbPageFillMcs()
        {
            int selectedIndex = BbPage.BbPage1.BbPackets.McsComboBox.SelectedIndex;
            BbPage.BbPage1.BbPackets.McsComboBox.Items.Clear();

            bool mcs13notavai = true;
            bool mcs16notavai = true;
            int chIdx = 0;

            // Parses the first two characters of the channel label. Trailing whitespace is
            // allowed, so "2 (60.48 GHz)" gives 2 and "10 (61.56 GHz)" gives 10. With no channel
            // selected, chIdx stays 0.
            if (BbPage.BbPage1.ChannelComboBox.SelectedIndex != -1)
                chIdx = int.Parse(BbPage.BbPage1.ChannelComboBox.SelectedValue.ToString().Substring(0, 2));


            // Only Talyn's extra channels 9 to 11 pass chIdx > 6. There, a type index above 2,
            // meaning an EDMG entry, adds MCS 14 and 15. Index 5, "EDMG CB2", also switches to the
            // third rate column.
            if (DutProp.dutTypeName == "Talyn" & chIdx > 6) //Talyn Only
            {
                if (BbPage.BbPage1.TypeChannelComboBox.SelectedIndex == 5)
                    mcs16notavai = false;
                if (BbPage.BbPage1.TypeChannelComboBox.SelectedIndex > 2)
                    mcs13notavai = false;
            }


            // Each entry picks one of three rate labels. The first applies when mcs13notavai is
            // true. The second applies when only mcs16notavai is true. The third applies when both
            // are false.
            BbPage.BbPage1.BbPackets.McsComboBox.Items.Add(string.Format("0 {0}", mcs13notavai ? "(27.5 Mb/s)" : mcs16notavai ? "(27.5 Mb/s)" : "(27.5 Mb/s)"));
            BbPage.BbPage1.BbPackets.McsComboBox.Items.Add(string.Format("1 {0}", mcs13notavai ? "(385.0 Mb/s)" : mcs16notavai ? "(385.0 Mb/s)" : "(770.0 Mb/s)"));
            BbPage.BbPage1.BbPackets.McsComboBox.Items.Add(string.Format("2 {0}", mcs13notavai ? "(770.0 Mb/s)" : mcs16notavai ?
              "(770.0 Mb/s)" : "(1540.0 Mb/s)"));
            BbPage.BbPage1.BbPackets.McsComboBox.Items.Add(string.Format("3 {0}", mcs13notavai ? "(962.5  Mb/s)" : mcs16notavai ? "(962.5 Mb/s)" : "(1925.0 Mb/s)"));
            BbPage.BbPage1.BbPackets.McsComboBox.Items.Add(string.Format("4 {0}", mcs13notavai ? "(1155.0 Mb/s)" : mcs16notavai ? "(1155.0 Mb/s)" : "(2310.0 Mb/s)"));
            // Sparrow skips MCS 5, 9 and 13, so for Sparrow the list positions no longer equal the
            // MCS numbers. For example, MCS 6 sits at index 5.
            if (DutProp.dutTypeName != "Sparrow")
                BbPage.BbPage1.BbPackets.McsComboBox.Items.Add(string.Format("5 {0}", mcs13notavai ? "(1251.25 Mb/s)" : mcs16notavai ? "(1251.25 Mb/s)" : "(2502.5 Mb/s)"));
            BbPage.BbPage1.BbPackets.McsComboBox.Items.Add(string.Format("6 {0}", mcs13notavai ? "(1540.0 Mb/s)" : mcs16notavai ? "(1348.0 Mb/s)" : "(2695.0 Mb/s)"));
            BbPage.BbPage1.BbPackets.McsComboBox.Items.Add(string.Format("7 {0}", mcs13notavai ? "(1925.0 Mb/s)" : mcs16notavai ? "(1540.0 Mb/s)" : "(3080.0 Mb/s)"));
            BbPage.BbPage1.BbPackets.McsComboBox.Items.Add(string.Format("8 {0}", mcs13notavai ? "(2310.0 Mb/s)" : mcs16notavai ? "(1925.0 Mb/s)" : "(3850.0 Mb/s)"));
            if (DutProp.dutTypeName != "Sparrow")
                BbPage.BbPage1.BbPackets.McsComboBox.Items.Add(string.Format("9 {0}", mcs13notavai ? "(2502.5 Mb/s)" : mcs16notavai ? "(2310.0 Mb/s)" : "(4620.0 Mb/s)"));
            BbPage.BbPage1.BbPackets.McsComboBox.Items.Add(string.Format("10 {0}", mcs13notavai ? "(3080.0 Mb/s)" : mcs16notavai ? "(2502.5 Mb/s)" : "(5005.0 Mb/s)"));
            BbPage.BbPage1.BbPackets.McsComboBox.Items.Add(string.Format("11 {0}", mcs13notavai ? "(3850.0 Mb/s)" : mcs16notavai ? "(2695.0 Mb/s)" : "(5390.0 Mb/s)"));
            BbPage.BbPage1.BbPackets.McsComboBox.Items.Add(string.Format("12 {0}", mcs13notavai ? "(4620.0 Mb/s)" : mcs16notavai ? "(3080.0 Mb/s)" : "(6160.0 Mb/s)"));
            if (DutProp.dutTypeName != "Sparrow")
                BbPage.BbPage1.BbPackets.McsComboBox.Items.Add(string.Format("13 {0}", mcs13notavai ? "(5005.0 Mb/s)" : mcs16notavai ? "(3850.0 Mb/s)" : "(7700.0 Mb/s)"));
            // MCS 14 and 15 appear only on the Talyn extra channels with an EDMG type. MCS 16 is
            // added only while mcs16notavai is still true, that is with type index 3 or 4.
            if (!mcs13notavai)
            {
                BbPage.BbPage1.BbPackets.McsComboBox.Items.Add(string.Format("14 {0}", mcs13notavai ? "(None)" : mcs16notavai ? "(4620.0 Mb/s)" : "(9240.0 Mb/s)"));
                BbPage.BbPage1.BbPackets.McsComboBox.Items.Add(string.Format("15 {0}", mcs13notavai ? "(None)" : mcs16notavai ? "(5005.0 Mb/s)" : "(10010.0 Mb/s)"));
                if (mcs16notavai)
                {
                    BbPage.BbPage1.BbPackets.McsComboBox.Items.Add(string.Format("16 {0}", mcs13notavai ? "(None)" : mcs16notavai ? "(5390.0 Mb/s)" : "(None)"));
                }
                else
                {
                    // With "EDMG CB2" the list ends at MCS 15, index 15. A saved index of 16, for
                    // example, is capped to 15.
                    selectedIndex = selectedIndex < 16 ? selectedIndex : 15;
                }
            }
            else
            {
                // Without the extra entries, Talyn's list ends at MCS 13, index 13, so the saved
                // index is capped there. Other device types cap at 11.
                if (DutProp.dutTypeName == "Talyn")
                {
                    selectedIndex = selectedIndex < 14 ? selectedIndex : 13;
                }
                else
                {
                    selectedIndex = selectedIndex < 12 ? selectedIndex : 11;
                }
            }

            // Restores the saved, possibly capped, choice. A saved -1 leaves the MCS combo with no
            // selection.
            BbPage.BbPage1.BbPackets.McsComboBox.SelectedIndex = selectedIndex;
        }

    }
    #endregion
}
