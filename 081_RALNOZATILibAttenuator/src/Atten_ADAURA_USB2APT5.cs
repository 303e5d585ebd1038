/*
 * Talks to a multi-channel attenuator through CRLF-terminated text commands. Both queries pause
 * 200 ms and then read whatever the serial port holds. GetAttenuation picks the requested channel
 * out of the status reply, and SetAttenuation sends its command without reading a reply.
 */
using System;
using System.Linq;

using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.HWInterface;
using RALNOZA.TILib.AttenuatorInterface;
namespace RALNOZA.TILib.Attenuator
{
    public class Atten_ADAURA_USB2APT5: StreamInstrument, IAttenuatorInterface
    {
        public double GetAttenuation(int channel = 1)
        {
            WriteString("statusf\r\n");
            System.Threading.Thread.Sleep(200);
            // The cast requires the hardware interface to be a serial port.
            string results = ((ISerialPort)hwInterface).ReadStringEntire();

            string[] lines = results.Split('\r');

            // Counts CHANNEL lines starting at 1. For example, channel 2 returns the number after
            // the colon on the second such line.
            int i = 1;
            foreach (string line in lines)
            {
                if (line.ToUpper().Contains("CHANNEL"))
                {
                    string temp = line.Replace("\n", string.Empty);
                    var data = temp.Split(':');
                    //i = channel
                    if (i == channel)
                    {
                        return double.Parse(data[1]);
                    }
                    else
                    {
                        i++;
                    }
                }
            }

            // Returned when the reply holds fewer CHANNEL lines than the requested channel number.
            return -999;


        }

        public string GetDeviceName()
        {
            WriteString("info\r\n");
            System.Threading.Thread.Sleep(200);
            return ((ISerialPort)hwInterface).ReadStringEntire();
        }

        public void SetAttenuation(double attenuation, int channel = 1)
        {
            WriteString(string.Format("SET {0} {1}\r\n", channel, attenuation));
        }
    }
}
