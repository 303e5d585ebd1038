/*
 * Supplies an empty packet catalogue. The constructor adds nothing, so Packets yields an empty
 * list.
 */
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    /// <summary>Implements the Packet List class.</summary>
    public class ZigBeeRemotePacketList : PacketListBase
    {
        /// <summary>
        /// Packets
        /// </summary>
        public override List<PacketBase> Packets
        {
            get
            {
                // Returns a fresh copy on each call, so callers cannot alter the internal list.
                return new List<PacketBase>(packets);
            }
        }

        private List<PacketBase> packets = new List<PacketBase>();

        /// <summary>
        /// ZigBeeRemotePacketList initializer.
        /// </summary>
        public ZigBeeRemotePacketList()
        {
        }
    }
}
