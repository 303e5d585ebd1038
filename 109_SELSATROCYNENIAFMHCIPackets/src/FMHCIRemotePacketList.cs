/*
 * Supplies the base packet list with its packets by copying a private list on every read.
 */
using System.Collections.Generic;
using System.Linq;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    /// <summary>
    /// The list of packets only received from the receiver to the host, not in the other direction.
    /// </summary>
    public class FMHCIRemotePacketList : Framework.PacketListBase
    {
        /// <summary>
        /// List of packets.
        /// </summary>
        private List<Framework.PacketBase> packets = new List<Framework.PacketBase>();

        /// <summary>
        /// Editing the returned list never changes the stored one, since each call builds a new
        /// list; its elements remain the same objects.
        /// </summary>
        public override List<Framework.PacketBase> Packets { get { return new List<Framework.PacketBase>(packets); } }

        public FMHCIRemotePacketList() : base()
        {

        }
    }
}
