/*
 * Represents the read-last-memory command packet as a single read-only sub-opcode field. The
 * constructor fills the field list from the packet. The edit method throws for position 0 and
 * ignores any other index, so nothing in the packet can be changed through this view.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class HeadlessReadLastMemoryInfo : PacketInfoBase
    {
        public HeadlessReadLastMemoryInfo(HeadlessReadLastMemory packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Headless Read Last Memory"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            HeadlessReadLastMemory typedPacket = (HeadlessReadLastMemory)packet;

            // Clearing before adding keeps one field after any number of rebuilds.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_READ_LAST_MEMORY", 8, FormatValue(typedPacket.UserFields.SubOpcode, 8), "", "", "", false, false, false, DataEntryMode.Normal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HeadlessReadLastMemory typedPacket = (HeadlessReadLastMemory)packet;

            int fieldIndex = -1;

            // Only index 0 reaches this throw. Other indexes exit without any change.
            if (index == ++fieldIndex)
                throw new Exception("Tried to set non-settable field SubOpcode");
        }
    }
}
