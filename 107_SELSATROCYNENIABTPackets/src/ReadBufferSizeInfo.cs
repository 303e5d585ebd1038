using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    // The _Info class is used by the packet editor UI to visualize and edit the packet
    public class ReadBufferSizeInfo : PacketInfoBase
    {
        /// <summary>
        /// A command with no parameters, so no fields are listed.
        /// </summary>
        public ReadBufferSizeInfo(ReadBufferSize packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Read Buffer Size"; } }
        public override string DisplayGroup { get { return "Information Parameters"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            ReadBufferSize tPacket = (ReadBufferSize)packet;

            fieldInfoList.Clear();

        }
        /// <summary>
        /// No fields are listed, so nothing is written back.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
