/*
 * Collects the results of one test session and writes them out as an XML log, a CSV file, a
 * DataTable or through an ITestDataConvertor. The caller fills a session record with
 * AddStandardConfig and AddConfig, and appends tests with AddTest. Each AddTest makes the new test
 * current, and later parameters and loop conditions go to it. Array items, extra info and results
 * go to that test's currParam, so AddTest must come before any of those calls. The writers also
 * change the data they read: hex limits are rewritten, RunTitle, SessionName and NUM_OF_UNITS are
 * updated, and RetryCount/LastVisit loop conditions may be appended, and these changes remain in
 * later outputs.
 */
#pragma warning disable 1591

using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;                               // ArrayList simple lists, easy to add stuff, never knows how big it will get.
using System.Collections.Generic;
using System.Data;
using System.IO;

using RALNOZA.TestDataConvertor;

namespace RALNOZA.QTMXmlSchema
{
	// Represented XmlSchema for QTM v3.0
	
	[Serializable]
    public class QTMFormatUnitData
	{
		// Added for QTM 3.0 Requirements.
		public Dictionary<string, string> additionalConfigTags = new Dictionary<string, string>();

        #region Enumerations

        /// <summary>
        /// Only the name of the member is stored, through ToString, in Test.TestResult and
        /// Config.Result; for example Passed becomes the text "Passed".
        /// </summary>
        public enum Result { Failed, Passed, Exception, Unknown }

        /// <summary>
        /// WriteConfig leaves out the ExtendedData element when the value is No, and writes the
        /// member name ("Yes" or "Maybe") otherwise.
        /// </summary>
        public enum ExtendedDataType
		{
			Yes,
			No,
			Maybe
		};

        #endregion

		#region Constants
		/// <summary>
		/// Joined to STYLE_SHEET_PATH with a backslash to form the href of the xml-stylesheet
		/// instruction, e.g. C:\QTM\StyleSheets\QTMData.xsl.
		/// </summary>
		public const string STYLE_SHEET_NAME = "QTMData.xsl";
        public const string STYLE_SHEET_PATH = @"C:\QTM\StyleSheets";
        /// <summary>
        /// Used when no output folder is given; the machine name is appended with no separator, so
        /// machine BENCH1 gives C:\QTM\TestLog\BENCH1.
        /// </summary>
        public const string DEFAULT_FILE_PATH = @"C:\QTM\TestLog\";
		/// <summary>
		/// Placed between name/value pairs when loop conditions or tester config are joined into
		/// one string, e.g. "Temp__25_ _Volt__5".
		/// </summary>
		public const string SESSION_DATA_SEP = "_ _";
		/// <summary>
		/// Placed between a name and its value in those joined strings, e.g. Temp and 25 give
		/// "Temp__25".
		/// </summary>
		public const string SESSION_NAME_VALUE_SEP = "__";
        #endregion

        #region privateFields

		private string styleSheetName = STYLE_SHEET_NAME;
		private string styleSheetPath = STYLE_SHEET_PATH;

        /// <summary>
        /// The test most recently created by either AddTest overload. Every AddParam…, AddLoop… and
        /// …CurrParam method writes to it, and it is never cleared, so each new AddTest sends all
        /// later additions to the new test.
        /// </summary>
        private Test currTest;
        /// <summary>
        /// Session record behind Config; the constructor creates it, and AddStandardConfigData and
        /// AddConfig recreate it if it has been set to null.
        /// </summary>
        private configInfo myConfig;
        private bool isLinkedTree;

        /// <summary>
        /// Untyped list of Test objects; it stays null until the first AddTest unless a list is
        /// assigned through Tests.
        /// </summary>
        private ArrayList testColl;

		/// <summary>
		/// Header labels for the CSV output; WriteCSVHeaders creates a default instance when this
		/// is null.
		/// </summary>
		private CSVColumnNames columnNames;
		#endregion
		
		#region PublicProperties
        public configInfo Config { get { return myConfig; } set { myConfig = value; } }

        public bool IsLinkedTree { get { return isLinkedTree; } set { isLinkedTree = value; } }

        /// <summary>
        /// Tells XmlSerializer that the items of this untyped ArrayList are Test objects, written
        /// as direct child elements with no wrapping collection element.
        /// </summary>
        [XmlElement(typeof(Test))]
		public ArrayList Tests 
		{ 
			get { return testColl; }
			set { testColl = value; }
		}

		/// <summary>
		/// Read only by the XML writer, which puts this name after StyleSheetPath in the stylesheet
		/// href without checking that the file exists.
		/// </summary>
		public string StyleSheetName
		{
			get{return styleSheetName;}
			set{styleSheetName = value;}
		}

		public string StyleSheetPath
		{
			get{return styleSheetPath;}
			set{styleSheetPath = value;}
		}

		/// <summary>
		/// Supplies the fourteen header texts, in the same column order that WriteCSVData writes
		/// its values.
		/// </summary>
		public CSVColumnNames CSVColumnNames
		{
			get{return columnNames;}
			set{columnNames = value;}
		}
				
		#endregion
		
		#region PublicMethods
		/// <summary>
		/// Gives UUT_SN the value "NA" and an empty linked-file list, so a log written before any
		/// AddStandardConfig still has a serial for the UUT_SN element and the default file name.
		/// Tests stays null.
		/// </summary>
		public QTMFormatUnitData()
		{
            Config = new configInfo();
            Config.UUT_SN = "NA";

            Config.LinkedFileNames = new List<string>();
            IsLinkedTree = false;
		}

		/// <summary>
		/// Creates the list on first use, stores the result as its enum name, appends the test and
		/// makes it the current one. Any error is rethrown as a new exception that carries only the
		/// original message, prefixed with the test name.
		/// </summary>
		public Test AddTest(string testName, Result testResult, string testIndex, TimeSpan testDuration, string errorCode)
		{
			try
			{
				if(Tests == null)
				{
					Tests = new ArrayList();
				}

				Test CurrentTest = new Test();
				CurrentTest.TestName = testName;
				CurrentTest.TestResult = testResult.ToString();
				CurrentTest.NodeIndex = testIndex;
				CurrentTest.TestDuration = testDuration;
				CurrentTest.ErrorCode = errorCode;

				Tests.Add(CurrentTest);
				currTest = CurrentTest;
				return CurrentTest;
			}
			catch(Exception ex)
			{
				throw new Exception("AddTest failed for Test: " + testName + "; Error: " + ex.Message); 
			}
		}

        /// <summary>
        /// Adds the test through the basic overload and then sets the linked-tree data. The XML
        /// writer emits LinkedFiles for the test only when isLinkedTree is true. An error from the
        /// inner call is wrapped a second time, so the test name appears twice in the message.
        /// </summary>
        public Test AddTest(string testName, Result testResult, string testIndex, TimeSpan testDuration, string errorCode, bool isLinkedTree, List<string> linkedFiles)
        {
            try
            {
                Test CurrentTest=AddTest(testName, testResult, testIndex, testDuration, errorCode);
                CurrentTest.IsLinkedTree = isLinkedTree;
                CurrentTest.LinkedFiles = linkedFiles;
                return CurrentTest;
            }
            catch (Exception ex)
            {
                throw new Exception("AddTest failed for Test: " + testName + "; Error: " + ex.Message);
            }
        }

		/// <summary>
		/// Character-valued parameter with a hyperlink. When no test exists, the "Current Test is
		/// null" exception is caught and rewrapped, giving "AddParamToCurrentTest &lt;name&gt;
		/// failed; Error Current Test is null".
		/// </summary>
		public void AddParamToCurrentTest(string paramName, string unitOfMeasure, string charValue, string extHyperLink)
		{
			try
			{
				if(currTest != null)
				{
					currTest.AddParameter(paramName, unitOfMeasure, charValue, extHyperLink);
				}
				else
				{
					throw new Exception("Current Test is null");
				}
			}
			catch(Exception ex)
			{
				throw new Exception("AddParamToCurrentTest " + paramName + " failed; Error " + ex.Message);
			}
		}

