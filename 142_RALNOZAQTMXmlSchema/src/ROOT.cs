/*
 * Maps the XML test-log layout onto classes for XmlSerializer and converts a loaded log into a
 * QTMFormatUnitData. ROOT holds one Config element and repeated TEST elements. Each test holds
 * loop inputs or a combined loop string, plus repeated ParamResults, each with optional Array
 * items. LoadFromFile deserializes a file into ROOT. ConvertToQtmFormatUnitData walks it in
 * document order, adding each test before its loop conditions and parameters and each parameter
 * before its array items. WriteToFile serializes a ROOT back over a file that already exists.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Xml;

namespace RALNOZA.QTMXmlSchema
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    [Serializable]
    public class ROOT
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Config")]
        public Config ConfigInfo { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TEST")]
        public ROOTTEST[] TEST { get; set; }

        /// <summary>
        /// Utility to deserialize from XML File
        /// </summary>
        /// <param name="xmlFilePath">Path to the File</param>
        /// <returns>QTM Format Root Object</returns>
        public static ROOT LoadFromFile(string xmlFilePath)
        {
            // Stays null when the path does not exist, so callers get null rather than an
            // exception for a missing file.
            ROOT objRoot = null;
            // Element names come from the attributes on ROOT and its member types. Elements the
            // serializer does not recognise are skipped, leaving the affected member null or at
            // its constructor default.
            XmlSerializer objSerial = new XmlSerializer(typeof(ROOT));
            FileStream myFile = null;
            if (File.Exists(xmlFilePath))
            {
                try
                {
                    // The file is opened read-only. A malformed document makes Deserialize throw,
                    // and the finally block still closes the stream before the exception leaves
                    // the method.
                    myFile = new FileStream(xmlFilePath, FileMode.Open, FileAccess.Read);
                    XmlTextReader TxtRead = new XmlTextReader(myFile);
                    // With no resolver, the reader fetches no external entities or DTDs that the
                    // document refers to.
                    TxtRead.XmlResolver = null;
                    objRoot = (ROOT)objSerial.Deserialize(TxtRead); 
                }
                finally
                {
                    if (myFile != null)
                        myFile.Close();
                }
            }
            return objRoot;

        }

        /// <summary>
        /// Converts a deserialized ROOT object to a QtmFormatUnitData class object
        /// </summary>
        /// <returns></returns>
        public QTMFormatUnitData ConvertToQtmFormatUnitData()
        {
            // Created even when both Config and TEST are absent, in which case an empty object is
            // returned.
            QTMFormatUnitData qtmFormatUnitData = new QTMFormatUnitData();

            // Without a Config element, no standard config or Info entries are added, but tests
            // are still converted.
            if (ConfigInfo != null)
            {
                // ExtendedData defaults to No unless the text is "yes" in any case, and the result
                // defaults to Exception unless it reads passed or failed. For example, "YES" gives
                // Yes and "true" gives No. "Aborted" or an empty Result gives Exception.
                QTMFormatUnitData.ExtendedDataType isExtendedData = QTMFormatUnitData.ExtendedDataType.No;
                QTMFormatUnitData.Result configResult = QTMFormatUnitData.Result.Exception;

                if (!String.IsNullOrEmpty(ConfigInfo.ExtendedData))
                {
                    if (ConfigInfo.ExtendedData.ToLower() == "yes")
                    {
                        isExtendedData = QTMFormatUnitData.ExtendedDataType.Yes;
                    }
                }

                if (!String.IsNullOrEmpty(ConfigInfo.Result))
                {
                    if (ConfigInfo.Result.ToLower() == "passed")
                    {
                        configResult = QTMFormatUnitData.Result.Passed;
                    }
                    else if (ConfigInfo.Result.ToLower() == "failed")
                    {
                        configResult = QTMFormatUnitData.Result.Failed;
                    }
                }
               
                // StartTime and StopTime pass through as the raw strings from the file, with no
                // date parsing here. Config members such as RunTitle, SessionName, SW_MCN, SW_VER,
                // MachineName, TreeType, Database, Server and TreeFileName are not passed on by
                // this method.
                qtmFormatUnitData.AddStandardConfig(
                    ConfigInfo.UUT_SN,
                    configResult,
                    ConfigInfo.StartTime,
                    ConfigInfo.StopTime,
                    ConfigInfo.TESTERID,
                    ConfigInfo.TreeID,
                    ConfigInfo.WORKSTATION,
                    ConfigInfo.MCN,
                    ConfigInfo.Comments,
                    isExtendedData,
                    ConfigInfo.ERROR_CODE);
                // Each Info key/value goes to AddConfig after the standard config, in document
                // order, and repeated keys are passed on as they come.
                if (ConfigInfo.Information != null)
                {
                    foreach (ROOTConfigInfo info in ConfigInfo.Information)
                    {
                        qtmFormatUnitData.AddConfig(info.Key, info.Value);
                    }
                }
            }

            // A log with no TEST elements leaves TEST null, and this check skips it.
            if (TEST != null)
            {
                foreach (ROOTTEST test in TEST)
                {
                    // Uses the same mapping as the config result: anything other than passed or
                    // failed, in any case, stays Exception.
                    QTMFormatUnitData.Result testResult = QTMFormatUnitData.Result.Exception;

                    if (!string.IsNullOrEmpty(test.RES))
                    {
                        if (test.RES.ToLower() == "passed")
                        {
                            testResult = QTMFormatUnitData.Result.Passed;
                        }
                        else if (test.RES.ToLower() == "failed")
                        {
                            testResult = QTMFormatUnitData.Result.Failed;
                        }
                    }
                    
                    // The later AddLoopConditionsToCurrentTest, AddParamToCurrentTest and
                    // AddArrayItemToCurrParam calls for this test follow this call, so it must
                    // stay ahead of them. The time argument is always TimeSpan.MinValue, and the
                    // element's StartTime is not read.
                    qtmFormatUnitData.AddTest(test.TNAME, testResult, test.NI, TimeSpan.MinValue, test.ERROR_CODE);

                    // Explicit Input elements take precedence: the combined LOOPVALUES string is
                    // read only when the test has no Inputs at all.
                    if (test.Inputs != null)
                    {
                        foreach (ROOTTESTInput input in test.Inputs)
                            qtmFormatUnitData.AddLoopConditionsToCurrentTest(input.Key, input.Value);
                    }
                    else if (test.LOOPVALUES != null && test.LOOPVALUES.LV != null && !string.IsNullOrEmpty(test.LOOPVALUES.LV.V))
                    {
                        // For example, a V of "Temp__25_ _Volt__3.3" yields the pairs Temp=25 and
                        // Volt=3.3, each added as a loop condition.
                        foreach (KeyValuePair<string, string> pair in GetSplitLoopConditionsFromCombinedLoopString(test.LOOPVALUES.LV.V))
                        {
                            qtmFormatUnitData.AddLoopConditionsToCurrentTest(pair.Key, pair.Value);
                        }
                    }

                    // A test without ParamResults still keeps its loop conditions.
                    if (test.ParamResults != null)
                    {

                        // Each parameter is added before its array items, which follow it through
                        // AddArrayItemToCurrParam.
                        foreach (ROOTTESTParamResults paramResult in test.ParamResults)
                        {
                            double paramResultValue = 0;
                            // An absent V element keeps the constructor's empty string, so the
                            // parameter is treated as text and CHAR_V is used.
                            if (!string.IsNullOrEmpty(paramResult.V))
                            {
                                // Parsing tries the invariant culture first, so the dot decimal
                                // separator is read on every machine, then the current culture,
                                // which the writer uses; a non-numeric value stops the whole
                                // conversion.
                                if(Utility.TryParseDouble(paramResult.V, out paramResultValue))
                                    qtmFormatUnitData.AddParamToCurrentTest(paramResult.N, paramResult.UOM, paramResultValue, paramResult.UL, paramResult.LL);
                                else
                                    throw new Exception("Parameter " + paramResult.N + " has an value which is not of type double ");
                            }
                            else
                            {
                                // The text form passes no limits, so UL, LL and ExtHyperLink of a
                                // text parameter are not carried over.
                                qtmFormatUnitData.AddParamToCurrentTest(paramResult.N, paramResult.UOM, paramResult.CHAR_V);
                            }

                            // Array items are handled right after their parameter and before the
                            // next parameter is added.
                            if (paramResult.ParamArrayResults != null)
                            {
                                foreach (ROOTTESTParamArrayResults paramArrayResult in paramResult.ParamArrayResults)
                                {
                                    // Same split as for parameters: a non-empty V gives a numeric
                                    // item with limits, and an empty one gives a text item from
                                    // CHAR_V.
                                    if (!string.IsNullOrEmpty(paramArrayResult.V))
                                    {
                                        // Read as the parameter value above; double.Parse throws on
                                        // a non-numeric value, with no parameter name in the message.
                                        double arrayValue;
                                        if (!Utility.TryParseDouble(paramArrayResult.V, out arrayValue))
                                            arrayValue = double.Parse(paramArrayResult.V);
                                        qtmFormatUnitData.AddArrayItemToCurrParam(paramArrayResult.N, paramArrayResult.I, paramArrayResult.CI, arrayValue, paramArrayResult.UL, paramArrayResult.LL);
                                    }
                                    else
                                    {
                                        // Text items carry no limits, and the overload used here
                                        // takes no hyperlink.
                                        qtmFormatUnitData.AddArrayItemToCurrParam(paramArrayResult.N, paramArrayResult.I, paramArrayResult.CI, paramArrayResult.CHAR_V);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return qtmFormatUnitData;
        }

        /// <summary>
        /// Splits a combined loop string into name/value pairs. Entries are separated by "_ _" or
        /// "_._", and empty entries from leading, trailing or doubled separators are dropped. Each
        /// entry is then split on "__". For example, "A__1_._B__2" gives A=1 and B=2.
        /// </summary>
        public static Dictionary<string, string> GetSplitLoopConditionsFromCombinedLoopString(string combinedLoopString)
        {
            Dictionary<string, string> loopConditions = new Dictionary<string, string>();
            string[] loopDataSeperator = { "_ _", "_._" };
            string[] loopNameValueSeperator = { "__"};
            // A null argument throws here; the caller in this file passes only a non-empty string.
            string[] loopArray = combinedLoopString.Split(loopDataSeperator, StringSplitOptions.RemoveEmptyEntries);

            foreach (string loopItem in loopArray)
            {
                string[] loopValue = loopItem.Split(loopNameValueSeperator, StringSplitOptions.None);
                // An entry without exactly one "__" is skipped: "Mode" gives one part and
                // "A__1__2" gives three. "Temp__" gives two parts and an empty value. A repeated
                // name keeps its first value, so "A__1_ _A__2" yields only A=1.
                if (loopValue.Length == 2 && !loopConditions.ContainsKey(loopValue[0]))
                {
                    {                        
                        loopConditions.Add(loopValue[0], loopValue[1]);
                    }
                }
            }
            return loopConditions;
        }

        /// <summary>
        /// Utility to write the Root object to an XML File
        /// </summary>
        /// <param name="xmlFilePath">Path to the target file</param>
        public static void WriteToFile(ROOT qtmXmlContents, string xmlFilePath)
        {
            // The serializer is built from the runtime type. A null qtmXmlContents throws here,
            // before any file is touched.
            XmlSerializer objSerial = new XmlSerializer(qtmXmlContents.GetType());
            StreamWriter textWriter = null;

            // Writes only over a file that already exists. For a new path, the method returns
            // without creating anything or reporting it.
            if (File.Exists(xmlFilePath))
            {
                try
                {
                    // Append is false, so the existing content is replaced rather than extended.
                    textWriter = new StreamWriter(xmlFilePath, false);
                    XmlTextWriter TxtWrite = new XmlTextWriter(textWriter);
                    objSerial.Serialize(TxtWrite, qtmXmlContents);
                }
                finally
                {
                    // Closing the StreamWriter closes the file even when Serialize throws, and the
                    // exception still propagates.
                    if (textWriter != null)
                        textWriter.Close();
                }
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [Serializable]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Config
    {
        /// <summary>
        /// These five start as empty strings in the constructor. SessionDataRID, ERROR_CODE and
        /// TreeFileName also carry DefaultValue(""), so XmlSerializer leaves them out of the output
        /// while they are still empty. Database and Server are written as empty elements.
        /// </summary>
        private string SessionDataRIDField;
        private string DatabaseField;
        private string ServerField;
        private string ERROR_CODEField;
        private string TreeFileNameField;
        /// <summary>
        /// Runs before deserialization fills in members, so an element missing from the file leaves
        /// these five at the empty string, while the other string members stay null.
        /// </summary>
        public Config()
        {
            this.SessionDataRIDField = "";
            this.DatabaseField = "";
            this.ServerField = "";
            this.ERROR_CODEField = "";
            this.TreeFileNameField = string.Empty;
        }

        /// <remarks/>
        public string UUT_SN
        {
            get
            {
                return this.uUT_SNField;
            }
            set
            {
                this.uUT_SNField = value;
            }
        }
        /// <summary>
        /// UUT_SN, MCN, WORKSTATION, TESTERID, TreeID, StartTime, StopTime, Comments, ExtendedData,
        /// Result, ERROR_CODE and Information are the Config members that
        /// ConvertToQtmFormatUnitData reads.
        /// </summary>
        private string uUT_SNField;
        
        /// <remarks/>
        public string MCN
        {
            get
            {
                return this.mCNField;
            }
            set
            {
                this.mCNField = value;
            }
        }
        private string mCNField;

        /// <remarks/>
        public string WORKSTATION
        {
            get
            {
                return this.wORKSTATIONField;
            }
            set
            {
                this.wORKSTATIONField = value;
            }
        }
        private string wORKSTATIONField;
        
        /// <remarks/>
        public string TESTERID
        {
            get
            {
                return this.tESTERIDField;
            }
            set
            {
                this.tESTERIDField = value;
            }
        }
        private string tESTERIDField;
        
        /// <remarks/>
        public string ExtendedData
        {
            get
            {
                return this.extendedDataField;
            }
            set
            {
                this.extendedDataField = value;
            }
        }
        /// <summary>
        /// Only the text "yes", in any case, makes the conversion mark the data as extended.
        /// </summary>
        private string extendedDataField;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Info", IsNullable = false)]
        public ROOTConfigInfo[] Information
        {
            get
            {
                return this.informationField;
            }
            set
            {
                this.informationField = value;
            }
        }
        /// <summary>
        /// Serialized as an Information element wrapping one Info element per entry, each entry
        /// carrying a Key and a Value.
        /// </summary>
        private ROOTConfigInfo[] informationField;
        
        /// <remarks/>
        public string RunTitle
        {
            get
            {
                return this.runTitleField;
            }
            set
            {
                this.runTitleField = value;
            }
        }
        private string runTitleField;
        
        /// <remarks/>
        public string StartTime
        {
            get
            {
                return this.startTimeField;
            }
            set
            {
                this.startTimeField = value;
            }
        }
        private string startTimeField;
        
        /// <remarks/>
        public string SW_MCN
        {
            get
            {
                return this.sW_MCNField;
            }
            set
            {
                this.sW_MCNField = value;
            }
        }
        private string sW_MCNField;
        
        /// <remarks/>
        public string SW_VER
        {
            get
            {
                return this.sW_VERField;
            }
            set
            {
                this.sW_VERField = value;
            }
        }
        private string sW_VERField;
        
        /// <remarks/>
        public string TreeID
        {
            get
            {
                return this.treeIDField;
            }
            set
            {
                this.treeIDField = value;
            }
        }
        private string treeIDField;
        
        /// <remarks/>
        public object MachineName
        {
            get
            {
                return this.machineNameField;
            }
            set
            {
                this.machineNameField = value;
            }
        }
        /// <summary>
        /// Typed as object, unlike its string siblings, and not read by ConvertToQtmFormatUnitData.
        /// </summary>
        private object machineNameField;

        /// <remarks/>
        public string StopTime
        {
            get
            {
                return this.stopTimeField;
            }
            set
            {
                this.stopTimeField = value;
            }
        }
        private string stopTimeField;

        /// <remarks/>
        public string Result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }
        private string resultField;

        /// <remarks/>
        public string SessionName
        {
            get
            {
                return this.sessionNameField;
            }
            set
            {
                this.sessionNameField = value;
            }
        }
        private string sessionNameField;

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string SessionDataRID
        {
            get
            {
                return this.SessionDataRIDField;
            }
            set
            {
                this.SessionDataRIDField = value;
            }
        }

        /// <remarks/>
        public string Comments
        {
            get
            {
                return this.commentsField;
            }
            set
            {
                this.commentsField = value;
            }
        }
        private string commentsField;

        /// <remarks/>
        public string TreeType
        {
            get
            {
                return this.treeTypeField;
            }
            set
            {
                this.treeTypeField = value;
            }
        }
        private string treeTypeField;

        /// <remarks/>
        public string ReConvert
        {
            get
            {
                return this.reConvertField;
            }
            set
            {
                this.reConvertField = value;
            }
        }
        private string reConvertField;
        
        /// <remarks/>
        public string Database
        {
            get
            {
                return this.DatabaseField;
            }
            set
            {
                this.DatabaseField = value;
            }
        }

        /// <remarks/>
        public string Server
        {
            get
            {
                return this.ServerField;
            }
            set
            {
                this.ServerField = value;
            }
        }

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string ERROR_CODE
        {
            get
            {
                return this.ERROR_CODEField;
            }
            set
            {
                this.ERROR_CODEField = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute("")]
        public string TreeFileName
        {
            get
            {
                return this.TreeFileNameField;
            }
            set
            {
                this.TreeFileNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [Serializable]
    public class ROOTConfigInfo
    {
    
        /// <remarks/>
        public string Key
        {
            get
            {
                return this.keyField;
            }
            set
            {
                this.keyField = value;
            }
        }
        /// <summary>
        /// Key and Value are the only members the conversion reads. RunTitleOptionsRID and
        /// StartTime are only carried through serialization.
        /// </summary>
        private string keyField;

        /// <remarks/>
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
        private string valueField;

        /// <remarks/>
        public string RunTitleOptionsRID
        {
            get
            {
                return this.runTitleOptionsRIDField;
            }
            set
            {
                this.runTitleOptionsRIDField = value;
            }
        }
        private string runTitleOptionsRIDField;
        
        /// <remarks/>
        public string StartTime
        {
            get
            {
                return this.startTimeField;
            }
            set
            {
                this.startTimeField = value;
            }
        }
        private string startTimeField;
    }
    
    /// <remarks/>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [Serializable]
    public class ROOTTEST
    {
        /// <remarks/>
        public ROOTTEST()
        {
            // The six RID members start empty and carry DefaultValue(""). A TEST written without
            // setting them produces no RID elements, and one read without them keeps empty strings
            // rather than null.
            this.NodeRIDField = "";
            this.ScenarioCombinedOptionsRIDField = "";
            this.ResultOptionsRIDField = "";
            this.ErrorCodeRIDField = "";
            this.NodeDetailsRIDField = "";
            this.NodeDataRIDField = "";
        }

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string NodeRID
        {
            get
            {
                return this.NodeRIDField;
            }
            set
            {
                this.NodeRIDField = value;
            }
        }
        private string NodeRIDField;

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string ScenarioCombinedOptionsRID
        {
            get
            {
                return this.ScenarioCombinedOptionsRIDField;
            }
            set
            {
                this.ScenarioCombinedOptionsRIDField = value;
            }
        }
        private string ScenarioCombinedOptionsRIDField;

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string ResultOptionsRID
        {
            get
            {
                return this.ResultOptionsRIDField;
            }
            set
            {
                this.ResultOptionsRIDField = value;
            }
        }
        private string ResultOptionsRIDField;

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string ErrorCodeRID
        {
            get
            {
                return this.ErrorCodeRIDField;
            }
            set
            {
                this.ErrorCodeRIDField = value;
            }
        }
        private string ErrorCodeRIDField;

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string NodeDetailsRID
        {
            get
            {
                return this.NodeDetailsRIDField;
            }
            set
            {
                this.NodeDetailsRIDField = value;
            }
        }
        private string NodeDetailsRIDField;

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string NodeDataRID
        {
            get
            {
                return this.NodeDataRIDField;
            }
            set
            {
                this.NodeDataRIDField = value;
            }
        }
        private string NodeDataRIDField;

        /// <remarks/>
        public string TNAME
        {
            get
            {
                return this.tNAMEField;
            }
            set
            {
                this.tNAMEField = value;
            }
        }
        /// <summary>
        /// TNAME, RES, NI and ERROR_CODE feed AddTest, with NI passed as its raw string.
        /// </summary>
        private string tNAMEField;
        
        /// <remarks/>
        public string RES
        {
            get
            {
                return this.rESField;
            }
            set
            {
                this.rESField = value;
            }
        }
        private string rESField;
        
        /// <remarks/>
        public string NI
        {
            get
            {
                return this.niField;
            }
            set
            {
                this.niField = value;
            }
        }
        private string niField;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Input", IsNullable = false)]
        public ROOTTESTInput[] Inputs
        {
            get
            {
                return this.inputsField;
            }
            set
            {
                this.inputsField = value;
            }
        }
        /// <summary>
        /// Written as an Inputs element with one Input child per entry. When present, it replaces
        /// the LOOPVALUES string in the conversion.
        /// </summary>
        private ROOTTESTInput[] inputsField;
        
        /// <remarks/>
        public ROOTTESTLOOPVALUES LOOPVALUES
        {
            get
            {
                return this.lOOPVALUESField;
            }
            set
            {
                this.lOOPVALUESField = value;
            }
        }
        /// <summary>
        /// Holds the combined loop string in LV/V, which
        /// GetSplitLoopConditionsFromCombinedLoopString parses.
        /// </summary>
        private ROOTTESTLOOPVALUES lOOPVALUESField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ParamResults")]
        public ROOTTESTParamResults[] ParamResults
        {
            get
            {
                return this.paramResultsField;
            }
            set
            {
                this.paramResultsField = value;
            }
        }
        /// <summary>
        /// Has no wrapping element: each parameter is its own ParamResults element directly under
        /// TEST, in document order.
        /// </summary>
        private ROOTTESTParamResults[] paramResultsField;
        
        /// <remarks/>
        public string ERROR_CODE
        {
            get
            {
                return this.eRROR_CODEField;
            }
            set
            {
                this.eRROR_CODEField = value;
            }
        }
        private string eRROR_CODEField;

        /// <remarks/>
        public string StartTime
        {
            get
            {
                return this.startTimeField;
            }
            set
            {
                this.startTimeField = value;
            }
        }
        /// <summary>
        /// Not read by ConvertToQtmFormatUnitData.
        /// </summary>
        private string startTimeField;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Serializable]
    public class ROOTTESTInput
    {
        /// <remarks/>
        public ROOTTESTInput()
        {
            // The RIDs start empty and carry DefaultValue(""), so they are omitted on write until
            // set. Key and Value start null.
            this.ScenarioSplitOptionsRIDField = "";
            this.ScenarioSplitConditionsRIDField = "";
        }

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string ScenarioSplitOptionsRID
        {
            get
            {
                return this.ScenarioSplitOptionsRIDField;
            }
            set
            {
                this.ScenarioSplitOptionsRIDField = value;
            }
        }
        private string ScenarioSplitOptionsRIDField;

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string ScenarioSplitConditionsRID
        {
            get
            {
                return this.ScenarioSplitConditionsRIDField;
            }
            set
            {
                this.ScenarioSplitConditionsRIDField = value;
            }
        }
        private string ScenarioSplitConditionsRIDField;

        /// <remarks/>
        public string Key
        {
            get
            {
                return this.keyField;
            }
            set
            {
                this.keyField = value;
            }
        }
        /// <summary>
        /// Key and Value both go to AddLoopConditionsToCurrentTest unchanged.
        /// </summary>
        private string keyField;

        /// <remarks/>
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
        private string valueField;
    }
    
    /// <remarks/>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [Serializable]
    public class ROOTTESTLOOPVALUES
    {
    
        /// <remarks/>
        public ROOTTESTLOOPVALUESLV LV
        {
            get
            {
                return this.lVField;
            }
            set
            {
                this.lVField = value;
            }
        }
        /// <summary>
        /// Only nests LV inside LOOPVALUES in the XML.
        /// </summary>
        private ROOTTESTLOOPVALUESLV lVField;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Serializable]
    public class ROOTTESTLOOPVALUESLV
    {
        /// <remarks/>
        public string V
        {
            get
            {
                return this.vField;
            }
            set
            {
                this.vField = value;
            }
        }
        /// <summary>
        /// Holds all loop conditions as one string, such as "Temp__25_ _Volt__3.3".
        /// </summary>
        private string vField;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Serializable]
    public class ROOTTESTParamArrayResults
    {

        /// <remarks/>
        public ROOTTESTParamArrayResults()
        {
            // V, LL and UL start empty, so an absent V reads as empty and the conversion treats
            // the item as text. CHAR_V and UOM are not set here and stay null when absent.
            this.ParamArrayRIDField = "";
            this.NameField = "";
            this.ParamResultOptionRIDField = "";
            this.LLField = "";
            this.VField = "";
            this.ULField = "";
            this.ParamDataRIDField = "";
            this.ParamIndexField = "";
            this.ColumnIndexField = "";
        }

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string ParamArrayRID
        {
            get
            {
                return this.ParamArrayRIDField;
            }
            set
            {
                this.ParamArrayRIDField = value;
            }
        }
        private string ParamArrayRIDField;

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string ParamResultOptionRID
        {
            get
            {
                return this.ParamResultOptionRIDField;
            }
            set
            {
                this.ParamResultOptionRIDField = value;
            }
        }
        private string ParamResultOptionRIDField;
        
        /// <remarks/>
        public string I
        {
            get
            {
                return this.ParamIndexField;
            }
            set
            {
                this.ParamIndexField = value;
            }
        }
        private string ParamIndexField;
        /// <remarks/>
        public string CI
        {
            get
            {
                return this.ColumnIndexField;
            }
            set
            {
                this.ColumnIndexField = value;
            }
        }
        private string ColumnIndexField;

        /// <remarks/>
        public string N
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }
        private string NameField;
        
        /// <remarks/>
        public string CHAR_V
        {
            get
            {
                return this.cHAR_VField;
            }
            set
            {
                this.cHAR_VField = value;
            }
        }
        private string cHAR_VField;
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string LL
        {
            get
            {
                return this.LLField;
            }
            set
            {
                this.LLField = value;
            }
        }
        private string LLField;

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string V
        {
            get
            {
                return this.VField;
            }
            set
            {
                this.VField = value;
            }
        }
        /// <summary>
        /// A number as text, read by Utility.TryParseDouble and then double.Parse. An empty V
        /// selects the CHAR_V path.
        /// </summary>
        private string VField;

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string UL
        {
            get
            {
                return this.ULField;
            }
            set
            {
                this.ULField = value;
            }
        }
        private string ULField;

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string UOM
        {
            get
            {
                return this.uomField;
            }
            set
            {
                this.uomField = value;
            }
        }
        /// <summary>
        /// Not read by the conversion. With DefaultValue("") and a null start, it is written only
        /// when set to a non-empty value.
        /// </summary>
        private string uomField;

        /// <remarks/>
        public string ParamDataRID
        {
            get
            {
                return this.ParamDataRIDField;
            }
            set
            {
                this.ParamDataRIDField = value;
            }
        }
        /// <summary>
        /// Has no DefaultValue, so the empty string from the constructor is written as an empty
        /// ParamDataRID element.
        /// </summary>
        private string ParamDataRIDField;

        /// <remarks/>
        public string StartTime
        {
            get
            {
                return this.startTimeField;
            }
            set
            {
                this.startTimeField = value;
            }
        }
        private string startTimeField;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Serializable]
    public class ROOTTESTParamResults
    {

        /// <remarks/>
        public ROOTTESTParamResults()
        {
            // V, LL and UL start empty, so an absent V selects the text path in the conversion. N,
            // CHAR_V, ExtHyperLink and UOM start null.
            this.ParamRIDField = "";
            this.ParamAttributesRIDField = "";
            this.ParamResultOptionRIDField = "";
            this.ParamDetailsRIDField = "";
            this.LLField = "";
            this.VField = "";
            this.ULField = "";
            this.NodeDataRIDField = "";
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Array")]
        public ROOTTESTParamArrayResults[] ParamArrayResults
        {
            get
            {
                return this.paramArrayResultsField;
            }
            set
            {
                this.paramArrayResultsField = value;
            }
        }
        /// <summary>
        /// Repeated Array elements sit directly inside each ParamResults element with no wrapper.
        /// The member stays null when the parameter has none.
        /// </summary>
        private ROOTTESTParamArrayResults[] paramArrayResultsField;

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string ParamRID
        {
            get
            {
                return this.ParamRIDField;
            }
            set
            {
                this.ParamRIDField = value;
            }
        }
        private string ParamRIDField;

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string ParamAttributesRID
        {
            get
            {
                return this.ParamAttributesRIDField;
            }
            set
            {
                this.ParamAttributesRIDField = value;
            }
        }
        private string ParamAttributesRIDField;

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string ParamResultOptionRID
        {
            get
            {
                return this.ParamResultOptionRIDField;
            }
            set
            {
                this.ParamResultOptionRIDField = value;
            }
        }
        private string ParamResultOptionRIDField;
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string ParamDetailsRID
        {
            get
            {
                return this.ParamDetailsRIDField;
            }
            set
            {
                this.ParamDetailsRIDField = value;
            }
        }
        private string ParamDetailsRIDField;

        /// <remarks/>
        public string N
        {
            get
            {
                return this.NField;
            }
            set
            {
                this.NField = value;
            }
        }
        private string NField;

        /// <remarks/>
        public string CHAR_V
        {
            get
            {
                return this.cHAR_VField;
            }
            set
            {
                this.cHAR_VField = value;
            }
        }
        private string cHAR_VField;
        
        /// <remarks/>
        public string ExtHyperLink
        {
            get
            {
                return this.extHyperLinkField;
            }
            set
            {
                this.extHyperLinkField = value;
            }
        }
        /// <summary>
        /// Not passed on by ConvertToQtmFormatUnitData for either numeric or text parameters.
        /// </summary>
        private string extHyperLinkField;

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string LL
        {
            get
            {
                return this.LLField;
            }
            set
            {
                this.LLField = value;
            }
        }
        private string LLField;

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string V
        {
            get
            {
                return this.VField;
            }
            set
            {
                this.VField = value;
            }
        }
        /// <summary>
        /// Parsed with the invariant culture first, then the current culture. A value that neither
        /// accepts makes the conversion throw with the parameter name.
        /// </summary>
        private string VField;

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string UL
        {
            get
            {
                return this.ULField;
            }
            set
            {
                this.ULField = value;
            }
        }
        private string ULField;

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string UOM
        {
            get
            {
                return this.uomField;
            }
            set
            {
                this.uomField = value;
            }
        }
        /// <summary>
        /// UOM is passed to both AddParamToCurrentTest calls, numeric and text.
        /// </summary>
        private string uomField;
        
        /// <remarks/>
        public string NodeDataRID
        {
            get
            {
                return this.NodeDataRIDField;
            }
            set
            {
                this.NodeDataRIDField = value;
            }
        }
        /// <summary>
        /// Has no DefaultValue, so the constructor's empty string is written as an empty element
        /// unless it is changed.
        /// </summary>
        private string NodeDataRIDField;
        
        /// <remarks/>
        public string StartTime
        {
            get
            {
                return this.startTimeField;
            }
            set
            {
                this.startTimeField = value;
            }
        }
        private string startTimeField;
    }
}
