/*
 * Describes a stop-test command that has no fields, so its list is emptied and stays empty.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class StopTestInfo : PacketInfoBase
    {
        public StopTestInfo (StopTest packet) : base ((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Stop Test";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific Legacy Pritebex";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            StopTest thePacket = (StopTest)base.packet;
            fieldInfoList.Clear();
        }
        /// <summary>
        /// Any index and value are accepted, and nothing changes because the list has no positions
        /// to map.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