		/// <summary>
		/// Character-valued parameter without a hyperlink; same rule that a current test must
		/// exist.
		/// </summary>
		public void AddParamToCurrentTest(string paramName, string unitOfMeasure, string charValue)
		{
			try
			{
				if(currTest != null)
				{
					currTest.AddParameter(paramName, unitOfMeasure, charValue);
				}
				else
				{
					throw new Exception("Current Test is null");
				}
			}
			catch(Exception ex)
			{
				throw new Exception("AddParamToCurrentTest " + paramName + " failed; Error " + ex.Message);
			}
		}

		/// <summary>
		/// Numeric parameter with a value that may be absent and limits kept as text. A limit of
		/// the form "0x…" is converted to decimal only when the XML is written.
		/// </summary>
		public void AddParamToCurrentTest(string paramName, string unitOfMeasure, double? paramValue, string upperLimit, 
			string lowerLimit)
		{
			try
			{
				if(currTest != null)
				{
					currTest.AddParameter(paramName, unitOfMeasure, paramValue, upperLimit,
						lowerLimit);
				}
				else
				{
					throw new Exception("Current Test is null");
				}
			}
			catch(Exception ex)
			{
				throw new Exception("AddParamToCurrentTest " + paramName + " failed; Error " + ex.Message);
			}
		}

		/// <summary>
		/// Loop conditions are later read as string arrays with the name at index 0 and the value
		/// at index 1, by WriteLoop, GetLoopDetails, ConvertTestData and the retry processing.
		/// </summary>
		public void AddLoopConditionsToCurrentTest(string loopName, string loopValue)
		{
			try
			{

				if(currTest != null)
				{
					currTest.AddLoopCondition(loopName, loopValue);
				}		
				else
				{
					throw new Exception("Current Test is null");
				}
			}
			catch(Exception ex)
			{
				throw new Exception("AddLoopConditionsToCurrentTest for LoopName " + loopName + " failed, Error: " + ex.Message);
			}
		}

		/// <summary>
		/// Adds to the current parameter of the current test, so both AddTest and a parameter must
		/// already exist; otherwise the check below throws and the catch rewraps the error with the
		/// item name.
		/// </summary>
		public void AddArrayItemToCurrParam(string arrayItemName, string arrayItemIndex, string arrayItemColIndex, 
			string arrayItemCharValue, string arrayItemExtHyperLink)
		{
			try
			{
				if((currTest != null) && (currTest.currParam != null))
				{
					currTest.currParam.AddArrayItem(arrayItemName, arrayItemIndex, arrayItemColIndex, arrayItemCharValue, arrayItemExtHyperLink);
				}		
				else
				{
					throw new Exception("Current Parameter of current Test is null");
				}
			}
			catch(Exception ex)
			{
				throw new Exception("AddArrayItemToCurrParam " + arrayItemName + " failed, Error:" + ex.Message);
			}
		}

		/// <summary>
		/// Same as the overload above, without a hyperlink.
		/// </summary>
		public void AddArrayItemToCurrParam(string arrayItemName, string arrayItemIndex, string arrayItemColIndex,
			string arrayItemCharValue)
		{
			try
			{
				if((currTest != null) && (currTest.currParam != null))
				{
					currTest.currParam.AddArrayItem(arrayItemName, arrayItemIndex, arrayItemColIndex, arrayItemCharValue);
				}		
				else
				{
					throw new Exception("Current Parameter of current Test is null");
				}
			}
			catch(Exception ex)
			{
				throw new Exception("AddArrayItemToCurrParam " + arrayItemName + " failed, Error:" + ex.Message);
			}
		}

		/// <summary>
		/// Stores a key/value pair on the current parameter; WriteParamResult later writes these
		/// pairs as Information/Info elements after the parameter's values.
		/// </summary>
		public void AddAdditionlInfoToCurrentParam(string key, string value)
		{
			try
			{
				if((currTest != null) && (currTest.currParam != null))
				{
					currTest.currParam.AdditionalInfo(key, value);
				}		
				else
				{
					throw new Exception("Current Parameter of current Test is null");
				}
			}
			catch(Exception ex)
			{
				throw new Exception("AddAdditionlInfoToCurrentParam " + currTest.TestName + " " + currTest.currParam.Name + " failed, Error:" + ex.Message);
			}
		}

		/// <summary>
		/// Sets the pass/fail flag of the current parameter; WriteParamResult writes it as the RES
		/// element, e.g. True.
		/// </summary>
		public void AddParamResultsToCurrentParam(bool paramResult)
		{
			try
			{
				if((currTest != null) && (currTest.currParam != null))
				{
					currTest.currParam.Result = paramResult; 
				}		
				else
				{
					throw new Exception("Current Parameter of current Test is null");
				}
			}
			catch(Exception ex)
			{
				throw new Exception("AddParamResultsToCurrentParam " + currTest.TestName + " " + currTest.currParam.Name + " failed, Error:" + ex.Message);
			}
		}

		/// <summary>
		/// Numeric array item; its limits get the same hex-to-decimal conversion as parameter
		/// limits when the XML is written.
		/// </summary>
		public void AddArrayItemToCurrParam(string arrayItemName, string arrayItemIndex, string arrayItemColIndex,
			double? arrayItemValue, string arrayItemUpperLimit, string arrayItemLowerLimit)
		{
			try
			{
				if((currTest != null) && (currTest.currParam != null))
				{
					currTest.currParam.AddArrayItem(arrayItemName, arrayItemIndex, arrayItemColIndex, arrayItemValue, arrayItemUpperLimit,
						arrayItemLowerLimit);
				}		
				else
				{
					throw new Exception("Current Parameter of current Test is null");
				}
			}
			catch(Exception ex)
			{
				throw new Exception("AddArrayItemToCurrParam " + arrayItemName + " failed, Error:" + ex.Message);
			}
		}

		/// <summary>
		/// Start and stop times are stored exactly as given. Every extended field is set to an
		/// empty string and LinkedFileNames to a new empty list, which replaces any earlier values.
		/// </summary>
		public void AddStandardConfig(string serialNo, Result treeResult, string startTime, string stopTime, string testerId, 
			string treeId, string workStation,
			string MCN, string comments, ExtendedDataType extendedData, string errorCode)
		{
			try
			{
				AddStandardConfigData(serialNo, treeResult, startTime, stopTime, testerId, treeId, workStation,
					MCN, comments, extendedData, errorCode, "", "", "", "", "", "", "", "", "", "", "",new List<string>());
			}
			catch(Exception ex)
			{
				throw new Exception("AddConfig failed, " + ex.Message);
			}
		}

