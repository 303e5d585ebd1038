namespace RALNOZA.QRCT.ModuleLib.Constants
{
    /// <summary>
    /// Names under which the licence server holds the modules' licence keys.
    /// </summary>
    public static class PublicKeyConstants
    {
        public const string ModuleQRCTTunerPublicKey = "ModuleQRCTTunerPublicKey";
        public const string ModuleQRCTTunerPublicKeyRoot = "ModuleQRCTTunerPublicKeyRoot";
    }
}
