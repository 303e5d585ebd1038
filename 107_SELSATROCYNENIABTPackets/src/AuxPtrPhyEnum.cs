using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Indicates the physical layer in which the auxiliary packet (AUX_ADV_IND) will be transmitted.
    /// </summary>
    public enum AuxPtrPhyEnum
    {
    };
}
