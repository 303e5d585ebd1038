// Stand-in for NI-488.2's NationalInstruments.NI4882.Device (the members the GPIB interfaces call
// through reflection). Each board/primary/secondary address is one instrument that keeps the state
// its SCPI writes set ("HEADER value") and answers queries ("HEADER?") from it, with the rules of the
// stand-in Visa32 library: headers compare in SCPI short form (SOUR:VOLT:LEV:IMM:AMPL is VOLT),
// "HEADER a,b" also answers "HEADER? a" with b (and "HEADER a,b,c" answers "HEADER? a,b" with c),
// a channel list written last is the channel it sets ("VOLT 3.3,(@1)": "VOLT? (@1)" answers 3.3),
// an unknown query queues -113 and answers nothing, so the read times out; SYST:ERR? (and ERR? not written to) reads the
// error queue, *CLS clears it, *OPC? answers 1 (every operation completes at once); *ESR? answers
// the standard event status register and clears it (*OPC sets bit 0, an undefined header bit 5,
// the command error bit; *CLS clears it). A message may hold several commands separated by ';';
// a leading ':' (the root) is dropped. Its serial poll answers the status byte *STB? answers, with MAV (0x10) while a
// reply waits. Measurements by node: INIT:<node> (done at once: RDY) and ABOR:<node> (OFF) set what FETC:<node>:STAT?
// answers; READ:<node>? answers what the bench wrote under READ, else under FETC (the CBT's leading secondary address,
// "2;READ:POW:TIME?", is a unit of its own: all its secondaries share one state). HP 437B-language power meters: TR1, TR2 and TR3 put a reading
// (the FETC the bench sets) in place of what waits to be read, and a reply takes the place of an unread
// reading; PKH answers the highest since the last PKH; their zero (ZE) and calibration (CL, then EN; "AE ZE" and
// "AE CL EN" on the 8541C) are done at once and set bit 1 (2) of the status byte *STB? answers (CS and *CLS clear it).
// The hardcopy query BMP? answers a blank screen image (the stand-in draws none). The instrument's memory, as the Visa32
// stand-in keeps it for the analyzers' screen captures: MMEM:STOR:SCR '<file>' keeps that blank image as a file in the format of
// its extension (PNG, GIF, BMP), MMEM:DATA? '<file>' answers it as a definite-length block (#<n><length><bytes>), MMEM:DEL
// removes it, MMEM:CAT? "<dir>" lists that folder (used,free,"name,BIN,size",...). Some models answer in forms of their own (see
// ReplyForm), told by the model field of the *IDN? answer the bench gives them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;

namespace NationalInstruments.NI4882
{
    public class Device : IDisposable
    {
        private class Instrument
        {
            public readonly Dictionary<string, string> State = new Dictionary<string, string>();
            public readonly Queue<string> Replies = new Queue<string>();
            public readonly Queue<string> Errors = new Queue<string>();
            public int Esr;
            public bool Reading;
            public int Stb;
            public bool Calibrating;
            public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        }

        [Flags]
        private enum Form { None = 0, Echo = 1, CrLf = 2, EndOnly = 4, BoolNumber = 8, Marconi = 16, PlusNoError = 32 }

        // The reply forms of the Visa32 stand-in's replyForm, by model: TTi supplies echo the header
        // ("V1 12.000"), Weinschel attenuators end a reply with CR LF, Keithley 29xx generators with END
        // alone, the Keithley and E82x7 generators answer booleans 1 or 0, Marconi generators answer a
        // node with its settings (see Node) and keep a number written with a unit in the base unit
        // (CFRQ:VALUE 100MHz: 100000000); the Keysight X-series, N4010A and N6705 answer no error as +0.
        private static readonly string[] formModels = { "QPX600", "4205", "2910", "2920", "E8247C", "E8257D", "E8267D", "2025", "2031",
            "N9010A", "N9020A", "N9030A", "N9040B", "N4010A", "N6705" };
        private static readonly Form[] modelForms = { Form.Echo, Form.CrLf, Form.EndOnly | Form.BoolNumber, Form.EndOnly | Form.BoolNumber,
            Form.BoolNumber, Form.BoolNumber, Form.BoolNumber, Form.Marconi, Form.Marconi,
            Form.PlusNoError, Form.PlusNoError, Form.PlusNoError, Form.PlusNoError, Form.PlusNoError, Form.PlusNoError };

