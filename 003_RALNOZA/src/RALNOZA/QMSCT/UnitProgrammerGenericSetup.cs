/*
 * Holds engine-independent settings for a unit programmer as public fields with defaults.
 * ConfigurationString is read by QSPRGUIUnitProgrammer.Start as "<exe path>;<port>", and
 * ShowStartStopMessages gates the run-progress log lines in both engines.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RALNOZA.QMSCT
{
    public class UnitProgrammerGenericSetup
    {
        public string Engine = "";
        public string ModulePath = "";
        public string ClassName = "";
        public string ConfigurationString = "";
        public List<string> LogFilter = new List<string>();
        public bool RunWithOutSN = false;
        public bool ShowStartStopMessages = false;
        public bool DisplayDebugMessages = false;
        public bool SaveMessagesToFile = false;
        public bool StartAllTestServerAtInitialization = false;
        public bool KillImmediatelyAfterTimeout = false;
        public bool RunningRoundRobinExecution = false;
        public bool SNProvidedByEngine = false;
    }
}
