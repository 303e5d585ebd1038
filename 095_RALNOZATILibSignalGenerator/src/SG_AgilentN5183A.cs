namespace RALNOZA.TILib.SignalGenerator
{
    using System;
    using RALNOZA.TILib.CustomException;
    using RALNOZA.TILib.Instrument;

    /// <summary>
    /// This is a SCPI based instrument. Details of the capabilities and interfacing is provided in:
    /// Programming Guide from Agilent at:
    /// http://cp.literature.agilent.com/litweb/pdf/N5131-90296.pdf
    /// 
    /// Key capabilities of N5183A:
    /// 100kHz - 40GHz 
    /// AM, FM, Pulse, Pulse Train, PM, Clock Pulse, Sweep; DMOD
    /// ARB and Multicarrier
    /// </summary>
    public class SG_AgilentN5183A : SG_AgilentN5182A
    {

        /// <summary>
        /// Reuses every N5182A command and changes only the exception prefix and the frequency
        /// range lookup.
        /// </summary>
        public SG_AgilentN5183A()
        {
            Header = "SG_AgilentN5183A: ";
        }




        /// <summary>
        /// Based on freq range type in instrument query
        /// </summary>
        protected override double getFreqRangeFromSG()
        {
            // Same option query as the base class. The first match wins, and the default is 20 GHz
            // when neither code appears.
            WriteString(":DIAG:INF:OPT?");
            double returnValue;
            string str=ReadString();
            if (str.Contains("532"))
            {
                returnValue = 31.8e9;
            }
            else if (str.Contains("540"))
            {
                returnValue = 40.0e9;
            }
            else
            {
                returnValue = 20.0e9;
            }

            return returnValue;
        }

    }
}
