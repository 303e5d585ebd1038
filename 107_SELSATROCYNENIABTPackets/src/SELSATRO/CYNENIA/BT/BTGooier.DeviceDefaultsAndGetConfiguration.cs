/*
 * Keeps the BR/EDR and LE remote-device records in step with the local host's option fields, keeps
 * the device list view consistent, counts packets for the status bar, and writes every setting
 * into the shared configuration object. The four update methods build one record from the host's
 * current settings. Where the record list already knows an address, they carry over its connection
 * state, then hand the record to BTLERemoteDeviceInfoList. The list view is split by two marker
 * rows: the local BR/EDR row at LocalBTDeviceIndex, then BR/EDR remote rows, then the local LE row
 * at LocalLEDeviceIndex, then LE remote rows. Every list view edit here runs on the control's UI
 * thread, and the caller blocks until it has finished.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT
{
    public partial class BTGooier : GooierBase, SELSATRO.Framework.IObserver<ConnectionStateChangeInfo>, IConfigurable
    {
        #region Base Modify
        /// <summary>
        /// Builds a BR/EDR record whose ACL and SCO packet types, role-switch flags, security
        /// levels, link key, PIN code and simple-pairing answers all come from the host's current
        /// settings. Fields describing the link itself come from any existing record for the
        /// address, so applying new defaults does not lose connection state.
        /// </summary>
        private void UpdateBTRemoteDeviceInfoWithLocalHostDefaultOptions(string bdAddress)
        {
            BTLERemoteDeviceInfo.BTRemoteDeviceInfo defaultBTRemoteDeviceInfo = new BTLERemoteDeviceInfo.BTRemoteDeviceInfo();

            defaultBTRemoteDeviceInfo.dm1enable = DM1enable;
            defaultBTRemoteDeviceInfo.dm3enable = DM3enable;
            defaultBTRemoteDeviceInfo.dm5enable = DM5enable;
            defaultBTRemoteDeviceInfo.dh1enable = DH1enable;
            defaultBTRemoteDeviceInfo.dh3enable = DH3enable;
            defaultBTRemoteDeviceInfo.dh5enable = DH5enable;
            defaultBTRemoteDeviceInfo.twoDH1enable = twoDH1enable;
            defaultBTRemoteDeviceInfo.twoDH3enable = twoDH3enable;
            defaultBTRemoteDeviceInfo.twoDH5enable = twoDH5enable;
            defaultBTRemoteDeviceInfo.threeDH1enable = threeDH1enable;
            defaultBTRemoteDeviceInfo.threeDH3enable = threeDH3enable;
            defaultBTRemoteDeviceInfo.threeDH5enable = threeDH5enable;
            defaultBTRemoteDeviceInfo.allowRoleSwitch = allowRoleswitch;
            defaultBTRemoteDeviceInfo.lmPerformMSswitch = lmPerformMSswitch;
            defaultBTRemoteDeviceInfo.hv1enable = HV1enable;
            defaultBTRemoteDeviceInfo.hv2enable = HV2enable;
            defaultBTRemoteDeviceInfo.hv3enable = HV3enable;
            defaultBTRemoteDeviceInfo.levelDefaultEnable = LevelDefaultEnable;
            defaultBTRemoteDeviceInfo.levelAuthenticationEnable = LevelAuthenticationEnable;
            defaultBTRemoteDeviceInfo.levelPairingEnable = LevelPairingEnable;
            defaultBTRemoteDeviceInfo.linkKeyASCIIEnable = LinkKeyASCIIEnable;
            defaultBTRemoteDeviceInfo.linkKeyHexEnable = LinkKeyHexEnable;
            defaultBTRemoteDeviceInfo.linkKey = LinkKey;
            defaultBTRemoteDeviceInfo.pinCodeASCIIEnable = PinCodeASCIIEnable;
            defaultBTRemoteDeviceInfo.pinCodeHexEnable = PinCodeHexEnable;
            defaultBTRemoteDeviceInfo.pinCode = PinCode;
            defaultBTRemoteDeviceInfo.ioCapability = IOCapability;
            defaultBTRemoteDeviceInfo.outOfBandDataPresent = OutOfBandDataPresent;
            defaultBTRemoteDeviceInfo.confirmationRequestReply = ConfirmationRequestReply;
            defaultBTRemoteDeviceInfo.passkeyRequestReply = PasskeyRequestReply;
            defaultBTRemoteDeviceInfo.authenticationRequirements = AuthenticationRequirements;
            defaultBTRemoteDeviceInfo.oobc = OOBC;
            defaultBTRemoteDeviceInfo.oobr = OOBR;

            BTLERemoteDeviceInfo.BTRemoteDeviceInfo remoteDeviceInfo;

            // A known address keeps its page scan mode, class of device, clock offset, RSSI,
            // connection handle, role, SCO connections and current mode. Only the host-side
            // options above are replaced.
            if (BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceInfoByBDAddress(bdAddress, out remoteDeviceInfo))
            {
                defaultBTRemoteDeviceInfo.bdAddress = remoteDeviceInfo.bdAddress;
                defaultBTRemoteDeviceInfo.pageScanRepMode = remoteDeviceInfo.pageScanRepMode;
                defaultBTRemoteDeviceInfo.classOfDevice = remoteDeviceInfo.classOfDevice;
                defaultBTRemoteDeviceInfo.clockOffset = remoteDeviceInfo.clockOffset;
                defaultBTRemoteDeviceInfo.clockOffsetValid = remoteDeviceInfo.clockOffsetValid;
                defaultBTRemoteDeviceInfo.RSSI = remoteDeviceInfo.RSSI;
                defaultBTRemoteDeviceInfo.connectionHandler = remoteDeviceInfo.connectionHandler;
                defaultBTRemoteDeviceInfo.MasterSlave = remoteDeviceInfo.MasterSlave;
                defaultBTRemoteDeviceInfo.askForConnectionRequest = remoteDeviceInfo.askForConnectionRequest;
                defaultBTRemoteDeviceInfo.scoConnections = remoteDeviceInfo.scoConnections;
                defaultBTRemoteDeviceInfo.currentMode = remoteDeviceInfo.currentMode;
            }
            else
            {
                // With no existing record, only the address, page scan repetition mode R1 and the
                // RSSI text "Invalid" are set. Class of device, clock offset and the connection
                // fields keep the record type's defaults.
                defaultBTRemoteDeviceInfo.bdAddress = bdAddress;
                defaultBTRemoteDeviceInfo.pageScanRepMode = Packets.PageScanRepetitionModeEnum.R1;
                defaultBTRemoteDeviceInfo.RSSI = "Invalid";
            }

            // Hands the merged record to the list, which stores it under its bdAddress.
            BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceList(defaultBTRemoteDeviceInfo);
        }

        /// <summary>
        /// Applies the host defaults to every BR/EDR remote row shown in the list view. The row's
        /// Text is the address looked up in BTLERemoteDeviceInfoList. The host-side fields are
        /// filled once before the loop and shared by every row.
        /// </summary>
        private void UpdateAllBTRemoteDeviceInfoWithLocalHostDefaultOptions()
        {
            BTLERemoteDeviceInfo.BTRemoteDeviceInfo defaultBTRemoteDeviceInfo = new BTLERemoteDeviceInfo.BTRemoteDeviceInfo();

            defaultBTRemoteDeviceInfo.dm1enable = DM1enable;
            defaultBTRemoteDeviceInfo.dm3enable = DM3enable;
            defaultBTRemoteDeviceInfo.dm5enable = DM5enable;
            defaultBTRemoteDeviceInfo.dh1enable = DH1enable;
            defaultBTRemoteDeviceInfo.dh3enable = DH3enable;
            defaultBTRemoteDeviceInfo.dh5enable = DH5enable;
            defaultBTRemoteDeviceInfo.twoDH1enable = twoDH1enable;
            defaultBTRemoteDeviceInfo.twoDH3enable = twoDH3enable;
            defaultBTRemoteDeviceInfo.twoDH5enable = twoDH5enable;
            defaultBTRemoteDeviceInfo.threeDH1enable = threeDH1enable;
            defaultBTRemoteDeviceInfo.threeDH3enable = threeDH3enable;
            defaultBTRemoteDeviceInfo.threeDH5enable = threeDH5enable;
            defaultBTRemoteDeviceInfo.allowRoleSwitch = allowRoleswitch;
            defaultBTRemoteDeviceInfo.lmPerformMSswitch = lmPerformMSswitch;
            defaultBTRemoteDeviceInfo.hv1enable = HV1enable;
            defaultBTRemoteDeviceInfo.hv2enable = HV2enable;
            defaultBTRemoteDeviceInfo.hv3enable = HV3enable;
            defaultBTRemoteDeviceInfo.levelDefaultEnable = LevelDefaultEnable;
            defaultBTRemoteDeviceInfo.levelAuthenticationEnable = LevelAuthenticationEnable;
            defaultBTRemoteDeviceInfo.levelPairingEnable = LevelPairingEnable;
            defaultBTRemoteDeviceInfo.linkKeyASCIIEnable = LinkKeyASCIIEnable;
            defaultBTRemoteDeviceInfo.linkKeyHexEnable = LinkKeyHexEnable;
            defaultBTRemoteDeviceInfo.linkKey = LinkKey;
            defaultBTRemoteDeviceInfo.pinCodeASCIIEnable = PinCodeASCIIEnable;
            defaultBTRemoteDeviceInfo.pinCodeHexEnable = PinCodeHexEnable;
            defaultBTRemoteDeviceInfo.pinCode = PinCode;
            defaultBTRemoteDeviceInfo.ioCapability = IOCapability;
            defaultBTRemoteDeviceInfo.outOfBandDataPresent = OutOfBandDataPresent;
            defaultBTRemoteDeviceInfo.confirmationRequestReply = ConfirmationRequestReply;
            defaultBTRemoteDeviceInfo.passkeyRequestReply = PasskeyRequestReply;
            defaultBTRemoteDeviceInfo.authenticationRequirements = AuthenticationRequirements;
            defaultBTRemoteDeviceInfo.oobc = OOBC;
            defaultBTRemoteDeviceInfo.oobr = OOBR;

            // Only rows strictly between the two marker rows are visited. For example, with
            // LocalBTDeviceIndex 0 and LocalLEDeviceIndex 3, rows 1 and 2 are updated. If the
            // markers are adjacent, nothing is updated.
            for (int i = LocalBTDeviceIndex + 1; i < LocalLEDeviceIndex; i++)
            {
                BTLERemoteDeviceInfo.BTRemoteDeviceInfo remoteDeviceInfo;
                // Existing link-state fields are copied over the shared record before each update.
                // A row without a record is still passed to UpdateBTRemoteDeviceList.
                if (BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceInfoByBDAddress(btDeviceListView.Items[i].Text, out remoteDeviceInfo))
                {
                    defaultBTRemoteDeviceInfo.bdAddress = remoteDeviceInfo.bdAddress;
                    defaultBTRemoteDeviceInfo.pageScanRepMode = remoteDeviceInfo.pageScanRepMode;
                    defaultBTRemoteDeviceInfo.classOfDevice = remoteDeviceInfo.classOfDevice;
                    defaultBTRemoteDeviceInfo.clockOffset = remoteDeviceInfo.clockOffset;
                    defaultBTRemoteDeviceInfo.clockOffsetValid = remoteDeviceInfo.clockOffsetValid;
                    defaultBTRemoteDeviceInfo.RSSI = remoteDeviceInfo.RSSI;
                    defaultBTRemoteDeviceInfo.connectionHandler = remoteDeviceInfo.connectionHandler;
                    defaultBTRemoteDeviceInfo.MasterSlave = remoteDeviceInfo.MasterSlave;
                    defaultBTRemoteDeviceInfo.askForConnectionRequest = remoteDeviceInfo.askForConnectionRequest;
                    defaultBTRemoteDeviceInfo.scoConnections = remoteDeviceInfo.scoConnections;
                    defaultBTRemoteDeviceInfo.currentMode = remoteDeviceInfo.currentMode;
                }

                BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceList(defaultBTRemoteDeviceInfo);
            }
        }

        /// <summary>
        /// Builds an LE record from the host's long-term key, random number, encrypted diversifier,
        /// key auto-reply flag and connection-update parameters. Advertising and connection fields
        /// come from any existing record for the address.
        /// </summary>
        private void UpdateLERemoteDeviceInfoWithLocalHostULPOptions(string bdAddress)
        {
            BTLERemoteDeviceInfo.LERemoteDeviceInfo defaultLERemoteDeviceInfo = new BTLERemoteDeviceInfo.LERemoteDeviceInfo();

            defaultLERemoteDeviceInfo.longTermKey = LELinkKey;
            defaultLERemoteDeviceInfo.randomNumber = RandomNumber;
            defaultLERemoteDeviceInfo.encryptedDiversifier = EncryptedDiversifier;
            defaultLERemoteDeviceInfo.keyReply = PositiveAutoReply;
            defaultLERemoteDeviceInfo.connUpdateIntervalMin = ConnectionTimingMinInterval;
            defaultLERemoteDeviceInfo.connUpdateIntervalMax = ConnectionTimingMaxInterval;
            defaultLERemoteDeviceInfo.connUpdateTimeoutMs = ConnectionTimingTimeout;
            defaultLERemoteDeviceInfo.connUpdateLatency = ConnectionTimingLatency;
            defaultLERemoteDeviceInfo.connUpdateCELengthMin = ConnectionEventTimingMinLength;
            defaultLERemoteDeviceInfo.connUpdateCELengthMax = ConnectionEventTimingMaxLength;
            defaultLERemoteDeviceInfo.connUpdateParamRequestAutoReply = connUpdateParamRequestPositiveReply;

            BTLERemoteDeviceInfo.LERemoteDeviceInfo remoteDeviceInfo;
            // A known address keeps its advertising event type, address type, advertising data and
            // length, RSSI, connection handle and role. A new address gets only bdAddress, and all
            // other fields keep their defaults.
            if (BTLERemoteDeviceInfoList.CheckAndGetLERemoteDeviceInfoByBDAddress(bdAddress, out remoteDeviceInfo))
            {
                defaultLERemoteDeviceInfo.eventType = remoteDeviceInfo.eventType;
                defaultLERemoteDeviceInfo.addressType = remoteDeviceInfo.addressType;
                defaultLERemoteDeviceInfo.bdAddress = remoteDeviceInfo.bdAddress;
                defaultLERemoteDeviceInfo.dataLength = remoteDeviceInfo.dataLength;
                defaultLERemoteDeviceInfo.data = remoteDeviceInfo.data;
                defaultLERemoteDeviceInfo.RSSI = remoteDeviceInfo.RSSI;
                defaultLERemoteDeviceInfo.connectionHandler = remoteDeviceInfo.connectionHandler;
                defaultLERemoteDeviceInfo.MasterSlave = remoteDeviceInfo.MasterSlave;
            }
            else
            {
                defaultLERemoteDeviceInfo.bdAddress = bdAddress;
            }

            // Stores the merged LE record under its bdAddress.
            BTLERemoteDeviceInfoList.UpdateLERemoteDeviceList(defaultLERemoteDeviceInfo);
        }

        /// <summary>
        /// Applies the host's LE options to every LE remote row, which runs from just after the
        /// local LE marker row to the end of the list view.
        /// </summary>
        private void UpdateAllLERemoteDeviceInfoWithLocalHostULPOptions()
        {
            BTLERemoteDeviceInfo.LERemoteDeviceInfo defaultLERemoteDeviceInfo = new BTLERemoteDeviceInfo.LERemoteDeviceInfo();

            defaultLERemoteDeviceInfo.longTermKey = LELinkKey;
            defaultLERemoteDeviceInfo.randomNumber = RandomNumber;
            defaultLERemoteDeviceInfo.encryptedDiversifier = EncryptedDiversifier;
            defaultLERemoteDeviceInfo.keyReply = PositiveAutoReply;
            defaultLERemoteDeviceInfo.connUpdateIntervalMin = ConnectionTimingMinInterval;
            defaultLERemoteDeviceInfo.connUpdateIntervalMax = ConnectionTimingMaxInterval;
            defaultLERemoteDeviceInfo.connUpdateTimeoutMs = ConnectionTimingTimeout;
            defaultLERemoteDeviceInfo.connUpdateLatency = ConnectionTimingLatency;
            defaultLERemoteDeviceInfo.connUpdateCELengthMin = ConnectionEventTimingMinLength;
            defaultLERemoteDeviceInfo.connUpdateCELengthMax = ConnectionEventTimingMaxLength;
            defaultLERemoteDeviceInfo.connUpdateParamRequestAutoReply = connUpdateParamRequestPositiveReply;

            // The item count is read once, before the loop. For example, with LocalLEDeviceIndex 4
            // and 7 rows, rows 5 and 6 are visited. If the local LE row is last, the loop does not
            // run.
            int itemCount = btDeviceListView.Items.Count;
            for (int i = LocalLEDeviceIndex + 1; i < itemCount; i++)
            {
                BTLERemoteDeviceInfo.LERemoteDeviceInfo remoteDeviceInfo;

                if (BTLERemoteDeviceInfoList.CheckAndGetLERemoteDeviceInfoByBDAddress(btDeviceListView.Items[i].Text, out remoteDeviceInfo))
                {
                    defaultLERemoteDeviceInfo.eventType = remoteDeviceInfo.eventType;
                    defaultLERemoteDeviceInfo.addressType = remoteDeviceInfo.addressType;
                    defaultLERemoteDeviceInfo.bdAddress = remoteDeviceInfo.bdAddress;
                    defaultLERemoteDeviceInfo.dataLength = remoteDeviceInfo.dataLength;
                    defaultLERemoteDeviceInfo.data = remoteDeviceInfo.data;
                    defaultLERemoteDeviceInfo.RSSI = remoteDeviceInfo.RSSI;
                    defaultLERemoteDeviceInfo.connectionHandler = remoteDeviceInfo.connectionHandler;
                    defaultLERemoteDeviceInfo.MasterSlave = remoteDeviceInfo.MasterSlave;
                }

                BTLERemoteDeviceInfoList.UpdateLERemoteDeviceList(defaultLERemoteDeviceInfo);
            }
        }
        #endregion

        #region From Gooier
        #region IScripter
        /// <summary>
        /// Stores the scripter and passes the same instance to the worker thread and the script
        /// control, so all three work through one scripter.
        /// </summary>
        public void SetCombinedScripter(CombinedScripter combinedScripter)
        {
            this.combinedScripter = combinedScripter;
            btMainWorkerThread.SetCombinedScripter(combinedScripter);
            btScriptUserControl.SetCombinedScripter(combinedScripter);
        }
        #endregion

        /// <summary>
        /// Updates the counters shown in the status bar for one packet. Data packets are counted
        /// per direction and per kind. Commands go to the command counter, and both events and
        /// SourceDataOrLogicalLinkID packets go to the notification counter. Any other packet type
        /// is ignored.
        /// </summary>
        public override void UpdateStatusBar(PacketBase packet)
        {
            if (packet.Type == PacketType.ACLorSCO)
            {
                // The two flag bits are tested on their own. A packet with Flags 0x6 bumps both
                // the Tx and the Rx counter, and one with neither bit bumps nothing.
                UInt32 directionFlag = 0x00000002;
                UInt32 currentFlag = 0x00000004;
                bool isTx = ((packet.Flags & directionFlag) == directionFlag);
                bool isRx = ((packet.Flags & currentFlag) == currentFlag);

                // Only AclData and SynchronousData are counted. Any other ACLorSCO packet class
                // changes no counter.
                if (packet is Packets.AclData)
                {
                    if (isTx)
                    {
                        TxAcl++;
                    }
                    if (isRx)
                    {
                        RxAcl++;
                    }
                }
                else if (packet is Packets.SynchronousData)
                {
                    if (isTx)
                    {
                        TxSco++;
                    }
                    if (isRx)
                    {
                        RxSco++;
                    }
                }
            }
            else if (packet.Type == PacketType.Command)
            {
                command++;
            }
            else if (packet.Type == PacketType.Event)
            {
                notification++;
            }
            else if (packet.Type == PacketType.SourceDataOrLogicalLinkID)
            {
                notification++;
            }
        }

        /// <summary>
        /// Sets the main window caption from TitleBarMessage. A null or empty message is first
        /// replaced by the default caption, and that value is then kept for later calls.
        /// </summary>
        public override void UpdateTitleBar()
        {
            if (string.IsNullOrEmpty(TitleBarMessage))
                TitleBarMessage = "SELSATRO-BT";
            SetWindowText(mainWindowHandle, TitleBarMessage);
        }
        #endregion

        #region ListView operation
        /// <summary>
        /// Inserts a BR/EDR remote row into place within the BR/EDR section. It scans from the
        /// first row after the local BR/EDR marker and inserts before the first row for which the
        /// comparer returns exactly -1. Without such a row, the new row goes at the end of the
        /// section.
        /// </summary>
        private void InsertItemToListView(ListViewItem deviceItem)
        {
            // BeginInvoke followed by EndInvoke runs the delegate on the list view's UI thread and
            // makes the caller wait until it has finished, so LocalLEDeviceIndex has been updated
            // by the time this method returns.
            IAsyncResult result = btDeviceListView.BeginInvoke(new MethodInvoker(() =>
            {
                bool inserted = false;
                BtDeviceListViewItemComparer comparer = new BtDeviceListViewItemComparer(0x1, true);
                for (int i = LocalBTDeviceIndex + 1; i < LocalLEDeviceIndex; i++)
                {
                    int value = comparer.Compare(btDeviceListView.Items[i], deviceItem);
                    if (value == -1)
                    {
                        btDeviceListView.Items.Insert(i, deviceItem);
                        // The insert pushed the local LE marker row down by one, so its index is
                        // moved with it to keep the section bounds right.
                        LocalLEDeviceIndex++;
                        inserted = true;
                        break;
                    }
                }
                if (!inserted)
                {
                    // The post-increment inserts at the old marker index and then moves the index.
                    // For example, with LocalLEDeviceIndex 3 the new row lands at 3, the LE marker
                    // moves to 4, and the index becomes 4.
                    btDeviceListView.Items.Insert(LocalLEDeviceIndex++, deviceItem);
                }
            }));
            btDeviceListView.EndInvoke(result);
        }

        /// <summary>
        /// Sorts the BR/EDR and LE remote rows by column 0 or 1 and rebuilds the list view. Each
        /// SCO row stays directly under the BR/EDR row it follows. Any columnIndex above 1 leaves
        /// the list untouched.
        /// </summary>
        private void SortListView(int columnIndex, bool order)
        {
            IAsyncResult result = btDeviceListView.BeginInvoke(new MethodInvoker(() =>
            {
                if (columnIndex > 1)
                    return;

                #region LE Devices
                List<ListViewItem> listPrimary = new List<ListViewItem>();
                List<ListViewItem> listAnother = new List<ListViewItem>();
                // The local LE marker row and all LE remote rows are captured before the list is
                // cleared further down.
                ListViewItem localLEDevice = btDeviceListView.Items[LocalLEDeviceIndex];
                for (int i = LocalLEDeviceIndex + 1; i < btDeviceListView.Items.Count; i++)
                    listAnother.Add(btDeviceListView.Items[i]);
                #endregion

                #region SCO Connections
                // The local BR/EDR marker row is captured so it can be put back at the top of the
                // rebuilt list.
                ListViewItem localDevice = btDeviceListView.Items[LocalBTDeviceIndex];
                for (int i = LocalBTDeviceIndex + 1; i < LocalLEDeviceIndex; i++)
                {
                    // A row whose Text contains "SCO" is not sorted on its own. It is attached to
                    // the last non-SCO row collected so far, so it depends on coming after a
                    // BR/EDR device row.
                    if (btDeviceListView.Items[i].SubItems[0].Text.Contains("SCO"))
                    {
                        // The parent row's first sub-item Tag holds the list of its SCO rows, and
                        // it is created on the first SCO row found.
                        if (listPrimary[listPrimary.Count - 1].SubItems[0].Tag == null)
                        {
                            //提供 SCO-Connection 信息存储
                            listPrimary[listPrimary.Count - 1].SubItems[0].Tag = new List<ListViewItem>();
                        }
                        ((List<ListViewItem>)listPrimary[listPrimary.Count - 1].SubItems[0].Tag).Add(btDeviceListView.Items[i]);
                    }
                    else
                    {
                        listPrimary.Add(btDeviceListView.Items[i]);
                    }
                }
                #endregion

                // Only the parent rows and the LE rows are sorted. SCO rows ride along in their
                // parent's Tag.
                listPrimary.Sort(new BtDeviceListViewItemComparer(columnIndex, order));
                listAnother.Sort(new BtDeviceListViewItemComparer(columnIndex, order));

                // Clearing drops every row, including the marker rows. All of them are added back
                // below from the captured references.
                btDeviceListView.Items.Clear();

                btDeviceListView.Items.Add(localDevice);

                #region Primary
                foreach (ListViewItem item in listPrimary)
                {
                    btDeviceListView.Items.Add(item);

                    #region SCO Connections
                    // Parent rows that never had SCO rows have no list in their Tag and are added
                    // alone.
                    if (item.SubItems[0].Tag is List<ListViewItem>)
                    {
                        // The SCO rows are copied out before the Tag list is emptied, so the next
                        // sort starts with empty lists instead of adding the same SCO rows twice.
                        ListViewItem[] scoItems = ((List<ListViewItem>)item.SubItems[0].Tag).ToArray();
                        ((List<ListViewItem>)item.SubItems[0].Tag).Clear();
                        btDeviceListView.Items.AddRange(scoItems);
                    }
                    #endregion
                }
                #endregion

                // The local LE marker goes after the last BR/EDR parent or SCO row, followed by
                // the sorted LE rows.
                btDeviceListView.Items.Add(localLEDevice);

                btDeviceListView.Items.AddRange(listAnother.ToArray());
            }));
            btDeviceListView.EndInvoke(result);
        }

        /// <summary>
        /// Inserts a row at an exact index on the UI thread and waits for it. Unlike the other
        /// overload, LocalLEDeviceIndex is left as it is, so keeping it in step is up to the
        /// caller.
        /// </summary>
        private void InsertItemToListView(int itemIndex, ListViewItem deviceItem)
        {
            IAsyncResult result = btDeviceListView.BeginInvoke(new MethodInvoker(() =>
            {
                btDeviceListView.Items.Insert(itemIndex, deviceItem);
            }));
            btDeviceListView.EndInvoke(result);
        }

        /// <summary>
        /// Removes the row at an index on the UI thread and waits for it. An index below zero or
        /// past the last row is ignored without an error. LocalLEDeviceIndex is not adjusted here.
        /// </summary>
        private void RemoveItemAtIndexFromListView(int itemIndex)
        {
            IAsyncResult result = btDeviceListView.BeginInvoke(new MethodInvoker(() =>
            {
                lock (btDeviceListView)
                {
                    if ((btDeviceListView.Items != null) && (itemIndex >= 0) && (itemIndex < btDeviceListView.Items.Count))
                    {
                        btDeviceListView.Items.RemoveAt(itemIndex);
                    }
                }
            }));
            btDeviceListView.EndInvoke(result);
        }

        /// <summary>
        /// Appends a row at the very end of the list, which is the end of the LE section, and waits
        /// for the UI thread to finish.
        /// </summary>
        private void AddItemToListView(ListViewItem deviceItem)
        {
            IAsyncResult result = btDeviceListView.BeginInvoke(new MethodInvoker(() =>
            {
                lock (btDeviceListView)
                {
                    btDeviceListView.Items.Add(deviceItem);
                }
            }));
            btDeviceListView.EndInvoke(result);
        }

        /// <summary>
        /// Removes a row by reference on the UI thread and waits. A row not in the list leaves it
        /// unchanged, and LocalLEDeviceIndex is not adjusted.
        /// </summary>
        private void RemoveItemFromListView(ListViewItem deviceItem)
        {
            IAsyncResult result = btDeviceListView.BeginInvoke(new MethodInvoker(() =>
            {
                lock (btDeviceListView)
                {
                    btDeviceListView.Items.Remove(deviceItem);
                }
            }));
            btDeviceListView.EndInvoke(result);
        }
        #endregion

        #region Configuration
        /// <summary>
        /// Writes the tool's current settings into the shared configuration object under fixed key
        /// names and returns that same object. Each call overwrites the previous values for the
        /// same keys.
        /// </summary>
        public Configuration GetConfiguration()
        {
            #region Basic Settings
            // Startup, NVM, patch, decoding and default-script switches come from btConfigSettings
            // rather than from fields of this class.
            configuration.SetBool("EnableStartupCommand", btConfigSettings.EnableStartupCommand);
            configuration.SetBool("EnableStartupCommandLEOnly", btConfigSettings.EnableStartupCommandLEOnly);
            configuration.SetBool("EnableDefaultBTNVM", btConfigSettings.EnableDefaultBTNVM);
            configuration.SetBool("EnableDefaultBTPatch", btConfigSettings.EnableDefaultBTPatch);
            configuration.SetBool("EnablePacketDecode", btConfigSettings.EnablePacketDecode);
            configuration.SetBool("EnableDefaultBTScript", btConfigSettings.EnableDefaultBTScript);
            #endregion

            #region eSCO Connection
            // Parameters of a plain synchronous (eSCO) connection request, stored with an "ESCO_"
            // prefix.
            configuration.SetInt("ESCO_TransmitBandwidth", TransmitBandwidth);
            configuration.SetInt("ESCO_ReceiveBandwidth", ReceiveBandwidth);
            configuration.SetBool("ESCO_SlotMaxLatency", SlotMaxLatency);
            configuration.SetBool("ESCO_MsMaxLatency", MsMaxLatency);
            configuration.SetInt("ESCO_MaxLatency", MaxLatency);
            configuration.SetString("ESCO_VoiceSetting", VoiceSetting);
            configuration.SetBool("ESCO_NoRetrans", NoRestrans);
            configuration.SetBool("ESCO_OptimizePower", OptimizePower);
            configuration.SetBool("ESCO_OptimizeQuality", OptimizeQuality);
            configuration.SetBool("ESCO_DontCare", DontCare);
            configuration.SetBool("ESCO_HV1Enable", ESCOHV1enable);
            configuration.SetBool("ESCO_HV2Enable", ESCOHV2enable);
            configuration.SetBool("ESCO_HV3Enable", ESCOHV3enable);
            configuration.SetBool("ESCO_EV3Enable", ESCOEV3enable);
            configuration.SetBool("ESCO_EV4Enable", ESCOEV4enable);
            configuration.SetBool("ESCO_EV5Enable", ESCOEV5enable);
            configuration.SetBool("ESCO_2EV3Enable", ESCO2EV3enable);
            configuration.SetBool("ESCO_2EV5Enable", ESCO2EV5enable);
            configuration.SetBool("ESCO_3EV3Enable", ESCO3EV3enable);
            configuration.SetBool("ESCO_3EV5Enable", ESCO3EV5enable);
            #endregion

            #region eSCO Connection Enhanced Setup Synchronous Connection
            // The enhanced synchronous connection set has the same basic parameters under an
            // "_enhSync" suffix, so both sets are saved side by side. It adds data path, coding
            // format and PCM fields.
            configuration.SetInt("ESCO_TransmitBandwidth_enhSync", TransmitBandwidth_enhSync);
            configuration.SetInt("ESCO_ReceiveBandwidth_enhSync", ReceiveBandwidth_enhSync);
            configuration.SetBool("ESCO_SlotMaxLatency_enhSync", SlotMaxLatency_enhSync);
            configuration.SetBool("ESCO_MsMaxLatency_enhSync", MsMaxLatency_enhSync);
            configuration.SetInt("ESCO_MaxLatency_enhSync", MaxLatency_enhSync);
            configuration.SetBool("ESCO_NoRetrans_enhSync", NoRestrans_enhSync);
            configuration.SetBool("ESCO_OptimizePower_enhSync", OptimizePower_enhSync);
            configuration.SetBool("ESCO_OptimizeQuality_enhSync", OptimizeQuality_enhSync);
            configuration.SetBool("ESCO_DontCare_enhSync", DontCare_enhSync);
            configuration.SetBool("ESCO_HV1Enable_enhSync", ESCOHV1enable_enhSync);
            configuration.SetBool("ESCO_HV2Enable_enhSync", ESCOHV2enable_enhSync);
            configuration.SetBool("ESCO_HV3Enable_enhSync", ESCOHV3enable_enhSync);
            configuration.SetBool("ESCO_EV3Enable_enhSync", ESCOEV3enable_enhSync);
            configuration.SetBool("ESCO_EV4Enable_enhSync", ESCOEV4enable_enhSync);
            configuration.SetBool("ESCO_EV5Enable_enhSync", ESCOEV5enable_enhSync);
            configuration.SetBool("ESCO_2EV3Enable_enhSync", ESCO2EV3enable_enhSync);
            configuration.SetBool("ESCO_2EV5Enable_enhSync", ESCO2EV5enable_enhSync);
            configuration.SetBool("ESCO_3EV3Enable_enhSync", ESCO3EV3enable_enhSync);
            configuration.SetBool("ESCO_3EV5Enable_enhSync", ESCO3EV5enable_enhSync);
            configuration.SetInt("ESCO_InputDataPath", InputDataPath);
            configuration.SetInt("ESCO_OutputDataPath", OutputDataPath);
            // The coding formats are written with SetLong, while the other numeric eSCO values use
            // SetInt.
            configuration.SetLong("ESCO_TxRxCodingFormat", TxRxCodingFormat);
            configuration.SetInt("ESCO_PcmSamplePayload", PcmSamplePayload);
            configuration.SetInt("ESCO_IOCodedDataSize", IOCodedDataSize);
            configuration.SetInt("ESCO_IOPcmDataFormat", IOPcmDataFormat);
            configuration.SetLong("ESCO_IOCodingFormat", IOCodingFormat);

            // The flag saying whether enhanced parameters are in use is saved as well.
            configuration.SetBool("ESCO_UseEnhancedParameters", useEnhancedParameters);
            #endregion

            #region Display Enhanced Log
            // The enhanced-log choice is read from the checked state of the displayEnhLog menu
            // item.
            configuration.SetBool("DisplayEnhancedLog", ((ToolStripMenuItem)displayEnhLog).Checked);
            #endregion

            #region BT Snoop Live Mode
            configuration.SetString("BTSnoop_LiveImportDLL", BTSnoopLiveImportDllFileName);
            configuration.SetString("BTSnoop_LiveImportIni", BTSnoopLiveImportIniFileName);
            #endregion

            #region Simple Pairing
            // Enum-typed settings such as the IO capability are stored as their integer value.
            configuration.SetInt("SimplePairing_IOCapability", (int)IOCapability);
            configuration.SetBool("SimplePairing_OOBPresent", OutOfBandDataPresent);
            configuration.SetBool("SimplePairing_ConfirmationReqReply", ConfirmationRequestReply);
            configuration.SetBool("SimplePairing_PassKeyReqReply", PasskeyRequestReply);
            configuration.SetBool("SimplePairing_AuthenticationRequirements", AuthenticationRequirements);

            configuration.SetString("OOB_C", OOBC);
            configuration.SetString("OOB_R", OOBR);

            configuration.SetBool("Connection_DM1Enable", DM1enable);
            configuration.SetBool("Connection_DM3Enable", DM3enable);
            configuration.SetBool("Connection_DM5Enable", DM5enable);
            configuration.SetBool("Connection_DH1Enable", DH1enable);
            configuration.SetBool("Connection_DH3Enable", DH3enable);
            configuration.SetBool("Connection_DH5Enable", DH5enable);
            configuration.SetBool("Connection_2DH1Enable", twoDH1enable);
            configuration.SetBool("Connection_2DH3Enable", twoDH3enable);
            configuration.SetBool("Connection_2DH5Enable", twoDH5enable);
            configuration.SetBool("Connection_3DH1Enable", threeDH1enable);
            configuration.SetBool("Connection_3DH3Enable", threeDH3enable);
            configuration.SetBool("Connection_3DH5Enable", threeDH5enable);
            configuration.SetBool("Connection_AllowRoleSwitch", allowRoleswitch);
            configuration.SetBool("Connection_LMPerformMSSwitch", lmPerformMSswitch);
            // The scan mode applied after a connection is saved as an integer, separately from the
            // general ScanEnabled value further down.
            configuration.SetInt("Connection_ScanAfterConnection", (int)scanEnableLocalHost);
            configuration.SetBool("Connection_HV1", HV1enable);
            configuration.SetBool("Connection_HV2", HV2enable);
            configuration.SetBool("Connection_HV3", HV3enable);
            configuration.SetBool("Connection_AutoAcceptConnRequest", autoAcceptConnectionRequest);

            configuration.SetBool("Security_LevelDefaultEnable", LevelDefaultEnable);
            configuration.SetBool("Security_LevelAuthenticationEnable", LevelAuthenticationEnable);
            configuration.SetBool("Security_LevelPairingEnable", LevelPairingEnable);
            configuration.SetBool("Security_LinkKeyASCIIEnable", LinkKeyASCIIEnable);
            configuration.SetBool("Security_LinkKeyHexEnable", LinkKeyHexEnable);
            configuration.SetString("Security_LinkKey", LinkKey);
            configuration.SetBool("Security_PinCodeASCIIEnable", PinCodeASCIIEnable);
            configuration.SetBool("Security_PinCodeHexEnable", PinCodeHexEnable);
            configuration.SetString("Security_PinCode", PinCode);

            configuration.SetBool("LinkPolicy_MasterSlaveSwitchEnable", MasterSlaveSwitchEnable);
            configuration.SetBool("LinkPolicy_HoldModeEnable", HoldModeEnable);
            configuration.SetBool("LinkPolicy_SniffModeEnable", SniffModeEnable);
            configuration.SetBool("LinkPolicy_ParkModeEnable", ParkModeEnable);
            configuration.SetBool("LinkPolicy_MaintainCurrentPower", MaintainCurrentPower);
            configuration.SetBool("LinkPolicy_SuspendPageScanEnable", SuspendPageScanEnable);
            configuration.SetBool("LinkPolicy_SuspendInquiryScanEnable", SuspendInquiryScanEnable);
            configuration.SetBool("LinkPolicy_SuspendPeriodicInquiriesEnable", SuspendPeriodicInquiriesEnable);

            configuration.SetString("Inquiry_LAP", Lap);
            configuration.SetInt("Inquiry_Length", Length);
            configuration.SetInt("Inquiry_Responses", Responses);
            // The six AddressFilter parts are joined with no separator. For example, parts "AA",
            // "BB", "CC", "DD", "EE", "FF" are stored as "AABBCCDDEEFF".
            configuration.SetString("Inquiry_FilterBDA", AddressFilter[0] + AddressFilter[1] + AddressFilter[2] + AddressFilter[3]
                                                        + AddressFilter[4] + AddressFilter[5]);
            configuration.SetBool("Inquiry_FECRequired", FECRequired);
            configuration.SetString("Inquiry_ExtendedInquiryResponse", ExtendedInquiryResponse);

            configuration.SetBool("Authentication_AuthenticationEnable", AuthenticationEnable);
            configuration.SetBool("Authentication_EncryptionEnable", EncryptionEnable);
            configuration.SetBool("Authentication_SimplePairingEnable", SimplePairingEnable);
            configuration.SetBool("Authentication_DebugModeEnable", DebugModeEnable);
            configuration.SetBool("Authentication_SecureConnectionsHostSupportEnable", SecureConnectionsHostSupportEnable);

            configuration.SetInt("ScanEnabled", (int)scanEnable);

            configuration.SetInt("BtCommandVersion", BtCommandVersion);

            #endregion

            #region BR/EDR/LE
            // Each LE packet's current field values are saved through GetPacketConfig, using keys
            // made from the packet name and field name.
            GetPacketConfig(LeSetAdvertisingParametersPacket);
            GetPacketConfig(LeSetScanParametersPacket);
            GetPacketConfig(LeSetScanEnabledPacket);
            GetPacketConfig(LeCreateConnectionPacket);
            GetPacketConfig(LeSetExtendedAdvertisingParametersPacket);
            GetPacketConfig(LeSetExtendedScanParametersPacket);
            GetPacketConfig(LeSetExtendedScanEnablePacket);
            GetPacketConfig(LeExtendedCreateConnectionPacket);
            #endregion

            return configuration;
        }

        /// <summary>
        /// Saves every field of a packet as a string under the key PacketName_ParameterName. For
        /// example, a packet whose Info.Name is "Pkt" and which has a field "Interval" writes key
        /// "Pkt_Interval" with that field's Value.
        /// </summary>
        private void GetPacketConfig(PacketBase packet)
        {
            foreach (var fieldInfo in packet.Info.FieldInfoList)
            {
                configuration.SetString(packet.Info.Name + "_" + fieldInfo.ParameterName, fieldInfo.Value);
            }
        }
        #endregion
    }
}
