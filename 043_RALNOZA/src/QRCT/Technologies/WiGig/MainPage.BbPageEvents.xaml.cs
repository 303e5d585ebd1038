/*
 * Handles the baseband page's controls on the WiGig main page. Each handler reads the current
 * values from BbPage.BbPage1, turns them into string arguments, makes one or two BizLogic calls,
 * and prints the returned lines through PrintMessages as Flow messages; an exception is printed as
 * its text instead. The handlers share UI state: the packet button's text, colour and
 * ButtonTxPackets flag, the tone button's ButtonSendTone flag, and Timer1. TxPacketsEventHandler
 * starts a packet run and may start Timer1, whose timer_Tick sets the button back to OFF. The
 * channel-type, calibration-flag and tone handlers all switch the packet button state to OFF.
 */
using System;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Messages;
using System.Windows.Threading;
using RALNOZA.QRCT.ModuleLib.MessageBus;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    public partial class MainPage : GenericQRCTBase, ICommunication, ISubscriber<WigigStatusInfo>
    {
        /// <summary>
        /// Fills the MCS list again, then acts on the current work mode. The mode is upper-cased
        /// before comparing, so case does not matter, and at most one branch runs.
        /// </summary>
        private void TypeChannelSelectionEventHandler(object sender, EventArgs e)
        {
            string[] returnValue = null;
            try
            {
                BbPageFillMcs();
                if (BbPage.BbPage1.BbWorkMode.ToUpper() == "RX")
                {
                    // In RX mode the band location is 0 unless the selected channel type contains
                    // "CB2". In that case it is SelectedIndex + 1; for example, a CB2 entry at
                    // index 1 gives "2".
                    int rx_BandLoc = 0;
                    if (BbPage.BbPage1.TypeChannelComboBox.SelectedValue.ToString().IndexOf("CB2") >= 0)
                    {
                        rx_BandLoc = BbPage.BbPage1.TypeChannelComboBox.SelectedIndex + 1;
                    }
                    returnValue = BizLogic.BB_RxBandLoc_Set(rx_BandLoc.ToString());
                }
                if (BbPage.BbPage1.BbWorkMode.ToUpper() == "LPBK")
                {
                    // In loopback mode the band location is 2 by default. It becomes 1 when the
                    // selected type contains "Low" or "EDMG CB2".
                    int lpBandLoc = 2;
                    if (BbPage.BbPage1.TypeChannelComboBox.SelectedValue.ToString().IndexOf("Low") >= 0 || BbPage.BbPage1.TypeChannelComboBox.SelectedValue.ToString().IndexOf("EDMG CB2") >= 0)
                    {
                        lpBandLoc = 1;
                    }
                    returnValue = BizLogic.BB_RxBandLoc_Set(lpBandLoc.ToString());
                }
                if (BbPage.BbPage1.BbWorkMode.ToUpper() == "TX")
                {
                    int BbPacketsFlag = 0;
                    // In TX mode the button's text "ON" marks a running packet transmission. When
                    // it is on, the button is reset, one BB_SendPacket call is made with the fifth
                    // and sixth arguments set to "0", and then TxPacketsEventHandler starts a new
                    // run.
                    if (BbPage.BbPage1.BbPackets.TxPacketsButton.Content.ToString() == "ON")
                    {
                        BbPage.BbPage1.BbPackets.TxPacketsButton.Content = "OFF";
                        BbPage.BbPage1.BbPackets.TxPacketsButton.Background = ButtonColor("default");
                        // Clearing ButtonTxPackets before calling TxPacketsEventHandler matters.
                        // It makes that handler send the user's packet count and length instead of
                        // its 1 packet of length 1000 override.
                        BbPage.BbPage1.BbPackets.ButtonTxPackets = false;
                        returnValue = BizLogic.BB_SendPacket(BbPage.BbPage1.BbPackets.NumPacketsInput, BbPage.BbPage1.BbPackets.SilenceInput, BbPage.BbPage1.BbPackets.LengthInput, BbPage.BbPage1.BbPackets.McsIndex.ToString(), "0", BbPacketsFlag.ToString());
                        // TxPacketsEventHandler never reads its sender, so any object can be
                        // passed here.
                        object spg = new object();
                        TxPacketsEventHandler(spg, e);

                    }
                }

            }
            catch (Exception ex)
            {
                PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }
            // returnValue starts as null, so a failure before the BizLogic call prints only the
            // exception. A failure after the call prints both the exception and the device
            // response.
            if (returnValue != null)
            {
                PrintMessages(returnValue, printMessageType.Flow);
            }
        }

        /// <summary>
        /// Sends the selected work mode together with the XIF list, then refreshes the baseband
        /// page so the controls show the new mode. If setting the mode throws, the refresh is
        /// skipped.
        /// </summary>
        private void BBWorkModeSelectEventHandler(object sender, EventArgs e)
        {
            string[] returnValue = null;

            try
            {
                string Xif = "";
                Xif = BbPage.BbPage1.XifSelect.BbXifList;
                // An empty or null XIF list is sent as "0".
                if (Xif == "" | Xif == null)
                {
                    Xif = "0";
                }
                returnValue = BizLogic.BB_SetWorkMode(BbPage.BbPage1.BBWorkModeSelect.SelectedValue.ToString(), Xif);
                BbRefreshEventHandler(sender, e);
            }
            catch (Exception ex)
            {
                PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }
            if (returnValue != null)
            {
                PrintMessages(returnValue, printMessageType.Flow);
            }
        }

        /// <summary>
        /// Builds one BB_SendPacket call from the packet controls. It adjusts the channel-type and
        /// MCS arguments for the device type, can set calibration lineups first, and then decides
        /// whether the button stays ON and whether Timer1 runs.
        /// </summary>
        private void TxPacketsEventHandler(object sender, EventArgs e)
        {
            string[] returnValue = null;
            int mcsIndex = BbPage.BbPage1.BbPackets.McsIndex;
            try
            {
                string numPackets = BbPage.BbPage1.BbPackets.NumPacketsInput;
                string length = BbPage.BbPage1.BbPackets.LengthInput;
                // typeChanel starts as the combo box index and is sent as the sixth BB_SendPacket
                // argument. It also chooses the modulation thresholds below.
                int typeChanel = BbPage.BbPage1.TypeChannelComboBox.SelectedIndex;
                int OnOffCB2 = 0;
                // For devices other than "Sparrow", the first two characters of the channel item
                // are parsed as a number. An item shorter than two characters, or not numeric
                // there, throws; the exception is printed and nothing is sent.
                if (DutProp.dutTypeName != "Sparrow")
                {
                    if (int.Parse(BbPage.BbPage1.ChannelComboBox.SelectedItem.ToString().Substring(0, 2)) > 6)
                    {
                        // Channels above 6 shift the type index: indexes 0 to 2 gain 1 and later
                        // indexes gain 2, so index 0 becomes 1 and index 3 becomes 5. OnOffCB2 is
                        // 1 only when the selected type contains "CB2".
                        typeChanel = BbPage.BbPage1.TypeChannelComboBox.SelectedIndex < 3 ? typeChanel + 1 : typeChanel + 2;
                        OnOffCB2 = BbPage.BbPage1.TypeChannelComboBox.SelectedValue.ToString().IndexOf("CB2") < 0 ? 0 : 1;
                    }
                }
                else
                {
                    // For "Sparrow", MCS values 0 to 4 pass unchanged, 5 to 7 gain 1, and 8 and
                    // above gain 2. For example, 6 becomes 7 and 9 becomes 11.
                    mcsIndex = mcsIndex < 5 ? mcsIndex : mcsIndex < 8 ? mcsIndex + 1 : mcsIndex + 2;
                }
                // Only the tone button's text, colour and flag are reset here; no Tone_config call
                // is made.
                BbPage.BbPage1.SendTone.On_Off.Content = "OFF";
                BbPage.BbPage1.SendTone.On_Off.Background = ButtonColor("default");
                BbPage.BbPage1.SendTone.ButtonSendTone = false;

                // If a packet run is already marked ON, this call sends a single packet of length
                // 1000 instead of the inputs. The timing branch below then decides from that count
                // whether the button returns to OFF.
                if (BbPage.BbPage1.BbPackets.ButtonTxPackets == true)
                {
                    numPackets = "1";
                    length = "1000";
                }

                string mod = "";
                // With the calibration flag checked, the modulation name is chosen from the MCS
                // index after the Sparrow remap. Type 0 uses the limits 6 and 10; any other type
                // uses 7 and 12. For example, MCS 11 gives QAM16 on type 0 and QPSK otherwise.
                if (BbPage.BbPage1.BbPackets.Flag_CalibRun.IsChecked == true)
                {
                    // For non-Sparrow channels above 6, typeChanel is already at least 1 after the
                    // shift, so the extended limits always apply there.
                    if (typeChanel == 0) // Normal Channel
                    {
                        if (mcsIndex < 6)
                        {
                            mod = "BPSK";
                        }
                        else if (mcsIndex < 10)
                        {
                            mod = "QPSK";
                        }
                        else
                        {
                            mod = "QAM16";
                        }
                    }
                    else // Extended Channel
                    {
                        if (mcsIndex < 7)
                        {
                            mod = "BPSK";
                        }
                        else if (mcsIndex < 12)
                        {
                            mod = "QPSK";
                        }
                        else
                        {
                            mod = "QAM16";
                        }
                    }

                    // Sets the Lineups according to the Modulation selected and current work mode type (TX, LooPback or Receive)
                    returnValue = BizLogic.Set_BB_RF_Calib_Lineups(mod);
                    // This response is printed right away because returnValue is overwritten by
                    // the BB_SendPacket call below.
                    if (returnValue != null) PrintMessages(returnValue, printMessageType.Flow);
                }

                returnValue = BizLogic.BB_SendPacket(numPackets, BbPage.BbPage1.BbPackets.SilenceInput, length, mcsIndex.ToString(), OnOffCB2.ToString(), typeChanel.ToString());

                // A count of "-1" or "65535" is treated as endless transmission: the button goes
                // ON and no timer is started.
                if (numPackets == "-1" || numPackets == "65535")
                {
                    BbPage.BbPage1.BbPackets.ButtonTxPackets = true;
                    BbPage.BbPage1.BbPackets.TxPacketsButton.Content = "ON";
                    BbPage.BbPage1.BbPackets.TxPacketsButton.Background = ButtonColor("BbTransmit");
                }
                else
                {
                    // The run time in milliseconds is numPackets × silence × length ÷ ClockMhz ×
                    // 1000. For example, 5 packets, silence 1, length 1000 and a clock of 2000
                    // give 2.5 × 1000 = 2500 ms. A non-numeric input throws here, after
                    // BB_SendPacket has already been called.
                    var TimerMsec = (Convert.ToDouble(numPackets) * Convert.ToDouble(BbPage.BbPage1.BbPackets.SilenceInput) * Convert.ToDouble(length) * (1.0 / DutProp.ClockMhz)) * 1000;
                    // Runs longer than one second keep the button ON, and Timer1 calls timer_Tick
                    // when the computed time has passed. Shorter runs set the button to OFF at
                    // once and stop any pending timer.
                    if (TimerMsec > 1000)
                    {
                        BbPage.BbPage1.BbPackets.ButtonTxPackets = true;
                        BbPage.BbPage1.BbPackets.TxPacketsButton.Content = "ON";
                        BbPage.BbPage1.BbPackets.TxPacketsButton.Background = ButtonColor("BbTransmit");
                        Timer1.Interval = TimeSpan.FromMilliseconds(TimerMsec);
                        Timer1.Start();
                    }
                    else
                    {
                        BbPage.BbPage1.BbPackets.ButtonTxPackets = false;
                        BbPage.BbPage1.BbPackets.TxPacketsButton.Background = ButtonColor("default");
                        BbPage.BbPage1.BbPackets.TxPacketsButton.Content = "OFF";
                        Timer1.Stop();
                    }
                }

            }
            catch (Exception ex)
            {
                PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }
            if (returnValue != null)
            {
                PrintMessages(returnValue, printMessageType.Flow);
            }
        }

        /// <summary>
        /// When the calibration checkbox changes during an ON packet run, the button is reset and
        /// one packet is sent with "0" for the CB2 and channel-type arguments. When no run is
        /// marked ON, nothing is sent.
        /// </summary>
        private void FlagCalibRunChangeEventHandler(object sender, EventArgs e)
        {
            string[] returnValue = null;

            try
            {
                if (BbPage.BbPage1.BbPackets.ButtonTxPackets == true)
                {
                    BbPage.BbPage1.BbPackets.ButtonTxPackets = false;
                    BbPage.BbPage1.BbPackets.TxPacketsButton.Background = ButtonColor("default");
                    BbPage.BbPage1.BbPackets.TxPacketsButton.Content = "OFF";
                    returnValue = BizLogic.BB_SendPacket("1", BbPage.BbPage1.BbPackets.SilenceInput, BbPage.BbPage1.BbPackets.LengthInput, BbPage.BbPage1.BbPackets.McsIndex.ToString(), "0", "0");
                }
            }
            catch (Exception ex)
            {
                PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }
            if (returnValue != null)
            {
                PrintMessages(returnValue, printMessageType.Flow);
            }
        }
        /// <summary>
        /// Runs when the computed packet duration ends. It resets the packet button without calling
        /// BizLogic, and stops Timer1 so the tick fires only once per run.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            BbPage.BbPage1.BbPackets.TxPacketsButton.Content = "OFF";
            BbPage.BbPage1.BbPackets.TxPacketsButton.Background = ButtonColor("");
            BbPage.BbPage1.BbPackets.ButtonTxPackets = false;
            Timer1.Stop();
        }

        /// <summary>
        /// Toggles the tone. The packet button is reset first. The mode is "0" when the tone is
        /// currently on and "1" when it is off, and the tone mode sent is ModeIndex + 6, so index 0
        /// becomes "6".
        /// </summary>
        private void SendToneChangeEventHandler(object sender, EventArgs e)
        {
            string[] returnValue = null;
            try
            {
                BbPage.BbPage1.BbPackets.TxPacketsButton.Content = "OFF";
                BbPage.BbPage1.BbPackets.TxPacketsButton.Background = ButtonColor("default");
                BbPage.BbPage1.BbPackets.ButtonTxPackets = false;

                // Only "Sparrow" devices send the MaxVal text; every other device sends "0".
                string selBleSel = DutProp.dutTypeName == "Sparrow" ? BbPage.BbPage1.SendTone.MaxVal.Text : "0";
                string selMode = BbPage.BbPage1.SendTone.ButtonSendTone ? "0" : "1";
                returnValue = BizLogic.Tone_config(selMode, BbPage.BbPage1.SendTone.IValue.ToString(), BbPage.BbPage1.SendTone.QValue.ToString(), (BbPage.BbPage1.SendTone.ModeIndex + 6).ToString(), selBleSel);
                // The flag is flipped only after Tone_config returns. If the call throws, the tone
                // flag and the button keep their old state.
                BbPage.BbPage1.SendTone.ButtonSendTone = !BbPage.BbPage1.SendTone.ButtonSendTone;

                if (BbPage.BbPage1.SendTone.ButtonSendTone)
                {
                    BbPage.BbPage1.SendTone.On_Off.Background = ButtonColor("BbTransmit");
                    BbPage.BbPage1.SendTone.On_Off.Content = "ON";
                }
                else
                {
                    BbPage.BbPage1.SendTone.On_Off.Background = ButtonColor("default");
                    BbPage.BbPage1.SendTone.On_Off.Content = "OFF";
                }
            }
            catch (Exception ex)
            {
                PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }            
            if (returnValue != null) {PrintMessages(returnValue, printMessageType.Flow); }
        }

        /// <summary>
        /// Applies changed tone parameters only while the tone is on. It resends the same call as
        /// the turn-on path, with mode "1", and leaves the on/off state unchanged.
        /// </summary>
        private void SendToneChangeParamsChangeEventHandler(object sender, EventArgs e)
        {
            string[] returnValue = null;
            try
            {
                if (BbPage.BbPage1.SendTone.ButtonSendTone == true)
                {
                    string selMode = "1";
                    // For "Sparrow", this reads MaxVal.SelectedValue. If nothing is selected,
                    // ToString throws and only the exception is printed.
                    string selBleSel = DutProp.dutTypeName == "Sparrow" ? BbPage.BbPage1.SendTone.MaxVal.SelectedValue.ToString() : "0"; ;
                    returnValue = BizLogic.Tone_config(selMode, BbPage.BbPage1.SendTone.IValue.ToString(), BbPage.BbPage1.SendTone.QValue.ToString(), (BbPage.BbPage1.SendTone.ModeIndex + 6).ToString(), selBleSel);
                }
            }
            catch (Exception ex)
            {
                PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }
            if (returnValue != null) { PrintMessages(returnValue, printMessageType.Flow); }
        }

        /// <summary>
        /// Sends the IQ calibration pair with the row fixed at "1", not the TxRowVal that the DAC
        /// and IF handlers use.
        /// </summary>
        private void CalIqChangeEventHandler(object sender, EventArgs e)
        {
            string[] returnValue = null;
            try
            {
                string rowVal = "1";

                returnValue = BizLogic.BB_TxCalib_IQ(rowVal, BbPage.BbPage1.Calibration.Iq_I.ToString(), BbPage.BbPage1.Calibration.Iq_Q.ToString());
            }
            catch (Exception ex)
            {
                PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }

            if (returnValue != null)
            {
                PrintMessages(returnValue, printMessageType.Flow);
            }
        }

        /// <summary>
        /// Sends the DC calibration pair, also with the row fixed at "1".
        /// </summary>
        private void CalDcChangeEventHandler(object sender, EventArgs e)
        {
            string[] returnValue = null;
            try
            {
                string rowVal = "1";
                returnValue = BizLogic.BB_TxCalib_DC(rowVal, BbPage.BbPage1.Calibration.Dc_I.ToString(), BbPage.BbPage1.Calibration.Dc_Q.ToString());

            }
            catch (Exception ex)
            {
                PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }

            if (returnValue != null)
            {
                PrintMessages(returnValue, printMessageType.Flow);
            }
        }

        private void CalLoIqChangeEventHandler(object sender, EventArgs e)
        {
            string[] returnValue = null;
            try
            {
                new Exception("Not implemented");
            }
            catch (Exception ex)
            {
                PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }

            if (returnValue != null)
            {
                PrintMessages(returnValue, printMessageType.Flow);
            }
        }

        /// <summary>
        /// Sends the attenuation calibration pair, with the row fixed at "1" as in the other
        /// calibration handlers.
        /// </summary>
        private void CalAttenChangeEventHandler(object sender, EventArgs e)
        {
            string[] returnValue = null;
            try
            {
                string rowVal = "1";
                returnValue = BizLogic.BB_TxCalib_Dattn(rowVal, BbPage.BbPage1.Calibration.Dd_Attn_I.ToString(), BbPage.BbPage1.Calibration.Dd_Attn_Q.ToString());

            }
            catch (Exception ex)
            {
                PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }

            if (returnValue != null)
            {
                PrintMessages(returnValue, printMessageType.Flow);
            }
        }

        /// <summary>
        /// Writes the DAC value for the current TX row, with the XIF argument fixed at "0".
        /// </summary>
        private void DacValueChangeEventHandler(object sender, EventArgs e)
        {
            string[] returnValue = null;
            try
            {
                string xif = "0";
                returnValue = BizLogic.BB_SetDAC(BbPage.BbPage1.TxRowVal.ToString(), xif, BbPage.BbPage1.DacControl.NumericValue.ToString());
            }
            catch (Exception ex)
            {
                PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }

            if (returnValue != null)
            {
                PrintMessages(returnValue, printMessageType.Flow);
            }
        }

        private void DacStatusChangeEventHandler(object sender, EventArgs e)
        {
            string[] returnValue = null;
            try
            {
                // The checkbox state is sent as "1" when checked and "0" otherwise.
                returnValue = BizLogic.BB_EnableDAC(BbPage.BbPage1.DacControl.IsChecked ? "1" : "0");
            }
            catch (Exception ex)
            {
                PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }

            if (returnValue != null)
            {
                PrintMessages(returnValue, printMessageType.Flow);
            }
        }

        /// <summary>
        /// Sends the active IF common stage's number, value and power-down setting for the current
        /// TX row, as BbIfCommon exposes them.
        /// </summary>
        private void IfCommonStgChangeEventHandler(object sender, EventArgs e)
        {
            string[] returnValue = null;
            try
            {
                returnValue = BizLogic.BB_SetIFCommonStgGain(BbPage.BbPage1.TxRowVal.ToString(), BbPage.BbPage1.BbIfCommon.ActiveStgNumber, BbPage.BbPage1.BbIfCommon.ActiveStgValue, BbPage.BbPage1.BbIfCommon.ActiveStgPWDN);

            }
            catch (Exception ex)
            {
                PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }

            if (returnValue != null)
            {
                PrintMessages(returnValue, printMessageType.Flow);
            }
        }

        private void IfCommonGcChangeEventHandler(object sender, EventArgs e)
        {
            string[] returnValue = null;
            try
            {
                // The GC text is passed as typed; any checking is left to BizLogic.
                returnValue = BizLogic.BB_SetIFGC(BbPage.BbPage1.TxRowVal.ToString(), BbPage.BbPage1.BbIfCommon.IfComGcValue.Text);

            }
            catch (Exception ex)
            {
                PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }

            if (returnValue != null)
            {

                PrintMessages(returnValue, printMessageType.Flow);
            }
        }


        /// <summary>
        /// Sets the IF mux stage gains. The third stage's value comes from the 3_0 control for an
        /// even XIF and from the 3_1 control for an odd XIF.
        /// </summary>
        private void IfMuxStgChangeEventHandler(object sender, EventArgs e)
        {
            string[] returnValue = null;
            try
            {
                int xif = BbPage.BbPage1.XifSelect.BbXifActivate;
                if (BbPage.BbPage1.IfMux.ActiveStgNumber.Length > 2) // [1:x] was selected by the combobox
                {
                    // The character at index 2 of the stage label is parsed as the sub-index Xitx.
                    int Xitx = int.Parse(BbPage.BbPage1.IfMux.ActiveStgNumber.Substring(2, 1));
                    // The XIF is moved to the member of its even/odd pair that Xitx names. For
                    // example, 2 with Xitx 1 gives 3, 3 with Xitx 0 gives 2, and 3 with Xitx 1
                    // stays 3.
                    xif = xif % 2 == 0 ? xif + Xitx : xif - (1 - Xitx);
                }
                string strStg3 = xif % 2 == 0 ? BbPage.BbPage1.IfMux.IfMuxStg3_0.NumericValue.ToString() : BbPage.BbPage1.IfMux.IfMuxStg3_1.NumericValue.ToString();
                returnValue = BizLogic.BB_SetIFMuxStgGain(xif.ToString(), BbPage.BbPage1.TxRowVal.ToString(), BbPage.BbPage1.IfMux.IfMuxStg1.NumericValue.ToString(), BbPage.BbPage1.IfMux.IfMuxStg2.NumericValue.ToString(), strStg3);

            }
            catch (Exception ex)
            {
                PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }

            if (returnValue != null)
            {
                PrintMessages(returnValue, printMessageType.Flow);
            }
        }

        private void IfMuxStgPwdnChangeEventHandler(object sender, EventArgs e)
        {
            string[] returnValue = null;
            try
            {
                // Uses the same XIF pair mapping as the gain handler, and forces the stage to "3"
                // when a sub-index is chosen. The power-down value is sent inverted: "1" becomes
                // "0" and anything else becomes "1".
                string Stg = BbPage.BbPage1.IfMux.ActiveStgNumber;
                int Xif = BbPage.BbPage1.XifSelect.BbXifActivate;
                if (BbPage.BbPage1.IfMux.ActiveStgNumber.Length > 2) // [1:x] was selected by the combobox
                {
                    int Xitx = int.Parse(BbPage.BbPage1.IfMux.ActiveStgNumber.Substring(2, 1));
                    Xif = Xif % 2 == 0 ? Xif + Xitx : Xif - (1 - Xitx);
                    Stg = "3";
                }
                returnValue = BizLogic.BB_SetIFMuxStgPwdn(BbPage.BbPage1.BBWorkModeSelect.SelectedItem.ToString(), Xif.ToString(), Stg.ToString(), BbPage.BbPage1.IfMux.ActiveStgPWDN == "1" ? "0" : "1");
            }
            catch (Exception ex)
            {
                // With no work mode selected, SelectedItem.ToString throws. That case is reported
                // as an error message, and any other exception is printed as flow text.
                if (BbPage.BbPage1.BBWorkModeSelect.SelectedItem == null)
                {
                    PrintMessages(new[] { "", "Work mode not selected" }, printMessageType.ErrorMessage);
                }
                else
                {
                    PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
                }
            }
            if (returnValue != null) { PrintMessages(returnValue, printMessageType.Flow); }
        }
        private void IfMuxGcChangeEventHandler(object sender, EventArgs e)
        {
            string[] returnValue = null;
            try
            {
                // Unlike the stage handlers, this sends the raw active XIF without pair mapping.
                returnValue = BizLogic.BB_SetIFMuxGC(BbPage.BbPage1.XifSelect.BbXifActivate.ToString(), BbPage.BbPage1.TxRowVal.ToString(), BbPage.BbPage1.IfMux.GcValue);

            }
            catch (Exception ex)
            {
                PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }

            if (returnValue != null)
            {
                PrintMessages(returnValue, printMessageType.Flow);
            }
        }
        private void LoGcChangeEventHandler(object sender, EventArgs e)
        {
            string[] returnValue = null;
            try
            {
                // Integer division sends the XIF pair index, so XIF 2 and XIF 3 both give "1". As
                // in the power-down handler, a missing work mode is reported as an error message.
                returnValue = BizLogic.BB_SetLOGcMuxConfig((BbPage.BbPage1.XifSelect.BbXifActivate / 2).ToString(), BbPage.BbPage1.BBWorkModeSelect.SelectedValue.ToString(), BbPage.BbPage1.IfMux.LoGcNumericUpDown.IntValue.ToString());
            }
            catch (Exception ex)
            {
                if (BbPage.BbPage1.BBWorkModeSelect.SelectedValue == null)
                {
                    PrintMessages(new[] { "", "Work mode not selected" }, printMessageType.ErrorMessage);
                }
                else
                {
                    PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
                }
            }
            if (returnValue != null) { PrintMessages(returnValue, printMessageType.Flow); }
        }

        /// <summary>
        /// Sets the TX row with the XIF fixed at "1", then refreshes only the TX part of the GUI.
        /// If setting the row throws, the refresh is skipped.
        /// </summary>
        private void TxRowChangeEventHandler(object sender, EventArgs e)
        {
            string[] returnValue = null;
            try
            {
                string Xif = "1";

                returnValue = BizLogic.BB_SetTxRow(Xif, BbPage.BbPage1.TxRowVal.ToString());
                BbRefreshGui(typeRefresh.BbTx);
            }
            catch (Exception ex)
            {
                PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }
            if (returnValue != null) { PrintMessages(returnValue, printMessageType.Flow); }
        }

        private void TxMcsLineupChangeEventHandler(object sender, EventArgs e)
        {
            string[] returnValue = null;
            try
            {
                BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ex)
            {
                PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }
            if (returnValue != null) { PrintMessages(returnValue, printMessageType.Flow); }
        }

        private void LoCalChangeEventHandler(object sender, EventArgs e)
        {
            string[] returnValue = null;
            try
            {
                // Sends the LO power calibration for the current TX row: the XIF GC, the GC bias
                // and the LO GC values, all converted to strings.
                returnValue = BizLogic.BB_SetLOPowerCalib(BbPage.BbPage1.TxRowVal.ToString(), BbPage.BbPage1.LoPowerCalibration.XifGc.ToString(), BbPage.BbPage1.LoPowerCalibration.GcBiasNumericUpDown.IntValue.ToString(), BbPage.BbPage1.LoPowerCalibration.LoGcNumericUpDown.IntValue.ToString());
            }
            catch (Exception ex)
            {
                PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }
            if (returnValue != null) { PrintMessages(returnValue, printMessageType.Flow); }
        }
    }
}
