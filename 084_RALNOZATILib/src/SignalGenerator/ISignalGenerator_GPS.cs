/*
 * Extends the base generator contract with AGPS scenario control: pick a scenario file, run or
 * restart it, enable output, set the SV count, and read the scenario status as a string.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public interface ISignalGenerator_GPS : ISignalGenerator
    {
        void RunAGPSScenario(bool run);

        void EnableAGPSOutput(bool on);

        void SelectAGPScenario(string scenarioFile);

        void reStartAGPSScenario();

        void setAGPSSVNumber(int noSV);

        string getScenarioStatus();
    }
}
