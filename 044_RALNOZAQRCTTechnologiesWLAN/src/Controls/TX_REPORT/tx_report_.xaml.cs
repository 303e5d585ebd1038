/*
 * Builds a WPF panel that stops WLAN transmission and shows the transmit report the device sends
 * back. The constructor builds one PHY column of sixteen bound text rows in grdTxReportProperties.
 * A second column is added or removed later by the Tx-off handler, depending on
 * WlanCommand.phyRfMode. tx_off_Click picks a command format from WlanCommand.Chipset, collects
 * each command and response string through the WlanCommand helpers, and writes the response values
 * straight into the column text blocks. It then reduces the first column's thermal readings to
 * single bytes and passes the collected lines to the host through the delegate stored in
 * LogMessageDelegate, or drops them when no delegate was set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.TX_REPORT
{
    /// <summary>
    /// Interaction logic for tx_report_.xaml
    /// </summary>
    public partial class tx_report : System.Windows.Controls.UserControl
    {
        #region Member Declarations

        /// <summary>
        /// Write-only hook through which the host receives log messages. InitiateMessageSend calls
        /// it with DynamicInvoke and three arguments in the order ControlArea, message type string,
        /// payload. The delegate assigned here must take exactly those parameters in that order;
        /// otherwise the call fails at run time rather than at compile time.
        /// </summary>
        public System.Delegate LogMessageDelegate { set => logMessageDelegate = value; }
        private System.Delegate logMessageDelegate;

        /// <summary>
        /// Single binding source shared by every text block in both PHY columns. Each column
        /// builder calls ClearMeasVal on it before binding. Both columns use the same property
        /// paths on this one object, so there is no separate source for the second PHY.
        /// </summary>
        private TxReportProperties txreportproperties = new TxReportProperties();

        /// <summary>
        /// Text blocks of the first PHY column, rows 1 to 16, created by AddTxReportProperties
        /// during construction. tx_off_Click assigns their Text directly, so they must exist before
        /// any click is handled. The legacy branch writes only the first nine of them, the WCN39XX
        /// branch the first ten, and the IPQ807X-class branch all sixteen.
        /// </summary>
        private TextBlock txtTxRGdPkt;
        private TextBlock txtTxRTemp1;
        private TextBlock txtTxRTemp2;
        private TextBlock TxRSSI;
        private TextBlock txtTxRput;
        private TextBlock txtTxRpdadc1;
        private TextBlock txtTxRpdadc2;
        private TextBlock txtTxRpdadc3;
        private TextBlock txtTxRpdadc4;
        private TextBlock txtTxRlatestMeasPwrOut1;
        private TextBlock txtTxRlatestMeasPwrOut2;
        private TextBlock txtTxRlatestMeasPwrOut3;
        private TextBlock txtTxRlatestMeasPwrOut4;
        private TextBlock txtTxRPAcfg;
        private TextBlock txtTxRGainIxd;
        private TextBlock txtTxRDacGain;
        /// <summary>
        /// Text blocks of the second PHY column. They stay null until AddTx2ReportProperties runs,
        /// which happens only in a TLV2 branch of tx_off_Click when phyRfMode is "DBS". After
        /// RemoveTxReportProperties drops that column, these fields still refer to the removed
        /// blocks until the column is built again.
        /// </summary>
        private TextBlock txtTx2RGdPkt;
        private TextBlock txtTx2RTemp1;
        private TextBlock txtTx2RTemp2;
        private TextBlock Tx2RSSI;
        private TextBlock txtTx2Rput;
        private TextBlock txtTx2Rpdadc1;
        private TextBlock txtTx2Rpdadc2;
        private TextBlock txtTx2Rpdadc3;
        private TextBlock txtTx2Rpdadc4;
        private TextBlock txtTx2RlatestMeasPwrOut1;
        private TextBlock txtTx2RlatestMeasPwrOut2;
        private TextBlock txtTx2RlatestMeasPwrOut3;
        private TextBlock txtTx2RlatestMeasPwrOut4;
        private TextBlock txtTx2RPAcfg;
        private TextBlock txtTx2RGainIxd;
        private TextBlock txtTx2RDacGain;

        #endregion

        /// <summary>
        /// Builds the first PHY column once. The second column is not created here but on demand by
        /// tx_off_Click.
        /// </summary>
        public tx_report()
        {
            // Has to run first because it creates grdTxReportProperties from the XAML. Named XAML
            // fields are null before this call, so AddTxReportProperties would fail if it ran
            // earlier.
            InitializeComponent();

            Constants.initChannelList();
            AddTxReportProperties();        
        }

        /// <summary>
        /// Reverse lookup: walks the pairs in the dictionary's enumeration order and returns, as a
        /// string, the key of the first pair whose value's ToString text equals val exactly,
        /// compared ordinally and case-sensitively by the string == operator. Returns null when the
        /// dictionary is empty or no value matches. Because the comparison uses text, an int value
        /// 5 matches val "5". With duplicate values, the key returned depends on enumeration order.
        /// </summary>
        public static string FindKey<Key, Value>(Dictionary<Key, Value> Datasource, string val)
        {
            foreach (KeyValuePair<Key, Value> pair in Datasource)
            {
                if (pair.Value.ToString() == val)
                {
                    return pair.Key.ToString();
                }
            }
            return null;
        }

        #region Method Declarations

        /// <summary>
        /// Packs the three arguments into the object array that DynamicInvoke expects and forwards
        /// them to the host. When no delegate has been assigned, the message is dropped without
        /// error, so tx_off_Click still runs its commands with no log attached.
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] param = new object[3];
            param[0] = controlArea;
            param[1] = messageType;
            param[2] = suppliedData;
            if (logMessageDelegate != null)
            {
                logMessageDelegate.DynamicInvoke(param);
            }
        }

        #region Add Remove Tx Report Status
        /// <summary>
        /// Appends one column to grdTxReportProperties and fills it: a "PHY" header in row 0, then
        /// one bound text block per TxReportProperties value in rows 1 to 16. Each block is stored
        /// in a txtTxR field so tx_off_Click can write to it. Because the new column always takes
        /// the last index, calling this before AddTx2ReportProperties is what puts the first PHY to
        /// the left of the second.
        /// </summary>
        private void AddTxReportProperties()
        {
            txreportproperties.ClearMeasVal();

            // GridLength.Auto sizes the column to its widest content, so longer report values
            // widen the column instead of being clipped.
            grdTxReportProperties.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            // Index of the column just added. For example, if the grid already held one column,
            // Count becomes 2 and colIndex is 1; every control below goes into that column.
            int colIndex = grdTxReportProperties.ColumnDefinitions.Count - 1;

            //PHY
            ControlFactory.AddControlInGrid(
                ControlFactory.GetQTextBlock("PHY",
                ControlFactory.ControlColor.Dark,
                null),
                grdTxReportProperties,
                0, colIndex);

            // The loop counter doubles as the grid row, so each case places its block in row i.
            // Renumbering a case moves that value to another row, while tx_off_Click keeps writing
            // to the same field wherever that block sits.
            for (int i = 1; i <= 16; i++)
            {
                switch (i)
                {
                    //goodPackets
                    case 1:
                        System.Windows.Data.Binding TxRGdPktBinding;
                        TxRGdPktBinding = new System.Windows.Data.Binding("GoodPackets");
                        // Each binding's Source is set explicitly to the shared properties object,
                        // so the blocks do not depend on any DataContext. The path string must
                        // match a public property name on TxReportProperties exactly, because WPF
                        // reports a wrong path only as a trace message and leaves the block
                        // without a bound value.
                        TxRGdPktBinding.Source = this.txreportproperties;
                        txtTxRGdPkt = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            TxRGdPktBinding);
                        ControlFactory.AddControlInGrid(txtTxRGdPkt,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //thermCal0
                    case 2:
                        System.Windows.Data.Binding TxRTemp1Binding;
                        // Rows 2 and 3 bind ThermCal1 and ThermCal2. The TLV2 branches of
                        // tx_off_Click fill these rows from response fields thermCal0 and
                        // thermCal1, so device names count from 0 where property names count from
                        // 1.
                        TxRTemp1Binding = new System.Windows.Data.Binding("ThermCal1");
                        TxRTemp1Binding.Source = this.txreportproperties;
                        txtTxRTemp1 = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            TxRTemp1Binding);
                        ControlFactory.AddControlInGrid(txtTxRTemp1,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //thermCal1
                    case 3:
                        System.Windows.Data.Binding TxRTemp2Binding;
                        TxRTemp2Binding = new System.Windows.Data.Binding("ThermCal2");
                        TxRTemp2Binding.Source = this.txreportproperties;
                        txtTxRTemp2 = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            TxRTemp2Binding);
                        ControlFactory.AddControlInGrid(txtTxRTemp2,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //RSSI
                    case 4:
                        System.Windows.Data.Binding TxRSSIBinding;
                        TxRSSIBinding = new System.Windows.Data.Binding("RSSI");
                        TxRSSIBinding.Source = this.txreportproperties;
                        TxRSSI = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            TxRSSIBinding);
                        ControlFactory.AddControlInGrid(TxRSSI,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //TxThrPut
                    case 5:
                        System.Windows.Data.Binding TxRputBinding;
                        TxRputBinding = new System.Windows.Data.Binding("Throughput");
                        TxRputBinding.Source = this.txreportproperties;
                        txtTxRput = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            TxRputBinding);
                        ControlFactory.AddControlInGrid(txtTxRput,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //gainIdx
                    case 6:
                        System.Windows.Data.Binding TxRGainBinding;
                        TxRGainBinding = new System.Windows.Data.Binding("GainIndex");
                        TxRGainBinding.Source = this.txreportproperties;
                        txtTxRGainIxd = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            TxRGainBinding);
                        ControlFactory.AddControlInGrid(txtTxRGainIxd,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //dacGain
                    case 7:
                        System.Windows.Data.Binding TxRDacGainBinding;
                        TxRDacGainBinding = new System.Windows.Data.Binding("DacGain");
                        TxRDacGainBinding.Source = this.txreportproperties;
                        txtTxRDacGain = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            TxRDacGainBinding);
                        ControlFactory.AddControlInGrid(txtTxRDacGain,
                            grdTxReportProperties,
                            i, colIndex);
                        break;
                    //paCfg
                    case 8:
                        // Row 8 is the last of the eight values every chipset branch writes. Rows
                        // after it are filled only by some branches.
                        System.Windows.Data.Binding TxRPAcfgBinding;
                        TxRPAcfgBinding = new System.Windows.Data.Binding("PACFG");
                        TxRPAcfgBinding.Source = this.txreportproperties;
                        txtTxRPAcfg = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            TxRPAcfgBinding);
                        ControlFactory.AddControlInGrid(txtTxRPAcfg,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //PDADC1
                    case 9:
                        // Rows 9 to 12 hold four PDADC values. The TLV2 branches fill them from
                        // pdadc0 upward, and the legacy branch fills only row 9.
                        System.Windows.Data.Binding TxRpdadc1Binding;
                        TxRpdadc1Binding = new System.Windows.Data.Binding("PDADC1");
                        TxRpdadc1Binding.Source = this.txreportproperties;
                        txtTxRpdadc1 = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            TxRpdadc1Binding);
                        ControlFactory.AddControlInGrid(txtTxRpdadc1,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //PDADC2
                    case 10:
                        System.Windows.Data.Binding TxRpdadc2Binding;
                        TxRpdadc2Binding = new System.Windows.Data.Binding("PDADC2");
                        TxRpdadc2Binding.Source = this.txreportproperties;
                        txtTxRpdadc2 = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            TxRpdadc2Binding);
                        ControlFactory.AddControlInGrid(txtTxRpdadc2,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //PDADC3
                    case 11:
                        System.Windows.Data.Binding TxRpdadc3Binding;
                        TxRpdadc3Binding = new System.Windows.Data.Binding("PDADC3");
                        TxRpdadc3Binding.Source = this.txreportproperties;
                        txtTxRpdadc3 = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            TxRpdadc3Binding);
                        ControlFactory.AddControlInGrid(txtTxRpdadc3,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //PDADC4
                    case 12:
                        System.Windows.Data.Binding TxRpdadc4Binding;
                        TxRpdadc4Binding = new System.Windows.Data.Binding("PDADC4");
                        TxRpdadc4Binding.Source = this.txreportproperties;
                        txtTxRpdadc4 = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            TxRpdadc4Binding);
                        ControlFactory.AddControlInGrid(txtTxRpdadc4,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //LatestMeasPwrOut1
                    case 13:
                        // Rows 13 to 16 hold the four LatestMeasPwrOut values. Only the IPQ807X,
                        // QC6390 and QC6490 branch writes them, from latestMeasPwrOut0 to
                        // latestMeasPwrOut3; for other chipsets these blocks are never assigned by
                        // tx_off_Click.
                        System.Windows.Data.Binding TxRLatestMeasPwrOut1Binding;
                        TxRLatestMeasPwrOut1Binding = new System.Windows.Data.Binding("LatestMeasPwrOut1");
                        TxRLatestMeasPwrOut1Binding.Source = this.txreportproperties;
                        txtTxRlatestMeasPwrOut1 = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            TxRLatestMeasPwrOut1Binding);
                        ControlFactory.AddControlInGrid(txtTxRlatestMeasPwrOut1,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //LatestMeasPwrOut2
                    case 14:
                        System.Windows.Data.Binding TxRLatestMeasPwrOut2Binding;
                        TxRLatestMeasPwrOut2Binding = new System.Windows.Data.Binding("LatestMeasPwrOut2");
                        TxRLatestMeasPwrOut2Binding.Source = this.txreportproperties;
                        txtTxRlatestMeasPwrOut2 = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            TxRLatestMeasPwrOut2Binding);
                        ControlFactory.AddControlInGrid(txtTxRlatestMeasPwrOut2,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //LatestMeasPwrOut3
                    case 15:
                        System.Windows.Data.Binding TxRLatestMeasPwrOut3Binding;
                        TxRLatestMeasPwrOut3Binding = new System.Windows.Data.Binding("LatestMeasPwrOut3");
                        TxRLatestMeasPwrOut3Binding.Source = this.txreportproperties;
                        txtTxRlatestMeasPwrOut3 = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            TxRLatestMeasPwrOut3Binding);
                        ControlFactory.AddControlInGrid(txtTxRlatestMeasPwrOut3,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //LatestMeasPwrOut4
                    case 16:
                        System.Windows.Data.Binding TxRLatestMeasPwrOut4Binding;
                        TxRLatestMeasPwrOut4Binding = new System.Windows.Data.Binding("LatestMeasPwrOut4");
                        TxRLatestMeasPwrOut4Binding.Source = this.txreportproperties;
                        txtTxRlatestMeasPwrOut4 = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            TxRLatestMeasPwrOut4Binding);
                        ControlFactory.AddControlInGrid(txtTxRlatestMeasPwrOut4,
                            grdTxReportProperties,
                            i, colIndex);
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the second PHY column with the same sixteen rows and property paths as
        /// AddTxReportProperties, storing the blocks in the txtTx2R fields. tx_off_Click calls it
        /// only in DBS mode when the grid has fewer than three columns, which keeps repeated clicks
        /// from stacking more columns on the right. It also calls ClearMeasVal on the same source
        /// object the first column is bound to.
        /// </summary>
        private void AddTx2ReportProperties()
        {
            txreportproperties.ClearMeasVal();

            grdTxReportProperties.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            // When the grid holds two columns on entry, Count becomes 3 and colIndex is 2. That is
            // the state tx_off_Click tests with Count == 3 to decide whether the second column is
            // present.
            int colIndex = grdTxReportProperties.ColumnDefinitions.Count - 1;

            //PHY
            ControlFactory.AddControlInGrid(
                ControlFactory.GetQTextBlock("PHY",
                ControlFactory.ControlColor.Dark,
                null),
                grdTxReportProperties,
                0, colIndex);

            // Same sixteen-row sequence as the first column. Keeping the case numbers identical in
            // both builders keeps corresponding values side by side in the same row.
            for (int i = 1; i <= 16; i++)
            {
                switch (i)
                {
                    //goodPackets
                    case 1:
                        System.Windows.Data.Binding Tx2RGdPktBinding;
                        Tx2RGdPktBinding = new System.Windows.Data.Binding("GoodPackets");
                        // Bound to the same txreportproperties instance as the first column, not a
                        // separate object, so for each row both columns share one source property.
                        Tx2RGdPktBinding.Source = this.txreportproperties;
                        txtTx2RGdPkt = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            Tx2RGdPktBinding);
                        ControlFactory.AddControlInGrid(txtTx2RGdPkt,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //tempcal0
                    case 2:
                        System.Windows.Data.Binding Tx2RTemp1Binding;
                        Tx2RTemp1Binding = new System.Windows.Data.Binding("ThermCal1");
                        Tx2RTemp1Binding.Source = this.txreportproperties;
                        txtTx2RTemp1 = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            Tx2RTemp1Binding);
                        ControlFactory.AddControlInGrid(txtTx2RTemp1,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //tempcal1
                    case 3:
                        System.Windows.Data.Binding Tx2RTemp2Binding;
                        Tx2RTemp2Binding = new System.Windows.Data.Binding("ThermCal2");
                        Tx2RTemp2Binding.Source = this.txreportproperties;
                        txtTx2RTemp2 = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            Tx2RTemp2Binding);
                        ControlFactory.AddControlInGrid(txtTx2RTemp2,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //RSSI
                    case 4:
                        System.Windows.Data.Binding Tx2RSSIBinding;
                        Tx2RSSIBinding = new System.Windows.Data.Binding("RSSI");
                        Tx2RSSIBinding.Source = this.txreportproperties;
                        Tx2RSSI = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            Tx2RSSIBinding);
                        ControlFactory.AddControlInGrid(Tx2RSSI,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //ThrPut
                    case 5:
                        System.Windows.Data.Binding Tx2RputBinding;
                        Tx2RputBinding = new System.Windows.Data.Binding("Throughput");
                        Tx2RputBinding.Source = this.txreportproperties;
                        txtTx2Rput = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            Tx2RputBinding);
                        ControlFactory.AddControlInGrid(txtTx2Rput,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //Gain idx
                    case 6:
                        System.Windows.Data.Binding Tx2RGainBinding;
                        Tx2RGainBinding = new System.Windows.Data.Binding("GainIndex");
                        Tx2RGainBinding.Source = this.txreportproperties;
                        txtTx2RGainIxd = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            Tx2RGainBinding);
                        ControlFactory.AddControlInGrid(txtTx2RGainIxd,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //DacGain
                    case 7:
                        System.Windows.Data.Binding Tx2RDacGainBinding;
                        Tx2RDacGainBinding = new System.Windows.Data.Binding("DacGain");
                        Tx2RDacGainBinding.Source = this.txreportproperties;
                        txtTx2RDacGain = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            Tx2RDacGainBinding);
                        ControlFactory.AddControlInGrid(txtTx2RDacGain,
                            grdTxReportProperties,
                            i, colIndex);
                        break;
                    //PACfg
                    case 8:
                        System.Windows.Data.Binding Tx2RPAcfgBinding;
                        Tx2RPAcfgBinding = new System.Windows.Data.Binding("PACFG");
                        Tx2RPAcfgBinding.Source = this.txreportproperties;
                        txtTx2RPAcfg = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            Tx2RPAcfgBinding);
                        ControlFactory.AddControlInGrid(txtTx2RPAcfg,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //PDADC1
                    case 9:
                        System.Windows.Data.Binding Tx2Rpdadc1Binding;
                        Tx2Rpdadc1Binding = new System.Windows.Data.Binding("PDADC1");
                        Tx2Rpdadc1Binding.Source = this.txreportproperties;
                        txtTx2Rpdadc1 = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            Tx2Rpdadc1Binding);
                        ControlFactory.AddControlInGrid(txtTx2Rpdadc1,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //PDADC2
                    case 10:
                        System.Windows.Data.Binding Tx2Rpdadc2Binding;
                        Tx2Rpdadc2Binding = new System.Windows.Data.Binding("PDADC2");
                        Tx2Rpdadc2Binding.Source = this.txreportproperties;
                        txtTx2Rpdadc2 = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            Tx2Rpdadc2Binding);
                        ControlFactory.AddControlInGrid(txtTx2Rpdadc2,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //PDADC3
                    case 11:
                        System.Windows.Data.Binding Tx2Rpdadc3Binding;
                        Tx2Rpdadc3Binding = new System.Windows.Data.Binding("PDADC3");
                        Tx2Rpdadc3Binding.Source = this.txreportproperties;
                        txtTx2Rpdadc3 = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            Tx2Rpdadc3Binding);
                        ControlFactory.AddControlInGrid(txtTx2Rpdadc3,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //PDADC4
                    case 12:
                        System.Windows.Data.Binding Tx2Rpdadc4Binding;
                        Tx2Rpdadc4Binding = new System.Windows.Data.Binding("PDADC4");
                        Tx2Rpdadc4Binding.Source = this.txreportproperties;
                        txtTx2Rpdadc4 = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            Tx2Rpdadc4Binding);
                        ControlFactory.AddControlInGrid(txtTx2Rpdadc4,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //LatestMeasPwrOut1
                    case 13:
                        System.Windows.Data.Binding Tx2RLatestMeasPwrOut1Binding;
                        Tx2RLatestMeasPwrOut1Binding = new System.Windows.Data.Binding("LatestMeasPwrOut1");
                        Tx2RLatestMeasPwrOut1Binding.Source = this.txreportproperties;
                        txtTx2RlatestMeasPwrOut1 = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            Tx2RLatestMeasPwrOut1Binding);
                        ControlFactory.AddControlInGrid(txtTx2RlatestMeasPwrOut1,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //LatestMeasPwrOut2
                    case 14:
                        System.Windows.Data.Binding Tx2RLatestMeasPwrOut2Binding;
                        Tx2RLatestMeasPwrOut2Binding = new System.Windows.Data.Binding("LatestMeasPwrOut2");
                        Tx2RLatestMeasPwrOut2Binding.Source = this.txreportproperties;
                        txtTx2RlatestMeasPwrOut2 = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            Tx2RLatestMeasPwrOut2Binding);
                        ControlFactory.AddControlInGrid(txtTx2RlatestMeasPwrOut2,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //LatestMeasPwrOut3
                    case 15:
                        System.Windows.Data.Binding Tx2RLatestMeasPwrOut3Binding;
                        Tx2RLatestMeasPwrOut3Binding = new System.Windows.Data.Binding("LatestMeasPwrOut3");
                        Tx2RLatestMeasPwrOut3Binding.Source = this.txreportproperties;
                        txtTx2RlatestMeasPwrOut3 = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            Tx2RLatestMeasPwrOut3Binding);
                        ControlFactory.AddControlInGrid(txtTx2RlatestMeasPwrOut3,
                            grdTxReportProperties,
                            i, colIndex);
                        break;

                    //LatestMeasPwrOut4
                    case 16:
                        System.Windows.Data.Binding Tx2RLatestMeasPwrOut4Binding;
                        Tx2RLatestMeasPwrOut4Binding = new System.Windows.Data.Binding("LatestMeasPwrOut4");
                        Tx2RLatestMeasPwrOut4Binding.Source = this.txreportproperties;
                        txtTx2RlatestMeasPwrOut4 = ControlFactory.GetQTextBlock(string.Empty,
                            ControlFactory.ControlColor.Dark,
                            Tx2RLatestMeasPwrOut4Binding);
                        ControlFactory.AddControlInGrid(txtTx2RlatestMeasPwrOut4,
                            grdTxReportProperties,
                            i, colIndex);
                        break;
                }
            }
        }

        /// <summary>
        /// Removes only the right-most column, because the start and end arguments are both Count -
        /// 1. For example, with three columns it removes index 2, the second PHY column.
        /// tx_off_Click calls it only when the count is exactly 3 and phyRfMode is not "DBS"; the
        /// txtTx2R fields are not cleared.
        /// </summary>
        private void RemoveTxReportProperties()
        {
            ControlFactory.RemoveColumnsInGrid(grdTxReportProperties, grdTxReportProperties.ColumnDefinitions.Count - 1, grdTxReportProperties.ColumnDefinitions.Count - 1);
        }

        #endregion

        #endregion

        #region Event Declarations

        /// <summary>
        /// Stops transmission and shows the resulting report. The command and response text for
        /// each TLV step is collected in CmdSent and RspRec, and the values are written into the
        /// text blocks as they are read. The collected lines are logged only at the end, so an
        /// exception part way through logs an error line but none of the lines gathered before it.
        /// </summary>
        private void tx_off_Click(object sender, RoutedEventArgs e)
        {
            // Holds the return value of the most recent AddTLVComplete or AddTLV2Complete call. In
            // the DBS paths, the second phy's result overwrites the first, so only the last stop
            // decides whether the responses are logged. Every chipset value reaches one of the
            // three branches, and each branch sets it.
            byte TxOffConfirm = 0;
            try
            {
                // Sixty slots: slot 0 holds the "SEND:" label and the rest are empty strings, so
                // the logging loop can skip unused slots. The longest path, an IPQ807X-class
                // chipset in DBS with a second phy, fills slots 1 to 10 here (five per stop
                // command) and slots 1 to 32 of RspRec (sixteen values per phy), well below 60.
                string[] CmdSent = new string[60];
                CmdSent[0] = "SEND:";
                for (int i = 1; i < CmdSent.Length; i++)
                {
                    CmdSent[i] = string.Empty;
                }

                string[] RspRec = new string[60];
                RspRec[0] = "REC:";
                for (int i = 1; i < RspRec.Length; i++)
                {
                    RspRec[i] = string.Empty;
                }

                // Both indices start at 1 so slot 0 keeps its label. Each helper call writes one
                // slot through ref and the post-increment moves to the next, so commands and
                // responses are logged in the order they were made.
                int CmdSentIndex = 1;
                int RspRecIndex = 1;
                // Read once, so every comparison below and the later thermal step work from the
                // same value.
                String chipset = WlanCommand.Chipset;

                // Any chipset other than the four named ones, including a null Chipset, takes the
                // legacy single-TLV path. The flag is used again after the branches to choose how
                // the second thermal value is reduced.
                bool legacyTlv = chipset != "WCN39XX" && chipset != "IPQ807X" && chipset != "QC6390" && chipset != "QC6490";
                if (legacyTlv)
                {
                    // Legacy path: the stop command carries no phy or report parameters, and no
                    // grid column is added or removed. Only rows 1 to 9 of the first column are
                    // written; rows 10 to 16 and any second column keep their previous content.
                    WlanCommand.AddTLVCreate((byte)WLAN_Technology_Commands.SET_TX_STOP, ref CmdSent[CmdSentIndex++]);

                    TxOffConfirm = WlanCommand.AddTLVComplete(ref CmdSent[CmdSentIndex++]);

                    // Each GetTLVRspParam call reads one named field and fills the next RspRec
                    // slot. The field name comes from the Tx_Report_Status member's ToString, so
                    // renaming an enum member changes the field that is requested.
                    txtTxRGdPkt.Text = WlanCommand.GetTLVRspParam(Tx_Report_Status.goodPackets.ToString(), ref RspRec[RspRecIndex++]);

                    txtTxRTemp1.Text = WlanCommand.GetTLVRspParam(Tx_Report_Status.thermCal.ToString(), ref RspRec[RspRecIndex++]);

                    txtTxRTemp2.Text = WlanCommand.GetTLVRspParam(Tx_Report_Status.thermCal.ToString(), ref RspRec[RspRecIndex++]);

                    TxRSSI.Text = WlanCommand.GetTLVRspParam(Tx_Report_Status.rssi.ToString(), ref RspRec[RspRecIndex++]);

                    txtTxRput.Text = WlanCommand.GetTLVRspParam(Tx_Report_Status.TxThrPut.ToString(), ref RspRec[RspRecIndex++]);

                    txtTxRGainIxd.Text = WlanCommand.GetTLVRspParam(Tx_Report_Status.gainIdx.ToString(), ref RspRec[RspRecIndex++]);

                    txtTxRDacGain.Text = WlanCommand.GetTLVRspParam(Tx_Report_Status.dacGain.ToString(), ref RspRec[RspRecIndex++]);

                    txtTxRPAcfg.Text = WlanCommand.GetTLVRspParam(Tx_Report_Status.paCfg.ToString(), ref RspRec[RspRecIndex++]);

                    txtTxRpdadc1.Text = WlanCommand.GetTLVRspParam(Tx_Report_Status.pdadc.ToString(), ref RspRec[RspRecIndex++]);
                }
                else if (chipset == "WCN39XX")
                {
                    // Leaving DBS mode: if an earlier DBS click built the second column (three
                    // columns in the grid), it is removed before the new report is read, so the
                    // second phy's old values are not left on screen.
                    if (WlanCommand.phyRfMode != "DBS" && grdTxReportProperties.ColumnDefinitions.Count == 3)
                    {
                        RemoveTxReportProperties();
                    }
     
                    // TLV2 stop for the primary phy, addressed by WlanCommand.txPhyID, with stopTx
                    // and needReport both sent as "1". The command uses five CmdSent slots:
                    // create, three parameters and complete.
                    WlanCommand.AddTLV2Create((byte)WLAN_Technology_Commands.SET_TX_STOP, ref CmdSent[CmdSentIndex++]);
                    WlanCommand.AddTLV2Param("phyId", WlanCommand.txPhyID, ref CmdSent[CmdSentIndex++]);
                    WlanCommand.AddTLV2Param("stopTx", "1", ref CmdSent[CmdSentIndex++]);
                    WlanCommand.AddTLV2Param("needReport", "1", ref CmdSent[CmdSentIndex++]);
                    TxOffConfirm = WlanCommand.AddTLV2Complete(ref CmdSent[CmdSentIndex++]);

                    // This chipset reports ten values per phy, so rows 11 to 16 of the first
                    // column are not written here.
                    txtTxRGdPkt.Text = WlanCommand.GetTLV2RspParam(Tx_Report_Status.goodPackets.ToString(), ref RspRec[RspRecIndex++]);

                    // Response names are zero-based while the rows are numbered from 1: thermCal0
                    // fills the first thermal row and thermCal1 the second, and below, pdadc0 and
                    // pdadc1 fill rows 9 and 10.
                    txtTxRTemp1.Text = WlanCommand.GetTLV2RspParam("thermCal0", ref RspRec[RspRecIndex++]);

                    txtTxRTemp2.Text = WlanCommand.GetTLV2RspParam("thermCal1", ref RspRec[RspRecIndex++]);

                    TxRSSI.Text = WlanCommand.GetTLV2RspParam(Tx_Report_Status.rssi.ToString(), ref RspRec[RspRecIndex++]);

                    txtTxRput.Text = WlanCommand.GetTLV2RspParam(Tx_Report_Status.TxThrPut.ToString(), ref RspRec[RspRecIndex++]);

                    txtTxRGainIxd.Text = WlanCommand.GetTLV2RspParam(Tx_Report_Status.gainIdx.ToString(), ref RspRec[RspRecIndex++]);

                    txtTxRDacGain.Text = WlanCommand.GetTLV2RspParam(Tx_Report_Status.dacGain.ToString(), ref RspRec[RspRecIndex++]);

                    txtTxRPAcfg.Text = WlanCommand.GetTLV2RspParam(Tx_Report_Status.paCfg.ToString(), ref RspRec[RspRecIndex++]);

                    txtTxRpdadc1.Text = WlanCommand.GetTLV2RspParam("pdadc0", ref RspRec[RspRecIndex++]);

                    txtTxRpdadc2.Text = WlanCommand.GetTLV2RspParam("pdadc1", ref RspRec[RspRecIndex++]);


                    // DBS mode: the second column is built only if it is missing, so repeated
                    // clicks reuse it. If txPhyID2 is null or empty, the column is still shown,
                    // but no second stop is sent and its blocks are not written.
                    if (WlanCommand.phyRfMode == "DBS")
                    {
                        if (grdTxReportProperties.ColumnDefinitions.Count < 3)
                        {
                            AddTx2ReportProperties();
                        }

                        if (!string.IsNullOrEmpty(WlanCommand.txPhyID2))
                        {
                            // Second stop command, same form as the first but addressed to
                            // txPhyID2. Its Complete result replaces TxOffConfirm, and its ten
                            // responses continue in RspRec after the first phy's, in slots 11 to
                            // 20.
                            WlanCommand.AddTLV2Create((byte)WLAN_Technology_Commands.SET_TX_STOP, ref CmdSent[CmdSentIndex++]);
                            WlanCommand.AddTLV2Param("phyId", WlanCommand.txPhyID2, ref CmdSent[CmdSentIndex++]);
                            WlanCommand.AddTLV2Param("stopTx", "1", ref CmdSent[CmdSentIndex++]);
                            WlanCommand.AddTLV2Param("needReport", "1", ref CmdSent[CmdSentIndex++]);
                            TxOffConfirm = WlanCommand.AddTLV2Complete(ref CmdSent[CmdSentIndex++]);

                            txtTx2RGdPkt.Text = WlanCommand.GetTLV2RspParam(Tx_Report_Status.goodPackets.ToString(), ref RspRec[RspRecIndex++]);

                            txtTx2RTemp1.Text = WlanCommand.GetTLV2RspParam("thermCal0", ref RspRec[RspRecIndex++]);

                            txtTx2RTemp2.Text = WlanCommand.GetTLV2RspParam("thermCal1", ref RspRec[RspRecIndex++]);

                            Tx2RSSI.Text = WlanCommand.GetTLV2RspParam(Tx_Report_Status.rssi.ToString(), ref RspRec[RspRecIndex++]);

                            txtTx2Rput.Text = WlanCommand.GetTLV2RspParam(Tx_Report_Status.TxThrPut.ToString(), ref RspRec[RspRecIndex++]);

                            txtTx2RGainIxd.Text = WlanCommand.GetTLV2RspParam(Tx_Report_Status.gainIdx.ToString(), ref RspRec[RspRecIndex++]);

                            txtTx2RDacGain.Text = WlanCommand.GetTLV2RspParam(Tx_Report_Status.dacGain.ToString(), ref RspRec[RspRecIndex++]);

                            txtTx2RPAcfg.Text = WlanCommand.GetTLV2RspParam(Tx_Report_Status.paCfg.ToString(), ref RspRec[RspRecIndex++]);

                            txtTx2Rpdadc1.Text = WlanCommand.GetTLV2RspParam("pdadc0", ref RspRec[RspRecIndex++]);

                            txtTx2Rpdadc2.Text = WlanCommand.GetTLV2RspParam("pdadc1", ref RspRec[RspRecIndex++]);

                        }
                    }

                }
                else if (chipset == "IPQ807X" || chipset== "QC6390" || chipset == "QC6490")
                {
                    // Same structure as the WCN39XX branch, but these chipsets return sixteen
                    // values per phy, so every row is written, including pdadc2, pdadc3 and the
                    // four latestMeasPwrOut rows.
                    if (WlanCommand.phyRfMode != "DBS" && grdTxReportProperties.ColumnDefinitions.Count == 3)
                    {
                        RemoveTxReportProperties();
                    }

                    WlanCommand.AddTLV2Create((byte)WLAN_Technology_Commands.SET_TX_STOP, ref CmdSent[CmdSentIndex++]);
                    WlanCommand.AddTLV2Param("phyId", WlanCommand.txPhyID, ref CmdSent[CmdSentIndex++]);
                    WlanCommand.AddTLV2Param("stopTx", "1", ref CmdSent[CmdSentIndex++]);
                    WlanCommand.AddTLV2Param("needReport", "1", ref CmdSent[CmdSentIndex++]);
                    TxOffConfirm = WlanCommand.AddTLV2Complete(ref CmdSent[CmdSentIndex++]);

                    txtTxRGdPkt.Text = WlanCommand.GetTLV2RspParam(Tx_Report_Status.goodPackets.ToString(), ref RspRec[RspRecIndex++]);

                    txtTxRTemp1.Text = WlanCommand.GetTLV2RspParam("thermCal0", ref RspRec[RspRecIndex++]);

                    txtTxRTemp2.Text = WlanCommand.GetTLV2RspParam("thermCal1", ref RspRec[RspRecIndex++]);

                    TxRSSI.Text = WlanCommand.GetTLV2RspParam(Tx_Report_Status.rssi.ToString(), ref RspRec[RspRecIndex++]);

                    txtTxRput.Text = WlanCommand.GetTLV2RspParam(Tx_Report_Status.TxThrPut.ToString(), ref RspRec[RspRecIndex++]);

                    txtTxRGainIxd.Text = WlanCommand.GetTLV2RspParam(Tx_Report_Status.gainIdx.ToString(), ref RspRec[RspRecIndex++]);

                    txtTxRDacGain.Text = WlanCommand.GetTLV2RspParam(Tx_Report_Status.dacGain.ToString(), ref RspRec[RspRecIndex++]);

                    txtTxRPAcfg.Text = WlanCommand.GetTLV2RspParam(Tx_Report_Status.paCfg.ToString(), ref RspRec[RspRecIndex++]);

                    // pdadc0 to pdadc3 fill rows 9 to 12, and latestMeasPwrOut0 to
                    // latestMeasPwrOut3 fill rows 13 to 16. Each response name carries a number
                    // one lower than the suffix of the field it fills.
                    txtTxRpdadc1.Text = WlanCommand.GetTLV2RspParam("pdadc0", ref RspRec[RspRecIndex++]);

                    txtTxRpdadc2.Text = WlanCommand.GetTLV2RspParam("pdadc1", ref RspRec[RspRecIndex++]);

                    txtTxRpdadc3.Text = WlanCommand.GetTLV2RspParam("pdadc2", ref RspRec[RspRecIndex++]);
                    
                    txtTxRpdadc4.Text = WlanCommand.GetTLV2RspParam("pdadc3", ref RspRec[RspRecIndex++]);

                    txtTxRlatestMeasPwrOut1.Text = WlanCommand.GetTLV2RspParam("latestMeasPwrOut0", ref RspRec[RspRecIndex++]);
                    txtTxRlatestMeasPwrOut2.Text = WlanCommand.GetTLV2RspParam("latestMeasPwrOut1", ref RspRec[RspRecIndex++]);
                    txtTxRlatestMeasPwrOut3.Text = WlanCommand.GetTLV2RspParam("latestMeasPwrOut2", ref RspRec[RspRecIndex++]);
                    txtTxRlatestMeasPwrOut4.Text = WlanCommand.GetTLV2RspParam("latestMeasPwrOut3", ref RspRec[RspRecIndex++]);


                    

                    if (WlanCommand.phyRfMode == "DBS")
                    {
                        // As in the WCN39XX branch, a second click in DBS mode finds three columns
                        // and skips the rebuild, writing fresh values into the existing txtTx2R
                        // blocks.
                        if (grdTxReportProperties.ColumnDefinitions.Count < 3)
                        {
                            AddTx2ReportProperties();
                        }

                        // The second phy's commands use CmdSent slots 6 to 10, and its responses
                        // start where the first phy's sixteen ended, in RspRec slots 17 to 32.
                        if (!string.IsNullOrEmpty(WlanCommand.txPhyID2))
                        {
                            WlanCommand.AddTLV2Create((byte)WLAN_Technology_Commands.SET_TX_STOP, ref CmdSent[CmdSentIndex++]);
                            WlanCommand.AddTLV2Param("phyId", WlanCommand.txPhyID2, ref CmdSent[CmdSentIndex++]);
                            WlanCommand.AddTLV2Param("stopTx", "1", ref CmdSent[CmdSentIndex++]);
                            WlanCommand.AddTLV2Param("needReport", "1", ref CmdSent[CmdSentIndex++]);
                            TxOffConfirm = WlanCommand.AddTLV2Complete(ref CmdSent[CmdSentIndex++]);

                            txtTx2RGdPkt.Text = WlanCommand.GetTLV2RspParam(Tx_Report_Status.goodPackets.ToString(), ref RspRec[RspRecIndex++]);

                            txtTx2RTemp1.Text = WlanCommand.GetTLV2RspParam("thermCal0", ref RspRec[RspRecIndex++]);

                            txtTx2RTemp2.Text = WlanCommand.GetTLV2RspParam("thermCal1", ref RspRec[RspRecIndex++]);

                            Tx2RSSI.Text = WlanCommand.GetTLV2RspParam(Tx_Report_Status.rssi.ToString(), ref RspRec[RspRecIndex++]);

                            txtTx2Rput.Text = WlanCommand.GetTLV2RspParam(Tx_Report_Status.TxThrPut.ToString(), ref RspRec[RspRecIndex++]);

                            txtTx2RGainIxd.Text = WlanCommand.GetTLV2RspParam(Tx_Report_Status.gainIdx.ToString(), ref RspRec[RspRecIndex++]);

                            txtTx2RDacGain.Text = WlanCommand.GetTLV2RspParam(Tx_Report_Status.dacGain.ToString(), ref RspRec[RspRecIndex++]);

                            txtTx2RPAcfg.Text = WlanCommand.GetTLV2RspParam(Tx_Report_Status.paCfg.ToString(), ref RspRec[RspRecIndex++]);

                            txtTx2Rpdadc1.Text = WlanCommand.GetTLV2RspParam("pdadc0", ref RspRec[RspRecIndex++]);

                            txtTx2Rpdadc2.Text = WlanCommand.GetTLV2RspParam("pdadc1", ref RspRec[RspRecIndex++]);

                            txtTx2Rpdadc3.Text = WlanCommand.GetTLV2RspParam("pdadc2", ref RspRec[RspRecIndex++]);

                            txtTx2Rpdadc4.Text = WlanCommand.GetTLV2RspParam("pdadc3", ref RspRec[RspRecIndex++]);

                            txtTx2RlatestMeasPwrOut1.Text = WlanCommand.GetTLV2RspParam("latestMeasPwrOut0", ref RspRec[RspRecIndex++]);
                            txtTx2RlatestMeasPwrOut2.Text = WlanCommand.GetTLV2RspParam("latestMeasPwrOut1", ref RspRec[RspRecIndex++]);
                            txtTx2RlatestMeasPwrOut3.Text = WlanCommand.GetTLV2RspParam("latestMeasPwrOut2", ref RspRec[RspRecIndex++]);
                            txtTx2RlatestMeasPwrOut4.Text = WlanCommand.GetTLV2RspParam("latestMeasPwrOut3", ref RspRec[RspRecIndex++]);

                        }
                    }
                }



                // Only the first column's thermal rows are reduced to single bytes; the second
                // column shows its thermal values as received. If either text is not a valid
                // Int32, Convert.ToInt32 throws and the catch sets both rows to 0, even when the
                // first had already been converted.
                try
                {
                    // Keeps the low byte of the first thermal value: a reading of 0x1234 (4660)
                    // becomes 0x34, shown as 52. The mask also brings a negative reading into 0 to
                    // 255; for example, -1 becomes 255.
                    int temp = (Convert.ToInt32(txtTxRTemp1.Text)) & 0x000000FF;
                    txtTxRTemp1.Text = Convert.ToString(temp);

                    // In the legacy branch, takes the second byte of the value shown in the second
                    // thermal row. For example, 0x1234 gives (0x1234 >> 8) & 0xFF = 0x12, shown as
                    // 18. There both rows were filled from the same thermCal field, so they
                    // display two bytes of one value. The TLV2 branches read thermCal1 on its own,
                    // so only its low byte is kept.
                    temp = (Convert.ToInt32(txtTxRTemp2.Text) >> (legacyTlv ? 8 : 0)) & 0x000000FF;
                    txtTxRTemp2.Text = Convert.ToString(temp);

                }
                catch (Exception)
                {
                    // Reached when a thermal text cannot be parsed, for example an empty string.
                    // Both rows then show 0, and the handler carries on to logging because this
                    // exception does not reach the outer catch blocks.
                    txtTxRTemp1.Text = Convert.ToString(0);
                    txtTxRTemp2.Text = Convert.ToString(0);
                }

                // Every non-empty command slot is logged, starting with the "SEND:" label in slot
                // 0, whether or not the device confirmed the stop.
                foreach (var enty in CmdSent)
                {
                    if (!String.IsNullOrEmpty(enty))
                    {
                        // Normal lines go to ControlArea.Log with type ADD_QRCT_MESSAGE, while
                        // failures use ADD_QRCT_ERROR_MESSAGE, so the host tells them apart by the
                        // type string alone.
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", enty);
                    }
                }

                // Compares only the last Complete result. When it is anything but 1, the responses
                // are not logged, even though their values were already written to the text
                // blocks, and a single failure line built from the button's Tag is sent instead.
                if (TxOffConfirm == 1)         //Some response is received and appended.  
                {
                    foreach (var enty in RspRec)
                    {
                        if (!String.IsNullOrEmpty(enty))
                        {
                            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", enty);
                        }
                    }
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnTxOFF.Tag.ToString() + "()");
                }
            }
            catch (WLANTestInputException cfException)
            {
                // A WLANTestInputException thrown anywhere in the try block is logged with its
                // message appended. The command and response lines collected before the throw are
                // not logged, and text blocks already written keep their new values.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnTxOFF.Tag.ToString() + "() : " + cfException.Message);
            }
            catch (Exception exc)
            {
                // Other exceptions log a generic failure line. The exception text is added as a
                // second line only when its Source is "QMSL_CommandCenter", so messages from any
                // other source are not shown.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnTxOFF.Tag.ToString() + "()");
                if (exc.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", exc.Message);
                }
            }
        }
        #endregion

    }

}
