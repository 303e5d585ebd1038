/*
 * Names a two-state support flag; the unnumbered invalid marker becomes 2.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    public enum SupportBitEnum
    {
        Not_Supported                   = 0,
        Supported                       = 1,

        InvalidSupportBitValue
    };
};
