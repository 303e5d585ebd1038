/*
 * Presents a vendor-specific command-complete packet for multi-advertising enable as four ordered
 * field entries, and writes edited values back into the packet. The constructor fills the entries
 * at once through UpdateFieldInfoFromPacket. UpdatePacketFromFieldInfo later receives a position
 * in that list and a hex string, so both methods depend on the same order: packet count, opcode,
 * status, sub-opcode. Writes to the opcode and sub-opcode positions throw instead of changing the
 * packet.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeMultiAdvtSetAdvtEnableMultiInfo : PacketInfoBase
    {
        public CommandCompleteForLeMultiAdvtSetAdvtEnableMultiInfo(CommandCompleteForLeMultiAdvtSetAdvtEnableMulti packet) : base(packet)
        {
            // Runs before any caller can read the list, so a new instance already reflects the
            // packet's values.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Le Multi Advt Set Advt Enable Multi";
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
            CommandCompleteForLeMultiAdvtSetAdvtEnableMulti packet = (CommandCompleteForLeMultiAdvtSetAdvtEnableMulti)this.packet;

            // Clearing first means a repeated refresh replaces the four entries rather than
            // appending another four.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            // The opcode entry pairs the raw 16-bit value with text from mapping that value to an
            // opcode and then to its name.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Multi_advt_opcode", "Set_Advt_Enable_Multi_Sub_Cmd", 8, FormatValue(packet.UserFields.MultiAdvtOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Default));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeMultiAdvtSetAdvtEnableMulti packet = (CommandCompleteForLeMultiAdvtSetAdvtEnableMulti)this.packet;

            // Begins at -1 so the first pre-increment compares against 0, and each later branch
            // tests the next position in the Add order. An index above 3 matches no branch and
            // changes nothing.
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                // The text is parsed as base 16, so "0A" stores 10.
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
                throw new Exception("Tried to set non-settable field MultiAdvtOpcode");
            }
        }
    }
}
