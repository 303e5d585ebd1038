/*
 * Builds the protocol's catalogue of packet prototypes: one fresh instance of each received
 * response and notification type, followed by each command type that can be sent. Callers get the
 * catalogue through Packets. Because the list is searched in insertion order, position matters: a
 * packet that accepts a wide range of identifiers hides any later entry it also matches. The two
 * classes at the end expose their own private lists through Packets, but return a copy rather than
 * the list itself.
 */
using System.Collections.Generic;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.NFC.Packets;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    public class NFCPacketList : PacketListBase
    {
        /// <summary>
        /// Owned by this instance; the constructor fills it once, and each NFCPacketList gets its
        /// own set of packet objects.
        /// </summary>
        private List<PacketBase> packets = new List<PacketBase>();

        /// <summary>
        /// Returns the list itself, not a copy, so a caller that adds or removes entries changes
        /// this catalogue for every later reader.
        /// </summary>
        public override List<PacketBase> Packets
        {
            get { return packets; }
        }

        /// <summary>
        /// Receive packets go in first and send packets after. Within the receive group, the order
        /// sets which type claims a packet when more than one could.
        /// </summary>
        public NFCPacketList()
            : base()
        {
            // Add Receive Packets

            packets.Add(new NfceeDiscoverNtf());

            packets.Add(new CoreGetConfigRsp());

            packets.Add(new RfGetListenModeRoutingNtf());

            packets.Add(new RfNfceeDiscoveryReqNtf());

            packets.Add(new RfT3tPollingNtf());

            packets.Add(new MemoryAccessRsp());

            packets.Add(new CoreConnCreditsNtf());

            packets.Add(new CoreInitRsp());

            packets.Add(new CoreSetConfigRsp());

            packets.Add(new RfParameterUpdateRsp());

            packets.Add(new RfIntfActivatedNtf());

            packets.Add(new RfDiscoverNtf());

            packets.Add(new RfNfceeActionNtf());

            packets.Add(new Data());

            packets.Add(new ReadI2cResponse());

            packets.Add(new RawData());




            packets.Add(new CoreConnCreateRsp());

            packets.Add(new CoreResetRsp());

            packets.Add(new CoreResetNtf());

            packets.Add(new CoreInterfaceErrorNtf());

            packets.Add(new RfDeactivateNtf());

            packets.Add(new NfceeDiscoverRsp());

            packets.Add(new CoreConnCloseRsp());

            packets.Add(new CoreGenericErrorNtf());

            packets.Add(new RfDiscoverMapRsp());

            packets.Add(new RfSetListenModeRoutingRsp());

            packets.Add(new RfGetListenModeRoutingRsp());

            packets.Add(new RfDiscoverRsp());

            packets.Add(new RfDiscoverSelectRsp());

            packets.Add(new RfDeactivateRsp());

            packets.Add(new RfFieldInfoNtf());

            packets.Add(new RfT3tPollingRsp());

            packets.Add(new NfceeModeSetRsp());

            // The generic entries that follow must stay below every typed receive packet,
            // including any new one added later.
            packets.Add(new SyntaxErrorResponse());

            // The generic response and notification take any GID and OID: they come after the
            // typed packets, so they take only what no typed packet does (decoding tries the list in order).
            packets.Add(new GenericResponse());

            packets.Add(new GenericNotification());

            // Add Send Packets

            packets.Add(new CoreResetCmd());

            packets.Add(new CoreInitCmd());

            packets.Add(new CoreSetConfigCmd());

            packets.Add(new CoreGetConfigCmd());

            packets.Add(new CoreConnCreateCmd());

            packets.Add(new CoreConnCloseCmd());

            packets.Add(new RfDiscoverMapCmd());

            packets.Add(new RfSetListenModeRoutingCmd());

            packets.Add(new RfGetListenModeRoutingCmd());

            packets.Add(new RfDiscoverCmd());

            packets.Add(new RfDiscoverSelectCmd());

            packets.Add(new RfDeactivateCmd());

            packets.Add(new RfT3tPollingCmd());

            packets.Add(new RfParameterUpdateCmd());

            packets.Add(new NfceeDiscoverCmd());

            packets.Add(new NfceeModeSetCmd());

            packets.Add(new MemoryAccessPeekCmd());

            packets.Add(new MemoryAccessPokeCmd());

            // The generic command sits among the send packets. Send packets come after all receive
            // packets, so it has no bearing on how received data is matched.
            packets.Add(new GenericCommand());

            packets.Add(new ReadI2c());

            packets.Add(new ReadI2cRegister());

            packets.Add(new WriteI2c());

            packets.Add(new WriteI2cRegister());
        }
    }

    /// <summary>
    /// Exposes its private list through Packets, which hands out a new copy on every read.
    /// </summary>
    public class NFCLocalPacketList : PacketListBase
    {
        private List<PacketBase> packets = new List<PacketBase>();

        public override List<PacketBase> Packets
        {
            // A new list on each call: callers can sort or edit what they get back without
            // touching the field.
            get { return new List<PacketBase>(packets); }
        }
    }

    public class NFCRemotePacketList : PacketListBase
    {
        private List<PacketBase> packets = new List<PacketBase>();

        /// <summary>
        /// Same copying getter as the local list: each read allocates a new list holding the same
        /// packet objects.
        /// </summary>
        public override List<PacketBase> Packets
        {
            get { return new List<PacketBase>(packets); }
        }
    }
}
