/*
 * Maps the command-complete reply for clearing the RPA offload IRK list to five field entries and
 * back. Reading goes from packet to list in UpdateFieldInfoFromPacket, which the constructor calls
 * once so the list is ready on creation. Writing goes the other way in UpdatePacketFromFieldInfo,
 * where an entry's position picks the property to set from a hex string. Positions 1 and 3,
 * holding the opcode and sub-opcode, throw on any write.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeRpaOffloadClearIrkListInfo : PacketInfoBase
    {
        public CommandCompleteForLeRpaOffloadClearIrkListInfo(CommandCompleteForLeRpaOffloadClearIrkList packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Le Rpa Offload Clear Irk List";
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
            // The cast relies on this.packet holding the type the constructor was given.
            CommandCompleteForLeRpaOffloadClearIrkList packet = (CommandCompleteForLeRpaOffloadClearIrkList)this.packet;

            // Without this clear, each refresh would leave the earlier entries in place ahead of
            // the five new ones.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            // The 16-bit opcode is shown raw and as a name via CommandOpcodeInfo's two-step
            // lookup.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("RPA_offload_opcode", "Clear IRK list", 8, FormatValue(packet.UserFields.RpaOffloadOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("LE_Irk_List_Available_Spaces", "Available IRL list entries after current operation [max_irk_list_sz]", 8, FormatValue(packet.UserFields.LeIrkListAvailableSpaces, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeRpaOffloadClearIrkList packet = (CommandCompleteForLeRpaOffloadClearIrkList)this.packet;

            // Each else-if advances this counter before comparing, so positions are tested 0, 1,
            // 2, 3, 4 in the order the entries were added.
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                // The string is read as hex, for example "01" stores 1.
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
                packet.UserFields.LeIrkListAvailableSpaces = Convert.ToUInt32(value, 16);
            }
        }
    }
}
