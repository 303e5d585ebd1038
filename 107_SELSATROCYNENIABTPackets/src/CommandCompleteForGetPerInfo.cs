/*
 * Presents a command-complete event carrying a CRC failure count and a packet total as five
 * displayed fields, and writes edits back into the packet. The constructor builds the list once
 * from UserFields. UpdatePacketFromFieldInfo identifies a field by list position, so its branches
 * follow the Add order, and only Command OpCode refuses edits.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForGetPerInfo : PacketInfoBase
    {
        public CommandCompleteForGetPerInfo (CommandCompleteForGetPer packet) : base ((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Get Per";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific Legacy Pritebex";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForGetPer thePacket = (CommandCompleteForGetPer)base.packet;
            // Clearing first keeps repeated refreshes at five entries.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(thePacket.UserFields.NumHciCommandPackets, 8, false), "", "", ""));
            // Command OpCode and Status each show a name looked up from the raw value through
            // CommandOpcodeInfo and ErrorCodeInfo, next to the formatted number.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(thePacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(thePacket.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(thePacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thePacket.UserFields.Status)), "", ""));
            fieldInfoList.Add(new PacketFieldInfo("CRC Fail Num", "", 32, FormatValue(thePacket.UserFields.CrcFailNum, 32, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Total Packets", "", 32, FormatValue(thePacket.UserFields.TotalPackets, 32, false), "", "", "", true, true));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForGetPer thePacket = (CommandCompleteForGetPer)base.packet;
            // Branch n matches index n: 0 is Num HCI Command Packets, 1 is Command OpCode
            // (rejected), 2 is Status, 3 is CRC Fail Num and 4 is Total Packets. Any other index
            // does nothing.
            int i = -1;
            if (++i == index)
            {
                thePacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (++i == index)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (++i == index)
            {
                thePacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (++i == index)
            {
                // The value is parsed as hex, so "64" stores 100. Counts above FFFFFFFF overflow
                // and throw before the assignment.
                thePacket.UserFields.CrcFailNum = Convert.ToUInt32(value, 16);
            }
            else if (++i == index)
            {
                thePacket.UserFields.TotalPackets = Convert.ToUInt32(value, 16);
            }
        }
    }
}
