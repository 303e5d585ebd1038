/*
 * GPIB stream that adds board and address settings, a device clear and a serial poll.
 */
namespace RALNOZA.TILib.HWInterface
{
    public interface IGPIB : IHWStream
    {
        int BoardID { get; set; }
        byte PrimAddress { get; set; }
        byte ScndAddress { get; set; }
        void Open(int boardID, byte primAddress, byte scndAddress);

        // ibclr
        void ClearDevice();

        // ibrsp
        short SerialPoll();
    }
}
