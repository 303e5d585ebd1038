/*
 * Handles mouse clicks on the device list view and builds the right-click menus for the two local
 * device header rows. The list is split by LocalBTDeviceIndex and LocalLEDeviceIndex: rows
 * strictly between them are BR/EDR remote devices, and rows after LocalLEDeviceIndex are LE remote
 * devices. A right click picks a menu from the row's text or index, then enables or disables that
 * menu's items from the device record's connected flag and the row's Tag. A left click on a remote
 * row either pins it or points the data transfer controls at its connection, and the code reads
 * currentBTConnectionHandler only after calling the matching Update…ConnectionHandler method. The
 * two builder methods fill the local BR/EDR and LE menus, and the LE builder fills its Set CIG
 * submenu through PopulateSetCigMenuDefault.
 */
namespace SELSATRO.CYNENIA.BT
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using QC.QMSLPhone;
    using SELSATRO.Framework;
    using System.Xml.Serialization;
    using System.Linq;
    using System.Windows.Forms;

    public partial class BTGooier : GooierBase, SELSATRO.Framework.IObserver<ConnectionStateChangeInfo>, IConfigurable
    {
        #region BTLE context menu events
        /// <summary>
        /// Mouse-up handler shared by the right and left buttons; other buttons do nothing. The
        /// sender is cast straight to ListView, so the handler must only be attached to list views.
        /// Example layout: with LocalBTDeviceIndex 0 and LocalLEDeviceIndex 4, rows 1 to 3 are
        /// BR/EDR devices, row 4 is the LE header and rows 5 onward are LE devices.
        /// </summary>
        private void listView_MouseUp(object sender, MouseEventArgs e)
        {
            // Despite the name, this is the list view that raised the event, not a row.
            var item = (ListView)sender;
            if (e.Button == MouseButtons.Right)
            {
                // GetItemAt returns null when the click lands on empty space below the rows, and
                // then the handler does nothing.
                ListViewItem myItem = (ListViewItem)item.GetItemAt(e.X, e.Y);
                if (myItem != null)
                {
                    // The row is selected before any menu opens, so the menu item handlers that
                    // act on the selected row see the row that was clicked.
                    myItem.Selected = true;

                    // Header rows are recognised by their display text, so these strings must
                    // match the header texts exactly; the two header rows' indexes are not checked
                    // here.
                    if (myItem.Text == "Local Bluetooth Devices")
                    {
                        localBTDeviceContextMenuStrip.Show(Control.MousePosition);
                    }
                    else if (myItem.Text == "Local LE Devices")
                    {
                        localLEDeviceContextMenuStrip.Show(Control.MousePosition);
                        // Ends the handler once the LE header menu is open.
                        return;
                    }
                    else if (myItem.Index > LocalBTDeviceIndex && myItem.Index < LocalLEDeviceIndex)
                    {
                        // The row text is used as the BD address key. If no BR/EDR record matches,
                        // the handler returns before any menu item is touched or any menu is
                        // shown.
                        if (!BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceInfoByBDAddress(myItem.Text, out BTLERemoteDeviceInfo.BTRemoteDeviceInfo btRemoteDevice))
                        {
                            return;
                        }
                        // Rows whose record is not connected split three ways by Tag: "SCO" and
                        // "ESCO" rows stand for synchronous links, and any other tag is treated as
                        // a plain disconnected device.
                        if (btRemoteDevice.connected == false)
                        {
                            if ((string)myItem.Tag == "SCO")
                            {
                                // BR/EDR SCO Connection context menu items handling
                                connectToolStripMenuItem.Enabled = false;
                                // On an SCO row only Disconnect and Change Connection Packet Type
                                // stay usable. The remote version, features, extended features and
                                // AFH map sub-items are not set in this branch, so they keep
                                // whatever a previous right click left, while their parent Read
                                // Remote Information is disabled.
                                disconnectToolStripMenuItem.Enabled = true;
                                addSCOConnectionToolStripMenuItem.Enabled = false;
                                setupModifyESCOConnectionToolStripMenuItem.Enabled = false;
                                setupModifyEnhancedConnectionToolStripMenuItem.Enabled = false;
                                changeConnectionPacketTypeToolStripMenuItem.Enabled = true;
                                changeLinkSupervisionTimeoutToolStripMenuItem.Enabled = false;
                                requestAuthenticationToolStripMenuItem.Enabled = false;
                                enableToolStripMenuItem.Enabled = false;
                                disableToolStripMenuItem.Enabled = false;
                                switchRoleToolStripMenuItem.Enabled = false;
                                changeConnectionLinkKeyToolStripMenuItem.Enabled = false;
                                semiPermanentToolStripMenuItem.Enabled = false;
                                temporaryToolStripMenuItem.Enabled = false;
                                readRemoteInformationToolStripMenuItem.Enabled = false;
                                parkModeToolStripMenuItem.Enabled = false;
                                exitParkModeToolStripMenuItem.Enabled = false;
                                sniffModeToolStripMenuItem.Enabled = false;
                                exitSniffModeToolStripMenuItem.Enabled = false;
                                holdModeToolStripMenuItem.Enabled = false;
                                editSelectedDeviceToolStripMenuItem.Enabled = false;
                                removeSelectedDeviceToolStripMenuItem.Enabled = false;
                            }
                            else if ((string)myItem.Tag == "ESCO")
                            {
                                // BR/EDR eSCO Connection context menu items handling
                                connectToolStripMenuItem.Enabled = false;
                                // On an eSCO row, Disconnect and the two setup/modify eSCO items
                                // are enabled, and every other item set here is disabled.
                                disconnectToolStripMenuItem.Enabled = true;
                                addSCOConnectionToolStripMenuItem.Enabled = false;
                                setupModifyESCOConnectionToolStripMenuItem.Enabled = true;
                                setupModifyEnhancedConnectionToolStripMenuItem.Enabled = true;
                                changeConnectionPacketTypeToolStripMenuItem.Enabled = false;
                                changeLinkSupervisionTimeoutToolStripMenuItem.Enabled = false;
                                requestAuthenticationToolStripMenuItem.Enabled = false;
                                enableToolStripMenuItem.Enabled = false;
                                disableToolStripMenuItem.Enabled = false;
                                switchRoleToolStripMenuItem.Enabled = false;
                                changeConnectionLinkKeyToolStripMenuItem.Enabled = false;
                                semiPermanentToolStripMenuItem.Enabled = false;
                                temporaryToolStripMenuItem.Enabled = false;
                                readRemoteInformationToolStripMenuItem.Enabled = false;
                                parkModeToolStripMenuItem.Enabled = false;
                                exitParkModeToolStripMenuItem.Enabled = false;
                                sniffModeToolStripMenuItem.Enabled = false;
                                exitSniffModeToolStripMenuItem.Enabled = false;
                                holdModeToolStripMenuItem.Enabled = false;
                                editSelectedDeviceToolStripMenuItem.Enabled = false;
                                removeSelectedDeviceToolStripMenuItem.Enabled = false;
                            }
                            else
                            {
                                // a BR/EDR device which is not connected
                                connectToolStripMenuItem.Enabled = true;
                                // A disconnected ACL device can only be connected, removed or have
                                // Read Remote Information opened. All four remote-information
                                // sub-items are disabled, so that parent item shows nothing usable
                                // until a connection exists.
                                disconnectToolStripMenuItem.Enabled = false;
                                addSCOConnectionToolStripMenuItem.Enabled = false;
                                setupModifyESCOConnectionToolStripMenuItem.Enabled = false;
                                setupModifyEnhancedConnectionToolStripMenuItem.Enabled = false;
                                changeConnectionPacketTypeToolStripMenuItem.Enabled = false;
                                changeLinkSupervisionTimeoutToolStripMenuItem.Enabled = false;
                                requestAuthenticationToolStripMenuItem.Enabled = false;
                                enableToolStripMenuItem.Enabled = false;
                                disableToolStripMenuItem.Enabled = false;
                                switchRoleToolStripMenuItem.Enabled = false;
                                changeConnectionLinkKeyToolStripMenuItem.Enabled = false;
                                semiPermanentToolStripMenuItem.Enabled = false;
                                temporaryToolStripMenuItem.Enabled = false;
                                readRemoteInformationToolStripMenuItem.Enabled = true;
                                remoteVersionToolStripMenuItem.Enabled = false;
                                remoteSupportedFeaturesToolStripMenuItem.Enabled = false;
                                remoteExtendedFeaturesToolStripMenuItem.Enabled = false;
                                afhChannelMapToolStripMenuItem.Enabled = false;
                                parkModeToolStripMenuItem.Enabled = false;
                                exitParkModeToolStripMenuItem.Enabled = false;
                                sniffModeToolStripMenuItem.Enabled = false;
                                exitSniffModeToolStripMenuItem.Enabled = false;
                                holdModeToolStripMenuItem.Enabled = false;
                                editSelectedDeviceToolStripMenuItem.Enabled = false;
                                removeSelectedDeviceToolStripMenuItem.Enabled = true;
                            }
                        }
                        else if ((string)myItem.Tag == "Sniff")
                        {
                            connectToolStripMenuItem.Enabled = false;
                            disconnectToolStripMenuItem.Enabled = true;
                            addSCOConnectionToolStripMenuItem.Enabled = true;
                            setupModifyESCOConnectionToolStripMenuItem.Enabled = true;
                            setupModifyEnhancedConnectionToolStripMenuItem.Enabled = true;
                            changeConnectionPacketTypeToolStripMenuItem.Enabled = true;
                            changeLinkSupervisionTimeoutToolStripMenuItem.Enabled = true;
                            requestAuthenticationToolStripMenuItem.Enabled = true;
                            enableToolStripMenuItem.Enabled = true;
                            disableToolStripMenuItem.Enabled = true;
                            switchRoleToolStripMenuItem.Enabled = true;
                            changeConnectionLinkKeyToolStripMenuItem.Enabled = true;
                            semiPermanentToolStripMenuItem.Enabled = true;
                            temporaryToolStripMenuItem.Enabled = true;
                            readRemoteInformationToolStripMenuItem.Enabled = true;
                            remoteVersionToolStripMenuItem.Enabled = true;
                            remoteSupportedFeaturesToolStripMenuItem.Enabled = true;
                            remoteExtendedFeaturesToolStripMenuItem.Enabled = true;
                            afhChannelMapToolStripMenuItem.Enabled = true;
                            parkModeToolStripMenuItem.Enabled = false;
                            exitParkModeToolStripMenuItem.Enabled = false;
                            sniffModeToolStripMenuItem.Enabled = false;
                            exitSniffModeToolStripMenuItem.Enabled = true;
                            holdModeToolStripMenuItem.Enabled = false;
                            editSelectedDeviceToolStripMenuItem.Enabled = true;
                            removeSelectedDeviceToolStripMenuItem.Enabled = false;
                        }
                        else if ((string)myItem.Tag == "Hold")
                        {
                            // Hold mode enables the same items as sniff, but none of the mode-exit
                            // items, so no mode item stays enabled while the tag is "Hold".
                            connectToolStripMenuItem.Enabled = false;
                            disconnectToolStripMenuItem.Enabled = true;
                            addSCOConnectionToolStripMenuItem.Enabled = true;
                            setupModifyESCOConnectionToolStripMenuItem.Enabled = true;
                            setupModifyEnhancedConnectionToolStripMenuItem.Enabled = true;
                            changeConnectionPacketTypeToolStripMenuItem.Enabled = true;
                            changeLinkSupervisionTimeoutToolStripMenuItem.Enabled = true;
                            requestAuthenticationToolStripMenuItem.Enabled = true;
                            enableToolStripMenuItem.Enabled = true;
                            disableToolStripMenuItem.Enabled = true;
                            switchRoleToolStripMenuItem.Enabled = true;
                            changeConnectionLinkKeyToolStripMenuItem.Enabled = true;
                            semiPermanentToolStripMenuItem.Enabled = true;
                            temporaryToolStripMenuItem.Enabled = true;
                            readRemoteInformationToolStripMenuItem.Enabled = true;
                            remoteVersionToolStripMenuItem.Enabled = true;
                            remoteSupportedFeaturesToolStripMenuItem.Enabled = true;
                            remoteExtendedFeaturesToolStripMenuItem.Enabled = true;
                            afhChannelMapToolStripMenuItem.Enabled = true;
                            parkModeToolStripMenuItem.Enabled = false;
                            exitParkModeToolStripMenuItem.Enabled = false;
                            sniffModeToolStripMenuItem.Enabled = false;
                            exitSniffModeToolStripMenuItem.Enabled = false;
                            holdModeToolStripMenuItem.Enabled = false;
                            editSelectedDeviceToolStripMenuItem.Enabled = true;
                            removeSelectedDeviceToolStripMenuItem.Enabled = false;
                        }
                        else if ((string)myItem.Tag == "Park")
                        {
                            // Park mode differs from sniff only in which exit item is enabled:
                            // Exit Park instead of Exit Sniff.
                            connectToolStripMenuItem.Enabled = false;
                            disconnectToolStripMenuItem.Enabled = true;
                            addSCOConnectionToolStripMenuItem.Enabled = true;
                            setupModifyESCOConnectionToolStripMenuItem.Enabled = true;
                            setupModifyEnhancedConnectionToolStripMenuItem.Enabled = true;
                            changeConnectionPacketTypeToolStripMenuItem.Enabled = true;
                            changeLinkSupervisionTimeoutToolStripMenuItem.Enabled = true;
                            requestAuthenticationToolStripMenuItem.Enabled = true;
                            enableToolStripMenuItem.Enabled = true;
                            disableToolStripMenuItem.Enabled = true;
                            switchRoleToolStripMenuItem.Enabled = true;
                            changeConnectionLinkKeyToolStripMenuItem.Enabled = true;
                            semiPermanentToolStripMenuItem.Enabled = true;
                            temporaryToolStripMenuItem.Enabled = true;
                            readRemoteInformationToolStripMenuItem.Enabled = true;
                            remoteVersionToolStripMenuItem.Enabled = true;
                            remoteSupportedFeaturesToolStripMenuItem.Enabled = true;
                            remoteExtendedFeaturesToolStripMenuItem.Enabled = true;
                            afhChannelMapToolStripMenuItem.Enabled = true;
                            parkModeToolStripMenuItem.Enabled = false;
                            exitParkModeToolStripMenuItem.Enabled = true;
                            sniffModeToolStripMenuItem.Enabled = false;
                            exitSniffModeToolStripMenuItem.Enabled = false;
                            holdModeToolStripMenuItem.Enabled = false;
                            editSelectedDeviceToolStripMenuItem.Enabled = true;
                            removeSelectedDeviceToolStripMenuItem.Enabled = false;
                        }
                        else if (myItem.Tag == null)
                        {
                            connectToolStripMenuItem.Enabled = false;
                            disconnectToolStripMenuItem.Enabled = true;
                            addSCOConnectionToolStripMenuItem.Enabled = true;
                            setupModifyESCOConnectionToolStripMenuItem.Enabled = true;
                            setupModifyEnhancedConnectionToolStripMenuItem.Enabled = true;
                            changeConnectionPacketTypeToolStripMenuItem.Enabled = true;
                            changeLinkSupervisionTimeoutToolStripMenuItem.Enabled = true;
                            requestAuthenticationToolStripMenuItem.Enabled = true;
                            enableToolStripMenuItem.Enabled = true;
                            disableToolStripMenuItem.Enabled = true;
                            switchRoleToolStripMenuItem.Enabled = true;
                            changeConnectionLinkKeyToolStripMenuItem.Enabled = true;
                            semiPermanentToolStripMenuItem.Enabled = true;
                            temporaryToolStripMenuItem.Enabled = true;
                            readRemoteInformationToolStripMenuItem.Enabled = true;
                            remoteVersionToolStripMenuItem.Enabled = true;
                            remoteSupportedFeaturesToolStripMenuItem.Enabled = true;
                            remoteExtendedFeaturesToolStripMenuItem.Enabled = true;
                            afhChannelMapToolStripMenuItem.Enabled = true;
                            parkModeToolStripMenuItem.Enabled = true;
                            exitParkModeToolStripMenuItem.Enabled = false;
                            sniffModeToolStripMenuItem.Enabled = true;
                            exitSniffModeToolStripMenuItem.Enabled = false;
                            holdModeToolStripMenuItem.Enabled = true;
                            editSelectedDeviceToolStripMenuItem.Enabled = true;
                            removeSelectedDeviceToolStripMenuItem.Enabled = false;
                        }
                        // The BR/EDR connection menu opens for every row that has a record,
                        // whichever branch ran above.
                        btDeviceConnectionContextMenuStrip.Show(Control.MousePosition);
                    }
                    else if (myItem.Index > LocalLEDeviceIndex)
                    {
                        // The same row-text lookup as for BR/EDR rows, but against the LE records.
                        // A missing record means no menu is shown.
                        if (!BTLERemoteDeviceInfoList.CheckAndGetLERemoteDeviceInfoByBDAddress(myItem.Text, out BTLERemoteDeviceInfo.LERemoteDeviceInfo leRemoteDevice))
                        {
                            return;
                        }

                        // LE Connection
                        if (leRemoteDevice.connected == false)
                        {
                            // a LE device which is not connected
                            leConnectToolStripMenuItem.Enabled = true;
                            leDisconnectToolStripMenuItem.Enabled = false;
                            readRemoteVersionInfoToolStripMenuItem.Enabled = false;
                            readChannelMapToolStripMenuItem.Enabled = false;
                            readRemoteFeaturesToolStripMenuItem.Enabled = false;
                            updateConnectionToolStripMenuItem.Enabled = false;
                            startEncryptionToolStripMenuItem.Enabled = false;
                            editSelectedLEDeviceToolStripMenuItem.Enabled = true;
                            removeSelectedLEDeviceToolStripMenuItem.Enabled = true;

                            // Disconnect CIS Menu Item
                            leDisconnectCisMenuItem.Enabled = false;
                            // Both CIS items are always disabled for a disconnected device,
                            // whatever their submenus contain.
                            leCreateCisMenuItem.Enabled = false;
                        }
                        else
                        {
                            // a LE device which is connected
                            leConnectToolStripMenuItem.Enabled = false;
                            leDisconnectToolStripMenuItem.Enabled = true;
                            readRemoteVersionInfoToolStripMenuItem.Enabled = true;
                            readChannelMapToolStripMenuItem.Enabled = true;
                            readRemoteFeaturesToolStripMenuItem.Enabled = true;
                            updateConnectionToolStripMenuItem.Enabled = true;
                            startEncryptionToolStripMenuItem.Enabled = true;
                            editSelectedLEDeviceToolStripMenuItem.Enabled = true;
                            // A connected LE device cannot be removed; it can still be edited.
                            removeSelectedLEDeviceToolStripMenuItem.Enabled = false;

                            // The CIS items are only switched on here, never off. A connected
                            // device whose CIS submenus are empty keeps the previous Enabled
                            // value, for example false left by an earlier click on a disconnected
                            // device.
                            if (leCreateCisMenuItem.DropDownItems.Count > 0)
                            {
                                leCreateCisMenuItem.Enabled = true;
                            }

                            if (leDisconnectCisMenuItem.DropDownItems.Count > 0)
                            {
                                leDisconnectCisMenuItem.Enabled = true;
                            }
                        }
                        // The LE connection menu opens for every LE row that has a record,
                        // connected or not.
                        leDeviceConnectionContextMenuStrip.Show(Control.MousePosition);
                    }
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                // Left clicks use the same hit test as right clicks, so clicks on empty space are
                // ignored.
                ListViewItem selectedItem = (ListViewItem)item.GetItemAt(e.X, e.Y);
                if (selectedItem != null)
                {
                    selectedItem.Selected = true;
                    // Header rows are handled last, in the final else-if below.
                    if (selectedItem.Index > LocalBTDeviceIndex && selectedItem.Index < LocalLEDeviceIndex)
                    {
                        // e.X is in list view client pixels, so a click in the leftmost 20 pixels
                        // of a BR/EDR row pins the device instead of changing the current
                        // connection. For example, X = 12 pins and X = 25 continues to the
                        // connection logic.
                        if (e.X < 20)
                        {
                            pinBTDevice(selectedItem);
                        }
                        else
                        {
                            // A pin click never reaches this lookup, so pinning works even for
                            // rows without a record.
                            if (!BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceInfoByBDAddress(selectedItem.Text, out BTLERemoteDeviceInfo.BTRemoteDeviceInfo btRemoteDevice))
                            {
                                return;
                            }
                            if (btRemoteDevice.connected == true)
                            {
                                // The row text is passed as the BD address, and
                                // currentBTConnectionHandler is read on the next line, so this
                                // call must stay before it.
                                UpdateBTConnectionHandler(selectedItem.Text);

                                // The data transfer panel only switches to this connection if it
                                // already knows the handle; true marks a BR/EDR connection, where
                                // the LE path passes false.
                                if (btDataTransferUserControl.IsConnectionAvailable(currentBTConnectionHandler) == true)
                                {
                                    btDataTransferUserControl.SelectDataTransferControl(currentBTConnectionHandler, true);
                                }

                                // Only a connected BR/EDR ACL row enables SCO over HCI and file
                                // data transfer; every other left-click path in this handler turns
                                // file transfer off.
                                scoOverHciUserControl.Enabled = true;
                                FileDataTranfer(true);
                            }
                            else
                            {
                                // SCO and eSCO rows take their handle from the second column, not
                                // from the row text, so these rows must carry at least two
                                // sub-items or SubItems[1] throws.
                                if ((string)selectedItem.Tag == "SCO" || (string)selectedItem.Tag == "ESCO")
                                {
                                    UpdateBTSCOConnectionHandler(selectedItem.SubItems[1].Text);
                                    btDataTransferUserControl.ClearGui();
                                    scoOverHciUserControl.Enabled = false;
                                    FileDataTranfer(false);
                                }
                                else
                                {
                                    // A disconnected plain device clears the data panel and shows
                                    // "NA" as the handle, so no stale handle stays on screen.
                                    btDataTransferUserControl.ClearGui();
                                    scoOverHciUserControl.Enabled = false;
                                    FileDataTranfer(false);
                                    // The status label may be null, so it is checked before its
                                    // text is set.
                                    if (toolStripStatusLabelEmpty != null)
                                    {
                                        toolStripStatusLabelEmpty.Text = "Connection Handle: NA";
                                    }
                                }
                            }
                        }
                    }
                    else if (selectedItem.Index > LocalLEDeviceIndex)
                    {
                        // Same 20-pixel pin zone as for BR/EDR rows, using the LE pin routine.
                        if (e.X < 20)
                        {
                            pinLEDevice(selectedItem);
                        }
                        else
                        {
                            if (!BTLERemoteDeviceInfoList.CheckAndGetLERemoteDeviceInfoByBDAddress(selectedItem.Text, out BTLERemoteDeviceInfo.LERemoteDeviceInfo leRemoteDevice))
                            {
                                return;
                            }

                            // SCO over HCI is disabled for every LE row with a record, before the
                            // connected check, because it only applies to BR/EDR.
                            scoOverHciUserControl.Enabled = false;

                            if (leRemoteDevice.connected == true)
                            {
                                // As on the BR/EDR path, this call must come first because the
                                // next lines read currentBTConnectionHandler.
                                UpdateLEConnectionHandler(selectedItem.Text);

                                if (btDataTransferUserControl.IsConnectionAvailable(currentBTConnectionHandler) == true)
                                {
                                    btDataTransferUserControl.SelectDataTransferControl(currentBTConnectionHandler, false);
                                }

                                // CIS
                                int cisNumber = BTLERemoteDeviceInfoList.GetLERemoteDeviceCisHandleByConnectionHandler(currentBTConnectionHandler);
                                isoDataTransferUserControl.CisConnectionHandler = cisNumber;
                                isoDataTransferUserControl.Enabled = true;

                                // File data transfer stays off for LE even while connected.
                                FileDataTranfer(false);
                            }
                            else
                            {
                                // a LE device which is not connected

                                if (toolStripStatusLabelEmpty != null)
                                {
                                    // Both the connection handle and CIS handle labels are reset
                                    // to "NA", each only if the label exists.
                                    toolStripStatusLabelEmpty.Text = "Connection Handle: NA";
                                }

                                if (toolStripStatusLabelCisHandle != null)
                                {
                                    toolStripStatusLabelCisHandle.Text = "CIS Handle: NA";
                                }

                                // The ISO panel is not touched here, so it keeps the CIS handle
                                // and enabled state from the last connected LE row.
                                btDataTransferUserControl.ClearGui();
                                FileDataTranfer(false);
                            }
                        }
                    }
                    else if (selectedItem.Index == LocalBTDeviceIndex || selectedItem.Index == LocalLEDeviceIndex)
                    {
                        // clear the data transfer GUI
                        btDataTransferUserControl.ClearGui();
                        // Clicking a header row clears the data panel and turns file transfer off,
                        // but leaves the SCO over HCI and ISO panels as they were.
                        FileDataTranfer(false);
                    }
                }
            }
        }

        #endregion
        #region Local BTLE context menus
        /// <summary>
        /// Wires up the local BR/EDR header menu: item order, names, sizes, texts and click
        /// handlers. It must run before the header row is right-clicked. Each += adds another
        /// subscription, so running it twice would make every click fire its handler twice.
        /// </summary>
        private void LocalBTDeviceContextMenuStrip()
        {
            // The array order is the on-screen order, and the two separators split the menu into
            // device commands, adding a device and options.
            this.localBTDeviceContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.InquiryToolStripMenuItem,
            this.resetToolStripMenuItem,
            this.scanEnableToolStripMenuItem,
            this.enableDUTModeToolStripMenuItem,
            this.readLocalInformationToolStripMenuItem,
            this.toolStripSeparator1,
            this.addNewDeviceToolStripMenuItem,
            this.toolStripSeparator2,
            this.bluetoothOptionsToolStripMenuItem});
            this.localBTDeviceContextMenuStrip.Name = "localDeviceContextMenuStrip";
            this.localBTDeviceContextMenuStrip.Size = new System.Drawing.Size(181, 148);
            // 
            // InquiryToolStripMenuItem
            // 
            this.InquiryToolStripMenuItem.Name = "InquiryToolStripMenuItem";
            this.InquiryToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.InquiryToolStripMenuItem.Text = "Inquiry";
            this.InquiryToolStripMenuItem.Click += new System.EventHandler(this.InquiryToolStripMenuItem_Click);
            // 
            // resetToolStripMenuItem
            // 
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.resetToolStripMenuItem.Text = "Reset";
            this.resetToolStripMenuItem.Click += new System.EventHandler(this.resetToolStripMenuItem_Click);
            // 
            // scanEnableToolStripMenuItem
            // 
            this.scanEnableToolStripMenuItem.Name = "scanEnableToolStripMenuItem";
            this.scanEnableToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            // The Scan Enable, DUT Mode and Bluetooth Options captions come from members rather
            // than literals, so those texts are set wherever those members are defined.
            this.scanEnableToolStripMenuItem.Text = menuTextScanEnable;
            this.scanEnableToolStripMenuItem.Click += new System.EventHandler(this.scanEnableToolStripMenuItem_Click);
            // 
            // enableDUTModeToolStripMenuItem
            // 
            this.enableDUTModeToolStripMenuItem.Name = "enableDUTModeToolStripMenuItem";
            this.enableDUTModeToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.enableDUTModeToolStripMenuItem.Text = menuTextDutMode;
            this.enableDUTModeToolStripMenuItem.Click += new System.EventHandler(this.enableDUTModeToolStripMenuItem_Click);
            // 
            // readLocalInformationToolStripMenuItem
            // 
            this.readLocalInformationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nameToolStripMenuItem,
            this.bdAddressToolStripMenuItem,
            this.versionToolStripMenuItem,
            this.supportedFeaturesToolStripMenuItem,
            this.extendedFeaturesToolStripMenuItem});
            this.readLocalInformationToolStripMenuItem.Name = "readLocalInformationToolStripMenuItem";
            this.readLocalInformationToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.readLocalInformationToolStripMenuItem.Text = "Read Local Information";
            // 
            // nameToolStripMenuItem
            // 
            this.nameToolStripMenuItem.Name = "nameToolStripMenuItem";
            this.nameToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.nameToolStripMenuItem.Text = "Name";
            this.nameToolStripMenuItem.Click += new System.EventHandler(this.nameToolStripMenuItem_Click);
            // 
            // bdAddressToolStripMenuItem
            // 
            this.bdAddressToolStripMenuItem.Name = "bdAddressToolStripMenuItem";
            this.bdAddressToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.bdAddressToolStripMenuItem.Text = "BD Address";
            this.bdAddressToolStripMenuItem.Click += new System.EventHandler(this.bdAddressToolStripMenuItem_Click);
            // 
            // versionToolStripMenuItem
            // 
            this.versionToolStripMenuItem.Name = "versionToolStripMenuItem";
            this.versionToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.versionToolStripMenuItem.Text = "Version";
            this.versionToolStripMenuItem.Click += new System.EventHandler(this.versionToolStripMenuItem_Click);
            // 
            // supportedFeaturesToolStripMenuItem
            // 
            this.supportedFeaturesToolStripMenuItem.Name = "supportedFeaturesToolStripMenuItem";
            this.supportedFeaturesToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.supportedFeaturesToolStripMenuItem.Text = "Supported Features";
            this.supportedFeaturesToolStripMenuItem.Click += new System.EventHandler(this.supportedFeaturesToolStripMenuItem_Click);
            // 
            // extendedFeaturesToolStripMenuItem
            // 
            this.extendedFeaturesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.page1ToolStripMenuItem,
            this.page2ToolStripMenuItem});
            this.extendedFeaturesToolStripMenuItem.Name = "extendedFeaturesToolStripMenuItem";
            this.extendedFeaturesToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.extendedFeaturesToolStripMenuItem.Text = "Extended Features";
            // 
            // page1ToolStripMenuItem
            // 
            this.page1ToolStripMenuItem.Name = "page1ToolStripMenuItem";
            this.page1ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.page1ToolStripMenuItem.Text = "Page 1";
            this.page1ToolStripMenuItem.Click += new System.EventHandler(this.page1ToolStripMenuItem_Click);
            // 
            // page2ToolStripMenuItem
            // 
            this.page2ToolStripMenuItem.Name = "page2ToolStripMenuItem";
            this.page2ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.page2ToolStripMenuItem.Text = "Page 2";
            this.page2ToolStripMenuItem.Click += new System.EventHandler(this.page2ToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // Separators are 6 pixels high and slightly narrower than the 180-pixel items.
            this.toolStripSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // addNewDeviceToolStripMenuItem
            // 
            this.addNewDeviceToolStripMenuItem.Name = "addNewDeviceToolStripMenuItem";
            this.addNewDeviceToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.addNewDeviceToolStripMenuItem.Text = "Add New Device...";
            this.addNewDeviceToolStripMenuItem.Click += new System.EventHandler(this.addNewDeviceToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(177, 6);
            // 
            // bluetoothOptionsToolStripMenuItem
            // 
            this.bluetoothOptionsToolStripMenuItem.Name = "bluetoothOptionsToolStripMenuItem";
            this.bluetoothOptionsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.bluetoothOptionsToolStripMenuItem.Text = menuTextBTOptions;
            this.bluetoothOptionsToolStripMenuItem.Click += new System.EventHandler(this.bluetoothOptionsToolStripMenuItem_Click);
        }

        /// <summary>
        /// Wires up the local LE header menu the same way. It has the same one-call rule as the
        /// BR/EDR builder, because every click handler is added with +=.
        /// </summary>
        private void LocalLEDeviceContextMenuStrip()
        {
            // Separators group the menu into advertising and scanning, adding a device, CIG setup
            // and removal, and connection cancel and options.
            this.localLEDeviceContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.advertiseToolStripMenuItem,
            this.scanToolStripMenuItem,
            this.toolStripSeparator11,
            this.addNewLEDeviceToolStripMenuItem,
            this.toolStripSeparator12,
            this.leSetCigMenuItem,
            this.leRemoveCigMenuItem,
            this.toolStripSeparator16,
            this.cancelConnectionToolStripMenuItem,
            this.lEOptionsToolStripMenuItem});
            this.localLEDeviceContextMenuStrip.Name = "localLEDeviceContextMenuStrip";
            this.localLEDeviceContextMenuStrip.Size = new System.Drawing.Size(177, 126);
            // 
            // advertiseToolStripMenuItem
            // 
            this.advertiseToolStripMenuItem.Name = "advertiseToolStripMenuItem";
            this.advertiseToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.advertiseToolStripMenuItem.Text = "Advertise";
            this.advertiseToolStripMenuItem.Click += new System.EventHandler(this.advertiseToolStripMenuItem_Click);
            // 
            // scanToolStripMenuItem
            // 
            this.scanToolStripMenuItem.Name = "scanToolStripMenuItem";
            this.scanToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.scanToolStripMenuItem.Text = "Scan";
            this.scanToolStripMenuItem.Click += new System.EventHandler(this.scanToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(173, 6);
            // 
            // addNewLEDeviceToolStripMenuItem
            // 
            this.addNewLEDeviceToolStripMenuItem.Name = "addNewLEDeviceToolStripMenuItem";
            this.addNewLEDeviceToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.addNewLEDeviceToolStripMenuItem.Text = "Add New LE Device";
            this.addNewLEDeviceToolStripMenuItem.Click += new System.EventHandler(this.addNewLEDeviceToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(173, 6);
            // 
            // leSetCigMenuItem
            // 
            this.leSetCigMenuItem.Name = "leSetCigMenuItem";
            this.leSetCigMenuItem.Size = new System.Drawing.Size(176, 22);
            this.leSetCigMenuItem.Text = "Set CIG";
            // Set CIG gets no click handler of its own; its children, created from the numCis
            // member, carry the handler, and this call also decides whether the item starts
            // enabled.
            this.PopulateSetCigMenuDefault(numCis);
            // 
            // leRemoveCigMenuItem
            // 
            this.leRemoveCigMenuItem.Name = "leRemoveCigMenuItem";
            this.leRemoveCigMenuItem.Size = new System.Drawing.Size(176, 22);
            this.leRemoveCigMenuItem.Text = "Remove CIG";
            // Remove CIG starts disabled and nothing here enables it.
            this.leRemoveCigMenuItem.Enabled = false;
            this.leRemoveCigMenuItem.Click += new System.EventHandler(this.leRemoveCig_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(173, 6);
            // 
            // cancelConnectionToolStripMenuItem
            // 
            this.cancelConnectionToolStripMenuItem.Name = "cancelConnectionToolStripMenuItem";
            this.cancelConnectionToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.cancelConnectionToolStripMenuItem.Text = "Cancel Connection";
            this.cancelConnectionToolStripMenuItem.Click += new System.EventHandler(this.cancelConnectionToolStripMenuItem_Click);
            // 
            // lEOptionsToolStripMenuItem
            // 
            this.lEOptionsToolStripMenuItem.Name = "lEOptionsToolStripMenuItem";
            this.lEOptionsToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.lEOptionsToolStripMenuItem.Text = menuTextLEOptions;
            // LE Options uses LEOptionsHandler instead of the _Click naming used by the other
            // items.
            this.lEOptionsToolStripMenuItem.Click += new System.EventHandler(this.LEOptionsHandler);
        }

        /// <summary>
        /// Rebuilds the Set CIG submenu with one entry per CIS index, from 0 to numCis minus 1.
        /// Clearing first means a repeat call replaces the entries instead of adding more. Example:
        /// numCis 3 gives three entries with suffixes 0, 1 and 2 and enables the parent, while
        /// numCis 0 leaves the submenu empty and disables the parent.
        /// </summary>
        private void PopulateSetCigMenuDefault(uint numCis)
        {
            this.leSetCigMenuItem.DropDownItems.Clear();
            for (int i = 0; i < numCis; i++)
            {
                // Text and Name are both the cisIDString prefix followed by the index, so an entry
                // can be told apart from the others by either property.
                this.leSetCigMenuItem.DropDownItems.Add(new ToolStripMenuItem(cisIDString + i.ToString()) { Name = cisIDString + i.ToString() });
                // The handler is attached to the entry just added, which is always the last one in
                // the collection; every entry shares leSetCig_Click.
                this.leSetCigMenuItem.DropDownItems[this.leSetCigMenuItem.DropDownItems.Count - 1].Click += this.leSetCig_Click;
            }
            // The parent's Enabled state follows whether any entries exist, so an empty submenu is
            // never offered.
            if (this.leSetCigMenuItem.DropDownItems.Count == 0)
            {
                this.leSetCigMenuItem.Enabled = false;
            }
            else
            {
                this.leSetCigMenuItem.Enabled = true;
            }
        }
        #endregion
    }
}
