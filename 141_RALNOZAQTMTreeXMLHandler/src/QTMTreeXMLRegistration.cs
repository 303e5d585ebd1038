/*
 * Registers a tree described by XML in SQL Server through stored procedures; with no connection,
 * or with empty XML, it only stamps the document with a locally generated ID. RegisterTree first
 * inserts the root row to get the tree's record ID and string ID, and writes both back into the
 * document held by QTMTreeHandler. It then reads database properties to decide whether to insert
 * every node and whether to store the whole XML. Node insertion walks categories, then tests and
 * folders recursively, then each folder's scenarios and each test's parameters, writing every
 * returned record ID back into the document and assigning nested-set left values. The fields
 * treeHandler, currentID, treeID and cancel are shared by all these steps, and on an exception or
 * a cancel the tree's tblTree row is deleted.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data;

namespace RALNOZA.QTMTreeXMLHandler
{
    /// <summary>
    /// Tells QTMTreeHandler.UpdateNodeID which kind of document node a newly returned record ID
    /// belongs to.
    /// </summary>
    public enum NodeType { CATEGORY, FOLDER, TEST, PARAMETER, ARRAY_PARAMETER, SCENARIOS };
    /// <summary>
    /// Signature of the RegisteringNodeChanged event, raised with the name of each test or folder
    /// just before it is inserted.
    /// </summary>
    public delegate void RegisteringNodeChangedEventHandler(object sender, RegisteringNodeChangedEventArgs e);

    /// <summary>
    /// Holds one connection and one tree XML; each RegisterTree call builds a new QTMTreeHandler
    /// and resets the IDs, so the results of the latest call are what the properties report.
    /// </summary>
    public class QTMTreeXMLRegistration
    {
        private const string ST_PROC_TREE_INSERT = "qryInsertTreeV3";
        private const string ST_PROC_NODE_INSERT = "qryInsertNodeV3";
        private const string ST_PROC_PARAM_INSERT = "qryInsertParamV3";
        private const string ST_PROC_PARAMARRAY_INSERT = "qryInsertParamArrayV3";
        private const string ST_PROC_SCENARIO_INSERT = "qryInsertScenarioConditionsV3";
        private const string ST_PROC_INSERT_TREE_XML = "uspInsertTreeXml";
        private const string ST_PROC_GET_REGISTRATION_INFO = "uspGetDatabaseProperties";

        /// <summary>
        /// Values matched against the Name column of the properties table; the matching Value
        /// column is parsed as a bool.
        /// </summary>
        private const string COL_SIMPLE_REGISTRATION = "SimpleRegistration";
        private const string COL_STORE_XML_FILE = "StoreXmlFile";

        /// <summary>
        /// Matches the treeID of 0 that RegisterTree treats as an already registered tree, which it
        /// reports as success.
        /// </summary>
        public const int TREE_ALREADY_REGISTERED = 0;
        /// <summary>
        /// Written into the document as data source and database when the tree is registered
        /// without a database.
        /// </summary>
        public const string LOCAL_MACHINE = "Local Machine";
        public const string NO_DB = "No DB";

        private SqlConnection sqlConnection = null;
        private QTMTreeHandler treeHandler = null;
        /// <summary>
        /// Sequential NodeID given to categories, tests and folders; it restarts at 1 for each
        /// registration and is shared across the recursive HandleTests calls.
        /// </summary>
        private int currentID;
        /// <summary>
        /// Checked between node inserts; a RegisteringNodeChanged subscriber can set it through
        /// Cancel to stop the walk and have the tree deleted.
        /// </summary>
        private bool cancel;

        #region Registration Delegates

        public event RegisteringNodeChangedEventHandler RegisteringNodeChanged;

        /// <summary>
        /// An exception thrown by a subscriber is discarded, so event handling can never abort a
        /// registration.
        /// </summary>
        private void OnRegisteringNodeChanged(string nodeName)
        {
            try
            {
                if (RegisteringNodeChanged != null)
                    RegisteringNodeChanged(this, new RegisteringNodeChangedEventArgs(nodeName));
            }
            catch
            {
            }
        }

        #endregion
        #region Properties

        /// <summary>
        /// The getter returns the handler's current document, including any IDs written during
        /// registration, not the string given to the setter; before the first RegisterTree it
        /// returns an empty string.
        /// </summary>
        public string TreeXml
        {
            get
            {
                if (treeHandler != null)
                    return treeHandler.XmlDoc.OuterXml;
                return "";
            }
            set
            {
                treeXml = value;
            }
        }
        public SqlConnection Connection
        {
            get
            {
                return sqlConnection;
            }
            set
            {
                sqlConnection = value;
            }
        }
        /// <summary>
        /// Stays -1 until a registration sets it; 0 after a database call means the tree was
        /// already registered.
        /// </summary>
        public long TreeID
        {
            get
            {
                return treeID;
            }
        }
        public string TreeStringID
        {
            get
            {
                return treeStringID;
            }
        }
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }

        #endregion

        private string treeXml = "";
        private long treeID = -1;
        private string treeStringID = "-1";
        /// <summary>
        /// The parameterless form leaves the connection null, so RegisterTree takes the local-ID
        /// branch unless Connection and the XML are set first.
        /// </summary>
        public QTMTreeXMLRegistration() { }
        public QTMTreeXMLRegistration(SqlConnection sqlConnection, string treeXml)
        {
            this.sqlConnection = sqlConnection;
            this.treeXml = treeXml;
        }


        /// <summary>
        /// Runs ad hoc SQL text and discards any rows; a failure is rethrown as a new Exception
        /// carrying only the original message.
        /// </summary>
        private bool RunQuery(string queryString)
        {
            try
            {
                SqlCommand command = new SqlCommand(queryString, sqlConnection);
                command.CommandType = CommandType.Text;
                SqlDataReader rdr = command.ExecuteReader();
                rdr.Close();

                return true;
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }

        }

        /// <summary>
        /// Returns the Identity column of the first row, or -1 when the procedure returns no rows;
        /// a non-numeric Identity makes long.Parse throw, and that is rethrown to the caller.
        /// </summary>
        private long RunStoredProc(string StProcName, string Arg1Name, string Arg1Value) 
        {
            long returnValue = -1;
            SqlDataReader rdr = null;

            try
            {
                SqlCommand command = new SqlCommand(StProcName, sqlConnection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(Arg1Name, SqlDbType.VarChar);
                command.Parameters[Arg1Name].Value = Arg1Value;
                
                rdr = command.ExecuteReader();
                if (rdr.Read())
                    returnValue = long.Parse(rdr["Identity"].ToString());
                rdr.Close();
                return returnValue;
            }
            catch (Exception err)
            {
                if (rdr != null)
                    rdr.Close();
                throw new Exception(err.Message);
            }
        }

        /// <summary>
        /// Adds each caller-built parameter to a new command and ignores any result rows; it
        /// returns true or throws.
        /// </summary>
        private bool RunStoredProc(string StProcName, List<SqlParameter> inSqlParameter)
        {
            SqlDataReader rdr = null;

            try
            {
                SqlCommand command = new SqlCommand(StProcName, sqlConnection);
                command.CommandType = CommandType.StoredProcedure;

                foreach (SqlParameter p in inSqlParameter)
                {
                    command.Parameters.Add(p);
                }
                
                rdr = command.ExecuteReader();
                rdr.Close();

                return true;
            }
            catch (Exception err)
            {
                if (rdr != null)
                    rdr.Close();
                throw new Exception(err.Message);
            }
            finally
            {
                if (rdr != null)
                    rdr.Close();
            }
        }

        /// <summary>
        /// Unlike the private overloads, errors are captured into WarningString instead of being
        /// thrown, and returnValue stays -1. When iRID is -1 the second parameter is not sent at
        /// all.
        /// </summary>
        public long RunStoredProc(string StProcName, string Arg1Name, string Arg1Value, string Arg2Name, long iRID, out string treeStringID, out string WarningString)
        {
            long returnValue = -1;
            WarningString = "";
            treeStringID = "";

            SqlDataReader rdr = null;
            try
            {
                try
                {
                    SqlCommand command = new SqlCommand(StProcName, sqlConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add(Arg1Name, SqlDbType.VarChar);
                    command.Parameters[Arg1Name].Value = Arg1Value;
                    if (iRID != -1)
                    {
                        command.Parameters.Add(Arg2Name, SqlDbType.BigInt);
                        command.Parameters[Arg2Name].Value = iRID;
                    }

                    rdr = command.ExecuteReader();
                    if (rdr.Read())
                    {
                        returnValue = long.Parse(rdr["Identity"].ToString());
                        // If the result has no TreeStringID column, the reader's indexer throws
                        // and the numeric identity is used instead, so an Identity of 42 gives a
                        // string ID of "42".
                        try
                        {
                            treeStringID = rdr["TreeStringID"].ToString();
                        }
                        catch
                        {
                            treeStringID = returnValue.ToString();
                        }
                    }
                }
                catch (Exception err)
                {
                    WarningString = err.Message;
                }
            }
            finally
            {
                if (rdr != null)
                    rdr.Close();
            }

            return returnValue;
        }

        private bool RunStoredProcParameter(string StProcName, string mainQry, string Arg1Name, out long Arg1Value, string Arg2Name, out long Arg2Value)
        {
            Arg1Value = -1;
            Arg2Value = -1;

            SqlDataReader rdr = null;

            try
            {
                SqlCommand command = new SqlCommand(StProcName, sqlConnection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@XmlInput", SqlDbType.VarChar);
                command.Parameters["@XmlInput"].Value = mainQry;
                command.Parameters.Add(Arg1Name, SqlDbType.BigInt);
                command.Parameters[Arg1Name].Value = Arg1Value;
                command.Parameters.Add(Arg2Name, SqlDbType.BigInt);
                command.Parameters[Arg2Name].Value = Arg2Value;
                command.Parameters[Arg1Name].Direction = ParameterDirection.Output;
                command.Parameters[Arg2Name].Direction = ParameterDirection.Output;

                rdr = command.ExecuteReader();
                // The output values are filled only once the reader is closed. A NULL output
                // comes back as DBNull and the cast throws, which aborts the registration.
                rdr.Close();
                Arg1Value = (Int64)(command.Parameters[Arg1Name].Value);
                Arg2Value = (Int64)(command.Parameters[Arg2Name].Value);

                return true;
            }
            catch (Exception err)
            {
                if (rdr != null)
                    rdr.Close();
                throw new Exception(err.Message);
            }
        }

        /// <summary>
        /// A name of zero or one characters returns null without calling the database. Otherwise
        /// the procedure's results are filled into a DataSet and the first table is returned, so
        /// the procedure must return at least one result set.
        /// </summary>
        public DataTable RunStoredProcedure(string storedProcedureName)
        {
            if (storedProcedureName.Length <= 1)
                return null;
            DataSet dataSetTemp = new DataSet();
            try
            {
                SqlCommand command = new SqlCommand(storedProcedureName, sqlConnection);
                command.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                adapter.Fill(dataSetTemp);

            }
            catch (Exception err)
            {
                Console.WriteLine("RunStoredProcedure, " + storedProcedureName + " failed.");
                Console.WriteLine(err.ToString());
                throw err;
            }
            return dataSetTemp.Tables[0];
        }

        /// <summary>
        /// Register the current tree xml to the database using the connection passed to it
        /// </summary>
        /// <returns>Returns false if the registration failed or was cancelled</returns>

        public bool RegisterTree()
        {
            // All the short overloads funnel into the three-argument RegisterTree; those that take
            // a connection first overwrite the stored connection and XML.
            string errorString;
            return RegisterTree("", "", out errorString);
        }

        public bool RegisterTree(out string errorString)
        {
            return RegisterTree("", "", out errorString);
        }

        /// <summary>
        /// Register the current tree xml to the database using the connection passed to it
        /// </summary>
        /// <param name="sqlConnection">An open Sql database connection</param>
        /// <param name="treeXml">The tree XML document</param>
        /// <returns>Returns false if the registration failed or was cancelled</returns>
        public bool RegisterTree(SqlConnection sqlConnection, string treeXml)
        {
            string errorString;
            return RegisterTree(sqlConnection, treeXml, "", "", out errorString);
        }
        public bool RegisterTree(SqlConnection sqlConnection, string treeXml, out string errorString)
        {
            return RegisterTree(sqlConnection, treeXml, "", "", out errorString);
        }
        /// <summary>
        /// Register the current tree xml to the database using the connection passed to it
        /// </summary>
        /// <param name="sqlConnection">An open Sql database connection</param>
        /// <param name="treeXml">The tree XML document</param>
        /// <param name="comment">An optional comment about the tree being registered</param>
        /// <param name="createdBy">An optional string identifying the person registering the tree</param>
        /// <returns>Returns false if the registration failed or was cancelled</returns>
        public bool RegisterTree(SqlConnection sqlConnection, string treeXml, string comment, string createdBy)
        {
            string errorString;
            return RegisterTree(sqlConnection, treeXml, comment, createdBy, out errorString);
        }

        /// <summary>
        /// Register the current tree xml to the database using the connection passed to it
        /// </summary>
        /// <param name="sqlConnection">An open Sql database connection</param>
        /// <param name="treeXml">The tree XML document</param>
        /// <param name="comment">An optional comment about the tree being registered</param>
        /// <param name="createdBy">An optional string identifying the person registering the tree</param>
        /// <returns>Returns false if the registration failed or was cancelled</returns>
        public bool RegisterTree(SqlConnection sqlConnection, string treeXml, string comment, string createdBy, out string errorString)
        {
            // These assignments persist, so later reads of Connection and TreeXml reflect this
            // call.
            this.sqlConnection = sqlConnection;
            this.treeXml = treeXml;
            return RegisterTree(comment, createdBy, out errorString);
        }

        public bool RegisterTree(string comment, string createdBy, out string errorString)
        {
            // errorString starts empty, so callers can test its length even when true is returned.
            errorString = "";
            // Reset the cancel flag
            cancel = false;
            bool simpleJasFr = false;
            bool storeXML = false;
            try
            {
                // Both a connection and non-empty XML are needed for the database branch;
                // otherwise control falls through to the local-ID branch below.
                if (sqlConnection != null && treeXml != "")
                {
                    if (sqlConnection.State == ConnectionState.Closed)
                        sqlConnection.Open();

                    // A new handler replaces any previous one, so node cursors and IDs from an
                    // earlier registration are not reused.
                    treeHandler = new QTMTreeHandler(treeXml);
                    int leftID = 1;

                    treeID = -1;
                    currentID = 1;

                    // Add the root tree properties & get the tree's string ID

                    string xmlStr = treeHandler.GetRootProperties(comment, createdBy);
                    // Insert failures land in errorString rather than throwing, so the emptiness
                    // check that follows is what stops the registration at this step.
                    treeID = RunStoredProc(ST_PROC_TREE_INSERT, "@XmlInput", xmlStr, "", -1, out treeStringID, out errorString);
                    if (errorString.Trim().Length > 0)
                        return false;       // Tree registration failed

                    if (treeID == 0)
                    {
                        // Tree is already registered
                        return true;            // Tree has already been registered!
                    }

                    // The new IDs are written into the document before any node is inserted, and
                    // the connection's data source and database name are recorded next.
                    treeHandler.UpdateTreeRID(treeID, treeStringID);

                    treeHandler.UpdateTreeRegistrationInformation(sqlConnection.DataSource, sqlConnection.Database);

                    // Get a new tree xml to use the new treeID and get each tests ammended onto that tree
                    // for future reference!

                    try
                    {
                        // Check if the data base has been registed using a simple registration
                        DataTable registrationInfoTbl = RunStoredProcedure(ST_PROC_GET_REGISTRATION_INFO);

                        // Unknown names are ignored, and an unparsable Value leaves the flag
                        // false. Any exception is swallowed, so the defaults are to register every
                        // node and not store the XML.
                        if (registrationInfoTbl != null && registrationInfoTbl.Rows.Count > 0)
                        {
                            foreach (DataRow r in registrationInfoTbl.Rows)
                            {
                                if (r["Name"].ToString() == COL_SIMPLE_REGISTRATION)
                                    bool.TryParse(r["Value"].ToString(), out simpleJasFr);
                                if (r["Name"].ToString() == COL_STORE_XML_FILE)
                                    bool.TryParse(r["Value"].ToString(), out storeXML);
                            }
                        }
                    }
                    catch { }

                    // With simple registration only the root row exists in the database, and the
                    // node walk is skipped.
                    if (!simpleJasFr)
                        leftID = RegisterNodes(leftID);

                    // Runs after the node walk, so the stored XML contains the record IDs that
                    // UpdateNodeID wrote into the document.
                    if (storeXML)
                    {
                        // store xmlstring in tbltreexml;
                        List<SqlParameter> Parameters = new List<SqlParameter>();
                        SqlParameter xmlParam = new SqlParameter("@XmlInput", SqlDbType.Xml);
                        xmlParam.Value = new SqlXml(new XmlTextReader(treeHandler.XmlDoc.InnerXml, XmlNodeType.Document, null));
                        Parameters.Add(xmlParam);
                        SqlParameter treeRIDParam = new SqlParameter("@XmlInput", SqlDbType.Xml);
                        // The long treeID makes this parameter's type BigInt.
                        Parameters.Add(new SqlParameter("@TreeRID", treeID));
                        
                        this.RunStoredProc(ST_PROC_INSERT_TREE_XML, Parameters);
                    }

                    // The node walk stops early on cancel but returns normally, so the cancel is
                    // handled here by deleting the tree row and returning false.
                    if (cancel)
                    {
                        // OK - The registation was canceled by the user
                        // We need to reverse all the updates made so not
                        // to leave in a half registatered tree!
                        try
                        {
                            if (treeID != -1)
                                RunQuery("delete from tblTree where treeRID=" + treeID);
                            if (sqlConnection.State == ConnectionState.Open)
                                sqlConnection.Close();
                        }
                        catch
                        {
                            // Ignore all errors
                        }
                        return false;
                    }

                    try
                    {
                        // The finally block also closes the connection; this close only ends the
                        // success path early.
                        if (sqlConnection.State == ConnectionState.Open)
                            sqlConnection.Close();
                    }
                    catch { }
                    return true;        // Tree registered successfully
                }
                // Simple registration no database file
                treeHandler = new QTMTreeHandler(treeXml);
                string xmlStr1 = treeHandler.GetRootProperties(comment, createdBy);

                Guid guid = System.Guid.NewGuid();
                byte[] byteArray = guid.ToByteArray();
                // treeID is the first eight GUID bytes read as a 64-bit integer; the string ID is
                // only the decimal text of the first byte, so it can range from "0" to "255".
                this.treeID = BitConverter.ToInt64(byteArray, 0);
                treeStringID = byteArray[0].ToString();

                treeHandler.UpdateTreeRID(TreeID, treeStringID);
                treeHandler.UpdateTreeRegistrationInformation(LOCAL_MACHINE, NO_DB);
                return true;
            }
            catch (Exception err)
            {
                // An exception from any node insert or XML parse lands here. The message is
                // returned, the tree's tblTree row is deleted when treeID was assigned, and the
                // method falls through to return false.
                errorString = err.Message;
                // Some kind of error occured during the registration proccess so
                // remove the partly registered tree!
                try
                {
                    if (sqlConnection != null )
                    {
                        if (treeID != -1)
                            RunQuery("delete from tblTree where treeRID=" + treeID);
                        if (sqlConnection.State == ConnectionState.Open)
                            sqlConnection.Close();
                    }
                }
                catch
                {
                    // Ignore all errors
                }
            }
            finally
            {
                // Runs on every exit path, including the early returns, so an open connection is
                // always closed when RegisterTree finishes.
                if (sqlConnection != null && sqlConnection.State == ConnectionState.Open)
                    sqlConnection.Close();
            }
            return false;
        }

        /// <summary>
        /// Inserts each category as a FolderTest node, then its tests, and returns the next free
        /// left value after the last category.
        /// </summary>
        private int RegisterNodes(int leftID)
        {

            bool hasCatagories = treeHandler.GetFirstCatagory;
            string xmlStr;

            while (hasCatagories)
            {
                xmlStr = treeHandler.CurrentCatDetails;

                // An empty category details string ends the walk even if the handler reported more
                // categories.
                if (xmlStr.Trim() == "")
                    break;

                // add properties for new catagory node
                xmlStr = treeHandler.AddXmlStringChildNode(xmlStr, "NodeID", currentID.ToString());
                currentID++;
                xmlStr = treeHandler.AddXmlStringChildNode(xmlStr, "LeftID", leftID.ToString());
                xmlStr = treeHandler.AddXmlStringChildNode(xmlStr, "TreeRID", treeID.ToString());
                xmlStr = treeHandler.AddXmlStringChildNode(xmlStr, "NodeType", "FolderTest");

                long rID = RunStoredProc(ST_PROC_NODE_INSERT, "@XmlInput", xmlStr);
                // The returned record ID is written into the category's node in the document.
                treeHandler.UpdateNodeID(NodeType.CATEGORY, rID);

                bool hasTests = treeHandler.GetFirstTestFromCatagory;
                if (hasTests)
                    HandleTests(leftID + 1);

                hasCatagories = treeHandler.GetNextCatagory;

                // NumberOfTests is read from the category XML captured before moving to the next
                // category; a missing or non-numeric value throws and aborts the whole
                // registration.
                int noOfTests = int.Parse(treeHandler.GetXmlStringChildValue(xmlStr, "NumberOfTests"));
                // For a left value of 1 and three tests, rightID is 1 + 3 * 2 - 1 = 6, and the
                // next category starts at 7.
                int rightID = leftID + noOfTests * 2 - 1;

                leftID = rightID + 1;

                if (cancel)
                    break;          // Cancel was pressed - quit!
            }

            return leftID;
        }

        /// <summary>
        /// Loops over sibling tests under the current parent, recursing into folders; the handler's
        /// cursor properties are read in a fixed order for each node.
        /// </summary>
        private void HandleTests(int leftID)
        {
            bool hasTests = true;

            while (hasTests)
            {
                // Checked before each sibling, so a cancel stops the walk after the current
                // insert.
                if (cancel)
                    return;     // Cancel was pressed - quit!

                string xmlStr = treeHandler.CurrFolderDetails;

                // add properties for new test node
                xmlStr = treeHandler.AddXmlStringChildNode(xmlStr, "NodeID", currentID.ToString());
                currentID++;
                xmlStr = treeHandler.AddXmlStringChildNode(xmlStr, "LeftID", leftID.ToString());
                // Raised before the insert, so a subscriber that sets Cancel here still lets this
                // node be inserted.
                OnRegisteringNodeChanged(treeHandler.CurrentTestName);
                xmlStr = treeHandler.AddXmlStringChildNode(xmlStr, "TreeRID", treeID.ToString());


                long rID;
                // A folder is inserted as FolderTest, followed by its scenarios and, recursively,
                // its children; a plain test uses its own type and then registers its parameters.
                if (treeHandler.TestIsFolder)
                {
                    xmlStr = treeHandler.AddXmlStringChildNode(xmlStr, "NodeType", "FolderTest");
                    rID = RunStoredProc(ST_PROC_NODE_INSERT, "@XmlInput", xmlStr);
                    treeHandler.UpdateNodeID(NodeType.FOLDER, rID);

                    HandleScenarios(rID);
                    bool hasNodes = treeHandler.GetFirstTestFromFolder;
                    if (hasNodes)
                        HandleTests(leftID + 1);
                }
                else
                {
                    xmlStr = treeHandler.AddXmlStringChildNode(xmlStr, "NodeType", treeHandler.CurrentTestType);
                    rID = RunStoredProc(ST_PROC_NODE_INSERT, "@XmlInput", xmlStr);
                    treeHandler.UpdateNodeID(NodeType.TEST, rID);
                    HandleParameters(rID);
                }

                // Update the right values etc
                int noOfTests = int.Parse(treeHandler.GetXmlStringChildValue(xmlStr, "NumberOfTests"));
                // For a test starting at 4 with NumberOfTests 1, rightID is 4 + 2 - 1 = 5, so the
                // next sibling starts at 6.
                int rightID = leftID + noOfTests * 2 - 1;

                leftID = rightID + 1;

                hasTests = treeHandler.GetNextTest;
            }
        }

        /// <summary>
        /// Inserts the current folder's scenario block once, if one exists, linked to the folder's
        /// record ID.
        /// </summary>
        private void HandleScenarios(long currentNodeRID)
        {
            if (cancel)
                return;     // Cancel was pressed - quit!


            bool scenariosExist = treeHandler.GetScenarioFromFolder;
            if (scenariosExist)
            {
                string xmlStr = treeHandler.CurrentScenario;

                // add properties for nodeRID & ScnChildRID
                xmlStr = treeHandler.AddXmlStringSecondChildNodeAll(xmlStr, "NodeRID", currentNodeRID.ToString());
                // The starting value is the folder's record ID plus one, so a folder with record
                // ID 500 passes 501.
                xmlStr = treeHandler.AddXmlStringSecondChildNodeIncrementedIndex(xmlStr, "ScnChildRID", currentNodeRID + 1);
                long rID = RunStoredProc(ST_PROC_SCENARIO_INSERT, "@XmlInput", xmlStr);
                treeHandler.UpdateNodeID(NodeType.SCENARIOS, rID);
            }
        }

        /// <summary>
        /// Inserts each parameter of the current test with the test's record ID as NodeRID, then
        /// writes back both the parameter ID and the array ID returned through output parameters.
        /// </summary>
        private void HandleParameters(long currentNodeRID)
        {
            bool hasParams = treeHandler.GetFirstParameterFromTest;

            while (hasParams)
            {
                if (cancel)
                    return;     // Cancel was pressed - quit!

                string xmlStr = treeHandler.CurrParameterDetials;
                // These are exact text matches; the parameter details are re-read only when
                // UpdateDynamicArraySize returns true.
                if (xmlStr.Contains("<NoOfElements>-1</NoOfElements>") || xmlStr.Contains("<IsDynamicArray>true</IsDynamicArray>"))
                {
                    if (treeHandler.UpdateDynamicArraySize())
                        xmlStr = treeHandler.CurrParameterDetials;
                }

                xmlStr = treeHandler.AddXmlStringChildNode(xmlStr, "NodeRID", currentNodeRID.ToString());
                long rID, arrayRID;
                // The bool result is not checked; a failure throws and aborts the registration.
                RunStoredProcParameter(ST_PROC_PARAM_INSERT, xmlStr, "@ParamIdentity", out rID, "@ArrayIdentity", out arrayRID);

                treeHandler.UpdateNodeID(NodeType.PARAMETER, rID);
                treeHandler.UpdateNodeID(NodeType.ARRAY_PARAMETER, arrayRID);

                hasParams = treeHandler.GetNextParameter;
            }
        }
    }
}
