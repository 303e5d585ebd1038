using System;
using System.Reflection;
using System.Runtime.InteropServices;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using QrctModules.Tests;
using Xunit;

namespace Tuner.Tests
{
    [Collection("phone")]
    public class TunerTests : IDisposable
    {
        static readonly Assembly Module = Assembly.Load("ModuleTuner");
        const string Ns = "RALNOZA.QRCT.Tuner.";
        // The target the module library loads for IMSMMDM, through which the tuner screen sends.
        readonly IMSMMDM target = Kit.Phone;

        public TunerTests() { Kit.ConnectPhone(); }

        public void Dispose() { Kit.Phone.DisconnectAllServers(); }

        string Send(string api, object input, object output)
        {
            string sent = "", received = "";
            Assert.Equal(1, target.CallAPI(api, ref sent, ref received, Kit.Sorted(Module, Ns + "CommandObjectParser", input), input, Kit.Sorted(Module, Ns + "CommandObjectParser", output), output, true, false, false));
            return sent;
        }

        [Fact]
        public void ModuleOffersTheTunerPanelUnderCellular()
        {
            var module = Kit.ScanModule(Module);
            Assert.Equal("Cellular", module.Item1);
            Assert.Equal(Tuple.Create("Tuner APIs", "RF_FTM_ANT_TUNER"), Assert.Single(module.Item2));
        }

        [Fact]
        public void TunerStatusListsTheTuneCodeSetOnAnAntenna()
        {
            Send("SetTunerProperties", Kit.Options(Module, Ns + "SetTunerPropertiesInfoIn", "antNum", (byte)1, "tuneCodeSize", (byte)2,
                 "tuneCodeByte0", (byte)0x3C, "tuneCodeByte1", (byte)0x0F, "impdanceScenario", (byte)2), null);

            // As the screen asks: all 16 antennas, into a buffer of 16 status records that it parses with its own layout.
            Type recordType = Module.GetType(Ns + "GetTunerStatusInfoProperty", true), arrayType = Module.GetType(Ns + "GetTunerStatusInfoArray", true);
            object status = Kit.Options(Module, Ns + "GetTunerStatusInfoOut", "Properties", new byte[Marshal.SizeOf(recordType) * 16]);
            Send("QueryTunerStatus", Kit.Options(Module, Ns + "GetTunerStatusInfoIn", "AntNumber", (byte)16), status);
            byte[] properties = (byte[])Kit.Get(status, "Properties");
            IntPtr buffer = Marshal.AllocHGlobal(properties.Length);
            Marshal.Copy(properties, 0, buffer, properties.Length);
            object records = Marshal.PtrToStructure(buffer, arrayType);
            Marshal.FreeHGlobal(buffer);
            object antenna1 = ((Array)arrayType.GetField("TunerStatusInfoDataArray").GetValue(records)).GetValue(1);

            Assert.Equal((byte)2, Kit.Get(status, "AntCount"));
            Assert.Equal((byte)1, recordType.GetField("ant_num").GetValue(antenna1));
            Assert.Equal((byte)2, recordType.GetField("tune_code_size").GetValue(antenna1));
            Assert.Equal(new byte[] { 0x3C, 0x0F, 0, 0, 0, 0, 0, 0 }, recordType.GetField("tune_code_data").GetValue(antenna1));
            Assert.Equal((byte)2, recordType.GetField("impedance_scenario").GetValue(antenna1));
        }
    }
}
