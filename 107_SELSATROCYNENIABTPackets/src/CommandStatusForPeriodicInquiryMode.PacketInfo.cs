namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;
    using System.Windows.Forms;

    /// <summary>
    /// Shows Status, Num HCI Command Packets and the fixed Command OpCode, in that order.
    /// </summary>
    public class CommandStatusForPeriodicInquiryModeInfo : PacketInfoBase
    {
        public CommandStatusForPeriodicInquiryModeInfo(CommandStatusForPeriodicInquiryMode packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Status For Periodic Inquiry Mode"; }
        }

        public override string DisplayGroup
        {
            get { return "Link Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForPeriodicInquiryMode thisPacket = (CommandStatusForPeriodicInquiryMode)packet;
            fieldInfoList.Clear();
            // Status picks its lookup by value: 0 is described as a command status, 1 to FF as an
            // error code. The final branch catches any value above FF, since Status is at least 32
            // bits wide but shown as 8.
            if (thisPacket.UserFields.Status == 0x00)
                fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue(thisPacket.UserFields.Status, 8, false), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(thisPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.ETypeRB));
            else if ((thisPacket.UserFields.Status >= 0x01) && (thisPacket.UserFields.Status <= 0xFF))
                fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(thisPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.ETypeRB));
            else fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, FormatValue(thisPacket.UserFields.Status, 8, false), "", "", "", true, false, false, DataEntryMode.ETypeRB));
            // Num HCI Command Packets comes after Status here, the reverse of the Command Complete
            // packets, so its index is 1 rather than 0.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(thisPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.ETypeRB));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(thisPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(thisPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.ETypeRB));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForPeriodicInquiryMode thisPacket = (CommandStatusForPeriodicInquiryMode)packet;
            int i = -1;
            // Index 0 is Status, 1 is Num HCI Command Packets and 2 is the fixed opcode, which
            // throws instead of writing.
            if (index == ++i) thisPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++i) thisPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++i) throw new Exception("Tried to set non-settable field CommandOpcode");
        }

    }
}
