/*
 * Lists the vendor command that sets QHS host mode as three rows: subopcode, transport and host
 * mode. Edits are mapped back to the packet by row index in that order. The constructor fills the
 * rows from the packet when the object is created.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class QbceSetQhsHostModeInfo : PacketInfoBase
    {
        public QbceSetQhsHostModeInfo(QbceSetQhsHostMode packet)
            : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Qbce Set Qhs Host Mode";
            }
        }
        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }
        public override void UpdateFieldInfoFromPacket()
        {
            QbceSetQhsHostMode typedPacket = packet as QbceSetQhsHostMode;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Subopcode", "HCI_VS_SET_QHS_HOST_MODE", 8, FormatValue(typedPacket.UserFields.Subopcode, 8)));
            // Transport and QHS host mode are described and decoded by helpers nested in the
            // packet's UserFieldsWrapper. The strings 0 to 2 and 0 to 3 are passed alongside them.
            fieldInfoList.Add(new PacketFieldInfo("Transport", QbceSetQhsHostMode.UserFieldsWrapper.TransportInfo.TransportToDescription(), 8, FormatValue(typedPacket.UserFields.Transport, 8), QbceSetQhsHostMode.UserFieldsWrapper.TransportInfo.TransportToString(QbceSetQhsHostMode.UserFieldsWrapper.TransportInfo.ValueToTransport(typedPacket.UserFields.Transport)), "0", "2", true));
            fieldInfoList.Add(new PacketFieldInfo("QHS_host_mode", QbceSetQhsHostMode.UserFieldsWrapper.QhsHostModeInfo.QhsHostModeToDescription(), 8, FormatValue(typedPacket.UserFields.QhsHostMode, 8), QbceSetQhsHostMode.UserFieldsWrapper.QhsHostModeInfo.QhsHostModeToString(QbceSetQhsHostMode.UserFieldsWrapper.QhsHostModeInfo.ValueToQhsHostMode(typedPacket.UserFields.QhsHostMode)), "0", "3", true));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QbceSetQhsHostMode typedPacket = packet as QbceSetQhsHostMode;

            int curIndex = -1;

            // Row 0 throws. Rows 1 and 2 parse hex, so "3" on row 2 sets QhsHostMode to 3. An edit
            // of 5 is stored as it is, since no bound is checked here.
            if (index == ++curIndex) // Subopcode
                throw new Exception("Tried to set non-settable field Subopcode");
            else if (index == ++curIndex) // Transport
                typedPacket.UserFields.Transport = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex) // QHS_host_mode
                typedPacket.UserFields.QhsHostMode = Convert.ToUInt32(value, 16);
        }
    }
}
