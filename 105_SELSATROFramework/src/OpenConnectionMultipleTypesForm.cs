/*
 * Shows a dialog where the user picks one connection type (serial, USB, Diag or TCP) and its
 * settings, each on its own tab. The caller sets the supported type list and the public
 * properties, can restore saved values with SetConfiguration, and then shows the form. The Load
 * handler builds the tabs and fills every control from the fields. Switching tabs updates the
 * selected type, and selecting the Diag tab also starts a background port scan. OK copies and
 * checks the current tab's controls into the fields and closes with DialogResult.OK only if every
 * value parses; GetConfiguration then writes the fields out for saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using SELSATRO.Framework;
using QC.QMSLPhone;

using System.Runtime.InteropServices; //needed for 'StrCmpLogicalW'

namespace SELSATRO.Framework
{
    public class OpenConnectionMultipleTypesForm : System.Windows.Forms.Form, IConfigurable
    {
        #region Public API
        //
        // Minimum API for generic use
        //
        public string Title
        {
            get { return this.Text; }
            set { this.Text = value; }
        }
        /// <summary>
        /// Only the types in this list get a tab when the form loads, in list order. It may hold
        /// only SERIAL, USB, DIAG or TCP, because Load looks each entry up in the tab map without
        /// catching a missing key.
        /// </summary>
        public List<ConnectionType> SupportedConnectionTypes
        {
            get { return supportedConnectionTypes; }
            set { supportedConnectionTypes = value; }
        }
        /// <summary>
        /// Set before showing to choose the tab that opens first. Afterwards it holds the tab the
        /// user was on, and it decides which tab's controls the OK button reads.
        /// </summary>
        public ConnectionType SelectedConnectionType
        {
            get { return selectedConnectionType; }
            set { selectedConnectionType = value; }
        }
        /// <summary>
        /// Reads the checkbox directly rather than a field, so the value is only meaningful while
        /// the form's controls exist.
        /// </summary>
        public bool EnableHciInit
        {
            get
            {
                return checkBoxSerialHciInit.Checked;
            }
        }
        public bool EnableInitAt115k
        {
            get
            {
                return checkBoxInitAt115k.Checked;
            }
        }
        //
        // API from original OpenSerialPortForm
        //
        public bool UIEnableInitAt115k
        {
            set
            {
                labelInitAt115k.Visible = value;
                checkBoxInitAt115k.Visible = value;
                labelSerialHciInit.Visible = value;
                checkBoxSerialHciInit.Visible = value;
            }
        }
        /// <summary>
        /// Read once in Load to hide the slave address row. When it is false, OK also skips parsing
        /// the slave address.
        /// </summary>
        public bool SerialShowSlaveAddress
        {
            get
            {
                return serialShowSlaveAddress;
            }
            set
            {
                serialShowSlaveAddress = value;
            }
        }
        public byte SerialSlaveAddress
        {
            get
            {
                return serialSlaveAddress;
            }
            set
            {
                serialSlaveAddress = value;
            }
        }
        public string SerialSelectedPortName
        {
            get
            {
                return serialSelectedPortName;
            }
            set
            {
                serialSelectedPortName = value;
            }
        }
        /// <summary>
        /// Setting this list marks the port names as supplied by the caller. Without that flag,
        /// Load ignores the list and enumerates the system's serial ports instead.
        /// </summary>
        public List<string> SerialDisplayedPortNameList
        {
            set
            {
                serialDisplayedPortNameList = value;
                serialSetDisplayedPortNamesExternally = true;
            }
        }
        public int SerialSelectedDataRate
        {
            get
            {
                return serialSelectedDataRate;
            }
            set
            {
                serialSelectedDataRate = value;
            }
        }
        public int SerialSelectedInitialDataRate
        {
            get
            {
                return serialSelectedInitialDataRate;
            }
            set
            {
                serialSelectedInitialDataRate = value;
            }
        }

        //Boolean to set share connection
        public bool SharedConnectionEnabled
        {
            get
            {
                return sharedConnectionEnabled;
            }
            set
            {
                sharedConnectionEnabled = value;
            }
        }
        /// <summary>
        /// An empty or null list makes Load fall back to its built-in rates, which run from 300 up
        /// to 115200.
        /// </summary>
        public List<int> SerialDisplayedDataRateList
        {
            set
            {
                serialDisplayedDataRateList = value;
            }
        }
        public List<string> SerialFlowControlList
        {
            get { return flowControlList; }
            set { flowControlList = value; }
        }
        /// <summary>
        /// Filled only when OK is pressed on the serial tab, by converting the flow control text.
        /// Saved configuration keeps the display text instead of this enum.
        /// </summary>
        public Handshake SerialSelectedHandShake
        {
            get
            {
                return serialSelectedHandShake;
            }
            set
            {
                serialSelectedHandShake = value;
            }
        }
        //
        // API from original OpenUsbDeviceForm
        //
        public UsbDeviceInfo UsbSelectedDeviceInfo
        {
            get
            {
                return usbSelectedDeviceInfo;
            }
            set
            {
                usbSelectedDeviceInfo = value;
            }
        }
        public List<UsbDeviceInfo> UsbDisplayedDeviceList
        {
            set
            {
                usbDisplayedDeviceList = value;
            }
        }
        //
        // API from TCP
        //
        public string TCPSelectedIPAddress
        {
            get { return tcpSelectedIPAddress; }
            set { tcpSelectedIPAddress = value; }
        }
        public string TCPSelectedPortNumber
        {
            get { return tcpSelectedPortNumber; }
            set { tcpSelectedPortNumber = value; }
        }
        public bool TCPSelectedWillsAndDos
        {
            get { return tcpSelectedWillsAndDos; }
            set { tcpSelectedWillsAndDos = value; }
        }
        public bool TCPSelectedAddProtocolByte
        {
            get { return tcpSelectedAddProtocolByte; }
            set { tcpSelectedAddProtocolByte = value; }
        }
        //
        // API from QPST settings
        //
        public string DiagSelectedPortName
        {
            get
            {
                return diagSelectedPortName;
            }
            set
            {
                diagSelectedPortName = value;
            }
        }
        /// <summary>
        /// The position of each name in this list is the numeric value it converts to, so changing
        /// the order changes which enum value a name selects.
        /// </summary>
        public List<string> DiagLibraryModeList
        {
            get
            {
                return diagLibraryModeList;
            }
        }
        public LibraryModeEnum DiagSelectedLibraryMode
        {
            get
            {
                return diagSelectedLibraryMode;
            }
            set
            {
                diagSelectedLibraryMode = value;
            }
        }
        public List<string> DiagTargetTypeList
        {
            get
            {
                return diagTargetTypeList;
            }
        }
        public Phone.TargetType DiagSelectedTargetType
        {
            get
            {
                return diagSelectedTargetType;
            }
            set
            {
                diagSelectedTargetType = value;
            }
        }
        public List<string> DiagTypeList
        {
            get
            {
                return diagTypeList;
            }
        }
        public Phone.DiagType DiagSelectedDiagType
        {
            get
            {
                return diagSelectedDiagType;
            }
            set
            {
                diagSelectedDiagType = value;
            }
        }
        #endregion

        #region Configuration
        /// <summary>
        /// One instance is kept and filled again on each call, so every call to GetConfiguration
        /// returns the same object with its current values.
        /// </summary>
        private Configuration configuration = new Configuration();
        public Configuration GetConfiguration()
        {
            // The connection type is stored as its integer value. The Diag enums are stored by
            // display name and the USB device by its path, and all three are turned back into
            // objects later in Load or on OK.
            configuration.SetInt("SelectedConnectionType", (int)selectedConnectionType);
            configuration.SetByte("SerialSlaveAddress", serialSlaveAddress);
            configuration.SetString("SerialSelectedPortName", serialSelectedPortName);
            configuration.SetInt("SerialDataRate", serialSelectedDataRate);
            configuration.SetInt("SerialHciInitialDataRate", serialSelectedInitialDataRate);
            configuration.SetString("SerialSelectedHandShake", serialSelectedFlowControl);
            configuration.SetString("UsbSelectedDeviceInfoPath", usbSelectedDeviceInfoPath);
            configuration.SetString("DiagSelectedPortName", diagSelectedPortName);
            configuration.SetString("DiagSelectedLibraryMode", diagSelectedLibraryModeName);
            configuration.SetString("DiagSelectedTargetType", diagSelectedTargetTypeName);
            configuration.SetString("DiagSelectedDiagType", diagSelectedDiagTypeName);
            configuration.SetString("TCPSelectedIPAddress", tcpSelectedIPAddress);
            configuration.SetString("TCPSelectedPortNumber", tcpSelectedPortNumber);
            configuration.SetBool("TCPSelectedWillsAndDos", tcpSelectedWillsAndDos);
            configuration.SetBool("TCPSelectedAddProtocolByte", tcpSelectedAddProtocolByte);
            return configuration;
        }
        public void SetConfiguration(Configuration configuration)
        {
            // Values that are missing or out of range fall back to SERIAL. The range excludes the
            // UNKNOWN and MAXIMUM markers, so a stored 4 becomes TCP while 0 or 7 become SERIAL.
            int selectedConnectionTypeInt = configuration.GetInt
            (
                "SelectedConnectionType",
                (int)ConnectionType.SERIAL
            );
            if ((selectedConnectionTypeInt <= (int)ConnectionType.UNKNOWN)
            || (selectedConnectionTypeInt >= (int)ConnectionType.MAXIMUM))
            {
                selectedConnectionTypeInt = (int)ConnectionType.SERIAL;
            }
            selectedConnectionType = (ConnectionType)selectedConnectionTypeInt;
            serialSlaveAddress = configuration.GetByte
            (
                "SerialSlaveAddress",
                0x00
            );
            serialSelectedPortName = configuration.GetString
            (
                "SerialSelectedPortName",
                "COM1"
            );
            serialSelectedDataRate = configuration.GetInt
            (
                "SerialDataRate",
                defaultDataRate
            );
            serialSelectedInitialDataRate = configuration.GetInt
            (
                "SerialHciInitialDataRate",
                defaultDataRate
            );
            // The handshake is restored only as display text. The Handshake enum is rebuilt from
            // this text when OK is pressed on the serial tab.
            serialSelectedFlowControl = configuration.GetString
            (
                "SerialSelectedHandShake",
                "None"
            );
            usbSelectedDeviceInfoPath = configuration.GetString
            (
                "UsbSelectedDeviceInfoPath",
                ""
            );
            diagSelectedPortName = configuration.GetString
            (
                "DiagSelectedPortName",
                "COM1"
            );
            // The Diag selections are restored only as names. The matching enum values are
            // computed from these names on OK, and the library mode is also computed when the Diag
            // tab is selected.
            diagSelectedLibraryModeName = configuration.GetString
            (
                "DiagSelectedLibraryMode",
                "QMSL Internal"
            );
            diagSelectedTargetTypeName = configuration.GetString
            (
                "DiagSelectedTargetType",
                "MSM/MDM"
            );
            diagSelectedDiagTypeName = configuration.GetString
            (
                "DiagSelectedDiagType",
                "FULL"
            );
            tcpSelectedIPAddress = configuration.GetString
            (
                "TCPSelectedIPAddress",
                "ENTER IP ADDRESS"
            );
            tcpSelectedPortNumber = configuration.GetString
            (
                "TCPSelectedPortNumber",
                "5001"
            );
            tcpSelectedWillsAndDos = configuration.GetBool
            (
                "TCPSelectedWillsAndDos",
                false
            );
            tcpSelectedAddProtocolByte = configuration.GetBool
            (
                "TCPSelectedAddProtocolByte",
                false
            );
        }
        #endregion

        #region Implementation
        #region Serial Member Variables
        /// <summary>
        /// Used as the default for both the data rate and the HCI initial data rate, and as the
        /// last entry of the built-in rate list.
        /// </summary>
        private const int defaultDataRate = 115200;
        private bool enableHciInit = false;
        private bool enableInitAt115k = false;
        private bool serialShowSlaveAddress = false;
        private byte serialSlaveAddress = 0x00;
        private string serialSelectedPortName = "";
        /// <summary>
        /// Stays false until the caller assigns SerialDisplayedPortNameList. While false, Load
        /// replaces the port list with the system's enumerated ports.
        /// </summary>
        private bool serialSetDisplayedPortNamesExternally = false;
        private List<string> serialDisplayedPortNameList = new List<string>();
        private int serialSelectedDataRate = 0;
        private List<int> serialDisplayedDataRateList = new List<int>();
        private int serialSelectedInitialDataRate = 0;
        private bool sharedConnectionEnabled = false;
        private List<string> flowControlList = new List<string>() {};
        //list of supported flow control, populate from outside
        private String serialSelectedFlowControl = "None";
        private Handshake serialSelectedHandShake = Handshake.None;
        #endregion
        #region Usb Member Variables
        private UsbDeviceInfo usbSelectedDeviceInfo;
        /// <summary>
        /// The device is remembered by path so that Load can find the same device again in a
        /// freshly supplied device list.
        /// </summary>
        private string usbSelectedDeviceInfoPath = "";
        private List<UsbDeviceInfo> usbDisplayedDeviceList = new List<UsbDeviceInfo>();
        #endregion
        #region TCP Member Variables
        private string tcpSelectedIPAddress = "";
        private string tcpSelectedPortNumber = "";
        private bool tcpSelectedWillsAndDos = false;
        private bool tcpSelectedAddProtocolByte = false;
        #endregion
        #region Diag Member Variables
        private string diagSelectedPortName = "";
        private List<string> diagLibraryModeList = new List<string>()
        {
            "QMSL Internal",
            "QPST",
        };
        /// <summary>
        /// Has no value from configuration. It is computed from diagSelectedLibraryModeName when OK
        /// is pressed on the Diag tab or when the Diag port scan runs.
        /// </summary>
        private LibraryModeEnum diagSelectedLibraryMode;
        private string diagSelectedLibraryModeName = "QMSL Internal";
        private List<string> diagTargetTypeList = new List<string>()
        {
            "MSM/MDM",
            "APQ",
        };
        private Phone.TargetType diagSelectedTargetType;
        private string diagSelectedTargetTypeName = "MSM/MDM";
        private List<string> diagTypeList = new List<string>()
        {
            "FULL",
            "QDL",
        };
        private Phone.DiagType diagSelectedDiagType;
        private string diagSelectedDiagTypeName = "FULL";
        #endregion

        #region Generic Methods
        //
        // Constructor
        //
        public OpenConnectionMultipleTypesForm()
        {
            InitializeComponent();
            Title = "Open Connection";
            // The two maps mirror each other. Load uses the first to show tabs for the supported
            // types, and the tab change handler uses the second to turn the visible tab back into
            // a connection type.
            connectionTypeToTabPageMap.Add(ConnectionType.SERIAL, tabPageSerial);
            connectionTypeToTabPageMap.Add(ConnectionType.USB, tabPageUsb);
            connectionTypeToTabPageMap.Add(ConnectionType.DIAG, tabPageDiag);
            connectionTypeToTabPageMap.Add(ConnectionType.TCP, tabPageTCP);
            tabPageToConnectionTypeMap.Add(tabPageSerial, ConnectionType.SERIAL);
            tabPageToConnectionTypeMap.Add(tabPageUsb, ConnectionType.USB);
            tabPageToConnectionTypeMap.Add(tabPageDiag, ConnectionType.DIAG);
            tabPageToConnectionTypeMap.Add(tabPageTCP, ConnectionType.TCP);
            // Hides the 115k and HCI init rows until the caller asks for them.
            UIEnableInitAt115k = false;
        }
        #endregion
        #region Form Event Handlers
        //
        // Event Handlers
        //
        private void OpenConnectionMultipleTypesForm_Load(object sender, EventArgs e)
        {
            // Removes the designer's four tabs and adds back only the supported ones, so
            // unsupported types cannot be chosen.
            tabControl.TabPages.Clear();
            foreach (ConnectionType connectionType in supportedConnectionTypes)
            {
                tabControl.TabPages.Add(connectionTypeToTabPageMap[connectionType]);
            }
            try
            {
                // If the selected type has no tab, the exception is swallowed and the tab control
                // keeps its default selection.
                tabControl.SelectedTab = connectionTypeToTabPageMap[selectedConnectionType];
            }
            catch (KeyNotFoundException)
            {
                // Do nothing
            }
            //
            // Serial tab
            //
            toolStripStatusLabel.Text = "";
            toolStripStatusLabel.ForeColor = System.Drawing.Color.Red;
            if (serialShowSlaveAddress == false)
            {
                labelSerialSlaveAddress.Visible = false;
                textBoxSerialSlaveAddress.Visible = false;
            }
            // Shows the address as two upper-case hex digits, e.g. 10 becomes "0A". OK parses it
            // back in base 16.
            textBoxSerialSlaveAddress.Text = serialSlaveAddress.ToString("X2");
            //Populate Serial Port Names passed in from the factory and sort it
            if ((serialDisplayedPortNameList == null)
            || (serialDisplayedPortNameList.Count == 0)
            || (serialSetDisplayedPortNamesExternally == false))
            {
                //displaying  all serial ports names in case none are supplied
                serialDisplayedPortNameList =  new List<string>(System.IO.Ports.SerialPort.GetPortNames());
                // Sorts using Windows' natural order, which compares runs of digits as numbers, so
                // COM2 comes before COM10 rather than after it.
                serialDisplayedPortNameList.Sort(delegate(string s1, string s2)
                {
                    return StrCmpLogicalW(s1, s2);
                });
            }
            comboBoxSerialPortNames.Items.Clear();
            foreach (string displayedPortName in serialDisplayedPortNameList)
            {
                comboBoxSerialPortNames.Items.Add(displayedPortName);
            }
            // Selects the saved port only if that exact name is in the list; otherwise no item is
            // selected.
            comboBoxSerialPortNames.SelectedItem = serialSelectedPortName;
            if ((serialDisplayedDataRateList == null) || (serialDisplayedDataRateList.Count == 0))
            {
                serialDisplayedDataRateList = new List<int>() { 300, 1200, 2400, 4800, 9600, 19200, 38400, 57600, defaultDataRate };
            }
            comboBoxSerialDataRate.Items.Clear();
            foreach (int displayedDataRate in serialDisplayedDataRateList)
            {
                comboBoxSerialDataRate.Items.Add(displayedDataRate);
            }
            // Writes the saved rate as text into the editable box, so a rate missing from the list
            // can still be shown and later parsed on OK.
            comboBoxSerialDataRate.SelectedText = serialSelectedDataRate.ToString();

            comboBoxFlowControl.Items.Clear();
            if (this.SerialFlowControlList == null || this.SerialFlowControlList.Count == 0)
            {
                // adding default values
                this.SerialFlowControlList = new List<string>() {"None", "Hardware", "XOnXOff", "HardwareXOnXOff"};
            }
            foreach (string flowControl in this.SerialFlowControlList)
            {
                this.comboBoxFlowControl.Items.Add(flowControl);
            }
            this.comboBoxFlowControl.SelectedText = this.serialSelectedFlowControl;
            comboBoxSerialInitialDataRate.Items.Clear();
            foreach (int displayedDataRate in serialDisplayedDataRateList)
            {
                comboBoxSerialInitialDataRate.Items.Add(displayedDataRate);
            }
            // The initial rate combo is hidden until HCI Init is checked, but it is filled now so
            // it is ready when it is shown.
            comboBoxSerialInitialDataRate.Text = serialSelectedInitialDataRate.ToString();
            //
            // Usb tab
            //
            comboBoxUsbDevices.Items.Clear();
            foreach (UsbDeviceInfo usbDisplayedDevice in usbDisplayedDeviceList)
            {
                comboBoxUsbDevices.Items.Add(usbDisplayedDevice);
                // Reselects the device whose path matches the one saved from the previous session.
                // If no path matches, nothing is selected, and OK then asks the user to pick a
                // device.
                if (usbDisplayedDevice.path == usbSelectedDeviceInfoPath)
                {
                    comboBoxUsbDevices.SelectedItem = usbDisplayedDevice;
                }
            }
            //
            // Diag tab
            //
            comboBoxDiagPortNames.Items.Clear();
            // Starts the Diag port list with the same serial port names. IdentifyDiagPorts
            // replaces these once its scan finishes.
            foreach (string displayedPortName in serialDisplayedPortNameList)
            {
                comboBoxDiagPortNames.Items.Add(displayedPortName);
            }
            comboBoxDiagPortNames.SelectedItem = diagSelectedPortName;
            comboBoxDiagLibraryMode.Items.Clear();
            foreach (string LibraryMode in diagLibraryModeList)
            {
                comboBoxDiagLibraryMode.Items.Add(LibraryMode);
            }
            comboBoxDiagLibraryMode.SelectedItem = diagSelectedLibraryModeName;
            comboBoxDiagTargetType.Items.Clear();
            foreach (string LibraryMode in diagTargetTypeList)
            {
                comboBoxDiagTargetType.Items.Add(LibraryMode);
            }
            comboBoxDiagTargetType.SelectedItem = diagSelectedTargetTypeName;
            comboBoxDiagType.Items.Clear();
            foreach (string diagType in diagTypeList)
            {
                comboBoxDiagType.Items.Add(diagType);
            }
            comboBoxDiagType.SelectedItem = diagSelectedDiagTypeName;

            //
            // TCP tab
            //
            tbTCPIPAddress.Text = TCPSelectedIPAddress;
            tbTCPPortNumber.Text = TCPSelectedPortNumber;
            cbAddProtocolByte.Checked = TCPSelectedAddProtocolByte;
            cbTelnetWillsAndDos.Checked = TCPSelectedWillsAndDos;
        }
        /// <summary>
        /// Runs on every tab change. A tab missing from the map sets UNKNOWN, and OK then cancels
        /// with a message for that type.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab == null)
            {
                return;
            }
            try
            {
                selectedConnectionType = tabPageToConnectionTypeMap[tabControl.SelectedTab];
            }
            catch (KeyNotFoundException)
            {
                selectedConnectionType = ConnectionType.UNKNOWN;
            }
            if (selectedConnectionType == ConnectionType.DIAG)
            {
                // Each visit to the Diag tab starts a new scan thread, so the port list is
                // refreshed every time the tab is selected.
                new Thread(IdentifyDiagPorts).Start();
            }
        }
        /// <summary>
        /// Dispatches to the handler for the current tab. Each handler either shows an error in the
        /// status strip and leaves the dialog open, or closes it with OK.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (selectedConnectionType == ConnectionType.SERIAL)
            {
                buttonOK_Click_SerialTab();
                return;
            }
            if (selectedConnectionType == ConnectionType.USB)
            {
                buttonOK_Click_UsbTab();
                return;
            }
            if (selectedConnectionType == ConnectionType.DIAG)
            {
                buttonOK_Click_DiagTab();
                return;
            }
            if (selectedConnectionType == ConnectionType.TCP)
            {
                buttonOK_Click_TCPTab();
                return;
            }
            MessageBox.Show("Unsupported connection type selected: " + selectedConnectionType.ToString());
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        private void buttonOK_Click_SerialTab()
        {
            // Validation runs in the order of the fields on the tab, and the first failure stops
            // it. Fields that were already parsed keep their new values even when a later field
            // fails.
            if (serialShowSlaveAddress)
            {
                try
                {
                    // Parses the text as hex, e.g. "1A" becomes 26. Text over FF or containing
                    // non-hex characters throws and is reported as an invalid slave address.
                    serialSlaveAddress = Convert.ToByte(textBoxSerialSlaveAddress.Text, 16);
                }
                catch (Exception)
                {
                    toolStripStatusLabel.Text = "Invalid slave address";
                    return;
                }
            }
            try
            {
                serialSelectedPortName = comboBoxSerialPortNames.Text;
            }
            catch (Exception)
            {
                toolStripStatusLabel.Text = "Select a port name from the list";
                return;
            }
            if (String.IsNullOrWhiteSpace(serialSelectedPortName))
            {
                toolStripStatusLabel.Text = "Select a port name from the list";
                return;
            }
            try
            {
                serialSelectedDataRate = Convert.ToInt32(comboBoxSerialDataRate.Text);
            }
            catch (Exception)
            {
                toolStripStatusLabel.Text = "Invalid data rate";
                return;
            }
            // The initial rate is parsed only while its combo is visible, which is only while HCI
            // Init is checked. When it is hidden, the earlier value is kept.
            if (comboBoxSerialInitialDataRate.Visible)
            {
                try
                {
                    serialSelectedInitialDataRate = Convert.ToInt32(comboBoxSerialInitialDataRate.Text);
                }
                catch (Exception)
                {
                    toolStripStatusLabel.Text = "Invalid initial data rate";
                    return;
                }
            }
            try
            {
                serialSelectedFlowControl = comboBoxFlowControl.Text;
                // Text that names no Handshake member makes Enum.Parse throw, and the catch
                // reports it as an invalid handshake.
                serialSelectedHandShake = GetHandShakeFromString(comboBoxFlowControl.Text);
            }
            catch (Exception)
            {
                toolStripStatusLabel.Text = "Invalid handshake selection";
                return;
            }

            if (this.checkBoxSharedPort.CheckState == CheckState.Checked)
            {
                this.sharedConnectionEnabled = true;
            }
            else
            {
                this.sharedConnectionEnabled = false;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Maps display names onto the Handshake enum by text substitution. "Hardware" becomes
        /// RequestToSend and "HardwareXOnXOff" becomes RequestToSendXOnXOff, while "None" and
        /// "XOnXOff" already match member names.
        /// </summary>
        public Handshake GetHandShakeFromString(String value)
        {
            // all these values can be parsed and converted to Handshake enum types directly except HardwareXOnXOff.
            // we support Hardware flow control but the serial port enum defines it as requesttosend. This is fixing that.
            String parseStr = value.Replace("Hardware", "RequestToSend");
            Handshake handShake = (Handshake) Enum.Parse(typeof(Handshake), parseStr);
            return handShake;
        }
        private void buttonOK_Click_UsbTab()
        {
            if (comboBoxUsbDevices.SelectedItem == null)
            {
                toolStripStatusLabel.Text = "Select a device from the list";
                return;
            }
            // The combo holds the UsbDeviceInfo objects themselves, so the selection can be cast
            // back directly. Only its path is kept for saving.
            usbSelectedDeviceInfo = (UsbDeviceInfo)comboBoxUsbDevices.SelectedItem;
            usbSelectedDeviceInfoPath = usbSelectedDeviceInfo.path;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        private void buttonOK_Click_DiagTab()
        {
            try
            {
                diagSelectedPortName = comboBoxDiagPortNames.Text;
            }
            catch (Exception)
            {
                toolStripStatusLabel.Text = "Select a port name from the list";
                return;
            }
            if (String.IsNullOrWhiteSpace(diagSelectedPortName))
            {
                toolStripStatusLabel.Text = "Select a port name from the list";
                return;
            }
            // Each Diag name is converted by its position in the matching list, so the three
            // conversions depend on those list orders matching the enum numbering.
            try
            {
                diagSelectedLibraryModeName = comboBoxDiagLibraryMode.Text;
                diagSelectedLibraryMode = GetLibraryModeFromString(diagSelectedLibraryModeName);
            }
            catch (Exception)
            {
                toolStripStatusLabel.Text = "Invalid library mode selection";
                return;
            }
            try
            {
                diagSelectedTargetTypeName = comboBoxDiagTargetType.Text;
                diagSelectedTargetType = GetTargetTypeFromString(diagSelectedTargetTypeName);
            }
            catch (Exception)
            {
                toolStripStatusLabel.Text = "Invalid target type selection";
                return;
            }
            try
            {
                diagSelectedDiagTypeName = comboBoxDiagType.Text;
                diagSelectedDiagType = GetDiagTypeFromString(diagSelectedDiagTypeName);
            }
            catch (Exception)
            {
                toolStripStatusLabel.Text = "Invalid diag type selection";
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonOK_Click_TCPTab()
        {
            // The shared flag is forced off here because only the serial tab reads the shared
            // checkbox.
            sharedConnectionEnabled = false; //TCP doesn't support QMSL share for now
            try
            {
                TCPSelectedIPAddress = tbTCPIPAddress.Text;
            }
            catch (Exception)
            {
                toolStripStatusLabel.Text = "Select a port name from the list";
                return;
            }
            if (String.IsNullOrWhiteSpace(TCPSelectedIPAddress))
            {
                toolStripStatusLabel.Text = "Select a port name from the list";
                return;
            }
            try
            {
                // The port number is stored exactly as typed, as text, and is not parsed here.
                TCPSelectedPortNumber = tbTCPPortNumber.Text;
            }
            catch (Exception)
            {
                toolStripStatusLabel.Text = "Invalid library mode selection";
                return;

            }
            TCPSelectedWillsAndDos = cbTelnetWillsAndDos.Checked;
            TCPSelectedAddProtocolByte = cbAddProtocolByte.Checked;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Turns a name into its index in the list and parses that index as a numeric enum string.
        /// For example, "QPST" is at index 1, becomes "1", and yields the LibraryModeEnum member
        /// with value 1.
        /// </summary>
        private LibraryModeEnum GetLibraryModeFromString(string value)
        {
            return (LibraryModeEnum)Enum.Parse(typeof(LibraryModeEnum), diagLibraryModeList.IndexOf(value).ToString());
        }
        /// <summary>
        /// Uses the same index-to-enum conversion on the target type list, so "APQ" becomes the
        /// Phone.TargetType value 1.
        /// </summary>
        private Phone.TargetType GetTargetTypeFromString(string value)
        {
            return (Phone.TargetType)Enum.Parse(typeof(Phone.TargetType), diagTargetTypeList.IndexOf(value).ToString());
        }
        /// <summary>
        /// Uses the same index-to-enum conversion on the diag type list, so "QDL" becomes the
        /// Phone.DiagType value 1.
        /// </summary>
        private Phone.DiagType GetDiagTypeFromString(string value)
        {
            return (Phone.DiagType)Enum.Parse(typeof(Phone.DiagType), diagTypeList.IndexOf(value).ToString());
        }
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// A shared connection cannot use either init option. Checking it clears and locks both
        /// init checkboxes, and unchecking it unlocks them without checking them again.
        /// </summary>
        private void checkBoxSharedPort_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxSharedPort.CheckState == CheckState.Checked)
            {
                checkBoxInitAt115k.CheckState = CheckState.Unchecked;
                checkBoxInitAt115k.Enabled = false;
                checkBoxSerialHciInit.CheckState = CheckState.Unchecked;
                checkBoxSerialHciInit.Enabled = false;
            }
            else
            {
                checkBoxInitAt115k.Enabled = true;
                checkBoxSerialHciInit.Enabled = true;
            }
        }
        /// <summary>
        /// Runs on a worker thread and reads the last saved library mode name, not the combo's
        /// current text. The library is asked for Diag-capable ports, and the result is handed to
        /// the UI thread.
        /// </summary>
        private void IdentifyDiagPorts()
        {
            // Resolve library mode from name
            diagSelectedLibraryMode = GetLibraryModeFromString(diagSelectedLibraryModeName);
            //through out the serial port types looking for the diag connection
            string[] diagPortNames = ConnectionDiag.GetPortNames
            (
                diagSelectedLibraryMode,
                // This is a WAG, just needs to be plural
                serialDisplayedPortNameList.Count
            );
            if (diagPortNames != null)
            {
                try
                {
                    // The combo box is updated on the UI thread.
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                        // The form may have closed between the post and this callback, so the
                        // controls must not be touched.
                        if (this.IsDisposed)
                        {
                            return;
                        }
                        // Replaces the port names but does not set a selection, so the user picks
                        // again from the new list.
                        comboBoxDiagPortNames.Items.Clear();
                        foreach (string LibraryMode in diagPortNames)
                        {
                            comboBoxDiagPortNames.Items.Add(LibraryMode);
                        }
                    });
                }
                catch (InvalidOperationException)
                {
                    // The form has closed, so there is no list to update.
                }
            }
        }
        /// <summary>
        /// HCI Init and Init at 115k are mutually exclusive. Unchecking the other box raises its
        /// handler, but that handler then finds only one box checked and changes nothing else.
        /// </summary>
        private void checkBoxSerialHciInit_CheckedChanged(object sender, EventArgs e)
        {
            if (((checkBoxSerialHciInit.Checked == true)
            && (checkBoxInitAt115k.Checked == true)))
            {
                //make sure checkboxes aren't checked together
                checkBoxInitAt115k.Checked = false;
            }
            // Shows the initial data rate row only while HCI Init is checked. That visibility also
            // decides whether OK parses the initial rate.
            if (checkBoxSerialHciInit.Checked == true)
            {
                labelInitialBaudRate.Visible = true;
                comboBoxSerialInitialDataRate.Visible = true;
            }
            else
            {
                labelInitialBaudRate.Visible = false;
                comboBoxSerialInitialDataRate.Visible = false;
            }
        }
        /// <summary>
        /// Mirrors the HCI handler: checking 115k while HCI Init is checked unchecks HCI Init,
        /// whose handler then hides the initial rate row.
        /// </summary>
        private void checkBoxInitAt115k_CheckedChanged(object sender, EventArgs e)
        {
            if (((checkBoxSerialHciInit.Checked == true)
            && (checkBoxInitAt115k.Checked == true)))
            {
                //make sure checkboxes aren't checked together
                checkBoxSerialHciInit.Checked = false;
            }
        }
        #endregion

        /// <summary>
        /// Any failure while opening the link is caught and reported in a message box, so a click
        /// cannot end the dialog with an exception.
        /// </summary>
        private void SerialPortSettingsLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                VisitLink();
            }
            catch (System.Exception)
            {
                System.Windows.Forms.MessageBox.Show("Unable to open link that was clicked.");
            }
        }

        /// <summary>
        /// Marks the link as visited and then asks the shell to open its address in the default
        /// browser.
        /// </summary>
        private void VisitLink()
        {
            // Change the color of the link text by setting LinkVisited
            // to true.
            SerialPortSettingsLinkLabel.LinkVisited = true;
            //Call the Process.Start method to open the default browser
            //with a URL:
            System.Diagnostics.Process.Start("http://wiki.example/Recommended_Serial_Port_Settings_in_case_of_Low_Throughput");
        }

        /// <summary>
        /// Windows' natural string comparison, which treats runs of digits as numbers. Load uses it
        /// to sort port names.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        public static extern int StrCmpLogicalW(string psz1, string psz2);

        #region Implementation Details
        #region Types
        /// <summary>
        /// UNKNOWN and MAXIMUM mark the ends of the valid range checked by SetConfiguration. Serial
        /// and Diag are aliases that share the values of SERIAL and DIAG.
        /// </summary>
        public enum ConnectionType
        {
            UNKNOWN = 0,
            SERIAL,
            USB,
            DIAG,
            TCP,
            MAXIMUM,
            Serial = SERIAL, Diag = DIAG,
        };
        #endregion

        #region Form Functions
        /// <summary>
        /// Disposes the components container when one exists, then lets the base Form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private List<ConnectionType> supportedConnectionTypes = new List<ConnectionType>();
        private ConnectionType selectedConnectionType = ConnectionType.SERIAL;
        private Dictionary<ConnectionType, TabPage> connectionTypeToTabPageMap = new Dictionary<ConnectionType, TabPage>();
        private Dictionary<TabPage, ConnectionType> tabPageToConnectionTypeMap = new Dictionary<TabPage, ConnectionType>();
        #endregion

        #region Designer Code
        /// <summary>
        /// Creates all four tab pages and their controls and wires up the event handlers. Load
        /// later removes the tab pages for unsupported types, and it overwrites the TCP text boxes'
        /// sample values with the configured ones.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageSerial = new System.Windows.Forms.TabPage();
            this.checkBoxSerialHciInit = new System.Windows.Forms.CheckBox();
            this.labelSerialHciInit = new System.Windows.Forms.Label();
            this.comboBoxSerialInitialDataRate = new System.Windows.Forms.ComboBox();
            this.labelInitialBaudRate = new System.Windows.Forms.Label();
            this.checkBoxSharedPort = new System.Windows.Forms.CheckBox();
            this.labelInitAt115k = new System.Windows.Forms.Label();
            this.checkBoxInitAt115k = new System.Windows.Forms.CheckBox();
            this.comboBoxFlowControl = new System.Windows.Forms.ComboBox();
            this.comboBoxSerialDataRate = new System.Windows.Forms.ComboBox();
            this.comboBoxSerialPortNames = new System.Windows.Forms.ComboBox();
            this.textBoxSerialSlaveAddress = new System.Windows.Forms.TextBox();
            this.labelFlowControl = new System.Windows.Forms.Label();
            this.labelSerialPortName = new System.Windows.Forms.Label();
            this.labelSerialDataRate = new System.Windows.Forms.Label();
            this.labelSerialSlaveAddress = new System.Windows.Forms.Label();
            this.tabPageUsb = new System.Windows.Forms.TabPage();
            this.comboBoxUsbDevices = new System.Windows.Forms.ComboBox();
            this.labelUsbDevice = new System.Windows.Forms.Label();
            this.tabPageDiag = new System.Windows.Forms.TabPage();
            this.comboBoxDiagPortNames = new System.Windows.Forms.ComboBox();
            this.comboBoxDiagLibraryMode = new System.Windows.Forms.ComboBox();
            this.comboBoxDiagTargetType = new System.Windows.Forms.ComboBox();
            this.comboBoxDiagType = new System.Windows.Forms.ComboBox();
            this.labelDiagPortName = new System.Windows.Forms.Label();
            this.labelDiagLibraryMode = new System.Windows.Forms.Label();
            this.labelDiagTargetType = new System.Windows.Forms.Label();
            this.labelDiagType = new System.Windows.Forms.Label();
            this.tabPageTCP = new System.Windows.Forms.TabPage();
            this.cbAddProtocolByte = new System.Windows.Forms.CheckBox();
            this.cbTelnetWillsAndDos = new System.Windows.Forms.CheckBox();
            this.tbTCPPortNumber = new System.Windows.Forms.TextBox();
            this.tbTCPIPAddress = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.SerialPortSettingsLinkLabel = new System.Windows.Forms.LinkLabel();
            this.tabControl.SuspendLayout();
            this.tabPageSerial.SuspendLayout();
            this.tabPageUsb.SuspendLayout();
            this.tabPageDiag.SuspendLayout();
            this.tabPageTCP.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl.Controls.Add(this.tabPageSerial);
            this.tabControl.Controls.Add(this.tabPageUsb);
            this.tabControl.Controls.Add(this.tabPageDiag);
            this.tabControl.Controls.Add(this.tabPageTCP);
            this.tabControl.Location = new System.Drawing.Point(0, 3);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(308, 237);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPageSerial
            // 
            this.tabPageSerial.Controls.Add(this.SerialPortSettingsLinkLabel);
            this.tabPageSerial.Controls.Add(this.checkBoxSerialHciInit);
            this.tabPageSerial.Controls.Add(this.labelSerialHciInit);
            this.tabPageSerial.Controls.Add(this.comboBoxSerialInitialDataRate);
            this.tabPageSerial.Controls.Add(this.labelInitialBaudRate);
            this.tabPageSerial.Controls.Add(this.checkBoxSharedPort);
            this.tabPageSerial.Controls.Add(this.labelInitAt115k);
            this.tabPageSerial.Controls.Add(this.checkBoxInitAt115k);
            this.tabPageSerial.Controls.Add(this.comboBoxFlowControl);
            this.tabPageSerial.Controls.Add(this.comboBoxSerialDataRate);
            this.tabPageSerial.Controls.Add(this.comboBoxSerialPortNames);
            this.tabPageSerial.Controls.Add(this.textBoxSerialSlaveAddress);
            this.tabPageSerial.Controls.Add(this.labelFlowControl);
            this.tabPageSerial.Controls.Add(this.labelSerialPortName);
            this.tabPageSerial.Controls.Add(this.labelSerialDataRate);
            this.tabPageSerial.Controls.Add(this.labelSerialSlaveAddress);
            this.tabPageSerial.Location = new System.Drawing.Point(4, 25);
            this.tabPageSerial.Name = "tabPageSerial";
            this.tabPageSerial.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSerial.Size = new System.Drawing.Size(300, 208);
            this.tabPageSerial.TabIndex = 0;
            this.tabPageSerial.Text = "Serial";
            this.tabPageSerial.UseVisualStyleBackColor = true;
            // 
            // checkBoxSerialHciInit
            // 
            this.checkBoxSerialHciInit.AutoSize = true;
            this.checkBoxSerialHciInit.Location = new System.Drawing.Point(109, 146);
            this.checkBoxSerialHciInit.Name = "checkBoxSerialHciInit";
            this.checkBoxSerialHciInit.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSerialHciInit.TabIndex = 11;
            this.checkBoxSerialHciInit.UseVisualStyleBackColor = true;
            this.checkBoxSerialHciInit.CheckedChanged += new System.EventHandler(this.checkBoxSerialHciInit_CheckedChanged);
            // 
            // labelSerialHciInit
            // 
            this.labelSerialHciInit.AutoSize = true;
            this.labelSerialHciInit.Location = new System.Drawing.Point(8, 146);
            this.labelSerialHciInit.Name = "labelSerialHciInit";
            this.labelSerialHciInit.Size = new System.Drawing.Size(42, 13);
            this.labelSerialHciInit.TabIndex = 10;
            this.labelSerialHciInit.Text = "HCI Init";
            // 
            // comboBoxSerialInitialDataRate
            // 
            this.comboBoxSerialInitialDataRate.FormattingEnabled = true;
            this.comboBoxSerialInitialDataRate.Location = new System.Drawing.Point(103, 166);
            this.comboBoxSerialInitialDataRate.Name = "comboBoxSerialInitialDataRate";
            this.comboBoxSerialInitialDataRate.Size = new System.Drawing.Size(121, 21);
            this.comboBoxSerialInitialDataRate.TabIndex = 9;
            this.comboBoxSerialInitialDataRate.Visible = false;
            // 
            // labelInitialBaudRate
            // 
            this.labelInitialBaudRate.AutoSize = true;
            this.labelInitialBaudRate.Location = new System.Drawing.Point(8, 169);
            this.labelInitialBaudRate.Name = "labelInitialBaudRate";
            this.labelInitialBaudRate.Size = new System.Drawing.Size(83, 13);
            this.labelInitialBaudRate.TabIndex = 4;
            this.labelInitialBaudRate.Text = "Initial Data Rate";
            this.labelInitialBaudRate.Visible = false;
            // 
            // checkBoxSharedPort
            // 
            this.checkBoxSharedPort.AutoSize = true;
            this.checkBoxSharedPort.Location = new System.Drawing.Point(180, 121);
            this.checkBoxSharedPort.Name = "checkBoxSharedPort";
            this.checkBoxSharedPort.Size = new System.Drawing.Size(117, 17);
            this.checkBoxSharedPort.TabIndex = 8;
            this.checkBoxSharedPort.Text = "Shared Connection";
            this.checkBoxSharedPort.UseVisualStyleBackColor = true;
            this.checkBoxSharedPort.CheckedChanged += new System.EventHandler(this.checkBoxSharedPort_CheckedChanged);
            // 
            // labelInitAt115k
            // 
            this.labelInitAt115k.AutoSize = true;
            this.labelInitAt115k.Location = new System.Drawing.Point(8, 123);
            this.labelInitAt115k.Name = "labelInitAt115k";
            this.labelInitAt115k.Size = new System.Drawing.Size(95, 13);
            this.labelInitAt115k.TabIndex = 7;
            this.labelInitAt115k.Text = "Init @ 115k [NVM]";
            this.labelInitAt115k.Visible = false;
            // 
            // checkBoxInitAt115k
            // 
            this.checkBoxInitAt115k.AutoSize = true;
            this.checkBoxInitAt115k.Location = new System.Drawing.Point(109, 122);
            this.checkBoxInitAt115k.Name = "checkBoxInitAt115k";
            this.checkBoxInitAt115k.Size = new System.Drawing.Size(15, 14);
            this.checkBoxInitAt115k.TabIndex = 6;
            this.checkBoxInitAt115k.UseVisualStyleBackColor = true;
            this.checkBoxInitAt115k.Visible = false;
            this.checkBoxInitAt115k.CheckedChanged += new System.EventHandler(this.checkBoxInitAt115k_CheckedChanged);
            // 
            // comboBoxFlowControl
            // 
            this.comboBoxFlowControl.FormattingEnabled = true;
            this.comboBoxFlowControl.Location = new System.Drawing.Point(103, 92);
            this.comboBoxFlowControl.Name = "comboBoxFlowControl";
            this.comboBoxFlowControl.Size = new System.Drawing.Size(121, 21);
            this.comboBoxFlowControl.TabIndex = 5;
            // 
            // comboBoxSerialDataRate
            // 
            this.comboBoxSerialDataRate.FormattingEnabled = true;
            this.comboBoxSerialDataRate.Location = new System.Drawing.Point(103, 65);
            this.comboBoxSerialDataRate.Name = "comboBoxSerialDataRate";
            this.comboBoxSerialDataRate.Size = new System.Drawing.Size(121, 21);
            this.comboBoxSerialDataRate.TabIndex = 5;
            // 
            // comboBoxSerialPortNames
            // 
            this.comboBoxSerialPortNames.FormattingEnabled = true;
            this.comboBoxSerialPortNames.Location = new System.Drawing.Point(103, 38);
            this.comboBoxSerialPortNames.Name = "comboBoxSerialPortNames";
            this.comboBoxSerialPortNames.Size = new System.Drawing.Size(121, 21);
            this.comboBoxSerialPortNames.TabIndex = 3;
            // 
            // textBoxSerialSlaveAddress
            // 
            this.textBoxSerialSlaveAddress.Location = new System.Drawing.Point(103, 12);
            this.textBoxSerialSlaveAddress.Name = "textBoxSerialSlaveAddress";
            this.textBoxSerialSlaveAddress.Size = new System.Drawing.Size(50, 20);
            this.textBoxSerialSlaveAddress.TabIndex = 1;
            // 
            // labelFlowControl
            // 
            this.labelFlowControl.AutoSize = true;
            this.labelFlowControl.Location = new System.Drawing.Point(8, 95);
            this.labelFlowControl.Name = "labelFlowControl";
            this.labelFlowControl.Size = new System.Drawing.Size(65, 13);
            this.labelFlowControl.TabIndex = 4;
            this.labelFlowControl.Text = "&Flow Control";
            // 
            // labelSerialPortName
            // 
            this.labelSerialPortName.AutoSize = true;
            this.labelSerialPortName.Location = new System.Drawing.Point(8, 41);
            this.labelSerialPortName.Name = "labelSerialPortName";
            this.labelSerialPortName.Size = new System.Drawing.Size(57, 13);
            this.labelSerialPortName.TabIndex = 2;
            this.labelSerialPortName.Text = "&Port Name";
            // 
            // labelSerialDataRate
            // 
            this.labelSerialDataRate.AutoSize = true;
            this.labelSerialDataRate.Location = new System.Drawing.Point(8, 68);
            this.labelSerialDataRate.Name = "labelSerialDataRate";
            this.labelSerialDataRate.Size = new System.Drawing.Size(56, 13);
            this.labelSerialDataRate.TabIndex = 4;
            this.labelSerialDataRate.Text = "Data &Rate";
            // 
            // labelSerialSlaveAddress
            // 
            this.labelSerialSlaveAddress.AutoSize = true;
            this.labelSerialSlaveAddress.Location = new System.Drawing.Point(8, 15);
            this.labelSerialSlaveAddress.Name = "labelSerialSlaveAddress";
            this.labelSerialSlaveAddress.Size = new System.Drawing.Size(89, 13);
            this.labelSerialSlaveAddress.TabIndex = 0;
            this.labelSerialSlaveAddress.Text = "Slave &Address 0x";
            // 
            // tabPageUsb
            // 
            this.tabPageUsb.Controls.Add(this.comboBoxUsbDevices);
            this.tabPageUsb.Controls.Add(this.labelUsbDevice);
            this.tabPageUsb.Location = new System.Drawing.Point(4, 25);
            this.tabPageUsb.Name = "tabPageUsb";
            this.tabPageUsb.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUsb.Size = new System.Drawing.Size(300, 193);
            this.tabPageUsb.TabIndex = 1;
            this.tabPageUsb.Text = "USB";
            this.tabPageUsb.UseVisualStyleBackColor = true;
            // 
            // comboBoxUsbDevices
            // 
            this.comboBoxUsbDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUsbDevices.FormattingEnabled = true;
            this.comboBoxUsbDevices.Location = new System.Drawing.Point(103, 38);
            this.comboBoxUsbDevices.Name = "comboBoxUsbDevices";
            this.comboBoxUsbDevices.Size = new System.Drawing.Size(179, 21);
            this.comboBoxUsbDevices.TabIndex = 1;
            // 
            // labelUsbDevice
            // 
            this.labelUsbDevice.AutoSize = true;
            this.labelUsbDevice.Location = new System.Drawing.Point(8, 41);
            this.labelUsbDevice.Name = "labelUsbDevice";
            this.labelUsbDevice.Size = new System.Drawing.Size(66, 13);
            this.labelUsbDevice.TabIndex = 0;
            this.labelUsbDevice.Text = "USB &Device";
            // 
            // tabPageDiag
            // 
            this.tabPageDiag.Controls.Add(this.comboBoxDiagPortNames);
            this.tabPageDiag.Controls.Add(this.comboBoxDiagLibraryMode);
            this.tabPageDiag.Controls.Add(this.comboBoxDiagTargetType);
            this.tabPageDiag.Controls.Add(this.comboBoxDiagType);
            this.tabPageDiag.Controls.Add(this.labelDiagPortName);
            this.tabPageDiag.Controls.Add(this.labelDiagLibraryMode);
            this.tabPageDiag.Controls.Add(this.labelDiagTargetType);
            this.tabPageDiag.Controls.Add(this.labelDiagType);
            this.tabPageDiag.Location = new System.Drawing.Point(4, 25);
            this.tabPageDiag.Name = "tabPageDiag";
            this.tabPageDiag.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDiag.Size = new System.Drawing.Size(300, 193);
            this.tabPageDiag.TabIndex = 2;
            this.tabPageDiag.Text = "Diag";
            this.tabPageDiag.UseVisualStyleBackColor = true;
            // 
            // comboBoxDiagPortNames
            // 
            this.comboBoxDiagPortNames.FormattingEnabled = true;
            this.comboBoxDiagPortNames.Location = new System.Drawing.Point(103, 38);
            this.comboBoxDiagPortNames.Name = "comboBoxDiagPortNames";
            this.comboBoxDiagPortNames.Size = new System.Drawing.Size(121, 21);
            this.comboBoxDiagPortNames.TabIndex = 1;
            // 
            // comboBoxDiagLibraryMode
            // 
            this.comboBoxDiagLibraryMode.FormattingEnabled = true;
            this.comboBoxDiagLibraryMode.Location = new System.Drawing.Point(103, 65);
            this.comboBoxDiagLibraryMode.Name = "comboBoxDiagLibraryMode";
            this.comboBoxDiagLibraryMode.Size = new System.Drawing.Size(121, 21);
            this.comboBoxDiagLibraryMode.TabIndex = 3;
            // 
            // comboBoxDiagTargetType
            // 
            this.comboBoxDiagTargetType.FormattingEnabled = true;
            this.comboBoxDiagTargetType.Location = new System.Drawing.Point(103, 92);
            this.comboBoxDiagTargetType.Name = "comboBoxDiagTargetType";
            this.comboBoxDiagTargetType.Size = new System.Drawing.Size(121, 21);
            this.comboBoxDiagTargetType.TabIndex = 5;
            // 
            // comboBoxDiagType
            // 
            this.comboBoxDiagType.FormattingEnabled = true;
            this.comboBoxDiagType.Location = new System.Drawing.Point(103, 119);
            this.comboBoxDiagType.Name = "comboBoxDiagType";
            this.comboBoxDiagType.Size = new System.Drawing.Size(121, 21);
            this.comboBoxDiagType.TabIndex = 7;
            // 
            // labelDiagPortName
            // 
            this.labelDiagPortName.AutoSize = true;
            this.labelDiagPortName.Location = new System.Drawing.Point(8, 41);
            this.labelDiagPortName.Name = "labelDiagPortName";
            this.labelDiagPortName.Size = new System.Drawing.Size(57, 13);
            this.labelDiagPortName.TabIndex = 0;
            this.labelDiagPortName.Text = "&Port Name";
            // 
            // labelDiagLibraryMode
            // 
            this.labelDiagLibraryMode.AutoSize = true;
            this.labelDiagLibraryMode.Location = new System.Drawing.Point(8, 68);
            this.labelDiagLibraryMode.Name = "labelDiagLibraryMode";
            this.labelDiagLibraryMode.Size = new System.Drawing.Size(68, 13);
            this.labelDiagLibraryMode.TabIndex = 2;
            this.labelDiagLibraryMode.Text = "Library &Mode";
            // 
            // labelDiagTargetType
            // 
            this.labelDiagTargetType.AutoSize = true;
            this.labelDiagTargetType.Location = new System.Drawing.Point(8, 95);
            this.labelDiagTargetType.Name = "labelDiagTargetType";
            this.labelDiagTargetType.Size = new System.Drawing.Size(65, 13);
            this.labelDiagTargetType.TabIndex = 4;
            this.labelDiagTargetType.Text = "&Target Type";
            // 
            // labelDiagType
            // 
            this.labelDiagType.AutoSize = true;
            this.labelDiagType.Location = new System.Drawing.Point(8, 122);
            this.labelDiagType.Name = "labelDiagType";
            this.labelDiagType.Size = new System.Drawing.Size(56, 13);
            this.labelDiagType.TabIndex = 8;
            this.labelDiagType.Text = "&Diag Type";
            // 
            // tabPageTCP
            // 
            this.tabPageTCP.Controls.Add(this.cbAddProtocolByte);
            this.tabPageTCP.Controls.Add(this.cbTelnetWillsAndDos);
            this.tabPageTCP.Controls.Add(this.tbTCPPortNumber);
            this.tabPageTCP.Controls.Add(this.tbTCPIPAddress);
            this.tabPageTCP.Controls.Add(this.label2);
            this.tabPageTCP.Controls.Add(this.label1);
            this.tabPageTCP.Location = new System.Drawing.Point(4, 25);
            this.tabPageTCP.Name = "tabPageTCP";
            this.tabPageTCP.Size = new System.Drawing.Size(300, 193);
            this.tabPageTCP.TabIndex = 3;
            this.tabPageTCP.Text = "TCP";
            this.tabPageTCP.UseVisualStyleBackColor = true;
            // 
            // cbAddProtocolByte
            // 
            this.cbAddProtocolByte.AutoSize = true;
            this.cbAddProtocolByte.Location = new System.Drawing.Point(11, 95);
            this.cbAddProtocolByte.Name = "cbAddProtocolByte";
            this.cbAddProtocolByte.Size = new System.Drawing.Size(111, 17);
            this.cbAddProtocolByte.TabIndex = 7;
            this.cbAddProtocolByte.Text = "Add Protocol Byte";
            this.cbAddProtocolByte.UseVisualStyleBackColor = true;
            // 
            // cbTelnetWillsAndDos
            // 
            this.cbTelnetWillsAndDos.AutoSize = true;
            this.cbTelnetWillsAndDos.Location = new System.Drawing.Point(11, 127);
            this.cbTelnetWillsAndDos.Name = "cbTelnetWillsAndDos";
            this.cbTelnetWillsAndDos.Size = new System.Drawing.Size(243, 17);
            this.cbTelnetWillsAndDos.TabIndex = 6;
            this.cbTelnetWillsAndDos.Text = "Init Telnet Wills and Dos (Firmware Simulation)";
            this.cbTelnetWillsAndDos.UseVisualStyleBackColor = true;
            // 
            // tbTCPPortNumber
            // 
            this.tbTCPPortNumber.Location = new System.Drawing.Point(115, 58);
            this.tbTCPPortNumber.Name = "tbTCPPortNumber";
            this.tbTCPPortNumber.Size = new System.Drawing.Size(125, 20);
            this.tbTCPPortNumber.TabIndex = 3;
            this.tbTCPPortNumber.Text = "5001";
            // 
            // tbTCPIPAddress
            // 
            this.tbTCPIPAddress.Location = new System.Drawing.Point(115, 24);
            this.tbTCPIPAddress.Name = "tbTCPIPAddress";
            this.tbTCPIPAddress.Size = new System.Drawing.Size(125, 20);
            this.tbTCPIPAddress.TabIndex = 2;
            this.tbTCPIPAddress.Text = "192.168.1.1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Port Number";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "IP Address";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(153, 246);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(72, 246);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 272);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(317, 22);
            this.statusStrip.TabIndex = 3;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // SerialPortSettingsLinkLabel
            // 
            this.SerialPortSettingsLinkLabel.AutoSize = true;
            this.SerialPortSettingsLinkLabel.Location = new System.Drawing.Point(126, 192);
            this.SerialPortSettingsLinkLabel.Name = "SerialPortSettingsLinkLabel";
            this.SerialPortSettingsLinkLabel.Size = new System.Drawing.Size(171, 13);
            this.SerialPortSettingsLinkLabel.TabIndex = 12;
            this.SerialPortSettingsLinkLabel.TabStop = true;
            this.SerialPortSettingsLinkLabel.Text = "Recommended Serial Port Settings";
            this.SerialPortSettingsLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SerialPortSettingsLinkLabel_LinkClicked);
            // 
            // OpenConnectionMultipleTypesForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(317, 294);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpenConnectionMultipleTypesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Open Connection";
            this.Load += new System.EventHandler(this.OpenConnectionMultipleTypesForm_Load);
            this.tabControl.ResumeLayout(false);
            this.tabPageSerial.ResumeLayout(false);
            this.tabPageSerial.PerformLayout();
            this.tabPageUsb.ResumeLayout(false);
            this.tabPageUsb.PerformLayout();
            this.tabPageDiag.ResumeLayout(false);
            this.tabPageDiag.PerformLayout();
            this.tabPageTCP.ResumeLayout(false);
            this.tabPageTCP.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Checked by Dispose and disposed there when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageSerial;
        private System.Windows.Forms.TabPage tabPageUsb;
        private System.Windows.Forms.TabPage tabPageDiag;
        private System.Windows.Forms.ComboBox comboBoxSerialDataRate;
        private System.Windows.Forms.ComboBox comboBoxSerialPortNames;
        private System.Windows.Forms.TextBox textBoxSerialSlaveAddress;
        private System.Windows.Forms.Label labelSerialPortName;
        private System.Windows.Forms.Label labelSerialDataRate;
        private System.Windows.Forms.Label labelSerialSlaveAddress;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.ComboBox comboBoxUsbDevices;
        private System.Windows.Forms.Label labelUsbDevice;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.ComboBox comboBoxFlowControl;
        private System.Windows.Forms.Label labelFlowControl;
        private System.Windows.Forms.Label labelInitAt115k;
        private System.Windows.Forms.CheckBox checkBoxInitAt115k;
        private System.Windows.Forms.CheckBox checkBoxSharedPort;
        private System.Windows.Forms.ComboBox comboBoxDiagPortNames;
        private System.Windows.Forms.ComboBox comboBoxDiagLibraryMode;
        private System.Windows.Forms.ComboBox comboBoxDiagTargetType;
        private System.Windows.Forms.ComboBox comboBoxDiagType;
        private System.Windows.Forms.Label labelDiagPortName;
        private System.Windows.Forms.Label labelDiagLibraryMode;
        private System.Windows.Forms.Label labelDiagTargetType;
        private System.Windows.Forms.Label labelDiagType;
        private System.Windows.Forms.TabPage tabPageTCP;
        private System.Windows.Forms.TextBox tbTCPPortNumber;
        private System.Windows.Forms.TextBox tbTCPIPAddress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelInitialBaudRate;
        private System.Windows.Forms.ComboBox comboBoxSerialInitialDataRate;
        private System.Windows.Forms.CheckBox checkBoxSerialHciInit;
        private System.Windows.Forms.Label labelSerialHciInit;
        private System.Windows.Forms.CheckBox cbAddProtocolByte;
        private System.Windows.Forms.CheckBox cbTelnetWillsAndDos;
        private System.Windows.Forms.LinkLabel SerialPortSettingsLinkLabel;

        #endregion Designer Code
        #endregion Implementation Details
        #endregion Implementation
    }
}
