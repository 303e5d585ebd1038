/*
 * RS-232 decode display, either by frame or by packet.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum RS232DisplayMode
    {
        Frame,
        Packet,
    }
}
