using System;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    /*
     * Version Definition
     *  0 NCI_VERSION_1_0
     *      NCI Control Packet - Version 1.0
     *  1 InvalidNciVersionValue
     *      Invalid enum value.
     */
    public enum NciVersionEnum
    {
        /// <summary>
        /// This is the only version listed. Any other version maps to the sentinel.
        /// </summary>
        NCI_VERSION_1_0,
        InvalidNciVersionValue
    }
}
