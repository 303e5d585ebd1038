namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;
    using System.Windows.Forms;

    /// <summary>
    /// Three fields, Status first, with the opcode shown but not editable.
    /// </summary>
    public class CommandStatusForExitPeriodicInquiryModeInfo : PacketInfoBase
    {
        public CommandStatusForExitPeriodicInquiryModeInfo(CommandStatusForExitPeriodicInquiryMode packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Status For Exit Periodic Inquiry Mode"; }
        }

        public override string DisplayGroup
        {
            get { return "Link Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForExitPeriodicInquiryMode thisPacket = (CommandStatusForExitPeriodicInquiryMode)packet;
            fieldInfoList.Clear();
            // A status of 0 maps to the command status names and 1 to FF to the error code names;
            // anything larger is shown with no description.
            if (thisPacket.UserFields.Status == 0x00)
                fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue(thisPacket.UserFields.Status, 8, false), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(thisPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.ETypeRB));
            else if ((thisPacket.UserFields.Status >= 0x01) && (thisPacket.UserFields.Status <= 0xFF))
                fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(thisPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.ETypeRB));
            else fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, FormatValue(thisPacket.UserFields.Status, 8, false), "", "", "", true, false, false, DataEntryMode.ETypeRB));
            // This entry is second, after Status, which sets its edit index to 1.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(thisPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.ETypeRB));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(thisPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(thisPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.ETypeRB));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForExitPeriodicInquiryMode thisPacket = (CommandStatusForExitPeriodicInquiryMode)packet;
            int i = -1;
            // The order must match the list above: Status, count, then the fixed opcode, which
            // throws.
            if (index == ++i) thisPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++i) thisPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++i) throw new Exception("Tried to set non-settable field CommandOpcode");
        }

    }
}
