/*
 * Shows a receive report of four counters (total packets, RSSI, CRC errors and SEC errors) in a
 * grid and refreshes them on a button click. The constructor loads the channel list, then fills
 * the grid's last column with a header and four text blocks bound to one shared RxReportProperties
 * object. The click handler picks a report call by chipset name, asks the current target's access
 * point for the counters and writes them straight into those text blocks. It then reports send,
 * receive or failure lines through the log delegate.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Common = RALNOZA.QRCT.Technologies.WLAN.Controls.Common;

using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;

using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.RX_REPORT
{
    /// <summary>
    /// Interaction logic for rx_report_legacy.xaml
    /// </summary>
    public partial class rx_report_legacy : UserControl
    {
        /// <summary>
        /// Write-only. The delegate is called through DynamicInvoke with a ControlArea, a string
        /// and an object, so its signature must take exactly those three arguments.
        /// </summary>
        public System.Delegate LogMessageDelegate
        {
            set { logMessageDelegate = value; }
        }
        /// <summary>
        /// Source object for all four bindings made in AddRxReportProperties, which clears its
        /// measured values before binding.
        /// </summary>
        RxReportProperties RxReportproperties = new RxReportProperties();

        System.Delegate logMessageDelegate;

        //TextBlock to bind
        TextBlock txbTotalPackets;
        TextBlock txbCrcError;
        TextBlock txbSecError;
        TextBlock txbRSSI;

        /// <summary>
        /// InitializeComponent must run first, because AddRxReportProperties places controls in
        /// grdRxReportProperties, which it creates.
        /// </summary>
        public rx_report_legacy()
        {
            InitializeComponent();
            Constants.initChannelList();
            AddRxReportProperties();
        }
        private void rx_report_legacy_Click(object sender, RoutedEventArgs e)
        {

            // Set to 1 only after the report call and all four text updates succeed; any exception
            // jumps to a catch block instead.
            byte flags = 0;
            try
            {
                string sendMessage = string.Empty;
                string recMessage = string.Empty;
                //Rx Report Command

                uint TotalPacket;
                uint CrcError;
                uint SecError;
                double RSSI;
                // Only the exact string "AR6004" selects the older report call; any other chipset
                // value, null included, uses the V4 variant.
                if (Common.WlanCommand.Chipset == "AR6004")
                {
                    TargetFactory.Target.AccessPoint.RxPritebex_Report(out TotalPacket, out RSSI, out CrcError, out SecError);
                }
                else
                {
                    TargetFactory.Target.AccessPoint.RxPritebex_V4_Report(out TotalPacket, out RSSI, out CrcError, out SecError);
                }
                txbTotalPackets.Text = TotalPacket.ToString();
                txbRSSI.Text = RSSI.ToString();
                txbCrcError.Text = CrcError.ToString();
                txbSecError.Text = SecError.ToString();
                flags = 1;

                //Display command sent in TestLogs
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + sendMessage);
                //Display command in Dtr logs
                if (flags == 1)
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + recMessage);
                else
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnRxReport.Tag.ToString() + "()");
            }
            catch (Common.WLANTestInputException ex)
            {
                // Input errors get their message appended to the failure line. btnRxReport.Tag
                // must be non-null, since ToString is called on it.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnRxReport.Tag.ToString() + "() : " + ex.Message);
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnRxReport.Tag.ToString() + "()");
                // Only exceptions whose Source is "QMSL_CommandCenter" get their message logged on
                // a second line; all others log just the failure line.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
            }
        }

        /// <summary>
        /// Scans the dictionary in enumeration order and returns the key, as a string, of the first
        /// entry whose value's ToString equals val. It returns null if none match. For example,
        /// {1:"A", 2:"B"} with val "B" gives "2".
        /// </summary>
        public static string FindKey<Key, Value>(Dictionary<Key, Value> Datasource, string val)
        {
            foreach (KeyValuePair<Key, Value> item in Datasource)
                if (item.Value.ToString() == val)
                    return item.Key.ToString();
            return null;
        }

        #region Utility methods
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            // Packed in the order the delegate expects; if no delegate was set, the message is
            // silently dropped.
            object[] attributes = { controlArea, messageType, suppliedData };
            if (logMessageDelegate != null)
                logMessageDelegate.DynamicInvoke(attributes);
        }
        #endregion

        #region Rx Properties
        /// <summary>
        /// Add Rx Report Properties
        /// controls binded with Rx Report Properties
        /// </summary>
        private void AddRxReportProperties()
        {
            RxReportproperties.ClearMeasVal();
            // The index of the last column, e.g. a grid with 3 columns gives 2, so all report
            // cells share that column.
            int channelColomn = grdRxReportProperties.ColumnDefinitions.Count - 1;
            // Row 0 of that column holds the "Group" header; rows 1 to 4 take the counters below.
            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock("Group", ControlFactory.ControlColor.Dark, null, 0, VerticalAlignment.Center, HorizontalAlignment.Left), grdRxReportProperties, 0, channelColomn);
            // The row number is i: total packets in row 1, RSSI in 2, CRC errors in 3, SEC errors
            // in 4. Other values of i match no case and add nothing.
            for (int i = 1; i <= 12; i++)
            {
                switch (i)
                {
                    case 1:
                        // Binding paths are resolved by name on RxReportProperties, so each string
                        // must match one of its property names exactly.
                        Binding bindingTotalPackets = new Binding("TotalPackets");
                        bindingTotalPackets.Source = RxReportproperties;
                        txbTotalPackets = ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, bindingTotalPackets, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                        ControlFactory.AddControlInGrid(txbTotalPackets, grdRxReportProperties, i, channelColomn);
                        break;
                    case 2:
                        Binding bindingRSSI = new Binding("RSSI");
                        bindingRSSI.Source = RxReportproperties;
                        txbRSSI = ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, bindingRSSI, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                        ControlFactory.AddControlInGrid(txbRSSI, grdRxReportProperties, i, channelColomn);
                        break;
                    case 3:
                        Binding bindingCrcError = new Binding("CRC_Error");
                        bindingCrcError.Source = RxReportproperties;
                        txbCrcError = ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, bindingCrcError, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                        ControlFactory.AddControlInGrid(txbCrcError, grdRxReportProperties, i, channelColomn);
                        break;
                    case 4:
                        Binding bindingSecError = new Binding("SEC_Error");
                        bindingSecError.Source = RxReportproperties;
                        txbSecError = ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, bindingSecError, 0, VerticalAlignment.Center, HorizontalAlignment.Left);
                        ControlFactory.AddControlInGrid(txbSecError, grdRxReportProperties, i, channelColomn);
                        break;                        
                }
            }
        }
        #endregion

    }
}
