/*
 * Reads the WiGig baseband settings back from the device and shows them on the baseband page, and
 * handles the page's Rx-side controls. BbRefreshGui asks BizLogic for up to three string arrays
 * (top, Tx for the active Xif, Rx), depending on the requested refresh type. It prints each reply,
 * strips its leading entry and copies fields by position into the page controls. Page event
 * handlers are switched off for the whole update and switched back on at the end, on the exception
 * path too. The handlers below each send one BizLogic command built from current control values,
 * then print the reply or any exception.
 */
using Microsoft.Win32;
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.WPF.Controls.CustomControls;
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// Interaction logic for MainPage.xaml
    /// </summary>
    public partial class MainPage : GenericQRCTBase, ICommunication, RALNOZA.QRCT.ModuleLib.MessageBus.ISubscriber<RALNOZA.QRCT.ModuleLib.Messages.Panel.WigigStatusInfo>, System.Windows.Markup.IComponentConnector
    {
        #region BbPage 

        /// <summary>
        /// Fields are read by fixed position, so any reply shorter than expected throws (for
        /// example IndexOutOfRange or a parse error). The catch then re-enables handlers and prints
        /// the exception, leaving controls that were already written as they are.
        /// BbPageEnableTxRxSection is skipped on that path.
        /// </summary>
        void BbRefreshGui(typeRefresh type)
        {
            string[] RefreshBbTop = null;
            string[] RefreshTxData = null;
            string[] RefreshRxData = null;
            try
            {
                // Switched off before any control is written, and matched by an enable call at the
                // end of the try and in the catch.
                EnaDis_BbPageEventHandlers(false);
                // Captured before the top section may change the mux checkboxes, so the Tx
                // readback below uses the Xif that was active when the refresh began.
                string XifIndex = BbPage.BbPage1.XifSelect.BbXifActivate.ToString();
                if (type == typeRefresh.BbTop || type == typeRefresh.BbAll)
                {
                    RefreshBbTop = BizLogic.BB_GetTopRefresh();
                    PrintMessages(RefreshBbTop, printMessageType.Flow);
                    // Removes the first entry and any later entry with the same text. Every index
                    // below counts from the remaining array.
                    RefreshBbTop = RefreshBbTop.Where(w => w != RefreshBbTop[0]).ToArray();
                    // Truncated base-2 logarithm maps 1, 2, 4, 8 and 16 to 0, 1, 2, 3 and 4. The
                    // next lines fold 4 onto index 3 (so 8 and 16 both select index 3) and map the
                    // value 5, whose logarithm would truncate to 2, to index 4 instead.
                    int temp = (int)Math.Log(int.Parse(RefreshBbTop[2]), 2); // This command makes the args -> 1,2,4,8 to be 0,1,2,3
                    if (int.Parse(RefreshBbTop[2]) != 5)
                        BbPage.BbPage1.BBWorkModeSelect.SelectedIndex = (temp != 4) ? temp : 3;
                    else
                        BbPage.BbPage1.BBWorkModeSelect.SelectedIndex = 4;

                    // The decimal mux mask becomes an eight-digit binary string, with the least
                    // significant bit last. Example: "5" gives "101", padded to "00000101", which
                    // checks MuxXif0 and MuxXif2 only.
                    string MuxBinaryValue = Convert.ToString(Convert.ToInt32(RefreshBbTop[3], 10), 2);
                    MuxBinaryValue = MuxBinaryValue.PadLeft(8, '0');

                    BbPage.BbPage1.XifSelect.MuxXif0.IsChecked = MuxBinaryValue.Substring(7, 1) == "1";
                    BbPage.BbPage1.XifSelect.MuxXif1.IsChecked = MuxBinaryValue.Substring(6, 1) == "1";
                    BbPage.BbPage1.XifSelect.MuxXif2.IsChecked = MuxBinaryValue.Substring(5, 1) == "1";
                    BbPage.BbPage1.XifSelect.MuxXif3.IsChecked = MuxBinaryValue.Substring(4, 1) == "1";
                    BbPage.BbPage1.XifSelect.MuxXif4.IsChecked = MuxBinaryValue.Substring(3, 1) == "1";
                    BbPage.BbPage1.XifSelect.MuxXif5.IsChecked = MuxBinaryValue.Substring(2, 1) == "1";
                    BbPage.BbPage1.XifSelect.MuxXif6.IsChecked = MuxBinaryValue.Substring(1, 1) == "1";
                    BbPage.BbPage1.XifSelect.MuxXif7.IsChecked = MuxBinaryValue.Substring(0, 1) == "1";

                    // The Xif list is rebuilt from the checkboxes just set, and the channel combo
                    // is filled before its SelectedIndex is assigned below.
                    BbPage.BbPage1.XifSelect.UpdateXifList();
                    BbPageFillChannels();
                    // The flag is true when either of the two CheckUserFWNumber calls returns
                    // true. It only changes the channel offset on the next line.
                    bool isFw78 = CheckUserFWNumber(false, "7.1.1262");
                    isFw78 |= CheckUserFWNumber(false, "7.4.71");
                    // Channels below 5 map to channel - 1 (3 gives index 2). Higher channels
                    // subtract 3 when the flag is set and 5 otherwise, so channel 9 gives index 6
                    // or 4.
                    int ChannelIndex = (int.Parse(RefreshBbTop[1]) < 5) ? int.Parse(RefreshBbTop[1]) - 1 : int.Parse(RefreshBbTop[1]) - (isFw78 ? 3 : 5);
                    BbPage.BbPage1.ChannelComboBox.SelectedIndex = ChannelIndex;
                    // A sixth field is optional. When present it is one-based and converted to a
                    // zero-based index; otherwise index 0 is used.
                    int DefChSonIndex = RefreshBbTop.Length > 5 ? int.Parse(RefreshBbTop[5]) - 1 : 0;

                    BbPageFillTypeChannels(int.Parse(RefreshBbTop[4]), DefChSonIndex);

                    BbPageFillMcs();
                    // Runs the temperature refresh handler directly, with placeholder sender and
                    // arguments, as the last step of the top refresh.
                    var ba = new object();
                    var be = new EventArgs();
                    BBRefreshTempEventHandler(ba, be);
                }

                if (type == typeRefresh.BbTx || type == typeRefresh.BbAll)
                {
                    RefreshTxData = BizLogic.BB_GetTxRefresh(XifIndex);
                    PrintMessages(RefreshTxData, printMessageType.Flow);
                    // Same stripping as the top reply, which removes every entry equal to the
                    // first.
                    RefreshTxData = RefreshTxData.Where(w => w != RefreshTxData[0]).ToArray();
                    string workingMode = RefreshTxData[0];
                    // While the reset flag is set, the packet and tone fields in the reply are
                    // ignored and both transmit buttons are forced to OFF. The calibration and IF
                    // fields further down are loaded in either case.
                    if (!flagButtonResetPress)
                    {
                        // A packet count of 65535 is shown as -1. The check below treats -1 or
                        // 65535 as continuous transmission and shows the Tx button as ON.
                        BbPage.BbPage1.BbPackets.NumPacketsInput = (RefreshTxData[1] != "65535") ? RefreshTxData[1] : "-1";
                        BbPage.BbPage1.BbPackets.SilenceInput = RefreshTxData[2];
                        BbPage.BbPage1.BbPackets.LengthInput = RefreshTxData[3];
                        int mcsVal = int.Parse(RefreshTxData[4]);
                        if (DutProp.dutTypeName.Contains("Sparrow"))
                        {
                            // Maps the device value to this device type's MCS list: values below 5
                            // are kept, 5–8 drop by one and 9 and above drop by two. Examples: 6
                            // gives 5 and 10 gives 8.
                            mcsVal = (mcsVal < 5) ? mcsVal : (mcsVal < 9) ? (mcsVal - 1) : (mcsVal - 2);
                        }
                        BbPage.BbPage1.BbPackets.McsComboBox.SelectedIndex = mcsVal;
                        if ((BbPage.BbPage1.BbPackets.NumPacketsInput == "-1") || (BbPage.BbPage1.BbPackets.NumPacketsInput == "65535"))
                        {
                            BbPage.BbPage1.BbPackets.ButtonTxPackets = true;
                            BbPage.BbPage1.BbPackets.TxPacketsButton.Content = "ON";
                            BbPage.BbPage1.BbPackets.TxPacketsButton.Background = ButtonColor("BbTransmit");
                        }
                        else
                        {
                            BbPage.BbPage1.BbPackets.ButtonTxPackets = false;
                            BbPage.BbPage1.BbPackets.TxPacketsButton.Content = "OFF";
                            BbPage.BbPage1.BbPackets.TxPacketsButton.Background = ButtonColor("default");
                        }

                        BbPage.BbPage1.SendTone.IValue = int.Parse(RefreshTxData[6]);
                        BbPage.BbPage1.SendTone.QValue = int.Parse(RefreshTxData[7]);
                        // Tone modes start at 6 in the reply, so 6 selects the first entry. Any
                        // value of 5 or less clears the selection (-1).
                        if (int.Parse(RefreshTxData[8]) > 5)
                            BbPage.BbPage1.SendTone.ModeCombo.SelectedIndex = int.Parse(RefreshTxData[8]) - 6;
                        else
                            BbPage.BbPage1.SendTone.ModeCombo.SelectedIndex = -1;


                        // Any positive value in this field shows the tone as ON.
                        if (int.Parse(RefreshTxData[9]) > 0)
                        {
                            BbPage.BbPage1.SendTone.ButtonSendTone = true;
                            BbPage.BbPage1.SendTone.On_Off.Content = "ON";
                            BbPage.BbPage1.SendTone.On_Off.Background = ButtonColor("BbTransmit");
                        }
                        else
                        {
                            BbPage.BbPage1.SendTone.ButtonSendTone = false;
                            BbPage.BbPage1.SendTone.On_Off.Content = "OFF";
                            BbPage.BbPage1.SendTone.On_Off.Background = ButtonColor("default");
                        }
                        // Reversed mapping: a reply value of 0 selects index 3, and 3 selects
                        // index 0.
                        BbPage.BbPage1.SendTone.MaxVal.SelectedIndex = 3 - int.Parse(RefreshTxData[10]);
                    }
                    else
                    {
                        BbPage.BbPage1.BbPackets.ButtonTxPackets = false;
                        BbPage.BbPage1.BbPackets.TxPacketsButton.Content = "OFF";
                        BbPage.BbPage1.BbPackets.TxPacketsButton.Background = ButtonColor("default");
                        BbPage.BbPage1.SendTone.ButtonSendTone = false;
                        BbPage.BbPage1.SendTone.On_Off.Content = "OFF";
                        BbPage.BbPage1.SendTone.On_Off.Background = ButtonColor("default");
                    }

                    // Field 13 is skipped; the calibration pairs come from fields 11–12 and 14–19.
                    BbPage.BbPage1.Calibration.Iq_I = int.Parse(RefreshTxData[11]);
                    BbPage.BbPage1.Calibration.Iq_Q = int.Parse(RefreshTxData[12]);
                    BbPage.BbPage1.Calibration.Dc_I = int.Parse(RefreshTxData[14]);
                    BbPage.BbPage1.Calibration.Dc_Q = int.Parse(RefreshTxData[15]);
                    BbPage.BbPage1.Calibration.Lo_I = int.Parse(RefreshTxData[16]);
                    BbPage.BbPage1.Calibration.Lo_Q = int.Parse(RefreshTxData[17]);
                    BbPage.BbPage1.Calibration.Dd_Attn_I = int.Parse(RefreshTxData[18]);
                    BbPage.BbPage1.Calibration.Dd_Attn_Q = int.Parse(RefreshTxData[19]);

                    BbPage.BbPage1.TxRowVal = int.Parse(RefreshTxData[20]);
                    // A value of 1 in field 21 both checks the force box and shows the "Force
                    // mode" label. Any other value clears both.
                    BbPage.BbPage1.BBTxRoxForceCheckBox.IsChecked = (int.Parse(RefreshTxData[21]) == 1);
                    BbPage.BbPage1.LabelTxForce.Content = (int.Parse(RefreshTxData[21]) == 1) ? "Force mode" : "";

                    // Counts how many of the low three bits of field 22 are set, giving an index
                    // from 0 to 3. Example: 5 (binary 101) selects index 2 and 7 selects index 3.
                    // Higher bits are ignored.
                    int LoGcButtonValue = ((int.Parse(RefreshTxData[22]) & 4) >> 2) + ((int.Parse(RefreshTxData[22]) & 2) >> 1) + (int.Parse(RefreshTxData[22]) & 1);
                    BbPage.BbPage1.LoPowerCalibration.XifGcList.SelectedIndex = LoGcButtonValue;

                    BbPage.BbPage1.LoPowerCalibration.GcBias = int.Parse(RefreshTxData[23]);
                    BbPage.BbPage1.LoPowerCalibration.LoGc = int.Parse(RefreshTxData[24]);


                    BbPage.BbPage1.DacControl.NumericValue = int.Parse(RefreshTxData[25]);
                    BbPage.BbPage1.DacControl.IsChecked = (int.Parse(RefreshTxData[26]) == 1);

                    BbPage.BbPage1.BbIfCommon.IfComStg1.NumericValue = int.Parse(RefreshTxData[27]);
                    // Inverted flag: the box is checked only when the reply field is 0. The same
                    // rule applies to each stage checkbox below.
                    BbPage.BbPage1.BbIfCommon.IfComStg1.IsChecked = (int.Parse(RefreshTxData[28]) != 0) ? false : true;

                    BbPage.BbPage1.BbIfCommon.IfComStg2.NumericValue = int.Parse(RefreshTxData[29]);
                    BbPage.BbPage1.BbIfCommon.IfComStg2.IsChecked = (int.Parse(RefreshTxData[30]) != 0) ? false : true;

                    BbPage.BbPage1.BbIfCommon.IfComStg3.NumericValue = int.Parse(RefreshTxData[31]);
                    BbPage.BbPage1.BbIfCommon.IfComStg3.IsChecked = (int.Parse(RefreshTxData[32]) != 0) ? false : true;

                    BbPage.BbPage1.BbIfCommon.IfComGcValue.Text = RefreshTxData[33];

                    BbPage.BbPage1.IfMux.IfMuxStg1.NumericInput.Text = RefreshTxData[34];
                    BbPage.BbPage1.IfMux.IfMuxStg1.IsChecked = (int.Parse(RefreshTxData[35]) != 0) ? false : true;

                    BbPage.BbPage1.IfMux.IfMuxStg2.NumericInput.Text = RefreshTxData[36];
                    BbPage.BbPage1.IfMux.IfMuxStg2.IsChecked = (int.Parse(RefreshTxData[37]) != 0) ? false : true;

                    BbPage.BbPage1.IfMux.IfMuxStg3_0.NumericInput.Text = RefreshTxData[38];
                    BbPage.BbPage1.IfMux.IfMuxStg3_0.IsChecked = (int.Parse(RefreshTxData[39]) != 0) ? false : true;

                    BbPage.BbPage1.IfMux.IfMuxStg3_1.NumericInput.Text = RefreshTxData[40];
                    BbPage.BbPage1.IfMux.IfMuxStg3_1.IsChecked = (int.Parse(RefreshTxData[41]) != 0) ? false : true;

                    BbPage.BbPage1.IfMux.IfMuxGcValue.Text = RefreshTxData[42];
                    // Field 45 feeds the Tx LO gain control unless the work mode is Rx or IDLE.
                    // The next test feeds the same value to the Rx control unless the mode is Tx
                    // or IDLE, so any other mode updates both. The mode comes from the top section
                    // when it ran, otherwise from the current selection. A null selection throws
                    // here.
                    if ((BbPage.BbPage1.BBWorkModeSelect.SelectedValue.ToString() != "Rx") && (BbPage.BbPage1.BBWorkModeSelect.SelectedValue.ToString() != "IDLE"))
                    {
                        BbPage.BbPage1.IfMux.LoGcNumericUpDown.IntValue = int.Parse(RefreshTxData[45]);
                    }
                    if ((BbPage.BbPage1.BBWorkModeSelect.SelectedValue.ToString() != "Tx") && ((BbPage.BbPage1.BBWorkModeSelect.SelectedValue.ToString() != "IDLE")))
                    {
                        BbPage.BbPage1.RxLoGcNumericUpDown.IntValue = int.Parse(RefreshTxData[45]);
                    }
                }

                if (type == typeRefresh.BbRx || type == typeRefresh.BbAll)
                {
                    RefreshRxData = BizLogic.BB_GetRxRefresh();
                    PrintMessages(RefreshRxData, printMessageType.Flow);
                    // The Rx reply is stripped the same way as the others; only fields 1–3 are
                    // used.
                    RefreshRxData = RefreshRxData.Where(w => w != RefreshRxData[0]).ToArray();
                    BbPage.BbPage1.BbRxVga.ampNumericUpDown.IntValue = int.Parse(RefreshRxData[1]);
                    BbPage.BbPage1.BbRxVga.ampCheckBox.IsChecked = RefreshRxData[2] == "1";
                    BbPage.BbPage1.RxZerodBRow.Content = "Zero dB row : " + RefreshRxData[3];
                }
                // Enables the Tx or Rx controls for the selected work mode, and only then turns
                // the page handlers back on.
                BbPageEnableTxRxSection(BbPage.BbPage1.BBWorkModeSelect.SelectedValue.ToString());
                EnaDis_BbPageEventHandlers(true);
            }
            catch (Exception exe)
            {
                EnaDis_BbPageEventHandlers(true);
                PrintMessages(new string[] { exe.ToString() }, printMessageType.Flow);
            }
        }

        #region bb GetSet  m+

        /// <summary>
        /// Sends the Rx LO gain value with the active Xif halved by integer division (5 gives 2)
        /// and the selected work mode as text.
        /// </summary>
        private void RxLoGcNumericUpDownChangeEventHandler(object sender, EventArgs e)
        {
            string[] rtns = null;
            try
            {
                rtns = BizLogic.BB_SetLOGcMuxConfig((BbPage.BbPage1.XifSelect.BbXifActivate / 2).ToString(), BbPage.BbPage1.BBWorkModeSelect.SelectedValue.ToString(), BbPage.BbPage1.RxLoGcNumericUpDown.IntValue.ToString());
            }
            catch (Exception exe)
            {
                // When no work mode is selected, SelectedValue.ToString throws. That case is
                // reported as a short error message instead of the exception text.
                if (BbPage.BbPage1.BBWorkModeSelect.SelectedValue == null)
                    PrintMessages(new string[] { "", "Work mode not selected" }, printMessageType.ErrorMessage);
                else
                    PrintMessages(new string[] { exe.ToString() }, printMessageType.Flow);
            }
            // Runs only when the call returned, so the reply is printed once and the exception
            // path prints nothing more.
            if (rtns != null)
                PrintMessages(rtns, printMessageType.Flow);
        }

        private void RxVgaForceValueChangeEventHandler(object sender, EventArgs e)
        {
            string[] rtns = null;
            try
            {
                // A null (indeterminate) or false checkbox both send "0". The amplitude value is
                // sent as is.
                string enable = (BbPage.BbRxVga.ampCheckBox.IsChecked == true) ? "1" : "0";
                rtns = BizLogic.BB_SetRxAgc(enable, BbPage.BbRxVga.ampNumericUpDown.IntValue.ToString());
            }
            catch (Exception exe)
            {
                PrintMessages(new string[] { exe.ToString() }, printMessageType.Flow);
            }
            if (rtns != null)
                PrintMessages(rtns, printMessageType.Flow);
        }

        private void RxVgaValueChangeEventHandler(object sender, EventArgs e)
        {
            string[] rtns = null;
            try
            {
                // A new amplitude is sent only while the force checkbox is checked. Otherwise the
                // box is checked instead, and this method does not call BB_SetRxAgc on that path.
                string enable = (BbPage.BbRxVga.ampCheckBox.IsChecked == true) ? "1" : "0";
                if (enable == "1")
                {
                    rtns = BizLogic.BB_SetRxAgc(enable, BbPage.BbRxVga.ampNumericUpDown.IntValue.ToString());
                }
                else
                {
                    BbPage.BbRxVga.ampCheckBox.IsChecked = true;
                }
            }
            catch (Exception exe)
            {
                PrintMessages(new string[] { exe.ToString() }, printMessageType.Flow);
            }
            if (rtns != null)
                PrintMessages(rtns, printMessageType.Flow);
        }

        private void ClearRxStatsClickEventHandler(object sender, EventArgs e)
        {
            string[] rtns = null;
            try
            {
                // The on-screen counters are reset only after the clear command returns. If it
                // throws, the displayed statistics stay unchanged.
                rtns = BizLogic.BB_ClearRxStatistics();
                // Rates are blanked rather than zeroed, matching how the basic readback leaves
                // them empty.
                BbPage.BbPage1.BbRx.PER = "";
                BbPage.BbPage1.BbRx.HER = "";
                BbPage.BbPage1.BbRx.DER = "";

                BbPage.BbPage1.BbRx.InaSyncDp = "0";
                BbPage.BbPage1.BbRx.SfdSyncSc = "0";
                BbPage.BbPage1.BbRx.SfdTimeoutDp = "0";
                BbPage.BbPage1.BbRx.CrcOkSc = "0";
                BbPage.BbPage1.BbRx.CrcErrorSc = "0";
                BbPage.BbPage1.BbRx.BerLastZeroSc = "0";
                BbPage.BbPage1.BbRx.BerLastNonZeroSc = "0";

                BbPage.BbPage1.BbRx.InaSyncCp = "0";
                BbPage.BbPage1.BbRx.SfdSyncCp = "0";
                BbPage.BbPage1.BbRx.SfdTimeoutCp = "0";
                BbPage.BbPage1.BbRx.CrcOkCp = "0";
                BbPage.BbPage1.BbRx.CrcErrorCp = "0";
                BbPage.BbPage1.BbRx.BerLastZeroCp = "0";
                BbPage.BbPage1.BbRx.BerLastNonZeroCp = "0";
            }
            catch (Exception exe)
            {
                PrintMessages(new string[] { exe.ToString() }, printMessageType.Flow);
            }
            if (rtns != null)
                PrintMessages(rtns, printMessageType.Flow);
        }

        private void GetRxStatsClickEventHandler(object sender, EventArgs e)
        {
            string[] rtns = null;
            try
            {
                // The raw reply is printed before anything is parsed, so it is logged even when a
                // later index fails.
                rtns = BizLogic.BB_GetRxStatistics();
                PrintMessages(rtns, printMessageType.Flow);
                // Skip(1) drops exactly the first entry (unlike the value-based filter in
                // BbRefreshGui). After it, index 0 is unused and the counters occupy indices 1–14.
                rtns = rtns.Skip(1).ToArray();

                // This readback carries only counters, so the rates are cleared rather than left
                // over from an earlier full-statistics read.
                BbPage.BbPage1.BbRx.PER = "";
                BbPage.BbPage1.BbRx.HER = "";
                BbPage.BbPage1.BbRx.DER = "";

                BbPage.BbPage1.BbRx.InaSyncDp = rtns[1];
                BbPage.BbPage1.BbRx.SfdSyncSc = rtns[2];
                BbPage.BbPage1.BbRx.SfdTimeoutDp = rtns[3];
                BbPage.BbPage1.BbRx.CrcOkSc = rtns[4];
                BbPage.BbPage1.BbRx.CrcErrorSc = rtns[5];
                BbPage.BbPage1.BbRx.BerLastZeroSc = rtns[6];
                BbPage.BbPage1.BbRx.BerLastNonZeroSc = rtns[7];

                BbPage.BbPage1.BbRx.InaSyncCp = rtns[8];
                BbPage.BbPage1.BbRx.SfdSyncCp = rtns[9];
                BbPage.BbPage1.BbRx.SfdTimeoutCp = rtns[10];
                BbPage.BbPage1.BbRx.CrcOkCp = rtns[11];
                BbPage.BbPage1.BbRx.CrcErrorCp = rtns[12];
                BbPage.BbPage1.BbRx.BerLastZeroCp = rtns[13];
                BbPage.BbPage1.BbRx.BerLastNonZeroCp = rtns[14];
            }
            catch (Exception exe)
            {
                PrintMessages(new string[] { exe.ToString() }, printMessageType.Flow);
            }
        }

        /// <summary>
        /// Sends the full-statistics configuration command and only prints the reply; no control is
        /// updated.
        /// </summary>
        private void SetConfigureFullStatisticClickEventHandler(object sender, EventArgs e)
        {
            string[] rtns = null;
            try
            {
                rtns = BizLogic.BB_SetRxConfigureFullStatistic();
                PrintMessages(rtns, printMessageType.Flow);
            }
            catch (Exception exe)
            {
                PrintMessages(new string[] { exe.ToString() }, printMessageType.Flow);
            }
        }

        private void GetRxFullStatsClickEventHandler(object sender, EventArgs e)
        {
            string[] rtns = null;
            try
            {
                // A packet count below 1 shows a dialog and returns before any device call.
                if (BbPage.BbPage1.BbRx.RxStatisticNumberOfPackets.IntValue < 1)
                {
                    System.Windows.MessageBox.Show("You must write number packets >0 , before run this function", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                // The count sent to the device is taken from RxStatisticNumPackets, while the
                // guard above tests RxStatisticNumberOfPackets.IntValue.
                rtns = BizLogic.BB_GetRxFullStatistics(BbPage.BbPage1.BbRx.RxStatisticNumPackets.ToString());
                PrintMessages(rtns, printMessageType.Flow);
                // After dropping the first entry, the three rates come first in the order DER,
                // HER, PER (indices 1, 2, 3). The counters follow at indices 4–17, three places
                // later than in the basic statistics reply.
                rtns = rtns.Skip(1).ToArray();

                BbPage.BbPage1.BbRx.PER = rtns[3];
                BbPage.BbPage1.BbRx.HER = rtns[2];
                BbPage.BbPage1.BbRx.DER = rtns[1];

                BbPage.BbPage1.BbRx.InaSyncDp = rtns[4];
                BbPage.BbPage1.BbRx.SfdSyncSc = rtns[5];
                BbPage.BbPage1.BbRx.SfdTimeoutDp = rtns[6];
                BbPage.BbPage1.BbRx.CrcOkSc = rtns[7];
                BbPage.BbPage1.BbRx.CrcErrorSc = rtns[8];
                BbPage.BbPage1.BbRx.BerLastZeroSc = rtns[9];
                BbPage.BbPage1.BbRx.BerLastNonZeroSc = rtns[10];

                BbPage.BbPage1.BbRx.InaSyncCp = rtns[11];
                BbPage.BbPage1.BbRx.SfdSyncCp = rtns[12];
                BbPage.BbPage1.BbRx.SfdTimeoutCp = rtns[13];
                BbPage.BbPage1.BbRx.CrcOkCp = rtns[14];
                BbPage.BbPage1.BbRx.CrcErrorCp = rtns[15];
                BbPage.BbPage1.BbRx.BerLastZeroCp = rtns[16];
                BbPage.BbPage1.BbRx.BerLastNonZeroCp = rtns[17];
            }
            catch (Exception exe)
            {
                PrintMessages(new string[] { exe.ToString() }, printMessageType.Flow);
            }
        }
        #endregion
        #endregion
    }
}
