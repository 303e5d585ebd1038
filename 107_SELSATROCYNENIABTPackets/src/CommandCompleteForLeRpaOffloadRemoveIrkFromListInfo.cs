/*
 * Exposes the command-complete reply for removing an IRK from the RPA offload list as five
 * positional field entries: packet count, opcode, status, sub-opcode and remaining list spaces, in
 * that order. UpdateFieldInfoFromPacket, run once by the constructor and again on refresh, reads
 * the packet into the entries. UpdatePacketFromFieldInfo reverses the flow one entry at a time,
 * parsing the supplied string as hex. Writes aimed at the opcode or sub-opcode throw.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeRpaOffloadRemoveIrkFromListInfo : PacketInfoBase
    {
        public CommandCompleteForLeRpaOffloadRemoveIrkFromListInfo(CommandCompleteForLeRpaOffloadRemoveIrkFromList packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Le Rpa Offload Remove Irk From List";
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
            CommandCompleteForLeRpaOffloadRemoveIrkFromList packet = (CommandCompleteForLeRpaOffloadRemoveIrkFromList)this.packet;

            // Earlier entries are dropped so each refresh yields exactly five, keeping the indexes
            // aligned with the write branches.
            fieldInfoList.Clear();

            // Each entry states its bit width, and the 8 or 16 passed to FormatValue matches the
            // width given to PacketFieldInfo.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("RPA_offload_opcode", "Remove IRK from the list", 8, FormatValue(packet.UserFields.RpaOffloadOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("LE_Irk_List_Available_Spaces", "Available IRL list entries after current operation", 8, FormatValue(packet.UserFields.LeIrkListAvailableSpaces, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeRpaOffloadRemoveIrkFromList packet = (CommandCompleteForLeRpaOffloadRemoveIrkFromList)this.packet;

            // Positions are assigned by pre-increment, giving 0 for the first branch and 4 for the
            // last; an unmatched index does nothing.
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // Position 1 is the opcode, which cannot be changed through this method.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++currentIndex)
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                throw new Exception("Tried to set non-settable field RpaOffloadOpcode");
            }
            else if (index == ++currentIndex)
            {
                // For instance, "03" records three free entries.
                packet.UserFields.LeIrkListAvailableSpaces = Convert.ToUInt32(value, 16);
            }
        }
    }
}
