/*
 * Presents an MlmeSetMacKeyTable request as eight fields and turns edited hex text back into
 * packet values. The fields are the attribute header followed by one key entry: id mode, source,
 * index, frame usage and the key bytes. UpdateFieldInfoFromPacket rebuilds the list from
 * UserFields; it runs from the constructor and on each refresh. UpdatePacketFromFieldInfo tests
 * positions 0 to 7 in the same order. The attribute identifier is read-only and throws when set.
 * The key bytes are overwritten in place, so KeyList keeps the length the packet gave it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    public class MlmeSetMacKeyTableInfo : SELSATRO.Framework.PacketInfoBase
    {
        public MlmeSetMacKeyTableInfo(MlmeSetMacKeyTable packet)
            : base((SELSATRO.Framework.PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        override public String Name { get { return "Mlme Set Mac Key Table"; } }
        override public String DisplayGroup { get { return "MLME Request Packets"; } }

        override public void UpdateFieldInfoFromPacket()
        {
            MlmeSetMacKeyTable userPacket = (MlmeSetMacKeyTable)this.packet;

            // Cleared so that each refresh yields exactly eight entries at positions 0 to 7.
            fieldInfoList.Clear();

            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PIBAttribute", "The identifier of the PIB attribute to write", 8, FormatValue(userPacket.UserFields.Pibattribute, 8), "", "", "", false, false, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PIBAttributeIndex", "", 8, FormatValue(userPacket.UserFields.Pibattributeindex, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PIBAttributeLength", "", 8, FormatValue(userPacket.UserFields.Pibattributelength, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("IdMode", "", 8, FormatValue(userPacket.UserFields.Idmode, 8), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Source", "", 64, FormatValue(userPacket.UserFields.Source, 64), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Index", "", 8, FormatValue(userPacket.UserFields.Index, 8), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("FrameUsage", "", 16, FormatValue(userPacket.UserFields.Frameusage, 16), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Normal));
            // The key's width is eight bits per list element, so a 16-byte key is shown as 128
            // bits.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Key", "", userPacket.UserFields.KeyList.Count * 8, FormatValue(userPacket.UserFields.KeyList, userPacket.UserFields.KeyList.Count * 8), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Normal));
    
        }

        override public void UpdatePacketFromFieldInfo(int index, String value)
        {
            MlmeSetMacKeyTable userPacket = (MlmeSetMacKeyTable)this.packet;

            // An index above 7 matches nothing and returns with no change.
            if (index == 0)
            {
                // Setting the identifier throws, matching the false flag on its display entry.
                throw new Exception("Tried to set non-settable field Pibattribute");
            }
            if (index == 1)
            {
                userPacket.UserFields.Pibattributeindex = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == 2)
            {
                userPacket.UserFields.Pibattributelength = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == 3)
            {
                userPacket.UserFields.Idmode = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == 4)
            {
                // Source is parsed with ToUInt64 because it is shown at 64 bits; the other numeric
                // fields fit UInt32.
                userPacket.UserFields.Source = Convert.ToUInt64(value, 16);
                return;
            }
            if (index == 5)
            {
                userPacket.UserFields.Index = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == 6)
            {
                userPacket.UserFields.Frameusage = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == 7)
            {
                // After this call, the string must hold an even number of hex digits, at most two
                // per KeyList element, for the pair loop to finish.
                value = AddLeadingZerosAndCheckValueStringLength(value, userPacket.UserFields.KeyList.Count);

                // Takes two digits per element from the left, so "0102" gives KeyList[0] = 0x01
                // and KeyList[1] = 0x02. An odd trailing digit makes Substring throw, and surplus
                // pairs run past the end of the list.
                for (int i = 0; value.Length > 0; ++i)
                {
                    String tempString = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    userPacket.UserFields.KeyList[i] = Convert.ToUInt32(tempString, 16);
                }
            }
        }
    }
}
