/*
 * Shows the four fields of a CommandCompleteForA2dpSinkStart packet as PacketFieldInfo entries and
 * writes hex strings back into the two writable ones. The constructor fills the list.
 * UpdateFieldInfoFromPacket rebuilds it in a fixed order, and UpdatePacketFromFieldInfo uses that
 * same order as its index, so the two methods must change together.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForA2dpSinkStartInfo : PacketInfoBase
    {
        public CommandCompleteForA2dpSinkStartInfo (CommandCompleteForA2dpSinkStart packet) : base ((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For A2dp Sink Start"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForA2dpSinkStart realPacket = (CommandCompleteForA2dpSinkStart)packet;
            // Clearing keeps repeated rebuilds from stacking entries; the order gives Num HCI
            // Command Packets 0, Command OpCode 1, Status 2 and Sub OpCode 3.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(realPacket.UserFields.NumHciCommandPackets, 8)));
            // The opcode is looked up in CommandOpcodeInfo for its description and name; its false
            // argument matches the throw for index 1 below.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(realPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(realPacket.UserFields.CommandOpcode)), "", "", false, true));
            // Status is decoded through ErrorCodeInfo for its name but stays writable at index 2.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(realPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(realPacket.UserFields.Status))));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForA2dpSinkStart.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(realPacket.UserFields.SubOpcode, 8), CommandCompleteForA2dpSinkStart.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForA2dpSinkStart.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(realPacket.UserFields.SubOpcode)), "", "", false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForA2dpSinkStart realPacket = (CommandCompleteForA2dpSinkStart)packet;
            // The counter begins at -1 so the first pre-increment tests index 0; an index above 3
            // falls through every branch and writes nothing.
            int i = -1;
            if (index == ++i)
            {
                // Parsed as base 16, so "01" stores 1 and text that is not hex raises
                // FormatException.
                realPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++i)
            {
                realPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Sub OpCode, like Command OpCode, is fixed and raises a plain Exception instead
                // of changing the packet.
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
        }
    }
}
