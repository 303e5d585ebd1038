/*
 * Shows a Disconnect packet as a handle row and a reason row, and lets both be edited. The
 * reason's description and text come from lookup tables nested in the packet's own
 * UserFieldsWrapper. The constructor fills the rows, and the setter maps row positions back to
 * fields in the same order.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class DisconnectInfo : PacketInfoBase
    {
        public DisconnectInfo(Disconnect packet) : base(packet) { UpdateFieldInfoFromPacket(); }
		
        public override string Name { get { return "Disconnect"; } }
        public override string DisplayGroup { get { return "Link Control"; } }
        public override void UpdateFieldInfoFromPacket()
        {
            Disconnect p = packet as Disconnect;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Connection Handle",
                "Connection handle for the connection being disconnected.",
                16, FormatValue(p.UserFields.ConnectionHandle, 16), "",
                "", "", 
                true, 
                true));
            // The text column is built by converting the number to a reason value and then naming
            // it through the same nested tables.
            fieldInfoList.Add(new PacketFieldInfo("Reason", Disconnect.UserFieldsWrapper.ReasonInfo.ReasonToDescription(),
                8, FormatValue(p.UserFields.Reason, 8), Disconnect.UserFieldsWrapper.ReasonInfo.ReasonToString(Disconnect.UserFieldsWrapper.ReasonInfo.ValueToReason(p.UserFields.Reason)),
                "", "",
                true,
                false));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            Disconnect p = packet as Disconnect;
            // Index 0 sets the handle and 1 the reason, both parsed from hex; the reason is not
            // checked against its 8-bit width.
            int i = -1;
            if (index == ++i) { p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { p.UserFields.Reason = Convert.ToUInt32(value, 16); }
        }
    }
}
