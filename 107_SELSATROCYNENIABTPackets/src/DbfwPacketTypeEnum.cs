/*
 * Packet type codes 0 to 10, where several codes cover two packet types at once; 11 marks an
 * invalid value.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    public enum DbfwPacketTypeEnum
    {
        NULL = 0, 
        POLL = 1, 
        FHS = 2, 
        DM1 = 3, 
        DH1_OR_2DH1 = 4, 
        EDR_3DH1 = 5, 
        AUX1 = 6, 
        DM3_OR_2DH3 = 7, 
        DH3_OR_3DH3 = 8, 
        DM5_OR_2DH5 = 9, 
        DH5_OR_3DH5 = 10, 
        InvalidDbfwPacketTypeValue = 11, 
    }
}
