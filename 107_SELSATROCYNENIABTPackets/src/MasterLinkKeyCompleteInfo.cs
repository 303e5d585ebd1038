/*
 * Shows a MasterLinkKeyComplete packet as status, handle and key-flag rows that can each be edited
 * as hex. The status row uses error-code tables directly, and the key flag uses tables nested in
 * the packet's UserFieldsWrapper. The constructor builds the rows through
 * UpdateFieldInfoFromPacket. UpdatePacketFromFieldInfo maps row positions 0–2 back to those three
 * fields in the same order.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class MasterLinkKeyCompleteInfo : PacketInfoBase
    {
        public MasterLinkKeyCompleteInfo(MasterLinkKeyComplete packet) : base(packet) { UpdateFieldInfoFromPacket(); }
		
        public override string Name { get { return "Master Link Key Complete"; } }
        public override string DisplayGroup { get { return "Link Control"; } }
        public override void UpdateFieldInfoFromPacket()
        {
            MasterLinkKeyComplete p = packet as MasterLinkKeyComplete;
            // Clearing first keeps exactly three rows after each refresh, so row positions stay
            // valid for the setter.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(),
                8, FormatValue(p.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)),
                "", "",
                true,
                false));
            fieldInfoList.Add(new PacketFieldInfo("Connection Handle", "Connection_Handle for which the Link Key has been changed for all devices in the same piconet.",
                16, FormatValue(p.UserFields.ConnectionHandle, 16), "",
                "", "0EFF", 
                true, 
                true));
            // The key flag is shown over 8 bits. Its text is found by turning the number into a
            // key-flag value and naming that value.
            fieldInfoList.Add(new PacketFieldInfo("Key Flag", MasterLinkKeyComplete.UserFieldsWrapper.KeyFlagInfo.KeyFlagToDescription(),
                8, FormatValue(p.UserFields.KeyFlag, 8), MasterLinkKeyComplete.UserFieldsWrapper.KeyFlagInfo.KeyFlagToString(MasterLinkKeyComplete.UserFieldsWrapper.KeyFlagInfo.ValueToKeyFlag(p.UserFields.KeyFlag)),
                "", "",
                true,
                false));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            MasterLinkKeyComplete p = packet as MasterLinkKeyComplete;
            // Row 0 sets Status, row 1 the handle and row 2 the key flag. Each is parsed as base
            // 16, so "01" stores 1; indexes outside 0–2 leave the packet unchanged.
            int i = -1;
            if (index == ++i) { p.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { p.UserFields.KeyFlag = Convert.ToUInt32(value, 16); }
        }
    }
}
