/*
 * Carries the filter settings of a data query as public fields, almost all of them strings, and
 * moves them between three forms. ToXml writes them as child elements of a Root element, with tag
 * names taken from the constants below, and LoadXML reads the same tags back by name. ToTable
 * lists fields by their C# names through reflection, so the XML and table forms name some settings
 * differently. Clone copies most fields into a new instance. Several parts of the database filter
 * are written and read only when isQmtDatabase is true.
 */
using System;
using System.Data;
using System.Reflection;
using System.Xml;
using RALNOZA.PritaLio.PritaLioInterface;

namespace RALNOZA.PritaLio.PritaLioInterface
{
    /// <summary>
    /// Class definition of input parameters for queries
    /// </summary>
    public class QueryParameters
    {
        /// <summary>
        /// Kept as text; ToXml writes it and LoadXML reads it back unchanged, giving an empty
        /// string when the tag is absent.
        /// </summary>
        public string WarnEstimatedRecords = "75000";
        /// <summary>
        /// Written as its decimal text and parsed back with Convert.ToInt32; -1 is the starting
        /// value.
        /// </summary>
        public int SamplingPercentOrUnit = -1;
        /// <summary>
        /// Serialized as "True" or "False" and read back with Convert.ToBoolean, which accepts
        /// those words in any case.
        /// </summary>
        public bool isSamplingPercent = false;

        /// <summary>
        /// These fields start as empty strings because CreateElement calls Trim on every value that
        /// ToXml writes.
        /// </summary>
        public string DvtFlag = "";
        public string Testers = "";
        public string TesterType = "";
        public string TreeIDs = "";
        public string TestList = "";
        public string ParamsList = "";
        public string ProductType = "";
        public string ProductTypeAsString = "";
        public string Lot = "";
        public string Plates = "";
        public string SubPlates = "";
        public string Panels = "";
        public string Locations = "";
        public string VisitNumber = "";
        public string GlobalResult = "";
        public string NodeResultSelection = "";
        public string ParamResultSelection = "";
        
        public string NodeRIDs = "";
        public string StartTime = "";
        public string StopTime = "";
        public string DateOption = "";
        public string LoopCondition = "";
        public string RunTitleCondition = "";
        public string User = "";
        public string WorkStation = "";
        public string MCN = "";
        public string SerialNumbers = "";
        public string SerialNumberSelection = "";
        /// <summary>
        /// Stored as text starting as "false"; it is written and read only when isQmtDatabase is
        /// true.
        /// </summary>
        public string QMT_FilterEnabled = "false";

        /// <summary>
        /// Text flags starting as "false"; their XML tags use underscores, while ToTable reports
        /// these field names.
        /// </summary>
        public string DisableLoopConditionsFilter = "false";
        public string DisableRunTitleConditionsFilter = "false";

        public string LastRanTime = "";

        public string LastSessionDataRID = "";
        /// <summary>
        /// Its XML tag is the singular SessionDataRID.
        /// </summary>
        public string SessionDataRIDs = "";
        /// <summary>
        /// This field and the three after it, like LastRanTime, have no XML tag of their own, but
        /// ToTable still lists them.
        /// </summary>
        public string IgnoreDuplicatedSN = "";
        public string XmlFolder = "";
        public string TestsWithParamOnly = "";
        public string TestResults = "";
        /// <summary>
        /// Perform a copy of the filter fields of the class
        /// </summary>
        /// <returns>A copy of the <seealso cref="QueryParameters"/></returns>
        public QueryParameters Clone()
        {
            // Copying strings and plain values by assignment is enough for an independent copy.
            // The clone keeps defaults for LastRanTime, IgnoreDuplicatedSN, XmlFolder,
            // TestsWithParamOnly and TestResults.
            QueryParameters retValue = new QueryParameters()
            {
                DvtFlag = this.DvtFlag,
                TesterType = this.TesterType,
                Testers = this.Testers,
                TreeIDs = this.TreeIDs,
                TestList = this.TestList,
                ParamsList = this.ParamsList,
                ProductType = this.ProductType,
                ProductTypeAsString = this.ProductTypeAsString,
                Lot = this.Lot,
                Plates = this.Plates,
                SubPlates = this.SubPlates,
                Panels = this.Panels,
                Locations = this.Locations,
                VisitNumber = this.VisitNumber,
                GlobalResult = this.GlobalResult,
                NodeRIDs = this.NodeRIDs,
                StartTime = this.StartTime,
                StopTime = this.StopTime,
                DateOption = this.DateOption,
                LoopCondition = this.LoopCondition,
                RunTitleCondition = this.RunTitleCondition,
                User = this.User,
                NodeResultSelection = this.NodeResultSelection,
                WorkStation = this.WorkStation,
                MCN = this.MCN,
                SerialNumbers = this.SerialNumbers,
                SerialNumberSelection = this.SerialNumberSelection,
                QMT_FilterEnabled = this.QMT_FilterEnabled,
                DisableLoopConditionsFilter = this.DisableLoopConditionsFilter,
                DisableRunTitleConditionsFilter = this.DisableRunTitleConditionsFilter,
                ParamResultSelection = this.ParamResultSelection,
                WarnEstimatedRecords = this.WarnEstimatedRecords,
                SamplingPercentOrUnit = this.SamplingPercentOrUnit,
                isSamplingPercent = this.isSamplingPercent,
                LastSessionDataRID = this.LastSessionDataRID,
                SessionDataRIDs = this.SessionDataRIDs
            };

            return retValue;
        }

