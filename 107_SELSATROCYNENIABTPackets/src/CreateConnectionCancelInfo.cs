/*
 * Wraps the Create Connection Cancel command so its single BD Address field can be displayed and
 * edited. The entry list always holds one 48-bit entry, and the only writable position is 0.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CreateConnectionCancelInfo : PacketInfoBase
    {
        public CreateConnectionCancelInfo(CreateConnectionCancel packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Create Connection Cancel"; }
        }

        public override string DisplayGroup
        {
            get { return "Link Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CreateConnectionCancel theCastedPacket = (CreateConnectionCancel)packet;
            
            // Clearing before adding keeps repeated refreshes at exactly one entry.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("BD Address", @"BD_ADDR of the Create Connection command request that was issued before and is subject of this cancellation request.", 48, FormatValue(theCastedPacket.UserFields.BdAddress, 48, false), "", "", "", true, true, false, DataEntryMode.Default));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CreateConnectionCancel theCastedPacket = (CreateConnectionCancel)packet;
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                // Parses hex as a 64-bit value, so "001122334455" becomes 0x001122334455. Indexes
                // other than 0 are ignored.
                theCastedPacket.UserFields.BdAddress = System.Convert.ToUInt64(value, 16);
            }
        }
    }
}
