/*
 * Shows an LE Accept CIS Request packet as a single Connection_Handle entry, and writes hex text
 * back into that handle.
 */
using QC.QMSLPhone;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeAcceptCisRequestInfo : PacketInfoBase
    {
        public LeAcceptCisRequestInfo(LeAcceptCisRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return @"Le Accept Cis Request"; }
        }

        public override string DisplayGroup
        {
            get { return @"LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeAcceptCisRequest pkt = (LeAcceptCisRequest)packet;
            fieldInfoList.Clear();
            // The strings 0000 and 0EFF are only passed along to PacketFieldInfo; nothing in this
            // class checks the handle against them.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection handle of the Connected Isochronous Stream.", 16, FormatValue(pkt.UserFields.ConnectionHandle, 16), "", "0000", "0EFF", true, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeAcceptCisRequest pkt = (LeAcceptCisRequest)packet;
            int i = -1;

            // Only index 0 is handled; any other index leaves the packet unchanged.
            if (index == ++i)
            {
                pkt.UserFields.ConnectionHandle =  Convert.ToUInt32(value, 16);
            }
        }
    }
}
