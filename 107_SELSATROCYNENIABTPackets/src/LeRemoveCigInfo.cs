/*
 * Shows an LE Remove CIG packet as one CIG_ID entry, and writes hex text back into that
 * identifier.
 */
using QC.QMSLPhone;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeRemoveCigInfo : PacketInfoBase
    {
        public LeRemoveCigInfo(LeRemoveCig packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return @"Le Remove Cig"; }
        }

        public override string DisplayGroup
        {
            get { return @"LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeRemoveCig pkt = (LeRemoveCig)packet;
            fieldInfoList.Clear();
            // CIG_ID has an empty description here, and the strings 0 and EF are passed to
            // PacketFieldInfo without being checked in this class.
            fieldInfoList.Add(new PacketFieldInfo("CIG_ID", "", 8, FormatValue(pkt.UserFields.CigId, 8), "", "0", "EF", true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeRemoveCig pkt = (LeRemoveCig)packet;
            int i = -1;

            if (index == ++i)
            {
                // The text is parsed as hexadecimal, so "EF" stores 239; any index other than 0 is
                // ignored.
                pkt.UserFields.CigId =  Convert.ToUInt32(value, 16);
            }
        }
    }
}
