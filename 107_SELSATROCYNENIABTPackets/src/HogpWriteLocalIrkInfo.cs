/*
 * Shows the write-local-IRK command packet as two fields, a fixed sub-opcode and the IRK byte
 * list, and writes edits to the list back into the packet. The constructor fills the field list,
 * and UpdatePacketFromFieldInfo finds its field by position in that list. The sub-opcode at
 * position 0 rejects edits. The IRK text at position 1 is split into byte pairs, one per list
 * element.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class HogpWriteLocalIrkInfo : PacketInfoBase
    {
        public HogpWriteLocalIrkInfo(HogpWriteLocalIrk packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Hogp Write Local Irk"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            HogpWriteLocalIrk typedPacket = (HogpWriteLocalIrk)packet;

            // Clearing before adding keeps the list at two entries after any refresh.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_WRITE_LOCAL_IRK", 8, FormatValue(typedPacket.UserFields.SubOpcode, 8), "", "", "", false, false, false, DataEntryMode.Normal));
            // The width is one byte per list element, so 16 elements show as 128 bits.
            fieldInfoList.Add(new PacketFieldInfo("IRK", "Local IRK", typedPacket.UserFields.IrkList.Count * 8, FormatValue(typedPacket.UserFields.IrkList, typedPacket.UserFields.IrkList.Count * 8), "", "", "", true, false, false, DataEntryMode.Normal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HogpWriteLocalIrk typedPacket = (HogpWriteLocalIrk)packet;

            int fieldIndex = -1;

            if (index == ++fieldIndex)
                throw new Exception("Tried to set non-settable field SubOpcode");
            if (index == ++fieldIndex)
            {
                // After AddLeadingZerosAndCheckValueStringLength handles the text against the
                // list's element count, each pass removes the first two hex characters and stores
                // them in the next element. "FF00" sets element 0 to 255 and element 1 to 0.
                value = AddLeadingZerosAndCheckValueStringLength(value, typedPacket.UserFields.IrkList.Count);
                int count = 0;
                while (value.Length > 0)
                {
                    string byteValue = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    typedPacket.UserFields.IrkList[count] = Convert.ToUInt32(byteValue, 16);
                    ++count;
                }
            }
        }
    }
}
