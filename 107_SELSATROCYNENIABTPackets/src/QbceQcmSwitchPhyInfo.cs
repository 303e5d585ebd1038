/*
 * Describes the vendor command that asks to switch the PHY of one connection as three rows:
 * subopcode, connection handle and PHY. Edits are written back by row index in that same order.
 * The constructor builds the rows from the packet at once.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class QbceQcmSwitchPhyInfo : PacketInfoBase
    {
        public QbceQcmSwitchPhyInfo(QbceQcmSwitchPhy packet)
            : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Qbce Qcm Switch Phy";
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
            QbceQcmSwitchPhy typedPacket = packet as QbceQcmSwitchPhy;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Subopcode", "HCI_VS_QBCE_QCM_SWITCH_PHY", 8, FormatValue(typedPacket.UserFields.Subopcode, 8)));
            // The hex strings 0000 and 0EFF match the handle range given in the description text.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle to be used to identify a connection. Range:0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(typedPacket.UserFields.ConnectionHandle, 16), "", "0000", "0EFF", true, true));
            // PHY is described and decoded through the PhyInfo nested in this packet's
            // UserFieldsWrapper, not through a shared table.
            fieldInfoList.Add(new PacketFieldInfo("PHY", QbceQcmSwitchPhy.UserFieldsWrapper.PhyInfo.PhyToDescription(), 8, FormatValue(typedPacket.UserFields.Phy, 8), QbceQcmSwitchPhy.UserFieldsWrapper.PhyInfo.PhyToString(QbceQcmSwitchPhy.UserFieldsWrapper.PhyInfo.ValueToPhy(typedPacket.UserFields.Phy)), "0", "1", true));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QbceQcmSwitchPhy typedPacket = packet as QbceQcmSwitchPhy;

            int curIndex = -1;

            // Row 0 throws because the subopcode is fixed. Rows 1 and 2 parse hex, so "0EFF" on
            // row 1 stores 3839. Nothing here checks a value against the 0000 to 0EFF range.
            if (index == ++curIndex) // Subopcode
                throw new Exception("Tried to set non-settable field Subopcode");
            else if (index == ++curIndex) // Connection_Handle
                typedPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex) // PHY
                typedPacket.UserFields.Phy = Convert.ToUInt32(value, 16);
        }
    }
}
