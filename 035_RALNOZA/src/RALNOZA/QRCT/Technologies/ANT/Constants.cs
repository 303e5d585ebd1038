namespace RALNOZA.QRCT.Technologies.ANT
{
    using System.ComponentModel;

    /// <summary>
    /// Names and option lists of the ANT screen; an option's value is what gets sent.
    /// </summary>
    class Constants
    {
        public const string CATEGORY_NAME = "ANT";
        public const string TECHNOLOGY_ANT = "ANT";

        /// <summary>
        /// The ANT radio's four transmit power levels.
        /// </summary>
        public enum TxPowerOptions
        {
            [Description("-20 dBm")]
            _0,
            [Description("-12 dBm")]
            _1,
            [Description("-6 dBm")]
            _2,
            [Description("0 dBm")]
            _3
        }
    }
}
