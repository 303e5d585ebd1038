namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;
    using System.Windows.Forms;

    /// <summary>
    /// Builds six fields, with a fixed Reserved byte between the page scan mode and the clock
    /// offset.
    /// </summary>
    public class CreateConnectionInfo : PacketInfoBase
    {
        public CreateConnectionInfo(CreateConnection packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Create Connection"; }
        }

        public override string DisplayGroup
        {
            get { return "Link Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CreateConnection thisPacket = (CreateConnection)packet;
            fieldInfoList.Clear();
            // The address is 48 bits, so it is parsed into a UInt64 on write; the other fields fit
            // in 32 bits.
            fieldInfoList.Add(new PacketFieldInfo("BD Address", "BD_ADDR of the Device to be connected.", 48, FormatValue(thisPacket.UserFields.BdAddress, 48, false), "", "", "", true, true, false, DataEntryMode.ETypeRB));
            fieldInfoList.Add(new PacketFieldInfo("Packet Type Mask", AclPacketTypeInfo.AclPacketTypeToDescription(), 16, FormatValue(thisPacket.UserFields.PacketTypeMask, 16, false), AclPacketTypeInfo.AclPacketTypeToString(AclPacketTypeInfo.ValueToAclPacketType(thisPacket.UserFields.PacketTypeMask)), "", "", true, true, false, DataEntryMode.ETypeRB));
            fieldInfoList.Add(new PacketFieldInfo("Page Scan Repetition Mode", PageScanRepetitionModeInfo.PageScanRepetitionModeToDescription(), 8, FormatValue(thisPacket.UserFields.PageScanRepetitionMode, 8, false), PageScanRepetitionModeInfo.PageScanRepetitionModeToString(PageScanRepetitionModeInfo.ValueToPageScanRepetitionMode(thisPacket.UserFields.PageScanRepetitionMode)), "", "", true, false, false, DataEntryMode.ETypeRB));
            // Reserved is added as not settable; its slot still counts toward the indices of the
            // fields after it.
            fieldInfoList.Add(new PacketFieldInfo("Reserved", "", 8, FormatValue(thisPacket.UserFields.Reserved, 8, false), "", "", "", false, false, false, DataEntryMode.ETypeRB));
            fieldInfoList.Add(new PacketFieldInfo("Clock Offset", ClockOffsetInfo.ClockOffsetToDescription(), 16, FormatValue(thisPacket.UserFields.ClockOffset, 16, false), ClockOffsetInfo.ClockOffsetToString(ClockOffsetInfo.ValueToClockOffset(thisPacket.UserFields.ClockOffset)), "", "", true, true, false, DataEntryMode.ETypeRB));
            fieldInfoList.Add(new PacketFieldInfo("Allow Role Switch", CreateConnection.UserFieldsWrapper.AllowRoleSwitchInfo.AllowRoleSwitchToDescription(), 8, FormatValue(thisPacket.UserFields.AllowRoleSwitch, 8, false), CreateConnection.UserFieldsWrapper.AllowRoleSwitchInfo.AllowRoleSwitchToString(CreateConnection.UserFieldsWrapper.AllowRoleSwitchInfo.ValueToAllowRoleSwitch(thisPacket.UserFields.AllowRoleSwitch)), "", "", true, false, false, DataEntryMode.ETypeRB));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CreateConnection thisPacket = (CreateConnection)packet;
            int i = -1;
            // Index 3 is Reserved and throws, so Clock Offset is 4 and Allow Role Switch is 5.
            // Removing the Reserved entry from either method alone would shift these.
            if (index == ++i) thisPacket.UserFields.BdAddress = Convert.ToUInt64(value, 16);
            else if (index == ++i) thisPacket.UserFields.PacketTypeMask = Convert.ToUInt32(value, 16);
            else if (index == ++i) thisPacket.UserFields.PageScanRepetitionMode = Convert.ToUInt32(value, 16);
            else if (index == ++i) throw new Exception("Tried to set non-settable field Reserved");
            else if (index == ++i) thisPacket.UserFields.ClockOffset = Convert.ToUInt32(value, 16);
            else if (index == ++i) thisPacket.UserFields.AllowRoleSwitch = Convert.ToUInt32(value, 16);
        }

    }
}
