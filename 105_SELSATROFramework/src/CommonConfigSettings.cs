/*
 * Holds a DUT's sleep mode and snoop logging choices as strings, which the GUI updates and writes
 * to its saved configuration.
 */
namespace SELSATRO.Framework
{
    public class CommonConfigSettings
    {

        public string SleepModeOption;
        public  string SnoopLog;
        public  string SnoopLiveLog;


        public CommonConfigSettings()
        {
            SleepModeOption = "NONE";
            SnoopLog = "false";
            SnoopLiveLog = "false";
        }
    }
}
