/*
 * Gathers string constants for the names used in a test log. DataTableColumns names the columns of
 * tabular result data, and XmlTags names the XML elements, the loop-string separators and a few
 * defaults. Many XmlTags values equal the element names produced by the XmlSerializer attributes
 * and member names in ROOT.cs, so a change on one side must be matched on the other.
 */
using System;

namespace RALNOZA.QTMXmlSchema
{
    /// <summary>
    /// Visible only inside the assembly. Each value except ExtHyperLink equals its constant's name.
    /// </summary>
    static class DataTableColumns
    {
        public const string SessionDataRID = "SessionDataRID";
        public const string UUT_SN = "UUT_SN";
        public const string MCN = "MCN";
        public const string TreeID = "TreeID";
        public const string TesterID = "TesterID";
        public const string NodeDataRID = "NodeDataRID";
        public const string TestName = "TestName";
        public const string ParameterName = "ParameterName";
        public const string LowerLimit = "LowerLimit";
        public const string NumValue = "NumValue";
        public const string UpperLimit = "UpperLimit";
        public const string CharValue = "CharValue";
        /// <summary>
        /// The column is named Link, unlike XmlTags.EXT_HYPERLINK, whose element is named
        /// ExtHyperLink.
        /// </summary>
        public const string ExtHyperLink = "Link";
        public const string UOM = "UOM";
        public const string TestResult = "TestResult";
        public const string StartTime = "StartTime";
        public const string StopTime = "StopTime";
        public const string VisitNum = "VisitNum";
        public const string GlobalResult = "GlobalResult";
        public const string DvtFlag = "DvtFlag";
        public const string ScnValue = "ScnValue";
        public const string ArrayParamIndex = "ArrayParamIndex";
        public const string ArrayLowerLimit = "ArrayLowerLimit";
        public const string ArrayResult = "ArrayResult";
        public const string ArrayUpperLimit = "ArrayUpperLimit";
        public const string ArrayParamCharResult = "ArrayParamCharResult";
        public const string RunTitle = "RunTitle";
        public const string PassFail = "PassFail";
        public const string LastVisit = "LastVisit";
        public const string WorkStation = "WorkStation";
        public const string ErrorCode = "ErrorCode";
    }

    /// <summary>
    /// Static class holding tags that exist in the QTM Format.
    /// </summary>
    public static class XmlTags
    {
        //Used by both Additional Inputs and Information Tags currently
        public const string KEY = "Key";
        public const string VALUE = "Value";
        /// <summary>
        /// Input and Inputs match the XmlArrayItem name and the property name of ROOTTEST.Inputs,
        /// where each Input holds a Key and a Value.
        /// </summary>
        public const string ADDITIONAL_INPUT = "Input";
        public const string ADDITIONAL_INPUTS = "Inputs";
        /// <summary>
        /// Information and Info match Config.Information and its XmlArrayItem name.
        /// </summary>
        public const string ADDITIONAL_INFORMATION = "Information";
        public const string ADDITIONAL_INFO = "Info";

        public const string RUN_TITLE = "RunTitle";
        public const string UUT_SN = "UUT_SN";
        public const string SESSION_NAME = "SessionName";
        public const string RESULT = "Result";
        public const string STOP_TIME = "StopTime";
        public const string TREE_ID = "TreeID";
        public const string START_TIME = "StartTime";
        public const string ERROR_CODE_TAG = "ERROR_CODE";
        public const string MACHINE_NAME = "MachineName";
        public const string MCN = "MCN";
        public const string SW_MCN = "SW_MCN";
        public const string WORKSTATION = "WORKSTATION";
        public const string TESTERID = "TESTERID";
        public const string HW_VER = "HW_VER";
        public const string SW_VER = "SW_VER";
        public const string SITEKEY = "SiteKey";
        public const string DATABASE = "Database";
        public const string TREEFILENAME = "TreeFileName";
        public const string SERVER = "Server";
        public const string REGISTERED_MACHINE = "RegisteredMachine";
        public const string TREETYPE = "TreeType";
        public const string SITETREEID = "SiteTreeID";
        public const string COMMENTS = "Comments";
        /// <summary>
        /// ROOT equals the root element name, which XmlSerializer takes from the ROOT class name
        /// because its XmlRoot attribute sets none.
        /// </summary>
        public const string XML_ROOT_NODE = "ROOT";
        public const string CONFIG_STRING = "Config";
        public const string EXTENDED_DATA = "ExtendedData";
        public const string LINKED_TREE_ID = "LinkedTreeID";
        public const string LINKED_TREE_INFO = "LinkedTrees";
        public const string LINKED_FILE_NAME = "File";

        /// <summary>
        /// These short tags match the ROOTTEST members RES, NI and TNAME, and LOOPVALUES, whose LV
        /// element holds the combined loop string in its V child.
        /// </summary>
        public const string TESTRESULT_TAG = "RES";
        public const string TESTRID_TAG = "NI";
        public const string LOOPVALUES_TAG = "LV";
        public const string TESTNAME_TAG = "TNAME";
        public const string TEST_TAG = "TEST";
        public const string LOOP_TAG = "LOOPVALUES";
        public const string EXT_HYPERLINK = "ExtHyperLink";
        public const string CHAR_VAL_TAG = "CHAR_V";
        public const string PARAMNAME_TAG = "N";
        public const string VAL_TAG = "V";
        public const string UL_TAG = "UL";
        public const string LL_TAG = "LL";
        public const string UOM = "UOM";
        public const string PARAMINDEX_TAG = "I";
        public const string PARAM_COL_INDEX_TAG = "CI";
        /// <summary>
        /// Array matches the XmlElement name of ROOTTESTParamResults.ParamArrayResults and the
        /// member ParamResult.Array, while ParamResults elements repeat directly under TEST.
        /// </summary>
        public const string PARAMARRAYRESULTS_TAG = "Array";
        public const string PARAMRESULTS_TAG = "ParamResults";
        /// <summary>
        /// String form of ParamResult.ERROR_VALUE.
        /// </summary>
        public const string ERROR_VAL = "-9999";
        /// <summary>
        /// These two equal the literal separators used by
        /// ROOT.GetSplitLoopConditionsFromCombinedLoopString. Entries are split on "_ _" (or
        /// "_._"), and each entry is then split into name and value on "__".
        /// </summary>
        public const string SESSION_DATA_SEP = "_ _";
        public const string SESSION_NAME_VALUE_SEP = "__";
        public const string DEFAULT_FILE_PATH = @"C:\QTM\TestLog";
    }
}
