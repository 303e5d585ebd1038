/*
 * Shows an LE Reject CIS Request packet as two entries, the CIS connection handle and a reason
 * code, and writes hex text back into them by list position.
 */
using QC.QMSLPhone;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeRejectCisRequestInfo : PacketInfoBase
    {
        public LeRejectCisRequestInfo(LeRejectCisRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return @"Le Reject Cis Request"; }
        }

        public override string DisplayGroup
        {
            get { return @"LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeRejectCisRequest pkt = (LeRejectCisRequest)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection handle of the Connected Isochronous Stream.", 16, FormatValue(pkt.UserFields.ConnectionHandle, 16), "", "0000", "0EFF", true, true));
            // Reason is decoded through ErrorCodeInfo, so the entry shows an error name beside the
            // hex value.
            fieldInfoList.Add(new PacketFieldInfo("Reason", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(pkt.UserFields.Reason, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(pkt.UserFields.Reason)), "", "", true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeRejectCisRequest pkt = (LeRejectCisRequest)packet;
            // Index 0 is the handle and index 1 the reason; both can be written.
            int i = -1;

            if (index == ++i)
            {
                pkt.UserFields.ConnectionHandle =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // The decoded reason text reflects the new value only after
                // UpdateFieldInfoFromPacket runs again.
                pkt.UserFields.Reason =  Convert.ToUInt32(value, 16);
            }
        }
    }
}
