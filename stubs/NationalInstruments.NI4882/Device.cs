// Stand-in for NI-488.2's NationalInstruments.NI4882.Device (the members the GPIB interfaces call
// through reflection). Each board/primary/secondary address is one instrument that keeps the state
// its SCPI writes set ("HEADER value") and answers queries ("HEADER?") from it, with the rules of the
// stand-in Visa32 library: headers compare in SCPI short form (SOUR:VOLT:LEV:IMM:AMPL is VOLT),
// "HEADER a,b" also answers "HEADER? a" with b (and "HEADER a,b,c" answers "HEADER? a,b" with c),
// a channel list written last is the channel it sets ("VOLT 3.3,(@1)": "VOLT? (@1)" answers 3.3),
// an unknown query queues -113 and answers nothing, so the read times out; SYST:ERR? reads the
// error queue, *CLS clears it, *OPC? answers 1 (every operation completes at once); *ESR? answers
// the standard event status register and clears it (*OPC sets bit 0, an undefined header bit 5,
// the command error bit; *CLS clears it). A message may hold several commands separated by ';';
// a leading ':' (the root) is dropped. HP 437B-language power meters: TR1, TR2 and TR3 put a reading
// (the FETC the bench sets) in place of what waits to be read, and a reply takes the place of an unread
// reading; PKH answers the highest since the last PKH. Some models answer in forms of their own (see
// ReplyForm), told by the model field of the *IDN? answer the bench gives them.
using System;
using System.Collections.Generic;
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
        }

        [Flags]
        private enum Form { None = 0, Echo = 1, CrLf = 2, EndOnly = 4, BoolNumber = 8 }

        // The reply forms of the Visa32 stand-in's replyForm, by model: TTi supplies echo the header
        // ("V1 12.000"), Weinschel attenuators end a reply with CR LF, Keithley 29xx generators with END
        // alone, the E82x7 generators answer booleans 1 or 0 (Marconi's node form needs the Visa32
        // stand-in's base units, which this one lacks).
        private static readonly string[] formModels = { "QPX600", "4205", "2910", "2920", "E8247C", "E8257D", "E8267D" };
        private static readonly Form[] modelForms = { Form.Echo, Form.CrLf, Form.EndOnly, Form.EndOnly,
            Form.BoolNumber, Form.BoolNumber, Form.BoolNumber };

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

        /// <summary>Status byte: MAV (0x10) while a reply waits to be read.</summary>
        public short SerialPoll()
        {
            Check();
            return (short)(instrument.Replies.Count > 0 ? 0x10 : 0);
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
            return Encoding.ASCII.GetBytes(ReadString(count));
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
            if (query && (key.EndsWith("SYST:ERR") || key.EndsWith("SYST:ERR:ALL")))
            {
                if (instrument.Errors.Count == 0)
                {
                    Reply("0,\"No error\"");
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
            if (query)
            {
                string value;
                int first = args.IndexOf(',');
                if (instrument.State.TryGetValue(args.Length > 0 ? key + " " + args : key, out value))
                {
                    Form form = ReplyForm();
                    if ((form & Form.BoolNumber) != 0 && (value.ToUpperInvariant() == "ON" || value.ToUpperInvariant() == "OFF"))
                    {
                        value = value.ToUpperInvariant() == "ON" ? "1" : "0";
                    }
                    Reply((form & Form.Echo) != 0 && !key.StartsWith("*") ? header.Substring(0, header.Length - 1) + " " + value : value);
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
