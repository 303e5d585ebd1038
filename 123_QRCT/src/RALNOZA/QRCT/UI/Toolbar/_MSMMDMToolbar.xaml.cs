/*
 * Builds a toolbar for the MSMMDM target where the user picks a library mode, lists ports or
 * devices, connects or disconnects, and sends runtime and boot mode commands. The constructor sets
 * up two combo box view models and restores the last saved library mode from app settings. Opening
 * the port drop-down fills the list from COM ports, or in NORTENIX mode from handle arrays kept in
 * fields. The selected combo value is therefore a port number or an index into those arrays. The
 * connect button's text marks the connection state, and every result is reported to the parent
 * window through InitiateMessageSend.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.UI.Constants;
using RALNOZA.QRCT.UI.Interfaces;

#endregion

namespace RALNOZA.QRCT.UI.Toolbar
{
    /// <summary>
    /// Interaction logic for MSMMDMToolbar.xaml
    /// </summary>
    public partial class MSMMDMToolbar : UserControl
    {
        /// <summary>
        /// Parent window that receives every toolbar, status bar and activity message this control
        /// sends.
        /// </summary>
        private readonly IMainWindowControl m_parentToolbar;

        /// <summary>
        /// Library mode last acted on. LibraryModeChange compares it with m_presentValue so the
        /// port list and connection are only reset when the mode differs.
        /// </summary>
        private string m_previousValue;
        private string m_presentValue;
        /// <summary>
        /// Backs the port combo box. Item values are COM port numbers, or in NORTENIX mode indices
        /// into the handle arrays below.
        /// </summary>
        public QComboBoxViewModel COMViewModel { get; set; }
        public QComboBoxViewModel QmslLibMode { get; set; }
        /// <summary>
        /// Entry count reported by the target for NORTENIX devices. PopulateDeviceDescription adds
        /// one combo item per entry.
        /// </summary>
        private uint m_numListSize;
        private int m_selectedItem;

        /// <summary>
        /// Parallel arrays filled by UpdateNORTENIXPorts: one index selects a device handle, a
        /// protocol handle and a description, so the three must stay in step.
        /// ClearNORTENIXSelectedData sets all three to null.
        /// </summary>
        private ulong[] m_deviceHandleList;
        private ulong[] m_protocolHandleList;
        private string[] m_description;

        #region EventHandler

        /// <summary>
        /// Refills the list each time the drop-down opens, so devices attached since the last
        /// opening appear. Which source is used depends on the library mode at that moment.
        /// </summary>
        private void com_drop_down_opened(object sender, EventArgs e)
        {
            if (TargetFactory.Target.MSMMDMTarget.LibraryMode == QmslLibraryMode.NORTENIX)
            {
                PopulateDeviceDescription();
            }
            else
            {
                PopulateComPorts();
            }
        }

        /// <summary>
        /// Each runtime button passes one phone control mode to SetRuntimeMode, which maps it to
        /// the code sent to the target.
        /// </summary>
        private void click_runtime_ftm(object sender, RoutedEventArgs e)
        {
            SetRuntimeMode(ConnectionConstants.PhoneControlMode.MODE_FTM_F);
        }

        private void click_runtime_online(object sender, RoutedEventArgs e)
        {
            SetRuntimeMode(ConnectionConstants.PhoneControlMode.MODE_ONLINE_F);
        }

        private void click_runtime_offline(object sender, RoutedEventArgs e)
        {
            SetRuntimeMode(ConnectionConstants.PhoneControlMode.MODE_OFFLINE_D_F);
        }

        private void click_runtime_reset(object sender, RoutedEventArgs e)
        {
            SetRuntimeMode((ConnectionConstants.PhoneControlMode.MODE_RESET_F));
        }

        /// <summary>
        /// Each boot button passes one boot mode to SetBootMode, which maps it to the code sent to
        /// the target.
        /// </summary>
        private void click_boot_ftm(object sender, RoutedEventArgs e)
        {
            SetBootMode(ConnectionConstants.QmslBootMode.FTM);
        }

        private void click_boot_online(object sender, RoutedEventArgs e)
        {
            SetBootMode(ConnectionConstants.QmslBootMode.ONLINE);
        }

        /// <summary>
        /// The button text doubles as connection state: "Connect" means not connected. Exceptions
        /// in either branch are swallowed, so text and icon change only when the steps before them
        /// complete without throwing.
        /// </summary>
        private void btnConnection_Click(object sender, RoutedEventArgs e)
        {
            if (btnConnection.Text.Equals("Connect"))
            {
                try
                {
                    var connected = false;
                    // With no port selected, connected stays false and nothing changes.
                    if (cmbCom.SelectedValue != null)
                    {
                        if (TargetFactory.Target.MSMMDMTarget.LibraryMode == QmslLibraryMode.NORTENIX)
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
                        m_parentToolbar.InitiateMessageSend(ControlArea.Toolbar,
                                                            "SHOW_TARGET_CONNECTED_ICON",
                                                            null);
                        // Changed only after a successful connect, so the next click takes the
                        // disconnect branch.
                        btnConnection.Text = "Disconnect";
                    }
                }
                catch (Exception)
                {
                    // ignore
                }
            }
            else
            {
                try
                {
                    // The return value is not checked: icon and text switch back whenever this
                    // call does not throw.
                    TargetFactory.Target.MSMMDMTarget.DisconnectAllServers();

                    m_parentToolbar.InitiateMessageSend(ControlArea.Toolbar,
                                                        "SHOW_TARGET_DISCONNECTED_ICON",
                                                        null);
                    btnConnection.Text = "Connect";
                }
                catch (Exception)
                {
                    // ignore
                }
            }
        }

        /// <summary>
        /// Maps the display name to a library mode. A null item or a name not listed leaves
        /// LibraryMode as it was, yet it is still saved and LibraryModeChange still runs.
        /// </summary>
        private void cmbQMSLLibMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var item = (QComboBoxItem) cmbMSMMDMLibMode.SelectedItem;

            switch (item?.DisplayMember)
            {
                case "QPST":
                    TargetFactory.Target.MSMMDMTarget.LibraryMode = QmslLibraryMode.QPST;
                    break;
                case "QPHONEMS":
                    TargetFactory.Target.MSMMDMTarget.LibraryMode = QmslLibraryMode.QMSL_INTERNAL;
                    break;
                case "QMSL TCPIP Server":
                    TargetFactory.Target.MSMMDMTarget.LibraryMode = QmslLibraryMode.QMSL_TCPIP_Server;
                    break;
                case "NORTENIX":
                    TargetFactory.Target.MSMMDMTarget.LibraryMode = QmslLibraryMode.NORTENIX;
                    break;
            }

            // Saved so InitializeClassMembers can restore the same mode on the next start.
            ConfigFactory.ConfigManager.Config.AppSettings.MSMMDMLibraryMode =
                TargetFactory.Target.MSMMDMTarget.LibraryMode.ToString();
            
            LibraryModeChange();
        }

        private void CmbCom_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // In COM mode this value is the port number itself; in NORTENIX mode it is the
                // item index used for the array lookups below.
                m_selectedItem = Convert.ToInt32(cmbCom.SelectedValue);
                TargetFactory.Target.MSMMDMTarget.SelectedCOMPortNo = m_selectedItem;
                // In NORTENIX mode the combo value is an index into the handle arrays filled by
                // PopulateDeviceDescription. When that fails (no arrays yet, a null value, or an
                // index past the end), the catch resets both the port number and the device info.
                TargetFactory.Target.MSMMDMTarget.SelectedNORTENIXDeviceInfo = new DeviceInfo(m_deviceHandleList[m_selectedItem], m_protocolHandleList[m_selectedItem]);
            }
            catch
            {
                TargetFactory.Target.MSMMDMTarget.SelectedCOMPortNo = -1;
                TargetFactory.Target.MSMMDMTarget.SelectedNORTENIXDeviceInfo = null;
            }
        }

        #endregion

        #region Init Data

        /// <summary>
        /// InitializeComponent must run first so cmbCom and cmbMSMMDMLibMode exist before
        /// InitializeClassMembers sets their data contexts.
        /// </summary>
        public MSMMDMToolbar(IMainWindowControl parentToolbar)
        {
            InitializeComponent();
            m_parentToolbar = parentToolbar;
            InitializeClassMembers();
        }

        private void InitializeClassMembers()
        {
            // Initialize MSMMDM COMPorts
            COMViewModel = new QComboBoxViewModel();
            this.cmbCom.DataContext = COMViewModel;

            QmslLibMode = new QComboBoxViewModel();
            // Fills the mode combo with items built from the QmslLibraryMode enum.
            QmslLibMode.SetComboBoxDataContext<QmslLibraryMode>();
            this.cmbMSMMDMLibMode.DataContext = QmslLibMode;

            // Set the Previously used Lib Mode
            if (Enum.TryParse(ConfigFactory.ConfigManager.Config.AppSettings.MSMMDMLibraryMode, out QmslLibraryMode mode))
            {
                QmslLibMode.ValueSelected = Convert.ToString((int)mode);
            }
           
            // Recorded so the first selection change has something to compare against. It is null
            // when nothing is selected.
            m_previousValue = ((QComboBoxItem)cmbMSMMDMLibMode.SelectedItem)?.DisplayMember;
        }

        /// <summary>
        /// Runs after every mode selection. When the mode differs from the last one, it ends any
        /// open connection, empties the port list, drops the NORTENIX arrays, announces the new
        /// connection method and records the mode as the new baseline.
        /// </summary>
        private void LibraryModeChange()
        {
            // Set ModeValue
            m_presentValue = TargetFactory.Target.MSMMDMTarget.LibraryMode.ToString();

            // Check if the lib mode value has changed
            if (m_previousValue != m_presentValue)
            {
                if (btnConnection.Text.ToString() == "Disconnect")
                {
                    // Raising Click on the button sends the disconnect through the button's own
                    // click handling instead of calling the target here, so the icon and text
                    // update the same way as a user click.
                    var connectClick = new RoutedEventArgs(Button.ClickEvent, btnConnection);
                    btnConnection.RaiseEvent(connectClick);
                }
                // Items listed under the old mode are not valid under the new one: COM numbers and
                // NORTENIX indices mean different things.
                COMViewModel.ClearComboBoxSelection();
                COMViewModel.RemoveAllItems();

                // Without this, a NORTENIX index could later be looked up in arrays from an
                // earlier listing.
                ClearNORTENIXSelectedData();

                m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, 
                                                    "MSMMDM_ADD_QMSL_LIBRARY_MODE",
                                                    "Connection Method: " + TargetFactory.Target.MSMMDMTarget.LibraryMode);
                m_previousValue = m_presentValue;
            }
        }

        /// <summary>
        /// Resets all NORTENIX listing state. Until PopulateDeviceDescription runs again, any
        /// lookup into the handle arrays throws and is caught by the caller.
        /// </summary>
        private void ClearNORTENIXSelectedData()
        {
            m_numListSize = 0;
            m_selectedItem = 0;
            m_deviceHandleList = null;
            m_protocolHandleList = null;
            m_description = null;
        }

        #endregion

        #region MSMMDM Member Functions

        /// <summary>
        /// Asks the target for the current COM ports. On success it replaces the combo items with
        /// one per port, value the port number and label "COM n"; for example, port 5 becomes value
        /// 5 with label "COM 5". On failure or exception, the old items stay and a failure line
        /// goes to the activity log.
        /// </summary>
        private void PopulateComPorts()
        {
            // Starts as null and is filled through the ref argument. The count is read only when
            // UpdateComPorts returns true.
            List<ushort> comPorts = null;

            try
            {
                if (TargetFactory.Target.MSMMDMTarget.UpdateComPorts(ref comPorts))
                {
                    m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, 
                                                        "MSMMDM_ADD_QMSL_LIBRARY_MODE",
                                                        "Connection Method: " + TargetFactory.Target.MSMMDMTarget.LibraryMode);
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity,
                                "ADD_QRCT_MESSAGE",
                                "Number of available COM Ports: " + comPorts.Count);
                    COMViewModel.RemoveAllItems();
                    foreach (var port in comPorts)
                    {
                        COMViewModel.AddItem(port, "COM " + port);
                    }
                }
                else
                {
                    m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar,
                                                       "MSMMDM_ADD_QMSL_LIBRARY_MODE",
                                                       "Connection Method: " + TargetFactory.Target.MSMMDMTarget.LibraryMode);
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity,
                                                        "ADD_QRCT_MESSAGE",
                                                        "Failed to Get COM ports");
                }
            }
            catch (Exception)
            {
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity,
                                                    "ADD_QRCT_MESSAGE",
                                                    "Failed to Get COM ports");
            }
        }

        /// <summary>
        /// The target fills the count and the three arrays through ref arguments. They are kept in
        /// fields so selection and connect can later look up handles by index. Each combo item's
        /// value is its index and its label is the matching description; for example, a size of 2
        /// gives items 0 and 1. If the call throws, the combo keeps its previous items.
        /// </summary>
        private void PopulateDeviceDescription()
        {
            try
            {
                TargetFactory.Target.MSMMDMTarget.UpdateNORTENIXPorts(ref m_numListSize, ref m_deviceHandleList, ref m_protocolHandleList, ref m_description);

                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "Connection Method: NORTENIX");
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", ("Number of available COM Ports: " + m_numListSize));
                COMViewModel.RemoveAllItems();
                // Assumes m_description has at least m_numListSize entries. If it is shorter, the
                // exception is caught below after the items already added stay in the list.
                for (var i = 0; i < m_numListSize; i++)
                {
                    COMViewModel.AddItem(i, m_description[i]);
                }
            }
            catch (Exception)
            {
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "Failed to Get NORTENIX ports");
            }
        }

        /// <summary>
        /// Connect path for the modes other than NORTENIX. On a true result it posts connected
        /// status labelled "COM n"; on false it clears the selection and logs a failure. Exceptions
        /// also clear the selection and return false.
        /// </summary>
        private bool SetSelectedComPort()
        {
            var success = false;

            try
            {
                var selectedItem = Convert.ToUInt16(COMViewModel.ToString());
                if (selectedItem < 0)
                {
                    // Disconnect branch: status is reset only when DisconnectAllServers reports
                    // success.
                    success = TargetFactory.Target.MSMMDMTarget.DisconnectAllServers();
                    if (success)
                    {
                        DisconnectStatusUpdate();
                    }
                }
                else
                {
                    var comPort = Convert.ToUInt16(selectedItem);

                    success = TargetFactory.Target.MSMMDMTarget.ConnectServer(comPort);

                    if (success)
                    {
                        ConnectStatusUpdate("COM " + comPort);
                    }
                }

                // failure case
                if (!success)
                {
                    COMViewModel.ClearComboBoxSelection();
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity,
                                                        "ADD_QRCT_MESSAGE",
                                                        "Failed: COM port connection");
                }
            }
            catch(Exception ex)
            {
                COMViewModel.ClearComboBoxSelection();

                // Only exceptions whose Source is "QMSL_CommandCenter" have their message shown.
                // Any other exception ends with just a cleared selection and a false result.
                if (ex.Source == "QMSL_CommandCenter")
                {
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity,
                                                        "ADD_QRCT_MESSAGE",
                                                        ex.Message);
                }
            }
            return success;
        }

        /// <summary>
        /// Marks the phone connected and labels the port, e.g. "COM 5 : Connected". It then queries
        /// the target. The software build is shown only if that query succeeds, while a failed mode
        /// query still writes a fallback mode line.
        /// </summary>
        private void ConnectStatusUpdate(string device)
        {
            m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "MSMMDM_ADD_PHONE_CONNECTED", "true");
            m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "MSMMDM_ADD_COM_STATUS", device + " : Connected");
            var targetSwVersion = string.Empty;
            if (TargetFactory.Target.MSMMDMTarget.GetPhoneHwSwVersion(ref targetSwVersion))
            {
                m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "MSMMDM_ADD_SW_BUILD", targetSwVersion);
            }
            var modeValue = string.Empty;

            if (TargetFactory.Target.MSMMDMTarget.GetPhoneMode(ref modeValue))
            {
                m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "MSMMDM_ADD_PHONE_OPERATING_MODE", "Mode: " + modeValue);
            }
            else
            {
                m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "MSMMDM_ADD_PHONE_OPERATING_MODE", "Mode: Operating Mode cannot be determined. Please switch to the other modem for current operating mode");
            }

            m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", device + ": Connected");
        }

        /// <summary>
        /// Resets every status bar field that ConnectStatusUpdate sets, plus the connection method
        /// line, and clears the port selection.
        /// </summary>
        private void DisconnectStatusUpdate()
        {
            m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "MSMMDM_ADD_PHONE_CONNECTED", "false");
            m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "MSMMDM_ADD_COM_STATUS", "Disconnected");
            m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "MSMMDM_ADD_SW_BUILD", "---");
            m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "MSMMDM_ADD_QMSL_LIBRARY_MODE", "Connection Method: ---");
            m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "MSMMDM_ADD_PHONE_OPERATING_MODE", "Mode: No Phone Connected");
            m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "QLIB_DisconnectAllServers()");
            COMViewModel.ClearComboBoxSelection();
        }

        /// <summary>
        /// NORTENIX connect path. The combo value is an index: inside the item range it connects
        /// with the handles at that index, outside it disconnects everything. Either way, a false
        /// result clears the selection and logs a failure.
        /// </summary>
        private bool ConnectServerUsingNORTENIX()
        {
            var success = false;

            try
            {
                // Convert.ToInt32 turns a null value into 0. The caller only gets here when the
                // value is non-null.
                m_selectedItem = Convert.ToInt32(cmbCom.SelectedValue);

                // Disconnect case, if the Lib Mode is NORTENIX and trying to disconnect.
                if ((m_selectedItem < 0 || m_selectedItem >= COMViewModel.QComboBoxItems.Count))
                {
                    success = TargetFactory.Target.MSMMDMTarget.DisconnectAllServers();
                    // Cleared so the target no longer holds a device as connected after a
                    // disconnect.
                    TargetFactory.Target.MSMMDMTarget.ConnectedNORTENIXDeviceInfo = null;
                    if (success)
                    {
                        DisconnectStatusUpdate();
                    }
                }
                else
                {
                    // Both handles come from the same index, so they belong to the same listing
                    // entry.
                    success = TargetFactory.Target.MSMMDMTarget.ConnectServerUsingNortenix(m_deviceHandleList[m_selectedItem], m_protocolHandleList[m_selectedItem]);
                    TargetFactory.Target.MSMMDMTarget.ConnectedNORTENIXDeviceInfo = new DeviceInfo(m_deviceHandleList[m_selectedItem], m_protocolHandleList[m_selectedItem]);
                    if (success)
                    {
                        // Uses the selected item's description as the status label instead of a
                        // COM number.
                        ConnectStatusUpdate(COMViewModel.GetSelectedItemName());
                    }
                }

                if (!success)
                {
                    COMViewModel.ClearComboBoxSelection();
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity,
                                                        "ADD_QRCT_MESSAGE",
                                                        "Failed: COM port connection");
                }

            }
            catch (Exception ex)
            {
                // Also reached when the arrays are null or shorter than the index, for example
                // after ClearNORTENIXSelectedData. The recorded device info is then dropped.
                COMViewModel.ClearComboBoxSelection();
                TargetFactory.Target.MSMMDMTarget.ConnectedNORTENIXDeviceInfo = null;

                if (ex.Source == "QMSL_CommandCenter")
                {
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity,
                                                        "ADD_QRCT_MESSAGE",
                                                        ex.Message);
                }
                else
                {
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity,
                                                        "ADD_QRCT_MESSAGE",
                                                        "Failed: COM port connection");
                }
            }
            return success;
        }

        /// <summary>
        /// Translates each runtime mode to a fixed code string for SetPhoneMode and logs the mode
        /// name on success. An unlisted value logs "Invalid Choice"; success then stays false, so
        /// the failure line is logged as well.
        /// </summary>
        private void SetRuntimeMode(ConnectionConstants.PhoneControlMode enumValue)
        {
            var success = false;

            try
            {
                switch (enumValue)
                {
                    case ConnectionConstants.PhoneControlMode.MODE_OFFLINE_D_F:
                        success = TargetFactory.Target.MSMMDMTarget.SetPhoneMode("1");
                        break;
                    case ConnectionConstants.PhoneControlMode.MODE_ONLINE_F:
                        success = TargetFactory.Target.MSMMDMTarget.SetPhoneMode("4");
                        break;
                    case ConnectionConstants.PhoneControlMode.MODE_RESET_F:
                        success = TargetFactory.Target.MSMMDMTarget.SetPhoneMode("2");
                        break;
                    case ConnectionConstants.PhoneControlMode.MODE_FTM_F:
                        success = TargetFactory.Target.MSMMDMTarget.SetPhoneMode("3");
                        break;
                    default:
                        m_parentToolbar.InitiateMessageSend(ControlArea.Activity,
                                                            "ADD_QRCT_MESSAGE",
                                                            "Invalid Choice for Set Phone Mode");
                        break;
                }

                // A false return and a thrown exception produce the same failure message, so the
                // log does not tell them apart.
                if (success)
                {
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity,
                                                        "ADD_QRCT_MESSAGE",
                                                        "Success: QLIB_DIAG_CONTROL_F(" + enumValue + ")");
                }
                else
                {
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity,
                                                        "ADD_QRCT_MESSAGE",
                                                        "Failed: QLIB_DIAG_CONTROL_F()");
                }
            }
            catch (Exception)
            {
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity,
                                                    "ADD_QRCT_MESSAGE",
                                                    "Failed: QLIB_DIAG_CONTROL_F()");
            }
        }

        /// <summary>
        /// Translates each boot mode to a fixed code string for SetBootMode, with the same
        /// reporting as SetRuntimeMode. An unlisted value logs both the invalid choice and the
        /// failure line.
        /// </summary>
        private void SetBootMode(ConnectionConstants.QmslBootMode enumValue)
        {
            var success = false;

            try
            {
                switch (enumValue)
                {
                    case ConnectionConstants.QmslBootMode.ONLINE:
                        success = TargetFactory.Target.MSMMDMTarget.SetBootMode("0");
                        break;
                    case ConnectionConstants.QmslBootMode.FTM:
                        success = TargetFactory.Target.MSMMDMTarget.SetBootMode("1");
                        break;
                    default:
                        m_parentToolbar.InitiateMessageSend(ControlArea.Activity,
                                                            "ADD_QRCT_MESSAGE",
                                                            "Invalid Choice: Set Boot Mode");
                        break;
                }

                // The success message includes the enum name, e.g. "Success:
                // QLIB_ChangeFTM_BootMode(FTM)".
                if (success)
                {
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity,
                                                        "ADD_QRCT_MESSAGE",
                                                        "Success: QLIB_ChangeFTM_BootMode(" + enumValue + ")");
                }
                else
                {
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity,
                                                        "ADD_QRCT_MESSAGE",
                                                        "Failed: QLIB_ChangeFTM_BootMode()");
                }
            }
            catch (Exception)
            {
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity,
                                                    "ADD_QRCT_MESSAGE",
                                                    "Failed: QLIB_ChangeFTM_BootMode()");
            }
        }
        #endregion
    }
}
