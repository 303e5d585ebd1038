/*
 * Numbers the DH1 through 3-DH5 packet types 0 to 8 in order; 9 marks any value outside that
 * range.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    public enum CsrPacketTypeEnum
    {
        DH1 = 0, 
        DH3 = 1, 
        DH5 = 2, 
        TWO_DH1 = 3, 
        TWO_DH3 = 4, 
        TWO_DH5 = 5, 
        THREE_DH1 = 6, 
        THREE_DH3 = 7, 
        THREE_DH5 = 8, 
        InvalidCsrPacketTypeValue = 9, 
    }
}
