using System;
using System.Reflection;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.QMCCInterfaceLib.PhoneConnection;
using QrctModules.Tests;
using Xunit;

namespace FM.Tests
{
    [Collection("phone")]
    public class FmTests : IDisposable
    {
        static readonly Assembly Module = Assembly.Load("ModuleFM");
        const string Ns = "RALNOZA.QRCT.Technologies.FM.";
        // The target the module library loads for IQDL, through which FMQRCTBase.CallAPI sends.
        readonly IQDL target = new QDL();

        public FmTests() { Kit.ConnectPhone(); }

        public void Dispose() { Kit.Phone.DisconnectAllServers(); }

        string Send(string api, object input, object output)
        {
            string sent = "", received = "";
            target.CallAPI(api, ref sent, ref received, Kit.Sorted(Module, Ns + "Common.CommandObjectParser", input), input, Kit.Sorted(Module, Ns + "Common.CommandObjectParser", output), output);
            return sent;
        }

        [Fact]
        public void ModuleOffersTheFmScreen()
        {
            var module = Kit.ScanModule(Module);
            Assert.Equal("FM", module.Item1);
            Assert.Equal(Tuple.Create("FM", "FMMain"), Assert.Single(module.Item2));
        }

        [Fact]
        public void StationParametersShowTheTunedStationAndMuteMode()
        {
            string sent = Send("QLIB_FTM_FM_RX_SET_STATION", Kit.Options(Module, Ns + "SetStationOptions", "StationFrequency", 98100L), null);
            Send("QLIB_FTM_FM_RX_SET_MUTE_MODE", Kit.Options(Module, Ns + "SetMuteModeOptionsLegacy", "MuteMode", (byte)3), null);
            // Order 4 is not used: the reply's sixth value is the mute mode.
            object station = Kit.Options(Module, Ns + "GetStationParamsLegacyOptions");
            Send("QLIB_FTM_FM_RX_GET_STATION_PARAMETERS", null, station);

            Assert.Equal("QLIB_FTM_FM_RX_SET_STATION(98100 )", sent);
            Assert.Equal(98100UL, Kit.Get(station, "StationFreq"));
            Assert.Equal((byte)1, Kit.Get(station, "ServiceAvailable"));
            Assert.Equal((byte)3, Kit.Get(station, "MuteMode"));
        }
    }
}
