/*
 * Packet kind that decides the UART protocol ID byte, if any.
 */
using SELSATRO.Framework;

using SELSATRO.CYNENIA.FMHCI.Packets;

namespace SELSATRO.CYNENIA.FMHCI
{
    public enum FMHCIPacketDataType
    {
        Raw     = 0,
        Command = 1,
        Event   = 2
    }
}
