
/*
 * Holds a single subscriber number as an Order-numbered input field.
 */
namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.IRATConfigure
{
    internal class IRATTuneIn
    {
        [Order(1)]
        public uint Subscriber { get; set; }
    }
}
