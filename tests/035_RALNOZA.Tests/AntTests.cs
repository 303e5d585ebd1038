using System;
using System.Reflection;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.QMCCInterfaceLib.PhoneConnection;
using QrctModules.Tests;
using Xunit;

namespace ANT.Tests
{
    [Collection("phone")]
    public class AntTests : IDisposable
    {
        static readonly Assembly Module = Assembly.Load("ModuleANT");
        const string Ns = "RALNOZA.QRCT.Technologies.ANT.";
        // The target the module library loads for IQDL, through which ANTQRCTBase.CallAPI sends.
        readonly IQDL target = new QDL();

        public AntTests() { Kit.ConnectPhone(); }

        public void Dispose() { Kit.Phone.DisconnectAllServers(); }

        string Send(string api, object input, object output)
        {
            string sent = "", received = "";
            target.CallAPI(api, ref sent, ref received, Kit.Sorted(Module, Ns + "Common.CommandObjectParser", input), input, Kit.Sorted(Module, Ns + "Common.CommandObjectParser", output), output);
            return sent;
        }

        [Fact]
        public void ModuleOffersTheAntScreen()
        {
            var module = Kit.ScanModule(Module);
            Assert.Equal("ANT", module.Item1);
            Assert.Equal(Tuple.Create("ANT", "ANTMain"), Assert.Single(module.Item2));
        }

        [Fact]
        public void TransmitTestSendsItsOptionsInOrderAndStatusCountsThePackets()
        {
            object tx = Kit.Options(Module, Ns + "ANTTransmitTestOptions", "FrequencyOffset", 2, "PowerLevel", 3, "NoOfPacket", 250, "Playload0", (short)0xA5);
            object status = Kit.Options(Module, Ns + "ANTTransmitterTestResultStatus");

            string sent = Send("QLIB_FTM_ANT_TX_TEST", tx, null);
            Send("QLIB_FTM_ANT_TX_TEST_STATUS", null, status);

            Assert.Equal("QLIB_FTM_ANT_TX_TEST(2, 3, 0, 250, 0, 0, 0, 165, 0, 0, 0, 0, 0, 0, 0 )", sent);
            Assert.Equal((short)250, Kit.Get(status, "PktsTransmitted"));
            Assert.Equal((short)0, Kit.Get(status, "TestStatus"));
        }

        [Fact]
        public void ReceiveStatusReportsThePacketsOfTheTestUntilReset()
        {
            object status = Kit.Options(Module, Ns + "ANTReceiveResultStatus");
            Send("QLIB_FTM_ANT_RX_TEST", Kit.Options(Module, Ns + "ANTReceiverTestOptions", "NoofPackets", 1000), null);
            Send("QLIB_FTM_ANT_RX_TEST_STATUS", null, status);
            Assert.Equal((short)1000, Kit.Get(status, "PktsReceived"));

            Send("QLIB_FTM_ANT_Reset_Test", null, null);
            Send("QLIB_FTM_ANT_RX_TEST_STATUS", null, status);
            Assert.Equal((short)0, Kit.Get(status, "PktsReceived"));
        }
    }
}
