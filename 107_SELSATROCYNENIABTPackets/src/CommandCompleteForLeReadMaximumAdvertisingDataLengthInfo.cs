/*
 * Presents the Command Complete reply to LE Read Maximum Advertising Data Length as four ordered
 * display fields, and writes edited hex text back into the packet. UpdateFieldInfoFromPacket runs
 * from the constructor and rebuilds the list from UserFields. UpdatePacketFromFieldInfo maps a
 * list position back to the matching field, so the two methods share one field order.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeReadMaximumAdvertisingDataLengthInfo : PacketInfoBase
    {
        public CommandCompleteForLeReadMaximumAdvertisingDataLengthInfo(CommandCompleteForLeReadMaximumAdvertisingDataLength packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Le Read Maximum Advertising Data Length";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeReadMaximumAdvertisingDataLength curPacket = (CommandCompleteForLeReadMaximumAdvertisingDataLength)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(curPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.UINT));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(curPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(curPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Signed));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(curPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(curPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.UINT));
            // This field is added fourth, so it answers to index 3 when editing. It is 16 bits
            // wide, where the count and the status are 8.
            fieldInfoList.Add(new PacketFieldInfo("Maximum_Advertising_Data_Length", "Maximum supported advertising data length." + "", 16, FormatValue(curPacket.UserFields.MaximumAdvertisingDataLength, 16, false), "", "001F", "0672", true, true, false, DataEntryMode.Signed));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeReadMaximumAdvertisingDataLength curPacket = (CommandCompleteForLeReadMaximumAdvertisingDataLength)packet;

            int i = -1;
            // Indexes follow the add order: 0 is the count, 1 is the opcode (which throws because
            // it cannot be set), 2 is the status and 3 is the maximum length. Text is parsed as
            // hexadecimal, so "0672" stores 1650. Text that is not hex makes Convert throw, and an
            // index above 3 changes nothing.
            if (index == ++i)
                curPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++i)
                curPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                curPacket.UserFields.MaximumAdvertisingDataLength = Convert.ToUInt32(value, 16);
        }
    }
}
