using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CSTCore.CommonEnums;
using RALNOZA.CTE.WLAN_11adTestSuite.SLT.Devices;
using SerialInstruments;
using Xunit;

namespace RALNOZA.CTE.WiGigTestSuite.Tests
{
    /// <summary>
    /// An OpenWrt board's root shell on its serial console: it echoes each line, keeps the UCI
    /// settings (staged by "uci set", saved by "uci commit", taken up by the network restart), the
    /// bridge's address and state and the wil6210 module options, answers from them and ends each
    /// reply with its prompt.
    /// </summary>
    internal class OpenWrtBoard : SerialDevice
    {
        private const string Prompt = "root@OpenWrt:~# ";
        private readonly Dictionary<string, string> staged = new Dictionary<string, string>();
        private readonly Dictionary<string, string> committed = new Dictionary<string, string>();
        private readonly Dictionary<string, string> running = new Dictionary<string, string>();
        private readonly StringBuilder line = new StringBuilder();
        private string bridgeAddress = "192.168.1.254";
        private bool bridgeUp;
        // The board set up before: rx_align_2 already off, so the AP doesn't reboot it.
        private string wil6210Options = "wil6210 rx_align_2=0";

        public OpenWrtBoard(string portName) : base(portName) { }

        /// <summary>A UCI setting the running network took up at its last restart (null if none).</summary>
        public string Running(string key)
        {
            lock (this)
            {
                string value;
                return running.TryGetValue(key, out value) ? value : null;
            }
        }

        protected override void Received(byte[] data)
        {
            foreach (char c in Encoding.ASCII.GetString(data))
            {
                if (c != '\r' && c != '\n')
                {
                    line.Append(c);
                }
                else if (line.Length > 0)
                {
                    string command = line.ToString().Trim();
                    line.Clear();
                    Send(Encoding.ASCII.GetBytes(command + "\r\n" + Command(command) + Prompt + "\r\n"));
                }
            }
        }

        private string Command(string command)
        {
            string[] words = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (command.StartsWith("uci set ") && command.Contains("="))
            {
                string setting = command.Substring("uci set ".Length);
                staged[setting.Substring(0, setting.IndexOf('='))] = Unquote(setting.Substring(setting.IndexOf('=') + 1));
            }
            else if (command == "uci commit wireless")
            {
                foreach (var setting in staged) committed[setting.Key] = setting.Value;
            }
            else if (command == "/etc/init.d/network restart")
            {
                running.Clear();
                foreach (var setting in committed) running[setting.Key] = setting.Value;
                bridgeUp = true;
            }
            else if (command == "cat /etc/modules.d/wil6210")
            {
                return wil6210Options + "\r\n";
            }
            else if (command.StartsWith("echo \"wil6210 ") && command.EndsWith("\" > /etc/modules.d/wil6210"))
            {
                wil6210Options = command.Substring(6, command.Length - 6 - "\" > /etc/modules.d/wil6210".Length);
            }
            else if (command == "brctl show")
            {
                return "bridge name\tbridge id\t\tSTP enabled\tinterfaces\r\nbr-lan\t\t8000.00037f123456\tno\t\twlan0\r\n";
            }
            else if (words[0] == "ifconfig" && words.Length == 2 && words[1] == "br-lan")
            {
                return "br-lan    Link encap:Ethernet  HWaddr 00:03:7F:12:34:56\r\n          inet addr:" + bridgeAddress
                    + "  Bcast:192.168.1.255  Mask:255.255.255.0\r\n" + (bridgeUp ? "          UP BROADCAST RUNNING MULTICAST  MTU:1500  Metric:1\r\n" : "");
            }
            else if (words[0] == "ifconfig" && words.Length == 4 && words[1] == "br-lan" && words[3] == "up")
            {
                bridgeAddress = Unquote(words[2]);
                bridgeUp = true;
            }
            return "";
        }

        private static string Unquote(string value)
        {
            return value.Length > 1 && value.StartsWith("'") && value.EndsWith("'") ? value.Substring(1, value.Length - 2).Replace("'\\''", "'") : value;
        }
    }

    /// <summary>The system-level 11ad devices, on a board's serial console.</summary>
    public class OpenWrtApTests
    {
        [Fact]
        public void OpenWrtApComesUpOnTheAskedChannelWithItsSsidHidden()
        {
            using (var board = new OpenWrtBoard("COM241"))
            {
                var ap = new OpenWrt_AP();
                ap.ConnectToDevice("COM241");
                try
                {
                    Assert.Equal("lab-ap", ap.Configure(WLAN_11AD_Channel.CH3, "lab-ap", true, "192.168.1.1"));

                    Assert.Equal("192.168.1.1", ap.GetIpAddress());
                    Assert.Equal("lab-ap", board.Running("wireless.@wifi-iface[0].ssid"));
                    Assert.Equal("3", board.Running("wireless.radio0.channel"));
                    Assert.Equal("1", board.Running("wireless.@wifi-iface[0].hidden"));
                }
                finally
                {
                    ap.DisconnectDevice();
                }
            }
        }
    }
}
