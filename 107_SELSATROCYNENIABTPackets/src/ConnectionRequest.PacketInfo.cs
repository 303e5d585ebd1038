namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;
    using System.Windows.Forms;

    /// <summary>
    /// Three editable fields and no fixed entries.
    /// </summary>
    public class ConnectionRequestInfo : PacketInfoBase
    {
        public ConnectionRequestInfo(ConnectionRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Connection Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Link Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ConnectionRequest thisPacket = (ConnectionRequest)packet;
            fieldInfoList.Clear();
            // The 48-bit address is written back as a UInt64; the 24-bit class fits in a UInt32.
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "", 48, FormatValue(thisPacket.UserFields.BdAddr, 48, false), "", "", "", true, true, false, DataEntryMode.ETypeRB));
            fieldInfoList.Add(new PacketFieldInfo("Class of Device", "", 24, FormatValue(thisPacket.UserFields.ClassOfDevice, 24, false), "", "", "", true, true, false, DataEntryMode.ETypeRB));
            fieldInfoList.Add(new PacketFieldInfo("Link Type", ConnectionRequest.UserFieldsWrapper.LinkTypeInfo.LinkTypeToDescription(), 8, FormatValue(thisPacket.UserFields.LinkType, 8, false), ConnectionRequest.UserFieldsWrapper.LinkTypeInfo.LinkTypeToString(ConnectionRequest.UserFieldsWrapper.LinkTypeInfo.ValueToLinkType(thisPacket.UserFields.LinkType)), "", "", true, false, false, DataEntryMode.ETypeRB));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ConnectionRequest thisPacket = (ConnectionRequest)packet;
            int i = -1;
            // Indices 0 to 2 match the add order: address, class of device, link type.
            if (index == ++i) thisPacket.UserFields.BdAddr = Convert.ToUInt64(value, 16);
            else if (index == ++i) thisPacket.UserFields.ClassOfDevice = Convert.ToUInt32(value, 16);
            else if (index == ++i) thisPacket.UserFields.LinkType = Convert.ToUInt32(value, 16);
        }

    }
}
