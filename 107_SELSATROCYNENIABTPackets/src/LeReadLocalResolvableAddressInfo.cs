/*
 * Shows a request that names a peer by identity address type and 48-bit identity address as two
 * editable fields, and writes edited hex text back to the packet. Index 0 of the list is the
 * address type and index 1 the address, in both UpdateFieldInfoFromPacket and
 * UpdatePacketFromFieldInfo.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeReadLocalResolvableAddressInfo: PacketInfoBase
    {
        public LeReadLocalResolvableAddressInfo(LeReadLocalResolvableAddress packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Read Local Resolvable Address"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeReadLocalResolvableAddress p = (LeReadLocalResolvableAddress) packet;

            //
            // On purpose, not attempting to preserve any valid values
            //
            fieldInfoList.Clear();
            // The type is shown both as 8-bit hex and, through PeerIdentityAddressTypeInfo, as a
            // name for that value.
            fieldInfoList.Add(new
                PacketFieldInfo(
                    fieldName: "Peer_Identity_Address_Type",
                    description: PeerIdentityAddressTypeInfo.PeerIdentityAddressTypeToDescription(),
                    valueBitLength: 8,
                    value: base.FormatValue(p.UserFields.PeerIdentityAddressType, 8),
                    valueName: PeerIdentityAddressTypeInfo.PeerIdentityAddressTypeToString(
                        PeerIdentityAddressTypeInfo.ValueToPeerIdentityAddressType(p.UserFields.PeerIdentityAddressType)))
            );
            fieldInfoList.Add(new
                PacketFieldInfo(
                    fieldName: "Peer_Identity_Address",
                    description: "Public Identity Address or Random (static) Identity Address of the peer device, 48 bit value",
                    valueBitLength: 48,
                    value: base.FormatValue(p.UserFields.PeerIdentityAddress, 48),
                    isDataField: true)
            );
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeReadLocalResolvableAddress p = (LeReadLocalResolvableAddress) packet;
            // With i at -1, index 0 hits the first test and index 1 the second. Any other index
            // falls through and nothing is written.
            int i = -1;

            if (index == ++i) { p.UserFields.PeerIdentityAddressType = Convert.ToUInt32(value, 16); return; }
            // ToUInt64 is needed because a 48-bit address can exceed 32 bits. Hex longer than 16
            // digits still throws on overflow.
            if (index == ++i) { p.UserFields.PeerIdentityAddress = Convert.ToUInt64(value, 16); return; }
        }
    }
}
