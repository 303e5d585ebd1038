/*
 * Keeps an in-memory registry of remote Bluetooth devices in two lists, one for classic devices
 * and one for low-energy devices, each searched by the device address string using ordinal,
 * case-sensitive equality. Update methods find the first entry with a matching address and change
 * or replace it at the same list position, and many of them append a new entry when none matches.
 * Lookup methods scan the same way and return stored fields through out parameters, falling back
 * to fixed defaults on a miss. Classic entries are packed into HCI parameter values such as ACL
 * and synchronous packet type masks and the clock offset, and connection handles map HCI events
 * back to addresses. Low-energy methods lock the low-energy list object for each whole scan and
 * change, classic methods take no lock, and pinned devices can survive a list reset.
 */
using System.Collections.Generic;
using System.Linq;
using System;

using SELSATRO.CYNENIA.BT.Packets;
using static SELSATRO.CYNENIA.BT.Packets.HciModeChange;

namespace SELSATRO.CYNENIA.BT
{
    /// <summary>
    /// One instance owns both device lists, and callers share device state by sharing this object.
    /// Entries leave a list only through whole-object replacement, the remove-by-address methods
    /// and the clear methods.
    /// </summary>
    public class BTLERemoteDeviceInfo
    {
        /// <summary>
        /// Every method that appends to this list first searches it for the same address. So each
        /// classic address appears at most once, as long as only these methods change the list.
        /// </summary>
        private List<BTRemoteDeviceInfo> btRemoteDeviceInfo = new List<BTRemoteDeviceInfo>();
        /// <summary>
        /// Every method that touches this list locks on the list object itself.
        /// UpdateLERemoteDeviceListRSSI can append an entry that has no address, so addresses are
        /// not a strict unique key here.
        /// </summary>
        private List<LERemoteDeviceInfo> leRemoteDeviceInfo = new List<LERemoteDeviceInfo>();

        /// <summary>
        /// Sentinel handle meaning no live connection. Entries created by the inquiry-style updates
        /// get it, the remove-handle methods reset to it, and the classic handle lookup returns it
        /// on a miss. It is a public mutable field, so changing it after entries exist leaves older
        /// entries holding the previous value.
        /// </summary>
        public int defaultConnectionHandle = -99999;

        public BTLERemoteDeviceInfo()
        {
            // Both lists are created by their field initializers, so after these calls a new
            // instance starts with no devices.
            btRemoteDeviceInfo.Clear();
            leRemoteDeviceInfo.Clear();
        }

        /******************************** Classic Bluetooth *******************************/
        public void UpdateBTRemoteDeviceList(BTRemoteDeviceInfo btRemoteDevice)
        {
            // Replaces the whole entry for this address with the given object, keeping its list
            // position, or appends the object if the address is new. Nothing is merged: a stored
            // connection handle, SCO map, role or keys are gone unless the new object already
            // carries them.
            int index = -1;
            // check if BT list contains this bdAddress
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.bdAddress == btRemoteDevice.bdAddress)
                {
                    // IndexOf uses default equality. For these classes, which do not override
                    // Equals, that is reference identity, so it yields this entry's own position.
                    index = btRemoteDeviceInfo.IndexOf(btInfo);
                    break;
                }
            }