        /// <summary>
        /// Each field is assigned from the first element with the matching tag anywhere in
        /// InputXML; a tag that is absent sets its field to an empty string, overwriting any
        /// earlier value.
        /// </summary>
        public void LoadXML(string InputXML, bool isQmtDatabase)
        {
            try
            {
                XmlDocument xmlRoot = new XmlDocument();
                // With no resolver, external DTDs or entities referenced by the input are not
                // fetched while loading.
                xmlRoot.XmlResolver = null;
                // Malformed XML throws here, and the catch at the end leaves every field
                // unchanged.
                xmlRoot.LoadXml(InputXML);

                User = getTagValue(xmlRoot, USER);
                DateOption = getTagValue(xmlRoot, DATE_OPTION);
                StartTime = getTagValue(xmlRoot, START_TIME);
                StopTime = getTagValue(xmlRoot, STOP_TIME);
                DvtFlag = getTagValue(xmlRoot, DVT_FLAG);
                TesterType = getTagValue(xmlRoot, TESTER_TYPE);
                Testers = getTagValue(xmlRoot, TESTERS);
                WorkStation = getTagValue(xmlRoot, WORKSTATION);
                MCN = getTagValue(xmlRoot, MCNs);
                DisableRunTitleConditionsFilter = getTagValue(xmlRoot, DISABLE_RUN_TITLE_CONDITIONS_FILTER);
                RunTitleCondition = getTagValue(xmlRoot, RUN_TITLE_CONDITIONS);
                TreeIDs = getTagValue(xmlRoot, TREEIDs);
                DisableLoopConditionsFilter = getTagValue(xmlRoot, DISABLE_LOOP_CONDITIONS_FILTER);
                LoopCondition = getTagValue(xmlRoot, LOOP_CONDITIONS);
                TestList = getTagValue(xmlRoot, TEST_LIST);
                NodeResultSelection = getTagValue(xmlRoot, NODE_RESULT_SELECTION);
                NodeRIDs = getTagValue(xmlRoot, NODERIDs);
                ParamsList = getTagValue(xmlRoot, PARAM_LIST);
                WarnEstimatedRecords = getTagValue(xmlRoot, WARN_ESTIMATED_RECORDS);
                ParamResultSelection = getTagValue(xmlRoot, PARAM_RESULT_SELECTION);
                // A value like "25" parses to 25. An absent or empty SamplingPercent tag makes
                // Convert.ToInt32 throw on "", so the catch skips every assignment below,
                // including the QMT fields and serial numbers.
                SamplingPercentOrUnit = Convert.ToInt32(getTagValue(xmlRoot, SAMPLING_PERCENT));
                // Any text other than true or false, in any case, throws the same way and skips
                // the remaining assignments.
                isSamplingPercent = Convert.ToBoolean(getTagValue(xmlRoot, IS_SAMPLING_PERCENT));

                // When this is false, these eight fields keep whatever values they held before the
                // call.
                if (isQmtDatabase)
                {
                    QMT_FilterEnabled = getTagValue(xmlRoot, QMT_FILTER_ENABLED);
                    ProductType = getTagValue(xmlRoot, PRODUCT_TYPE);
                    ProductTypeAsString = getTagValue(xmlRoot, PRODUCT_TYPE_AS_STRING);
                    Lot = getTagValue(xmlRoot, LOT);
                    Plates = getTagValue(xmlRoot, PLATES);
                    SubPlates = getTagValue(xmlRoot, SUBPLATES);
                    Panels = getTagValue(xmlRoot, PANELS);
                    Locations = getTagValue(xmlRoot, LOCATIONS);
                }
                SerialNumbers = getTagValue(xmlRoot, SERIAL_NUMBERS);
                SerialNumberSelection = getTagValue(xmlRoot, SERIAL_NUMBER_SELECTION);
                VisitNumber = getTagValue(xmlRoot, VISIT_NUMBER);
                GlobalResult = getTagValue(xmlRoot, GLOBAL_RESULT);
                LastSessionDataRID = getTagValue(xmlRoot, LAST_SESSION_DATA_RID);
                SessionDataRIDs = getTagValue(xmlRoot, SESSION_DATA_RID);
                xmlRoot = null;
            }
            catch { }
        }

