/*
 * Lists the ways a value is typed in and shown, with many alias names folded onto the six real
 * modes.
 */
namespace SELSATRO.Framework
{
    public enum DataEntryMode
    {
        /// <summary>
        /// Aliases share the values of the base modes, so ToString and switch statements see only
        /// the six; a switch with cases for both an alias and its base mode does not compile.
        /// </summary>
        RightAlignedHex,
        LeftAlignedHex,
        DecimalInteger,
        DecimalSignedInteger,
        NullPaddedString, // for Sting to hex conversion ( Remaining bytes have null value),expects only string as input, then shows result as in Hex Format
        /// <summary>
        /// Custom is the one base mode with no aliases.
        /// </summary>
        Custom,
        // The names the packet info classes of the technologies use for these modes
        Normal = RightAlignedHex, None = RightAlignedHex, Default = RightAlignedHex, Hex = RightAlignedHex,
        Hexadecimal = RightAlignedHex, HexString = RightAlignedHex, HexdecimalValue = RightAlignedHex,
        TextBox = RightAlignedHex, Simple = RightAlignedHex, Bits = RightAlignedHex, RadioButtons = RightAlignedHex,
        ByteString = RightAlignedHex, ByteList = RightAlignedHex, Array = RightAlignedHex, ArrayString = RightAlignedHex,
        ArrayOfValues8 = RightAlignedHex, DisplayedValue = RightAlignedHex, DecimalInHex = RightAlignedHex,
        ThirtyTwoBitBenum = RightAlignedHex,
        /// <summary>
        /// These decimal-looking names, including Frequency, map to the unsigned DecimalInteger and
        /// not to the signed mode.
        /// </summary>
        Decimal = DecimalInteger, Dec = DecimalInteger, Numeric = DecimalInteger, Frequency = DecimalInteger,
        FmFreqInkHz = DecimalInteger, DecimalToHexCalculator = DecimalInteger,
        /// <summary>
        /// Text encodings all map to the null-padded string mode.
        /// </summary>
        Text = NullPaddedString, ASCII = NullPaddedString, UTF8 = NullPaddedString,
        // The names the BT packet info classes use for these modes
        All = RightAlignedHex, Automatic = RightAlignedHex, BINARY = RightAlignedHex, BasicRadix16 = RightAlignedHex,
        Blob = RightAlignedHex, Byte = RightAlignedHex, ByteArray = RightAlignedHex, ByteSequence = RightAlignedHex,
        Complete = RightAlignedHex, DontCare = RightAlignedHex, DropDown = RightAlignedHex, Dropdown = RightAlignedHex,
        ETypeRB = RightAlignedHex, EditHex = RightAlignedHex, HEX = RightAlignedHex, InputField = RightAlignedHex,
        Invalid = RightAlignedHex, List = RightAlignedHex, LogDefault = RightAlignedHex, MODE_DEFAULT = RightAlignedHex,
        MultiLineHex = RightAlignedHex, NONE = RightAlignedHex, NormalTextBox = RightAlignedHex, Select = RightAlignedHex,
        Separate = RightAlignedHex, Size_weighted = RightAlignedHex, Spaced = RightAlignedHex,
        StrictMultibyteEditField = RightAlignedHex, Tested = RightAlignedHex, normal = RightAlignedHex,
        /// <summary>
        /// DecOrHex maps to DecimalInteger, not to a hex mode.
        /// </summary>
        Integer = DecimalInteger, UINT = DecimalInteger, UnsignedValue = DecimalInteger, DecOrHex = DecimalInteger,
        Signed = DecimalSignedInteger, Signed_Integer = DecimalSignedInteger,
        String = NullPaddedString, UTF = NullPaddedString
    }
}
