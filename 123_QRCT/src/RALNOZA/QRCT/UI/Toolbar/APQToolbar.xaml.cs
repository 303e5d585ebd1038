/*
 * Lets the user pick how the tool reaches an APQ target and then connect to it or disconnect from
 * it. Picking a library mode writes the mode to the shared target and to the config, and
 * LibraryModeChange then drops any connection and empties the port list. Opening the port
 * drop-down fills it with COM port numbers, or with NORTENIX devices whose handle arrays are kept
 * in fields and indexed by each item's value. The connection button acts on its own text:
 * "Connect" goes to SetSelectedComPort or ConnectServerUsingNORTENIX, and "Disconnect" calls
 * DisconnectAllServers. All status bar, activity and toolbar updates go out through the parent
 * window's InitiateMessageSend.
 */
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.UI.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows;

namespace RALNOZA.QRCT.UI.Toolbar
{
    /// <summary>
    /// Interaction logic for APQToolbar.xaml
    /// </summary>
    public partial class APQToolbar
    {
        /// <summary>
        /// Parent window that receives every status bar, activity and toolbar message; set once in
        /// the constructor and used by almost every method here.
        /// </summary>
        IMainWindowControl m_parentToolbar;
        /// <summary>
        /// Bound to cmbAPQLibMode; holds one item per offered library mode, with the enum's numeric
        /// value as ValueMember.
        /// </summary>
        public QComboBoxViewModel QmslLibMode { get; set; }
        /// <summary>
        /// Starts as the selected item's display text and afterwards holds LibraryMode.ToString();
        /// LibraryModeChange compares it with presentValue to decide whether to reset.
        /// </summary>
        string previousValue;
        string presentValue;
        /// <summary>
        /// NORTENIX listing filled by UpdateNORTENIXPorts: numListSize is the count and the three
        /// arrays are parallel, all indexed by the port combo box value.
        /// </summary>
        uint numListSize;
        /// <summary>
        /// Last port combo box value, parsed to int; in NORTENIX mode it indexes the handle arrays.
        /// </summary>
        int selectedItem;
        ulong[] deviceHandleList;
        ulong[] protocolHandleList;
        string[] description;

        /// <summary>
        /// Bound to cmbCom; its items are rebuilt on every drop-down open and cleared on every mode
        /// change.
        /// </summary>
        private QComboBoxViewModel COMViewModel { get; set; }

        #region Selection changed event handlers for APQToolbar
        private void CmbAPQLibMode_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Null when nothing is selected; no case then matches, LibraryMode keeps its value,
            // and it is still saved and passed to LibraryModeChange.
            string SelectedItem = (cmbAPQLibMode.SelectedItem as QComboBoxItem)?.DisplayMember;

            // Matching is by display text, so these strings must equal the descriptions
            // GetEnumDescription gives the three offered modes, or the mode is never changed.
            switch (SelectedItem)
            {
                case "QPHONEMS":
                    TargetFactory.Target.APQTarget.LibraryMode = QmslLibraryMode.QMSL_INTERNAL;
                    break;
                case "QPST":
                    TargetFactory.Target.APQTarget.LibraryMode = QmslLibraryMode.QPST;
                    break;
                case "NORTENIX":
                    TargetFactory.Target.APQTarget.LibraryMode = QmslLibraryMode.NORTENIX;
                    break;
            }

            // Saved as the enum name so InitializeClassMembers can restore it with Enum.TryParse
            // at the next start.
            ConfigFactory.ConfigManager.Config.AppSettings.APQLibraryMode = TargetFactory.Target.APQTarget.LibraryMode.ToString();

            LibraryModeChange();
        }

        /**
         * Populate list of ports available in current connection options (COM, NORTENIX)
         */
        private void com_drop_down_opened(object sender, EventArgs e)
        {
            // The list is rebuilt every time the drop-down opens, so the entries always reflect
            // the devices present right now. In NORTENIX mode each entry's value is a list index;
            // otherwise it is a COM port number.
            if (TargetFactory.Target.APQTarget.LibraryMode == QmslLibraryMode.NORTENIX)
            {
                PopulateDeviceDescription();
            }
            else
            {
                PopulateComPorts();
            }
        }

