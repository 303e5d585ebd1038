using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using RALNOZA.QRCT.ModuleLib.Targets;
using QrctModules.Tests;
using Xunit;

namespace WLAN.Tests
{
    [Collection("phone")]
    public class WlanTests : IDisposable
    {
        static readonly Assembly Module = Assembly.Load("ModuleWLAN");
        static readonly Type Command = Module.GetType("RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand", true);

        public WlanTests()
        {
            Kit.ConnectPhone();
            // What the QRCT application's TargetController holds once it has loaded QMCCInterfaceLib
            // (its loader names WPF's MessageBox, which Mono lacks): the phone as the MSM/MDM target.
            var controller = (TargetController)FormatterServices.GetUninitializedObject(typeof(TargetController));
            typeof(TargetController).GetProperty("MSMMDMTarget").SetValue(controller, Kit.Phone);
            typeof(TargetFactory).GetField("m_targetController", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, controller);
            typeof(TargetFactory).GetField("m_targetFactory", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, FormatterServices.GetUninitializedObject(typeof(TargetFactory)));
        }

        public void Dispose() { Kit.Phone.DisconnectAllServers(); }

        // The module's TLV command builder (WlanCommand), as the TX, RX report and MAC pages call it.
        static object Wlan(string method, params object[] args)
        {
            string log = "";
            var all = args.Concat(new object[] { log }).ToArray();
            try { return Command.GetMethod(method).Invoke(null, all); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        [Fact]
        public void ModuleOffersTheChipPanels()
        {
            var module = Kit.ScanModule(Module);
            Assert.Equal("WLAN", module.Item1);
            Assert.Contains(Tuple.Create("TX", "AUTO_DETECT_TX"), module.Item2);
            Assert.Contains(Tuple.Create("GOLDEN BIN GEN.", "GOLDEN_BIN_GEN"), module.Item2);
        }

        [Fact]
        public void TxStopReportsThePacketsAndGainsOfTheTransmission()
        {
            // The TX page's start (command 1) and the TX report page's stop (SET_TX_STOP) with its report.
            Wlan("AddTLVCreate", (byte)1);
            Wlan("AddTLVParam", "numPackets", "500");
            Wlan("AddTLVParam", "gainIdx", "12");
            Wlan("AddTLVParam", "dacGain", "-3");
            Assert.Equal((byte)1, Wlan("AddTLVComplete"));
            Wlan("AddTLV2Create", (byte)2);
            Wlan("AddTLV2Param", "stopTx", "1");
            Assert.Equal((byte)1, Wlan("AddTLV2Complete"));

            Assert.Equal("500", Wlan("GetTLV2RspParam", "goodPackets"));
            Assert.Equal("12", Wlan("GetTLVRspParam", "gainIdx"));
            Assert.Equal("-3", Wlan("GetTLVRspParam", "dacGain"));
        }

        [Fact]
        public void MacWrittenToNvMemoryReadsBack()
        {
            // MAC_OTP_Settings: action 6 writes the NVMEM_MAC block, action 7 reads it.
            Wlan("AddTLVCreate", (byte)16);
            Wlan("AddTLVParam", "NVMEM_actions", "6");
            Wlan("AddTLVParamBlock", "NVMEM_MAC", new byte[] { 0x00, 0x03, 0x7F, 0x12, 0x34, 0x56 }, 6);
            Assert.Equal((byte)1, Wlan("AddTLVComplete"));
            Wlan("AddTLVCreate", (byte)16);
            Wlan("AddTLVParam", "NVMEM_actions", "7");
            Wlan("AddTLVComplete");

            Assert.Equal("00:03:7F:12:34:56", Wlan("GetTLVRspParam", "NVMEM_MAC"));
        }

        [Fact]
        public void LegacyChipKeepsAMacPerLocationAndTheOtpMac()
        {
            // MAC_OTP_Settings_AR6004, through the access point target the module library loads.
            var accessPoint = new RALNOZA.QRCT.QMCCInterfaceLib.Targets.AccessPoint();
            byte[] mac;
            string[] otp;
            Assert.Equal(1, accessPoint.Set_MAC_Pritebex(new byte[] { 0, 3, 127, 1, 2, 3 }, 2));
            Assert.Equal(1, accessPoint.Set_OTP_MAC_Pritebex(new byte[] { 0, 3, 127, 9, 8, 255 }));

            Assert.Equal(1, accessPoint.Get_MAC_Pritebex(2, out mac));
            Assert.Equal(new byte[] { 0, 3, 127, 1, 2, 3 }, mac);
            Assert.Equal(0, accessPoint.Get_MAC_Pritebex(8, out mac));
            Assert.Equal(1, accessPoint.Read_OTP_Pritebex(3, 3, out otp));
            Assert.Equal(new[] { "09", "08", "FF", null, null, null, null, null }, otp);
        }

        [Fact]
        public void ClpcOnlyPhyKeepsTheChannelsOfItsUnitFiles()
        {
            // Golden bin generation: a PHY whose NV has CLPC channels but no OLPC ones; each unit
            // file's calFreqPier list is stored and counted for the PLUT, SCPC and XML passes.
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            File.WriteAllText(Path.Combine(dir, "unit1.bin"), "");
            var gen = Activator.CreateInstance(Module.GetType("RALNOZA.QRCT.Technologies.WLAN.Controls.GoldenBinGen.GenGoldenBin", true), 10, 10, 1, 1);
            var clpc = (Array)gen.GetType().GetField("CLPC").GetValue(gen);
            var phy0 = clpc.GetValue(0);
            phy0.GetType().GetField("channNums").SetValue(phy0, 2);
            clpc.SetValue(phy0, 0);
            Func<string, object[], object> call = (name, args) => gen.GetType().GetMethod(name).Invoke(gen, args);

            call("MsgLogSet", new object[] { true, Path.Combine(dir, "golden.log"), false });
            Assert.Equal(1, call("GetBinFileList", new object[] { dir, "bin" }));
            Assert.Equal(true, call("SetCalFreqPier", new object[] { 0, 0, 36u, 0 }));
            Assert.Equal(true, call("SetCalFreqPier", new object[] { 0, 1, 40u, 0 }));
            Assert.Equal(2, call("GetNumOfFreqPier", new object[] { 0, 0 }));
            Assert.Equal(true, call("FreqPierCheck", new object[] { 40u, 0 }));
            call("MsgLogOff", new object[0]);
            Directory.Delete(dir, true);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        public void AParameterWithoutValueIsRefusedBeforeSending(string value)
        {
            Wlan("AddTLVCreate", (byte)1);
            var error = Assert.ThrowsAny<Exception>(() => Wlan("AddTLVParam", "channel", value));
            Assert.Equal("WLANTestInputException", error.GetType().Name);
            Assert.Equal("channel: value cannot be null !", error.Message);
        }

        [Fact]
        public void AResponseKeyTheCommandDidNotAnswerGivesNothing()
        {
            Wlan("AddTLVCreate", (byte)16);
            Wlan("AddTLVParam", "NVMEM_actions", "6");
            Wlan("AddTLVComplete");
            Assert.Equal("", Wlan("GetTLVRspParam", "NVMEM_MAC"));
        }
    }
}
