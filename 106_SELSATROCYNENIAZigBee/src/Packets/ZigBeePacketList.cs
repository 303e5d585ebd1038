/*
 * Builds the catalogue of ZigBee packet types as one default instance of each, held in a single
 * list. The constructor adds 67 packets. The entries from MlmeScanConfirmation through
 * McpsRssiIndication come first, then PlatformDisableUart and PlatformWakeEvent, then the request
 * packets. Packets hands back that same list in the same order.
 */
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    /// <summary>Implements the Packet List class.</summary>
    public class ZigBeePacketList : PacketListBase
    {
        /// <summary>
        /// Packets
        /// </summary>
        public override List<PacketBase> Packets
        {
            get
            {
                // Returns the internal list itself rather than a copy. Anything a caller adds,
                // removes or reorders changes this catalogue for every later reader.
                return packets;
            }
        }

        /// <summary>
        /// Initialized at declaration, so the list exists before the constructor body adds entries.
        /// </summary>
        private List<PacketBase> packets = new List<PacketBase>();

        /// <summary>
        /// ZigBeePacketList initializer.
        /// </summary>
        public ZigBeePacketList()
        {
            // Each entry is a new instance created with its parameterless constructor, so its
            // fields start at whatever defaults that type sets.
            packets.Add(new MlmeScanConfirmation());
            packets.Add(new VsPeekConfirmation());
            packets.Add(new VsNvmGetConfirmation());
            packets.Add(new MlmeScanConfirmationEd());
            packets.Add(new MlmeBeaconNotifyIndication());
            packets.Add(new McpsDataIndication());
            packets.Add(new MlmeGetConfirmation());
            packets.Add(new MlmeGetConfirmationBeaconPayload());
            packets.Add(new MlmeGetConfirmationMacKeyTable());
            packets.Add(new MlmeCommStatus());
            packets.Add(new MlmeGetConfirmationMacDeviceTable());
            packets.Add(new MlmeAssociateIndication());
            packets.Add(new MlmeDisassociateIndication());
            packets.Add(new MlmeOrphanIndication());
            packets.Add(new MlmeAssociateConfirmation());
            packets.Add(new VsDutRxStatConfirmation());
            packets.Add(new MlmeDisassociateConfirmation());
            packets.Add(new MlmePollIndication());
            packets.Add(new McpsDataConfirmation());
            packets.Add(new VsPokeConfirmation());
            packets.Add(new MlmeSetConfirmation());
            packets.Add(new VsNvmSetConfirmation());
            packets.Add(new McpsPurgeConfirmation());
            packets.Add(new MlmeGtsConfirmation());
            packets.Add(new MlmeInvalidCommandResponse());
            packets.Add(new MlmeResetConfirmation());
            packets.Add(new MlmePollConfirmation());
            packets.Add(new MlmeStartConfirmation());
            packets.Add(new MlmeRxEnableConfirmation());
            packets.Add(new VsDutEnableConfirmation());
            packets.Add(new VsDutTxTestConfirmation());
            packets.Add(new VsDutRxTestConfirmation());
            packets.Add(new VsDutTestEndConfirmation());
            packets.Add(new VsDutTxRawConfirmation());
            packets.Add(new VsDutCcaScanConfirmation());
            packets.Add(new McpsRssiIndication());
            // From here the list holds the two Platform packets and the request-side types. These
            // include the types wrapped by the Info classes above, such as PlatformDisableUart,
            // VsDutRxTestRequest and VsNvmSet.
            packets.Add(new PlatformDisableUart());
            packets.Add(new PlatformWakeEvent());
            packets.Add(new MlmeReset());
            packets.Add(new MlmeGet());
            packets.Add(new MlmeAssociate());
            packets.Add(new MlmeDisassociate());
            packets.Add(new MlmeGts());
            packets.Add(new MlmeSet());
            packets.Add(new MlmeSetBeaconPayload());
            packets.Add(new MlmeSetMacKeyTable());
            packets.Add(new MlmeSetMacDeviceTable());
            packets.Add(new MlmeRxEnable());
            packets.Add(new MlmeScan());
            packets.Add(new MlmeStart());
            packets.Add(new MlmeSync());
            packets.Add(new MlmePoll());
            packets.Add(new MlmeAssociateResponse());
            packets.Add(new MlmeOrphanResponse());
            packets.Add(new McpsPurgeRequest());
            packets.Add(new McpsDataRequest());
            packets.Add(new VsDutEnableRequest());
            packets.Add(new VsDutTxTestRequest());
            packets.Add(new VsDutRxTestRequest());
            packets.Add(new VsDutRxStatRequest());
            packets.Add(new VsDutTestEndRequest());
            packets.Add(new VsPeekRequest());
            packets.Add(new VsPokeRequest());
            packets.Add(new VsNvmGet());
            packets.Add(new VsNvmSet());
            packets.Add(new VsDutTxRaw());
            // Adding a packet type means adding one line here. Its position in this list is the
            // order in which Packets exposes it.
            packets.Add(new VsDutCcaScan());
        }
    }
}
