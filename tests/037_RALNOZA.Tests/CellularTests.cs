using System;
using System.Reflection;
using System.Runtime.Serialization;
using RALNOZA.QRCT.ModuleLib.Targets;
using QrctModules.Tests;
using Xunit;

namespace Cellular.Tests
{
    [Collection("phone")]
    public class CellularTests : IDisposable
    {
        static readonly Assembly Module = Assembly.Load("ModuleCellular");
        const string Ns = "RALNOZA.QRCT.Technologies.";
        const string Parser = Ns + "Cellular.Common.CommandObjectParser";

        public CellularTests()
        {
            Kit.ConnectPhone();
            // What the QRCT application's TargetController holds once it has loaded QMCCInterfaceLib:
            // the phone as the MSM/MDM target, which the panels and their helpers call.
            var controller = (TargetController)FormatterServices.GetUninitializedObject(typeof(TargetController));
            typeof(TargetController).GetProperty("MSMMDMTarget").SetValue(controller, Kit.Phone);
            typeof(TargetFactory).GetField("m_targetController", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, controller);
            typeof(TargetFactory).GetField("m_targetFactory", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, FormatterServices.GetUninitializedObject(typeof(TargetFactory)));
            Send("LTE_NS_DISABLE", null, Out("LTE.NonSignaling.ToggleNSModeOut"));
        }

        public void Dispose() { Kit.Phone.DisconnectAllServers(); }

        static object In(string type, params object[] values) { return Kit.Options(Module, Ns + "Cellular." + type, values); }

        /// <summary>A reply object as the panels bind it: created, then reset by its Init.</summary>
        static object Out(string type)
        {
            var output = Kit.Options(Module, Ns + "Cellular." + type);
            var init = output.GetType().GetMethod("Init", Type.EmptyTypes);
            if (init != null) init.Invoke(output, null);
            return output;
        }

        /// <summary>A panel's command (its button's Tag) with its fields in the module's order, as the panels send it; the request log.</summary>
        static string Send(string command, object input, object output, byte status = 1)
        {
            string sent = "", received = "";
            Assert.Equal(status, TargetFactory.Target.MSMMDMTarget.CallAPI(command, ref sent, ref received,
                Kit.Sorted(Module, Parser, input), input, Kit.Sorted(Module, Parser, output), output));
            return sent;
        }

