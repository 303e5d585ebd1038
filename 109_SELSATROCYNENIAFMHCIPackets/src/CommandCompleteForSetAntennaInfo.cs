/*
 * Presents the completion packet for a set-antenna command as three rows: command packet count,
 * opcode and status. The constructor builds the rows at once. UpdatePacketFromFieldInfo maps an
 * edited hexadecimal value back to the field at the same index and refuses the opcode row.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForSetAntennaInfo : PacketInfoBase
    {
        public CommandCompleteForSetAntennaInfo(CommandCompleteForSetAntenna packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Set Antenna";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Receiver Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForSetAntenna packetObj = (CommandCompleteForSetAntenna)packet;

            // Clearing before adding means each refresh yields exactly three rows, with indices 0
            // to 2.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetObj.UserFields.NumHciCommandPackets, 8, false), "", "", ""));
            // The opcode is shown with its decoded name, and the write-back method treats it as a
            // row that cannot be set.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetObj.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetObj.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetObj.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetObj.UserFields.Status)), "", ""));
        }

        /// <summary>
        /// Index 0 with "5" sets NumHciCommandPackets to 5, index 1 throws, and index 2 parses
        /// Status. Any other index leaves the packet unchanged, and non-hex text throws from
        /// Convert.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForSetAntenna packetObj = (CommandCompleteForSetAntenna)packet;
            int curIndex = -1;
            if (index == ++curIndex)
                packetObj.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++curIndex)
                packetObj.UserFields.Status = Convert.ToUInt32(value, 16);
        }
    }
}
