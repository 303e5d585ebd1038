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
        Custom,
        // The names the packet info classes of the technologies use for these modes
        Normal = RightAlignedHex, None = RightAlignedHex, Default = RightAlignedHex, Hex = RightAlignedHex,
        Hexadecimal = RightAlignedHex, HexString = RightAlignedHex, HexdecimalValue = RightAlignedHex,
        TextBox = RightAlignedHex, Simple = RightAlignedHex, Bits = RightAlignedHex, RadioButtons = RightAlignedHex,
        ByteString = RightAlignedHex, ByteList = RightAlignedHex, Array = RightAlignedHex, ArrayString = RightAlignedHex,
        ArrayOfValues8 = RightAlignedHex, DisplayedValue = RightAlignedHex, DecimalInHex = RightAlignedHex,
        ThirtyTwoBitBenum = RightAlignedHex,
        Decimal = DecimalInteger, Dec = DecimalInteger, Numeric = DecimalInteger, Frequency = DecimalInteger,
        FmFreqInkHz = DecimalInteger, DecimalToHexCalculator = DecimalInteger,
        Text = NullPaddedString, ASCII = NullPaddedString, UTF8 = NullPaddedString
    }
}
