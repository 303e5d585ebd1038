/*
 * Packed 12-byte pair holding a 32-bit property type and a 64-bit value placed at offset 4.
 */
using System.Runtime.InteropServices;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.MultiTech
{
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct PropertySet
    {
        [FieldOffset(0)]
        public uint PropType;

        [FieldOffset(4)]
        public long PropValue;
    }
}
