/*
 * Shows a CommandCompleteForHciReadLocalSupportedControllerDelay packet as an ordered list of
 * PacketFieldInfo entries, and writes edited hex text back into the packet's UserFields. The
 * constructor fills the list straight away. UpdateFieldInfoFromPacket rebuilds the list from the
 * packet. UpdatePacketFromFieldInfo maps a list position back to the field stored there, so both
 * methods must keep the same five-field order.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForHciReadLocalSupportedControllerDelayInfo : PacketInfoBase
    {
        public CommandCompleteForHciReadLocalSupportedControllerDelayInfo(CommandCompleteForHciReadLocalSupportedControllerDelay packet) : base(packet)
        {
            // Building the list inside the constructor means it is already filled when the object
            // is handed out. The packet it reads is the one given to the base constructor.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Hci Read Local Supported Controller Delay";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Information Parameters";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForHciReadLocalSupportedControllerDelay p = (CommandCompleteForHciReadLocalSupportedControllerDelay)packet;

            // Clearing first lets repeated calls rebuild the list instead of appending a second
            // copy of every entry.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false));
            // The raw opcode becomes an enum value and then display text. This entry alone has
            // false as its first flag, which matches the setter refusing to change the opcode.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false));
            // Both delay entries are 24 bits wide, and they pass the same hex string in the slot
            // after the two empty strings.
            fieldInfoList.Add(new PacketFieldInfo("Min_Controller_Delay", "Minimum Controller delay in microseconds for the specified configuration.", 24, FormatValue(p.UserFields.MinControllerDelay, 24, false), "", "", "3D0900", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Max_Controller_Delay", "Maximum Controller delay in microseconds for the specified configuration.", 24, FormatValue(p.UserFields.MaxControllerDelay, 24, false), "", "", "3D0900", true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForHciReadLocalSupportedControllerDelay p = (CommandCompleteForHciReadLocalSupportedControllerDelay)packet;

            // Starting at -1 makes each ++i yield 0, 1, 2 and so on in list order, and the else-if
            // chain stops at the first match. For index 3, the tests see 0, 1 and 2, then 3 sets
            // MinControllerDelay.
            int i = -1;

            if (index == ++i) { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            else if (index == ++i) { p.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { p.UserFields.MinControllerDelay = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { p.UserFields.MaxControllerDelay = Convert.ToUInt32(value, 16); }
        }
    }
}
