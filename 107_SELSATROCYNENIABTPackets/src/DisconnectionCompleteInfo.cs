/*
 * Shows a DisconnectionComplete packet as status, handle and reason rows, and lets each be edited
 * as hex. The status and reason rows both use the error-code tables directly, with no range split.
 * The constructor builds the rows, and UpdatePacketFromFieldInfo sets a field by row position.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class DisconnectionCompleteInfo : PacketInfoBase
    {
        public DisconnectionCompleteInfo(DisconnectionComplete packet) : base(packet) { UpdateFieldInfoFromPacket(); }
		
        public override string Name { get { return "Disconnection Complete"; } }
        public override string DisplayGroup { get { return "Link Control"; } }
        public override void UpdateFieldInfoFromPacket()
        {
            DisconnectionComplete p = packet as DisconnectionComplete;
            fieldInfoList.Clear();
            // Every status value goes through the error-code tables, including zero; there is no
            // separate command-status branch.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(),
                8, FormatValue(p.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)),
                "", "",
                true,
                false));
            fieldInfoList.Add(new PacketFieldInfo("Connection Handle",
                "Connection handle which was disconnected.",
                16, FormatValue(p.UserFields.ConnectionHandle, 16), "",
                "", "0EFF", 
                true, 
                true));
            fieldInfoList.Add(new PacketFieldInfo("Reason", ErrorCodeInfo.ErrorCodeToDescription(),
                8, FormatValue(p.UserFields.Reason, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Reason)),
                "", "",
                true,
                false));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            DisconnectionComplete p = packet as DisconnectionComplete;
            // Index 0 sets Status, 1 the handle and 2 the reason; other indexes are ignored.
            int i = -1;
            if (index == ++i) { p.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { p.UserFields.Reason = Convert.ToUInt32(value, 16); }
        }
    }
}
