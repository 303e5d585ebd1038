using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Describes the event that reports a freed packet command number.
    /// </summary>
    public class QeslNewFreedPacketReportInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="packet">The packet to describe.</param>
        public QeslNewFreedPacketReportInfo(QeslNewFreedPacketReport packet)
            : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Returns a friendly name representing the packet.
        /// </summary>
        /// <returns>Friendly name string.</returns>
        public override string Name
        {
            get { return "Qesl New Freed Packet Report"; }
        }

        /// <summary>
        /// Gets the group that this packet should be listed under.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        /// <summary>
        /// Updates the list of PacketFieldInfo objects based on the current values in the QeslNewFreedPacketReport.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            QeslNewFreedPacketReport packet = (QeslNewFreedPacketReport)this.packet;

            fieldInfoList.Clear();

            // Rows 0 and 1 are decoded and read-only; only row 2, the 16-bit number, can be
            // edited.
            fieldInfoList.Add(new PacketFieldInfo("Vendor_Event_Class", QeslNewFreedPacketReport.UserFieldsWrapper.VendorEventClassInfo.VendorEventClassToDescription(), 8, FormatValue(packet.UserFields.VendorEventClass, 8), QeslNewFreedPacketReport.UserFieldsWrapper.VendorEventClassInfo.VendorEventClassToString(QeslNewFreedPacketReport.UserFieldsWrapper.VendorEventClassInfo.ValueToVendorEventClass(packet.UserFields.VendorEventClass)), "", "", false, false));
            fieldInfoList.Add(new PacketFieldInfo("Message_Type", QeslNewFreedPacketReport.UserFieldsWrapper.MessageTypeInfo.MessageTypeToDescription(), 8, FormatValue(packet.UserFields.MessageType, 8), QeslNewFreedPacketReport.UserFieldsWrapper.MessageTypeInfo.MessageTypeToString(QeslNewFreedPacketReport.UserFieldsWrapper.MessageTypeInfo.ValueToMessageType(packet.UserFields.MessageType)), "", "", false, false));
            fieldInfoList.Add(new PacketFieldInfo("New_Freed_Packet_Command_No", "", 16, FormatValue(packet.UserFields.NewFreedPacketCommandNo, 16), "", "", "", true, true));
        }

        /// <summary>
        /// Updates the QeslNewFreedPacketReport based on the current values in the list of PacketFieldInfo objects.
        /// </summary>
        /// <param name="index">The index of the Field to be updated.</param>
        /// <param name="value">The value of the Field to be updated.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QeslNewFreedPacketReport packet = (QeslNewFreedPacketReport)this.packet;

            // Starting at -1 lines the first comparison up with row 0.
            int i = -1;

            if (index == ++i)
                throw new Exception("Tried to set non-settable field VendorEventClass");
            else if (index == ++i)
                throw new Exception("Tried to set non-settable field MessageType");
            else if (index == ++i)
                packet.UserFields.NewFreedPacketCommandNo = Convert.ToUInt32(value, 16);
        }

    }
    
}
