using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Shows an EDL start request, whose only field is the fixed sub opcode.
    /// </summary>
    public class EdlStartRequestInfo : PacketInfoBase
    {
        public EdlStartRequestInfo(EdlStartRequest packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Edl Start Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlStartRequest esreq = (EdlStartRequest)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "EDL_START_REQUEST", 8, FormatValue(esreq.UserFields.SubOpcode, 8)));

        }

        /// <summary>
        /// Index 0 is the sub opcode, which is never writable; any other index is ignored without
        /// error.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlStartRequest esreq = (EdlStartRequest)packet;

            int idx = -1;
            if(index == ++idx) { throw new Exception("Tried to set non-settable field SubOpcode"); }
        }
    }
}
