/*
 * Holds an empty packet list and returns a fresh copy on each read of Packets.
 */
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FM.Packets
{
    public class FMRemotePacketList : PacketListBase
    {
        private List<PacketBase> packets = new List<PacketBase>();
        public override List<PacketBase> Packets { get { return new List<PacketBase>(packets); } }
    }
}
