using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using QC.QMSLPhone;
using SELSATRO.Framework;
using Xunit;

namespace SELSATRO.Framework.Tests
{
    public class TransportTests
    {
        private static ConnectionDiag OpenDiag(List<IncomingPacketData> received)
        {
            ConnectionDiag connection = new ConnectionDiag();
            connection.RegisterReceiveDataObserver(new GenericObserver<IncomingPacketData>(received.Add));
            connection.Open("COM1", LibraryModeEnum.q2k, Phone.TargetType.QLIB_TARGET_TYPE_MSM_MDM, Phone.DiagType.QLIB_DIAG_TYPE_STANDARD);
            return connection;
        }

        [Fact]
        public void Diag_FtmRequestGoesThroughThePhone_AndItsEchoComesBackWithoutWarning()
        {
            List<IncomingPacketData> received = new List<IncomingPacketData>();
            ConnectionDiag connection = OpenDiag(received);
            byte[] request = { 0x4B, 0x0B, 0x05, 0x00, 0x00, 0x00, 0x03, 0x00 };

            connection.Send(new OutgoingPacketData(request));

            Assert.True(connection.IsOpen());
            Assert.Equal(request, received.Single().bytes);
            connection.Close();
            Assert.False(connection.IsOpen());
        }

        [Fact]
        public void Diag_CommandThePhoneRefuses_GivesBadCommandAndAWarning()
        {
            List<IncomingPacketData> received = new List<IncomingPacketData>();
            ConnectionDiag connection = OpenDiag(received);

            connection.Send(new OutgoingPacketData(new byte[] { 0x7E, 0x01 }));

            Assert.Equal(new byte[] { 0x13, 0x7E, 0x01 }, received[0].bytes);
            Assert.Equal(PacketDataType.WarningMessage, received[1].type);
            connection.Close();
        }

        [Fact]
        public void Diag_AsyncLogsOfConfiguredCodes_AreDrainedByTheLogCodeNotification()
        {
            List<IncomingPacketData> received = new List<IncomingPacketData>();
            ConnectionDiag connection = OpenDiag(received);
            connection.ConfigureAsyncReceive(new ushort[] { 6571 });
            connection.Send(new OutgoingPacketData(new byte[] { 0x4B, 0x0B, 0x20, 0x00, 0xAA }));
            received.Clear();

            connection.Send(new OutgoingPacketData(PacketDataType.Notification, BitConverter.GetBytes((ushort)6571)));

            byte[] log = received.Single().bytes;
            Assert.Equal(new object[] { (byte)0x10, (ushort)6571, (byte)0xAA }, new object[] { log[0], BitConverter.ToUInt16(log, 6), log.Last() });
            connection.Close();
        }

        [Fact]
        public void Diag_OpenOnAPortWithoutPhone_FailsAndStaysClosed()
        {
            ConnectionDiag connection = new ConnectionDiag();
            Assert.ThrowsAny<Exception>(() => connection.Open("COM9", LibraryModeEnum.q2k, Phone.TargetType.QLIB_TARGET_TYPE_MSM_MDM, Phone.DiagType.QLIB_DIAG_TYPE_STANDARD));
            Assert.False(connection.IsOpen());
            Assert.Throws<Exception>(() => connection.Send(new OutgoingPacketData(new byte[] { 0x4B })));
        }

        [Fact]
        public void Diag_PortNamesComeFromThePhonesAttached()
        {
            Assert.Equal(new[] { "COM1" }, ConnectionDiag.GetPortNames(LibraryModeEnum.q2k, 4));
        }

        [Fact]
        public void Tcp_OpenToAPortNobodyListensOn_FailsAndStaysClosed()
        {
            System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            ConnectionTCP connection = new ConnectionTCP();

            Assert.ThrowsAny<Exception>(() => connection.Open("127.0.0.1", port, false, false));
            Assert.False(connection.IsOpen());
        }

        private class FtmProtocol : ProtocolDiagBase
        {
            public override ushort FtmCommandCode { get { return 5; } }
        }

        [Fact]
        public void DiagProtocol_WrapsDataInDiagAndFtmHeaders_AndDropsOtherKinds()
        {
            FtmProtocol protocol = new FtmProtocol();
            List<OutgoingPacketData> sent = new List<OutgoingPacketData>();
            protocol.RegisterSendDataObserver(new GenericObserver<OutgoingPacketData>(sent.Add));

            protocol.Send(new OutgoingPacketData(new byte[] { 0xAA, 0xBB }));
            protocol.Send(new OutgoingPacketData(PacketDataType.Notification, (byte)1));

            Assert.Equal(new byte[] { 0x4B, 0x0B, 0x05, 0x00, 0x02, 0x00, 0xAA, 0xBB }, sent.Single().bytes);
        }

        [Fact]
        public void DiagProtocol_ResponseWithEmptyPayload_CompletesBeforeTheNextOne()
        {
            FtmProtocol protocol = new FtmProtocol();
            List<IncomingPacketData> received = new List<IncomingPacketData>();
            protocol.RegisterReceiveDataObserverPostProcessing(new GenericObserver<IncomingPacketData>(received.Add));

            protocol.NotifyObserver(new IncomingPacketData(new byte[] { 0x4B, 0x0B, 0x05, 0x00, 0x00, 0x00, 0x4B, 0x0B, 0x05, 0x00, 0x01, 0x00, 0xAA }));

            Assert.Equal(new[] { 6, 7 }, received.Select(r => r.bytes.Length));
        }

