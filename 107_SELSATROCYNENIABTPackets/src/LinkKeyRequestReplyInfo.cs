/*
 * Presents the Link Key Request Reply command as a BD Address entry and a Link_Key entry and
 * writes edits back to them. The key is held as a list of per-byte values, so both its declared
 * width and its parsing scale with LinkKeyList.Count.
 */
using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LinkKeyRequestReplyInfo : PacketInfoBase
    {
        public LinkKeyRequestReplyInfo(LinkKeyRequestReply packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Link Key Request Reply"; }
        }

        public override string DisplayGroup
        {
            get { return "Link Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LinkKeyRequestReply theCastedPacket = (LinkKeyRequestReply)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("BD Address", @"BD_ADDR of the Device of which the Link Key is for.", 48, FormatValue(theCastedPacket.UserFields.BdAddress, 48, false), "", "", "", true, true, false, DataEntryMode.Default));
            // Width is Count × 8 bits, so a 16-element list yields a 128-bit entry.
            fieldInfoList.Add(new PacketFieldInfo("Link_Key", @"Link Key for the associated BD_ADDR.", theCastedPacket.UserFields.LinkKeyList.Count * 8, FormatValue(theCastedPacket.UserFields.LinkKeyList, theCastedPacket.UserFields.LinkKeyList.Count * 8, false), "", "", "", true, true, false, DataEntryMode.Default));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LinkKeyRequestReply theCastedPacket = (LinkKeyRequestReply)packet;
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                theCastedPacket.UserFields.BdAddress = System.Convert.ToUInt64(value, 16);
            }
            else if (index == ++currentIndex)
            {
                value = AddLeadingZerosAndCheckValueStringLength(value, theCastedPacket.UserFields.LinkKeyList.Count);

                // Each pass takes the first two hex characters, so "0A1B" writes 0x0A to entry 0
                // and 0x1B to entry 1. The leftmost byte lands in the lowest index, and the loop
                // relies on an even number of characters coming back from the call above.
                int i = 0;
                while (value.Length > 0)
                {
                    string val = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    theCastedPacket.UserFields.LinkKeyList[i] = System.Convert.ToUInt32(val, 16);
                    ++i;
                }
            }
        }
    }
}
