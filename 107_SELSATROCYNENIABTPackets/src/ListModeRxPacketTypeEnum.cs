/*
 * Enumerates list-mode receive packet types, numbered consecutively from zero.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    public enum ListModeRxPacketTypeEnum
    {
        DM1 = 0x00,
        DH1 = 0x01,
        DH5 = 0x02,
        TWO_DH5 = 0x03,
        THREE_DH5 = 0x04,
        LE = 0x05,
        /// <summary>
        /// One past LE, the highest named packet type.
        /// </summary>
        InvalidListModeRxPacketTypeValue = 0x06
    }
}