		/// <summary>
		/// Builds times as M/d/yy H:m:s. A single custom specifier needs the % prefix, because on
		/// its own, e.g. "M", it would be read as a standard pattern. No part is zero-padded: month
		/// 3, day 5, 9:07:03 gives "3/5/.. 9:7:3".
		/// </summary>
		public void AddStandardConfig(string serialNo, Result treeResult, DateTime startTime, DateTime stopTime, string testerId, 
			string treeId, string workStation,
			string MCN, string comments, ExtendedDataType extendedData, string errorCode)
		{
			try
			{
				string strStartTime = startTime.ToString("%M") + "/" + startTime.ToString("%d") + "/" + startTime.ToString("%y") +
					" " + startTime.ToString("%H") + ":" + startTime.ToString("%m") + ":" + startTime.ToString("%s");
				string strStopTime = stopTime.ToString("%M") + "/" + stopTime.ToString("%d") + "/" + stopTime.ToString("%y") +
					" " + stopTime.ToString("%H") + ":" + stopTime.ToString("%m") + ":" + stopTime.ToString("%s");
				AddStandardConfigData(serialNo, treeResult, strStartTime, strStopTime, testerId, treeId, workStation,
					MCN, comments, extendedData, errorCode, "", "", "", "", "", "", "", "", "", "", "", new List<string>());
			}
			catch(Exception ex)
			{
				throw new Exception("AddConfig failed, " + ex.Message);
			}
		}
        /// <summary>
        /// Same time format as above, with the extended fields passed through; linked files are
        /// reset to an empty list.
        /// </summary>
        public void AddStandardConfig(string serialNo, Result treeResult, DateTime startTime, DateTime stopTime, string testerId,
         string treeId, string workStation,
         string MCN, string comments, ExtendedDataType extendedData, string errorCode, string treeFileName, string treeType,
         string computerName, string registeredMachine, string software_MCN,
         string hardware_version, string software_version, string siteKey, string database, string server, string siteTreeId)
		{
			try
			{
				string strStartTime = startTime.ToString("%M") + "/" + startTime.ToString("%d") + "/" + startTime.ToString("%y") +
					" " + startTime.ToString("%H") + ":" + startTime.ToString("%m") + ":" + startTime.ToString("%s");
				string strStopTime = stopTime.ToString("%M") + "/" + stopTime.ToString("%d") + "/" + stopTime.ToString("%y") +
					" " + stopTime.ToString("%H") + ":" + stopTime.ToString("%m") + ":" + stopTime.ToString("%s");

				AddStandardConfigData(serialNo, treeResult, strStartTime, strStopTime, testerId, treeId, workStation,
					MCN, comments, extendedData, errorCode, treeFileName, treeType, computerName, registeredMachine,
					software_MCN, hardware_version, software_version, siteKey, database, server, siteTreeId, new List<string>());
			}
			catch(Exception ex)
			{
				throw new Exception("AddConfig failed, " + ex.Message);
			}
		}
        /// <summary>
        /// The only DateTime overload that passes the caller's linked-file list through to
        /// Config.LinkedFileNames.
        /// </summary>
        public void AddStandardConfig(string serialNo, Result treeResult, DateTime startTime, DateTime stopTime, string testerId, 
			string treeId, string workStation,
			string MCN, string comments, ExtendedDataType extendedData, string errorCode, string treeFileName, string treeType, 
			string computerName, string registeredMachine, string software_MCN, 
			string hardware_version, string software_version, string siteKey, string database, string server, 
			string siteTreeId, List<string> linkedFiles)
        {
            try
            {
                string strStartTime = startTime.ToString("%M") + "/" + startTime.ToString("%d") + "/" + startTime.ToString("%y") +
                    " " + startTime.ToString("%H") + ":" + startTime.ToString("%m") + ":" + startTime.ToString("%s");
                string strStopTime = stopTime.ToString("%M") + "/" + stopTime.ToString("%d") + "/" + stopTime.ToString("%y") +
                    " " + stopTime.ToString("%H") + ":" + stopTime.ToString("%m") + ":" + stopTime.ToString("%s");

                AddStandardConfigData(serialNo, treeResult, strStartTime, strStopTime, testerId, treeId, workStation,
                    MCN, comments, extendedData, errorCode, treeFileName, treeType, computerName, registeredMachine,
                    software_MCN, hardware_version, software_version, siteKey, database, server, siteTreeId,
                    linkedFiles);
            }
            catch (Exception ex)
            {
                throw new Exception("AddConfig failed, " + ex.Message);
            }
        }
		/// <summary>
		/// String-time form of the full overload; times are stored as given and linked files are
		/// reset to an empty list.
		/// </summary>
		public void AddStandardConfig(string serialNo, Result treeResult, string startTime, string stopTime, string testerId, 
			string treeId, string workStation,
			string MCN, string comments, ExtendedDataType extendedData, string errorCode, string treeFileName, string treeType, 
			string computerName, string registeredMachine, string software_MCN, 
			string hardware_version, string software_version, string siteKey, string database, string server, string siteTreeId)
		{
			try
			{
				AddStandardConfigData(serialNo, treeResult, startTime, stopTime, testerId, treeId, workStation,
					MCN, comments, extendedData, errorCode, treeFileName, treeType, computerName, registeredMachine,
					software_MCN,hardware_version, software_version, siteKey, database, server, siteTreeId, new List<string>());
			}
			catch(Exception ex)
			{
				throw new Exception("AddConfig failed, " + ex.Message);
			}
		}

		/// <summary>
		/// Common target of all AddStandardConfig overloads. It overwrites every field it sets with
		/// the value passed in, including empty strings, so a second call erases what the first one
		/// set. RunTitleTesterConfig, RunTitle and SessionName are left unchanged.
		/// </summary>
		private void AddStandardConfigData(string serialNo, Result treeResult, string startTime, string stopTime, string testerId, 
			string treeId, string workStation,
			string MCN, string comments, ExtendedDataType extendedData, string errorCode, string treeFileName, string treeType, 
			string computerName, string registeredMachine, string Software_MCN, 
			string hardware_version, string software_version, string siteKey, string database, string server, string siteTreeId, List<string> linkedFiles)
		{
			try
			{
				if(Config == null)
				{
					Config = new configInfo();
				}
			
                Config.UUT_SN = serialNo;
                Config.Result=treeResult.ToString();
                Config.TreeID=treeId;
                Config.StartTime=startTime;
                Config.StopTime=stopTime;
                // MachineName is always written to XML, even when empty, unlike the fields that go
                // through WriteElement.
                Config.MachineName = computerName; 
                
				Config.MCN = MCN;

				Config.SW_MCN = Software_MCN;
                Config.WORKSTATION = workStation;
                Config.TESTERID = testerId;
				Config.HW_VER = hardware_version;
				Config.SW_VER = software_version;
                Config.SiteKey = siteKey;
                Config.Database = database;
				Config.Server = server;
				Config.TreeFileName = treeFileName;
				Config.RegisteredMachine = registeredMachine;
				Config.TreeType = treeType;
				Config.SiteTreeID = siteTreeId;
				Config.Comments = comments;
				Config.ExtendedData = extendedData;
				Config.ErrorCode = errorCode;
                Config.LinkedFileNames = linkedFiles;
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}

		}
		
		/// <summary>
		/// Adds or replaces an entry in RunTitleTesterConfig, so the later value wins. This is the
		/// opposite of AddConfigTag, where the first value wins. These pairs become
		/// Information/Info elements and the joined RunTitle.
		/// </summary>
		public void AddConfig(string configName, string configValue)
		{
			try
			{
				if(Config == null)
				{
					Config = new configInfo();
				}

				if(Config.RunTitleTesterConfig == null)
				{																						  
					Config.RunTitleTesterConfig = new Dictionary<string, string>();
				}
				if (Config.RunTitleTesterConfig.ContainsKey(configName))
				{                    
					Config.RunTitleTesterConfig[configName] = configValue;
				}
				else
				{
					Config.RunTitleTesterConfig.Add(configName, configValue);		
				}
					
			}
			catch(Exception ex)
			{
				throw new Exception("AddConfig for " + configName + " failed; Error: " + ex.Message);
			}
		}

