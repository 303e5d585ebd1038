/*
 * Drives a Windows Forms front end for an IEEE 802.15.4 radio. It builds the technology's
 * drop-down menu, tool strip, status strip, user controls and remote-device list view, and turns
 * user actions into MLME requests (start, set, scan, associate, disassociate, reset) that it sends
 * through ZigBeeAPI. Replies come back by two routes: packet types registered with
 * specificPacketNotifier land in generalPacketParserForUIUpdates, while AssociateHandler and
 * DisassociateHandler also collect their own confirmations through a ModeAgnosticDataReceiver.
 * Both routes record devices in the shared zigBeeRemoteDeviceInfoList and then call
 * UpdateZigBeeDeviceListView, which marshals each change onto the list view's thread and keeps row
 * 0 as the local-device header. Connection state reaches the controls through NotifyObserver and
 * SetControlEnables. SetControlEnables looks menu items up by name, so BuildDropDownMenu and
 * BuildCustomToolStrip must run before StartupComplete.
 */
namespace SELSATRO.CYNENIA.ZigBee
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.IO.Ports;
    using SELSATRO.Framework;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using SELSATRO.CYNENIA.ZigBee.Packets;

    #endregion

    /// <summary>
    /// Technology plug-in built on GooierBase. It observes connection open and close changes so it
    /// can switch control enables, and it takes part in saved configuration through
    /// GetConfiguration and SetConfiguration. Row 0 of the device list is always the local header,
    /// so every loop over rows starts at index 1.
    /// </summary>
    public class ZigBeeGooier : GooierBase, SELSATRO.Framework.IObserver<ConnectionStateChangeInfo>, IConfigurable
    {
        #region Protected Variables

        /// <summary>
        /// This function is provided to enable the System.Windows.Forms.ListView class to send certain messages to the underlying list view control.
        /// This function is being used to set the extended styles for the ZigBee remote device list view
        /// with the following message - LVM_SETEXTENDEDLISTVIEWSTYLE.
        /// It also used to Get the extended styles for the ZigBee remote device list view with the following message - LVM_GETEXTENDEDLISTVIEWSTYLE.
        /// </summary>
        /// <param name="hWnd">
        /// Handle to the window whose window procedure is to receive the message.
        /// This parameter can also specify one of the following special values:
        ///      Value          Meaning
        ///      HWND_BROADCAST (0xffff) - The message is posted to all top-level windows in the system, including disabled or invisible unowned windows, overlapped windows, and pop-up windows. The message is not posted to child windows.
        ///      NULL - This function behaves like the PostMessage function with the hWnd parameter set to NULL. It returns after the message has been posted.
        /// </param>
        /// <param name="Msg">Specifies the message to be sent.</param>
        /// <param name="wParam">Specifies additional message-specific information.</param>
        /// <param name="lParam">Specifies additional message-specific information.</param>
        /// <returns>Specifies the result of the message processing; depends on the message sent.</returns>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        static extern Int32 SendMessage(IntPtr hWnd, uint Msg, Int32 wParam, Int32 lParam);

        /// <summary>
        /// This function is used to send the the  Int32 value of a LV_ITEM to
        /// the underlying list view control. The LV_ITEM can be updated with the following message - LVM_SETITEM.
        /// </summary>
        /// <param name="hWnd">Handle to the window whose window procedure is to receive the message.</param>
        /// <param name="Msg">Specifies the message to be sent.</param>
        /// <param name="wParam">Specifies additional message-specific information.</param>
        /// <param name="item_info">Gets the LV_ITEM which specifies additional message-specific information.</param>
        /// <returns>Specifies the result of the message processing; depends on the message sent.</returns>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        static extern Int32 SendMessage(IntPtr hWnd, uint Msg, Int32 wParam, ref LV_ITEM item_info);

        /// <summary>
        /// Changes the text of a window.
        /// </summary>
        /// <param name="hWnd">Handle to the window whose text is to be changed.</param>
        /// <param name="lpString">New title or control text.</param>
        /// <returns>If the function succeeds, the return value is nonzero.
        ///          If the function fails, the return value is zero.</returns>
        [DllImport("user32.dll", EntryPoint = "SetWindowText")]
        private static extern bool SetWindowText(IntPtr hWnd, string lpString);

        /// <summary>
        /// Dictionary of ZigBeeDeviceInfo.
        /// </summary>
        protected Dictionary<uint, ZigBeeDeviceInfo> connectionHandlesPerAddress = new Dictionary<uint, ZigBeeDeviceInfo>();

        /// <summary>
        /// The open connections form for the 15.4 technolog.
        /// </summary>
        protected OpenConnectionMultipleTypesForm openConnectionMultipleTypesForm = new OpenConnectionMultipleTypesForm();

        /// <summary>
        /// Context menu strip of the local ZigBee device item.
        /// </summary>
        protected ContextMenuStrip localZigBeeDeviceContextMenuStrip = new ContextMenuStrip();

        /// <summary>
        /// Context menu strip of the remote ZigBee device connection.
        /// </summary>
        protected ContextMenuStrip remoteZigBeeDeviceContextMenuStrip = new ContextMenuStrip();

        /// <summary>
        /// TooldStrip menu item of Scan.
        /// </summary>
        protected ToolStripMenuItem scanToolStripMenuItem = new ToolStripMenuItem();

        /// <summary>
        /// TooldStrip menu item of Associate.
        /// </summary>
        protected ToolStripMenuItem associateToolStripMenuItem = new ToolStripMenuItem();

        /// <summary>
        /// TooldStrip menu item of Disassociate.
        /// </summary>
        protected ToolStripMenuItem disassociateToolStripMenuItem = new ToolStripMenuItem();

        /// <summary>
        /// TooldStrip menu item of Enable Beacon.
        /// </summary>
        protected ToolStripMenuItem enableBeaconMenuItem = new ToolStripMenuItem();

        /// <summary>
        /// Placeholder until SetDeviceListView replaces it with the host's list view. From then on,
        /// all row edits go through BeginInvoke/EndInvoke on this control. Row 0 is the "Local 15.4
        /// Devices" header, and remote rows follow it.
        /// </summary>
        protected ListView zigBeeDeviceListView = new ListView();

        /// <summary>
        /// Registry of discovered remote devices, holding address mode, short and extended address,
        /// PAN ID, channel and connected flag. The same instance is handed to the data transfer
        /// control, so clearing it on reset or scan also empties what that control sees.
        /// </summary>
        protected ZigBeeRemoteDeviceInfo zigBeeRemoteDeviceInfoList;

        protected Configurer configurer;

        /// <summary>
        /// Single channel for every outgoing request and for registering observers. Each handler
        /// that sends through it catches and logs exceptions instead of letting them reach the UI
        /// event loop.
        /// </summary>
        protected ZigBeeAPI ZigBeeAPI;

        /// <summary>
        /// Packet catalogue. The constructor picks either all packets or only the response and
        /// notification packets from it, depending on emulation mode.
        /// </summary>
        protected PacketListBase packetList;

        protected PacketUserControl packetUserControl;

        protected SendRawBytesUserControl SendRawBytesUserControl;

        protected ZigBeeConfigUserControl zigBeeConfigUserControl;

        protected DeviceListViewUserControl zigBeeListViewUserControl;

        /// <summary>
        /// Background worker that performs NVM writes and address reads for this class and raises
        /// the startup event that fills in localDUTAddress.
        /// </summary>
        protected ZigBeeMainWorkerThread ZigBeeMainWorkerThread;

        /// <summary>
        /// Local ZigBee application information which is an additional string of the module.
        /// </summary>
        protected string localApplicationInfo;

        // Menu Text
        protected const string menuTextOpenConnection = "Open Connection";
        /// <summary>
        /// SetDropDownMenuItemNames copies each item's Text into its Name, so these strings also
        /// act as the keys SetControlEnables uses to find menu items. Changing a text without
        /// keeping it unique would break those lookups.
        /// </summary>
        protected const string menuTextCloseConnection = "Close Connection";
        protected const string menuTextEnableBeacon = "Enable Beacon";
        protected const string menuTextEnableScan = "Enable Scan";
        protected const string menuTextLoadDefaultNVMFile = "Load NVM File";

        // Tool strip buttons
        protected ToolStripButton toolStripButtonOpenConnection;
        /// <summary>
        /// All tool strip buttons stay null until BuildCustomToolStrip runs. SetControlEnables
        /// dereferences them without checks.
        /// </summary>
        protected ToolStripButton toolStripButtonCloseConnection;
        protected ToolStripStatusLabel toolStripStatusLabelEmpty;
        protected ToolStripStatusLabel toolStripStatusLabelConnectionInfo;
        protected ToolStripButton toolStripButtonLoadNvm;
        protected ToolStripButton toolStripButtonReset;
        protected ToolStripButton toolStripButtonLoadDefaultNvm;
        /// <summary>
        /// Held as a ToolStripItem because DropDownItems.Add returns that type, and cast to
        /// ToolStripMenuItem wherever it is used. Its Checked state decides whether
        /// OpenConnectionHandler writes the default NVM file, and it is kept equal to
        /// ZigBeeConfigSettings.EnableDefaultZigBeeNVM.
        /// </summary>
        protected ToolStripItem setDefaultNVM;

        /// <summary>
        /// Shared settings object. It holds the default NVM file path, the auto-open-on-startup
        /// flag and the default-NVM flag read and written by the menu and by the configuration
        /// methods.
        /// </summary>
        protected ZigBeeConfigSettings ZigBeeConfigSettings;

        /// <summary>
        /// Indicates whether device emulation mode has been enabled.
        /// </summary>
        protected bool deviceEmulationMode;

        /// <summary>
        /// The emulation-mode control and its settings are assigned only when deviceEmulationMode
        /// is true and stay null otherwise. AddUserControls checks the same flag before using them.
        /// </summary>
        protected DeviceEmulationModeUserControl deviceEmulationModeUserControl;

        protected DeviceEmulationModeConfigSettings deviceEmulationModeConfigSettings;

        /// <summary>
        /// Stored and also passed to DeviceEmulationModeUserControl when emulation mode is on.
        /// </summary>
        protected PacketAutoResponder packetAutoResponder;

        protected ZigBeeDataTransferUserControl zigBeeDataTransferUserControl;

        /// <summary>
        /// Registry mapping a packet type to a callback. Every registration in this class points at
        /// generalPacketParserForUIUpdates. Some types are registered in the constructor, and
        /// others (start confirmation, beacon notify, comm status) only when the matching request
        /// is sent.
        /// </summary>
        protected SpecificPacketNotifier specificPacketNotifier;

        /// <summary>
        /// Last request built by AssociateHandler. It stays null until the first association
        /// attempt. The MlmeAssociateConfirmation branch of the dispatcher reads the coordinator
        /// address and mode from it, because the confirmation packet's address is not used there.
        /// </summary>
        protected MlmeAssociate associateRequest;

        /// <summary>
        /// Short address chosen in the beacon dialog and handed to each device that asks to
        /// associate. It is zero until the dialog has been confirmed once.
        /// </summary>
        private uint assignShortAddress;

        /// <summary>
        /// Specifies if the disconnecting from ZigBee device is from  remote side(PTS).
        /// </summary>
        public bool disconnectingDataTransfer = false;

        /// <summary>
        /// ZigBee address of the local device got from DUT address request after opening RPC connection with device.
        /// </summary>
        public string localDUTAddress;

        /// <summary>
        /// Current connection channel ID.
        /// </summary>
        public uint channelID = 0;

        #endregion



        #region Public Constructors

        /// <summary>
        /// Default Constructor.
        /// </summary>
        /// <param name="technologyName">
        /// The technology name.
        /// </param>
        /// <param name="logger">
        /// The logger.
        /// </param>
        /// <param name="configurer">
        /// The configurer.
        /// </param>
        /// <param name="ZigBeeAPI">
        /// The ZigBee API.
        /// </param>
        /// <param name="packetList">
        /// The packet list.
        /// </param>
        public ZigBeeGooier(
            string technologyName,
            Logger logger,
            Configurer configurer,
            ZigBeeAPI ZigBeeAPI,
            PacketListBase packetList,
            ZigBeeConfigSettings ZigBeeConfigSettings,
            ZigBeeMainWorkerThread ZigBeeMainWorkerThread,
            bool deviceEmulationMode,
            DeviceEmulationModeConfigSettings deviceEmulationModeConfigSettings,
            PacketAutoResponder packetAutoResponder,
            SpecificPacketNotifier SpecificPacketHandler)
            : base(technologyName, logger)
        {
            // Assign Parameter Members To Members
            this.configurer = configurer;
            // The references are stored before any controls are built, because the control
            // constructors below take ZigBeeAPI, the worker thread and the settings objects from
            // these fields or parameters.
            this.ZigBeeAPI = ZigBeeAPI;
            this.packetList = packetList;
            this.ZigBeeConfigSettings = ZigBeeConfigSettings;
            this.ZigBeeMainWorkerThread = ZigBeeMainWorkerThread;

            this.deviceEmulationMode = deviceEmulationMode;
            this.packetAutoResponder = packetAutoResponder;
            this.specificPacketNotifier = SpecificPacketHandler;

            #region packetUserControl
            // Create Packet User Control
            // It will contain a list of all supported packets, it's also responsbile for sending the packet and trigger sent events
            if (deviceEmulationMode == false)
            {
                // In this mode the QMSL library will handle all responses.  The user should not be able to send any response packets
                List<PacketBase> normalPackets = new List<PacketBase>();
                // Normal mode offers every packet in the catalogue for sending. The list is a new
                // List, so later changes to it do not touch packetList.Packets.
                normalPackets.AddRange(packetList.Packets);
                packetUserControl = new PacketUserControl(normalPackets);
            }
            else
            {
                // In this mode, the user needs to be able to send responses 
                List<PacketBase> emuPackets = new List<PacketBase>();
                // Emulation mode offers only responses and notifications, because the user plays
                // the device side and answers requests instead of issuing them.
                emuPackets.AddRange(packetList.ResponsePackets);
                emuPackets.AddRange(packetList.NotificationPackets);
                packetUserControl = new PacketUserControl(emuPackets);

                // Device Emulation Mode
                this.deviceEmulationModeConfigSettings = deviceEmulationModeConfigSettings;
                // Created only in this branch, which is why AddUserControls adds it only when
                // deviceEmulationMode is set.
                deviceEmulationModeUserControl = new DeviceEmulationModeUserControl(deviceEmulationModeConfigSettings, packetAutoResponder);
            }

            // Register packet user control for logging
            packetUserControl.RegisterLogMessageObserver(logger);

            #endregion

            // Register 15.4 coordinator specific configurable objects
            this.configurer.RegisterConfigurableObject(this.openConnectionMultipleTypesForm, "OpenConnectionMultipleTypesFormSettings");
            // Registers this object under its own key, alongside the open-connection form, so its
            // GetConfiguration and SetConfiguration pair becomes reachable through the configurer.
            this.configurer.RegisterConfigurableObject(this, "ZigBeeGooierMultipleSettings");

            // Create Zigbee command line user control
            this.SendRawBytesUserControl = new SendRawBytesUserControl(ZigBeeMainWorkerThread);

            // Create Configuration User Control
            this.zigBeeConfigUserControl = new ZigBeeConfigUserControl(ZigBeeConfigSettings);


            // Create Local and Remote ZigBee Device & Connection List View User Controls
            this.zigBeeListViewUserControl = new DeviceListViewUserControl();

            // Create Register Local and Remote ZigBee Device & Connection List
            this.zigBeeRemoteDeviceInfoList = new ZigBeeRemoteDeviceInfo();

            //Build context menu for local ZigBee device item.
            this.LocalZigBeeDeviceContextMenuStrip();

            //Build context menu for remote ZigBee device connection.
            this.RemoteZigBeeDeviceConnectionContextMenuStrip();

            // Create Register Zigbee Data Transfer User Control
            this.zigBeeDataTransferUserControl = new ZigBeeDataTransferUserControl(ZigBeeMainWorkerThread,
                                                                                   this, logger, this.ZigBeeAPI,
                                                                                   this.zigBeeRemoteDeviceInfoList);
            // Stays disabled until SetControlEnables(CONNECTION_OPENED) turns it on after a
            // connection opens.
            this.zigBeeDataTransferUserControl.Enabled = false;  // Disable data transfer control at initialization.
            // The data transfer control gets received packets straight from the API, separately
            // from the type-based routing through specificPacketNotifier set up below.
            this.ZigBeeAPI.RegisterReceivePacketObserver(this.zigBeeDataTransferUserControl);

            // When the worker finishes starting up, it reports the local address and application
            // info, which are then written into the window title.
            this.ZigBeeMainWorkerThread.StartupEventHandler += this.ZigBeeMainWorkerThread_StartupEventHandler;

            // All these types go to the same dispatcher. It tells them apart by the text of
            // packet.ToString(), not by the registered type, so one callback serves every
            // registration.
            specificPacketNotifier.AddPacketNotification(typeof(McpsDataRequest), generalPacketParserForUIUpdates);
            specificPacketNotifier.AddPacketNotification(typeof(McpsDataConfirmation), generalPacketParserForUIUpdates);
            specificPacketNotifier.AddPacketNotification(typeof(McpsDataIndication), generalPacketParserForUIUpdates);
            specificPacketNotifier.AddPacketNotification(typeof(MlmeScanConfirmation), generalPacketParserForUIUpdates);
            specificPacketNotifier.AddPacketNotification(typeof(MlmeAssociateIndication), generalPacketParserForUIUpdates);
            specificPacketNotifier.AddPacketNotification(typeof(MlmeAssociateConfirmation), generalPacketParserForUIUpdates);
            specificPacketNotifier.AddPacketNotification(typeof(MlmeReset), generalPacketParserForUIUpdates);
            specificPacketNotifier.AddPacketNotification(typeof(MlmeDisassociateIndication), generalPacketParserForUIUpdates);

        }

        /// <summary>
        /// DEFAULT resolves to CONNECTION_CLOSED, so the UI starts in the closed state. The
        /// observer is registered only after that, so the first state change finds the menu items
        /// and buttons already created and named.
        /// </summary>
        protected override void StartupComplete()
        {
            // Disable the controls
            this.SetControlEnables(ControlEnableMode.DEFAULT);
            this.ZigBeeAPI.RegisterConnectionStateChangeInfoObserver(this);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Auto-open happens only when the startup setting is on and the form's saved connection
        /// type is Serial; a saved Diag selection is never auto-opened. Failures are only logged.
        /// Unlike OpenConnectionHandler, this path sets neither the status label nor the control
        /// enables itself, and it does not write the default NVM file.
        /// </summary>
        public void ApplicationReady()
        {
            // If Open ZigBee Connection On Startup Option Is Enabled, Perform Open Connection

            if ((this.ZigBeeConfigSettings.OpenZigBeeConnectionOnStartup) && (this.openConnectionMultipleTypesForm.SelectedConnectionType == OpenConnectionMultipleTypesForm.ConnectionType.Serial))
            {
                // Get COM Port and Bit Rate from OpenConnectionMultipleTypesForm
                string serialSelectedPortName = this.openConnectionMultipleTypesForm.SerialSelectedPortName;
                int serialSelectedDataRate = this.openConnectionMultipleTypesForm.SerialSelectedDataRate;
                Handshake serialSelectedHandShake = this.openConnectionMultipleTypesForm.SerialSelectedHandShake;

                try
                {
                    // Open Connection
                    this.ZigBeeAPI.OpenConnection(serialSelectedPortName, serialSelectedDataRate, serialSelectedHandShake);
                }
                catch (Exception ex)
                {
                    // Log Error
                    this.logger.Enqueue(new LogMessage(LogMessageType.Status, ex));
                }
            }
        }

        /// <summary>
        /// Central receive dispatcher. It picks a branch by case-sensitive substring match on
        /// packet.ToString() and then casts the packet to that type. Each branch updates
        /// zigBeeRemoteDeviceInfoList first and then the list view through
        /// UpdateZigBeeDeviceListView, which marshals to the view's thread. Icon 0 marks a
        /// disconnected or discovered row and icon 1 a connected one.
        /// </summary>
        private void generalPacketParserForUIUpdates(PacketBase packet)
        {
            string packetID = packet.ToString();

            // Reset clears the view first (leaving the header) and then the registry, so no
            // remaining row can be looked up against stale registry data.
            if (packetID.Contains("MlmeReset"))
            {
                this.UpdateZigBeeDeviceListView(null);
                this.zigBeeRemoteDeviceInfoList.zigBeeRemoteDevices.Clear();
            }
            else if (packetID.Contains("MlmeScanConfirmation"))
            {
                // One scan confirmation carries Resultlistsize PAN descriptors, and each one
                // becomes a registry entry and a row. A size of zero adds nothing and leaves the
                // existing rows in place.
                uint pandescriptorListSize =
                    ((MlmeScanConfirmation)packet).UserFields.Resultlistsize;

                for (int j = 0; j < (int)pandescriptorListSize; j++)
                {
                    DutaddressmodeEnum remoteAddressMode = ((MlmeScanConfirmation)packet).UserFields.PandescriptorList[j].GetCoordaddrmodeAsDutaddressmodeEnum();
                    ulong remoteAddress = ((MlmeScanConfirmation)packet).UserFields.PandescriptorList[j].Coordaddress;
                    uint remotePanId = ((MlmeScanConfirmation)packet).UserFields.PandescriptorList[j].Coordpanid;
                    uint channelID = ((MlmeScanConfirmation)packet).UserFields.PandescriptorList[j].Logicalchannel;

                    // The registry keeps separate short and extended slots. The found address goes
                    // into the slot that matches its mode and the other slot gets 0, with
                    // connected set to false. For example, short 0x1234 is stored as (short
                    // 0x1234, extended 0).
                    if (remoteAddressMode == SELSATRO.CYNENIA.ZigBee.Packets.DutaddressmodeEnum.ShortAddress_16_BIT)
                    {
                        this.zigBeeRemoteDeviceInfoList.UpdateZigBeeRemoteDeviceList(remoteAddressMode, remoteAddress, 0, remotePanId, channelID,false);
                    }
                    else
                    {
                        this.zigBeeRemoteDeviceInfoList.UpdateZigBeeRemoteDeviceList(remoteAddressMode, 0, remoteAddress, remotePanId, channelID,false);
                    }

                    // Icon 0 shows as disconnected, which makes the right-click menu offer
                    // Associate for this row.
                    ListViewItem item = new ListViewItem();
                    item.ImageIndex = 0;

                    
                    if (remoteAddressMode == DutaddressmodeEnum.ShortAddress_16_BIT)
                    {
                        // The text width follows the mode: short 0x1234 shows as "1234", and
                        // extended 0x0011223344556677 shows as "0011223344556677". Rows are later
                        // matched and parsed back from this hex text.
                        item.Text = remoteAddress.ToString("X4");
                    }
                    else
                    {
                        item.Text = remoteAddress.ToString("X16");
                    }
                    
                    item.SubItems.Add(remoteAddressMode.ToString());
                    // An existing row with the same address text is updated in place; otherwise a
                    // new row is inserted.
                    UpdateZigBeeDeviceListView(item);

                }
            }
            else if (packetID.Contains("MlmeBeaconNotifyIndication"))
            {
                // Beacon notifications arrive one coordinator at a time during a scan started by
                // EnableScanHandler, which registers this type. They are handled exactly like a
                // single scan descriptor.
                ulong remoteAddress =
                    ((MlmeBeaconNotifyIndication)packet).UserFields.Coordaddress;

                DutaddressmodeEnum remoteAddressMode =
                    ((MlmeBeaconNotifyIndication)packet).UserFields.GetCoordaddrmodeAsDutaddressmodeEnum();
                uint remotePanId =
                    ((MlmeBeaconNotifyIndication)packet).UserFields.Coordpanid;
                uint channelID =
                    ((MlmeBeaconNotifyIndication)packet).UserFields.Logicalchannel;

                if (remoteAddressMode == DutaddressmodeEnum.ShortAddress_16_BIT)
                {
                    this.zigBeeRemoteDeviceInfoList.UpdateZigBeeRemoteDeviceList(remoteAddressMode, remoteAddress, 0, remotePanId, channelID,false);
                }
                else
                {
                    this.zigBeeRemoteDeviceInfoList.UpdateZigBeeRemoteDeviceList(remoteAddressMode, 0, remoteAddress, remotePanId, channelID,false);
                }

                ListViewItem item = new ListViewItem();
                item.ImageIndex = 0;
                if (remoteAddressMode == DutaddressmodeEnum.ShortAddress_16_BIT)
                {
                    item.Text = remoteAddress.ToString("X4");
                }
                else
                {
                    item.Text = remoteAddress.ToString("X16");
                }
                item.SubItems.Add(remoteAddressMode.ToString());
                UpdateZigBeeDeviceListView(item);
            }
            // Associate confirmation.
            else if (packetID.Contains("MlmeAssociateConfirmation"))
            {
                // The status decides the row icon: connected (1) on SUCCESS and disconnected (0)
                // otherwise.
                AssociationStatusEnum associationStatus =
                    ((MlmeAssociateConfirmation)packet).UserFields.GetStatusAsAssociationStatusEnum();

                ListViewItem itemMlmeAssociateConfirmation = new ListViewItem();
                // Address and mode are taken from the last request built by AssociateHandler, not
                // from the confirmation. If no association request has been sent yet,
                // the confirmation is ignored.
                if (this.associateRequest == null)
                {
                    return;
                }
                // The address comes from the stored request. For example, a request to short
                // coordinator 0x0001 produces a row text of "0001" whatever the confirmation
                // itself carries.
                DutaddressmodeEnum remoteAddressMode = this.associateRequest.UserFields.GetCoordaddrmodeAsDutaddressmodeEnum();
                ulong remoteAddress = this.associateRequest.UserFields.Coordaddress;

                if (remoteAddressMode == DutaddressmodeEnum.ShortAddress_16_BIT)
                {
                    itemMlmeAssociateConfirmation.Text = remoteAddress.ToString("X4");

                }
                else
                {
                    itemMlmeAssociateConfirmation.Text = remoteAddress.ToString("X16");
                }
                itemMlmeAssociateConfirmation.SubItems.Add(remoteAddressMode.ToString());
                
                // On success the registry entry is looked up by address and written back with
                // connected set to true, keeping its stored mode, PAN ID and channel. The data
                // transfer control is then asked to re-check whether its transmit button can be
                // enabled.
                if (associationStatus == AssociationStatusEnum.SUCCESS)
                {
                    itemMlmeAssociateConfirmation.ImageIndex = 1;

                    DutaddressmodeEnum remoteAddressModeEnum;
                    uint remotePanId;
                    uint channelID;
                    ulong remoteAddressActual;

                    this.zigBeeRemoteDeviceInfoList.CheckAndGetZigBeeRemoteDeviceInfoByAddress(remoteAddress, out remoteAddressModeEnum,out remoteAddressActual, out remotePanId, out channelID);
                    
                    if (remoteAddressModeEnum == DutaddressmodeEnum.ShortAddress_16_BIT)
                    {
                        this.zigBeeRemoteDeviceInfoList.UpdateZigBeeRemoteDeviceList(remoteAddressModeEnum, remoteAddress, 0, remotePanId, channelID, true);
                    }
                    else
                    {
                        this.zigBeeRemoteDeviceInfoList.UpdateZigBeeRemoteDeviceList(remoteAddressModeEnum, 0, remoteAddress, remotePanId, channelID, true);
                    }

                    this.zigBeeDataTransferUserControl.CheckEnableTxButtonForAssociatedDevice();
                    
                }
                else
                {
                    itemMlmeAssociateConfirmation.ImageIndex = 0;
                }

                UpdateZigBeeDeviceListView(itemMlmeAssociateConfirmation);
            }
            // Associate indication.
            else if (packetID.Contains("MlmeAssociateIndication"))
            {
                // Send response.
                var associateRemoteAddressMode = DutaddressmodeEnum.ExtendedAddress_64_BIT;
                // A device is asking to join this coordinator. The response is built from the
                // indication's 64-bit device address, and the local mode variable is fixed to
                // 64-bit.
                ulong remoteAddress = ((MlmeAssociateIndication)packet).UserFields.Deviceaddress;

                try
                {
                    MlmeAssociateResponse associateResponse = new MlmeAssociateResponse();
                    associateResponse._UserFields.Status = 0;
                    associateResponse._UserFields.Deviceaddress = remoteAddress;

                    ListViewItem itemMlmeAssociateIndicationAddress = new ListViewItem();
                    itemMlmeAssociateIndicationAddress.Text = remoteAddress.ToString("X16");

                    // Because the mode above is the 64-bit value, the response carries the short
                    // address chosen in the beacon dialog. For example, with the dialog's initial
                    // 3, the joining device is offered short address 3.
                    uint assignShortAddressForDevice = this.assignShortAddress;
                    if (associateRemoteAddressMode == DutaddressmodeEnum.ShortAddress_16_BIT)
                    {
                        associateResponse._UserFields.Assocshortaddress = (uint) remoteAddress;
                    }
                    else
                    {
                        associateResponse._UserFields.Assocshortaddress = assignShortAddressForDevice;
                    }

                    // The response is sent before the row is added. If Send throws, the catch only
                    // logs, and neither the registry nor the view changes.
                    this.ZigBeeAPI.Send(associateResponse);

                    itemMlmeAssociateIndicationAddress.SubItems.Add(associateRemoteAddressMode.ToString());
                    itemMlmeAssociateIndicationAddress.ImageIndex = 0;
                    
                    // Check for comm status packet.
                    this.specificPacketNotifier.AddPacketNotification(typeof(MlmeCommStatus), this.generalPacketParserForUIUpdates);

                    // The registry records the device in short mode with both addresses: the
                    // assigned short address and the device's 64-bit address. PAN ID and channel
                    // are 0 and connected is true, even though the row itself is shown with icon 0
                    // until the comm status arrives.
                    this.zigBeeRemoteDeviceInfoList.UpdateZigBeeRemoteDeviceList(DutaddressmodeEnum.ShortAddress_16_BIT, assignShortAddressForDevice, remoteAddress, 0, 0, true);
                    UpdateZigBeeDeviceListView(itemMlmeAssociateIndicationAddress);
                }
                catch (Exception error)
                {
                    this.logger.Enqueue(new LogMessage(LogMessageType.Status, error));
                }
            }
            // Get the comm status packet received.
            else if (packetID.Contains("MlmeCommStatus"))
            {
                // Only a SUCCESS comm status changes anything; other status values are ignored.
                ErrorCodeEnum errorCode = ((MlmeCommStatus)packet).UserFields.GetStatusAsErrorCodeEnum();
                DutaddressmodeEnum dstAddressMode = ((MlmeCommStatus)packet).UserFields.GetDstaddrmodeAsDutaddressmodeEnum();
                ulong dstAddress = ((MlmeCommStatus)packet).UserFields.Dstaddr;
                uint panID = ((MlmeCommStatus)packet).UserFields.Panid;

                if (errorCode == ErrorCodeEnum.SUCCESS)
                {
                    DutaddressmodeEnum addressModeOfDevice;
                    uint panIDOfDevice;
                    ulong remoteAddressActual;
                    uint channelID;


                    ListViewItem itemMlmeCommStatusAddress = new ListViewItem();

                    // A destination that is not in the registry falls back to the packet's own
                    // destination address mode, so the row can still be formatted with the right
                    // width.
                    if (!this.zigBeeRemoteDeviceInfoList.CheckAndGetZigBeeRemoteDeviceInfoByAddress(dstAddress, out addressModeOfDevice, out remoteAddressActual, out panIDOfDevice, out channelID))
                    {
                        addressModeOfDevice = dstAddressMode;
                    }

                    if (addressModeOfDevice == DutaddressmodeEnum.ShortAddress_16_BIT)
                    {
                        this.zigBeeRemoteDeviceInfoList.UpdateZigBeeRemoteDeviceList(addressModeOfDevice, dstAddress, 0, panIDOfDevice, channelID, true);
                        itemMlmeCommStatusAddress.Text = dstAddress.ToString("X4");
                    }
                    else
                    {
                        this.zigBeeRemoteDeviceInfoList.UpdateZigBeeRemoteDeviceList(addressModeOfDevice, 0, dstAddress, panIDOfDevice, channelID, true);
                        itemMlmeCommStatusAddress.Text = dstAddress.ToString("X16");
                    }

                    // The device is now counted as connected, so the data transfer control
                    // re-checks its transmit button.
                    this.zigBeeDataTransferUserControl.CheckEnableTxButtonForAssociatedDevice();
                    

                    itemMlmeCommStatusAddress.SubItems.Add(addressModeOfDevice.ToString());

                    itemMlmeCommStatusAddress.ImageIndex = 1;

                    UpdateZigBeeDeviceListView(itemMlmeCommStatusAddress);
                }
            }

            // This is a separate if, not part of the else-if chain. The substring
            // "MlmeDisassociateIndication" does not contain "MlmeAssociateIndication", so a
            // disassociation never also takes the association branch.
            if (packetID.Contains("MlmeDisassociateIndication"))
            {
                ulong remoteAddress = ((MlmeDisassociateIndication)packet).UserFields.Deviceaddress;
                DutaddressmodeEnum remoteAddressMode = DutaddressmodeEnum.ExtendedAddress_64_BIT;
                DutaddressmodeEnum remoteAddressModeEnum;
                uint remotePanId;
                uint channelID;
                ulong remoteAddressActual;

                ListViewItem itemMlmeDisassociateIndication = new ListViewItem();
                
                // If the registry has no entry for the address, the 64-bit mode is assumed. The
                // entry is then written back with connected set to false and the row shown with
                // icon 0.
                if (!this.zigBeeRemoteDeviceInfoList.CheckAndGetZigBeeRemoteDeviceInfoByAddress(remoteAddress, out remoteAddressModeEnum, out remoteAddressActual, out remotePanId, out channelID))
                {
                    remoteAddressModeEnum = remoteAddressMode;
                }

                if (remoteAddressModeEnum == DutaddressmodeEnum.ShortAddress_16_BIT)
                {
                    this.zigBeeRemoteDeviceInfoList.UpdateZigBeeRemoteDeviceList(remoteAddressModeEnum, remoteAddress, 0, remotePanId, channelID, false);
                    itemMlmeDisassociateIndication.Text = remoteAddress.ToString("X4");
                }
                else
                {
                    this.zigBeeRemoteDeviceInfoList.UpdateZigBeeRemoteDeviceList(remoteAddressModeEnum, 0, remoteAddress, remotePanId, channelID, false);
                    itemMlmeDisassociateIndication.Text = remoteAddress.ToString("X16");
                }
            
                itemMlmeDisassociateIndication.SubItems.Add(remoteAddressModeEnum.ToString());
                itemMlmeDisassociateIndication.ImageIndex = 0;
                
                this.UpdateZigBeeDeviceListView(itemMlmeDisassociateIndication);
            
            }
        }

        /// <summary>
        /// Entry point for other components to mark a remote row connected (icon 1) or disconnected
        /// (icon 0) without touching the registry. The address is formatted as 4 or 16 hex digits
        /// so it matches rows created elsewhere.
        /// </summary>
        public void ZigBeeUpdateConnectionStatus(ulong remoteAddress, DutaddressmodeEnum remoteAddressMode, bool isConnected)
        {
            //Update the  remote device list box with connect/disconnect status.
            ListViewItem itemWorkerThreadRemoteDisconnect = new ListViewItem();
            itemWorkerThreadRemoteDisconnect.ImageIndex = isConnected ? 1 : 0;

            if (remoteAddressMode == DutaddressmodeEnum.ShortAddress_16_BIT)
            {
                itemWorkerThreadRemoteDisconnect.Text = remoteAddress.ToString("X4");
            }
            else
            {
                itemWorkerThreadRemoteDisconnect.Text = remoteAddress.ToString("X16");
            }

            itemWorkerThreadRemoteDisconnect.SubItems.Add(remoteAddressMode.ToString());
            this.UpdateZigBeeDeviceListView(itemWorkerThreadRemoteDisconnect);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// The order of Add here is the order in which the user controls appear in userControls.
        /// The emulation control is added and registered only when emulation mode is on, because it
        /// is null otherwise.
        /// </summary>
        protected override void AddUserControls()
        {
            userControls.Add(packetUserControl);
            userControls.Add(zigBeeConfigUserControl);
            userControls.Add(this.SendRawBytesUserControl);
            userControls.Add(zigBeeDataTransferUserControl);
            userControls.Add(zigBeeListViewUserControl);

            this.configurer.RegisterConfigurableObject(this.packetUserControl, "PacketUserControlSettings");
            this.configurer.RegisterConfigurableObject(this.SendRawBytesUserControl, "SendRawBytesUserControlSettings");
            this.configurer.RegisterConfigurableObject(this.zigBeeConfigUserControl, "ZigBeeConfigUserControlSettings");

            // Do extra 15.4 stuff for device emulation
            if (this.deviceEmulationMode)
            {
                userControls.Add(this.deviceEmulationModeUserControl);
                this.configurer.RegisterConfigurableObject(deviceEmulationModeUserControl, "DeviceEmulationModeUserControlSettings");
            }
        }

        /// <summary>
        /// The items must be added before they are named, and both steps must finish before
        /// SetControlEnables runs, because that method looks items up by name.
        /// </summary>
        protected override void BuildDropDownMenu()
        {
            dropDownMenu.Text = technologyName;

            this.AddDropDownMenuItems();

            this.SetDropDownMenuItemNames();
        }

        protected void AddDropDownMenuItems()
        {
            dropDownMenu.DropDownItems.Add(menuTextOpenConnection, null, this.OpenConnectionHandler);
            dropDownMenu.DropDownItems.Add(menuTextCloseConnection, null, this.CloseConnectionHandler);
            // The reference is kept so the check mark can be toggled and read later. It starts
            // checked, so by default a successful open writes the default NVM file unless
            // SetConfiguration loads false.
            this.setDefaultNVM = dropDownMenu.DropDownItems.Add(menuTextLoadDefaultNVMFile, null, EnableDefaultNvmHandler);
            ((ToolStripMenuItem)setDefaultNVM).Checked = true;
            dropDownMenu.DropDownItems.Add(menuTextEnableBeacon, null, EnableBeaconHandler);
            dropDownMenu.DropDownItems.Add(menuTextEnableScan, null, EnableScanHandler);
        }

        protected void SetDropDownMenuItemNames()
        {
            // For example, the item with Text "Open Connection" gets Name "Open Connection", which
            // is what DropDownItems["Open Connection"] in SetControlEnables resolves.
            for (int i = 0; i < dropDownMenu.DropDownItems.Count; i++)
            {
                dropDownMenu.DropDownItems[i].Name = dropDownMenu.DropDownItems[i].Text;
            }
        }

        /// <summary>
        /// The empty label springs to take up the spare width, which pushes the connection-info
        /// label to the right edge. The connection-info label starts as "Not Connected" and is
        /// rewritten by the open and close handlers.
        /// </summary>
        protected override void BuildCustomStatusStrip()
        {
            // Create ToolStripStatus Labels
            this.toolStripStatusLabelEmpty = new ToolStripStatusLabel();
            this.toolStripStatusLabelEmpty.Spring = true;

            // Add ToolStripStatus Labels
            this.customToolStripStatusLabels.Add(this.toolStripStatusLabelEmpty);

            // Create ToolStripStatus Labels
            this.toolStripStatusLabelConnectionInfo = new ToolStripStatusLabel("Not Connected");

            // Set Label properties
            this.toolStripStatusLabelConnectionInfo.BorderStyle = Border3DStyle.Etched;
            this.toolStripStatusLabelConnectionInfo.BorderSides = ToolStripStatusLabelBorderSides.Left;

            // Add ToolStripStatus Labels
            this.customToolStripStatusLabels.Add(this.toolStripStatusLabelConnectionInfo);
        }

        /// <summary>
        /// Each button shows only its image, with its tooltip text. The Reset button shares its
        /// handler with the reset action, which clears the view and registry and then sends an
        /// MlmeReset.
        /// </summary>
        protected override void BuildCustomToolStrip()
        {
            // Open Connection 15.4
            this.toolStripButtonOpenConnection = new ToolStripButton(Resources.GetImage("OpenConnection.png"));
            this.toolStripButtonOpenConnection.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOpenConnection.AutoToolTip = true;
            this.toolStripButtonOpenConnection.ToolTipText = "Open a 15.4 connection";
            this.toolStripButtonOpenConnection.Click += this.OpenConnectionHandler;
            this.customToolStripItems.Add(this.toolStripButtonOpenConnection);

            // Close Connection 15.4
            this.toolStripButtonCloseConnection = new ToolStripButton(Resources.GetImage("CloseConnection.png"));
            this.toolStripButtonCloseConnection.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCloseConnection.AutoToolTip = true;
            this.toolStripButtonCloseConnection.ToolTipText = "Close a 15.4 connection";
            this.toolStripButtonCloseConnection.Click += this.CloseConnectionHandler;
            this.customToolStripItems.Add(this.toolStripButtonCloseConnection);

            //Load Default NVM Image.
            this.toolStripButtonLoadDefaultNvm = new ToolStripButton(Resources.GetImage("LoadDefaultNvm.png"));
            this.toolStripButtonLoadDefaultNvm.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLoadDefaultNvm.AutoToolTip = true;
            this.toolStripButtonLoadDefaultNvm.ToolTipText = "Load the default 15.4 NVM file specified in the config";
            this.toolStripButtonLoadDefaultNvm.Click += this.LoadDefaultNvmHandler;
            this.customToolStripItems.Add(this.toolStripButtonLoadDefaultNvm);

            // Load Normal NVM
            this.toolStripButtonLoadNvm = new ToolStripButton(Resources.GetImage("LoadNvm.png"));
            this.toolStripButtonLoadNvm.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLoadNvm.AutoToolTip = true;
            this.toolStripButtonLoadNvm.ToolTipText = "Choose and load an 15.4 NVM file";
            this.toolStripButtonLoadNvm.Click += this.LoadNvmHandler;
            this.customToolStripItems.Add(this.toolStripButtonLoadNvm);

            // Reset Image.
            this.toolStripButtonReset = new ToolStripButton(Resources.GetImage("Reset.png"));
            this.toolStripButtonReset.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonReset.AutoToolTip = true;
            this.toolStripButtonReset.ToolTipText = "RESET";
            this.toolStripButtonReset.Click += this.resetToolStripMenuItem_Click;
            this.customToolStripItems.Add(this.toolStripButtonReset);
        }

        /// <summary>
        /// Flips the check mark and copies the new state into the settings, so GetConfiguration
        /// saves what the menu shows.
        /// </summary>
        private void EnableDefaultNvmHandler(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)setDefaultNVM).Checked == true)
            {
                ((ToolStripMenuItem)setDefaultNVM).Checked = false;
            }
            else
            {
                ((ToolStripMenuItem)setDefaultNVM).Checked = true;
            }

            this.ZigBeeConfigSettings.EnableDefaultZigBeeNVM = ((ToolStripMenuItem)setDefaultNVM).Checked;
        }

        /// <summary>
        /// Performs the open connection event.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void OpenConnectionHandler(object sender, EventArgs e)
        {
            // Set Form Properties and Show It
            this.openConnectionMultipleTypesForm.Title = "Open 15.4 Connection";
            // The same form instance is reused on every call, so its last selections persist.
            // CloseConnectionHandler and ApplicationReady read those selections later.
            this.openConnectionMultipleTypesForm.SerialShowSlaveAddress = false;
            this.openConnectionMultipleTypesForm.UIEnableInitAt115k = false;
            this.openConnectionMultipleTypesForm.SupportedConnectionTypes = new List<OpenConnectionMultipleTypesForm.ConnectionType>()
                                                                            {
                                                                                OpenConnectionMultipleTypesForm.ConnectionType.Serial,
                                                                                OpenConnectionMultipleTypesForm.ConnectionType.Diag
                                                                            };
            // Data rates offered to the user in the serial connection dialog.
            this.openConnectionMultipleTypesForm.SerialDisplayedDataRateList = new List<int>()
                                                                               {
                                                                                   300,
                                                                                   1200,
                                                                                   2400,
                                                                                   4800,
                                                                                   9600,
                                                                                   19200,
                                                                                   38400,
                                                                                   57600,
                                                                                   115200,
                                                                                   3000000
                                                                               };
            // Any result other than OK leaves the connection, the status label and the control
            // enables untouched.
            if (this.openConnectionMultipleTypesForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Perform Connection Stuff
            if (this.openConnectionMultipleTypesForm.SelectedConnectionType == OpenConnectionMultipleTypesForm.ConnectionType.Serial)
            {
                // Get Settings From Form
                string serialSelectedPortName = this.openConnectionMultipleTypesForm.SerialSelectedPortName;
                int serialSelectedDataRate = this.openConnectionMultipleTypesForm.SerialSelectedDataRate;
                Handshake serialSelectedHandShake = this.openConnectionMultipleTypesForm.SerialSelectedHandShake;
                bool serialSelectedSharedConnectionEnabled = this.openConnectionMultipleTypesForm.SharedConnectionEnabled;

                try
                {
                    // For a shared serial link, the port is opened only if no shared connection is
                    // active on it. The API then attaches to it, which lets several technologies
                    // use one port.
                    if (serialSelectedSharedConnectionEnabled)
                    {
                        // Open a connection only if the port is not already open. Also force sniffer off on open.
                        if (!APIBase.IsSharedConnectionActiveAndOpen(serialSelectedPortName))
                        {
                            APIBase.OpenNewSharedSerialConnection(serialSelectedPortName, serialSelectedDataRate, serialSelectedHandShake, false);
                        }

                        this.ZigBeeAPI.AddToSharedSerialConnection(serialSelectedPortName);
                    }
                    else
                    {
                        // Open Connection
                        this.ZigBeeAPI.OpenConnection(serialSelectedPortName, serialSelectedDataRate, serialSelectedHandShake);
                    }

                    // For example, "COM3" at 115200 gives the label "COM3 Baud Rate:115200". On
                    // failure the handler returns before the enables and the NVM write, so the UI
                    // stays in the closed state.
                    toolStripStatusLabelConnectionInfo.Text = (serialSelectedPortName + " Baud Rate:" + serialSelectedDataRate);
                }
                catch (Exception ex)
                {
                    // Log Error
                    this.logger.Enqueue(new LogMessage(LogMessageType.Status, ex));

                    // Show Error
                    MessageBoxes.ShowErrorBox("Error opening 15.4 serial connection");

                    return;
                }
            }
            else if(this.openConnectionMultipleTypesForm.SelectedConnectionType == OpenConnectionMultipleTypesForm.ConnectionType.Diag)
            {
                // Get Settings From Form
                string diagSelectedPortName = this.openConnectionMultipleTypesForm.DiagSelectedPortName;
                QC.QMSLPhone.LibraryModeEnum diagLibraryMode = this.openConnectionMultipleTypesForm.DiagSelectedLibraryMode;
                QC.QMSLPhone.Phone.TargetType diagTargetType = this.openConnectionMultipleTypesForm.DiagSelectedTargetType;
                QC.QMSLPhone.Phone.DiagType diagType = this.openConnectionMultipleTypesForm.DiagSelectedDiagType;

                try
                {
                    // Diag connections are always shared: the port is opened once and the API
                    // attaches to it.
                    if (!APIBase.IsSharedConnectionActiveAndOpen(diagSelectedPortName))
                    {
                        APIBase.OpenNewSharedDiagConnection(diagSelectedPortName, diagLibraryMode, diagTargetType, diagType);
                    }
                    // The form's display lists are indexed by the integer value of each enum, so
                    // the order of each list must match the order of its enum's values.
                    this.ZigBeeAPI.AddToSharedDiagConnection(diagSelectedPortName, this.openConnectionMultipleTypesForm.DiagTypeList[(int)diagType]);

                    toolStripStatusLabelConnectionInfo.Text = (diagSelectedPortName +
                                                               "   Mode: " + this.openConnectionMultipleTypesForm.DiagLibraryModeList[(int)diagLibraryMode] +
                                                               "   Target: " + this.openConnectionMultipleTypesForm.DiagTargetTypeList[(int)diagTargetType] +
                                                               "   Type: " + this.openConnectionMultipleTypesForm.DiagTypeList[(int)diagType]);
                }
                catch (Exception ex)
                {
                    // Log Error
                    this.logger.Enqueue(new LogMessage(LogMessageType.Status, ex));

                    // Show Error
                    MessageBoxes.ShowErrorBox("Error opening 15.4 diag connection");

                    return;
                }
            }

            // Update Control Enables
            this.SetControlEnables(ControlEnableMode.CONNECTION_OPENED);

            // Ask the worker thread to load the NVM file
            if (((ToolStripMenuItem)setDefaultNVM).Checked == true)
            {
                // Reached only after either connection type opened without an exception. The NVM
                // write is queued on the worker thread, not done here.
                this.ZigBeeMainWorkerThread.WriteNvm(this.ZigBeeConfigSettings.DefaultZigBeeNVMFile);
            }

            // Opening a connection clears all remote rows, leaving only the header.
            this.UpdateZigBeeDeviceListView(null);
        }

        /// <summary>
        /// Perform the clos connection event.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void CloseConnectionHandler(object sender, EventArgs e)
        {
            // The close path is chosen from the form's current selections, not from a record of
            // what was opened. The shared flag is checked first, then the Diag type, and otherwise
            // the API's own connection is closed. The controls are switched to the closed state
            // whether the close succeeded or threw.
            try
            {
                // Close Serial Connection
                bool diagSelectedConnectionType = (this.openConnectionMultipleTypesForm.SelectedConnectionType == OpenConnectionMultipleTypesForm.ConnectionType.Diag);
                string serialSelectedPortName = diagSelectedConnectionType ? this.openConnectionMultipleTypesForm.DiagSelectedPortName : this.openConnectionMultipleTypesForm.SerialSelectedPortName;
                bool serialSelectedSharedConnectionEnabled = this.openConnectionMultipleTypesForm.SharedConnectionEnabled;
                
                if (serialSelectedSharedConnectionEnabled)
                {
                    APIBase.CloseSharedSerialConnection(serialSelectedPortName);
                }
                else if (diagSelectedConnectionType)
                {
                    APIBase.CloseSharedDiagConnection(serialSelectedPortName);
                }
                else
                {
                    this.ZigBeeAPI.CloseConnection();
                }
                toolStripStatusLabelConnectionInfo.Text = "Not Connected";
            }
            catch (Exception ex)
            {
                // Log Error
                this.logger.Enqueue(new LogMessage(LogMessageType.Status, ex));

                // Show Error
                MessageBoxes.ShowErrorBox("Error closing 15.4 connection");
                this.SetControlEnables(ControlEnableMode.CONNECTION_CLOSED);
                return;
            }

            this.SetControlEnables(ControlEnableMode.CONNECTION_CLOSED);
        }

        /// <summary>
        /// The dialog starts with the values set below, and the user may change them. On OK, the
        /// chosen short address is saved for later association responses, an MlmeStart request is
        /// built from the dialog, and start confirmations are registered with the dispatcher before
        /// the request is sent. Cancel sends nothing.
        /// </summary>
        private void EnableBeaconHandler(object sender, EventArgs e)
        {
            try
            {
                ZigBeeBeaconParameters zigBeeBeaconParameters = new ZigBeeBeaconParameters();
                // Set ZigBee beacon default parameters
                zigBeeBeaconParameters.ChannelId = 20;
                zigBeeBeaconParameters.PanId = 6826;
                zigBeeBeaconParameters.SuperFrameOrder = 15;
                zigBeeBeaconParameters.BeaconOrder = 15;
                zigBeeBeaconParameters.IsPanCoordinator = true;
                zigBeeBeaconParameters.AssignShortAddress = 3;

                // ShowDialog blocks until the dialog closes, and its outcome is then read back
                // from the DialogResult property.
                zigBeeBeaconParameters.ShowDialog();
                if (zigBeeBeaconParameters.DialogResult == DialogResult.OK)
                {
                    this.assignShortAddress = zigBeeBeaconParameters.AssignShortAddress;

                    MlmeStart mlmeStart = new MlmeStart();
                    mlmeStart._UserFields.Panid = zigBeeBeaconParameters.PanId;
                    mlmeStart._UserFields.Logicalchannel = zigBeeBeaconParameters.ChannelId;
                    mlmeStart._UserFields.Beaconorder = zigBeeBeaconParameters.BeaconOrder;
                    // The protocol field is numeric, so the coordinator flag becomes 1 when set
                    // and 0 otherwise.
                    mlmeStart._UserFields.Pancoordinator = zigBeeBeaconParameters.IsPanCoordinator ? 1U : 0U;
                    mlmeStart._UserFields.Superframeorder = zigBeeBeaconParameters.SuperFrameOrder;

                    this.specificPacketNotifier.AddPacketNotification(typeof(MlmeStartConfirmation), this.generalPacketParserForUIUpdates);

                    this.ZigBeeAPI.Send(mlmeStart);
                }
            }
            catch (Exception ex)
            {
                 // Log Error
                this.logger.Enqueue(new LogMessage(LogMessageType.Status, ex));
            }
        }
        
        /// <summary>
        /// Sends an MlmeSet that writes a one-byte value of 1 to the PIB attribute given below, at
        /// index 0. Exceptions are logged.
        /// </summary>
        private void EnableAssociationHandler(object sender, EventArgs e)
        {
            try
            {
                MlmeSet mlmeSet = new MlmeSet();
                mlmeSet._UserFields.Pibattribute = 0x41;
                mlmeSet._UserFields.Pibattributeindex = 0;
                mlmeSet._UserFields.Pibattributelength = 1;
                mlmeSet._UserFields.PibattributevalueList.Add(1);

                this.specificPacketNotifier.AddPacketNotification(typeof(MlmeStartConfirmation), this.generalPacketParserForUIUpdates);

                this.ZigBeeAPI.Send(mlmeSet);
            }
            catch (Exception ex)
            {
                // Log Error
                this.logger.Enqueue(new LogMessage(LogMessageType.Status, ex));
            }
        }

        private void EnableScanHandler(object sender, EventArgs e)
        {
            // The previous results are cleared from both the view and the registry before
            // scanning, so only devices found by this scan remain listed.
            this.UpdateZigBeeDeviceListView(null);
            this.zigBeeRemoteDeviceInfoList.zigBeeRemoteDevices.Clear();
            try
            {
                MlmeScan mlmeScanRequest = new MlmeScan();
                // Every one of the 32 bits of the channel mask is set.
                mlmeScanRequest._UserFields.Scanchannels = 0xFFFFFFFF;
                mlmeScanRequest._UserFields.Scantype = 1;
                mlmeScanRequest._UserFields.Scanduration = 1280;

                // Both the final scan confirmation and each beacon notify are routed to the
                // dispatcher, so rows can appear while the scan is still running and again when it
                // completes.
                this.specificPacketNotifier.AddPacketNotification(typeof(MlmeScanConfirmation), this.generalPacketParserForUIUpdates);
                this.specificPacketNotifier.AddPacketNotification(typeof(MlmeBeaconNotifyIndication), this.generalPacketParserForUIUpdates);

                this.ZigBeeAPI.Send(mlmeScanRequest);
            }
            catch (Exception ex)
            {
                // Log Error
                this.logger.Enqueue(new LogMessage(LogMessageType.Status, ex));
            }
        }

        /// <summary>
        /// 802.15.4 coordinator specifc, disassociate a currently associated device.
        /// </summary>
        /// <param name="remoteAddress">Remote device address to be disassociated.</param>
        /// <param name="remoteAddressMode">Remote device address size: 16 bit(0x2) or 64 bit(0x3).</param>
        /// <param name="remotePanId">Remote device PAN ID</param>
        /// <param name="reason">Reason for disassociation: 0x01 Leave PAN, 0x02 Leave from PAN</param>
        /// <param name="txIndirect">If sent indirect: 0x00 Direct, 0x01 Indirect</param>
        private void DisassociateHandler(ulong remoteAddress, uint remoteAddressMode, uint remotePanId, uint reason, uint txIndirect)
        {
            // Start a new thread to receive all packets
            ModeAgnosticDataReceiver modeAgnosticDataReceiver = new ModeAgnosticDataReceiver(this.ZigBeeAPI);
            // The receiver is started before the request is sent, so a confirmation arriving right
            // after Send is not missed. The finally block shuts it down on every path, including
            // exceptions.
            modeAgnosticDataReceiver.Startup();
            List<PacketBase> allPackets = null;

            try
            {
                // Initialise disassociate struct
                MlmeDisassociate mlmeDisassociate = new MlmeDisassociate();
                mlmeDisassociate._UserFields.Deviceaddrmode = remoteAddressMode;
                mlmeDisassociate._UserFields.Devicepanid = remotePanId;
                mlmeDisassociate._UserFields.Deviceaddress = remoteAddress;
                mlmeDisassociate._UserFields.Disassociatereason = reason;
                mlmeDisassociate._UserFields.Txindirect = txIndirect;

                // Send the disassociate packet
                this.ZigBeeAPI.Send(mlmeDisassociate);

                // Wait all response packets to be received
                allPackets = modeAgnosticDataReceiver.ReceiveAll(mlmeDisassociate.ExpectedResponseTypes, 3000);

                // Get the response packets
                var disassociateConfirmation = (MlmeDisassociateConfirmation) PacketHelper.GetPacketTypeFromList(typeof (MlmeDisassociateConfirmation), allPackets);

                // Get the status
                int status = (int) disassociateConfirmation.UserFields.Status;

                ListViewItem itemMlmeDisassociateRequest = new ListViewItem();
                // The numeric mode is cast back to the enum by its integer value, which is the
                // reverse of the (uint)(int) cast done in the context-menu handler.
                DutaddressmodeEnum remoteAddressModeEnum = (DutaddressmodeEnum)((int)remoteAddressMode);
                
                ulong remoteAddressActual = remoteAddress;

                 if (remoteAddressModeEnum == DutaddressmodeEnum.ShortAddress_16_BIT)
                {
                    itemMlmeDisassociateRequest.Text = remoteAddressActual.ToString("X4");
                }
                else
                {
                    itemMlmeDisassociateRequest.Text = remoteAddressActual.ToString("X16");
                }
                 
                itemMlmeDisassociateRequest.SubItems.Add(remoteAddressModeEnum.ToString());
                
                // Status 0 means the device left, so the row drops to icon 0 and the registry
                // entry is written back as disconnected. Any other status keeps the row at icon 1,
                // and the registry is left unchanged.
                if (status == 0)
                {
                    itemMlmeDisassociateRequest.ImageIndex = 0;
                    DutaddressmodeEnum remoteAddressMode_2;
                    uint remotePanId_2;
                    uint channelID_2;
                    ulong remoteAddressActual_2;
                    this.zigBeeRemoteDeviceInfoList.CheckAndGetZigBeeRemoteDeviceInfoByAddress(remoteAddress, out remoteAddressMode_2, out remoteAddressActual_2, out remotePanId_2, out channelID_2);
                    if (remoteAddressMode_2 == DutaddressmodeEnum.ShortAddress_16_BIT)
                    {
                        this.zigBeeRemoteDeviceInfoList.UpdateZigBeeRemoteDeviceList(remoteAddressMode_2, remoteAddress, 0, remotePanId_2, channelID_2, false);
                    }
                    else
                    {
                        this.zigBeeRemoteDeviceInfoList.UpdateZigBeeRemoteDeviceList(remoteAddressMode_2, 0, remoteAddress, remotePanId_2, channelID_2, false);
                    }    
                }
                else
                {
                    itemMlmeDisassociateRequest.ImageIndex = 1;
                }

                UpdateZigBeeDeviceListView(itemMlmeDisassociateRequest);
            }
            catch (Exception error)
            {
                // A missing or failed confirmation ends up here. The view and registry keep their
                // previous state, and only the log records it.
                this.logger.Enqueue(new LogMessage(LogMessageType.Status, "Disassociation failed. " + error));
            }
            finally
            {
                // Close the mode agnostic receiver
                modeAgnosticDataReceiver.Shutdown();
            }
        }

        /// <summary>
        /// 802.15.4 device specific, connect with a specified device, such as a 802.15.4 coordinator.
        /// </summary>
        /// <param name="remoteAddress">Remote device address we want to associate with.</param>
        /// <param name="remoteAddressMode">Remote device address size: 16 bit(0x2) or 64 bit(0x3).</param>
        /// <param name="remotePanId">Remote device PAN ID.</param>
        /// <param name="channelId">The channel identifier on which the user wants to find a 802.15.4 network.</param>
        private void AssociateHandler(ulong remoteAddress, uint remoteAddressMode, uint remotePanId, uint channelId)
        {
            // Start a new thread to receive all packets
            ModeAgnosticDataReceiver modeAgnosticDataReceiver = new ModeAgnosticDataReceiver(this.ZigBeeAPI);
            // Same pattern as DisassociateHandler: the receiver is started before sending and shut
            // down in finally. The request is also stored in associateRequest, so if the
            // dispatcher receives the MlmeAssociateConfirmation it can build the same row from it.
            modeAgnosticDataReceiver.Startup();
            List<PacketBase> allPackets = null;

            try
            {
                // Initialise associate struct
                this.associateRequest = new MlmeAssociate();
                this.associateRequest._UserFields.Coordaddress = remoteAddress;
                this.associateRequest._UserFields.Coordaddrmode = remoteAddressMode;
                this.associateRequest._UserFields.Coordpanid = remotePanId;
                this.associateRequest._UserFields.Logicalchannel = channelId;
                this.associateRequest._UserFields.Capabilityinformation = 0x80;

                // Send the associate request packet
                this.ZigBeeAPI.Send(this.associateRequest);

                // Wait all response packets to be received
                allPackets = modeAgnosticDataReceiver.ReceiveAll(this.associateRequest.ExpectedResponseTypes, 3000);

                // Get the response packets
                MlmeAssociateConfirmation associateConfirmation =
                    (MlmeAssociateConfirmation) PacketHelper.GetPacketTypeFromList(
                        typeof (MlmeAssociateConfirmation), allPackets);
                // Variable for getting the Association status.
                int status = (int) associateConfirmation.UserFields.Status;

                ListViewItem itemMlmeAssociateRequest = new ListViewItem();
                
                DutaddressmodeEnum remoteAddressModeEnum = this.associateRequest.UserFields.GetCoordaddrmodeAsDutaddressmodeEnum();
                ulong remoteAddressActual = this.associateRequest.UserFields.Coordaddress;
                
                if (remoteAddressModeEnum == DutaddressmodeEnum.ShortAddress_16_BIT)
                {
                    itemMlmeAssociateRequest.Text = remoteAddressActual.ToString("X4");
                }
                else
                {
                    itemMlmeAssociateRequest.Text = remoteAddressActual.ToString("X16");
                }
                itemMlmeAssociateRequest.SubItems.Add(remoteAddressModeEnum.ToString());

                // Status 0 marks the row connected (icon 1) and the registry entry connected. Any
                // other status shows icon 0 and leaves the registry as it was.
                if (status == 0)
                {
                    itemMlmeAssociateRequest.ImageIndex = 1;
                    DutaddressmodeEnum remoteAddressMode_2;
                    uint remotePanId_2;
                    uint channelID_2;
                    ulong remoteAddressActual_2;
                    this.zigBeeRemoteDeviceInfoList.CheckAndGetZigBeeRemoteDeviceInfoByAddress(remoteAddress, out remoteAddressMode_2, out remoteAddressActual_2, out remotePanId_2, out channelID_2);
                    if(remoteAddressMode_2 == DutaddressmodeEnum.ShortAddress_16_BIT)
                    {
                        this.zigBeeRemoteDeviceInfoList.UpdateZigBeeRemoteDeviceList(remoteAddressMode_2, remoteAddress, 0, remotePanId_2, channelID_2, true);
                    }
                    else
                    {
                        this.zigBeeRemoteDeviceInfoList.UpdateZigBeeRemoteDeviceList(remoteAddressMode_2, 0, remoteAddress, remotePanId_2, channelID_2, true);
                    }
                }
                else
                {
                    itemMlmeAssociateRequest.ImageIndex = 0;
                }

                this.UpdateZigBeeDeviceListView(itemMlmeAssociateRequest);
            }
            catch (Exception error)
            {
                this.logger.Enqueue(new LogMessage(LogMessageType.Status, "Association failed. " + error));
            }
            finally
            {
                // Close the mode agnostic receiver
                modeAgnosticDataReceiver.Shutdown();
            }
        }

        /// <summary>
        /// Queues a write of the configured default NVM file and then a read of the 64-bit address
        /// on the worker thread. The read follows the write so that the address reflects the newly
        /// written image.
        /// </summary>
        private void LoadDefaultNvmHandler(object sender, EventArgs e)
        {

            this.ZigBeeMainWorkerThread.WriteNvm(this.ZigBeeConfigSettings.DefaultZigBeeNVMFile);
            this.ZigBeeMainWorkerThread.ReadAddress(DutaddressmodeEnum.ExtendedAddress_64_BIT);
            
        }

        private void LoadNvmHandler(object sender, EventArgs e)
        {
            // Get File Name Using Open File Dialog
            OpenFileDialog ofd = new OpenFileDialog();
            // The filter offers three choices: *.nvm, *.BIN and all files. Cancelling returns
            // before any NVM write is queued.
            ofd.Filter = "NVM Files (*.nvm)|*.nvm| BIN/TLV Files (*.BIN)|*.BIN|All Files (*.*)|*.*";
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                // Return So We Dont Try To Write NVM
                return;
            }
            // Ask Worker Thread To Load The NVM File
            this.ZigBeeMainWorkerThread.WriteNvm(ofd.FileName);
        }

        /// <summary>
        /// Called by the worker thread once it has read the local device's address. The title is a
        /// fixed prefix, then the address, then the application info, with no separator between the
        /// last two. SetWindowText is given the process's main window handle directly.
        /// </summary>
        private void ZigBeeMainWorkerThread_StartupEventHandler(object sender, string DUTAddress, string ApplicationInfo)
        {
            this.localDUTAddress = DUTAddress;
            this.localApplicationInfo = ApplicationInfo;
            IntPtr hWnd = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;

            // Updates the titlebar witht he new address and application info
            this.TitleBarMessage = "SELSATRO   Address: " + this.localDUTAddress + this.localApplicationInfo;
            SetWindowText(hWnd, this.TitleBarMessage);
        }
        /// <summary>
        /// When invokeControl is set, the update is posted with BeginInvoke and this call returns
        /// without waiting. Control enables therefore change a moment after the notification, on
        /// the UI thread.
        /// </summary>
        public void NotifyObserver(ConnectionStateChangeInfo connectionStateChangeInfo)
        {
            // Check If Invoke Needed (UI Updating In This Class)
            if (this.invokeControl == null)
            {
                // No Invoke Needed, Call Method Directly
                UpdateControlEnablesFromConnectionStateChangeInfo(connectionStateChangeInfo);
            }
            else
            {
                // Invoke Needed, Use Invoke Control
                this.invokeControl.BeginInvoke((MethodInvoker)delegate
                {
                    // Call Update Method Since BeginInvoke Passes Current Thread
                    UpdateControlEnablesFromConnectionStateChangeInfo(connectionStateChangeInfo);
                });
            }
        }

        /// <summary>
        /// Only notifications that report a change in open state switch the enables; any other kind
        /// of state change is ignored.
        /// </summary>
        private void UpdateControlEnablesFromConnectionStateChangeInfo(ConnectionStateChangeInfo connectionStateChangeInfo)
        {
            if (connectionStateChangeInfo.openStateChanged == true)
            {
                // Used To Set Status Strip Connection State
                if (connectionStateChangeInfo.openState == true)
                {
                    this.SetControlEnables(ControlEnableMode.CONNECTION_OPENED);
                }
                else
                {
                    this.SetControlEnables(ControlEnableMode.CONNECTION_CLOSED);
                }
            }
        }

        /// <summary>
        /// DEFAULT is handled by calling this method again with CONNECTION_CLOSED. Menu items are
        /// found through the names set by SetDropDownMenuItemNames. In both states the "Load NVM
        /// File" menu item stays enabled, while the default-NVM tool strip button is enabled only
        /// when a connection is open. Values outside the three named ones throw.
        /// </summary>
        protected virtual void SetControlEnables(ControlEnableMode controlEnableMode)
        {
            if (controlEnableMode == ControlEnableMode.DEFAULT)
            {
                // Default Enables
                this.SetControlEnables(ControlEnableMode.CONNECTION_CLOSED);
            }
            else if (controlEnableMode == ControlEnableMode.CONNECTION_OPENED)
            {
                // Connection Open Enables
                // Disable Top Level Menu Items
                this.dropDownMenu.DropDownItems[menuTextOpenConnection].Enabled = false;
                this.toolStripButtonOpenConnection.Enabled = false;
                this.dropDownMenu.DropDownItems[menuTextCloseConnection].Enabled = true;
                this.toolStripButtonCloseConnection.Enabled = true;
                this.toolStripButtonLoadNvm.Enabled = true;
                this.zigBeeDataTransferUserControl.Enabled = true;
                this.dropDownMenu.DropDownItems[menuTextLoadDefaultNVMFile].Enabled = true;
                this.toolStripButtonLoadDefaultNvm.Enabled = true;
                this.toolStripButtonLoadNvm.Enabled = true;
            }
            else if (controlEnableMode == ControlEnableMode.CONNECTION_CLOSED)
            {
                // Connection Closed Enables
                // Disable Top Level Menu Items
                this.dropDownMenu.DropDownItems[menuTextCloseConnection].Enabled = false;
                this.toolStripButtonCloseConnection.Enabled = false;
                this.dropDownMenu.DropDownItems[menuTextOpenConnection].Enabled = true;
                this.toolStripButtonOpenConnection.Enabled = true;
                this.toolStripButtonLoadNvm.Enabled = false;
                this.dropDownMenu.DropDownItems[menuTextLoadDefaultNVMFile].Enabled = true;
                this.toolStripButtonLoadDefaultNvm.Enabled = false;
                this.toolStripButtonLoadNvm.Enabled = false;
            }
            else
            {
                throw new Exception("Unhandled control enable mode: " + controlEnableMode);
            }
        }

        /// <summary>
        /// DEFAULT exists only so that startup can ask for the initial state; it maps to the closed
        /// layout.
        /// </summary>
        protected enum ControlEnableMode
        {
            DEFAULT,
            CONNECTION_OPENED,
            CONNECTION_CLOSED
        }

        #endregion
        /// <summary>
        /// Enum containing ZigBee device icons image indexes.
        /// </summary>
        protected enum DeviceStatusImageIndex
        {
            /// <summary>
            /// These values match the row ImageIndex used throughout: 0 is the Remote image and 1
            /// is the Connect image, in the order SetDeviceListView fills the image list.
            /// </summary>
            DISCONNECTED, //"Disconnected."
            CONNECTED //"Connected.",
        }

        /// <summary>
        /// Set the Device List View for ZigBee on UI.
        /// </summary>
        /// <param name="listView">ListView wher the device items are added.</param>
        public override void SetDeviceListView(ListView listView)
        {
            // Replaces the placeholder view and gives it two columns: the address text and the
            // address-mode name.
            this.zigBeeDeviceListView = listView;

            // Add device items to the list view.
            zigBeeDeviceListView.Columns.Add("Address", 130);
            zigBeeDeviceListView.Columns.Add("Address mode", 40);

            // Image index 2 is the ZigBeeDevice image. listView_MouseUp compares against this
            // exact text to choose the local-device menu, so both places must change together.
            ListViewItem localZigBeeDeviceItem = new ListViewItem("Local 15.4 Devices", 2);
            localZigBeeDeviceItem.ForeColor = System.Drawing.Color.Blue;
            localZigBeeDeviceItem.Font = new Font(listView.Font, FontStyle.Bold);
            zigBeeDeviceListView.Items.Add(localZigBeeDeviceItem);
            zigBeeDeviceListView.FullRowSelect = true;
            zigBeeDeviceListView.HideSelection = true;
            zigBeeDeviceListView.MultiSelect = false;

            //ImageList for remote, local and device items.
            ImageList imglst = new ImageList();
            // The order here fixes the indices: 0 Remote, 1 Connect, 2 ZigBeeDevice, which match
            // DeviceStatusImageIndex and the header's icon.
            imglst.Images.Add(Properties.Resources.Remote);
            imglst.Images.Add(Properties.Resources.Connect);
            imglst.Images.Add(Properties.Resources.ZigBeeDevice);
            zigBeeDeviceListView.SmallImageList = imglst; 

            // Right-click handling is attached to the view handed in here, which is the same
            // object now stored in zigBeeDeviceListView.
            listView.MouseUp += this.listView_MouseUp;
        }

        /// <summary>
        /// Update the ZigBee Device List View of newly connected device.
        /// </summary>
        /// <param name="listViewItem">ListViewItem containing the address of the newly connected device.</param>
        public void UpdateZigBeeDeviceListView(ListViewItem listViewItem)
        {
          
                // Returns without doing anything when there is no view to update.
                if (zigBeeDeviceListView == null)
                {
                    return;
                }

                if (listViewItem != null)
                {
                    // Update the device is already existed in the list otherwise just insert to the list view.
                    bool matched = false;
                    // The search runs on the view's own thread. EndInvoke below blocks until it
                    // finishes, so `matched` holds the delegate's result when it is read
                    // afterwards. The `return` inside the delegate only ends the delegate, which
                    // stops the search at the first matching row.
                    var result = zigBeeDeviceListView.BeginInvoke((MethodInvoker)delegate
                    {
                    for (int i = 1; i < zigBeeDeviceListView.Items.Count; i++)
                    {
                        ListViewItem item = zigBeeDeviceListView.Items[i];
                        uint panID;
                        uint channelID;
                        ulong remoteAddress;
                        DutaddressmodeEnum remoteAddressModeEnum;
                        ulong remoteAddressActual;

                        // The row text is read back as hex, for example "1234" becomes 0x1234, and
                        // the address is then looked up in the registry to learn its mode and
                        // second address. Text that does not parse leaves the address at 0.
                        ulong.TryParse(item.Text, System.Globalization.NumberStyles.HexNumber, (IFormatProvider)null, out remoteAddress);
                        this.zigBeeRemoteDeviceInfoList.CheckAndGetZigBeeRemoteDeviceInfoByAddress(remoteAddress, out remoteAddressModeEnum, out remoteAddressActual, out panID, out channelID);
                        string text;
                        string actualStr;
                        if (remoteAddressModeEnum == DutaddressmodeEnum.ExtendedAddress_64_BIT)
                        {
                            text = remoteAddress.ToString("X16");
                            actualStr = remoteAddressActual.ToString("X4");
                        }
                        else
                        {
                            text = remoteAddress.ToString("X4");
                            actualStr = remoteAddressActual.ToString("X16");
                        }
                        // A row matches when the incoming text equals either formatting of the
                        // row's address, so a device can be found whichever of its two addresses
                        // the caller used.
                        if (listViewItem.Text == text || listViewItem.Text == actualStr)
                        {
                            // A short-mode entry that also holds a nonzero second address, as
                            // recorded when a device associates through MlmeAssociateIndication,
                            // is rewritten to show the second address under the 64-bit mode label.
                            if(remoteAddressModeEnum == DutaddressmodeEnum.ShortAddress_16_BIT && remoteAddressActual != 0)
                            {
                                item.SubItems.Clear();
                                item.Text = actualStr;
                                item.SubItems.Add(DutaddressmodeEnum.ExtendedAddress_64_BIT.ToString());
                            }
                            else if (remoteAddressModeEnum == DutaddressmodeEnum.ShortAddress_16_BIT)
                            {
                                item.SubItems.Clear();
                                item.Text = text;
                                item.SubItems.Add(DutaddressmodeEnum.ShortAddress_16_BIT.ToString());
                            }
                            // Only the icon is taken from the incoming item; a matched row keeps
                            // its own address text unless the rewrite above changed it.
                            item.ImageIndex = listViewItem.ImageIndex;
                            matched = true;
                            return;
                        }
                    }
                    });

                    // Wait for all threads to complete.
                    zigBeeDeviceListView.EndInvoke(result);
                    // An item that matched no row is placed by InsertItemToListView instead of
                    // being appended blindly.
                    if (!matched)
                    {
                        InsertItemToListView(listViewItem);
                    }
                }
                else
                {
                    // Remove all devices except local device.
                    int count = zigBeeDeviceListView.Items.Count;
                    // Passing null removes every row except the header by removing index 1
                    // repeatedly. For example, with 4 items there are three removals, each taking
                    // whatever row is now at index 1.
                    if (count >= 1)
                    {
                        for (int i = 1; i < count; i++)
                        {
                            RemoveItemAtIndexFromListView(1);
                        }
                    }
                }
        }
        /// <summary>
        /// Each removal is a separate marshalled call that waits until the view's thread has
        /// finished it.
        /// </summary>
        private void RemoveItemAtIndexFromListView(int itemIndex)
        {
            var result = zigBeeDeviceListView.BeginInvoke((MethodInvoker)delegate
            {
                // Removes the device item at the given index.
                zigBeeDeviceListView.Items.RemoveAt(itemIndex);
            });

            // Wait for all threads to complete.
            zigBeeDeviceListView.EndInvoke(result);
        }

        /// <summary>
        /// Inserts at a caller-chosen index on the view's thread and waits for it to complete.
        /// </summary>
        private void InsertItemToListView(int itemIndex, ListViewItem deviceItem)
        {
            var result = zigBeeDeviceListView.BeginInvoke((MethodInvoker)delegate
            {
                // Inserts the device item at the given index.
                zigBeeDeviceListView.Items.Insert(itemIndex, deviceItem);
            });

            // Wait for all threads to complete.
            zigBeeDeviceListView.EndInvoke(result);
        }

        /// <summary>
        /// Position is decided on the view's thread by the address-mode column with its final three
        /// characters removed. The item goes before the first row whose value parses as an integer
        /// and is smaller than the new item's value. When no row qualifies, including when either
        /// text does not parse, the item is appended after the last row.
        /// </summary>
        private void InsertItemToListView(ListViewItem deviceItem)
        {
            var result = zigBeeDeviceListView.BeginInvoke((MethodInvoker)delegate
            {
                bool addressPresent = false;
                for (int i = 1; i < zigBeeDeviceListView.Items.Count; i++)
                {
                    int val1, val2;

                    if (Int32.TryParse(zigBeeDeviceListView.Items[i].SubItems[1].Text.ToString().
                            Substring(0, zigBeeDeviceListView.Items[i].SubItems[1].Text.ToString().Length - 3), out val1)
                        && Int32.TryParse(deviceItem.SubItems[1].Text.Substring(0, deviceItem.SubItems[1].Text.Length - 3), out val2)
                        && int.Parse(zigBeeDeviceListView.Items[i].SubItems[1].Text.ToString().
                                     Substring(0, zigBeeDeviceListView.Items[i].SubItems[1].Text.ToString().Length - 3)) 
                                < int.Parse(deviceItem.SubItems[1].Text.Substring(0, deviceItem.SubItems[1].Text.Length - 3)))
                    {
                        zigBeeDeviceListView.Items.Insert(i, deviceItem);
                        addressPresent = true;
                        break;
                    }
               }
                if(!addressPresent)
                {
                    zigBeeDeviceListView.Items.Insert(zigBeeDeviceListView.Items.Count, deviceItem);
                }
            });

            // Wait for all threads to complete.
            zigBeeDeviceListView.EndInvoke(result);
        }
        
        /// <summary>
        /// Returns true only when a non-header row's text equals the given string exactly and that
        /// row is checked, so "1234" does not match "0x1234" or "1234 ". With only the header row
        /// present, it returns false.
        /// </summary>
        public bool CheckBTConnectionStatusByBDAddress(string bdAddress)
        {
            bool connected = false;

            for (int i = 1; i < this.zigBeeDeviceListView.Items.Count; i++)
            {
                ListViewItem item = this.zigBeeDeviceListView.Items[i];

                if (item.Text == bdAddress && item.Checked == true)
                {
                    connected = true;
                    break;
                }
            }

            return connected;
        }

        /// <summary>
        /// Appends at the end on the view's thread and waits for the append to finish.
        /// </summary>
        private void AddItemToListView(ListViewItem deviceItem)
        {
            var result = zigBeeDeviceListView.BeginInvoke((MethodInvoker)delegate
            {
                // Adds each device item to the list one by one.
                zigBeeDeviceListView.Items.Add(deviceItem);
            });

            // Wait for all threads to complete.
            zigBeeDeviceListView.EndInvoke(result);
        }

        /// <summary>
        /// Remove the device from the ListView in DUT.
        /// </summary>
        /// <param name="address">Address of the device to be removed.</param>
        public void RemoveZigBeeDevice(string address)
        {
            // Removes the first row whose text matches the address exactly, then stops. The header
            // row is never considered.
            for (int i = 1; i < this.zigBeeDeviceListView.Items.Count; i++)
            {
                ListViewItem item = this.zigBeeDeviceListView.Items[i];

                if (item.Text == address )
                {
                    this.RemoveItemFromListView(item);
                    
                    break;
                }
            }
        }

        /// <summary>
        /// Remove the specified device from the ListView.
        /// </summary>
        /// <param name="deviceItem">The ListViewItem to be removed.</param>
        private void RemoveItemFromListView(ListViewItem deviceItem)
        {
            // Removes by item reference on the view's thread. An item that is no longer in the
            // list causes no change.
            var result = zigBeeDeviceListView.BeginInvoke((MethodInvoker)delegate
            {
                zigBeeDeviceListView.Items.Remove(deviceItem);
            });

            // Wait for all threads to complete.
            zigBeeDeviceListView.EndInvoke(result);
        }


        /// <summary>
        /// Build the context menu for local ZigBee device.
        /// </summary>
        private void LocalZigBeeDeviceContextMenuStrip()
        {
            // Add menu items to list view the context menu.
            this.localZigBeeDeviceContextMenuStrip.Items.AddRange(new ToolStripItem[]
            {
                this.enableBeaconMenuItem,
                this.scanToolStripMenuItem
            });

            this.localZigBeeDeviceContextMenuStrip.Name = "localDeviceContextMenuStrip";
            this.localZigBeeDeviceContextMenuStrip.Size = new System.Drawing.Size(181, 148);

            // Scan menu item.
            this.scanToolStripMenuItem.Name = "scanToolStripMenuItem";
            this.scanToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.scanToolStripMenuItem.Text = "Scan";
            // Scan from this menu runs the same scan as the drop-down menu entry, clearing
            // existing rows first.
            this.scanToolStripMenuItem.Click += this.ScanToolStripMenuItem_Click;

            //Start Beacon menu item
            this.enableBeaconMenuItem.Name = "enableBeaconMenuItem";
            this.enableBeaconMenuItem.Size = new System.Drawing.Size(180, 22);
            this.enableBeaconMenuItem.Text = ZigBeeGooier.menuTextEnableBeacon;
            // The text comes from the shared constant, but the click goes to
            // EnableBeaconMenuItem_Click, which sends the association setting after the start
            // request.
            this.enableBeaconMenuItem.Click += this.EnableBeaconMenuItem_Click;
        }

        /// <summary>
        /// Build the context menu for remote device connection.
        /// </summary>
        private void RemoteZigBeeDeviceConnectionContextMenuStrip()
        {
            // Add menu items to list view the context menu.
            this.remoteZigBeeDeviceContextMenuStrip.Items.AddRange(new ToolStripItem[]
            {
               this.associateToolStripMenuItem, this.disassociateToolStripMenuItem
            });
            this.remoteZigBeeDeviceContextMenuStrip.Name = "deviceConnectionContextMenuStrip";
            this.remoteZigBeeDeviceContextMenuStrip.Size = new System.Drawing.Size(258, 370);


            // Associate menu item.
            this.associateToolStripMenuItem.Name = "associateToolStripMenuItem";
            this.associateToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.associateToolStripMenuItem.Text = "Associate";
            // Which of these two items is enabled is decided in listView_MouseUp from the clicked
            // row's icon.
            this.associateToolStripMenuItem.Click += this.AssociateToolStripMenuItem_Click;

            // Disassociate menu item.
            this.disassociateToolStripMenuItem.Name = "disassociateToolStripMenuItem";
            this.disassociateToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.disassociateToolStripMenuItem.Text = "Disassociate";
            this.disassociateToolStripMenuItem.Click += this.DisassociateToolStripMenuItem_Click;
        }

        private void DisassociateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Relies on listView_MouseUp having selected the row that was right-clicked.
            // MultiSelect is off, so at most one row is selected.
            ListViewItem item = this.zigBeeDeviceListView.SelectedItems[0];

            ulong remoteAddress = 0;
            uint panID;
            uint channelID;
            ulong remoteAddressActual;
            DutaddressmodeEnum remoteAddressModeEnum;

            // Proceeds only when the row text parses as hex and the address is in the registry.
            // The stored mode is passed on as its integer value, together with the stored PAN ID.
            if (ulong.TryParse(item.Text, NumberStyles.HexNumber, null, out remoteAddress)
                && this.zigBeeRemoteDeviceInfoList.CheckAndGetZigBeeRemoteDeviceInfoByAddress(remoteAddress, out remoteAddressModeEnum, out remoteAddressActual, out panID, out channelID))
            {
               // Sends reason 0x2 with txIndirect 0, which the DisassociateHandler documentation
               // lists as direct transmission.
               this.DisassociateHandler(remoteAddress, (uint)((int)remoteAddressModeEnum), panID, 0x2, 0);
            }
        }

        private void AssociateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem item = this.zigBeeDeviceListView.SelectedItems[0];

            ulong remoteAddress = 0;
            uint panID;
            uint channelID;
            ulong remoteAddressActual;
            DutaddressmodeEnum remoteAddressModeEnum;

            if (ulong.TryParse(item.Text, NumberStyles.HexNumber, null, out remoteAddress)
                && this.zigBeeRemoteDeviceInfoList.CheckAndGetZigBeeRemoteDeviceInfoByAddress(remoteAddress, out remoteAddressModeEnum, out remoteAddressActual, out panID, out channelID))
            {
                // The stored channel is passed along as well, since the association request needs
                // the channel on which the coordinator was found.
                this.AssociateHandler(remoteAddress, (uint)((int)remoteAddressModeEnum), panID,channelID);
            }
        }

        private void ScanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EnableScanHandler(sender, e);
        }
        /// <summary>
        /// The association setting is sent right after EnableBeaconHandler returns, whether or not
        /// its dialog was confirmed, because that handler gives back no result to check.
        /// </summary>
        private void EnableBeaconMenuItem_Click(object sender, EventArgs e)
        {
            this.EnableBeaconHandler(sender, e);
            this.EnableAssociationHandler(sender, e);
        }

        private void resetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears the view and the registry before sending. When the reset itself is later
            // dispatched through the MlmeReset registration, they are cleared again.
            this.UpdateZigBeeDeviceListView(null);
            this.zigBeeRemoteDeviceInfoList.zigBeeRemoteDevices.Clear();

            MlmeReset mlmeReset = new MlmeReset();
            mlmeReset._UserFields.Reset = 2;
            try
            {
                this.ZigBeeAPI.Send(mlmeReset);
            }
            catch (Exception ex)
            {
                // Log Error
                this.logger.Enqueue(new LogMessage(LogMessageType.Status, ex));
            }
        }
        
        /// <summary>
        /// Show the context menu on the list item according to the item index and connection status.
        /// </summary>
        /// <param name="sender">The object that the event is thrown from.</param>
        /// <param name="e">Stores information about the mouse and  event.</param>
        private void listView_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a right click on an actual row does anything. The header row opens the local
            // menu (Beacon, Scan). Any other row opens the remote menu, with Associate and
            // Disassociate switched by its icon: icon 1 allows only Disassociate and icon 0 allows
            // only Associate.
            ListView targetListView = sender as ListView;

            if (e.Button == MouseButtons.Right)
            {
                ListViewItem selectedItem = targetListView.GetItemAt(e.X, e.Y);
                if (selectedItem != null)
                {
                    // Selecting the clicked row is what lets the Associate and Disassociate
                    // handlers read SelectedItems[0].
                    selectedItem.Selected = true;
                    if (selectedItem.Text == "Local 15.4 Devices")
                    {
                        this.localZigBeeDeviceContextMenuStrip.Show(Cursor.Position);
                    }
                    else if (selectedItem.Index >= 1)
                    {
                        if (selectedItem.ImageIndex == (int)DeviceStatusImageIndex.CONNECTED)
                        {
                            this.associateToolStripMenuItem.Enabled = false;
                            this.disassociateToolStripMenuItem.Enabled = true;
                        }

                        if (selectedItem.ImageIndex == (int)DeviceStatusImageIndex.DISCONNECTED)
                        {
                            this.associateToolStripMenuItem.Enabled = true;
                            this.disassociateToolStripMenuItem.Enabled = false;
                        }

                        this.remoteZigBeeDeviceContextMenuStrip.Show(Cursor.Position);
                    }
                }
            }
        }

        /// <summary>
        /// Get the user setting configuration so they can be saved for later.
        /// </summary>
        /// <returns>The user configuration to save.</returns>
        public Configuration GetConfiguration()
        {
            // Only the default-NVM flag is stored, in the inherited configuration object, and that
            // same object is returned.
            this.configuration.SetBool("EnableDefaultZigBeeNVM", this.ZigBeeConfigSettings.EnableDefaultZigBeeNVM);
            return configuration;
        }

        /// <summary>
        /// Set the user configuration from passed in configuration.
        /// </summary>
        /// <param name="configuration">The configuration to apply.</param>
        public void SetConfiguration(Configuration configuration)
        {
            // A missing key reads as false. The menu check mark is then set to match, so
            // setDefaultNVM must already exist, which means BuildDropDownMenu has to run before
            // this is called.
            this.ZigBeeConfigSettings.EnableDefaultZigBeeNVM = configuration.GetBool("EnableDefaultZigBeeNVM", false);
            ((ToolStripMenuItem)this.setDefaultNVM).Checked = this.ZigBeeConfigSettings.EnableDefaultZigBeeNVM;
        }

        /// <summary>
        /// Override, for updating the 15.4-specific information on the titlebar.
        /// </summary>
        public override void UpdateTitleBar()
        {
            // Writes a fixed title to the main window handle. The startup event handler later
            // writes a title that includes the device address.
            SetWindowText(mainWindowHandle, "SELSATRO-15.4");
        }

        /// <summary>
        /// Structure of the Windows internal strucutre for handing the LV_ITEMs which contain a list view items values which include indentation, image and indent level.
        /// </summary>
        private struct LV_ITEM
        {
            /// <summary>
            /// Sequential C# struct layout keeps these fields in declaration order, matching the
            /// Win32 LVITEM layout expected by the SendMessage overload that passes this struct by
            /// reference. Reordering fields would break that marshalling.
            /// </summary>
            public uint uiMask;
            public Int32 iItem;
            public Int32 iSubItem;
            public uint uiState;
            public uint uiStateMask;
            public string pszText;
            public int cchTextMax;
            public Int32 iImage;
            public IntPtr lParam;
            public int iIndent;
        }

        /// <summary>
        /// Structure containing device address and its mode.
        /// </summary>
        protected struct ZigBeeDeviceInfo
        {
            /// <summary>
            /// Value type stored in connectionHandlesPerAddress, pairing an address with its mode
            /// as plain strings.
            /// </summary>
            public string addressMode;
            public string address;
        }

        /// <summary>
        /// LVM_SETITEM: Sets some or all of a list-view item's attributes.
        /// </summary>
        public const int LVM_FIRST = 0x1000;
        /// <summary>
        /// For example, 0x1000 + 6 gives 0x1006, the message value for setting a list-view item.
        /// </summary>
        public const int LVM_SETITEM = (LVM_FIRST + 6);
        public const int LVIF_IMAGE = 0x2;
        /// <summary>
        /// Mask bits for LV_ITEM.uiMask that mark the image and indent fields as valid.
        /// </summary>
        public const int LVIF_INDENT = 0x00000010;


        public const int LVW_FIRST = 0x1000;
        /// <summary>
        /// For example, 0x1000 + 54 gives 0x1036 for setting the extended style and 0x1037 for
        /// getting it, sent through the integer SendMessage overload.
        /// </summary>
        public const int LVM_SETEXTENDEDLISTVIEWSTYLE = (LVW_FIRST + 54);
        public const int LVM_GETEXTENDEDLISTVIEWSTYLE = LVW_FIRST + 55;
        /// <summary>
        /// Extended-style bit that allows images on sub-items, passed as the style value with the
        /// set-extended-style message.
        /// </summary>
        public const int LVS_EX_SUBITEMIMAGES = 0x00000002;
    }
}
