namespace RALNOZA.QRCT.Technologies.WLAN.Controls.WLAN_Tasks
{
    /// <summary>The WLAN task pages' lists and control indexes.</summary>
    public static class Constants
    {
        public enum WLANTASKCONTROLS
        {
            WLANTASKGUI_BANDWIDTH
        }

        public enum RXCONTROLS
        {
            WLANTASKGUI_RX_MODE,
            WLANTASKGUI_CHANNEL,
            WLANTASKGUI_CHANNEL2,
            WLANTASKGUI_HT_MODE,
            WLANTASKGUI_RX_ANI_ENABLE,
            WLANTASKGUI_RX_RATE_MASK,
            WLANTASKGUI_RX_ANTENNA,
            WLANTASKGUI_RX_RX_CHAIN_MASK,
            WLANTASKGUI_RX_PADDR,
            WLANTASKGUI_RX_PBSSID,
            WLANTASKGUI_SPECTRAL_SCAN
        }

        public enum RXMODE
        {

        }

        public enum ENANI
        {

        }

        public enum WLAN_RATE_MANUAL
        {

        }

        public enum ANTENNA
        {

        }

        public enum CHAIN_MASK
        {

        }
    }
}
