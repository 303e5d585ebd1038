/*
 * Provides the FM HCI window pieces: a packet control, a config control, an optional device
 * emulation control, and a drop-down menu and toolbar. Their items open or close a serial link and
 * pass NVM, patch or spur table files to the main worker thread. Opening and closing go either
 * straight to the API or through a shared serial connection kept by APIBase. Every item's enabled
 * state is set in SetControlEnables, which is called from the click handlers and from
 * connection-state notifications. Those notifications are moved onto the UI thread when an invoke
 * control exists. SetControlEnables needs the menu items and toolbar buttons to be built already.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Drawing;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI
{
    /// <summary>
    /// Registered with the API as a connection-state observer in StartupComplete, so NotifyObserver
    /// is called by the API, possibly off the UI thread, which is why it marshals its work.
    /// </summary>
    public class FMHCIGooier : GooierBase, SELSATRO.Framework.IObserver<ConnectionStateChangeInfo>
    {
        /// <summary>
        /// Stores the collaborators and builds the controls whose content depends on the mode; the
        /// menu and toolbar are not built here but in BuildDropDownMenu and BuildCustomToolStrip.
        /// </summary>
        public FMHCIGooier(string            technologyName,
                             Logger            logger,
                             Configurer        configurer,
                             FMHCIAPI          fmhciAPI,
                             PacketListBase    packetList,
                             FMHCIConfigSettings fmhciConfigSettings,
                             FMHCIMainWorkerThread fmhciMainWorkerThread,
                             bool deviceEmulationMode,
                             DeviceEmulationModeConfigSettings deviceEmulationModeConfigSettings,
                             PacketAutoResponder packetAutoResponder)
            : base(technologyName, logger)
        {
            this.configurer              = configurer;
            this.fmhciAPI                = fmhciAPI;
            this.packetList              = packetList;
            this.fmhciConfigSettings     = fmhciConfigSettings;
            this.fmhciMainWorkerThread   = fmhciMainWorkerThread;
            this.deviceEmulationMode     = deviceEmulationMode;
            this.packetAutoResponder     = packetAutoResponder;

            // In normal mode the packet control offers the command packets; in device emulation
            // mode the tool stands where the device would, so only response and notification
            // packets are offered, responses listed first.
            if (!deviceEmulationMode)
            {
                this.packetUserControl = new PacketUserControl(this.packetList.CommandPackets);
            }
            else
            {
                List<PacketBase> allowablePacketList = new List<PacketBase>();
                allowablePacketList.AddRange(packetList.ResponsePackets);
                allowablePacketList.AddRange(packetList.NotificationPackets);

                this.packetUserControl = new PacketUserControl(allowablePacketList);

                // Both emulation fields stay null in normal mode; AddUserControls checks the same
                // flag before it uses the emulation control.
                this.deviceEmulationModeConfigSettings = deviceEmulationModeConfigSettings;
                deviceEmulationModeUserControl = new DeviceEmulationModeUserControl(deviceEmulationModeConfigSettings, packetAutoResponder);
            }

            // Log messages raised by the packet control go to the same logger the base class
            // received.
            packetUserControl.RegisterLogMessageObserver(logger);

            // openConnectionPortRateForm comes from its field initializer, which has run before
            // this body, so the form is already non-null when it is registered with the configurer
            // under this key.
            this.configurer.RegisterConfigurableObject(this.openConnectionPortRateForm, "OpenConnectionPortRateFormSettings");

            this.fmhciConfigUserControl = new FMHCIConfigUserControl(this.fmhciConfigSettings);
        }

        /// <summary>
        /// Each text is also the item's Name, because SetDropDownMenuItemNames copies Text into
        /// Name, so SetControlEnables uses these constants as keys into DropDownItems; a text and
        /// its key always change together.
        /// </summary>
        protected const string menuTextOpenConnection = "Open Connection";
        protected const string menuTextCloseConnection = "Close Connection";
        protected const string menuTextLoadDefaultNVMFile = "Load Default NVM File";
        protected const string menuTextLoadNVMFile = "Load NVM File";
        protected const string menuTextLoadDefaultPatchFile = "Load Default Patch File";
        protected const string menuTextLoadPatchFile = "Load Patch File";
        protected const string menuTextLoadDefaultSpurTableFile = "Load Default Spur Table File";
        protected const string menuTextLoadSpurTableFile = "Load Spur Table File";

        protected Configurer configurer;
        protected FMHCIAPI fmhciAPI;
        protected PacketListBase packetList;

        protected PacketUserControl packetUserControl;
        protected FMHCIMainWorkerThread fmhciMainWorkerThread;

        /// <summary>
        /// One form instance is reused for every open and close, so its last selections (port,
        /// rate, handshake, shared flag) are what CloseConnectionHandler and ApplicationReady read.
        /// </summary>
        protected OpenConnectionPortRateForm openConnectionPortRateForm = new OpenConnectionPortRateForm();

        protected ToolStripButton toolStripButtonOpenConnection;
        protected ToolStripButton toolStripButtonCloseConnection;
        protected ToolStripButton toolStripButtonLoadDefaultNvm;
        protected ToolStripButton toolStripButtonLoadNvm;
        protected ToolStripButton toolStripButtonLoadDefaultPatch;
        protected ToolStripButton toolStripButtonLoadPatch;
        protected ToolStripButton toolStripButtonLoadDefaultSpurTable;
        protected ToolStripButton toolStripButtonLoadSpurTable;

        /// <summary>
        /// Each flag makes only the first file dialog of its kind start in the executable's folder;
        /// later dialogs leave InitialDirectory unset.
        /// </summary>
        protected bool nvmInitialDirectorySet = false;
        protected bool patchInitialDirectorySet = false;
        protected bool spurTableInitialDirectorySet = false;

        protected FMHCIConfigUserControl fmhciConfigUserControl;
        protected FMHCIConfigSettings    fmhciConfigSettings;

        protected bool deviceEmulationMode;
        protected DeviceEmulationModeUserControl deviceEmulationModeUserControl;
        protected DeviceEmulationModeConfigSettings deviceEmulationModeConfigSettings;
        protected PacketAutoResponder packetAutoResponder;

        /// <summary>
        /// Puts the controls into the closed state before subscribing to connection changes, so any
        /// later notification starts from a consistent set of enables.
        /// </summary>
        protected override void StartupComplete()
        {
            SetControlEnables(ControlEnableMode.DEFAULT);

            fmhciAPI.RegisterConnectionStateChangeInfoObserver(this);
        }   // End of method StartupComplete

        /// <summary>
        /// When the config asks for it, opens a dedicated, non-shared connection with the form's
        /// current port, rate and handshake; it does not call SetControlEnables itself, so the
        /// buttons change only if the API reports the new open state through NotifyObserver.
        /// </summary>
        public void ApplicationReady()
        {
            if (fmhciConfigSettings.OpenFMHCIConnectionOnStartup)
            {
                string portName = openConnectionPortRateForm.SelectedPortName;
                int dataRate = openConnectionPortRateForm.SelectedDataRate;
                Handshake selectedHandShake = openConnectionPortRateForm.SerialSelectedHandShake;

                try
                {
                    fmhciAPI.OpenConnection(portName, dataRate, selectedHandShake);
                }
                catch (Exception e)
                {
                    // A failed auto-open is only logged; no message box is shown at this point.
                    logger.Enqueue(new LogMessage(LogMessageType.ERROR, e));
                }
            }

        }   // End of method ApplicationReady

        /// <summary>
        /// The order of Add sets the order of userControls: packet control, config control, then
        /// the emulation control, which is added only in emulation mode, matching where the
        /// constructor created it.
        /// </summary>
        protected override void AddUserControls()
        {
            userControls.Add(packetUserControl);
            userControls.Add(fmhciConfigUserControl);

            configurer.RegisterConfigurableObject(packetUserControl, "PacketUserControlSettings");
            configurer.RegisterConfigurableObject(fmhciConfigUserControl, "FMHCIConfigUserControlSettings");

            if (deviceEmulationMode)
            {
                userControls.Add(deviceEmulationModeUserControl);
                configurer.RegisterConfigurableObject(deviceEmulationModeUserControl, "DeviceEmulationModeUserControlSettings");
            }
        }   // End of method AddUserControls
        
        /// <summary>
        /// Names are set after all items are added, since SetDropDownMenuItemNames touches only the
        /// items present when it runs.
        /// </summary>
        protected override void BuildDropDownMenu()
        {
            dropDownMenu.Text = technologyName;
            AddDropDownMenuItems();
            SetDropDownMenuItemNames();
        }   // End of method BuildDropDownMenu

        protected void AddDropDownMenuItems()
        {
            // Passing (Image)null selects the Add(string, Image, EventHandler) overload; each
            // handler is shared with the matching toolbar button.
            dropDownMenu.DropDownItems.Add(menuTextOpenConnection, (Image)null, OpenConnectionHandler);
            dropDownMenu.DropDownItems.Add(menuTextCloseConnection, (Image)null, CloseConnectionHandler);
            dropDownMenu.DropDownItems.Add(menuTextLoadDefaultNVMFile, (Image)null, LoadDefaultNvmHandler);
            dropDownMenu.DropDownItems.Add(menuTextLoadNVMFile, (Image)null, LoadNvmHandler);
            dropDownMenu.DropDownItems.Add(menuTextLoadDefaultPatchFile, (Image)null, LoadDefaultPatchHandler);
            dropDownMenu.DropDownItems.Add(menuTextLoadPatchFile, (Image)null, LoadPatchHandler);
            dropDownMenu.DropDownItems.Add(menuTextLoadDefaultSpurTableFile, (Image)null, LoadDefaultSpurTableHandler);
            dropDownMenu.DropDownItems.Add(menuTextLoadSpurTableFile, (Image)null, LoadSpurTableHandler);

        }   // End of method AddDropDownMenuItems

        protected void SetDropDownMenuItemNames()
        {
            // A string key into DropDownItems matches on Name, which stays empty for items added
            // by text alone, so this copy is what lets SetControlEnables find each item.
            for (int i = 0; i < dropDownMenu.DropDownItems.Count; i++)
            {
                dropDownMenu.DropDownItems[i].Name = dropDownMenu.DropDownItems[i].Text;
            }

        }   // End of method SetDropDownMenuItemNames

        /// <summary>
        /// Each button shows only its image, shows its tooltip on hover and runs the same handler
        /// as its menu item; SetControlEnables reaches these buttons through the fields assigned
        /// here, so it must not run before this method.
        /// </summary>
        protected override void BuildCustomToolStrip()
        {
            toolStripButtonOpenConnection = new ToolStripButton(Framework.Resources.GetImage("OpenConnection.png"));
            toolStripButtonOpenConnection.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonOpenConnection.AutoToolTip = true;
            toolStripButtonOpenConnection.ToolTipText = "Open a FM HCI connection";
            toolStripButtonOpenConnection.Click += OpenConnectionHandler;
            customToolStripItems.Add(toolStripButtonOpenConnection);

            toolStripButtonCloseConnection = new ToolStripButton(Framework.Resources.GetImage("CloseConnection.png"));
            toolStripButtonCloseConnection.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonCloseConnection.AutoToolTip = true;
            toolStripButtonCloseConnection.ToolTipText = "Close a FM HCI connection";
            toolStripButtonCloseConnection.Click += CloseConnectionHandler;
            customToolStripItems.Add(toolStripButtonCloseConnection);

            toolStripButtonLoadDefaultNvm = new ToolStripButton(Framework.Resources.GetImage("LoadDefaultNvm.png"));
            toolStripButtonLoadDefaultNvm.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonLoadDefaultNvm.AutoToolTip = true;
            toolStripButtonLoadDefaultNvm.ToolTipText = "Load the default FM HCI NVM file specified in the config";
            toolStripButtonLoadDefaultNvm.Click += LoadDefaultNvmHandler;
            customToolStripItems.Add(toolStripButtonLoadDefaultNvm);

            toolStripButtonLoadNvm = new ToolStripButton(Framework.Resources.GetImage("LoadNvm.png"));
            toolStripButtonLoadNvm.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonLoadNvm.AutoToolTip = true;
            toolStripButtonLoadNvm.ToolTipText = "Choose and load an FM HCI NVM file";
            toolStripButtonLoadNvm.Click += LoadNvmHandler;
            customToolStripItems.Add(toolStripButtonLoadNvm);

            toolStripButtonLoadDefaultPatch = new ToolStripButton(Framework.Resources.GetImage("LoadDefaultPatch.png"));
            toolStripButtonLoadDefaultPatch.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonLoadDefaultPatch.AutoToolTip = true;
            toolStripButtonLoadDefaultPatch.ToolTipText = "Load the default FM HCI firmware patch file specified in the config";
            toolStripButtonLoadDefaultPatch.Click += LoadDefaultPatchHandler;
            customToolStripItems.Add(toolStripButtonLoadDefaultPatch);

            toolStripButtonLoadPatch = new ToolStripButton(Framework.Resources.GetImage("LoadPatch.png"));
            toolStripButtonLoadPatch.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonLoadPatch.AutoToolTip = true;
            toolStripButtonLoadPatch.ToolTipText = "Choose and load an FM HCI firmware patch file";
            toolStripButtonLoadPatch.Click += LoadPatchHandler;
            customToolStripItems.Add(toolStripButtonLoadPatch);

            toolStripButtonLoadDefaultSpurTable = new ToolStripButton(Framework.Resources.GetImage("LoadDefaultSpurTable.png"));
            toolStripButtonLoadDefaultSpurTable.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonLoadDefaultSpurTable.AutoToolTip = true;
            toolStripButtonLoadDefaultSpurTable.ToolTipText = "Load the default FM HCI spur table file specified in the config";
            toolStripButtonLoadDefaultSpurTable.Click += LoadDefaultSpurTableHandler;
            customToolStripItems.Add(toolStripButtonLoadDefaultSpurTable);

            toolStripButtonLoadSpurTable = new ToolStripButton(Framework.Resources.GetImage("LoadSpurTable.png"));
            toolStripButtonLoadSpurTable.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonLoadSpurTable.AutoToolTip = true;
            toolStripButtonLoadSpurTable.ToolTipText = "Choose and load an FM HCI spur table file";
            toolStripButtonLoadSpurTable.Click += LoadSpurTableHandler;
            customToolStripItems.Add(toolStripButtonLoadSpurTable);

        }   // End of method BuildCustomToolStrip

        /// <summary>
        /// Shows the port and rate dialog, where a cancel leaves everything unchanged; on success
        /// the controls switch to the opened state right away, without waiting for a notification.
        /// </summary>
        private void OpenConnectionHandler(Object sender, EventArgs e)
        {
            openConnectionPortRateForm.Title = "Open FM HCI Connection";
            // The list is reassigned on every open, so the dialog always offers these rates, from
            // 300 up to 115200 plus 3000000 and 3200000.
            openConnectionPortRateForm.DisplayedDataRateList = new List<int> { 300, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200,
                                                                 3000000, 3200000};

            if (openConnectionPortRateForm.ShowDialog() != DialogResult.OK) return;

            string portName = openConnectionPortRateForm.SelectedPortName;
            int dataRate = openConnectionPortRateForm.SelectedDataRate;
            Handshake selectedHandShake = openConnectionPortRateForm.SerialSelectedHandShake;
            bool sharedConnectionEnabled = openConnectionPortRateForm.SharedConnectionEnabled;

            try
            {
                // With sharing on, the port is opened through APIBase only if no shared connection
                // on it is already active and open, and then this API joins it; for example, if
                // COM3 is already open and shared, this call only joins.
                if (sharedConnectionEnabled)
                {
                    if (!APIBase.IsSharedConnectionActiveAndOpen(portName))
                    {
                        APIBase.OpenNewSharedSerialConnection(portName, dataRate, selectedHandShake);
                    }

                    fmhciAPI.AddToSharedSerialConnection(portName);
                }
                else
                {
                    fmhciAPI.OpenConnection(portName, dataRate, selectedHandShake);
                }
            }
            catch (Exception exception)
            {
                // A failure from either path is logged and shown, and the return keeps the
                // controls in their previous state.
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, exception));
                MessageBoxes.ShowErrorBox("Error opening FM HCI serial connection");
                return;
            }

            SetControlEnables(ControlEnableMode.CONNECTION_OPENED);

        }   // End of method OpenConnectionHandler

        private void CloseConnectionHandler(Object sender, EventArgs e)
        {
            try
            {
                // Port and shared flag come from the form as it was last left, not from the state
                // of the live connection.
                string portName = openConnectionPortRateForm.SelectedPortName;
                bool sharedConnectionEnabled = openConnectionPortRateForm.SharedConnectionEnabled;

                if (sharedConnectionEnabled)
                {
                    // In shared mode the shared connection for that port is closed through the
                    // static APIBase call, not through fmhciAPI.
                    APIBase.CloseSharedSerialConnection(portName);
                }
                else
                {
                    fmhciAPI.CloseConnection();
                }
            }
            catch (Exception exception)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, exception));
                MessageBoxes.ShowErrorBox("Error closing FM HCI connection");
                // Unlike opening, a failed close still switches the controls to the closed state,
                // so Open becomes available again.
                SetControlEnables(ControlEnableMode.CONNECTION_CLOSED);
                return;
            }

            SetControlEnables(ControlEnableMode.CONNECTION_CLOSED);

        }   // End of method CloseConnectionHandler

        private void LoadDefaultNvmHandler(Object sender, EventArgs e)
        {
            // The default handlers hand the configured path straight to the worker thread with no
            // check here.
            fmhciMainWorkerThread.WriteNvm(fmhciConfigSettings.DefaultFMHCINVMFile);
        }   // End of method LoadDefaultNvmHandler

        private void LoadNvmHandler(Object sender, EventArgs e)
        {
            // A new dialog is created each time; only the first one gets the executable's
            // directory.
            OpenFileDialog fileDialog = new OpenFileDialog();

            if (!nvmInitialDirectorySet)
            {
                fileDialog.InitialDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                nvmInitialDirectorySet = true;
            }

            // Filter entries come in description|pattern pairs: .nvm files first, with all files
            // as the second choice.
            fileDialog.Filter = "NVM Files (*.nvm)|*.nvm|All Files (*.*)|*.*";

            // A cancel returns without calling the worker thread.
            if (fileDialog.ShowDialog() != DialogResult.OK) return;

            fmhciMainWorkerThread.WriteNvm(fileDialog.FileName);

        }   // End of method LoadNvmHandler

        private void LoadDefaultPatchHandler(Object sender, EventArgs e)
        {
            fmhciMainWorkerThread.PatchFirmware(fmhciConfigSettings.DefaultFMHCIPatchFile);
        }   // End of method LoadDefaultPatchHandler

        private void LoadPatchHandler(Object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();

            if (!patchInitialDirectorySet)
            {
                fileDialog.InitialDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                patchInitialDirectorySet = true;
            }

            // Patch images are filtered as .img files, with all files as the fallback choice.
            fileDialog.Filter = "Patch Image Files (*.img)|*.img|All Files (*.*)|*.*";

            if (fileDialog.ShowDialog() != DialogResult.OK) return;

            fmhciMainWorkerThread.PatchFirmware(fileDialog.FileName);

        }   // End of method LoadPatchHandler

        private void LoadDefaultSpurTableHandler(Object sender, EventArgs e)
        {
            fmhciMainWorkerThread.LoadSpurTable(fmhciConfigSettings.DefaultFMHCISpurTableFile);
        }   // End of method LoadDefaultSpurTableHandler

        private void LoadSpurTableHandler(Object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();

            if (!spurTableInitialDirectorySet)
            {
                fileDialog.InitialDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                spurTableInitialDirectorySet = true;
            }

            // Spur tables are filtered as .txt files, with all files as the fallback choice.
            fileDialog.Filter = "Spur Table Files (*.txt)|*.txt|All Files (*.*)|*.*";

            if (fileDialog.ShowDialog() != DialogResult.OK) return;

            fmhciMainWorkerThread.LoadSpurTable(fileDialog.FileName);

        }   // End of method LoadSpurTableHandler

        public void NotifyObserver(ConnectionStateChangeInfo connectionStateChangeInfo)
        {
            // A null invokeControl means there is no control to marshal to, so the update runs on
            // the caller's thread; otherwise BeginInvoke queues it on that control's thread and
            // returns at once, so the notifying thread does not wait.
            if (invokeControl == null)
            {
                UpdateControlEnablesFromConnectionStateChangeInfo(connectionStateChangeInfo);
            }
            else
            {
                invokeControl.BeginInvoke(new MethodInvoker(() =>
                {
                    UpdateControlEnablesFromConnectionStateChangeInfo(connectionStateChangeInfo);
                }));
            }
        }   // End of method NotifyObserver

        private void UpdateControlEnablesFromConnectionStateChangeInfo(ConnectionStateChangeInfo connectionStateChangeInfo)
        {
            // Only open-state changes matter here; a notification with openStateChanged false is
            // ignored, whatever openState holds.
            if (connectionStateChangeInfo.openStateChanged)
            {
                if (connectionStateChangeInfo.openState)
                {
                    SetControlEnables(ControlEnableMode.CONNECTION_OPENED);
                }
                else
                {
                    SetControlEnables(ControlEnableMode.CONNECTION_CLOSED);
                }
            }


        }   // End of method UpdateControlEnablesFromConnectionStateChangeInfo

        /// <summary>
        /// Sets the enabled state of all eight menu items and all eight buttons; the string indexer
        /// looks items up by Name, so this depends on SetDropDownMenuItemNames having run.
        /// </summary>
        protected virtual void SetControlEnables(ControlEnableMode controlEnableMode)
        {
            if (controlEnableMode == ControlEnableMode.DEFAULT)
            {
                // DEFAULT is treated as closed by recursing once with CONNECTION_CLOSED.
                SetControlEnables(ControlEnableMode.CONNECTION_CLOSED);
            }
            else if (controlEnableMode == ControlEnableMode.CONNECTION_OPENED)
            {
                // While a connection is open, Open is disabled, and Close plus all six load
                // actions are enabled.
                this.dropDownMenu.DropDownItems[menuTextOpenConnection].Enabled   = false;
                this.toolStripButtonOpenConnection.Enabled                        = false;

                this.dropDownMenu.DropDownItems[menuTextCloseConnection].Enabled  = true;
                this.toolStripButtonCloseConnection.Enabled                       = true;

                this.dropDownMenu.DropDownItems[menuTextLoadDefaultNVMFile].Enabled = true;
                this.dropDownMenu.DropDownItems[menuTextLoadNVMFile].Enabled        = true;
                this.toolStripButtonLoadDefaultNvm.Enabled                          = true;
                this.toolStripButtonLoadNvm.Enabled                                 = true;

                this.dropDownMenu.DropDownItems[menuTextLoadDefaultPatchFile].Enabled = true;
                this.dropDownMenu.DropDownItems[menuTextLoadPatchFile].Enabled        = true;
                this.toolStripButtonLoadDefaultPatch.Enabled                          = true;
                this.toolStripButtonLoadPatch.Enabled                                 = true;

                this.dropDownMenu.DropDownItems[menuTextLoadDefaultSpurTableFile].Enabled = true;
                this.dropDownMenu.DropDownItems[menuTextLoadSpurTableFile].Enabled        = true;
                this.toolStripButtonLoadDefaultSpurTable.Enabled                          = true;
                this.toolStripButtonLoadSpurTable.Enabled                                 = true;
            }
            else if (controlEnableMode == ControlEnableMode.CONNECTION_CLOSED)
            {
                // This mirrors the opened state: only Open stays enabled, so none of the load
                // actions can be started from these controls without an open connection.
                this.dropDownMenu.DropDownItems[menuTextCloseConnection].Enabled  = false;
                this.toolStripButtonCloseConnection.Enabled                       = false;

                this.dropDownMenu.DropDownItems[menuTextOpenConnection].Enabled   = true;
                this.toolStripButtonOpenConnection.Enabled                        = true;

                this.dropDownMenu.DropDownItems[menuTextLoadDefaultNVMFile].Enabled = false;
                this.dropDownMenu.DropDownItems[menuTextLoadNVMFile].Enabled        = false;
                this.toolStripButtonLoadDefaultNvm.Enabled                          = false;
                this.toolStripButtonLoadNvm.Enabled                                 = false;

                this.dropDownMenu.DropDownItems[menuTextLoadDefaultPatchFile].Enabled = false;
                this.dropDownMenu.DropDownItems[menuTextLoadPatchFile].Enabled        = false;
                this.toolStripButtonLoadDefaultPatch.Enabled                          = false;
                this.toolStripButtonLoadPatch.Enabled                                 = false;

                this.dropDownMenu.DropDownItems[menuTextLoadDefaultSpurTableFile].Enabled = false;
                this.dropDownMenu.DropDownItems[menuTextLoadSpurTableFile].Enabled        = false;
                this.toolStripButtonLoadDefaultSpurTable.Enabled                          = false;
                this.toolStripButtonLoadSpurTable.Enabled                                 = false;
            }
            else
            {
                // Reached only by a ControlEnableMode value that has no branch here.
                throw new Exception("Unhandled control enable mode: " + controlEnableMode.ToString());
            }


        }   // End of method SetControlEnables

        public override void UpdateTitleBar()
        {
            // Sets a fixed title on the main window through the base class's SetWindowText helper.
            GooierBase.SetWindowText(mainWindowHandle, "SELSATRO-FMHCI");
        }   // End of method UpdateTitleBar

        /// <summary>
        /// DEFAULT is used only at startup, and SetControlEnables maps it onto CONNECTION_CLOSED.
        /// </summary>
        protected enum ControlEnableMode
        {
            DEFAULT,
            CONNECTION_OPENED,
            CONNECTION_CLOSED
        }
    }   // End of class FMHCIGooier

}   // End of namespace SELSATRO.CYNENIA.FMHCI
