/*
 * Turns each HCI packet seen by the Bluetooth UI into updates of the remote-device records in
 * BTLERemoteDeviceInfoList, the device list views, the menus and the tool strip, and turns request
 * events into reply commands. generalPacketParserForUIUpdates picks a branch by testing whether
 * the packet's string form contains a packet type name, so the order of its else-if chain matters
 * wherever one name contains another. Replies are enqueued on txPacketQueue and then
 * sendPacketEvent is set. Advertising reports are instead queued on leRemoteDeviceQueue under a
 * lock and signalled with updateDeviceListEvent. Branches share state across packets: a flag set
 * when an incoming ACL request is auto-accepted makes the ConnectionComplete branch send follow-up
 * commands, and the packet type stored there as currentBTPacketType sets the packet type recorded
 * for later SCO and eSCO links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QC.QMSLPhone;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;
using System.Threading;
using System.Globalization;
using System.IO.Ports;
using System.Xml.Serialization;
using static System.Windows.Forms.ListViewItem;

namespace SELSATRO.CYNENIA.BT
{
    public partial class BTGooier : GooierBase, SELSATRO.Framework.IObserver<ConnectionStateChangeInfo>, IConfigurable
    {
        #region Helper packet parser for uploaded packets to UI
        /// <summary>
        /// Called with each packet whose effects should reach the UI, and also by
        /// specificPacketNotifier for the command-complete types registered further down. Each
        /// branch reads its values in one of two ways: by position in packet.Info.FieldInfoList,
        /// parsed as hex, or through the typed UserFields of a cast packet. The chain is else-if,
        /// so at most one branch acts on a packet. Most event branches compare a status field with
        /// 0 before changing any state.
        /// </summary>
        private void generalPacketParserForUIUpdates(PacketBase packet)
        {
            // The name tests below use string.Contains, which is ordinal and case-sensitive, so a
            // type name that contains a shorter one must be tested first. For example,
            // InquiryResultWithRssi comes before InquiryResult, and each CommandCompleteFor...
            // branch comes before the command whose name it contains.
            string packetName = packet.ToString();

            // Parse BT packets to update user interface
            if (packetName.Contains(nameof(DisconnectionComplete)))
            {
                int disconnectionStatus = -1;
                // Field 0 holds the status and field 1 the handle being released. Nothing is
                // updated unless the status is 0.
                int.TryParse(packet.Info.FieldInfoList[0].Value, NumberStyles.HexNumber, null, out disconnectionStatus);
                if (disconnectionStatus == 0)
                {
                    int disconnectionHandle = 0;
                    int.TryParse(packet.Info.FieldInfoList[1].Value, NumberStyles.HexNumber, null, out disconnectionHandle);

                    // The released handle is looked up in turn as a BR/EDR ACL handle, an LE
                    // handle, an SCO handle and finally a CIS handle. The first kind that matches
                    // is handled and the method returns, so one handle is never torn down as two
                    // kinds.
                    string btRemoteBDAddress = BTLERemoteDeviceInfoList.GetBTRemoteDeviceBDAddressByConnectionHandler(disconnectionHandle);
                    if (null != btRemoteBDAddress)
                    {
                        // Only a device still marked connected loses its handle and gets its row
                        // reset. The status label below is reset in either case.
                        if (CheckBTConnectionStatusByBDAddress(btRemoteBDAddress))
                        {
                            BTLERemoteDeviceInfoList.RemoveBTRemoteDeviceConnectionHandler(disconnectionHandle);
                            string rssi = "Invalid Rssi Value";
                            // The RSSI last stored for the device is shown again in the reset row.
                            // The role is set to an empty string, so the role column goes blank.
                            BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceRSSIByBDAddress(btRemoteBDAddress, out rssi);
                            BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceRoleByBDAddress(btRemoteBDAddress, "");

                            // The rebuilt row uses the plain Bluetooth icon instead of the
                            // connected one, with the columns address, RSSI and an empty role.
                            // UpdateBTDeviceListView receives the whole item, and
                            // UpdateBTDeviceConnectionStatus then marks the address as not
                            // connected.
                            ListViewItem listViewItem = new ListViewItem();
                            listViewItem.ImageIndex = (int)ImageIndexPrefix.Bluetooth;
                            listViewItem.Text = btRemoteBDAddress;
                            listViewItem.SubItems.Add(rssi);
                            listViewItem.SubItems.Add("");
                            UpdateBTDeviceListView(listViewItem);
                            UpdateBTDeviceConnectionStatus(btRemoteBDAddress, false);

                            // A data transfer panel exists only for handles that got one on
                            // connection complete. The two CancelTxDataTransfer calls, true before
                            // and false after, bracket the stop of the transfer and the removal of
                            // the panel for this handle. Keep that order when adding steps here.
                            // SCO over HCI is disabled when such a link goes away.
                            if (btDataTransferUserControl.IsConnectionAvailable(disconnectionHandle))
                            {
                                scoOverHciUserControl.Enabled = false;
                                btMainWorkerThread.CancelTxDataTransfer(true, disconnectionHandle);
                                btMainWorkerThread.StopDataTransfer(disconnectionHandle);
                                btDataTransferUserControl.RemoveDataTransferControl(disconnectionHandle);

                                btMainWorkerThread.CancelTxDataTransfer(false, disconnectionHandle);
                            }
                        }

                        // The handle shown in the status strip is reset whenever the handle
                        // belonged to a known BR/EDR device, whether or not that device was still
                        // marked connected.
                        if (toolStripStatusLabelEmpty != null)
                        {
                            toolStripStatusLabelEmpty.Text = "Connection Handle: NA";
                        }

                        return;
                    }

                    // The same teardown is done for an LE link. Here the LE record and the LE list
                    // view are updated, and the RSSI, role, panel and status label steps mirror
                    // the BR/EDR case above.
                    string leDeviceAddress = BTLERemoteDeviceInfoList.GetLERemoteDeviceBDAddressByConnectionHandler(disconnectionHandle);
                    if (null != leDeviceAddress)
                    {
                        if (CheckLEConnectionStatusByBDAddress(leDeviceAddress))
                        {
                            BTLERemoteDeviceInfoList.RemoveLERemoteDeviceConnectionHandler(disconnectionHandle);
                            string rssi = "Invalid Rssi Value";
                            BTLERemoteDeviceInfoList.CheckAndGetLERemoteDeviceRSSIByBDAddress(leDeviceAddress, out rssi);
                            BTLERemoteDeviceInfoList.UpdateLERemoteDeviceRoleByBDAddress(leDeviceAddress, "");

                            ListViewItem listViewItem = new ListViewItem();
                            listViewItem.ImageIndex = (int)ImageIndexPrefix.Bluetooth;
                            listViewItem.Text = leDeviceAddress;
                            listViewItem.SubItems.Add(rssi);
                            listViewItem.SubItems.Add("");
                            UpdateLEDeviceListView(listViewItem);
                            UpdateLEDeviceConnectionStatus(leDeviceAddress, false);

                            if (btDataTransferUserControl.IsConnectionAvailable(disconnectionHandle))
                            {
                                scoOverHciUserControl.Enabled = false;
                                btMainWorkerThread.CancelTxDataTransfer(true, disconnectionHandle);
                                btMainWorkerThread.StopDataTransfer(disconnectionHandle);
                                btDataTransferUserControl.RemoveDataTransferControl(disconnectionHandle);

                                btMainWorkerThread.CancelTxDataTransfer(false, disconnectionHandle);
                            }
                        }

                        if (toolStripStatusLabelEmpty != null)
                        {
                            toolStripStatusLabelEmpty.Text = "Connection Handle: NA";
                        }

                        return;
                    }

                    // An SCO or eSCO handle has no data transfer panel. Only its handle in the
                    // device record and its child row in the device list are removed.
                    btRemoteBDAddress = BTLERemoteDeviceInfoList.GetBTRemoteDeviceBDAddressByScoConnectionHandler(disconnectionHandle);
                    if (null != btRemoteBDAddress)
                    {
                        if (CheckBTConnectionStatusByBDAddress(btRemoteBDAddress))
                        {
                            BTLERemoteDeviceInfoList.RemoveBTRemoteDeviceSCOConnectionHandler(disconnectionHandle);

                            // SCO and eSCO rows sit in the list between the local BR/EDR row and
                            // the local LE row, so only indices LocalBTDeviceIndex + 1 up to
                            // LocalLEDeviceIndex - 1 are searched.
                            for (int i = LocalBTDeviceIndex + 1;
                                 i < LocalLEDeviceIndex;    // SCO is listed after BT
                                 i++)
                            {
                                ListViewItem listViewItem = btDeviceListView.Items[i];
                                if (listViewItem.Text == "SCO" || listViewItem.Text == "ESCO")
                                {
                                    // SCO rows hold the handle as four uppercase hex digits,
                                    // written with the same X4 format when the row is added. For
                                    // example, handle 0x2A matches the text 002A.
                                    if (listViewItem.SubItems[1].Text == disconnectionHandle.ToString("X4"))
                                    {
                                        RemoveItemFromListView(listViewItem);
                                        // Removing a row above the local LE row moves that row up
                                        // by one, so its stored index is lowered to keep pointing
                                        // at it. The loop stops after the first match.
                                        LocalLEDeviceIndex -= 1;    // SCO disconnectes
                                        break;
                                    }
                                }
                            }
                        }
                        return;
                    }

                    // The CIS check runs only when leCisInfo has been created. A handle that none
                    // of these lookups knows changes nothing.
                    if (leCisInfo != null)
                    {
                        DisconnectionComplete disconnectionComplete = (DisconnectionComplete)packet;
                        // LeGetCisChannelIdPerCisHandle returns -1 when no CIS in the table uses
                        // this handle, so only a known CIS is torn down.
                        int cisID = leCisInfo.LeGetCisChannelIdPerCisHandle(disconnectionComplete.UserFields.ConnectionHandle);
                        if ( cisID != -1)
                        {
                            BTLERemoteDeviceInfoList.RemoveLERemoteDeviceCisHandle((int)disconnectionComplete.UserFields.ConnectionHandle);
                            // Menu entries are keyed by cisIDString plus the CIS id, the same key
                            // used when they are added. The entry for this CIS is dropped from the
                            // disconnect menu, and that menu is disabled once it is empty.
                            leDisconnectCisMenuItem.DropDownItems.RemoveByKey(cisIDString + cisID.ToString());
                            if (leDisconnectCisMenuItem.DropDownItems.Count == 0)
                            {
                                leDisconnectCisMenuItem.Enabled = false;
                            }

                            // While dutSetCig is set, the CIS is offered again in the create menu
                            // under the same key, with the leCreateCis_Click handler attached to
                            // the new entry.
                            if (dutSetCig)
                            {
                                leCreateCisMenuItem.DropDownItems.Add(new ToolStripMenuItem(cisIDString + cisID.ToString())
                                {
                                    Name = cisIDString + cisID.ToString()
                                });
                                leCreateCisMenuItem.DropDownItems[leCreateCisMenuItem.DropDownItems.Count - 1].Click += new EventHandler(leCreateCis_Click);
                            }

                            if (toolStripStatusLabelCisHandle != null)
                                toolStripStatusLabelCisHandle.Text = "CIS Handle: NA";
                            
                        }
                    }
                    
                }
                return;
            }
            // Parse BT connection packets to update user interface
            else if (packetName.Contains(nameof(ConnectionComplete))
                && !packetName.Contains(nameof(LeConnectionComplete))
                && !packetName.Contains(nameof(LeEnhancedConnectionComplete))
                && !packetName.Contains(nameof(SynchronousConnectionCompleteEvent)))
            {
                int connectionStatus = -1;
                int.TryParse(packet.Info.FieldInfoList[0].Value, NumberStyles.HexNumber, null, out connectionStatus);
                if (connectionStatus == 0)
                {
                    int connectionHandle = 0;
                    // Fields used in this branch: 0 status, 1 handle, 2 remote address, 3 link
                    // type.
                    int.TryParse(packet.Info.FieldInfoList[1].Value, NumberStyles.HexNumber, null, out connectionHandle);

                    int linkType = 1;
                    int.TryParse(packet.Info.FieldInfoList[3].Value, NumberStyles.HexNumber, null, out linkType);
                    if (linkType == 1) // ACL link
                    {
                        // The address string from field 2 is the key for every
                        // BTLERemoteDeviceInfoList call below. The handle is stored first, so
                        // later events that carry only a handle can find this device.
                        string btRemoteBDAddress = packet.Info.FieldInfoList[2].Value;
                        BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceConnectionHandler(btRemoteBDAddress, connectionHandle);
                        string rssi = "Invalid Rssi Value";
                        BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceRSSIByBDAddress(btRemoteBDAddress, out rssi);
                        string role = "S";
                        // The stored role is read back and written again, and the row then shows
                        // it next to the connected icon.
                        BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceRoleByBDAddress(btRemoteBDAddress, out role);
                        BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceRoleByBDAddress(btRemoteBDAddress, role);

                        // Update Remote Device List
                        ListViewItem listViewItem = new ListViewItem();
                        listViewItem.ImageIndex = (int)ImageIndexPrefix.BluetoothConnected;
                        listViewItem.Text = btRemoteBDAddress;
                        listViewItem.SubItems.Add(rssi);
                        listViewItem.SubItems.Add(role);
                        UpdateBTDeviceListView(listViewItem);

                        // A data transfer panel is created for the ACL handle; this branch passes
                        // true and the LE branch passes false. SCO over HCI is enabled because an
                        // ACL link now exists.
                        btDataTransferUserControl.CreateDataTransferControl(connectionHandle, true, btRemoteBDAddress);
                        UpdateBTDeviceConnectionStatus(btRemoteBDAddress, true);
                        scoOverHciUserControl.Enabled = true;

                        bool bConnectionRequest = false;
                        uint packetType = 0;
                        // The connection-request flag is set only by the ConnectionRequest branch,
                        // when an incoming ACL request is auto-accepted. If the flag is set, it is
                        // cleared first, so the follow-up commands below are sent once per
                        // accepted request. The packet type stored for the device is then applied
                        // to the new link.
                        BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceConnectionRequestByBDAddress(btRemoteBDAddress, out bConnectionRequest, out packetType);
                        BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceConnectionStatus(btRemoteBDAddress, true);
                        if (bConnectionRequest)
                        {
                            BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceConnectionRequestByBDAddress(btRemoteBDAddress, false);
                            try
                            {
                                // Three commands are queued in order. The first is the link
                                // policy, built from the role switch, hold, sniff and park enable
                                // settings; the second is the local scan enable value; the third
                                // is the packet type stored for this device. sendPacketEvent is
                                // set after each enqueue.
                                WriteLinkPolicySettings writeLinkPolicySettings = new WriteLinkPolicySettings();
                                writeLinkPolicySettings.UserFields.ConnectionHandle = (uint)connectionHandle;
                                LinkPolicySettingsEnumCollection enumCollection = new LinkPolicySettingsEnumCollection();
                                enumCollection.EnableRoleSwitch = (EnableBitEnum)Convert.ToInt32(MasterSlaveSwitchEnable);
                                enumCollection.EnableHoldMode = (EnableBitEnum)Convert.ToInt32(HoldModeEnable);
                                enumCollection.EnableSniffMode = (EnableBitEnum)Convert.ToInt32(SniffModeEnable);
                                enumCollection.EnableParkState = (EnableBitEnum)Convert.ToInt32(ParkModeEnable);
                                writeLinkPolicySettings.UserFields.SetLinkPolicySettingsAsLinkPolicySettingsEnumCollection(enumCollection);
                                txPacketQueue.Enqueue(writeLinkPolicySettings);
                                sendPacketEvent.Set();

                                WriteScanEnable writeScanEnable = new WriteScanEnable();
                                writeScanEnable.UserFields.ScanEnable = (uint)scanEnableLocalHost;
                                txPacketQueue.Enqueue(writeScanEnable);
                                sendPacketEvent.Set();

                                ChangeConnectionPacketType changeConnectionPacketType = new ChangeConnectionPacketType();
                                changeConnectionPacketType.UserFields.ConnectionHandle = (uint)connectionHandle;
                                changeConnectionPacketType.UserFields.PacketType = packetType;
                                txPacketQueue.Enqueue(changeConnectionPacketType);
                                sendPacketEvent.Set();
                            }
                            catch (Exception exception)
                            {
                                // A failure while building or queuing these commands is logged and
                                // does not stop the UI update. currentBTPacketType is still
                                // assigned afterwards.
                                logger.Enqueue(new LogMessage(LogMessageType.Error, "Fail to execute commands after connection. " + exception));
                            }
                            // currentBTPacketType is later turned into the SCO or eSCO packet type
                            // recorded when a synchronous link to any device completes.
                            currentBTPacketType = packetType;
                        }
                    }
                    else if (linkType == 0) // SCO link
                    {
                        // An SCO link does not change the device row. A child row titled SCO, with
                        // the handle in X4 format, is added under the remote address, and the
                        // handle is stored with the synchronous packet type derived from
                        // currentBTPacketType.
                        string btRemoteBDAddress = packet.Info.FieldInfoList[2].Value;

                        // Get correspondent SCO Packet Type
                        SynchronousPacketTypeEnumCollection SynchronousType = SynchronousPacketTypeInfo.ValueToSynchronousPacketType(currentBTPacketType);
                        BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceSCOConnectionHandler(btRemoteBDAddress, connectionHandle, SynchronousType);

                        // Update Remote SCO Device List
                        ListViewItem listViewItem = new ListViewItem();
                        listViewItem.Text = "SCO";
                        listViewItem.Tag = "SCO";
                        listViewItem.SubItems.Add(connectionHandle.ToString("X4"));
                        UpdateBTSCODeviceListView(btRemoteBDAddress, listViewItem);
                    }
                }
                return;
            }
            else if (packetName.Contains(nameof(LeConnectionComplete))
                || packetName.Contains(nameof(LeEnhancedConnectionComplete)))
            {
                // Both LE connection-complete variants carry the same fields. Each is cast to its
                // own type and its values are copied into these shared locals, so the rest of the
                // branch does not depend on which variant arrived.
                int leStatus = -1;
                int connectionHandle = 0;
                string bdAddress = "";
                // The role defaults to slave, so a packet matching neither type test still leaves
                // a valid role. That case never passes the status check, though, because leStatus
                // stays -1.
                int role = (int)LinkRoleEnum.SlaveRole;

                if (packet is LeConnectionComplete)
                {
                    LeConnectionComplete leConnectionComplete = (LeConnectionComplete)packet;
                    leStatus = (int)(leConnectionComplete.UserFields.Status);
                    connectionHandle = (int)(leConnectionComplete.UserFields.ConnectionHandle);
                    // PeerAddress is formatted as uppercase hex without zero padding. This string
                    // is the key for the LE record calls below.
                    bdAddress = (leConnectionComplete.UserFields.PeerAddress).ToString("X");
                    role = (int)(leConnectionComplete.UserFields.Role);
                }
                else if (packet is LeEnhancedConnectionComplete)
                {
                    LeEnhancedConnectionComplete leEnhancedConnectionComplete = (LeEnhancedConnectionComplete)packet;
                    leStatus = (int)(leEnhancedConnectionComplete.UserFields.Status);
                    connectionHandle = (int)(leEnhancedConnectionComplete.UserFields.ConnectionHandle);
                    bdAddress = (leEnhancedConnectionComplete.UserFields.PeerAddress).ToString("X");
                    role = (int)(leEnhancedConnectionComplete.UserFields.Role);
                }

                if (leStatus == 0)
                {
                    BTLERemoteDeviceInfoList.UpdateLERemoteDeviceConnectionHandler(bdAddress, connectionHandle);
                    UpdateLERemoteDeviceInfoWithLocalHostULPOptions(bdAddress);
                    string rssi = "Invalid Rssi Value";
                    BTLERemoteDeviceInfoList.CheckAndGetLERemoteDeviceRSSIByBDAddress(bdAddress, out rssi);
                    // The letter shown is the opposite of the local role: a local master role is
                    // shown as S and a local slave role as M. The RoleChange branch uses the same
                    // mapping.
                    string btRole = "S";
                    if (role == (int)LinkRoleEnum.MasterRole)
                    {
                        btRole = "S";
                    }
                    else if (role == (int)LinkRoleEnum.SlaveRole)
                    {
                        btRole = "M";
                        // In the slave role the advertising menu check is cleared, and an RSSI
                        // read is requested for the link. The reading comes back as
                        // CommandCompleteForReadRssi, which is handled further down.
                        SetAdvertiseToolStripMenuItemCheck(false);

                        // ReadRssi goes straight out through btAPI.SendAsync instead of through
                        // txPacketQueue.
                        ReadRssi readRssi = new ReadRssi();
                        readRssi.UserFields.Handle = (uint)connectionHandle;
                        btAPI.SendAsync(readRssi);
                    }
                    BTLERemoteDeviceInfoList.UpdateLERemoteDeviceRoleByBDAddress(bdAddress, btRole);

                    // Update Remote Device List
                    ListViewItem listViewItem = new ListViewItem();
                    listViewItem.ImageIndex = (int)ImageIndexPrefix.BluetoothConnected;
                    listViewItem.Text = bdAddress;
                    listViewItem.SubItems.Add(rssi);
                    listViewItem.SubItems.Add(btRole);
                    UpdateLEDeviceListView(listViewItem);
                    UpdateLEDeviceConnectionStatus(bdAddress, true);

                    // The LE panel is created with false, and SCO over HCI is disabled for an LE
                    // link.
                    btDataTransferUserControl.CreateDataTransferControl(connectionHandle, false, bdAddress);
                    scoOverHciUserControl.Enabled = false;
                    UpdateBLEDeviceConnectionStatus(bdAddress, true);

                    // A remote version read is queued for every successful LE connection, after
                    // the list and the panel have been updated.
                    ReadRemoteVersionInformation readRemoteVersionInformation = new ReadRemoteVersionInformation();
                    readRemoteVersionInformation.UserFields.ConnectionHandle = (uint)connectionHandle;
                    txPacketQueue.Enqueue(readRemoteVersionInformation);
                    sendPacketEvent.Set();
                }
                return;
            }
            else if (btScriptUserControl.ScriptRunning) // Those updates are from VSE, so let them go if they should be selected from UI
            {
                // While a script is running, every packet type tested after this point is left
                // alone. The disconnection and connection branches above still run.
                return;
            }
            else if (packetName.Contains(nameof(LeExtendedAdvertisingReport)))
            {
                // An extended advertising report can hold several reports. Each one is filtered
                // and queued on its own.
                List<LeExtendedAdvertisingReport.ReportsSubField> ReportsSubFieldList = ((LeExtendedAdvertisingReport)packet).UserFields.ReportsList;
                foreach (LeExtendedAdvertisingReport.ReportsSubField reportsSubField in ReportsSubFieldList)
                {
                    // Rssi is held as an unsigned value; the cast to sbyte reads it as signed. For
                    // example, a raw 0xC4 (196) is shown as -60 dBm.
                    string rssi = ((sbyte)reportsSubField.Rssi).ToString() + " dBm";
                    // X12 pads the address to 12 hex digits, so six two-character octets are
                    // always available to the filter.
                    string addr = reportsSubField.Address.ToString("X12");

                    // LEFilterAddress holds one entry per octet, compared in order with two
                    // characters of the address, and an entry equal to FilterWildcard matches
                    // anything. With the address A1B2C3D4E5F6 and a filter whose first entry is A1
                    // and whose other entries are wildcards, every comparison is true and the
                    // report passes. A first entry of A2 rejects it.
                    if (LEFilterAddress.Select((octet, i) => octet == FilterWildcard || octet == addr.Substring(i * 2, 2)).All(eq => eq))
                    {
                        ListViewItem listViewItem = new ListViewItem();
                        listViewItem.ImageIndex = (int)ImageIndexPrefix.Bluetooth;
                        listViewItem.Text = addr;
                        listViewItem.SubItems.Add(rssi);
                        listViewItem.SubItems.Add("");
                        uint addType = reportsSubField.AddressType;
                        leRemoteInfo ledata;
                        ledata.addrType = addType;
                        ledata.remoteDeviceItem = listViewItem;
                        ledata.rssi = rssi;

                        // Reports are not added to the list view here. The row, RSSI and address
                        // type go into leRemoteDeviceQueue under its lock, and
                        // updateDeviceListEvent signals that the queue has new entries.
                        lock(leRemoteDeviceQueue)
                        {
                            leRemoteDeviceQueue.Enqueue(ledata);
                        }
                        updateDeviceListEvent.Set();
                    }
                }

                return;
            }
            else if (packetName.Contains(nameof(CsrRxBerErr1StatsEvent)))
            {
                // A BER statistics event is answered at once with a response carrying the sequence
                // number, index, last value and total value from fields 3, 6, 7 and 8. This reply
                // uses btAPI.Send instead of the transmit queue.
                CSRRxBerErr1Response response = new CSRRxBerErr1Response();

                uint seqNo = 0;
                uint.TryParse(packet.Info.FieldInfoList[3].Value, NumberStyles.HexNumber, null, out seqNo);
                response.UserFields.Seqno = (uint)seqNo;

                uint index = 0;
                uint.TryParse(packet.Info.FieldInfoList[6].Value, NumberStyles.HexNumber, null, out index);
                response.UserFields.Index = (uint)index;

                uint lastValue = 0;
                uint.TryParse(packet.Info.FieldInfoList[7].Value, NumberStyles.HexNumber, null, out lastValue);
                response.UserFields.LastValue = (uint)lastValue;

                uint totalValue = 0;
                uint.TryParse(packet.Info.FieldInfoList[8].Value, NumberStyles.HexNumber, null, out totalValue);
                response.UserFields.TotalValue = (uint)totalValue;

                btAPI.Send(response);
                return;
            }
            else if (packetName.Contains(nameof(InquiryResultWithRssi)))
            {
                // Field 1 is the address. It is checked against AddressFilter octet by octet, with
                // the same wildcard rule as the LE filter. Fields 2, 4 and 5 are parsed as hex,
                // and the RSSI text is field 6's ValueNote rather than its raw value.
                string bdAddress = packet.Info.FieldInfoList[1].Value.ToString();
                if (AddressFilter.Select((octet, i) => octet == FilterWildcard || octet == bdAddress.Substring(i * 2, 2)).All(eq => eq))
                {
                    // Update Remote Device List in BTLERemoteDeviceInfoList
                    uint pageScanRepetitionMode = 0;
                    uint.TryParse(packet.Info.FieldInfoList[2].Value, NumberStyles.HexNumber, null, out pageScanRepetitionMode);
                    uint pageScanMode = 0;
                    uint.TryParse(packet.Info.FieldInfoList[4].Value, NumberStyles.HexNumber, null, out pageScanMode);
                    uint classOfDevice = 0;
                    uint.TryParse(packet.Info.FieldInfoList[5].Value, NumberStyles.HexNumber, null, out classOfDevice);
                    string rssi = packet.Info.FieldInfoList[6].ValueNote;
                    BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceList(
                        bdAddress,
                        pageScanRepetitionMode,
                        pageScanMode,
                        classOfDevice,
                        rssi);
                    // Once the record is stored,
                    // UpdateBTRemoteDeviceInfoWithLocalHostDefaultOptions applies the local
                    // default options for this address.
                    UpdateBTRemoteDeviceInfoWithLocalHostDefaultOptions(bdAddress);

                    // Update Remote Device List
                    ListViewItem listViewItem = new ListViewItem();
                    listViewItem.ImageIndex = (int)ImageIndexPrefix.Bluetooth;
                    listViewItem.Text = bdAddress;
                    listViewItem.SubItems.Add(rssi);

                    // A device whose handle differs from defaultConnectionHandle already has a
                    // link. It is shown with the connected icon and its role and is marked
                    // connected again, so a repeated inquiry does not show a live link as
                    // disconnected.
                    int connectionHandle = BTLERemoteDeviceInfoList.GetBTRemoteDeviceConnectionHandlerByBDAddress(bdAddress);
                    if (connectionHandle != BTLERemoteDeviceInfoList.defaultConnectionHandle)
                    {
                        string role = "";
                        BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceRoleByBDAddress(bdAddress, out role);

                        listViewItem.ImageIndex = (int)ImageIndexPrefix.BluetoothConnected;
                        listViewItem.SubItems.Add(role);
                        BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceConnectionStatus(bdAddress, true);
                    }

                    UpdateBTDeviceListView(listViewItem);
                }

                return;
            }
            else if (packetName.Contains(nameof(InquiryResult)))
            {
                // This works like the RSSI variant, with three differences. Page scan mode and
                // class of device come from fields 5 and 6, no RSSI is stored (null is passed),
                // and the row shows Invalid in its RSSI column.
                string bdAddress = packet.Info.FieldInfoList[1].Value.ToString();
                if (AddressFilter.Select((octet, i) => octet == FilterWildcard || octet == bdAddress.Substring(i * 2, 2)).All(eq => eq))
                {
                    // Update Remote Device List in BTLERemoteDeviceInfoList
                    uint pageScanRepetitionMode = 0;
                    uint.TryParse(packet.Info.FieldInfoList[2].Value, NumberStyles.HexNumber, null, out pageScanRepetitionMode);
                    uint pageScanMode = 0;
                    uint.TryParse(packet.Info.FieldInfoList[5].Value, NumberStyles.HexNumber, null, out pageScanMode);
                    uint classOfDevice = 0;
                    uint.TryParse(packet.Info.FieldInfoList[6].Value, NumberStyles.HexNumber, null, out classOfDevice);
                    string rssi = null;
                    BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceList(
                        bdAddress,
                        pageScanRepetitionMode,
                        pageScanMode,
                        classOfDevice,
                        rssi);
                    UpdateBTRemoteDeviceInfoWithLocalHostDefaultOptions(bdAddress);

                    // Update Remote Device List
                    ListViewItem listViewItem = new ListViewItem();
                    listViewItem.ImageIndex = (int)ImageIndexPrefix.Bluetooth;
                    listViewItem.Text = bdAddress;
                    listViewItem.SubItems.Add("Invalid");

                    int connectionHandle = BTLERemoteDeviceInfoList.GetBTRemoteDeviceConnectionHandlerByBDAddress(bdAddress);
                    if (connectionHandle != BTLERemoteDeviceInfoList.defaultConnectionHandle)
                    {
                        string role = "";
                        BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceRoleByBDAddress(bdAddress, out role);

                        listViewItem.ImageIndex = (int)ImageIndexPrefix.BluetoothConnected;
                        listViewItem.SubItems.Add(role);
                        BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceConnectionStatus(bdAddress, true);
                    }

                    UpdateBTDeviceListView(listViewItem);
                }

                return;
            }
            else if (packetName.Contains(nameof(InquiryComplete)))
            {
                // Inquiry completion changes nothing in the UI.
                return;
            }
            else if (packetName.Contains(nameof(LeAdvertisingReport)))
            {
                // Legacy advertising reports are read by field position: 3 is the address type, 4
                // the address and 7 the RSSI as ValueNote. The address type stays 0 if it does not
                // parse. Rows go through the same queue as extended reports.
                string bdAddress = packet.Info.FieldInfoList[4].Value.ToString();
                if (LEFilterAddress.Select((octet, i) => octet == FilterWildcard || octet == bdAddress.Substring(i * 2, 2)).All(eq => eq))
                {
                    string rssi = packet.Info.FieldInfoList[7].ValueNote.ToString();
                    ListViewItem listViewItem = new ListViewItem();
                    listViewItem.ImageIndex = (int)ImageIndexPrefix.Bluetooth;
                    listViewItem.Text = bdAddress;
                    listViewItem.SubItems.Add(rssi);
                    listViewItem.SubItems.Add("");
                    uint addrtype = 0;
                    uint.TryParse(packet.Info.FieldInfoList[3].Value.ToString(), NumberStyles.HexNumber, null, out addrtype);
                    leRemoteInfo ledata;
                    ledata.addrType = addrtype;
                    ledata.remoteDeviceItem = listViewItem;
                    ledata.rssi = rssi;

                    lock(leRemoteDeviceQueue)
                    {
                        leRemoteDeviceQueue.Enqueue(ledata);
                    }
                    updateDeviceListEvent.Set();
                }
                return;
            }
            else if (packetName.Contains(nameof(SynchronousConnectionCompleteEvent)))
            {
                int connectionStatus = -1;
                int.TryParse(packet.Info.FieldInfoList[0].Value, NumberStyles.HexNumber, null, out connectionStatus);
                if (connectionStatus == 0)
                {
                    // Fields used: 0 status, 1 handle, 2 address. The handle and the address are
                    // also handed to the SCO over HCI control.
                    SynchronousConnectionCompleteEvent.UserFieldsWrapper.LinkTypeEnum linkType = ((SynchronousConnectionCompleteEvent)packet).UserFields.GetLinkTypeAsLinkTypeEnum();

                    int connectionHandle = 0;
                    int.TryParse(packet.Info.FieldInfoList[1].Value, NumberStyles.HexNumber, null, out connectionHandle);
                    scoOverHciUserControl.CurrentSCOConnectionHandler = connectionHandle;

                    string btRemoteBDAddress = packet.Info.FieldInfoList[2].Value;
                    scoOverHciUserControl.RemoteBDAddress = btRemoteBDAddress;

                    // Get correspondent ESCO Packet Type
                    EnhancedSynchronousPacketTypeEnumCollection enhancedSynchronousType = EnhancedSynchronousPacketTypeInfo.ValueToEnhancedSynchronousPacketType(currentBTPacketType);
                    BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceSCOConnectionHandler(btRemoteBDAddress, connectionHandle, enhancedSynchronousType);

                    // Update Remote SCO Device List
                    ListViewItem listViewItem = new ListViewItem();
                    // Only the link type listed here is labelled SCO; every other link type is
                    // labelled ESCO. Tag mirrors Text, and the row is added under the remote
                    // address with the handle in X4 format.
                    if (linkType == SynchronousConnectionCompleteEvent.UserFieldsWrapper.LinkTypeEnum.SCO_eSCO_airmode_is_HV__conn_complete_for_Audio_connection_or_CVSD__conn_complete_for_data_connection)
                    {
                        listViewItem.Text = "SCO";
                        listViewItem.Tag = "SCO";
                    }
                    else
                    {
                        listViewItem.Text = "ESCO";
                        listViewItem.Tag = "ESCO";
                    }
                    listViewItem.SubItems.Add(connectionHandle.ToString("X4"));
                    UpdateBTSCODeviceListView(btRemoteBDAddress, listViewItem);
                }
                return;
            }
            else if (packetName.Contains(nameof(ConnectionPacketTypeChangeEvent)))
            {
                // Fields used: 0 status, 1 handle, 2 new packet type bits.
                int connectionStatus = -1;
                int.TryParse(packet.Info.FieldInfoList[0].Value, NumberStyles.HexNumber, null, out connectionStatus);
                if (connectionStatus == 0)
                {
                    int connectionHandle = 0;
                    int.TryParse(packet.Info.FieldInfoList[1].Value, NumberStyles.HexNumber, null, out connectionHandle);
                    int packetType = 0;
                    int.TryParse(packet.Info.FieldInfoList[2].Value, NumberStyles.HexNumber, null, out packetType);
                    // The handle is tried first as an ACL handle, whose record gets
                    // per-packet-type flags. It is then tried as an SCO handle, whose stored
                    // synchronous packet type is replaced.
                    string btRemoteBDAddress = BTLERemoteDeviceInfoList.GetBTRemoteDeviceBDAddressByConnectionHandler(connectionHandle);
                    if (null != btRemoteBDAddress)
                    {
                        BTLERemoteDeviceInfo.BTRemoteDeviceInfo btRemoteDeviceInfo;
                        if (BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceInfoByBDAddress(btRemoteBDAddress, out btRemoteDeviceInfo))
                        {
                            // The DM and DH flags are true when their may-be-used bit is set. The
                            // 2-DH and 3-DH flags are true when their may-not-be-used bit is
                            // clear. So a value with only the 2-DH1 bit set gives twoDH1enable
                            // false, every other 2-DH and 3-DH flag true, and every DM and DH flag
                            // false.
                            AclPacketTypeEnumCollection pt = AclPacketTypeInfo.ValueToAclPacketType((uint)packetType);
                            btRemoteDeviceInfo.dm1enable = pt.Dm1MayBeUsed == AssertBitEnum.Set;
                            btRemoteDeviceInfo.dh1enable = pt.Dh1MayBeUsed == AssertBitEnum.Set;
                            btRemoteDeviceInfo.dm3enable = pt.Dm3MayBeUsed == AssertBitEnum.Set;
                            btRemoteDeviceInfo.dh3enable = pt.Dh3MayBeUsed == AssertBitEnum.Set;
                            btRemoteDeviceInfo.dm5enable = pt.Dm5MayBeUsed == AssertBitEnum.Set;
                            btRemoteDeviceInfo.dh5enable = pt.Dh5MayBeUsed == AssertBitEnum.Set;
                            btRemoteDeviceInfo.twoDH1enable = pt.TwoDh1MayNotBeUsed == AssertBitEnum.Not_Set;
                            btRemoteDeviceInfo.threeDH1enable = pt.ThreeDh1MayNotBeUsed == AssertBitEnum.Not_Set;
                            btRemoteDeviceInfo.twoDH3enable = pt.TwoDh3MayNotBeUsed == AssertBitEnum.Not_Set;
                            btRemoteDeviceInfo.threeDH3enable = pt.ThreeDh3MayNotBeUsed == AssertBitEnum.Not_Set;
                            btRemoteDeviceInfo.twoDH5enable = pt.TwoDh5MayNotBeUsed == AssertBitEnum.Not_Set;
                            btRemoteDeviceInfo.threeDH5enable = pt.ThreeDh5MayNotBeUsed == AssertBitEnum.Not_Set;

                            // The changed record is passed back to UpdateBTRemoteDeviceList so
                            // that the new flags are stored.
                            BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceList(btRemoteDeviceInfo);
                        }
                    }
                    else
                    {
                        btRemoteBDAddress = BTLERemoteDeviceInfoList.GetBTRemoteDeviceBDAddressByScoConnectionHandler(connectionHandle);
                        if (null != btRemoteBDAddress)
                        {
                            SynchronousPacketTypeEnumCollection pt = SynchronousPacketTypeInfo.ValueToSynchronousPacketType((uint)packetType);
                            BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceSCOConnectionHandler(btRemoteBDAddress, connectionHandle, pt);
                        }
                    }
                }
                return;
            }
            else if (packetName.Contains(nameof(ConnectionRequest)))
            {
                // Field 2 is the link type (1 ACL, 0 SCO, 2 eSCO) and field 0 is the address.
                // Requests are answered only while autoAcceptConnectionRequest is on; otherwise
                // this branch does nothing.
                int linkType = 1;
                int.TryParse(packet.Info.FieldInfoList[2].Value, NumberStyles.HexNumber, null, out linkType);

                if (autoAcceptConnectionRequest)
                {
                    if (linkType == 1)
                    {
                        string bdAddress = packet.Info.FieldInfoList[0].Value.ToString();
                        bool performMSswitch = false;
                        // A per-device role switch setting takes precedence. A device with no such
                        // setting first receives the local default options and then uses
                        // lmPerformMSswitch.
                        if (!BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceLMPerformMSSwitchByBDAddress(bdAddress, out performMSswitch))
                        {
                            UpdateBTRemoteDeviceInfoWithLocalHostDefaultOptions(bdAddress);
                            performMSswitch = lmPerformMSswitch;
                        }

                        AcceptConnectRequestHandler(bdAddress, performMSswitch);
                        // The role is stored before the connection completes and follows the
                        // switch choice: with a switch the peer is recorded as S, without one as
                        // M. The connection-request flag set next makes the ConnectionComplete
                        // branch send its follow-up commands.
                        BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceRoleByBDAddress(bdAddress, performMSswitch ? "S" : "M");
                        BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceConnectionRequestByBDAddress(bdAddress, true);
                    }
                    else if (linkType == 0)
                    {
                        string bdAddress = packet.Info.FieldInfoList[0].Value.ToString();
                        AcceptConnectRequestHandler(bdAddress, false);
                    }
                    else if (linkType == 2)
                    {
                        string bdAddress = packet.Info.FieldInfoList[0].Value.ToString();
                        // eSCO requests are accepted with the enhanced synchronous handler when
                        // useEnhancedParameters is set, and with the plain eSCO handler otherwise.
                        if (useEnhancedParameters)
                        {
                            AcceptEnhancedSynchronousRequestHandler(bdAddress);
                        }
                        else
                        {
                            AcceptESCOConnectRequestHandler(bdAddress);
                        }
                    }
                }

                return;
            }
            else if (packetName.Contains(nameof(HciModeChange)))
            {
                int status = -1;
                int.TryParse(packet.Info.FieldInfoList[0].Value, out status);
                if (status == 0)
                {
                    int connectionHandle = 0;
                    int.TryParse(packet.Info.FieldInfoList[1].Value, NumberStyles.HexNumber, null, out connectionHandle);

                    // Mode changes are tracked only for BR/EDR ACL handles; other handles change
                    // nothing.
                    string btRemoteBDAddress = BTLERemoteDeviceInfoList.GetBTRemoteDeviceBDAddressByConnectionHandler(connectionHandle);
                    if (null != btRemoteBDAddress)
                    {
                        int currentMode = -1;
                        int.TryParse(packet.Info.FieldInfoList[2].Value, NumberStyles.HexNumber, null, out currentMode);
                        // The mode is stored even when it is not one of the four listed values,
                        // but the list view changes only for active, hold, sniff or park.
                        BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceHCIModeByBDAddress(btRemoteBDAddress, (HciModeChange.UserFieldsWrapper.CurrentModeEnum)currentMode);

                        switch ((HciModeChange.UserFieldsWrapper.CurrentModeEnum)currentMode)
                        {
                            case (HciModeChange.UserFieldsWrapper.CurrentModeEnum.Active_Mode):
                                UpdateBTDeviceConnectionModeListView(btRemoteBDAddress, HciModeChange.UserFieldsWrapper.CurrentModeEnum.Active_Mode);
                                break;

                            case (HciModeChange.UserFieldsWrapper.CurrentModeEnum.Hold_Mode):
                                UpdateBTDeviceConnectionModeListView(btRemoteBDAddress, HciModeChange.UserFieldsWrapper.CurrentModeEnum.Hold_Mode);
                                break;

                            case (HciModeChange.UserFieldsWrapper.CurrentModeEnum.Sniff_Mode):
                                UpdateBTDeviceConnectionModeListView(btRemoteBDAddress, HciModeChange.UserFieldsWrapper.CurrentModeEnum.Sniff_Mode);
                                break;

                            case (HciModeChange.UserFieldsWrapper.CurrentModeEnum.Park_State):
                                UpdateBTDeviceConnectionModeListView(btRemoteBDAddress, HciModeChange.UserFieldsWrapper.CurrentModeEnum.Park_State);
                                break;

                            default:
                                // NOP
                                break;
                        }
                    }
                }
                return;
            }
            else if (packetName.Contains(nameof(RoleChange)))
            {
                int status = -1;
                int.TryParse(packet.Info.FieldInfoList[0].Value, NumberStyles.HexNumber, null, out status);
                if (status == 0)
                {
                    // Field 1 is the address and field 2 the new local role. The record and the
                    // row both get the opposite letter: S when the local side is master, M when it
                    // is slave. Any other value changes nothing.
                    string bdAddress = packet.Info.FieldInfoList[1].Value;

                    int newRole = -1;
                    int.TryParse(packet.Info.FieldInfoList[2].Value, NumberStyles.HexNumber, null, out newRole);
                    switch ((RoleChange.UserFieldsWrapper.NewRoleEnum)newRole)
                    {
                        case (RoleChange.UserFieldsWrapper.NewRoleEnum.Currently_the_Master_for_specified_BD_ADDR):
                            BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceRoleByBDAddress(bdAddress, "S");
                            UpdateBTDeviceConnectionRole(bdAddress, "S");
                            break;

                        case (RoleChange.UserFieldsWrapper.NewRoleEnum.Currently_the_Slave_for_specified_BD_ADDR):
                            BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceRoleByBDAddress(bdAddress, "M");
                            UpdateBTDeviceConnectionRole(bdAddress, "M");
                            break;

                        default:
                            // NOP
                            break;
                    }
                }
                return;
            }
            else if (packetName.Contains(nameof(CommandCompleteForLeSetAdvertiseEnabled)))
            {
                // Advertising enable is tracked in two steps. When the command itself passes
                // through, the branch below turns on a notification, so the matching command
                // complete is routed back to this method. When that complete arrives here, the
                // notification is turned off again, and the advertising check is set only if the
                // status check passes.
                specificPacketNotifier.SetPacketNotification(typeof(CommandCompleteForLeSetAdvertiseEnabled), generalPacketParserForUIUpdates, false);
                if (CheckStatusForPacket(packet, packetName.ToString()))
                {
                    SetAdvertiseToolStripMenuItemCheck(true);
                }
                return;
            }
            else if (packetName.Contains(nameof(LeSetAdvertiseEnabled)))
            {
                // The requested state is kept in the menu item's Tag until the command complete
                // arrives.
                specificPacketNotifier.SetPacketNotification(typeof(CommandCompleteForLeSetAdvertiseEnabled), generalPacketParserForUIUpdates, true);
                int enable = -1;
                int.TryParse(packet.Info.FieldInfoList[0].Value, NumberStyles.HexNumber, null, out enable);
                // Tag holds true only for an enable value of 1; any other value stores false.
                advertiseToolStripMenuItem.Tag = (enable == 1) ? true : false;
                return;
            }
            else if (packetName.Contains(nameof(CommandCompleteForLeSetExtendedAdvertisingEnable)))
            {
                // Extended advertising follows the same two-step pattern. In the command branch
                // below, the enable value is read from the typed UserFields instead of field 0.
                specificPacketNotifier.SetPacketNotification(typeof(CommandCompleteForLeSetExtendedAdvertisingEnable), generalPacketParserForUIUpdates, false);
                if (CheckStatusForPacket(packet, packetName.ToString()))
                {
                    SetAdvertiseToolStripMenuItemCheck(true);
                }
                return;
            }
            else if (packetName.Contains(nameof(LeSetExtendedAdvertisingEnable)))
            {
                specificPacketNotifier.SetPacketNotification(typeof(CommandCompleteForLeSetExtendedAdvertisingEnable), generalPacketParserForUIUpdates, true);
                uint enable = ((LeSetExtendedAdvertisingEnable)packet).UserFields.Enable;
                advertiseToolStripMenuItem.Tag = (enable == 1) ? true : false;
                return;
            }
            else if (packetName.Contains(nameof(CommandCompleteForLeSetScanEnabled)))
            {
                // Scan enable, legacy and extended, follows the same two-step pattern, with the
                // requested state kept in scanToolStripMenuItem.Tag. SetScanToolStripMenuItemCheck
                // runs only after a successful status check.
                specificPacketNotifier.SetPacketNotification(typeof(CommandCompleteForLeSetScanEnabled), generalPacketParserForUIUpdates, false);
                if (CheckStatusForPacket(packet, packetName.ToString()))
                {
                    SetScanToolStripMenuItemCheck();
                }
                return;
            }
            else if (packetName.Contains(nameof(LeSetScanEnabled)))
            {
                specificPacketNotifier.SetPacketNotification(typeof(CommandCompleteForLeSetScanEnabled), generalPacketParserForUIUpdates, true);
                int enable = -1;
                int.TryParse(packet.Info.FieldInfoList[0].Value, NumberStyles.HexNumber, null, out enable);
                scanToolStripMenuItem.Tag = (enable == 1) ? true : false;

                return;
            }
            else if (packetName.Contains(nameof(CommandCompleteForLeSetExtendedScanEnable)))
            {
                specificPacketNotifier.SetPacketNotification(typeof(CommandCompleteForLeSetExtendedScanEnable), generalPacketParserForUIUpdates, false);
                if (CheckStatusForPacket(packet, packetName.ToString()))
                {
                    SetScanToolStripMenuItemCheck();
                }
                return;
            }
            else if (packetName.Contains(nameof(LeSetExtendedScanEnable)))
            {
                specificPacketNotifier.SetPacketNotification(typeof(CommandCompleteForLeSetExtendedScanEnable), generalPacketParserForUIUpdates, true);
                uint enable = ((LeSetExtendedScanEnable)packet).UserFields.Enable;
                scanToolStripMenuItem.Tag = (enable == 1) ? true : false;

                return;
            }
            else if (packetName.Contains(nameof(LeLongTermKeyRequestEvent)))
            {
                // A handle that does not parse ends the branch without sending any reply.
                int connectionHandle = 0;
                if (!int.TryParse(packet.Info.FieldInfoList[1].Value, NumberStyles.HexNumber, null, out connectionHandle))
                {
                    return;
                }

                string bdAddress;
                string linkKey;
                string btConState;
                bool useLinkKey;

                // For a device with a per-device record, its use flag chooses between a reply with
                // a key and a negative reply. With no record, PositiveAutoReply decides, and the
                // key comes from LELinkKey. Every reply is queued and signalled through
                // sendPacketEvent.
                if (BTLERemoteDeviceInfoList.CheckAndGetLERemoteDeviceLinkKeyByConnectionHandle(connectionHandle, out bdAddress, out linkKey, out btConState, out useLinkKey))
                {
                    if (useLinkKey)
                    {
                        LeLongTermKeyRequestReply leLongTermReply = new LeLongTermKeyRequestReply();
                        leLongTermReply.UserFields.ConnectionHandle = (uint)connectionHandle;
                        var encryptionKey = SELSATRO.Framework.Conversions.HexStringToByteArray(bdAddress)
                                        .Select((b, i) => leLongTermReply.UserFields.LongTermKeyList[i] = b);
                        // Select is lazy, so the assignments into LongTermKeyList inside it run
                        // only when Count enumerates the sequence. Without this call the reply
                        // would be queued with the key list left unfilled.
                        encryptionKey.Count();
                        txPacketQueue.Enqueue(leLongTermReply);
                        sendPacketEvent.Set();
                    }
                    else
                    {
                        LeLongTermKeyRequestNegativeReply leLongTermColorReply = new LeLongTermKeyRequestNegativeReply();
                        leLongTermColorReply.UserFields.ConnectionHandle = (uint)connectionHandle;
                        txPacketQueue.Enqueue(leLongTermColorReply);
                        sendPacketEvent.Set();
                    }
                }
                else
                {
                    if (PositiveAutoReply)
                    {
                        LeLongTermKeyRequestReply leLongTermReply = new LeLongTermKeyRequestReply();
                        leLongTermReply.UserFields.ConnectionHandle = (uint)connectionHandle;
                        var encryptionKey = SELSATRO.Framework.Conversions.HexStringToByteArray(LELinkKey)
                                        .Select((b, i) => leLongTermReply.UserFields.LongTermKeyList[i] = b);
                        // Count again forces the deferred Select, so every converted byte from
                        // LELinkKey is written into LongTermKeyList before the reply is queued.
                        encryptionKey.Count();
                        txPacketQueue.Enqueue(leLongTermReply);
                        sendPacketEvent.Set();
                    }
                    else
                    {
                        LeLongTermKeyRequestNegativeReply leLongTermColorReply = new LeLongTermKeyRequestNegativeReply();
                        leLongTermColorReply.UserFields.ConnectionHandle = (uint)connectionHandle;
                        txPacketQueue.Enqueue(leLongTermColorReply);
                        sendPacketEvent.Set();
                    }
                }
            }
            else if (packetName.Contains(nameof(CommandCompleteForReadRssi)))
            {
                int status = -1;

                // A packet with no fields is ignored.
                if (packet.Info.FieldInfoList.Count < 1)
                {
                    return;
                }

                // Fields are found by parameter name rather than by position. Only the first
                // Status field is used: the outer loop breaks after handling it, and it also
                // breaks when the status does not parse or is not 0.
                foreach (PacketFieldInfo packetFieldInfo in packet.Info.FieldInfoList)
                {
                    if (packetFieldInfo.ParameterName == "Status")
                    {
                        if (!int.TryParse(packetFieldInfo.Value, NumberStyles.HexNumber, null, out status))
                        {
                            break;
                        }

                        int connectionHandle = 0;
                          
                        string rssi = "";


                        if (status != 0)
                        {
                            break;
                        }

                        // The RSSI is taken as the display text (ValueNote) of the first field
                        // named RSSI; it stays empty if there is no such field.
                        foreach (PacketFieldInfo rssiPacketFieldInfo in packet.Info.FieldInfoList)
                        {
                            if (rssiPacketFieldInfo.ParameterName == "RSSI")
                            {
                                rssi = rssiPacketFieldInfo.ValueNote;
                                break;
                            }
                        }

                        foreach (PacketFieldInfo handlePacketFieldInfo in packet.Info.FieldInfoList)
                        {
                            if (handlePacketFieldInfo.ParameterName == "Handle")
                            {
                                if (!int.TryParse(handlePacketFieldInfo.Value.ToString(), NumberStyles.HexNumber, null, out connectionHandle))
                                {
                                    // A handle that does not parse is replaced with -999 before
                                    // the lookup.
                                    connectionHandle = -999;
                                }
                                break;
                            }
                        }

                        string BDAddress = "";
                        // UpdateLERemoteDeviceListRSSI returns the address of the LE device whose
                        // handle matched. An empty address means no device matched, and the list
                        // view is left alone.
                        BTLERemoteDeviceInfoList.UpdateLERemoteDeviceListRSSI(connectionHandle, rssi, out BDAddress);

                        if (BDAddress != "")
                        {
                            UpdateLEDeviceConnectionRSSI(BDAddress, true, rssi);
                        }
                        break;
                    }

                }
                return;
            }
            else if (packetName.Contains(nameof(LinkKeyRequest)))
            {
                bool linkKeyExists;
                string linkKey;
                // There are three outcomes. A stored record with a key gets a reply with that key;
                // a stored record without a key gets a negative reply; an unknown address gets a
                // reply with LinkKey only when LevelAuthenticationEnable is true. Field 0 is the
                // address, converted as base 16 into the reply.
                if (BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceLinkKeyByBDAddress(packet.Info.FieldInfoList[0].Value, out linkKeyExists, out linkKey))
                {
                    if (linkKeyExists)
                    {
                        LinkKeyRequestReply linkKeyReply = new LinkKeyRequestReply();
                        linkKeyReply.UserFields.BdAddress = Convert.ToUInt64(packet.Info.FieldInfoList[0].Value, 16);

                        // Each key entry comes from two hex characters: entry i uses characters 2i
                        // and 2i+1, so entry 3 is read from characters 6 and 7. The key string
                        // therefore needs twice as many characters as LinkKeyList has entries.
                        for (int i = 0; i < linkKeyReply.UserFields.LinkKeyList.Count; ++i)
                        {
                            linkKeyReply.UserFields.LinkKeyList[i] = Convert.ToUInt32(linkKey.Substring(i * 2, 2), 16);
                        }

                        txPacketQueue.Enqueue(linkKeyReply);
                        sendPacketEvent.Set();
                    }
                    else
                    {
                        LinkKeyRequestNegativeReply linkKeyNegativeReply = new LinkKeyRequestNegativeReply();
                        linkKeyNegativeReply.UserFields.BdAddress = Convert.ToUInt64(packet.Info.FieldInfoList[0].Value, 16);

                        txPacketQueue.Enqueue(linkKeyNegativeReply);
                        sendPacketEvent.Set();
                    }
                }
                else
                {
                    // Without a per-device record, the global LinkKey string is used, with the
                    // same two-characters-per-entry layout.
                    if (LevelAuthenticationEnable == true)
                    {
                        LinkKeyRequestReply linkKeyReply = new LinkKeyRequestReply();
                        linkKeyReply.UserFields.BdAddress = Convert.ToUInt64(packet.Info.FieldInfoList[0].Value, 16);

                        for (int i = 0; i < linkKeyReply.UserFields.LinkKeyList.Count; ++i)
                        {
                            linkKeyReply.UserFields.LinkKeyList[i] = Convert.ToUInt32(LinkKey.Substring(i * 2, 2), 16);
                        }

                        txPacketQueue.Enqueue(linkKeyReply);
                        sendPacketEvent.Set();
                    }
                    else
                    {
                        LinkKeyRequestNegativeReply linkKeyNegativeReply = new LinkKeyRequestNegativeReply();
                        linkKeyNegativeReply.UserFields.BdAddress = Convert.ToUInt64(packet.Info.FieldInfoList[0].Value, 16);

                        txPacketQueue.Enqueue(linkKeyNegativeReply);
                        sendPacketEvent.Set();
                    }
                }
                return;
            }
            else if (packetName.Contains(nameof(PinCodeRequest)))
            {
                bool bUsePinCode = false;
                string pinCode = "";

                // This has the same three outcomes as the link key request. The stored pin code is
                // used when there is a record, and the global PinCode is used when there is none
                // and LevelPairingEnable is true.
                if (BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDevicePinCodeByBDAddress(packet.Info.FieldInfoList[0].Value, out bUsePinCode, out pinCode))
                {
                    if (bUsePinCode)
                    {
                        PinCodeRequestReply pinCodeReply = new PinCodeRequestReply();
                        pinCodeReply.UserFields.BdAddress = Convert.ToUInt64(packet.Info.FieldInfoList[0].Value, 16);
                        // The pin is held as hex, two characters per byte, so its length is half
                        // the string length. For example, 0A0B0C0D gives PinCodeLength 4 and the
                        // entries 0x0A, 0x0B, 0x0C and 0x0D.
                        pinCodeReply.UserFields.PinCodeLength = (uint)pinCode.Length / 2;
                        for (int i = 0; i < pinCodeReply.UserFields.PinCodeLength; ++i)
                        {
                            pinCodeReply.UserFields.PinCodeList[i] = Convert.ToUInt32(pinCode.Substring(i * 2, 2), 16);
                        }

                        txPacketQueue.Enqueue(pinCodeReply);
                        sendPacketEvent.Set();
                    }
                    else
                    {
                        PinCodeRequestNegativeReply pinCodeNegativeReply = new PinCodeRequestNegativeReply();
                        pinCodeNegativeReply.UserFields.BdAddress = Convert.ToUInt64(packet.Info.FieldInfoList[0].Value, 16);

                        txPacketQueue.Enqueue(pinCodeNegativeReply);
                        sendPacketEvent.Set();
                    }
                }
                else
                {
                    if (LevelPairingEnable == true)
                    {
                        PinCodeRequestReply pinCodeReply = new PinCodeRequestReply();
                        pinCodeReply.UserFields.BdAddress = Convert.ToUInt64(packet.Info.FieldInfoList[0].Value, 16);
                        pinCodeReply.UserFields.PinCodeLength = (uint)PinCode.Length / 2;
                        for (int i = 0; i < pinCodeReply.UserFields.PinCodeLength; ++i)
                        {
                            pinCodeReply.UserFields.PinCodeList[i] = Convert.ToUInt32(PinCode.Substring(i * 2, 2), 16);
                        }

                        txPacketQueue.Enqueue(pinCodeReply);
                        sendPacketEvent.Set();
                    }
                    else
                    {
                        PinCodeRequestNegativeReply pinCodeNegativeReply = new PinCodeRequestNegativeReply();
                        pinCodeNegativeReply.UserFields.BdAddress = Convert.ToUInt64(packet.Info.FieldInfoList[0].Value, 16);

                        txPacketQueue.Enqueue(pinCodeNegativeReply);
                        sendPacketEvent.Set();
                    }
                }
                return;
            }
            else if (packetName.Contains(nameof(IoCapabilityRequest)))
            {
                // User can set other IO capability here by either BD_ADDR-Free or per BD_ADDR
                IoCapabilityRequestReply ioCapabilityRequestReply = new IoCapabilityRequestReply();
                // A reply is always sent, addressed to the device in field 0, converted as base
                // 16.
                ioCapabilityRequestReply.UserFields.BdAddr = Convert.ToUInt64(packet.Info.FieldInfoList[0].Value, 16);

                IoCapabilityEnum ioCapabilityPerBDAddr;
                bool outOfBandDataPresentPerBDAddr;
                bool authenticationRequirementsPerBDAddr;

                // The per-address IO capability, OOB flag and authentication flag take precedence.
                // Otherwise the local IOCapability, OutOfBandDataPresent and
                // AuthenticationRequirements are used. Both bools are sent as 1 or 0.
                if (BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceIOCapabilityByBDAddress(packet.Info.FieldInfoList[0].Value, out ioCapabilityPerBDAddr, out outOfBandDataPresentPerBDAddr, out authenticationRequirementsPerBDAddr))
                {
                    ioCapabilityRequestReply.UserFields.SetIoCapabilityAsIoCapabilityEnum(ioCapabilityPerBDAddr);
                    ioCapabilityRequestReply.UserFields.OobDataPresent = (uint)(outOfBandDataPresentPerBDAddr ? 1 : 0);
                    ioCapabilityRequestReply.UserFields.AuthenticationRequirements = (uint)(authenticationRequirementsPerBDAddr ? 1 : 0);
                }
                else
                {
                    ioCapabilityRequestReply.UserFields.SetIoCapabilityAsIoCapabilityEnum(IOCapability);
                    ioCapabilityRequestReply.UserFields.OobDataPresent = (uint)(OutOfBandDataPresent ? 1 : 0);
                    ioCapabilityRequestReply.UserFields.AuthenticationRequirements = (uint)(AuthenticationRequirements ? 1 : 0);
                }

                txPacketQueue.Enqueue(ioCapabilityRequestReply);
                sendPacketEvent.Set();
                return;
            }
            else if (packetName.Contains(nameof(IoCapabilityResponse)))
            {
                // The peer's IO capability from field 1 is stored against the address in field 0;
                // no reply is sent.
                IoCapabilityEnum ioCapability = IoCapabilityInfo.ValueToIoCapability(Convert.ToUInt32(packet.Info.FieldInfoList[1].Value));
                BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceIOCapability(packet.Info.FieldInfoList[0].Value, ioCapability);
                return;
            }
            else if (packetName.Contains(nameof(UserConfirmationRequest)))
            {
                bool autoConfirmationRequest;

                // A per-device auto-confirm setting takes precedence. Otherwise
                // ConfirmationRequestReply chooses between a positive and a negative reply.
                if (BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceConfirmationRequestReplyByBDAddress(packet.Info.FieldInfoList[0].Value, out autoConfirmationRequest))
                {
                    if (autoConfirmationRequest == true)
                    {
                        UserConfirmationRequestReply userConfirmationRequestReply = new UserConfirmationRequestReply();
                        userConfirmationRequestReply.UserFields.BdAddr = Convert.ToUInt64(packet.Info.FieldInfoList[0].Value, 16);
                        txPacketQueue.Enqueue(userConfirmationRequestReply);
                        sendPacketEvent.Set();
                    }
                    else
                    {
                        UserConfirmationRequestNegativeReply userConfirmationRequestNegativeReply = new UserConfirmationRequestNegativeReply();
                        userConfirmationRequestNegativeReply.UserFields.BdAddr = Convert.ToUInt64(packet.Info.FieldInfoList[0].Value, 16);
                        txPacketQueue.Enqueue(userConfirmationRequestNegativeReply);
                        sendPacketEvent.Set();
                    }
                }
                else
                {
                    if (ConfirmationRequestReply == true)
                    {
                        UserConfirmationRequestReply userConfirmationRequestReply = new UserConfirmationRequestReply();
                        userConfirmationRequestReply.UserFields.BdAddr = Convert.ToUInt64(packet.Info.FieldInfoList[0].Value, 16);
                        txPacketQueue.Enqueue(userConfirmationRequestReply);
                        sendPacketEvent.Set();
                    }
                    else
                    {
                        UserConfirmationRequestNegativeReply userConfirmationRequestNegativeReply = new UserConfirmationRequestNegativeReply();
                        userConfirmationRequestNegativeReply.UserFields.BdAddr = Convert.ToUInt64(packet.Info.FieldInfoList[0].Value, 16);
                        txPacketQueue.Enqueue(userConfirmationRequestNegativeReply);
                        sendPacketEvent.Set();
                    }
                }
                return;
            }
            else if (packetName.Contains(nameof(UserPasskeyRequest)))
            {
                bool autoPasskeyReply;

                // A positive answer is not queued here: SendPasskey on the worker thread handles
                // it for the address. A negative reply is queued as usual. The per-device setting
                // is checked first, and PasskeyRequestReply is used otherwise.
                if (BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDevicePasskeyRequestReplyByBDAddress(packet.Info.FieldInfoList[0].Value, out autoPasskeyReply))
                {
                    if (autoPasskeyReply == true)
                    {
                        btMainWorkerThread.SendPasskey(Convert.ToUInt64(packet.Info.FieldInfoList[0].Value, 16));
                    }
                    else
                    {
                        UserPasskeyRequestNegativeReply userPasskeyRequestNegativeReply = new UserPasskeyRequestNegativeReply();
                        userPasskeyRequestNegativeReply.UserFields.BdAddr = Convert.ToUInt64(packet.Info.FieldInfoList[0].Value, 16);
                        txPacketQueue.Enqueue(userPasskeyRequestNegativeReply);
                        sendPacketEvent.Set();
                    }
                }
                else
                {

                    if (PasskeyRequestReply == true)
                    {
                        btMainWorkerThread.SendPasskey(Convert.ToUInt64(packet.Info.FieldInfoList[0].Value, 16));
                    }
                    else
                    {
                        UserPasskeyRequestNegativeReply userPasskeyRequestNegativeReply = new UserPasskeyRequestNegativeReply();
                        userPasskeyRequestNegativeReply.UserFields.BdAddr = Convert.ToUInt64(packet.Info.FieldInfoList[0].Value, 16);
                        txPacketQueue.Enqueue(userPasskeyRequestNegativeReply);
                        sendPacketEvent.Set();
                    }
                }
                return;
            }
            else if (packetName.Contains(nameof(UserPasskeyNotification)))
            {
                // The passkey in field 1 is parsed as hex and kept in BTMainWorkerThread.Passkey;
                // no reply is sent.
                BTMainWorkerThread.Passkey = Convert.ToUInt32(packet.Info.FieldInfoList[1].Value, 16);
                return;
            }
            else if (packetName.Contains(nameof(RemoteOobDataRequest)))
            {
                RemoteOobDataRequestReply remoteOobDataRequestReply = new RemoteOobDataRequestReply();
                remoteOobDataRequestReply.UserFields.BdAddr = Convert.ToUInt64(packet.Info.FieldInfoList[0].Value, 16);

                string sCurrentOOBC;
                string sCurrentOOBR;
                // C and R have 16 entries each, two hex characters per entry, so each string must
                // hold at least 32 characters. Per-device values are used when stored, and OOBC
                // and OOBR otherwise.
                if (BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceOOBDataByBDAddress(packet.Info.FieldInfoList[0].Value, out sCurrentOOBC, out sCurrentOOBR))
                {
                    for (int i = 0; i < 16; ++i)
                    {
                        remoteOobDataRequestReply.UserFields.CList[i] = Convert.ToUInt32(sCurrentOOBC.Substring(i * 2, 2), 16);
                        remoteOobDataRequestReply.UserFields.RList[i] = Convert.ToUInt32(sCurrentOOBR.Substring(i * 2, 2), 16);
                    }
                }
                else
                {
                    for (int i = 0; i < 16; ++i)
                    {
                        remoteOobDataRequestReply.UserFields.CList[i] = Convert.ToUInt32(OOBC.Substring(i * 2, 2), 16);
                        remoteOobDataRequestReply.UserFields.RList[i] = Convert.ToUInt32(OOBR.Substring(i * 2, 2), 16);
                    }
                }

                txPacketQueue.Enqueue(remoteOobDataRequestReply);
                sendPacketEvent.Set();

                return;
            }
            else if (packetName.Contains(nameof(LinkKeyNotification)))
            {
                // The link key from field 1 is stored against the address in field 0.
                BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceLinkKey(packet.Info.FieldInfoList[0].Value, packet.Info.FieldInfoList[1].Value);
                return;
            }
            else if (packetName.Contains(nameof(RamDumpFragment)))
            {
                // RAM dump fragments are handed to btAPI to buffer, and a dump information event
                // goes to WriteMiniDump.
                btAPI.BufferRAMDumpFragment(packet);
                return;
            }
            else if (packetName.Contains(nameof(DumpInformationVse)))
            {
                btAPI.WriteMiniDump(packet as DumpInformationVse);
                return;
            }
            else if (packetName.Contains(nameof(CommandCompleteForReset)))
            {
                // After a controller reset, all scan and advertising buttons are unchecked, and
                // the CIG and CIS menus are cleared, with the set-CIG menu repopulated with its
                // default entries. The CIS table and the pending id are cleared, production
                // testing stops, and queued advertising rows are dropped under the queue lock.
                // Finally UpdateBTDeviceListView is called with null, both remote device lists are
                // cleared, and file data transfer is switched off.
                toolStripButtonInquiryScan.Checked = false;
                toolStripButtonPageScan.Checked = false;
                toolStripButtonLEAdvertising.Checked = false;
                toolStripButtonLEScan.Checked = false;
                leSetCigMenuItem.DropDownItems.Clear();
                leRemoveCigMenuItem.DropDownItems.Clear();
                leRemoveCigMenuItem.Enabled = false;
                leCreateCisMenuItem.DropDownItems.Clear();
                leCreateCisMenuItem.Enabled = false;
                leDisconnectCisMenuItem.DropDownItems.Clear();
                PopulateSetCigMenuDefault(numCis);
                if (leCisInfo != null)
                {
                    leCisInfo.leCisInfoList.Clear();
                    // -1 marks no pending CIS; the set-CIG completion branch also writes it back
                    // after each completion.
                    leCisInfo.pendingCisId = -1;
                }
                prodTestUserControl.Stop();
                lock (leRemoteDeviceQueue)
                {
                    leRemoteDeviceQueue.Clear();
                }

                UpdateBTDeviceListView(null);
                BTLERemoteDeviceInfoList.ClearBTRemoteDeviceList(true);
                BTLERemoteDeviceInfoList.ClearLERemoteDeviceList(true);
                FileDataTranfer(false);
                return;
            }
            else if (packetName.Contains(nameof(LeRemoteConnectionParameterRequest)))
            {
                int handle = 0;
                // A handle that does not parse ends the branch without sending any reply.
                if (!int.TryParse(packet.Info.FieldInfoList[1].Value, NumberStyles.HexNumber, null, out handle))
                {
                    return;
                }
                uint intervalMax = 0;
                uint intervalMin = 0;
                uint latency = 0;
                uint precedesSent = 0;
                uint successorSent = 0;
                uint timeout = 0;
                bool sendThisConnUpdate;
                uint rejectReason;
                // A per-handle record decides between accepting with its own interval, latency,
                // timeout and CE length values and rejecting with its own reason. With no record,
                // connUpdateParamRequestPositiveReply chooses between the local connUpdate values
                // and connUpdateParamRejectReason.
                if (BTLERemoteDeviceInfoList.CheckAndGetLERemoteDeviceConnectionUpdateByConnectionHandle(handle, out intervalMin, out intervalMax, out timeout, out latency,
                                                                                                         out precedesSent, out successorSent, out sendThisConnUpdate, out rejectReason))
                {
                    if(sendThisConnUpdate)
                    {
                        LeRemoteConnectionParameterRequestReply reqReply = new LeRemoteConnectionParameterRequestReply();
                        reqReply.UserFields.ConnectionHandle = (uint)handle;
                        reqReply.UserFields.IntervalMax = intervalMax;
                        reqReply.UserFields.IntervalMin = intervalMin;
                        reqReply.UserFields.Latency = latency;
                        reqReply.UserFields.MaximumCeLength = successorSent;
                        reqReply.UserFields.MinimumCeLength = precedesSent;
                        reqReply.UserFields.Timeout = timeout;
                        txPacketQueue.Enqueue(reqReply);
                        sendPacketEvent.Set();
                    }
                    else
                    {
                        LeRemoteConnectionParameterRequestNegativeReply reqReply = new LeRemoteConnectionParameterRequestNegativeReply();
                        reqReply.UserFields.ConnectionHandle = (uint)handle;
                        reqReply.UserFields.Reason = rejectReason;
                        txPacketQueue.Enqueue(reqReply);
                        sendPacketEvent.Set();
                    }
                }
                else
                {
                    if (connUpdateParamRequestPositiveReply)
                    {
                        LeRemoteConnectionParameterRequestReply reqReply = new LeRemoteConnectionParameterRequestReply();
                        reqReply.UserFields.ConnectionHandle = (uint)handle;
                        reqReply.UserFields.IntervalMax = connUpdateIntervalMax;
                        reqReply.UserFields.IntervalMin = connUpdateIntervalMin;
                        reqReply.UserFields.Latency = connUpdateLatency;
                        reqReply.UserFields.MaximumCeLength = connUpdateCeLengthMax;
                        reqReply.UserFields.MinimumCeLength = connUpdateCeLengthMin;
                        reqReply.UserFields.Timeout = connUpdateTimeoutMs;
                        txPacketQueue.Enqueue(reqReply);
                        sendPacketEvent.Set();
                    }
                    else
                    {
                        LeRemoteConnectionParameterRequestNegativeReply reqReply = new LeRemoteConnectionParameterRequestNegativeReply();
                        reqReply.UserFields.ConnectionHandle = (uint)handle;
                        reqReply.UserFields.Reason = connUpdateParamRejectReason;
                        txPacketQueue.Enqueue(reqReply);
                        sendPacketEvent.Set();
                    }
                }
            }
            else if (packetName.Contains(nameof(CommandCompleteForReadBdAddr)))
            {
                CommandCompleteForReadBdAddr commandCompleteForReadBdAddr = packet as CommandCompleteForReadBdAddr;
                // The local address is formatted as 12 zero-padded hex digits, so 0x0000A1B2C3D4
                // shows as 0000A1B2C3D4. It is then placed in the title bar together with the
                // application info.
                localBDAddress = $"{commandCompleteForReadBdAddr.UserFields.BdAddr:X12}";
                TitleBarMessage = "SELSATRO-BT   Address: " + localBDAddress + localApplicationInfo;
                UpdateTitleBar();
                return;
            }
            else if (packetName.Contains(nameof(CommandCompleteForWriteScanEnable)))
            {
                // The buttons follow the scanEnable field, not the packet contents. Both scans
                // check both buttons, inquiry only checks inquiry scan, page only checks page
                // scan, and any other value unchecks both.
                if (scanEnable == WriteScanEnable.UserFieldsWrapper.ScanEnableEnum.BOTH_SCANS_ENABLED)
                {
                    toolStripButtonPageScan.Checked = true;
                    toolStripButtonInquiryScan.Checked = true;
                }
                else if (scanEnable == WriteScanEnable.UserFieldsWrapper.ScanEnableEnum.INQUIRY_SCAN_ENABLED)
                {
                    toolStripButtonPageScan.Checked = false;
                    toolStripButtonInquiryScan.Checked = true;
                }
                else if (scanEnable == WriteScanEnable.UserFieldsWrapper.ScanEnableEnum.PAGE_SCAN_ENABLED)
                {
                    toolStripButtonPageScan.Checked = true;
                    toolStripButtonInquiryScan.Checked = false;
                }
                else
                {
                    toolStripButtonPageScan.Checked = false;
                    toolStripButtonInquiryScan.Checked = false;
                }
                return;
            }
            else if (packetName.Contains(nameof(CommandCompleteForLeSetCigParametersTest)) && leCisInfo != null)
            {
                // This runs only when leCisInfo exists. On status 0, the pending CIS id is moved
                // from the set-CIG menu to the create-CIS menu, which first gets an All CIS entry
                // if it was empty. The pending id is then paired with the first returned
                // connection handle and added to the CIS table.
                CommandCompleteForLeSetCigParametersTest setCigComplete = packet as CommandCompleteForLeSetCigParametersTest;
                if (setCigComplete.UserFields.Status == 0)
                {
                    leSetCigMenuItem.DropDownItems.RemoveByKey(cisIDString + leCisInfo.pendingCisId);
                    
                    if (leSetCigMenuItem.DropDownItems.Count == 0)
                    {
                        leSetCigMenuItem.Enabled = false;
                    }
                    else
                    {
                        leSetCigMenuItem.Enabled = true;
                    }

                    leRemoveCigMenuItem.Enabled = true;

                    if(leCreateCisMenuItem.DropDownItems.Count == 0)
                    {
                        leCreateCisMenuItem.DropDownItems.Add(new ToolStripMenuItem("All CIS")
                        {
                            Name = "All CIS"
                        });
                        leCreateCisMenuItem.DropDownItems[leCreateCisMenuItem.DropDownItems.Count - 1].Click += new EventHandler(leCreateAllCis_Click);
                    }

                    // The ContainsKey check prevents a second entry, with a second Click handler,
                    // for the same CIS id.
                    if (leCreateCisMenuItem.DropDownItems.ContainsKey(cisIDString + leCisInfo.pendingCisId)==false)
                    {
                        leCreateCisMenuItem.DropDownItems.Add(new ToolStripMenuItem(cisIDString + leCisInfo.pendingCisId)
                        {
                            Name = cisIDString + leCisInfo.pendingCisId
                        });
                        leCreateCisMenuItem.DropDownItems[leCreateCisMenuItem.DropDownItems.Count - 1].Click += new EventHandler(leCreateCis_Click);
                        leCreateCisMenuItem.Enabled = true;
                    }

                    LECisInfo.LECisData cisData;
                    cisData.icoChannelID = (uint)leCisInfo.pendingCisId;
                    cisData.cisHandle = setCigComplete.UserFields.ConnectionHandlesList[0].ConnectionHandle;
                    leCisInfo.leCisInfoList.Add(cisData);
                }
                // The pending id is reset to -1 whether or not the command succeeded.
                leCisInfo.pendingCisId = -1;
                return;
            }
            else if (packetName.Contains(nameof(LeCisEstablished)) && leCisInfo != null)
            {
                LeCisEstablished cisEstablished = packet as LeCisEstablished;
                if(cisEstablished.UserFields.Status == 0)
                {
                    // On success, the new CIS handle is attached to the LE device behind
                    // currentBTConnectionHandler. The CIS then moves from the create menu to the
                    // disconnect menu, and the LE device is marked connected again.
                    BTLERemoteDeviceInfoList.UpdateLERemoteDeviceCisHandleByBTConnectionHandler(currentBTConnectionHandler, (int)cisEstablished.UserFields.ConnectionHandle);

                    string text = cisIDString + leCisInfo.LeGetCisChannelIdPerCisHandle(cisEstablished.UserFields.ConnectionHandle);
                    if (leDisconnectCisMenuItem.DropDownItems.ContainsKey(text) == false)
                    {
                        leDisconnectCisMenuItem.DropDownItems.Add(new ToolStripMenuItem(text)
                        {
                            Name = text
                        });
                        leDisconnectCisMenuItem.DropDownItems[leDisconnectCisMenuItem.DropDownItems.Count - 1].Click += new EventHandler(leDisconnectCis_Click);
                        leDisconnectCisMenuItem.Enabled = true;
                    }

                    leCreateCisMenuItem.DropDownItems.RemoveByKey(text);
                    // The first entry of the create menu is All CIS, so fewer than two entries
                    // means no individual CIS is left to create, and the menu is then emptied and
                    // disabled. For example, with All CIS and CIS 1 listed, establishing CIS 1
                    // leaves one entry, which clears the menu.
                    if(leCreateCisMenuItem.DropDownItems.Count < 2)
                    {
                        leCreateCisMenuItem.DropDownItems.Clear();
                        leCreateCisMenuItem.Enabled = false;
                    }

                    string BDAddress = BTLERemoteDeviceInfoList.GetLERemoteDeviceBDAddressByConnectionHandler(currentBTConnectionHandler);
                    UpdateBLEDeviceConnectionStatus(BDAddress, true);
                }
            }
            else if(packetName.Contains(nameof(LeCisRequest)))
            {
                // With cisAutoAccept off, the request is not answered here.
                if(cisAutoAccept)
                {
                    LeCisRequest cisRequest = packet as LeCisRequest;
                    LeAcceptCisRequest leAccCisRequest = new LeAcceptCisRequest();
                    // An accept is queued for the CIS handle, and the CIS handle is attached to
                    // the LE device found through the ACL handle in the request. The CIS id is
                    // then moved from the create menu to the disconnect menu under the usual
                    // cisIDString key.
                    leAccCisRequest._UserFields.ConnectionHandle = cisRequest.UserFields.CisConnectionHandle;
                    txPacketQueue.Enqueue(leAccCisRequest);
                    sendPacketEvent.Set();
                    BTLERemoteDeviceInfoList.UpdateLERemoteDeviceCisHandleByBTConnectionHandler((int)cisRequest.UserFields.AclConnectionHandle, (int)cisRequest.UserFields.CisConnectionHandle);

                    string text = cisIDString + cisRequest.UserFields.CisId;

                    leCreateCisMenuItem.DropDownItems.RemoveByKey(text);

                    if(leDisconnectCisMenuItem.DropDownItems.ContainsKey(text) == false)
                    {
                        leDisconnectCisMenuItem.DropDownItems.Add(new ToolStripMenuItem(text)
                        {
                            Name = text
                        });
                        leDisconnectCisMenuItem.DropDownItems[leDisconnectCisMenuItem.DropDownItems.Count - 1].Click += new EventHandler(leDisconnectCis_Click);
                        leDisconnectCisMenuItem.Enabled = true;
                    }

                    // leCisInfo is created when first needed, so the accepted CIS can be recorded
                    // with its handle and id. The disconnection branch uses that record to map the
                    // handle back to the id.
                    if (leCisInfo == null)
                    {
                        leCisInfo = new LECisInfo();
                    }
                    LECisInfo.LECisData cisData;
                    cisData.cisHandle = cisRequest.UserFields.CisConnectionHandle;
                    cisData.icoChannelID = cisRequest.UserFields.CisId;
                    leCisInfo.leCisInfoList.Add(cisData);
                }
            }
            else if (packetName.Contains(nameof(CommandCompleteForLeRemoveCig)))
            {
                // Removing the CIG restores the default set-CIG menu, disables the remove-CIG
                // menu, and clears and disables the create-CIS menu.
                PopulateSetCigMenuDefault(numCis);
                leRemoveCigMenuItem.Enabled = false;
                leCreateCisMenuItem.DropDownItems.Clear();
                leCreateCisMenuItem.Enabled = false;
                return;
            }
            else if (packetName.Contains(nameof(CommandCompleteForLeTestEnd)))
            {
                CommandCompleteForLeTestEnd commandComplete = (CommandCompleteForLeTestEnd)packet;
                // The received-packet count is updated through Invoke when the control requires
                // it, and directly otherwise, so the control is only touched on its own thread.
                Action updateUI = () =>
                {
                    leProdTestuserControl.UpdateNoOfReceivedPackets(commandComplete.UserFields.NumberOfPackets);
                };

                if (leProdTestuserControl.InvokeRequired)
                {
                    leProdTestuserControl.Invoke(updateUI);
                }
                else
                {
                    updateUI();
                }
            }
        }
        #endregion
    }
}
