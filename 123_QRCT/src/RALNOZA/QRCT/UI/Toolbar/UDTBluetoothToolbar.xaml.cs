/*
 * Builds a toolbar for choosing how to reach a device: a numbered serial port, an ATH/QCA device
 * found by probing Windows device names, or a remote host given by IP address and port. Opening
 * the device drop-down rebuilds the shared COMViewModel, and each entry's key encodes its kind:
 * positive port numbers for serial ports, negative multiples of 100 for ATH/QCA devices, and -99
 * for "Remote". The selection handler reads that key back to show only the fields that fit the
 * kind. Connect builds a comma-separated key=value string from those fields and passes it to
 * UDTBluetoothTarget. Connect and Disconnect then report state and API logs to other screen areas
 * through the parent's InitiateMessageSend and swap which of the two buttons is visible.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Globalization;
using System.IO.Ports;
using Microsoft.Win32.SafeHandles;


namespace RALNOZA.QRCT.UI.Toolbar
{
    public partial class UDTBluetoothToolbar : System.Windows.Controls.UserControl
    {
        #region Constants, Structures and Variables

        /// <summary>
        /// Set once in the constructor; every status, icon and log message from this control goes
        /// through it.
        /// </summary>
        private RALNOZA.QRCT.UI.Interfaces.IMainWindowControl m_parentToolbar;
        /// <summary>
        /// Bound to cmbDeviceId and refilled each time its drop-down opens, so it is empty until
        /// the user first opens the list.
        /// </summary>
        private RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel COMViewModel { get; set; }
        const uint GENERIC_READ = 0x80000000;
        const uint GENERIC_WRITE = 0x40000000;
        /// <summary>
        /// Shares its value with GENERIC_WRITE, but the two go into different CreateFile parameters
        /// (flags versus access mask), so they do not clash.
        /// </summary>
        const uint FILE_FLAG_OVERLAPPED = 0x40000000;
        const uint OPEN_EXISTING = 3;
        /// <summary>
        /// Matches the Win32 INVALID_HANDLE_VALUE that CreateFile returns when an open fails.
        /// </summary>
        IntPtr InvalidHandle = new IntPtr(-1);

        /// <summary>
        /// Natural string order, so digit runs compare by value: "COM2" sorts before "COM10".
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        public static extern int StrCmpLogicalW(string psz1, string psz2);
    
       /// <summary>
       /// Used only to probe whether a device name can be opened, not to talk to the device.
       /// </summary>
       [DllImport("kernel32.dll", SetLastError=true)] 
       static extern IntPtr CreateFile( 
           [MarshalAs (UnmanagedType.LPStr)]string strName, 
           uint nAccess, 
           uint nShareMode, 
           IntPtr lpSecurity, 
           uint nCreationFlags, 
           uint nAttributes, 
           IntPtr lpTemplate
        );

        #endregion

        #region Constructors
        public UDTBluetoothToolbar( RALNOZA.QRCT.UI.Interfaces.IMainWindowControl parentToolbar)
        { 
            // Must run first, because InitializeClassMembers touches the named controls that it
            // creates.
            InitializeComponent();
            this.m_parentToolbar = parentToolbar;
            InitializeClassMembers();
        }


        #endregion


        #region Private Functions

        /// <summary>
        /// Filled from the SleepModeOptions enum and bound to cbSleepMode; btnConnect_Click reads
        /// its selected value for the serial sleepMode field.
        /// </summary>
        private RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel sleepmodeOptionID { get; set; }

        private void InitializeClassMembers()
        {
            // Every transport-specific field starts hidden; cmbDeviceId_SelectionChanged shows the
            // ones that fit once a device is chosen.
            btnDisonnect.Visibility = System.Windows.Visibility.Collapsed;
            txbIPAddress.Visibility = System.Windows.Visibility.Collapsed;
            txbTCPPort.Visibility = System.Windows.Visibility.Collapsed;
            tcpPortLabel.Visibility = System.Windows.Visibility.Collapsed;
            ipAddressLabel.Visibility = System.Windows.Visibility.Collapsed;

            txbComportBaudrate.Visibility = System.Windows.Visibility.Collapsed;
            comportBaudrateLabel.Visibility = System.Windows.Visibility.Collapsed;

            SleepModeLabel.Visibility = System.Windows.Visibility.Collapsed;
            cbSleepMode.Visibility = System.Windows.Visibility.Collapsed;

            COMViewModel = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
            this.cmbDeviceId.DataContext = COMViewModel;

            sleepmodeOptionID = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
            sleepmodeOptionID.SetComboBoxDataContext<RALNOZA.QRCT.UI.Constants.ConnectionConstants.SleepModeOptions>();
            this.cbSleepMode.DataContext = sleepmodeOptionID;
            // Index, value and item are all set to the same _0 option, so the combo starts on it
            // however the binding resolves the selection.
            this.cbSleepMode.SelectedIndex = 0;
            this.cbSleepMode.SelectedValue = RALNOZA.QRCT.UI.Constants.ConnectionConstants.SleepModeOptions._0;
            this.cbSleepMode.SelectedItem = RALNOZA.QRCT.UI.Constants.ConnectionConstants.SleepModeOptions._0;
        }
        /// <summary>
        /// Compares only against -1, so any other returned value, including zero, counts as an open
        /// handle.
        /// </summary>
        private bool IsHandleValid(IntPtr handle)
        {
            return (handle != InvalidHandle);
        }
        List<string> FindUSBDevices()
        {
            List<string> usbList = new List<string>();

            // Each ATH0..ATH63 and QCA0..QCA63 name is probed by opening it; a name is listed only
            // when CreateFile returns a handle other than -1. Each handle opened here is closed
            // again before the name is listed.
            for (int i = 0; i < 64; i++)
            {
                string strName = "\\\\.\\ATH" + i.ToString();

                // A share mode of 0 asks for exclusive access, so a device already held open
                // elsewhere can fail to open and be left out.
                IntPtr hDevice = CreateFile(strName, (GENERIC_READ | GENERIC_WRITE), 0, IntPtr.Zero, OPEN_EXISTING, FILE_FLAG_OVERLAPPED, IntPtr.Zero);
                if (IsHandleValid(hDevice) == false)
                {
                    continue;
                }
                // Wrapping the raw handle with ownsHandle true and disposing it at once closes the
                // probe handle.
                new SafeFileHandle(hDevice, true).Dispose();
                usbList.Add(strName);
            }
            // Same probe for the QCA names; ATH names come first in the returned list.
            for (int i = 0; i < 64; i++)
            {
                string strName = "\\\\.\\QCA" + i.ToString();

                IntPtr hDevice = CreateFile(strName, (GENERIC_READ | GENERIC_WRITE), 0, IntPtr.Zero, OPEN_EXISTING, FILE_FLAG_OVERLAPPED, IntPtr.Zero);
                if (IsHandleValid(hDevice) == false)
                {
                    continue;
                }
                new SafeFileHandle(hDevice, true).Dispose();
                usbList.Add(strName);
            }
            return usbList;
        }


        private void deviceId_drop_down_opened(object sender, EventArgs e)
        {

            // Port names are sorted in natural order before they are added, so the list shows COM2
            // before COM10.
            List<string> ArrPort = new List<string>(SerialPort.GetPortNames());
            ArrPort.Sort(StrCmpLogicalW);

            List<string> usbList = FindUSBDevices();

            // Clears the old entries, so devices that have gone since the last opening disappear.
            COMViewModel.RemoveAllItems();

            foreach (string i in ArrPort)
            {
                // Serial names are assumed to start with a three-letter prefix such as "COM"; the
                // rest becomes the key, so "COM12" gives 12. A name with a non-numeric tail is
                // left out of the list.
                int pkey;
                if (!int.TryParse(i.Substring(3, i.Length - 3), out pkey))
                {
                    continue;
                }
                COMViewModel.AddItem(pkey, i.ToString());
            }
            foreach (string i in usbList)
            {
                // Both "\\.\ATH" and "\\.\QCA" are seven characters long, so the tail is the
                // device number: "\\.\ATH3" gives 3, then 4 after the increment, giving key -400.
                // Adding one keeps device 0 off key 0 and makes every device key negative and a
                // multiple of 100, so none of them meets -99.
                int pkey = int.Parse(i.Substring(7, i.Length - 7));
                pkey++;
                COMViewModel.AddItem(-100 * pkey, i);
            }
            // Added last, after all probed entries; cmbDeviceId_SelectionChanged and
            // btnConnect_Click both recognise this entry.
            COMViewModel.AddItem(-99, "Remote");
        }

        private void cmbDeviceId_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Guards the case where the event fires before InitializeClassMembers has created the
            // view model.
            if (COMViewModel != null)
            {
                // ValueSelected is the key as a string, so "-99" identifies the Remote entry.
                if (COMViewModel.ValueSelected != "-99")
                {
                    txbIPAddress.Visibility = System.Windows.Visibility.Collapsed;
                    txbTCPPort.Visibility = System.Windows.Visibility.Collapsed;
                    tcpPortLabel.Visibility = System.Windows.Visibility.Collapsed;
                    ipAddressLabel.Visibility = System.Windows.Visibility.Collapsed;
                    tcpPortLabel.Visibility = System.Windows.Visibility.Visible;
                    txbTCPPort.Visibility = System.Windows.Visibility.Visible;
                    // Once -99 is excluded, only ATH/QCA keys are negative, so a minus sign marks
                    // a USB device and its absence marks a serial port.
                    if (COMViewModel.ValueSelected.Contains("-")) // ATH,QCA
                    {
                        txbComportBaudrate.Visibility = System.Windows.Visibility.Collapsed;
                        comportBaudrateLabel.Visibility = System.Windows.Visibility.Collapsed; 
                        SleepModeLabel.Visibility = System.Windows.Visibility.Collapsed;
                        cbSleepMode.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else // Serial Port
                    {
                        txbComportBaudrate.Visibility = System.Windows.Visibility.Visible;
                        comportBaudrateLabel.Visibility = System.Windows.Visibility.Visible;
                        SleepModeLabel.Visibility = System.Windows.Visibility.Visible;
                        cbSleepMode.Visibility = System.Windows.Visibility.Visible;
                        txbTCPPort.Visibility = System.Windows.Visibility.Visible;
                        tcpPortLabel.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                else// Remote
                {
                    txbComportBaudrate.Visibility = System.Windows.Visibility.Collapsed;
                    comportBaudrateLabel.Visibility = System.Windows.Visibility.Collapsed;
                    SleepModeLabel.Visibility = System.Windows.Visibility.Collapsed;
                    cbSleepMode.Visibility = System.Windows.Visibility.Collapsed;
                    txbIPAddress.Visibility = System.Windows.Visibility.Visible;
                    txbTCPPort.Visibility = System.Windows.Visibility.Visible;
                    tcpPortLabel.Visibility = System.Windows.Visibility.Visible;
                    ipAddressLabel.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }
        private void btnConnect_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                string ipaddress = txbIPAddress.Text;
                string port = txbTCPPort.Text;
                // The displayed text is read rather than the key, so the branches below match on
                // names such as "COM3", "Remote" or "\\.\ATH0".
                string deviceid = cmbDeviceId.Text.ToString();
                string type = "";
                string speed = txbComportBaudrate.Text;
                string connectionDetailsLocal = "";
                string sleepMode = "0";


                // Each of the three checks is a separate if and appends to the same string. With
                // no match the string stays empty and is passed on as it is.
                if (deviceid.ToUpper().Contains("REMOTE"))
                {
                    connectionDetailsLocal = "udt=yes,";
                    type = "serial";
                    connectionDetailsLocal = connectionDetailsLocal + "iotype=" + type + ",connectiondetails=" + ipaddress + ",port=" + port;
                }
                if (deviceid.ToUpper().Contains("COM"))
                {
                    // The IP box is hidden for local transports, so a loopback address is put into
                    // the string instead of its text.
                    ipaddress = "127.0.0.1";
                    type = "serial";

                    int sleepModeIndex = 0;
                    // sleepMode stays "0" unless the value selected in cbSleepMode parses as an integer.
                    if (int.TryParse(sleepmodeOptionID.ValueSelected, NumberStyles.Integer, NumberFormatInfo.CurrentInfo, out sleepModeIndex))
                    {
                        sleepMode = sleepModeIndex.ToString();
                    }

                    connectionDetailsLocal = connectionDetailsLocal + "iotype=" + type + ",connectiondetails=" + deviceid + ",ipaddress=" + ipaddress + ",port=" + port + ",baudrate=" + speed + ",sleepMode=" + sleepMode;
                }
                if (deviceid.ToUpper().Contains("ATH") || deviceid.ToUpper().Contains("QCA"))
                {
                    ipaddress = "127.0.0.1";
                    type = "usb";
                    // USB strings carry no baudrate or sleepMode fields, matching the fields that
                    // are hidden for these devices.
                    connectionDetailsLocal = connectionDetailsLocal + "iotype=" + type + ",connectiondetails=" + deviceid + ",ipaddress=" + ipaddress + ",port=" + port;
                }


                // The steps below run only if this call returns without throwing; an exception
                // skips them, so Connect stays visible and the status bar is left as it was.
                RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.UDTBluetoothTarget.ConnectToDUT(connectionDetailsLocal);
                m_parentToolbar.InitiateMessageSend(RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea.Toolbar, "SHOW_TARGET_CONNECTED_ICON", null);

                string apiLogsFormatted, apiLogsPlain;
                apiLogsFormatted = String.Empty;
                apiLogsPlain = String.Empty;
            
                // Logs are fetched twice, once after the connect call and again after the
                // connection check, and each batch is forwarded to the Activity area.
                RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.UDTBluetoothTarget.GetLastApiLogs(ref apiLogsFormatted, ref apiLogsPlain);
                m_parentToolbar.InitiateMessageSend(RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea.Activity, "ADD_QRCT_MESSAGE", apiLogsFormatted);

                RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.UDTBluetoothTarget.IsDUTConnected();

                // Swapping the buttons leaves only Disconnect available while connected.
                btnConnect.Visibility = System.Windows.Visibility.Collapsed;
                btnDisonnect.Visibility = System.Windows.Visibility.Visible;

                RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.UDTBluetoothTarget.GetLastApiLogs(ref apiLogsFormatted, ref apiLogsPlain);
                m_parentToolbar.InitiateMessageSend(RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea.Activity, "ADD_QRCT_MESSAGE", apiLogsFormatted);

                m_parentToolbar.InitiateMessageSend(RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea.Statusbar, "UDT_BT_ADD_RESOURCEID", "ResourceID : " + connectionDetailsLocal + " : Connected");
                if (deviceid.ToUpper().Contains("COM"))
                {
                    m_parentToolbar.InitiateMessageSend(RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea.Statusbar, "UDT_BT_ADD_SWVERSION", "UART-" + deviceid.ToString());
                }
                else if (deviceid.ToUpper().Contains("REMOTE"))
                {
                    // For Remote, ipaddress still holds the typed address, since only the COM and
                    // USB branches overwrite it.
                    m_parentToolbar.InitiateMessageSend(RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea.Statusbar, "UDT_BT_ADD_SWVERSION", "REMOTE-" + ipaddress.ToString() + ":" + port.ToString());
                }
                else
                {
                    // Reached for any name that is neither COM nor Remote, so ATH/QCA devices are
                    // all labelled "USB".
                    m_parentToolbar.InitiateMessageSend(RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea.Statusbar, "UDT_BT_ADD_SWVERSION", "USB");
                }

                m_parentToolbar.InitiateMessageSend(RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea.Statusbar, "UDT_BT_ADD_CONNECT_METHOD", "Mode: User Defined Transport");

                m_parentToolbar.InitiateMessageSend(RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea.Activity, "ADD_QRCT_MESSAGE", connectionDetailsLocal + ": Connected");
            }
            catch (Exception exp)
            {
                // Any failure in the whole sequence is both logged to the Activity area and shown
                // in a message box.
                m_parentToolbar.InitiateMessageSend(RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea.Activity, "ADD_QRCT_MESSAGE", exp.Message);
                System.Windows.MessageBox.Show(exp.Message);
            }
        }


        private void btnDisonnect_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // If this throws, the buttons and status bar are left unchanged and the error is
                // reported by the catch below.
                RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.UDTBluetoothTarget.DisconnectDUT();
                m_parentToolbar.InitiateMessageSend(RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea.Toolbar, "SHOW_TARGET_DISCONNECTED_ICON", null);
                btnConnect.Visibility = System.Windows.Visibility.Visible;
                btnDisonnect.Visibility = System.Windows.Visibility.Collapsed;

                // Resets the three status-bar entries that btnConnect_Click filled.
                m_parentToolbar.InitiateMessageSend(RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea.Statusbar, "UDT_BT_ADD_RESOURCEID", "ResourceID: Disconnected");
                m_parentToolbar.InitiateMessageSend(RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea.Statusbar, "UDT_BT_ADD_SWVERSION", "---");
                m_parentToolbar.InitiateMessageSend(RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea.Statusbar, "UDT_BT_ADD_CONNECT_METHOD", "Mode: No Device Connected");
            
                string apiLogsFormatted, apiLogsPlain;
                apiLogsFormatted = String.Empty;
                apiLogsPlain = String.Empty;

                // Fetches the log produced by the disconnect call and forwards it, as
                // btnConnect_Click does after connecting.
                RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.UDTBluetoothTarget.GetLastApiLogs(ref apiLogsFormatted, ref apiLogsPlain);
                m_parentToolbar.InitiateMessageSend(RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea.Activity, "ADD_QRCT_MESSAGE", apiLogsFormatted);
            }
            catch (Exception exp)
            {
                m_parentToolbar.InitiateMessageSend(RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea.Activity, "ADD_QRCT_MESSAGE", exp.Message);
                System.Windows.MessageBox.Show(exp.Message);
            }
        }
        #endregion

    }
}
