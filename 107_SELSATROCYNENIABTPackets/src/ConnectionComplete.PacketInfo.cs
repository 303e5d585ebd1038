namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;
    using System.Windows.Forms;

    /// <summary>
    /// Five editable fields, with status first and no fixed entries.
    /// </summary>
    public class ConnectionCompleteInfo : PacketInfoBase
    {
        public ConnectionCompleteInfo(ConnectionComplete packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Connection Complete"; }
        }

        public override string DisplayGroup
        {
            get { return "Link Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ConnectionComplete thisPacket = (ConnectionComplete)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(thisPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.ETypeRB));
            // Only an upper bound, 0EFF, is given; the lower bound is left empty.
            fieldInfoList.Add(new PacketFieldInfo("Connection Handle", "Connection handle to be used to identify a connection between two BR/EDR controllers.  The connection handle is used as an identifier for transmitting and receiving voice data.", 16, FormatValue(thisPacket.UserFields.ConnectionHandle, 16, false), "", "", "0EFF", true, true, false, DataEntryMode.ETypeRB));
            // BD_ADDR is 48 bits wide and is written back as a UInt64.
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "", 48, FormatValue(thisPacket.UserFields.BdAddr, 48, false), "", "", "", true, true, false, DataEntryMode.ETypeRB));
            fieldInfoList.Add(new PacketFieldInfo("Link Type", ConnectionComplete.UserFieldsWrapper.LinkTypeInfo.LinkTypeToDescription(), 8, FormatValue(thisPacket.UserFields.LinkType, 8, false), ConnectionComplete.UserFieldsWrapper.LinkTypeInfo.LinkTypeToString(ConnectionComplete.UserFieldsWrapper.LinkTypeInfo.ValueToLinkType(thisPacket.UserFields.LinkType)), "", "", true, false, false, DataEntryMode.ETypeRB));
            fieldInfoList.Add(new PacketFieldInfo("Encryption Enabled", ConnectionComplete.UserFieldsWrapper.EncryptionEnabledInfo.EncryptionEnabledToDescription(), 8, FormatValue(thisPacket.UserFields.EncryptionEnabled, 8, false), ConnectionComplete.UserFieldsWrapper.EncryptionEnabledInfo.EncryptionEnabledToString(ConnectionComplete.UserFieldsWrapper.EncryptionEnabledInfo.ValueToEncryptionEnabled(thisPacket.UserFields.EncryptionEnabled)), "", "", true, false, false, DataEntryMode.ETypeRB));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ConnectionComplete thisPacket = (ConnectionComplete)packet;
            int i = -1;
            // Indices 0 to 4 follow the add order; BD_ADDR at 2 parses to UInt64, the rest to
            // UInt32.
            if (index == ++i) thisPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++i) thisPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            else if (index == ++i) thisPacket.UserFields.BdAddr = Convert.ToUInt64(value, 16);
            else if (index == ++i) thisPacket.UserFields.LinkType = Convert.ToUInt32(value, 16);
            else if (index == ++i) thisPacket.UserFields.EncryptionEnabled = Convert.ToUInt32(value, 16);
        }

    }
}
