using System;
using System.Linq;
using System.Reflection;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using QrctModules.Tests;
using Xunit;

namespace MMI.Tests
{
    [Collection("phone")]
    public class MmiTests : IDisposable
    {
        static readonly Assembly Module = Assembly.Load("ModuleMMI");
        const string Ns = "RALNOZA.QRCT.Technologies.MMI.";
        // The target the module library loads for IMSMMDM, through which the FFBM screen sends.
        readonly IMSMMDM target = Kit.Phone;

        public MmiTests() { Kit.ConnectPhone(); }

        public void Dispose() { Kit.Phone.DisconnectAllServers(); }

        string Send(string api, object input, object output)
        {
            string sent = "", received = "";
            Assert.Equal(1, target.CallAPI(api, ref sent, ref received, Kit.Sorted(Module, Ns + "Common.CommandObjectParser", input), input, Kit.Sorted(Module, Ns + "Common.CommandObjectParser", output), output, false, false, false));
            return sent;
        }

        [Fact]
        public void ModuleOffersTheFfbmAndFtmApScreens()
        {
            var module = Kit.ScanModule(Module);
            Assert.Equal(new[] { "ffbm", "ftm_ap" }, module.Item2.Select(s => s.Item2));
        }

        [Fact]
        public void SetModeChoosesTheNextBootModeThatGetModeReports()
        {
            object setIn = Kit.Options(Module, Ns + "Controls.Common.SetModeIn", "nBootMode", (byte)1, "nSubBootMode", (byte)1);
            object setOut = Kit.Options(Module, Ns + "Controls.Common.SetModeOut");
            Assert.Equal("SetMode(1, 1 )", Send("SetMode", setIn, setOut));

            object mode = Kit.Options(Module, Ns + "Controls.Common.GetModeOut");
            Send("GetMode", null, mode);
            Assert.Equal((ushort)0, Kit.Get(setOut, "uSetModeErrorCode"));
            Assert.Equal((byte)0, Kit.Get(mode, "cGetModeCurtMode"));
            Assert.Equal((byte)1, Kit.Get(mode, "cGetModeNextMode"));
            Assert.Equal((byte)1, Kit.Get(mode, "cGetModeNextSubMode"));
        }
    }
}
