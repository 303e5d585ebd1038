/*
 * Presents the RPA offload clear-IRK-list command, whose only field is its sub-opcode. The
 * constructor builds that single entry, and UpdatePacketFromFieldInfo refuses to change it by
 * throwing for index 0; every other index is ignored.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeRpaOffloadClearIrkListInfo : PacketInfoBase
    {
        public LeRpaOffloadClearIrkListInfo(LeRpaOffloadClearIrkList packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Le Rpa Offload Clear Irk List";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeRpaOffloadClearIrkList packet = (LeRpaOffloadClearIrkList)this.packet;

            // Clearing keeps repeated refreshes to one entry.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("RPA_offload_opcode", "Clear IRK list", 8, FormatValue(packet.UserFields.RpaOffloadOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Default));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeRpaOffloadClearIrkList packet = (LeRpaOffloadClearIrkList)this.packet;

            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                throw new Exception("Tried to set non-settable field RpaOffloadOpcode");
            }
        }
    }
}
