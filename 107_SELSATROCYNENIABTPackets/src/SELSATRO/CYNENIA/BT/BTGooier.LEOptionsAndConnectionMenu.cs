/*
 * Menu handlers for a partial window class that drives a Bluetooth controller through btAPI. The
 * LE options handler copies packet templates and CIS settings into a modal dialog and reads them
 * back on OK. It then sends advertising and scan parameter commands, legacy or extended depending
 * on BtCommandVersion, and collects each reply through a short-lived receiver. The CIG and CIS
 * handlers build commands from the fields that dialog fills, and they turn menu captions into
 * channel ids through getIcoChannelIdFromChannelString. The remaining handlers act on the first
 * selected row of btDeviceListView: they resolve its address to a connection handle or device
 * record through BTLERemoteDeviceInfoList and pass it to the matching handler, while rows
 * captioned "SCO" or "ESCO" carry their handle in a sub-item instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT
{
    public partial class BTGooier : GooierBase, SELSATRO.Framework.IObserver<ConnectionStateChangeInfo>, IConfigurable
    {
        /// <summary>
        /// Opens the LE options dialog seeded with the current settings. On OK it stores the edited
        /// values, rebuilds the CIG menu, sends the advertising and scan parameters to the
        /// controller and refreshes the LE remote device records. On any other dialog result no
        /// field is reassigned and nothing is sent.
        /// </summary>
        private void LEOptionsHandler(object sender, EventArgs e)
        {
            // A new dialog instance is created on each call, so nothing from an earlier opening
            // carries over except what is copied in below.
            localHostULPOption = new LocalHostULPOption();
            // LEFilterAddress holds the address as an array of two-character strings, and joining
            // them with no separator gives one string, e.g. {"AA","BB","CC"} becomes "AABBCC"; the
            // OK branch splits it back.
            localHostULPOption.FilterAddress = string.Join("", LEFilterAddress);
            // The dialog receives DeepCopy results rather than the packet fields themselves, and
            // the fields are only reassigned in the OK branch below.
            localHostULPOption.LeSetAdvertisingParametersPacket = (LeSetAdvertisingParameters) LeSetAdvertisingParametersPacket.DeepCopy();
            localHostULPOption.LeSetScanParametersPacket = (LeSetScanParameters) LeSetScanParametersPacket.DeepCopy();
            localHostULPOption.LeSetScanEnabledPacket = (LeSetScanEnabled) LeSetScanEnabledPacket.DeepCopy();
            localHostULPOption.LeCreateConnectionPacket = (LeCreateConnection) LeCreateConnectionPacket.DeepCopy();
            localHostULPOption.LeSetExtendedAdvertisingParametersPacket = (LeSetExtendedAdvertisingParameters) LeSetExtendedAdvertisingParametersPacket.DeepCopy();
            localHostULPOption.LeSetExtendedScanParametersPacket = (LeSetExtendedScanParameters) LeSetExtendedScanParametersPacket.DeepCopy();
            localHostULPOption.LeSetExtendedScanEnablePacket = (LeSetExtendedScanEnable) LeSetExtendedScanEnablePacket.DeepCopy();
            localHostULPOption.LeExtendedCreateConnectionPacket = (LeExtendedCreateConnection) LeExtendedCreateConnectionPacket.DeepCopy();
            // BtCommandVersion later picks the legacy commands (0) or the extended ones (any other
            // value), so the dialog can change it together with the packets.
            localHostULPOption.BtCommandVersion = BtCommandVersion;

            localHostULPOption.currentLinkKey = LELinkKey;
            localHostULPOption.randomNumber = RandomNumber;
            localHostULPOption.encryptedDiversifier = EncryptedDiversifier;
            localHostULPOption.positiveAutoReply = PositiveAutoReply;
            localHostULPOption.negativeAutoReply = NegativeAutoReply;
            localHostULPOption.userPromptedAutoReply = UserPromptedAutoReply;
            // These two values come from recentParameterSettings and are only handed in; the OK
            // branch below does not read them back.
            localHostULPOption.leLongTermKeys = recentParameterSettings.leLongTermKeys;
            localHostULPOption.leRandomNumbers = recentParameterSettings.leRandomNumbers;
            
            // The CIS settings read back on OK are what leSetCig_Click and leCreateAllCis_Click
            // build their commands from.
            localHostULPOption.NumCis = numCis;
            localHostULPOption.IsoInterval = isoIntervalMsec;
            localHostULPOption.Packing = packing;
            localHostULPOption.NumSubEvents = numCisSubEvents;
            localHostULPOption.Sca = sca;
            localHostULPOption.FlushTimeoutMS = cisFlushTimeoutMS;
            localHostULPOption.FlushTimeoutSM = cisFlushTimeoutSM;
            localHostULPOption.MaxPayloadSizeMS = cisMaxPayloadSizeMS;
            localHostULPOption.MaxPayloadSizeSM = cisMaxPayloadSizeSM;
            localHostULPOption.PhyType1MMSEnable = cisPhyType1MMSEnable;
            localHostULPOption.PhyType2MMSEnable = cisPhyType2MMSEnable;
            localHostULPOption.PhyTypeCodedMSEnable = cisPhyTypeCodedMSEnable;
            localHostULPOption.PhyType1MSMEnable = cisPhyType1MSMEnable;
            localHostULPOption.PhyType2MSMEnable = cisPhyType2MSMEnable;
            localHostULPOption.PhyTypeCodedSMEnable = cisPhyTypeCodedSMEnable;
            localHostULPOption.BurstNumMS = cisBurstNumMS;
            localHostULPOption.BurstNumSM = cisBurstNumSM;
            localHostULPOption.IcoAutoAccept = cisAutoAccept;
            localHostULPOption.CisFraming = cisFraming;
            localHostULPOption.CisMaxSDUSizeMS = cisMaxSDUSizeMS;
            localHostULPOption.CisSDUIntervalMS = cisSDUIntervalMS;
            localHostULPOption.CisMaxSDUSizeSM = cisMaxSDUSizeSM;
            localHostULPOption.CisSDUIntervalSM = cisSDUIntervalSM;


            // ShowDialog blocks until the dialog closes, and only an OK result applies the edits.
            localHostULPOption.ShowDialog();
            if (localHostULPOption.DialogResult == DialogResult.OK )
            {
                // Splits the edited filter string into two-character pieces, reversing the join
                // above: "AABBCC" gives {"AA","BB","CC"}. Length / 2 is integer division, so a
                // trailing odd character is dropped ("AABBC" gives two pieces), and an empty
                // string gives an empty array.
                LEFilterAddress = Enumerable.Range(0, localHostULPOption.FilterAddress.Length / 2).Select(i => localHostULPOption.FilterAddress.Substring(i * 2, 2)).ToArray();
                // Stored as DeepCopy results of the dialog's packets, mirroring how they were
                // passed in.
                LeSetAdvertisingParametersPacket = (LeSetAdvertisingParameters) localHostULPOption.LeSetAdvertisingParametersPacket.DeepCopy();
                LeSetScanParametersPacket = (LeSetScanParameters) localHostULPOption.LeSetScanParametersPacket.DeepCopy();
                LeSetScanEnabledPacket = (LeSetScanEnabled) localHostULPOption.LeSetScanEnabledPacket.DeepCopy();
                LeCreateConnectionPacket = (LeCreateConnection) localHostULPOption.LeCreateConnectionPacket.DeepCopy();
                LeSetExtendedAdvertisingParametersPacket = (LeSetExtendedAdvertisingParameters) localHostULPOption.LeSetExtendedAdvertisingParametersPacket.DeepCopy();
                LeSetExtendedScanParametersPacket = (LeSetExtendedScanParameters) localHostULPOption.LeSetExtendedScanParametersPacket.DeepCopy();
                LeSetExtendedScanEnablePacket = (LeSetExtendedScanEnable) localHostULPOption.LeSetExtendedScanEnablePacket.DeepCopy();
                LeExtendedCreateConnectionPacket = (LeExtendedCreateConnection) localHostULPOption.LeExtendedCreateConnectionPacket.DeepCopy();
                BtCommandVersion = localHostULPOption.BtCommandVersion;

                LELinkKey = localHostULPOption.currentLinkKey;
                RandomNumber = localHostULPOption.randomNumber;
                EncryptedDiversifier = localHostULPOption.encryptedDiversifier;
                PositiveAutoReply = localHostULPOption.positiveAutoReply;
                NegativeAutoReply = localHostULPOption.negativeAutoReply;
                UserPromptedAutoReply = localHostULPOption.userPromptedAutoReply;

                // numCis also sizes the CIG menu that is rebuilt just below.
                numCis = localHostULPOption.NumCis;
                isoIntervalMsec = localHostULPOption.IsoInterval;
                packing = localHostULPOption.Packing;
                numCisSubEvents = localHostULPOption.NumSubEvents;
                sca = localHostULPOption.Sca;
                cisFlushTimeoutMS = localHostULPOption.FlushTimeoutMS;
                cisFlushTimeoutSM = localHostULPOption.FlushTimeoutSM;
                cisMaxPayloadSizeMS = localHostULPOption.MaxPayloadSizeMS;
                cisMaxPayloadSizeSM = localHostULPOption.MaxPayloadSizeSM;
                cisPhyType1MMSEnable = localHostULPOption.PhyType1MMSEnable;
                cisPhyType2MMSEnable = localHostULPOption.PhyType2MMSEnable;
                cisPhyTypeCodedMSEnable = localHostULPOption.PhyTypeCodedMSEnable;
                cisPhyType1MSMEnable = localHostULPOption.PhyType1MSMEnable;
                cisPhyType2MSMEnable = localHostULPOption.PhyType2MSMEnable;
                cisPhyTypeCodedSMEnable = localHostULPOption.PhyTypeCodedSMEnable;
                cisBurstNumMS = localHostULPOption.BurstNumMS;
                cisBurstNumSM = localHostULPOption.BurstNumSM;
                cisAutoAccept = localHostULPOption.IcoAutoAccept;
                cisFraming = localHostULPOption.CisFraming;
                cisMaxSDUSizeMS = localHostULPOption.CisMaxSDUSizeMS;
                cisSDUIntervalMS = localHostULPOption.CisSDUIntervalMS;
                cisMaxSDUSizeSM = localHostULPOption.CisMaxSDUSizeSM;
                cisSDUIntervalSM = localHostULPOption.CisSDUIntervalSM;

                // The old entries are cleared before repopulating, so a changed numCis does not
                // leave stale or duplicate items.
                leSetCigMenuItem.DropDownItems.Clear();
                PopulateSetCigMenuDefault(numCis);


                // The receiver is started before the first Send so that replies are collected, and
                // the finally block shuts it down whatever happens inside the try.
                var modeAgnosticDataReceiver = new ModeAgnosticDataReceiver(btAPI);

                modeAgnosticDataReceiver.Startup();
                List<PacketBase> responsePackets = null;

                try
                {
                    // 0 selects the legacy LE commands. Any other value selects the extended
                    // versions, whose connection timing sits in ParametersList.
                    if (BtCommandVersion == 0)
                    {
                        // Each command is sent, then ReceiveAll waits for its
                        // ExpectedResponseTypes with a 2000 timeout, the matching command complete
                        // packet is picked from the replies and its status is checked. The scan
                        // parameters go out only after the advertising step has finished, and an
                        // exception anywhere skips the rest of the try, including the timing
                        // copies below.
                        this.btAPI.Send(LeSetAdvertisingParametersPacket);
                        responsePackets = modeAgnosticDataReceiver.ReceiveAll(LeSetAdvertisingParametersPacket.ExpectedResponseTypes, 2000);
                        var commandComplete = (CommandCompleteForLeSetAdvertisingParameters) PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForLeSetAdvertisingParameters), responsePackets);
                        this.CheckStatusForPacket(commandComplete, LeSetAdvertisingParametersPacket.GetType().ToString());
                        this.btAPI.Send(LeSetScanParametersPacket);
                        responsePackets = modeAgnosticDataReceiver.ReceiveAll(LeSetScanParametersPacket.ExpectedResponseTypes, 2000);
                        var lEcommandComplete = (CommandCompleteForLeSetScanParameters) PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForLeSetScanParameters), responsePackets);
                        this.CheckStatusForPacket(lEcommandComplete, LeSetScanParametersPacket.GetType().ToString());
                        // The create-connection packet is not sent here; its user fields are only
                        // copied into the connection timing properties.
                        CreateConnectionOwnAddressType = (OwnAddressTypeEnum) LeCreateConnectionPacket.UserFields.OwnAddressType;
                        ConnectionTimingMinInterval = LeCreateConnectionPacket.UserFields.ConnIntervalMin;
                        ConnectionTimingMaxInterval = LeCreateConnectionPacket.UserFields.ConnIntervalMax;
                        ConnectionTimingTimeout = LeCreateConnectionPacket.UserFields.SupervisionTimeout;
                        ConnectionTimingLatency = LeCreateConnectionPacket.UserFields.ConnLatency;
                        ConnectionEventTimingMinLength = LeCreateConnectionPacket.UserFields.MinimumCeLength;
                        ConnectionEventTimingMaxLength = LeCreateConnectionPacket.UserFields.MaximumCeLength;
                    }
                    else
                    {
                        this.btAPI.Send(LeSetExtendedAdvertisingParametersPacket);
                        responsePackets = modeAgnosticDataReceiver.ReceiveAll(LeSetExtendedAdvertisingParametersPacket.ExpectedResponseTypes, 2000);
                        var commandComplete = (CommandCompleteForLeSetExtendedAdvertisingParameters)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForLeSetExtendedAdvertisingParameters), responsePackets);
                        this.CheckStatusForPacket(commandComplete, LeSetExtendedAdvertisingParametersPacket.GetType().ToString());
                        this.btAPI.Send(LeSetExtendedScanParametersPacket);
                        responsePackets = modeAgnosticDataReceiver.ReceiveAll(LeSetExtendedScanParametersPacket.ExpectedResponseTypes, 2000);
                        var lEcommandComplete = (CommandCompleteForLeSetExtendedScanParameters)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForLeSetExtendedScanParameters), responsePackets);
                        this.CheckStatusForPacket(lEcommandComplete, LeSetExtendedScanParametersPacket.GetType().ToString());
                        // Only the first entry of ParametersList is read, so later entries do not
                        // affect these properties.
                        CreateConnectionOwnAddressType = (OwnAddressTypeEnum)LeExtendedCreateConnectionPacket.UserFields.OwnAddressType;
                        ConnectionTimingMinInterval = LeExtendedCreateConnectionPacket.UserFields.ParametersList[0].ConnIntervalMin;
                        ConnectionTimingMaxInterval = LeExtendedCreateConnectionPacket.UserFields.ParametersList[0].ConnIntervalMax;
                        ConnectionTimingTimeout = LeExtendedCreateConnectionPacket.UserFields.ParametersList[0].SupervisionTimeout;
                        ConnectionTimingLatency = LeExtendedCreateConnectionPacket.UserFields.ParametersList[0].ConnLatency;
                        ConnectionEventTimingMinLength = LeExtendedCreateConnectionPacket.UserFields.ParametersList[0].MinimumCeLength;
                        ConnectionEventTimingMaxLength = LeExtendedCreateConnectionPacket.UserFields.ParametersList[0].MaximumCeLength;
                    }
                }
                catch (Exception ex)
                {
                    // Failures are logged, not rethrown, so the stored settings stay applied even
                    // if sending or a status check fails.
                    this.logger.Enqueue(new LogMessage(LogMessageType.Error, "Fail to execute LE parameters settings. " + ex));
                }
                finally
                {
                    modeAgnosticDataReceiver.Shutdown();
                }
                // This runs after the try, so the remote device records are refreshed from the new
                // options even when sending failed.
                UpdateAllLERemoteDeviceInfoWithLocalHostULPOptions();
            }
        }

        /// <summary>
        /// Sends LE Remove CIG, always for CIG id 0, and clears dutSetCig once Send returns without
        /// throwing; no reply is awaited.
        /// </summary>
        void leRemoveCig_Click(object sender, EventArgs e)
        {
            var cmd = new LeRemoveCig();
            cmd._UserFields.CigId = 0;

            try
            {
                this.btAPI.Send(cmd);
                dutSetCig = false;
            }
            catch (Exception ex)
            {
                this.logger.Enqueue(new LogMessage(LogMessageType.Error, ex));
            }
        }
        /// <summary>
        /// Requests numCis CISes in one command over the current ACL link, and does nothing when
        /// currentBTConnectionHandler is 0 or less.
        /// </summary>
        void leCreateAllCis_Click(object sender, EventArgs e)
        {
            if (currentBTConnectionHandler > 0)
            {
                var cmd = new LeCreateCis();
                cmd._UserFields.CisCount = numCis;
                // Each entry pairs the same ACL handle with the CIS handle for channel i, found by
                // parsing cisIDString followed by the index; i = 2 looks up the id parsed from
                // cisIDString + "2". The indexing needs ConnectionHandlesList to hold at least
                // numCis entries.
                for (int i = 0; i < numCis; i++)
                {
                    cmd._UserFields.ConnectionHandlesList[i].AclConnectionHandle = (uint)currentBTConnectionHandler;
                    cmd._UserFields.ConnectionHandlesList[i].CisConnectionHandle = leCisInfo.LeGetIcoHandlePerIcoChannelId(getIcoChannelIdFromChannelString(cisIDString + i.ToString()));
                }

                try
                {
                    this.btAPI.Send(cmd);
                }
                catch (Exception ex)
                {
                    this.logger.Enqueue(new LogMessage(LogMessageType.Error, ex));
                }
            }
        }
        /// <summary>
        /// Single-CIS form of leCreateAllCis_Click. The channel comes from the sender's ToString()
        /// text, so that text must contain cisIDString followed by the id.
        /// </summary>
        void leCreateCis_Click(object sender, EventArgs e)
        {
            if (currentBTConnectionHandler > 0)
            {
                var cmd = new LeCreateCis();
                cmd._UserFields.CisCount = 1;
                cmd._UserFields.ConnectionHandlesList[0].AclConnectionHandle = (uint)currentBTConnectionHandler;
                cmd._UserFields.ConnectionHandlesList[0].CisConnectionHandle = leCisInfo.LeGetIcoHandlePerIcoChannelId(getIcoChannelIdFromChannelString(sender.ToString()));

                try
                {
                    this.btAPI.Send(cmd);
                }
                catch (Exception ex)
                {
                    this.logger.Enqueue(new LogMessage(LogMessageType.Error, ex));
                }
            }
        }
        /// <summary>
        /// Disconnects one CIS by the handle found from the sender's text, with reason
        /// REMOTE_USER_TERMINATED_CONNECTION; unlike the create handlers, it does not check
        /// currentBTConnectionHandler.
        /// </summary>
        void leDisconnectCis_Click(object sender, EventArgs e)
        {
            var cmd = new Disconnect();
            cmd._UserFields.ConnectionHandle = leCisInfo.LeGetIcoHandlePerIcoChannelId(getIcoChannelIdFromChannelString(sender.ToString()));
            cmd._UserFields.SetReasonAsReasonEnum(Disconnect.UserFieldsWrapper.ReasonEnum.REMOTE_USER_TERMINATED_CONNECTION);

            try
            {
                this.btAPI.Send(cmd);
            }
            catch (Exception ex)
            {
                this.logger.Enqueue(new LogMessage(LogMessageType.Error, ex));
            }
        }
        /// <summary>
        /// Extracts the numeric channel id from text containing cisIDString; every CIS handler in
        /// this class relies on it.
        /// </summary>
        uint getIcoChannelIdFromChannelString(string chStr)
        {
            // IndexOf returns -1 when cisIDString is absent, and Remove then throws
            // ArgumentOutOfRangeException.
            int idx = chStr.IndexOf(cisIDString);
            // Removes cisIDString.Length - 1 characters starting at the prefix, so the prefix's
            // last character stays in idStr, and so does any text before the prefix. For a prefix
            // ending in a space, such as "CIS ", the text "CIS 3" leaves " 3", which uint.TryParse
            // accepts as 3 because leading white space is allowed.
            string idStr = chStr.Remove(idx, (cisIDString.Length - 1));

            uint rst = 0;
            // A failed parse leaves rst at 0, so unparsable text maps to channel 0 instead of
            // throwing.
            uint.TryParse(idStr, out rst);
            return rst;
        }
        /// <summary>
        /// Sends LE Set CIG Parameters Test for one CIS, whose id is parsed from the clicked item's
        /// text. The timing, size and PHY values come from the fields set by the LE options dialog.
        /// </summary>
        void leSetCig_Click(object sender, EventArgs e)
        {
            // leCisInfo is created on first use, and pendingCisId records which CIS this request
            // is for.
            if (leCisInfo == null)
            {
                leCisInfo = new LECisInfo();
            }
            leCisInfo.pendingCisId = (int)getIcoChannelIdFromChannelString(sender.ToString());

            var cmd = new LeSetCigParametersTest();
            cmd._UserFields.CigId = cigId;
            cmd._UserFields.CisParametersList[0].CisId = (uint)leCisInfo.pendingCisId;
            // Divides by 1.25 and truncates through the cast: an isoIntervalMsec of 10 gives 8,
            // 7.5 gives 6, and 10.6 gives 8.48 and then 8.
            cmd._UserFields.IsoInterval = (uint)(isoIntervalMsec / 1.25);
            cmd._UserFields.Sca = sca;
            cmd._UserFields.Packing = packing;
            // The framing flag is sent as 1 when true and 0 when false.
            cmd._UserFields.Framing = (uint)(cisFraming ? 1 : 0);
            cmd._UserFields.SduIntervalMToS = cisSDUIntervalMS;
            cmd._UserFields.SduIntervalSToM = cisSDUIntervalSM;
            cmd._UserFields.FtMToS = cisFlushTimeoutMS;
            cmd._UserFields.FtSToM = cisFlushTimeoutSM;
            cmd._UserFields.CisParametersList[0].Nse = numCisSubEvents;
            cmd._UserFields.CisParametersList[0].MaxPduMToS = cisMaxPayloadSizeMS;
            cmd._UserFields.CisParametersList[0].MaxPduSToM = cisMaxPayloadSizeSM;
            // Builds a bit mask for one direction: bit 0 from cisPhyType1MMSEnable, bit 1 from
            // cisPhyType2MMSEnable and bit 2 from cisPhyTypeCodedMSEnable. With the first and
            // third flags set, 1 + (0 << 1) + (1 << 2) = 5.
            int phyMToS = (cisPhyType1MMSEnable ? 0x01 : 0x00);
            phyMToS += (cisPhyType2MMSEnable ? 0x01 : 0x00) << 1;
            phyMToS += (cisPhyTypeCodedMSEnable ? 0x01 : 0x00) << 2;
            cmd._UserFields.CisParametersList[0].PhyMToS = (uint)phyMToS;
            // The same mask for the other direction, built from the three SM flags.
            int phySToM = (cisPhyType1MSMEnable ? 0x01 : 0x00);
            phySToM += (cisPhyType2MSMEnable ? 0x01 : 0x00) << 1;
            phySToM += (cisPhyTypeCodedSMEnable ? 0x01 : 0x00) << 2;
            cmd._UserFields.CisParametersList[0].PhySToM = (uint)phySToM;
            cmd._UserFields.CisParametersList[0].BnMToS = cisBurstNumMS;
            cmd._UserFields.CisParametersList[0].BnSToM = cisBurstNumSM;
            cmd._UserFields.CisParametersList[0].MaxSduMToS = cisMaxSDUSizeMS;
            cmd._UserFields.CisParametersList[0].MaxSduSToM = cisMaxSDUSizeSM;

            try
            {
                this.btAPI.Send(cmd);
                // dutSetCig is set once Send returns without throwing; no reply is awaited, so the
                // flag does not show that the controller accepted the parameters.
                dutSetCig = true;
            }
            catch (Exception ex)
            {
                this.logger.Enqueue(new LogMessage(LogMessageType.Error, ex));
            }
        }

        /// <summary>
        /// Toggles the row's pin icon, then records the new state in the device list, keyed by the
        /// row's address text.
        /// </summary>
        private void pinBTDevice(ListViewItem selectedItem)
        {
            bool pinStatus = pinDeviceListViewItem(selectedItem);
            BTLERemoteDeviceInfoList.PinBTDevice(selectedItem.Text, pinStatus);
        }

        /// <summary>
        /// LE counterpart of pinBTDevice, recording the state through PinLEDevice.
        /// </summary>
        private void pinLEDevice(ListViewItem selectedItem)
        {
            bool pinStatus = pinDeviceListViewItem(selectedItem);
            BTLERemoteDeviceInfoList.PinLEDevice(selectedItem.Text, pinStatus);
        }

        /// <summary>
        /// Flips UnPinned to Pinned and returns true, or flips Pinned to UnPinned and returns
        /// false. Any other StateImageIndex is left as it is and also returns false. The list is
        /// re-sorted on column 0 in every case.
        /// </summary>
        private bool pinDeviceListViewItem(ListViewItem selectedItem)
        {
            bool ret = false;
            if (selectedItem.StateImageIndex == (int)ListViewItemState.UnPinned)
            {
                selectedItem.StateImageIndex = (int)ListViewItemState.Pinned;
                ret = true;
            }
            else if (selectedItem.StateImageIndex == (int)ListViewItemState.Pinned)
            {
                selectedItem.StateImageIndex = (int)ListViewItemState.UnPinned;
                ret = false;
            }

            this.SortListView(0, sortAscendingOrder);

            return ret;
        }

        /// <summary>
        /// Uses the first selected row, so a row must be selected or SelectedItems[0] throws. It
        /// connects only when the address is found, passing the stored type, offsets and RSSI flag,
        /// and then records the type as currentBTPacketType.
        /// </summary>
        private void btConnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem selectedItem = btDeviceListView.SelectedItems[0];
            string deviceAddress = selectedItem.Text;
            uint deviceType = 0;
            uint controllerOffset = 0;
            uint currentClockOffsetInSlot = 0;
            bool rssiValid = false;
            if (BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceInfoByBDAddress(deviceAddress, out deviceType,
                                                                               out controllerOffset,
                                                                               out currentClockOffsetInSlot, out rssiValid))
            {
                BTConnectionHandler(deviceAddress, deviceType, controllerOffset, currentClockOffsetInSlot,
                                         rssiValid);
                currentBTPacketType = deviceType;
            }
        }

        /// <summary>
        /// Rows captioned "SCO" or "ESCO" are synchronous links whose handle sits in the
        /// ConnectionHandle sub-item. Other rows are looked up by address and skipped when the
        /// handle is 0.
        /// </summary>
        private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem selectedItem = btDeviceListView.SelectedItems[0];
            string deviceAddress = selectedItem.Text;
            
            if (!deviceAddress.Equals("SCO") && !deviceAddress.Equals("ESCO"))
            {
                var connHndl = BTLERemoteDeviceInfoList.GetBTRemoteDeviceConnectionHandlerByBDAddress(deviceAddress);
                if (connHndl != 0)
                {
                    BTDisconnectionHandler(connHndl);
                }
            }
            else
            {
                // Both tag values go to SCODisconnectionHandler with the handle text; a tag that
                // is neither leaves the row alone.
                var connType = selectedItem.Tag;
                var connHndl = selectedItem.SubItems[(int)SynchronousConnectionListViewSubItemIndex.ConnectionHandle].Text;
                
                if ((string)connType == "SCO")
                {
                    SCODisconnectionHandler(connHndl);
                }
                else if((string)connType == "ESCO")
                {
                    SCODisconnectionHandler(connHndl);
                }
            }
        }

        /// <summary>
        /// Adds a SCO link only when the lookup finds the address, using the handle and packet type
        /// it returns, and records that type as currentBTPacketType.
        /// </summary>
        private void addSCOConnectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem selectedItem = btDeviceListView.SelectedItems[0];
            string deviceAddress = selectedItem.Text;
            uint deviceType = 0;
            int connHndl = 0;
            if (BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceScoPacketTypeByBDAddress(deviceAddress, out deviceType,
                                                                               out connHndl))
            {
                AddSCOConnectionHandler(connHndl, deviceType);
                currentBTPacketType = deviceType;
            }
        }

        /// <summary>
        /// Any row not captioned "ESCO" sets up a new eSCO link on the device's connection handle.
        /// An "ESCO" row instead modifies the existing link, identified by its handle text.
        /// </summary>
        private void setupModifyESCOConnectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem selectedItem = btDeviceListView.SelectedItems[0];
            string deviceAddress = selectedItem.Text;

            if (deviceAddress != "ESCO")
            {
                int connHndl = BTLERemoteDeviceInfoList.GetBTRemoteDeviceConnectionHandlerByBDAddress(deviceAddress);
                int voiceSetting = 0;
                // VoiceSetting is parsed as hexadecimal, so "0060" gives 96; if parsing fails,
                // voiceSetting stays 0.
                int.TryParse(VoiceSetting, System.Globalization.NumberStyles.HexNumber, null, out voiceSetting);
                int packetType = CalculatePacketTypeForESCOConnection();
                int retransmissionEffort = CalculateRetransmissionEffortForESCOConnection();

                AddESCOConnectionHandler(connHndl, voiceSetting, retransmissionEffort, packetType);
                currentBTPacketType = (uint)packetType;
            }
            else
            {
                var connHndl = selectedItem.SubItems[(int)SynchronousConnectionListViewSubItemIndex.ConnectionHandle].Text;
                ModifyESCOConnectionHandler(connHndl, false);
            }
            
        }

        /// <summary>
        /// Splits rows the same way as the eSCO handler. The setup path calls
        /// AddEnhancedSynchronousConnectionHandler without a voice setting, and the modify path
        /// passes true instead of false.
        /// </summary>
        private void setupModifyEnhancedConnectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem selectedItem = btDeviceListView.SelectedItems[0];
            string deviceAddress = selectedItem.Text;
            if (deviceAddress != "ESCO")
            {
                int connHndl = BTLERemoteDeviceInfoList.GetBTRemoteDeviceConnectionHandlerByBDAddress(deviceAddress);
                int packetType = CalculatePacketTypeForESCOConnection();
                int retransmissionEffort = CalculateRetransmissionEffortForESCOConnection();
                AddEnhancedSynchronousConnectionHandler(connHndl, retransmissionEffort, packetType);
                currentBTPacketType = (uint)packetType;
            }
            else
            {
                var connHndl = selectedItem.SubItems[(int)SynchronousConnectionListViewSubItemIndex.ConnectionHandle].Text;
                ModifyESCOConnectionHandler(connHndl, true);
            }
            
        }
        
        /// <summary>
        /// Device rows pass the looked-up handle with false and the address; a "SCO" row passes its
        /// sub-item handle with true and no address.
        /// </summary>
        private void changeConnectionPacketTypeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem selectedItem = btDeviceListView.SelectedItems[0];
            string deviceAddress = selectedItem.Text;
            
            if (deviceAddress!="SCO")
            {
                int connHndl = BTLERemoteDeviceInfoList.GetBTRemoteDeviceConnectionHandlerByBDAddress(deviceAddress);
                ChangeConnectionPacketTypeHandler(connHndl, false, deviceAddress);
            }
            else
            {
                // int.Parse throws FormatException if the sub-item text is not a decimal integer.
                int connHndl = int.Parse(selectedItem.SubItems[(int)SynchronousConnectionListViewSubItemIndex.ConnectionHandle].Text);
                ChangeConnectionPacketTypeHandler(connHndl, true, null);
            }
        }

        /// <summary>
        /// Skips the request when the address has no connection handle, shown by a lookup result of
        /// 0.
        /// </summary>
        private void requestAuthenticationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem selectedItem = btDeviceListView.SelectedItems[0];
            string deviceAddress = selectedItem.Text;
            int connHndl = BTLERemoteDeviceInfoList.GetBTRemoteDeviceConnectionHandlerByBDAddress(deviceAddress);
            if (connHndl != 0)
            {
                RequestAuthenticationHandler(connHndl);
            }
        }

        /// <summary>
        /// Enable and disable differ only in the flag passed to EncryptionHandler, and both skip a
        /// handle of 0.
        /// </summary>
        private void enableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem selectedItem = btDeviceListView.SelectedItems[0];
            string deviceAddress = selectedItem.Text;
            int connHndl = BTLERemoteDeviceInfoList.GetBTRemoteDeviceConnectionHandlerByBDAddress(deviceAddress);
            if (connHndl != 0)
            {
                EncryptionHandler(connHndl, true);
            }
        }

        private void disableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem selectedItem = btDeviceListView.SelectedItems[0];
            string deviceAddress = selectedItem.Text;
            int connHndl = BTLERemoteDeviceInfoList.GetBTRemoteDeviceConnectionHandlerByBDAddress(deviceAddress);
            if (connHndl != 0)
            {
                EncryptionHandler(connHndl, false);
            }
        }

        /// <summary>
        /// The handle is looked up before the dialog opens. The dialog is seeded with the stored
        /// sniff values, and on OK they are saved even when the handle is 0, but sniff mode is only
        /// requested for a non-zero handle.
        /// </summary>
        private void sniffModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem selectedItem = btDeviceListView.SelectedItems[0];
            string deviceAddress = selectedItem.Text;
            int connHndl = BTLERemoteDeviceInfoList.GetBTRemoteDeviceConnectionHandlerByBDAddress(deviceAddress);

            sniffParameters = new SniffParameters();
            sniffParameters.MaxInterval = SniffMaxInterval;
            sniffParameters.MinInterval = SniffMinInterval;
            sniffParameters.SniffAttempt = SniffAttempt;
            sniffParameters.SniffTimeout = SniffTimeout;
            sniffParameters.ShowDialog();
            if (sniffParameters.DialogResult == DialogResult.OK)
            {
                this.SniffMaxInterval = sniffParameters.MaxInterval;
                this.SniffMinInterval = sniffParameters.MinInterval;
                this.SniffAttempt = sniffParameters.SniffAttempt;
                this.SniffTimeout = sniffParameters.SniffTimeout;
                if (connHndl != 0)
                {
                    SniffModeHandler(connHndl);
                }
            }
        }

        /// <summary>
        /// Maps role "M" to 0 and any other value to 1 before calling SwitchRoleHandler. Because
        /// deviceRole is an out argument, it always holds what the lookup assigns, so the initial
        /// "S" is never read.
        /// </summary>
        private void switchRoleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem selectedItem = btDeviceListView.SelectedItems[0];
            string deviceAddress = selectedItem.Text;
            string deviceRole = "S";
            BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceRoleByBDAddress(deviceAddress, out deviceRole);
            int currentRole = deviceRole == "M" ? 0 : 1;
            SwitchRoleHandler(deviceAddress, currentRole);
        }

        /// <summary>
        /// Semi-permanent passes true and temporary passes false; no row or handle is involved.
        /// </summary>
        private void semiPermanentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MasterLinKKeyHandler(true);
        }

        private void temporaryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MasterLinKKeyHandler(false);
        }

        /// <summary>
        /// Reads the remote name only when the lookup finds the address, passing the clock offsets;
        /// the type and RSSI flag are fetched but not used here.
        /// </summary>
        private void remoteNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem selectedItem = btDeviceListView.SelectedItems[0];
            string deviceAddress = selectedItem.Text;
            uint deviceType = 0;
            uint controllerOffset = 0;
            uint currentClockOffsetInSlot = 0;
            bool rssiValid = false;
            if (BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceInfoByBDAddress(deviceAddress, out deviceType,
                                                                               out controllerOffset,
                                                                               out currentClockOffsetInSlot, out rssiValid))
            {
                BTReadRemoteNameHandler(deviceAddress, controllerOffset, currentClockOffsetInSlot);
            }
        }

        /// <summary>
        /// The handle is passed on as returned, including 0.
        /// </summary>
        private void remoteVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem selectedItem = btDeviceListView.SelectedItems[0];
            string deviceAddress = selectedItem.Text;
            int connHndl = BTLERemoteDeviceInfoList.GetBTRemoteDeviceConnectionHandlerByBDAddress(deviceAddress);
            ReadRemoteVersionHandler(connHndl);
        }

        private void remoteSupportedFeaturesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem selectedItem = btDeviceListView.SelectedItems[0];
            string deviceAddress = selectedItem.Text;
            int connHndl = BTLERemoteDeviceInfoList.GetBTRemoteDeviceConnectionHandlerByBDAddress(deviceAddress);
            ReadRemoteSupportedFeaturesHandler(connHndl);
        }

        /// <summary>
        /// Requests extended features page 1; the next handler differs only in asking for page 2.
        /// </summary>
        private void remotePage1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem selectedItem = btDeviceListView.SelectedItems[0];
            string deviceAddress = selectedItem.Text;
            int connHndl = BTLERemoteDeviceInfoList.GetBTRemoteDeviceConnectionHandlerByBDAddress(deviceAddress);
            ReadRemoteExtendedFeaturesHandler(connHndl, 1);
        }

        private void remotePage2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem selectedItem = btDeviceListView.SelectedItems[0];
            string deviceAddress = selectedItem.Text;
            int connHndl = BTLERemoteDeviceInfoList.GetBTRemoteDeviceConnectionHandlerByBDAddress(deviceAddress);
            ReadRemoteExtendedFeaturesHandler(connHndl, 2);
        }

        private void afhChannelMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem selectedItem = btDeviceListView.SelectedItems[0];
            string deviceAddress = selectedItem.Text;
            int connHndl = BTLERemoteDeviceInfoList.GetBTRemoteDeviceConnectionHandlerByBDAddress(deviceAddress);
            ReadAFHChannelMapHandler(connHndl);
        }

        private void parkModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Exits sniff mode only for a non-zero handle.
        /// </summary>
        private void exitSniffModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem selectedItem = btDeviceListView.SelectedItems[0];
            string deviceAddress = selectedItem.Text;
            int connHndl = BTLERemoteDeviceInfoList.GetBTRemoteDeviceConnectionHandlerByBDAddress(deviceAddress);
            if (connHndl != 0)
            {
                ExitSniffModeHandler(connHndl);
            }
        }
    }
}