        private class OpenConnection : ConnectionBase
        {
            public override bool IsOpen() { return true; }
        }

        [Fact]
        public void CommonProtocol_PassesThePayloadUpwards_WithoutTheWakeByte()
        {
            ProtocolCommon protocol = new ProtocolCommon();
            protocol.addConnectionSpecificInfo(new OpenConnection(), new ConnectionSpecificProtocolInfo { SleepMode = ConnectionSpecificProtocolInfo.SleepModeState.IN_BAND_NORMAL_HANDLING });
            List<IncomingPacketData> received = new List<IncomingPacketData>();
            protocol.RegisterReceiveDataObserver(new GenericObserver<IncomingPacketData>(received.Add));

            protocol.NotifyObserver(new IncomingPacketData(new byte[] { 0x04, 0xFD, 0x0E }));

            Assert.Equal(new byte[] { 0x04, 0x0E }, received.Single(r => r.type == PacketDataType.Data).bytes);
        }

        [Fact]
        public void UartToI2C_ReadAnsweredBeforeTheSendReturns_GivesTheResponse()
        {
            ProtocolUARTToI2C protocol = new ProtocolUARTToI2C { I2CReadResponseTimeoutMs = 200 };
            protocol.RegisterSendDataObserver(new GenericObserver<OutgoingPacketData>(sent => protocol.NotifyObserver(new IncomingPacketData(System.Text.Encoding.ASCII.GetBytes("A1FF\n")))));

            Assert.Equal(new byte[] { 0xA1, 0xFF }, protocol.SendI2CReadAndGetResponse(2).bytes);
        }

        private class DiagApi : APIBase
        {
            public DiagApi() : base(new TestPacketList(), new Logger("Test", "DUT1"), PacketReceiveMode.Asynchronous) { }
            public void Join(string portName) { AddSharedDiagConnectionRoutes(portName, 5, new ushort[] { 6571 }); }
            public void Leave(string portName) { RemoveSharedDiagConnectionRoutes(portName, 5, new ushort[] { 6571 }); }
        }

        [Fact]
        public void SendAsync_PacketItsCustomHandlerTook_IsNotSentAgain()
        {
            DiagApi api = new DiagApi();
            List<PacketBase> sent = new List<PacketBase>();
            api.RegisterSendPacketObserver(new GenericObserver<PacketBase>(sent.Add));
            api.SetCustomSendPacketHandler(typeof(OpcodePacket), packet => true);

            api.SendAsync(new OpcodePacket());

            Assert.Empty(sent);
        }

        [Fact]
        public void SnoopLog_SaveToAMissingFolderFails_AndTheCaptureCanStillBeSavedElsewhere()
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "snoop-" + Guid.NewGuid());
            System.IO.Directory.CreateDirectory(dir);
            System.IO.Directory.CreateDirectory("Logs");    // the capture's own folder, beside the program
            SnoopLogger snoop = new SnoopLogger(new Logger("Test", "DUT1"));
            snoop.StartUp();
            snoop.NotifyObserver(new IncomingPacketData(new byte[] { 0x04, 0x0E, 0x01 }));

            Assert.ThrowsAny<Exception>(() => snoop.SaveLogs(System.IO.Path.Combine(dir, "missing", "a.cfa")));
            snoop.SaveLogs(System.IO.Path.Combine(dir, "a.cfa"));

            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(dir, "a.cfa")));
            System.IO.Directory.Delete(dir, true);
        }

        [Fact]
        public void SharedDiag_RepeatedJoinsAndLeaves_LeaveTheRoutersReceiveThreadAlive()
        {
            // An exception on the router's thread would end the process; its handler parks that
            // thread so the test can report it instead.
            Exception thrown = null;
            UnhandledExceptionEventHandler onThreadDeath = (s, e) => { thrown = (Exception)e.ExceptionObject; Thread.Sleep(Timeout.Infinite); };
            AppDomain.CurrentDomain.UnhandledException += onThreadDeath;
            APIBase.OpenNewSharedDiagConnection("COM1", LibraryModeEnum.q2k, Phone.TargetType.QLIB_TARGET_TYPE_MSM_MDM, Phone.DiagType.QLIB_DIAG_TYPE_STANDARD);
            DiagApi api = new DiagApi();
            api.Startup();
            try
            {
                // The router wakes every 10 ms of a diag link to notify each route while these change them.
                System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
                while (thrown == null && watch.ElapsedMilliseconds < 1000)
                {
                    api.Join("COM1");
                    api.Leave("COM1");
                }
                Assert.Null(thrown);
            }
            finally
            {
                api.Shutdown();
                APIBase.CloseSharedDiagConnection("COM1");
                AppDomain.CurrentDomain.UnhandledException -= onThreadDeath;
            }
        }
    }
}
