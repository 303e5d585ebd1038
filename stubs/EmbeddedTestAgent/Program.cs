// Stand-in for the test agent on an embedded device, which QTM's embedded target reaches through
// 078's EmbeddedClient: `EmbeddedTestAgent <port> <disk folder>` listens on the loopback address
// and answers the client's XML messages, from what each message gives and from the disk folder,
// which is the device's disk. A path the client names (a module, a script, a working directory) is
// taken inside that folder, '\' read as '/' and a leading '/' as the disk's root. On the disk:
//   <module>/                a module (LOAD_MODULE's DLL, e.g. "tests/radio.dll"): a folder of tests
//   <module>/<Test>.params   a test: its parameters, one a line, the twelve elements the client
//                            reads, split by '|' (Hint a number, UseLimits True or False):
//                            Name|Type|NoElts|Value|IOTYPE|UL|LL|UOM|Desc|Constraint|Hint|UseLimits
//                            e.g. "Level|Double|1|-10|Input|0|-30|dBm|Output level||0|True"
//   <module>/<Test>          the test's program: any file the system runs (a script with #!, a binary)
//   any other file           a script (a ScriptTest's RUN_TEST names the target's default path + script)
// LOAD_MODULE answers the names of the module's .params files, sorted, each followed by a comma
// ("Load Failed" for no such folder or one with no test); the tests of the modules loaded on a
// connection are those the agent tells of and runs (a new connection starts with none, as QTM's
// reconnect expects).
// UNLOAD_MODULE is acknowledged (<Root><Msg>2</Msg></Root>, or "Unload Failed"); GET_ALL_PARAM_INFO
// answers the test's ParamInfo ("Failed" for a test in no loaded module). RUN_TEST is acknowledged
// (<Root><Msg>4</Msg></Root>, or "Failed" for a test or script not on the disk); then the test runs
// as a local process in the disk folder and its TEST_RESULT follows in a later write:
// - a module's test gets the values of its parameters other than Output, in its file's order, as
//   its arguments; a value, limit or count the message sends for a parameter replaces its file's.
//   A standard output line ".Name.Value" sets its Output parameter Name (the form QTM's script
//   kernel reads); its other lines, and its standard error, go out as DEBUG_MESSAGE to the window
//   named for the test while it runs. Its exit code gives the result (0: passed, 1; else failed, 0;
//   -1 when it does not start), sent with every parameter (TestResultInfo and ParamInfo).
// - a script gets the values of the parameters sent, in their order, as its arguments and runs in
//   the Details' WorkingDirectory (else the disk folder); its result is its exit code, with its
//   StandardOutput and StandardError (empty unless RedirectStandardOutput is True), which the client
//   parses. CreateNoWindow, UseShellExecute and Verb are a Windows desktop's and are not read.
// A result carries back the TestType the message sent.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace EmbeddedTestAgent
{
    public class Program
    {
        private const int LoadModule = 1, UnloadModule = 2, GetAllParamInfo = 3, RunTest = 4, TestResult = 5, DebugMessage = 6;
        private const string ScriptTest = "RALNOZA.QTMApplication.ScriptTest";
        // A parameter's elements in the order of its .params line.
        private static readonly string[] Elements = { "Name", "Type", "NoElts", "Value", "IOTYPE", "UL", "LL", "UOM", "Desc", "Constraint", "Hint", "UseLimits" };
        private const int Name = 0, Value = 3, IoType = 4;

        private readonly string disk;
        private readonly NetworkStream stream;
        private readonly List<string> modules = new List<string>();

        private Program(string disk, NetworkStream stream)
        {
            this.disk = disk;
            this.stream = stream;
        }

        public static void Main(string[] args)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            string disk = Path.GetFullPath(args[1]);
            listener.Start();
            Console.WriteLine("Listening on " + listener.LocalEndpoint + ", the device's disk " + disk);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => new Program(disk, client.GetStream()).Serve(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>Answers each message of the connection; a message ends with its Root element.</summary>
        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    string received = "";
                    byte[] data = new byte[10240];
                    int count;
                    while ((count = stream.Read(data, 0, data.Length)) > 0)
                    {
                        received += Encoding.ASCII.GetString(data, 0, count);
                        for (int end; (end = received.IndexOf("</Root>")) >= 0; received = received.Substring(end + 7))
                            Answer(XElement.Parse(received.Substring(0, end + 7)));
                    }
                }
            }
            catch (IOException e)
            {
                Console.WriteLine("Connection closed: " + e.Message);
            }
        }

        private void Answer(XElement message)
        {
            Console.WriteLine("<- " + message.ToString(SaveOptions.DisableFormatting));
            int type = (int)message.Element("Msg");
            XElement arg = message.Element("Arg");
            try
            {
                switch (type)
                {
                    case LoadModule:
                        string module = DevicePath((string)arg.Element("DLL"));
                        string tests = string.Concat(Directory.GetFiles(module, "*.params").Select(Path.GetFileNameWithoutExtension).OrderBy(t => t, StringComparer.Ordinal).Select(t => t + ","));
                        if (tests.Length == 0)
                            throw new FileNotFoundException(module + " holds no test");
                        if (!modules.Contains(module))
                            modules.Add(module);
                        Send(tests);
                        break;
                    case UnloadModule:
                        if (!modules.Remove(DevicePath((string)arg.Element("DLL"))))
                            throw new InvalidOperationException((string)arg.Element("DLL") + " is not loaded");
                        Send(new XElement("Root", new XElement("Msg", type)));
                        break;
                    case GetAllParamInfo:
                        Send(new XElement("Root", new XElement("Msg", type), ParamInfo(ReadParameters(FindTest((string)arg.Element("TestName"))))));
                        break;
                    case RunTest:
                        Run(arg);
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Send(type == LoadModule ? "Load Failed" : type == UnloadModule ? "Unload Failed" : "Failed");
            }
        }

        private void Run(XElement arg)
        {
            string name = (string)arg.Element("TestInfo").Element("TestName");
            string testType = (string)arg.Element("TestInfo").Element("TestType");
            List<XElement> sent = arg.Element("ParamInfo").Elements("Param").ToList();
            if (testType == ScriptTest)
            {
                string script = DevicePath(name);
                if (!File.Exists(script))
                    throw new FileNotFoundException(name + " is not on the device");
                XElement details = arg.Element("DetailsList").Element("Details");
                bool redirect = details == null || bool.Parse((string)details.Element("RedirectStandardOutput"));
                string folder = (string)details?.Element("WorkingDirectory");
                Send(new XElement("Root", new XElement("Msg", RunTest)));
                StringBuilder output = new StringBuilder();
                int exitCode = Execute(script, sent.Select(p => (string)p.Element("Value")), string.IsNullOrEmpty(folder) ? disk : DevicePath(folder),
                    redirect, line => output.Append(line).Append('\n'), out string error);
                Send(new XElement("Root", new XElement("Msg", TestResult), new XElement("TestName", name), new XElement("TestResult", exitCode),
                    new XElement("StandardOutput", output), new XElement("StandardError", error), new XElement("TestType", testType)));
            }
            else
            {
                string test = FindTest(name);
                if (!File.Exists(test))
                    throw new FileNotFoundException(name + " has no program on the device");
                List<string[]> parameters = ReadParameters(test);
                foreach (string[] parameter in parameters)
                    foreach (XElement element in sent.Where(p => (string)p.Element("Name") == parameter[Name]).SelectMany(p => p.Elements()))
                        parameter[Array.IndexOf(Elements, element.Name.LocalName)] = element.Value;
                Send(new XElement("Root", new XElement("Msg", RunTest)));
                Dictionary<string, string> outputs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                int exitCode = Execute(test, parameters.Where(p => p[IoType] != "Output").Select(p => p[Value]), disk, true, line =>
                {
                    string text = line.Trim();
                    string[] pair = text.Split('.');
                    if (text.StartsWith(".") && pair.Length > 2)
                        outputs[pair[1].Trim()] = text.Substring(text.IndexOf('.', 1) + 1);
                    else if (text.Length > 0)
                        SendText(name, line);
                }, out string error);
                if (error.Trim().Length > 0)
                    SendText(name, error.TrimEnd());
                foreach (string[] parameter in parameters.Where(p => p[IoType] == "Output" && outputs.ContainsKey(p[Name])))
                    parameter[Value] = outputs[parameter[Name]];
                int result = exitCode == -1 ? -1 : exitCode == 0 ? 1 : 0;
                Send(new XElement("Root", new XElement("Msg", TestResult),
                    new XElement("TestResultInfo", new XElement("Result", new XElement("TestName", name), new XElement("TestResult", result))),
                    ParamInfo(parameters), new XElement("TestType", testType)));
            }
        }

        /// <summary>Runs program with the given arguments in folder, handing each line of its standard output to
        /// line when redirected; returns its exit code (-1 when it does not start) and its standard error.</summary>
        private static int Execute(string program, IEnumerable<string> arguments, string folder, bool redirect, Action<string> line, out string error)
        {
            error = "";
            ProcessStartInfo start = new ProcessStartInfo(program, string.Join(" ", arguments.Select(a => "\"" + a.Replace("\"", "\\\"") + "\"")))
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardOutput = redirect,
                RedirectStandardError = redirect
            };
            Process process;
            try
            {
                process = Process.Start(start);
            }
            catch (Exception e)
            {
                error = e.Message;
                return -1;
            }
            using (process)
            {
                if (redirect)
                {
                    Task<string> errorText = process.StandardError.ReadToEndAsync();
                    for (string text; (text = process.StandardOutput.ReadLine()) != null;)
                        line(text);
                    error = errorText.Result;
                }
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        private string DevicePath(string path)
        {
            return Path.Combine(disk, path.Replace('\\', '/').TrimStart('/'));
        }

        /// <summary>The test of that name in the modules loaded, without its .params extension.</summary>
        private string FindTest(string name)
        {
            foreach (string module in modules)
            {
                if (File.Exists(Path.Combine(module, name + ".params")))
                    return Path.Combine(module, name);
            }
            throw new FileNotFoundException(name + " is in no module loaded");
        }

        private static List<string[]> ReadParameters(string test)
        {
            return File.ReadAllLines(test + ".params").Where(l => l.Trim().Length > 0).Select(l => l.Split('|').Select(f => f.Trim()).ToArray()).ToList();
        }

        private static XElement ParamInfo(IEnumerable<string[]> parameters)
        {
            return new XElement("ParamInfo", parameters.Select(p => new XElement("Param", Elements.Select((e, i) => new XElement(e, p[i])))));
        }

        private void SendText(string window, string text)
        {
            Send(new XElement("Root", new XElement("Msg", DebugMessage), new XElement("WindowName", window), new XElement("WindowText", text)));
        }

        private void Send(object reply)
        {
            string text = reply is XElement element ? element.ToString(SaveOptions.DisableFormatting) : reply.ToString();
            Console.WriteLine("-> " + text);
            byte[] data = Encoding.ASCII.GetBytes(text);
            stream.Write(data, 0, data.Length);
        }
    }
}
