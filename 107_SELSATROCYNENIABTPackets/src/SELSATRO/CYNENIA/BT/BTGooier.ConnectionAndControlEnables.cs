/*
 * Opens and closes the BT link from the menu and toolbar, and keeps those controls' enabled state
 * in step with whether a link is open. The open handler sets up one reused connection dialog. It
 * then opens a serial, USB, diag or TCP link through btAPI or a shared APIBase connection, and on
 * success hands the optional patch, NVM, startup-command and script steps to btMainWorkerThread.
 * The close handler picks its close path from that same dialog's last selection, so the dialog's
 * state is shared between open and close. Open-state changes reported by the API come in through
 * NotifyObserver and are passed to the UI thread when invokeControl is set. They end in
 * SetControlEnables, which maps each mode to a fixed set of enabled and disabled controls.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

using QC.QMSLPhone;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT
{
    #region BTGooier
    public partial class BTGooier : GooierBase, SELSATRO.Framework.IObserver<ConnectionStateChangeInfo>, IConfigurable
    {
        /// <summary>
        /// Any failure while opening logs the error, shows a box and returns before
        /// SetControlEnables, so the controls stay in the closed state. Only a successful open goes
        /// on to the startup steps, which run in a fixed order: patch, NVM, startup commands,
        /// LE-only commands, script, then the address reads.
        /// </summary>
        private void OpenConnectionHandler(object sender, EventArgs e)
        {
            openConnectionMultipleTypesForm.Title = "Open BT Connection";

            // Rebuilt on every open, so the dialog offers exactly these four connection types each
            // time it is shown.
            List<OpenConnectionMultipleTypesForm.ConnectionType> supportedConnectionTypes = new List<OpenConnectionMultipleTypesForm.ConnectionType>();
            supportedConnectionTypes.Add(OpenConnectionMultipleTypesForm.ConnectionType.SERIAL);
            supportedConnectionTypes.Add(OpenConnectionMultipleTypesForm.ConnectionType.USB);
            supportedConnectionTypes.Add(OpenConnectionMultipleTypesForm.ConnectionType.DIAG);
            supportedConnectionTypes.Add(OpenConnectionMultipleTypesForm.ConnectionType.TCP);
            openConnectionMultipleTypesForm.SupportedConnectionTypes = supportedConnectionTypes;

            // Show / hide the connection initial settings.
            openConnectionMultipleTypesForm.SerialShowSlaveAddress = false;
            // These are the rates offered in the serial list; the chosen one is read back later as
            // SerialSelectedDataRate.
            openConnectionMultipleTypesForm.SerialDisplayedDataRateList = new List<int>() { 300, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200, 3000000, 3200000, 4000000 };

            // This only shows the init-at-115k option in the dialog; whether the user ticked it is
            // read back through EnableInitAt115k.
            openConnectionMultipleTypesForm.UIEnableInitAt115k = true;

            // need to clear out the list so last connection is not remembered
            List<UsbDeviceInfo> usbDevices = new List<UsbDeviceInfo>();
            // Devices are searched for fresh on each open and replace the earlier list, so a
            // device that is no longer attached is not offered again.
            usbDevices.AddRange(new ConnectionUsbPritebex().FindDevices());
            openConnectionMultipleTypesForm.UsbDisplayedDeviceList = usbDevices;

            // the settings will be updated from the defaults that are set in the config file
            btAPI.UpdateEventTimeout(btConfigSettings.EventTimeout);
            // The worker thread gets the same timeout as the API. Both are set before the dialog
            // is shown, so they change even if the user then cancels.
            btMainWorkerThread.EventTimeout = btConfigSettings.EventTimeout;

            // Cancelling leaves any existing connection, the status bar and the controls
            // untouched.
            if (openConnectionMultipleTypesForm.ShowDialog() != DialogResult.OK)
                return;

            if (openConnectionMultipleTypesForm.SelectedConnectionType == OpenConnectionMultipleTypesForm.ConnectionType.SERIAL)
            {   
                // Every dialog value is copied into a local before the try block, so all three
                // open paths below use the same snapshot.
                string serialSelectedPortName = openConnectionMultipleTypesForm.SerialSelectedPortName;
                int serialSelectedDataRate = openConnectionMultipleTypesForm.SerialSelectedDataRate;
                Handshake serialSelectedHandShake = openConnectionMultipleTypesForm.SerialSelectedHandShake;
                bool enableInitAt115K = openConnectionMultipleTypesForm.EnableInitAt115k;
                bool enableHciInit = openConnectionMultipleTypesForm.EnableHciInit;
                int serialSelectedInitialDataRate = openConnectionMultipleTypesForm.SerialSelectedInitialDataRate;

                bool sharedConnectionEnabled = openConnectionMultipleTypesForm.SharedConnectionEnabled;
                try
                {
                    // Shared mode opens the port only if no shared connection is already open on
                    // that name, then joins btAPI to it. If the port is already open, the rate and
                    // handshake chosen here are not applied.
                    if (sharedConnectionEnabled)
                    {
                        if (APIBase.IsSharedConnectionActiveAndOpen(serialSelectedPortName) == false)
                            APIBase.OpenNewSharedSerialConnection(serialSelectedPortName, serialSelectedDataRate, serialSelectedHandShake, false);
                        btAPI.AddToSharedSerialConnection(serialSelectedPortName);
                    }
                    else if (enableHciInit && (serialSelectedDataRate != serialSelectedInitialDataRate))
                    {
                        // Used only when HCI init is on and the two rates differ. For example,
                        // initial 115200 and selected 3000000 opens at 115200 with 3000000 as the
                        // target rate. The address and version are then read here whether or not
                        // the startup-command item is checked.
                        btAPI.OpenSerialConnection(serialSelectedPortName, serialSelectedInitialDataRate, serialSelectedDataRate, serialSelectedHandShake, enableHciInit);
                        btMainWorkerThread.ReadBDAddressAndVersion();
                    }
                    else
                        btAPI.OpenSerialConnection(serialSelectedPortName, serialSelectedDataRate, serialSelectedHandShake, enableInitAt115K);
                    // The status text shows the selected rate, not the initial one, for example
                    // "COM3 Baud Rate:3000000 | None".
                    toolStripStatusLabelConnectionInfo.Text = serialSelectedPortName.ToString() + " Baud Rate:" + serialSelectedDataRate.ToString() + " | " + serialSelectedHandShake.ToString();
                }
                catch (Exception ex)
                {
                    // The full exception goes to the log; the box shows only a short fixed
                    // message.
                    logger.Enqueue(new LogMessage(LogMessageType.ERROR, ex));
                    MessageBoxes.ShowErrorBox("Error opening BT serial connection");
                    return;
                }
            }
            else if (openConnectionMultipleTypesForm.SelectedConnectionType == OpenConnectionMultipleTypesForm.ConnectionType.USB)
            {
                UsbDeviceInfo usbDeviceInfo = openConnectionMultipleTypesForm.UsbSelectedDeviceInfo;

                try
                {
                    // The status bar is updated only after OpenUsbConnection returns without
                    // throwing, so a failed open leaves the old text in place.
                    btAPI.OpenUsbConnection(usbDeviceInfo, true);
                    // Update the status bar.
                    toolStripStatusLabelConnectionInfo.Text = usbDeviceInfo.ToString();
                }
                catch (Exception ex)
                {
                    logger.Enqueue(new LogMessage(LogMessageType.ERROR, ex));
                    MessageBoxes.ShowErrorBox("Error opening BT USB connection");
                    return;
                }
            }
            else if (openConnectionMultipleTypesForm.SelectedConnectionType == OpenConnectionMultipleTypesForm.ConnectionType.DIAG)
            { 
                string diagSelectedPortName = openConnectionMultipleTypesForm.DiagSelectedPortName;
                LibraryModeEnum diagSelectedLibraryMode = openConnectionMultipleTypesForm.DiagSelectedLibraryMode;
                Phone.TargetType diagSelectedTargetType = openConnectionMultipleTypesForm.DiagSelectedTargetType;
                Phone.DiagType diagSelectedDiagType = openConnectionMultipleTypesForm.DiagSelectedDiagType;

                try
                {
                    // Same join-or-open pattern as shared serial. A second opener on the same port
                    // name reuses the existing diag connection, along with its mode and target
                    // settings.
                    if (APIBase.IsSharedConnectionActiveAndOpen(diagSelectedPortName) == false)
                    {
                        APIBase.OpenNewSharedDiagConnection(diagSelectedPortName,
                            diagSelectedLibraryMode, diagSelectedTargetType, diagSelectedDiagType);
                    }

                    // The three lists are indexed by casting the enums to int, so each list's
                    // order must match its enum's values; for example, a DiagType value of 1 picks
                    // the list's second entry. An enum value beyond the list's length throws,
                    // which the catch reports as a diag open error.
                    btAPI.AddToSharedDiagConnection(diagSelectedPortName, openConnectionMultipleTypesForm.DiagTypeList[(int)diagSelectedDiagType]);
                    btAPI.SetDiagLibraryMode(openConnectionMultipleTypesForm.DiagTypeList[(int)diagSelectedDiagType],
                        openConnectionMultipleTypesForm.DiagLibraryModeList[(int)diagSelectedLibraryMode]);

                    // Update the status bar.
                    toolStripStatusLabelConnectionInfo.Text = diagSelectedPortName.ToString() + "   Mode: " +
                        openConnectionMultipleTypesForm.DiagLibraryModeList[(int)diagSelectedLibraryMode] +
                        "   Target: " + openConnectionMultipleTypesForm.DiagTargetTypeList[(int)diagSelectedTargetType] +
                        "   Type: " + openConnectionMultipleTypesForm.DiagTypeList[(int)diagSelectedDiagType];
                }
                catch (Exception ex)
                {
                    logger.Enqueue(new LogMessage(LogMessageType.ERROR, ex));
                    MessageBoxes.ShowErrorBox("Error opening BT diag connection");
                    return;
                }
            }
            else if (openConnectionMultipleTypesForm.SelectedConnectionType == OpenConnectionMultipleTypesForm.ConnectionType.TCP)
            {
                string tcpSelectedIPAddress = openConnectionMultipleTypesForm.TCPSelectedIPAddress;
                // A non-numeric port is reported in the "Error opening BT TCP connection" box.
                int tcpSelectedPortNumber;
                if (!int.TryParse(openConnectionMultipleTypesForm.TCPSelectedPortNumber, out tcpSelectedPortNumber))
                {
                    logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Invalid TCP port number"));
                    MessageBoxes.ShowErrorBox("Error opening BT TCP connection");
                    return;
                }

                // Host and port are joined with a colon. The result is used only as the status-bar
                // text.
                string connectionNameTCP = tcpSelectedIPAddress + ":" + tcpSelectedPortNumber.ToString();

                try
                {
                    btAPI.OpenTCPConnection(tcpSelectedIPAddress, tcpSelectedPortNumber,
                        openConnectionMultipleTypesForm.TCPSelectedWillsAndDos,
                        openConnectionMultipleTypesForm.TCPSelectedAddProtocolByte);

                    // Update the status bar.
                    toolStripStatusLabelConnectionInfo.Text = connectionNameTCP.ToString();
                }
                catch (Exception ex)
                {
                    logger.Enqueue(new LogMessage(LogMessageType.ERROR, ex));
                    MessageBoxes.ShowErrorBox("Error opening BT TCP connection");
                    return;
                }
            }
            else
            {
                // Reached only if the dialog returns a type that none of the branches above
                // handles. No connection is opened and the controls are left unchanged.
                string displayText = "Unsupported connection type: " +
                    openConnectionMultipleTypesForm.SelectedConnectionType.ToString();
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, displayText));
                MessageBoxes.ShowErrorBox(displayText);
                return;
            }

            // We've successfully opened a connection.
            SetControlEnables(ControlEnableMode.CONNECTION_OPENED);

            // Load the default patch and NVM files.
            if (((ToolStripMenuItem)setDefaultPatch).Checked)
                btMainWorkerThread.PatchFirmware(btConfigSettings.DefaultBTPatchFile, btConfigSettings.SkipPatchResponseChecks, btConfigSettings.SendElfPatchConfig, btConfigSettings.ELFPatchConfig);

            // This NVM write is requested after the patch request, so the worker thread receives
            // them in that order. SleepModeState.NONE is always passed here.
            if (((ToolStripMenuItem)setDefaultNVM).Checked)
                btMainWorkerThread.WriteNvm(btConfigSettings.DefaultBTNVMFile, btConfigSettings.SkipNVMResponseChecks, ProtocolHCI.SleepModeState.NONE, btConfigSettings.ConvertNVMToBin);

            if(((ToolStripMenuItem)setStartupCommand).Checked)
            {
                // localHostDefaultOption and scanEnable are passed as they are currently set; this
                // handler does not change them.
                btMainWorkerThread.StartupCommands(localHostDefaultOption, scanEnable);
            }

            // This check is separate from the full startup-command check, so if both items are
            // checked, both command sets are requested.
            if (((ToolStripMenuItem)setStartupCommandLEOnly).Checked)
            {
                btMainWorkerThread.StartupCommandsLEOnly();
            }

            // Load the default script file.
            if (((ToolStripMenuItem)setDefaultScript).Checked)
            {                
                try
                {
                    // An invalid path makes GetDirectoryName throw ArgumentException, which is
                    // caught below. The script's directory, with a trailing backslash, is passed
                    // as its base folder.
                    string directoryPath = Path.GetDirectoryName(btConfigSettings.DefaultBTScriptFile) + "\\";
                    btMainWorkerThread.StartDefaultScript(btConfigSettings.DefaultBTScriptFile, directoryPath);                    
                }
                catch (ArgumentException ex)
                {                 
                    logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Unable to load default patch, path is not valid. " + ex));
                }
                catch (Exception ex)
                {
                    logger.Enqueue(new LogMessage(LogMessageType.ERROR, "failed to load default patch. " + ex));
                }
            }

            // The address and version reads are requested after the startup commands and the
            // script, so they follow them on the worker thread.
            if(((ToolStripMenuItem)setStartupCommand).Checked)
            {
                btMainWorkerThread.ReadBDAddressAndVersion();
            }

            if (((ToolStripMenuItem)setStartupCommandLEOnly).Checked)
            {
                // The LE-only path reads just the address, unlike the full startup path above.
                btMainWorkerThread.ReadBDAddress();
            }

            // On each successful open, both list views are refreshed and both remote device lists
            // are cleared.
            UpdateBTDeviceListView(null);
            UpdateLEDeviceListView(null);
            BTLERemoteDeviceInfoList.ClearBTRemoteDeviceList(true);
            BTLERemoteDeviceInfoList.ClearLERemoteDeviceList(true);
        }

        /// <summary>
        /// The close path is chosen from the dialog's current selection, which is the one used by
        /// the last open because the same dialog instance is reused. The controls return to the
        /// closed state whether the close succeeds or fails.
        /// </summary>
        private void CloseConnectionHandler(object sender, EventArgs e)
        {
            try
            {
                bool diagConnection = openConnectionMultipleTypesForm.SelectedConnectionType == OpenConnectionMultipleTypesForm.ConnectionType.DIAG;
                // For any non-diag type this holds the serial port name, even for USB or TCP, but
                // it is only used in the shared-serial and diag branches.
                string diagPortName = diagConnection ?
                    openConnectionMultipleTypesForm.DiagSelectedPortName : openConnectionMultipleTypesForm.SerialSelectedPortName;
                
                bool sharedConnectionEnabled = openConnectionMultipleTypesForm.SharedConnectionEnabled;

                // Shared serial closes the shared port through APIBase instead of btAPI, mirroring
                // how it was opened.
                if (sharedConnectionEnabled && openConnectionMultipleTypesForm.SelectedConnectionType == OpenConnectionMultipleTypesForm.ConnectionType.SERIAL)
                {
                    APIBase.CloseSharedSerialConnection(diagPortName);
                }
                else if (diagConnection)
                {
                    APIBase.CloseSharedDiagConnection(diagPortName);
                }
                else
                {
                    btAPI.CloseConnection();
                }
                toolStripStatusLabelConnectionInfo.Text = "Not Connected";               
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, ex));
                MessageBoxes.ShowErrorBox("Error closing BT connection");
                // The controls are reset even after a failed close, so Open is enabled again and
                // the user can retry.
                SetControlEnables(ControlEnableMode.CONNECTION_CLOSED);
                return;
            }
            SetControlEnables(ControlEnableMode.CONNECTION_CLOSED);
        }
        
        private void LoadDefaultNvmHandler(object sender, EventArgs e)
        {
            // The title-bar message is cleared before the default NVM write is requested.
            TitleBarMessage = string.Empty;
            UpdateTitleBar();
            btMainWorkerThread.WriteNvm(btConfigSettings.DefaultBTNVMFile, btConfigSettings.SkipNVMResponseChecks, ProtocolHCI.SleepModeState.NONE, btConfigSettings.ConvertNVMToBin);
        }

        private void LoadNvmHandler(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // There are three filters: .nvm, .BIN and all files. The chosen path goes to WriteNvm
            // with the same config flags used for the default file.
            openFileDialog.Filter = "NVM Files (*.nvm)|*.nvm| BIN/TLV Files (*.BIN)|*.BIN|All Files (*.*)|*.*";
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;
       
            // Clear the message in the title bar.
            TitleBarMessage = string.Empty;
            UpdateTitleBar();

            btMainWorkerThread.WriteNvm(openFileDialog.FileName, btConfigSettings.SkipNVMResponseChecks, ProtocolHCI.SleepModeState.NONE, btConfigSettings.ConvertNVMToBin);
        }

        private void LoadDefaultPatchHandler(object sender, EventArgs e)
        {
            btMainWorkerThread.PatchFirmware(btConfigSettings.DefaultBTPatchFile, btConfigSettings.SkipPatchResponseChecks, btConfigSettings.SendElfPatchConfig, btConfigSettings.ELFPatchConfig);
        }

        private void LoadPatchHandler(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // The filters cover .tlv, .img and .elf patch images plus all files. Cancelling
            // returns before anything is sent.
            openFileDialog.Filter = "Patch Image Files  (*.tlv)|*.tlv|(*.img)|*.img|(*.elf)|*.elf|All Files (*.*)|*.*";
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;
            btMainWorkerThread.PatchFirmware(openFileDialog.FileName, btConfigSettings.SkipPatchResponseChecks, btConfigSettings.SendElfPatchConfig, btConfigSettings.ELFPatchConfig);
        }

        /// <summary>
        /// Callback for State changes from the API. (Called by APIStateHandler)
        /// </summary>
        /// <param name="connectionStateChangeInfo"></param>
        public void NotifyObserver(ConnectionStateChangeInfo connectionStateChangeInfo)
        {
            // When invokeControl is null, the update runs on the thread that made the call.
            // Otherwise BeginInvoke posts it to invokeControl's UI thread and returns without
            // waiting for it to finish.
            if (invokeControl == null)
                UpdateControlEnablesFromConnectionStateChangeInfo(connectionStateChangeInfo);
            else
                invokeControl.BeginInvoke((MethodInvoker)delegate
                {
                    UpdateControlEnablesFromConnectionStateChangeInfo(connectionStateChangeInfo);
                });
        }

        /// <summary>
        /// Called via the delegated NotifyObserver call.
        /// </summary>
        /// <param name="connectionStateChangeInfo"></param>
        private void UpdateControlEnablesFromConnectionStateChangeInfo(ConnectionStateChangeInfo connectionStateChangeInfo)
        {
            // Only changes to the open state are acted on; any other state-change notification
            // leaves the controls as they are.
            if (connectionStateChangeInfo.openStateChanged)
            {
                if (connectionStateChangeInfo.openState)
                {
                    SetControlEnables(ControlEnableMode.CONNECTION_OPENED);

                    // An event could be received while executing this code.
                    // Only try to read the sleep mode if the API is not already in use.
                    if (Monitor.TryEnter(btAPI))
                    {
                        try
                        {
                            SetSleepModeAtStartup();
                        }
                        finally
                        {
                            // Exit sits in finally so the monitor is released even if
                            // SetSleepModeAtStartup throws.
                            Monitor.Exit(btAPI);
                        }
                    }
                }
                else
                {
                    SetControlEnables(ControlEnableMode.CONNECTION_CLOSED);
                }
            }
        }

        private void SetSleepModeAtStartup()
        {
        }

        /// <summary>
        /// INITIALIZE is handled by falling through to CONNECTION_CLOSED, so start-up and close
        /// give identical control states. While closed, the default NVM, patch and script menu
        /// items stay enabled but the matching toolbar buttons are disabled.
        /// </summary>
        protected virtual void SetControlEnables(ControlEnableMode controlEnableMode)
        {
            if (controlEnableMode == ControlEnableMode.INITIALIZE)
            {
                SetControlEnables(ControlEnableMode.CONNECTION_CLOSED);
                return;
            }

            switch (controlEnableMode)
            {
                case ControlEnableMode.CONNECTION_OPENED:
                    // Menu items are looked up by their text key. If no item has that key, the
                    // indexer returns null and setting Enabled throws.
                    dropDownMenu.DropDownItems[menuTextOpenConnection].Enabled = false;
                    toolStripButtonOpenConnection.Enabled = false;
                    dropDownMenu.DropDownItems[menuTextCloseConnection].Enabled = true;
                    toolStripButtonCloseConnection.Enabled = true;

                    dropDownMenu.DropDownItems[menuTextLoadDefaultNVMFile].Enabled = true;
                    toolStripButtonLoadDefaultNvm.Enabled = true;
                    toolStripButtonLoadNvm.Enabled = true;

                    dropDownMenu.DropDownItems[menuTextLoadDefaultPatchFile].Enabled = true;
                    toolStripButtonLoadDefaultPatch.Enabled = true;
                    toolStripButtonLoadPatch.Enabled = true;

                    dropDownMenu.DropDownItems[menuTextLoadDefaultScriptFile].Enabled = true;
                    // The packet-info timer runs only while a connection is open and is stopped in
                    // the closed state.
                    updateConnectionPacketInfoTimer.Enabled = true;
                    break;
                case ControlEnableMode.CONNECTION_CLOSED:
                    dropDownMenu.DropDownItems[menuTextCloseConnection].Enabled = false;
                    toolStripButtonCloseConnection.Enabled = false;
                    dropDownMenu.DropDownItems[menuTextOpenConnection].Enabled = true;
                    toolStripButtonOpenConnection.Enabled = true;

                    dropDownMenu.DropDownItems[menuTextLoadDefaultNVMFile].Enabled = true;
                    toolStripButtonLoadDefaultNvm.Enabled = false;
                    toolStripButtonLoadNvm.Enabled = false;

                    dropDownMenu.DropDownItems[menuTextLoadDefaultPatchFile].Enabled = true;
                    toolStripButtonLoadDefaultPatch.Enabled = false;
                    toolStripButtonLoadPatch.Enabled = false;

                    dropDownMenu.DropDownItems[menuTextLoadDefaultScriptFile].Enabled = true;

                    updateConnectionPacketInfoTimer.Enabled = false;
                    break;
                default:
                    // Any mode other than INITIALIZE, CONNECTION_OPENED or CONNECTION_CLOSED
                    // throws, so a new mode needs its own case here.
                    throw new Exception("Unhandled control enable mode: " + controlEnableMode.ToString());
            }
        }
    }
    #endregion
}
