using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using RALNOZA.QTMDotNetKernel;
using RALNOZA.QTMDotNetKernelInterface;
using Xunit;

namespace WlanDut.Tests
{
    /// <summary>
    /// The suite's networking and global-variable steps run by the .NET kernel. On this machine's
    /// loopback: as a server, a client's "name=value;..." message becomes global variables and is
    /// answered; as a client, a telnet-like server is logged in to and talked with. A result string
    /// becomes global variables that are recorded to a results file.
    /// </summary>
    public class NetworkingTests
    {
        private const string Steps = "RALNOZA.CYSAVO.WLANCharPostProc.";
        private readonly DotNetKernel kernel = new DotNetKernel();

        public NetworkingTests()
        {
            string list = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(typeof(RALNOZA.CTE.WLANTestSuite.WLANTestSuite).Assembly.Location, ref list, false, ref hide));
        }

        private bool Run(string step, params string[] values)
        {
            return RunIn("Networking." + step, values);
        }

        private bool RunIn(string step, params string[] values)
        {
            object info = null;
            Assert.True(kernel.GetAllParamInfo(Steps + step, ref info));
            object[,] parameters = (object[,])info;
            for (int v = 0; v < values.Length; v += 2)
                for (int i = 0; i < parameters.GetLength(1); i++)
                    if ((string)parameters[0, i] == values[v]) parameters[3, i] = values[v + 1];
            object output = null;
            return kernel.RunTest(Steps + step, ref info, ref output) == DotNetKernel.iPassed;
        }

        private static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static string Read(NetworkStream stream)
        {
            byte[] buffer = new byte[256];
            return Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length));
        }

        [Fact]
        public void ServerStepsTurnAClientsMessageIntoGlobalVariablesAndAnswer()
        {
            int port = FreePort();
            Task<bool> open = Task.Run(() => Run("TPCServerOpenSocket", "hostIP", "127.0.0.1", "portNumber", port.ToString()));
            TcpClient client = null;
            for (int tries = 0; client == null && tries < 50; tries++)
            {
                try { client = new TcpClient("127.0.0.1", port); }
                catch (SocketException) { System.Threading.Thread.Sleep(100); }
            }
            Assert.True(open.Wait(10000) && open.Result);
            NetworkStream stream = client.GetStream();
            byte[] message = Encoding.ASCII.GetBytes("BAND=5G; CHANNEL=36<EOF>");
            stream.Write(message, 0, message.Length);
            Assert.True(Run("TPCServerReceiveMessage"));
            string value;
            GlobalVariable.GetGlobalVariable("CHANNEL", out value);
            Assert.Equal("36", value);
            Assert.True(Run("TPCServerSendMessage", "responseMessage", ""));   // echoes what it received
            Assert.Equal("BAND=5G; CHANNEL=36", Read(stream));
            Assert.True(Run("TPCServerCloseSocket"));
            client.Close();
        }

        [Fact]
        public void ClientStepsLogInToAServerAndCheckItsAnswer()
        {
            int port = FreePort();
            TcpListener server = new TcpListener(IPAddress.Loopback, port);
            server.Start();
            Task<string> session = Task.Run(() =>
            {
                using (TcpClient peer = server.AcceptTcpClient())
                {
                    NetworkStream stream = peer.GetStream();
                    Action<string> say = text => { byte[] b = Encoding.ASCII.GetBytes(text); stream.Write(b, 0, b.Length); };
                    say("User Name : ");
                    string user = Read(stream);
                    say("Password  : ");
                    string password = Read(stream);
                    say("apc>");
                    string command = Read(stream);
                    say("Outlet 1 ON");
                    Read(stream);   // the client closes
                    return user + password + command;
                }
            });
            Assert.True(Run("TCPClientConnect", "hostIP", "127.0.0.1", "portNumber", port.ToString(), "userId", "apc", "userPassword", "secret"));
            Assert.True(Run("TCPClientWrite", "sentMessage", "olOn 1", "delayAfterTx", "0"));
            Assert.True(Run("TCPClientRead", "checkString", "ON"));
            Assert.True(Run("TCPClientClose"));
            Assert.True(session.Wait(10000));
            Assert.Equal("apc\r\nsecret\r\nolOn 1\r\n", session.Result);
            server.Stop();
        }

        [Fact]
        public void AResultStringBecomesGlobalVariablesRecordedToAFile()
        {
            GlobalVariable.SetGlobalVariable("SN", "SN42");
            string folder = "post" + Guid.NewGuid().ToString("N");   // the step joins folder and file with a backslash
            Assert.True(RunIn("PostProcUtilities.StringToGVs", "targetStr", "-40.5, -41.0", "gvName", "RSSI"));
            Assert.True(RunIn("PostProcUtilities.RecordGVListToFile", "gvNameListFormat", "$SN$,$RSSI_0$,$RSSI_1$,", "pathName", folder,
                "fileName", "rssi_$SN$.csv", "append", "True", "newLineB4", "False", "newLineAfter", "True", "recordHeader", "True"));
            Assert.Equal(new[] { "SN,RSSI_0,RSSI_1,", "SN42,-40.5,-41.0" }, File.ReadAllLines(Path.Combine(folder, "rssi_SN42.csv")));
        }
    }
}
