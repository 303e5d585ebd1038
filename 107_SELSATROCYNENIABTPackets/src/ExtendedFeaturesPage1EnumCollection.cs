/*
 * Holds four host-side support flags as SupportBitEnum values, each a plain get/set property over
 * a private backing field, with no validation or conversion.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// No constructor or initialiser sets the fields, so each property starts at
    /// default(SupportBitEnum) and changes only through its setter.
    /// </summary>
    public class ExtendedFeaturesPage1EnumCollection
    {
        private SupportBitEnum _SecureSimplePairingHostSupport;
        private SupportBitEnum _LeSupportedHost;
        private SupportBitEnum _SimultaneousLeAndBrEdrToSameDeviceCapableHost;
        private SupportBitEnum _SecureConnectionsHostSupport;

        public SupportBitEnum SecureSimplePairingHostSupport { get => _SecureSimplePairingHostSupport; set => _SecureSimplePairingHostSupport = value; }
        public SupportBitEnum LeSupportedHost { get => _LeSupportedHost; set => _LeSupportedHost = value; }
        public SupportBitEnum SimultaneousLeAndBrEdrToSameDeviceCapableHost { get => _SimultaneousLeAndBrEdrToSameDeviceCapableHost; set => _SimultaneousLeAndBrEdrToSameDeviceCapableHost = value; }
        public SupportBitEnum SecureConnectionsHostSupport { get => _SecureConnectionsHostSupport; set => _SecureConnectionsHostSupport = value; }
    }
}
