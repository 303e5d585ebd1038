
namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Privacy setting carried in a report. 0x00 means enabled, and this set has no invalid marker.
    /// </summary>
    public enum PRIVACY_ENABLED_REPORT_DETAILS
    {
        PRIVACY_ENABLED = 0x00,
        /* Privacy enabled (default) */
        PRIVACY_DISABLED = 0x01,
        /* Privacy disabled */
        RESERVED = 0x02,
        /* RESERVED */
    }
}
