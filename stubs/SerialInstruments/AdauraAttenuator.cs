// Stand-in for an ADAURA USB attenuator (USB-2APT5) on its virtual serial port: text commands
// ending in CR LF ("info", "statusf", "SET <channel> <dB>"); it keeps each channel's attenuation,
// set within its range, and reports it back.
using System;
using System.Globalization;
using System.Text;

namespace SerialInstruments
{
    public class AdauraAttenuator : SerialDevice
    {
        private const double MaxDb = 95;
        private readonly double[] channels;
        private readonly string serialNumber;
        private readonly StringBuilder line = new StringBuilder();

        public AdauraAttenuator(string portName, string serialNumber, int channelCount = 4) : base(portName)
        {
            this.serialNumber = serialNumber;
            channels = new double[channelCount];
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
                    Reply(Command(line.ToString().Trim()));
                    line.Clear();
                }
            }
        }

        private string Command(string command)
        {
            string[] words = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            switch (words[0].ToLowerInvariant())
            {
                case "info":
                    return "ADAURA TECHNOLOGIES\r\nModel: USB-2APT5\r\nSerial Number: " + serialNumber
                        + "\r\nChannels: " + channels.Length + "\r\nRange: 0-" + MaxDb + " dB\r\n";
                case "statusf":
                    var status = new StringBuilder("[STATUS]\r\n");
                    for (int i = 0; i < channels.Length; i++)
                    {
                        status.AppendFormat(CultureInfo.InvariantCulture, "Channel {0}: {1:0.00}\r\n", i + 1, channels[i]);
                    }
                    return status.ToString();
                case "set":
                    int channel;
                    double db;
                    if (words.Length == 3 && int.TryParse(words[1], out channel) && channel >= 1 && channel <= channels.Length
                        && double.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out db) && db >= 0 && db <= MaxDb)
                    {
                        channels[channel - 1] = db;
                        return "OK\r\n";
                    }
                    return "Invalid Command\r\n";
                default:
                    return "Invalid Command\r\n";
            }
        }

        private void Reply(string text)
        {
            Send(Encoding.ASCII.GetBytes(text));
        }
    }
}
