/*
 * Shows the three fields of a command-complete reply as an editable field list and writes edited
 * values back into the packet. The constructor builds the list at once by calling
 * UpdateFieldInfoFromPacket, which clears fieldInfoList and refills it from packet.UserFields.
 * UpdatePacketFromFieldInfo takes a list position and hex text and stores the value in the field
 * at that position, so both methods must keep the same field order.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    // Command Complete For Le Send Aoa Response Enable Information
    public class CommandCompleteForLeSendAoaResponseEnableInfo : PacketInfoBase
    {
        public CommandCompleteForLeSendAoaResponseEnableInfo(CommandCompleteForLeSendAoaResponseEnable packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Le Send Aoa Response Enable"; } }

        public override string DisplayGroup { get { return "LE Controller"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeSendAoaResponseEnable packet = (CommandCompleteForLeSendAoaResponseEnable)this.packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Text));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Text));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Text));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeSendAoaResponseEnable packet = (CommandCompleteForLeSendAoaResponseEnable)this.packet;

            // Pre-incrementing from -1 makes the tests match positions 0, 1 and 2 in the order the
            // entries were added; a larger index matches no test and leaves the packet unchanged.
            int fieldIndex = -1;
            /*Num_HCI_Command_Packets*/
            if (index == ++fieldIndex)
            {
                // The text is parsed as hexadecimal, so "1F" stores 31; text that is not hex makes
                // Convert throw before anything is assigned.
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            /*Command_Opcode*/
            if (index == ++fieldIndex)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            /*Status*/
            if (index == ++fieldIndex)
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
