/*
 * Shows the LE Periodic Advertising Sync Lost event as two rows, a read-only Subevent_Code and an
 * editable Sync_Handle. It rebuilds the list from scratch and writes edits back by index, the same
 * way as the other periodic advertising info classes.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    #region LePeriodicAdvertisingSyncLostInfo

    public class LePeriodicAdvertisingSyncLostInfo : PacketInfoBase
    {
        public LePeriodicAdvertisingSyncLostInfo(LePeriodicAdvertisingSyncLost packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Periodic Advertising Sync Lost"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LePeriodicAdvertisingSyncLost packetAsLocalType = (LePeriodicAdvertisingSyncLost)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Subevent_Code", "Subevent code for LE Periodic Advertising Sync Lost event", 8, FormatValue(packetAsLocalType.UserFields.SubeventCode, 8, false), "", "", "", false));
            // Sync_Handle is 16 bits wide. The strings 0000 and 0EFF match its usable range, where
            // 0x0EFF is 3839.
            fieldInfoList.Add(new PacketFieldInfo("Sync_Handle", "Sync_Handle to be used to identify the periodic advertiser. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(packetAsLocalType.UserFields.SyncHandle, 16, false), "", "0000", "0EFF", true, true));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LePeriodicAdvertisingSyncLost packetAsLocalType = (LePeriodicAdvertisingSyncLost)packet;

            // Index 0 throws because Subevent_Code is read-only, index 1 parses hex into
            // SyncHandle, and any other index is ignored.
            int i = -1;
            if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field SubeventCode");
            }
            else if (index == ++i)
            {
                packetAsLocalType.UserFields.SyncHandle = Convert.ToUInt32(value, 16);
            }
        }
    }

    #endregion

}
