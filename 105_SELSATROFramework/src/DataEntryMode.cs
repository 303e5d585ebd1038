namespace SELSATRO.Framework
{
    /// <summary>
    /// This chooses how an entered value is parsed and shown.
    /// </summary>
    public enum DataEntryMode
    {
        RightAlignedHex,
        LeftAlignedHex,
        DecimalInteger,
        DecimalSignedInteger,
        NullPaddedString, // for Sting to hex conversion ( Remaining bytes have null value),expects only string as input, then shows result as in Hex Format
        Custom
    }
}
