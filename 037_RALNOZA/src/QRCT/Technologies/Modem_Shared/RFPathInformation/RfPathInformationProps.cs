/*
 * Packed 5-byte layout of technology, a 16-bit band at offset 1, sub-band and packet version, with
 * no padding between fields.
 */
using System.Xml.XPath;
using System.Runtime.InteropServices;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.RFPathInformation
{
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    struct RfPathInformationProps
    {
        [FieldOffset(0)]
        public byte Technology;

        [FieldOffset(1)]
        public ushort Band;

        [FieldOffset(3)]
        public byte SubBand;

        [FieldOffset(4)]
        public byte PacketVersion;
    }
}
