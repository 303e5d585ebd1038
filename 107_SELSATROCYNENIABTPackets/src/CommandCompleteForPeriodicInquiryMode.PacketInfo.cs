namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;
    using System.Windows.Forms;

    /// <summary>
    /// Same layout as the other Command Complete packets: count, fixed opcode, then Status.
    /// </summary>
    public class CommandCompleteForPeriodicInquiryModeInfo : PacketInfoBase
    {
        public CommandCompleteForPeriodicInquiryModeInfo(CommandCompleteForPeriodicInquiryMode packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Periodic Inquiry Mode"; }
        }

        public override string DisplayGroup
        {
            get { return "Link Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForPeriodicInquiryMode thisPacket = (CommandCompleteForPeriodicInquiryMode)packet;
            fieldInfoList.Clear();
            // The opcode entry is flagged as not settable; UpdatePacketFromFieldInfo throws for
            // its index to match.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(thisPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.ETypeRB));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(thisPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(thisPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.ETypeRB));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(thisPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.ETypeRB));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForPeriodicInquiryMode thisPacket = (CommandCompleteForPeriodicInquiryMode)packet;
            int i = -1;
            // Index 1 is the fixed opcode and throws, so a caller editing index 2, Status, must
            // not pass through it.
            if (index == ++i) thisPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++i) throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++i) thisPacket.UserFields.Status = Convert.ToUInt32(value, 16);
        }

    }
}
