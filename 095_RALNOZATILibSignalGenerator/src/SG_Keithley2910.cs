/*
 * Supplies SG_Keithley29xx with a 400 MHz to 2.5 GHz range; SetFrequency there rejects only values
 * above 2.5 GHz.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public class SG_Keithley2910 : SG_Keithley29xx
    {
        public override double MinFreqRange
        {
            get { return 400e6; }
        }

        public override double MaxFreqRange
        {
            get { return 2.5e9; }
        }
    }
}
