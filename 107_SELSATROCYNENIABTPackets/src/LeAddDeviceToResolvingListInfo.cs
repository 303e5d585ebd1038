/*
 * Shows an LE Add Device To Resolving List command as four editable fields: the peer address type,
 * a 48-bit peer address, the peer IRK and the local IRK. The two IRKs are byte lists whose
 * displayed bit width comes from their element count. Edits are routed by field index. Scalar
 * fields are parsed as a single hex number, while the list fields are split into two-digit pieces,
 * one per element.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeAddDeviceToResolvingListInfo : PacketInfoBase
    {
        /// <summary>
        /// The field list is built here, so it reflects the packet as passed in.
        /// </summary>
        public LeAddDeviceToResolvingListInfo(LeAddDeviceToResolvingList packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Le Add Device To Resolving List";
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
            LeAddDeviceToResolvingList myPacket = (LeAddDeviceToResolvingList)packet;

            fieldInfoList.Clear();

            // The address type is shown with a name that PeerIdentityAddressTypeInfo derives from
            // the raw 8-bit value.
            fieldInfoList.Add(new PacketFieldInfo("Peer_Identity_Address_Type", PeerIdentityAddressTypeInfo.PeerIdentityAddressTypeToDescription(), 8, FormatValue(myPacket.UserFields.PeerIdentityAddressType, 8), PeerIdentityAddressTypeInfo.PeerIdentityAddressTypeToString(PeerIdentityAddressTypeInfo.ValueToPeerIdentityAddressType(myPacket.UserFields.PeerIdentityAddressType)), "", "", true));
            // The address spans 48 bits, so its edit branch parses with ToUInt64; 32 bits would
            // not hold it.
            fieldInfoList.Add(new PacketFieldInfo("Peer_Identity_Address", @"Public or Random (static) Identity address of the peer device", 48, FormatValue(myPacket.UserFields.PeerIdentityAddress, 48), "", "", "", true, true));
            // The width is element count times 8, so a 16-element list reports 128 bits. The
            // reported width follows the list rather than a fixed size.
            fieldInfoList.Add(new PacketFieldInfo("Peer_IRK", @"IRK of the peer device", myPacket.UserFields.PeerIrkList.Count * 8, FormatValue(myPacket.UserFields.PeerIrkList, myPacket.UserFields.PeerIrkList.Count * 8), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Local_IRK", @"IRK of the local device", myPacket.UserFields.LocalIrkList.Count * 8, FormatValue(myPacket.UserFields.LocalIrkList, myPacket.UserFields.LocalIrkList.Count * 8), "", "", "", true, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeAddDeviceToResolvingList myPacket = (LeAddDeviceToResolvingList)packet;
            // The indexes run 0 to 3: the address type, the address, then the peer and local
            // lists.
            int index_now = 0 - 1;

            if (index == ++index_now)
            {
                // PeerIdentityAddressType
                myPacket.UserFields.PeerIdentityAddressType = Convert.ToUInt32(value, 16);
            }

            else if (index == ++index_now)
            {
                // PeerIdentityAddress
                myPacket.UserFields.PeerIdentityAddress = Convert.ToUInt64(value, 16);
            }

            else if (index == ++index_now)
            {
                // PeerIrkList
                value = AddLeadingZerosAndCheckValueStringLength(value, myPacket.UserFields.PeerIrkList.Count);

                // The text from AddLeadingZerosAndCheckValueStringLength is consumed two hex
                // digits at a time from the left, writing element 0, 1 and so on. For example,
                // "A1B2" sets element 0 to 0xA1 and element 1 to 0xB2. If the text reaching the
                // loop has an odd length, the final Substring throws.
                int i = 0;
                while (value.Length > 0)
                {
                    string temp = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    myPacket.UserFields.PeerIrkList[i] = Convert.ToUInt32(temp, 16);
                    i++;
                }

                return;
            }

            else if (index == ++index_now)
            {
                // LocalIrkList
                value = AddLeadingZerosAndCheckValueStringLength(value, myPacket.UserFields.LocalIrkList.Count);

                // The local IRK is split exactly like the peer IRK above, each element taking the
                // next two hex digits.
                int i = 0;
                while (value.Length > 0)
                {
                    string temp = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    myPacket.UserFields.LocalIrkList[i] = Convert.ToUInt32(temp, 16);
                    i++;
                }

                return;
            }
        }
    }
}
