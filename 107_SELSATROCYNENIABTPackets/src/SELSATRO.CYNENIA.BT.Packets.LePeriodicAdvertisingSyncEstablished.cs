/*
 * Maps the LE Periodic Advertising Sync Established event to nine rows covering status, sync
 * handle, advertiser identity, PHY, interval and clock accuracy. UpdateFieldInfoFromPacket reads
 * each UserFields value, formats it in hex at its bit width and attaches decoded text from a
 * helper for that field. UpdatePacketFromFieldInfo parses an edited hex string back into the
 * member at the same position. Only Subevent_Code, at index 0, refuses edits.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    #region LePeriodicAdvertisingSyncEstablishedInfo

    public class LePeriodicAdvertisingSyncEstablishedInfo : PacketInfoBase
    {
        public LePeriodicAdvertisingSyncEstablishedInfo(LePeriodicAdvertisingSyncEstablished packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Periodic Advertising Sync Established"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        /// <summary>
        /// Row order here fixes the edit indices, from 0 for Subevent_Code through 8 for
        /// Advertiser_Clock_Accuracy.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            LePeriodicAdvertisingSyncEstablished packetAsLocalType = (LePeriodicAdvertisingSyncEstablished)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Subevent_Code", "Subevent code for LE Periodic Advertising Sync Established event", 8, FormatValue(packetAsLocalType.UserFields.SubeventCode, 8, false), "", "", "", false));
            // Status is always decoded with the error-code tables here, whereas the Command Status
            // event switches tables when the value is zero.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetAsLocalType.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetAsLocalType.UserFields.Status)), "", ""));
            fieldInfoList.Add(new PacketFieldInfo("Sync_Handle", "Sync_Handle to be used to identify the periodic advertiser, Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(packetAsLocalType.UserFields.SyncHandle, 16, false), "", "0000", "0EFF", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Advertising_SID", AdvertisingSidInfo.AdvertisingSidToDescription(), 8, FormatValue(packetAsLocalType.UserFields.AdvertisingSid, 8, false), AdvertisingSidInfo.AdvertisingSidToString(AdvertisingSidInfo.ValueToAdvertisingSid(packetAsLocalType.UserFields.AdvertisingSid)), "", ""));
            // The address type is decoded with the peer resolvable address-type tables, not the
            // device address-type tables used for the Create Sync command's address type.
            fieldInfoList.Add(new PacketFieldInfo("Advertiser_Address_Type", PeerResolvableAddressTypeInfo.PeerResolvableAddressTypeToDescription(),
                8, FormatValue(packetAsLocalType.UserFields.AdvertiserAddressType, 8, false), PeerResolvableAddressTypeInfo.PeerResolvableAddressTypeToString(PeerResolvableAddressTypeInfo.ValueToPeerResolvableAddressType(packetAsLocalType.UserFields.AdvertiserAddressType)), "", ""));
            // This is a 48-bit value, so its write-back branch parses it as a UInt64.
            fieldInfoList.Add(new PacketFieldInfo("Advertiser_Address", "Public Device Address, Random Device Address, Public Identity Address, or Random (static) Identity Address of the advertiser.", 48, FormatValue(packetAsLocalType.UserFields.AdvertiserAddress, 48, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Advertiser_PHY", AdvertisingPhyInfo.AdvertisingPhyToDescription(), 8, FormatValue(packetAsLocalType.UserFields.AdvertiserPhy, 8, false), AdvertisingPhyInfo.AdvertisingPhyToString(AdvertisingPhyInfo.ValueToAdvertisingPhy(packetAsLocalType.UserFields.AdvertiserPhy)), "", ""));
            // The interval counts 1.25 ms units: 0x0006 gives 7.5 ms, and 0xFFFF, which is 65535,
            // gives 81918.75 ms. ValueTimes1p25MsecToString builds the decoded text directly from
            // the raw value.
            fieldInfoList.Add(new PacketFieldInfo("Periodic_Advertising_Interval", "Advertising interval, Range: 0x0006 to 0xFFFF, Time = N * 1.25 ms, Time Range: 7.5 ms to 81.91875 s", 16, FormatValue(packetAsLocalType.UserFields.PeriodicAdvertisingInterval, 16, false), ValueTimes1p25MsecExpression.ValueTimes1p25MsecToString(packetAsLocalType.UserFields.PeriodicAdvertisingInterval), "0006", "FFFF", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Advertiser_Clock_Accuracy", ClockAccuracyInfo.ClockAccuracyToDescription(), 8, FormatValue(packetAsLocalType.UserFields.AdvertiserClockAccuracy, 8, false), ClockAccuracyInfo.ClockAccuracyToString(ClockAccuracyInfo.ValueToClockAccuracy(packetAsLocalType.UserFields.AdvertiserClockAccuracy)), "", ""));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LePeriodicAdvertisingSyncEstablished packetAsLocalType = (LePeriodicAdvertisingSyncEstablished)packet;

            // Each test pre-increments i, so index 5 lands on the Advertiser_Address branch and
            // index 8 on Advertiser_Clock_Accuracy. Any higher index is ignored.
            int i = -1;
            if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field SubeventCode");
            }
            else if (index == ++i)
            {
                packetAsLocalType.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packetAsLocalType.UserFields.SyncHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packetAsLocalType.UserFields.AdvertisingSid = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packetAsLocalType.UserFields.AdvertiserAddressType = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // ToUInt64 is used because 48 bits do not fit a uint.
                packetAsLocalType.UserFields.AdvertiserAddress = Convert.ToUInt64(value, 16);
            }
            else if (index == ++i)
            {
                packetAsLocalType.UserFields.AdvertiserPhy = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packetAsLocalType.UserFields.PeriodicAdvertisingInterval = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packetAsLocalType.UserFields.AdvertiserClockAccuracy = Convert.ToUInt32(value, 16);
            }
        }
    }

    #endregion

}