        // The unit suffixes a number may carry and their scale to the base unit (Hz, s, V, A, dB), longest first.
        private static readonly string[] unitSuffixes = { "GHZ", "MHZ", "KHZ", "HZ", "GZ", "MZ", "KZ", "MS", "US", "NS", "S", "MV", "V", "MA", "A", "DBM", "DB" };
        private static readonly double[] unitScales = { 1e9, 1e6, 1e3, 1, 1e9, 1e6, 1e3, 1e-3, 1e-6, 1e-9, 1, 1e-3, 1, 1e-3, 1, 1, 1 };

        private static readonly Dictionary<string, Instrument> instruments = new Dictionary<string, Instrument>();
        private readonly Instrument instrument;
        private readonly string address;
        private bool disposed;

        public Device(int boardNumber, byte primaryAddress, byte secondaryAddress)
        {
            address = boardNumber + "::" + primaryAddress + "::" + secondaryAddress;
            lock (instruments)
            {
                if (!instruments.TryGetValue(address, out instrument))
                {
                    instrument = new Instrument();
                    instruments[address] = instrument;
                }
            }
            IOTimeout = 13;
            DefaultBufferSize = 1024;
        }

        /// <summary>NI timeout code (13 = 10 s).</summary>
        public int IOTimeout { get; set; }

        public int DefaultBufferSize { get; set; }

        public void Clear()
        {
            Check();
            instrument.Replies.Clear();
        }

        /// <summary>Status byte: the one *STB? answers, with MAV (0x10) while a reply waits to be read.</summary>
        public short SerialPoll()
        {
            Check();
            return (short)((instrument.Replies.Count > 0 ? 0x10 : 0) | (instrument.Errors.Count > 0 ? 4 : 0) | instrument.Stb);
        }

        public void Write(string data)
        {
            Check();
            foreach (string line in data.Split('\n'))
            {
                foreach (string unit in line.Split(';'))
                {
                    Execute(unit.Trim());
                }
            }
        }

        public void Write(byte[] data)
        {
            Write(Encoding.ASCII.GetString(data));
        }

        public string ReadString()
        {
            Check();
            if (instrument.Replies.Count == 0)
            {
                throw new GpibException("Timeout: the instrument at " + address + " has nothing to send.");
            }
            Form form = ReplyForm();
            return instrument.Replies.Dequeue() + ((form & Form.CrLf) != 0 ? "\r\n" : (form & Form.EndOnly) != 0 ? "" : "\n");
        }

        public string ReadString(int count)
        {
            string reply = ReadString();
            if (reply.Length > count)
            {
                instrument.Replies.Enqueue(reply.Substring(count));
                reply = reply.Substring(0, count);
            }
            return reply;
        }

        public byte[] ReadByteArray(int count)
        {
            // byte for byte (Latin-1), as a reply may be binary (the BMP? hardcopy)
            return Encoding.GetEncoding(28591).GetBytes(ReadString(count));
        }

        public void Dispose()
        {
            disposed = true;
        }

        private void Check()
        {
            if (disposed)
            {
                throw new ObjectDisposedException("Device " + address);
            }
        }

        /// <summary>The model's reply form: the model is the second field of the *IDN? answer the bench wrote.</summary>
        private Form ReplyForm()
        {
            string idn;
            string[] fields = instrument.State.TryGetValue("*IDN", out idn) ? idn.Split(',') : new string[0];
            int model = fields.Length > 1 ? Array.FindIndex(formModels, m => fields[1].Contains(m)) : -1;
            return model < 0 ? Form.None : modelForms[model];
        }

        private void Reply(string text)
        {
            if (instrument.Reading)
            {
                instrument.Replies.Clear();
                instrument.Reading = false;
            }
            instrument.Replies.Enqueue(text);
        }

