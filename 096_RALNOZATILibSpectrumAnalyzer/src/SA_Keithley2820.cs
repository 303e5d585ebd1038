/*
 * Registers the Keithley 2820 as a driver through its Driver and Info attributes. It shares every
 * command with SA_Keithley28xx and differs from the 2810 only in its higher 6e9 frequency limit
 * and its attribute values.
 */
using RALNOZA.TILib.LibraryManager.Attributes;

namespace RALNOZA.TILib.SpectrumAnalyzer
{
    [Driver ("450998FA-FFAD-442c-971C-25A5C1DE7C31"),
	Info ("Manufacturer","Keithley"),
	Info ("Model","2820"),
	Info ("MethodName","SA_Keithley820"),
	Info ("Description","SA Keithley"),	
	]
    public class SA_Keithley2820 : SA_Keithley28xx
    {
        public override double MinFreqRange
        {
            get { return 400e6; }
        }

        public override double MaxFreqRange
        {
            get { return 6e9; }
        }

        public override double MaxRefLevel
        {
            get { return 35; }
        }
    }
}
