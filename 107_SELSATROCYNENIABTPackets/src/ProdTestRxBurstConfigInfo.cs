/*
 * Shows the Rx burst config command as two fields, Command and a 16-bit packet count, and writes
 * edits back. Index 0 throws because Command is not settable, index 1 parses hexadecimal text into
 * NumberOfPackets, and any other index does nothing.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ProdTestRxBurstConfigInfo : SELSATRO.Framework.PacketInfoBase
    {
        public ProdTestRxBurstConfigInfo(ProdTestRxBurstConfig packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Prod Test Rx Burst Config"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ProdTestRxBurstConfig p = (ProdTestRxBurstConfig)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command", "", 8, FormatValue(p.UserFields.Command, 8, false), "", "", "", false, false, false));
            // By the description, 0 means receive continually, so zero is a meaningful setting
            // rather than an empty count. For example, the text "64" sets 100 packets.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Number Of Packets", "Number of packets; 0x0000 = RX burst continually on", 16, FormatValue(p.UserFields.NumberOfPackets, 16, false), "", "", "", true, true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {

            ProdTestRxBurstConfig p = (ProdTestRxBurstConfig)packet;
            int loc = -1;

            if (index == ++loc) throw new Exception("Tried to set non-settable field Command");
            else if (index == ++loc) p.UserFields.NumberOfPackets = (UInt32)Convert.ToUInt32(value, 16);
        }
    }
}
