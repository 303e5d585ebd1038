using RALNOZA.WELVIRIO.Technologies.Modem_Shared.MultiTech;
using RALNOZA.WELVIRIO.ModuleLib.MessageBus;
using RALNOZA.WELVIRIO.ModuleLib.Messages.Panel;
using RALNOZA.WELVIRIO.ModuleLib.Messages;
using RALNOZA.WELVIRIO.ModuleLib.Interfaces;
using RALNOZA.WELVIRIO.Technologies.Cellular.Common;
using RALNOZA.WELVIRIO.ModuleLib;
using RALNOZA.WELVIRIO.Technologies.Cellular.Controls;

using RALNOZA.WELVIRIO.ModuleLib.ModuleManager;
using RALNOZA.WELVIRIO.ModuleLib.Constants;
using System.Windows.Controls;

namespace RALNOZA.WELVIRIO.Technologies.Cellular.LTE.NonSignaling
{
    /// <summary>
    /// A band range with unsigned bounds. Nothing here checks that Min is not greater than Max.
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
