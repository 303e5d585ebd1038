// Stand-in for the WLAN test-command enumerations of QC.QMSLPhone.Phone (the managed QMSL wrapper)
// that the TCMD calibration (069) and the station auto-config (068) name. Rate values follow the
// test-command rate index: 20 and above are the 40 MHz (HT40) rates.
namespace QC.QMSLPhone
{
    public partial class Phone
    {
        /// <summary>WLAN chains as a bit mask: bit n is chain n.</summary>
        public enum WLAN_CHAIN_MASK
        {
            WLAN_CHAIN_NONE = 0,
            WLAN_CHAIN_0 = 1,
            WLAN_CHAIN_1 = 2,
            WLAN_CHAIN_0_1 = 3
        }

        public enum WLAN_DataRate
        {
            OFDM_1Mb = 0,
            DSSSCCK_11Mb = 3,
            OFDM_6Mb = 4,
            OFDM_36Mb = 9,
            OFDM_54Mb = 11,
            MCS0 = 12,
            MCS7 = 19,
            HT40OFFSET_MCS0_20 = 20,
            HT40OFFSET_MCS7_20 = 27
        }

        public enum WLAN_TX_Mode
        {
            WLAN_TX_MODE_OFF = 0,
            WLAN_TX_MODE_TX_99 = 1,
            WLAN_TX_MODE_TX_100 = 2,
            TCMD_TX_OLPC = 3
        }

        public enum TCMD_TPC_TYPE
        {
            TCMD_TPC_OFF = 0,
            TCMD_TPC_PCDAC = 1
        }
    }
}