        private void Execute(string unit)
        {
            if (unit.Length == 0)
            {
                return;
            }
            int space = unit.IndexOfAny(new[] { ' ', '\t' });
            string header = (space < 0 ? unit : unit.Substring(0, space)).TrimStart(':');
            string args = space < 0 ? "" : unit.Substring(space + 1).Trim();
            bool query = header.EndsWith("?");
            string key = ShortForm(query ? header.Substring(0, header.Length - 1) : header);

            if (key == "*CLS")
            {
                instrument.Errors.Clear();
                instrument.Esr = 0;
                instrument.Stb = 0;
                return;
            }
            if (key == "*OPC" && !query)
            {
                instrument.Esr |= 1;
                return;
            }
            if (key == "*ESR" && query)
            {
                Reply(instrument.Esr.ToString());
                instrument.Esr = 0;
                return;
            }
            if (query && (key.EndsWith("SYST:ERR") || key.EndsWith("SYST:ERR:ALL") || (key == "ERR" && !instrument.State.ContainsKey(key))))
            {
                if (instrument.Errors.Count == 0)
                {
                    Reply(((ReplyForm() & Form.PlusNoError) != 0 ? "+" : "") + "0,\"No error\"");
                }
                else if (key.EndsWith("ALL"))
                {
                    Reply(string.Join(",", instrument.Errors.ToArray()));
                    instrument.Errors.Clear();
                }
                else
                {
                    Reply(instrument.Errors.Dequeue());
                }
                return;
            }
            if (query && key == "*STB")
            {
                // the status byte: bit 2 (4) while the error queue holds entries, and the bits a 437B-language meter sets
                Reply(((instrument.Errors.Count > 0 ? 4 : 0) | instrument.Stb).ToString());
                return;
            }
            if (query && key == "BMP")
            {
                Reply(Encoding.GetEncoding(28591).GetString(Screen(ImageFormat.Bmp)));
                return;
            }
            if ((key == "MMEM:STOR:SCR" && !query) || (key == "MMEM:DATA" && query) || (key == "MMEM:DEL" && !query) || (key == "MMEM:CAT" && query))
            {
                Memory(key, FileName(args));
                return;
            }
            // measurements (R&S CBT): INIT:<node> runs the measurement of that node, which completes at once (RDY), ABOR:<node>
            // ends it (OFF); FETC:<node>:STAT? tells the state, OFF before any INIT. READ:<node>? answers what the bench wrote
            // under READ, else under FETC (the result it measured).
            if (!query && args.Length == 0 && (key.StartsWith("INIT:") || key.StartsWith("ABOR:")))
            {
                instrument.State["FETC:" + key.Substring(5) + ":STAT"] = key[0] == 'I' ? "RDY" : "OFF";
            }
            if (query && key.StartsWith("READ:") && !instrument.State.ContainsKey(args.Length > 0 ? key + " " + args : key))
            {
                key = "FETC" + key.Substring(4);
            }
            if (query && key.StartsWith("FETC:") && key.EndsWith(":STAT") && !instrument.State.ContainsKey(key))
            {
                Reply("OFF");
                return;
            }
            Form form = ReplyForm();
            if (query)
            {
                string value;
                int first = args.IndexOf(',');
                if (instrument.State.TryGetValue(args.Length > 0 ? key + " " + args : key, out value))
                {
                    if ((form & Form.BoolNumber) != 0 && (value.ToUpperInvariant() == "ON" || value.ToUpperInvariant() == "OFF"))
                    {
                        value = value.ToUpperInvariant() == "ON" ? "1" : "0";
                    }
                    // the reply names its header: "V1 12.000" (TTi), ":MODE FM" (Marconi)
                    Reply((form & (Form.Echo | Form.Marconi)) != 0 && !key.StartsWith("*")
                        ? ((form & Form.Marconi) != 0 ? ":" : "") + header.Substring(0, header.Length - 1) + " " + value : value);
                }
                else if (first > 0 && instrument.State.TryGetValue(key + " " + args.Substring(0, first).Trim(), out value)
                    && value.StartsWith(args.Substring(first + 1).Trim() + ","))
                {
                    Reply(value.Substring(args.Substring(first + 1).Trim().Length + 1));
                }
                else if (key == "*IDN")
                {
                    Reply("Stand-in,GPIB instrument," + address + ",1.0");
                }
                else if (key == "*OPC")
                {
                    Reply("1");
                }
                else if ((form & Form.Marconi) != 0 && args.Length == 0 && (value = Node(key, header.Substring(0, header.Length - 1))) != null)
                {
                    Reply(value);
                }
                else
                {
                    instrument.Errors.Enqueue("-113,\"Undefined header\"");
                    instrument.Esr |= 0x20;
                }
                return;
            }
            if (key == "TR1" || key == "TR2" || key == "TR3" || key == "PKH")
            {
                Trigger(key);
                return;
            }
            // 437B-language zero and calibration: CS clears the status byte, ZE zeroes the sensor, CL then EN calibrates
            // it; each is done at once and sets bit 1 (2) of the status byte, which the drivers poll (*STB?) as done. AE
            // runs the commands that follow it ("AE ZE", "AE CL EN": the Giga-tronics 8541C).
            if (key == "CS" || key == "ZE" || key == "CL" || (key == "EN" && instrument.Calibrating))
            {
                instrument.Stb = key == "CS" ? 0 : key == "CL" ? instrument.Stb : instrument.Stb | 2;
                instrument.Calibrating = key == "CL";
                return;
            }
            if (key == "AE")
            {
                foreach (string command in args.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    Execute(command);
                }
                return;
            }
            if ((form & Form.Marconi) != 0)
            {
                // the Marconi answers a number in its base unit (other models as written); a number written to a node
                // is its value ("RFLV -10" is RFLV:VALUE -10); switching a node on or off ("RFLV:ON") undoes the other
                double number;
                args = BaseUnit(args);
                if (key.IndexOf(':') < 0 && !key.StartsWith("*") && double.TryParse(args, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                {
                    key += ":VAL";
                }
                if (args.Length == 0 && (key.EndsWith(":ON") || key.EndsWith(":OFF")))
                {
                    instrument.State.Remove(key.Substring(0, key.LastIndexOf(':')) + (key.EndsWith(":ON") ? ":OFF" : ":ON"));
                }
            }
            instrument.State[key] = args;
            int list = args.LastIndexOf("(@");
            if (list > 0 && args.Substring(0, list).TrimEnd().EndsWith(","))
            {
                instrument.State[key + " " + args.Substring(list)] = args.Substring(0, list).TrimEnd().TrimEnd(',').Trim();
            }
            int comma = args.IndexOf(',');
            if (comma >= 0)
            {
                instrument.State[key + " " + args.Substring(0, comma).Trim()] = args.Substring(comma + 1).Trim();
            }
        }

        /// <summary>
        /// A Marconi node answers the settings it holds in the instrument's order, then whether it is on:
        /// ":CFRQ:VALUE 100000000;INC 25000", ":RFLV:UNITS DBM;TYPE PD;VALUE -10;INC 1;ON", ":MOD:ON";
        /// null when it holds none.
        /// </summary>
        private string Node(string key, string header)
        {
            var fields = new List<string>();
            foreach (string field in new[] { "UNITS", "TYPE", "VALUE", "INC", "ON", "OFF" })
            {
                string value;
                if (instrument.State.TryGetValue(key + ":" + ShortForm(field), out value))
                {
                    fields.Add(value.Length > 0 ? field + " " + value : field);
                }
            }
            return fields.Count > 0 ? ":" + header + ":" + string.Join(";", fields.ToArray()) : null;
        }

        /// <summary>A number written with a unit suffix ("2412MHz", "-10 dBm") in the base unit; other arguments as written.</summary>
        private static string BaseUnit(string args)
        {
            for (int u = 0; u < unitSuffixes.Length; u++)
            {
                double value;
                if (args.ToUpperInvariant().EndsWith(unitSuffixes[u]) && double.TryParse(args.Substring(0, args.Length - unitSuffixes[u].Length),
                    NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    return (value * unitScales[u]).ToString("G12", CultureInfo.InvariantCulture);
                }
            }
            return args;
        }

        /// <summary>
        /// HP 437B-language power meters (HP 437B, Giga-tronics 8541C): a trigger's reading (the power at
        /// the sensor, FETC as the bench sets it for every meter) takes the place of what waits to be read;
        /// PKH answers the highest reading since the last PKH and starts the peak hold over.
        /// </summary>
        private void Trigger(string key)
        {
            string reading, peak;
            bool held = instrument.State.TryGetValue("PKH", out peak);
            if (!instrument.State.TryGetValue(key == "PKH" ? "PKH" : "FETC", out reading))
            {
                instrument.Errors.Enqueue("-230,\"Data corrupt or stale\"");
                instrument.Esr |= 0x10;
                return;
            }
            if (key == "PKH")
            {
                instrument.State.Remove("PKH");
                Reply(reading);
                return;
            }
            instrument.Reading = true;
            Reply(reading);
            instrument.Reading = true;
            if (!held || double.Parse(reading, System.Globalization.CultureInfo.InvariantCulture) > double.Parse(peak, System.Globalization.CultureInfo.InvariantCulture))
            {
                instrument.State["PKH"] = reading;
            }
        }

        /// <summary>
        /// The instrument's memory (as the Visa32 stand-in keeps it): MMEM:STOR:SCR stores the screen, a blank (black) image of
        /// the hardcopy's size, encoded in the format of the file's extension; MMEM:DATA? answers a file as a definite-length block
        /// (byte for byte, Latin-1), MMEM:DEL removes it; a file not found queues -256, an extension of no image format -257.
        /// MMEM:CAT? "C:\" answers bytes used, bytes free, then "name,BIN,size" for each file of that folder.
        /// </summary>
        private void Memory(string key, string name)
        {
            byte[] data;
            if (key == "MMEM:CAT")
            {
                string dir = name.Length == 0 || ":\\/".IndexOf(name[name.Length - 1]) < 0 ? name + ":" : name;
                long used = 0;
                var text = new StringBuilder();
                foreach (KeyValuePair<string, byte[]> file in instrument.Files)
                {
                    used += file.Value.Length;
                    if (file.Key.StartsWith(dir, StringComparison.OrdinalIgnoreCase) && file.Key.IndexOf('\\', dir.Length) < 0)
                    {
                        text.Append(",\"" + file.Key.Substring(dir.Length) + ",BIN," + file.Value.Length + "\"");
                    }
                }
                Reply(used + "," + (512000000 - used) + text);   // the free space: picked, as the Visa32 stand-in's
            }
            else if (key == "MMEM:STOR:SCR")
            {
                int dot = name.LastIndexOf('.');
                string ext = dot < 0 ? "" : name.Substring(dot + 1).ToUpperInvariant();
                ImageFormat format = ext == "PNG" ? ImageFormat.Png : ext == "GIF" ? ImageFormat.Gif : ext == "BMP" ? ImageFormat.Bmp : null;
                if (format == null)
                {
                    instrument.Errors.Enqueue("-257,\"File name error\"");
                    instrument.Esr |= 0x10;
                    return;
                }
                instrument.Files[name] = Screen(format);
            }
            else if (!instrument.Files.TryGetValue(name, out data))
            {
                instrument.Errors.Enqueue("-256,\"File name not found\"");
                instrument.Esr |= 0x10;
            }
            else if (key == "MMEM:DEL")
            {
                instrument.Files.Remove(name);
            }
            else
            {
                string length = data.Length.ToString(CultureInfo.InvariantCulture);
                Reply("#" + length.Length + length + Encoding.GetEncoding(28591).GetString(data));
            }
        }

        /// <summary>A file name as written, without its quotes ('C:\TEMP\TEMP.PNG', "C:\SCREEN.GIF").</summary>
        private static string FileName(string args)
        {
            string name = args.TrimStart(' ', '"', '\'');
            int end = name.IndexOfAny(new[] { '"', '\'', ',' });
            return end < 0 ? name : name.Substring(0, end);
        }

        /// <summary>
        /// The screen: the stand-in draws none, so a stored screen or a hardcopy (BMP?) is a blank (black)
        /// image of 32 x 24 pixels (picked), 24 bits a pixel, in the format asked.
        /// </summary>
        private static byte[] Screen(ImageFormat format)
        {
            using (var screen = new Bitmap(32, 24, PixelFormat.Format24bppRgb))
            using (var stream = new MemoryStream())
            {
                screen.Save(stream, format);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// SCPI short form of each mnemonic: the first four letters, three when the fourth is a vowel;
        /// the default nodes [SOURce:] at the root, [:LEVel][:IMMediate][:AMPLitude] after VOLT, CURR
        /// and POW, and [:CW|:FIXed] after FREQ are dropped.
        /// </summary>
        private static string ShortForm(string header)
        {
            var parts = new List<string>();
            foreach (string p in header.Split(':'))
            {
                int letters = 0;
                while (letters < p.Length && char.IsLetter(p[letters]))
                {
                    letters++;
                }
                int keep = letters > 4 ? ("AEIOUaeiou".IndexOf(p[3]) >= 0 ? 3 : 4) : letters;
                string node = (p.Substring(0, keep) + p.Substring(letters)).ToUpperInvariant();
                string level = parts.Count > 0 ? parts[parts.Count - 1] : "";
                if (!((level == "VOLT" || level == "CURR" || level == "POW") && (node == "LEV" || node == "IMM" || node == "AMPL"))
                    && !(level == "FREQ" && (node == "CW" || node == "FIX")))
                {
                    parts.Add(node);
                }
            }
            if (parts.Count > 1 && parts[0] == "SOUR")
            {
                parts.RemoveAt(0);
            }
            return string.Join(":", parts);
        }
    }

    public class GpibException : Exception
    {
        public GpibException(string message) : base(message)
        {
        }
    }
}
