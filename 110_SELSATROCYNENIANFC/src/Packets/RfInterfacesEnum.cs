using System;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    /*
     * RF Interface Type Definition
     *  0 NFCEE_DIRECT_RF_INTERFACE
     *      NFCEE Direct RF Interface.
     *  1 FRAME_RF_INTERFACE
     *      Frame RF Interface.
     *  2 ISO_DEP_RF_INTERFACE
     *      ISO-DEP RF Interface.
     *  3 NFC_DEP_RF_INTERFACE
     *      NFC-DEP RF Interface.
     *  4 RFU
     *  5 PROPRIETARY
     *  6 InvalidRfInterfacesValue
     *      Invalid enum value.
     */
    public enum RfInterfacesEnum
    {
        /// <summary>
        /// Positional ordinals 0 to 3 cover the standard interfaces. Values from a wire byte need
        /// explicit mapping, not a cast.
        /// </summary>
        NFCEE_DIRECT_RF_INTERFACE,
        FRAME_RF_INTERFACE,
        ISO_DEP_RF_INTERFACE,
        NFC_DEP_RF_INTERFACE,
        /// <summary>
        /// RFU and PROPRIETARY each stand for a whole range of values.
        /// </summary>
        RFU,
        PROPRIETARY,
        /// <summary>
        /// This is the sentinel for unmappable interfaces. Keep it last.
        /// </summary>
        InvalidRfInterfacesValue
    }
}
