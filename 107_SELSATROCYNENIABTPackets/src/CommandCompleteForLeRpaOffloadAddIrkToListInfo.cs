/*
 * Presents the command-complete reply for adding an IRK to the RPA offload list as five ordered
 * field entries, and writes edits back into the packet. The constructor builds the entries
 * immediately. UpdatePacketFromFieldInfo maps a list position and a hex string onto the matching
 * packet property, so the Add order in UpdateFieldInfoFromPacket and the branch order in
 * UpdatePacketFromFieldInfo must stay aligned. The opcode at position 1 and the sub-opcode at
 * position 3 cannot be written.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeRpaOffloadAddIrkToListInfo : PacketInfoBase
    {
        public CommandCompleteForLeRpaOffloadAddIrkToListInfo(CommandCompleteForLeRpaOffloadAddIrkToList packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Le Rpa Offload Add Irk To List";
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
            CommandCompleteForLeRpaOffloadAddIrkToList packet = (CommandCompleteForLeRpaOffloadAddIrkToList)this.packet;

            // Emptying the list before adding keeps repeated refreshes at exactly five entries.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
            // Status is shown as its raw 8-bit value plus the name obtained through
            // ErrorCodeInfo's value-to-code and code-to-string mappings.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("RPA_offload_opcode", "Add IRK to the list", 8, FormatValue(packet.UserFields.RpaOffloadOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("LE_Irk_List_Available_Spaces", "Available IRL list entries after current operation", 8, FormatValue(packet.UserFields.LeIrkListAvailableSpaces, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeRpaOffloadAddIrkToList packet = (CommandCompleteForLeRpaOffloadAddIrkToList)this.packet;

            // Pre-incrementing from -1 gives the branches positions 0 to 4 in turn; any other
            // index falls through without touching the packet.
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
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
                // Parsed as hexadecimal, so "1F" sets 31 spaces.
                packet.UserFields.LeIrkListAvailableSpaces = Convert.ToUInt32(value, 16);
            }
        }
    }
}
