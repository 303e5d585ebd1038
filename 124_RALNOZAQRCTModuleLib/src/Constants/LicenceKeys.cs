namespace RALNOZA.QRCT.ModuleLib.Constants
{
    /// <summary>
    /// Names of the licensed product features the modules ask the licence server for.
    /// </summary>
    public static class LicenceKeys
    {
        public const string QRCT_ZigBee15p4_SB_1220_Module = "QRCT_ZigBee15p4_SB_1220_Module";
        public const string QRCT_ZigBee15p4_Module = "QRCT_ZigBee15p4_Module";
    }
}