        static object Call(object target, string method, params object[] args)
        {
            try { return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Array.ConvertAll(args, a => a.GetType()), null).Invoke(target, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        [Fact]
        public void ModuleOffersTheCellularPanels()
        {
            var module = Kit.ScanModule(Module);
            Assert.Equal("Cellular", module.Item1);
            Assert.Contains(Tuple.Create("LTE Non-Signaling", "LTENonSignalingUserControl"), module.Item2);
            Assert.Contains(Tuple.Create("Frequency Helper Tool", "HelperTool"), module.Item2);
            Assert.Contains(Tuple.Create("CDMA RF Test Sub 0", "CDMARFTestSub0UserControl"), module.Item2);
            Assert.Contains(Tuple.Create("WCDMA RF Verify (Legacy)", "WCDMARFVerificationUserControl"), module.Item2);
        }

        [Fact]
        public void LteNonSignalingCallComesUpAndReportsTheBlerOfTheMeasuredBlocks()
        {
            Send("LTE_NS_ENABLE", null, Out("LTE.NonSignaling.ToggleNSModeOut"));
            var acquired = Out("LTE.NonSignaling.AcquireDLSignalOut");
            Assert.Equal("LTE_NS_ACQUIRE_DL_SIGNAL(0, 300 )", Send("LTE_NS_ACQUIRE_DL_SIGNAL", In("LTE.NonSignaling.AcquireDLSignalIn", "Band", (byte)0, "DlChannel", 300u), acquired));
            var dataPath = Out("LTE.NonSignaling.StartDataPathOut");
            Send("LTE_NS_START_DATA_PATH", In("LTE.NonSignaling.StartDataPathIn", "CRNTI", (ushort)14, "DlLcid", (byte)1, "UlLcid", (byte)2), dataPath);
            var call = Out("LTE.NonSignaling.LTECallStatusOut");
            Send("LTE_NS_IS_CALL_UP", null, call);
            var throughput = Out("LTE.NonSignaling.ThroughputOut");
            Send("LTE_NS_MEASURE_THROUGHPUT", In("LTE.NonSignaling.ThroughputIn"), throughput);
            var bler = Out("LTE.NonSignaling.BLEROut");
            Send("LTE_NS_GET_BLER", null, bler);

            Assert.Equal("ACQUIRED", Kit.Get(acquired, "Status"));
            Assert.Equal("CONNECTED", Kit.Get(dataPath, "Status"));
            Assert.Equal("CALL UP", Kit.Get(call, "Status"));
            Assert.Equal(10u, Kit.Get(throughput, "Throughput"));   // the panel's default: 100 blocks in 10 s
            Assert.Equal(100u, Kit.Get(bler, "BlocksReceived"));
            Assert.Equal(0.0, Kit.Get(bler, "BLER"));
        }

        [Fact]
        public void ChannelHelperGivesTheUplinkChannelAndFrequenciesOfAnLteAcquisition()
        {
            // What the LTE panel shows after acquiring band 1 (index 0), DL EARFCN 300.
            var helper = Activator.CreateInstance(Module.GetType(Ns + "Cellular.Common.ChannelHelper", true), true);
            var ul = (uint)Call(helper, "CalculateULChannel", "0", 300u, 3u);
            var freq = Out("Common.FreqOut");
            Call(helper, "ConvertChannelToFrequency", 3, "0", (object)ul, freq);

            Assert.Equal(18300u, ul);
            Assert.Equal(2140.0, (double)Kit.Get(freq, "DlFreq"), 6);
            Assert.Equal(1950.0, (double)Kit.Get(freq, "UlFreq"), 6);
        }

        [Fact]
        public void HelperToolComputesTheFrequenciesOfAChannelOfAnRfMode()
        {
            // Helper_CalculateFrequency as the helper tool and the RF verify panels send it: WCDMA band I, UL UARFCN 9750.
            var freqIn = Kit.Options(Module, Ns + "Modem_Shared.FreqIn", "RfMode", 9, "Channel", 9750L);
            var freq = Kit.Options(Module, Ns + "Modem_Shared.FreqOut");
            Send("Helper_CalculateFrequency", freqIn, freq);
            Assert.Equal(2140.0, (double)Kit.Get(freq, "DlFreq"), 6);
            Assert.Equal(1950.0, (double)Kit.Get(freq, "UlFreq"), 6);
        }

        [Fact]
        public void SetModeIdSendsTheNumberOfTheModeOfEitherConstants()
        {
            var setMode = Activator.CreateInstance(Module.GetType(Ns + "Cellular.Common.FTMSetModeID", true));
            string request = "", response = "";
            var cellularMode = (Enum)Enum.Parse(Module.GetType(Ns + "Cellular.Constants+QMSL_FTM_MODE_ID", true), "WCDMA_RX1");
            var args = new object[] { cellularMode, request, response };
            var method = setMode.GetType().GetMethod("SetModeID");
            Assert.Equal((byte)1, method.Invoke(setMode, args));
            Assert.Equal("QLIB_FTM_SET_MODE_ID(21 )", args[1]);
        }

        [Fact]
        public void SendSyncReturnsThePhonesReplyToTheTypedPacket()
        {
            var request = Kit.Options(Module, Ns + "Cellular.Controls.RFTest.SendSync.SendSyncIn", "TimeOut", 1000UL, "ReqPkt", "75 11 2 0");
            var reply = Out("Controls.RFTest.SendSync.SendSyncOut");
            Send("QLIB_SendSync_String", request, reply);
            Assert.Equal("75 11 2 0", Kit.Get(reply, "RspPkt"));
        }

        [Theory]
        [InlineData("LTE_NS_ACQUIRE_DL_SIGNAL", false)]   // not enabled
        [InlineData("LTE_NS_START_DATA_PATH", true)]      // enabled, no DL signal acquired
        [InlineData("LTE_NS_GET_BLER", true)]             // no call up
        public void AnLteCommandOutOfTheCallOrderFailsAndLeavesItsStatus(string command, bool enabled)
        {
            if (enabled) Send("LTE_NS_ENABLE", null, Out("LTE.NonSignaling.ToggleNSModeOut"));
            var input = command == "LTE_NS_ACQUIRE_DL_SIGNAL" ? In("LTE.NonSignaling.AcquireDLSignalIn", "DlChannel", 300u)
                : command == "LTE_NS_START_DATA_PATH" ? In("LTE.NonSignaling.StartDataPathIn") : null;
            var output = Out("LTE.NonSignaling.BLEROut");
            Send(command, input, output, status: 0);
            Assert.Equal("---", Kit.Get(output, "Status"));
        }

        [Fact]
        public void EnhancedDataPathSendsTheDataPathFieldsThenTheRxChains()
        {
            var enh = In("LTE.NonSignaling.StartDataPathENHIn", "CRNTI", (ushort)43690, "NWSigValue", (ushort)1, "UeMaxTxPowerLimit", (byte)23, "DlLcid", (byte)2, "UlLcid", (byte)3, "NumberofRxchains", (byte)4);
            Send("LTE_NS_ENABLE", null, Out("LTE.NonSignaling.ToggleNSModeOut"));
            Send("LTE_NS_ACQUIRE_DL_SIGNAL", In("LTE.NonSignaling.AcquireDLSignalIn", "DlChannel", 300u), Out("LTE.NonSignaling.AcquireDLSignalOut"));
            Assert.Equal("LTE_NS_START_DATA_PATH_ENH(43690, 1, 23, 2, 3, 4 )", Send("LTE_NS_START_DATA_PATH_ENH", enh, Out("LTE.NonSignaling.StartDataPathENHOut")));
        }

        [Theory]
        [InlineData(2, "1", 62, 947.4, 902.4)]          // EGSM 900
        [InlineData(2, "3", 600, 1822.8, 1727.8)]       // DCS 1800
        [InlineData(0, "0", 283, 878.49, 833.49)]       // CDMA band class 0
        public void ChannelHelperConvertsGsmAndCdmaChannels(int technology, string band, int channel, double dl, double ul)
        {
            var helper = Activator.CreateInstance(Module.GetType(Ns + "Cellular.Common.ChannelHelper", true), true);
            var freq = Out("Common.FreqOut");
            var tech = Enum.ToObject(Module.GetType(Ns + "Cellular.Constants+Technology", true), technology);
            Call(helper, "ConvertChannelToFrequency", tech, band, (object)(ushort)channel, freq, false);
            Assert.Equal(dl, (double)Kit.Get(freq, "DlFreq"), 6);
            Assert.Equal(ul, (double)Kit.Get(freq, "UlFreq"), 6);
        }

        [Fact]
        public void ClearingTxMeasureResultsTellsTheScreenOfTheClearedOrfsModulationAndObw()
        {
            // A carrier's earlier results, as the Tx measure grid shows them, before the next reply clears them.
            var result = In("Controls.RFTest.TxMeasure.TxMeasurePropertiesResponse", "ORFSModulation800KHZPos", "-61", "OBW", "4480");
            var changed = new System.Collections.Generic.List<string>();
            ((System.ComponentModel.INotifyPropertyChanged)result).PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            result.GetType().GetMethod("ClearMeasVal").Invoke(result, null);
            Assert.Contains("ORFSModulation800KHZPos", changed);
            Assert.Contains("OBW", changed);
        }
    }
}