        /// <summary>
        /// GetElementsByTagName searches the whole document, so nesting does not matter and only
        /// the first match counts. When there is no match, reading InnerText fails and the catch
        /// returns an empty string.
        /// </summary>
        string getTagValue(XmlDocument xmlRoot, string TagName)
        {
            try
            {
                return xmlRoot.GetElementsByTagName(TagName)[0].InnerText;
            }
            catch { }
            return "";
        }

        /// <summary>
        /// These are the element names used by ToXml and LoadXML; some differ from the field names,
        /// for example LOOP_CONDITIONS is "LoopCondition". As constants they are static, so
        /// ToTable's instance-field scan never lists them.
        /// </summary>
        public const string WARN_ESTIMATED_RECORDS = "WarnEstimatedRecords";
        public const string SAMPLING_PERCENT = "SamplingPercent";
        public const string IS_SAMPLING_PERCENT = "IsSamplingPercent";
        public const string DVT_FLAG = "DvtFlag";
        public const string TESTERS = "Testers";
        public const string TESTER_TYPE = "TesterType";
        public const string TREEIDs = "TreeIDs";
        public const string TEST_LIST = "TestList";
        public const string PARAM_LIST = "ParamsList";
        public const string PRODUCT_TYPE = "ProductType";
        public const string PRODUCT_TYPE_AS_STRING = "ProductTypeAsString";
        public const string LOT = "Lot";
        public const string PLATES = "Plates";
        public const string SUBPLATES = "SubPlates";
        public const string PANELS = "Panels";
        public const string LOCATIONS = "Locations";
        public const string VISIT_NUMBER = "VisitNumber";
        public const string GLOBAL_RESULT = "GlobalResult";
        public const string NODE_RESULT_SELECTION = "NodeResultSelection";
        public const string PARAM_RESULT_SELECTION = "ParamResultSelection";

        public const string NODERIDs = "NodeRIDs";
        public const string START_TIME = "StartTime";
        public const string STOP_TIME = "StopTime";
        public const string DATE_OPTION = "DateOption";
        public const string LOOP_CONDITIONS = "LoopCondition";
        public const string RUN_TITLE_CONDITIONS = "RunTitleCondition";
        public const string USER = "User";
        public const string WORKSTATION = "WorkStation";
        public const string MCNs = "MCN";
        public const string SERIAL_NUMBERS = "SerialNumbers";
        public const string SERIAL_NUMBER_SELECTION = "SerialNumberSelection";

        public const string QMT_FILTER_ENABLED = "QMT_FilterEnabled";

        public const string DISABLE_LOOP_CONDITIONS_FILTER = "Disable_Loop_Conditions_Filter";
        public const string DISABLE_RUN_TITLE_CONDITIONS_FILTER = "Disable_Run_Title_Conditions_Filter";

        public const string LAST_SESSION_DATA_RID = "LastSessionDataRID";
        public const string LOAD_TEST_FROM_REGISTRATION = "LoadTestFromRegistration";
        public const string SESSION_DATA_RID = "SessionDataRID";
        public const string IGNORE_DUPLICATED_SN = "IgnoreDuplicatedSN";
        public const string XML_FOLDER = "XmlFolder";
        public const string TESTS_WITH_PARAM_ONLY = "TestsWithParamOnly";
        public const string TEST_RESULTS = "TestResults";

