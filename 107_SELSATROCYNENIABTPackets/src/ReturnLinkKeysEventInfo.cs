/*
 * Lays out the return-link-keys event as a flat field list: a key count first, then an address and
 * a key byte list for each parameter entry. UpdateFieldInfoFromPacket walks ParametersList to
 * build these rows. UpdatePacketFromFieldInfo walks the list in the same order to turn a flat
 * position back into an entry and property. The displayed rows depend on ParametersList.Count, not
 * on the Num Keys value, so editing Num Keys alone adds or removes no rows.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReturnLinkKeysEventInfo : PacketInfoBase
    {

        public ReturnLinkKeysEventInfo(ReturnLinkKeysEvent packet)
            : base(packet)
        {
            // The list is filled now, so its length already matches the current parameter entries.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Return Link Keys Event";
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
            ReturnLinkKeysEvent packet = (ReturnLinkKeysEvent)this.packet;

            fieldInfoList.Clear();
            // The strings "0x01" and "0x0B" are passed as this field's lower and upper bound text.
            fieldInfoList.Add(new PacketFieldInfo("Num Keys", "Number of Link Keys contained in this event.", 8, FormatValue(packet.UserFields.NumKeys, 8), "", "0x01", "0x0B", true, false, false, DataEntryMode.Hexadecimal ));

            // Each entry adds two rows, address then key, so n entries give 1 + 2n rows; 3 entries
            // give 7.
            for (int indexParametersList = 0; indexParametersList < packet.UserFields.ParametersList.Count; indexParametersList++)
            {
                fieldInfoList.Add(new PacketFieldInfo("BD Address[" + indexParametersList.ToString() + "]", "", 48, FormatValue(packet.UserFields.ParametersList[indexParametersList].BdAddress, 48), "", "", "", true, false, false, DataEntryMode.Hexadecimal ));
                // The key width is the key list length times eight: a 16-entry key gives 128.
                fieldInfoList.Add(new PacketFieldInfo("Link Key[" + indexParametersList.ToString() + "]", "", packet.UserFields.ParametersList[indexParametersList].LinkKeyList.Count * 8, FormatValue(packet.UserFields.ParametersList[indexParametersList].LinkKeyList, packet.UserFields.ParametersList[indexParametersList].LinkKeyList.Count * 8), "", "", "", true, false, false, DataEntryMode.Hexadecimal ));
            }
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReturnLinkKeysEvent packet = (ReturnLinkKeysEvent)this.packet;

            int arrayIndex = -1;
            // Index 0 is the count. Every higher index is resolved by the loop below.
            if (index == ++arrayIndex)
            {
                packet.UserFields.NumKeys = Convert.ToUInt32(value, 16);
            }
            else
            {
                // arrayIndex advances twice per entry, so entry i owns index 1 + 2i (address) and
                // 2 + 2i (key). Index 4 matches the key of entry 1. An index past 2 × Count
                // changes nothing.
                for (int indexParametersList = 0; indexParametersList < packet.UserFields.ParametersList.Count; indexParametersList++)
                {
                    if (index == ++arrayIndex)
                    {
                        packet.UserFields.ParametersList[indexParametersList].BdAddress = Convert.ToUInt64(value, 16);
                    }
                    else if (index == ++arrayIndex)
                    {
                        // The key text passes through the base class helper with the key list
                        // length before being split into pairs.
                        value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.ParametersList[indexParametersList].LinkKeyList.Count);

                        int listIndex = 0;
                        // Two hex digits fill one key entry, left to right: "A1B2" sets entries 0
                        // and 1 to 0xA1 and 0xB2. This needs an even number of characters and no
                        // more pairs than the list holds, or Substring or the indexer throws.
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
