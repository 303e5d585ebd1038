/*
 * Defines a packed 12-byte record with a 32-bit property type at offset 0 and a 64-bit value at
 * offset 4.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common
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
