/*
 * Handles the WiGig main page's control events and status messages as one part of the MainPage
 * partial class. Most handlers read values from page controls (IfLo, BbPage, rfPage) and pass them
 * as strings to BizLogic. They hand the returned string array to PrintMessages, which chooses an
 * info or error log entry and sends it to the log area through InitiateMessageSend. Every handler
 * with a try block also sends a caught exception's text through PrintMessages, so the failure
 * appears in the log rather than leaving the event. OnMessage takes WigigStatusInfo messages and
 * splits their colon-separated text into the interface status bar fields. CheckUserFWNumber
 * compares the firmware shown in StatusBar with a version string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Messages;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.WPF.Controls.CustomControls;
using System.Windows.Interop;
using System.Windows.Controls;
using System.Xaml;


namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// Interaction logic for MainPage.xaml
    /// </summary>
    public partial class MainPage : GenericQRCTBase, ICommunication, ISubscriber<WigigStatusInfo>
    {
        /* Event Receivers Start */

        void BbLoMuxRefreshChangeEventHandler(object sender, EventArgs e)
        {
            // Fills the IfLo mux controls by position from a fixed 39-entry string array. Slot 0
            // is never read. The 24 group takes three slots per control, the 48 group takes two
            // and the Xif group takes one. If int.Parse meets a non-numeric slot, the catch logs
            // the exception and the controls filled before it keep their new values.
            string[] rtnStrings = null;
            try
            {
                string[] array_return = BizLogic.HelloWorldBizLogic();
                string[] ber_array = new string[] {"0x1",
                                                    "1", "1",  "2", "3", "1", "4", "5","0", "6", "7", "1", "8", "9","0", "10","1", "11","0", "12","1", "13","0", "14","1", "15","0", "16","1", "17","0",
                                                    "1", "0","1", "0","1", "0","1", "0"};


                // Slot 1 goes to MuxCSBUF12's number field and slot 2 to its checkbox.
                IfLo.MuxCSBUF12.NumericInput.Text = ber_array[1];
                // A checkbox is checked only when its slot parses to 0; any other number clears
                // it. For example, ber_array[2] is "1", so MuxCSBUF12's box ends up unchecked.
                IfLo.MuxCSBUF12.CheckBox.IsChecked = (int.Parse(ber_array[2]) == 0 ? true : false);
                // Each MuxCs24 control takes three consecutive slots: bias text, gc text, then the
                // checkbox flag. MuxCs24_0 reads slots 3, 4 and 5, and MuxCs24_3 reads slots 12,
                // 13 and 14.
                IfLo.MuxCs24_0.biasNumericInput.Text = ber_array[3];
                IfLo.MuxCs24_0.gcNumericInput.Text = ber_array[4];
                IfLo.MuxCs24_0.CheckBox.IsChecked = (int.Parse(ber_array[5]) == 0 ? true : false);
                IfLo.MuxCs24_1.biasNumericInput.Text = ber_array[6];
                IfLo.MuxCs24_1.gcNumericInput.Text = ber_array[7];
                IfLo.MuxCs24_1.CheckBox.IsChecked = (int.Parse(ber_array[8]) == 0 ? true : false);
                IfLo.MuxCs24_2.biasNumericInput.Text = ber_array[9];
                IfLo.MuxCs24_2.gcNumericInput.Text = ber_array[10];
                IfLo.MuxCs24_2.CheckBox.IsChecked = (int.Parse(ber_array[11]) == 0 ? true : false);
                IfLo.MuxCs24_3.biasNumericInput.Text = ber_array[12];
                IfLo.MuxCs24_3.gcNumericInput.Text = ber_array[13];
                IfLo.MuxCs24_3.CheckBox.IsChecked = (int.Parse(ber_array[14]) == 0 ? true : false);
                // Each MuxCs48 control takes two slots, number then checkbox, starting at slot 15,
                // so MuxCs48_7 ends at slots 29 and 30.
                IfLo.MuxCs48_0.NumericInput.Text = ber_array[15];
                IfLo.MuxCs48_0.CheckBox.IsChecked = (int.Parse(ber_array[16]) == 0 ? true : false);
                IfLo.MuxCs48_1.NumericInput.Text = ber_array[17];
                IfLo.MuxCs48_1.CheckBox.IsChecked = (int.Parse(ber_array[18]) == 0 ? true : false);
                IfLo.MuxCs48_2.NumericInput.Text = ber_array[19];
                IfLo.MuxCs48_2.CheckBox.IsChecked = (int.Parse(ber_array[20]) == 0 ? true : false);
                IfLo.MuxCs48_3.NumericInput.Text = ber_array[21];
                IfLo.MuxCs48_3.CheckBox.IsChecked = (int.Parse(ber_array[22]) == 0 ? true : false);
                IfLo.MuxCs48_4.NumericInput.Text = ber_array[23];
                IfLo.MuxCs48_4.CheckBox.IsChecked = (int.Parse(ber_array[24]) == 0 ? true : false);
                IfLo.MuxCs48_5.NumericInput.Text = ber_array[25];
                IfLo.MuxCs48_5.CheckBox.IsChecked = (int.Parse(ber_array[26]) == 0 ? true : false);
                IfLo.MuxCs48_6.NumericInput.Text = ber_array[27];
                IfLo.MuxCs48_6.CheckBox.IsChecked = (int.Parse(ber_array[28]) == 0 ? true : false);
                IfLo.MuxCs48_7.NumericInput.Text = ber_array[29];
                IfLo.MuxCs48_7.CheckBox.IsChecked = (int.Parse(ber_array[30]) == 0 ? true : false);
                // The MuxPwdnXif controls have only a checkbox and read one slot each, 31 through
                // 38, which are the last eight entries of the array.
                IfLo.MuxPwdnXif_0.CheckBox.IsChecked = (int.Parse(ber_array[31]) == 0 ? true : false);
                IfLo.MuxPwdnXif_1.CheckBox.IsChecked = (int.Parse(ber_array[32]) == 0 ? true : false);
                IfLo.MuxPwdnXif_2.CheckBox.IsChecked = (int.Parse(ber_array[33]) == 0 ? true : false);
                IfLo.MuxPwdnXif_3.CheckBox.IsChecked = (int.Parse(ber_array[34]) == 0 ? true : false);
                IfLo.MuxPwdnXif_4.CheckBox.IsChecked = (int.Parse(ber_array[35]) == 0 ? true : false);
                IfLo.MuxPwdnXif_5.CheckBox.IsChecked = (int.Parse(ber_array[36]) == 0 ? true : false);
                IfLo.MuxPwdnXif_6.CheckBox.IsChecked = (int.Parse(ber_array[37]) == 0 ? true : false);
                IfLo.MuxPwdnXif_7.CheckBox.IsChecked = (int.Parse(ber_array[38]) == 0 ? true : false);

            }
            catch (Exception rt)
            {
                // The exception text is wrapped as a one-entry array, so PrintMessages in its
                // default Flow mode logs it at error level.
                PrintMessages(new string[] { rt.ToString() });
            }

            if (rtnStrings != null) { PrintMessages(rtnStrings); }
        }

        /// <summary>
        /// Sends the MuxCSBUF12 bias string read from the IfLo panel to BizLogic and logs whatever
        /// lines come back.
        /// </summary>
        void LoMuxCsBuf12ChangeEventHandler(object sender, EventArgs e)
        {
            string[] rtnStrings = null;
            try
            {
                // "-1" is passed as the first argument, and only the bias text comes from the
                // control.
                string dc = "-1";
                string dc_bool = IfLo.MuxCSBUF12_Bias;
                rtnStrings = BizLogic.BB_LO_MuxCSBUF12(dc, dc_bool);
            }
            catch (Exception rt)
            {
                PrintMessages(new string[] { rt.ToString() });
            }

            // A null result means there is nothing to report. Any other array goes to
            // PrintMessages, which reads its first entry at once, so an empty array would throw
            // here, outside the try.
            if (rtnStrings != null) { PrintMessages(rtnStrings); }
        }

        /// <summary>
        /// Sends the MuxCS24 settings for the control chosen by IfLo.MuxIndex. The Pwdn and Bias
        /// strings read from IfLo go to BB_LO_MuxCS24 together with a fixed "-1" first argument.
        /// </summary>
        void LoMuxGcChangeEventHandler(object sender, EventArgs e)
        {
            string[] rtnStrings = null;
            try
            {
                string i = "-1";
                string pwdn = IfLo.MuxCS24_Pwdn;
                string dc_bool = IfLo.MuxCS24_Bias;
                rtnStrings = BizLogic.BB_LO_MuxCS24(i, IfLo.MuxIndex, pwdn, dc_bool);

            }
            catch (Exception rt)
            {
                PrintMessages(new string[] { rt.ToString() });
            }

            if (rtnStrings != null) { PrintMessages(rtnStrings); }
        }

        /// <summary>
        /// Has the same shape for the MuxCS48 group, except that the index comes from IfLo.XifIndex
        /// and only the bias string is sent.
        /// </summary>
        void LoMuxCs48ChangeEventHandler(object sender, EventArgs e)
        {
            string[] rtnStrings = null;
            try
            {
                string i = "-1";
                string dc_bool = IfLo.MuxCS48_Bias;
                rtnStrings = BizLogic.BB_LO_MuxCS48(i, IfLo.XifIndex, dc_bool);
            }
            catch (Exception rt)
            {
                PrintMessages(new string[] { rt.ToString() });
            }

            if (rtnStrings != null) { PrintMessages(rtnStrings); }
        }

        /// <summary>
        /// Sends the MuxXif Pwdn string for IfLo.XifIndex. This handler and the MuxCS48 one read
        /// the same index property.
        /// </summary>
        void LoMuxXifPwdnChangeEventHandler(object sender, EventArgs e)
        {
            string[] rtnStrings = null;
            try
            {
                string i = "-1";
                string pwdn = IfLo.MuxXif_Pwdn;
                rtnStrings = BizLogic.BB_LO_MuxXifPwdn(i, IfLo.XifIndex, pwdn);
            }
            catch (Exception rt)
            {
                PrintMessages(new string[] { rt.ToString() });
            }

            if (rtnStrings != null) { PrintMessages(rtnStrings); }
        }

        /// <summary>
        /// Stops Timer1 first and does not restart it here. It then sends a packet request built
        /// from the BbPackets silence, length and MCS inputs, with "1" as the first argument and
        /// "0" for the last two. Last, it refills the channel and MCS lists and refreshes every
        /// baseband view.
        /// </summary>
        void McsChangeEventHandler(object sender, EventArgs e)
        {
            Timer1.Stop();
            BizLogic.BB_SendPacket("1", this.BbPage.BbPage1.BbPackets.SilenceInput, this.BbPage.BbPage1.BbPackets.LengthInput, this.BbPage.BbPage1.BbPackets.McsIndex.ToString(), "0","0");
            BbPageFillChannels();
            BbPageFillMcs();
            BbRefreshGui(typeRefresh.BbAll);
        }

        /// <summary>
        /// Differs from McsChangeEventHandler in three ways. It passes PrevCB12_EDMG as the fifth
        /// argument, and it resets the send-tone button to OFF with its default color and
        /// ButtonSendTone false. It also ends without a BbRefreshGui call. Neither handler has a
        /// try block, so a failure in BizLogic or in the refills propagates to the event's caller.
        /// </summary>
        void McsListChangeEventHandler(object sender, EventArgs e)
        {
            Timer1.Stop();
            BizLogic.BB_SendPacket("1", this.BbPage.BbPage1.BbPackets.SilenceInput, this.BbPage.BbPage1.BbPackets.LengthInput, this.BbPage.BbPage1.BbPackets.McsIndex.ToString(), this.BbPage.BbPage1.PrevCB12_EDMG.ToString(),  "0");
            this.BbPage.BbPage1.SendTone.On_Off.Content = "OFF";
            this.BbPage.BbPage1.SendTone.On_Off.Background = ButtonColor("default");
            this.BbPage.BbPage1.SendTone.ButtonSendTone = false;
            BbPageFillChannels();
            BbPageFillMcs();
        }
        void IfLoEventHandler(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fetches the receive statistics, logs the whole reply through PrintMessages, and then
        /// copies positions from the reply into the BbRx display fields.
        /// </summary>
        void GetRxStatsEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] Statsdata = BizLogic.BB_GetRxStatistics();

                PrintMessages(Statsdata);
                // Removes the first entry, along with any later entry whose text is equal to it.
                // If a counter value happened to equal that first entry, it would be removed too
                // and the positions below it would shift.
                Statsdata = Statsdata.Where(w => w != Statsdata[0]).ToArray();

                // After the removal, positions 1 to 7 feed the first field of each pair and
                // positions 8 to 14 feed the matching Cp field. At least 15 entries must remain,
                // or indexing throws and the catch logs the error.
                this.BbPage.BbPage1.BbRx.InaSyncDp = Statsdata[1];
                this.BbPage.BbPage1.BbRx.InaSyncCp = Statsdata[8];
                this.BbPage.BbPage1.BbRx.SfdSyncSc = Statsdata[2];
                this.BbPage.BbPage1.BbRx.SfdSyncCp = Statsdata[9];
                this.BbPage.BbPage1.BbRx.SfdTimeoutDp = Statsdata[3];
                this.BbPage.BbPage1.BbRx.SfdTimeoutCp = Statsdata[10];
                this.BbPage.BbPage1.BbRx.CrcOkSc = Statsdata[4];
                this.BbPage.BbPage1.BbRx.CrcOkCp = Statsdata[11];
                this.BbPage.BbPage1.BbRx.CrcErrorSc = Statsdata[5];
                this.BbPage.BbPage1.BbRx.CrcErrorCp = Statsdata[12];
                this.BbPage.BbPage1.BbRx.BerLastZeroSc = Statsdata[6];
                this.BbPage.BbPage1.BbRx.BerLastZeroCp = Statsdata[13];
                this.BbPage.BbPage1.BbRx.BerLastNonZeroSc = Statsdata[7];
                this.BbPage.BbPage1.BbRx.BerLastNonZeroCp = Statsdata[14];
            }
            catch (Exception rt)
            {
                PrintMessages(new string[] { rt.ToString() });
            }
        }

        /// <summary>
        /// Only zeroes the fourteen displayed counters and makes no BizLogic call. The next
        /// GetRxStatsEventHandler run replaces them with whatever BB_GetRxStatistics returns.
        /// </summary>
        void ClearRxStatsEventHandler(object sender, EventArgs e)
        {

            try
            {
                this.BbPage.BbPage1.BbRx.InaSyncCp = "0";
                this.BbPage.BbPage1.BbRx.InaSyncDp = "0";
                this.BbPage.BbPage1.BbRx.SfdSyncSc = "0";
                this.BbPage.BbPage1.BbRx.SfdSyncCp = "0";
                this.BbPage.BbPage1.BbRx.SfdTimeoutDp = "0";
                this.BbPage.BbPage1.BbRx.SfdTimeoutCp = "0";
                this.BbPage.BbPage1.BbRx.CrcOkSc = "0";
                this.BbPage.BbPage1.BbRx.CrcOkCp = "0";
                this.BbPage.BbPage1.BbRx.CrcErrorSc = "0";
                this.BbPage.BbPage1.BbRx.CrcErrorCp = "0";
                this.BbPage.BbPage1.BbRx.BerLastZeroSc = "0";
                this.BbPage.BbPage1.BbRx.BerLastZeroCp = "0";
                this.BbPage.BbPage1.BbRx.BerLastNonZeroSc = "0";
                this.BbPage.BbPage1.BbRx.BerLastNonZeroCp = "0";
            }
            catch (Exception rt)
            {
                PrintMessages(new string[] { rt.ToString() });
            }
        }


        /// <summary>
        /// Creates an IQCaptureChartWindow from five new lists, which are empty when passed in, and
        /// shows it. Any exception from the window's construction or Show is logged.
        /// </summary>
        void RunGraphWindowEventHandler(object sender, EventArgs e)
        {
            try
            {
                string s = this.BbPage.BbPage1.AdcControl.FileNameText;

                List<double> plotIdat = new List<double>();
                List<double> plotQdat = new List<double>();
                List<double> psdIdat = new List<double>();
                List<double> psdQdat = new List<double>();
                List<double> psd = new List<double>();

                IQCaptureChartWindow iQCaptureWindow = new IQCaptureChartWindow(plotIdat, plotQdat, psdIdat, psdQdat, psd);
                iQCaptureWindow.Show();
            }
            catch (Exception rt)
            {
                PrintMessages(new string[] { rt.ToString() });
            }
        }



        /// <summary>
        /// Like the other handlers below that call HelloWorldBizLogic, this one keeps the returned
        /// array in a local and does not print it. Only the text of a caught exception reaches the
        /// log.
        /// </summary>
        void SaveStateEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }
        void LoadScriptEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }
        void RunScriptsEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }


        /// <summary>
        /// Follows the same HelloWorldBizLogic pattern: no control values are read and nothing is
        /// logged unless the call throws.
        /// </summary>
        void FreqConfigEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }

        /// <summary>
        /// Follows the same pattern as the handlers above; the reply stays in a local variable.
        /// </summary>
        void TurnOffTxLoEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }

        void DisableTxIfEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }

        void TurnOffRxLoEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }

        void DisableRxIfEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }

        /// <summary>
        /// Follows the same pattern; only an exception produces a log entry.
        /// </summary>
        void TransmitEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }




        void CalibrationEventHandler(object sender, EventArgs e)
        {
            string[] rtnString = null;
            try
            {

                string SocDeviceType = "1";

                rtnString = BizLogic.BB_TxCalib_IQ(SocDeviceType, this.BbPage.BbPage1.Calibration.Iq_I.ToString(), this.BbPage.BbPage1.Calibration.Iq_Q.ToString());


                // Each reply is printed before the next call starts. If a later call throws, the
                // earlier replies are already in the log and the remaining calls are skipped.
                if (rtnString != null) { PrintMessages(rtnString); }

                // Dc_I and Dc_Q are passed as the two DC arguments.
                rtnString = BizLogic.BB_TxCalib_DC(SocDeviceType, this.BbPage.BbPage1.Calibration.Dc_I.ToString(), this.BbPage.BbPage1.Calibration.Dc_Q.ToString());


                if (rtnString != null) { PrintMessages(rtnString); }

                // Dd_Attn_I and Dd_Attn_Q supply the pair for this last call.
                rtnString = BizLogic.BB_TxCalib_Dattn(SocDeviceType, this.BbPage.BbPage1.Calibration.Dd_Attn_I.ToString(), this.BbPage.BbPage1.Calibration.Dd_Attn_Q.ToString());


                if (rtnString != null) { PrintMessages(rtnString); }
            }
            catch (Exception rt)
            {
                PrintMessages(new string[] { rt.ToString() });
            }
        }

        /// <summary>
        /// Follows the same HelloWorldBizLogic pattern as the handlers above.
        /// </summary>
        void FwButtonEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }

        void LoadFwGlobalsEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }
        void SetConfigEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }

        void SetDriverEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }

        /// <summary>
        /// Follows the same pattern; the returned lines are not shown.
        /// </summary>
        void StatusEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }



        /// <summary>
        /// Follows the same pattern; only a thrown exception is logged.
        /// </summary>
        void ToneOnEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }





        void TxSingleToneEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }


        /// <summary>
        /// Follows the same pattern as the handlers above.
        /// </summary>
        void SendWmiEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }
        void SendUtCmdEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }
        void SendGetEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }


        /// <summary>
        /// The write, read and mnemonic handlers that follow all use the same HelloWorldBizLogic
        /// pattern.
        /// </summary>
        void WriteEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }
        void ReadEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }
        void MnemonicWriteEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }
        void MnemonicReadEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }
        void MnemonicInfoEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }
        /// <summary>
        /// Follows the same pattern; no control values are read.
        /// </summary>
        void LoadCsvEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }
        void GetEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }
        void BlockReadClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }

        /// <summary>
        /// This handler and the three public mode handlers after it use the same pattern and are
        /// public, unlike most handlers here.
        /// </summary>
        public void SysTxModeClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }
        public void SysRxModeClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }

        public void RfTxModeClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }
        public void RfRxModeClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                string[] rtnstring = BizLogic.HelloWorldBizLogic();
            }
            catch (Exception ty)
            {
                PrintMessages(new string[] { ty.ToString() });
            }
        }



        #region 257 BB
        /// <summary>
        /// Creates a new Form_CorrelatorGraph on every call and shows it. There is no try block, so
        /// an exception from the form reaches the caller.
        /// </summary>
        public void CorrelatorClickedEventHandler(object sender, EventArgs e)
        {
            Form_CorrelatorGraph correlatorGraph = new Form_CorrelatorGraph();
            correlatorGraph.Show();
        }
        #endregion 257

        // Checking if DUT ufw Ver. is equal or greater than User Input.
        private bool CheckUserFWNumber(bool greater, string fw)
        {
            // Takes the second line of StatusBar.FW, split on '.', as the device version. FW needs
            // at least two lines and that line needs three numeric fields; otherwise the indexing
            // or Int32.Parse throws out of this method.
            string[] firmware = StatusBar.FW.Split(new char[] { '\n' })[1].Split('.');
            int firstNumber = Int32.Parse(firmware[0]);
            int secondNumber = Int32.Parse(firmware[1]);
            int thirdNumber = Int32.Parse(firmware[2]);

            // The first two fields must match exactly, and only the third field is compared by
            // order. With device version 5.2.10, fw "5.2.7" and greater true give 10 >= 7, so the
            // result is true. With fw "5.3.1", the method returns false at the second field
            // whatever greater is.
            firmware = fw.Split('.');
            if (firstNumber != Int32.Parse(firmware[0]))
            {
                return false;
            }

            if (secondNumber != Int32.Parse(firmware[1]))
            {
                return false;
            }

            // When greater is true the device's third field must be at least the input's; when it
            // is false it must be at most. Equal third fields therefore pass either way.
            if (greater == true)
            {
                if (thirdNumber >= Int32.Parse(firmware[2]))
                {
                    return true;
                }
                return false;
            }
            else
            {
                if (thirdNumber <= Int32.Parse(firmware[2]))
                {
                    return true;
                }
                return false;
            }
        }

        #region Form control methods
        /// <summary>
        /// Get the selected module from the rf page
        /// </summary>
        public void GetRfStateFromControl()
        {
            try
            {
                // If nothing is selected, SelectedItem is null and ToString throws; the catch logs
                // that. The resulting string is kept only in a local.
                string selectedModuleType = rfPage.SelectModule.SelectedItem.ToString();

            }
            catch (Exception rt)
            {

                PrintMessages(new string[] { rt.ToString() });
            }
        }

        private void peekArray_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                int i;

                int[] once_cap = new int[32];
                int[] once_rng = new int[32];

                // Sets every one of the 32 slots in both arrays to -1 before the module type is
                // checked.
                for (i = 0; i <= once_rng.Length - 1; i++)
                {
                    once_rng[i] = -1;
                    once_cap[i] = -1;
                }
                switch (rfPage.SelectedModuleType)
                {
                    case "QCA6310 - Falcon module":
                    case "QCA6310 - Lorsara 1HR module":
                    case "QCA6310 - Mimezo SWL10 module":
                    case "QCA6420 - TalynA module":


                        break;
                    default:

                        break;
                }

            }
            catch (Exception rt)
            {
                PrintMessages(new string[] { rt.ToString() });
            }
        }



        /// <summary>
        /// Builds one CRLF-ended line per index of array1 in the form "ArrayPos: i - text, number,
        /// bool". array2 and array3 must be at least as long as array1, or indexing throws. An
        /// empty array1 returns an empty string. For example, array1 {"a"}, array2 {5} and array3
        /// {true} give "ArrayPos: 0 - a, 5, True\r\n".
        /// </summary>
        public string kludge(string[] array1, int[] array2, bool[] array3)
        {
            string toyreturn = "";
            for (var ijIndex = 0; ijIndex <= array1.Length - 1; ijIndex++)
            {
                toyreturn = toyreturn + "ArrayPos: " + ijIndex.ToString() + " - " + array1[ijIndex] + ", " + array2[ijIndex] + ", " + array3[ijIndex].ToString() + "\r\n";

            }

            return toyreturn;
        }
        #endregion
        #region Event Receivers End

        /// <summary>
        /// Prints messages in the log page.
        /// </summary>
        public void PrintMessages(string[] rtnStrings, printMessageType type = printMessageType.Flow)
        {
            // Reads rtnStrings[0] before any other check, so the array must be non-null with at
            // least one entry. The two fixed phrases are checked first for every type. Each one
            // replaces the message with a fixed error text and returns early.
            if (rtnStrings[0].Contains("No Phone Connected"))
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Please check DUT connect");
                return;
            }

            if (rtnStrings[0].Contains("Not RF id selected"))
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Not RF id selected, please press refresh button first");
                return;
            }

            // In Flow mode the first entry is the text to log and the second entry sets its level.
            // "0x1", or a second entry containing one of the three listed phrases, logs it as a
            // normal message; anything else logs it as an error. A one-entry array, such as a
            // caught exception's text, is logged as an error.
            if (type == printMessageType.Flow)
            {
                if (rtnStrings.Length > 1)
                {
                    if (rtnStrings[1] == "0x1" || rtnStrings[1].Contains("Measure_Temperature") || rtnStrings[1].Contains("Preset done") || rtnStrings[1].Contains("Amp to"))
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", rtnStrings[0]);
                    }
                    else
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", rtnStrings[0]);
                    }
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", rtnStrings[0]);
                }

                return;
            }

            // ErrorMessage mode logs the second entry rather than the first, so it needs at least
            // two entries or the indexing throws.
            if (type == printMessageType.ErrorMessage)
            {
                if (rtnStrings[0].Contains("No Phone Connected"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Please check DUT connect");
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", rtnStrings[1]);
                }
                return;
            }
            // DutNotConnected logs a fixed text and ignores the array's contents beyond the checks
            // above.
            if (type == printMessageType.DutNotConnected)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Please check DUT connect");
                return;
            }

            // Any other type logs every entry in order, each as its own normal message.
            foreach (string returnedString in rtnStrings)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", returnedString);
            }
        }




        #endregion


        #region Status bar methods

        /// <summary>
        /// Handles two kinds of status text, chosen by Param1; any other Param1 value leaves the
        /// status bar unchanged.
        /// </summary>
        public void OnMessage(WigigStatusInfo message)
        {
            if (message.Param1 == "UDT_WIGIG_ADD_RESOURCEID")
            {
                // Param2 is split on every colon. With more than two parts the branch reads parts
                // 1 to 4, so it expects five. For "K: A:B:C: D" it sets DmToolsIP "A", Interface
                // "B:C" and ConnectStatus "D". Three or four parts make the indexing throw, and
                // nothing here catches it.
                string[] strArr = message.Param2.Split(':');
                // With exactly two parts only ConnectStatus is set, from the text after the colon.
                // A Param2 with no colon makes strArr[1] throw.
                if (strArr.Length > 2)
                {
                    interfaceStatusBar.DmToolsIP = strArr[1].TrimStart();
                    interfaceStatusBar.Interface = strArr[2].TrimEnd() + ":" + strArr[3].TrimEnd();
                    interfaceStatusBar.ConnectStatus = strArr[4].TrimStart();
                }
                else { interfaceStatusBar.ConnectStatus = strArr[1].TrimStart(); }

            }

            else if (message.Param1 == "UDT_WIGIG_ADD_CONNECT_METHOD")
            {
                // Only the text between the first and second colon becomes Mode, with leading
                // spaces trimmed. Anything after a second colon is not used.
                string[] strArr = message.Param2.Split(':');
                interfaceStatusBar.Mode = strArr[1].TrimStart();
            }
        }
        #endregion

    }
}
