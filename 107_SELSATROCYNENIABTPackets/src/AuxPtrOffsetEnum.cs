using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Indicates the time offset between the start of the last PDU on the primary advertising physical channel and the start of the next auxiliary packet (AUX_ADV_IND). (Time_Offset = aux_offset Xμs)
    /// </summary>
    public enum AuxPtrOffsetEnum
    {
    };
}
