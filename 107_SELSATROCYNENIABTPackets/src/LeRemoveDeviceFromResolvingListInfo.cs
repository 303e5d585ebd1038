/*
 * Shows the LE Remove Device From Resolving List command as two editable fields, the peer address
 * type and the 48-bit peer address. It writes hex edits back to UserFields. The address type comes
 * first and the address second, and both methods depend on that order.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeRemoveDeviceFromResolvingListInfo : PacketInfoBase
    {
        /// <summary>
        /// The field entries are filled in as the object is constructed.
        /// </summary>
        public LeRemoveDeviceFromResolvingListInfo(LeRemoveDeviceFromResolvingList packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Le Remove Device From Resolving List";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeRemoveDeviceFromResolvingList myPacket = (LeRemoveDeviceFromResolvingList)packet;

            fieldInfoList.Clear();

            // The address type's displayed name is derived by PeerIdentityAddressTypeInfo from the
            // raw value.
            fieldInfoList.Add(new PacketFieldInfo("Peer_Identity_Address_Type", PeerIdentityAddressTypeInfo.PeerIdentityAddressTypeToDescription(), 8, FormatValue(myPacket.UserFields.PeerIdentityAddressType, 8), PeerIdentityAddressTypeInfo.PeerIdentityAddressTypeToString(PeerIdentityAddressTypeInfo.ValueToPeerIdentityAddressType(myPacket.UserFields.PeerIdentityAddressType)), "", "", true));
            // The 48-bit width exceeds 32 bits, which is why the matching edit branch parses with
            // ToUInt64.
            fieldInfoList.Add(new PacketFieldInfo("Peer_Device_Address", @"Public or Random (static) Identity address of the peer device", 48, FormatValue(myPacket.UserFields.PeerDeviceAddress, 48), "", "", "", true, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeRemoveDeviceFromResolvingList myPacket = (LeRemoveDeviceFromResolvingList)packet;
            // Index 0 edits the address type and index 1 the address. Other indexes change
            // nothing.
            int index_now = 0 - 1;

            if (index == ++index_now)
            {
                // PeerIdentityAddressType
                myPacket.UserFields.PeerIdentityAddressType = Convert.ToUInt32(value, 16);
            }

            else if (index == ++index_now)
            {
                // PeerDeviceAddress
                myPacket.UserFields.PeerDeviceAddress = Convert.ToUInt64(value, 16);
            }
        }
    }
}
