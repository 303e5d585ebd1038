/*
 * Presents a request identifying a peer by identity address type and identity address as two
 * fields, and copies edited hex back into the packet. Position 0 is the type and position 1 the
 * address, in both directions.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeReadPeerResolvableAddressInfo: PacketInfoBase
    {
        public LeReadPeerResolvableAddressInfo(LeReadPeerResolvableAddress packet)
            : base(packet)
        {
            // Builds the list during construction, so the two entries exist as soon as the
            // constructor returns.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Read Peer Resolvable Address"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeReadPeerResolvableAddress p = (LeReadPeerResolvableAddress) packet;

            //
            // On purpose, not attempting to preserve any valid values
            //
            fieldInfoList.Clear();
            fieldInfoList.Add(new
                PacketFieldInfo(
                    fieldName: "Peer_Identity_Address_Type",
                    description: PeerIdentityAddressTypeInfo.PeerIdentityAddressTypeToDescription(),
                    valueBitLength: 8,
                    value: base.FormatValue(p.UserFields.PeerIdentityAddressType, 8),
                    valueName: PeerIdentityAddressTypeInfo.PeerIdentityAddressTypeToString(
                        PeerIdentityAddressTypeInfo.ValueToPeerIdentityAddressType(p.UserFields.PeerIdentityAddressType)))
            );
            // This entry is marked isDataField, unlike the type entry above, which instead gets a
            // value name from PeerIdentityAddressTypeInfo.
            fieldInfoList.Add(new
                PacketFieldInfo(
                    fieldName: "Peer_Identity_Address",
                    description: "Public or Random (static) Identity address of the peer device",
                    valueBitLength: 48,
                    value: base.FormatValue(p.UserFields.PeerIdentityAddress, 48),
                    isDataField: true)
            );
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeReadPeerResolvableAddress p = (LeReadPeerResolvableAddress) packet;
            // Index 1 fails the first test and matches the second, storing the address. Indexes
            // other than 0 and 1 leave the packet unchanged.
            int i = -1;

            // The text must be hex, optionally with a 0x prefix: "01" stores 1, and a value over
            // 32 bits throws.
            if (index == ++i) { p.UserFields.PeerIdentityAddressType = Convert.ToUInt32(value, 16); return; }
            if (index == ++i) { p.UserFields.PeerIdentityAddress = Convert.ToUInt64(value, 16); return; }
        }
    }
}
