using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Constants;
using System.Windows.Controls;
using System.Windows;//FOR RESOURCE BINDING
using System.Runtime.InteropServices;
using System.Windows.Data;//FOR BINDING
using System.Windows.Forms;
using System.Windows.Media.Effects;
using Microsoft.Win32;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.WPF.Controls;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;


namespace RALNOZA.QRCT.Technologies.WLAN.Controls.Common
{
    #region PropertySet

    /// <summary>
    /// PropType fills bytes 0 to 3 and PropValue begins at offset 8. Any added field needs its own
    /// explicit offset.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct PropertySet
    {
        [FieldOffset(0)]
        public uint PropType;
        [FieldOffset(8)]
        public string PropValue;
    }
    #endregion PropertySet
}
