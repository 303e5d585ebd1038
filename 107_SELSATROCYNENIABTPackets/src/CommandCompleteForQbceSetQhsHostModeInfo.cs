/*
 * Lists the four fields of the command-complete event for the QHS host mode command, and writes
 * edits back to the packet by row index. UpdateFieldInfoFromPacket rebuilds the inherited
 * fieldInfoList from the packet, and the constructor runs it. UpdatePacketFromFieldInfo counts
 * through the same four rows in the same order.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForQbceSetQhsHostModeInfo : PacketInfoBase
    {
        public CommandCompleteForQbceSetQhsHostModeInfo(CommandCompleteForQbceSetQhsHostMode packet)
            : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Command Complete For Qbce Set Qhs Host Mode";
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
            CommandCompleteForQbceSetQhsHostMode typedPacket = packet as CommandCompleteForQbceSetQhsHostMode;

            fieldInfoList.Clear();

            // The order here sets the row numbers that UpdatePacketFromFieldInfo uses: 0 is the
            // packets count, 1 the opcode, 2 the status and 3 the subopcode.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8), "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(typedPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(typedPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Subopcode", "", 8, FormatValue(typedPacket.UserFields.Subopcode, 8)));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForQbceSetQhsHostMode typedPacket = packet as CommandCompleteForQbceSetQhsHostMode;

            int curIndex = -1;

            // Only rows 0 and 2 are writable, and they take hex text, so "1" on row 2 sets Status
            // to 1. Rows 1 and 3 throw, and any other index leaves the packet as it was.
            if (index == ++curIndex) // Num HCI Command Packets
                typedPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex) // Command OpCode
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++curIndex) // Status
                typedPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex) // Subopcode
                throw new Exception("Tried to set non-settable field Subopcode");
        }
    }
}
