using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Shows an EDL get status request, whose only field is the fixed sub opcode.
    /// </summary>
    public class EdlGetStatusRequestInfo : PacketInfoBase
    {
        public EdlGetStatusRequestInfo(EdlGetStatusRequest packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Edl Get Status Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlGetStatusRequest egsreq = (EdlGetStatusRequest)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "EDL_GET_STATUS_REQUEST", 8, FormatValue(egsreq.UserFields.SubOpcode, 8)));

        }

        /// <summary>
        /// Index 0 is the sub opcode, which is never writable; any other index is ignored without
        /// error.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlGetStatusRequest egsreq = (EdlGetStatusRequest)packet;

            int idx = -1;
            if(index == ++idx) { throw new Exception("Tried to set non-settable field SubOpcode"); }
        }
    }
}
