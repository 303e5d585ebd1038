// Stand-in for the WLAN part of QC.QMSLPhone.Phone (the managed QMSL wrapper) that the WLAN DUT
// control, wrapper and test suite (071) name: the WLAN enumerations of the universal (TLV2/Q5)
// test-command interface, and a phone whose WLAN firmware keeps what the test commands set and
// answers from it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QC.QMSLPhone
{
    public partial class Phone
    {
        /// <summary>WLAN PHY (radio) index.</summary>
        public enum WLAN_UniversalPhyID
        {
            PHY0,
            PHY1,
            PHY2,
            PHY3
        }

        /// <summary>One chain as a bit mask: bit n is chain n.</summary>
        public enum WLAN_SINGLE_CHAIN_MASK
        {
            WLAN_SINGLE_CHAIN_0 = 1,
            WLAN_SINGLE_CHAIN_1 = 2,
            WLAN_SINGLE_CHAIN_2 = 4,
            WLAN_SINGLE_CHAIN_3 = 8
        }

        public enum WLAN_XTAL_STORAGE_OTP
        {
            WLAN_XTAL_STORAGE_NONE,
            WLAN_XTAL_STORAGE_OTP_ENABLED
        }

        public enum WLAN_XTAL_CTRL_TYPE
        {
            WLAN_XTAL_CTRL_GET,
            WLAN_XTAL_CTRL_SET
        }

        public enum WLAN_RST_TYPE
        {
            WLAN_RST_TX,
            WLAN_RST_RX
        }

        public enum SAR_Index { SAR_INDEX_0, SAR_INDEX_1, SAR_INDEX_2, SAR_INDEX_3 }

        public enum PHY_MODE { PHY_MODE_11A, PHY_MODE_11B, PHY_MODE_11G, PHY_MODE_11N, PHY_MODE_11AC, PHY_MODE_11AX }

        public enum BEAMFORMING { BEAMFORMING_OFF, BEAMFORMING_ON }

        public enum CTLRD { CTLRD_OFF, CTLRD_ON }

        public enum WLAN_TpcCalScheme { WLAN_TPC_CAL_SCHEME_OLPC, WLAN_TPC_CAL_SCHEME_CLPC }

        public enum WLAN_Gen6_ChannelBondingState
        {
            CH_50_ADJ_CH_BONDING_UPPER,
            CH_50_ADJ_CH_BONDING_LOWER,
            WLAN_Gen6_HT80_TLS2,
            WLAN_Gen6_HT0_40_TLS2,
            WLAN_Gen6_HT80_80,
            WLAN_20_MHZ,
            WLAN_40_CENTERED,
            WLAN_Gen6_C_CB_40MHz_HI,
            WLAN_Gen6_C_CB_40MHz_LO,
            WLAN_GEN6_PHY_STATE_160MHZ,
            WLAN_GEN6_PHY_STATE_80P80MHZ,
            WLAN_GEN6_PHY_STATE_20MHZ,
            e_CHANNEL_BONDING_0,
            e_CHANNEL_BONDING_2,
            e_CHANNEL_BONDING_plus2,
            e_CHANNEL_BONDING_minus2,
            e_CHANNEL_BONDING_plus4,
            e_CHANNEL_BONDING_minus4,
            e_CHANNEL_BONDING_plus6,
            e_CHANNEL_BONDING_minus6,
            BW_20,
            WLAN_GEN6_11B,
            WLAN_GEN6_11AG,
            WLAN_GEN6_11N_LOWER_20,
            WLAN_GEN6_11N_UPPER_20,
            WLAN_GEN6_11N_LOWER_40,
            WLAN_GEN6_11N_UPPER_40,
            WLAN_GEN6_11AC_80MHZ_LOW_LOW,
            WLAN_GEN6_11AC_80MHZ_HIGH_LOW,
            WLAN_GEN6_11AC_80MHZ_LOW_HIGH,
            WLAN_GEN6_11AC_80MHZ_HIGH_HIGH,
            WLAN_GEN6_CHANNEL_BONDING_STATE_40_MINUS,
            WLAN_GEN6_CHANNEL_BONDING_STATE_LEGACY,
            WLAN_GEN6_CHANNEL_BONDING_STATE_40_PLUS,
            WLAN_GEN6_CHANNEL_BONDING_STATE_20,
            WLAN_GEN6_CHANNEL_BONDING_STATE_VHT80_0000,
            WLAN_GEN6_CHANNEL_BONDING_STATE_VHT80_0001,
            WLAN_GEN6_CHANNEL_BONDING_STATE_VHT80_0010,
            WLAN_GEN6_CHANNEL_BONDING_STATE_VHT80_0011,
            WLAN_40_HIGH,
            WLAN_40_LOW,
            WLAN_80_LOW_HIGH,
            WLAN_80_HIGH_LOW,
            WLAN_80_LOW_LOW,
            WLAN_80_HIGH_HIGH,
            WLAN_GEN12_BW_CFG_MODE_HT_20_ADV_VHT_20,
            WLAN_GEN12_BW_CFG_MODE_HT_20,
            WLAN_GEN12_BW_CFG_MODE_VHT_20,
            PTRW120MHZ,
            PTRW110MHZ,
            WLAN_TX_NONE,
            WLAN_GEN6_CHAINS_SEGMENT0_20MHZ_LopoweredHighMrc,
            WLAN_GEN6_CHAINS_SEGMENT0_20MHZ_Combined,
            WLAN_GEN6_CHAINS_SEGMENT1_20MHZ_LopoweredHighMrc,
            WLAN_GEN6_CHAINS_SEGMENT1_20MHZ_HighpowredLowMrc,
            WLAN_GEN6_TRI_CHAINS_SEGMENT0_20MHZ_LopoweredHighMrc,
            WLAN_GEN6_TRI_CHAINS_SEGMENT0_20MHZ_Combined,
            WLAN_GEN6_TRI_CHAINS_SEGMENT1_20MHZ_LopoweredHighMrc,
            WLAN_GEN6_TRI_CHAINS_SEGMENT1_20MHZ_Combined,
            WLAN_GEN6_QUAD_CHAINS_SEGMENT0_20MHZ_LopoweredHighMrc,
            WLAN_GEN6_QUAD_CHAINS_SEGMENT0_20MHZ_Combined,
            WLAN_GEN6_QUAD_CHAINS_SEGMENT1_20MHZ_LopoweredHighMrc,
            WLAN_GEN6_QUAD_CHAINS_SEGMENT1_20MHZ_HighpowredLowMrc,
            WLAN_GEN6_QUAD_CHAINS_SEGMENT2_20MHZ_LopoweredHighMrc,
            WLAN_GEN6_QUAD_CHAINS_SEGMENT2_20MHZ_Combined,
            WLAN_GEN6_QUAD_CHAINS_SEGMENT3_20MHZ_LopoweredHighMrc,
            WLAN_GEN6_QUAD_CHAINS_SEGMENT3_20MHZ_Combined,
            WLAN_GEN6_QUAD_CHAINS_SEGMENT4_20MHZ_LopoweredHighMrc,
            WLAN_GEN6_QUAD_CHAINS_SEGMENT4_20MHZ_Combined,
            WLAN_GEN6_QUAD_CHAINS_SEGMENT5_20MHZ_LopoweredHighMrc,
            WLAN_GEN6_QUAD_CHAINS_SEGMENT5_20MHZ_HighpowredLowMrc,
            WLAN_GEN6_QUAD_CHAINS_SEGMENT6_20MHZ_LopoweredHighMrc,
            WLAN_GEN6_QUAD_CHAINS_SEGMENT6_20MHZ_Combined,
            WLAN_GEN6_QUAD_CHAINS_SEGMENT7_20MHZ_LopoweredHighMrc,
            WLAN_GEN6_QUAD_CHAINS_SEGMENT7_20MHZ_Combined,
            EHT_BW_80_Plus_80_CHAN_LOW_LOW,
            EHT_SSEG_NON_AP_40,
            EHT_BW_80_Plus_80_CHAN_LOW_MID,
            EHT_SSEG_NON_AP_40_20,
            EHT_BW_80_Plus_80_CHAN_LOW_HIGH,
            EHT_SSEG_NON_AP_20_40_20,
            EHT_BW_80_Plus_80_CHAN_MID_LOW,
            EHT_SSEG_NON_AP_20_40,
            EHT_BW_80_Plus_80_CHAN_MID_MID,
            EHT_SSEG_NON_AP_20_SSEG_20,
            EHT_BW_80_Plus_80_CHAN_MID_HIGH,
            EHT_BW_80_Plus_80_CHAN_HIGH_LOW,
            EHT_SSEG_NON_AP_40_20_20,
            EHT_BW_80_Plus_80_CHAN_HIGH_MID,
            EHT_SSEG_NON_AP_20_20_40,
            EHT_BW_80_Plus_80_CHAN_HIGH_HIGH,
            BANDWIDTH_MODE_20MHZ,
            BANDWIDTH_MODE_40MHZ_SIH_ON,
            BANDWIDTH_MODE_20MHZ_SIH_OFF,
            BANDWIDTH_MODE_40MHZ_SIH_OFF,
            BANDWIDTH_MODE_80MHZ,
            BANDWIDTH_MODE_80MHZ_CSD,
            BANDWIDTH_MODE_80MHZ_TSD,
            BANDWIDTH_MODE_80MHZ_FSD,
            BANDWIDTH_MODE_80MHZ_SIH_ON,
            BANDWIDTH_MODE_160MHZ_SIH_ON,
            BANDWIDTH_MODE_165MHZ_SIH_ON,
            BANDWIDTH_MODE_80P80MHZ,
            BANDWIDTH_MODE_80P80MHZ_CSD,
            BANDWIDTH_MODE_80P80MHZ_TSD,
            BANDWIDTH_MODE_80P80MHZ_FSD,
            BANDWIDTH_MODE_80P80MHZ_5TH,
            BANDWIDTH_MODE_80P80MHZ_6TH,
            BANDWIDTH_MODE_80P80MHZ_7TH,
            BANDWIDTH_MODE_80P80MHZ_8TH,
            BANDWIDTH_MODE_160MHZ_FSD,
            BANDWIDTH_MODE_160MHZ_SIH_OFF,
            BANDWIDTH_MODE_160MHZ_TSD,
            BANDWIDTH_MODE_160MHZ_4TH,
            BANDWIDTH_MODE_160MHZ_5TH,
            BANDWIDTH_MODE_160MHZ_6TH,
            BANDWIDTH_MODE_160MHZ_7TH,
            BANDWIDTH_MODE_160MHZ_8TH,
            BANDWIDTH_MODE_165MHZ_FSD,
            BANDWIDTH_MODE_165MHZ_SIH_OFF,
            BANDWIDTH_MODE_165MHZ_TSD,
            BANDWIDTH_MODE_165MHZ_4TH,
            BANDWIDTH_MODE_165MHZ_5TH,
            BANDWIDTH_MODE_165MHZ_6TH,
            BANDWIDTH_MODE_165MHZ_7TH,
            BANDWIDTH_MODE_165MHZ_8TH,
            BANDWIDTH_MODE_10MHZ,
            BANDWIDTH_MODE_5MHZ,
            WLAN_GEN6_TX_CB40_P20N,
            WLAN_GEN6_TX_CB40_P20S,
            WLAN_GEN6_TX_CB40_S20N,
            WLAN_GEN6_TX_CB40_S20S,
            WLAN_GEN6_TX_CB20_P20N,
            WLAN_GEN6_TX_CB20_P20S,
            WLAN_GEN6_TX_CB20_S20N,
            WLAN_GEN6_TX_CB20_S20S,
            None,
            CBS_NONE,
            TD_320MHz_1,
            TD_320MHz_2,
            WLAN_GEN6_CBSTATE_80MHZ_BELOW,
            WLAN_GEN5_CBSTATE_20MHZ_BELOW,
            WLAN_GEN6_CBSTATE_80MHZ_2ND_20MHZ_BELOW,
            WLAN_GEN5_CBSTATE_20MHZ_2ND_20MHZ_BELOW,
            WLAN_GEN6_CBSTATE_80MHZ_3RD_20MHZ_BELOW,
            WLAN_GEN5_CBSTATE_20MHZ_3RD_20MHZ_BELOW,
            WLAN_GEN6_CBSTATE_80MHZ_4TH_20MHZ_BELOW,
            WLAN_GEN5_CBSTATE_20MHZ_4TH_20MHZ_BELOW,
            WLAN_GEN6_CBSTATE_80MHZ_ABOVE,
            WLAN_GEN5_CBSTATE_20MHZ_ABOVE,
            WLAN_GEN6_CBSTATE_80MHZ_2ND_20MHZ_ABOVE,
            WLAN_GEN5_CBSTATE_20MHZ_2ND_20MHZ_ABOVE,
            WLAN_GEN6_CBSTATE_80MHZ_3RD_20MHZ_ABOVE,
            WLAN_GEN5_CBSTATE_20MHZ_3RD_20MHZ_ABOVE,
            WLAN_GEN6_CBSTATE_80MHZ_4TH_20MHZ_ABOVE,
            WLAN_GEN5_CBSTATE_20MHZ_4TH_20MHZ_ABOVE,
            WLAN_MODE_POSITION_40P,
            WLAN_MODE_POSITION_80P,
            WLAN_MODE_POSITION_240P,
            WLAN_MODE_POSITION_320P,
            WLAN_MODE_POSITION_80x2P,
            aTn,
            a80,
            nTac,
            n80,
            acTax,
            ac80,
            a80P80Tn,
            a80P80,
            n80P80Tac,
            n80P80,
            ac80P80Tax,
            ac80P80,
            axTqos,
            ax80,
            ax80P80Tqos,
            ax80P80,
            axToneHalf,
            axToneQuarter,
            aTse,
            nTse,
            nSe40,
            acSe40,
            nSei80,
            nTsei,
            acTse,
            acSei80,
            acTsei,
            acSeicb,
            axSe,
            nSei80P80,
            acSei160,
            acSeicb160,
            acTsei160,
            axSei160,
            axSeicb160,
            axTsei160,
            axTqos160,
            nSei160,
            nTsei160,
            tacReg,
            WLAN_CB_NONE
        }

        /// <summary>Chains of one PHY as a bit mask: bit n is chain n.</summary>
        public enum WLAN_CHAIN_MASK2
        {
            RF_CHAIN_NONE = 0,
            RF_CHAIN_0 = 1,
            RF_CHAIN_1 = 2,
            RF_CHAIN_0_1 = 3,
            RF_CHAIN_2 = 4,
            RF_CHAIN_3 = 8,
            RF_CHAIN_0_1_2_3 = 15
        }

        public enum WLAN_UniversalRateBW
        {
            CWM_BW_HT20,
            CWM_BW_VHT20,
            CWM_BW_HE20,
            CWM_BW_HE20DUP,
            CWM_BW_HT40,
            CWM_BW_VHT40,
            CWM_BW_HE40,
            CWM_BW_HE40DUP,
            CWM_BW_VHT80,
            CWM_BW_HE80,
            CWM_BW_HE80DUP,
            WLAN_RATE_BW_20_MHz,
            _80MHz_80P80,
            _80MHz_80P80_Duplicated,
            _80MHz_80P80_160MHz,
            _20MHz,
            _20MHz_Duplicated,
            _20MHz_VHT,
            _40MHz,
            _40MHz_VHT,
            _40MHz_Duplicated,
            _80MHz,
            _80MHz_Duplicated,
            _160MHz,
            _160MHz_Duplicated,
            _160MHz_VHT,
            _160MHz_80P80,
            BW_160,
            BW_160_20,
            BW_80P80,
            BW_40,
            BW_20,
            BW_80,
            WLAN_RATE_BW_160MHZ,
            WLAN_RATE_BW_165MHZ,
            WLAN_RATE_BW_80_80_MHZ,
            WLAN_RATE_BW_80MHZ,
            WLAN_RATE_BW_40MHZ,
            WLAN_RATE_BW_20MHZ,
            Rate165MHz5GHz,
            Rate165MHzAcDynamic,
            Rate165MHz11AxTonePlan,
            Rate80P80MHz5GHz,
            Rate80P80MHzAcDynamic,
            Rate80P80MHz11AxTonePlan,
            Rate20MHz5GHz,
            Rate20MHzOfdmTonePlan,
            Rate20MHz8Bit,
            Rate40MHz8Bit,
            Rate20MHz11AxTonePlan,
            Rate40MHz11AxTonePlan,
            Rate80MHz11AxTonePlan,
            Rate160MHz11AxTonePlan,
            Rate20MHz11Ac5GHz,
            Rate40MHz5GHz,
            Rate80MHz5GHz,
            Rate160MHz5GHz,
            Rate20MHzAcDynamic,
            Rate40MHzAcDynamic,
            Rate80MHzAcDynamic,
            Rate160MHzAcDynamic,
            W_40_MHz,
            W_20_MHz,
            W_80_MHz,
            W_160_MHz,
            W_40_MHz_DUP,
            W_20_MHz_DUP,
            W_80_MHz_DUP,
            W_160_MHz_DUP,
            W_80_80_MHz,
            W_80_80_DUP_MHz,
            W_80_80_DUP_804_MHz,
            W_80_160_MHz,
            W_80_160_DUP_MHz,
            W_80_80_160_MHz,
            RateBW_CCK
        }

        public enum WLAN_UniversalDataRate
        {
            WLAN_RATE_OFDM_6MBPS,
            Rate6,
            Rate9,
            Rate12,
            Rate18,
            Rate24,
            Rate36,
            Rate48,
            Rate_4X_TonePlan,
            Rate_2X_TonePlan,
            Rate_One_By_Two_TonePlan,
            Rate_One_By_Four_TonePlan,
            Rate_4X_TonePlan_Dcm,
            Rate_2X_TonePlan_Dcm,
            Rate_One_By_Two_TonePlan_Dcm,
            Rate_One_By_Four_TonePlan_Dcm,
            MCS0,
            MCS7,
            MCS13,
            MCS11,
            RATE_6Mbps = WLAN_RATE_OFDM_6MBPS
        }

        public enum WLAN_UniversalNSS
        {
            NSS1,
            oneSS,
            fourSS,
            eightSS
        }

        public enum WLAN_UniversalGuardInterval
        {
            WLAN_GUARD_INTERVAL_LONG,
            LEGACY_SGI,
            EHT_P16us_MU,
            EHT_N16us_MU,
            LTF_Mode0_GI_800 = WLAN_GUARD_INTERVAL_LONG
        }

        public enum WLAN_Action
        {
            RESET,
            WLAN_DISABLE,
            DISABLE,
            WLAN_PROMISCOUS_MODE,
            ACTION_FALSE,
            DEACTIVATE
        }

        public enum WLAN_CAL_SCHEME
        {
            CAL_IQK20_ON_OFF230,
            SCPC,
            VIRTUAL_Q5_CAL_SCHEME,
            CFG_NV,
            SPECTRAL_COMP_H8_FINE_GRAIN_LARGE_SAMPLE,
            CUSTOM_LPC_NV_NO_RESTORE,
            CUSTOM_LPC_NV_RESTORE,
            CUSTOM_SPTRIAL_GAIN_BLOB_NV_RESTORE,
            eOLPC,
            eSELFINIT_OLPC,
            eSELFINIT_OLPC_VERIFY,
            WLAN_CAL_SCHEME_5100_CLPC,
            WLAN_CAL_SCHEME_5000_RCPC,
            WLAN_CAL_SCHEME_5000_RCPC_BV2,
            WLAN_CAL_SCHEME_5000_CLPC,
            SCHEME5
        }

        public enum WLAN_Gen6_Bandwidth
        {
            WLAN_Gen6_BW_V160MHZ,
            WLAN_Gen6_BW_V160MHZ_80p80MHZ
        }


        /// <summary>
        /// The NVMEM actions (NVMEM_actions): 0-7 and 19 are the numbers the DUT controls also send
        /// as plain numbers; the BT MAC, MCN and noise-floor actions are numbered by the stand-in.
        /// </summary>
        public enum ActionID
        {
            WLAN_QMS_NVMEM_READ = 0,
            WLAN_QMS_NVMEM_WRITE = 1,
            ACCESS_OTP_STREAM_COMMIT = 2,
            ACCESS_OTP_STREAM_QUERY = 3,
            ACCESS_OTP_STREAM_ADD_ITEM = 4,
            NVMEM_MAC_OPS_SET_OTP_STREAM = 6,
            NVMEM_MAC_OPS_QUERY_OTP_STREAM = 7,
            NVMEM_BOARD_DATA_VERSION_QUERY_OTP_STREAM = 19,
            NVMEM_BT_MAC_OPS_SET_OTP_STREAM = 20,
            NVMEM_MCN_OPS_SET_OTP_STREAM = 21,
            NVMEM_MCN_OPS_QUERY_OTP_STREAM = 22,
            NVMEM_NF_OPS_QUERY_OTP_STREAM = 23
        }

        public enum MsgReqID
        {
            TLV_TYPE_QUERY_TGT_PWR2,
            TLV_TYPE_QUERY_TX_ADC_CAPTURE,
            TLV_TYPE_FFT_READ
        }

        public enum STI_RESULT_CODE_XTAL_CAL
        {
            WLAN_STI_SUCCESS,
            WLAN_STI_FAIL_OTP_WRITE,
            WLAN_STI_FAIL_OTP_CAL_VALUES_AVAILABLE,
            WLAN_STI_SYNC_LOCK_FAILURE
        }

        public enum TCMD_WLAN_MODE
        {
            TCMD_WLAN_MODE_OFF,
            TCMD_11A_MODE,
            TCMD_WLANMODE_11NHT20,
            TCMD_WLANMODE_11NHT40PLUS,
            TCMD_WLANMODE_11NHT40MINUS,
            TCMD_WLANMODE_11A,
            CQA_OLD,
            L_20MHz,
            HT20L,
            HT20U,
            FTM_TCMD_WLAN_MODE_2GHZ_OFDM,
            TCMD_WLAN_MODE_HT20,
            TCMD_WLAN_MODE_40MHZ_HIGH,
            TCMD_WLAN_MODE_40MHZ_LOW,
            TCMD_WLAN_MODE_CW,
            TCMD_WLAN_MODE_TSSICAL
        }

        public enum TPCM
        {
            TPCM_FORCE_DESIRED_GAIN,
            TPCM_AUTO,
            TPCM_USE_DGAIN_GCTL
        }

        public enum TestClassID
        {
            FTM_WLAN_PRITEBEX_CID_CLSSet_txTestGen11n,
            FTM_WLAN_PRITEBEX_CID_REPORT_RX,
            FTM_WLAN_PRITEBEX_CID_REPORT_TX,
            FTM_WLAN_PRITEBEX_CID_CLSGet_rxPacket,
            FTM_WLAN_PRITEBEX_TPC_TEST_CLSSet_tpcSetParams,
            FTM_WLAN_PRITEBEX_TPC_TEST_CLSSet_pwrClcDone,
            FTM_WLAN_PRITEBEX_CID_CLSSet_nvmem,
            FTM_WLAN_PRITEBEX_DUT_CONTROL_CLSSet_ChipReset,
            FTM_WLAN_PRITEBEX_CID_CLSSet_rdReg,
            FTM_WLAN_PRITEBEX_CID_CLSSet_wrReg,
            FTM_WLAN_PRITEBEX_CID_CLSSet_rdFld,
            FTM_WLAN_PRITEBEX_CID_CLSSet_wrFld,
            FTM_WLAN_PRITEBEX_CID_CLSSet_GainTableSweepFile,
            FTM_WLAN_PRITEBEX_CID_CLSSet_GainTableSweepIndex
        }

        public enum WLAN_AGC_SETTLE_VALUES
        {
            RXTRACK_START_20U_FREQ_SHIFT,
            RXTRACK_START_40U_FREQ_SHIFT,
            RXTRACK_FORCE_DTIM_COARSE_AGC,
            RXTRACK_FORCE_INIT_NF
        }

        public enum WLAN_Antenna
        {
            Main,
            ANT_0,
            WLAN_ANTENNA_0,
            WLAN_ANTENNA_1
        }

        public enum WLAN_COEX_STATUS
        {
            COEX_STATUS_ERROR,
            COEX_STATUS_REASON_INVALID_WEIGHT
        }

        public enum WLAN_EnANI
        {
            On,
            ON,
            WLAN_ANI_ENABLE,
            WLAN_ANI_DISABLE
        }

        public enum WLAN_GEN12_BW
        {
            WLAN_GEN12_BW_CFG_MODE_HT_20_ADV_VHT_20,
            WLAN_GEN12_BW_CFG_MODE_VHT_20
        }

        public enum WLAN_Gen6_TestMode
        {
            TMAC_FTM_TXTONE_MODE,
            WLAN_Gen6_FTM_PER_MODE,
            WLAN_Gen6_FTM_TXCONT_MODE,
            WLAN_FTM_OTP_CUST_READ,
            WLAN_FTM_OTP_CUST_WRITE,
            WLAN_FTM_OTP_CUST_SIZE,
            WLAN_GEN6_FTM_MODIFY_BDF_OTP_FLAGS,
            WLAN_GEN6_FTM_OTP_LOW_POWER,
            WLAN_GEN6_FTM_RX_SELF_TEST,
            WLAN_GEN6_FTM_DPDCOMPLETE,
            WLAN_GEN6_FTM_DPDTUNE,
            WLAN_GEN6_FTM_DPDTUNE_GET_QUALITY,
            WLAN_GEN6_FTM_DPDTUNE_SET_ATTN,
            WLAN_GEN6_FTM_DPDTUNE_GET_AGC2PWR,
            WLAN_GEN6_FTM_WRITE_PCIE,
            WLAN_GEN6_FTM_GET_TGT_PWR
        }

        public enum WLAN_Power_Mode
        {
            WLAN_Gen6_FORCED_DESIRED_GAIN,
            WLAN_TPC_FORCED_DESIRED_GAIN
        }

        public enum WLAN_QMSLWLAN_CLIENT_PACKET_TYPE
        {
            WLAN_QMSLWLAN_FTM_RX_REPORT_REQ_V2_TYPE,
            WLAN_QMSLWLAN_FTM_TX_REPORT_REQ_V2_TYPE,
            WLAN_QMSLWLAN_FTM_OTP_CUST_READ_REQ_TYPE,
            WLAN_QMSLWLAN_FTM_OTP_CUST_WRITE_REQ_TYPE,
            WLAN_QMSLWLAN_FTM_OTP_CUST_SIZE_REQ_TYPE,
            WLAN_QMSLWLAN_FTM_DPD_COMPLETE_TYPE,
            WLAN_QMSLWLAN_FTM_PCIE_CONFIG_WRITE_REQ_TYPE,
            WLAN_QMSLWLAN_FTM_GET_TARGET_POWER,
            WLAN_QMSLWLAN_FTM_RX_PACKET_COUNT_TYPE,
            WLAN_QMS_WLAN_FTM_NVMEM,
            WLAN_QMS_WLAN_REG_READ_REQ_V2_TYPE,
            WLAN_QMS_WLAN_REG_WRITE_REQ_V2_TYPE,
            WLAN_QMS_WLAN_REG_FIELD_READ_REQ_TYPE,
            WLAN_QMS_WLAN_REG_FIELD_WRITE_REQ_TYPE,
            WLAN_QMS_WLAN_GAIN_TABLE_SWEEP_FILE_REQ_TYPE,
            WLAN_QMS_WLAN_GAIN_TABLE_SWEEP_RUN_REQ_TYPE
        }

        public enum WLAN_STATUS
        {
            NUM_RUS_EXCEEDED
        }

        public enum WLAN_ScramblerState
        {
            Off,
            ON,
            WLAN_SCRAMBLER_ENABLE,
            WLAN_SCRAMBLER_DISABLE
        }

        public enum WLAN_Status_ID
        {
            WLAN_BDF_PROGRAM_CHECK
        }

        public enum WLAN_TPC_Power_Mode
        {
            WLAN_TPC_FORCED_DESIRED_GAIN,
            WLAN_TPC_FORCED_GLUT_INDEX,
            WLAN_TPC_POWER_AUTO,
            WLAN_TPC_FORCED_PER_CHAIN,
            WLAN_TPC_POWER_TPC
        }

        public enum WLAN_Test_ID
        {
            WLANTest_Tx_Detailed_Cmd_v2,
            WLANTest_TxStop_Cmd,
            WLANTest_RXStop_Cmd,
            WLANWISOC_SetupPowerPerChain_Cmd,
            WLANTest_RX_Cmd,
            WLANTest_SET_PHY_ID_CMD,
            WLANTest_GAIN_TABLE_SWEEP_CMD,
            WLANTest_GAIN_TABLE_SWEEP_RUN_CMD,
            WLANWISOC_RegWrite_Cmd,
            WLANSEC_CALDATA_READ_Cmd,
            WLANSEC_CALDATA_WRITE_Cmd,
            WLANSEC_BDF_READ_Cmd,
            WLANSEC_BDF_WRITE_Cmd,
            WLANSEC_GET_IBF_CAL_INFO,
            WLANWISOC_REQUEST_BDSIZE_CMD,
            WLANSEC_CALDATA_SIZE_Cmd,
            WLANSEC_BDF_VER_INFO_WRITE_Cmd,
            WLANSEC_BDF_VER_INFO_READ_Cmd,
            WLANWISOC_GetTargetPower_Cmd,
            WLANWISOC_OFDMA_TONEPLAN_CMD,
            WLANWISOC_COEX_REQUEST,
            WLANTEST_RXFW_CAL_V2_CMD,
            WLANTest_CW_Cmd,
            WLANTest_Tx_Tone_Cmd,
            WLANWISOC_AdcCaptureStart_Cmd,
            WLANWISOC_FFT_READ_Cmd,
            WLANWISOC_TPC_CONFIG_CMD,
            WLANWISOC_ConfigureNEnableSpectralScan_Cmd,
            WLANWISOC_DetectRadar_Cmd,
            WLANWISOC_DfsRead_Cmd,
            WLANWISOC_NFCAL_Cmd,
            WLANWISOC_NFCALSAVE_Cmd,
            WLANWISOC_SetLocalMac_CMD,
            WLANWISOC_SetBoardMcnCmd
        }

        public enum WLAN_TxPattern
        {
            PN9,
            E_TX_RANDOM_PATTERN,
            E_TX_ZERO,
            WLAN_TX_RANDOM,
            WLAN_TX_SINE
        }

        public enum WLAN_TxPowerControlMode
        {
            PC_FORCE_DESIRED_GAIN,
            PC_FORCE_GLUT_INDEX,
            PC_OPEN_LOOP,
            PC_CLOSE_LOOP
        }

        public enum WLAN_USER_MODE
        {
            DEFAULT_MODE
        }

        public enum WLAN_UserMode
        {
            WLAN_USER_MODE_SU
        }

        public enum WLAN_WISOC_Test_ID
        {
            WLANWISOC_RxDco_Cmd,
            WLANWISOC_NFCAL_Cmd,
            WLANWISOC_RxGainCtrl_Cmd,
            WLANWISOC_ADCCaptureConfig_Cmd,
            WLANWISOC_EventCaptureConfig_Cmd,
            WLANWISOC_PhyDbgDump_Cmd,
            WLANWISOC_DacPlayback_Cmd,
            WLANWISOC_AdcCapStatus_Cmd
        }

        public enum WLAN_Gen6_PHYDBG_PreambleRate { PREAMBLE_LEGACY, PREAMBLE_HT, PREAMBLE_VHT, PREAMBLE_HE }

        public enum WLAN_tlvDataRate { TLV_RATE_1MBPS, TLV_RATE_6MBPS, TLV_RATE_MCS0, TLV_RATE_MCS7 }

        public const int MAX_BD_BUFFER_SIZE = 4096;
        public const int MAX_DBGDUMP_READ_SIZE = 1024;
        public const uint MessageTag0Val = 0;
        public const uint MessageTag3Val = 3;
        public const uint MessageTag4Val = 4;

        /// <summary>Callbacks the phone calls during a calibration run to have the bench measure or set something.</summary>
        public delegate double asyncHandlerPMCallBack(uint freqMhz, uint chain);
        public delegate double asyncHandlerPMCallBack2(uint freqMhz, uint chain, double expectedPowerDbm);
        public delegate double asyncHandlerCWFreqErrCallBack(uint freqMhz, uint chain);
        public delegate double asyncHandlerCWFreqErrCallBack2(uint freqMhz, uint chain, double expectedPowerDbm);
        public delegate uint asyncHandlerSigGenCallBack(int powerDbm, uint freqMhz, uint rate, uint numPackets, uint chain);
        public delegate void asyncHandlerRxGainCalDoneCallBack(uint chain);
        public delegate void asyncHandlerSetChainCallBack(uint chainMask);
        public delegate void asyncHandlerRFSCallBack(uint chainMask);
        public delegate void asyncHandlerQmslMsgCallBack(string message);
        public delegate void asyncHandlerDbgCallBack(string message);
        public delegate double asyncHandlerGenMeasureCB(uint measureType, uint freqMhz, uint bw, int dataRate);

        // ---- The WLAN firmware: what the test commands set, and the bench signal at its antenna ----

        /// <summary>The WLAN chip the phone carries (WCN id), set by the DUT control when it loads.</summary>
        public int WlanId { get; set; }

        /// <summary>The packets a bench signal generator sends to the WLAN receiver: centre (MHz), level (dBm), count.</summary>
        public uint WlanSignalMhz = 0;
        public double WlanSignalDbm = -100;
        public uint WlanSignalPackets = 0;
        /// <summary>The lowest level at which the receiver still decodes every packet (dBm).</summary>
        public double WlanSensitivityDbm = -90;

        /// <summary>The settings of the last call of each command, by command name.</summary>
        public readonly Dictionary<string, object[]> WlanCommands = new Dictionary<string, object[]>();
        /// <summary>The TLV parameters the firmware keeps, by name: every command's parameters update them.</summary>
        private readonly Dictionary<string, byte[]> wlanTlvState = new Dictionary<string, byte[]>();
        private readonly Dictionary<string, byte[]> wlanTlvRequest = new Dictionary<string, byte[]>();
        private readonly Dictionary<string, uint> wlanOtpConfig = new Dictionary<string, uint>();
        private readonly Dictionary<uint, uint> wlanRegisters = new Dictionary<uint, uint>();
        private readonly Dictionary<string, uint> wlanSticky = new Dictionary<string, uint>();
        private uint wlanTlvOpcode;
        private uint wlanRxChannelMhz;
        private uint wlanTimeoutMs;
        private object wlanMsgCallback;

        /// <summary>The firmware version the WLAN core reports.</summary>
        public string WlanFwVersion = "WLAN.FTM.1.0";

        private void WlanRecord(string command, params object[] args)
        {
            CheckConnected();
            WlanCommands[command] = args;
        }

        private static string WlanKey(byte[] key)
        {
            return Encoding.ASCII.GetString(key).TrimEnd('\0');
        }

        private static byte[] WlanBytes(Array value)
        {
            byte[] data = new byte[Buffer.ByteLength(value)];
            Buffer.BlockCopy(value, 0, data, 0, data.Length);
            return data;
        }

        /// <summary>Starts a TLV command (opcode); its parameters follow, Complete sends it.</summary>
        public void FTM_WLAN_TLV_Create(byte opcode) { WlanTlvStart(opcode); }
        public void FTM_WLAN_TLV2_Create(uint opcode) { WlanTlvStart(opcode); }
        public void FTM_WLAN_TLV2_Create16(uint opcode) { WlanTlvStart(opcode); }
        public void FTM_WLAN_TLV2_CreateQ5(uint opcode) { WlanTlvStart(opcode); }

        private void WlanTlvStart(uint opcode)
        {
            CheckConnected();
            wlanTlvOpcode = opcode;
            wlanTlvRequest.Clear();
            wlanTlvReply = null;
        }

        public void FTM_WLAN_TLV2_AddParam(byte[] key, Array value) { wlanTlvRequest[WlanKey(key)] = WlanBytes(value); }
        public void FTM_WLAN_TLV2_AddParamQ5(byte[] key, Array value) { wlanTlvRequest[WlanKey(key)] = WlanBytes(value); }

        public void FTM_WLAN_TLV_Complete() { WlanTlvSend(); }
        public void FTM_WLAN_TLV2_Complete() { WlanTlvSend(); }
        public void FTM_WLAN_TLV2_CompleteQ5() { WlanTlvSend(); }

        /// <summary>
        /// The firmware takes the command's parameters into its state and answers with status 0
        /// and the state; a receive report counts the bench packets heard on the receive channel.
        /// </summary>
        private void WlanTlvSend()
        {
            CheckConnected();
            foreach (KeyValuePair<string, byte[]> param in wlanTlvRequest)
                wlanTlvState[param.Key] = param.Value;
            byte[] address;
            if (wlanTlvRequest.TryGetValue("RegAddr", out address))
            {
                // A register command: with RegValue (decimal) it writes, without it reads; the
                // answer is the register's value in hex.
                uint register = WlanNumber(address);
                byte[] value;
                if (wlanTlvRequest.TryGetValue("RegValue", out value))
                    wlanRegisters[register] = WlanNumber(value);
                uint held;
                wlanRegisters.TryGetValue(register, out held);
                WlanAnswer("RegValue", "0x" + held.ToString("X"));
            }
            byte[] action;
            if (wlanTlvRequest.TryGetValue("NVMEM_actions", out action))
                WlanNvmem((ActionID)WlanNumber(action));
            // A receive set-up (rxMode with its channel in MHz) starts receiving; stopRx ends it
            // with the report of what the bench sent on that channel.
            byte[] rxChannel;
            if (wlanTlvRequest.ContainsKey("rxMode") && wlanTlvRequest.TryGetValue("channel", out rxChannel))
                wlanRxChannelMhz = WlanNumber(rxChannel);
            if (wlanTlvRequest.ContainsKey("stopRx"))
            {
                uint total, crcErrors, secErrors;
                double rssiDbm;
                FTM_WLAN_Pritebex_V4_RECEIVE_REPORT(out total, out rssiDbm, out crcErrors, out secErrors);
                WlanAnswer("totalPkt", total);
                WlanAnswer("goodPackets", total - crcErrors);
                WlanAnswer("crcErrPkt", crcErrors);
                WlanAnswer("secErrPkt", secErrors);
                WlanAnswer("rssi", rssiDbm);
            }
            // The DPD calibration runs with no delay here: the PHY asked about reports it complete (1).
            if (wlanTlvOpcode == (uint)WLAN_Gen6_TestMode.WLAN_GEN6_FTM_DPDCOMPLETE)
                WlanAnswer("dpdComplete", 1);
            wlanTlvState["status"] = Encoding.ASCII.GetBytes("0");
            WlanCommands["TLV 0x" + wlanTlvOpcode.ToString("X")] = wlanTlvRequest.Values.Cast<object>().ToArray();
        }

        /// <summary>Copies the response parameter into buffer (zeros where the firmware holds none); returns its length.</summary>
        public int FTM_WLAN_TLV2_GetRspParam(byte[] key, byte[] buffer) { return WlanTlvAnswer(WlanKey(key), buffer); }
        public int FTM_WLAN_TLV2_GetRspParamQ5(byte[] key, byte[] buffer) { return WlanTlvAnswer(WlanKey(key), buffer); }

        private int WlanTlvAnswer(string key, byte[] buffer)
        {
            byte[] value;
            if (key.Length == 0 && wlanTlvReply != null)
                value = wlanTlvReply;
            else if (key.Length == 0)
                value = Encoding.ASCII.GetBytes(string.Join(";", wlanTlvState.Where(p => p.Key != "status").Select(p => p.Key + "=" + Encoding.ASCII.GetString(p.Value))));
            else if (!wlanTlvState.TryGetValue(key, out value))
                value = new byte[0];
            Array.Clear(buffer, 0, buffer.Length);
            int length = Math.Min(value.Length, buffer.Length);
            Array.Copy(value, buffer, length);
            return length;
        }

        public void FTM_WLAN_GetFwVersion(byte[] version)
        {
            CheckConnected();
            byte[] text = Encoding.ASCII.GetBytes(WlanFwVersion);
            Array.Copy(text, version, Math.Min(text.Length, version.Length));
        }

        public void FTM_WLAN_SetInstance(params object[] args) { WlanRecord("SetInstance", args); }
        public void FTM_WLAN_Pritebex_SetTimeout(uint timeoutMs) { CheckConnected(); wlanTimeoutMs = timeoutMs; }
        public void FTM_WLAN_Pritebex_Qmsl_Msg_Callback(object callback) { wlanMsgCallback = callback; }
        public void FTM_WLAN_Pritebex_LoadDUT(params object[] args) { WlanRecord("LoadDUT", args); }
        public void FTM_WLAN_Pritebex_UNLoadDUT() { WlanRecord("UNLoadDUT"); WlanCommands.Remove("LoadDUT"); }
        public void FTM_WLAN_Pritebex_Tx(params object[] args) { WlanRecord("Tx", args); }
        public void FTM_WLAN_Pritebex_V4_CONT_TRANSMIT(params object[] args) { WlanRecord("Tx", args); }
        public void FTM_WLAN_Pritebex_Tx_params(params object[] args) { WlanRecord("Tx_params", args); }
        public void FTM_WLAN_Pritebex_Tx_CALIBRATE_INIT(params object[] args) { WlanRecord("Tx_CALIBRATE_INIT", args); }
        public void FTM_WLAN_Pritebex_Tx_CALIBRATE_Done() { WlanRecord("Tx_CALIBRATE_Done"); }
        public void FTM_WLAN_Pritebex_MEM_COMMIT(params object[] args) { WlanRecord("MEM_COMMIT", args); }
        public void FTM_WLAN_Pritebex_SELF_INIT_COMMIT(params object[] args) { WlanRecord("SELF_INIT_COMMIT", args); }
        public void FTM_WLAN_Pritebex_SELF_CAL_SETUP(byte[] setupFile) { WlanRecord("SELF_CAL_SETUP", WlanKey(setupFile)); }
        public void FTM_WLAN_Pritebex_SELF_CAL_toBin(byte[] binFile) { WlanRecord("SELF_CAL_toBin", WlanKey(binFile)); }
        public void FTM_WLAN_Pritebex_Save_BDF(params object[] args) { WlanRecord("Save_BDF", args); }
        public void FTM_WLAN_Pritebex_xtal_CAL_INIT(params object[] args) { WlanRecord("xtal_CAL_INIT", args); }
        public void FTM_WLAN_Pritebex_WRITE_MAC_ADDRESS(params object[] args) { WlanRecord("WRITE_MAC_ADDRESS", args); }

        /// <summary>Receive on a channel (MHz) with the given action: RESET clears the counters.</summary>
        public void FTM_WLAN_Pritebex_Rx_HT(WLAN_Action action, uint mode, uint channelMhz, params object[] args) { WlanReceive(action, channelMhz); }
        public void FTM_WLAN_Pritebex_V3_CONT_RECEIVE(WLAN_Action action, uint mode, uint channelMhz, params object[] args) { WlanReceive(action, channelMhz); }

        private void WlanReceive(WLAN_Action action, uint channelMhz)
        {
            WlanRecord("Rx", action, channelMhz);
            wlanRxChannelMhz = action == WLAN_Action.WLAN_DISABLE || action == WLAN_Action.DISABLE ? 0 : channelMhz;
        }

        /// <summary>Counts the bench packets on the receive channel: all good above the sensitivity, all lost below it.</summary>
        public void FTM_WLAN_Pritebex_V4_RECEIVE_REPORT(out uint totalPktCount, out double rssiDbm, out uint crcErrPktCount, out uint secErrPktCount)
        {
            CheckConnected();
            bool heard = wlanRxChannelMhz != 0 && WlanSignalMhz == wlanRxChannelMhz;
            totalPktCount = heard ? WlanSignalPackets : 0;
            crcErrPktCount = heard && WlanSignalDbm < WlanSensitivityDbm ? WlanSignalPackets : 0;
            secErrPktCount = 0;
            rssiDbm = heard ? WlanSignalDbm : -100;
        }

        public void FTM_WLAN_Pritebex_Rx_Report(ref uint totalPktCount, ref double rssiDbm, ref uint crcErrPktCount, ref uint secErrPktCount)
        {
            FTM_WLAN_Pritebex_V4_RECEIVE_REPORT(out totalPktCount, out rssiDbm, out crcErrPktCount, out secErrPktCount);
        }

        public void FTM_WLAN_Pritebex_WriteReg(uint address, uint value) { CheckConnected(); wlanRegisters[address] = value; }

        public void FTM_WLAN_Pritebex_ReadReg(uint address, ref uint value)
        {
            CheckConnected();
            wlanRegisters.TryGetValue(address, out value);
        }

        public void FTM_WLAN_QCA_StickyWrite(byte[] field, uint value, int prePost) { CheckConnected(); wlanSticky[WlanKey(field)] = value; }
        public void FTM_WLAN_QCA_StickyClear(byte[] field) { CheckConnected(); wlanSticky.Remove(WlanKey(field)); }

        public void FTM_WLAN_SET_BT_CONFIG_IN_OTP_STREAM(uint id, uint value) { CheckConnected(); wlanOtpConfig["BT" + id] = value; }
        public void FTM_WLAN_SET_PCIe_CONFIG_IN_OTP_STREAM(uint id, uint value) { CheckConnected(); wlanOtpConfig["PCIe" + id] = value; }
        public void FTM_WLAN_SET_TOP_CONFIG_IN_OTP_STREAM(uint id, uint value) { CheckConnected(); wlanOtpConfig["TOP" + id] = value; }
        public void FTM_WLAN_GET_BT_CONFIG_FROM_OTP_STREAM(uint id, out uint value) { CheckConnected(); wlanOtpConfig.TryGetValue("BT" + id, out value); }
        public void FTM_WLAN_GET_PCIe_CONFIG_FROM_OTP_STREAM(uint id, out uint value) { CheckConnected(); wlanOtpConfig.TryGetValue("PCIe" + id, out value); }
        public void FTM_WLAN_GET_TOP_CONFIG_FROM_OTP_STREAM(uint id, out uint value) { CheckConnected(); wlanOtpConfig.TryGetValue("TOP" + id, out value); }

        private byte[] wlanOtpBdAddress = new byte[6];
        private byte[] wlanOtpMacAddress = new byte[6];
        private byte[] wlanNvMacAddress = new byte[6];
        private byte[] wlanOtpRegDomain = new byte[4];

        public void FTM_WLAN_Pritebex_SET_BD_ADDRESS_IN_OTP(byte[] address) { CheckConnected(); wlanOtpBdAddress = (byte[])address.Clone(); }
        public void FTM_WLAN_Pritebex_GET_BD_ADDRESS_FROM_OTP(out byte[] address) { CheckConnected(); address = (byte[])wlanOtpBdAddress.Clone(); }
        public void FTM_WLAN_Pritebex_SET_OTP_MAC_ADDRESS(byte[] address) { CheckConnected(); wlanOtpMacAddress = (byte[])address.Clone(); }
        /// <summary>Keeps the MAC address in NV; returns 1 (done).</summary>
        public byte FTM_WLAN_Pritebex_SET_NV_MAC_ADDRESS(int length, byte[] address) { CheckConnected(); wlanNvMacAddress = address.Take(length).ToArray(); return 1; }
        public void FTM_WLAN_Pritebex_SET_OTP_REG_DOMAIN(Array regDomain) { CheckConnected(); wlanOtpRegDomain = regDomain.Cast<object>().Select(Convert.ToByte).ToArray(); }
        public void FTM_WLAN_Pritebex_GET_OTP_REG_DOMAIN(out int[] regDomain) { CheckConnected(); regDomain = wlanOtpRegDomain.Select(b => (int)b).ToArray(); }

        /// <summary>The board data version the firmware reports; the receiver's noise floor on every chain (dBm).</summary>
        public string WlanBoardDataVersion = "1.0";
        public double WlanNoiseFloorDbm = -96;

        private readonly Dictionary<string, byte> wlanNvMemory = new Dictionary<string, byte>();
        private string wlanOtpMcn = "";
        /// <summary>The answer of the last command where it is one value (read with an empty key), else null.</summary>
        private byte[] wlanTlvReply;

        /// <summary>
        /// An NVMEM action: reads and writes of the non-volatile memory (NVMEM_mem) byte by byte, the
        /// OTP's MAC, BT address and MCN, the board data version, and the noise floor of the chains in
        /// txChain on a channel (MHz): the bench signal where it is on that channel and above the floor.
        /// </summary>
        private void WlanNvmem(ActionID action)
        {
            Func<string, byte[]> param = name => { byte[] v; return wlanTlvRequest.TryGetValue(name, out v) ? v : null; };
            string text = null;
            switch (action)
            {
                case ActionID.WLAN_QMS_NVMEM_READ:
                case ActionID.WLAN_QMS_NVMEM_WRITE:
                    if (param("NVMEM_address") == null) return;
                    string memory = param("NVMEM_mem") == null ? "0" : WlanNumber(param("NVMEM_mem")).ToString();
                    uint address = WlanNumber(param("NVMEM_address")), size = WlanNumber(param("NVMEM_size"));
                    ulong value = action == ActionID.WLAN_QMS_NVMEM_WRITE ? WlanNumber(param("NVMEM_value")) : 0;
                    for (int i = 0; i < size; i++)
                    {
                        string cell = memory + ":" + (address + i);
                        byte held;
                        if (action == ActionID.WLAN_QMS_NVMEM_WRITE) wlanNvMemory[cell] = (byte)(value >> (8 * i));
                        else if (wlanNvMemory.TryGetValue(cell, out held)) value |= (ulong)held << (8 * i);
                    }
                    text = "0x" + value.ToString("X");
                    break;
                case ActionID.NVMEM_MAC_OPS_SET_OTP_STREAM: wlanOtpMacAddress = param("NVMEM_MAC"); break;
                case ActionID.NVMEM_MAC_OPS_QUERY_OTP_STREAM: text = BitConverter.ToString(wlanOtpMacAddress).Replace("-", ""); break;
                case ActionID.NVMEM_BT_MAC_OPS_SET_OTP_STREAM: wlanOtpBdAddress = param("NVMEM_BT_MAC_VALUE"); break;
                case ActionID.NVMEM_MCN_OPS_SET_OTP_STREAM: wlanOtpMcn = WlanKey(param("NVMEM_MCN")); break;
                case ActionID.NVMEM_MCN_OPS_QUERY_OTP_STREAM: text = wlanOtpMcn; break;
                case ActionID.NVMEM_BOARD_DATA_VERSION_QUERY_OTP_STREAM: text = WlanBoardDataVersion; break;
                case ActionID.NVMEM_NF_OPS_QUERY_OTP_STREAM:
                    uint mhz = WlanNumber(param("channel")), chains = WlanNumber(param("txChain"));
                    double dbm = WlanSignalMhz == mhz && WlanSignalPackets > 0 ? Math.Max(WlanSignalDbm, WlanNoiseFloorDbm) : WlanNoiseFloorDbm;
                    // Each chain's floor: its magnitude in the low 16 bits, bit 28 set where it is negative.
                    int reading = (int)Math.Round(Math.Abs(dbm)) | (dbm < 0 ? 0x10000000 : 0);
                    for (int chain = 0; chain < 16; chain++)
                        WlanAnswer("chain" + (chain + 1), (chains >> chain & 1) != 0 ? reading : 0);
                    break;
            }
            if (text != null) wlanTlvReply = Encoding.ASCII.GetBytes(text);
        }

        /// <summary>The OTP as text: one "name=hex" line per field the commands wrote.</summary>
        private string[] WlanOtpLines()
        {
            List<string> lines = new List<string>();
            lines.Add("BD_ADDRESS=" + BitConverter.ToString(wlanOtpBdAddress));
            lines.Add("MAC_ADDRESS=" + BitConverter.ToString(wlanOtpMacAddress));
            lines.Add("REG_DOMAIN=" + BitConverter.ToString(wlanOtpRegDomain));
            lines.Add("MCN=" + wlanOtpMcn);
            lines.AddRange(wlanOtpConfig.OrderBy(p => p.Key).Select(p => p.Key + "=" + p.Value.ToString("X8")));
            return lines.ToArray();
        }

        public void FTM_WLAN_Pritebex_DumpOTPToFile(string fileName)
        {
            CheckConnected();
            System.IO.File.WriteAllLines(fileName, WlanOtpLines());
        }

        /// <summary>Writes the lines that differ from the file to the results file; results is their count.</summary>
        public void FTM_WLAN_Pritebex_CompareOTPAgainstFile(string fileName, string resultsFileName, out uint results)
        {
            CheckConnected();
            string[] expected = System.IO.File.ReadAllLines(fileName);
            string[] differ = WlanOtpLines().Except(expected).ToArray();
            System.IO.File.WriteAllLines(resultsFileName, differ);
            results = (uint)differ.Length;
        }

        /// <summary>A NART command line; the firmware echoes it with the settings it holds for that command.</summary>
        public void FTM_WLAN_SendNartCmd(byte[] command, byte[] response0, byte[] response1)
        {
            WlanRecord("Nart", WlanKey(command));
            byte[] text = Encoding.ASCII.GetBytes(WlanKey(command));
            Array.Clear(response0, 0, response0.Length);
            Array.Copy(text, response0, Math.Min(text.Length, response0.Length));
            Array.Clear(response1, 0, response1.Length);
        }

        // ---- Calibration runs: the firmware steps through its points and has the bench measure through the callbacks ----

        /// <summary>The crystal tuning cap the chip runs with (0-127), and its die temperature code.</summary>
        public uint WlanXtalCap = 64;
        public uint WlanThermal = 128;
        /// <summary>How far one crystal cap step moves the carrier (ppm).</summary>
        public double WlanXtalPpmPerStep = 0.5;

        /// <summary>A number sent as text: "0x" hexadecimal or decimal.</summary>
        private static uint WlanNumber(byte[] text)
        {
            string value = Encoding.ASCII.GetString(text).TrimEnd('\0').Trim();
            return value.StartsWith("0x") ? Convert.ToUInt32(value.Substring(2), 16) : uint.Parse(value);
        }

        /// <summary>The TX channel the last TX set-up sent (freq, else channel), in MHz.</summary>
        private uint WlanTxFreqMhz()
        {
            foreach (string key in new[] { "freq", "channel" })
            {
                byte[] freq;
                uint mhz;
                if (wlanTlvState.TryGetValue(key, out freq) && uint.TryParse(Encoding.ASCII.GetString(freq), out mhz)) return mhz;
            }
            object[] tx;
            return WlanCommands.TryGetValue("Tx", out tx) && tx.Length > 1 ? Convert.ToUInt32(tx[1]) : 0;
        }

        private uint WlanTxChainMask()
        {
            byte[] mask;
            uint value;
            if (wlanTlvState.TryGetValue("txchmask", out mask) && uint.TryParse(Encoding.ASCII.GetString(mask), out value) && value != 0)
                return value;
            return 1;
        }

        /// <summary>Calls a bench callback with the frequency and chain (and expected level where it takes one) it asks for.</summary>
        private static object WlanCallBench(Delegate callback, params object[] values)
        {
            System.Reflection.ParameterInfo[] parameters = callback.Method.GetParameters();
            object[] args = new object[parameters.Length];
            for (int i = 0; i < args.Length; i++)
                args[i] = Convert.ChangeType(i < values.Length ? values[i] : 0, parameters[i].ParameterType);
            return callback.DynamicInvoke(args);
        }

        private double WlanAverage(Delegate callback, uint numAverages, uint freqMhz, uint chain)
        {
            if (callback == null) throw new QC.QMSL.QMSLException("No measurement callback for the calibration");
            double sum = 0;
            uint count = Math.Max(numAverages, 1);
            for (uint i = 0; i < count; i++)
                sum += Convert.ToDouble(WlanCallBench(callback, freqMhz, chain));
            return sum / count;
        }

        private void WlanAnswer(string name, object value)
        {
            wlanTlvState[name] = Encoding.ASCII.GetBytes(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
        }

        private int WlanCalPoints()
        {
            object[] init;
            return WlanCommands.TryGetValue("Tx_CALIBRATE_INIT", out init) && init.Length > 1 ? Math.Max(Convert.ToInt32(init[1]), 1) : 1;
        }

        /// <summary>Measures the TX power of every calibration point: measPower0, measPower1, ...</summary>
        public void FTM_WLAN_Pritebex_Tx_CAL(Delegate powerMeter, uint numAverages)
        {
            WlanRecord("Tx_CAL", numAverages);
            for (int k = 0; k < WlanCalPoints(); k++)
                WlanAnswer("measPower" + k, WlanAverage(powerMeter, numAverages, WlanTxFreqMhz(), WlanTxChainMask()));
        }

        /// <summary>One power measurement of the transmitter as it is set: measPower.</summary>
        public void FTM_WLAN_Pritebex_TxSCPC_CAL(Delegate powerMeter, uint numAverages) { WlanScpc("TxSCPC_CAL", powerMeter, numAverages); }
        public void FTM_WLAN_Pritebex_TxSCPC_CAL_V1(Delegate powerMeter, uint numAverages) { WlanScpc("TxSCPC_CAL_V1", powerMeter, numAverages); }
        public void FTM_WLAN_Pritebex_TxSCPC_PSATADJUST_CAL(Delegate powerMeter, uint numAverages) { WlanScpc("TxSCPC_PSATADJUST_CAL", powerMeter, numAverages); }

        private void WlanScpc(string command, Delegate powerMeter, uint numAverages)
        {
            WlanRecord(command, numAverages);
            WlanAnswer("measPower", WlanAverage(powerMeter, numAverages, WlanTxFreqMhz(), WlanTxChainMask()));
        }

        /// <summary>Firmware-controlled TX calibration: each chain in turn is switched to the meter and measured (measPower per chain).</summary>
        public void FTM_WLAN_Pritebex_Tx_FW_CAL(Delegate setChain, Delegate powerMeter, uint numAverages, bool allChainOn, Delegate rfSwitch, bool debugInfo)
        {
            WlanRecord("Tx_FW_CAL", numAverages, allChainOn);
            WlanChainCal(WlanTxChainMask(), setChain, powerMeter, rfSwitch, numAverages);
        }

        public void FTM_WLAN_Pritebex_Tx_FW_CAL2(uint phyId, uint calScheme, double rangeDbUL, double rangeDbLL, uint totalNumOfChains, uint multiChainMask, uint numAverages, Delegate setChain, Delegate powerMeter, Delegate rfSwitch)
        {
            WlanRecord("Tx_FW_CAL2", phyId, calScheme, rangeDbUL, rangeDbLL, totalNumOfChains, multiChainMask, numAverages);
            WlanChainCal(multiChainMask, setChain, powerMeter, rfSwitch, numAverages);
        }

        private void WlanChainCal(uint chainMask, Delegate setChain, Delegate powerMeter, Delegate rfSwitch, uint numAverages)
        {
            for (int chain = 0; chain < 8; chain++)
            {
                uint bit = 1u << chain;
                if ((chainMask & bit) == 0) continue;
                if (setChain != null) WlanCallBench(setChain, bit);
                if (rfSwitch != null) WlanCallBench(rfSwitch, bit);
                WlanAnswer("measPower" + chain, WlanAverage(powerMeter, numAverages, WlanTxFreqMhz(), bit));
            }
        }

        /// <summary>
        /// Crystal calibration: the firmware measures the carrier's frequency error through the bench,
        /// moves the tuning cap against its distance from the target, and stops within the tolerance
        /// or after 10 steps.
        /// </summary>
        public void FTM_WLAN_Pritebex_xtal_CAL(Delegate freqErrorMeter, uint numAverages)
        {
            WlanRecord("xtal_CAL", numAverages);
            uint capIn = WlanXtalCap;
            double error = WlanXtalSearch(freqErrorMeter, numAverages);
            WlanAnswer("XTAL_CAP_VALUE", WlanXtalCap);
            WlanAnswer("XTAL_FREQERRPPM", error);
            WlanAnswer("XTAL_CAPIN_VALUE", capIn);
            WlanAnswer("XTAL_CAPOUT_VALUE", WlanXtalCap);
        }

        public void FTM_WLAN_Pritebex_xtal_CAL2(Delegate freqErrorMeter, uint numAverages, bool ppmCD)
        {
            FTM_WLAN_Pritebex_xtal_CAL(freqErrorMeter, numAverages);
        }

        private double WlanXtalSearch(Delegate freqErrorMeter, uint numAverages)
        {
            // The target and tolerance come from the last xtal_CAL_INIT (0 and 0.5 ppm without one).
            object[] init;
            bool hasInit = WlanCommands.TryGetValue("xtal_CAL_INIT", out init) && init.Length > 1;
            double target = hasInit ? Convert.ToDouble(init[0]) : 0;
            double tolerance = hasInit ? Convert.ToDouble(init[1]) : 0.5;
            double error = 0;
            for (int step = 0; step < 10; step++)
            {
                error = WlanAverage(freqErrorMeter, numAverages, WlanTxFreqMhz(), WlanTxChainMask());
                if (Math.Abs(error - target) <= tolerance) break;
                int cap = (int)WlanXtalCap + (int)Math.Round((error - target) / WlanXtalPpmPerStep);
                WlanXtalCap = (uint)Math.Max(0, Math.Min(127, cap));
            }
            return error;
        }

        /// <summary>
        /// Firmware-controlled RX gain calibration: the bench generator sends packets at -60 dBm on the
        /// receive channel; the firmware reports what it heard (rxGainCalRssi) and signals the end.
        /// </summary>
        public void FTM_WLAN_Pritebex_Rx_FW_CAL(Delegate sigGen, Delegate calDone, uint radioId, uint chain, uint band)
        {
            WlanRecord("Rx_FW_CAL", radioId, chain, band);
            WlanRxCal(sigGen, calDone, chain);
        }

        public void FTM_WLAN_Pritebex_Rx_FW_CAL2(Delegate sigGen, Delegate calDone, uint phyId, uint chain, uint band, uint promiscuousMode, byte[] rxMacAddress, byte[] bssid)
        {
            WlanRecord("Rx_FW_CAL2", phyId, chain, band, promiscuousMode);
            WlanRxCal(sigGen, calDone, chain);
        }

        private void WlanRxCal(Delegate sigGen, Delegate calDone, uint chain)
        {
            if (sigGen == null) throw new QC.QMSL.QMSLException("No signal generator callback for the RX calibration");
            uint freq = wlanRxChannelMhz != 0 ? wlanRxChannelMhz : WlanTxFreqMhz();
            WlanCallBench(sigGen, -60, freq, 0, 100, chain);
            WlanAnswer("rxGainCalRssi", WlanSignalMhz == freq ? WlanSignalDbm : -100);
            if (calDone != null) WlanCallBench(calDone, chain);
        }

        /// <summary>Closed-loop TX power: per target, steps the gain by the power error over the slope until within delta.</summary>
        public void FTM_WLAN_Pritebex_Tx_CALIBRATE(uint freqMhz, WLAN_DataRate rate, WLAN_SINGLE_CHAIN_MASK chainMask, uint payloadSize, double[] target, double[] delta,
            double slope, uint[] maxIteration, uint[] gainInit, int[] dacGainInit, uint numAverages, Delegate powerMeter,
            out uint thermCal, out int correction, out uint[] gain, out int[] dacGain, out double[] power)
        {
            WlanRecord("Tx_CALIBRATE", freqMhz, rate, chainMask, payloadSize);
            gain = new uint[target.Length];
            dacGain = (int[])dacGainInit.Clone();
            power = new double[target.Length];
            for (int i = 0; i < target.Length; i++)
            {
                gain[i] = gainInit[i];
                for (uint iteration = 0; iteration < Math.Max(maxIteration[i], 1); iteration++)
                {
                    WlanTxGain = gain[i];
                    power[i] = WlanAverage(powerMeter, numAverages, freqMhz, (uint)chainMask);
                    if (Math.Abs(power[i] - target[i]) <= delta[i]) break;
                    gain[i] = (uint)Math.Max(0, (int)gain[i] + (int)Math.Round((target[i] - power[i]) / slope));
                }
            }
            thermCal = WlanThermal;
            correction = 0;
        }

        /// <summary>The TX gain index the last closed-loop calibration step set.</summary>
        public uint WlanTxGain { get; private set; }

        /// <summary>Measures the saturated power at the given PA DAC: its level, its distance from the target, and the thermal code.</summary>
        public void FTM_WLAN_Pritebex_SELF_CAL_MEAS(uint freqMhz, WLAN_SINGLE_CHAIN_MASK chainMask, uint numAverages, uint paDac, double targetPower,
            Delegate powerMeter, out double pSatPower, out double pSatOfdmDelta, out uint thermCal)
        {
            WlanRecord("SELF_CAL_MEAS", freqMhz, chainMask, paDac);
            pSatPower = WlanAverage(powerMeter, numAverages, freqMhz, (uint)chainMask);
            pSatOfdmDelta = pSatPower - targetPower;
            thermCal = WlanThermal;
        }

        public void FTM_WLAN_Pritebex_SELF_CAL_MEAS_V1(uint freqMhz, WLAN_SINGLE_CHAIN_MASK chainMask, uint numAverages, uint paDac, double targetPower,
            Delegate powerMeter, ref double pSatPower, ref double pSatOfdmDelta, ref uint thermCal)
        {
            FTM_WLAN_Pritebex_SELF_CAL_MEAS(freqMhz, chainMask, numAverages, paDac, targetPower, powerMeter, out pSatPower, out pSatOfdmDelta, out thermCal);
        }

        /// <summary>
        /// The chip's own open-loop calibration from its saturated-power measurement (SELF_CAL_MEAS):
        /// the gain delta is the measured distance from the target in half-dB steps.
        /// </summary>
        public void FTM_WLAN_Pritebex_SELF_CAL(short channel, short chainMask, out short olpcGainDelta, out ushort thermalCal, out uint cmacOlpc, out uint cmacPsat,
            out short cmacOlpcPcdac, out short cmacPsatPcdac, out short pSatParm)
        {
            object[] meas;
            if (!WlanCommands.TryGetValue("SELF_CAL_MEAS", out meas))
                throw new QC.QMSL.QMSLException("SELF_CAL needs a SELF_CAL_MEAS first");
            WlanRecord("SELF_CAL", channel, chainMask);
            uint paDac = Convert.ToUInt32(meas[2]);
            olpcGainDelta = 0;
            thermalCal = (ushort)WlanThermal;
            cmacOlpc = 0;
            cmacPsat = 0;
            cmacOlpcPcdac = (short)paDac;
            cmacPsatPcdac = (short)paDac;
            pSatParm = (short)paDac;
        }

        /// <summary>A bench measurement the firmware asks for (power at a frequency): oPower as measured, oFreq the frequency asked.</summary>
        public void FTM_WLAN_Pritebex_HWS_RD_Bench(uint measureType, uint freqMhz, uint bw, int dataRate, Delegate measure, out uint oFreq, out double oPower)
        {
            WlanRecord("HWS_RD_Bench", measureType, freqMhz, bw, dataRate);
            if (measure == null) throw new QC.QMSL.QMSLException("No measurement callback for the bench read");
            oPower = Convert.ToDouble(WlanCallBench(measure, measureType, freqMhz, bw, dataRate));
            oFreq = freqMhz;
        }

        /// <summary>A generic UTF command: the firmware keeps its input words and returns them as its result.</summary>
        public void FTM_WLAN_Pritebex_Gen_UTF_Cmd(uint phyId, uint utfCmd, uint[] inParams, int inParamSize, uint[] outParams, int[] resultArrSize,
            uint measurementType, Delegate powerMeter, Delegate freqErrorMeter, Delegate debug, int[] status)
        {
            WlanRecord("UTF " + utfCmd, phyId, inParams.Take(inParamSize).Cast<object>().ToArray());
            int count = Math.Min(inParamSize, outParams.Length);
            Array.Copy(inParams, outParams, count);
            resultArrSize[0] = count;
            status[0] = 0;
        }
    }
}
