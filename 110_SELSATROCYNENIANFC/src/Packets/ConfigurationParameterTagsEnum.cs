/*
 * Names the configuration parameter tags as an enum with no explicit values, so each member's
 * value is its position counted from zero: TOTAL_DURATION is 0 and the last of the 55 members,
 * InvalidConfigurationParameterTagsValue, is 54.
 */
using System;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    /*
     * ID Byte Value ConfigurationParameterTagsEnum
     */
    public enum ConfigurationParameterTagsEnum
    {
        TOTAL_DURATION,
        CON_DEVICES_LIMIT,
        /// <summary>
        /// RFU takes value 2, so adding or removing any member shifts the value of every member
        /// after it.
        /// </summary>
        RFU,
        PA_BAIL_OUT,
        PB_AFI,
        PB_BAIL_OUT,
        PB_ATTRIB_PARAM1,
        PF_BIT_RATE,
        PB_H_INFO,
        PI_BIT_RATE,
        PN_NFC_DEP_SPEED,
        PN_ATR_REQ_GEN_BYTES,
        PN_ATR_REQ_CONFIG,
        LA_BIT_FRAME_SDD,
        LA_PLATFORM_CONFIG,
        LA_SEL_INFO,
        LA_NFCID1,
        LB_SENSB_INFO,
        LB_NFCID0,
        LB_APPLICATION_DATA,
        LB_SFGI,
        LB_ADC_FO,
        /// <summary>
        /// The sixteen LF_T3T_IDENTIFIERS members run consecutively from 22 (_1) to 37 (_16), so
        /// the Nth one is 21 + N.
        /// </summary>
        LF_T3T_IDENTIFIERS_1,
        LF_T3T_IDENTIFIERS_2,
        LF_T3T_IDENTIFIERS_3,
        LF_T3T_IDENTIFIERS_4,
        LF_T3T_IDENTIFIERS_5,
        LF_T3T_IDENTIFIERS_6,
        LF_T3T_IDENTIFIERS_7,
        LF_T3T_IDENTIFIERS_8,
        LF_T3T_IDENTIFIERS_9,
        LF_T3T_IDENTIFIERS_10,
        LF_T3T_IDENTIFIERS_11,
        LF_T3T_IDENTIFIERS_12,
        LF_T3T_IDENTIFIERS_13,
        LF_T3T_IDENTIFIERS_14,
        LF_T3T_IDENTIFIERS_15,
        LF_T3T_IDENTIFIERS_16,
        LF_PROTOCOL_TYPE,
        LF_T3T_PMM,
        LF_T3T_MAX,
        LF_T3T_FLAGS,
        LF_CON_BITR_F,
        LI_FWI,
        LA_HIST_BY,
        LB_H_INFO_RESP,
        LI_BIT_RATE,
        LN_WT,
        LN_ATR_RES_GEN_BYTES,
        LN_ATR_RES_CONFIG,
        RF_FIELD_INFO,
        RF_NFCEE_ACTION,
        NFCDEP_OP,
        RESERVED,
        /// <summary>
        /// Value 54, one past RESERVED at 53.
        /// </summary>
        InvalidConfigurationParameterTagsValue
    }
}
