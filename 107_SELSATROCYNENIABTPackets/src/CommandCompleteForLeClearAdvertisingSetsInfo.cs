/*
 * Presents the Command Complete reply to LE Clear Advertising Sets as an ordered list of display
 * fields, and writes edited hex text back into the packet. The constructor fills the list straight
 * away. UpdateFieldInfoFromPacket rebuilds the list from the packet's UserFields.
 * UpdatePacketFromFieldInfo maps a list position back to the same field, so both methods must keep
 * one field order.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeClearAdvertisingSetsInfo : PacketInfoBase
    {
        public CommandCompleteForLeClearAdvertisingSetsInfo(CommandCompleteForLeClearAdvertisingSets packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Le Clear Advertising Sets";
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
            CommandCompleteForLeClearAdvertisingSets curPacket = (CommandCompleteForLeClearAdvertisingSets)packet;

            // Clearing first keeps a repeated refresh from appending duplicates. The add order
            // below fixes the edit indexes: 0 for the packet count, 1 for the opcode, 2 for the
            // status.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(curPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.UINT));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(curPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(curPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Signed));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(curPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(curPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.UINT));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeClearAdvertisingSets curPacket = (CommandCompleteForLeClearAdvertisingSets)packet;

            int i = -1;
            // Each ++i steps to the next list slot, so index 2 fails the first two tests and sets
            // Status. The opcode slot throws instead of writing. An index past the last field
            // matches no branch and leaves the packet unchanged.
            if (index == ++i)
                curPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++i)
                curPacket.UserFields.Status = Convert.ToUInt32(value, 16);
        }
    }
}
