/*
 * Runs two endless background loops and builds the BT technology's startup UI: the user controls
 * registered with the configurer, the technology drop-down menu, the custom status strip labels
 * and the tool strip buttons. One loop drains LE remote device updates and the other drains
 * outgoing packets, each woken by a manual-reset event. Each loop takes one item per pass and
 * resets its event only when it finds the queue empty, so a single Set works through everything
 * queued. The startup handler puts the local address into the window title. StartupComplete puts
 * the controls into their default enable state before registering this object for connection state
 * changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT
{
    public partial class BTGooier : GooierBase, SELSATRO.Framework.IObserver<ConnectionStateChangeInfo>, IConfigurable
    {

        /// <summary>
        /// Loops forever and never returns, so it blocks whichever thread calls it. Each pass
        /// handles at most one queued LE device update.
        /// </summary>
        private void updateRemoteDeviceList()
        {
            // The array holds a single handle, so WaitAny can only return index 0 and the check
            // below always matches.
            ManualResetEvent[] browserEvents = { updateDeviceListEvent };
            while (true)
            {
                // Blocks while the event is reset. While the event stays set, WaitAny returns at
                // once, so the loop keeps cycling until the empty-queue branch resets it.
                Int32 index = WaitHandle.WaitAny(browserEvents);
                if (browserEvents[index] == updateDeviceListEvent)
                {
                    // The event is reset only once the queue is empty, so the next WaitAny blocks
                    // until a producer sets it again. For example, three items queued behind one
                    // Set give three dequeues and then a reset on the fourth pass.
                    if (leRemoteDeviceQueue.Count == 0)
                    {
                        updateDeviceListEvent.Reset();
                        continue;
                    }
                    // This new instance is replaced straight away by the dequeued item; it only
                    // gives the variable a value before the lock block.
                    leRemoteInfo leRemoteDevice = new leRemoteInfo();
                    // The dequeue is done while holding a lock on the queue object itself.
                    lock (leRemoteDeviceQueue) { leRemoteDevice = leRemoteDeviceQueue.Dequeue(); }
                    try
                    {
                        // The item's Text is the device key passed to the remote device info list,
                        // together with the address type and RSSI. The info list is updated before
                        // the ULP options merge and the list view refresh, which both use the same
                        // key or item.
                        BTLERemoteDeviceInfoList.UpdateLERemoteDeviceList(leRemoteDevice.remoteDeviceItem.Text, leRemoteDevice.addrType, leRemoteDevice.rssi);
                        this.UpdateLERemoteDeviceInfoWithLocalHostULPOptions(leRemoteDevice.remoteDeviceItem.Text);
                        this.UpdateLEDeviceListView(leRemoteDevice.remoteDeviceItem);
                    }
                    catch (NullReferenceException ex)
                    {
                        // Only a NullReferenceException is caught; it is logged and the loop goes
                        // on with the next item. Any other exception escapes and ends the loop.
                        this.logger.Enqueue(new LogMessage(LogMessageType.Message, "Failed to update queue. " + ex));
                    }
                }
            }
        }

        /// <summary>
        /// Loops forever in the same wait, dequeue and reset pattern as the device list loop,
        /// handing one queued packet to btAPI.Send on each pass.
        /// </summary>
        private void SendPackets()
        {
            ManualResetEvent[] sendPacketsEvents = { sendPacketEvent };
            while (true)
            {
                Int32 index = WaitHandle.WaitAny(sendPacketsEvents);
                if (sendPacketsEvents[index] == sendPacketEvent)
                {
                    // The send event is reset only when the queue is drained, so one Set sends
                    // every packet queued behind it, one per pass.
                    if (txPacketQueue.Count == 0)
                    {
                        sendPacketEvent.Reset();
                        continue;
                    }
                    // TryDequeue with an out variable removes one packet from txPacketQueue, which
                    // is then passed to Send.
                    txPacketQueue.TryDequeue(out PacketBase txPacket);
                    btAPI.Send(txPacket);
                }
            }
        }

        /// <summary>
        /// Of the startup values, only BDAddress and ApplicationInfo are used here; the packet
        /// lengths and buffer sizes are ignored. Both values are stored in fields before the null
        /// check, so a null is still stored.
        /// </summary>
        private void btMainWorkerThread_StartupEventHandler(Object sender, Int32 ACLPacketLength, Int32 SCOPacketLength, Int32 ACLBufferSize, Int32 SCOBufferSize, String BDAddress, String ApplicationInfo, Int32 LeACLBufferSize)
        {
            this.localBDAddress = BDAddress;
            this.localApplicationInfo = ApplicationInfo;
            if ((this.localBDAddress != null) && (this.localApplicationInfo != null))
            {
                // The title is rebuilt only when both values are non-null. The address and
                // application info are joined with no separator between them.
                this.TitleBarMessage = "SELSATRO-BT   Address: " + this.localBDAddress + this.localApplicationInfo;
                // Pushes the new title straight to the native main window through its handle.
                SetWindowText(this.mainWindowHandle, this.TitleBarMessage);
            }
        }

        protected override void StartupComplete()
        {
            // Controls go to the default enable mode before the observer is registered. Connection
            // state notifications therefore arrive only after the controls are in a known state.
            SetControlEnables(ControlEnableMode.DEFAULT);
            btAPI.RegisterConnectionStateChangeInfoObserver(this);
        }

        /// <summary>
        /// This method provides a hook to allow the application to do a final initialization of the controls
        /// just before it is made visible to the user.
        /// </summary>
        public void ApplicationReady()
        {
        }

        /// <summary>
        /// The order of the Add calls sets the order of userControls. Ten controls are always
        /// added. Only four of them are registered with the configurer, each under its own settings
        /// name. The device emulation control is both added and registered only when
        /// deviceEmulationMode is set.
        /// </summary>
        protected override void AddUserControls()
        {
            userControls.Add(packetUserControl);
            userControls.Add(btConfigUserControl);
            userControls.Add(prodTestUserControl);
            userControls.Add(leProdTestuserControl);
            userControls.Add(btScriptUserControl);

            userControls.Add(btDataTransferUserControl);
            userControls.Add(btSendRawBytesUserControl);
            userControls.Add(btListViewUserControl);
            userControls.Add(scoOverHciUserControl);
            userControls.Add(isoDataTransferUserControl);

            // The string is the settings name under which the configurer keeps this control's
            // configuration.
            configurer.RegisterConfigurableObject(packetUserControl, "PacketUserControlSettings");
            configurer.RegisterConfigurableObject(this.btConfigUserControl, "BTConfigUserControlSettings");
            configurer.RegisterConfigurableObject(this.btScriptUserControl, "BTScriptUserControlSettings");
            configurer.RegisterConfigurableObject(this.btSendRawBytesUserControl, "BTSendRawBytesUserControlSettings");

            // When deviceEmulationMode is false, the emulation control is neither shown nor given
            // settings.
            if (deviceEmulationMode)
            {
                userControls.Add(deviceEmulationModeUserControl);
                configurer.RegisterConfigurableObject(deviceEmulationModeUserControl, "DeviceEmulationModeUserControlSettings");
            }
        }

        /// <summary>
        /// The menu caption comes from technologyName. Names are assigned after the items are
        /// added, because SetDropDownMenuItemNames copies names only from items that already exist.
        /// </summary>
        protected override void BuildDropDownMenu()
        {
            this.dropDownMenu.Text = this.technologyName;
            AddDropDownMenuItems();
            SetDropDownMenuItemNames();
        }

        /// <summary>
        /// DropDownItems.Add(text, image, handler) returns the new item. Several of those items are
        /// kept in fields so their check state can be read or changed later. The casts to
        /// ToolStripMenuItem give access to Checked, which ToolStripItem does not have.
        /// </summary>
        protected void AddDropDownMenuItems()
        {
            this.dropDownMenu.DropDownItems.Add(menuTextOpenConnection, null, OpenConnectionHandler);
            this.dropDownMenu.DropDownItems.Add(menuTextCloseConnection, null, CloseConnectionHandler);
            // Set Default NVM
            this.setDefaultNVM = this.dropDownMenu.DropDownItems.Add(menuTextLoadDefaultNVMFile, null, EnableDefaultNvmHandler);
            ((ToolStripMenuItem)setDefaultNVM).Checked = true;
            // Set Default Patch     
            this.setDefaultPatch = this.dropDownMenu.DropDownItems.Add(menuTextLoadDefaultPatchFile, null, EnableDefaultPatchHandler);
            ((ToolStripMenuItem)setDefaultPatch).Checked = true;

            // Startup command sending starts out checked, like the default NVM and default patch
            // options above it.
            this.setStartupCommand = this.dropDownMenu.DropDownItems.Add(menuTextStartupCommand, null, EnableStartupCommandHandler);
            // The tooltip lists, in order, the commands sent at startup when this option is on.
            this.setStartupCommand.ToolTipText = "Following commands are send at startup - \nReadLocalVersionInformation\nReadLocalSupportedFeatures\nSetEventMask\nWriteExtendedInquiryResponse\nWriteScanEnable\nWriteHoldModeActivity\nWriteAuthenticationEnable\nWriteSimplePairingMode\nWriteInquiryMode\nWriteInquiryScanType\nWritePageScanType\nReadBufferSize\nLeReadBufferSize\nWriteSecureConnectionsHostSupport";

            ((ToolStripMenuItem)setStartupCommand).Checked = true;
            // Lets the BLE init command flow run only for an LE target.
            this.setStartupCommandLEOnly = this.dropDownMenu.DropDownItems.Add(menuTextStartupCommandLEOnly, null, EnableStartupCommandLEOnlyHandler);
            // The LE-only list is shorter and adds LeSetEventMask. This option also starts
            // checked.
            this.setStartupCommandLEOnly.ToolTipText = "Following commands are send at startup - \nReadLocalVersionInformation\nReadLocalSupportedFeatures\nSetEventMask\nLeSetEventMask\nLeReadBufferSize";
            ((ToolStripMenuItem)setStartupCommandLEOnly).Checked = true;

            // Unlike the NVM, patch and startup options, loading the default script starts
            // unchecked.
            this.setDefaultScript = this.dropDownMenu.DropDownItems.Add(menuTextLoadDefaultScriptFile, null, EnableDefaultScriptHandler);
            ((ToolStripMenuItem)setDefaultScript).Checked = false;

            // A plain action item with no check state.
            this.resetPacketCounter = this.dropDownMenu.DropDownItems.Add(menuTextResetPacketCounter, null, this.ResetPacketCounterHandler);

            // Decode Btstack ACL Header     
            this.setDecodePacket = this.dropDownMenu.DropDownItems.Add(menuTextSetDecodePacket, null, this.EnablePacketDecodeHandler);
            ((ToolStripMenuItem)this.setDecodePacket).Checked = true;
            ((ToolStripMenuItem)this.setDecodePacket).CheckStateChanged += new System.EventHandler(CheckStateChanged);

            this.dropDownMenu.DropDownItems.Add(new ToolStripSeparator());
            // A text-only item with no handler, used as an inline note in the menu.
            this.dropDownMenu.DropDownItems.Add("<Sleep config is moved to Config menu>");
            this.dropDownMenu.DropDownItems.Add(new ToolStripSeparator());

            this.dropDownMenu.DropDownItems.Add(menuTextScanEnable, null, this.ScanModeHandler);

            this.dropDownMenu.DropDownItems.Add(new ToolStripSeparator());

            this.dropDownMenu.DropDownItems.Add(menuTextDutMode, null, this.DUTModeHandler);

            this.dropDownMenu.DropDownItems.Add(new ToolStripSeparator());

            // Add Option submenu            
            optionDownMenu.DropDownItems.Add(menuTextBTOptions, null, this.BTOptionsHandler);
            // The option submenu is filled before it is attached to the main drop-down.
            optionDownMenu.DropDownItems.Add(menuTextLEOptions, null, this.LEOptionsHandler);
            this.dropDownMenu.DropDownItems.Add(optionDownMenu);


            this.dropDownMenu.DropDownItems.Add(new ToolStripSeparator());

            // Add Enhanced Log submenu
            displayEnhLog = enhancedLogMenu.DropDownItems.Add(menuTextDisplayEnhLog, null, this.DisplayEnhLog);
            ((ToolStripMenuItem)displayEnhLog).Checked = true;
            // Enables the API's enhanced log display so that it matches the checked menu item; the
            // menu and the API start in the same state.
            btAPI.EnableDisplayEnhancedLog(true);

            this.dropDownMenu.DropDownItems.Add(enhancedLogMenu);

            this.dropDownMenu.DropDownItems.Add(new ToolStripSeparator());
            this.dropDownMenu.DropDownItems.Add("<Snoop Log config is moved to Config menu>");
            this.dropDownMenu.DropDownItems.Add(new ToolStripSeparator());

            // ACL log data display
            displayFullAclData = aclLogMenu.DropDownItems.Add(menuTextDisplayFullAclData, null, this.DisplayFullAclData);
            // Of the three ACL display choices (full, summary, hide), only summary starts checked.
            // The log-to-file item starts unchecked.
            displaySummaryAclData = aclLogMenu.DropDownItems.Add(menuTextDisplaySummaryAclData, null, this.DisplaySummaryAclData);
            ((ToolStripMenuItem)displaySummaryAclData).Checked = true;
            hideAclData = aclLogMenu.DropDownItems.Add(menuTextHideAclData, null, this.HideAclData);
            aclLogMenu.DropDownItems.Add(new ToolStripSeparator());
            fullAclDataToLog = aclLogMenu.DropDownItems.Add(menuTextFullAclDataLogToFile, null, this.FullAclDataToLogFile);
            // The ACL log submenu is attached last, so it is the final top-level item.
            this.dropDownMenu.DropDownItems.Add(aclLogMenu);
        }

        /// <summary>
        /// Only top-level items of dropDownMenu are renamed; items inside the option, enhanced log
        /// and ACL submenus keep their own names. Separators have empty text, so they all get the
        /// same empty name. The two note items also share text with nothing else, but any two items
        /// with equal text would share a name.
        /// </summary>
        protected void SetDropDownMenuItemNames()
        {
            for (int i = 0; i < this.dropDownMenu.DropDownItems.Count; ++i)
            {
                // Copying Text into Name lets code look up menu items by their displayed caption.
                this.dropDownMenu.DropDownItems[i].Name = this.dropDownMenu.DropDownItems[i].Text;
            }
        }

        /// <summary>
        /// Six labels are added in display order. The first two have Spring set, so they share any
        /// spare strip width. The last two get an etched left border that separates them from the
        /// counters. The field toolStripStatusLabelEmpty holds the "Connection Handle" label.
        /// </summary>
        protected override void BuildCustomStatusStrip()
        {
            this.toolStripStatusLabelCisHandle = new ToolStripStatusLabel("CIS Handle");
            this.toolStripStatusLabelCisHandle.Spring = true;
            this.customToolStripStatusLabels.Add(this.toolStripStatusLabelCisHandle);

            this.toolStripStatusLabelEmpty = new ToolStripStatusLabel("Connection Handle");
            this.toolStripStatusLabelEmpty.Spring = true;
            this.customToolStripStatusLabels.Add(this.toolStripStatusLabelEmpty);

            // The initial text shows zero command and event counts, padded with spaces so later
            // values fit without shifting the layout much.
            this.toolStripStatusLabelPacketInfo = new ToolStripStatusLabel("Command:    0   Event:  0   ");
            this.customToolStripStatusLabels.Add(this.toolStripStatusLabelPacketInfo);

            // The initial text shows zero counts for the four ACL and SCO directions.
            this.toolStripStatusLabelConnectionPacketInfo = new ToolStripStatusLabel("TxACL:    0   RxACL:    0   TxSCO:    0   RxSCO:    0   ");
            this.customToolStripStatusLabels.Add(this.toolStripStatusLabelConnectionPacketInfo);

            this.toolStripStatusLabelConnectionInfo = new ToolStripStatusLabel("Not Connected");
            this.toolStripStatusLabelConnectionInfo.BorderStyle = Border3DStyle.Etched;
            this.toolStripStatusLabelConnectionInfo.BorderSides = ToolStripStatusLabelBorderSides.Left;
            this.customToolStripStatusLabels.Add(this.toolStripStatusLabelConnectionInfo);

            this.toolStripStatusLabelFilterInfo = new ToolStripStatusLabel("Device Filter Off");
            this.toolStripStatusLabelFilterInfo.BorderStyle = Border3DStyle.Etched;
            this.toolStripStatusLabelFilterInfo.BorderSides = ToolStripStatusLabelBorderSides.Left;
            this.customToolStripStatusLabels.Add(this.toolStripStatusLabelFilterInfo);
        }

        /// <summary>
        /// Each button shows only its image, loaded by file name from Resources, with a tooltip and
        /// a Click handler. Items are added to customToolStripItems in the order they appear on the
        /// strip. The open and close buttons reuse the same handlers as the matching drop-down menu
        /// items.
        /// </summary>
        protected override void BuildCustomToolStrip()
        {
            // open
            this.toolStripButtonOpenConnection = new ToolStripButton(Resources.GetImage("OpenConnection.png"));
            this.toolStripButtonOpenConnection.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOpenConnection.AutoToolTip = true;
            this.toolStripButtonOpenConnection.ToolTipText = "Open a BT connection";
            this.toolStripButtonOpenConnection.Click += new EventHandler(OpenConnectionHandler);
            this.customToolStripItems.Add(this.toolStripButtonOpenConnection);
            // close
            this.toolStripButtonCloseConnection = new ToolStripButton(Resources.GetImage("CloseConnection.png"));
            this.toolStripButtonCloseConnection.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCloseConnection.AutoToolTip = true;
            this.toolStripButtonCloseConnection.ToolTipText = "Close a BT connection";
            this.toolStripButtonCloseConnection.Click += new EventHandler(CloseConnectionHandler);
            this.customToolStripItems.Add(this.toolStripButtonCloseConnection);
            // load defalut NVM
            this.toolStripButtonLoadDefaultNvm = new ToolStripButton(Resources.GetImage("LoadDefaultNvm.png"));
            this.toolStripButtonLoadDefaultNvm.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLoadDefaultNvm.AutoToolTip = true;
            this.toolStripButtonLoadDefaultNvm.ToolTipText = "Load the default BT NVM file specified in the config";
            this.toolStripButtonLoadDefaultNvm.Click += new EventHandler(LoadDefaultNvmHandler);
            this.customToolStripItems.Add(this.toolStripButtonLoadDefaultNvm);
            // load NVM
            this.toolStripButtonLoadNvm = new ToolStripButton(Resources.GetImage("LoadNvm.png"));
            this.toolStripButtonLoadNvm.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLoadNvm.AutoToolTip = true;
            this.toolStripButtonLoadNvm.ToolTipText = "Choose and load an BT NVM file";
            this.toolStripButtonLoadNvm.Click += new EventHandler(LoadNvmHandler);
            this.customToolStripItems.Add(this.toolStripButtonLoadNvm);
            // load defalut patch
            this.toolStripButtonLoadDefaultPatch = new ToolStripButton(Resources.GetImage("LoadDefaultPatch.png"));
            this.toolStripButtonLoadDefaultPatch.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLoadDefaultPatch.AutoToolTip = true;
            this.toolStripButtonLoadDefaultPatch.ToolTipText = "Load the default BT firmware patch file specified in the config";
            this.toolStripButtonLoadDefaultPatch.Click += new EventHandler(LoadDefaultPatchHandler);
            this.customToolStripItems.Add(this.toolStripButtonLoadDefaultPatch);
            // load patch
            this.toolStripButtonLoadPatch = new ToolStripButton(Resources.GetImage("LoadPatch.png"));
            this.toolStripButtonLoadPatch.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLoadPatch.AutoToolTip = true;
            this.toolStripButtonLoadPatch.ToolTipText = "Choose and load an BT firmware patch file";
            this.toolStripButtonLoadPatch.Click += new EventHandler(LoadPatchHandler);
            this.customToolStripItems.Add(this.toolStripButtonLoadPatch);
            //
            this.customToolStripItems.Add(new ToolStripSeparator());
            // Inquiry
            this.toolStripButtonInquiry = new ToolStripButton(Resources.GetImage("Inquiry.png"));
            this.toolStripButtonInquiry.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonInquiry.AutoToolTip = true;
            this.toolStripButtonInquiry.ToolTipText = "Inquiry";
            this.toolStripButtonInquiry.Click += new EventHandler(InquiryToolStripMenuItem_Click);
            this.customToolStripItems.Add(this.toolStripButtonInquiry);
            // page scan
            this.toolStripButtonPageScan = new ToolStripButton(Resources.GetImage("PageScan.png"));
            this.toolStripButtonPageScan.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPageScan.AutoToolTip = true;
            this.toolStripButtonPageScan.ToolTipText = "Page Scan Control";
            this.toolStripButtonPageScan.Click += new EventHandler(PageScanHandler);
            // The page scan and inquiry scan buttons start unchecked.
            this.toolStripButtonPageScan.Checked = false;
            this.customToolStripItems.Add(this.toolStripButtonPageScan);
            // inquiry scan
            this.toolStripButtonInquiryScan = new ToolStripButton(Resources.GetImage("InquiryScan.png"));
            this.toolStripButtonInquiryScan.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonInquiryScan.AutoToolTip = true;
            this.toolStripButtonInquiryScan.ToolTipText = "Inquiry Scan Control";
            this.toolStripButtonInquiryScan.Click += new EventHandler(InquiryScanHandler);
            this.toolStripButtonInquiryScan.Checked = false;
            this.customToolStripItems.Add(this.toolStripButtonInquiryScan);
            // file transfer
            this.toolStripButtonFileTransfer = new ToolStripButton(Resources.GetImage("FileTransfer.png"));
            this.toolStripButtonFileTransfer.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFileTransfer.AutoToolTip = true;
            this.toolStripButtonFileTransfer.ToolTipText = "File Transfer";
            this.toolStripButtonFileTransfer.Click += new EventHandler(FileTransferHandler);
            // The file transfer button starts disabled.
            this.toolStripButtonFileTransfer.Enabled = false;
            this.customToolStripItems.Add(this.toolStripButtonFileTransfer);
            // Data transfer
            this.toolStripButtonDataTransfer = new ToolStripButton(Resources.GetImage("DataTransfer.png"));
            this.toolStripButtonDataTransfer.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDataTransfer.AutoToolTip = true;
            this.toolStripButtonDataTransfer.ToolTipText = "Data Transfer";
            // The data transfer button is wired to the same FileTransferHandler as the file
            // transfer button, and it also starts disabled.
            this.toolStripButtonDataTransfer.Click += new EventHandler(FileTransferHandler);
            this.toolStripButtonDataTransfer.Enabled = false;
            this.customToolStripItems.Add(this.toolStripButtonDataTransfer);
            //
            this.customToolStripItems.Add(new ToolStripSeparator());
            // The LE advertising and LE scan buttons start enabled and unchecked.
            this.toolStripButtonLEAdvertising = new ToolStripButton(Resources.GetImage("LEAdvertising.png"));
            this.toolStripButtonLEAdvertising.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLEAdvertising.AutoToolTip = true;
            this.toolStripButtonLEAdvertising.ToolTipText = "LE Advertising";
            this.toolStripButtonLEAdvertising.Click += new EventHandler(LEAdvertisingHandler);
            this.customToolStripItems.Add(this.toolStripButtonLEAdvertising);
            this.toolStripButtonLEScan = new ToolStripButton(Resources.GetImage("LEScan.png"));
            this.toolStripButtonLEScan.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLEScan.AutoToolTip = true;
            this.toolStripButtonLEScan.ToolTipText = "LE Scan";
            this.toolStripButtonLEScan.Click += new EventHandler(LEScanHandler);
            this.customToolStripItems.Add(this.toolStripButtonLEScan);

            // Two separators in a row leave an empty gap on the strip.
            this.customToolStripItems.Add(new ToolStripSeparator());
            // add a blank slot here
            this.customToolStripItems.Add(new ToolStripSeparator());

            //New Shortcut buttons
            this.ToolStripButtonBringUp = new ToolStripButton(Resources.GetImage("apply_2a2b2c.png"));
            this.ToolStripButtonBringUp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ToolStripButtonBringUp.AutoToolTip = true;
            // The tooltip describes the bring-up sequence the button starts: switch the baud rate,
            // then load the patch, then load the NVM.
            this.ToolStripButtonBringUp.ToolTipText = "MTP emulation platform bringup.\n- Switch baudrate to Config using HCI VS Set Baudrate command \n- Load patch \n- Load NVM";
            this.ToolStripButtonBringUp.Click += new System.EventHandler(this.bringupToolsStripMenuItem_Click);
            this.customToolStripItems.Add(this.ToolStripButtonBringUp);

            this.ToolStripButtonHCIReset = new ToolStripButton(Resources.GetImage("Reset.png"));
            this.ToolStripButtonHCIReset.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ToolStripButtonHCIReset.AutoToolTip = true;
            this.ToolStripButtonHCIReset.ToolTipText = "RESET";
            this.customToolStripItems.Add(this.ToolStripButtonHCIReset);
            // The handler is attached after the button is added. This still takes effect before
            // any click, since both happen while the strip is being built.
            this.ToolStripButtonHCIReset.Click += new System.EventHandler(this.resetToolStripMenuItem_Click);

            // Two more separators leave a final empty gap at the end of the custom tool strip.
            this.customToolStripItems.Add(new ToolStripSeparator());

            // add a blank slot here
            this.customToolStripItems.Add(new ToolStripSeparator());
        }

    }
}
