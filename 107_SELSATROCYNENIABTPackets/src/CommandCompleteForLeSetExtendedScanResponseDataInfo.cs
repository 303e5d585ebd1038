/*
 * Presents the Command Complete reply to LE Set Extended Scan Response Data as three ordered
 * display fields, and writes edited hex text back into the packet. The constructor builds the list
 * through UpdateFieldInfoFromPacket from the packet's UserFields. UpdatePacketFromFieldInfo relies
 * on that same order to map a list index back to a field.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeSetExtendedScanResponseDataInfo : PacketInfoBase
    {
        public CommandCompleteForLeSetExtendedScanResponseDataInfo(CommandCompleteForLeSetExtendedScanResponseData packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Le Set Extended Scan Response Data";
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
            CommandCompleteForLeSetExtendedScanResponseData curPacket = (CommandCompleteForLeSetExtendedScanResponseData)packet;

            // Emptying the list first lets this method run again after an edit without appending a
            // second copy. The adds below set the indexes 0, 1 and 2.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(curPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.UINT));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(curPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(curPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Signed));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(curPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(curPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.UINT));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeSetExtendedScanResponseData curPacket = (CommandCompleteForLeSetExtendedScanResponseData)packet;

            int i = -1;
            // Each ++i moves one slot along the list built above. Index 1 throws because the
            // opcode cannot be set. Indexes 0 and 2 parse the text as hex, so "1F" stores 31, and
            // non-hex text throws from Convert. Any other index is ignored.
            if (index == ++i)
                curPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++i)
                curPacket.UserFields.Status = Convert.ToUInt32(value, 16);
        }
    }
}
