/*
 * Presents a Command Complete for Set Blend packet as three rows: command-packet count, opcode and
 * status. It also writes hex edits back to that packet. The constructor builds the rows, and the
 * setter finds a field by counting rows in the same order.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForSetBlendInfo : PacketInfoBase
    {
        public CommandCompleteForSetBlendInfo(CommandCompleteForSetBlend packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Set Blend";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Receiver Control";
            }
        }

        /// <summary>
        /// The list is cleared before it is rebuilt, so repeated calls leave exactly three rows, at
        /// indices 0, 1 and 2.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForSetBlend tmpPacket = (CommandCompleteForSetBlend)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(tmpPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(tmpPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(tmpPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(tmpPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(tmpPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
        }

        /// <summary>
        /// Index 0 sets the packet count and index 2 sets the status, each parsed as hex. Index 1,
        /// the opcode, throws. Any other index is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForSetBlend tmpPacket = (CommandCompleteForSetBlend)packet;
            int index2 = -1;

            if (index == ++index2)
                tmpPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++index2)
                tmpPacket.UserFields.Status = Convert.ToUInt32(value, 16);
        }
    }
}
