/*
 * Presents the Command Complete reply to LE Read Num Supported Advertising Sets as four ordered
 * display fields, and writes edited hex text back into the packet. The constructor calls
 * UpdateFieldInfoFromPacket, which rebuilds the list from UserFields. UpdatePacketFromFieldInfo
 * uses the same order to turn a list position back into the field to set.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeReadNumSupportedAdvertisingSetsInfo : PacketInfoBase
    {
        public CommandCompleteForLeReadNumSupportedAdvertisingSetsInfo(CommandCompleteForLeReadNumSupportedAdvertisingSets packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Le Read Num Supported Advertising Sets";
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
            CommandCompleteForLeReadNumSupportedAdvertisingSets curPacket = (CommandCompleteForLeReadNumSupportedAdvertisingSets)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(curPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.UINT));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(curPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(curPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Signed));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(curPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(curPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.UINT));
            // The set count is added fourth and is 8 bits wide. Its edit index is therefore 3, and
            // a change here needs the matching change in UpdatePacketFromFieldInfo.
            fieldInfoList.Add(new PacketFieldInfo("Num_Supported_Advertising_Sets", "Number of advertising sets supported at the same time." + "", 8, FormatValue(curPacket.UserFields.NumSupportedAdvertisingSets, 8, false), "", "01", "F0", true, false, false, DataEntryMode.Signed));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeReadNumSupportedAdvertisingSets curPacket = (CommandCompleteForLeReadNumSupportedAdvertisingSets)packet;

            int i = -1;
            // The counter i climbs once per test, so index 0 is the packet count, 1 is the opcode,
            // 2 is the status and 3 is the set count. The opcode throws rather than being written.
            // Values are read as hex, so "F0" stores 240. Text that is not hex throws from
            // Convert, and an index above 3 is ignored.
            if (index == ++i)
                curPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++i)
                curPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                curPacket.UserFields.NumSupportedAdvertisingSets = Convert.ToUInt32(value, 16);
        }
    }
}