        /// <summary>
        /// Shorthand that asks for the declaration and includes the QMT fields.
        /// </summary>
        public string ToXml()
        {
            return ToXml(true, true);
        }

        public string ToXml(bool isQmtDatabase)
        {
            return ToXml(true, isQmtDatabase);
        }

        /// <summary>
        /// Builds a new XmlDocument, appends a Root element and adds one child per setting in a
        /// fixed order; the text returned is the OuterXml of the Root element.
        /// </summary>
        public string ToXml(bool includeDeclaration, bool isQmtDatabase)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlNode xmlRoot;

                if (includeDeclaration)
                {
                    xmlRoot = xmlDoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
                    xmlDoc.AppendChild(xmlRoot);
                }

                xmlRoot = xmlDoc.CreateNode(XmlNodeType.Element, "Root", "");
                xmlDoc.AppendChild(xmlRoot);

                xmlRoot.AppendChild(CreateElement(xmlDoc, USER, User));
                xmlRoot.AppendChild(CreateElement(xmlDoc, DATE_OPTION, DateOption));
                xmlRoot.AppendChild(CreateElement(xmlDoc, START_TIME, StartTime));
                xmlRoot.AppendChild(CreateElement(xmlDoc, STOP_TIME, StopTime));
                xmlRoot.AppendChild(CreateElement(xmlDoc, LAST_SESSION_DATA_RID, LastSessionDataRID));
                xmlRoot.AppendChild(CreateElement(xmlDoc, SESSION_DATA_RID, SessionDataRIDs));
                xmlRoot.AppendChild(CreateElement(xmlDoc, DVT_FLAG, DvtFlag));
                xmlRoot.AppendChild(CreateElement(xmlDoc, TESTER_TYPE, TesterType));
                xmlRoot.AppendChild(CreateElement(xmlDoc, TESTERS, Testers));
                xmlRoot.AppendChild(CreateElement(xmlDoc, WORKSTATION, WorkStation));
                xmlRoot.AppendChild(CreateElement(xmlDoc, MCNs, MCN));
                xmlRoot.AppendChild(CreateElement(xmlDoc, DISABLE_RUN_TITLE_CONDITIONS_FILTER, DisableRunTitleConditionsFilter));
                xmlRoot.AppendChild(CreateElement(xmlDoc, RUN_TITLE_CONDITIONS, RunTitleCondition));
                xmlRoot.AppendChild(CreateElement(xmlDoc, TREEIDs, TreeIDs));
                xmlRoot.AppendChild(CreateElement(xmlDoc, DISABLE_LOOP_CONDITIONS_FILTER, DisableLoopConditionsFilter));
                xmlRoot.AppendChild(CreateElement(xmlDoc, LOOP_CONDITIONS, LoopCondition));
                xmlRoot.AppendChild(CreateElement(xmlDoc, TEST_LIST, TestList));
                xmlRoot.AppendChild(CreateElement(xmlDoc, NODE_RESULT_SELECTION, NodeResultSelection));
                xmlRoot.AppendChild(CreateElement(xmlDoc, NODERIDs, NodeRIDs));
                xmlRoot.AppendChild(CreateElement(xmlDoc, PARAM_LIST, ParamsList));
                xmlRoot.AppendChild(CreateElement(xmlDoc, SAMPLING_PERCENT, SamplingPercentOrUnit.ToString()));
                xmlRoot.AppendChild(CreateElement(xmlDoc, IS_SAMPLING_PERCENT, isSamplingPercent.ToString()));
                xmlRoot.AppendChild(CreateElement(xmlDoc, PARAM_RESULT_SELECTION, ParamResultSelection));
                xmlRoot.AppendChild(CreateElement(xmlDoc, WARN_ESTIMATED_RECORDS, WarnEstimatedRecords));
                // These eight are emitted only for a QMT database, matching the condition in
                // LoadXML.
                if (isQmtDatabase)
                {
                    xmlRoot.AppendChild(CreateElement(xmlDoc, QMT_FILTER_ENABLED, QMT_FilterEnabled));
                    xmlRoot.AppendChild(CreateElement(xmlDoc, PRODUCT_TYPE, ProductType));
                    xmlRoot.AppendChild(CreateElement(xmlDoc, PRODUCT_TYPE_AS_STRING, ProductTypeAsString));
                    xmlRoot.AppendChild(CreateElement(xmlDoc, LOT, Lot));
                    xmlRoot.AppendChild(CreateElement(xmlDoc, PLATES, Plates));
                    xmlRoot.AppendChild(CreateElement(xmlDoc, SUBPLATES, SubPlates));
                    xmlRoot.AppendChild(CreateElement(xmlDoc, PANELS, Panels));
                    xmlRoot.AppendChild(CreateElement(xmlDoc, LOCATIONS, Locations));
                }
                xmlRoot.AppendChild(CreateElement(xmlDoc, SERIAL_NUMBER_SELECTION, SerialNumberSelection));
                xmlRoot.AppendChild(CreateElement(xmlDoc, SERIAL_NUMBERS, SerialNumbers));
                xmlRoot.AppendChild(CreateElement(xmlDoc, VISIT_NUMBER, VisitNumber));
                xmlRoot.AppendChild(CreateElement(xmlDoc, GLOBAL_RESULT, GlobalResult));

