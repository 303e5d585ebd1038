/*
 * Shows the read-IRK-list command as a fixed sub-opcode and a one-byte entry index, and lets only
 * the index be edited back into the packet. Position 0 is the opcode and position 1 is the index,
 * in both the list builder and the setter. The completion event it leads to is shown by
 * CommandCompleteForLeRpaOffloadReadIrkListInfo.
 */
using SELSATRO.Framework;
using System;
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeRpaOffloadReadIrkListInfo : PacketInfoBase
    {
        public LeRpaOffloadReadIrkListInfo(LeRpaOffloadReadIrkList packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Le Rpa Offload Read Irk List"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            LeRpaOffloadReadIrkList lerpaoffloadreadirklist = (LeRpaOffloadReadIrkList)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("RPA_offload_opcode", "Read IRK List Entry", 8, base.FormatValue(lerpaoffloadreadirklist.UserFields.RpaOffloadOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Invalid));
            fieldInfoList.Add(new PacketFieldInfo("LE_Read_IRK_List_entry_index", "index in to IRK list [0, max_irk_list_sz1]", 8, base.FormatValue(lerpaoffloadreadirklist.UserFields.LeReadIrkListEntryIndex, 8, false), "", "", "", true, false, false, DataEntryMode.Invalid));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeRpaOffloadReadIrkList lerpaoffloadreadirklist = (LeRpaOffloadReadIrkList)packet;

            int i = -1;
            // Editing the opcode throws. The index is read as hex, so "1F" selects entry 31.
            if (index == ++i) { throw new Exception("Tried to set non-settable field RpaOffloadOpcode"); }
            else if (index == ++i) { lerpaoffloadreadirklist.UserFields.LeReadIrkListEntryIndex = Convert.ToUInt32(value, 16); }
        }
    }
}
