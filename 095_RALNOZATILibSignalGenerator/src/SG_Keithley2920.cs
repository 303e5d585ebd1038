/*
 * Supplies SG_Keithley29xx with a 10 MHz to 6 GHz range; SetFrequency there rejects only values
 * above 6 GHz.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public class SG_Keithley2920 : SG_Keithley29xx
    {
        public override double MinFreqRange
        {
            get { return 10e6; }
        }

        public override double MaxFreqRange
        {
            get { return 6e9; }
        }
    }
}
