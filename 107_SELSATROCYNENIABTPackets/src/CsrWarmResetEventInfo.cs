/*
 * Presents a CSR Warm Reset event packet as two PacketFieldInfo entries, SEQNO and STATUS, and
 * writes edits back into the packet. The constructor builds the list, and
 * UpdatePacketFromFieldInfo maps index 0 to SEQNO, which throws, and index 1 to STATUS, which is
 * parsed as hex.
 */
using SELSATRO.Framework;
using System;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CsrWarmResetEventInfo : PacketInfoBase
    {
        public CsrWarmResetEventInfo(CsrWarmResetEvent packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #region PacketInfoBase methods
        public override string Name
        {
            get
            {
                return "Csr Warm Reset Event";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific CSR";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CsrWarmResetEvent csr = (CsrWarmResetEvent)packet;

            fieldInfoList.Clear();                 

            // SEQNO is index 0 and STATUS is index 1; the edit chain relies on this order.
            fieldInfoList.Add(new PacketFieldInfo("SEQNO", "", 16, FormatValue(csr.UserFields.Seqno, 16), "", "", ""));
            fieldInfoList.Add(new PacketFieldInfo("STATUS", "", 16, FormatValue(csr.UserFields.Status, 16), "", "", "", true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CsrWarmResetEvent csr = (CsrWarmResetEvent)packet;

            // With i at -1, the first ++i tests index 0. Any index other than 0 or 1 changes
            // nothing, and "1F" written to index 1 stores 31.
            int i = -1;

            if (index == ++i) { throw new Exception("Tried to set non-settable field Seqno"); }
            else if (index == ++i) { csr.UserFields.Status = Convert.ToUInt32(value, 16); }
        }
        #endregion
    }
}
