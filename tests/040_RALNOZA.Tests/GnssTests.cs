using System;
using System.Reflection;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using QrctModules.Tests;
using Xunit;

namespace GNSS.Tests
{
    [Collection("phone")]
    public class GnssTests : IDisposable
    {
        static readonly Assembly Module = Assembly.Load("ModuleGNSS");
        const string Ns = "RALNOZA.QRCT.Technologies.GNSS.";
        // The target the module library loads for IMSMMDM, through which the GNSS screens send.
        readonly IMSMMDM target = Kit.Phone;

        public GnssTests() { Kit.ConnectPhone(); }

        public void Dispose() { Kit.Phone.DisconnectAllServers(); }

        string Send(string api, object input, object output)
        {
            string sent = "", received = "";
            Assert.Equal(1, target.CallAPI(api, ref sent, ref received, Kit.Sorted(Module, Ns + "Common.CommandObjectParser", input), input, Kit.Sorted(Module, Ns + "Common.CommandObjectParser", output), output, true, true, false));
            return sent;
        }

        [Fact]
        public void ModuleOffersTheGen8Screen()
        {
            var module = Kit.ScanModule(Module);
            Assert.Equal(Tuple.Create("GPSOne Gen8", "gpsOneGen8UserControl"), Assert.Single(module.Item2));
        }

        [Fact]
        public void NavSetConfigurationReportsTheConstellationsTheEngineNavigatesOn()
        {
            object revision = Kit.Options(Module, Ns + "Controls.common.GnssEngineRevisionOut");
            Send("QLIB_GPS_GEN8_Get_GNSS_Engine_Revision_long", null, revision);
            // GPS (0x01), Galileo (0x20) and an unknown bit 0x40, as the screen's check boxes build the mask.
            object nav = Kit.Options(Module, Ns + "Controls.common.NavSetConfigOut");
            Send("QLIB_GPS_GEN8_Nav_Set_Config", Kit.Options(Module, Ns + "Controls.common.NavSetConfigIn", "nConstellationMask", (byte)0x61), nav);

            Assert.Equal((byte)56, Kit.Get(revision, "nEngineRevision"));
            Assert.Equal((byte)0x33, Kit.Get(nav, "nSupporttedConstellationMask"));
            Assert.Equal((byte)0x21, Kit.Get(nav, "nCurrentContellationMask"));
        }
    }
}
