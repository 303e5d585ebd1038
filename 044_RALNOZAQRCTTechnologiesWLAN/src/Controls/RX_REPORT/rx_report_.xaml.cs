/*
 * Reads one receive report from the device and shows its counters in a WPF grid, with one column
 * per PHY. The constructor builds the grid cells in code and binds them to one shared
 * RxReportProperties object. It keeps each cell in a field so the button handler can write to it.
 * On a click, the handler picks a command format from WlanCommand.Chipset and has WlanCommand fill
 * numbered command and reply string slots. It writes the parsed values into the cells, then logs
 * every filled slot through InitiateMessageSend. A second PHY column is added or removed when
 * WlanCommand.phyRfMode changes, and nothing is logged until a log delegate has been set.
 */
using RALNOZA.QRCT.ModuleLib.Controls;
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using System.Linq;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.RX_REPORT
{
    /// <summary>
    /// Interaction logic for rx_report.xaml
    /// </summary>
    public partial class rx_report : UserControl
    {
        #region WPF_User_Controls

        /// <summary>
        /// Takes log messages as a three-item argument array (control area, message type, data). It
        /// stays null until the write-only property below is set, and while it is null every log
        /// call is dropped.
        /// </summary>
        private Delegate logMessageDelegate;
        public Delegate LogMessageDelegate
        {
            set
            {
                this.logMessageDelegate = value;
            }
        }

        /// <summary>
        /// Cells for the first PHY column. They are null until AddRxReportProperties creates them
        /// from the constructor, and the click handler writes their Text directly.
        /// </summary>
        private TextBlock txbTotalPackets;
        private TextBlock txbGoodPackets;
        private TextBlock txbCrcError;
        private TextBlock txbSecError;
        private TextBlock rssi;
        private TextBlock RxTput;
        private TextBlock txbOtherError;
        private TextBlock PilotEvmS0;
        private TextBlock PilotEvmS1;
        private TextBlock PilotEvmS2;
        private TextBlock PilotEvmS3;
        private TextBlock RadarDetectionCount;
        /// <summary>
        /// Second-PHY cells, created only by AddRx2ReportProperties. They stay null until a
        /// dual-PHY report has added that column.
        /// </summary>
        private TextBlock txbNoiseFloor2;
        private TextBlock txbRSSIC2;
        private TextBlock txbEVM2;
        private TextBlock txb2TotalPackets;
        private TextBlock txb2GoodPackets;
        private TextBlock txb2CrcError;
        private TextBlock txb2SecError;
        private TextBlock rssi2;
        private TextBlock Rx2Tput;

        /// <summary>
        /// One binding source shared by every generated cell in both PHY columns. Both column
        /// builders clear its values before they add cells.
        /// </summary>
        RxReportProperties RxReportproperties = new RxReportProperties();

        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first, because AddRxReportProperties reads XAML-named
        /// elements such as grdRxReportProperties, NF1 and rssic0.
        /// </summary>
        public rx_report()
        {
            InitializeComponent();
            Constants.initChannelList();
            AddRxReportProperties();
        }

        #endregion

        #region user_functions

        /// <summary>
        /// Reverse lookup: scans the pairs in enumeration order and returns the key, as a string,
        /// of the first pair whose Value.ToString() equals val. It returns null when nothing
        /// matches. Every value must be non-null because ToString is called on it. When several
        /// values match, the key returned follows Dictionary enumeration order, which is not
        /// guaranteed. Example: {1:"A", 2:"B"} searched for "B" returns "2".
        /// </summary>
        public static string FindKey<Key, Value>(Dictionary<Key, Value> Datasource, string val)
        {
            foreach (KeyValuePair<Key, Value> pair in Datasource)
            {
                if (pair.Value.ToString() == val)
                {
                    var varKey = pair.Key;
                    return varKey.ToString();
                }
            }

            return null;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Sends one receive-report request chosen by chipset, fills the report cells from the
        /// reply, and logs the command and reply strings. Every chipset string, null included,
        /// lands in exactly one of the three branches, since the first branch takes everything
        /// outside the four names handled by the other two. Slot 0 of each array holds a fixed
        /// prefix, and the WlanCommand calls fill the numbered slots through ref. The logging loops
        /// at the end print only slots that received text.
        /// </summary>
        private void rx_report_Click(object sender, RoutedEventArgs e)
        {
            // Holds the value returned by the last TLV close call. The code treats exactly 1 as
            // success when it decides whether to log the reply lines.
            byte cnt = 0;
            // if read properties is successful, it means no error
            try
            {
                // Ten command slots: slot 0 is the send prefix, and the rest start empty so that
                // unused or skipped slots are left out of the log.
                string[] strCmd = new string[10];
                for (int i = 1; i < strCmd.Length; i++)
                    strCmd[i] = string.Empty;
                strCmd[0] = "SEND:";

                // Twenty-five reply slots. The first branch uses slots up to 23 and the others up
                // to 12; unused slots stay empty and are not logged.
                string[] strRsp = new string[25];
                for (int i = 1; i < strRsp.Length; i++)
                    strRsp[i] = string.Empty;
                strRsp[0] = "REC:";

                // Scratch TextBoxes that only hold strings read from the reply and are never added
                // to the visual tree. TextValue entries are created only inside the four-chipset
                // block below, and the pilot-EVM code reads them under the same condition, so it
                // never meets a null entry.
                TextBox[] TextValue = new TextBox[16];
                TextBox StartTime = new TextBox();
                TextBox EndTime = new TextBox();
                TextBox byteCount = new TextBox();
                TextBox dontCount = new TextBox();
                string chipset = WlanCommand.Chipset;

                if ((chipset != "WCN39XX") && (chipset != "IPQ807X") && (chipset != "QC6390") && (chipset != "QC6490"))
                {
                    // This request format opens with code 11 and takes no parameters before it is
                    // closed.
                    WlanCommand.AddTLVCreate(11, ref strCmd[1]); // build command string and RSP item
                    cnt = WlanCommand.AddTLVComplete(ref strCmd[2]);   // close TLV and return total length of TLV
                    // Each read fills the matching reply slot for the log and returns the value
                    // that is shown in the cell.
                    txbTotalPackets.Text     = WlanCommand.GetTLVRspParam("totalPkt", ref strRsp[1]);
                    txbGoodPackets.Text      = WlanCommand.GetTLVRspParam("goodPackets", ref strRsp[2]);
                    txbCrcError.Text         = WlanCommand.GetTLVRspParam("crcErrPkt", ref strRsp[3]);
                    txbSecError.Text         = WlanCommand.GetTLVRspParam("secErrPkt", ref strRsp[4]);
                    RxEVM0.Text              = WlanCommand.GetTLVRspParam("evm0", ref strRsp[5]);
                    RxEVM1.Text              = WlanCommand.GetTLVRspParam("evm1", ref strRsp[6]);
                    RxEVM2.Text              = WlanCommand.GetTLVRspParam("evm2", ref strRsp[7]);
                    EndTime.Text             = WlanCommand.GetTLVRspParam("endTime", ref strRsp[8]);
                    StartTime.Text           = WlanCommand.GetTLVRspParam("startTime", ref strRsp[9]);
                    byteCount.Text           = WlanCommand.GetTLVRspParam("byteCount", ref strRsp[10]);
                    dontCount.Text           = WlanCommand.GetTLVRspParam("dontCount", ref strRsp[11]);
                    rssi.Text                = WlanCommand.GetTLVRspParam("rssi", ref strRsp[12]);

                    rssic0.Text              = WlanCommand.GetTLVRspParam("rssic0", ref strRsp[13]);
                    rssic1.Text              = WlanCommand.GetTLVRspParam("rssic1", ref strRsp[14]);
                    rssic2.Text              = WlanCommand.GetTLVRspParam("rssic2", ref strRsp[15]);
                    txbOtherError.Text       = WlanCommand.GetTLVRspParam("otherError", ref strRsp[16]);
                    // Only these four chipsets read noise floor, a fourth chain's RSSI and EVM,
                    // and the sixteen pilot-EVM words.
                    if ((chipset == "QC9900") || (chipset == "QC9984") || (chipset == "IPQ4019") || (chipset == "QC9886"))
                    {
                        NF1.Text = WlanCommand.GetTLVRspParam("noisefloor0", ref strRsp[17]);
                        NF2.Text = WlanCommand.GetTLVRspParam("noisefloor1", ref strRsp[18]);
                        NF3.Text = WlanCommand.GetTLVRspParam("noisefloor2", ref strRsp[19]);
                        NF4.Text = WlanCommand.GetTLVRspParam("noisefloor3", ref strRsp[20]);
                        rssic3.Text = WlanCommand.GetTLVRspParam("rssic3", ref strRsp[21]);
                        RxEVM3.Text = WlanCommand.GetTLVRspParam("evm3", ref strRsp[22]);
                        // All sixteen reads pass the same reply slot 23 instead of one slot each.
                        for (int i = 0; i < 16; i++)
                        {
                            TextValue[i] = new TextBox();
                            TextValue[i].Text = WlanCommand.GetTLVRspParam("pilotevm" + Convert.ToString(i), ref strRsp[23]);
                        }
                    }

                    int throughput = 0, time = 0, bytes_receive = 0;
                    // Convert.ToInt32 throws on an empty or non-numeric field, and the general
                    // catch below reports that as a failed call. Example: startTime 2000 and
                    // endTime 3000 give time 1000; byteCount 130000 and dontCount 5000 give
                    // bytes_receive 125000.
                    time = Convert.ToInt32(EndTime.Text) - Convert.ToInt32(StartTime.Text);
                    bytes_receive = Convert.ToInt32(byteCount.Text) - Convert.ToInt32(dontCount.Text);
                    //1 bytes = 8bits, 1sec = 1000ms ===>Conversion factor from milliseconds to seconds = 1ms = 0.001s
                    if ((time > 0) && (bytes_receive > 0))
                    {
                        // Bits per second equal bytes * 8 / (ms * 0.001). For example, 125000
                        // bytes over 1000 ms gives 1000000. The product bytes_receive * 8 is done
                        // in double, so it does not wrap for large byte counts.
                        throughput = (int)((double)bytes_receive * 8 / (0.001 * time));
                    }
                    // Shows 0 when the elapsed time or the received byte count is not positive,
                    // for example when endTime equals startTime.
                    RxTput.Text = Convert.ToString(throughput);

                    if ((chipset == "QC9900") || (chipset == "QC9984") || (chipset == "IPQ4019") || (chipset == "QC9886"))
                    {
                        // len becomes one past the last nonzero word, which trims trailing zeros.
                        // Words 5, 0, 7 followed by thirteen zeros give len 3, so a zero word
                        // before the last nonzero one is still included.
                        int len = 0;
                        for (int i = 0; i < 16; i++)
                        {
                            if (Convert.ToInt32(TextValue[i].Text) != 0)
                            {
                                len = i + 1;
                            }
                        }
                        // When all sixteen words are zero nothing is rewritten, and the four
                        // pilot-EVM cells keep their previous text.
                        if (len > 0)
                        {
                            int Pilotevm_temp;
                            string[] PilotevmPerChain = new string[] { "", "", "", "" };

                            // Each 32-bit word packs one byte per chain, with chain 0 in the low
                            // byte. For the word 0x0A0B0C0D the chains read 13, 12, 11 and 10.
                            for (int chain_index = 0; chain_index < 4; chain_index++)
                            {
                                for (int i = 0; i < len; i++)
                                {
                                    Pilotevm_temp = Convert.ToInt32(TextValue[i].Text) >> (8 * chain_index) & 0xFF;
                                    // A chain is printed only if at least one of its first len
                                    // bytes differs from 128; when all are 128 its string stays
                                    // empty. The inner loop then rebuilds the whole row from index
                                    // 0, and the break stops the outer scan so the row is built
                                    // only once.
                                    if (Pilotevm_temp != 128)
                                    {
                                        for (int j = 0; j < len; j++)
                                        {
                                            Pilotevm_temp = Convert.ToInt32(TextValue[j].Text) >> (8 * chain_index) & 0xFF;
                                            if (j == 0)
                                            {
                                                PilotevmPerChain[chain_index] = Convert.ToString(Pilotevm_temp);
                                            }
                                            else
                                            {
                                                PilotevmPerChain[chain_index] += Convert.ToString(Pilotevm_temp);
                                            }
                                            // Values are joined with commas, with " | " after
                                            // every fourth one and nothing after the last. Six
                                            // bytes 10 through 15 give "10,11,12,13 | 14,15".
                                            if (j != (len - 1))
                                            {
                                                if ((j % 4) == 3)
                                                {
                                                    PilotevmPerChain[chain_index] += " | ";
                                                }
                                                else
                                                {
                                                    PilotevmPerChain[chain_index] += ",";
                                                }
                                            }
                                        }
                                        break;
                                    }
                                }// end for (int i = 0; i < len; i++)
                            }// end for (int chain_index = 0; chain_index < 4; chain_index++)

                            PilotEvmS0.Text = PilotevmPerChain[0];
                            PilotEvmS1.Text = PilotevmPerChain[1];
                            PilotEvmS2.Text = PilotevmPerChain[2];
                            PilotEvmS3.Text = PilotevmPerChain[3];
                        }
                    }

                    // The exact strings "33" and "128" are shown as blank; the test is a plain
                    // string match. Outside the four-chipset block rssic3 is not read here, so it
                    // is cleared only if its old text is one of these.
                    if ((rssic0.Text == "33") || (rssic0.Text == "128"))
                        rssic0.Text = "";
                    if ((rssic1.Text == "33") || (rssic1.Text == "128"))
                        rssic1.Text = "";
                    if ((rssic2.Text == "33") || (rssic2.Text == "128"))
                        rssic2.Text = "";
                    if ((rssic3.Text == "33") || (rssic3.Text == "128"))
                        rssic3.Text = "";
                }
                else if (chipset == "WCN39XX")
                {
                    // Drops the second PHY column when the mode is no longer dual-PHY. A count of
                    // three columns is what marks that column as present, which matches the check
                    // that adds it below.
                    if ((WlanCommand.phyRfMode != "DBS") && (grdRxReportProperties.ColumnDefinitions.Count == 3)) //Remove PHY2 
                    {
                        RemoveRxReportProperties();
                    }

                    // Only the chain-0 noise floor, EVM and RSSI cells stay visible for this
                    // chipset. Nothing in this file makes the collapsed cells visible again.
                    NF2.Visibility = Visibility.Collapsed;
                    NF3.Visibility = Visibility.Collapsed;
                    NF4.Visibility = Visibility.Collapsed;
                    RxEVM1.Visibility = Visibility.Collapsed;
                    RxEVM2.Visibility = Visibility.Collapsed;
                    RxEVM3.Visibility = Visibility.Collapsed;
                    rssic1.Visibility = Visibility.Collapsed;
                    rssic2.Visibility = Visibility.Collapsed;
                    rssic3.Visibility = Visibility.Collapsed;

                    // Request type 118 carries the PHY id and a stopRx flag of 1 as separate
                    // parameters in slots 2 and 3, and is closed in slot 4.
                    WlanCommand.AddTLV2Create(118, ref strCmd[1]); // build command string and RSP item
                    WlanCommand.AddTLV2Param("phyId", WlanCommand.rxPhyID, ref strCmd[2]);
                    WlanCommand.AddTLV2Param("stopRx", "1", ref strCmd[3]);
                    // When a second PHY id is set in dual-PHY mode, this value is replaced by the
                    // second request's close call below.
                    cnt = WlanCommand.AddTLV2Complete(ref strCmd[4]);   // close TLV and return total length of TLV
                    txbTotalPackets.Text     = WlanCommand.GetTLV2RspParam("totalPkt", ref strRsp[1]);
                    txbGoodPackets.Text      = WlanCommand.GetTLV2RspParam("goodPackets", ref strRsp[2]);
                    txbCrcError.Text         = WlanCommand.GetTLV2RspParam("crcErrPkt", ref strRsp[3]);
                    txbSecError.Text         = WlanCommand.GetTLV2RspParam("secErrPkt", ref strRsp[4]);
                    RxEVM0.Text              = WlanCommand.GetTLV2RspParam("evm0", ref strRsp[5]);
                    RxEVM1.Text              = WlanCommand.GetTLV2RspParam("evm1", ref strRsp[6]);
                    RxEVM2.Text              = WlanCommand.GetTLV2RspParam("evm2", ref strRsp[7]);
                    EndTime.Text             = WlanCommand.GetTLV2RspParam("endTime", ref strRsp[8]);
                    StartTime.Text           = WlanCommand.GetTLV2RspParam("startTime", ref strRsp[9]);
                    byteCount.Text           = WlanCommand.GetTLV2RspParam("byteCount", ref strRsp[10]);
                    dontCount.Text           = WlanCommand.GetTLV2RspParam("dontCount", ref strRsp[11]);
                    rssi.Text                = WlanCommand.GetTLV2RspParam("rssi", ref strRsp[12]);

                    // In dual-PHY mode the second column must exist before the second request
                    // runs, because that request writes into its cells.
                    if (WlanCommand.phyRfMode == "DBS")
                    {
                        // Builds the second PHY column once; later clicks find three columns and
                        // reuse it.
                        if (grdRxReportProperties.ColumnDefinitions.Count < 3) // Add PHY2 
                        {
                            AddRx2ReportProperties();
                        }

                        // The second request is sent only when a second PHY id is set. It reuses
                        // command slots 1-4 and reply slots 1-12 and reassigns cnt, so the final
                        // log and the success test use what this request leaves in them.
                        if (string.IsNullOrEmpty(WlanCommand.rxPhyID2) == false)
                        {
                            WlanCommand.AddTLV2Create(118, ref strCmd[1]); // build command string and RSP item
                            WlanCommand.AddTLV2Param("phyId", WlanCommand.rxPhyID2, ref strCmd[2]);
                            WlanCommand.AddTLV2Param("stopRx", "1", ref strCmd[3]);
                            cnt = WlanCommand.AddTLV2Complete(ref strCmd[4]);   // close TLV and return total length of TLV
                            txb2TotalPackets.Text    = WlanCommand.GetTLV2RspParam("totalPkt", ref strRsp[1]);
                            txb2GoodPackets.Text     = WlanCommand.GetTLV2RspParam("goodPackets", ref strRsp[2]);
                            txb2CrcError.Text        = WlanCommand.GetTLV2RspParam("crcErrPkt", ref strRsp[3]);
                            txb2SecError.Text        = WlanCommand.GetTLV2RspParam("secErrPkt", ref strRsp[4]);
                            // The second PHY's EVM is written into the second column's EVM cell,
                            // so the first PHY's EVM values are kept.
                            txbEVM2.Text             = WlanCommand.GetTLV2RspParam("evm0", ref strRsp[5]);
                            // These return values are dropped, but the calls still fill reply
                            // slots 6 and 7 for the log.
                            WlanCommand.GetTLV2RspParam("evm1", ref strRsp[6]);
                            WlanCommand.GetTLV2RspParam("evm2", ref strRsp[7]);
                            EndTime.Text             = WlanCommand.GetTLV2RspParam("endTime", ref strRsp[8]);
                            StartTime.Text           = WlanCommand.GetTLV2RspParam("startTime", ref strRsp[9]);
                            byteCount.Text           = WlanCommand.GetTLV2RspParam("byteCount", ref strRsp[10]);
                            dontCount.Text           = WlanCommand.GetTLV2RspParam("dontCount", ref strRsp[11]);
                            rssi2.Text               = WlanCommand.GetTLV2RspParam("rssi", ref strRsp[12]);
                        }
                    }
                }
                else if ((chipset == "IPQ807X") || (chipset == "QC6390") || (chipset == "QC6490"))
                {
                    NF2.Visibility = Visibility.Collapsed;
                    NF3.Visibility = Visibility.Collapsed;
                    NF4.Visibility = Visibility.Collapsed;
                    RxEVM1.Visibility = Visibility.Collapsed;
                    RxEVM2.Visibility = Visibility.Collapsed;
                    RxEVM3.Visibility = Visibility.Collapsed;
                    rssic1.Visibility = Visibility.Collapsed;
                    rssic2.Visibility = Visibility.Collapsed;
                    rssic3.Visibility = Visibility.Collapsed;

                    WlanCommand.AddTLV2Create(118, ref strCmd[1]); // build command string and RSP item
                    WlanCommand.AddTLV2Param("phyId", WlanCommand.rxPhyID, ref strCmd[2]);
                    // The two extra parameters are added only when the standard equals "3".
                    // Otherwise slots 3 and 4 stay empty and are skipped when logging, while
                    // stopRx and the close keep their fixed slots 5 and 6.
                    if(WlanCommand.rxWifiStandard == "3")
                    {
                        WlanCommand.AddTLV2Param("wifiStandard", "3", ref strCmd[3]);
                        WlanCommand.AddTLV2Param("LinkDir", "1", ref strCmd[4]);
                    }
                    WlanCommand.AddTLV2Param("stopRx", "1", ref strCmd[5]);
                    // cnt comes from the close in slot 6, whichever optional parameters were
                    // added.
                    cnt = WlanCommand.AddTLV2Complete(ref strCmd[6]);   // close TLV and return total length of TLV
                    txbTotalPackets.Text = WlanCommand.GetTLV2RspParam("totalPkt", ref strRsp[1]);
                    txbGoodPackets.Text = WlanCommand.GetTLV2RspParam("goodPackets", ref strRsp[2]);
                    txbCrcError.Text = WlanCommand.GetTLV2RspParam("crcErrPkt", ref strRsp[3]);
                    txbSecError.Text = WlanCommand.GetTLV2RspParam("secErrPkt", ref strRsp[4]);
                    RxEVM0.Text = WlanCommand.GetTLV2RspParam("evm0", ref strRsp[5]);
                    RxEVM1.Text = WlanCommand.GetTLV2RspParam("evm1", ref strRsp[6]);
                    RxEVM2.Text = WlanCommand.GetTLV2RspParam("evm2", ref strRsp[7]);
                    EndTime.Text = WlanCommand.GetTLV2RspParam("endTime", ref strRsp[8]);
                    StartTime.Text = WlanCommand.GetTLV2RspParam("startTime", ref strRsp[9]);
                    byteCount.Text = WlanCommand.GetTLV2RspParam("byteCount", ref strRsp[10]);
                    dontCount.Text = WlanCommand.GetTLV2RspParam("dontCount", ref strRsp[11]);
                    rssi.Text = WlanCommand.GetTLV2RspParam("rssi", ref strRsp[12]);
                }

                // Logs every filled command slot as a separate message in slot order, including
                // the "SEND:" prefix in slot 0.
                foreach (string data in strCmd)
                {
                    if (string.IsNullOrEmpty(data) == false)
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", data);
                }

                // Reply lines are logged only when the close call returned 1. Any other value logs
                // one failure line that names the button's Tag.
                if (cnt == 1)
                {
                    foreach (string data in strRsp)
                    {
                        if (string.IsNullOrEmpty(data) == false)
                            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", data);
                    }
                }
                else
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnRxReport.Tag.ToString() + "()");
            }
            catch (WLANTestInputException QRCTe)
            {
                // Input errors thrown as WLANTestInputException add their message to the single
                // failure line.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnRxReport.Tag.ToString() + "() : " + QRCTe.Message);
            }
            catch (Exception ex)
            {
                // Any other exception logs a generic failure. Its message is added as a second
                // line only when its Source matches the one module name checked here.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnRxReport.Tag.ToString() + "()");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", ex.Message);
                }
            }
        }

        #endregion

        #region user_logging

        /// <summary>
        /// Packs the three values in the order the delegate expects and invokes it late-bound.
        /// DynamicInvoke checks argument count and types at run time and wraps an exception raised
        /// inside the handler in TargetInvocationException. The catch blocks above also call this
        /// method, so a throw here would leave the click handler.
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            // Sent the received data to other module
            object[] passValue = new object[3];
            passValue[0] = controlArea;
            passValue[1] = messageType;
            passValue[2] = suppliedData;

            if (this.logMessageDelegate != null)
            {
                this.logMessageDelegate.DynamicInvoke(passValue);
            }
        }

        #endregion

        #region user_functions

        /// <summary>
        /// Builds the first PHY column in the grid's last existing column and stores each created
        /// cell in its field for the click handler. The XAML-named chain cells are reset to "---"
        /// and the shared property object is cleared first.
        /// </summary>
        private void AddRxReportProperties()
        {
            RxReportproperties.ClearMeasVal();
            rssic0.Text         = "---";
            rssic1.Text         = "---";
            rssic2.Text         = "---";
            rssic3.Text         = "---";
            NF1.Text            = "---";
            NF2.Text            = "---";
            NF3.Text            = "---";
            NF4.Text            = "---";
            RxEVM0.Text         = "---";
            RxEVM1.Text         = "---";
            RxEVM2.Text         = "---";
            RxEVM3.Text         = "---";

            // Uses the last column already defined in XAML; this method does not widen the grid.
            int col_index = grdRxReportProperties.ColumnDefinitions.Count - 1;

            // The "PHY" header has no binding and sits in row 0 of the same column.
            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock("PHY", ControlFactory.ControlColor.Light, null, 0, VerticalAlignment.Center, HorizontalAlignment.Left),
                grdRxReportProperties, 0 , col_index);

            Binding myBinding;

            // Rows 6-8 and 16-18 fall through the switch and get no generated cell.
            for (int iRow = 1; iRow <= 18; iRow++)
            {
                switch(iRow)
                {
                    case 1:
                        {
                            // Each cell binds one RxReportProperties property by name, with the
                            // shared object as its source.
                            myBinding = new Binding("TotalPackets");
                            myBinding.Source = RxReportproperties;
                            txbTotalPackets = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(txbTotalPackets, grdRxReportProperties, iRow, col_index);
                        }
                        break;
                    case 2:
                        {
                            myBinding = new Binding("GoodPackets");
                            myBinding.Source = RxReportproperties;
                            txbGoodPackets = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(txbGoodPackets, grdRxReportProperties, iRow, col_index);
                        }
                        break;
                    case 3:
                        {
                            myBinding = new Binding("CRC_Error");
                            myBinding.Source = RxReportproperties;
                            txbCrcError = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(txbCrcError, grdRxReportProperties, iRow, col_index);
                        }
                        break;
                    case 4:
                        {
                            myBinding = new Binding("SEC_Error");
                            myBinding.Source = RxReportproperties;
                            txbSecError = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(txbSecError, grdRxReportProperties, iRow, col_index);
                        }
                        break;
                    case 5:
                        {
                            myBinding = new Binding("RSSI");
                            myBinding.Source = RxReportproperties;
                            rssi = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(rssi, grdRxReportProperties, iRow, col_index);                            
                        }
                        break;
                    case 9:
                        {
                            myBinding = new Binding("OtherError");
                            myBinding.Source = RxReportproperties;
                            txbOtherError = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(txbOtherError, grdRxReportProperties, iRow, col_index);                           
                        }
                        break;
                    case 10:
                        {
                            myBinding = new Binding("Throughput");
                            myBinding.Source = RxReportproperties;
                            RxTput = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(RxTput, grdRxReportProperties, iRow, col_index);
                        }
                        break;

                    case 11:
                        {
                            myBinding = new Binding("PilotEvmS0");
                            myBinding.Source = RxReportproperties;
                            PilotEvmS0 = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(PilotEvmS0, grdRxReportProperties, iRow, col_index);
                        }
                        break;
                    case 12:
                        {
                            myBinding = new Binding("PilotEvmS1");
                            myBinding.Source = RxReportproperties;
                            PilotEvmS1 = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(PilotEvmS1, grdRxReportProperties, iRow, col_index);
                        }
                        break;
                    case 13:
                        {
                            myBinding = new Binding("PilotEvmS2");
                            myBinding.Source = RxReportproperties;
                            PilotEvmS2 = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(PilotEvmS2, grdRxReportProperties, iRow, col_index);
                        }
                        break;
                    case 14:
                        {
                            myBinding = new Binding("PilotEvmS3");
                            myBinding.Source = RxReportproperties;
                            PilotEvmS3 = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(PilotEvmS3, grdRxReportProperties, iRow, col_index);
                        }
                        break;
                    case 15:
                        {
                            myBinding = new Binding("RadarDetectionCount");
                            myBinding.Source = RxReportproperties;
                            RadarDetectionCount = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(RadarDetectionCount, grdRxReportProperties, iRow, col_index);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Appends a column for the second PHY and fills it the same way as the first. It resets
        /// the same chain cells and shared values as AddRxReportProperties, so first-PHY chain
        /// readings are cleared when the column is added.
        /// </summary>
        private void AddRx2ReportProperties()
        {
            RxReportproperties.ClearMeasVal();
            rssic0.Text = "---";
            rssic1.Text = "---";
            rssic2.Text = "---";
            rssic3.Text = "---";
            NF1.Text    = "---";
            NF2.Text    = "---";
            NF3.Text    = "---";
            NF4.Text    = "---";
            RxEVM0.Text = "---";
            RxEVM1.Text = "---";
            RxEVM2.Text = "---";
            RxEVM3.Text = "---";

            // The new column sizes to its content. The column count it raises is what the click
            // handler's three-column checks test.
            grdRxReportProperties.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });

            Binding myBinding;

            // Placement comes from iRow, not from the case order, so EVM lands in row 6, RSSIC in
            // row 7 and noise floor in row 8. These cells go straight to column 2, which equals
            // col_index below when the grid had two columns before the add, for example 2 becoming
            // 3.
            for (int iRow = 6; iRow <= 8; iRow++)
            {
                switch (iRow)
                {
                    case 8:
                        {
                            myBinding = new Binding("NoiseFloor");
                            myBinding.Source = RxReportproperties;
                            txbNoiseFloor2 = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(txbNoiseFloor2, grdRxReportProperties, iRow, 2);
                            txbNoiseFloor2.Text = "---";
                        }
                        break;
                    case 7:
                        {
                            myBinding = new Binding("RSSIC");
                            myBinding.Source = RxReportproperties;
                            txbRSSIC2 = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(txbRSSIC2, grdRxReportProperties, iRow, 2);
                            txbRSSIC2.Text = "---";
                        }
                        break;
                    case 6:
                        {
                            myBinding = new Binding("EVM");
                            myBinding.Source = RxReportproperties;
                            txbEVM2 = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(txbEVM2, grdRxReportProperties, iRow, 2);
                            txbEVM2.Text = "---";
                        }
                        break;
                }
            }

            // Read after the column was added, so it points at the new column: three columns give
            // index 2.
            int col_index = grdRxReportProperties.ColumnDefinitions.Count - 1;
            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock("PHY", ControlFactory.ControlColor.Light, null, 0, VerticalAlignment.Center, HorizontalAlignment.Left),
                grdRxReportProperties, 0, col_index);

            // Uses the same row layout as AddRxReportProperties; rows 6-8 were already filled by
            // the loop above.
            for (int iRow = 1; iRow <= 18; iRow++)
            {
                switch (iRow)
                {
                    case 1:
                        {
                            myBinding = new Binding("TotalPackets");
                            myBinding.Source = RxReportproperties;
                            txb2TotalPackets = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(txb2TotalPackets, grdRxReportProperties, iRow, col_index);
                        }
                        break;
                    case 2:
                        {
                            myBinding = new Binding("GoodPackets");
                            myBinding.Source = RxReportproperties;
                            txb2GoodPackets = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(txb2GoodPackets, grdRxReportProperties, iRow, col_index);
                        }
                        break;
                    case 3:
                        {
                            myBinding = new Binding("CRC_Error");
                            myBinding.Source = RxReportproperties;
                            txb2CrcError = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(txb2CrcError, grdRxReportProperties, iRow, col_index);
                        }
                        break;
                    case 4:
                        {
                            myBinding = new Binding("SEC_Error");
                            myBinding.Source = RxReportproperties;
                            txb2SecError = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(txb2SecError, grdRxReportProperties, iRow, col_index);
                        }
                        break;
                    case 5:
                        {
                            myBinding = new Binding("RSSI");
                            myBinding.Source = RxReportproperties;
                            rssi2 = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(rssi2, grdRxReportProperties, iRow, col_index);
                        }
                        break;
                    case 9:
                        {
                            // txbOtherError, the four pilot-EVM fields and RadarDetectionCount are
                            // shared with the first column. After this runs they refer to the
                            // second column's cells, so the click handler writes there, and the
                            // first column's cells stay in the grid but are no longer reachable
                            // through fields.
                            myBinding = new Binding("OtherError");
                            myBinding.Source = RxReportproperties;
                            txbOtherError = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(txbOtherError, grdRxReportProperties, iRow, col_index);
                        }
                        break;
                    case 10:
                        {
                            myBinding = new Binding("Throughput");
                            myBinding.Source = RxReportproperties;
                            Rx2Tput = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(Rx2Tput, grdRxReportProperties, iRow, col_index);
                        }
                        break;

                    case 11:
                        {
                            myBinding = new Binding("PilotEvmS0");
                            myBinding.Source = RxReportproperties;
                            PilotEvmS0 = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(PilotEvmS0, grdRxReportProperties, iRow, col_index);
                        }
                        break;
                    case 12:
                        {
                            myBinding = new Binding("PilotEvmS1");
                            myBinding.Source = RxReportproperties;
                            PilotEvmS1 = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(PilotEvmS1, grdRxReportProperties, iRow, col_index);
                        }
                        break;
                    case 13:
                        {
                            myBinding = new Binding("PilotEvmS2");
                            myBinding.Source = RxReportproperties;
                            PilotEvmS2 = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(PilotEvmS2, grdRxReportProperties, iRow, col_index);
                        }
                        break;
                    case 14:
                        {
                            myBinding = new Binding("PilotEvmS3");
                            myBinding.Source = RxReportproperties;
                            PilotEvmS3 = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(PilotEvmS3, grdRxReportProperties, iRow, col_index);
                        }
                        break;
                    case 15:
                        {
                            myBinding = new Binding("RadarDetectionCount");
                            myBinding.Source = RxReportproperties;
                            RadarDetectionCount = ControlFactory.GetQTextBlock(String.Empty, ControlFactory.ControlColor.Light, myBinding, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                            ControlFactory.AddControlInGrid(RadarDetectionCount, grdRxReportProperties, iRow, col_index);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Removes only the last column, from index Count-1 through Count-1. When the grid holds
        /// three columns, as the caller checks, that is the column AddRx2ReportProperties appended.
        /// </summary>
        private void RemoveRxReportProperties()
        {
            ControlFactory.RemoveColumnsInGrid(grdRxReportProperties, grdRxReportProperties.ColumnDefinitions.Count - 1, grdRxReportProperties.ColumnDefinitions.Count - 1);
        }
        #endregion
    }
}
