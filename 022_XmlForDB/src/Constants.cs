/*
 * Holds the shared string values used when XML files are turned into database rows: stored
 * procedure names, XML element and tag names, XPath expressions, field names and result labels. It
 * also holds one helper that escapes text for XML. Every member of Constants is a public static
 * field rather than const or readonly, so any caller can reassign it at run time and every reader
 * sees the change. Several fields are built by concatenating earlier fields, and C# runs static
 * field initializers in textual order, so those fields must stay below the fields they read.
 */
using System;
using System.Security;

namespace XmlForDB
{
    /// <summary>
    /// Specifies Constants needed to be used for Converting XML File into Database
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// ROOT_ELEMENTNAME feeds ROOTENDTAG further down, giving "&lt;/Root&gt;". The XPath fields
        /// further down start with "/ROOT" instead, and because XPath matching is case-sensitive
        /// the two spellings name different elements.
        /// </summary>
        public static string ROOT_ELEMENTNAME = "Root";
        public static string NEWVALUE_ELEMENTNAME = "NewValue";
        public static string NEWEMPTYVALUE = string.Empty;
        public static string NEWLOOKUPVALUE_ELEMENTNAME = "LookupValue";
        public static string USER_NAME = "QTMAppUser";
        public static string PASSWORD = "<password>";
        /// <summary>
        /// Written as an absolute path from the document root, two element levels deep, unlike the
        /// relative paths such as LOOPVALUESXPATH further down.
        /// </summary>
        public static string TREE_XML_FILE_IDENTIFIER = "/SerializeComponents/theTestTreeInfo";

        // Constants for converting tree XML file into DB
        public static string STPROC_PARAMDATA = "uspInsertParamData";
        public static string STPROC_PARAMARRAYDATA = "uspInsertParamArrayData";
        public static string STPROC_NODEDATA = "uspInsertNodedata";
        public static string STPROC_RUNTITLEDATA = "uspInsertRunTitleData";
        public static string STPROC_SCENARIOSPLITCONDITIONS = "uspInsertScenarioSplitConditionsV2";
        /// <summary>
        /// PARAMARRAYRESULTS_TAG is a bare element name, not wrapped in angle brackets like the
        /// fields ending in STARTTAG.
        /// </summary>
        public static string PARAMARRAYRESULTS_TAG = "Array";

        // Constants for converting Result XML file into DB       
        public static string STPROC_SESSIONDATA = "uspInsertSessionData";
        public static string STPROC_GETRUNTITLEOPTIONS = "uspGetRunTitleOptions";
        public static string STPROC_INSERTRUNTITLEOPTIONS = "uspInsertRunTitleOptions";
        public static string STPROC_INSERTSUBERRORCODECOMBINEDOPTIONS = "uspInsertSubErrorCodeCombinedOptions";
        public static string STPROC_INSERTSUBERRORCODEDETAILS = "uspInsertSubErrorCodeDetails";
        public static string STPROC_INSERTSESSIONSUBERRORCODEDATA = "uspInsertSessionSubErrorCodeData";
        public static string STPROC_GETNODERID = "uspGetNodeRIDs";
        public static string STPROC_GETRESULTOPTIONSRID = "uspGetResultOptions";
        /// <summary>
        /// STPROC_GETERRORCODE and STPROC_GETERRORCODECOPTIONS hold the same procedure name in two
        /// separate fields, so changing one leaves the other as it was.
        /// </summary>
        public static string STPROC_GETERRORCODE = "uspGetErrorCodeOptionsV2";
        public static string STPROC_GETSUBERRORCODECOMBINEDOPTIONS = "uspGetSubErrorCodeCombinedOptions";
        public static string STPROC_GETSUBERRORCODEOPTIONS = "uspGetSubErrorCodeOptions";
        public static string STPROC_GETSUBERRORCODEDETAILS = "uspGetSubErrorCodeDetails";
        public static string STPROC_GETERRORCODECOPTIONS = "uspGetErrorCodeOptionsV2";
        public static string STPROC_INSERTNODE = "uspInsertNodeWithRunTimeData";
        /// <summary>
        /// Unlike its neighbours, this name uses the "qry" prefix and "V3" suffix form that the
        /// OLDSTPROC_ fields at the end also use.
        /// </summary>
        public static string STPROC_INSERTRUNTITLEDATA = "qryInsertRunTitleDataV3";
        public static string STPROC_INSERTERRORCODEOPTIONS = "uspInsertErrorCodeOptionsForQlogV2";

        public static string STPROC_GETPARAMRESULTOPTIONS = "uspGetParamResultOptions";
        public static string STPROC_GETPARAMRID = "uspGetParamRIDs";
        public static string STPROC_GETPARAMARRAYRID = "uspGetParamArrayRIDs";
        public static string STPROC_INSERTPARAMRESULTOPTIONS = "uspInsertParamResultOptions";
        public static string STPROC_INSERTPARAMRID = "uspInsertParamWithRunTimeData";
        public static string STPROC_INSERTPARAMARRAYRID = "uspInsertParamArrayWithRunTimeData";

