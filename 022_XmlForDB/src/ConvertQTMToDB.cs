/*
 * Loads a test-result XML file and writes it into a SQL Server database through stored procedures,
 * or registers a tree XML file through QTMTreeXMLRegistration. StartConversion is the entry point.
 * It loads the document and, once per process, reads database properties that set static schema
 * flags. It then routes to ConvertTree, ConvertDynamicDataNewSchema or
 * ConvertDynamicDataOldSchema. The new-schema path inserts the session row, then run-title and
 * error-code data, then InsertTestData, InsertParamData and InsertParamArrayData in that order,
 * each passing the database row IDs it gets back to the next stage. Text values are mapped to
 * database IDs through in-memory lookup caches that are filled from the database and extended by
 * inserting missing values and repeating the pass, while failures come back as an accumulated
 * warning string and a badFile flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.QTMXmlSchema;
using System.Data.SqlClient;
using System.Data;
using System.Xml;
using System.Text;
using RALNOZA.QTMTreeXMLHandler;
using System.IO;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Collections.ObjectModel;
using RALNOZA.XmlToDBPreProcess;
using RALNOZA.QDM.Libraries.DataAccessLibrary;

namespace XmlForDB
{
    /// <summary>
    /// Each instance holds one loaded document and one set of lookup caches in fields, so the
    /// Insert methods rely on ConvertDynamicDataNewSchema having set xmlFile and the caches first.
    /// Several flags and the per-tree lists are static, so they are shared by every instance in the
    /// process.
    /// </summary>
    public class ConvertQTMToDB
    {

        #region Variables
        /// <summary>
        /// Only ConvertTree uses this connection; its connection string is copied from dataAccess
        /// just before the tree is registered.
        /// </summary>
        private SqlConnection sqlConnection = new SqlConnection();
        /// <summary>
        /// Parsed form of the current file, loaded by StartConversion; tree detection, tree
        /// registration and the old-schema path all read from it.
        /// </summary>
        private XmlDocument xmlMainDoc = new XmlDocument();
        /// <summary>
        /// Deserialized form of the current file. The Insert methods read tests from it and write
        /// lookup IDs back into its objects before those objects are serialized for the stored
        /// procedures. It is set to null when a new-schema conversion finishes.
        /// </summary>
        private ROOT xmlFile = new ROOT();
        /// <summary>
        /// Set by the constructor; StartConversion takes the path as its own parameter and does not
        /// read this field.
        /// </summary>
        private string strFileToBeConverted = string.Empty;
        private Dictionary<NodeInfo, string> hashNodeInfo = new Dictionary<NodeInfo, string>();
        /// <summary>
        /// These lists hold tree IDs whose lookups have already been loaded in this process.
        /// Because they are static, a tree ID recorded by one instance makes every later instance
        /// skip the database load for that tree.
        /// </summary>
        private static List<string> nodeDetailsTreeRIDList = new List<string>();
        private static List<string> nodeRIDTreeList = new List<string>();
        private static List<string> paramDetailsRIDTreeList = new List<string>();
        private static List<string> paramRIDTreeList = new List<string>();
        private static List<string> paramArrayRIDTreeList = new List<string>();
        private static List<string> scenarioSplitConditionsTreeList = new List<string>();
        private QTMTreeXMLRegistration qtmTreeXMLRegistration = new QTMTreeXMLRegistration();
        private string runtitleOptionsString = Constants.STPROC_GETRUNTITLEOPTIONS;
        private string resultOptionsRIDString = Constants.STPROC_GETRESULTOPTIONSRID;
        private string errorCodeRIDString = Constants.STPROC_GETERRORCODE;
        private string paramResultOptionsRIDString = Constants.STPROC_GETPARAMRESULTOPTIONS;
        private string scenarioSplitOptionsRIDString = Constants.STPROC_GETSCENARIOSPLITOPTIONS;
        private string scenarioCombinedOptionsRIDString = Constants.STPROC_GETSCENARIOCOMBINEDOPTIONS;
        /// <summary>
        /// Static, so once EvaluateDatabaseProperties succeeds it is not run again in the process,
        /// and its result applies to every instance; DatabaseEvaluated exposes it so it can be
        /// reset.
        /// </summary>
        private static bool isDatabaseEvaluated = false;
        /// <summary>
        /// When true, the Database and Server values read from the files are not applied to
        /// dataAccess.
        /// </summary>
        private bool ignoreDBSettings;
        /// <summary>
        /// Holds server, database, credentials and timeouts; every query in this class goes through
        /// it.
        /// </summary>
        private DataAccess dataAccess;
        /// <summary>
        /// All lookup caches are used the same way: GetIDFromLookup returns an empty string for an
        /// unknown key, AddToNewLookUpList queues the key, GetNewValues yields the queued set for
        /// an insert procedure, and PopulateValues merges rows returned from the database.
        /// </summary>
        private RunTitleOptonsRID runTitleOptionsRID;
        private ResultOptionsRID resultOptionsRID;
        private ErrorCodeOptonsRID errorCodeOptionsRID;
        private SubErrorCodeCombinedOptionsRID subErrorCodeCombinedOptionsRID;
        private SubErrorCodeDetailsRID subErrorCodeDetailsRID;
        private SubErrorCodeOptionsRID subErrorCodeOptionsRID;
        private SessionSubErrorCodeData sessionSubErrorCodeData;
        private ParamResultOptionsRID paramResultOptionsRID;
        private ScenarioSplitOptionsRID scenarioSplitOptionsRID;
        private ScenarioCombinedOptionsRID scenarioCombinedOptionsRID;
        private ScenarioSplitConditionsRID scenarioSplitConditionsRID;
        private NodeRID nodeRID;
        private NodeDetailsRID nodeDetailsRID;
        private ParamDetailsRID paramDetailsRID;
        private ParamRID paramRID;
        private ParamArrayRID paramArrayRID;
        private ParamAttributesRID paramAttributesRID;
        /// <summary>
        /// Static flags set from the database properties and shared by all instances.
        /// EvaluateDatabaseProperties only ever sets them to true, except that IsNewSchema is set
        /// false when the properties query fails.
        /// </summary>
        private static bool isNewSchema = false;
        private static bool processParamAttributes = false;
        private static bool processParamArrayData = false;
        /// <summary>
        /// Holds the Name/Value rows returned by the database properties procedure.
        /// </summary>
        private DataSet databasePropertiesDs;
        #endregion
        #region Methods
        /// <summary>
        /// Serializes with character checking first. If that throws for any reason, it serializes
        /// again with checking off and strips the control-character references, so a value holding
        /// such a character still yields text instead of an exception.
        /// </summary>
        private StringBuilder SerializeObject(object t)
        {
            try
            {
                return Serialize(t, true);
            }
            catch
            {
                return SerializeObjectWithIllegalCharactersRemoved(t);
            }
        }

        /// <summary>
        /// Produces XML text for any object XmlSerializer accepts, such as the ROOTConfigInfo list
        /// or the TEST array. Mapping the empty prefix to the empty namespace suppresses the xsi
        /// and xsd declarations, and the XML declaration is omitted, so the result is a bare
        /// element that callers can wrap in a T-SQL string literal.
        /// </summary>
        private static StringBuilder Serialize(object t, bool doCharacterChecking)
        {
            StringBuilder output = new StringBuilder();
            XmlWriterSettings xws = new XmlWriterSettings();
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");
            // With checking off, the writer does not throw on characters outside the XML range;
            // RemoveIllegalCharacters then removes their numeric references from the text.
            xws.CheckCharacters = doCharacterChecking;
            xws.OmitXmlDeclaration = true; // We don't need the XML declaration.
            StringWriter sw = new StringWriter(output);
            XmlSerializer ser = new XmlSerializer(t.GetType());
            using (XmlWriter writer = XmlWriter.Create(sw, xws))
            {
                ser.Serialize(writer, t, ns);
            }
            sw.Close();
            return output;
        }

        /// <summary>
        /// This pass cannot fail on character checks; its output is filtered through
        /// RemoveIllegalCharacters before it is returned.
        /// </summary>
        private StringBuilder SerializeObjectWithIllegalCharactersRemoved(object t)
        {            
            StringBuilder output = Serialize(t,false);
            return RemoveIllegalCharacters(output);            
        }

        private StringBuilder RemoveIllegalCharacters(StringBuilder sb)
        {
            // The pattern matches hexadecimal character references for code points 0x0–0x8, 0xB,
            // 0xC and 0xE–0x1F, ignoring case, and keeps tab, line feed and carriage return. For
            // example "a&#x1B;b" becomes "ab" while "&#x9;" stays; a reference written with a
            // leading zero such as "&#x01;" is not matched.
            return new StringBuilder (Regex.Replace(sb.ToString(),@"&#x(?:[0-8BCEF]|1[0-9A-F]);","",RegexOptions.IgnoreCase));            
        }

        #region New Schema Methods
        /// <summary>
        /// Method to convert the session (Static and Dynamic data) to the database
        /// </summary>
        private bool ConvertDynamicDataNewSchema(string xmlFilePath,ref string WarningString,out bool badFile)
        {
            // Returning false with badFile false tells the caller the file is not bad and can be
            // tried again later, as in the retry cases below. Returning false with badFile true
            // marks the file itself as failed.
            badFile = false;
            string warning = string.Empty;
            DataSet dsNodeDataIRDs = null;
            DataSet dsParamDataRIDs;
            DataSet dsParamArrayDataRIDs;
            long sessionDataRid = -1;
            string storProcCall;
            // Without preprocessing the conversion type stays Array. Each stage below runs only
            // when conversionType is at least that stage's own level (Session, Test, Parametric or
            // Array).
            ConversionType conversionType = ConversionType.Array;
            try
            {
                xmlFile = LoadXmlFile(xmlFilePath);
                bool NeedPreProcess = GlobalConfiguration.NeedPreProcess();
                if (NeedPreProcess)
                {
                    // The preprocess may rewrite the deserialized document in place, and it
                    // returns the conversion depth that decides which stages run.
                    conversionType = BaseProcess.ApplyPreProcessType(ref xmlFile, GlobalConfiguration.GetPreProcessList());
                }
                
                // Runs before the session row is inserted so that the changed RunTitle and the
                // extra ParamResult information entry are part of the serialized ConfigInfo.
                AddParamResultRuntitle(ref xmlFile, conversionType);
                Stopwatch sw = new Stopwatch();
                sw.Start();

				if (conversionType >= ConversionType.Session)
                {
                    if (xmlFile.ConfigInfo != null)
                    {
                        sw.Start();
                        // Unless disabled, the file's Database and Server retarget dataAccess; any
                        // exception here is ignored and the current settings stay.
                        if (!IgnoreFileDBSetting)
                        {
                            try
                            {
                                string database = xmlFile.ConfigInfo.Database;
                                string serverName = xmlFile.ConfigInfo.Server;
                                if (!(database == DatabaseName && serverName == ServerName))
                                {
                                    DatabaseName = database;
                                    ServerName = serverName;
                                }
                            }
                            catch
                            {
                            }
                        }
                        // The returned rows carry the session data RID and tree ID that every
                        // later insert is keyed by. On an exception
                        // RunStoredProcWithWarningStringDS returns an empty DataSet rather than
                        // null, and the Tables.Count check below catches that case.
                        DataSet dsSessionDataRID = RunStoredProcWithWarningStringDS(Constants.STPROC_SESSIONDATA, "@XmlInput", SerializeObject(xmlFile.ConfigInfo).Replace("'", "''").ToString(), "", -1, out warning);
                        WarningString += warning;

                        #region "to Handle Retry Cases"
                        // These two warning texts mark a transient condition. The method returns
                        // false with badFile false so the same file can be processed again later
                        // instead of being discarded.
                        if (!string.IsNullOrEmpty(WarningString) && (WarningString.Contains("Extend data set, but the base data not found yet") || WarningString.Contains("timeout")))
                        {
                            badFile = false;
                            return false;
                        }
                        #endregion

                        if (dsSessionDataRID == null || dsSessionDataRID.Tables.Count == 0)
                        {
                            badFile = true;
                            return false;
                        }

                        // If several rows come back, the last one wins; with no rows
                        // sessionDataRid stays -1 and the check below fails the file.
                        foreach (DataRow drSessionDataRID in dsSessionDataRID.Tables[0].Rows)
                        {
                            // long.Parse throws on a non-numeric RID, and the outer catch then
                            // reports the file as bad.
                            sessionDataRid = long.Parse(drSessionDataRID[Constants.SESSIONDATARID].ToString());
                            xmlFile.ConfigInfo.SessionDataRID = drSessionDataRID[Constants.SESSIONDATARID].ToString();
							// The tree ID chooses which node and param lookups are loaded further
							// down.
							xmlFile.ConfigInfo.TreeID = drSessionDataRID[Constants.TREEID].ToString();
                        }

                        // A negative RID is treated as a failed session insert, and the file is
                        // marked bad.
                        if (sessionDataRid < 0)
                        {
                            WarningString += " SessionDataRID < 0 ";
                            badFile = true;
                            return false;
                        }

                        // New ErrorCode Schema Starts
                        if (string.Compare(xmlFile.ConfigInfo.ExtendedData, "yes", true) != 0 && !string.IsNullOrEmpty(xmlFile.ConfigInfo.ERROR_CODE))
                        {
                            // Runs only for non-extended data (ExtendedData not equal to "yes",
                            // ignoring case) that carries a session-level ERROR_CODE. Its failures
                            // only add warnings and never stop the conversion.
                            InsertErrorCodeDetails(sessionDataRid,ref WarningString);
                        }
						// New ErrorCode Schema Ends

						if (xmlFile.ConfigInfo.Information != null)
						{
							// Each pass maps every information key/value pair except MEID and IMEI
							// to a run-title option RID. Unknown pairs are inserted and merged
							// into the cache, and then the pass is repeated. For example, with 2
							// unknown pairs maxRetries becomes 2, so there are at most three
							// passes before the method gives up.
							bool shouldInsertRunTitleData = false;
							bool allRunTitleLookupInsertedSuccesfully = true;
							// Collects only the entries that received an RID; it is rebuilt on
							// each pass.
							List<ROOTConfigInfo> runtitleData = new List<ROOTConfigInfo>();
							try
							{
								int allLookupRetryCount = 0;
								int maxRetries = 0;

								// The loop ends on the first pass where every pair was found, or
								// once the retry count passes the limit.
								while (!shouldInsertRunTitleData && (allLookupRetryCount <= maxRetries))
								{
									shouldInsertRunTitleData = true;
									// Cleared at the start of each pass so that the list and the
									// pending queue reflect only this pass.
									runtitleData.Clear();
									runTitleOptionsRID.ClearNewValues();

									foreach (ROOTConfigInfo info in xmlFile.ConfigInfo.Information)
									{
										if ((info.Key != Constants.MEID) && (info.Key != Constants.IMEI))
										{
											// An empty string means the pair is not in the cache
											// yet.
											string runtitleOptionsRID = runTitleOptionsRID.GetIDFromLookup(info.Key, info.Value);

											if (runtitleOptionsRID != string.Empty)
											{
												// Entries that got an ID are given that ID and the
												// session start time in place, so both are
												// serialized with them.
												info.RunTitleOptionsRID = runtitleOptionsRID;
												info.StartTime = xmlFile.ConfigInfo.StartTime;
												runtitleData.Add(info);
											}
											else
											{
												allRunTitleLookupInsertedSuccesfully = false;
												runTitleOptionsRID.AddToNewLookUpList(info.Key, info.Value);
											}
										}
									}

									// The pass succeeds only if no pair was missing; otherwise the
									// missing pairs are inserted below.
									shouldInsertRunTitleData = allRunTitleLookupInsertedSuccesfully;

									if (!shouldInsertRunTitleData)
									{
										// The limit is fixed once, from the number of new pairs
										// found on the first pass, and later passes do not raise
										// it.
										if (allLookupRetryCount == 0)
										{
											maxRetries = runTitleOptionsRID.NewValueCount();
										}

										// Pending pairs are inserted in one call, and the returned
										// rows are merged into the cache. When the insert returns
										// no rows, the whole run-title option table is reloaded
										// from the database instead.
										DataSet insertedNewLookupValues1 = InsertNewLookupValues(runTitleOptionsRID.GetNewValues(), Constants.STPROC_INSERTRUNTITLEOPTIONS, out warning);
										WarningString += warning;

										// A non-null DataSet with no tables makes Tables[0] throw;
										// the catch below turns that into a warning.
										if (insertedNewLookupValues1 != null && insertedNewLookupValues1.Tables[0].Rows.Count > 0)
										{
											runTitleOptionsRID.PopulateValues(insertedNewLookupValues1);
										}
										else
										{
											// repopulate the entire lookuptable, but this is not good.
											runTitleOptionsRID.PopulateValues(GetLookupValues(Constants.STPROC_GETRUNTITLEOPTIONS, out warning));
										}

										WarningString += warning;
										allRunTitleLookupInsertedSuccesfully = true;
										allLookupRetryCount++;
									}
								}

								// Reached only when the last allowed pass still found unknown
								// pairs. Those pairs are listed in the warning, and the run-title
								// rows that do have IDs are still inserted below.
								if (allLookupRetryCount > maxRetries)
								{
									WarningString += "Warning: Not all runtitleoptions were inserted properly" + Environment.NewLine;
									if (runTitleOptionsRID.NewValueCount() > 0)
									{
										WarningString += "New RunTitleOptions which failed insertion are" + Environment.NewLine;
										WarningString += runTitleOptionsRID.GetNewValues();
									}
								}

								// Only entries that got an ID are sent. The XML is embedded as a
								// single-quoted T-SQL literal, so its single quotes are doubled,
								// and the session RID follows as a second argument.
								storProcCall = "Execute  " + Constants.STPROC_RUNTITLEDATA + "  '" + SerializeObject(runtitleData).Replace("'", "''") + "', " + sessionDataRid.ToString();

								try
								{
									DataSet ds = RunStoredProcAsQuery(storProcCall, out warning);
									WarningString += warning;
									// A null result means the query threw; its message is already
									// in WarningString.
									if (ds == null)
									{
										badFile = true;
										return false;
									}
								}
								catch (Exception ex)
								{
									// Exceptions from the run-title part only add a warning, and
									// the conversion goes on with the tests.
									WarningString += "\n Error inserting RunTitle data " + ex.ToString();
								}
							}
							catch (Exception ex)
							{
								WarningString += "\n Error inserting Runtitle data " + ex.ToString();
							}
						}

						if (xmlFile.TEST != null && conversionType >= ConversionType.Test)
						{
                            // The node, node-detail and param caches are created anew for each
                            // file. Each is filled from the database only the first time this
                            // process sees the tree ID, as recorded in the static lists.
                            nodeRID = new NodeRID(xmlFile.ConfigInfo.TreeID);

							if (!nodeRIDTreeList.Contains(xmlFile.ConfigInfo.TreeID))
							{
								// The procedure name and tree ID are joined into a single Execute
								// string, so the tree ID is passed as the procedure's argument.
								nodeRID.PopulateValues(GetLookupValues(string.Format("{0} {1}", Constants.STPROC_GETNODERID, xmlFile.ConfigInfo.TreeID), out warning));
								WarningString += warning;
								nodeRIDTreeList.Add(xmlFile.ConfigInfo.TreeID);
							}

							nodeDetailsRID = new NodeDetailsRID();

							if (!nodeDetailsTreeRIDList.Contains(xmlFile.ConfigInfo.TreeID))
							{
								// Node details are keyed by node RID and scenario-combined RID,
								// which InsertTestData resolves before using this cache.
								nodeDetailsRID.PopulateValues(GetLookupValues(string.Format("{0} {1}", Constants.STPROC_GETNODEDETAILS, xmlFile.ConfigInfo.TreeID), out warning));
								WarningString += warning;
								nodeDetailsTreeRIDList.Add(xmlFile.ConfigInfo.TreeID);
							}

							// Starts empty and is used only to queue new split conditions in
							// InsertTestData.
							scenarioSplitConditionsRID = new ScenarioSplitConditionsRID();

							if (conversionType >= ConversionType.Parametric)
							{
								paramRID = new ParamRID();

							if (!paramRIDTreeList.Contains(xmlFile.ConfigInfo.TreeID))
							{
								// Parameter RIDs are keyed by node RID, name and limits, so they
								// are loaded per tree.
								paramRID.PopulateValues(GetLookupValues(string.Format("{0} {1}", Constants.STPROC_GETPARAMRID, xmlFile.ConfigInfo.TreeID), out warning));
								WarningString += warning;
								paramRIDTreeList.Add(xmlFile.ConfigInfo.TreeID);
							}
							paramDetailsRID = new ParamDetailsRID();

							if (!paramDetailsRIDTreeList.Contains(xmlFile.ConfigInfo.TreeID))
							{
								// Parameter details link node details, parameters and optional
								// attributes.
								paramDetailsRID.PopulateValues(GetLookupValues(string.Format("{0} {1}", Constants.STPROC_GETPARAMDETAILS, xmlFile.ConfigInfo.TreeID), out warning));
								WarningString += warning;
								paramDetailsRIDTreeList.Add(xmlFile.ConfigInfo.TreeID);
							}

							// Array lookups are needed only when the database enables param array
							// processing and the file's conversion type reaches Array.
							if (ProcessParamArrayData && conversionType >= ConversionType.Array)
							{
								paramArrayRID = new ParamArrayRID();

								if (!paramArrayRIDTreeList.Contains(xmlFile.ConfigInfo.TreeID))
								{
									// Loaded per tree on first sight, just like the other per-tree
									// caches.
									paramArrayRID.PopulateValues(GetLookupValues(string.Format("{0} {1}", Constants.STPROC_GETPARAMARRAYRID, xmlFile.ConfigInfo.TreeID), out warning));
									WarningString += warning;
									paramArrayRIDTreeList.Add(xmlFile.ConfigInfo.TreeID);
								}
							}
						}

							//insert the test data and also get nodedataids.
							InsertTestData(out dsNodeDataIRDs, out warning, out badFile);
							WarningString += warning;
							// Each stage writes a fresh warning into its out parameter, so it is
							// appended here before the next stage reuses the variable. A bad-file
							// result stops the later stages, because they need the row IDs this
							// stage returns.
							if (badFile)
							{
								return false;
							}

							// Param rows are keyed by the node data RIDs returned from
							// InsertTestData, and array rows by the param data RIDs returned from
							// InsertParamData, so the three stages must run in this order.
							if (conversionType >= ConversionType.Parametric)
							{
								//insert the param data and also get nodedataids.
								InsertParamData(dsNodeDataIRDs, out dsParamDataRIDs, out warning, out badFile);
								// InsertParamData sets badFile only when its final insert returns
								// null; lookup problems only add warnings.
								WarningString += warning;

								if (badFile)
								{
									return false;
								}

								if (ProcessParamArrayData && conversionType >= ConversionType.Array)
								{
									// Gets the param data RIDs that InsertParamData returned,
									// which it needs to link each array element to its parent.
									InsertParamArrayData(dsParamDataRIDs, out dsParamArrayDataRIDs, out warning, out badFile);
									WarningString += warning;

									if (badFile)
									{
										return false;
									}
								}
							}
						}
					}
					else
						WarningString += "No configuration found";
				}
				// The document is dropped once the conversion is done; the lookup caches stay in
				// their fields.
				xmlFile = null;
				// Any warning that mentions a timeout, from any stage, turns an otherwise finished
				// conversion into a bad-file result; other warnings still return true.
				if (!string.IsNullOrEmpty(WarningString) && WarningString.Contains("timeout"))
				{
					badFile = true;
					return false;
				}
				else
				{
					badFile = false;
					return true;
				}
            }
            catch (Exception ex)
            {
                // Any exception not handled inside the stages marks the file as bad, and its full
                // text is appended to the warning.
                WarningString += "\n" + ex.ToString();
                badFile = true;
                return false;
            }
        }

        // New ErrorCode Schema Starts
        private void InsertErrorCodeDetails(long sessionDataRID,ref string WarningString)
        {
            // Reads the main and sub error codes from the information entries; the last matching
            // entry wins and a missing code stays empty. It then writes in dependency order: first
            // the combined sub-code option, then the error-code option keyed by the main code and
            // that RID, then the link to the session, then one detail row per set sub-code bit.
            // Exceptions from any step, including those the helpers throw when an insert returns
            // nothing, become a warning.
            try
            {
                string mainErrorCode = "";
                string subErrorCode = "";
                if (xmlFile.ConfigInfo.Information != null)
                {
                    foreach (ROOTConfigInfo info in xmlFile.ConfigInfo.Information)
                    {
                        if (info.Key == Constants.MAIN_ERRORCODE)
                        {
                            mainErrorCode = info.Value;
                        }
                        else if (info.Key == Constants.SUB_ERRORCODE)
                        {
                            subErrorCode = info.Value;
                        }
                    }
                }
                else
                {
                    // just go with the default empty values
                }

                // InsertErrorCodeOptions needs this RID, because its lookup key is the main code
                // together with it.
                string combinedRID;
                InsertSubErrorCodeCombinedOptions(subErrorCode, out combinedRID, ref WarningString);

                string errorCodeRID;
                InsertErrorCodeOptions(mainErrorCode, combinedRID, out errorCodeRID, ref WarningString);

                // Uses the RID from InsertErrorCodeOptions, so it must follow that call.
                RelateErrorCodeToSessionInformation(sessionDataRID, errorCodeRID, ref WarningString);

                InsertSubErrorCodeDetails(errorCodeRID, subErrorCode, sessionDataRID, ref WarningString);
            }
            catch (Exception ex)
            {
                WarningString += "\n Error inserting Error code data " + ex.ToString();
            }
        }

        private void RelateErrorCodeToSessionInformation(long sessionDataRID, string errorCodeOptRID, ref string WarningString)
        {
            string warning;
            // Builds the one-row XML by hand; for example, session 42 and RID "7" give
            // <Root><NewValue><SessionDataRID>42</SessionDataRID><ErrorCodeOptionsRID>7</ErrorCodeOptionsRID></NewValue></Root>.
            // Only the warning is kept from this call; the returned rows are not inspected.
            string newValueString = "<Root><NewValue><SessionDataRID>" + sessionDataRID.ToString() + "</SessionDataRID><ErrorCodeOptionsRID>" + errorCodeOptRID + "</ErrorCodeOptionsRID></NewValue></Root>";
            DataSet ds = InsertNewLookupValues(newValueString, Constants.STPROC_INSERTERRORCODEOPTIONSINSESSIONDATA, out warning);
            WarningString += warning;
        }

        /// <summary>
        /// Resolves the RID for a sub error code string, inserting it when the cache lacks it.
        /// After an insert the returned rows are merged and the queue is cleared before the second
        /// lookup. An insert that returns no rows throws, so combinedRID stays empty only if the
        /// returned rows do not include this key.
        /// </summary>
        private void InsertSubErrorCodeCombinedOptions(string subErrorCode, out string combinedRID, ref string WarningString)
        {
            combinedRID = subErrorCodeCombinedOptionsRID.GetIDFromLookup(subErrorCode);
            string warning;
            if (combinedRID == string.Empty)
            {
                subErrorCodeCombinedOptionsRID.AddToNewLookUpList(subErrorCode);
                DataSet ds = InsertNewLookupValues(subErrorCodeCombinedOptionsRID.GetNewValues(), Constants.STPROC_INSERTSUBERRORCODECOMBINEDOPTIONS, out warning);
                WarningString += warning;
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    subErrorCodeCombinedOptionsRID.PopulateValues(ds);
                    subErrorCodeCombinedOptionsRID.ClearNewValues();
                }
                else
                    throw new Exception("Cannot insert new data to SubErrorCodeCombinedOptions   " + subErrorCode);
                combinedRID = subErrorCodeCombinedOptionsRID.GetIDFromLookup(subErrorCode);
            }
        }

        /// <summary>
        /// Expands the sub error code into bit positions and makes sure each (error-code option,
        /// sub-option) pair exists in the details table. It then links every such detail RID to the
        /// session with its start time, and an empty code is treated as the single sub-option with
        /// order -1. The first character is the high byte and the rest the low byte, both read as
        /// hexadecimal. For example, "A05" gives bytes 0x05 and 0x0A, so bits 0, 2, 9 and 11 are
        /// set and sub-options "11", "9", "2" and "0" are used, in that order.
        /// </summary>
        private void InsertSubErrorCodeDetails(string errorCodeOptRID, string subErrorCode, long sessionDataRId, ref string WarningString)
        {
            string warning = string.Empty;
            int subErrorOptOrder = -1;
            byte[] bytes = new byte[2];
            if (subErrorCode == string.Empty)
            {
                bytes[0] = 0;
                bytes[1] = 0;
            }
            else
            {
                // The byte cast keeps only the low eight bits, so for "1FF0" the value 0xFF0
                // contributes only 0xF0. A non-hexadecimal character makes int.Parse throw, which
                // InsertErrorCodeDetails turns into a warning.
                bytes[0] = (byte)int.Parse(subErrorCode.Substring(1), System.Globalization.NumberStyles.HexNumber);
                bytes[1] = (byte)int.Parse(subErrorCode.Substring(0, 1), System.Globalization.NumberStyles.HexNumber);
            }

            BitArray bitArray = new BitArray(bytes);
            bool shouldInsertNew = false;
            if (subErrorCode == string.Empty)
            {
                string subErrorOptRID = subErrorCodeOptionsRID.GetIDFromLookup(subErrorOptOrder.ToString());
                string subErrorCodeRID = subErrorCodeDetailsRID.GetIDFromLookup(errorCodeOptRID, subErrorOptRID);
                if (subErrorCodeRID == string.Empty)
                {
                    subErrorCodeDetailsRID.AddToNewLookUpList(errorCodeOptRID, subErrorOptRID);
                    shouldInsertNew = true;
                }
            }
            else
            {
                // The first character is a single hex digit, so it can set only bits 8–11;
                // starting at index 11 therefore covers every bit that can be set.
                for (int i = bitArray.Length - 4 - 1; i >= 0; i--)
                {
                    if (bitArray[i])
                    {
                        string subErrorOptRID = subErrorCodeOptionsRID.GetIDFromLookup(i.ToString());
                        string subErrorCodeRID = subErrorCodeDetailsRID.GetIDFromLookup(errorCodeOptRID, subErrorOptRID);
                        if (subErrorCodeRID == string.Empty)
                        {
                            subErrorCodeDetailsRID.AddToNewLookUpList(errorCodeOptRID, subErrorOptRID);
                            shouldInsertNew = true;
                        }
                    }
                }
            }

            // All missing detail pairs are inserted in one call, and if no rows come back the
            // method throws, because the session links below need their RIDs.
            if (shouldInsertNew)
            {
                DataSet ds = InsertNewLookupValues(subErrorCodeDetailsRID.GetNewValues(), Constants.STPROC_INSERTSUBERRORCODEDETAILS, out warning);
                WarningString += warning;
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    subErrorCodeDetailsRID.PopulateValues(ds);
                    subErrorCodeDetailsRID.ClearNewValues();
                }
                else
                    throw new Exception("Cannot insert new data to suberrorCodeOptions   " + subErrorCode);
            }

            // Second walk over the same bits: every pair should now be in the details cache, so
            // each lookup yields the RID to link to this session.
            shouldInsertNew = false;
            sessionSubErrorCodeData = new SessionSubErrorCodeData();
            // For an empty code a row is queued here, but shouldInsertNew stays false, so nothing
            // is sent and the queue is cleared below.
            if (subErrorCode == string.Empty)
            {
                string subErrorOptRID = subErrorCodeOptionsRID.GetIDFromLookup(subErrorOptOrder.ToString());
                string subErrorCodeRID = subErrorCodeDetailsRID.GetIDFromLookup(errorCodeOptRID, subErrorOptRID);
                sessionSubErrorCodeData.AddToNewLookUpList(subErrorCodeRID, sessionDataRId.ToString(), xmlFile.ConfigInfo.StartTime);
            }
            else
            {
                for (int i = bitArray.Length - 4 - 1; i >= 0; i--)
                {
                    if (bitArray[i])
                    {
                        string subErrorOptRID = subErrorCodeOptionsRID.GetIDFromLookup(i.ToString());
                        string subErrorCodeRID = subErrorCodeDetailsRID.GetIDFromLookup(errorCodeOptRID, subErrorOptRID);
                        sessionSubErrorCodeData.AddToNewLookUpList(subErrorCodeRID, sessionDataRId.ToString(), xmlFile.ConfigInfo.StartTime);
                        shouldInsertNew = true;
                    }
                }
            }

            if (shouldInsertNew)
            {
                DataSet ds = InsertNewLookupValues(sessionSubErrorCodeData.GetNewValues(), Constants.STPROC_INSERTSESSIONSUBERRORCODEDATA, out warning);
                if (ds == null || ds.Tables[0].Rows.Count == 0)
                {
                    throw new Exception("Cannot insert new data to sessionSubErrorCodeData  " + subErrorCode);
                }
            }

            WarningString += warning;
            // The queue is cleared and the object dropped; a new one is created on each call.
            sessionSubErrorCodeData.ClearNewValues();
            sessionSubErrorCodeData = null;
        }

        /// <summary>
        /// Uses the same find-or-insert steps as InsertSubErrorCodeCombinedOptions, keyed by the
        /// main error code together with the combined sub-code RID, and throws when an insert
        /// returns no rows.
        /// </summary>
        private void InsertErrorCodeOptions(string mainErrorCode, string combinedRID, out string errorCodeOptRID, ref string warningString)
        {
            errorCodeOptRID = errorCodeOptionsRID.GetIDFromLookup(mainErrorCode, combinedRID);
            string subWarning;
            if (errorCodeOptRID == string.Empty)
            {
                errorCodeOptionsRID.AddToNewLookUpList(mainErrorCode, combinedRID);
                DataSet ds = InsertNewLookupValues(errorCodeOptionsRID.GetNewValues(), Constants.STPROC_INSERTERRORCODEOPTIONS, out subWarning);
                warningString += subWarning;
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    errorCodeOptionsRID.PopulateValues(ds);
                    errorCodeOptionsRID.ClearNewValues();
                }
                else
                    throw new Exception("Cannot insert new data to errorCodeOptions   " + mainErrorCode);
                errorCodeOptRID = errorCodeOptionsRID.GetIDFromLookup(mainErrorCode, combinedRID);
            }
        }
        // New ErrorCode Schema Ends

        private string CalculateResultOptions(string lLimit, string uLimit, string value, string charValue)
        {
            // The value -9999 marks a limit or value that was not supplied. double.TryParse sets
            // its output to 0 when the text is not a number, so an unparsable limit counts as 0,
            // not as missing.
            double ldlimit = -9999.00;
            double hdlimit = -9999.00;
            double val = -9999.00;
            string resultOptions = Constants.UNDEFINED;

            try
            {
                if (!string.IsNullOrEmpty(lLimit))
                {
                    double.TryParse(lLimit, out ldlimit);
                }
            }
            catch
            { }
            try
            {
                if (!string.IsNullOrEmpty(uLimit))
                {
                    double.TryParse(uLimit, out hdlimit);
                }
            }
            catch
            { }
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    double.TryParse(value, out val);
                }
            }
            catch
            {
            }

            string charV = "";
            try
            {
                if (!string.IsNullOrEmpty(charValue))
                {
                    charV = charValue;
                }
            }
            catch { }

            // Order of checks: no limits and no character value gives UNDEFINED; any non-blank
            // character value passes; otherwise the value passes inside the known limits and fails
            // low or high against the limit it crosses. For example, LL "1", UL "5", V "7" gives
            // FAILEDHIGH, and LL empty, UL "5", V "3" passes. LL "1" and UL "5" with no value
            // leave val at -9999, which gives FAILEDLOW.
            if (ldlimit == -9999.00 && hdlimit == -9999.00 && charV.Length == 0)
                resultOptions = Constants.UNDEFINED;
            else if (charV.Trim().Length > 0)
                resultOptions = Constants.PASSED;
            else if (val >= ldlimit & val <= hdlimit)
                resultOptions = Constants.PASSED;
            else if (val <= hdlimit && ldlimit == -9999.00)
                resultOptions = Constants.PASSED;
            else if (val >= ldlimit && hdlimit == -9999.00)
                resultOptions = Constants.PASSED;
            else if (val < ldlimit && ldlimit != -9999.00)
                resultOptions = Constants.FAILEDLOW;
            else if (val > hdlimit && hdlimit != -9999.00)
                resultOptions = Constants.FAILEDHIGH;

            return resultOptions;
        }

        /// <summary>
        /// Writes the array elements of every parameter result. The first loop resolves each
        /// element's ParamArrayRID (keyed by ParamRID, N, I, CI, LL and UL) and its result-option
        /// RID, inserting missing keys and repeating the pass. The second loop pairs the elements
        /// with their parent param data rows and sends them all to STPROC_PARAMARRAYDATA in one
        /// call.
        /// </summary>
        private void InsertParamArrayData(DataSet dsParamDataRIDs, out DataSet dsParamArrayDataRIDs, out string WarningString, out bool badFile)
        {
            int orderOfError = 0;
            string warning = string.Empty;
            bool shouldInsertNew;
            string storProcCall = string.Empty;
            WarningString = string.Empty;
            badFile = false;
            DataTable dttable = dsParamDataRIDs.Tables[0];
            // Rows are ordered by paramdatarid, ascending; the i-th row is paired with the i-th
            // ParamResults element in document order, including elements without array results.
            DataRow[] drCollection = dttable.Select("", " paramdatarid asc");
            string values = string.Empty;
            dsParamArrayDataRIDs = null;
            shouldInsertNew = false;
            int allRetryCount, maxRetries;
            int[] maxCount = new int[2];
            DataSet insertedNewLookupValues;

            bool allParamArrayLookupInsertedSuccesfully = true;
            bool allParamArrayOptionsLookupInsertedSuccesfully = true;
            maxRetries = 0;
            allRetryCount = 0;
            maxCount = new int[2];

            // Each failed pass records, per cache, the largest pending count seen so far in
            // maxCount, and maxRetries becomes their sum. For example, 4 new array keys and 1 new
            // result option on the first pass give maxRetries 5, so up to five more passes run
            // before the warning below.
            while (!shouldInsertNew && (allRetryCount <= maxRetries))
            {
                paramArrayRID.ClearNewValues();
                paramResultOptionsRID.ClearNewValues();
                foreach (ROOTTEST test in xmlFile.TEST)
                {
                    if (test.ParamResults != null)
                    {
                        foreach (ROOTTESTParamResults paramResults in test.ParamResults)
                        {
                            if (paramResults.ParamArrayResults != null)
                            {
                                foreach (ROOTTESTParamArrayResults paramArrayResults in paramResults.ParamArrayResults)
                                {
                                    // ParamRID was set on the parent by InsertParamData, so that
                                    // stage must have run first.
                                    string paramArrayRIDValue = paramArrayRID.GetIDFromLookup(paramResults.ParamRID, paramArrayResults.N, paramArrayResults.I, paramArrayResults.CI, paramArrayResults.LL, paramArrayResults.UL);
                                    if (paramArrayRIDValue != string.Empty)
                                    {
                                        paramArrayResults.ParamArrayRID = paramArrayRIDValue;
                                    }
                                    else
                                    {
                                        allParamArrayLookupInsertedSuccesfully = false;
                                        paramArrayRID.AddToNewLookUpList(paramResults.ParamRID, paramArrayResults.N, paramArrayResults.I, paramArrayResults.CI, paramArrayResults.LL, paramArrayResults.UL);
                                    }

                                    // populate the resultOptions
                                    string resultOptions = CalculateResultOptions(paramArrayResults.LL, paramArrayResults.UL, paramArrayResults.V, "");
                                    // Array elements are classified from their own limits and
                                    // value; no character value applies to them.
                                    string paraResRID = paramResultOptionsRID.GetIDFromLookup(resultOptions);
                                    if (paraResRID != string.Empty)
                                    {
                                        paramArrayResults.ParamResultOptionRID = paraResRID;
                                    }
                                    else
                                    {
                                        allParamArrayOptionsLookupInsertedSuccesfully = false;
                                        paramResultOptionsRID.AddToNewLookUpList(resultOptions);
                                    }
                                }
                            }
                        }
                    }
                }

                // The pass succeeds only when both the array keys and the result options were all
                // found.
                shouldInsertNew = allParamArrayLookupInsertedSuccesfully && allParamArrayOptionsLookupInsertedSuccesfully;
                if (!shouldInsertNew)
                {
                    if (!allParamArrayLookupInsertedSuccesfully)
                    {
                        if (maxCount[0] < paramArrayRID.NewValueCount())
                        {
                            maxCount[0] = paramArrayRID.NewValueCount();
                        }
                        insertedNewLookupValues = InsertNewLookupValues(paramArrayRID.GetNewValues(), Constants.STPROC_INSERTPARAMARRAYRID, out warning);
                        WarningString += warning;

                        // Merges the returned rows; if the insert returned none, the whole array
                        // lookup for this tree is reloaded instead.
                        if (insertedNewLookupValues != null && insertedNewLookupValues.Tables[0].Rows.Count > 0)
                        {
                            paramArrayRID.PopulateValues(insertedNewLookupValues);
                        }
                        else
                        {
                            // repopulate the entire lookuptable, but this is not good.
                            paramArrayRID.PopulateValues(GetLookupValues(string.Format("{0} {1}", Constants.STPROC_GETPARAMARRAYRID, xmlFile.ConfigInfo.TreeID), out warning));
                        }
                        WarningString += warning;
                    }

                    if (!allParamArrayOptionsLookupInsertedSuccesfully)
                    {
                        if (maxCount[1] < paramResultOptionsRID.NewValueCount())
                        {
                            maxCount[1] = paramResultOptionsRID.NewValueCount();
                        }

                        insertedNewLookupValues = InsertNewLookupValues(paramResultOptionsRID.GetNewValues(), Constants.STPROC_INSERTPARAMRESULTOPTIONS, out warning);
                        WarningString += warning;
                        if (insertedNewLookupValues != null && insertedNewLookupValues.Tables[0].Rows.Count > 0)
                        {
                            paramResultOptionsRID.PopulateValues(insertedNewLookupValues);
                        }
                        else
                        {
                            paramResultOptionsRID.PopulateValues(GetLookupValues(Constants.STPROC_GETPARAMRESULTOPTIONS, out warning));
                        }
                        WarningString += warning;
                    }

                    // The flags are reset here because they start true and are only cleared when a
                    // key is missing during a pass.
                    allParamArrayLookupInsertedSuccesfully = true;
                    allParamArrayOptionsLookupInsertedSuccesfully = true;
                    maxRetries = Sum(maxCount);
                    allRetryCount++;
                }
            }

            // Reached only when the last allowed pass still had unknown keys; the array data is
            // still sent afterwards.
            if (allRetryCount > maxRetries)
            {
                WarningString += "Warning: not all paramlookup information was inserted properly" + Environment.NewLine;
                if (paramRID.NewValueCount() > 0)
                {
                    WarningString += "New parameters which failed insertion are" + Environment.NewLine;
                    WarningString += paramRID.GetNewValues();
                }
                if (paramResultOptionsRID.NewValueCount() > 0)
                {
                    WarningString += "New paramresults which failed insertion are" + Environment.NewLine;
                    WarningString += paramResultOptionsRID.GetNewValues();
                }
            }

            // The second phase does not repeat any lookups; it only attaches parent IDs and
            // inserts the elements.
            shouldInsertNew = false;
            bool allParamArrayLookupPopulatedSuccesfully = true;
            allRetryCount = 0;
            maxRetries = 0;
            maxCount = new int[1];
            List<ROOTTESTParamArrayResults> allParamArrayResults = new List<ROOTTESTParamArrayResults>();
            string allParamArrayResultsValues = string.Empty;
            allParamArrayResults.Clear();
            int count = -1;

            // Regenerate the Collection of the results to insert
            foreach (ROOTTEST test in xmlFile.TEST)
            {
                if (test.ParamResults != null)
                {
                    foreach (ROOTTESTParamResults paramResults in test.ParamResults)
                    {
                        // count advances once per ParamResults element, even one without array
                        // results, so that it stays in step with drCollection.
                        count++;
                        if (paramResults.ParamArrayResults != null)
                        {
                            foreach (ROOTTESTParamArrayResults paramArrayResults in paramResults.ParamArrayResults)
                            {
                                // Each element gets its parent's param data RID and the session
                                // start time before serialization.
                                paramArrayResults.ParamDataRID = drCollection[count][0].ToString();
                                paramArrayResults.StartTime = xmlFile.ConfigInfo.StartTime;
                            }
                            allParamArrayResults.AddRange(paramResults.ParamArrayResults);
                        }
                    }
                }
            }

            // All elements go in one call as a single-quoted literal with doubled quotes; a null
            // result marks the file bad.
            storProcCall = "Execute  " + Constants.STPROC_PARAMARRAYDATA + "  '" + SerializeObject(allParamArrayResults).Replace("'", "''") + " '";
            dsParamArrayDataRIDs = RunStoredProcAsQuery(storProcCall, out warning);
            WarningString += warning;
            if (dsParamArrayDataRIDs == null)
            {
                badFile = true;
                WarningString += " Param Array data error ";
            }
        }

        /// <summary>
        /// For parametric conversions, prefixes the run title and appends an information entry
        /// whose key and value are both "ParamResult". An empty title becomes
        /// "ParamResult__ParamResult", and the title "Run1" becomes "ParamResult__ParamResult_
        /// _Run1". ConfigInfo is read directly, so it must be non-null. The Information array is
        /// replaced by a copy one element longer, so an empty array is created first when it is
        /// missing.
        /// </summary>
        private void AddParamResultRuntitle(ref ROOT xmlFile, ConversionType conversionType)
        {
            if (conversionType >= ConversionType.Parametric)
            {
                if (string.IsNullOrEmpty(xmlFile.ConfigInfo.RunTitle))
                {
                    xmlFile.ConfigInfo.RunTitle = "ParamResult__ParamResult";
                    if (xmlFile.ConfigInfo.Information == null)
                    {
                        xmlFile.ConfigInfo.Information = new ROOTConfigInfo[0];
                    }
                }
                else
                {
                    xmlFile.ConfigInfo.RunTitle = "ParamResult__ParamResult_ _" + xmlFile.ConfigInfo.RunTitle;
                }
                if (xmlFile.ConfigInfo.Information == null)
                {
                    xmlFile.ConfigInfo.Information = new ROOTConfigInfo[0];
                }
                ROOTConfigInfo[] info = new ROOTConfigInfo[xmlFile.ConfigInfo.Information.Length + 1];
                ROOTConfigInfo tmpInfo = new ROOTConfigInfo();
                tmpInfo.Key = "ParamResult";
                tmpInfo.Value = "ParamResult";

                xmlFile.ConfigInfo.Information.CopyTo(info, 0);
                info[xmlFile.ConfigInfo.Information.Length] = tmpInfo;

                xmlFile.ConfigInfo.Information = info;
            }
        }

        /// <summary>
        /// Works in three phases. First it resolves ParamRID (keyed by node RID, N, LL and UL) and
        /// the result-option RIDs, inserting missing keys and repeating the pass. Next it resolves
        /// ParamDetailsRID the same way while attaching node data RIDs and start times. Last it
        /// sends every ParamResults element to STPROC_PARAMDATA and returns the param data RIDs for
        /// the array stage.
        /// </summary>
        private void InsertParamData(DataSet dsNodeDataIRDs, out DataSet dsParamDataRIDs, out string WarningString, out bool badFile)
        {
            int orderOfError = 0;
            string warning = string.Empty;
            bool shouldInsertNew;
            int allRetryCount, maxRetries;
            int[] maxCount = new int[2];
            DataSet insertedNewLookupValues;
            string storProcCall = string.Empty;
            WarningString = string.Empty;
            badFile = false;
            DataTable dttable = dsNodeDataIRDs.Tables[0];
            // Rows are sorted by nodedatarid, ascending. The i-th row is paired with the i-th TEST
            // element, because orderOfError advances once per test whether or not the test has
            // param results.
            DataRow[] drCollection = dttable.Select("", " nodedatarid asc");
            string values = string.Empty;
            dsParamDataRIDs = null;
            shouldInsertNew = false;
            bool allParamLookupInsertedSuccesfully = true;
            bool allParamOptionsLookupInsertedSuccesfully = true;
            allRetryCount = 0;
            maxRetries = 0;
            maxCount = new int[2];

            while (!shouldInsertNew && (allRetryCount <= maxRetries))
            {
                paramRID.ClearNewValues();
                paramResultOptionsRID.ClearNewValues();
                foreach (ROOTTEST test in xmlFile.TEST)
                {
                    if (test.ParamResults != null)
                    {
                        foreach (ROOTTESTParamResults paramResults in test.ParamResults)
                        {
                            // NodeRID was set on each test by InsertTestData.
                            string paramRIDValue = paramRID.GetIDFromLookup(test.NodeRID, paramResults.N, paramResults.LL, paramResults.UL);
                            if (paramRIDValue != string.Empty)
                            {
                                paramResults.ParamRID = paramRIDValue;
                            }
                            else
                            {
                                allParamLookupInsertedSuccesfully = false;
                                paramRID.AddToNewLookUpList(test.NodeRID, paramResults.N, paramResults.LL, paramResults.UL);
                            }

                            // populate the resultOptions
                            double ldlimit = -9999.00;
                            // Uses the same classification as CalculateResultOptions, applied to
                            // the parameter's LL, UL, V and CHAR_V; a non-blank CHAR_V always
                            // passes.
                            double hdlimit = -9999.00;
                            double val = -9999.00;
                            string resultOptions = Constants.UNDEFINED;
                            try
                            {
                                if (!string.IsNullOrEmpty(paramResults.LL))
                                {
                                    double.TryParse(paramResults.LL, out ldlimit);
                                }
                            }
                            catch { }
                            try
                            {
                                if (!string.IsNullOrEmpty(paramResults.UL))
                                {
                                    double.TryParse(paramResults.UL, out hdlimit);
                                }
                            }
                            catch { }
                            try
                            {
                                if (!string.IsNullOrEmpty(paramResults.V))
                                {
                                    double.TryParse(paramResults.V, out val);
                                }
                            }
                            catch { }

                            string charV = "";
                            try
                            {
                                if (!string.IsNullOrEmpty(paramResults.CHAR_V))
                                {
                                    charV = paramResults.CHAR_V;
                                }
                            }
                            catch { }

                            if (ldlimit == -9999.00 && hdlimit == -9999.00 && charV.Length == 0)
                                resultOptions = Constants.UNDEFINED;
                            else if (charV.Trim().Length > 0)
                                resultOptions = Constants.PASSED;
                            else if (val >= ldlimit & val <= hdlimit)
                                resultOptions = Constants.PASSED;
                            else if (val <= hdlimit && ldlimit == -9999.00)
                                resultOptions = Constants.PASSED;
                            else if (val >= ldlimit && hdlimit == -9999.00)
                                resultOptions = Constants.PASSED;
                            else if (val < ldlimit && ldlimit != -9999.00)
                                resultOptions = Constants.FAILEDLOW;
                            else if (val > hdlimit && hdlimit != -9999.00)
                                resultOptions = Constants.FAILEDHIGH;

                            string paraResRID = paramResultOptionsRID.GetIDFromLookup(resultOptions);
                            if (paraResRID != string.Empty)
                            {
                                paramResults.ParamResultOptionRID = paraResRID;
                            }
                            else
                            {
                                allParamOptionsLookupInsertedSuccesfully = false;
                                paramResultOptionsRID.AddToNewLookUpList(resultOptions);
                            }
                        }
                    }
                }

                // Failed passes extend maxCount and maxRetries as in the other lookup loops; for
                // example, with 3 new parameters and 2 new result options, the first failure
                // allows up to five more passes.
                shouldInsertNew = allParamLookupInsertedSuccesfully && allParamOptionsLookupInsertedSuccesfully;
                if (!shouldInsertNew)
                {
                    if (!allParamLookupInsertedSuccesfully)
                    {
                        if (maxCount[0] < paramRID.NewValueCount())
                        {
                            maxCount[0] = paramRID.NewValueCount();
                        }
                        insertedNewLookupValues = InsertNewLookupValues(paramRID.GetNewValues(), Constants.STPROC_INSERTPARAMRID, out warning);
                        WarningString += warning;

                        if (insertedNewLookupValues != null && insertedNewLookupValues.Tables[0].Rows.Count > 0)
                        {
                            paramRID.PopulateValues(insertedNewLookupValues);
                        }
                        else
                        {
                            // repopulate the entire lookuptable, but this is not good.
                            paramRID.PopulateValues(GetLookupValues(string.Format("{0} {1}", Constants.STPROC_GETPARAMRID, xmlFile.ConfigInfo.TreeID), out warning));
                        }
                        WarningString += warning;
                    }

                    if (!allParamOptionsLookupInsertedSuccesfully)
                    {
                        if (maxCount[1] < paramResultOptionsRID.NewValueCount())
                        {
                            maxCount[1] = paramResultOptionsRID.NewValueCount();
                        }

                        insertedNewLookupValues = InsertNewLookupValues(paramResultOptionsRID.GetNewValues(), Constants.STPROC_INSERTPARAMRESULTOPTIONS, out warning);
                        WarningString += warning;
                        if (insertedNewLookupValues != null && insertedNewLookupValues.Tables[0].Rows.Count > 0)
                        {
                            paramResultOptionsRID.PopulateValues(insertedNewLookupValues);
                        }
                        else
                        {
                            paramResultOptionsRID.PopulateValues(GetLookupValues(Constants.STPROC_GETPARAMRESULTOPTIONS, out warning));
                        }
                        WarningString += warning;
                    }

                    allParamLookupInsertedSuccesfully = true;
                    allParamOptionsLookupInsertedSuccesfully = true;
                    maxRetries = Sum(maxCount);
                    allRetryCount++;
                }
            }

            if (allRetryCount > maxRetries)
            {
                WarningString += "Warning: not all paramlookup information was inserted properly" + Environment.NewLine;
                if (paramRID.NewValueCount() > 0)
                {
                    WarningString += "New parameters which failed insertion are" + Environment.NewLine;
                    WarningString += paramRID.GetNewValues();
                }
                if (paramResultOptionsRID.NewValueCount() > 0)
                {
                    WarningString += "New paramresults which failed insertion are" + Environment.NewLine;
                    WarningString += paramResultOptionsRID.GetNewValues();
                }
            }

            shouldInsertNew = false;
            bool allParamDetailsLookupPopulatedSuccesfully = true;
            allRetryCount = 0;
            maxRetries = 0;
            maxCount = new int[1];
            List<ROOTTESTParamResults> allParamResults = new List<ROOTTESTParamResults>();
            string allParamResultsValues = string.Empty;

            while (!shouldInsertNew && (allRetryCount <= maxRetries))
            {
                // The collected list and orderOfError are reset at the start of each pass, because
                // each pass walks all the tests again.
                allParamResults.Clear();
                orderOfError = 0;
                paramDetailsRID.ClearNewValues();
                foreach (ROOTTEST test in xmlFile.TEST)
                {
                    if (test.ParamResults != null)
                    {
                        foreach (ROOTTESTParamResults paramResults in test.ParamResults)
                        {
                            // Attribute RIDs come only from the cache loaded in
                            // InitializeLookupTables; nothing is inserted for them here.
                            if (ProcessParamAttributes)
                            {
                                if (test.LOOPVALUES != null)
                                {
                                    // Retry markers are stripped from the loop value first, so a
                                    // rerun is looked up under the same key as its first run. For
                                    // example, "Temp__25_ _RetryCount__2" becomes "Temp__25"; only
                                    // one digit is matched, so "RetryCount__12" leaves a trailing
                                    // "2".
                                    paramResults.ParamAttributesRID = paramAttributesRID.GetIDFromLookup(test.TNAME, paramResults.N, Regex.Replace(test.LOOPVALUES.LV.V, @"(_ _|)RetryCount__\d(_ _|)", string.Empty));
                                }
                                else
                                {
                                    paramResults.ParamAttributesRID = paramAttributesRID.GetIDFromLookup(test.TNAME, paramResults.N, string.Empty);
                                }
                            }
                            string paramDetails = paramDetailsRID.GetIDFromLookup(test.NodeDetailsRID, paramResults.ParamRID, paramResults.ParamAttributesRID);
                            if (paramDetails != string.Empty)
                            {
                                paramResults.ParamDetailsRID = paramDetails;
                            }
                            else
                            {
                                allParamDetailsLookupPopulatedSuccesfully = false;
                                paramDetailsRID.AddToNewLookUpList(test.NodeDetailsRID, paramResults.ParamRID, paramResults.ParamAttributesRID);
                            }
                            // Takes the node data RID from the row paired with this test. More
                            // tests than returned rows makes this index throw, and
                            // ConvertDynamicDataNewSchema then reports the file as bad.
                            paramResults.NodeDataRID = drCollection[orderOfError][0].ToString();
                            paramResults.StartTime = xmlFile.ConfigInfo.StartTime;
                        }
                        allParamResults.AddRange(test.ParamResults);
                    }
                    orderOfError++;
                }

                // Only the details lookup decides whether this pass is repeated.
                shouldInsertNew = allParamDetailsLookupPopulatedSuccesfully;
                if (!shouldInsertNew)
                {
                    if (!allParamDetailsLookupPopulatedSuccesfully)
                    {
                        if (maxCount[0] < paramDetailsRID.NewValueCount())
                        {
                            maxCount[0] = paramDetailsRID.NewValueCount();
                        }

                        insertedNewLookupValues = InsertNewLookupValues(paramDetailsRID.GetNewValues(), Constants.STPROC_INSERTPARAMDETAILS, out warning);
                        WarningString += warning;
                        if (insertedNewLookupValues != null && insertedNewLookupValues.Tables[0].Rows.Count > 0)
                        {
                            paramDetailsRID.PopulateValues(insertedNewLookupValues);
                        }
                        else
                        {
                            paramDetailsRID.PopulateValues(GetLookupValues(string.Format("{0} {1}", Constants.STPROC_GETPARAMDETAILS, xmlFile.ConfigInfo.TreeID), out warning));
                        }
                        WarningString += warning;
                    }

                    allParamDetailsLookupPopulatedSuccesfully = true;
                    maxRetries = Sum(maxCount);
                    allRetryCount++;
                }
            }

            // Reached when some details could not be resolved within the limit; the param results
            // are still inserted with the RIDs they have.
            if (allRetryCount > maxRetries)
            {
                WarningString += "Warning: not all paramDetails information was inserted properly" + Environment.NewLine;
                if (paramDetailsRID.NewValueCount() > 0)
                {
                    WarningString += "New paramDetails which failed insertion are" + Environment.NewLine;
                    WarningString += paramDetailsRID.GetNewValues();
                }
            }

            // The node data rows are no longer needed once their RIDs have been copied into the
            // param results.
            dsNodeDataIRDs.Clear();
            dttable.Clear();
            StringBuilder bufferToBeInserted = new StringBuilder();
            bufferToBeInserted = SerializeObject(allParamResults);
            // All param results are sent in one call. The returned rows are the param data RIDs,
            // which InsertParamArrayData sorts and pairs with the ParamResults elements.
            storProcCall = "Execute  " + Constants.STPROC_PARAMDATA + "  '" + bufferToBeInserted.Replace("'", "''") +
                           " '";
            dsParamDataRIDs = RunStoredProcAsQuery(storProcCall, out warning);
            // Emptying the buffer releases the serialized text before the method returns.
            bufferToBeInserted.Length = 0;
            storProcCall = string.Empty;
            WarningString += warning;
            if (dsParamDataRIDs == null)
            {
                badFile = true;
                WarningString += "Param data error ";
            }

        }

        /// <summary>
        /// Runs two lookup phases and then one insert. First, each test's name, loop value, inputs,
        /// result and error code are resolved to node, scenario-combined, scenario-split,
        /// result-option and error-code option RIDs. Second, node details (node RID with
        /// scenario-combined RID) are resolved and scenario split conditions are submitted. Finally
        /// all tests, with their RIDs set, are serialized and sent with the session RID, the
        /// returned node data RIDs go to the caller, and any exception marks the file bad.
        /// </summary>
        private void InsertTestData(out DataSet dsNodeDataIRDs, out string WarningString, out bool badFile)
        {
            WarningString = string.Empty;
            badFile = false;
            string warning = string.Empty;
            dsNodeDataIRDs = null;
            int allRetryCount, maxRetries;
            int[] maxCount;

            try
            {
                allRetryCount = 0;
                maxRetries = 0;
                // There is one slot per cache: node, scenario combined, scenario split, result
                // options and error codes. For example, 3 new test names and 1 new result on the
                // first pass give maxRetries 4, allowing up to four more passes.
                maxCount = new int[5];
                string storProcCall;
                bool shouldInsertNew = false;
                while (!shouldInsertNew && (allRetryCount <= maxRetries))
                {
                    bool allNodeInserted = true;
                    bool allScenarioCombinedInserted = true;
                    bool allScenarioSplitInserted = true;
                    bool allResultOptionsInserted = true;
                    bool allErrorCodeOptionsInserted = true;
                    // The pending queues are cleared at the start of every pass so that they hold
                    // only keys still unknown in this pass.
                    nodeRID.ClearNewValues();
                    scenarioCombinedOptionsRID.ClearNewValues();
                    scenarioSplitOptionsRID.ClearNewValues();
                    resultOptionsRID.ClearNewValues();
                    errorCodeOptionsRID.ClearNewValues();
                    foreach (ROOTTEST test in xmlFile.TEST)
                    {
                        // Tests are identified by TNAME alone within the tree's node cache.
                        string nodeRIDValue = nodeRID.GetIDFromLookup(test.TNAME);
                        if (nodeRIDValue != string.Empty)
                        {
                            test.NodeRID = nodeRIDValue;
                        }
                        else
                        {
                            allNodeInserted = false;
                            nodeRID.AddToNewLookUpList(test.TNAME);
                        }

                        if (test.LOOPVALUES != null)
                        {
                            // The whole loop value string is the scenario-combined key; tests
                            // without LOOPVALUES leave ScenarioCombinedOptionsRID unset.
                            string scenarioCombinedOptionsRIDValue =
                                scenarioCombinedOptionsRID.GetIDFromLookup(test.LOOPVALUES.LV.V);
                            if (scenarioCombinedOptionsRIDValue != string.Empty)
                            {
                                test.ScenarioCombinedOptionsRID = scenarioCombinedOptionsRIDValue;
                            }
                            else
                            {
                                allScenarioCombinedInserted = false;
                                scenarioCombinedOptionsRID.AddToNewLookUpList(test.LOOPVALUES.LV.V);
                            }
                        }

                        // Each input key/value pair becomes a scenario-split option, and its RID
                        // is stored on the input so the split conditions can use it later.
                        if (test.Inputs != null)
                        {

                            foreach (ROOTTESTInput input in test.Inputs)
                            {
                                string scenarioSplitOPtionsRIDValue =
                                    scenarioSplitOptionsRID.GetIDFromLookup(input.Key, input.Value);
                                if (scenarioSplitOPtionsRIDValue != string.Empty)
                                {
                                    input.ScenarioSplitOptionsRID = scenarioSplitOPtionsRIDValue;
                                }
                                else
                                {
                                    allScenarioSplitInserted = false;
                                    scenarioSplitOptionsRID.AddToNewLookUpList(input.Key, input.Value);
                                }
                            }
                        }

                        // The RES text of the test is mapped to a result option.
                        string resultOptionsValue = resultOptionsRID.GetIDFromLookup(test.RES);
                        if (resultOptionsValue != string.Empty)
                        {
                            test.ResultOptionsRID = resultOptionsValue;
                        }
                        else
                        {
                            allResultOptionsInserted = false;
                            resultOptionsRID.AddToNewLookUpList(test.RES);
                        }


                        // New ErrorCode Schema Starts
                        if (!string.IsNullOrEmpty(test.ERROR_CODE))
                        {
                            string subErrorCodeCombinedRID = string.Empty;
                            // Each test error code is paired with the combined RID of the empty
                            // sub code, which is inserted on demand.
                            InsertSubErrorCodeCombinedOptions(string.Empty, out subErrorCodeCombinedRID, ref warning);

                            string errorCode = errorCodeOptionsRID.GetIDFromLookup(test.ERROR_CODE, subErrorCodeCombinedRID);
                            if (errorCode != string.Empty)
                            {
                                test.ErrorCodeRID = errorCode;
                            }
                            else
                            {
                                allErrorCodeOptionsInserted = false;
                                errorCodeOptionsRID.AddToNewLookUpList(test.ERROR_CODE, subErrorCodeCombinedRID);
                            }
                        }
                        // New ErrorCode Schema Ends
                    }

                    // Check whether all the Lookup Values were populated successfully
                    shouldInsertNew = allNodeInserted && allScenarioCombinedInserted && allScenarioSplitInserted && allResultOptionsInserted && allErrorCodeOptionsInserted;

                    // we need to retry insertion of the Lookup Values
                    if (!shouldInsertNew)
                    {
                        // For each cache with unknown keys, the pending set is inserted in one
                        // call and the returned rows are merged. When an insert returns no rows,
                        // that whole table is reloaded.
                        DataSet insertedNewLookupValues;

                        // Populate Node Lookup
                        if (!allNodeInserted)
                        {
                            // maxCount keeps the largest pending count seen per cache, so the
                            // limit never shrinks across passes.
                            if (maxCount[0] < nodeRID.NewValueCount())
                            {
                                maxCount[0] = nodeRID.NewValueCount();
                            }
                            insertedNewLookupValues = InsertNewLookupValues(nodeRID.GetNewValues(),
                                                                            Constants.STPROC_INSERTNODE, out warning);
                            WarningString += warning;
                            if (insertedNewLookupValues != null && insertedNewLookupValues.Tables[0].Rows.Count > 0)
                            {
                                nodeRID.PopulateValues(insertedNewLookupValues);
                            }
                            else
                            {
                                nodeRID.PopulateValues(
                                    GetLookupValues(string.Format("{0} {1}", Constants.STPROC_GETNODERID, xmlFile.ConfigInfo.TreeID),
                                                    out warning));
                            }
                            WarningString += warning;
                        }

                        // Populate Scenario Combined Options Lookup
                        if (!allScenarioCombinedInserted)
                        {
                            if (maxCount[1] < scenarioCombinedOptionsRID.NewValueCount())
                            {
                                maxCount[1] = scenarioCombinedOptionsRID.NewValueCount();
                            }
                            insertedNewLookupValues =
                                InsertNewLookupValues(scenarioCombinedOptionsRID.GetNewValues(),
                                                      Constants.STPROC_INSERTSCENARIOCOMBINEDOPTIONS, out warning);
                            WarningString += warning;
                            if (insertedNewLookupValues != null && insertedNewLookupValues.Tables[0].Rows.Count > 0)
                            {
                                scenarioCombinedOptionsRID.PopulateValues(insertedNewLookupValues);
                            }
                            else
                            {
                                scenarioCombinedOptionsRID.PopulateValues(
                                    GetLookupValues(Constants.STPROC_GETSCENARIOCOMBINEDOPTIONS, out warning));
                            }
                            WarningString += warning;
                        }

                        // Populate Scenario Split Options Lookup
                        if (!allScenarioSplitInserted)
                        {
                            if (maxCount[2] < scenarioSplitOptionsRID.NewValueCount())
                            {
                                maxCount[2] = scenarioSplitOptionsRID.NewValueCount();
                            }
                            insertedNewLookupValues = InsertNewLookupValues(scenarioSplitOptionsRID.GetNewValues(),
                                                                            Constants.STPROC_INSERTSCENARIOSPLITOPTIONS,
                                                                            out warning);
                            WarningString += warning;
                            if (insertedNewLookupValues != null && insertedNewLookupValues.Tables[0].Rows.Count > 0)
                            {
                                scenarioSplitOptionsRID.PopulateValues(insertedNewLookupValues);
                            }
                            else
                            {
                                scenarioSplitOptionsRID.PopulateValues(
                                    GetLookupValues(Constants.STPROC_GETSCENARIOSPLITOPTIONS, out warning));
                            }
                            WarningString += warning;
                        }

                        // Populate Result Options Lookup
                        if (!allResultOptionsInserted)
                        {
                            if (maxCount[3] < resultOptionsRID.NewValueCount())
                            {
                                maxCount[3] = resultOptionsRID.NewValueCount();
                            }
                            insertedNewLookupValues = InsertNewLookupValues(resultOptionsRID.GetNewValues(),
                                                                            Constants.STPROC_INSERTRESULTOPTIONS,
                                                                            out warning);
                            WarningString += warning;
                            if (insertedNewLookupValues != null && insertedNewLookupValues.Tables[0].Rows.Count > 0)
                            {
                                resultOptionsRID.PopulateValues(insertedNewLookupValues);
                            }
                            else
                            {
                                resultOptionsRID.PopulateValues(
                                    GetLookupValues(Constants.STPROC_GETRESULTOPTIONSRID, out warning));
                            }
                            WarningString += warning;
                        }

                        // Populate Error Code Options Lookup
                        if (!allErrorCodeOptionsInserted)
                        {
                            if (maxCount[4] < errorCodeOptionsRID.NewValueCount())
                            {
                                maxCount[4] = errorCodeOptionsRID.NewValueCount();
                            }
                            insertedNewLookupValues = InsertNewLookupValues(errorCodeOptionsRID.GetNewValues(),
                                                                            Constants.STPROC_INSERTERRORCODEOPTIONS,
                                                                            out warning);
                            WarningString += warning;
                            if (insertedNewLookupValues != null && insertedNewLookupValues.Tables[0].Rows.Count > 0)
                            {
                                errorCodeOptionsRID.PopulateValues(insertedNewLookupValues);
                            }
                            else
                            {
                                errorCodeOptionsRID.PopulateValues(GetLookupValues(Constants.STPROC_GETERRORCODE, out warning));
                            }
                            WarningString += warning;
                        }

                        //We need to retry this process once again                       
                        maxRetries = Sum(maxCount);
                        // The flags are reset so the next pass starts from the assumption that
                        // everything resolves.
                        allRetryCount++;                        
                        allNodeInserted = true;
                        allScenarioCombinedInserted = true;
                        allScenarioSplitInserted = true;
                        allResultOptionsInserted = true;
                        allErrorCodeOptionsInserted = true;
                    }
                }

                // Reached only when the last allowed pass still had unknown keys. Those keys are
                // listed, and the tests are still inserted with whatever RIDs they have.
                if (allRetryCount > maxRetries)
                {
                    WarningString += "Warning: not all testnode lookup information was inserted properly" +
                                     Environment.NewLine;
                    if (nodeRID.NewValueCount() > 0)
                    {
                        WarningString += "New tests which failed insertion are" + Environment.NewLine;
                        WarningString += nodeRID.GetNewValues();
                    }
                    if (scenarioCombinedOptionsRID.NewValueCount() > 0)
                    {
                        WarningString += "New ScenarioCombinedOptions which failed insertion are" +
                                         Environment.NewLine;
                        WarningString += scenarioCombinedOptionsRID.GetNewValues();
                    }
                    if (scenarioSplitOptionsRID.NewValueCount() > 0)
                    {
                        WarningString += "New ScenarioSplitOptions which failed insertion are" +
                                         Environment.NewLine;
                        WarningString += scenarioSplitOptionsRID.GetNewValues();
                    }
                    if (resultOptionsRID.NewValueCount() > 0)
                    {
                        WarningString += "New Results which failed insertion are" + Environment.NewLine;
                        WarningString += resultOptionsRID.GetNewValues();
                    }
                    if (errorCodeOptionsRID.NewValueCount() > 0)
                    {
                        WarningString += "New errorcodes which failed insertion are" + Environment.NewLine;
                        WarningString += errorCodeOptionsRID.GetNewValues();
                    }
                }

                // The counters are reset for the node-details loop, which has its own limit.
                shouldInsertNew = false;
                bool allNodeDetailsInserted = true;
                maxRetries = 0;
                allRetryCount = 0;
                maxCount = new int[2];
                // Node details depend on the node and scenario-combined RIDs from the first loop,
                // so this loop can start only after that loop finishes.
                while (!shouldInsertNew && (allRetryCount <= maxRetries))
                {
                    nodeDetailsRID.ClearNewValues();
					scenarioSplitConditionsRID.ClearNewValues();
					foreach (ROOTTEST test in xmlFile.TEST)
					{
						// A test without loop values is looked up with an unset scenario-combined
						// RID.
						string nodeDetailsValue = nodeDetailsRID.GetIDFromLookup(test.NodeRID, test.ScenarioCombinedOptionsRID);
						if (nodeDetailsValue != string.Empty)
						{
							test.NodeDetailsRID = nodeDetailsValue;
						}
						else
						{
							allNodeDetailsInserted = false;
							nodeDetailsRID.AddToNewLookUpList(test.NodeRID, test.ScenarioCombinedOptionsRID);
						}
                        // Split conditions are queued only for tests with loop values whose
                        // NodeDetailsRID is already known. A test whose details were created in
                        // this pass is therefore queued on the next one.
                        if (!string.IsNullOrEmpty(test.NodeDetailsRID) && test.LOOPVALUES != null)
                        {
                            if (test.Inputs != null)
                            {
                                foreach (ROOTTESTInput input in test.Inputs)
                                {
                                    scenarioSplitConditionsRID.AddToNewLookUpList(test.NodeDetailsRID, input.ScenarioSplitOptionsRID);
                                }
                            }
                        }

                        // Every test gets the session start time, which is serialized with it
                        // below.
                        test.StartTime = xmlFile.ConfigInfo.StartTime;
					}

					string scenarioSplitConditionsLog;
					// The split conditions are submitted on every pass, even when nothing is
					// queued.
					InsertNewLookupValues(scenarioSplitConditionsRID.GetNewValues(), Constants.STPROC_SCENARIOSPLITCONDITIONS, out scenarioSplitConditionsLog);
					shouldInsertNew = allNodeDetailsInserted;
                    if (!shouldInsertNew)
                    {
                        DataSet insertedNewLookupValues;

                        // Populate NodeDetailsRID
                        if (!allNodeDetailsInserted)
                        {
                            if (maxCount[0] < nodeDetailsRID.NewValueCount())
                            {
                                maxCount[0] = nodeDetailsRID.NewValueCount();
                            }
                            insertedNewLookupValues =
                                InsertNewLookupValues(nodeDetailsRID.GetNewValues(), Constants.STPROC_INSERTNODEDETAILS,
                                                      out warning);
                            WarningString += warning;
                            if (insertedNewLookupValues != null && insertedNewLookupValues.Tables[0].Rows.Count > 0)
                            {
                                nodeDetailsRID.PopulateValues(insertedNewLookupValues);
                            }
                            else
                            {
                                nodeDetailsRID.PopulateValues(
                                    GetLookupValues(
                                        string.Format("{0} {1}", Constants.STPROC_GETNODEDETAILS,
                                                      xmlFile.ConfigInfo.TreeID), out warning));
                            }
                            WarningString += warning;
                        }
                        
                        allNodeDetailsInserted = true;
                        maxRetries = Sum(maxCount);
                        allRetryCount++;
                    }
                }

                // Reports the node details and split conditions that could not be resolved; the
                // tests are still inserted.
                if (allRetryCount > maxRetries)
                {
                    WarningString += "Warning: not all nodeDetails or scenarioSplitOptions information was inserted properly" + Environment.NewLine;
                    if (nodeDetailsRID.NewValueCount() > 0)
                    {
                        WarningString += "New nodedetails which failed insertion are" + Environment.NewLine;
                        WarningString += nodeDetailsRID.GetNewValues();
                    }
                    if (scenarioSplitConditionsRID.NewValueCount() > 0)
                    {
                        WarningString += "New ScenarioSpliConditions which failed insertion are" + Environment.NewLine;
                        WarningString += scenarioSplitConditionsRID.GetNewValues();
                    }
                }

                // Generate Node Data inputs
                StringBuilder bufferToBeInserted = new StringBuilder();
                // Serialized only after every RID and StartTime has been set on the test objects;
                // the session RID from the session insert follows as the second argument.
                bufferToBeInserted = SerializeObject(xmlFile.TEST);
                storProcCall = "Execute  " + Constants.STPROC_NODEDATA + "  '" + bufferToBeInserted.Replace("'", "''") + "', " + xmlFile.ConfigInfo.SessionDataRID;
                dsNodeDataIRDs = RunStoredProcAsQuery(storProcCall, out warning);

                // Emptying the buffer releases the serialized tests once the call has returned.
                bufferToBeInserted.Length = 0;
                storProcCall = string.Empty;
                WarningString += warning;

				// A null result means the query threw, and the caller then stops before the param
				// stage.
				if (dsNodeDataIRDs == null)
				{
					badFile = true;
				}
			}
			catch (Exception ex)
			{
				WarningString += "\n Error inserting Test Data" + ex.ToString();
				badFile = true;
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// Used to ignore the settings mentioned in the data file, if set to true.
		/// </summary>
		public bool IgnoreFileDBSetting
		{
			get
			{
				return ignoreDBSettings;
			}
			set
			{
				ignoreDBSettings = value;
			}
		}
		/// <summary>
		/// Backed by a static field, so setting it on any instance affects them all; setting it to
		/// false makes the next StartConversion evaluate the database properties again.
		/// </summary>
		public bool DatabaseEvaluated
		{
			get
			{
				return isDatabaseEvaluated;
			}
			set
			{
				isDatabaseEvaluated = value;
			}
		}
		/// <summary>
		/// Creates its own DataAccess; the connection properties below read and write that object's
		/// settings.
		/// </summary>
		public ConvertQTMToDB(string XmlFileName)
		{
			strFileToBeConverted = XmlFileName;
			dataAccess= new DataAccess();
		}

		/// <summary>
		/// Same as passing an empty file name; StartConversion takes the path itself.
		/// </summary>
		public ConvertQTMToDB() : this(string.Empty) { }

		/// <summary>
		/// StartConversion, ConvertTree and the new-schema conversion can also change this from the
		/// file's own Database value unless IgnoreFileDBSetting is set.
		/// </summary>
		public string DatabaseName
		{
			get
			{
				return dataAccess.DatabaseName;
			}
			set
			{
				dataAccess.DatabaseName =value;
			}
		}

		public string ServerName
		{
			get
			{
				return dataAccess.ServerName;
			}
			set
			{
				dataAccess.ServerName =value;
			}
		}

		public int ConnectionTimeout
		{
			get
			{
				return dataAccess.ConnectionTimeout;
			}
			set
			{
				dataAccess.ConnectionTimeout=value;
			}
			
		}
		public int CommandTimeout
		{
			get
			{
				return dataAccess.CommandTimeout;
			}
			set
			{
				dataAccess.CommandTimeout=value;
			}
		}

		public string UserName
		{
			get
			{
				return dataAccess.UserName;
			}
			set
			{
				// An empty or null value falls back to Constants.USER_NAME, so a set never leaves
				// the user name empty.
				if(value==string.Empty || value==null)
				{
					dataAccess.UserName=Constants.USER_NAME;
				}
				else
				dataAccess.UserName =value;
			}
		}

		public string Password
		{
			get
			{
				return dataAccess.Password;
			}
			set
			{
				// An empty or null value falls back to Constants.PASSWORD.
				if(value==string.Empty || value==null)
				{
					dataAccess.Password=Constants.PASSWORD;
				}
				else
				dataAccess.Password =value;
			}
		}

		/// <summary>
		/// Static; EvaluateDatabaseProperties sets it from the database, and StartConversion uses
		/// it to choose between the two schema paths.
		/// </summary>
		public bool IsNewSchema
		{
			get
			{
				return isNewSchema;
			}
			set
			{
				isNewSchema = value;
			}
		}

		/// <summary>
		/// Static; when true, InitializeLookupTables loads the parameter attributes and
		/// InsertParamData attaches their RIDs.
		/// </summary>
		public bool ProcessParamAttributes
		{
			get
			{
				return processParamAttributes;
			}
			set
			{
				processParamAttributes = value;
			}
		}

		/// <summary>
		/// Static; when true and the conversion type reaches Array, the array lookups are loaded
		/// and the array data is inserted.
		/// </summary>
		public bool ProcessParamArrayData
		{
			get
			{
				return processParamArrayData;
			}
			set
			{
				processParamArrayData = value;
			}
		}

		/// <summary>
		/// Runs a query and returns a dataset
		/// </summary>
		/// <param name="query">The query to run.</param>
		/// <param name="warningString">The error message, if the query failed.</param>
		public DataSet RunStoredProcAsQuery(string query, out string warningString)
		{
			// Any exception from the query becomes the warning and the result is null, which every
			// caller treats as failure.
			warningString = string.Empty;

			DataSet ds = null;
			try
			{
				ds = dataAccess.RunQuery(query);				
			}
			catch (Exception ex)
			{
				warningString = ex.Message;
			}
			return ds;
		}

		/// <summary>
		/// Runs a stored procedure and returns its dataset and a warning string.
		/// </summary>
		public DataSet RunStoredProcWithWarningStringDS(string StProcName, string Arg1Name, string Arg1Value, string Arg2Name, int iRID, out string WarningString)
		{
			// Warning and Success are added last, in that order, and the warning is then read from
			// the second-to-last entry of outParamList, so that order must be kept. On an
			// exception the result is the empty DataSet created below, never null.
			WarningString = string.Empty;

			List<SqlParameter> paramsList = new List<SqlParameter>();
			List<SqlParameter> outParamList = null;
			DataSet result = new DataSet();
			try
			{
				SqlParameter paramXmlInput = new SqlParameter(Arg1Name, SqlDbType.VarChar);
				paramXmlInput.Value = Arg1Value;
				paramsList.Add(paramXmlInput);

				// A value of -1 means there is no second argument.
				if (iRID != (-1))
				{
					SqlParameter paramID = new SqlParameter(Arg2Name, SqlDbType.Int);
					paramID.Value = iRID;
					paramsList.Add(paramID);
				}

				// Warning output parameter
				SqlParameter sqlPrmWarning = new SqlParameter(Constants.WARNING, SqlDbType.VarChar, 1000);
				sqlPrmWarning.Value = string.Empty;
				sqlPrmWarning.Direction = ParameterDirection.InputOutput;
				paramsList.Add(sqlPrmWarning);

				// Success output parameter
				SqlParameter sqlPrmSuccess = new SqlParameter(Constants.SUCCESS, SqlDbType.Int);
				sqlPrmSuccess.Value = -1;
				sqlPrmSuccess.Direction = ParameterDirection.InputOutput;
				paramsList.Add(sqlPrmSuccess);

				result = dataAccess.RunStoredProcedure(StProcName, paramsList, ref outParamList);

				WarningString = outParamList[outParamList.Count - 2].Value.ToString();
			}
			catch (Exception ex)
			{
				WarningString = ex.Message;
			}
			return result;
		}

		/// <summary>
		/// Loads an xml file and de-serializes it using the class created from the XSD.
		/// </summary>
		/// <param name="path">The path of the xml file.</param>
		public ROOT LoadXmlFile(string path)
		{
			// Returns null when the file does not exist.
			ROOT xml = null;
			XmlSerializer ser = new XmlSerializer(typeof(ROOT));
			FileStream fstream = null;
			if (System.IO.File.Exists(path))
			{
				try
				{
					fstream = new FileStream(path, FileMode.Open);
					XmlTextReader xr = new XmlTextReader(fstream);
					// With no resolver, external DTDs and entities referenced by the file are not
					// fetched.
					xr.XmlResolver = null;
					xml = (ROOT)ser.Deserialize(xr);
				}
				finally
				{
					fstream.Close();
				}
			}
			return xml;
		}

		/// <summary>
		/// Converts the data from the mentioned XML to database.
		/// </summary>
		/// <param name="strFileToBeConverted">This would be the Session data(tree xml or session xml).</param>
		/// <param name="WarningString">If there's any issue while converting, this output string will be populated.</param>
		public bool StartConversion(string strFileToBeConverted, out string WarningString, out bool badFile)
		{
			// Any exception in the conversion is caught and returned as a bad file with its
			// message.
			string subWarning = string.Empty;
			badFile = false;
            WarningString = string.Empty;
			try
			{
				// No resolver is set, so external resources referenced by the document are not
				// loaded. The parsed document stays in xmlMainDoc for ConvertTree and the
				// old-schema path.
				xmlMainDoc.XmlResolver = null;
				xmlMainDoc.Load(strFileToBeConverted);
				XmlNode xmlRootNode = xmlMainDoc.DocumentElement;
				XmlNode xmlTreeNode = xmlRootNode.SelectSingleNode(Constants.TREE_XML_FILE_IDENTIFIER);
				// This is to check whether we are trying to process a tree xml
				bool isTree = false;

				// A file containing the tree identifier node is a tree definition; every other
				// file is session data.
				if (xmlTreeNode != null) // Whether file being tried to process is a tree
				{
					isTree = true;
				}

				// to handle property cases
				if (!isDatabaseEvaluated)
				{
					// This block runs only until the database properties have been read once in
					// the process, since the flag is static. The server and database come from the
					// tree's RootProperties or the session file's ConfigInfo; a failure to read
					// them keeps the current settings, and an unchanged pair is not reassigned.
					if (!IgnoreFileDBSetting)
					{
						string database = DatabaseName;
						string serverName = ServerName;
						if (isTree)
						{
							try
							{
								XmlNode resultXmlNode = xmlMainDoc.DocumentElement;

								XmlNode dbxmlRootNode = resultXmlNode.SelectSingleNode("/SerializeComponents/theRootTest/RootProperties");

								database = dbxmlRootNode.SelectSingleNode(Constants.DATABASE).InnerText;
								serverName = dbxmlRootNode.SelectSingleNode(Constants.SERVER).InnerText;
							}
							catch { }
							//end tree
						}
						else
						{
							try
							{
                                // The file is loaded here only to read its database settings;
                                // ConvertDynamicDataNewSchema loads it again.
                                xmlFile = LoadXmlFile(strFileToBeConverted);
                                database = xmlFile.ConfigInfo.Database;
                                serverName = xmlFile.ConfigInfo.Server; 
							}
							catch
							{ }
						}
						if (!(database == DatabaseName && serverName == ServerName))
						{
							DatabaseName = database;
							ServerName = serverName;
						}
					}
					
					EvaluateDatabaseProperties();
				}
				// End to handle property cases

				// To insert the Tree Data
				if (isTree)
				{
					return ConvertTree(out WarningString);
				}  
				// End to insert the Tree Data

				// To insert the Dynamic Data
				if (IsNewSchema)
				{
					string warning;
					// The lookups are loaded for each file. Any warning from loading them aborts
					// the conversion through the catch below, with badFile set.
					InitializeLookupTables(out warning);
					if (!string.IsNullOrEmpty(warning))
					{
						badFile = true;
						throw new Exception("Error initializing lookup tables:" + Environment.NewLine + warning);
					}

					bool result = ConvertDynamicDataNewSchema(strFileToBeConverted, ref WarningString, out badFile);

					GC.Collect();
					GC.WaitForPendingFinalizers();

					return result;
				}
				// Old Schema
				return ConvertDynamicDataOldSchema(ref WarningString, out badFile);
                // End to insert the Dynamic Data
            }
            catch (Exception ex)
            {
                badFile = true;
                WarningString = ex.Message;
                return false;
            }
        }

		/// <summary>
		/// The method checks whether the database is converted to new schema or not.
		/// </summary>
		private void EvaluateDatabaseProperties()
		{
			// Reads Name/Value rows and sets each flag when both its name and value match the
			// configured constants, ignoring case. If the query throws, IsNewSchema is set false
			// and isDatabaseEvaluated stays false, so the next StartConversion tries again. A
			// successful run, even one returning no rows, marks the database as evaluated for the
			// whole process.
			databasePropertiesDs=new DataSet();
			if (!isDatabaseEvaluated)
			{
				try
				{
					databasePropertiesDs = dataAccess.RunQuery("Execute " + Constants.STPROC_DATABASEPROPERTIES);
				}
				catch
				{
					IsNewSchema = false;
					return;
				}

				if (databasePropertiesDs != null && databasePropertiesDs.Tables.Count > 0)
				{
					foreach (DataRow row in databasePropertiesDs.Tables[0].Rows)
					{
						if (string.Compare(row["Name"].ToString(), Constants.ISNEWSCHEMAPROPERTYNAME, true) == 0 && string.Compare(row["Value"].ToString(), Constants.ISNEWSCHEMAPROPERTYVALUE, true) == 0)
						{
							IsNewSchema = true;
						}
						if (string.Compare(row["Name"].ToString(), Constants.PROCESSPARAMATTRIBUTESPROPERTYNAME, true) == 0 && string.Compare(row["Value"].ToString(), Constants.PROCESSPARAMATTRIBUTESPROPERTYVALUE, true) == 0)
						{
							ProcessParamAttributes = true;
						}
						if (string.Compare(row["Name"].ToString(), Constants.PROCESSPARAMARRAYPROPERTYNAME, true) == 0 && string.Compare(row["Value"].ToString(), Constants.PROCESSPARAMARRAYPROPERTYVALUE, true) == 0)
						{
							ProcessParamArrayData = true;
						}
						
					}
				}
				isDatabaseEvaluated = true;
			}
		}

		/// <summary>
		/// Runs a stored procedure and returns the inserted identity and a warning string.
		/// </summary>
		public long RunStoredProcWithWarningString(string StProcName, string Arg1Name, string Arg1Value, string Arg2Name, int iRID, out string WarningString)
		{
			// Returns the Identity column of the first result row when the Success output is 0,
			// and -1 otherwise. As in the DataSet variant, the warning and success values are read
			// from the last two entries of outParamList. Any exception leaves the result at -1 and
			// appends its message.
			long result = -1;
			WarningString = "";

			List<SqlParameter> paramsList = new List<SqlParameter>();
			List<SqlParameter> outParamList = null;
			try
			{
				SqlParameter paramXmlInput = new SqlParameter(Arg1Name, SqlDbType.VarChar);
				paramXmlInput.Value = Arg1Value;
				paramsList.Add(paramXmlInput);

				if (iRID != (-1))
				{
					SqlParameter paramID = new SqlParameter(Arg2Name, SqlDbType.Int);
					paramID.Value = iRID;
					paramsList.Add(paramID);
				}

				// Warning output parameter
				SqlParameter sqlPrmWarning = new SqlParameter("Warning", SqlDbType.VarChar, 1000);
				sqlPrmWarning.Value = string.Empty;
				sqlPrmWarning.Direction = ParameterDirection.InputOutput;
				paramsList.Add(sqlPrmWarning);

				// Success output parameter
				SqlParameter sqlPrmSuccess = new SqlParameter("Success", SqlDbType.Int);
				sqlPrmSuccess.Value = -1;
				sqlPrmSuccess.Direction = ParameterDirection.InputOutput;
				paramsList.Add(sqlPrmSuccess);

				DataSet ds = dataAccess.RunStoredProcedure(StProcName, paramsList, ref outParamList);

				WarningString = outParamList[outParamList.Count - 2].Value.ToString();

				int success;
				success = int.Parse(outParamList[outParamList.Count - 1].Value.ToString());
				if (success != 0)
					result = -1;
				else
					result = long.Parse(ds.Tables[0].Rows[0]["Identity"].ToString());
			}
			catch (Exception ex)
			{
				WarningString += ex.Message;
			}
			return result;
		}

		/// <summary>
		/// Method to convert the session (Static and Dynamic data) to the database
		/// </summary>
		private bool ConvertDynamicDataOldSchema(ref string WarningString, out bool badFile)
		{			
			// Works directly on xmlMainDoc. It inserts the Config element, then the run-title
			// information, tests, param results, loop values, inputs and array results, each as
			// one XML string built from element text with a StartTime element spliced in. The rows
			// returned by each insert are paired by position with the elements of the next step.
			badFile = false;

			try
			{
				XmlNode xmlRootNode = xmlMainDoc.DocumentElement;
				Stopwatch sw = new Stopwatch();
				sw.Start();
				XmlNode configNode = xmlRootNode.SelectSingleNode("/ROOT/Config");
				string xmlString = string.Empty;
				// A file without a StartTime under /ROOT/Config throws here, and the catch below
				// reports it as bad.
				string startTime = configNode.SelectSingleNode("StartTime").InnerText;
				string startTimeString = "<StartTime>" + startTime + "</StartTime>";

				if (configNode != null)
				{
					xmlString = configNode.OuterXml;
				}
				string prepTime = "Config prep Time:" + sw.Elapsed.Seconds.ToString() + "s ";

				if (!IgnoreFileDBSetting)
				{
					try
					{
						string database = configNode.SelectSingleNode("Database").InnerText;
						string serverName = configNode.SelectSingleNode("Server").InnerText;
						if (!(database == DatabaseName && serverName == ServerName))
						{
							DatabaseName = database;
							ServerName = serverName;
						}
					}
					catch
					{ }
				}

				// To insert the SessionData and get the SessionDataRID.
				long sessionDataRid = RunStoredProcWithWarningString("[" + Constants.OLDSTPROC_INSERTSESSIONDATA + "]", "@XmlInput", xmlString, "", -1, out WarningString);

				#region "to Handle Retry Cases"
				// These are the same transient cases as on the new-schema path: return false
				// without marking the file bad.
				if (!string.IsNullOrEmpty(WarningString) && (WarningString.Contains("Extend data set, but the base data not found yet") || WarningString.Contains("timeout")))
				{
					badFile = false;
					return false;
				}
				#endregion

				// -1 means Success was not 0 or the call threw.
				if (sessionDataRid < 0)
				{
					badFile = true;
					return false;
				}

				// To insert the Runtitle type data
				XmlNodeList infoNodes = xmlRootNode.SelectNodes("/ROOT/Config/Information/Info");
				StringBuilder sbInformation = new StringBuilder("<Root>");
				foreach (XmlNode info in infoNodes)
				{
					string itemInfo = info.OuterXml;
					// Inserting before <Key> gives, for example,
					// <Info><StartTime>t</StartTime><Key>…. An Info element without a <Key> makes
					// IndexOf return -1 and Insert throw, which fails the file.
					int pos = itemInfo.IndexOf("<Key>");
					itemInfo = itemInfo.Insert(pos, startTimeString);
					sbInformation.Append(itemInfo);
				}
				sbInformation.Append("</Root>");
				sbInformation = sbInformation.Replace("'", "''");

				string storProcCall = "Execute  " + Constants.OLDSTPROC_INSERTRUNTITLEDATA + "  '" + sbInformation.ToString() + "', " + sessionDataRid.ToString();
				// Each RunStoredProcAsQuery call replaces WarningString, so only the last call's
				// warning reaches the final check.
				DataSet dsReturnSessionDataInfo = RunStoredProcAsQuery(storProcCall, out WarningString);
				
				if (dsReturnSessionDataInfo == null)
				{
					badFile = true;
					return false;
				}

				#region to insert the node Data
				// Each TEST gets the StartTime element before its <TNAME>, then all tests go in
				// one call with the session RID.
				XmlNodeList testNodes = xmlRootNode.SelectNodes("/ROOT/TEST");
				StringBuilder strTestList = new StringBuilder("<Root>");
				foreach (XmlNode indTest in testNodes)
				{
					string strIndTest = indTest.OuterXml;
					int pos = strIndTest.IndexOf("<TNAME>");
					strIndTest = strIndTest.Insert(pos, startTimeString);
					strTestList.Append(strIndTest);
				}
				strTestList.Append("</Root>");

				strTestList = strTestList.Replace("'", "''");
				storProcCall = "Execute  " + Constants.OLDSTPROC_INSERTNODEDATA + "  '" + strTestList.ToString() + "', " + sessionDataRid.ToString();
				DataSet dsReturnNodeDataInfo = RunStoredProcAsQuery(storProcCall, out WarningString);
				if (dsReturnNodeDataInfo == null)
				{
					badFile = true;
					return false;
				}

				// These three buffers are filled in a single walk over the tests, one for each
				// later insert call.
				int ctIndex = 0;
				StringBuilder sbParamList = new StringBuilder("<Root>");
				StringBuilder sbScenarioConditions = new StringBuilder("<Root>");
				StringBuilder sbScenarioSplitConditions = new StringBuilder("<Root>");
				DataTable dt = dsReturnNodeDataInfo.Tables[0];

				foreach (XmlNode indTest in testNodes)
				{
					// The i-th row of the node data result is taken as the NRID of the i-th TEST
					// element.
					string strIndParam = "<NRID>" + dt.Rows[ctIndex][0].ToString() + "</NRID>";

					XmlNodeList paramChildNodes = indTest.ChildNodes;
					for (int idChild = 0; idChild < paramChildNodes.Count; idChild++)
					{
						if (paramChildNodes[idChild].Name == "ParamResults")
						{
							string strIndParamChild = paramChildNodes[idChild].OuterXml;
							int pos = strIndParamChild.IndexOf("<N>");
							// Both strings are inserted at the same position, so StartTime ends up
							// before NRID:
							// <ParamResults><StartTime>t</StartTime><NRID>12</NRID><N>….
							strIndParamChild = strIndParamChild.Insert(pos, strIndParam);
							strIndParamChild = strIndParamChild.Insert(pos, startTimeString);
							sbParamList.Append(strIndParamChild);
						}
						if (paramChildNodes[idChild].Name == "LOOPVALUES")
						{
							// Loop values get the StartTime and NRID before their <V> element.
							string strScenario = paramChildNodes[idChild].OuterXml;
							int pos = strScenario.IndexOf("<V>");
							strScenario = strScenario.Insert(pos, strIndParam);
							strScenario = strScenario.Insert(pos, startTimeString);
							sbScenarioConditions.Append(strScenario);
						}
						if (paramChildNodes[idChild].Name == "Inputs")
						{
							// Insert for Records
							XmlNodeList scenarioInputNodes = indTest.SelectNodes("Inputs/Input");
							foreach (XmlNode indScenarioInput in scenarioInputNodes)
							{
								string strScenarioInput = indScenarioInput.OuterXml;
								int pos = strScenarioInput.IndexOf("<Key>");
								strScenarioInput = strScenarioInput.Insert(pos, strIndParam);
								strScenarioInput = strScenarioInput.Insert(pos, startTimeString);
								sbScenarioSplitConditions.Append(strScenarioInput);
							}
						}
					}
					ctIndex++;
				}
				sbParamList.Append("</Root>");
				sbScenarioConditions.Append("</Root>");
				sbScenarioSplitConditions.Append("</Root>");

				sbParamList = sbParamList.Replace("'", "''");
				// A null result stops the conversion, and the step's name is put before the
				// warning.
				storProcCall = "Execute  " + Constants.OLDSTPROC_INSERTPARAMDATA + "  '" + sbParamList.ToString() + " '";
				DataSet dsReturnParamDataInfo = RunStoredProcAsQuery(storProcCall, out WarningString);
				if (dsReturnParamDataInfo == null)
				{
					badFile = true;
					WarningString = "Param data error " + WarningString;
					return false;
				}

				sbScenarioConditions = sbScenarioConditions.Replace("'", "''");
				storProcCall = "Execute  " + Constants.OLDSTPROC_INSERTSCENARIOCONDITIONSDATA + "  '" + sbScenarioConditions.ToString() + " '";
				DataSet dsReturnScenarioData = RunStoredProcAsQuery(storProcCall, out WarningString);
				if (dsReturnScenarioData == null)
				{
					badFile = true;
					WarningString = "Scrnerio conditions data error " + WarningString;
					return false;
				}

				sbScenarioSplitConditions = sbScenarioSplitConditions.Replace("'", "''");
				storProcCall = "Execute  " + Constants.OLDSTPROC_INSERTSCENARIOCONDITIONSDATA + "  '" + sbScenarioSplitConditions.ToString() + " '";
				DataSet dsReturnSplitScenarioData = RunStoredProcAsQuery(storProcCall, out WarningString);
				if (dsReturnSplitScenarioData == null)
				{
					badFile = true;
					WarningString = "Scrnerio Split conditions data error " + WarningString;
					return false;
				}

				ctIndex = 0;
				#endregion

				#region to insert the param Array data
				// The param data rows returned above now supply the parent IDs for the array
				// elements.
				dt = dsReturnParamDataInfo.Tables[0];
				string strIndArrayData = "";
				StringBuilder arrayBuffer = new StringBuilder("<Root>");
				ctIndex = 0;
				// Findout in test nodes wheare are the arrays. So all the param data would ahve already been found
				foreach (XmlNode indTest in testNodes)
				{
					// look for param arrays and insert.
					XmlNodeList paramNodes = indTest.ChildNodes;
					for (int idChild = 0; idChild < paramNodes.Count; idChild++)
					{
						if (paramNodes[idChild].Name == "ParamResults")
						{
							// ctIndex advances once per ParamResults element, so the i-th param
							// data row supplies the PID for the arrays of the i-th ParamResults
							// element.
							strIndArrayData = "<PID>" + dt.Rows[ctIndex][0].ToString() + "</PID>";
							// Get the arraychildnodes
							XmlNodeList arrayParamNodes = paramNodes[idChild].ChildNodes;
							for (int innerInd = 0; innerInd < arrayParamNodes.Count; innerInd++)
							{
								// Only children with the array tag are copied; the other children
								// of a parameter were already sent with the param data.
								if (arrayParamNodes[innerInd].Name == Constants.PARAMARRAYRESULTS_TAG)
								{
									// So its an array
									string arrayParamChild = arrayParamNodes[innerInd].OuterXml;
									int pos = arrayParamChild.IndexOf("<N>");
									arrayParamChild = arrayParamChild.Insert(pos, strIndArrayData);
									arrayParamChild = arrayParamChild.Insert(pos, startTimeString);
									arrayBuffer.Append(arrayParamChild);
								}
							}
							ctIndex++;
						}
					}
				}
				// Insert the array data into database
				arrayBuffer.Append("</Root>");
				// All array elements go in one call, wrapped in a single Root element.
				arrayBuffer = arrayBuffer.Replace("'", "''");
				storProcCall = "Execute  " + Constants.OLDSTPROC_INSERTPARAMARRAYDATA + "  '" + arrayBuffer.ToString() + " '";
				DataSet dsReturnArrayData = RunStoredProcAsQuery(storProcCall, out WarningString);
				if (dsReturnArrayData == null)
				{
					badFile = true;
					WarningString = "Array data error " + WarningString;
					return false;
				}
				#endregion

				// Only the last query's warning is checked. A non-empty warning that does not
				// mention timeout fails the file, while an empty one or one containing "timeout"
				// returns true.
				if (!string.IsNullOrEmpty(WarningString) && !WarningString.Contains("timeout"))
				{
					badFile = true;
					return false;
				}
				else
				{
					badFile = false;
					return true;
				}
			}
			catch (Exception ex)
			{
				WarningString += "\n" + ex.Message;
				badFile = true;
				return false;
			}
		}

		// To initialize all the lookuptables. For the sessionrun only, since we dont need other data(if we need it, take it from the database for distributed/consolidation only)
		private void InitializeLookupTables(out string Warning)
		{
			// Creates the shared lookup caches and loads each from its stored procedure when
			// LookupHasValues reports it empty. All warnings are concatenated, and StartConversion
			// treats any of them as fatal. The node and param caches are not created here but per
			// tree in ConvertDynamicDataNewSchema.
			Warning = string.Empty;
			string subWarning = string.Empty;

			runTitleOptionsRID = new RunTitleOptonsRID();
			resultOptionsRID = new ResultOptionsRID();
			subErrorCodeCombinedOptionsRID = new SubErrorCodeCombinedOptionsRID();
			subErrorCodeDetailsRID = new SubErrorCodeDetailsRID();
			errorCodeOptionsRID = new ErrorCodeOptonsRID();
			subErrorCodeOptionsRID = new SubErrorCodeOptionsRID();
			paramResultOptionsRID = new ParamResultOptionsRID();
			scenarioSplitOptionsRID = new ScenarioSplitOptionsRID();
			scenarioCombinedOptionsRID = new ScenarioCombinedOptionsRID();

			// To initialize static options. We are doing this here as it could be a bottleneck for multiple sessions, as this is a static configuration not tied to the sessions themselves
			if (!runTitleOptionsRID.LookupHasValues())
			{
				string runTitleString = Constants.STPROC_GETRUNTITLEOPTIONS;
				runTitleOptionsRID.PopulateValues(GetLookupValues(runTitleString, out subWarning));
				Warning = Warning + subWarning;
			}

			if (!resultOptionsRID.LookupHasValues())
			{
				string resultString = Constants.STPROC_GETRESULTOPTIONSRID;
				resultOptionsRID.PopulateValues(GetLookupValues(resultString, out subWarning));
				Warning = Warning + subWarning;
			}

			if (!errorCodeOptionsRID.LookupHasValues())
			{
				string mainErrorCode = Constants.STPROC_GETERRORCODECOPTIONS;
				errorCodeOptionsRID.PopulateValues(GetLookupValues(mainErrorCode, out subWarning));
				Warning = Warning + subWarning;
			}

			if (!subErrorCodeCombinedOptionsRID.LookupHasValues())
			{
				subErrorCodeCombinedOptionsRID.PopulateValues(GetLookupValues(Constants.STPROC_GETSUBERRORCODECOMBINEDOPTIONS, out subWarning));
				Warning = Warning + subWarning;
			}
			if (!subErrorCodeDetailsRID.LookupHasValues())
			{
				subErrorCodeDetailsRID.PopulateValues(GetLookupValues(Constants.STPROC_GETSUBERRORCODEDETAILS, out subWarning));
				Warning = Warning + subWarning;
			}
			if (!subErrorCodeOptionsRID.LookupHasValues())
			{
				subErrorCodeOptionsRID.PopulateValues(GetLookupValues(Constants.STPROC_GETSUBERRORCODEOPTIONS, out subWarning));
				Warning = Warning + subWarning;
			}

			if (!paramResultOptionsRID.LookupHasValues())
			{
				string paramresultString = Constants.STPROC_GETPARAMRESULTOPTIONS;
				paramResultOptionsRID.PopulateValues(GetLookupValues(paramresultString, out subWarning));
				Warning = Warning + subWarning;
			}

			if (!scenarioSplitOptionsRID.LookupHasValues())
			{
				string scrnsplitopton = Constants.STPROC_GETSCENARIOSPLITOPTIONS;
				scenarioSplitOptionsRID.PopulateValues(GetLookupValues(scrnsplitopton, out subWarning));
				Warning = Warning + subWarning;
			}

			if (!scenarioCombinedOptionsRID.LookupHasValues())
			{
				string scrncombopton = Constants.STPROC_GETSCENARIOCOMBINEDOPTIONS;
				scenarioCombinedOptionsRID.PopulateValues(GetLookupValues(scrncombopton, out subWarning));
				Warning = Warning + subWarning;
			}

			// The attribute lookup is rebuilt and loaded on every call when the flag is set, with
			// no LookupHasValues check.
			if (ProcessParamAttributes)
			{
				paramAttributesRID = new ParamAttributesRID();
				paramAttributesRID.PopulateValues(GetLookupValues(Constants.STPROC_GETPARAMATTRIBUTES, out subWarning));
				Warning = Warning + subWarning;
			}
		}

		private int Sum(int[] maxCount)
		{
			// Adds up the per-cache maxima to give the retry limit; for {3, 0, 0, 1, 0} it returns
			// 4.
			int sum = 0;
			foreach (int c in maxCount)
			{
				sum += c;
			}
			return sum;
		}

	   /// <summary>
	   /// To find the max value.
	   /// </summary>
	   /// <param name="newValueCounts">The values to compare.</param>
	   private int Max(params int[] newValueCounts)
		{
			// Starts at 0, so an empty or all-negative input returns 0.
			int max = 0;
			foreach (int c in newValueCounts)
			{
				if (c > max)
				{
					max = c;
				}
			}
			return max;
		}

		/// <summary>
		/// Register the tree.
		/// </summary>
		/// <param name="WarningString">The necessary warnings.</param>
		/// <returns>True/False</returns>
		private bool ConvertTree(out string WarningString)
		{
			// Applies the tree's RootProperties Database and Server unless IgnoreFileDBSetting is
			// set; errors while reading them keep the current settings. It then passes the whole
			// document's XML to RegisterTree, and any exception becomes the warning with a false
			// result.
			WarningString = "";
			try
			{
				if (!IgnoreFileDBSetting)
				{
					try
					{
						XmlNode resultXmlNode = xmlMainDoc.DocumentElement;
						XmlNode dbxmlRootNode = resultXmlNode.SelectSingleNode("/SerializeComponents/theRootTest/RootProperties");

						string database = dbxmlRootNode.SelectSingleNode(Constants.DATABASE).InnerText;
						string serverName = dbxmlRootNode.SelectSingleNode(Constants.SERVER).InnerText;

						if (!(database == DatabaseName && serverName == ServerName))
						{
							DatabaseName = database;
							ServerName = serverName;
						}
					}
                    catch {/* Do Nothing*/}
				}
				
				// Copied after any database switch so that the registration uses the updated
				// server and database.
				sqlConnection.ConnectionString = dataAccess.ConnectionString;
				return qtmTreeXMLRegistration.RegisterTree(sqlConnection, xmlMainDoc.OuterXml, "", "", out WarningString);
			}
			catch (Exception ex)
			{
				WarningString = ex.ToString(); 
				return false;
			}
		}

		public DataSet InsertNewLookupValues(string newValue, string storedProcedure,out string WarningString)
		{
			// A null value becomes an empty literal, and single quotes are doubled for the T-SQL
			// string; for example "a'b" is sent as Execute proc 'a''b'. A null result means the
			// query threw.
			string query = "Execute " + storedProcedure + " '" + (newValue ?? string.Empty).Replace("'", "''") + "'";
			WarningString = string.Empty;
			return RunStoredProcAsQuery(query, out WarningString);
		}

		public DataSet GetLookupValues(string storedProcedureString ,out string Warning)
		{
			// The string may carry arguments after the procedure name, as in the tree-ID calls
			// built with "{0} {1}".
			string query = "Execute  " + storedProcedureString;
			string warning = string.Empty;
			DataSet ds = RunStoredProcAsQuery(query,out warning);
			Warning = warning;
			return ds;
		}

	}
}
