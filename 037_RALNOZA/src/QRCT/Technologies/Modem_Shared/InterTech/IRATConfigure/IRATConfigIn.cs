/*
 * Holds the inputs of an IRAT configure command: a property count and a packed property byte
 * array.
 */
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.IRATConfigure
{
    /// <summary>
    /// This part is for the configure method
    /// </summary>
    class IRATConfigIn
    {
        [Order(1)]
        public uint NumProperties { get; set; }

        /// <summary>
        /// Order(2) places the bytes after the count; the count is not derived from the array, so
        /// callers must set both.
        /// </summary>
        [Order(2)]
        public byte[] Properties { get; set; }
    }
}
