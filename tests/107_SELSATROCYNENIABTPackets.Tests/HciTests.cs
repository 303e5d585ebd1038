using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SELSATRO.CYNENIA.BT.Packets;
using SELSATRO.Framework;
using Xunit;

namespace SELSATRO.CYNENIA.BT.Tests
{
    public class HciTests
    {
        /// <summary>
        /// A controller on this machine's loopback: it records what the host sends and answers
        /// each HCI command with a Command Complete for its opcode, status success, after the
        /// given leading bytes; a split answer goes out in two writes.
        /// </summary>
        private sealed class Controller : IDisposable
        {
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            public readonly List<byte> Received = new List<byte>();
            public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

            private readonly byte[] leading;
            private readonly bool split;

            public Controller(byte[] leading = null, bool split = false)
            {
                this.leading = leading ?? new byte[0];
                this.split = split;
                listener.Start();
                new Thread(Serve) { IsBackground = true }.Start();
            }

            private void Serve()
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    byte[] buffer = new byte[256];
                    int count;
                    while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        lock (Received) Received.AddRange(buffer.Take(count));
                        if (buffer[0] != 0x01)
                            continue;
                        byte[] answer = leading.Concat(new byte[] { 0x04, 0x0E, 0x04, 0x01, buffer[1], buffer[2], 0x00 }).ToArray();
                        int first = split ? 3 : answer.Length;
                        stream.Write(answer, 0, first);
                        stream.Flush();
                        if (split) Thread.Sleep(200);
                        stream.Write(answer, first, answer.Length - first);
                    }
                }
            }

            public void Dispose() { listener.Stop(); }
        }

        private static BTAPI OpenApi(Controller controller)
        {
            BTAPI api = new BTAPI(new BTPacketList(), new Logger("BT", "DUT1"), PacketReceiveMode.Synchronous, new BTConfigSettings());
            api.Startup();
            api.OpenTCPConnection("127.0.0.1", controller.Port, false, true);
            return api;
        }

        [Fact]
        public void Reset_GoesOutWithTheCommandIdByte_AndItsCommandCompleteIsDecoded()
        {
            using (Controller controller = new Controller())
            {
                BTAPI api = OpenApi(controller);
                api.Send(new Reset());

                CommandCompleteForReset complete = Assert.IsType<CommandCompleteForReset>(api.Receive(typeof(CommandCompleteForReset), 5000));
                Assert.Equal(ErrorCodeEnum.SUCCESS, ErrorCodeInfo.ValueToErrorCode(complete.UserFields.Status));
                lock (controller.Received) Assert.Equal(new byte[] { 0x01, 0x03, 0x0C, 0x00 }, controller.Received);
                api.CloseConnection();
            }
        }

        [Theory]
        [InlineData(new byte[0], true)]             // the event comes in two reads
        [InlineData(new byte[] { 0x07 }, false)]    // an unknown packet ID byte before it is dropped
        public void CommandComplete_IsReassembledAcrossReadsAndAfterAStrayByte(byte[] leading, bool split)
        {
            using (Controller controller = new Controller(leading, split))
            {
                BTAPI api = OpenApi(controller);
                api.Send(new Reset());
                Assert.IsType<CommandCompleteForReset>(api.Receive(typeof(CommandCompleteForReset), 5000));
                api.CloseConnection();
            }
        }

        [Fact]
        public void AclData_GoesOutWithTheAclIdByte()
        {
            using (Controller controller = new Controller())
            {
                BTAPI api = OpenApi(controller);
                AclData acl = new AclData();
                acl.UserFields.Handle = 0x01;
                acl.UserFields.Flags = 0x20;
                acl.UserFields.DataLength = 1;
                acl.UserFields.DataList[0] = 0xAB;
                api.Send(acl);
                for (int i = 0; i < 50 && controller.Received.Count < 6; i++) Thread.Sleep(100);
                lock (controller.Received) Assert.Equal(new byte[] { 0x02, 0x01, 0x20, 0x01, 0x00, 0xAB }, controller.Received);
                api.CloseConnection();
            }
        }

        [Fact]
        public void Worker_GoesOnAfterAnLeTestCommandFailsToSend()
        {
            using (Controller closed = new Controller())
            using (Controller controller = new Controller())
            {
                BTAPI api = OpenApi(closed);
                api.CloseConnection();
                BTMainWorkerThread worker = new BTMainWorkerThread(new Logger("BT", "DUT1"), api, new SpecificPacketNotifier());
                worker.Startup();
                worker.LeTxTest(2402, 37, 0);   // the link is closed: its Send throws
                Thread.Sleep(500);
                api.OpenTCPConnection("127.0.0.1", controller.Port, false, true);
                worker.LeTestEnd();
                for (int i = 0; i < 50 && controller.Received.Count < 4; i++) Thread.Sleep(100);
                lock (controller.Received) Assert.Equal(new byte[] { 0x01, 0x1F, 0x20, 0x00 }, controller.Received);
                worker.Shutdown();
                api.CloseConnection();
            }
        }
    }
}
