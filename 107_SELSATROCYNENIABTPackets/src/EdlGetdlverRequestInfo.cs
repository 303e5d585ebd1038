using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Shows an EDL getdlver request, whose only field is the fixed sub opcode.
    /// </summary>
    public class EdlGetdlverRequestInfo : PacketInfoBase
    {
        public EdlGetdlverRequestInfo(EdlGetdlverRequest packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Edl Getdlver Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlGetdlverRequest egetdlvreq = (EdlGetdlverRequest)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "EDL_GETDLVER_REQUEST", 8, FormatValue(egetdlvreq.UserFields.SubOpcode, 8)));

        }

        /// <summary>
        /// Index 0 is the sub opcode, which is never writable; any other index is ignored without
        /// error.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlGetdlverRequest egetdlvreq = (EdlGetdlverRequest)packet;

            int idx = -1;
            if(index == ++idx) { throw new Exception("Tried to set non-settable field SubOpcode"); }
        }
    }
}
