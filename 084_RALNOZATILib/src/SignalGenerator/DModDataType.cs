/*
 * Twenty-four data pattern choices numbered from zero in the listed order, so reordering them
 * changes the value each name carries.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public enum DModDataType
    {
        PN5,
        PN9,
        PN11,
        PN15,
        PN20,
        PN23,
        FIX4,
        FILE,
        EXT,
        P4,
        P8,
        P16,
        P32,
        P64,
        DLISt,
        LIST,
        PN15_1,
        PN9CCITT7,
        RANDOM,
        SERIAL,
        TPC,
        TSC,
        XPHS,
        XPN11
    }
}
