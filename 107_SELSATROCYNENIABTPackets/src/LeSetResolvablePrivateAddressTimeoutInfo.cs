/*
 * Presents a request carrying one 16-bit timeout in seconds as a single field, and writes an
 * edited hex value back to the packet at index 0.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeSetResolvablePrivateAddressTimeoutInfo: PacketInfoBase
    {
        public LeSetResolvablePrivateAddressTimeoutInfo(LeSetResolvablePrivateAddressTimeout packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Set Resolvable Private Address Timeout"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeSetResolvablePrivateAddressTimeout p = (LeSetResolvablePrivateAddressTimeout) packet;

            //
            // On purpose, not attempting to preserve any valid values
            //
            fieldInfoList.Clear();
            // The bounds are strings without a 0x prefix. FFFF is 65535 seconds, which the
            // description rounds to 18.2 hours (65535 / 3600 ≈ 18.2).
            fieldInfoList.Add(new
                PacketFieldInfo(
                    fieldName: "RPA_Timeout",
                    description: "RPA_Timeout measured in seconds Range for N: 0x0001 - 0xFFFF (1 sec - approximately 18.2 hours), Default: N= 0x0384 (900 secs or 15 minutes)",
                    valueBitLength: 16,
                    value: base.FormatValue(p.UserFields.RpaTimeout, 16),
                    minimum: "0001",
                    maximum: "FFFF",
                    isDataField: true)
            );
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSetResolvablePrivateAddressTimeout p = (LeSetResolvablePrivateAddressTimeout) packet;
            int i = -1;

            // The parse accepts up to 32 bits, so text such as "10000" (65536) is stored without
            // being held to the FFFF bound given above.
            if (index == ++i) { p.UserFields.RpaTimeout = Convert.ToUInt32(value, 16); return; }
        }
    }
}
