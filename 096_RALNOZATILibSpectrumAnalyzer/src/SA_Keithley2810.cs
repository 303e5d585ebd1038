/*
 * Registers the Keithley 2810 as a driver through its Driver and Info attributes and sets its
 * model limits: 400e6 to 2.5e9 for frequency and 35 for reference level. Every instrument command
 * comes from SA_Keithley28xx.
 */
using RALNOZA.TILib.LibraryManager.Attributes;

namespace RALNOZA.TILib.SpectrumAnalyzer
{
    [Driver ("450998FA-FFAD-442c-971C-25A5C1DE7C30"),
	Info ("Manufacturer","Keithley"),
	Info ("Model","2810"),
	Info ("MethodName","SA_Keithley2810"),
	Info ("Description","SA Keithley2810"),	
	]
    public class SA_Keithley2810 : SA_Keithley28xx
    {
        public override double MinFreqRange
        {
            get { return 400e6; }
        }

        public override double MaxFreqRange
        {
            get { return 2.5e9; }
        }

        public override double MaxRefLevel
        {
            get { return 35; }
        }
    }
}
