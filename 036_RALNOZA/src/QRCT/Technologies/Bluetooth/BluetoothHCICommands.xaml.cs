/*
 * Code-behind for a Bluetooth HCI command panel. Each button handler copies its input from a combo
 * box or text box into a small parameter object, then passes the command name, the object's field
 * list and the object itself to CallAPI. The parameter objects and combo view models are created
 * once at construction and reused by every click, so each click overwrites the previous values.
 * Only the RSSI handler supplies an output object and reads a result back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.Technologies.Bluetooth.Common;

namespace RALNOZA.QRCT.Technologies.Bluetooth
{
    /// <summary>
    /// User defined structure for BTHCIScan
    /// </summary>
    internal class BTHCIScan
    {
        [Order(1)]
        public byte scanEnable { get; set; }
    };

    /// <summary>
    /// User defined structure for BTHCIEventFilter
    /// </summary>
    internal class BTHCIEventFilter
    {
        [Order(1)]
        public byte filterOption { get; set; }
    };

    /// <summary>
    /// User defined structure for BTGetRSSIFilter
    /// </summary>
    internal class BTGetRSSIFilter
    {
        [Order(1)]
        public Int32 Channel { get; set; }
    };

    /// <summary>
    /// Output shape for the RSSI query. The handler passes an instance and its field list to
    /// CallAPI and reads rssi afterwards. The field is a signed 16-bit value, so it can hold
    /// negative readings.
    /// </summary>
    internal class BTGetRSSIFilterOutput
    {
        [Order(1)]
        public Int16 rssi { get; set; }
    };

    /// <summary>
    /// Interaction logic for BluetoothHCICommands.xaml
    /// </summary>
    public partial class BluetoothHCICommands : BluetoothQRCTBase, ICommunication
    {
        #region User defined Structures

        /// <summary>
        /// Reused by every scan-enable click; its single byte is overwritten before each send.
        /// </summary>
        private BTHCIScan hcicmdscan { get; set; }

        private QComboBoxViewModel BTHCIWriteScanOptions { get; set; }

        private BTHCIEventFilter hcieventfilter { get; set; }

        private QComboBoxViewModel BTHCIEventFilterOptions { get; set; }

        private BTGetRSSIFilter getrssifilter { get; set; }

        private BTGetRSSIFilterOutput getrssifilteroutput { get; set; }

        #endregion
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public BluetoothHCICommands()
        {
            // This must run first because it creates the XAML controls, such as cbBTHCIScan and
            // cbBTHCIEvent, that the next call binds; in the other order those fields would still
            // be null.
            InitializeComponent();
            InitializeBluetoothHCICommandsControls();
        }

        #endregion

        #region Abstract Methods Definition

        public override InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// This always returns false, so the panel handles no incoming message type.
        /// </summary>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }
        #endregion
        #region Init
        private void InitializeBluetoothHCICommandsControls()
        {
            hcicmdscan = new BTHCIScan();
            BTHCIWriteScanOptions = new QComboBoxViewModel();
            // Fills the view model from the BTHCIScanOptions constants and binds it. SelectedIndex
            // is set after the binding so the first option is preselected, and a click before any
            // choice still sends a value.
            BTHCIWriteScanOptions.SetComboBoxDataContext<Constants.BTHCIScanOptions>();
            cbBTHCIScan.DataContext = BTHCIWriteScanOptions;
            cbBTHCIScan.SelectedIndex = 0;

            hcieventfilter = new BTHCIEventFilter();
            BTHCIEventFilterOptions = new QComboBoxViewModel();
            BTHCIEventFilterOptions.SetComboBoxDataContext<Constants.BTHCIFilterOptions>();
            cbBTHCIEvent.DataContext = BTHCIEventFilterOptions;
            cbBTHCIEvent.SelectedIndex = 0;

            getrssifilter = new BTGetRSSIFilter();
        }
        #endregion
        #region Events

        private void buttonHCIReset_Click(object sender, RoutedEventArgs e)
        {
            // The command name comes from the button's Tag; this command takes no input or output
            // object.
            CallAPI(buttonHCIReset.Tag.ToString(), null, null, null, null, false, false, false);
        }

        private void buttonHCIDUTMode_Click(object sender, RoutedEventArgs e)
        {
            CallAPI(buttonHCIDUTMode.Tag.ToString(), null, null, null, null, false, false, false);
        }

        private void buttonHCIScanEnable_Click(object sender, RoutedEventArgs e)
        {
            // The view model's string form must parse as a number from 0 to 255. Otherwise
            // Convert.ToByte throws FormatException or OverflowException and nothing is sent.
            hcicmdscan.scanEnable = Convert.ToByte(BTHCIWriteScanOptions.ToString());
            CallAPI(buttonHCIScanEnable.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(hcicmdscan), hcicmdscan, null, null, false, false, false);
        }

        private void buttonHCIEventFilter_Click(object sender, RoutedEventArgs e)
        {
            hcieventfilter.filterOption = Convert.ToByte(BTHCIEventFilterOptions.ToString());
            CallAPI(buttonHCIEventFilter.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(hcieventfilter), hcieventfilter, null, null, false, false, false);
        }

        private void buttonGetRSSIFilter_Click(object sender, RoutedEventArgs e)
        {
            // Int32.TryParse rejects empty, non-numeric or out-of-range text, so the command is
            // never sent unless the channel box holds a whole number.
            Int32 balance;
            if (!Int32.TryParse(tbBTChannel.Text, out balance))
                return;
            // A new output object is made on each click, so a reading from an earlier call is
            // never shown; its rssi starts at 0.
            BTGetRSSIFilterOutput output = new BTGetRSSIFilterOutput();

            getrssifilter.Channel = balance;

            CallAPI("QLIB_FTM_BT_HCI_GET_RSSI", CommandObjectParser.GetSortedListFromCommandObject(getrssifilter), getrssifilter, CommandObjectParser.GetSortedListFromCommandObject(output), output, false, false, false);
            // Read after CallAPI returns; if CallAPI did not set rssi, the label shows 0.
            labelRSSIValue.Text = output.rssi.ToString();
        }

        #endregion
    }
}
