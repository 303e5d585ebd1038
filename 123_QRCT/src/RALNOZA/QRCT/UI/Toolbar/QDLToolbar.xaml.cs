/*
 * Implements a WPF toolbar that picks how the application reaches a QDL target, lists the ports
 * available in the picked mode, and connects or disconnects. Changing the library-mode combo
 * writes the mode to the shared target and to the config. When the mode name changed, it then
 * forces a disconnect and empties the port list and stored device handles. Opening the port
 * drop-down fills the port combo from either the NORTENIX device query or the serial port query.
 * Connect dispatches by the same mode, so the list must be filled under the current mode before
 * connecting. Status and activity text goes through the parent window's InitiateMessageSend.
 */
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.UI.Interfaces;
using RALNOZA.WPF.Controls.CustomControls;
using System;
using System.Collections.Generic;
using System.Windows;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Constants;
using System.Windows.Controls;

namespace RALNOZA.QRCT.UI.Toolbar
{
    /// <summary>
    /// Interaction logic for QDLToolbar.xaml
    /// </summary>
    public partial class QDLToolbar : UserControl
    {
        /// <summary>
        /// Parent window passed to the constructor; every status-bar, activity-log and toolbar-icon
        /// message from this control is sent through it.
        /// </summary>
        private IMainWindowControl m_parentToolbar;
        /// <summary>
        /// Bound to the port combo; its items are rebuilt on each drop-down open and emptied on a
        /// mode change.
        /// </summary>
        public QComboBoxViewModel COMViewModel { get; set; }
        /// <summary>
        /// Bound to the library-mode combo and filled once at construction.
        /// </summary>
        public QComboBoxViewModel QmslLibMode { get; set; }
        /// <summary>
        /// Mode string last acted on by LibraryModeChange; it starts as the selected combo item's
        /// display text and afterwards holds the LibraryMode enum name.
        /// </summary>
        private string previousValue;
        private string presentValue;
        /// <summary>
        /// Count and three parallel arrays filled together by UpdateNORTENIXPorts; entry i of each
        /// array belongs to the device shown as combo item i.
        /// </summary>
        private UInt32 numListSize;
        /// <summary>
        /// Index of the device chosen for the last NORTENIX connect attempt.
        /// </summary>
        private int selectedItem;
        private UInt64[] deviceHandleList;
        private UInt64[] protocolHandleList;
        private string[] description;
        /// <summary>
        /// Maps the chosen display text to a library mode. Text that matches neither case leaves
        /// the mode as it was, yet that mode is still saved to the config and LibraryModeChange
        /// still runs.
        /// </summary>
        private void CmbQDLLibMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch (((QComboBoxItem)(cmbQDLLibMode.SelectedItem))?.DisplayMember)
            {
                case "QPHONEMS":
                    TargetFactory.Target.QDLTarget.LibraryMode = QmslLibraryMode.QMSL_INTERNAL;
                    break;
                case "NORTENIX":
                    TargetFactory.Target.QDLTarget.LibraryMode = QmslLibraryMode.NORTENIX;
                    break;
            }
            // The enum name, not the display text, is saved; InitializeClassMembers parses this
            // name at the next start.
            ConfigFactory.ConfigManager.Config.AppSettings.QDLLibraryMode = TargetFactory.Target.QDLTarget.LibraryMode.ToString();
            LibraryModeChange();
        }
        private void com_drop_down_opened(object sender, EventArgs e)
        {
            // The port list source follows the library mode. NORTENIX lists service-provided devices,
            // and the other mode lists serial COM ports.
            if (TargetFactory.Target.QDLTarget.LibraryMode == QmslLibraryMode.NORTENIX)
            {
                PopulateDeviceDescription();
            }
            else
            {
                PopulateComPorts();
            }
        }
        /// <summary>
        /// Queries NORTENIX devices into the shared count and arrays, then rebuilds the port combo
        /// with each list index as the value and the device description as the text. If the query
        /// throws, the old combo items stay because they are removed only after it returns. If
        /// description holds fewer than numListSize entries, the loop throws partway and the same
        /// failure message is logged.
        /// </summary>
        private void PopulateDeviceDescription()
        {
            try
            {
                TargetFactory.Target.QDLTarget.UpdateNORTENIXPorts(ref numListSize, ref deviceHandleList, ref protocolHandleList, ref description);
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", ("Connection Method: " + "NORTENIX"));
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", ("Number of available COM Ports: " + numListSize.ToString()));
                COMViewModel.RemoveAllItems();
                for (int i = 0; i < numListSize; i++)
                {
                    COMViewModel.AddItem(i, description[i]);
                }
            }
            catch (Exception)
            {
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "Failed to Get NORTENIX ports");
            }
        }
        /// <summary>
        /// Nothing visible happens when the port combo has no selection. On success the Connect
        /// button is hidden and Disconnect shown, and btnDisconnect_Click reverses this.
        /// </summary>
        private void btnConnect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool connected = false;
                if (cmbCom.SelectedValue != null)
                {
                    if (TargetFactory.Target.QDLTarget.LibraryMode == QmslLibraryMode.NORTENIX)
                    {
                        connected = ConnectServerUsingNORTENIX();
                    }
                    else
                    {
                        connected = SetSelectedComPort();
                    }
                }
                // Skipped when no port is selected or the connect attempt reports failure. The
                // two connect paths catch their own exceptions, so this block rarely reaches the
                // catch below.
                if (connected)
                {
                    m_parentToolbar.InitiateMessageSend(ControlArea.Toolbar, "SHOW_TARGET_CONNECTED_ICON", null);
                    this.btnConnect.Visibility = Visibility.Collapsed;
                    this.btnDisconnect.Visibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "Failed: COM port connection");
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", ex.Message);
            }
        }
        /// <summary>
        /// Parses the port view model's string form as a signed 16-bit number. A negative value
        /// disconnects all servers instead of connecting. Zero or more is connected to as a COM
        /// port; for example 5 gives ConnectServer(5) and the status "COM 5: Connected". A value
        /// that fails to parse throws, clears the selection and logs nothing, since only exceptions
        /// whose Source is QMSL_CommandCenter are reported here.
        /// </summary>
        private bool SetSelectedComPort()
        {
            bool result = false;
            try
            {
                var port = Convert.ToInt16(COMViewModel.ToString());
                if (port < 0)
                {
                    result = TargetFactory.Target.QDLTarget.DisconnectAllServers();
                    if (result)
                    {
                        DisconnectStatusUpdate();
                    }
                }
                else
                {
                    var comPort = Convert.ToUInt16(port);
                    result = TargetFactory.Target.QDLTarget.ConnectServer(comPort);
                    if (result)
                    {
                        ConnectStatusUpdate("COM " + comPort.ToString());
                    }
                }
                // Reached when either a connect or a disconnect returns false; either way the
                // selection is cleared, so the next attempt starts with nothing chosen.
                if (!result)
                {
                    COMViewModel.ClearComboBoxSelection();
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "Failed: COM port connection");
                }
            }
            catch (Exception ex)
            {
                COMViewModel.ClearComboBoxSelection();
                if (ex.Source == "QMSL_CommandCenter")
                {
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
            return result;
        }
        /// <summary>
        /// Updates the status bar and activity log after a successful connect. The build line is
        /// sent only when the version query returns true, and the connected message is logged last.
        /// </summary>
        private void ConnectStatusUpdate(string device)
        {
            m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "QDL_ADD_PHONE_CONNECTED", "true");
            m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "QDL_ADD_COM_STATUS", device + ": Connected");
            string version = string.Empty;
            if (TargetFactory.Target.QDLTarget.GetPhoneHwSwVersion(ref version))
            {
                m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "QDL_ADD_SW_BUILD", version);
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", version.ToString());
            }
            m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", device + ": Connected");
        }
        /// <summary>
        /// Resets status-bar fields to their not-connected placeholders and clears the port
        /// selection. It leaves the Connect and Disconnect buttons as they are.
        /// </summary>
        private void DisconnectStatusUpdate()
        {
            m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "QDL_ADD_PHONE_CONNECTED", "false");
            m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "QDL_ADD_COM_STATUS", "Disconnected");
            m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "QDL_ADD_SW_BUILD", "---");
            m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "QDL_ADD_QMSL_LIBRARY_MODE", "Connection Method: ---");
            m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "QLIB_DisconnectAllServers()");
            COMViewModel.ClearComboBoxSelection();
        }
        /// <summary>
        /// Reads the combo value as an index into the arrays from the last device query. An index
        /// outside the combo's item range, such as -1, disconnects all servers instead. Unlike
        /// SetSelectedComPort, exceptions from other sources are also logged, with the generic
        /// failure text.
        /// </summary>
        public bool ConnectServerUsingNORTENIX()
        {
            bool result = false;
            try
            {
                selectedItem = Convert.ToInt32(cmbCom.SelectedValue);
                if (selectedItem < 0 || selectedItem >= COMViewModel.QComboBoxItems.Count)
                {
                    result = TargetFactory.Target.QDLTarget.DisconnectAllServers();
                    if (result)
                    {
                        DisconnectStatusUpdate();
                    }
                }
                else
                {
                    // The combo value is the list index given in PopulateDeviceDescription, so it
                    // indexes the handle arrays filled by the same UpdateNORTENIXPorts call.
                    // Re-populating or a mode change invalidates old indexes.
                    result = TargetFactory.Target.QDLTarget.ConnectServerUsingNortenix(deviceHandleList[selectedItem], protocolHandleList[selectedItem]);
                    if (result)
                    {
                        ConnectStatusUpdate(COMViewModel.GetSelectedItemName());
                    }
                }
                if (!result)
                {
                    COMViewModel.ClearComboBoxSelection();
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "Failed: COM port connection");
                }
            }
            catch (Exception ex)
            {
                COMViewModel.ClearComboBoxSelection();
                if (ex.Source == "QMSL_CommandCenter")
                {
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", ex.Message);
                }
                else
                {
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "Failed: COM port connection");
                }
            }
            return result;
        }
        /// <summary>
        /// Disconnects without checking the returned result, then restores the disconnected icon,
        /// status text and button layout. LibraryModeChange also reaches this handler by raising a
        /// Click event on the Disconnect button.
        /// </summary>
        private void btnDisconnect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                TargetFactory.Target.QDLTarget.DisconnectAllServers();
                m_parentToolbar.InitiateMessageSend(ControlArea.Toolbar, "SHOW_TARGET_DISCONNECTED_ICON", null);
                m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "QDL_ADD_COM_STATUS", "COM: Disconnected");
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "COM: Disconnected");
                this.btnConnect.Visibility = Visibility.Visible;
                this.btnDisconnect.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "Failed to disconnect COM port");
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", ex.Message);
            }
        }
        /// <summary>
        /// InitializeComponent runs first so the named combos and buttons exist when
        /// InitializeClassMembers binds and hides them.
        /// </summary>
        public QDLToolbar(IMainWindowControl parentToolbar)
        {
            InitializeComponent();
            m_parentToolbar = parentToolbar;
            InitializeClassMembers();
        }
        /// <summary>
        /// Binds both combos to new view models, hides Disconnect and preselects the saved library
        /// mode.
        /// </summary>
        private void InitializeClassMembers()
        {
            COMViewModel = new QComboBoxViewModel();
            cmbCom.DataContext = COMViewModel;
            this.btnDisconnect.Visibility = Visibility.Collapsed;
            QmslLibMode = new QComboBoxViewModel();

            // Only the native and NORTENIX modes are offered, even if the enum defines more.
            // ValueMember holds the numeric enum value.
            foreach (QmslLibraryMode level in Enum.GetValues(typeof(QmslLibraryMode)))
            {
                if (level == QmslLibraryMode.QMSL_INTERNAL || level == QmslLibraryMode.NORTENIX)
                {
                    QmslLibMode.QComboBoxItems.Add(new QComboBoxItem { DisplayMember = QComboBoxViewModel.GetEnumDescription(level), ValueMember = (double)level });
                }
            }
            cmbQDLLibMode.DataContext = QmslLibMode;
            QmslLibraryMode qdlLevel;
            // The saved text is parsed as an enum value, and the selection is then set by the
            // numeric value as a string; for example an enum value of 2 is passed as "2". A
            // setting that fails to parse leaves no preselection.
            if (Enum.TryParse(ConfigFactory.ConfigManager.Config.AppSettings.QDLLibraryMode, out qdlLevel))
            {
                QmslLibMode.ValueSelected = Convert.ToString((int)qdlLevel);
            }
            // Captured after the preselection, so the first mode change is compared with what was
            // shown at startup.
            previousValue = ((QComboBoxItem)cmbQDLLibMode.SelectedItem)?.DisplayMember;
        }
        /// <summary>
        /// Runs after every mode-combo change. When the mode name differs from the stored one, it
        /// disconnects, empties the port list, drops the NORTENIX handles, reports the new
        /// connection method and stores the new name.
        /// </summary>
        private void LibraryModeChange()
        {
            presentValue = TargetFactory.Target.QDLTarget.LibraryMode.ToString();
            if (previousValue != presentValue)
            {
                // Raising the routed Click event runs btnDisconnect_Click, so the buttons and icon
                // return to the disconnected state even if nothing was connected.
                RoutedEventArgs eventArg = new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent, this.btnDisconnect);
                this.btnDisconnect.RaiseEvent(eventArg);
                COMViewModel.ClearComboBoxSelection();
                COMViewModel.RemoveAllItems();
                ClearNORTENIXSelectedData();
                m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "QDL_ADD_QMSL_LIBRARY_MODE", "Connection Method: " + TargetFactory.Target.QDLTarget.LibraryMode);
                previousValue = presentValue;
            }
        }
        /// <summary>
        /// Drops the NORTENIX handles so an index from the previous mode cannot reach stale arrays.
        /// Zero count matches null arrays.
        /// </summary>
        private void ClearNORTENIXSelectedData()
        {
            numListSize = 0;
            selectedItem = 0;
            deviceHandleList = null;
            protocolHandleList = null;
            description = null;
        }
        /// <summary>
        /// Asks the target for serial ports; the list is read only after the query returns true.
        /// </summary>
        private void PopulateComPorts()
        {
            List<ushort> comPortsList = null;
            try
            {
                if (TargetFactory.Target.QDLTarget.UpdateComPorts(ref comPortsList))
                {
                    // The connection method is reported from the target's type in both the success
                    // and failure branches.
                    m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "QDL_ADD_QMSL_LIBRARY_MODE", "Connection Method: " + ((IQRCTTarget)TargetFactory.Target.QDLTarget).TargetType.ToString());
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "Number of available COM Ports: " + comPortsList.Count.ToString());
                    COMViewModel.RemoveAllItems();
                    foreach (ushort port in comPortsList)
                    {
                        // The value is the port number itself, unlike NORTENIX entries, which use list
                        // indexes.
                        COMViewModel.AddItem(port, "COM " + port.ToString());
                    }
                }
                else
                {
                    m_parentToolbar.InitiateMessageSend(ControlArea.Statusbar, "QDL_ADD_QMSL_LIBRARY_MODE", "Connection Method: " + ((IQRCTTarget)TargetFactory.Target.QDLTarget).TargetType.ToString());
                    m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "Failed to Get COM ports");
                }
            }
            catch (Exception)
            {
                m_parentToolbar.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", "Failed to Get COM ports");
            }
        }
    }
}
