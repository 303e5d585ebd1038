/*
 * Shows an LE CIS Request event as five ordered entries: the subevent code, the ACL and CIS
 * connection handles, and the CIG and CIS identifiers. It writes hex text back into the packet.
 * The entry order built by UpdateFieldInfoFromPacket is the index order that
 * UpdatePacketFromFieldInfo relies on.
 */
using QC.QMSLPhone;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeCisRequestInfo : PacketInfoBase
    {
        public LeCisRequestInfo(LeCisRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return @"Le Cis Request"; }
        }

        public override string DisplayGroup
        {
            get { return @"LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeCisRequest pkt = (LeCisRequest)packet;
            fieldInfoList.Clear();
            // This is entry 0. It has no decoded text, and the setter refuses it.
            fieldInfoList.Add(new PacketFieldInfo("Subevent_Code", "Subevent code for LE CIS Request.", 8, FormatValue(pkt.UserFields.SubeventCode, 8), "", "", ""));
            // Both handles are 16-bit and carry the same 0000 and 0EFF strings; only the packet
            // field they read differs.
            fieldInfoList.Add(new PacketFieldInfo("ACL_Connection_Handle", "Connection handle of the ACL.", 16, FormatValue(pkt.UserFields.AclConnectionHandle, 16), "", "0000", "0EFF", true, true));
            fieldInfoList.Add(new PacketFieldInfo("CIS_Connection_Handle", "Connection handle of the  Connected Isochronous Stream.", 16, FormatValue(pkt.UserFields.CisConnectionHandle, 16), "", "0000", "0EFF", true, true));
            fieldInfoList.Add(new PacketFieldInfo("CIG_ID", "Identifier of the Connected Isochronous Stream Group.", 8, FormatValue(pkt.UserFields.CigId, 8), "", "0", "EF", true));
            fieldInfoList.Add(new PacketFieldInfo("CIS_ID", "Identifier of the Connected Isochronous Stream.", 8, FormatValue(pkt.UserFields.CisId, 8), "", "0", "EF", true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeCisRequest pkt = (LeCisRequest)packet;
            // Index 0 is the subevent code, 1 the ACL handle, 2 the CIS handle, 3 CIG_ID and 4
            // CIS_ID.
            int i = -1;

            if (index == ++i)
            {
                // Throws a plain Exception rather than silently ignoring the write.
                throw new Exception("Tried to set non-settable field SubeventCode");
            }
            else if (index == ++i)
            {
                pkt.UserFields.AclConnectionHandle =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                pkt.UserFields.CisConnectionHandle =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                pkt.UserFields.CigId =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // The text is parsed as hex; indexes above 4 leave the packet unchanged.
                pkt.UserFields.CisId =  Convert.ToUInt32(value, 16);
            }
        }
    }
}
