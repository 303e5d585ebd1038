/*
 * Presents the Read BD_ADDR command-complete packet as an ordered list of editable fields and
 * writes edited hex text back into it. UpdateFieldInfoFromPacket rebuilds fieldInfoList from the
 * packet's UserFields. UpdatePacketFromFieldInfo maps a list position back to the same field, so
 * both methods must keep one field order: count, opcode, status, address.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    // The _Info class is used by the packet editor UI to visualize and edit the packet
    public class CommandCompleteForReadBdAddrInfo : PacketInfoBase
    {
        public CommandCompleteForReadBdAddrInfo(CommandCompleteForReadBdAddr packet)
            : base(packet)
        {
            // Filling the list here means the entries exist as soon as the object is built, before
            // any edit call arrives.
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Read Bd Addr"; } }
        public override string DisplayGroup { get { return "Information Parameters"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadBdAddr tPacket = (CommandCompleteForReadBdAddr)packet;

            // Clearing first lets the method be rerun after an edit without appending a second
            // copy of every entry.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8,
                FormatValue(tPacket.UserFields.NumHciCommandPackets, 8, false), "",
                "", "", true, false, false, DataEntryMode.TextBox));

            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16,
                FormatValue(tPacket.UserFields.CommandOpcode, 16, false),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(tPacket.UserFields.CommandOpcode)),
                "", "", false, true, false, DataEntryMode.TextBox));

            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8,
                FormatValue(tPacket.UserFields.Status, 8, false),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(tPacket.UserFields.Status)),
                "", "", true, false, false, DataEntryMode.TextBox));

            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "", 48,
                FormatValue(tPacket.UserFields.BdAddr, 48, false), "",
                "", "", true, true, false, DataEntryMode.TextBox));

        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {

            CommandCompleteForReadBdAddr tPacket = (CommandCompleteForReadBdAddr)packet;

            // Each ++c in the chain yields the next position, so the branches match indexes 0, 1,
            // 2 and 3 in the order the entries were added. An index outside that range matches
            // nothing and leaves the packet unchanged.
            int c = -1;

            if (index == ++c)
            {
                tPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++c)
            {
                // Index 1 is the opcode entry, which this setter refuses instead of parsing.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++c)
            {
                tPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++c)
            {
                // Convert.ToUInt64 with base 16 accepts up to 16 hex digits, so the 48-bit width
                // given when listing this field is not checked here; invalid digits raise
                // FormatException.
                tPacket.UserFields.BdAddr = Convert.ToUInt64(value, 16);
            }
        }
    }
}
