using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Shows an EDL reset request, whose only field is the fixed sub opcode.
    /// </summary>
    public class EdlResetRequestInfo : PacketInfoBase
    {
        public EdlResetRequestInfo(EdlResetRequest packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Edl Reset Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlResetRequest dlrreq = (EdlResetRequest)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "EDL_RESET_REQUEST", 8, FormatValue(dlrreq.UserFields.SubOpcode, 8)));

        }

        /// <summary>
        /// Index 0 is the sub opcode, which is never writable; any other index is ignored without
        /// error.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlResetRequest dlrreq = (EdlResetRequest)packet;

            int idx = -1;
            if(index == ++idx) { throw new Exception("Tried to set non-settable field SubOpcode"); }
        }
    }
}
