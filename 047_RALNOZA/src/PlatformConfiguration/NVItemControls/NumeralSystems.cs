namespace PlatformConfiguration.NVItemControls
{
    /// <summary>
    /// The numeral systems NV values can be shown in.
    /// </summary>
    public static class NumeralSystems
    {
        public const string HEX = "HEX";

        public const string DECIMAL = "DECIMAL";
    }
}
