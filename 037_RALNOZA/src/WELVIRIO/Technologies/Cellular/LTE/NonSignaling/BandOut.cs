/*
 * Holds a minimum and maximum unsigned value, tagged Order(1) and Order(2) so Min ranks first and
 * Max second.
 */
using RALNOZA.QRCT.Technologies.Modem_Shared.MultiTech;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.Messages;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.Technologies.Cellular.Controls;

using RALNOZA.QRCT.ModuleLib.Constants;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling
{
    /// <summary>
    /// Nothing here checks that Min does not exceed Max. A new instance has both at 0.
    /// </summary>
    internal class BandOut
    {
        [Order(1)]
        public uint Min
        {
            get;
            set;
        }
        [Order(2)]
        public uint Max
        {
            get;
            set;
        }
    }
}
