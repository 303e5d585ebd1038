/*
 * Lays out the write-stored-link-key command as a flat field list: a key count, then an address
 * row and a key-bytes row for every parameter entry. UpdateFieldInfoFromPacket iterates
 * ParametersList to build the rows. UpdatePacketFromFieldInfo iterates it identically to map a
 * flat position back to one entry's property. Row count follows ParametersList.Count rather than
 * the Num Keys value, so changing Num Keys through this class does not resize the list.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class WriteStoredLinkKeyInfo : PacketInfoBase
    {

        public WriteStoredLinkKeyInfo(WriteStoredLinkKey packet)
            : base(packet)
        {
            // Filling the list at construction gives one address and key row pair per existing
            // entry.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Write Stored Link Key";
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
            WriteStoredLinkKey packet = (WriteStoredLinkKey)this.packet;

            fieldInfoList.Clear();
            // "0x01" and "0x0B" are passed as the count's bound strings; the setter below does not
            // check them.
            fieldInfoList.Add(new PacketFieldInfo("Num Keys", "Number of Link Keys to Write.", 8, FormatValue(packet.UserFields.NumKeys, 8), "", "0x01", "0x0B", true, false, false, DataEntryMode.Hexadecimal ));

            // Rows are appended in pairs, so 2 entries yield 5 rows: count, address 0, key 0,
            // address 1, key 1.
            for (int indexParametersList = 0; indexParametersList < packet.UserFields.ParametersList.Count; indexParametersList++)
            {
                fieldInfoList.Add(new PacketFieldInfo("BD Address[" + indexParametersList.ToString() + "]", "", 48, FormatValue(packet.UserFields.ParametersList[indexParametersList].BdAddress, 48), "", "", "", true, false, false, DataEntryMode.Hexadecimal ));
                // The key row's width is its list length times eight, so a 16-entry key is 128
                // wide.
                fieldInfoList.Add(new PacketFieldInfo("Link Key[" + indexParametersList.ToString() + "]", "", packet.UserFields.ParametersList[indexParametersList].LinkKeyList.Count * 8, FormatValue(packet.UserFields.ParametersList[indexParametersList].LinkKeyList, packet.UserFields.ParametersList[indexParametersList].LinkKeyList.Count * 8), "", "", "", true, false, false, DataEntryMode.Hexadecimal ));
            }
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WriteStoredLinkKey packet = (WriteStoredLinkKey)this.packet;

            int arrayIndex = -1;
            // Position 0 is the count. Higher positions are resolved by walking the entries.
            if (index == ++arrayIndex)
            {
                packet.UserFields.NumKeys = Convert.ToUInt32(value, 16);
            }
            else
            {
                // Each entry consumes two positions, so entry i is addressed by 1 + 2i and its key
                // by 2 + 2i. Position 3 is the address of entry 1. Once the matching position is
                // passed, the remaining comparisons fail, and out-of-range positions change
                // nothing.
                for (int indexParametersList = 0; indexParametersList < packet.UserFields.ParametersList.Count; indexParametersList++)
                {
                    if (index == ++arrayIndex)
                    {
                        // The address is parsed with ToUInt64 because it is 48 wide.
                        packet.UserFields.ParametersList[indexParametersList].BdAddress = Convert.ToUInt64(value, 16);
                    }
                    else if (index == ++arrayIndex)
                    {
                        // The key text is processed by the base class helper, using the entry's
                        // existing key length.
                        value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.ParametersList[indexParametersList].LinkKeyList.Count);

                        int listIndex = 0;
                        // Digits are taken two at a time into successive key entries, so "0F10"
                        // sets entry 0 to 15 and entry 1 to 16. This needs even-length text no
                        // longer than two digits per entry.
                        while (value.Length > 0)
                        {
                            string valueTemp = value.Substring(0, 2);
                            value = value.Remove(0, 2);
                            packet.UserFields.ParametersList[indexParametersList].LinkKeyList[listIndex] = Convert.ToUInt32(valueTemp, 16);
                            listIndex++;
                        }
                    }
                }
            }
        }
    }
}
