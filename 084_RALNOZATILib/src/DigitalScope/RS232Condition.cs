/*
 * RS-232 trigger conditions: three for receive, then three for transmit.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum RS232Condition
    {
        RxStart,
        RxData,
        RxEndPacket,
        TxStart,
        TxData,
        TxEndPacket,
    }
}
