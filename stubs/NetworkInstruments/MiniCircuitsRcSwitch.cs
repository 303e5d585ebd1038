// Stand-in for a Mini-Circuits RC-4SPDT-A18 / RC-8SPDT-A18 switch box on its HTTP port: each GET
// path is a command ("SN?", "SWPORT?", "SETP=<all switches>", "SETP<switch letter><0|1>"); it
// keeps the switch states (switch A is bit 0) and answers in plain text ("SN=<serial>", the
// state as a number, 1 for a done set, 0 for a refused command).
using System;
using System.IO;

namespace NetworkInstruments
{
    public class MiniCircuitsRcSwitch : NetworkDevice
    {
        private readonly string serialNumber;
        private readonly int switchCount;
        private int states;

        public MiniCircuitsRcSwitch(string serialNumber, int switchCount)
        {
            this.serialNumber = serialNumber;
            this.switchCount = switchCount;
        }

        /// <summary>The switch states, switch A in bit 0 (set: port 2).</summary>
        public int States
        {
            get { lock (this) return states; }
        }

        protected override void Talk(TextReader reader, TextWriter writer)
        {
            string request = reader.ReadLine();
            while (!string.IsNullOrEmpty(reader.ReadLine()))
            {
                // headers
            }
            string[] words = request.Split(' ');
            string body = words.Length == 3 && words[0] == "GET" ? Command(Uri.UnescapeDataString(words[1].TrimStart('/'))) : "0";
            writer.Write("HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + body.Length
                + "\r\nConnection: close\r\n\r\n" + body);
        }

        private string Command(string command)
        {
            lock (this)
            {
                int value;
                if (command == "SN?")
                {
                    return "SN=" + serialNumber;
                }
                if (command == "SWPORT?")
                {
                    return states.ToString();
                }
                if (command.StartsWith("SETP=") && int.TryParse(command.Substring(5), out value) && value >= 0 && value < 1 << switchCount)
                {
                    states = value;
                    return "1";
                }
                int index = command.Length == 6 && command.StartsWith("SETP") ? command[4] - 'A' : -1;
                if (index >= 0 && index < switchCount && (command[5] == '0' || command[5] == '1'))
                {
                    states = command[5] == '1' ? states | 1 << index : states & ~(1 << index);
                    return "1";
                }
                return "0";
            }
        }
    }
}
