// Stand-in for an MMP step attenuator (0 to 60 dB, one channel) behind a Prologix-style
// GPIB-Ethernet adapter: lines ending in LF; "G" answers the attenuation, "I" the device name, a
// number sets the attenuation, which keeps the device busy (status bit 7) for a moment;
// "++spoll" answers the adapter's serial poll of the status byte; other "++" commands configure
// the adapter and get no answer.
using System;
using System.Globalization;
using System.IO;

namespace NetworkInstruments
{
    public class MmpAttenuator : NetworkDevice
    {
        private const double MaxDb = 60;
        private const byte Busy = 0x80, CommandError = 0x01;
        private readonly string serialNumber;
        private double attenuation;
        private DateTime busyUntil;
        private byte status;

        public MmpAttenuator(string serialNumber)
        {
            this.serialNumber = serialNumber;
        }

        protected override void Talk(TextReader reader, TextWriter writer)
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                line = line.Trim();
                double db;
                if (line.Length == 0 || (line.StartsWith("++") && line != "++spoll"))
                {
                    continue;
                }
                lock (this)
                {
                    if (line == "++spoll")
                    {
                        writer.WriteLine(((DateTime.Now < busyUntil ? Busy : 0) | status).ToString(CultureInfo.InvariantCulture));
                        status = 0;
                    }
                    else if (line == "G")
                    {
                        writer.WriteLine(attenuation.ToString("0.00", CultureInfo.InvariantCulture));
                    }
                    else if (line == "I")
                    {
                        writer.WriteLine("MMP Step Attenuator 0-60 dB, SN " + serialNumber);
                    }
                    else if (double.TryParse(line, NumberStyles.Float, CultureInfo.InvariantCulture, out db) && db >= 0 && db <= MaxDb)
                    {
                        attenuation = db;
                        busyUntil = DateTime.Now.AddMilliseconds(250);
                    }
                    else
                    {
                        status |= CommandError;
                    }
                }
            }
        }
    }
}
