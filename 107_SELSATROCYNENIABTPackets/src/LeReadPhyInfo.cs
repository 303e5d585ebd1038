/*
 * Shows a request carrying one connection handle as a single 16-bit field, and stores an edit at
 * index 0 back into the packet.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeReadPhyInfo: PacketInfoBase
    {
        public LeReadPhyInfo(LeReadPhy packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Read Phy"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeReadPhy p = (LeReadPhy) packet;

            //
            // On purpose, not attempting to preserve any valid values
            //
            fieldInfoList.Clear();
            // The bounds "0000" and "0EFF" allow handles 0 to 3839, and they are written without a
            // 0x prefix.
            fieldInfoList.Add(new
                PacketFieldInfo(
                    fieldName: "Connection_Handle",
                    description: "Connection_Handle to be used to identify a connection. Range:0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)",
                    valueBitLength: 16,
                    value: base.FormatValue(p.UserFields.ConnectionHandle, 16),
                    minimum: "0000",
                    maximum: "0EFF",
                    isDataField: true)
            );
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeReadPhy p = (LeReadPhy) packet;
            int i = -1;

            // Only index 0 is handled. The parse itself accepts up to 32 bits and does not apply
            // the 0EFF limit.
            if (index == ++i) { p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16); return; }
        }
    }
}
