/*
 * Log identifiers for over-the-air control PDUs: even codes 0 to 6 received, odd codes 1 to 7
 * sent, 8 not accepted, 9 invalid.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    public enum EnhancedlogidEnum
    {
        OTA_LMP_RX_PDU = 0, 
        OTA_LMP_TX_PDU = 1, 
        OTA_LE_CTRL_RX_PDU = 2, 
        OTA_LE_CTRL_TX_PDU = 3, 
        OTA_QLL_CTRL_RX_PDU = 4, 
        OTA_QLL_CTRL_TX_PDU = 5, 
        OTA_QLMP_CTRL_RX_PDU = 6, 
        OTA_QLMP_CTRL_TX_PDU = 7, 
        OTA_QLMP_NOT_ACCEPTED_PDU = 8, 
        InvalidEnhancedlogidValue = 9, 
    }
}
