// Stand-in for fh_loader.exe (sends a firehose XML file to the programmer running on the chip and
// prints what the target said): --sendxml=<file> --port=<port>. Answers FMProvisionedQuery reads
// and FMInputSequence commands from the chip's state.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace FhLoaderStub
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string sendxml = Device.Arg(args, "--sendxml");
            string port = Device.Arg(args, "--port");
            var device = new Device(port);
            if (!device.State.ContainsKey("programmer"))
            {
                Console.WriteLine("ERROR: no firehose programmer answers on port " + port);
                return 1;
            }
            XElement request = XDocument.Load(sendxml).Root.Elements().First();
            Console.WriteLine("INFO: Sending <" + request.Name + ">");
            if (request.Name == "FMProvisionedQuery")
            {
                string query = (string)request.Attribute("PlainDataBlob");
                string value = query == "CM_READ_FM_REGION" ? "0x" + device.State["fm_region"]
                    : query == "READ_DEVICE_INFO" ? device.State["serial"] : null;
                Console.WriteLine(value == null
                    ? "INFO: TARGET SAID: 'FMProvisionedResponse value=NAK'"
                    : "INFO: TARGET SAID: 'FMProvisionedResponse value=ACK PlainDataBlob=" + value + "'");
                return 0;
            }
            string json = Encoding.ASCII.GetString(Convert.FromBase64String((string)request.Attribute("DataBlob")));
            string operation = Regex.Match(json, "\"operations\":\\[\\{(.*?)\\}\\]").Groups[1].Value;
            var fields = Regex.Matches(operation, "\"([^\"]*)\":\"([^\"]*)\"").Cast<Match>()
                .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
            string response = Process(device, fields);
            Console.Write("INFO: TARGET SAID: 'CRI_JSON_MESSAGE:" + Convert.ToBase64String(Encoding.UTF8.GetBytes(response)) + "\r\n'\n");
            return 0;
        }

        // FLEXSKU_FMAC_PROCESS_CMD on an unprovisioned chip: the feature descriptor binds the
        // requested features to the chip id, and the lifecycle byte of the FM region is set.
        private static string Process(Device device, System.Collections.Generic.Dictionary<string, string> fields)
        {
            string region = device.State["fm_region"];
            string fd = device.State.ContainsKey("fd") ? device.State["fd"] : new string('0', 240);
            string command;
            fields.TryGetValue("command", out command);
            if (command != "FLEXSKU_FMAC_PROCESS_CMD" || region.Substring(0, 2) != "00")
            {
                string why = command != "FLEXSKU_FMAC_PROCESS_CMD" ? "unknown command " + command : "device is provisioned";
                return "{\"responses\":[{\"status\":0x1,\"error\":{\"errorCode\":" + (command != "FLEXSKU_FMAC_PROCESS_CMD" ? 1 : 2)
                    + ",\"errorString\":\"" + why + "\"},\"fd\":0x" + fd + "}]}";
            }
            var sha = SHA256.Create();
            byte[] features = sha.ComputeHash(Encoding.ASCII.GetBytes(string.Concat(
                fields.Where(f => f.Key != "command").Select(f => f.Key + "=" + f.Value + ";"))));
            byte[] chipId = Enumerable.Range(0, 6).Select(i => Convert.ToByte(device.State["chip_id"].Substring(2 * i, 2), 16)).ToArray();
            byte[] record = new byte[120];
            Array.Copy(features, 0, record, 2, 32);
            Array.Copy(chipId, 0, record, 74, 6);
            Array.Copy(sha.ComputeHash(chipId.Concat(features).ToArray()), 0, record, 80, 32);
            record[119] = 1;
            fd = Device.Hex(record).ToLower();
            device.State["fd"] = fd;
            device.State["fm_region"] = "02" + region.Substring(2);
            device.Save();
            return "{\"responses\":[{\"status\":0x0,\"fd\":0x" + fd + "}]}";
        }
    }
}
