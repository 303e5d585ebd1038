/*
 * Drives a WPF panel of Bluetooth test commands: most button handlers copy text-box and combo-box
 * values into a command object, flatten it with CommandObjectParser and pass it to CallAPI under
 * the API name held in the button's Tag, then show any output object's fields in labels. HCI log
 * strings fetched with QLIB_FTM_BT_GetHCILogs are parsed in two places: StartLogging_Click turns
 * them into rows of the MyData table behind the log grid, and GetDeviceList polls them on a
 * separate thread during an inquiry to fill the btDeviceInfo collection behind the device list.
 * Inquiry, connect, disconnect and the context menu share that collection, and each entry's
 * connection handle stays at defaultConnectionHandle until a connection succeeds. Work that runs
 * off the UI thread changes the collection and controls through the dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

using Microsoft.Win32;

using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.WPF.Controls.CustomControls;

using RALNOZA.QRCT.Technologies.Bluetooth.Common;

using System.IO;

using System.Linq;

namespace RALNOZA.QRCT.Technologies.Bluetooth
{
    /// <summary>
    /// Interaction logic for BluetoothNVMandPatch.xaml
    /// </summary>
    public partial class BluetoothNVMandPatch: BluetoothQRCTBase, ICommunication
    {

        /// <summary>
        /// Bindable view of the MyData log table; the constructor sets DataContext to this control,
        /// so XAML bindings resolve this property against the same table that StartLogging_Click
        /// fills and StopLogging_Click clears.
        /// </summary>
        public System.Data.DataView LogMessages
        {
            get
            {
                return MyData.DefaultView;
            }
        }

         #region BtDevicesInfo Data
        /// <summary>
        /// Exposes the same collection object that inquiry, connect and disconnect all change, so
        /// the device list shows their changes without copying.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<BluetoothDeviceInfo> BtDevicesInfo
        {
            get
            {
                return btDeviceInfo;
            }
            set
            {
                this.btDeviceInfo = value;
            }
        }
        /// <summary>
        /// Handle value that marks an entry as not connected: discovery sets it on every new entry,
        /// a disconnect with the expected status puts it back, and DisconnectAndClearBdDeviceList
        /// treats any other value as a live link that needs a disconnect.
        /// </summary>
        public int defaultConnectionHandle = -99999;
        /// <summary>
        /// Discovered devices in the order they were first seen; GetDeviceList adds to it only
        /// through the dispatcher, and an address is added at most once per inquiry because repeats
        /// are matched by address string.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<BluetoothDeviceInfo> btDeviceInfo = new System.Collections.ObjectModel.ObservableCollection<BluetoothDeviceInfo>();
         #endregion

        //Logging 
        System.Data.DataTable MyData;
        //Inquiry
        bool bIsAutoScroll = true;
        /// <summary>
        /// Written by the inquiry auto-scroll checkbox on the UI thread and read by the
        /// GetDeviceList worker thread before each scroll request.
        /// </summary>
        bool bIsInquiryAutoScroll = true;

        /// <summary>
        /// Constructor to load and initializes the controls
        /// </summary>
        //This method is a constructor to load and intanstiate the controls
        public BluetoothNVMandPatch()
        {
            // InitializeComponent must run first, because every later step in this constructor
            // touches controls that it creates.
            InitializeComponent();
            // Creates the NVM, patch and HCI user command objects that the download and send
            // handlers fill on each click.
            InitializeBluetoothNVMandPatchControls();
            // Setting the DataContext to the control itself lets bindings reach LogMessages and
            // BtDevicesInfo by name.
            this.DataContext = this;

            //Creating Table 
            MyData = new System.Data.DataTable();
            // The three columns match the row built in StartLogging_Click: a running row number,
            // the byte count of one log entry, and its payload as 0x-prefixed hex bytes.
            MyData.Columns.Add("Logs", typeof(string));
            MyData.Columns.Add("Size", typeof(string));
            MyData.Columns.Add("HCI Event Payload", typeof(string));

            //Pin Connectivity
            pinConnectivity = new BTPINConnectivityTest();
            PinConnectivityInterfaceIDOptions = new ModuleLib.Controls.QComboBoxViewModel();
            // Each option set follows the same pattern: a view model filled from a Constants
            // option type, bound to its combo box, with index 0 selected so the box starts on its
            // first entry; the click handlers later convert the view model's text to a byte.
            PinConnectivityInterfaceIDOptions.SetComboBoxDataContext<Constants.PinConnectivityInterfaceIDOptions>();
            cbBTPinConnectivityInterfaceID.DataContext = PinConnectivityInterfaceIDOptions;
            cbBTPinConnectivityInterfaceID.SelectedIndex = 0;

            //Select Interface
            selectInterface = new BTHCISelectInterface();

            //Set Baudrate

            btBaudRateOptions = new BTSetBaudRateOptions();
            btBaudrateIDoptions = new ModuleLib.Controls.QComboBoxViewModel();
            btBaudrateIDoptions.SetComboBoxDataContext<Constants.BaudRateIDOptions>();
            cbBTBaudrateOptionsID.DataContext = btBaudrateIDoptions;
            cbBTBaudrateOptionsID.SelectedIndex = 0;

            //Voice Loopback

            btVoiceLoopBackMode = new BTSetVoiceLoopbackMode();
            btVoiceLoopBackModeID = new ModuleLib.Controls.QComboBoxViewModel();
            btVoiceLoopBackModeID.SetComboBoxDataContext<Constants.VoiceSettingModeID>();
            cbBTLoopBackModeID.DataContext = btVoiceLoopBackModeID;
            cbBTLoopBackModeID.SelectedIndex = 0;


            //Connect and DisConnect Context Menu
            ConnectMenuItem.IsEnabled = false;
            // Both items start disabled; DeviceAddress_ContextMenuOpening enables them according
            // to the state of the device selected when the menu opens.
            DisconnectMenuItem.IsEnabled = false;


            //Power Control
            btPowerControl = new PowerControl();
            btPowerControlFlags = new ModuleLib.Controls.QComboBoxViewModel();
            btPowerControlFlags.SetComboBoxDataContext<Constants.PowerControlFlags>();
            cbBTPowerControlFlags.DataContext = btPowerControlFlags;
            cbBTPowerControlFlags.SelectedIndex = 0;

            btPowerControlTechnology = new ModuleLib.Controls.QComboBoxViewModel();
            btPowerControlTechnology.SetComboBoxDataContext<Constants.PowerControlTechnology>();
            cbBTPowerControlTechnology.DataContext = btPowerControlTechnology;
            // The maximum radiated power box gets its own view model over the same technology
            // options, so its selection does not follow the power control technology box.
            btMaxPowerRadiatedTechnology = new ModuleLib.Controls.QComboBoxViewModel();
            btMaxPowerRadiatedTechnology.SetComboBoxDataContext<Constants.PowerControlTechnology>();
            cbMaxPowerRadiatedBTTechnologies.DataContext = btMaxPowerRadiatedTechnology;
            cbMaxPowerRadiatedBTTechnologies.SelectedIndex = 0;
            btPowerControlRFChainID = new ModuleLib.Controls.QComboBoxViewModel();
            btPowerControlRFChainID.SetComboBoxDataContext<Constants.RFChain>();
            cbBTRFChain.DataContext = btPowerControlRFChainID;
            cbBTRFChain.SelectedIndex = 0;

            //Write Calibration 
            btPoutCalWriteoption = new ModuleLib.Controls.QComboBoxViewModel();
            btPoutCalWriteoption.SetComboBoxDataContext<Constants.PowerControlTechnology>();
            // This box is bound to btPowerControlFlags, the same view model as the power control
            // flags box, so both boxes share one selection and
            // buttonRequestWritePoutCalibration_Click reads its flags from that shared model.
            cbBTPoutCalibrationFlags.DataContext = btPowerControlFlags;
            cbBTPoutCalibrationFlags.SelectedIndex = 0;



            btRFTxRxChainSelection = new BTRFTxRxChainSelection();
            // Tx and Rx use separate view models over the same chain ID options, so each box keeps
            // its own selection and buttonBTRFTxRxChainID_Click reads them independently.
            btRFTxChainSelectionIDOptions = new ModuleLib.Controls.QComboBoxViewModel();
            btRFTxChainSelectionIDOptions.SetComboBoxDataContext<Constants.BT_RF_CHAIN_ID>();
            cbBTRFTxchainSelectionID.DataContext = btRFTxChainSelectionIDOptions;
            cbBTRFTxchainSelectionID.SelectedIndex = 0;

            btRFRxChainSelectionIDOptions = new ModuleLib.Controls.QComboBoxViewModel();
            btRFRxChainSelectionIDOptions.SetComboBoxDataContext<Constants.BT_RF_CHAIN_ID>();
            cbBTRFRxchainSelectionID.DataContext = btRFRxChainSelectionIDOptions;
            cbBTRFRxchainSelectionID.SelectedIndex = 0;




        }



        /// <summary>
        /// Delegate supplied by the host; the download and calibration handlers invoke it to post a
        /// file-not-found error to the log area, so it must be set before those buttons are used.
        /// </summary>
        public override InitiateMessageSendDelegate InitiateMessageSend
        {
            get;
            set;
        }

        /// <summary>
        /// Returns false for every message type and ignores the payload, so this panel takes no
        /// action on incoming messages.
        /// </summary>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        /// <summary>
        /// Creates the reusable command objects once; later clicks overwrite their fields rather
        /// than building new objects.
        /// </summary>
        private void InitializeBluetoothNVMandPatchControls()
        {
            nvmOptions = new NVMOptions();
            patchOptions = new PatchOptions();
            hciusercmd = new BTHCIUserCmd();
        }

        #region NVM
        private NVMOptions nvmOptions { get; set; }
        private void buttonSelectNVM_Click(object sender, RoutedEventArgs e)
        {
            // The path box is updated only when the dialog returns true; cancelling or closing it
            // leaves the previous path untouched.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = ".bin";
            openFileDialog.Filter = "BIN Files (*.bin)|*.bin|(*.nvm)|*.nvm|All Files (*.*)|*.*";

            Nullable<bool> result = openFileDialog.ShowDialog();
            if (result == true)
                this.tbNVMLocation.Text = openFileDialog.FileName;
        }

        private void buttonDownloadNVM_Click(object sender, RoutedEventArgs e)
        {


            // Values are copied from the controls at click time, so edits made after the last
            // click are what gets sent.
            nvmOptions.NVMFileLocation = this.tbNVMLocation.Text;
            // IsChecked is a nullable bool: checked converts to 1, unchecked or indeterminate to
            // 0.
            nvmOptions.skipResponseChecksNvm = Convert.ToByte(this.skipResponseChecksNVM.IsChecked);


            // The file is checked before any API call; a missing file posts an error through
            // InitiateMessageSend and returns, so nothing is sent to the device.
            if (!File.Exists(nvmOptions.NVMFileLocation.ToString()))
            {
                this.InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", string.Format("NVM File not found @:{0}", nvmOptions.NVMFileLocation.ToString()));
                return;
            }

            // The button's Tag carries the API name, and the command object goes in twice, as a
            // sorted field list and as the object itself.
            CallAPI(this.buttonDownloadNVM.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(nvmOptions), nvmOptions);

        }

        #endregion NVM

        #region Patch
        private PatchOptions patchOptions { get; set; }
        private void buttonSelectPatch_Click(object sender, RoutedEventArgs e)
        {
            // Same flow as the NVM browse button, with patch file filters and the patch path box
            // as the target.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = ".tlv";
            openFileDialog.Filter = "Patch Files (*.tlv)|*.tlv|(*.elf)|*.elf|All Files (*.*)|*.*";

            Nullable<bool> result = openFileDialog.ShowDialog();
            if (result == true)
                this.tbPatchLocation.Text = openFileDialog.FileName;
        }

        private void buttonDownloadPatch_Click(object sender, RoutedEventArgs e)
        {


            // Patch download mirrors NVM download: path and skip-checks flag (checked gives 1,
            // otherwise 0) are copied, the file's existence is checked, and only then is the API
            // called.
            patchOptions.PatchFileLocation = this.tbPatchLocation.Text;
            patchOptions.skipResponseChecksPatch = Convert.ToByte(this.skipResponseChecksPatch.IsChecked);



            if (!File.Exists(patchOptions.PatchFileLocation.ToString()))
            {
                this.InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", string.Format("Patch File not found @:{0}", patchOptions.PatchFileLocation.ToString()));
                return;
            }

            CallAPI(this.buttonDownloadPatch.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(patchOptions), patchOptions);

        }
        #endregion Patch

        # region HCIReset

        /// <summary>
        /// When the log checkbox is ticked, logging is switched on before the reset so the reset's
        /// HCI traffic can be captured.
        /// </summary>
        private void buttonHCIReset_Click(object sender, RoutedEventArgs e)
        {
           
            if ((bool)cbEnableLog.IsChecked == true)
            {
                CallAPI("QLIB_FTM_BT_EnableLogging", null, null);
            }
             CallAPI(this.buttonHCIReset.Tag.ToString());

        }


        #endregion HCIReset

        #region HCI USERCOMMAND
        private BTHCIUserCmd hciusercmd { get; set; }
        private void buttonHCISendCmd_Click(object sender, RoutedEventArgs e)
        {
            // The HCI command is taken as raw text from the box with no format check here.
            hciusercmd.userCmd = this.tbHCICmd.Text;

            if ((bool)cbEnableLog.IsChecked == true)
            {
                CallAPI("QLIB_FTM_BT_EnableLogging", null, null);
            }
            CallAPI(this.buttonHCISendCmd.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(hciusercmd), hciusercmd);

        }
        #endregion

        #region HCI Parser
        /// <summary>
        /// Fetches the current HCI log string, decodes it into one table row per log entry, and
        /// appends the rows on the UI dispatcher.
        /// </summary>
        private void StartLogging_Click(object sender, RoutedEventArgs e)
        {
            
            if ((bool)cbEnableLog.IsChecked == true)
            {
                CallAPI("QLIB_FTM_BT_EnableLogging", null, null);
            }
            Bluetooth_Grid_Logs bluetoothGridLog = new Bluetooth_Grid_Logs();
            // The output object is filled by the call; its Logstring is read on the next line.
            CallAPI("QLIB_FTM_BT_GetHCILogs", null, null, CommandObjectParser.GetSortedListFromCommandObject(bluetoothGridLog), bluetoothGridLog);

            //Parsing logic from string to string arrays
            String[] LogArray = bluetoothGridLog.Logstring.Split(',');
            // The log string is comma-separated decimals: the first value is the entry count, then
            // each entry is its byte length followed by that many byte values; for example
            // "2,3,14,4,1,2,5,0" holds two entries of 3 and 2 bytes. The three arrays are sized
            // from that first count.
            System.Collections.ArrayList logList = new System.Collections.ArrayList(Int32.Parse(LogArray[0]));
            String[] Size = new string[Int32.Parse(LogArray[0])];

            String[] data = new string[Int32.Parse(LogArray[0])];
            int size = 0;
            int Numoflog = 0;

            String hexvalue;

            //parsing the logs and adding to listview
            for (int i = 1; i < LogArray.Length; i += Int32.Parse(LogArray[i]) + 1)
            {
                // The outer loop jumps from one length field to the next by length plus one; in
                // the example i goes 1 then 5, and the inner loop reads the bytes that follow each
                // length.
                for (int j = 0; j < Int32.Parse(LogArray[i]); j++)
                {
                    // Each decimal byte becomes uppercase hex padded to two digits, so 14 gives
                    // "0E" and 4 gives "04".
                    hexvalue = Int32.Parse(LogArray[i + 1 + j]).ToString("X");
                    if (hexvalue.Length == 1)
                        hexvalue = "0" + hexvalue;

                    // A string array slot starts as null, and appending to null yields just the
                    // new text, so the first byte needs no special case.
                    data[Numoflog] += "0x" + hexvalue + " , ";

                }
                Size[size] = LogArray[i];
                size++;
                // Dropping the last two characters removes the trailing ", " so the example's
                // first entry reads "0x0E , 0x04 , 0x01 ".
                data[Numoflog] = data[Numoflog].Substring(0, data[Numoflog].Length - 2);
                logList.Add(data[Numoflog]);
                Numoflog++;


            }
            // Dispatcher.Invoke waits for each row to be added before the loop moves on, so the
            // row number read from the grid's item count rises by one per entry.
            for (int i = 0; i < logList.Count; i++)
            {
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new Action(() =>
                {
                    //Grid Log is updated based on number of rows
                    MyData.Rows.Add(new Object[] { gridFTMLog.Items.Count.ToString(), Size[i].ToString(), logList[i].ToString() });
                }));
            }

           
        }

        /// <summary>
        /// Requests the log string once more and then clears the table, so the grid is empty after
        /// stopping.
        /// </summary>
        private void StopLogging_Click(object sender, RoutedEventArgs e)
        {
            Bluetooth_Grid_Logs bluetoothGridLog = new Bluetooth_Grid_Logs();
            CallAPI("QLIB_FTM_BT_GetHCILogs", null, null, CommandObjectParser.GetSortedListFromCommandObject(bluetoothGridLog), bluetoothGridLog);

            string data = bluetoothGridLog.Logstring;
            
            MyData.Clear();
        }
      #endregion HCI Parser

        #region Inquiry
        // Inquiry
        private void btnInquiryDeviceClear_Click(object sender, RoutedEventArgs e)
        {
            // Clears the list through the same routine used before each inquiry, so connected
            // devices get the disconnect prompt here too.
            DisconnectAndClearBdDeviceList();
        }

        /// <summary>
        /// Walks the list once per entry counted at the start; index advances only when a connected
        /// device is kept, because RemoveAt shifts the next entry into the current slot. Any
        /// exception ends the walk silently with the remaining entries left in place.
        /// </summary>
        private void DisconnectAndClearBdDeviceList()
        {
            try
            {
                // Clear all btdevice
                int count = btDeviceInfo.Count;
                int index = 0;
                for (int siCounter = 0; siCounter < count; siCounter++)
                {
                    // A handle other than the default means the entry was connected by
                    // CreateConnection, so the user is asked before it is dropped.
                    if (btDeviceInfo[index].connectionHandler != defaultConnectionHandle)
                    {
                        if (MessageBox.Show("Do you want to disconnect this Device: " +
                            btDeviceInfo[index].BdAddress + "?", "Warning", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            Deviceconnected CONNECTIONHANDLER_bdaddress = new Deviceconnected();
                            CONNECTIONHANDLER_bdaddress.ConectionHandler = btDeviceInfo[index].connectionHandler;
                            CallAPI("QLIB_FTM_BT_HCI_Disconnect_Command", CommandObjectParser.GetSortedListFromCommandObject(CONNECTIONHANDLER_bdaddress), CONNECTIONHANDLER_bdaddress);
                            // The disconnect command is sent with the stored handle and the entry
                            // is removed whatever the command returns.
                            btDeviceInfo.RemoveAt(index);
                            continue;

                        }
                        else
                        {
                            // Declining keeps the connected entry and steps past it to the next
                            // slot.
                            index++;
                            continue;

                        }
                    }
                    // Unconnected entries are removed unless flagged for disconnect; GetDeviceList
                    // clears that flag when it sees the address again.
                    if (!btDeviceInfo[index].IsMarkforDisconnect)
                    {
                        btDeviceInfo.RemoveAt(index);
                    }
                }
            }
            catch (Exception )
            {

            }
        }

        # region EnableLogging
        /// <summary>
        /// Ticking the box switches logging on at once; the other handlers also enable it before
        /// their commands while it stays ticked.
        /// </summary>
        private void cbEnableLog_Checked(object sender, RoutedEventArgs e)
        {
            if ((bool)cbEnableLog.IsChecked == true)
            {
                CallAPI("QLIB_FTM_BT_EnableLogging", null, null);
            }
        }
        #endregion EnableLogging

        # region LogderGrid
        /// <summary>
        /// Keeps the log grid pinned to its newest row, but only while the user was already at the
        /// bottom before the change.
        /// </summary>
        private void gridFTMLog_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (bIsAutoScroll && gridFTMLog.Items.Count != 0)
            {
                // Content that fits inside the viewport needs no scrolling.
                if (e.ExtentHeight < e.ViewportHeight)
                {
                    return;
                }
                if (gridFTMLog.Items.Count <= 0)
                {
                    return;
                }
                // With no change in extent or viewport height the event came from the user
                // scrolling, so the user's position is left alone.
                if ((e.ExtentHeightChange == 0.0) && (e.ViewportHeightChange == 0.0))
                {
                    return;
                }

                // The heights and offset are rolled back by their changes to get the state before
                // this event, which shows whether the view was at the bottom before new rows came
                // in.
                double extentHeight = e.ExtentHeight - e.ExtentHeightChange;
                double extentOffset = e.VerticalOffset - e.VerticalChange;
                double viewPortHeight = (e.ViewportHeight - e.ViewportHeightChange);
                // The 5-unit slack counts near-bottom as bottom: with an old extent of 500,
                // viewport 100 and offset 396, 396 + 100 + 5 = 501 passes; an offset of 300 gives
                // 405 and the view stays put.
                if ((extentOffset + viewPortHeight + 5) >= extentHeight)
                {
                    //The VerticalOffset is the important part.
                    //A change in this number, even when the scroll bar cannot also change, is a change to the content.
                    //Change the scrollbar position, and the VerticalOffset will change even when the height for the content does not.

                    this.gridFTMLog.ScrollIntoView(gridFTMLog.Items[gridFTMLog.Items.Count - 1]);
                }
            }
        }

        /// <summary>
        /// Handles both check and uncheck, copying the box state into the flag the inquiry worker
        /// reads.
        /// </summary>
        private void cbInquiryAutoScroll_checked(object sender, RoutedEventArgs e)
        {
            if (cbInquiryAutoScroll.IsChecked == true)
                bIsInquiryAutoScroll = true;
            else
                bIsInquiryAutoScroll = false;
        }


        /// <summary>
        /// Mirrors the checkbox into bIsAutoScroll, which gates gridFTMLog_ScrollChanged.
        /// </summary>
        private void cbAutoScroll_Checked(object sender, RoutedEventArgs e)
        {
            if (cbAutoScroll.IsChecked == true)
                bIsAutoScroll = true;
            else
                bIsAutoScroll = false;
        }
#endregion LogderGrid

        #endregion

        #region PINConnectivity

        private BTPINConnectivityTest pinConnectivity { get; set; }
        private ModuleLib.Controls.QComboBoxViewModel PinConnectivityInterfaceIDOptions { get; set; }
        private void buttonPINCONNECTIVITY_Click(object sender, RoutedEventArgs e)
        {
            // The combo view model's text must be a decimal number from 0 to 255, or
            // Convert.ToByte throws before any call is made.
            pinConnectivity.interfaceID = Convert.ToByte((PinConnectivityInterfaceIDOptions).ToString());
            CallAPI(this.buttonPINConnectivity.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(pinConnectivity), pinConnectivity);

        }

        #endregion PINConnectivity

        #region HCI_Select_Interface
        private BTHCISelectInterface selectInterface { get; set; }

        private void buttonSelectInterface_Click(object sender, RoutedEventArgs e)
        {
            // The interface ID is typed as decimal text; text that is not a number throws a
            // FormatException and values above 255 an OverflowException.
            selectInterface.InterfaceID = Convert.ToByte(tbSelectInterface.Text);

            CallAPI(this.buttonSelectInterface.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(selectInterface), selectInterface);
        }
        #endregion
        // BD address

        /// <summary>
        /// Read bluetooth attributes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonReadBDAddr_Click(object sender, RoutedEventArgs e)
        {
            // No input object is sent; only the output object is passed, and its address bytes are
            // read once CallAPI returns.
            BDAddressParams BdAddress = new BDAddressParams();
            CallAPI(this.buttonReadBDAddr.Tag.ToString(), null, null, CommandObjectParser.GetSortedListFromCommandObject(BdAddress), BdAddress);
            // The label shows BDAddr5 first and BDAddr0 last as two hex digits each with no
            // separators, so bytes 5 to 0 of 00,11,22,33,44,55 read "001122334455".
            labelBDAddress.Text = BdAddress.BDAddr5.ToString("X2");
            labelBDAddress.Text += BdAddress.BDAddr4.ToString("X2");
            labelBDAddress.Text += BdAddress.BDAddr3.ToString("X2");
            labelBDAddress.Text += BdAddress.BDAddr2.ToString("X2");
            labelBDAddress.Text += BdAddress.BDAddr1.ToString("X2");
            labelBDAddress.Text += BdAddress.BDAddr0.ToString("X2");
        }

        #region Inquiry

        // Inquiry
        /// <summary>
        /// Do Inquiry operation to Discover new Bluetooth Device
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonInquiry_Click(object sender, RoutedEventArgs e)
        {
            // The device list is cleared before validation, so even an inquiry rejected for bad
            // input has already emptied the list.
            DisconnectAndClearBdDeviceList();
            GetInquiryParam inqParam1 = new GetInquiryParam();

            // The LAP must be hex, start with 9E8B after upper-casing, and have a fifth character
            // from 0 to 3; "9E8B3F" passes while "9E8B40" is rejected.
            if (!string.IsNullOrEmpty(tbSetLap.Text) && (ConfirmHex(tbSetLap.Text) != true))
            {
                MessageBox.Show("Lap Value is not in HEX");
                return;
            }
            else
            {
                string lapvalue = tbSetLap.Text.ToUpper();
                if (lapvalue.Substring(0, 4).Equals("9E8B"))
                {
                    char[] charlapvalue = lapvalue.ToCharArray();
                    // The fifth character is tested against '0' to '3' and the sixth against '0'
                    // to 'F' as characters; ConfirmHex has already limited both to hex digits.
                    if (((charlapvalue[4] < '0') || (charlapvalue[4] > '3')) && ((charlapvalue[5] >= '0') && (charlapvalue[5] <= 'F')))
                    {
                        MessageBox.Show(" Lap  value is not in range (0X9E8B00 ~ 0X9E8B3F)");
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(" Lap value is not in range (0X9E8B00 ~ 0X9E8B3F)");
                    return;
                }
            }
            if (!string.IsNullOrEmpty(tbSetInquiryLength.Text) && (ConfirmHex(tbSetInquiryLength.Text) != true))
            {
                MessageBox.Show("Inquiry Length Value is not in HEX");
                return;
            }
            else
            {
                // The inquiry length is read as hex and must fall between 1 and 48, so "30" (48)
                // is accepted and "31" is rejected.
                int InquiryValue = Convert.ToInt32(tbSetInquiryLength.Text, 16);
                if (InquiryValue < 1 || InquiryValue > 48)
                {
                    MessageBox.Show(" Inquiry Length value not in range (0X01 ~ 0X30) ");
                    return;
                }

            }
            if (!string.IsNullOrEmpty(tbSetNumOfResponse.Text) && (ConfirmHex(tbSetNumOfResponse.Text) != true))
            {
                MessageBox.Show("Number of Respone Value is not in HEX");
                return;
            }
            else
            {
                // The response count is read as hex and must fit in one byte, from 0x00 to 0xFF.
                int qud = Convert.ToInt32(tbSetNumOfResponse.Text, 16);
                if (qud < 00 || qud > 255 )
                {
                    MessageBox.Show(" Number of Respone Value not in range (0X00 ~ 0XFF) ");
                    return;
                }
            }
          
            //LAP converted to byte
              byte[]data = BitConverter.GetBytes(long.Parse(tbSetLap.Text, System.Globalization.NumberStyles.HexNumber));
              // The LAP is parsed as a long and BitConverter gives its bytes low first; the first
              // three become a hex string and then bytes again, so "9E8B33" yields 33, 8B, 9E.
              string dataaa = "";
              int ctrs = 0;
              foreach (byte ds in data)
              {
                  if (ctrs >= 3)
                      break;
                  dataaa += ds.ToString("X2");
                  ctrs++;
              }
              byte[] newdata = new byte[dataaa.Length / 2];
              for (int siCounter = 0; siCounter < dataaa.Length; siCounter=siCounter+2)
              {
                  newdata[siCounter / 2] = Convert.ToByte(dataaa.Substring(siCounter, 2), 16);
              }
            // Each field is parsed again as hex into a byte, and the LAP bytes go out low byte
            // first: Lapbyte0 = 0x33, Lapbyte1 = 0x8B, Lapbyte02 = 0x9E for "9E8B33".
            inqParam1.InquiryLength = Byte.Parse(tbSetInquiryLength.Text, System.Globalization.NumberStyles.HexNumber);
            inqParam1.NoofResponse = Byte.Parse(tbSetNumOfResponse.Text, System.Globalization.NumberStyles.HexNumber);
            inqParam1.Lapbyte0 = newdata[0];
            inqParam1.Lapbyte1 = newdata[1];
            inqParam1.Lapbyte02 = newdata[2];
            
            // The button stays disabled until GetDeviceList re-enables it, either on a completion
            // event with status 0 or when its time runs out.
            this.buttonInquiry.IsEnabled = false;
            this.buttonInquiry.FontWeight = FontWeight.FromOpenTypeWeight(15);
            CallAPI(this.buttonInquiry.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(inqParam1), inqParam1);
            int ii = inqParam1.InquiryLength; ;
            double dd = 1.28;
            // The wait is the inquiry length times 1.28, cut to whole seconds, plus 2 seconds:
            // length 0x08 gives 8 × 1.28 = 10.24, then 10 + 2 = 12, so 12000 ms.
            int totaldurationinmiliseconds = (int)(((int)(ii * dd) + 2) * 1000);

            // Polling runs on a separate thread so the UI stays responsive while the inquiry runs.
            System.Threading.Thread workerThread = new System.Threading.Thread(() =>
            {
                GetDeviceList(totaldurationinmiliseconds);
            });

            workerThread.Start();
        }
            /// <summary>
            /// Runs on the worker thread: every 500 ms it fetches the HCI log string, decodes each
            /// entry, adds discovered devices to btDeviceInfo through the dispatcher, and stops
            /// early on a completion event whose last byte reads 0.
            /// </summary>
            private void GetDeviceList(int totaldurationinmiliseconds)
            {
            // The loop runs while the budget is zero or more, so 12000 ms allows 25 fetches, at
            // 12000, 11500 and so on down to 0.
            while (totaldurationinmiliseconds >= 0)
            {
               
                Bluetooth_Grid_Logs bluetoothGridLog = new Bluetooth_Grid_Logs();
                CallAPI("QLIB_FTM_BT_GetHCILogs", null, null, CommandObjectParser.GetSortedListFromCommandObject(bluetoothGridLog), bluetoothGridLog);

                //Parsing logic from string to string arrays
                String[] LogArray = bluetoothGridLog.Logstring.Split(',');
                // The log string has the same layout as in StartLogging_Click: an entry count,
                // then length-prefixed lists of decimal bytes.
                String[] Size = new string[Int32.Parse(LogArray[0])];
                int size = 0;
                string[] hciResult = new string[Int32.Parse(LogArray[0])];

                // Log list  add hci event payload
                int data1 = 0;
                // Together with the jump by the entry length below and the loop's own increment, i
                // moves from one length field to the next.
                for (int i = 1; i < LogArray.Length; i++)
                {
                    for (int j = 0; j < Int32.Parse(LogArray[i]); j++)
                    {
                        string hexvalue;
                        // Bytes become two-digit hex pairs joined with no separators, so the
                        // payload can be cut by character position: two characters per byte.
                        Int32 decval = Convert.ToInt32(LogArray[i + 1 + j]);
                        hexvalue = decval.ToString("X");
                        if (hexvalue.Length == 1)
                            hexvalue = "0" + hexvalue;
                        hciResult[data1] += hexvalue;
                    }
                    Size[size] = LogArray[i];
                    size++;
                    i = i + Int32.Parse(LogArray[i]);
                    // The first payload byte picks the event type; only types 34 and 1 are handled
                    // and others are skipped.
                    int eventTypevalue = Convert.ToInt32(hciResult[data1].Substring(0, 2), 16);
                    //check event type if it is == 34
                    if (eventTypevalue == 34)
                    {
                        // The last payload byte is kept as a two-character hex string for the RSSI
                        // column.
                        string RssiValue = hciResult[data1].Substring(hciResult[data1].Length - 2);

                        //Streamline calculation for single instruction
                        byte[] bdaddrdata = BitConverter.GetBytes(long.Parse(hciResult[data1].Substring(6, 12), System.Globalization.NumberStyles.HexNumber));
                        // Payload bytes 3 to 8 (hex characters 6 to 17) are parsed as one number
                        // and written back low byte first, which reverses them: payload 11 22 33
                        // 44 55 66 becomes "665544332211". BTDeviceListRight_Click_Connect relies
                        // on this order.
                        string BDAddervalue = "";

                        int ctr = 0;
                        foreach (byte b in bdaddrdata)
                        {
                            // BitConverter gives eight bytes for a long; only the six address
                            // bytes are used.
                            if (ctr >= 6)
                                break;
                            BDAddervalue += b.ToString("X2");
                            ctr++;
                        }


                        // converting hex to decimal

                        String convertdecvalue;
                        convertdecvalue = "";
                        int decVal = Int32.Parse(RssiValue, System.Globalization.NumberStyles.HexNumber);
                        // Bytes 128 to 255 are read as signed, so 0xC4 (196) becomes 196 - 256 =
                        // -60; values below 128 leave the dBm text empty.
                        if (decVal >= 128 && decVal <= 255)
                        {

                            decVal = decVal - 256;
                            convertdecvalue = decVal.ToString();


                        }

                        BluetoothDeviceInfo DiscoveredDeviceInfo = new BluetoothDeviceInfo();
                        DiscoveredDeviceInfo.BdAddress = BDAddervalue;
                        DiscoveredDeviceInfo.RSSI = RssiValue;
                        DiscoveredDeviceInfo.dBm = convertdecvalue;
                        // New entries start not connected with the default handle and unflagged,
                        // matching what the context menu and clear routine expect.
                        DiscoveredDeviceInfo.connectionHandler = defaultConnectionHandle;
                        DiscoveredDeviceInfo.IsConnected = false;
                        DiscoveredDeviceInfo.IsDisconnected = true;
                        DiscoveredDeviceInfo.IsMarkforDisconnect = false;

                        // This runs on a background thread, so the ObservableCollection bound
                        // to the ListView is searched and changed only on the UI dispatcher.
                        DeviceAddress.Dispatcher.Invoke(new Action(() =>
                        {
                        // Dispatcher.Invoke blocks the worker until the search and add are done,
                        // so the count checked after the loop reflects every add.
                        int btDeviceInfoIndex = -1;
                        foreach (BluetoothDeviceInfo device in btDeviceInfo)
                        {
                            if (device.BdAddress == DiscoveredDeviceInfo.BdAddress)
                            {
                                // A repeat address only clears the entry's disconnect flag; the
                                // newer RSSI is not written to the existing entry.
                                btDeviceInfoIndex = btDeviceInfo.IndexOf(device);
                                btDeviceInfo[btDeviceInfoIndex].IsMarkforDisconnect = false;

                                break;
                            }
                        }
                        if (btDeviceInfoIndex == -1)
                        {
                                /// BD ADDRESS add 
                                btDeviceInfo.Add(DiscoveredDeviceInfo);
                        }
                        }));

                        if (bIsInquiryAutoScroll)
                        {
                            DeviceAddress.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                // The scroll is queued with BeginInvoke and indexes the last item
                                // when it runs, after the add above has completed.
                                DeviceAddress.ScrollIntoView(DeviceAddress.Items[btDeviceInfo.Count - 1]);

                            }));
                        }
                    }
                    // If inquiry Completion Event then  will hit
                    else if ((eventTypevalue == 1))
                    {
                        int result;
                        // The last byte's hex pair is parsed with int.TryParse as decimal text, so
                        // only "00" yields 0; that re-enables the button and ends polling early.
                        if ((int.TryParse((hciResult[data1].Substring((hciResult[data1].Length) - 2)), out result)) && (result == 0))
                        {
                            DeviceAddress.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                this.buttonInquiry.IsEnabled = true;
                            }));
                            // Returning skips the empty-list message and the re-enable after the
                            // loop, because the button was just re-enabled here.
                            return;
                        }
                    }
                    data1++;
                    
                }
                //Thread sleep  for 1/2 second
                System.Threading.Thread.Sleep(500);
                // Each pass costs one 500 ms sleep, whatever time the fetch and parse took.
                totaldurationinmiliseconds -= 500;

            }

            // This count is read from the worker thread, after every add has run on the
            // dispatcher.
            if (btDeviceInfo.Count == 0)
            {
                System.Windows.MessageBox.Show("No Device Found ");
            }
             // Reached when the time runs out without a matching completion event; the button is
             // re-enabled on the UI thread.
             DeviceAddress.Dispatcher.BeginInvoke(new Action(() =>
             {
                 this.buttonInquiry.IsEnabled = true;
             }));

        }
        #endregion

        # region POUTCAL
       //Set GET OTP
        private void buttonSetPersistOTP_Click(object sender, RoutedEventArgs e)
        {
           
            // Builds either a board ID or a BD address write depending on the CFG type, then sends
            // the one that matches.
            labelGetCFGTYPEBDAddressValue.Text = "";
            SetOTPAccessParamsBoardID setOTPAccessParamsBoardID = new SetOTPAccessParamsBoardID();
            SetOTPAccessParamsBDAddress setOTPAccessParamsBDAddress = new SetOTPAccessParamsBDAddress();
            // The CFG type is typed as decimal text, and the same value goes into both parameter
            // objects so the later branch can test either.
            setOTPAccessParamsBDAddress.CFGType = byte.Parse(this.tbSetCFGType.Text);
            setOTPAccessParamsBoardID.CFGType = byte.Parse(this.tbSetCFGType.Text);
            // The value box is a comma-separated list of hex bytes: two for CFG type 4, six for
            // any other type; fewer parts throws IndexOutOfRangeException.
            string[] BDAddrAvalue = this.tbSetPersistAccesssBDAddress.Text.Split(',');
            // With type 4 and "0A,1B", ID0 = 0x0A and ID1 = 0x1B; with another type,
            // "00,11,22,33,44,55" fills BDAddr0 to BDAddr5 in that order.
            if (setOTPAccessParamsBDAddress.CFGType == 4)

            {
                setOTPAccessParamsBoardID.ID0 = byte.Parse(BDAddrAvalue[0], System.Globalization.NumberStyles.HexNumber);
                setOTPAccessParamsBoardID.ID1 = byte.Parse(BDAddrAvalue[1], System.Globalization.NumberStyles.HexNumber);
              
            }
            else
            {
                setOTPAccessParamsBDAddress.BDAddr0 = byte.Parse(BDAddrAvalue[0], System.Globalization.NumberStyles.HexNumber);
                setOTPAccessParamsBDAddress.BDAddr1 = byte.Parse(BDAddrAvalue[1], System.Globalization.NumberStyles.HexNumber);
                setOTPAccessParamsBDAddress.BDAddr2 = byte.Parse(BDAddrAvalue[2], System.Globalization.NumberStyles.HexNumber);
                setOTPAccessParamsBDAddress.BDAddr3 = byte.Parse(BDAddrAvalue[3], System.Globalization.NumberStyles.HexNumber);
                setOTPAccessParamsBDAddress.BDAddr4 = byte.Parse(BDAddrAvalue[4], System.Globalization.NumberStyles.HexNumber);
                setOTPAccessParamsBDAddress.BDAddr5 = byte.Parse(BDAddrAvalue[5], System.Globalization.NumberStyles.HexNumber);
            }
            // The check is repeated so the object filled above is the one sent.
            if (setOTPAccessParamsBDAddress.CFGType == 4)
            {
                CallAPI(this.buttonSetPersistOTP.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(setOTPAccessParamsBoardID), setOTPAccessParamsBoardID);
            }
            else
            {
                CallAPI(this.buttonSetPersistOTP.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(setOTPAccessParamsBDAddress), setOTPAccessParamsBDAddress);
               
            }
            
        }


        // GET OTP
        private void buttonGetPersistOTP_Click(object sender, RoutedEventArgs e)
        {
            // The result label is cleared first, so a failed parse or call does not leave an older
            // value showing.
            labelGetCFGTYPEBDAddressValue.Text = "";
            GetOTPAccessInputParams getOTPAccessInput = new GetOTPAccessInputParams();
            // The CFG type picks the output object: 4 reads a board ID, 5 reads seven pout
            // calibration bytes, and any other value reads a BD address.
            getOTPAccessInput.CFGType = byte.Parse(this.tbGetCFGType.Text);
            GetOTPAccessOutputParamsPoutCal poutCalibration = new GetOTPAccessOutputParamsPoutCal();
            GetOTPAccessOutputParamsBDAddress bDAddress = new GetOTPAccessOutputParamsBDAddress();
            GetOTPAccessOutputParamsBoardID boardId = new GetOTPAccessOutputParamsBoardID();
            // All three output objects are created, but only the one matching the type is passed
            // to CallAPI and read afterwards.
            if (getOTPAccessInput.CFGType == 4)
            {
                CallAPI(this.buttonGetPersistOTP.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(getOTPAccessInput), getOTPAccessInput, CommandObjectParser.GetSortedListFromCommandObject(boardId), boardId);
            }
            else if (getOTPAccessInput.CFGType == 5)
            {
                CallAPI(this.buttonGetPersistOTP.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(getOTPAccessInput), getOTPAccessInput, CommandObjectParser.GetSortedListFromCommandObject(poutCalibration), poutCalibration);
            }
            else
            {
                CallAPI(this.buttonGetPersistOTP.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(getOTPAccessInput), getOTPAccessInput, CommandObjectParser.GetSortedListFromCommandObject(bDAddress), bDAddress);
            }
           
            // Results are shown as two-digit hex bytes joined by commas, in field order from index
            // 0.
            if (getOTPAccessInput.CFGType == 4)
            {
                labelGetCFGTYPEBDAddressValue.Text = boardId.ID0.ToString("X2");
                labelGetCFGTYPEBDAddressValue.Text += ",";
                labelGetCFGTYPEBDAddressValue.Text += boardId.ID1.ToString("X2");
            }
            else if (getOTPAccessInput.CFGType == 5)
            {
                labelGetCFGTYPEBDAddressValue.Text = poutCalibration.PoutCal0.ToString("X2");
                labelGetCFGTYPEBDAddressValue.Text += ",";
                labelGetCFGTYPEBDAddressValue.Text += poutCalibration.PoutCal1.ToString("X2");
                labelGetCFGTYPEBDAddressValue.Text += ",";
                labelGetCFGTYPEBDAddressValue.Text += poutCalibration.PoutCal2.ToString("X2");
                labelGetCFGTYPEBDAddressValue.Text += ",";
                labelGetCFGTYPEBDAddressValue.Text += poutCalibration.PoutCal3.ToString("X2");
                labelGetCFGTYPEBDAddressValue.Text += ",";
                labelGetCFGTYPEBDAddressValue.Text += poutCalibration.PoutCal4.ToString("X2");
                labelGetCFGTYPEBDAddressValue.Text += ",";
                labelGetCFGTYPEBDAddressValue.Text += poutCalibration.PoutCal5.ToString("X2");
                labelGetCFGTYPEBDAddressValue.Text += ",";
                labelGetCFGTYPEBDAddressValue.Text += poutCalibration.PoutCal6.ToString("X2");
            }
            else
            { 
                // The address prints BDAddr0 first, the reverse of buttonReadBDAddr_Click, so the
                // same bytes read in opposite order on the two labels.
                labelGetCFGTYPEBDAddressValue.Text = bDAddress.BDAddr0.ToString("X2");
            labelGetCFGTYPEBDAddressValue.Text += ",";
            labelGetCFGTYPEBDAddressValue.Text += bDAddress.BDAddr1.ToString("X2");
            labelGetCFGTYPEBDAddressValue.Text += ",";
            labelGetCFGTYPEBDAddressValue.Text += bDAddress.BDAddr2.ToString("X2");
            labelGetCFGTYPEBDAddressValue.Text += ",";
            labelGetCFGTYPEBDAddressValue.Text += bDAddress.BDAddr3.ToString("X2");
            labelGetCFGTYPEBDAddressValue.Text += ",";
            labelGetCFGTYPEBDAddressValue.Text += bDAddress.BDAddr4.ToString("X2");
            labelGetCFGTYPEBDAddressValue.Text += ",";
            labelGetCFGTYPEBDAddressValue.Text += bDAddress.BDAddr5.ToString("X2");
        }

        }
        #endregion POUTCAL

        #region Page3ContextMenu
        /// <summary>
        /// Starts a connection to the selected device on a worker thread; nothing happens when no
        /// row is selected.
        /// </summary>
        private void BTDeviceListRight_Click_Connect(object sender, RoutedEventArgs e)
        {
            if (DeviceAddress.SelectedIndex == -1)
            {
                return;
            }
            
           if ((bool)cbEnableLog.IsChecked == true)
            {
                CallAPI("QLIB_FTM_BT_EnableLogging", null, null);
            }
            object selectedItem;
            // The item is read by index rather than from SelectedItem, and the cast with as gives
            // null if the row holds another type.
            selectedItem = DeviceAddress.Items.GetItemAt(DeviceAddress.SelectedIndex);
            BluetoothDeviceInfo deviceInfo = selectedItem as BluetoothDeviceInfo;
            BDAddressforConnect BDAddress = new BDAddressforConnect();
            // The stored address string is the reverse of the payload bytes. Taking bytes 0 up
            // to 5 of the little-endian long undoes that reversal, so BDAddr0 gets the first
            // payload byte again.
            byte[] data = BitConverter.GetBytes(long.Parse(deviceInfo.BdAddress, System.Globalization.NumberStyles.HexNumber));
            BDAddress.BDAddr0 = data[0];
            BDAddress.BDAddr1 = data[1];
            BDAddress.BDAddr2 = data[2];
            BDAddress.BDAddr3 = data[3];
            BDAddress.BDAddr4 = data[4];
            BDAddress.BDAddr5 = data[5];
            // The connect call runs off the UI thread, and the parsed address and device entry are
            // captured for CreateConnection.
            System.Threading.Thread workerThread = new System.Threading.Thread(() =>
            {
                CreateConnection(BDAddress, deviceInfo);
            });

            workerThread.Start();
        }
        /// <summary>
        /// Runs on the worker thread; it sends the connect command, then applies the result to the
        /// device entry and list row on the dispatcher.
        /// </summary>
        private void CreateConnection(BDAddressforConnect BDAddress, BluetoothDeviceInfo deviceInfo)
        {
            Deviceconnected deviceconnected = new Deviceconnected();
            // The address goes in as the input object and the returned handle is read from the
            // output object once the call returns.
            CallAPI("QLIB_FTM_BT_HCI_Create_Connection", CommandObjectParser.GetSortedListFromCommandObject(BDAddress), BDAddress, CommandObjectParser.GetSortedListFromCommandObject(deviceconnected), deviceconnected);

            DeviceAddress.Dispatcher.BeginInvoke(new Action(() =>
            {
                // A returned handle of 0 counts as failure and leaves the entry unchanged; any
                // other value marks it connected and stores the handle for disconnects.
                if (deviceconnected.ConectionHandler != 0)
                {
                    ///updating IsConnected is true and storeing connction Handle
                    deviceInfo.IsConnected = true;
                    deviceInfo.IsDisconnected = false;
                    deviceInfo.connectionHandler = deviceconnected.ConectionHandler;

                    ///changing the color in the device list
                    (DeviceAddress.ItemContainerGenerator.ContainerFromItem(DeviceAddress.SelectedItem) as ListViewItem).Foreground = new SolidColorBrush(Colors.Green);
                }
            }));

        }




        /// <summary>
        /// Disconnects the selected device using the handle stored at connect time; nothing happens
        /// when no row is selected.
        /// </summary>
        private void BTDeviceListRight_Click_DisConnect(object sender, RoutedEventArgs e)
        {
            if (DeviceAddress.SelectedIndex == -1)
                return;

            if ((bool)cbEnableLog.IsChecked == true)
            {
                CallAPI("QLIB_FTM_BT_EnableLogging", null, null);
            }

            BluetoothDeviceInfo deviceInfo = (BluetoothDeviceInfo)DeviceAddress.Items.GetItemAt(DeviceAddress.SelectedIndex);
            BluetoothDeviceInfo remoteDevice;
            // The entry is looked up again by address in btDeviceInfo; the return value is not
            // checked, so the selected row's address must be in the list.
            GetBTRemoteDeviceInfoByBDAddress(deviceInfo.BdAddress, out remoteDevice);

            Deviceconnected CONNECTIONHANDLER_bdaddress = new Deviceconnected();
            // The handle sent is the one stored by CreateConnection, or the default value if the
            // entry was never connected.
            CONNECTIONHANDLER_bdaddress.ConectionHandler = remoteDevice.connectionHandler;
            DeviceDisconnectedStatus devicediconnectedstatus = new DeviceDisconnectedStatus();
            CallAPI("QLIB_FTM_BT_HCI_Disconnect_Command", CommandObjectParser.GetSortedListFromCommandObject(CONNECTIONHANDLER_bdaddress), CONNECTIONHANDLER_bdaddress, CommandObjectParser.GetSortedListFromCommandObject(devicediconnectedstatus), devicediconnectedstatus);

            // Only status 0x31 resets the entry; any other status leaves it marked connected with
            // its handle.
            if (devicediconnectedstatus.status == 0x31)
            {
                (DeviceAddress.ItemContainerGenerator.ContainerFromItem(DeviceAddress.SelectedItem) as ListBoxItem).Foreground = new SolidColorBrush(Colors.Black);
                deviceInfo.IsConnected = false;
                deviceInfo.IsDisconnected = true;
                // Putting back the default handle lets DisconnectAndClearBdDeviceList drop the
                // entry without asking.
                deviceInfo.connectionHandler = defaultConnectionHandle;

            }
        }
        #endregion Page3ContextMenu
        // check Hexvalue
        private bool ConfirmHex(string hexString)
        {
            //regex to Match string contain only hexadecimal using check using
            System.Text.RegularExpressions.Regex hexVal = new System.Text.RegularExpressions.Regex("^[0-9A-F]+$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Accepts one or more hex digits of either case with nothing else; an empty string
            // fails because the pattern needs at least one digit.
            return hexVal.IsMatch(hexString);
        }

        /// <summary>
        /// Get Remote Device information stored in btDeviceInfo during device inquiry
        /// </summary>
        /// <param name="bdAddress"></param>
        /// <param name="btRemoteDevice"></param>
        public bool GetBTRemoteDeviceInfoByBDAddress(string bdAddress, out BluetoothDeviceInfo btRemoteDevice)
        {
            // Returns the first entry whose address string matches exactly, or null and false when
            // none does; the match is case sensitive.
            foreach (BluetoothDeviceInfo remote in btDeviceInfo)
            {
                if (remote.BdAddress == bdAddress)
                {
                    btRemoteDevice = remote;
                    return true;
                }
            }
            btRemoteDevice = null;
            return false;
        }

        #region SetBaudRate

        private BTSetBaudRateOptions btBaudRateOptions { get; set; }
        private ModuleLib.Controls.QComboBoxViewModel btBaudrateIDoptions { get; set; }

        private void buttonSetBaudrate_Click(object sender, RoutedEventArgs e)
        {
            // The baud rate ID comes from the combo view model's text, which must convert to a
            // byte.
            btBaudRateOptions.baudRateID = Convert.ToByte(btBaudrateIDoptions.ToString());
            CallAPI(this.buttonSetBaudrate.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(btBaudRateOptions), btBaudRateOptions);
        }
        #endregion

        #region SetVoiceLoopBackMode
        private BTSetVoiceLoopbackMode btVoiceLoopBackMode { get; set; }
        private ModuleLib.Controls.QComboBoxViewModel btVoiceLoopBackModeID { get; set; }

        private void buttonVoiceLoopback_Click(object sender, RoutedEventArgs e)
        {
            btVoiceLoopBackMode.btVoiceLoopBackMode = Convert.ToByte(btVoiceLoopBackModeID.ToString());
            // The voice setting is read as hex into a 16-bit signed value, so "0060" gives 96 and
            // "FFFF" gives -1.
            short vsvalue = Convert.ToInt16(tbVoiceSetting.Text, 16);
            BTVoiceLoopBack btVoiceloopBackModeValues = new BTVoiceLoopBack();
            btVoiceloopBackModeValues.loopBackMode = btVoiceLoopBackMode.btVoiceLoopBackMode;
            btVoiceloopBackModeValues.voicesetting = vsvalue;
            CallAPI(this.buttonVoiceLoopback.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(btVoiceloopBackModeValues), btVoiceloopBackModeValues);
        }
        #endregion

        # region page3Context Menu
        /// <summary>
        /// Enables Connect only for a device not marked connected and Disconnect only for one not
        /// marked disconnected; with no selection the items keep their previous state.
        /// </summary>
        private void DeviceAddress_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            if (DeviceAddress.SelectedIndex == -1)
                return;
            BluetoothDeviceInfo deviceInfo = (DeviceAddress.Items.GetItemAt(DeviceAddress.SelectedIndex) as BluetoothDeviceInfo);
            // Items are found by their Name, so renaming them in XAML stops this handler from
            // updating them.
            foreach (MenuItem mi in cm.Items)
            {
                if (mi.Name == "ConnectMenuItem")
                {
                    //Disable the connect if Device is already connected
                    if (deviceInfo.IsConnected == true)
                    {
                        mi.IsEnabled = false;
                    }
                    else
                    {
                        mi.IsEnabled = true;
                    }
                }
                else if (mi.Name == "DisconnectMenuItem")
                {
                    //Disable the Disconnect if Device is already Disconnected
                    if (deviceInfo.IsDisconnected == true)
                    {
                        mi.IsEnabled = false;
                    }
                    else
                    {
                        mi.IsEnabled = true;
                    }
                }
            }

        }
        #endregion
        #region PowerControl
        // Power Control 
        private PowerControl btPowerControl { get; set; }
        private ModuleLib.Controls.QComboBoxViewModel btPowerControlFlags { get; set; }
        private ModuleLib.Controls.QComboBoxViewModel btPowerControlTechnology { get; set; }
        private ModuleLib.Controls.QComboBoxViewModel btPowerControlRFChainID { get; set; }

        /// <summary>
        /// Copies flags, technology, RF chain, power level and offset into the shared power control
        /// object and sends it.
        /// </summary>
        private void buttonRequestPowerControl_Click(object sender, RoutedEventArgs e)
        {
            btPowerControl.flags = Convert.ToByte(btPowerControlFlags.ToString());
            // A selected value of 255 is sent as the text "FF"; any other choice is sent as the
            // view model's text.
            if (btPowerControlTechnology.ValueSelected == "255")
            {
                btPowerControl.technology = "FF";
            }
            else
            {
                btPowerControl.technology = btPowerControlTechnology.ToString();
            }
            btPowerControl.RFChainID = Convert.ToByte(btPowerControlRFChainID.ToString());
            // The power level is typed as a decimal byte and sent as lowercase hex text, so "20"
            // becomes "14".
            btPowerControl.powerLevel = (Byte.Parse(tbBTPowerControlPowerLevel.Text).ToString("x"));
            // The offset is parsed with the current culture's number format, so the decimal
            // separator depends on system settings.
            btPowerControl.offsetValue = Convert.ToDouble(tbBTPowerControlOffsetValue.Text);
            CallAPI(this.buttonRequestPowerControl.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(btPowerControl), btPowerControl);
        }



        private ModuleLib.Controls.QComboBoxViewModel btMaxPowerRadiatedTechnology { get; set; }
        /// <summary>
        /// Builds a new request each click with the technology mapped the same way as in power
        /// control and the power parsed as a double.
        /// </summary>
        private void buttonTechBasedMaxRadiatedPower(object sender, RoutedEventArgs e)
        {
            TechBasedMaxRadiatedPower techbasedmaxradiatedpwr = new TechBasedMaxRadiatedPower();
            if (btMaxPowerRadiatedTechnology.ValueSelected == "255")
            {
                techbasedmaxradiatedpwr.technology = "FF";
            }
            else
            {
                techbasedmaxradiatedpwr.technology = btMaxPowerRadiatedTechnology.ToString();
            }
            techbasedmaxradiatedpwr.power = Convert.ToDouble(tbPower.Text);
            CallAPI(this.btnTechBasedMaxRadiatedPower.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(techbasedmaxradiatedpwr), techbasedmaxradiatedpwr);
        }

        private void buttonSelectBTPoutCal_Click(object sender, RoutedEventArgs e)
        {

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = ".xml";
            openFileDialog.Filter = "BT Pout Calibration Files (*.xml)|*.xml|All Files (*.*)|*.*";

            // The path box changes only when the user confirms the dialog.
            Nullable<bool> result = openFileDialog.ShowDialog();
            if (result == true)
                this.tbPoutCalFileLocation.Text = openFileDialog.FileName;


        }


        //write pout calibration
        private ModuleLib.Controls.QComboBoxViewModel btPoutCalWriteoption { get; set; }

        /// <summary>
        /// Reads a pout calibration XML file, turns its entries into comma-separated lists, and
        /// sends them with the shared flags in one request.
        /// </summary>
        private void buttonRequestWritePoutCalibration_Click(object sender, RoutedEventArgs e)
        {
            // A new object per click means the lists built by ParseCalfile start fresh instead of
            // growing across clicks.
            BTPoutCalibration btpoutCalibration = new BTPoutCalibration();
            string filelocation = tbPoutCalFileLocation.Text;
            var PoutCalibration = new BT();
            // A missing file is reported through InitiateMessageSend and stops the handler before
            // the XML is read.
            if (!File.Exists(filelocation))
            {
                this.InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", string.Format("BT Pout Calibration  File not found @:{0}", filelocation));
                return;
            }
            // Flags come from btPowerControlFlags, the view model bound to both the power control
            // and the calibration flags boxes.
            btpoutCalibration.flags = Convert.ToByte(btPowerControlFlags.ToString());

            //Deserializing the Xml File and stored in PoutCalibration
            System.Xml.Serialization.XmlSerializer r = new System.Xml.Serialization.XmlSerializer(typeof(BT));
            
            // The reader is closed only on the success path; if Deserialize throws, it is left
            // open until collected.
            StreamReader sr = new StreamReader(filelocation);
            PoutCalibration = (BT)r.Deserialize(sr);
            sr.Close();

            //total offset count
            int totalOffsetCount = PoutCalibration.PoutCalibration.Data.Count;
            // The entry count is cast to a byte, so counts above 255 wrap: 256 entries give 0.
            btpoutCalibration.Num_Sets = (byte)totalOffsetCount;
            ParseCalfile(PoutCalibration, totalOffsetCount, btpoutCalibration);

            CallAPI(this.buttonRequestWritePoutCalibration.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(btpoutCalibration), btpoutCalibration);
        }

        /// <summary>
        /// Appends one item per calibration entry to each of four string fields, with commas
        /// between items and none after the last.
        /// </summary>
        private void ParseCalfile(BT PoutCalibration, int totalOffsetCount, BTPoutCalibration btPoutCalibration)
        {
            //getting data from PoutCalibration Object
            for (int offset = 0; offset < totalOffsetCount; offset++)
            {

                // Technology names map to codes: BR gives 0, EDR 1, LE 2, NA FF, and any other
                // name falls back to 0.
                switch (PoutCalibration.PoutCalibration.Data[offset].Tech)
                {
                    case "BR":
                        btPoutCalibration.technology += "0";
                        break;
                    case "EDR":
                        btPoutCalibration.technology += "1";
                        break;
                    case "LE":
                        btPoutCalibration.technology += "2";
                        break;
                    case "NA":
                        btPoutCalibration.technology += "FF";
                        break;
                    default:
                        btPoutCalibration.technology += "0";
                        break;

                }
                //converting decimal to hex value
                btPoutCalibration.RFChain += (PoutCalibration.PoutCalibration.Data[offset].RFCHAIN).ToString("x");
                btPoutCalibration.powerLevel += (PoutCalibration.PoutCalibration.Data[offset].PL).ToString("x");

                // The offset is appended as written by string conversion, so the two entries above
                // give "1.5,-0.5".
                btPoutCalibration.offsetValue += PoutCalibration.PoutCalibration.Data[offset].Offset;
                // The separator is added after every entry but the last, which keeps the four
                // lists the same length.
                if (offset < totalOffsetCount - 1)
                {
                    btPoutCalibration.RFChain += ",";
                    btPoutCalibration.technology += ",";
                    btPoutCalibration.powerLevel += ",";
                    btPoutCalibration.offsetValue += ",";
                }
            }
        }

        #endregion PowerControl

        #region RF_CHAIN_SELECT
        // Select RF Chain

        private BTRFTxRxChainSelection btRFTxRxChainSelection { get; set; }
        private ModuleLib.Controls.QComboBoxViewModel btRFTxChainSelectionIDOptions { get; set; }
        private ModuleLib.Controls.QComboBoxViewModel btRFRxChainSelectionIDOptions { get; set; }
        private void buttonBTRFTxRxChainID_Click(object sender, RoutedEventArgs e)
        {
            // Both chain IDs come from their own view models' text and must convert to bytes
            // before the single call.
            btRFTxRxChainSelection.TxchainID = Convert.ToByte(btRFTxChainSelectionIDOptions.ToString());
            btRFTxRxChainSelection.RxchainID = Convert.ToByte(btRFRxChainSelectionIDOptions.ToString());
            CallAPI(this.buttonSetBTRFTxRxChainID.Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(btRFTxRxChainSelection), btRFTxRxChainSelection);
        }
        #endregion RF_CHAIN_SELECT
        #region TechPlmappingcorrection
        // Tech PL mapping correction
        private void buttonGETTechPLMappingCorrection_Click(object sender, RoutedEventArgs e)
        {
            GETTechPLMAPPINGCORRECTION getTechPLMAPPINGCORRECTION = new GETTechPLMAPPINGCORRECTION();

            // Only an output object is passed; its counts and offset array are shown once the call
            // returns.
            CallAPI(this.buttonGetTechPLMappingCorrection.Tag.ToString(), null, null, CommandObjectParser.GetSortedListFromCommandObject(getTechPLMAPPINGCORRECTION), getTechPLMAPPINGCORRECTION);
            // Counts are shown as uppercase hex with no padding, so 10 shows as "A" and 16 as
            // "10".
            textlabelNumBank.Text = getTechPLMAPPINGCORRECTION.Num_Banks.ToString("X");
            textlabelNumTech.Text = getTechPLMAPPINGCORRECTION.Num_Tech.ToString("X");
            textlabelNumPL.Text = getTechPLMAPPINGCORRECTION.Num_PL.ToString("X");
            textlableOffsetArray.Text = getTechPLMAPPINGCORRECTION.OffsetArray;
        }

        #endregion TechPlmappingcorrection
    }
}
