namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;
    using System.Windows.Forms;

    /// <summary>
    /// Status, count and the fixed opcode, in that order.
    /// </summary>
    public class CommandStatusForCreateConnectionInfo : PacketInfoBase
    {
        public CommandStatusForCreateConnectionInfo(CommandStatusForCreateConnection packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Status For Create Connection"; }
        }

        public override string DisplayGroup
        {
            get { return "Link Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForCreateConnection thisPacket = (CommandStatusForCreateConnection)packet;
            fieldInfoList.Clear();
            // Only 0 uses the command status lookup; 1 to FF uses error codes, and any wider value
            // gets a bare entry.
            if (thisPacket.UserFields.Status == 0x00)
                fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue(thisPacket.UserFields.Status, 8, false), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(thisPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.ETypeRB));
            else if ((thisPacket.UserFields.Status >= 0x01) && (thisPacket.UserFields.Status <= 0xFF))
                fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(thisPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.ETypeRB));
            else fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, FormatValue(thisPacket.UserFields.Status, 8, false), "", "", "", true, false, false, DataEntryMode.ETypeRB));
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(thisPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.ETypeRB));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(thisPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(thisPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.ETypeRB));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForCreateConnection thisPacket = (CommandStatusForCreateConnection)packet;
            int i = -1;
            // Index 0 is Status, 1 the count, and 2 throws because the opcode is fixed.
            if (index == ++i) thisPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++i) thisPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++i) throw new Exception("Tried to set non-settable field CommandOpcode");
        }

    }
}
