/*
 * Supplies the base packet list with its packets, always returning a copy of a private list.
 */
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    /// <summary>
    /// List of local packets, not received from the receiver.
    /// </summary>
    public class FMHCILocalPacketList : Framework.PacketListBase
    {
        /// <summary>
        /// List of packets.
        /// </summary>
        private List<Framework.PacketBase> packets = new List<Framework.PacketBase>();

        /// <summary>
        /// Shallow copy per read: callers may reorder or trim it freely, but the packet objects
        /// themselves are shared.
        /// </summary>
        public override List<Framework.PacketBase> Packets { get { return new List<Framework.PacketBase>(packets); } }

        public FMHCILocalPacketList() : base()
        {

        }
    }
}