        public static string STPROC_GETSCENARIOSPLITOPTIONS = "uspGetScenarioSplitOptions";
        public static string STPROC_INSERTSCENARIOSPLITOPTIONS = "uspInsertScenarioSplitOptions";
        public static string STPROC_INSERTRESULTOPTIONS = "uspInsertResultOptions";
        public static string STPROC_INSERTSCENARIOCOMBINEDOPTIONS = "uspInsertScenarioCombinedOptions";
        public static string STPROC_GETSCENARIOCOMBINEDOPTIONS = "uspGetScenarioCombinedOptions";

        public static string STPROC_DATABASEPROPERTIES = "uspGetDatabaseProperties";

        public static string STPROC_INSERTPARAMDETAILS = "uspInsertParamDetails";
        public static string STPROC_INSERTNODEDETAILS = "uspInsertNodeDetails";
        public static string STPROC_GETNODEDETAILS = "uspGetNodeDetails";
        public static string STPROC_GETPARAMDETAILS = "uspGetParamDetails";

        public static string STPROC_GETSCENARIOSPLITCONDITIONS = "uspGetScenarioSplitConditions";
        public static string STPROC_GETPARAMATTRIBUTES = "uspGetParamAttributes";

        public static string STPROC_INSERTERRORCODEOPTIONSINSESSIONDATA = "uspInsertErrorCodeOptionsInSessionData";

        // Constants for Whether to process As New XML Schema or Not
        public static string ISNEWSCHEMAPROPERTYNAME = "IsNewSchema";
        /// <summary>
        /// Each of the three PROPERTYNAME/PROPERTYVALUE pairs couples a property name with the text
        /// "True", stored as a string rather than a bool.
        /// </summary>
        public static string ISNEWSCHEMAPROPERTYVALUE = "True";

        // Constants for Whether To Process ParamAttributes or Not
        public static string PROCESSPARAMATTRIBUTESPROPERTYNAME = "ProcessParamAttributes";
        public static string PROCESSPARAMATTRIBUTESPROPERTYVALUE = "True";

        // Constants for Whether To Process ParamArrays or Not
        public static string PROCESSPARAMARRAYPROPERTYNAME = "ProcessParamArray";
        public static string PROCESSPARAMARRAYPROPERTYVALUE = "True";

        /// <summary>
        /// From here down, only fields ending in TAG or NODE carry angle brackets, and only fields
        /// ending in XPATH are paths; the rest are bare names.
        /// </summary>
        public static string RESULTOPTIONSRID = "ResultOptionsRID";
        public static string ERRORCODERID = "ErrorCodeRID";
        public static string PARAMRESULTOPTIONRID = "ParamResultOptionRID";

        public static string SCENARIOSPLITOPTIONSRID = "ScenarioSplitOptionsRID";
        public static string SCENARIOCOMBINEDOPTIONSRID = "ScenarioCombinedOptionsRID";

        public static string CONFIG = "Config";
        public static string STARTTIME = "StartTime";
        /// <summary>
        /// Built from STARTTIME declared just above: "&lt;" + "StartTime" + "&gt;" gives
        /// "&lt;StartTime&gt;", and the next line gives "&lt;/StartTime&gt;". If STARTTIME were
        /// moved below these lines it would still be null when they run, and the concatenation
        /// would yield "&lt;&gt;" and "&lt;/&gt;".
        /// </summary>
        public static string STARTTIMESTARTNODE = "<" + Constants.STARTTIME + ">";
        public static string STARTTIMEENDNODE = "</" + Constants.STARTTIME + ">";
        public static string DATABASE = "Database";
        public static string SERVER = "Server";
        public static string SESSIONDATARID = "SessionDataRID";
        public static string TREEID = "TreeID";
        public static string KEY = "Key";
        public static string MEID = "MEID";
        public static string IMEI = "IMEI";
        public static string MAIN_ERRORCODE = "MainErr";
        public static string SUB_ERRORCODE = "SubErr";
        /// <summary>
        /// Gives "&lt;Key&gt;". Only a start tag is defined for Key, while ROOTENDTAG gives only
        /// the closing "&lt;/Root&gt;".
        /// </summary>
        public static string KEYSTARTTAG = "<" + Constants.KEY + ">";
        public static string ROOTENDTAG = "</" + Constants.ROOT_ELEMENTNAME + ">";
        public static string NI = "NI";
        public static string ALL = "*";
        public static string RES = "RES";
        public static string ERROR_CODE = "ERROR_CODE";
        /// <summary>
        /// TNAMESTARTTAG and NRIDSTARTTAG are written out literally rather than built from TNAME or
        /// another field. Renaming TNAME therefore does not change "&lt;TNAME&gt;".
        /// </summary>
        public static string TNAMESTARTTAG = "<TNAME>";
        public static string PARAMRID = "ParamRID";
        public static string TNAME = "TNAME";
        public static string NRIDSTARTTAG = "<NodeDataRID>";
        public static string NRIDENDTAG = "</NodeDataRID>";
        public static string PARAMRESULTS = "ParamResults";
        public static string UNDEFINED = "Undefined";
        public static string LL = "LL";
        public static string UL = "UL";
        public static string V = "V";
        public static string PASSED = "Passed";
        public static string FAILEDLOW = "Failed-Low";
        public static string FAILEDHIGH = "Failed-High";
        public static string NSTARTTAG = "<N>";
        public static string INPUTS = "Inputs";
        public static string VALUE = "Value";
        public static string ID = "ID";
        public static string NODENAME = "NodeName";
        public static string NODERID = "NodeRID";
        public static string N = "N";
        public static string PARAMNAME = "ParamName";
        public static string ARRAYNAME = "ArrayName";
        public static string LOWERVALUE = "LowerValue";
        public static string UPPERVALUE = "UpperValue";
        public static string PARAMINDEX = "ParamIndex";
        public static string ARRAYCOLUMNINDEX = "ColumnIndex";
        public static string PARAMARRAYRID = "ParamArrayRID";
        public static string TITLENAME = "TitleName";
        public static string TITLEVALUE = "TitleValue";
        public static string RUNTITLEOPTIONSRID = "RunTitleOptionsRID";
        public static string WARNING = "Warning";
        public static string SUCCESS = "Success";