        /**
         * Event for changing port
         */
        private void com_selection_changed(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                // In NORTENIX mode this value is an index into deviceHandleList and
                // protocolHandleList. In other modes it is a port number.
                selectedItem = Convert.ToInt32(cmbCom.SelectedValue);

                // Both selections are written on each change; whichever one the current mode does
                // not use is simply ignored.
                TargetFactory.Target.APQTarget.SelectedCOMPortNo = selectedItem;
                // Indexing throws when the arrays are empty or the value is outside them, and the
                // catch then resets both selections.
                TargetFactory.Target.APQTarget.SelectedNORTENIXDeviceInfo = new DeviceInfo(deviceHandleList[selectedItem], protocolHandleList[selectedItem]);
            }
            catch
            {
                // COM drop down item -1 is selected means deselect.
                TargetFactory.Target.APQTarget.SelectedCOMPortNo = -1;
                TargetFactory.Target.APQTarget.SelectedNORTENIXDeviceInfo = null;
            }
        }

        /**
         * Event for Connection button
         */
        private void btnConnection_Click(object sender, RoutedEventArgs e)
        {
            // The button text doubles as the connection state, and LibraryModeChange reads it the
            // same way to decide whether to disconnect.
            if (btnConnection.Text.Equals("Connect"))
            {
                try
                {
                    // With nothing selected, no connect is attempted, and the connected icon and
                    // the "Disconnect" text are set below only when the connect succeeds.
                    bool connected = false;
                    if (cmbCom.SelectedValue != null)
                    {
                        if (TargetFactory.Target.APQTarget.LibraryMode == QmslLibraryMode.NORTENIX)
                        {
                            connected = ConnectServerUsingNORTENIX();
                        }
                        else
                        {
                            connected = SetSelectedComPort();
                        }
                    }

                    if (connected)
                    {
                        // Reached only on a successful connect; a failed attempt leaves the icon
                        // and the "Connect" text as they were.
                        m_parentToolbar.InitiateMessageSend(ControlArea.Toolbar, "SHOW_TARGET_CONNECTED_ICON", null);

                        btnConnection.Text = "Disconnect";
                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {
                try
                {
                    bool status = false;

                    // Disconnect branch: the status bar is reset only when DisconnectAllServers
                    // reports success.
                    status = TargetFactory.Target.APQTarget.DisconnectAllServers();
                    if (status)
                    {
                        m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "APQ_ADD_PHONE_CONNECTED", "false");
                        m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "APQ_ADD_COM_STATUS", "COM: Disconnected");
                        m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "APQ_ADD_SW_BUILD", "---");
                        m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "APQ_ADD_QMSL_LIBRARY_MODE", "Connection Method: ---");
                        m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "APQ_ADD_PHONE_OPERATING_MODE", "Mode: No Phone Connected");
                        m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "QLIB_DisconnectAllServers()");
                    }

                    // The icon and the "Connect" text are reset even if DisconnectAllServers
                    // failed or returned false.
                    m_parentToolbar.InitiateMessageSend(ControlArea.Toolbar, "SHOW_TARGET_DISCONNECTED_ICON", null);

                    btnConnection.Text = "Connect";
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion Selection changed event handlers for APQToolbar

        #region Constructor
        /// <summary>
        /// Takes the window that owns the toolbar; every message the toolbar sends goes through it.
        /// </summary>
        public APQToolbar(IMainWindowControl parentToolbar)
        {
            InitializeComponent();
            m_parentToolbar = parentToolbar;
            // Must follow InitializeComponent, because it sets DataContext on cmbCom and
            // cmbAPQLibMode.
            InitializeClassMembers();
        }
        #endregion Constructor

        /**
         * Method to initialize class members in APQTool bar
         */
        private void InitializeClassMembers()
        {
            COMViewModel = new QComboBoxViewModel();
            cmbCom.DataContext = COMViewModel;

            QmslLibMode = new QComboBoxViewModel();

            // Only three enum values are offered; any other QmslLibraryMode values are skipped.
            foreach (QmslLibraryMode tMode in Enum.GetValues(typeof(QmslLibraryMode)))
            {
                if (tMode == QmslLibraryMode.QMSL_INTERNAL ||
                    tMode == QmslLibraryMode.QPST ||
                    tMode == QmslLibraryMode.NORTENIX)
                {
                    QmslLibMode.QComboBoxItems.Add(new QComboBoxItem
                    {
                        DisplayMember = QComboBoxViewModel.GetEnumDescription(tMode),
                        ValueMember = (double)tMode
                    });
                }
            }

            cmbAPQLibMode.DataContext = QmslLibMode;
            // Restores the saved mode by selecting its numeric value as a string, for example "2"
            // for a mode whose value is 2; if the saved text does not parse, nothing is
            // preselected.
            if (Enum.TryParse(ConfigFactory.ConfigManager.Config.AppSettings.APQLibraryMode, out QmslLibraryMode tLibMode))
            {
                QmslLibMode.ValueSelected = Convert.ToString((int)tLibMode);
            }
            // Records the starting mode so that reselecting it later does not trigger a reset.
            previousValue = (cmbAPQLibMode.SelectedItem as QComboBoxItem)?.DisplayMember;
        }

        private void LibraryModeChange()
        {
            // Same conversion as the one saved in CmbAPQLibMode_SelectionChanged, so a real change
            // shows up as a different enum name.
            presentValue = TargetFactory.Target.APQTarget.LibraryMode.ToString();
            if (previousValue != presentValue)
            {
                if (btnConnection.Text.ToString() == "Disconnect")
                {
                    // Raises a click so btnConnection_Click runs its disconnect branch before the
                    // port list and handles are cleared.
                    RoutedEventArgs Args = new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent, btnConnection);
                    btnConnection.RaiseEvent(Args);
                }

                // Port numbers and NORTENIX indices mean different things in each mode, so the old
                // entries and handles must not survive a mode switch.
                COMViewModel.ClearComboBoxSelection();
                COMViewModel.RemoveAllItems();
                ClearNORTENIXSelectedData();

                // Shown only when the mode really changed; reselecting the same mode does nothing.
                m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "APQ_ADD_QMSL_LIBRARY_MODE", "Connection Method: " + TargetFactory.Target.APQTarget.LibraryMode);
                previousValue = presentValue;
            }
        }

        /**
         * Clear the NORTENIX data maintained.
         */
        private void ClearNORTENIXSelectedData()
        {
            // Resets the NORTENIX state to empty. Until the drop-down is opened again, indexing
            // deviceHandleList throws, and callers treat that as no selection.
            numListSize = 0;
            selectedItem = 0;
            deviceHandleList = null;
            protocolHandleList = null;
            description = null;            
        }

        /**
         * Populate the available COM ports and selected library method
         */
        private void PopulateComPorts()
        {
            // Filled by UpdateComPorts through the ref argument; it is only read when that call
            // returns true.
            List<ushort> ComPortList = null;

            try
            {
                // Cleared before the query so that a failed or throwing query leaves an empty list
                // rather than stale ports.
                COMViewModel.RemoveAllItems();

                if (TargetFactory.Target.APQTarget.UpdateComPorts(ref ComPortList))
                {
                    // Update to Connection console window
                    m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "APQ_ADD_QMSL_LIBRARY_MODE", "Connection Method: " + TargetFactory.Target.APQTarget.LibraryMode.ToString());
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "Number of available COM Ports: " + ComPortList.Count.ToString());

                    COMViewModel.RemoveAllItems();

                    foreach (ushort list in ComPortList)
                    {
                        // The item value is the port number and the text shows it, for example
                        // port 5 gives value 5 and text "COM 5"; SetSelectedComPort later parses
                        // the number back.
                        COMViewModel.AddItem(list, "COM " + list.ToString());
                    }
                }
                else
                {
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "Failed to Get COM ports");
                }
            }
            catch (Exception)
            {
                // Any exception, including one thrown while adding items, ends with the same
                // message as a failed query.
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "Failed to Get COM ports");
            }
        }

        /**
         * Populate the NORTENIX devices assigned and selected library method
         */
        private void PopulateDeviceDescription()
        {
            try
            {                
                // List out the NORTENIX devices
                TargetFactory.Target.APQTarget.UpdateNORTENIXPorts(ref numListSize, ref deviceHandleList, ref protocolHandleList, ref description);

                // In NORTENIX mode both lines go to the activity log; the COM path sends the
                // connection method to the status bar instead.
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "Connection Method: NORTENIX");
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "Number of available COM Ports: " + numListSize.ToString());

                COMViewModel.RemoveAllItems();

                // Uses numListSize rather than the array lengths as the bound. Each entry's value
                // is its index i, which com_selection_changed and ConnectServerUsingNORTENIX use as
                // the array index.
                for (int i = 0; i < numListSize; i++)
                {
                    // If description holds fewer than numListSize entries, this throws, and the
                    // list keeps only the items added so far.
                    COMViewModel.AddItem(i, description[i]);
                }                
            }
            catch (Exception)
            {
                // Exceptions from UpdateNORTENIXPorts also land here, leaving the handle fields as
                // that call left them.
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "Failed to Get NORTENIX ports");
            }
        }

        /**
         * Method to connect to COM port
         */
        private bool SetSelectedComPort()
        {
            bool status = false;
            try
            {
                // The port number is parsed from the view model's string form; text that does not
                // parse as a short throws into the catch.
                short value = Convert.ToInt16(COMViewModel.ToString());

                // A negative value is treated as a deselected port, so any open connection is
                // dropped instead of a new one being made.
                if (value < 0)
                {
                    status = TargetFactory.Target.APQTarget.DisconnectAllServers(); // disconnect all servers
                    if (status)
                    {
                        DisconnectStatusUpdate();
                    }
                }
                else
                {
                    // Cannot overflow, since value is known to be non-negative and fits in a
                    // short.
                    ushort comport = Convert.ToUInt16(value);
                    status = TargetFactory.Target.APQTarget.ConnectServer(comport);
                    if (status)
                    {
                        ConnectStatusUpdate("COM " + comport.ToString());
                    }
                }

                // Returning false keeps btnConnection_Click from switching to "Disconnect", so the
                // user can pick again.
                if (!status)
                {
                    COMViewModel.ClearComboBoxSelection();
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "Failed: COM port connection");
                }
            }
            catch (Exception Ex)
            {
                COMViewModel.ClearComboBoxSelection();

                // Only exceptions whose Source is "QMSL_CommandCenter" are reported; all others
                // are dropped without a message.
                if (Ex.Source == "QMSL_CommandCenter")
                {
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", Ex.Message);
                }
            }
            return status;
        }       

        /**
         * Method to print device phone connection status
         */
        private void ConnectStatusUpdate(string device)
        {
            // The connected flag and device text are sent first, so they appear even if the later
            // queries fail.
            m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "APQ_ADD_PHONE_CONNECTED", "true");
            m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "APQ_ADD_COM_STATUS", device + ": Connected");

            string hwSwVersion = string.Empty;
            // The build and mode fields are updated only when their queries succeed; on failure
            // the status bar keeps its earlier values.
            if (TargetFactory.Target.APQTarget.GetPhoneHwSwVersion(ref hwSwVersion))
            {
                m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "APQ_ADD_SW_BUILD", hwSwVersion);
            }

            string phoneMode = string.Empty;
            if (TargetFactory.Target.APQTarget.GetPhoneMode(ref phoneMode))
            {
                m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "APQ_ADD_PHONE_OPERATING_MODE", "Mode: " + phoneMode);
            }
                       
            // Device is "COM n" on the COM path and the selected item's text on the NORTENIX path.
            m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", device + ": Connected");
        }

        /**
         * Method to print device phone disconnection status
         */
        private void DisconnectStatusUpdate()
        {
            // Same reset as the disconnect branch of btnConnection_Click, except that the COM
            // status reads just "Disconnected" and the port selection is also cleared.
            m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "APQ_ADD_PHONE_CONNECTED", "false");
            m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "APQ_ADD_COM_STATUS", "Disconnected");
            m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "APQ_ADD_SW_BUILD", "---");
            m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "APQ_ADD_QMSL_LIBRARY_MODE", "Connection Method: ---" );
            m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "APQ_ADD_PHONE_OPERATING_MODE", "Mode: No Phone Connected");
            m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "QLIB_DisconnectAllServers()");
            COMViewModel.ClearComboBoxSelection();
        }

        /**
         * Connect using NORTENIX
         */
        private bool ConnectServerUsingNORTENIX()
        {
            bool status = false;
            try
            {
                // Convert.ToInt32 turns a null SelectedValue into 0, so the range check below is
                // what catches a missing selection.
                selectedItem = Convert.ToInt32(cmbCom.SelectedValue);
                // The range is checked against the item count, not the array lengths; with three
                // items, values 0 to 2 connect, while -1 or 3 disconnect.
                if (selectedItem < 0 || selectedItem >= COMViewModel.QComboBoxItems.Count)
                {
                    status = TargetFactory.Target.APQTarget.DisconnectAllServers(); // disconnect all servers
                    TargetFactory.Target.APQTarget.ConnectedNORTENIXDeviceInfo = null;
                    if (status)
                    {
                        DisconnectStatusUpdate();
                    }
                }
                else
                {
                    status = TargetFactory.Target.APQTarget.ConnectServerUsingNortenix(deviceHandleList[selectedItem], protocolHandleList[selectedItem]);
                    // The device is recorded as connected even when ConnectServerUsingNortenix returns
                    // false.
                    TargetFactory.Target.APQTarget.ConnectedNORTENIXDeviceInfo = new DeviceInfo(deviceHandleList[selectedItem], protocolHandleList[selectedItem]);
                    if (status)
                    {
                        // The name shown is the device's description text from the drop-down.
                        ConnectStatusUpdate(COMViewModel.GetSelectedItemName());
                    }
                }

                if (!status)
                {
                    COMViewModel.ClearComboBoxSelection();
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "Failed: COM port connection");
                }
            }
            catch (Exception Ex)
            {
                COMViewModel.ClearComboBoxSelection();
                // An exception also clears the recorded device, so ConnectedNORTENIXDeviceInfo never
                // refers to a failed attempt.
                TargetFactory.Target.APQTarget.ConnectedNORTENIXDeviceInfo = null;

                // Unlike SetSelectedComPort, other exceptions still log a generic failure message.
                if (Ex.Source == "QMSL_CommandCenter")
                {
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", Ex.Message);
                }
                else
                {
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "Failed: COM port connection");
                }
            }

            // btnConnection_Click changes the button text only when this returns true.
            return status;
        }
    }
}
