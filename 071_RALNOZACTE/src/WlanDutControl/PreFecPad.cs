/*
 * Pre-FEC padding factors one to four, with AUTO at 0xff.
 */
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public enum PreFecPad
    {
        Pad1 = 0x1,
        Pad2 = 0x2,
        Pad3 = 0x3,
        Pad4 = 0x4,
        AUTO = 0xff
    }
}
