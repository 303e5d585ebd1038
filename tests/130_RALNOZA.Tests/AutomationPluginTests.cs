using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using RALNOZA.QSPRAutomation.Internal;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.QTMInterface;
using Xunit;

namespace QSPRAutomation.Tests
{
    /// <summary>
    /// The automation plug-in QSPR hosts serving the automation interface's calls over remoting on
    /// this machine (127.0.0.1), the way an automation client reaches it. Needs a display (Xvfb).
    /// </summary>
    public class AutomationPluginTests
    {
        private static readonly Lazy<Tuple<PluginUserControl, RemoteableObject>> Server =
            new Lazy<Tuple<PluginUserControl, RemoteableObject>>(StartServer);

        private static TTDPluginEventArgs lastMessage;

        private static Tuple<PluginUserControl, RemoteableObject> StartServer()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // QSPR starts the plug-in's server on the port the automation client passed it.
            GlobalInformation.SetGlobalVariable("AUTOMATION_SERVER_PORT_NUMBER", port.ToString());
            PluginUserControl plugin = new PluginUserControl();
            plugin.OnTTDPluginHandler = (sender, e) =>
            {
                lastMessage = e;
                CallbackResultInfo result = new CallbackResultInfo();
                result.Result = true;
                return result;
            };
            RemoteableObject remote = (RemoteableObject)Activator.GetObject(typeof(RemoteableObject), "tcp://127.0.0.1:" + port + "/QSPRAutomationPlugin");
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    if (remote.Ping("PID") != null)
                        break;
                }
                catch (Exception)
                {
                }
                Thread.Sleep(200);
            }
            return Tuple.Create(plugin, remote);
        }

        [Fact]
        public void AnswersPingWithQsprsProcessId()
        {
            Assert.Equal(Process.GetCurrentProcess().Id.ToString(), Server.Value.Item2.Ping("PID"));
        }

        [Fact]
        public void SetsAndReadsQsprsGlobalVariables()
        {
            RemoteableObject remote = Server.Value.Item2;

            Assert.True(remote.SetGlobalVariable("AUTO_BAND", "PCS"));

            string value;
            Assert.True(GlobalVariable.GetGlobalVariable("AUTO_BAND", out value));
            Assert.Equal("PCS", value);
            Assert.Equal("PCS", remote.GetGlobalVariable("AUTO_BAND"));
        }

        [Theory]
        [InlineData("1", LoopTypes.CountDown)]
        [InlineData("0", LoopTypes.None)]
        public void PassesALoopTypeRequestToQspr(string code, LoopTypes expected)
        {
            object answer = Server.Value.Item2.SendSpecialMessageToQSPR("Set Loop Type",
                string.Join("_$_", new[] { "TxPower", "5", "Power", "1", code, "false", "", "PowerLoop" }));

            Assert.Equal("True", answer);
            Assert.Equal("Set Loop Type", lastMessage.Key);
            LoopInfo loop = (LoopInfo)lastMessage.Message;
            Assert.Equal(expected, loop.LoopType);
            Assert.Equal(5, loop.Count);
            Assert.Equal("PowerLoop", loop.LoopName);
        }
    }
}
