/*
 * Presents a command-complete event for a stop-test command as three displayed fields and applies
 * edits back to the packet. The field list is built in the constructor and rebuilt on demand, and
 * writes are routed by list index, so the Add order and branch order must match.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForStopTestInfo : PacketInfoBase
    {
        public CommandCompleteForStopTestInfo (CommandCompleteForStopTest packet) : base ((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Stop Test";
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
            CommandCompleteForStopTest thePacket = (CommandCompleteForStopTest)base.packet;
            // Starting from an empty list keeps the count at three however often this is called.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(thePacket.UserFields.NumHciCommandPackets, 8, false), "", "", ""));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(thePacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(thePacket.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(thePacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thePacket.UserFields.Status)), "", ""));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForStopTest thePacket = (CommandCompleteForStopTest)base.packet;
            // Index 0 writes Num HCI Command Packets, 1 throws for the opcode, and 2 writes
            // Status. Negative or larger indexes fall through with no effect.
            int i = -1;
            if (++i == index)
            {
                // Parsed in base 16, so "01" stores 1, while non-hex text throws FormatException
                // before anything is assigned.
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
        }
    }
}
