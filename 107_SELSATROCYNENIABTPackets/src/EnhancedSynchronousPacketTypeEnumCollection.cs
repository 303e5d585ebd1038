
/*
 * Declares a plain container for ten packet type flags, each stored as an AssertBitEnum behind a
 * property with no checks.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// This class only holds values and does no conversion to or from a numeric field. Each
    /// property keeps the default AssertBitEnum until it is set.
    /// </summary>
    public class EnhancedSynchronousPacketTypeEnumCollection
    {
        private AssertBitEnum _Hv1MayBeUsed;
        public AssertBitEnum Hv1MayBeUsed
        {
            get { return _Hv1MayBeUsed; }
            set { _Hv1MayBeUsed = value; }
        }
        private AssertBitEnum _Hv2MayBeUsed;
        public AssertBitEnum Hv2MayBeUsed
        {
            get { return _Hv2MayBeUsed; }
            set { _Hv2MayBeUsed = value; }
        }
        private AssertBitEnum _Hv3MayBeUsed;
        public AssertBitEnum Hv3MayBeUsed
        {
            get { return _Hv3MayBeUsed; }
            set { _Hv3MayBeUsed = value; }
        }
        private AssertBitEnum _Ev3MayBeUsed;
        public AssertBitEnum Ev3MayBeUsed
        {
            get { return _Ev3MayBeUsed; }
            set { _Ev3MayBeUsed = value; }
        }
        private AssertBitEnum _Ev4MayBeUsed;
        public AssertBitEnum Ev4MayBeUsed
        {
            get { return _Ev4MayBeUsed; }
            set { _Ev4MayBeUsed = value; }
        }
        private AssertBitEnum _Ev5MayBeUsed;
        public AssertBitEnum Ev5MayBeUsed
        {
            get { return _Ev5MayBeUsed; }
            set { _Ev5MayBeUsed = value; }
        }
        /// <summary>
        /// From here on, the names state that a packet type shall not be used, which is the reverse
        /// sense of the six properties above, even though all ten share the same AssertBitEnum
        /// type.
        /// </summary>
        private AssertBitEnum _TwoEv3ShallNotBeUsed;
        public AssertBitEnum TwoEv3ShallNotBeUsed
        {
            get { return _TwoEv3ShallNotBeUsed; }
            set { _TwoEv3ShallNotBeUsed = value; }
        }
        private AssertBitEnum _ThreeEv3ShallNotBeUsed;
        public AssertBitEnum ThreeEv3ShallNotBeUsed
        {
            get { return _ThreeEv3ShallNotBeUsed; }
            set { _ThreeEv3ShallNotBeUsed = value; }
        }
        private AssertBitEnum _TwoEv5ShallNotBeUsed;
        public AssertBitEnum TwoEv5ShallNotBeUsed
        {
            get { return _TwoEv5ShallNotBeUsed; }
            set { _TwoEv5ShallNotBeUsed = value; }
        }
        private AssertBitEnum _ThreeEv5ShallNotBeUsed;
        public AssertBitEnum ThreeEv5ShallNotBeUsed
        {
            get { return _ThreeEv5ShallNotBeUsed; }
            set { _ThreeEv5ShallNotBeUsed = value; }
        }
    }
}