        /// <summary>
        /// CONFIGXPATH is "/ROOT/Config", and INFOXPATH appends to it to give
        /// "/ROOT/Config/Information/Info". Both rely on CONFIG and CONFIGXPATH already being set,
        /// so this order must be kept.
        /// </summary>
        public static string CONFIGXPATH = "/ROOT/" + Constants.CONFIG;
        public static string INFOXPATH = CONFIGXPATH + "/Information/Info";
        public static string TESTNODEXPATH = "/ROOT/TEST";
        /// <summary>
        /// LOOPVALUESXPATH and INPUTXPATH ("Inputs/Input") have no leading slash, so they select
        /// relative to the node they are evaluated from, not from the document root.
        /// </summary>
        public static string LOOPVALUESXPATH = "LOOPVALUES/LV";
        public static string INPUTXPATH = "Inputs" + "/" + "Input";

        // Constants for NULLIFICATION
        public static string NODEDETAILSRID = "NodeDetailsRID";
        public static string PARAMATTRIBUTESRID = "ParamAttributesRID";
        public static string PARAMDETAILSRID = "ParamDetailsRID";
        /// <summary>
        /// Yields "&lt;NodeDetailsRID&gt;" and "&lt;/NodeDetailsRID&gt;" from the field declared
        /// two lines up, which must stay above these two.
        /// </summary>
        public static string NODEDETAILSRIDSTARTTAG = "<" + Constants.NODEDETAILSRID + ">";
        public static string NODEDETAILSRIDENDTAG = "</" + Constants.NODEDETAILSRID + ">";
        public static string PARAMRESULTSXPATH = "ParamResults";

        public static string SCENARIOSPLITCONDITIONSRID = "ScenarioSplitConditionsRID";

        public static string TESTNAME = "TestName";
        public static string LOOPCONDITIONS = "LoopConditions";

        public static string MAINERROR_CODE = "ErrorCode";
        public static string ERRORCODE_OPTIONSRID = "ErrorCodeOptionsRID";
        public static string SUBERRORCODE_COMBINED_OPTIONSRID = "SubErrorCodeCombinedOptionsRID";
        public static string SUBERRORCODE_OPTIONSRID = "SubErrorCodeOptionsRID";
        public static string SUBERRORCODE_DETAILSRID = "SubErrorCodeDetailsRID";
        public static string SESSION_SUBERRORCODE_DATARID = "SessionSubErrorCodeDataRid";

        // Old Stored Procedures
        public static string OLDSTPROC_INSERTSESSIONDATA = "qryInsertSessionDataV3";
        public static string OLDSTPROC_INSERTRUNTITLEDATA = "qryInsertRunTitledataV3";
        public static string OLDSTPROC_INSERTNODEDATA = "qryInsertNodedataV3";
        public static string OLDSTPROC_INSERTPARAMDATA = "qryInsertParamDataV3";
        public static string OLDSTPROC_INSERTSCENARIOCONDITIONSDATA = "qryInsertScenarioConditionsDataV3";
        public static string OLDSTPROC_INSERTPARAMARRAYDATA = "qryInsertParamArrayDataV3";
    }

    /// <summary>
    /// Its one method passes text straight to SecurityElement.Escape and adds no handling of its
    /// own.
    /// </summary>
    public static class ConversionUtilityMethods
    {
        /// <summary>
        /// Replaces the XML file specific invalid characters. In XML specification, characters like 
        ///'<','>','&&' are considered as Invalid Characters
        /// </summary>
        /// <param name="invalidXmlText"></param>
        /// <returns></returns>
        public static string ReplaceInvalidXmlCharacters(string invalidXmlText)
        {
            // SecurityElement.Escape replaces <, >, &, " and ' with &lt;, &gt;, &amp;, &quot; and
            // &apos;, so "a<b & c" becomes "a&lt;b &amp; c". Null input returns null rather than
            // throwing.
            return SecurityElement.Escape(invalidXmlText);
        }
    }
}