                return xmlRoot.OuterXml;
            }
            catch { }
            // Returned when building fails, for example when a field is null and CreateElement
            // calls Trim on it.
            return "<Root></Root>";
        }

        /// <summary>
        /// Passing null for selectedFields selects every field.
        /// </summary>
        public virtual DataTable ToTable(Boolean ignoreEmptyFields)
        {
            return ToTable(ignoreEmptyFields, null);
        }

        /// <summary>
        /// Lists fields as rows of Condition and Value, where Condition is the field name from
        /// reflection and Value is its text from Convert.ToString. selectedFields filters the rows
        /// by name without regard to case.
        /// </summary>
        public virtual DataTable ToTable(Boolean ignoreEmptyFields, params String[] selectedFields)
        {
            System.Collections.Generic.List<String> fieldList = new System.Collections.Generic.List<string>();
            if (selectedFields != null)
            {
                foreach (String aField in selectedFields)
                {
                    // Lower-cased here and compared with the lower-cased field name, so "lot" or
                    // "LOT" both select the Lot field.
                    fieldList.Add(aField.ToLower());
                }
            }

            DataTable returnTable = new DataTable("QueryParameterTable");

            DataColumn noColumn = new DataColumn(CONDITION_COLUMN_NAME, System.Type.GetType("System.String"));
            returnTable.Columns.Add(noColumn);

            DataColumn valueColumn = new DataColumn(CONDITION_VALUE_COLUMN_NAME, System.Type.GetType("System.String"));
            returnTable.Columns.Add(valueColumn);

            // The runtime type is used, so a subclass's own fields appear too; the constants are
            // static and never appear.
            FieldInfo[] fieldInfos = this.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // Row order follows GetFields, whose order .NET does not guarantee.
            foreach (System.Reflection.FieldInfo info in fieldInfos)
            {
                String fieldname = info.Name;
                if (selectedFields == null || fieldList.Contains(fieldname.ToLower()))
                {
                    String fieldValue = Convert.ToString(info.GetValue(this));
                    // ignoreEmptyFields drops only empty text. A null field counts as empty
                    // because Convert.ToString turns it into "". SamplingPercentOrUnit at -1 still
                    // gives "-1" and isSamplingPercent gives "False", so both appear whenever
                    // selected.
                    if ((!ignoreEmptyFields) || (fieldValue.Length > 0))
                    {
                        DataRow aRecord = returnTable.NewRow();
                        aRecord[CONDITION_COLUMN_NAME] = fieldname;
                        aRecord[CONDITION_VALUE_COLUMN_NAME] = fieldValue;
                        returnTable.Rows.Add(aRecord);
                    }
                }
            }
            return returnTable;
        }

        public const String CONDITION_COLUMN_NAME = "Condition";

        public const String CONDITION_VALUE_COLUMN_NAME = "Value";

        /// <summary>
        /// Builds an element with no namespace holding Text trimmed of surrounding whitespace; for
        /// example ElementName "Lot" with Text " A1 " gives an element whose text is "A1".
        /// </summary>
        public static XmlElement CreateElement(XmlDocument xmlDoc, string ElementName, string Text)
        {
            XmlElement xmlRoot = xmlDoc.CreateElement("", ElementName, "");
            XmlText xmlText = xmlDoc.CreateTextNode(Text.Trim());
            xmlRoot.AppendChild(xmlText);
            return xmlRoot;
        }
    }
}
