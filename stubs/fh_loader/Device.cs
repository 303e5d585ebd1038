// Stand-in for the FE310 chip that QSaharaServer.exe and fh_loader.exe talk to over USB: the chip
// on a port keeps its identity, its loaded programmer and its FM region in a small state file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace FhLoaderStub
{
    public class Device
    {
        public readonly Dictionary<string, string> State = new Dictionary<string, string>();
        private readonly string path;

        public Device(string port)
        {
            path = Path.Combine(Path.GetTempPath(), "fe310-port" + port + ".state");
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                    State[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                return;
            }
            // A chip seen for the first time: its own id and serial, an FM region of zeroes.
            var rnd = new Random();
            byte[] id = new byte[10];
            rnd.NextBytes(id);
            State["chip_id"] = Hex(id.Take(6).ToArray());
            State["serial"] = "0x" + Hex(id.Skip(6).ToArray()).ToLower();
            State["fm_region"] = new string('0', 128);
        }

        public void Save()
        {
            File.WriteAllLines(path, State.Select(kv => kv.Key + "=" + kv.Value).ToArray());
        }

        public static string Hex(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", "");
        }

        public static string Arg(string[] args, string name)
        {
            int i = Array.IndexOf(args, name);
            if (i >= 0 && i + 1 < args.Length) return args[i + 1];
            string flag = args.FirstOrDefault(a => a.StartsWith(name + "="));
            return flag == null ? null : flag.Substring(name.Length + 1);
        }
    }
}
