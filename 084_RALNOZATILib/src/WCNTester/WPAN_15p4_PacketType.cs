/*
 * Lists QPSK payload patterns numbered 0 through 6 in order, with CW set apart at 99.
 */
namespace RALNOZA.TILib.WCNTester
{
    public enum WPAN_15p4_PacketType
    {
        WPAN_15p4_QPSK_PN9,
        WPAN_15p4_QPSK_PN16,
        WPAN_15p4_QPSK_ALL_1,
        WPAN_15p4_QPSK_ALL_0,
        WPAN_15p4_QPSK_ALT_01,
        WPAN_15p4_QPSK_ALT_10,
        WPAN_15p4_QPSK_USER,

        CW = 99
    }
}