		/// <summary>
		/// A duplicate tag name is ignored, so the first value stays. A tag with an empty value is
		/// kept here but skipped when the XML is written.
		/// </summary>
		public void AddConfigTag(string tagName, string tagValue)
		{
			if(!additionalConfigTags.ContainsKey(tagName))
			{
				additionalConfigTags.Add(tagName, tagValue);
			}
		}
        /// <summary>
        /// Writes a LinkedTrees element with one File child per entry; a null or empty list writes
        /// nothing.
        /// </summary>
        private void WriteLinkedTreeInfo(XmlTextWriter writer, List<string> linkedFiles)
        {
            try
            {
                if (linkedFiles != null && linkedFiles.Count > 0)
                {
                    writer.WriteStartElement("LinkedTrees");
                    foreach (string strFile in linkedFiles)
                    {
                        writer.WriteElementString("File", strFile);                    
                    }                    
                    writer.WriteEndElement();
                }
            }
            catch(Exception ex)
            {
                throw new Exception("WriteLinkedFiles failed, Error: " + ex.Message);
            }
        }
		/// <summary>
		/// Writes the conditions twice: as Inputs/Input Key/Value pairs, and as one joined string
		/// under LOOPVALUES/LV/V. For {Temp,25} and {Volt,5} the string is "Temp__25_ _Volt__5",
		/// the same string that GetLoopDetails builds.
		/// </summary>
		private void WriteLoop(XmlTextWriter writer, ArrayList loopConditions)
		{
            string strLoopInfo="";
			try
			{
                if (loopConditions != null && loopConditions.Count > 0)
                {
                    writer.WriteStartElement("Inputs");
                    foreach (string[] LoopCondition in loopConditions)
                    {
                        // The separator is added only before the second and later pairs, so the
                        // string never starts with it.
                        if (strLoopInfo.Length != 0)
                        {
                            strLoopInfo += SESSION_DATA_SEP; 
                        }
                        strLoopInfo = strLoopInfo + LoopCondition[0]
                              + SESSION_NAME_VALUE_SEP + LoopCondition[1];

                        writer.WriteStartElement("Input");
                        writer.WriteElementString("Key", LoopCondition[0]);
                        writer.WriteElementString("Value", LoopCondition[1]);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();

                    // Each pair adds at least "__", so once the list is non-empty this check
                    // always passes.
                    if (strLoopInfo != null && strLoopInfo != "")
                    {
                        writer.WriteStartElement("LOOPVALUES");
                        writer.WriteStartElement("LV");
                        writer.WriteElementString("V", strLoopInfo);
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                }
			}
			catch(Exception ex)
			{
                throw new Exception("WriteLoop " + strLoopInfo + "failed, Error: " + ex.Message);
			}
		}

		/// <summary>
		/// Writes one Array element with the name, row index and an optional column index. A
		/// non-empty character value takes precedence, and only then is a hyperlink written.
		/// Otherwise numeric limits and value are written in the order LL, V, UL.
		/// </summary>
		private void WriteParamArray(XmlTextWriter writer, ArrayResult paramArrayInfo)
		{
			try
			{
				writer.WriteStartElement("Array");
				writer.WriteElementString("N", paramArrayInfo.Name);
				writer.WriteElementString("I", paramArrayInfo.RowIndex);

				if(paramArrayInfo.ColumnIndex != null && paramArrayInfo.ColumnIndex != "")
				{
					writer.WriteElementString("CI", paramArrayInfo.ColumnIndex);
				}

				if(paramArrayInfo.CHAR_Value != null && paramArrayInfo.CHAR_Value != "")
				{
					writer.WriteElementString("CHAR_V", paramArrayInfo.CHAR_Value);
					if(paramArrayInfo.ExtHyperLink != null && paramArrayInfo.ExtHyperLink != "")
					{
						writer.WriteElementString("ExtHyperLink", paramArrayInfo.ExtHyperLink);
					}
				}
				else
				{
					// The converted limits are stored back into the item, so CSV and DataTable
					// output produced later shows decimals in place of the hex text. On this path
					// both limits must be non-null, since the conversion calls ToUpper on them.
					paramArrayInfo.LowerLimit = IsHexValueConvertToInt(paramArrayInfo.LowerLimit);
					paramArrayInfo.UpperLimit = IsHexValueConvertToInt(paramArrayInfo.UpperLimit);
					
					writer.WriteElementString("LL", paramArrayInfo.LowerLimit);
					// V is left out when the item has no numeric value; LL and UL are written
					// either way.
					if(paramArrayInfo.Value.HasValue)
					{
						writer.WriteElementString("V", paramArrayInfo.Value.ToString());
					}
					writer.WriteElementString("UL", paramArrayInfo.UpperLimit);
				}
				writer.WriteEndElement();
			}
			catch(Exception ex)
			{
				throw new Exception("WriteParamArray " + paramArrayInfo.Name + " failed; Error: " + ex.Message);
			}
		}

		/// <summary>
		/// Skips null and empty values, so optional tags are left out of the output rather than
		/// written as empty elements.
		/// </summary>
		private void WriteElement(XmlTextWriter writer, string xmlTag, string xmlValue)
		{
			if(xmlValue != null && xmlValue != "")
			{
				writer.WriteElementString(xmlTag, xmlValue);
			}
		}

		/// <summary>
		/// Turns a "0x"/"0X" limit into decimal text: "0x1F" gives "31", "0x" alone gives "0", and
		/// "12.5" is returned unchanged. With the HexNumber style, eight hex digits with the top
		/// bit set give a negative number ("FFFFFFFF" gives "-1"). More than eight digits, or a
		/// non-hex digit, throws.
		/// </summary>
		private string IsHexValueConvertToInt(string limit)
		{
            bool ishexVal = limit.ToUpper().StartsWith("0X");

			if(ishexVal)
			{
				string strHexVal = limit.Remove(0, 2);
				if(strHexVal.Length > 0)
				{
					return Int32.Parse(strHexVal, System.Globalization.NumberStyles.HexNumber).ToString();						
				}
				else
				{
					return "0";
				}				
			}
			else
			{
				return limit;
			}
		}

		/// <summary>
		/// Writes one ParamResults element: N, optional UOM, optional RES, then either every array
		/// item or the parameter's own value, then the additional info. When array items exist, the
		/// parameter's own value and limits are not written.
		/// </summary>
		private void WriteParamResult(XmlTextWriter writer, ParamResult paramResultInfo)
		{
			try
			{
				writer.WriteStartElement("ParamResults");
				writer.WriteElementString("N", paramResultInfo.Name);
				WriteElement(writer, "UOM", paramResultInfo.UnitOfMeasure);
				if(paramResultInfo.Result != null)
				{
					WriteElement(writer, "RES", paramResultInfo.Result.ToString());
				}

				if(paramResultInfo.Array != null && paramResultInfo.Array.Count > 0)
				{
					foreach(ArrayResult paramArrayInfo in paramResultInfo.Array)
					{
						WriteParamArray(writer, paramArrayInfo);
					}
				}
				else
				{
					// Same rule as for array items: a character value hides the numeric limits and
					// value, and the hyperlink appears only with a character value.
					if(paramResultInfo.CHAR_Value != null && paramResultInfo.CHAR_Value != "")                        
					{
						writer.WriteElementString("CHAR_V", paramResultInfo.CHAR_Value);
						if(paramResultInfo.ExtHyperLink != null && paramResultInfo.ExtHyperLink != "")
						{
							writer.WriteElementString("ExtHyperLink", paramResultInfo.ExtHyperLink);
						}
					}
					else
					{
						// Rewrites the parameter's own limits in place, as WriteParamArray does
						// for array items.
						paramResultInfo.LowerLimit = IsHexValueConvertToInt(paramResultInfo.LowerLimit);
                        paramResultInfo.UpperLimit = IsHexValueConvertToInt(paramResultInfo.UpperLimit);

						writer.WriteElementString("LL", paramResultInfo.LowerLimit);
						if(paramResultInfo.Value.HasValue)
						{
							writer.WriteElementString("V", paramResultInfo.Value.ToString());
						}
                        writer.WriteElementString("UL", paramResultInfo.UpperLimit);
					}
				}
                WriteAdditionalData(writer, paramResultInfo.additionalInfo);
				writer.WriteEndElement();
			}
			catch(Exception ex)
			{
				throw new Exception("WriteParamResult " + paramResultInfo.Name + " failed, Error: " + ex.Message);
			}
		}

		/// <summary>
		/// Writes each tester config pair as Information/Info and joins them in enumeration order
		/// into Config.RunTitle, e.g. "Line__A_ _Shift__2". When there are no pairs, the previous
		/// RunTitle is kept. The RunTitle element is written in every case.
		/// </summary>
		private void WriteTesterConfig(XmlTextWriter writer, Dictionary<string, string> testConfigInfo)
		{
			try
			{
				StringBuilder sbCheckInformation = new StringBuilder();
				if(testConfigInfo != null && testConfigInfo.Count > 0)
				{
					writer.WriteStartElement("Information");
					// NUM_OF_UNITS equal to "1" is removed from the dictionary itself, so it is
					// missing from this and every later output. The removal is done before the
					// loop, because changing a Dictionary while enumerating it throws
					// InvalidOperationException.
					if(testConfigInfo.ContainsKey("NUM_OF_UNITS") && testConfigInfo["NUM_OF_UNITS"].ToString() == "1")
					{
						testConfigInfo.Remove("NUM_OF_UNITS");
					}
					foreach(KeyValuePair<string, string>pair in testConfigInfo)
					{
                        if (sbCheckInformation.Length != 0)
                        {
                            sbCheckInformation.Append(SESSION_DATA_SEP );
                        }
						sbCheckInformation.Append(pair.Key + SESSION_NAME_VALUE_SEP  + pair.Value);
                        writer.WriteStartElement("Info");
						writer.WriteElementString("Key", pair.Key);
						writer.WriteElementString("Value", pair.Value);
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
				}
				
				if(sbCheckInformation.ToString() != "")
				{
					this.Config.RunTitle = sbCheckInformation.ToString();
				}
				writer.WriteElementString("RunTitle", this.Config.RunTitle);
			}
			catch(Exception ex)
			{
				throw new Exception("WriteTesterConfig failed, " + ex.Message);
			}
		}
		
		/// <summary>
		/// Writes an Information element with one Info Key/Value child per pair; nothing is written
		/// for a null or empty dictionary.
		/// </summary>
		private void WriteAdditionalData(XmlTextWriter writer, Dictionary<string, string> additionalInfo)
		{
			if(additionalInfo != null && additionalInfo.Count > 0)
			{
				writer.WriteStartElement("Information");
				foreach(KeyValuePair<string, string>pair in additionalInfo)
				{
					writer.WriteStartElement("Info");
					writer.WriteElementString("Key", pair.Key);
					writer.WriteElementString("Value", pair.Value);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}			
		}

		/// <summary>
		/// Fixed element order: UUT_SN, the optional standard tags, the additional tags,
		/// ExtendedData, ERROR_CODE, Information and RunTitle, then StartTime, TreeID, MachineName,
		/// StopTime, Result, SessionName and LinkedTrees. Some values come from the argument and
		/// some from Config, but the only caller passes Config, so they are the same object.
		/// </summary>
		private void WriteConfig(XmlTextWriter writer, configInfo configInfo)
		{
			try
			{
				writer.WriteStartElement("Config");
                writer.WriteElementString("UUT_SN", configInfo.UUT_SN);

				//Added for QTM3.0; to support MCN
				WriteElement(writer, "MCN", Config.MCN);
				WriteElement(writer, "WORKSTATION", Config.WORKSTATION);
				WriteElement(writer, "TESTERID", Config.TESTERID);
				
				WriteElement(writer, "HW_VER", Config.HW_VER);
				WriteElement(writer, "SW_VER", Config.SW_VER);

				WriteElement(writer, "SW_MCN", Config.SW_MCN);
				WriteElement(writer, "SiteKey", Config.SiteKey);
				WriteElement(writer, "Database", Config.Database);
				WriteElement(writer, "TreeFileName", Config.TreeFileName);
				WriteElement(writer, "Server", Config.Server);
				WriteElement(writer, "RegisteredMachine", Config.RegisteredMachine);
				WriteElement(writer, "TreeType", Config.TreeType);
				WriteElement(writer, "SiteTreeID", Config.SiteTreeID);
				WriteElement(writer, "Comments", Config.Comments);
				

				// Tag names are used as written for element names, and tags with empty values are
				// skipped.
				foreach(KeyValuePair<string, string >pair in additionalConfigTags)
				{
					WriteElement(writer, pair.Key, pair.Value);
				}

				if(Config.ExtendedData != ExtendedDataType.No)
				{
					WriteElement(writer, "ExtendedData", Config.ExtendedData.ToString());
				}
				WriteElement(writer, "ERROR_CODE", Config.ErrorCode);
				WriteTesterConfig(writer, configInfo.RunTitleTesterConfig);
				writer.WriteElementString("StartTime", configInfo.StartTime.ToString());
                writer.WriteElementString("TreeID", configInfo.TreeID);
                writer.WriteElementString("MachineName", configInfo.MachineName);          
                writer.WriteElementString("StopTime", configInfo.StopTime.ToString());          
                writer.WriteElementString("Result", configInfo.Result);          
                writer.WriteElementString("SessionName", configInfo.SessionName);
                WriteLinkedTreeInfo(writer, configInfo.LinkedFileNames);
				writer.WriteEndElement();
			}
			catch(Exception ex)
			{
				throw new Exception("WriteConfig failed, " + ex.Message);
			}
		}

		/// <summary>
		/// When no name is given, builds one from UUT_SN and StartTime, replacing ":" with "_" and
		/// "/" with "-". For example, "NA" with "3/5/24 9:7:3" gives "\NA_3-5-24 9_7_3.xml". ".xml"
		/// is appended when missing (a case-sensitive check). The folder is created if needed, and
		/// the lock only serializes callers that use the same instance.
		/// </summary>
		private string GetXmlFileName(string filePath, string fileName)
		{
			string newFileName;
			string coreFileName;
			if(fileName == null || fileName == "")
			{	
				coreFileName = this.Config.StartTime.ToString();
                coreFileName = coreFileName.Replace(":", "_");
                coreFileName = coreFileName.Replace("/", "-");               
				newFileName = "\\" + Config.UUT_SN + "_" + coreFileName + ".xml";
			}
			else
			{
				newFileName = fileName;
			}

			if(!newFileName.EndsWith(".xml"))
			{
				newFileName = newFileName + ".xml";
			}

			if(filePath == null || filePath == "")
			{
				filePath = DEFAULT_FILE_PATH + Environment.MachineName;
			}

			string completePathName;
			try
			{
				lock(this)
				{
					if(!Directory.Exists(filePath))
					{
						Directory.CreateDirectory(filePath);
					}
				}
				completePathName = filePath + "\\" + newFileName;				
			}
			catch(Exception ex)
			{
				throw new Exception("FilePath " + filePath + " is not accessible, Error:" + ex.Message);
			}
			return completePathName;
		}

		/// <summary>
		/// Creates the file (XmlTextWriter with a null encoding writes UTF-8), writes the
		/// stylesheet instruction before the ROOT element as XML requires, then the Config element,
		/// then one TEST element per test.
		/// </summary>
		private void WriteXmlData(string filePath, string fileName,bool processDataIdentifier)
		{
			try
			{
				System.Xml.XmlTextWriter writer = new XmlTextWriter(GetXmlFileName(filePath, fileName), null);

				writer.WriteStartDocument();
				string strStyleSheet=StyleSheetPath + "\\" +  StyleSheetName;
				string strConfig = "type='text/xsl' href='" + strStyleSheet + "'";
									   
				writer.WriteProcessingInstruction("xml-stylesheet", strConfig);

				writer.WriteStartElement("ROOT");

                
				// Built from the raw arguments rather than the resolved path, so WriteXml() with
				// no arguments stores "\" as the session name.
				this.Config.SessionName = filePath + "\\" + fileName;
					
				WriteConfig(writer, this.Config);
				// Has to run before the tests are written, because it appends RetryCount and
				// LastVisit loop conditions that WriteLoop then emits. The conditions stay on the
				// Test objects after the write. This path needs a non-null Tests list.
				if(processDataIdentifier)
				{
					ProcessDataIdentifierForTestCollection(this.Tests);
				}
					 
				if(this.Tests != null)
				{													
					foreach (Test test in this.Tests)
					{
						try															 
						{
							writer.WriteStartElement("TEST");
							writer.WriteElementString("TNAME", test.TestName);
							writer.WriteElementString("RES", test.TestResult);

							this.WriteElement(writer, "NI", test.NodeIndex);
							this.WriteElement(writer, "ERROR_CODE", test.ErrorCode);
							this.WriteElement(writer, "ERROR_CODE", test.ErrorCode);
                            // Linked files are written for a test only when its own IsLinkedTree
                            // flag is set.
                            if (test.IsLinkedTree)
                            {
                                WriteLinkedTreeInfo(writer, test.LinkedFiles);
                            }
							this.WriteLoop(writer, test.LoopConditions);
							if(test.ParamResults != null && test.ParamResults.Count > 0 )
							{
								foreach(ParamResult result in test.ParamResults)
								{
									this.WriteParamResult(writer, result);
								} 
							}
							writer.WriteEndElement();
						}
						catch(Exception ex)
						{
							// Adds the failing test's name; the outer catch wraps the message
							// again with the file path and name.
							throw new Exception(" Error handling Test " + test.TestName + "Error: " + ex.Message);
						}
					}
				}

				writer.WriteEndElement();
				writer.WriteEndDocument();

				writer.Flush();
				writer.Close();
			}
			catch(Exception ex)
			{
				throw new Exception("WriteXml() for " + filePath + fileName + " Error: " + ex.Message);
			}
		}
		
		/// <summary>
		/// Two passes over the tests, keyed by test name plus joined loop details and compared with
		/// DataIdentifierComparer. The first pass makes one counter per key and increments its
		/// RetryCount on each repeat. The second pass increments ProcessedRetryCount on each visit
		/// and marks LastVisit 1 when it reaches RetryCount, 0 otherwise.
		/// </summary>
		private void ProcessDataIdentifierForTestCollection(ArrayList testCollection)
		{
			Dictionary<DataIdentifier, RetryCountProcessor> collection = new Dictionary<DataIdentifier,RetryCountProcessor>(new DataIdentifier.DataIdentifierComparer());
			DataIdentifier currIdentifier;
			RetryCountProcessor ProcessedRetryCount;

			foreach(Test testInstance in testCollection)
			{
				// The key includes the loop details, so the same test run under different loop
				// values is counted separately.
				currIdentifier = new DataIdentifier(testInstance.TestName, this.GetLoopDetails(testInstance));
				if (collection.TryGetValue(currIdentifier, out ProcessedRetryCount))
				{					
					ProcessedRetryCount.RetryCount = ProcessedRetryCount.RetryCount + 1;
				}
				else
				{
					ProcessedRetryCount = new RetryCountProcessor();
					collection.Add(currIdentifier, ProcessedRetryCount);
				}
			}

			int IsLastVisit;
			foreach(Test testInstance in testCollection)
			{
				currIdentifier = new DataIdentifier(testInstance.TestName, this.GetLoopDetails(testInstance));
				if (collection.TryGetValue(currIdentifier, out ProcessedRetryCount))
				{
					ProcessedRetryCount.ProcessedRetryCount = ProcessedRetryCount.ProcessedRetryCount + 1;
					IsLastVisit = 0;
					if(ProcessedRetryCount.ProcessedRetryCount == ProcessedRetryCount.RetryCount)
					{
						IsLastVisit = 1;
					}
					// Appended as ordinary loop conditions, so they also show up in the joined
					// loop string, the CSV test name and ScnValue.
					testInstance.AddLoopCondition("RetryCount", ProcessedRetryCount.ProcessedRetryCount.ToString());
					testInstance.AddLoopCondition("LastVisit", IsLastVisit.ToString());
				}
			}
			
		}

		/// <summary>
		/// Writes to the given folder and name without retry processing.
		/// </summary>
		public void WriteXml(string filePath, string fileName)
		{
			this.WriteXmlData(filePath, fileName,false);
		}
		/// <summary>
		/// The only public entry point that can turn on the RetryCount/LastVisit processing.
		/// </summary>
		public void WriteXmlWithDataIdentifier(string filePath, string fileName,bool processDataIdentifier)
		{
			this.WriteXmlData(filePath, fileName,processDataIdentifier);
		}
		/// <summary>
		/// Uses the default folder and the name built from UUT_SN and StartTime.
		/// </summary>
		public void WriteXml()
		{
			this.WriteXmlData(null, null,false);
		}
		public void WriteXml(string filePath)
		{
			this.WriteXmlData(filePath, null,false);
		}
		
		/// <summary>
		/// Joins a test's loop conditions into one string, e.g. "Temp__25_ _Volt__5", and returns
		/// "" when there are none. Retry processing uses it as part of a test's identity, the CSV
		/// adds it to the test name, and the DataTable stores it as ScnValue.
		/// </summary>
		private string GetLoopDetails(Test testInfo)
		{
            string strLoopInfo;
            try
            {
                strLoopInfo = "";
                if (testInfo.LoopConditions != null)
                {
                    if (testInfo.LoopConditions.Count > 0)
                    {
                        strLoopInfo = "";
                        foreach (string[] LoopCondition in testInfo.LoopConditions)
                        {
                            if (strLoopInfo.Length != 0)
                            {
                                strLoopInfo += SESSION_DATA_SEP;
                            }
                            strLoopInfo = strLoopInfo + LoopCondition[0]
                                  + SESSION_NAME_VALUE_SEP + LoopCondition[1];

                        }
                    }
                }
                return strLoopInfo;
            }
			catch(Exception ex)
			{
				throw new Exception("GetLoopDetails failed, " + ex.Message);
			}
		}

		/// <summary>
		/// Writes one line per array item, or one line per parameter that has no array items; a
		/// test without parameters produces no line. The record number starts at 1 and rises per
		/// line. The duration uses "{0:f}" (1.5 s gives "1.50" with two default decimals), and the
		/// date column is the time of writing.
		/// </summary>
		private void WriteCSVData(StreamWriter csvFile, string op, string line)
		{
			try
			{
				int iRecordCount = 1;
				TimeSpan dTestDuration;
				foreach(Test tstInfo in Tests)
				{
					if(tstInfo.ParamResults != null)
					{
						if(tstInfo.ParamResults.Count > 0)
						{
							foreach(ParamResult paramResult in tstInfo.ParamResults)
							{
								dTestDuration = tstInfo.TestDuration;
								if(paramResult.Array != null && paramResult.Array.Count>0)
								{
									foreach(ArrayResult arrayParam in paramResult.Array)
									{
										// The test name column is the item name plus a space plus
										// the loop details. Limits appear as currently stored,
										// which is in decimal only if the XML was written first.
										csvFile.WriteLine(iRecordCount + "," + op + "," + this.Config.TESTERID + "," + line + "," + 
											this.Config.MCN  + "," + this.Config.UUT_SN + "," + 
											arrayParam.Name + " " + this.GetLoopDetails(tstInfo) + "," + arrayParam.UpperLimit + "," + 
											arrayParam.LowerLimit + "," + arrayParam.Value + "," + tstInfo.ErrorCode+ "," + 
											String.Format("{0:f}",dTestDuration.TotalSeconds) + "," + tstInfo.TestResult + ","
											+ DateTime.Now);
										iRecordCount = iRecordCount + 1;									
									}
								}
								else
								{
									csvFile.WriteLine(iRecordCount + "," + op + "," + this.Config.TESTERID + "," + line + "," + 
										this.Config.MCN + "," + this.Config.UUT_SN + "," + 
										paramResult.Name + " " + this.GetLoopDetails(tstInfo) + "," + paramResult.UpperLimit + "," + 
										paramResult.LowerLimit  + "," + paramResult.Value + "," + tstInfo.ErrorCode + "," + 
										String.Format("{0:f}",dTestDuration.TotalSeconds) + "," + tstInfo.TestResult + ","
										+ DateTime.Now);
									iRecordCount = iRecordCount + 1;
								}							
							}						
						}
					}
				}
			}
			catch(Exception ex)
			{
				throw new Exception("WriteCSVData failed, " + ex.Message);
			}
		}

		/// <summary>
		/// Writes one header line in the same order as the data columns: ID, process, station,
		/// line, model, serial, test name, high, low, result, error code, time, status, date.
		/// </summary>
		private void WriteCSVHeaders(StreamWriter csvFile)
		{
			if(this.CSVColumnNames == null)
			{
				this.CSVColumnNames = new CSVColumnNames();
			}
			csvFile.WriteLine(CSVColumnNames.IDHeader + "," + CSVColumnNames.ProcessHeader + "," + 
				CSVColumnNames.StationHeader + "," + CSVColumnNames.LineHeader + "," + CSVColumnNames.ModelHeader 
				+ "," + CSVColumnNames.SerialNoHeader + "," + CSVColumnNames.TestNameHeader + "," + CSVColumnNames.HighSpecHeader + 
				"," + CSVColumnNames.LowSpecHeader + "," + CSVColumnNames.ResultHeader 
				+ "," + CSVColumnNames.ErrorCodeHeader + "," + CSVColumnNames.TestTimeHeader
				+ "," + CSVColumnNames.TestStatusHeader + "," + CSVColumnNames.TestDateHeader);					
		}

		/// <summary>
		/// The default name is UUT_SN followed directly by StartTime, with no separator. Unlike the
		/// XML name, no characters of StartTime are replaced here.
		/// </summary>
		private string GetCSVFileName(string filePath, string fileName)
		{
			if(fileName == null || fileName == "")
			{
				fileName = "\\" + Config.UUT_SN + Config.StartTime.ToString() + ".csv";
			}

			if(!fileName.EndsWith(".csv"))
			{
				fileName = fileName + ".csv";
			}

			if(filePath == null || filePath == "")
			{
				filePath = DEFAULT_FILE_PATH + Environment.MachineName;
			}

			string completePathName;
			try
			{
				lock(this)
				{
					if(!Directory.Exists(filePath))
					{
						Directory.CreateDirectory(filePath);
					}
				}
				completePathName = filePath + "\\" + fileName;
			}
			catch(Exception ex)
			{
				throw new Exception("FilePath " + filePath + " is not accessible, Error:" + ex.Message);
			}
			return completePathName;
		}

		/// <summary>
		/// The file name comes before the folder here, the reverse of WriteXml. StreamWriter
		/// replaces any existing file at that path.
		/// </summary>
		public void WriteCSV(string fileName, string filePath, string op, string line)
		{
			try
			{
				string csvFilePath = this.GetCSVFileName(filePath, fileName);
				StreamWriter csvFile = new StreamWriter(csvFilePath);
				WriteCSVHeaders(csvFile);
				WriteCSVData(csvFile, op, line);
				csvFile.Flush();
				csvFile.Close();
			}
			catch(Exception ex)
			{
				throw new Exception("WriteCSV failed for " + fileName + "\\" + filePath + "; Error: " + ex.Message);
			}
		}
		
		/// <summary>
		/// Builds one row per array item, per parameter with a null Array, or per test with null
		/// ParamResults, which uses an empty ParamResult. A parameter whose Array exists but is
		/// empty, and a test with an empty ParamResults list, produce no row.
		/// </summary>
		public DataTable ToTable()
		{
			DataTable xmlTable = this.CreateDataTableWithSchema();

            if (this.Tests != null)
            {
                int iRecordCount = 0;
                foreach (Test testInfo in this.Tests)
                {
                    iRecordCount = iRecordCount + 1;
                    if (testInfo.ParamResults != null)
                    {
                        if (testInfo.ParamResults.Count > 0)
                        {
                            foreach (ParamResult paramInfo in testInfo.ParamResults)
                            {
                                if (paramInfo.Array != null)
                                {
                                    if (paramInfo.Array.Count > 0)
                                    {
                                        foreach (ArrayResult paramArray in paramInfo.Array)
                                        {
                                            DataRow newRow = xmlTable.NewRow();
                                            this.AddSessionInformationToTable(newRow, this.Config);
                                            this.AddTestInformationToTable(newRow, testInfo);
                                            this.AddParametricInformationToTable(newRow, paramInfo);
                                            this.AddParamArrayInformationToTable(newRow, paramArray);
                                            // NodeDataRID is the test's 1-based position in Tests,
                                            // shared by every row that test produces.
                                            newRow["NodeDataRID"] = iRecordCount;
                                            xmlTable.Rows.Add(newRow);
                                        }
                                    }
                                }
                                else
                                {
                                    DataRow newRow = xmlTable.NewRow();
                                    this.AddSessionInformationToTable(newRow, this.Config);
                                    this.AddTestInformationToTable(newRow, testInfo);
                                    this.AddParametricInformationToTable(newRow, paramInfo);
                                    newRow["NodeDataRID"] = iRecordCount;
                                    xmlTable.Rows.Add(newRow);
                                }
                            }
                        }
                    }
                    else
                    {
                        DataRow newRow = xmlTable.NewRow();
                        this.AddSessionInformationToTable(newRow, this.Config);
                        this.AddTestInformationToTable(newRow, testInfo);
                        ParamResult param = new ParamResult();
                        this.AddParametricInformationToTable(newRow, param);
                        newRow["NodeDataRID"] = iRecordCount;
                        xmlTable.Rows.Add(newRow);
                    }
                }
            }                        
			return xmlTable;
		}

		/// <summary>
		/// Fills array columns only when the text parses: a non-integer row index or a limit that
		/// does not parse leaves the column DBNull. Hex limits parse only if the XML writer has
		/// already converted them.
		/// </summary>
		private void AddParamArrayInformationToTable(DataRow newRow, ArrayResult arrayParam)
		{
			int iIntVal;			
			if(Int32.TryParse(arrayParam.RowIndex, out iIntVal))
			{
				newRow["ArrayParamIndex"] = iIntVal;
			}

			if(arrayParam.CHAR_Value != null && arrayParam.CHAR_Value != "")
			{
				newRow["ArrayParamCharResult"] = arrayParam.CHAR_Value;
			}

			double dblResult;
			if (Utility.TryParseDouble(arrayParam.UpperLimit, out dblResult))
			{			
				newRow["ArrayUpperLimit"] = dblResult;				
			}			
			if (Utility.TryParseDouble(arrayParam.LowerLimit, out dblResult))
			{
				newRow["ArrayLowerLimit"] = dblResult;				
			}

			if(arrayParam.Value != null)
			{
				newRow["ArrayResult"] = arrayParam.Value;				
			}
		}

		/// <summary>
		/// Limits that do not parse are stored as ParamResult.ERROR_VALUE, unlike the array limit
		/// columns, which stay DBNull. CharValue is filled only when there is no numeric value.
		/// </summary>
		private void AddParametricInformationToTable(DataRow newRow, ParamResult paramInfo)
		{			
			if(paramInfo.Name != null && paramInfo.Name != "")
			{
				newRow["ParameterName"] = paramInfo.Name;
			}

            double dblResult = ParamResult.ERROR_VALUE;
            if (Utility.TryParseDouble(paramInfo.UpperLimit, out dblResult))
            {
                newRow["UpperLimit"] = dblResult;
            }
            else
            {
                newRow["UpperLimit"] = ParamResult.ERROR_VALUE;
            }
            dblResult = ParamResult.ERROR_VALUE;
			if (Utility.TryParseDouble(paramInfo.LowerLimit, out dblResult))
			{
				newRow["LowerLimit"] = dblResult;				
			}
            else
            {
                newRow["LowerLimit"] = ParamResult.ERROR_VALUE;
            }

			if(paramInfo.ExtHyperLink != null && paramInfo.ExtHyperLink != "")			
			{
				newRow["Link"] = paramInfo.ExtHyperLink;
			}			

			if(paramInfo.Value.HasValue)
			{
				newRow["NumValue"] = paramInfo.Value.Value;				
			}
			else
			{
				newRow["CharValue"] = paramInfo.CHAR_Value;				
			}
			
			newRow["UOM"] = paramInfo.UnitOfMeasure;			
		}

		/// <summary>
		/// ScnValue receives the joined loop details, so it includes RetryCount/LastVisit if retry
		/// processing has run.
		/// </summary>
		private void AddTestInformationToTable(DataRow newRow, Test qtmXmlTest)
		{
			newRow["TestName"] = qtmXmlTest.TestName;
			newRow["TestResult"] = qtmXmlTest.TestResult;
			newRow["ScnValue"] = this.GetLoopDetails(qtmXmlTest);
			newRow["ErrorCode"] = qtmXmlTest.ErrorCode;
		}

		/// <summary>
		/// SessionDataRID and VisitNum are set to -1 here, and nothing else in this class assigns
		/// them. Start and stop times are parsed with DateTime.TryParse and left DBNull when that
		/// fails.
		/// </summary>
		private void AddSessionInformationToTable(DataRow newRow, configInfo Config)
		{
			newRow["SessionDataRID"] = -1;
			newRow["VisitNum"] = -1;
           
			if(Config.UUT_SN!= null)
			{
				newRow["UUT_SN"] = Config.UUT_SN;
			}

			newRow["MCN"] = Config.MCN;
			newRow["TesterID"] = Config.TESTERID;
            newRow["TreeID"] = Config.TreeID;

			DateTime dtdtResult;
            if (DateTime.TryParse(Config.StartTime, out dtdtResult))
			{
				newRow["StartTime"] = dtdtResult;				
			}

            if (DateTime.TryParse(Config.StopTime, out dtdtResult))
			{
				newRow["StopTime"] = dtdtResult;				
			}
			
			long lngResult;
            // A numeric TreeID replaces the text, but the column is typed string, so the stored
            // value is the number's text form, e.g. "0042" becomes "42".
            if (Int64.TryParse(Config.TreeID, out lngResult))
			{
				newRow["TreeID"] = lngResult;				
			}
						
			newRow["GlobalResult"] = Config.Result;
			newRow["DvtFlag"] = Config.TreeType;
			newRow["WorkStation"] = Config.WORKSTATION;
			newRow["RunTitle"] = Config.RunTitle;
		}

		/// <summary>
		/// Defines the column names and types that the Add…ToTable helpers write into; PassFail and
		/// LastVisit are declared here but are not filled by those helpers.
		/// </summary>
		private DataTable CreateDataTableWithSchema()
		{
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("SessionDataRID", typeof(long));
			dataTable.Columns.Add("UUT_SN", typeof(string));
			dataTable.Columns.Add("MCN", typeof(string));
			dataTable.Columns.Add("TreeID", typeof(string));
			dataTable.Columns.Add("TesterID", typeof(string));

			dataTable.Columns.Add("NodeDataRID", typeof(long));
			dataTable.Columns.Add("TestName", typeof(string));
			dataTable.Columns.Add("ParameterName", typeof(string));
			dataTable.Columns.Add("LowerLimit", typeof(double));
			dataTable.Columns.Add("NumValue", typeof(double));
			dataTable.Columns.Add("UpperLimit", typeof(double));
			dataTable.Columns.Add("CharValue", typeof(string));
			dataTable.Columns.Add("Link", typeof(string));
			dataTable.Columns.Add("UOM", typeof(string));

			dataTable.Columns.Add("TestResult", typeof(string));
			dataTable.Columns.Add("StartTime", typeof(DateTime));
			dataTable.Columns.Add("StopTime", typeof(DateTime));
			
			dataTable.Columns.Add("VisitNum", typeof(int));
			dataTable.Columns.Add("GlobalResult", typeof(string));
			dataTable.Columns.Add("DvtFlag", typeof(string));
			dataTable.Columns.Add("ScnValue", typeof(string));
			dataTable.Columns.Add("ArrayParamIndex", typeof(int));
			dataTable.Columns.Add("ArrayLowerLimit", typeof(double)); 
			dataTable.Columns.Add("ArrayResult", typeof(double));
			dataTable.Columns.Add("ArrayUpperLimit", typeof(double));
			dataTable.Columns.Add("ArrayParamCharResult", typeof(string));
			dataTable.Columns.Add("RunTitle", typeof(string));
			dataTable.Columns.Add("PassFail", typeof(int));
			dataTable.Columns.Add("LastVisit", typeof(int));
			dataTable.Columns.Add("WorkStation", typeof(string));
			dataTable.Columns.Add("ErrorCode", typeof(string));
			return dataTable;
		}
		#endregion

		/// <summary>
		/// Calls the convertor in a fixed order: InitializeGlobalVariables, StartConversion,
		/// WriteConfiguration, then for each test WriteTest, its loop conditions and its
		/// parameters, and finally StopConversion. StartTime and StopTime must parse as dates; the
		/// constructor's default of null makes DateTime.Parse throw before any test is sent.
		/// </summary>
		public void ConvertTestData(ITestDataConvertor dataConvertor, Dictionary<string, string> globalVariables)
		{
			dataConvertor.InitializeGlobalVariables(globalVariables);
			dataConvertor.StartConversion();
			dataConvertor.WriteConfiguration(this.Config.UUT_SN,this.Config.Result,DateTime.Parse( this.Config.StartTime), DateTime.Parse(this.Config.StopTime),this.Config.TESTERID, 
				this.Config.TreeID, this.Config.WORKSTATION, 
				this.Config.MCN, this.Config.Comments, this.Config.ErrorCode, this.Config.TreeFileName, this.Config.TreeType);

			if(this.Tests != null)
			{													
				foreach (Test test in this.Tests)
				{						
					dataConvertor.WriteTest(test.TestName, test.TestResult, test.ErrorCode, test.TestDuration);
					if(test.LoopConditions != null && test.LoopConditions.Count > 0)
					{
						foreach (string[] loopCondition in test.LoopConditions)
						{
							dataConvertor.WriteLoopInfo(loopCondition[0], loopCondition[1]);
						}
					}

					if(test.ParamResults != null && test.ParamResults.Count > 0)
					{
						foreach(ParamResult result in test.ParamResults)
						{
							WriteParametricResult(dataConvertor, result);
						} 
					}
				}
			}
			dataConvertor.StopConversion();
		}

		/// <summary>
		/// Limits that do not parse as numbers are passed as null, not as ERROR_VALUE as in
		/// ToTable. The name and character value are passed through unchanged.
		/// </summary>
		private void WriteParametricResult(ITestDataConvertor dataConvertor, ParamResult parameter)
		{
			double tempValue;
			double? lowerLimit = null;
			double? upperLimit = null;
			if(Utility.TryParseDouble(parameter.LowerLimit, out tempValue))
			{
				lowerLimit = tempValue;
			}
			if(Utility.TryParseDouble(parameter.UpperLimit, out tempValue))
			{
				upperLimit = tempValue;
			}

			dataConvertor.WritePrameter(parameter.Name, parameter.UnitOfMeasure, parameter.CHAR_Value, lowerLimit, upperLimit, parameter.Value);
		}
	}
}
