/*
 * Lists the fields of the Command Complete event for Truncated Page Cancel and writes edited hex
 * values back into the packet. The constructor fills the list. UpdatePacketFromFieldInfo takes a
 * list position and must follow the same order as the adds: Num HCI Command Packets, Command
 * OpCode, Status, BD_ADDR.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForTruncatedPageCancelInfo : PacketInfoBase
    {
        public CommandCompleteForTruncatedPageCancelInfo(CommandCompleteForTruncatedPageCancel packet)
            : base(packet)
        {
            // Fills the entries immediately, so the list is never empty for this four-field event.
            UpdateFieldInfoFromPacket();
        }//public CommandCompleteForTruncatedPageCancelInfo(CommandCompleteForTruncatedPageCancel packet)

        public override string Name { get { return "Command Complete For Truncated Page Cancel"; } }
        public override string DisplayGroup { get { return "Link Control"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForTruncatedPageCancel cc = (CommandCompleteForTruncatedPageCancel)packet;

            // Clearing keeps the list at exactly four entries after any number of refreshes.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8,
                                                  FormatValue(cc.UserFields.NumHciCommandPackets, 8, false), "",
                                                  "", "", true, false, false));
            // The opcode is decoded to a name for display only. Its position (1) cannot be edited
            // and the setter throws there.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16,
                                                  FormatValue(cc.UserFields.CommandOpcode, 16, false),
                                                  CommandOpcodeInfo.CommandOpcodeToString(
                                                      CommandOpcodeInfo.ValueToCommandOpcode(
                                                          cc.UserFields.CommandOpcode)), "", "", false, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8,
                                                  FormatValue(cc.UserFields.Status, 8, false),
                                                  ErrorCodeInfo.ErrorCodeToString(
                                                      ErrorCodeInfo.ValueToErrorCode(cc.UserFields.Status)), "", "",
                                                  true, false, false));
            // BD_ADDR is the only 48-bit field here and is the last entry, at position 3.
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "", 48,
                                                  FormatValue(cc.UserFields.BdAddr, 48, false), "",
                                                  "", "", true, true, false));
        }//public override void UpdateFieldInfoFromPacket()

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForTruncatedPageCancel cc = (CommandCompleteForTruncatedPageCancel)packet;

            // Positions are 0 packets, 1 opcode, 2 Status and 3 BD_ADDR. An index of 4 or more, or
            // a negative index, leaves the packet untouched. BD_ADDR uses Convert.ToUInt64 because
            // 48 bits do not fit in a uint. The other fields are parsed as 32-bit hex.
            int i = -1;

            // Num HCI Command Packets
            if (index == ++i)
                cc.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);

            // Command OpCode
            else if (index == ++i)
                throw new Exception("Tried to set non-settable field CommandOpcode");

            // Status
            else if (index == ++i)
                cc.UserFields.Status = Convert.ToUInt32(value, 16);

            // BD_ADDR
            else if (index == ++i)
                cc.UserFields.BdAddr = Convert.ToUInt64(value, 16);
        }//public override void UpdatePacketFromFieldInfo(int index, string value)
    }
}
