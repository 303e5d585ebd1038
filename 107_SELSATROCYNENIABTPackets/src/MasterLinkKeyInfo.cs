/*
 * Wraps a MasterLinkKey packet as a single editable key-flag row, named through tables nested in
 * the packet's UserFieldsWrapper.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class MasterLinkKeyInfo : PacketInfoBase
    {
        public MasterLinkKeyInfo(MasterLinkKey packet) : base(packet) { UpdateFieldInfoFromPacket(); }
		
        public override string Name { get { return "Master Link Key"; } }
        public override string DisplayGroup { get { return "Link Control"; } }
        public override void UpdateFieldInfoFromPacket()
        {
            MasterLinkKey p = packet as MasterLinkKey;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Key Flag", MasterLinkKey.UserFieldsWrapper.KeyFlagInfo.KeyFlagToDescription(),
                8, FormatValue(p.UserFields.KeyFlag, 8), MasterLinkKey.UserFieldsWrapper.KeyFlagInfo.KeyFlagToString(MasterLinkKey.UserFieldsWrapper.KeyFlagInfo.ValueToKeyFlag(p.UserFields.KeyFlag)),
                "", "",
                true,
                false));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            MasterLinkKey p = packet as MasterLinkKey;
            // Only index 0 is handled, and it stores the hex-parsed value in KeyFlag. Any other
            // index does nothing.
            int i = -1;
            if (index == ++i) { p.UserFields.KeyFlag = Convert.ToUInt32(value, 16); }
        }
    }
}
