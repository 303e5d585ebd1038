using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CSTCore.CommonStructures;
using CSTCore.Connections;
using CSTCore.Logging;
using CSTCore.Utils;
using Xunit;

namespace CSTCore.Tests
{
    /// <summary>The CSTCore connections and utilities: what a terminal, a shell, a log file or a ping run gives back.</summary>
    public class CSTCoreUtilsTests
    {
        [Fact]
        public void TelnetKeepsTheTextAroundADoubledIacAGoAheadAndASubnegotiation()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var server = Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    var bytes = new List<byte>();
                    bytes.AddRange(Encoding.ASCII.GetBytes("ab"));
                    bytes.AddRange(new byte[] { 255, 255 });                 // a literal 0xFF
                    bytes.AddRange(Encoding.ASCII.GetBytes("cd"));
                    bytes.AddRange(new byte[] { 255, 249 });                 // GA
                    bytes.AddRange(Encoding.ASCII.GetBytes("ef"));
                    bytes.AddRange(new byte[] { 255, 250, 24, 1, 255, 240 }); // SB TERMINAL-TYPE SEND SE
                    bytes.AddRange(Encoding.ASCII.GetBytes("gh\r\nhost> "));
                    client.GetStream().Write(bytes.ToArray(), 0, bytes.Count);
                    Thread.Sleep(2000);
                }
            });

            var telnet = new TelnetTerminalConnection("127.0.0.1", port);
            ConnectionOutput output = telnet.Connect(5000, 5000, "host> ");
            telnet.Close();
            server.Wait();
            listener.Stop();

            // The literal 0xFF is one data byte, which ASCII decoding shows as '?'.
            Assert.Equal("ab?cdefgh\r\n", output.DataReceived);
            Assert.Equal("host> ", output.Prompt);
        }

        [Fact]
        public void AnInteractiveCommandWaitsForItsOwnEndTextAfterAnEarlierOneTimedOut()
        {
            var shell = new ProcessRunner();
            shell.StartInteractiveProcess("/bin/sh", "", "", 500);
            // The first command's end text comes after its wait has run out.
            shell.SendInteractiveCommand("sleep 1; echo first done", 100, "first done");
            Thread.Sleep(2500);
            ProcessOutput output = shell.SendInteractiveCommand("sleep 1; echo second done", 10000, "second done");
            shell.EndInteractiveProcess();

            Assert.Contains("second done", output.StandardOutput);
        }

        [Fact]
        public void LogFileObserverShutsDownWhenItsFileCannotBeWritten()
        {
            // A folder's path: every append to it fails.
            string folder = Path.Combine(Path.GetTempPath(), "cstlog" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var observer = new StringToFileObserver(folder, false);
            observer.NotifyObserver("line\r\n");

            Task shutdown = Task.Run(() => observer.Shutdown());
            Assert.True(shutdown.Wait(5000));
            Directory.Delete(folder);
        }

        [Fact]
        public void AllBlocksAreRemovedWhenTheFirstStartsTheText()
        {
            Assert.Equal("rest and more",
                TextParsing.RemoveAllInstancesOfTextBetweenAndIncluding("<a>x</a>rest<a>y</a> and more", "<a>", "</a>"));
        }

        private class Unregistering : CSTCore.Utils.IObserver<string>
        {
            public GenericValueTypeNotifier<string> Notifier;
            public List<string> Seen;

            public void NotifyObserver(string text)
            {
                Seen.Add("unregistering " + text);
                Notifier.UnregisterObserver(this);
            }
        }

        private class Collecting : CSTCore.Utils.IObserver<string>
        {
            public List<string> Seen;

            public void NotifyObserver(string text)
            {
                Seen.Add("collecting " + text);
            }
        }

        [Fact]
        public void AnObserverMayUnregisterItselfWhileBeingNotified()
        {
            var notifier = new GenericValueTypeNotifier<string>();
            var seen = new List<string>();
            notifier.RegisterObserver(new Unregistering { Notifier = notifier, Seen = seen });
            notifier.RegisterObserver(new Collecting { Seen = seen });

            notifier.NotifyObservers("1");
            notifier.NotifyObservers("2");

            Assert.Equal(new[] { "unregistering 1", "collecting 1", "collecting 2" }, seen);
        }

        [Fact]
        public void AdbIpv6PingCountsTheRepliesFromTheAddress()
        {
            string output = string.Join("\n",
                "PING 2001:db8::1(2001:db8::1) 56 data bytes",
                "64 bytes from 2001:db8::1: icmp_seq=1 ttl=64 time=1.50 ms",
                "64 bytes from 2001:db8::1: icmp_seq=2 ttl=64 time=2.50 ms",
                "64 bytes from 2001:db8::1: icmp_seq=4 ttl=64 time=3.50 ms",
                "",
                "--- 2001:db8::1 ping statistics ---",
                "4 packets transmitted, 3 received, 25% packet loss, time 3004ms");

            var results = new PingWrapperADB(null).ParseOutput(output, "2001:db8::1");

            Assert.Equal(new[] { 4, 3 }, new[] { results.PacketsTransmitted, results.PacketsReceived });
            Assert.Equal(new[] { 25, 1.5, 3.5, 2.5 }, new[] { results.PacketLoss, results.RttMinMs, results.RttMaxMs, results.RttAvgMs });
        }

        [Fact]
        public void WindowsIpv6PingCountsTheRepliesFromTheAddress()
        {
            string output = string.Join("\r\n",
                "Pinging 2001:db8::1 with 32 bytes of data:",
                "Reply from 2001:db8::1: time=2ms",
                "Reply from 2001:db8::1: time<1ms",
                "Request timed out.",
                "",
                "Ping statistics for 2001:db8::1:");

            var results = new PingWrapperWindows().ParseOutput(output, "2001:db8::1");

            Assert.Equal(new[] { 3, 2 }, new[] { results.PacketsTransmitted, results.PacketsReceived });
            Assert.Equal(new[] { 0, 2.0 }, new[] { results.RttMinMs, results.RttMaxMs });
        }

        [Fact]
        public void HttpGetRetriesWithANewRequestAfterAFailedAttempt()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string url = "http://127.0.0.1:" + port + "/status/";

            // Nothing listens on the first attempt; the server comes up during the 10 s pause.
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            var server = Task.Run(() =>
            {
                Thread.Sleep(2000);
                listener.Start();
                HttpListenerContext context = listener.GetContext();
                byte[] body = Encoding.ASCII.GetBytes("ready");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });

            // 094 holds a class of the same name; this is 070's.
            object http = Activator.CreateInstance(typeof(TelnetTerminalConnection).Assembly.GetType("CSTCore.Connections.HttpConnection"), 5000);
            string page = (string)http.GetType().GetMethod("Get").Invoke(http, new object[] { url, 2 });
            server.Wait(5000);
            listener.Close();

            Assert.Equal("ready", page);
        }
    }
}
