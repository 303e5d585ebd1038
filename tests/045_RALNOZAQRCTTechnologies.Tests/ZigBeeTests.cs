using System;
using System.Reflection;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.QMCCInterfaceLib.PhoneConnection;
using QrctModules.Tests;
using Xunit;

namespace ZigBee.Tests
{
    [Collection("phone")]
    public class ZigBeeTests : IDisposable
    {
        static readonly Assembly Module = Assembly.Load("ModuleZigBee15p4");
        const string Ns = "RALNOZA.QRCT.Technologies.ZigBee15p4.";
        // The target the module library loads for IQDL, through which ZigBee15p4QRCTBase.CallAPI sends.
        readonly IQDL target = new QDL();

        public ZigBeeTests() { Kit.ConnectPhone(); }

        public void Dispose() { Kit.Phone.DisconnectAllServers(); }

        string Send(string api, object input, object output)
        {
            string sent = "", received = "";
            target.CallAPI(api, ref sent, ref received, Kit.Sorted(Module, Ns + "Common.CommandObjectParser", input), input, Kit.Sorted(Module, Ns + "Common.CommandObjectParser", output), output);
            return sent;
        }

        [Fact]
        public void ModuleOffersTheZigBeeScreen()
        {
            var module = Kit.ScanModule(Module);
            Assert.Equal("ZigBee15p4", module.Item1);
            Assert.Equal(Tuple.Create("ZigBee 15.4", "ZigBee15p4Main"), Assert.Single(module.Item2));
        }

        [Fact]
        public void ReceiveStatisticsComeOnlyWhileAReceiveTestRuns()
        {
            object rx = Kit.Options(Module, Ns + "RxDUTOptions", "Flags", (byte)2, "ReceiveMode", (byte)1, "ReceiveChannel", (byte)15, "PayloadLength", (ushort)127, "PacketType", (byte)0);
            object stats = Kit.Options(Module, Ns + "RxStats_OutParams");

            Assert.Equal("DUT_RX_TEST(2, 1, 15, 127, 0 )", Send("DUT_RX_TEST", rx, null));
            Send("DUT_RX_STATS", null, stats);
            Assert.Equal(0UL, Kit.Get(stats, "PacketsReceived"));

            Send("DUT_TEST_OFF", null, null);
            Assert.Throws<Exception>(() => Send("DUT_RX_STATS", null, stats));
        }
    }
}