            // if the bdaddress is already available 
            // update the existing BT Info to the new one
            if (index != -1)
            {
                // Removing and then inserting at the same index swaps in the new object without
                // changing the order of the other entries.
                btRemoteDeviceInfo.RemoveAt(index);
                btRemoteDeviceInfo.Insert(index, btRemoteDevice);
            }
            // add the new BT Info to the list
            else
            {          
                btRemoteDeviceInfo.Add(btRemoteDevice);
            }
        }

        /// <summary>
        /// Records inquiry-result fields for an address. An existing entry keeps everything else it
        /// held, such as its connection handle and security settings. A new entry starts with all
        /// other fields at their defaults plus the sentinel handle. A null RSSI is stored as the
        /// text Invalid, which differs from the Invalid Rssi Value text used elsewhere in this
        /// class.
        /// </summary>
        public void UpdateBTRemoteDeviceList(string bdAddress, uint pageScanRepMode,
                                             uint classOfDevice, uint clockOffset,
                                             string RSSI)
        {
            BTRemoteDeviceInfo btRemoteDevice = new BTRemoteDeviceInfo();

            int index = -1;
            // check if BT list contains this bdAddress
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.bdAddress == bdAddress)
                {
                    index = btRemoteDeviceInfo.IndexOf(btInfo);
                    break;
                }
            }

            // if the bdaddress is already available 
            // update the existing BT Info to the new one
            if (index != -1)
            {
                // ElementAt on a List returns the stored object itself, so the assignments below
                // change the entry that is already in the list.
                btRemoteDevice = btRemoteDeviceInfo.ElementAt(index);

                btRemoteDevice.bdAddress = bdAddress;
                // The raw page scan repetition mode number is converted to the enum through the
                // packet helper. CheckAndGetBTRemoteDeviceInfoByBDAddress converts it back to a
                // number when building a connection request.
                btRemoteDevice.pageScanRepMode = PageScanRepetitionModeInfo.ValueToPageScanRepetitionMode(pageScanRepMode);
                btRemoteDevice.classOfDevice = classOfDevice;
                btRemoteDevice.clockOffset = clockOffset;
                if (RSSI != null)
                {
                    btRemoteDevice.RSSI = RSSI;
                }
                else
                {
                    btRemoteDevice.RSSI = "Invalid";
                }

                btRemoteDeviceInfo.RemoveAt(index);
                btRemoteDeviceInfo.Insert(index, btRemoteDevice);
            }
            // add the new BT Info to the list
            else
            {
                btRemoteDevice.bdAddress = bdAddress;
                btRemoteDevice.pageScanRepMode = PageScanRepetitionModeInfo.ValueToPageScanRepetitionMode(pageScanRepMode);
                btRemoteDevice.classOfDevice = classOfDevice;
                btRemoteDevice.clockOffset = clockOffset;
                if (RSSI != null)
                {
                    btRemoteDevice.RSSI = RSSI;
                }
                else
                {
                    btRemoteDevice.RSSI = "Invalid";
                }

                // Only entries created here get the sentinel. The role and connection-request
                // paths leave a new entry's handle at 0, so a handle lookup for such a device
                // returns 0 rather than the sentinel.
                btRemoteDevice.connectionHandler = defaultConnectionHandle;
                btRemoteDeviceInfo.Add(btRemoteDevice);
            }
        }

        /// <summary>
        /// Presence test by address equality that stops at the first match; an empty list gives
        /// false.
        /// </summary>
        public bool CheckBTRemoteDeviceInListByBDAddress(string bdAddress)
        {
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.bdAddress == bdAddress)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the packed parameters for an outgoing classic connection from the stored entry.
        /// On a miss, every output stays zero or false and the method returns false, so callers
        /// must check the return value before using the outputs.
        /// </summary>
        public bool CheckAndGetBTRemoteDeviceInfoByBDAddress(string bdAddress,
                                                             out uint packetType,
                                                             out uint pageScanRepMode,
                                                             out uint clockOffSet,
                                                             out bool allowRoleSwitch)
        {
            // init
            packetType = 0;
            pageScanRepMode = 0;
            clockOffSet = 0;
            allowRoleSwitch = false;

            // check remote BT device list by bdAddress
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.bdAddress == bdAddress)
                {
                    AclPacketTypeEnumCollection tempAclPacketType = new AclPacketTypeEnumCollection();
                    // The DM and DH flags map directly: true becomes maybeUsed and false becomes
                    // maynotBeUsed.
                    tempAclPacketType.Dm1MayBeUsed = btInfo.dm1enable ? AssertBitEnum.maybeUsed : AssertBitEnum.maynotBeUsed;
                    tempAclPacketType.Dm3MayBeUsed = btInfo.dm3enable ? AssertBitEnum.maybeUsed : AssertBitEnum.maynotBeUsed;
                    tempAclPacketType.Dm5MayBeUsed = btInfo.dm5enable ? AssertBitEnum.maybeUsed : AssertBitEnum.maynotBeUsed;
                    tempAclPacketType.Dh1MayBeUsed = btInfo.dh1enable ? AssertBitEnum.maybeUsed : AssertBitEnum.maynotBeUsed;
                    tempAclPacketType.Dh3MayBeUsed = btInfo.dh3enable ? AssertBitEnum.maybeUsed : AssertBitEnum.maynotBeUsed;
                    tempAclPacketType.Dh5MayBeUsed = btInfo.dh5enable ? AssertBitEnum.maybeUsed : AssertBitEnum.maynotBeUsed;
                    // The two- and three-rate flags map the other way round: a true enable flag
                    // becomes maynotBeUsed in these MayNotBeUsed fields, and false becomes
                    // maybeUsed. For example, with every enable flag true, the six DM/DH fields
                    // read maybeUsed and the six rate fields read maynotBeUsed.
                    tempAclPacketType.TwoDh1MayNotBeUsed = btInfo.twoDH1enable ? AssertBitEnum.maynotBeUsed : AssertBitEnum.maybeUsed;
                    tempAclPacketType.TwoDh3MayNotBeUsed = btInfo.twoDH3enable ? AssertBitEnum.maynotBeUsed : AssertBitEnum.maybeUsed;
                    tempAclPacketType.TwoDh5MayNotBeUsed = btInfo.twoDH5enable ? AssertBitEnum.maynotBeUsed : AssertBitEnum.maybeUsed;
                    tempAclPacketType.ThreeDh1MayNotBeUsed = btInfo.threeDH1enable ? AssertBitEnum.maynotBeUsed : AssertBitEnum.maybeUsed;
                    tempAclPacketType.ThreeDh3MayNotBeUsed = btInfo.threeDH3enable ? AssertBitEnum.maynotBeUsed : AssertBitEnum.maybeUsed;
                    tempAclPacketType.ThreeDh5MayNotBeUsed = btInfo.threeDH5enable ? AssertBitEnum.maynotBeUsed : AssertBitEnum.maybeUsed;
                    // The helper packs all twelve fields into one unsigned value that is handed
                    // back as packetType.
                    packetType = AclPacketTypeInfo.AclPacketTypeToValue(tempAclPacketType);

                    pageScanRepMode = PageScanRepetitionModeInfo.PageScanRepetitionModeToValue(btInfo.pageScanRepMode);

                    ClockOffsetEnumCollection tempClockOffset = new ClockOffsetEnumCollection();
                    // The stored clockOffset goes in unchanged as the offset bits. The valid flag
                    // is taken separately from clockOffsetValid and packed next to it.
                    tempClockOffset.Bits162OfClknslaveClk = btInfo.clockOffset;
                    tempClockOffset.ClockOffsetValidFlag = btInfo.clockOffsetValid ? ClockOffsetEnumCollection.ClockOffsetValidFlagEnum.Valid_Clock_Offset :
                                                                                     ClockOffsetEnumCollection.ClockOffsetValidFlagEnum.Invalid_Clock_Offset;
                    clockOffSet = ClockOffsetInfo.ClockOffsetToValue(tempClockOffset);

                    allowRoleSwitch = btInfo.allowRoleSwitch;

                    return true;
                }
            }

            return false;
        }

        //RSSI
        public void CheckAndGetBTRemoteDeviceRSSIByBDAddress(string bdAddress,
                                                                 out string RSSI)
        {
            //init
            RSSI = "Invalid Rssi Value";

            // check remote BT device list by bdAddress
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                // Unlike most lookups here, this loop does not stop at the first match, so the
                // last entry with this address supplies the RSSI. With no match, the output keeps
                // its Invalid Rssi Value text, and there is no return value to report the miss.
                if (btInfo.bdAddress == bdAddress)
                {
                    RSSI = btInfo.RSSI;
                }
            }
        }


        /// <summary>
        /// Returns the stored entry object itself, so changes a caller makes to it change the
        /// registry. On a miss, the caller gets a fresh, unregistered object together with false,
        /// never null.
        /// </summary>
        public bool CheckAndGetBTRemoteDeviceInfoByBDAddress(string bdAddress,
                                                             out BTRemoteDeviceInfo btRemoteDevice)
        {
            // check remote BT device list by bdAddress
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.bdAddress == bdAddress)
                {
                    btRemoteDevice = btInfo;
                    return true;
                }
            }

            // if there is no entry
            btRemoteDevice = new BTRemoteDeviceInfo();

            return false;
        }

        /// <summary>
        /// Reads the stored role-switch flag. The output is false both when the stored flag is
        /// false and when the address is missing; only the return value tells the two cases apart.
        /// </summary>
        public bool CheckAndGetBTRemoteDeviceLMPerformMSSwitchByBDAddress(string bdAddress,
                                                                          out bool lmPerformMSswitch)
        {
            // init
            lmPerformMSswitch = false;

            // check remote BT device list by bdAddress
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.bdAddress == bdAddress)
                {
                    lmPerformMSswitch = btInfo.lmPerformMSswitch;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets the handle on an existing entry, or creates an entry holding only the address, the
        /// handle and the Invalid Rssi Value text. All other fields of that new entry keep their
        /// type defaults.
        /// </summary>
        public void UpdateBTRemoteDeviceConnectionHandler(string bdAddress,
                                                          int connectionHandler)
        {
            BTRemoteDeviceInfo btRemoteDevice = new BTRemoteDeviceInfo();

            int index = -1;
            // check if BT list contains this bdAddress
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.bdAddress == bdAddress)
                {
                    index = btRemoteDeviceInfo.IndexOf(btInfo);
                    break;
                }
            }
            // if the bdaddress is already available 
            // update the existing BT Info to the new one
            if (index != -1)
            {
                btRemoteDevice = btRemoteDeviceInfo.ElementAt(index);

                btRemoteDevice.connectionHandler = connectionHandler;

                btRemoteDeviceInfo.RemoveAt(index);
                btRemoteDeviceInfo.Insert(index, btRemoteDevice);
            }
            // add the new BT Info to the list
            else
            {
                btRemoteDevice.bdAddress = bdAddress;
                btRemoteDevice.connectionHandler = connectionHandler;
                btRemoteDevice.RSSI = "Invalid Rssi Value";
                btRemoteDeviceInfo.Add(btRemoteDevice);
            }
        }

        /// <summary>
        /// Returns the first matching entry's handle, or defaultConnectionHandle when the address
        /// is unknown. A miss and a disconnected entry therefore look the same to the caller.
        /// </summary>
        public int GetBTRemoteDeviceConnectionHandlerByBDAddress(string bdAddress)
        {
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.bdAddress == bdAddress)
                {
                    return btInfo.connectionHandler;
                }
            }
            return defaultConnectionHandle;
        }

        /// <summary>
        /// Marks the first entry holding this handle as disconnected by resetting its handle to the
        /// sentinel; the entry and all its other state remain. Passing the sentinel value itself
        /// would match the first entry that has no connection.
        /// </summary>
        public void RemoveBTRemoteDeviceConnectionHandler(int connectionHandler)
        {
            BTRemoteDeviceInfo btRemoteDevice = new BTRemoteDeviceInfo();

            int index = -1;
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.connectionHandler == connectionHandler)
                {
                    index = btRemoteDeviceInfo.IndexOf(btInfo);
                    break;
                }
            }
            if (index != -1)
            {
                btRemoteDevice = btRemoteDeviceInfo.ElementAt(index);

                btRemoteDevice.connectionHandler = defaultConnectionHandle;

                btRemoteDeviceInfo.RemoveAt(index);
                btRemoteDeviceInfo.Insert(index, btRemoteDevice);
            }
            // nothing found -> do nothing
        }

        /// <summary>
        /// Drops one SCO handle from the first device whose SCO map contains it. The null test
        /// skips devices that never had an SCO handle stored, because that map is created only when
        /// the first handle is stored.
        /// </summary>
        public void RemoveBTRemoteDeviceSCOConnectionHandler(int scoConnectionHandler)
        {
            BTRemoteDeviceInfo btRemoteDevice = new BTRemoteDeviceInfo();

            int index = -1;
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.scoConnections != null && btInfo.scoConnections.ContainsKey(scoConnectionHandler))
                {
                    index = btRemoteDeviceInfo.IndexOf(btInfo);
                    break;
                }
            }
            if (index != -1)
            {
                btRemoteDevice = btRemoteDeviceInfo.ElementAt(index);

                // The map stays allocated even when this empties it, so later lookups see an empty
                // map rather than null.
                btRemoteDevice.scoConnections.Remove(scoConnectionHandler);

                btRemoteDeviceInfo.RemoveAt(index);
                btRemoteDeviceInfo.Insert(index, btRemoteDevice);
            }
            // nothing found -> do nothing
        }

        /// <summary>
        /// Reverse lookup from an ACL handle to the first matching address; returns null when no
        /// entry holds the handle.
        /// </summary>
        public string GetBTRemoteDeviceBDAddressByConnectionHandler(int connectionHandler)
        {
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.connectionHandler == connectionHandler)
                {
                    return btInfo.bdAddress;
                }
            }
            // nothing found - return null
            return null;
        }

        /// <summary>
        /// The same reverse lookup for SCO handles, searching each device's SCO map instead of its
        /// ACL handle.
        /// </summary>
        public string GetBTRemoteDeviceBDAddressByScoConnectionHandler(int scoConnectionHandler)
        {
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.scoConnections != null && btInfo.scoConnections.ContainsKey(scoConnectionHandler))
                {
                    return btInfo.bdAddress;
                }
            }
            // nothing found - return null
            return null;
        }

        /// <summary>
        /// Packs the stored HV flags into the synchronous packet type value and also returns the
        /// device's ACL handle. On a miss, both outputs are 0; for the handle, that differs from
        /// the sentinel returned by GetBTRemoteDeviceConnectionHandlerByBDAddress.
        /// </summary>
        public bool CheckAndGetBTRemoteDeviceScoPacketTypeByBDAddress(string bdAddress,
                                                                      out uint packetType,
                                                                      out int connectionHandle)
        {
            // init
            packetType = 0;
            connectionHandle = 0;

            // check remote BT device list by bdAddress
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.bdAddress == bdAddress)
                {
                    SynchronousPacketTypeEnumCollection tempSynchronousPacket = new SynchronousPacketTypeEnumCollection();
                    // Each HV flag maps directly, true to maybeUsed. For example, hv1 and hv3 true
                    // with hv2 false leaves only the HV2 field marked maynotBeUsed.
                    tempSynchronousPacket.Hv1 = btInfo.hv1enable ? AssertBitEnum.maybeUsed : AssertBitEnum.maynotBeUsed;
                    tempSynchronousPacket.Hv2 = btInfo.hv2enable ? AssertBitEnum.maybeUsed : AssertBitEnum.maynotBeUsed;
                    tempSynchronousPacket.Hv3 = btInfo.hv3enable ? AssertBitEnum.maybeUsed : AssertBitEnum.maynotBeUsed;
                    packetType = SynchronousPacketTypeInfo.SynchronousPacketTypeToValue(tempSynchronousPacket);

                    connectionHandle = btInfo.connectionHandler;

                    return true;
                }
            }

            return false;
        }

        //UpdateMasterSlaveRole
        public void UpdateBTRemoteDeviceRoleByBDAddress(string bdAddress, string masterSlave)
        {
            // Stores the role text for an address, creating a minimal entry when the address is
            // new. The text is kept exactly as given; only the role lookup interprets it.
            BTRemoteDeviceInfo btRemoteDevice = new BTRemoteDeviceInfo();

            int index = -1;
            // check if BT list contains this bdAddress
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.bdAddress == bdAddress)
                {
                    index = btRemoteDeviceInfo.IndexOf(btInfo);
                    break;
                }
            }
            // if the bdaddress is already available 
            // update the existing BT Info to the new one
            if (index != -1)
            {
                btRemoteDevice = btRemoteDeviceInfo.ElementAt(index);

                btRemoteDevice.MasterSlave = masterSlave;

                btRemoteDeviceInfo.RemoveAt(index);
                btRemoteDeviceInfo.Insert(index, btRemoteDevice);
            }
            // add the new BT Info to the list
            else
            {
                btRemoteDevice.bdAddress = bdAddress;
                btRemoteDevice.MasterSlave = masterSlave;
                btRemoteDevice.RSSI = "Invalid Rssi Value";
                btRemoteDeviceInfo.Add(btRemoteDevice);
            }
        }

        public void UpdateBTRemoteDeviceHCIModeByBDAddress(string bdAddress, UserFieldsWrapper.CurrentModeEnum hciMode)
        {
            // Updates the current HCI mode only for an address already listed. An unknown address
            // is ignored, unlike the role and handle updates, which create an entry.
            BTRemoteDeviceInfo btRemoteDevice = new BTRemoteDeviceInfo();

            int index = -1;
            // check if BT list contains this bdAddress
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.bdAddress == bdAddress)
                {
                    index = btRemoteDeviceInfo.IndexOf(btInfo);
                    break;
                }
            }
            // if the bdaddress is already available 
            // update the existing BT Info to the new one
            if (index != -1)
            {
                btRemoteDevice = btRemoteDeviceInfo.ElementAt(index);

                btRemoteDevice.currentMode = hciMode;

                btRemoteDeviceInfo.RemoveAt(index);
                btRemoteDeviceInfo.Insert(index, btRemoteDevice);
            }
        }

        /// <summary>
        /// Returns the stored role text. Every entry is scanned, so the last match wins. A missing
        /// address, a null role and an empty role all come back as S, so callers always receive a
        /// non-empty string.
        /// </summary>
        public void CheckAndGetBTRemoteDeviceRoleByBDAddress(string bdAddress,
                                                             out string masterSlave)
        {
            // init with Slave
            masterSlave = "S";

            // check remote BT device list by bdAddress
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.bdAddress == bdAddress)
                {
                    masterSlave = btInfo.MasterSlave;
                }
            }

            if (masterSlave == null || masterSlave == "")
            {
                masterSlave = "S";
            }
        }

        /// <summary>
        /// Stores whether a connection request should be asked for, creating a minimal entry with
        /// the Invalid Rssi Value text for a new address.
        /// </summary>
        public void UpdateBTRemoteDeviceConnectionRequestByBDAddress(string bdAddress,
                                                                   bool askForConnectionRequest)
        {
            BTRemoteDeviceInfo btRemoteDevice = new BTRemoteDeviceInfo();

            int index = -1;
            // check if BT list contains this bdAddress
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.bdAddress == bdAddress)
                {
                    index = btRemoteDeviceInfo.IndexOf(btInfo);
                    break;
                }
            }
            // if the bdaddress is already available 
            // update the existing BT Info to the new one
            if (index != -1)
            {
                btRemoteDevice = btRemoteDeviceInfo.ElementAt(index);

                btRemoteDevice.askForConnectionRequest = askForConnectionRequest;

                btRemoteDeviceInfo.RemoveAt(index);
                btRemoteDeviceInfo.Insert(index, btRemoteDevice);
            }
            // add the new BT Info to the list
            else
            {
                btRemoteDevice.bdAddress = bdAddress;
                btRemoteDevice.askForConnectionRequest = askForConnectionRequest;
                btRemoteDevice.RSSI = "Invalid Rssi Value";
                btRemoteDeviceInfo.Add(btRemoteDevice);
            }
        }

        /// <summary>
        /// Returns the connection-request flag together with the ACL packet type mask, built the
        /// same way as in CheckAndGetBTRemoteDeviceInfoByBDAddress, including the inverted two- and
        /// three-rate mapping. There is no return value: an unknown address yields false and 0, and
        /// every entry is scanned, so the last match wins.
        /// </summary>
        public void CheckAndGetBTRemoteDeviceConnectionRequestByBDAddress(string bdAddress,
                                                                         out bool askForConnectionRequest,
                                                                         out uint packetType)
        {
            // init
            askForConnectionRequest = false;
            packetType = 0;

            // check remote BT device list by bdAddress
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.bdAddress == bdAddress)
                {
                    askForConnectionRequest = btInfo.askForConnectionRequest;

                    AclPacketTypeEnumCollection tempAclPacketType = new AclPacketTypeEnumCollection();
                    tempAclPacketType.Dm1MayBeUsed = btInfo.dm1enable ? AssertBitEnum.maybeUsed : AssertBitEnum.maynotBeUsed;
                    tempAclPacketType.Dm3MayBeUsed = btInfo.dm3enable ? AssertBitEnum.maybeUsed : AssertBitEnum.maynotBeUsed;
                    tempAclPacketType.Dm5MayBeUsed = btInfo.dm5enable ? AssertBitEnum.maybeUsed : AssertBitEnum.maynotBeUsed;
                    tempAclPacketType.Dh1MayBeUsed = btInfo.dh1enable ? AssertBitEnum.maybeUsed : AssertBitEnum.maynotBeUsed;
                    tempAclPacketType.Dh3MayBeUsed = btInfo.dh3enable ? AssertBitEnum.maybeUsed : AssertBitEnum.maynotBeUsed;
                    tempAclPacketType.Dh5MayBeUsed = btInfo.dh5enable ? AssertBitEnum.maybeUsed : AssertBitEnum.maynotBeUsed;
                    tempAclPacketType.TwoDh1MayNotBeUsed = btInfo.twoDH1enable ? AssertBitEnum.maynotBeUsed : AssertBitEnum.maybeUsed;
                    tempAclPacketType.TwoDh3MayNotBeUsed = btInfo.twoDH3enable ? AssertBitEnum.maynotBeUsed : AssertBitEnum.maybeUsed;
                    tempAclPacketType.TwoDh5MayNotBeUsed = btInfo.twoDH5enable ? AssertBitEnum.maynotBeUsed : AssertBitEnum.maybeUsed;
                    tempAclPacketType.ThreeDh1MayNotBeUsed = btInfo.threeDH1enable ? AssertBitEnum.maynotBeUsed : AssertBitEnum.maybeUsed;
                    tempAclPacketType.ThreeDh3MayNotBeUsed = btInfo.threeDH3enable ? AssertBitEnum.maynotBeUsed : AssertBitEnum.maybeUsed;
                    tempAclPacketType.ThreeDh5MayNotBeUsed = btInfo.threeDH5enable ? AssertBitEnum.maynotBeUsed : AssertBitEnum.maybeUsed;
                    packetType = AclPacketTypeInfo.AclPacketTypeToValue(tempAclPacketType);
                }
            }

        }

        /// <summary>
        /// Removes the first entry with this address; an unknown address leaves the list unchanged.
        /// </summary>
        public void RemoveBTRemoteDeviceByBDAddress(string bdAddress)
        {
            // check remote BT device list by bdAddress
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.bdAddress == bdAddress)
                {
                    // Returning right after Remove matters, because continuing a foreach over a
                    // List after changing it throws InvalidOperationException on the next step.
                    btRemoteDeviceInfo.Remove(btInfo);
                    return;
                }
            }
        }

        /// <summary>
        /// Records or overwrites the packet type for one SCO handle on an existing device. For an
        /// unknown address nothing is stored, so later SCO lookups by that handle return null.
        /// </summary>
        public void UpdateBTRemoteDeviceSCOConnectionHandler(string bdAddress,
                                                          int scoConnectionHandler,
                                                          object packetType)
        {
            // init
            BTRemoteDeviceInfo btRemoteDevice = new BTRemoteDeviceInfo();

            // get the index of bdAddress
            int index = -1;
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.bdAddress == bdAddress)
                {
                    index = btRemoteDeviceInfo.IndexOf(btInfo);
                    break;
                }
            }
            
            // store sco connection handle
            if (index != -1)
            {
                btRemoteDevice = btRemoteDeviceInfo.ElementAt(index);

                // The SCO map is created when the first handle is stored, which is why every
                // reader tests it for null.
                if (btRemoteDevice.scoConnections == null)
                {
                    btRemoteDevice.scoConnections = new Dictionary<int, object>();
                    btRemoteDevice.scoConnections.Add(scoConnectionHandler, packetType);
                }
                else if (btRemoteDevice.scoConnections.ContainsKey(scoConnectionHandler))
                {
                    // A repeated handle replaces the earlier packet type instead of throwing, as
                    // Dictionary.Add would for a duplicate key.
                    btRemoteDevice.scoConnections[scoConnectionHandler] = packetType;
                }
                else
                {
                    btRemoteDevice.scoConnections.Add(scoConnectionHandler, packetType);
                }

                btRemoteDeviceInfo.RemoveAt(index);
                btRemoteDeviceInfo.Insert(index, btRemoteDevice);
            }        
        }

        /// <summary>
        /// Returns the packet type object stored for the first device whose SCO map holds the
        /// handle. The caller must cast it back to whatever type was stored, since the map keeps
        /// plain objects.
        /// </summary>
        public object CheckAndGetBTRemoteDeviceScoPacketTypeByConnectionHandle(int scoConnectionHandle)
        {
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.scoConnections != null && btInfo.scoConnections.ContainsKey(scoConnectionHandle))
                {
                    return btInfo.scoConnections[scoConnectionHandle];
                }
            }
            // return null if there is no sco packet type available
            return null;
        }
        /// <summary>
        /// Stores the IO capability only for an existing entry; unknown addresses are ignored.
        /// </summary>
        public void UpdateBTRemoteDeviceIOCapability(string bdAddress,
                                          IoCapabilityEnum ioCapability)
        {
            // init
            BTRemoteDeviceInfo btRemoteDevice = new BTRemoteDeviceInfo();

            // get the index of bdAddress
            int index = -1;
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.bdAddress == bdAddress)
                {
                    index = btRemoteDeviceInfo.IndexOf(btInfo);
                    break;
                }
            }

            // store ioCapability
            if (index != -1)
            {
                btRemoteDevice = btRemoteDeviceInfo.ElementAt(index);

                btRemoteDevice.ioCapability = ioCapability;

                btRemoteDeviceInfo.RemoveAt(index);
                btRemoteDeviceInfo.Insert(index, btRemoteDevice);
            }
        }

        /// <summary>
        /// Returns IO capability, OOB presence and authentication requirements; on a miss the
        /// outputs are DisplayOnly, false and false, with a false return. No method here sets the
        /// OOB or authentication fields. They come from an object passed whole to
        /// UpdateBTRemoteDeviceList, or from changes made through the reference returned by
        /// CheckAndGetBTRemoteDeviceInfoByBDAddress.
        /// </summary>
        public bool CheckAndGetBTRemoteDeviceIOCapabilityByBDAddress(string bdAddress,
                                                                 out IoCapabilityEnum ioCapability,
                                                                 out bool outOfBandDataPresent,
                                                                 out bool authenticationRequirements)
        {
            // init
            ioCapability = IoCapabilityEnum.DisplayOnly;
            outOfBandDataPresent = false;
            authenticationRequirements = false;

            // check remote BT device list by bdAddress
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.bdAddress == bdAddress)
                {
                    ioCapability = btInfo.ioCapability;
                    outOfBandDataPresent = btInfo.outOfBandDataPresent;
                    authenticationRequirements = btInfo.authenticationRequirements;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Stores the link key text, but only for an entry that already exists.
        /// </summary>
        public void UpdateBTRemoteDeviceLinkKey(string bdAddress,
                                  string linkKey)
        {
            // init
            BTRemoteDeviceInfo btRemoteDevice = new BTRemoteDeviceInfo();

            // get the index of bdAddress
            int index = -1;
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.bdAddress == bdAddress)
                {
                    index = btRemoteDeviceInfo.IndexOf(btInfo);
                    break;
                }
            }

            // store linkKey
            if (index != -1)
            {
                btRemoteDevice = btRemoteDeviceInfo.ElementAt(index);

                btRemoteDevice.linkKey = linkKey;

                btRemoteDeviceInfo.RemoveAt(index);
                btRemoteDeviceInfo.Insert(index, btRemoteDevice);
            }
        }

        /// <summary>
        /// Returns the authentication-level flag and the stored link key; on a miss they are false
        /// and empty. A listed device whose key was never set returns a null key together with
        /// true, not an empty string.
        /// </summary>
        public bool CheckAndGetBTRemoteDeviceLinkKeyByBDAddress(string bdAddress,
                                                                out bool levelAuthenticationEnable,
                                                                out string linkKey)
        {
            levelAuthenticationEnable = false;
            linkKey = "";

            // check remote BT device list by bdAddress
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.bdAddress == bdAddress)
                {
                    levelAuthenticationEnable = btInfo.levelAuthenticationEnable;
                    linkKey = btInfo.linkKey;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The same pattern for pairing: the flag and PIN text come from the entry. A listed entry
        /// without a PIN returns null rather than the empty string used for a miss.
        /// </summary>
        public bool CheckAndGetBTRemoteDevicePinCodeByBDAddress(string bdAddress,
                                                        out bool levelPairingEnable,
                                                        out string pinCode)
        {
            levelPairingEnable = false;
            pinCode = "";

            // check remote BT device list by bdAddress
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.bdAddress == bdAddress)
                {
                    levelPairingEnable = btInfo.levelPairingEnable;
                    pinCode = btInfo.pinCode;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the stored auto-reply choice for a user confirmation request. The output is
        /// false on a miss, and the return value tells a miss apart from a stored false.
        /// </summary>
        public bool CheckAndGetBTRemoteDeviceConfirmationRequestReplyByBDAddress(string bdAddress,
                                                                     out bool confirmationRequestReply)
        {
            confirmationRequestReply = false;

            // check remote BT device list by bdAddress
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.bdAddress == bdAddress)
                {
                    confirmationRequestReply = btInfo.confirmationRequestReply;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The same shape for the passkey request reply flag: false on a miss, with the return
        /// value distinguishing the two cases.
        /// </summary>
        public bool CheckAndGetBTRemoteDevicePasskeyRequestReplyByBDAddress(string bdAddress,
                                                               out bool passkeyRequestReply)
        {
            passkeyRequestReply = false;

            // check remote BT device list by bdAddress
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.bdAddress == bdAddress)
                {
                    passkeyRequestReply = btInfo.passkeyRequestReply;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns both stored OOB strings: empty strings on a miss, and null for a listed entry
        /// that never had them set.
        /// </summary>
        public bool CheckAndGetBTRemoteDeviceOOBDataByBDAddress(string bdAddress,
                                                   out string oobc,
                                                   out string oobr)
        {
            oobc = "";
            oobr = "";

            // check remote BT device list by bdAddress
            foreach (BTRemoteDeviceInfo btInfo in btRemoteDeviceInfo)
            {
                if (btInfo.bdAddress == bdAddress)
                {
                    oobc = btInfo.oobc;
                    oobr = btInfo.oobr;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets the connected flag through the shared generic helper. Like the other classic
        /// methods it takes no lock, and unknown addresses are ignored.
        /// </summary>
        public void UpdateBTRemoteDeviceConnectionStatus(String bdAddress, bool connected)
        {
            UpdateRemoteDeviceConnectionStatus(bdAddress, connected, btRemoteDeviceInfo);
        }

        /// <summary>
        /// Pins or unpins an existing classic entry. Pinned entries survive ClearBTRemoteDeviceList
        /// while keepPinnedDevices is true.
        /// </summary>
        public void PinBTDevice(String bdAddress, bool isDevicePinned)
        {
            PinDevice(bdAddress, isDevicePinned, btRemoteDeviceInfo);
        }

        /// <summary>
        /// Clears the classic list, keeping pinned entries by default.
        /// </summary>
        public void ClearBTRemoteDeviceList(bool keepPinnedDevices = true)
        {
            ClearRemoteDeviceList(keepPinnedDevices, btRemoteDeviceInfo);
        }


        /******************************** Low Energy (BLE) *******************************/
        public void UpdateLERemoteDeviceList(LERemoteDeviceInfo leRemoteDevice)
        {
            // This is the LE counterpart of the whole-object replace. The search and the
            // remove-and-insert happen under one lock, so no other locked LE method can observe
            // the gap between RemoveAt and Insert.
            int index = -1;
            lock (leRemoteDeviceInfo)
            {
                // check if LE list contains this bdAddress
                foreach (LERemoteDeviceInfo leInfo in leRemoteDeviceInfo)
                {
                    if (leInfo.bdAddress == leRemoteDevice.bdAddress)
                    {
                        index = leRemoteDeviceInfo.IndexOf(leInfo);
                        break;
                    }
                }

                // if the bdaddress is already available 
                // update the existing LE Info to the new one
                if (index != -1)
                {
                    leRemoteDeviceInfo.RemoveAt(index);
                    leRemoteDeviceInfo.Insert(index, leRemoteDevice);
                }
                // add the new LE Info to the list
                else
                {
                    leRemoteDeviceInfo.Add(leRemoteDevice);
                }
            }
        }

        /// <summary>
        /// Returns the live stored LE entry, or on a miss a fresh unregistered object with false.
        /// The reference leaves the lock, so changes later made through it are not covered by the
        /// lock.
        /// </summary>
        public bool CheckAndGetLERemoteDeviceInfoByBDAddress(string bdAddress,
                                                             out LERemoteDeviceInfo leRemoteDevice)
        {
            lock (leRemoteDeviceInfo)
            {
                // check remote LE device list by bdAddress
                foreach (LERemoteDeviceInfo leInfo in leRemoteDeviceInfo)
                {
                    if (leInfo.bdAddress == bdAddress)
                    {
                        leRemoteDevice = leInfo;
                        return true;
                    }
                }
            }

            // if there is no entry
            leRemoteDevice = new LERemoteDeviceInfo();

            return false;
        }

        /// <summary>
        /// Updates address type and RSSI for an LE address. Here a null RSSI is stored as is,
        /// unlike the classic version, which substitutes Invalid. New entries also get the sentinel
        /// connection handle.
        /// </summary>
        public void UpdateLERemoteDeviceList(string bdAddress, uint addressType, string RSSI)
        {
            LERemoteDeviceInfo leRemoteDevice = new LERemoteDeviceInfo();

            int index = -1;
            lock (leRemoteDeviceInfo)
            {

                // check if LE list contains this bdAddress
                foreach (LERemoteDeviceInfo leInfo in leRemoteDeviceInfo)
                {
                    if (leInfo.bdAddress == bdAddress)
                    {
                        index = leRemoteDeviceInfo.IndexOf(leInfo);
                        break;
                    }
                }

                // if the bdaddress is already available 
                // update the existing LE Info to the new one
                if (index != -1)
                {
                    leRemoteDevice = leRemoteDeviceInfo.ElementAt(index);

                    leRemoteDevice.bdAddress = bdAddress;
                    leRemoteDevice.addressType = addressType;
                    leRemoteDevice.RSSI = RSSI;

                    leRemoteDeviceInfo.RemoveAt(index);
                    leRemoteDeviceInfo.Insert(index, leRemoteDevice);
                }
                // add the new LE Info to the list
                else
                {
                    leRemoteDevice.bdAddress = bdAddress;
                    leRemoteDevice.addressType = addressType;
                    leRemoteDevice.RSSI = RSSI;
                    leRemoteDevice.connectionHandler = defaultConnectionHandle;
                    leRemoteDeviceInfo.Add(leRemoteDevice);
                }
            }
        }

        /// <summary>
        /// Returns the stored address type, or 2 for an unknown address, so a stored 2 and a miss
        /// cannot be told apart.
        /// </summary>
        public uint GetLERemoteDeviceAddressTypeByBDAddress(String bdAddress)
        {
            lock (leRemoteDeviceInfo)
            {
                foreach (LERemoteDeviceInfo leInfo in leRemoteDeviceInfo)
                {
                    if (leInfo.bdAddress == bdAddress)
                    {
                        return leInfo.addressType;
                    }
                }
            }
            //return default address type RANDOM
            return 2;
        }

        /// <summary>
        /// Sets the LE handle on an existing entry, or creates a minimal one with the Invalid Rssi
        /// Value text.
        /// </summary>
        public void UpdateLERemoteDeviceConnectionHandler(string bdAddress,
                                                          int connectionHandler)
        {
            LERemoteDeviceInfo leRemoteDevice = new LERemoteDeviceInfo();

            int index = -1;
            lock (leRemoteDeviceInfo)
            {
                // check if LE list contains this bdAddress
                foreach (LERemoteDeviceInfo leInfo in leRemoteDeviceInfo)
                {
                    if (leInfo.bdAddress == bdAddress)
                    {
                        index = leRemoteDeviceInfo.IndexOf(leInfo);
                        break;
                    }
                }
                // if the bdaddress is already available 
                // update the existing LE Info to the new one
                if (index != -1)
                {
                    leRemoteDevice = leRemoteDeviceInfo.ElementAt(index);

                    leRemoteDevice.connectionHandler = connectionHandler;

                    leRemoteDeviceInfo.RemoveAt(index);
                    leRemoteDeviceInfo.Insert(index, leRemoteDevice);
                }
                // add the new LE Info to the list
                else
                {
                    leRemoteDevice.bdAddress = bdAddress;
                    leRemoteDevice.connectionHandler = connectionHandler;
                    leRemoteDevice.RSSI = "Invalid Rssi Value";
                    leRemoteDeviceInfo.Add(leRemoteDevice);
                }
            }
        }
        /// <summary>
        /// Looks the entry up by connection handle rather than by address. On a hit, the new RSSI
        /// is stored and the entry's address is returned. On a miss, the output address stays empty
        /// and an entry is appended holding only the handle and the Invalid Rssi Value text; the
        /// RSSI passed in is not kept, and the entry's address stays null.
        /// </summary>
        public void UpdateLERemoteDeviceListRSSI(int connectionHandler, string RSSI, out string bdAddress)
        {
            bdAddress = "";
            LERemoteDeviceInfo leRemoteDevice = new LERemoteDeviceInfo();

            int index = -1;
            lock (leRemoteDeviceInfo)
            {
                // check if LE list contains this connectionHandler
                foreach (LERemoteDeviceInfo leInfo in leRemoteDeviceInfo)
                {
                    if (leInfo.connectionHandler == connectionHandler)
                    {
                        index = leRemoteDeviceInfo.IndexOf(leInfo);
                        break;
                    }
                }
                // if the connectionHandler is already available 
                // update the existing LE status to the new one
                if (index != -1)
                {
                    leRemoteDevice = leRemoteDeviceInfo.ElementAt(index);

                    leRemoteDevice.RSSI = RSSI;

                    leRemoteDeviceInfo.RemoveAt(index);
                    leRemoteDeviceInfo.Insert(index, leRemoteDevice);

                    bdAddress = leRemoteDevice.bdAddress;
                }
                // add the new LE info to the list
                else
                {
                    leRemoteDevice.connectionHandler = connectionHandler;
                    leRemoteDevice.RSSI = "Invalid Rssi Value";
                    leRemoteDeviceInfo.Add(leRemoteDevice);
                }
            }
        }

        /// <summary>
        /// Clears the CIS link on the first entry holding this CIS handle by setting it back to 0,
        /// the field's initial value. Because 0 also means no CIS, calling this with 0 matches the
        /// first entry that has none.
        /// </summary>
        public void RemoveLERemoteDeviceCisHandle(int cisHandle)
        {
            lock (leRemoteDeviceInfo)
            {
                LERemoteDeviceInfo leRemoteDevice = new LERemoteDeviceInfo();

                int index = -1;
                foreach (LERemoteDeviceInfo leInfo in leRemoteDeviceInfo)
                {
                    if (leInfo.cisHandle == cisHandle)
                    {
                        index = leRemoteDeviceInfo.IndexOf(leInfo);
                        break;
                    }
                }
                if (index != -1)
                {
                    leRemoteDevice = leRemoteDeviceInfo.ElementAt(index);

                    leRemoteDevice.cisHandle = 0;

                    leRemoteDeviceInfo.RemoveAt(index);
                    leRemoteDeviceInfo.Insert(index, leRemoteDevice);
                }
            }
            // nothing found -> do nothing
        }
        /// <summary>
        /// Attaches a CIS handle to the entry found by its ACL handle. An unknown ACL handle is
        /// ignored, so the ACL handle must already be stored, for example through
        /// UpdateLERemoteDeviceConnectionHandler.
        /// </summary>
        public void UpdateLERemoteDeviceCisHandleByBTConnectionHandler(int connectionHandler, int cisHandle)
        {
            lock (leRemoteDeviceInfo)
            {
                LERemoteDeviceInfo leRemoteDevice = new LERemoteDeviceInfo();

                int index = -1;
                foreach (LERemoteDeviceInfo leInfo in leRemoteDeviceInfo)
                {
                    if (leInfo.connectionHandler == connectionHandler)
                    {
                        index = leRemoteDeviceInfo.IndexOf(leInfo);
                        break;
                    }
                }
                if (index != -1)
                {
                    leRemoteDevice = leRemoteDeviceInfo.ElementAt(index);

                    leRemoteDevice.cisHandle = cisHandle;

                    leRemoteDeviceInfo.RemoveAt(index);
                    leRemoteDeviceInfo.Insert(index, leRemoteDevice);
                }
            }
            // nothing found -> do nothing
        }

        /// <summary>
        /// Returns the CIS handle for an ACL handle: 0 when the entry has no CIS, and -1 when no
        /// entry holds the ACL handle.
        /// </summary>
        public int GetLERemoteDeviceCisHandleByConnectionHandler(int connectionHandler)
        {
            lock (leRemoteDeviceInfo)
            {
                foreach (LERemoteDeviceInfo leInfo in leRemoteDeviceInfo)
                {
                    if (leInfo.connectionHandler == connectionHandler)
                    {
                        return leInfo.cisHandle;
                    }
                }
            }
            // nothing found - return -1
            return -1;
        }

        /// <summary>
        /// LE RSSI lookup. Every entry is scanned under the lock, so the last match wins, and the
        /// Invalid Rssi Value text is kept on a miss. A stored null RSSI comes back as null.
        /// </summary>
        public void CheckAndGetLERemoteDeviceRSSIByBDAddress(string bdAddress,
                                                         out string RSSI)
        {
            // init
            RSSI = "Invalid Rssi Value";

            lock (leRemoteDeviceInfo)
            {
                // check remote LE device list by bdAddress
                foreach (LERemoteDeviceInfo leInfo in leRemoteDeviceInfo)
                {
                    if (leInfo.bdAddress == bdAddress)
                    {
                        RSSI = leInfo.RSSI;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the LE role text, or S when the address is missing or the stored role is null.
        /// Unlike the classic version, an empty stored string is returned as empty.
        /// </summary>
        public void CheckAndGetLERemoteDeviceRoleByBDAddress(string bdAddress,
                                                         out string masterSlave)
        {
            // init with S
            masterSlave = "S";

            lock (leRemoteDeviceInfo)
            {
                // check remote LE device list by bdAddress
                foreach (LERemoteDeviceInfo leInfo in leRemoteDeviceInfo)
                {
                    if (leInfo.bdAddress == bdAddress)
                    {
                        masterSlave = leInfo.MasterSlave;
                    }
                }

                if (masterSlave == null)
                {
                    masterSlave = "S";
                }
            }
        }

        /// <summary>
        /// Reverse lookup from an LE ACL handle to an address. It returns null on a miss, and also
        /// for an entry created by UpdateLERemoteDeviceListRSSI, which has no address.
        /// </summary>
        public string GetLERemoteDeviceBDAddressByConnectionHandler(int connectionHandler)
        {
            lock (leRemoteDeviceInfo)
            {
                foreach (LERemoteDeviceInfo leInfo in leRemoteDeviceInfo)
                {
                    if (leInfo.connectionHandler == connectionHandler)
                    {
                        return leInfo.bdAddress;
                    }
                }
            }
            // nothing found - return null
            return null;
        }

        /// <summary>
        /// Resets the first matching LE entry's handle to the sentinel, leaving the entry and its
        /// CIS handle in place.
        /// </summary>
        public void RemoveLERemoteDeviceConnectionHandler(int connectionHandler)
        {
            LERemoteDeviceInfo leRemoteDevice = new LERemoteDeviceInfo();

            int index = -1;
            lock (leRemoteDeviceInfo)
            {
                foreach (LERemoteDeviceInfo leInfo in leRemoteDeviceInfo)
                {
                    if (leInfo.connectionHandler == connectionHandler)
                    {
                        index = leRemoteDeviceInfo.IndexOf(leInfo);
                        break;
                    }
                }
                if (index != -1)
                {
                    leRemoteDevice = leRemoteDeviceInfo.ElementAt(index);

                    leRemoteDevice.connectionHandler = defaultConnectionHandle;

                    leRemoteDeviceInfo.RemoveAt(index);
                    leRemoteDeviceInfo.Insert(index, leRemoteDevice);
                }
                else
                {
                    return;
                }
            }

            // nothing found -> do nothing
        }

        //UpdateMasterSlaveRole
        public void UpdateLERemoteDeviceRoleByBDAddress(string bdAddress, string masterSlave)
        {
            // Stores the LE role text under the list lock, creating a minimal entry for a new
            // address whose handle stays 0.
            LERemoteDeviceInfo leRemoteDevice = new LERemoteDeviceInfo();

            int index = -1;
            lock (leRemoteDeviceInfo)
            {
                // check if LE list contains this bdAddress
                foreach (LERemoteDeviceInfo leInfo in leRemoteDeviceInfo)
                {
                    if (leInfo.bdAddress == bdAddress)
                    {
                        index = leRemoteDeviceInfo.IndexOf(leInfo);
                        break;
                    }
                }

                // if the bdaddress is already available 
                // update the existing LE Info to the new one
                if (index != -1)
                {
                    leRemoteDevice = leRemoteDeviceInfo.ElementAt(index);

                    leRemoteDevice.MasterSlave = masterSlave;

                    leRemoteDeviceInfo.RemoveAt(index);
                    leRemoteDeviceInfo.Insert(index, leRemoteDevice);
                }
                // add the new LE Info to the list
                else
                {
                    leRemoteDevice.bdAddress = bdAddress;
                    leRemoteDevice.MasterSlave = masterSlave;
                    leRemoteDevice.RSSI = "Invalid Rssi Value";
                    leRemoteDeviceInfo.Add(leRemoteDevice);
                }
            }

        }

        /// <summary>
        /// Returns the LE handle for an address, or 0 on a miss; the classic lookup returns the
        /// sentinel instead. Entries created through the role update also hold 0, so 0 can mean
        /// either case.
        /// </summary>
        public int GetLERemoteDeviceConnectionHandlerByBDAddress(string bdAddress)
        {
            lock (leRemoteDeviceInfo)
            {
                foreach (LERemoteDeviceInfo leInfo in leRemoteDeviceInfo)
                {
                    if (leInfo.bdAddress == bdAddress)
                    {
                        return leInfo.connectionHandler;
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Returns the CIS handle for an address: 0 both on a miss and when none is set. The
        /// handle-keyed variant returns -1 on a miss instead.
        /// </summary>
        public int GetLERemoteDeviceCisHandleByBDAddress(string bdAddress)
        {
            lock (leRemoteDeviceInfo)
            {
                foreach (LERemoteDeviceInfo leInfo in leRemoteDeviceInfo)
                {
                    if (leInfo.bdAddress == bdAddress)
                    {
                        return leInfo.cisHandle;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Supplies the stored LE encryption key material for the connection on this handle. On a
        /// miss, all strings are empty and keyReply is false. A listed entry with unset keys
        /// returns null strings together with true.
        /// </summary>
        public bool CheckAndGetLERemoteDeviceLinkKeyByConnectionHandle(int connectionHandle,
                                                                       out string longTermKey,
                                                                       out string randomNumber,
                                                                       out string encryptedDiversifier,
                                                                       out bool keyReply)
        {
            longTermKey = "";
            randomNumber = "";
            encryptedDiversifier = "";
            keyReply = false;

            lock (leRemoteDeviceInfo)
            {
                // check remote LE device list by connection handle
                foreach (LERemoteDeviceInfo leInfo in leRemoteDeviceInfo)
                {
                    if (leInfo.connectionHandler == connectionHandle)
                    {
                        longTermKey = leInfo.longTermKey;
                        randomNumber = leInfo.randomNumber;
                        encryptedDiversifier = leInfo.encryptedDiversifier;
                        keyReply = leInfo.keyReply;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the stored connection update parameters for the handle. On a miss every number
        /// is 0 and keyReply is true, the opposite default to the key lookup above. Callers should
        /// use the return value, not keyReply, to detect a miss.
        /// </summary>
        public bool CheckAndGetLERemoteDeviceConnectionUpdateByConnectionHandle(int connectionHandle,
                                                                                out uint intervalMin,
                                                                                out uint intervalMax,
                                                                                out uint timeoutMs,
                                                                                out uint latency,
                                                                                out uint ceLengthMin,
                                                                                out uint ceLengthMax,
                                                                                out bool keyReply,
                                                                                out uint paramRejectReason)
        {
            intervalMin = 0;
            intervalMax = 0;
            timeoutMs = 0;
            latency = 0;
            ceLengthMin = 0;
            ceLengthMax = 0;
            keyReply = true;
            paramRejectReason = 0;

            lock (leRemoteDeviceInfo)
            {
                // check remote LE device list by connection handle
                foreach (LERemoteDeviceInfo leInfo in leRemoteDeviceInfo)
                {
                    if (leInfo.connectionHandler == connectionHandle)
                    {
                        intervalMin = leInfo.connUpdateIntervalMin;
                        intervalMax = leInfo.connUpdateIntervalMax;
                        timeoutMs = leInfo.connUpdateTimeoutMs;
                        latency = leInfo.connUpdateLatency;
                        ceLengthMin = leInfo.connUpdateCELengthMin;
                        ceLengthMax = leInfo.connUpdateCELengthMax;
                        keyReply = leInfo.connUpdateParamRequestAutoReply;
                        paramRejectReason = leInfo.connUpdateParamReqRejectReason;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Removes the first LE entry with this address under the lock. Returning immediately keeps
        /// the foreach from continuing over the changed list.
        /// </summary>
        public void RemoveLERemoteDeviceByBDAddress(string bdAddress)
        {
            lock (leRemoteDeviceInfo)
            {
                // check remote LE device list by bdAddress
                foreach (LERemoteDeviceInfo leInfo in leRemoteDeviceInfo)
                {
                    if (leInfo.bdAddress == bdAddress)
                    {
                        leRemoteDeviceInfo.Remove(leInfo);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The shared helper runs under the low-energy list lock, like the other
        /// low-energy methods.
        /// </summary>
        public void UpdateLERemoteDeviceConnectionStatus(String bdAddress, bool connected)
        {
            lock (leRemoteDeviceInfo)
            {
                UpdateRemoteDeviceConnectionStatus(bdAddress, connected, leRemoteDeviceInfo);
            }
        }

        /// <summary>
        /// Pins or unpins an LE entry under the lock, so ClearLERemoteDeviceList can keep it.
        /// </summary>
        public void PinLEDevice(String bdAddress, bool isDevicePinned)
        {
            lock (leRemoteDeviceInfo)
            {
                PinDevice(bdAddress, isDevicePinned, leRemoteDeviceInfo);
            }
        }

        /// <summary>
        /// Clears the LE list under its lock, keeping pinned entries by default. Other locked LE
        /// methods therefore see either the old list or the filtered one, never a half-cleared
        /// state.
        /// </summary>
        public void ClearLERemoteDeviceList(bool keepPinnedDevices = true)
        {
            lock (leRemoteDeviceInfo)
            {
                ClearRemoteDeviceList(keepPinnedDevices, leRemoteDeviceInfo);
            }
        }

        /// <summary>
        /// Shared by both lists through the RemoteDeviceInfo constraint. An index loop finds the
        /// first matching address, and only an existing entry has its connected flag changed.
        /// Locking is left to the caller.
        /// </summary>
        private void UpdateRemoteDeviceConnectionStatus<T>(String bdAddress, bool connected, List<T> remoteDeviceInfoList) where T : RemoteDeviceInfo
        {
            int index = -1;
            for (int i = 0; i < remoteDeviceInfoList.Count; i++)
            {
                if (remoteDeviceInfoList[i].bdAddress == bdAddress)
                {
                    index = i;
                    break;
                }
            }

            if (index != -1)
            {
                T remoteDevice = remoteDeviceInfoList.ElementAt(index);

                remoteDevice.connected = connected;

                remoteDeviceInfoList.RemoveAt(index);
                remoteDeviceInfoList.Insert(index, remoteDevice);
            }
        }

        /// <summary>
        /// Sets the pinned flag on the first entry with this address. Unknown addresses are
        /// ignored, so a device must be listed before it can be pinned.
        /// </summary>
        private void PinDevice<T>(String bdAddress, bool isDevicePinned, List<T> remoteDeviceInfoList) where T : RemoteDeviceInfo
        {
            int index = -1;
            for (int i = 0; i < remoteDeviceInfoList.Count; i++)
            {
                T leInfo = remoteDeviceInfoList[i];
                if (leInfo.bdAddress == bdAddress)
                {
                    index = i;
                    break;
                }
            }

            if (index != -1)
            {
                T remoteDevice = remoteDeviceInfoList.ElementAt(index);

                remoteDevice.pinned = isDevicePinned;

                remoteDeviceInfoList.RemoveAt(index);
                remoteDeviceInfoList.Insert(index, remoteDevice);
            }
        }

        /// <summary>
        /// Rebuilds the list in place instead of swapping in a new one, so the same list object
        /// stays in use, and with it the object the LE methods lock on.
        /// </summary>
        private void ClearRemoteDeviceList<T>(bool keepPinnedDevices, List<T> remoteDeviceInfoList) where T : RemoteDeviceInfo
        {
            // The snapshot is taken before Clear so that pinned entries can be copied back.
            List<T> tempInfoList = new List<T>(remoteDeviceInfoList);

            remoteDeviceInfoList.Clear();

            if (!keepPinnedDevices)
            {
                return;
            }

            // Pinned entries are re-added in their old relative order. For example, [A pinned, B,
            // C pinned] ends as [A, C]; with keepPinnedDevices false, the list ends empty.
            foreach (T remoteDeviceInfo in tempInfoList)
            {
                if (remoteDeviceInfo.pinned)
                {
                    remoteDeviceInfoList.Add(remoteDeviceInfo);
                }
            }
        }

        /// <summary>
        /// Fields shared by classic and LE entries; the generic helpers rely only on these. Equals
        /// is not overridden, so List.IndexOf and Remove match entries by reference.
        /// </summary>
        public class RemoteDeviceInfo
        {
            /// <summary>
            /// RSSI is kept as text. Placeholder values are the strings Invalid or Invalid Rssi
            /// Value rather than numbers.
            /// </summary>
            public string RSSI;
            /// <summary>
            /// ACL handle. It holds defaultConnectionHandle after the inquiry-style update or a
            /// handle removal, and 0 for entries created without a handle.
            /// </summary>
            public int connectionHandler;
            public string bdAddress;
            /// <summary>
            /// Read only by ClearRemoteDeviceList, to decide which entries survive a clear.
            /// </summary>
            public bool pinned;
            public bool connected;
        }

        /// <summary>
        /// Classic entry. Many fields, such as the packet type enable flags, allowRoleSwitch,
        /// lmPerformMSswitch, the security levels, PIN code, SSP reply flags and OOB strings, have
        /// no setter method here. They are filled by passing a whole object to
        /// UpdateBTRemoteDeviceList or by changing the object returned from
        /// CheckAndGetBTRemoteDeviceInfoByBDAddress.
        /// </summary>
        public class BTRemoteDeviceInfo : RemoteDeviceInfo { 
                                                // HCI_Inquiry_Result
            public PageScanRepetitionModeEnum pageScanRepMode;
            public uint classOfDevice;
            /// <summary>
            /// Raw clock offset as received. It is combined with clockOffsetValid only when read
            /// back for a connection request.
            /// </summary>
            public uint clockOffset;
                                                // HCI_Create_Connection
            public bool dm1enable;
            public bool dm3enable;
            public bool dm5enable;
            public bool dh1enable;
            public bool dh3enable;
            public bool dh5enable;
            /// <summary>
            /// Unlike the DM/DH flags above, a true value in these six rate flags is packed as
            /// maynotBeUsed.
            /// </summary>
            public bool twoDH1enable;
            public bool twoDH3enable;
            public bool twoDH5enable;
            public bool threeDH1enable;
            public bool threeDH3enable;
            public bool threeDH5enable;
            public bool allowRoleSwitch;
                                                // HCI_Role_Change
            public bool lmPerformMSswitch;
                                                // HCI_Setup_Synchronous_Connection
            public bool hv1enable;
            public bool hv2enable;
            public bool hv3enable;
            /// <summary>
            /// Decides the valid flag packed into the clock offset value. It is false by default,
            /// so an entry never given it packs its offset as invalid.
            /// </summary>
            public bool clockOffsetValid;

            // pin code & link Key
            public bool levelDefaultEnable;
            public bool levelAuthenticationEnable;
            public bool levelPairingEnable;
            public bool linkKeyASCIIEnable;
            public bool linkKeyHexEnable;
            /// <summary>
            /// Link key text set by UpdateBTRemoteDeviceLinkKey; null until then.
            /// </summary>
            public string linkKey;
            public bool pinCodeASCIIEnable;
            public bool pinCodeHexEnable;
            public string pinCode;
            // ssp pin code
            public IoCapabilityEnum ioCapability;
            public bool outOfBandDataPresent;
            public bool confirmationRequestReply;
            public bool passkeyRequestReply;
            public bool authenticationRequirements;
            public string oobc;
            public string oobr;
            //master slave role
            public String MasterSlave;
            public bool askForConnectionRequest;
            // sco connection handle -> last sco packet type used
            public Dictionary<int, object> scoConnections;

            // role switching
            public UserFieldsWrapper.CurrentModeEnum currentMode;

        }

        /// <summary>
        /// LE entry. Fields with no setter here, such as the key material and the connection update
        /// parameters, come from a whole object passed to UpdateLERemoteDeviceList or from changing
        /// the object returned by CheckAndGetLERemoteDeviceInfoByBDAddress.
        /// </summary>
        public class LERemoteDeviceInfo : RemoteDeviceInfo
        {
            public uint eventType;
            public uint addressType;
            // data
            public uint dataLength;
            public string data;
            //master slave role
            public String MasterSlave;
            //Key info
            public string longTermKey;
            public string randomNumber;
            public string encryptedDiversifier;
            /// <summary>
            /// Returned by the key lookup for a listed entry; false unless set.
            /// </summary>
            public bool keyReply;

            //connection update info
            public uint connUpdateIntervalMin;
            public uint connUpdateIntervalMax;
            public uint connUpdateTimeoutMs;
            public uint connUpdateLatency;
            public uint connUpdateCELengthMin;
            public uint connUpdateCELengthMax;
            /// <summary>
            /// Auto-reply choice for connection parameter requests. A stored entry defaults to
            /// false, even though the lookup reports true on a miss.
            /// </summary>
            public bool connUpdateParamRequestAutoReply;
            public uint connUpdateParamReqRejectReason;

            //cis handle
            public int cisHandle = 0;
        }
    }
}
