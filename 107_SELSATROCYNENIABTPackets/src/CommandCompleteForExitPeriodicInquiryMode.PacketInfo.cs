namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;
    using System.Windows.Forms;

    /// <summary>
    /// Lists count, fixed opcode and Status for this reply.
    /// </summary>
    public class CommandCompleteForExitPeriodicInquiryModeInfo : PacketInfoBase
    {
        public CommandCompleteForExitPeriodicInquiryModeInfo(CommandCompleteForExitPeriodicInquiryMode packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Exit Periodic Inquiry Mode"; }
        }

        public override string DisplayGroup
        {
            get { return "Link Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForExitPeriodicInquiryMode thisPacket = (CommandCompleteForExitPeriodicInquiryMode)packet;
            fieldInfoList.Clear();
            // The opcode at index 1 is read-only; the other two entries are editable.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(thisPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.ETypeRB));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(thisPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(thisPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.ETypeRB));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(thisPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.ETypeRB));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForExitPeriodicInquiryMode thisPacket = (CommandCompleteForExitPeriodicInquiryMode)packet;
            int i = -1;
            // Index 0 writes the count, 1 throws for the opcode and 2 writes Status, matching the
            // add order.
            if (index == ++i) thisPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++i) throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++i) thisPacket.UserFields.Status = Convert.ToUInt32(value, 16);
        }

    }
}
