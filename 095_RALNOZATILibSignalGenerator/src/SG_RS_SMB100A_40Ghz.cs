/*
 * Extends the SG_RS_SMB100A driver: it raises the reported frequency limits to 100 kHz through 40
 * GHz and adds a helper that scales a value given in Hz, kHz, MHz or GHz to hertz.
 */
using System;
using RALNOZA.TILib.Instrument;
using System.Windows.Forms;

namespace RALNOZA.TILib.SignalGenerator
{
    public class SG_RS_SMB100A_40Ghz : SG_RS_SMB100A
    {
        private const string Header = "SG_RS_SMB100A_40Ghz: ";

        //SG supports extended frequency range: 100kHz to 40gHz
        public override double MinFreqRange { get { return 100.0E3; } }
        public override double MaxFreqRange { get { return 40.0E9; } }

        /// <summary>
        /// Example: 2.5 with GHz returns 2.5e9. Any enum value outside the four listed units throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public double ConvertToHz(double frequency, SGFrequencyUnits units)
        {
            switch (units)
            {
                case SGFrequencyUnits.Hz:
                    return frequency;
                case SGFrequencyUnits.KHz:
                    return frequency * 1000.0;
                case SGFrequencyUnits.MHz:
                    return frequency * 1.0E6;
                case SGFrequencyUnits.GHz:
                    return frequency * 1.0E9;
                default:
                    throw new ArgumentOutOfRangeException("Frequency Unit", units, "Unsupported frequency units");
            }
        }

    }
}
