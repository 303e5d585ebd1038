/*
 * Shows the write-local-name command as a single name field backed by a byte list, and writes
 * edited text back into that list. UpdateFieldInfoFromPacket builds the one row from the list.
 * UpdatePacketFromFieldInfo accepts only position 0 and fills the existing list entries from the
 * text.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class WriteLocalNameInfo : PacketInfoBase
    {

        public WriteLocalNameInfo(WriteLocalName packet)
            : base(packet)
        {
            // The row is built immediately, so its width reflects the list length at construction.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Write Local Name";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Host Control and Baseband";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            WriteLocalName packet = (WriteLocalName)this.packet;

            fieldInfoList.Clear();
            // The width is the list count times eight: 10 entries give 80. This field is the only
            // one here declared with DataEntryMode.UTF.
            fieldInfoList.Add(new PacketFieldInfo("Local Name", "A UTF-8 encoded User-Friendly Descriptive Name for the device.", packet.UserFields.LocalNameList.Count * 8, FormatValue(packet.UserFields.LocalNameList, packet.UserFields.LocalNameList.Count * 8), "", "", "", true, false, false, DataEntryMode.UTF ));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WriteLocalName packet = (WriteLocalName)this.packet;

            int arrayIndex = -1;
            // Only index 0 exists, so any other index leaves the packet untouched.
            if (index == ++arrayIndex)
            {
                // The helper is given the current list count, so the text is handled against the
                // existing number of entries, not a new one.
                value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.LocalNameList.Count);

                int listIndex = 0;
                // Each loop consumes two characters and parses them as hex into the next entry:
                // "4869" stores 0x48 then 0x69. An odd leftover character or more pairs than
                // entries would throw.
                while (value.Length > 0)
                {
                    string valueTemp = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    packet.UserFields.LocalNameList[listIndex] = Convert.ToUInt32(valueTemp, 16);
                    listIndex++;
                }
            }
        }
    }
}
