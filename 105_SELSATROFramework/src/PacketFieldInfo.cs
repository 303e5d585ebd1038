namespace SELSATRO.Framework
{
    /// <summary>
    /// All fields are public and can be changed after construction; DeepCopy reads whatever values
    /// they hold at the time.
    /// </summary>
    public class PacketFieldInfo : IDeepCopyable<PacketFieldInfo> {
        public string ParameterName;
        public string Description;
        public int Length;
        public string Value;
        public string ValueNote;
        public string MinValueHex;
        public string MaxValueHex;
        public bool Settable;
        public bool LittleEndianTransport;
        public bool OmittedFromTransport;
        public DataEntryMode DataEntryMode;
        public bool IsVendorDefinedValue;
        
        /// <summary>
        /// Initializes a new packet field with specified values
        /// </summary>
        /// <param name="parameterName">
        /// The name of the packet field
        /// </param>
        /// <param name="description">
        /// A human-readable description of the packet field
        /// </param>
        /// <param name="length">
        /// The length (in bytes) of the packet field's string representation
        /// </param>
        /// <param name="value">
        /// The value of the field, in string representation
        /// </param>
        /// <param name="minValueHex">
        /// The minimum value of the packet field in a hex format padded
        /// out to the packet field's length (in chars, NOT bytes)
        /// </param>
        /// <param name="maxValueHex">
        /// The maximum value of the packet field in a hex format padded
        /// out to the packet field's length (in chars, NOT bytes)
        /// </param>
        /// <param name="settable">
        /// Whether or not the packet field is settable
        /// </param>
        /// <param name="littleEndianTransport">
        /// Whether or not the packet field is transported in comann
        /// as little endian encoded
        /// </param>
        /// <param name="omitFromTransport">
        /// Whether or not the packet field should be omitted transport in comann
        /// </param>
        /// <param name="dataEntryMode">
        /// Allows automation to figure out what interface to use to set the value
        /// </param>
        public PacketFieldInfo(string parameterName,
                string description, int length, string value,
                string valueNote = "", string minValueHex = "", string maxValueHex = "", bool settable = true,
                bool littleEndianTransport = false, bool omitFromTransport = false, DataEntryMode dataEntryMode = DataEntryMode.RightAlignedHex,
                bool isVendorDefinedValue = false) {
            // No value is checked here. Length, Value, MinValueHex and MaxValueHex are stored as
            // given, even when they disagree with each other.
            ParameterName = parameterName;
            Description = description;
            Length = length;
            Value = value;
            ValueNote = valueNote;
            MinValueHex = minValueHex;
            MaxValueHex = maxValueHex;
            Settable = settable;
            LittleEndianTransport = littleEndianTransport;
            OmittedFromTransport = omitFromTransport;
            this.DataEntryMode = dataEntryMode;
            IsVendorDefinedValue = isVendorDefinedValue;
        }

        /// <summary>
        /// The named form the BT packet info classes use; isDataField marks a field sent little endian.
        /// </summary>
        public PacketFieldInfo(string fieldName, int valueBitLength, string value, string description = "", string valueName = "",
                string minimum = "", string maximum = "", bool isSettable = true, bool isDataField = false)
            : this(fieldName, description, valueBitLength, value, valueName, minimum, maximum, isSettable, isDataField) { }

        /// <summary>
        /// Returns a copy of this packet field
        /// </summary>
        public PacketFieldInfo DeepCopy() {
            // Passes every field through the constructor. The strings are immutable, so sharing
            // them between the source and the copy is enough. A field added later must also be
            // added here and to the constructor, or copies will lose it.
            return new PacketFieldInfo(ParameterName, Description,
                Length, Value, ValueNote, MinValueHex, MaxValueHex, Settable,
                LittleEndianTransport, OmittedFromTransport, DataEntryMode, IsVendorDefinedValue);
        }
    }
}
