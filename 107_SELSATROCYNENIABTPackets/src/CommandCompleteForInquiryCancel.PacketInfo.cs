namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;
    using System.Windows.Forms;

    /// <summary>
    /// Presents the three fields of this packet for display and editing, in the order Num HCI
    /// Command Packets, Command OpCode, Status.
    /// </summary>
    public class CommandCompleteForInquiryCancelInfo : PacketInfoBase
    {
        public CommandCompleteForInquiryCancelInfo(CommandCompleteForInquiryCancel packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Inquiry Cancel"; }
        }

        public override string DisplayGroup
        {
            get { return "Link Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException if the base was given a packet of another type;
            // the constructor only accepts CommandCompleteForInquiryCancel, so that holds unless
            // packet is reassigned.
            CommandCompleteForInquiryCancel thisPacket = (CommandCompleteForInquiryCancel)packet;
            // Clearing first keeps the list at exactly three entries on every refresh; the
            // position of each entry is the index UpdatePacketFromFieldInfo expects.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(thisPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.ETypeRB));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(thisPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(thisPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.ETypeRB));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(thisPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.ETypeRB));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForInquiryCancel thisPacket = (CommandCompleteForInquiryCancel)packet;
            int i = -1;
            // The pre-incremented i walks 0, 1, 2 in the same order the fields were added, so
            // reordering either method alone writes edits into the wrong field. Values are parsed
            // as hex; a non-hex string throws FormatException and an index past the last field is
            // ignored.
            if (index == ++i) thisPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++i) throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++i) thisPacket.UserFields.Status = Convert.ToUInt32(value, 16);
        }

    }
}
