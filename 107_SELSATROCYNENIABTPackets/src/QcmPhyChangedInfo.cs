/*
 * Shows the vendor event reporting that a connection's PHY changed as six rows, and writes edits
 * back by row index. The first two rows, subevent code and message type, are fixed and throw on
 * edit. Status, connection handle, PHY and source take hex text. The constructor builds the rows,
 * and both methods must keep the same field order.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class QcmPhyChangedInfo : PacketInfoBase
    {
        public QcmPhyChangedInfo(QcmPhyChanged packet)
            : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Qcm Phy Changed";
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
            QcmPhyChanged typedPacket = packet as QcmPhyChanged;

            fieldInfoList.Clear();

            // This row and the next have a fixed description and no decoded text, unlike the four
            // rows after them.
            fieldInfoList.Add(new PacketFieldInfo("Subevent_Code", "Subevent code for QBCE VS events", 8, FormatValue(typedPacket.UserFields.SubeventCode, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Message Type", "QCM_PHY_Changed", 8, FormatValue(typedPacket.UserFields.MessageType, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(typedPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true));
            // The hex strings 0000 and 0EFF match the handle range written in the description.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "The Connection_Handle for the Connection for which the LE_Read_PHY is to to be read. Range:0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(typedPacket.UserFields.ConnectionHandle, 16), "", "0000", "0EFF", true, true));
            fieldInfoList.Add(new PacketFieldInfo("PHY", QcmPhyChanged.UserFieldsWrapper.PhyInfo.PhyToDescription(), 8, FormatValue(typedPacket.UserFields.Phy, 8), QcmPhyChanged.UserFieldsWrapper.PhyInfo.PhyToString(QcmPhyChanged.UserFieldsWrapper.PhyInfo.ValueToPhy(typedPacket.UserFields.Phy)), "0", "1", true));
            // Source, like PHY, is decoded through a helper nested in this packet's
            // UserFieldsWrapper.
            fieldInfoList.Add(new PacketFieldInfo("Source", QcmPhyChanged.UserFieldsWrapper.SourceInfo.SourceToDescription(), 8, FormatValue(typedPacket.UserFields.Source, 8), QcmPhyChanged.UserFieldsWrapper.SourceInfo.SourceToString(QcmPhyChanged.UserFieldsWrapper.SourceInfo.ValueToSource(typedPacket.UserFields.Source)), "0", "1", true));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QcmPhyChanged typedPacket = packet as QcmPhyChanged;

            int curIndex = -1;

            // Trace for index 3: the chain compares 0, 1 and 2 without a match, then curIndex
            // becomes 3 and Connection_Handle is parsed, so "0040" stores 64. Text that is not hex
            // makes Convert throw before anything is written. An index of 6 or more changes
            // nothing.
            if (index == ++curIndex) // Subevent_Code
                throw new Exception("Tried to set non-settable field SubeventCode");
            else if (index == ++curIndex) // Message Type
                throw new Exception("Tried to set non-settable field MessageType");
            else if (index == ++curIndex) // Status
                typedPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex) // Connection_Handle
                typedPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex) // PHY
                typedPacket.UserFields.Phy = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex) // Source
                typedPacket.UserFields.Source = Convert.ToUInt32(value, 16);
        }
    }
}
