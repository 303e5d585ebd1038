using System;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.HWInterface;
using RALNOZA.TILib.AttenuatorInterface;

namespace RALNOZA.TILib.Attenuator
{
    public class Attn_WEINSCHEL_4205A : StreamInstrument, IAttenuatorInterface
    {

        public double GetAttenuation(int channel = 1)  //channel is ignored in this class, single channel device
        {
            WriteString("ATTN?\n");     //send Get Query
            string attenStr = ReadString();
            // Drops the last four characters of the reply, so the reply must be at least four
            // characters long or Substring throws.
            attenStr = attenStr.Substring(0, attenStr.Length - 4);  //trim '\r\n' and trailing characters
            return Double.Parse(attenStr);          //return data
        }
        public string GetDeviceName()
        {
            WriteString("*IDN?\n");     //send Identification query  
            return ReadString();        //return data
        }

        public void SetAttenuation(double attenuation, int channel = 1)  //channel is ignored in this class, single channel device
        {
            // The value is formatted with the current culture and no fixed precision.
            WriteString(string.Format("ATTN {0}\n", attenuation));       //Set Attenuation to a non-standard precision     
        }


    }
}
