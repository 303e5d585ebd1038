/*
 * Holds the settings and results of one test run as public fields, with a tester configuration
 * dictionary, extended data and linked file names, and is marked serializable.
 */
using System.Collections.Generic;

namespace RALNOZA.QTMXmlSchema
{
    [System.Serializable]
    public class configInfo
    {
        /// <summary>
        /// UUT_SN defaults to "NA" rather than empty, so an unset serial number still carries a
        /// value.
        /// </summary>
        public string UUT_SN = "NA";
        public string Comments = "";
        public string SiteKey = "";
        public string SW_VER = "";
        public string WORKSTATION = "";
        public string Database = "";
        public string TreeFileName = "";
        public string SW_MCN = "";
        public string Server = "";
        public string TESTERID = "";
        public string SiteTreeID = "";
        public string RegisteredMachine = "";
        public string TreeType = "";
        public string MCN = "";
        public string HW_VER = "";
        public string RunTitle = "";
        public string StartTime = "";
        /// <summary>
        /// TreeID is a string that defaults to "-1", unlike the empty defaults around it.
        /// </summary>
        public string TreeID = "-1";
        public string MachineName = "";
        public string StopTime = "";
        public string Result = "";
        public string SessionName = "";
        public string ErrorCode = "";
        public QTMFormatUnitData.ExtendedDataType ExtendedData;
        /// <summary>
        /// The dictionary, ExtendedData and LinkedFileNames start unset, so callers must assign
        /// them before adding entries.
        /// </summary>
        private Dictionary<string, string> testerConfig;
        public Dictionary<string, string> RunTitleTesterConfig { get { return testerConfig; } set { testerConfig = value; } }
        public List<string> LinkedFileNames;
        
        
    }
}
