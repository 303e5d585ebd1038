namespace RALNOZA.QRCT.Technologies.Fprint.Common
{
    /// <summary>
    /// Defines constants used in multiple files in the FPrint module.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// The description text gives each value with its number, for display.
        /// </summary>
        public enum SubBand : int
        {
            [System.ComponentModel.Description("0-No Split/Split A")]
            SplitA = 0,

            [System.ComponentModel.Description("1-Split B")]
            SplitB = 1,

            [System.ComponentModel.Description("2-Split C")]
            SplitC = 2,

        };
        public const string CATEGORY_NAME = "Fingerprint";
        public const string TECHNOLOGY_FPRINT = "Fingerprint";
    }
}
