/*
 * Shows a ReadLinkQuality packet's single Handle as one PacketFieldInfo entry and stores edited
 * hex back into it. The constructor fills the entry. The setter recognises only index 0, in step
 * with that one-entry list.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReadLinkQualityInfo : PacketInfoBase
    {
        public ReadLinkQualityInfo(ReadLinkQuality packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Read Link Quality";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Status Parameters";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ReadLinkQuality p = (ReadLinkQuality)packet;

            fieldInfoList.Clear();
            // The handle is shown as 16-bit hex with no decoded text, and with the 0000 and 0EFF
            // strings its description gives as the range.
            fieldInfoList.Add(new PacketFieldInfo("Handle", "The Handle for the connection for which link quality parameters are to be read. The Handle is a Connection_Handle for a BR/EDR Controller and a Physical_Link_Handle for an AMP Controller. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(p.UserFields.Handle, 16, false), "", "0000", "0EFF", true, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadLinkQuality p = (ReadLinkQuality)packet;

            int i = -1;

            // No range check happens here: "0F00" stores 3840 even though the description marks it
            // as reserved.
            if (index == ++i) { p.UserFields.Handle = Convert.ToUInt32(value, 16); }
        }
    }
}
