/*
 * Two input records whose public properties each carry an Order number.
 * CommandObjectParser.GetSortedListFromCommandObject sorts properties by these numbers, so the
 * Order values, not the declaration order, fix their sequence.
 */
namespace RALNOZA.QRCT.Tuner
{
    internal class SetAllTunerPropertiesInfoIn
    {
        [Order(1)]
        public ushort version { get; set; }
        [Order(2)]
        public byte updateType { get; set; }
    }
    internal class SetTunerPropertiesInfoIn
    {
        [Order(1)]
        public ushort version { get; set; }
        [Order(2)]
        public byte antNum { get; set; }
        [Order(3)]
        public byte updateType { get; set; }
        [Order(4)]
        public byte tuneCodeSize { get; set; }
        /// <summary>
        /// The tune code is held as eight separate byte properties with Order 5 to 12, not as an
        /// array, so each byte has its own Order slot.
        /// </summary>
        [Order(5)]
        public byte tuneCodeByte0 { get; set; }
        [Order(6)]
        public byte tuneCodeByte1 { get; set; }
        [Order(7)]
        public byte tuneCodeByte2 { get; set; }
        [Order(8)]
        public byte tuneCodeByte3 { get; set; }
        [Order(9)]
        public byte tuneCodeByte4 { get; set; }
        [Order(10)]
        public byte tuneCodeByte5 { get; set; }
        [Order(11)]
        public byte tuneCodeByte6 { get; set; }
        [Order(12)]
        public byte tuneCodeByte7 { get; set; }


        [Order(13)]
        public byte impdanceScenario { get; set; }
        [Order(14)]
        public byte apertureScenario { get; set; }

        [Order(15)]
        public byte maatMode { get; set; }
        [Order(16)]
        public byte atScenario { get; set; }

    }
}
