/*
 * Builds the two device-connection context menus of the Bluetooth window and handles the menu
 * commands that act on the local controller. Both menu builders fill ToolStrip fields that already
 * exist: they add the items in a fixed display order, set sizes and captions, start most
 * connection-dependent entries disabled, and attach Click handlers that live elsewhere in the
 * partial class. Each command handler either builds a packet object and passes it to btAPI.Send,
 * or hands the work to btMainWorkerThread. Every btAPI.Send call sits in a try/catch that queues
 * the failure to logger as a Transaction message instead of showing it. The handlers share state
 * through scanEnable, the interlaced-scan flags, btConfigSettings and the serial selections held
 * by openConnectionMultipleTypesForm.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;
using System.IO.Ports;

namespace SELSATRO.CYNENIA.BT
{
    public partial class BTGooier : GooierBase,SELSATRO.Framework.IObserver<ConnectionStateChangeInfo>, IConfigurable
    {
        /// <summary>
        /// Context Menu Strip of Bluetooth Device
        /// </summary>
        private void BTDeviceConnectionContextMenuStrip()
        {
            // The order of this array is the order of the top-level entries on screen, and the
            // separators' positions here decide where the dividers fall. A new entry therefore has
            // to be placed in this array, not only configured below. Adding the items before
            // setting their properties works because the strip holds references to the same
            // objects that the following lines modify.
            btDeviceConnectionContextMenuStrip.Items.AddRange(new ToolStripItem[] {
                connectToolStripMenuItem, disconnectToolStripMenuItem,setupModifyEnhancedConnectionToolStripMenuItem,
                setupModifyESCOConnectionToolStripMenuItem,addSCOConnectionToolStripMenuItem,toolStripSeparator3,changeConnectionPacketTypeToolStripMenuItem,
                toolStripSeparator4,requestAuthenticationToolStripMenuItem,connectionEncryptionToolStripMenuItem,switchRoleToolStripMenuItem,toolStripSeparator5,
                changeConnectionLinkKeyToolStripMenuItem, masterLinkKeyToolStripMenuItem,readRemoteInformationToolStripMenuItem,toolStripSeparator6,lowPowerModeToolStripMenuItem,                
                toolStripSeparator9,deviceSettingsToolStripMenuItem});
            // Name is the key string used by name-based lookups, such as
            // ToolStripItemCollection.Find. It differs from the field name, so any lookup by name
            // must use this string.
            btDeviceConnectionContextMenuStrip.Name = "deviceConnectionContextMenuStrip";
            // The strip is 258 by 370 pixels, one pixel wider than the 257-pixel top-level items
            // configured below.
            btDeviceConnectionContextMenuStrip.Size = new System.Drawing.Size(258, 370);

            // 
            // connectToolStripMenuItem
            // 
            connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            // Every top-level entry in this menu uses Size(257, 22), meaning 257 pixels wide and
            // 22 high. Each dropdown level uses its own width instead: 112, 161, 153 or 202.
            connectToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            connectToolStripMenuItem.Text = "Connect";
            // Handlers are attached with +=. If this builder runs again on the same items, each
            // handler is attached a second time and a single click then runs it twice, so call it
            // once per set of items.
            connectToolStripMenuItem.Click += new System.EventHandler(this.btConnectToolStripMenuItem_Click);
            // 
            // disconnectToolStripMenuItem
            // 
            disconnectToolStripMenuItem.Enabled = false;
            // Disconnect starts disabled, as do most connection-dependent entries below, while
            // Connect keeps its default enabled state. This method never enables anything, so
            // running it after other code has enabled entries resets them to disabled.
            disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            disconnectToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            disconnectToolStripMenuItem.Text = "Disconnect";
            disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenuItem_Click);

            // 
            // setupModifyEnhancedConnectionToolStripMenuItem
            // 
            setupModifyEnhancedConnectionToolStripMenuItem.Enabled = false;
            setupModifyEnhancedConnectionToolStripMenuItem.Name = "setupModifyEnhancedConnectionToolStripMenuItem";
            setupModifyEnhancedConnectionToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            setupModifyEnhancedConnectionToolStripMenuItem.Text = "Enhanced Setup/Modify eSCO Connection";
            // Each Click line binds to a handler method defined elsewhere in the partial class.
            // Renaming or removing that method breaks compilation here rather than failing
            // silently at runtime.
            setupModifyEnhancedConnectionToolStripMenuItem.Click += new System.EventHandler(this.setupModifyEnhancedConnectionToolStripMenuItem_Click);

            // 
            // setupModifyESCOConnectionToolStripMenuItem
            // 
            setupModifyESCOConnectionToolStripMenuItem.Enabled = false;
            setupModifyESCOConnectionToolStripMenuItem.Name = "setupModifyESCOConnectionToolStripMenuItem";
            setupModifyESCOConnectionToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            setupModifyESCOConnectionToolStripMenuItem.Text = "Setup/Modify eSCO Connection";
            setupModifyESCOConnectionToolStripMenuItem.Click += new System.EventHandler(this.setupModifyESCOConnectionToolStripMenuItem_Click);

            // 
            // addSCOConnectionToolStripMenuItem
            // 
            addSCOConnectionToolStripMenuItem.Enabled = false;
            addSCOConnectionToolStripMenuItem.Name = "addSCOConnectionToolStripMenuItem";
            addSCOConnectionToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            addSCOConnectionToolStripMenuItem.Text = "Add SCO Connection";
            addSCOConnectionToolStripMenuItem.Click += new System.EventHandler(this.addSCOConnectionToolStripMenuItem_Click);
            //
            // toolStripSeparator3
            //
            toolStripSeparator3.Name = "toolStripSeparator3";
            // Separators are 254 wide and only 6 high, against 22 for normal entries. Where a
            // divider appears is set by its position in the AddRange array, not by where its
            // properties are set.
            toolStripSeparator3.Size = new System.Drawing.Size(254, 6);
            // 
            // changeConnectionPacketTypeToolStripMenuItem
            // 
            changeConnectionPacketTypeToolStripMenuItem.Enabled = false;
            changeConnectionPacketTypeToolStripMenuItem.Name = "changeConnectionPacketTypeToolStripMenuItem";
            changeConnectionPacketTypeToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            changeConnectionPacketTypeToolStripMenuItem.Text = "Change Connection Packet Type";
            changeConnectionPacketTypeToolStripMenuItem.Click += new System.EventHandler(this.changeConnectionPacketTypeToolStripMenuItem_Click);
            // 
            // changeLinkSupervisionTimeoutToolStripMenuItem
            // 
            changeLinkSupervisionTimeoutToolStripMenuItem.Enabled = false;
            changeLinkSupervisionTimeoutToolStripMenuItem.Name = "changeLinkSupervisionTimeoutToolStripMenuItem";
            changeLinkSupervisionTimeoutToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            changeLinkSupervisionTimeoutToolStripMenuItem.Text = "Change Time Supervision Timeout";
            //
            // toolStripSeparator4
            //
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(254, 6);
            // 
            // requestAuthenticationToolStripMenuItem
            // 
            requestAuthenticationToolStripMenuItem.Enabled = false;
            requestAuthenticationToolStripMenuItem.Name = "requestAuthenticationToolStripMenuItem";
            requestAuthenticationToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            requestAuthenticationToolStripMenuItem.Text = "Request Authentication";
            requestAuthenticationToolStripMenuItem.Click += new System.EventHandler(this.requestAuthenticationToolStripMenuItem_Click);
            // 
            // connectionEncryptionToolStripMenuItem
            // 
            connectionEncryptionToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { enableToolStripMenuItem, disableToolStripMenuItem });
            // Connection Encryption is a parent entry with no Click handler and no Enabled=false,
            // so its dropdown can always be opened. Its Enable and Disable children both start
            // disabled, so until other code enables them the open dropdown shows only greyed
            // entries.
            connectionEncryptionToolStripMenuItem.Name = "connectionEncryptionToolStripMenuItem";
            connectionEncryptionToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            connectionEncryptionToolStripMenuItem.Text = "Connection Encryption";
            // 
            // enableToolStripMenuItem
            // 
            enableToolStripMenuItem.Enabled = false;
            enableToolStripMenuItem.Name = "enableToolStripMenuItem";
            // Children of one dropdown share a width, 112 here, which is much smaller than the 257
            // of the top level because each dropdown is sized on its own.
            enableToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            enableToolStripMenuItem.Text = "Enable";
            enableToolStripMenuItem.Click += new System.EventHandler(this.enableToolStripMenuItem_Click);
            // 
            // disableToolStripMenuItem
            // 
            disableToolStripMenuItem.Enabled = false;
            disableToolStripMenuItem.Name = "disableToolStripMenuItem";
            disableToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            disableToolStripMenuItem.Text = "Disable";
            disableToolStripMenuItem.Click += new System.EventHandler(this.disableToolStripMenuItem_Click);
            // 
            // switchRoleToolStripMenuItem
            // 
            switchRoleToolStripMenuItem.Enabled = false;
            switchRoleToolStripMenuItem.Name = "switchRoleToolStripMenuItem";
            switchRoleToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            switchRoleToolStripMenuItem.Text = "Switch Role";
            switchRoleToolStripMenuItem.Click += new System.EventHandler(this.switchRoleToolStripMenuItem_Click);
            //
            // toolStripSeparator5
            //
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new System.Drawing.Size(254, 6);
            // 
            // changeConnectionLinkKeyToolStripMenuItem
            // 
            changeConnectionLinkKeyToolStripMenuItem.Enabled = false;
            changeConnectionLinkKeyToolStripMenuItem.Name = "changeConnectionLinkKeyToolStripMenuItem";
            changeConnectionLinkKeyToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            changeConnectionLinkKeyToolStripMenuItem.Text = "Change Connection Link Key";
            // 
            // masterLinkKeyToolStripMenuItem
            // 
            masterLinkKeyToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { semiPermanentToolStripMenuItem, temporaryToolStripMenuItem });
            // Master Link Key follows the same parent pattern: the parent is always openable, and
            // its Semi Permanent and Temporary children start disabled, each with its own handler.
            masterLinkKeyToolStripMenuItem.Name = "masterLinkKeyToolStripMenuItem";
            masterLinkKeyToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            masterLinkKeyToolStripMenuItem.Text = "Master Link Key";
            // 
            // semiPermanentToolStripMenuItem
            // 
            semiPermanentToolStripMenuItem.Enabled = false;
            semiPermanentToolStripMenuItem.Name = "semiPermanentToolStripMenuItem";
            semiPermanentToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            semiPermanentToolStripMenuItem.Text = "Semi Permanent";
            semiPermanentToolStripMenuItem.Click += new System.EventHandler(this.semiPermanentToolStripMenuItem_Click);
            // 
            // temporaryToolStripMenuItem
            // 
            temporaryToolStripMenuItem.Enabled = false;
            temporaryToolStripMenuItem.Name = "temporaryToolStripMenuItem";
            temporaryToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            temporaryToolStripMenuItem.Text = "Temporary";
            temporaryToolStripMenuItem.Click += new System.EventHandler(this.temporaryToolStripMenuItem_Click);
            //
            //readRemoteInformationToolStripMenuItem
            //
            readRemoteInformationToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { remoteNameToolStripMenuItem, 
                    remoteVersionToolStripMenuItem, remoteSupportedFeaturesToolStripMenuItem, remoteExtendedFeaturesToolStripMenuItem,afhChannelMapToolStripMenuItem });
            // Read Remote Information and its children Name, Version, Supported Features, Extended
            // Features and AFH Channel Map are never disabled here. They can therefore be clicked
            // before any connection exists, and their handlers then run in that state.
            readRemoteInformationToolStripMenuItem.Name = "readRemoteInformationToolStripMenuItem";
            readRemoteInformationToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            readRemoteInformationToolStripMenuItem.Text = "Read Remote Information";
            // 
            // remoteNameToolStripMenuItem
            // 
            remoteNameToolStripMenuItem.Name = "remoteNameToolStripMenuItem";
            remoteNameToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            remoteNameToolStripMenuItem.Text = "Name";
            remoteNameToolStripMenuItem.Click += new System.EventHandler(this.remoteNameToolStripMenuItem_Click);
            // 
            // remoteVersionToolStripMenuItem
            // 
            remoteVersionToolStripMenuItem.Name = "remoteVersionToolStripMenuItem";
            remoteVersionToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            remoteVersionToolStripMenuItem.Text = "Version";
            remoteVersionToolStripMenuItem.Click += new System.EventHandler(this.remoteVersionToolStripMenuItem_Click);
            // 
            // remoteSupportedFeaturesToolStripMenuItem
            // 
            remoteSupportedFeaturesToolStripMenuItem.Name = "remoteSupportedFeaturesToolStripMenuItem";
            remoteSupportedFeaturesToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            remoteSupportedFeaturesToolStripMenuItem.Text = "Supported Features";
            remoteSupportedFeaturesToolStripMenuItem.Click += new System.EventHandler(this.remoteSupportedFeaturesToolStripMenuItem_Click);
            // 
            // remoteExtendedFeaturesToolStripMenuItem
            // 
            remoteExtendedFeaturesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { remotePage1ToolStripMenuItem ,
                    remotePage2ToolStripMenuItem });
            // Extended Features adds a third menu level. Page 1 and Page 2 are its children, and
            // it is itself a child of Read Remote Information, so reaching a page takes two
            // hovers.
            remoteExtendedFeaturesToolStripMenuItem.Name = "remoteExtendedFeaturesToolStripMenuItem";
            remoteExtendedFeaturesToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            remoteExtendedFeaturesToolStripMenuItem.Text = "Extended Features";
            // 
            // remotePage1ToolStripMenuItem
            // 
            remotePage1ToolStripMenuItem.Name = "remotePage1ToolStripMenuItem";
            remotePage1ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            remotePage1ToolStripMenuItem.Text = "Page 1";
            // Page 1 and Page 2 each get a separate handler rather than one shared handler that
            // reads a page number from the sender.
            remotePage1ToolStripMenuItem.Click += new System.EventHandler(this.remotePage1ToolStripMenuItem_Click);
            // 
            // remotePage2ToolStripMenuItem
            // 
            remotePage2ToolStripMenuItem.Name = "remotePage2ToolStripMenuItem";
            remotePage2ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            remotePage2ToolStripMenuItem.Text = "Page 2";
            remotePage2ToolStripMenuItem.Click += new System.EventHandler(this.remotePage2ToolStripMenuItem_Click);
          
            // 
            // afhChannelMapToolStripMenuItem
            // 
            afhChannelMapToolStripMenuItem.Name = "afhChannelMapToolStripMenuItem";
            afhChannelMapToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            afhChannelMapToolStripMenuItem.Text = "AFH Channel Map";
            afhChannelMapToolStripMenuItem.Click += new System.EventHandler(this.afhChannelMapToolStripMenuItem_Click);
            //
            // toolStripSeparator6
            //
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new System.Drawing.Size(254, 6);
            //
            //lowPowerModeToolStripMenuItem
            //
            lowPowerModeToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { parkModeToolStripMenuItem, exitParkModeToolStripMenuItem, 
                toolStripSeparator7, sniffModeToolStripMenuItem,exitSniffModeToolStripMenuItem,toolStripSeparator8,holdModeToolStripMenuItem });
            // Low Power Modes groups the Park entries, the Sniff entries and Hold, divided by
            // separators 7 and 8. Those separators are 150 wide to sit inside the 153-pixel width
            // of this dropdown's children.
            lowPowerModeToolStripMenuItem.Name = "lowPowerModeToolStripMenuItem";
            lowPowerModeToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            lowPowerModeToolStripMenuItem.Text = "Low Power Modes";
            //
            //parkModeToolStripMenuItem
            //
            parkModeToolStripMenuItem.Enabled = false;
            parkModeToolStripMenuItem.Name = "parkModeToolStripMenuItem";
            parkModeToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            parkModeToolStripMenuItem.Text = "Park Mode";
            parkModeToolStripMenuItem.Click += new System.EventHandler(this.parkModeToolStripMenuItem_Click);
            // 
            // exitParkModeToolStripMenuItem
            // 
            exitParkModeToolStripMenuItem.Enabled = false;
            exitParkModeToolStripMenuItem.Name = "exitParkModeToolStripMenuItem";
            exitParkModeToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            exitParkModeToolStripMenuItem.Text = "Exit Park Mode";
            //
            // toolStripSeparator7
            //
            toolStripSeparator7.Name = "toolStripSeparator7";
            // This separator lives inside the Low Power Modes dropdown, not the top-level strip,
            // which is why its width follows the 153-pixel children rather than 254.
            toolStripSeparator7.Size = new System.Drawing.Size(150, 6);
            //
            //sniffModeToolStripMenuItem
            //
            sniffModeToolStripMenuItem.Enabled = false;
            sniffModeToolStripMenuItem.Name = "sniffModeToolStripMenuItem";
            sniffModeToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            sniffModeToolStripMenuItem.Text = "Sniff Mode";
            // Sniff and Exit Sniff both start disabled. Whatever enables them later must also
            // restore this pair, since this builder gives them only the initial disabled state.
            sniffModeToolStripMenuItem.Click += new System.EventHandler(this.sniffModeToolStripMenuItem_Click);
            //
            //exitSniffModeToolStripMenuItem
            //
            exitSniffModeToolStripMenuItem.Enabled = false;
            exitSniffModeToolStripMenuItem.Name = "exitSniffModeToolStripMenuItem";
            exitSniffModeToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            exitSniffModeToolStripMenuItem.Text = "Exit Sniff Mode";
            exitSniffModeToolStripMenuItem.Click += new System.EventHandler(this.exitSniffModeToolStripMenuItem_Click);
            //
            // toolStripSeparator8
            //
            toolStripSeparator8.Name = "toolStripSeparator8";
            toolStripSeparator8.Size = new System.Drawing.Size(150, 6);
            //
            //holdModeToolStripMenuItem
            //
            holdModeToolStripMenuItem.Enabled = false;
            holdModeToolStripMenuItem.Name = "holdModeToolStripMenuItem";
            holdModeToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            holdModeToolStripMenuItem.Text = "Hold Mode";
            holdModeToolStripMenuItem.Click += new System.EventHandler(this.holdModeToolStripMenuItem_Click);
            //
            //toolStripSeparator9
            //
            toolStripSeparator9.Name = "toolStripSeparator9";
            toolStripSeparator9.Size = new System.Drawing.Size(254, 6);
            //
            // deviceSettingsToolStripMenuItem
            //
            deviceSettingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { editSelectedDeviceToolStripMenuItem, removeSelectedDeviceToolStripMenuItem });
            // Device Settings holds Edit and Remove for the selected device. Edit starts disabled
            // while Remove is left enabled, so removal is available even when editing is not.
            deviceSettingsToolStripMenuItem.Name = "deviceSettingsToolStripMenuItem";
            deviceSettingsToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            deviceSettingsToolStripMenuItem.Text = "Device Settings";
            //
            //editSelectedDeviceToolStripMenuItem
            //
            editSelectedDeviceToolStripMenuItem.Enabled = false;
            editSelectedDeviceToolStripMenuItem.Name = "editSelectedDeviceToolStripMenuItem";
            editSelectedDeviceToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            editSelectedDeviceToolStripMenuItem.Text = "Edit Selected Device";
            editSelectedDeviceToolStripMenuItem.Click += new System.EventHandler(this.editSelectedDeviceToolStripMenuItem_Click);
            //
            //removeSelectedDeviceToolStripMenuItem
            //
            removeSelectedDeviceToolStripMenuItem.Name = "removeSelectedDeviceToolStripMenuItem";
            removeSelectedDeviceToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            removeSelectedDeviceToolStripMenuItem.Text = "Remove Selected Device";
            removeSelectedDeviceToolStripMenuItem.Click += new System.EventHandler(this.removeSelectedDeviceToolStripMenuItem_Click);
            //
            //toolStripSeparator10
            //
            toolStripSeparator10.Name = "toolStripSeparator10";
            toolStripSeparator10.Size = new System.Drawing.Size(254, 6);
            //
            //extendedInquiryResponseDataToolStripMenuItem
            //
            extendedInquiryResponseDataToolStripMenuItem.Enabled = false;
            extendedInquiryResponseDataToolStripMenuItem.Name = "extendedInquiryResponseDataToolStripMenuItem";
            extendedInquiryResponseDataToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            extendedInquiryResponseDataToolStripMenuItem.Text = "Extended Inquiry Response Data";
        }
       /// <summary>
       /// Context Menu Strip of BLE Device
       /// </summary>
       private void LEDeviceConnectionContextMenuStrip()
        {
            // The LE menu is built the same way, with array order as display order. Separators 13,
            // 14, 17 and 15 divide it into connect/disconnect, remote reads plus connection
            // update, encryption, the two CIS entries, and device settings.
            leDeviceConnectionContextMenuStrip.Items.AddRange(new ToolStripItem[] {
                leConnectToolStripMenuItem, leDisconnectToolStripMenuItem, toolStripSeparator13, readRemoteVersionInfoToolStripMenuItem, readChannelMapToolStripMenuItem, readRemoteFeaturesToolStripMenuItem, updateConnectionToolStripMenuItem, 
                toolStripSeparator14, startEncryptionToolStripMenuItem, toolStripSeparator17, leCreateCisMenuItem, leDisconnectCisMenuItem, toolStripSeparator15, deviceLESettingsToolStripMenuItem});
            // This Name string does not match the field name leDeviceConnectionContextMenuStrip,
            // so name-based lookups must use this string.
            leDeviceConnectionContextMenuStrip.Name = "contextMenuStrip1";
            // LE entries are 210 wide inside a 211-wide strip, the same one-pixel margin used by
            // the Bluetooth strip above.
            leDeviceConnectionContextMenuStrip.Size = new System.Drawing.Size(211, 198);

            // Nothing disables LE Connect, so, like Connect in the Bluetooth menu, it is the one
            // connection-control entry clickable from the start.
            leConnectToolStripMenuItem.Name = "leConnectToolStripMenuItem";
            leConnectToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            leConnectToolStripMenuItem.Text = "Connect";
            leConnectToolStripMenuItem.Click += new System.EventHandler(this.leConnectToolStripMenuItem_Click);
            // 
            // leDisconnectToolStripMenuItem
            // 
            leDisconnectToolStripMenuItem.Enabled = false;
            // LE Disconnect, the three remote reads, Update Connection and Start Encryption all
            // start disabled. Rerunning this builder would disable them again.
            leDisconnectToolStripMenuItem.Name = "leDisconnectToolStripMenuItem";
            leDisconnectToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            leDisconnectToolStripMenuItem.Text = "Disconnect";
            leDisconnectToolStripMenuItem.Click += new System.EventHandler(this.leDisconnectToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            toolStripSeparator13.Name = "toolStripSeparator13";
            toolStripSeparator13.Size = new System.Drawing.Size(207, 6);
            // 
            // readRemoteVersionInfoToolStripMenuItem
            // 
            readRemoteVersionInfoToolStripMenuItem.Enabled = false;
            readRemoteVersionInfoToolStripMenuItem.Name = "readRemoteVersionInfoToolStripMenuItem";
            readRemoteVersionInfoToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            readRemoteVersionInfoToolStripMenuItem.Text = "Read Remote Version Info";
            readRemoteVersionInfoToolStripMenuItem.Click += new System.EventHandler(this.readRemoteVersionInfoToolStripMenuItem_Click);
            // 
            // readChannelMapToolStripMenuItem
            // 
            readChannelMapToolStripMenuItem.Enabled = false;
            readChannelMapToolStripMenuItem.Name = "readChannelMapToolStripMenuItem";
            readChannelMapToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            readChannelMapToolStripMenuItem.Text = "Read Channel Map";
            readChannelMapToolStripMenuItem.Click += new System.EventHandler(this.readChannelMapToolStripMenuItem_Click);

            // 
            // readRemoteFeaturesToolStripMenuItem
            // 
            readRemoteFeaturesToolStripMenuItem.Enabled = false;
            readRemoteFeaturesToolStripMenuItem.Name = "readRemoteFeaturesToolStripMenuItem";
            readRemoteFeaturesToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            readRemoteFeaturesToolStripMenuItem.Text = "Read Remote Features";
            readRemoteFeaturesToolStripMenuItem.Click += new System.EventHandler(this.readRemoteFeatureToolStripMenuItem_Click);
            // 
            // updateConnectionToolStripMenuItem
            // 
            updateConnectionToolStripMenuItem.Enabled = false;
            updateConnectionToolStripMenuItem.Name = "updateConnectionToolStripMenuItem";
            updateConnectionToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            updateConnectionToolStripMenuItem.Text = "Update Connection";
            updateConnectionToolStripMenuItem.Click += new System.EventHandler(this.updateConnectionToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            toolStripSeparator14.Name = "toolStripSeparator14";
            toolStripSeparator14.Size = new System.Drawing.Size(207, 6);
            // 
            // startEncryptionToolStripMenuItem
            // 
            startEncryptionToolStripMenuItem.Enabled = false;
            startEncryptionToolStripMenuItem.Name = "startEncryptionToolStripMenuItem";
            startEncryptionToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            startEncryptionToolStripMenuItem.Text = "Start Encryption";
            startEncryptionToolStripMenuItem.Click += new System.EventHandler(this.startEncryptionToolStripMenuItem_Click);
            //
            //toolStripSeparator17
            //
            toolStripSeparator17.Name = "toolStripSeparator17";
            toolStripSeparator17.Size = new System.Drawing.Size(207, 6);
            //
            //leCreateCisMenuItem
            //
            leCreateCisMenuItem.Name = "leCreateCisMenuItem";
            leCreateCisMenuItem.Size = new System.Drawing.Size(210, 22);
            leCreateCisMenuItem.Text = "Create CIS";
            // Enabled is set after Text here, and that order has no effect because these are plain
            // property assignments made before the menu is shown. Create CIS and Disconnect CIS
            // both start disabled.
            leCreateCisMenuItem.Enabled = false;
            //
            //leDisconnectCisMenuItem
            //
            leDisconnectCisMenuItem.Name = "leDisconnectCisMenuItem";
            leDisconnectCisMenuItem.Size = new System.Drawing.Size(210, 22);
            leDisconnectCisMenuItem.Text = "Disconnect CIS";
            leDisconnectCisMenuItem.Enabled = false;
            // 
            // toolStripSeparator15
            // 
            toolStripSeparator15.Name = "toolStripSeparator15";
            toolStripSeparator15.Size = new System.Drawing.Size(207, 6);
            //
            //deviceLESettingsToolStripMenuItem
            //
            deviceLESettingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { editSelectedLEDeviceToolStripMenuItem, removeSelectedLEDeviceToolStripMenuItem });
            // This Name string differs from the Bluetooth menu's
            // "deviceSettingsToolStripMenuItem". Both parents show the same caption "Device
            // Settings", so only the Name string tells them apart in name-based lookups.
            deviceLESettingsToolStripMenuItem.Name = "deviceSettingsToolStripMenuItem1";
            deviceLESettingsToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            deviceLESettingsToolStripMenuItem.Text = "Device Settings";
            //
            //editSelectedLEDeviceToolStripMenuItem
            //
            editSelectedLEDeviceToolStripMenuItem.Name = "editSelectedLEDeviceToolStripMenuItem";
            // The LE Edit and Remove children are 217 wide, wider than their 210-pixel parent.
            // Unlike Edit in the Bluetooth menu, LE Edit is left enabled.
            editSelectedLEDeviceToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            editSelectedLEDeviceToolStripMenuItem.Text = "Edit Selected LE Device";
            editSelectedLEDeviceToolStripMenuItem.Click += new System.EventHandler(this.editSelectedLEDeviceToolStripMenuItem_Click);
            // 
            // removeSelectedLEDeviceToolStripMenuItem
            // 
            removeSelectedLEDeviceToolStripMenuItem.Name = "removeSelectedLEDeviceToolStripMenuItem";
            removeSelectedLEDeviceToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            removeSelectedLEDeviceToolStripMenuItem.Text = "Remove Selected LE Device";
            removeSelectedLEDeviceToolStripMenuItem.Click += new System.EventHandler(this.removeSelectedLEDeviceToolStripMenuItem_Click);
        }

        /// <summary>
        /// Handler for Toolstrip Bt Inquiry
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InquiryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The work is delegated entirely to InquiryHandler, and sender and event arguments are
            // not used.
            InquiryHandler();
        }
        /// <summary>
        /// Handler for Toolstrip Bring-up Tools
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bringupToolsStripMenuItem_Click(object sender, EventArgs e)
        {
            // The final data rate and handshake are read from the connection form, and the sleep
            // mode from btAPI, before the try block. An exception from any of these three reads
            // reaches the caller rather than logger.
            int finalDataRate = openConnectionMultipleTypesForm.SerialSelectedDataRate;
            Handshake finalHandShake = openConnectionMultipleTypesForm.SerialSelectedHandShake;
            // The sleep mode is captured once, before bring-up starts, and passed unchanged to
            // HostBringup, so bring-up receives the mode that was current when the item was
            // clicked.
            ConnectionSpecificProtocolInfo.SleepModeState initialSleepMode = btAPI.GetSleepMode();
            try
            {
                // The port name comes from the same form as the final rate and handshake, so
                // bring-up targets the port last selected there.
                string portName = openConnectionMultipleTypesForm.SerialSelectedPortName;
                // The bring-up flow control is kept as a string in btConfigSettings and converted
                // through the form's GetHandShakeFromString helper. The final handshake, by
                // contrast, is already a Handshake value on the form.
                Handshake bringUpHandShake = openConnectionMultipleTypesForm.GetHandShakeFromString(btConfigSettings.BringUpInitialFlowControl);
                // HostBringup receives two rate/handshake pairs: BringUpInitialRate with the
                // bring-up handshake, and finalDataRate with finalHandShake. It also gets the
                // wake-byte flag, the patch and NVM file paths, the captured sleep mode and the
                // NVM-to-binary conversion flag.
                btMainWorkerThread.HostBringup(portName, btConfigSettings.BringUpInitialRate,
                    finalDataRate, bringUpHandShake, finalHandShake, btConfigSettings.BringupSendWakeByte,
                    btConfigSettings.DefaultBTPatchFile, btConfigSettings.DefaultBTNVMFile, initialSleepMode, btConfigSettings.ConvertNVMToBin);
                // The status label is updated only if HostBringup returns without throwing. For
                // example, port COM3 at rate 921600 with Handshake.RequestToSend produces the text
                // "COM3 Baud Rate:921600 | RequestToSend".
                toolStripStatusLabelConnectionInfo.Text = portName.ToString() + " Baud Rate:" + finalDataRate.ToString() + " | " + finalHandShake.ToString();
            }
            catch (Exception ex)
            {
                // Concatenating ex calls Exception.ToString, so the queued log text includes the
                // exception type, message and stack trace, not just the message.
                logger.Enqueue(new LogMessage(LogMessageType.Transaction, "Failed to Bringup Platform. " + ex));
            }
        }
        /// <summary>
        /// Handler for Toolstrip Reset
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void resetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The full startup option is tested first, so it wins when both options are checked.
            // Both casts require these fields to hold ToolStripMenuItem instances at runtime,
            // otherwise an InvalidCastException is thrown.
            if (((ToolStripMenuItem)this.setStartupCommand).Checked)
            {
                // The full startup path passes localHostDefaultOption and the current scanEnable
                // to the worker, then reads both the BD address and the version. Neither call is
                // wrapped in a try/catch here.
                btMainWorkerThread.StartupCommands(this.localHostDefaultOption, this.scanEnable);
                btMainWorkerThread.ReadBDAddressAndVersion();
            }
            else if (((ToolStripMenuItem)this.setStartupCommandLEOnly).Checked)
            {
                // The LE-only path runs its own startup sequence and afterwards reads only the BD
                // address, without the version.
                btMainWorkerThread.StartupCommandsLEOnly();
                btMainWorkerThread.ReadBDAddress();
            }
            else
            {
                // When neither startup option is checked, only a bare Reset packet is sent, with
                // no follow-up reads.
                Reset reset = new Reset();
                try
                {
                    btAPI.Send(reset);
                }
                catch (Exception ex)
                {
                    logger.Enqueue(new LogMessage(LogMessageType.Transaction, ex));
                }
            }
        }
        /// <summary>
        /// Handler for  Toolstrip Scan Enable
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scanEnableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is seeded with the stored scan and interlaced settings, so it opens
            // showing the last applied state.
            ScanMode scanMode = new ScanMode();
            scanMode.scanEnable = scanEnable;
            scanMode.interlacedInquiryScan = enableInterlacedInquiryScan;
            scanMode.interlacedPageScan = enableInterlacedPageScan;
            // ShowDialog blocks until the dialog closes. Any result other than OK, including
            // Cancel or closing the window, sends nothing and changes no state.
            scanMode.ShowDialog();
            if (scanMode.DialogResult == DialogResult.OK)
            {
                WriteScanEnable writeScanEnable = new WriteScanEnable();
                // The chosen enum value is cast to UInt32 for the packet's ScanEnable field, so
                // what goes out is the enum's numeric value.
                writeScanEnable.UserFields.ScanEnable = (UInt32)scanMode.scanEnable;
                try
                {
                    btAPI.Send(writeScanEnable);
                    // scanEnable is updated only after Send returns without throwing. A failed
                    // send leaves both the stored mode and the toolbar buttons as they were.
                    scanEnable = scanMode.scanEnable;
                    // The four branches mirror the mode onto the two toolbar toggles. For example,
                    // INQUIRY_SCAN_ENABLED checks Inquiry Scan and unchecks Page Scan, while
                    // NEITHER unchecks both.
                    if (scanMode.scanEnable == WriteScanEnable.UserFieldsWrapper.ScanEnableEnum.BOTH_SCANS_ENABLED)
                    {
                        toolStripButtonPageScan.Checked = true;
                        toolStripButtonInquiryScan.Checked = true;
                    }
                    else if (scanMode.scanEnable == WriteScanEnable.UserFieldsWrapper.ScanEnableEnum.INQUIRY_SCAN_ENABLED)
                    {
                        toolStripButtonPageScan.Checked = false;
                        toolStripButtonInquiryScan.Checked = true;
                    }
                    else if (scanMode.scanEnable == WriteScanEnable.UserFieldsWrapper.ScanEnableEnum.PAGE_SCAN_ENABLED)
                    {
                        toolStripButtonPageScan.Checked = true;
                        toolStripButtonInquiryScan.Checked = false;
                    }
                    else if (scanMode.scanEnable == WriteScanEnable.UserFieldsWrapper.ScanEnableEnum.NEITHER_INQUIRY_SCAN_OR_PAGE_SCAN_ENABLED)
                    {
                        toolStripButtonPageScan.Checked = false;
                        toolStripButtonInquiryScan.Checked = false;
                    }
                    else
                    {
                        // This is reached only for an enum value outside the four named modes. By
                        // then the command has been sent and scanEnable assigned, and only the
                        // toolbar buttons keep their previous states.
                        logger.Enqueue(new LogMessage(LogMessageType.Transaction, "Invalid scan mode"));
                    }
                }
                catch (Exception ex)
                {
                    logger.Enqueue(new LogMessage(LogMessageType.Transaction, "Fail to write scan enable. " + ex));
                }
            }
        }
        /// <summary>
        /// Handler for Toolstrip Enable DUT
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void enableDUTModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This follows the same single-command pattern as the local reads below: build the
            // packet, send it, and log any exception. This method does not read a reply.
            EnableDeviceUnderTestMode enableDUTMode = new EnableDeviceUnderTestMode();
            try
            {
                btAPI.Send(enableDUTMode);
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Transaction, "Fail to enable DUT Mode. " + ex));
            }
        }
        /// <summary>
        /// Handler for Toolstrip Name
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The handler only sends the request; it does not read the name, so the local name is
            // not available when this method returns.
            ReadLocalName readLocalName = new ReadLocalName();
            try
            {
                btAPI.Send(readLocalName);
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Transaction, "Fail to read Local Name. " + ex));
            }
        }
        /// <summary>
        /// Handler for Toolstrip Local BD Address
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bdAddressToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike the name and version reads, the BD address read goes through
            // btMainWorkerThread and has no try/catch here, so its exceptions reach the caller.
            btMainWorkerThread.ReadBDAddress();
        }
        /// <summary>
        /// Handler for Toolstrip Local Version
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void versionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The version request is sent directly through btAPI, like the local name read, and
            // its failures are logged with their own message prefix.
            ReadLocalVersionInformation localVersion = new ReadLocalVersionInformation();
            try
            {
                btAPI.Send(localVersion);
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Transaction, "Fail to read Local Version Information. " + ex));
            }
        }
        /// <summary>
        /// Handler for Toolstrip Local Supported Features
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void supportedFeaturesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The supported-features read is delegated to the worker thread, like the BD address
            // read, with no local error handling.
            btMainWorkerThread.ReadLocalSupportedFeatures();
        }
        /// <summary>
        /// Handler for Toolstrip Local Extended Feature Page 1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void page1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Page number 1 is passed to the shared ReadLocalExtendedFeaturesHandler. The Page 2
            // handler differs only in this argument.
            ReadLocalExtendedFeaturesHandler((uint) 1);
        }
       /// <summary>
       /// Handler for Toolstrip Local Extended Feature Page 2
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        private void page2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes page 2 to the same helper, so any change to how extended features are
            // requested belongs in that helper, not in these two handlers.
            ReadLocalExtendedFeaturesHandler((uint) 2);
        }
    }
}
