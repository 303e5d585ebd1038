/*
 * Holds, per result table, the list of column names the program expects, as plain string lists
 * behind read/write properties. The string constants give one shared spelling for each column
 * name, and GenerateDefaultSchema fills the lists from them. A schema made with the parameterless
 * constructor starts with every list empty, so callers either fill it themselves or take the
 * instance GenerateDefaultSchema returns. The class is marked serializable and has a public
 * parameterless constructor and public get/set list properties, which is the shape .NET
 * serializers need to write it out and rebuild it.
 */
namespace MelvaTo
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Class to define the database schema of QTM and QTM Offline 
    /// Can be serialized out to a default xml as well
    /// Supports only the first tables of the views being looked at ie. SessionData, Test Data, ParameterData, LimitData & ArrayData
    /// </summary>
    [Serializable()]
    public class DataBaseSchema
    {

        // define the release symbols from QTM to QTM Offline Database
        #region Data Base Schema Constants
        public const string SESSIONDATARID = "SessionDataRID";
        /// <summary>
        /// Each value is the column name used when looking columns up in result data.
        /// Utility.IsQmtDatabase, for one, tests for LOT, so changing a value changes which columns
        /// match.
        /// </summary>
        public const string UUT_SN = "UUT_SN";
        public const string MCN = "MCN";
        public const string TREEID = "TreeID";
        public const string TESTERID = "TesterID";
        public const string NODEDATARID = "NodeDataRID";
        public  const string TESTNAME = "TestName";
        public const string PARAMETERNAME = "ParameterName";
        public const string LOWERLIMIT = "LowerLimit";
        public const string NUMVALUE = "NumValue";
        public const string UPPERLIMIT = "UpperLimit";
        public const string CHARVALUE = "CharValue";
        public const string TESTRESULT = "TestResult";
        public const string VISITNUMBER = "VisitNumber";
        public const string GLOBALRESULT = "GlobalResult";
        public const string DVTFLAG = "DvtFlag";
        public const string SCNVALUE = "ScnValue";
        public const string ARRAYPARAMINDEX = "ArrayParamIndex";
        public const string ARRAYLOWERLIMIT = "ArrayLowerLimit";
        public const string ARRAYRESULT = "ArrayResult";
        public const string ARRAYUPPERLIMIT = "ArrayUpperLimit";
        public const string ARRAYPARAMCHARRESULT = "ArrayParamCharResult";
        public const string LINK = "Link";
        public const string PARAMPASSFAIL = "ParamPassFail";

        #endregion

        #region added for calculated columns
        /// <summary>
        /// GenerateDefaultSchema appends all of these to the session column list except RunTitle
        /// and PassFail, which no default list includes.
        /// </summary>
        public const string LOT = "Lot";
        public const string LASTVISIT = "LastVisit";
        public const string PASSFAIL = "PassFail";
        public const string RUNTITLE = "RunTitle";
        public const string PANEL = "Panel";
        public const string SUBPLATE = "SubPlate";
        public const string PLATE = "Plate";
        public const string PRODUCTTYPE = "ProductType";
        public const string PRODUCTNAME = "ProductName";
        public const string LOCATION = "Location";
        public const string SERIALID = "SerialID";
        public const string UOM = "UOM";
        public const string UNITSTARTTIME = "UnitStartTime";
        public const string UNITSTOPTIME = "UnitStopTime";
        public const string STARTTIME = "StartTime";
        public const string STOPTIME = "StopTime";
        public const string WORKSTATION = "WorkStation";

        #endregion

        // List of columns in the session, test, parameter, limit & array data tables
        private List<String> sessionDataColumns = new List<string>();
        /// <summary>
        /// Each list starts empty rather than null, so reading any property on a schema made with
        /// the constructor gives an empty list.
        /// </summary>
        private List<String> testDataColumns = new List<string>();
        private List<String> parameterDataColumns = new List<string>();
        private List<String> limitDataColumns = new List<string>();
        private List<String> arrayDataColumns = new List<string>();
        private List<String> identityColumns = new List<string>();
        private List<String> dateTimeColumns = new List<string>();

        // Path to write the default xml to
        public const string DEFAULT_FILE = "C:\\QDM\\TEMP\\DataBaseSchema.xml";

        /// <summary>
        /// Array Data columns
        /// </summary>
        public List<String> ArrayDataColumns
        {
            // The getter hands out the live list, not a copy, so Add or Remove through it changes
            // this schema directly. The setter swaps in the caller's list object as given, null
            // included.
            get
            {
                return this.arrayDataColumns;
            }
            set
            {
                this.arrayDataColumns = value;
            }
        }

        /// <summary>
        /// Limit Data columns
        /// </summary>
        public List<String> LimitDataColumns
        {
            get
            {
                return this.limitDataColumns;
            }
            set
            {
                this.limitDataColumns = value;
            }
        }
        /// <summary>
        /// Parameter Data columns
        /// </summary>
        public List<String> ParameterDataColumns
        {
            get
            {
                return this.parameterDataColumns;
            }
            set
            {
                this.parameterDataColumns = value;
            }
        }

        /// <summary>
        /// Test Data columns
        /// </summary>
        public List<String> TestDataColumns
        {
            get
            {
                return this.testDataColumns;
            }
            set
            {
                this.testDataColumns = value;
            }
        }
        /// <summary>
        /// Session Data columns
        /// </summary>
        public List<String> SessionDataColumns
        {
            get
            {
                return this.sessionDataColumns;
            }
            set
            {
                this.sessionDataColumns = value;
            }
        }
        /// <summary>
        /// Columns used as identity columns in the current data set
        /// </summary>
        public List<String> IdenitityColumns
        {
            get
            {
                return this.identityColumns;
            }
            set
            {
                this.identityColumns = value;
            }
        }

        /// <summary>
        /// Columns with the DateTime type
        /// </summary>
        public List<String> DateTimeColumns
        {
            get
            {
                return this.dateTimeColumns;
            }
            set
            {
                this.dateTimeColumns = value;
            }
        }

        /// <summary>
        /// Leaves all lists empty; GenerateDefaultSchema gives the filled default layout.
        /// </summary>
        public DataBaseSchema() { }

        // A default schema function to be used in case of a problem.
        public static DataBaseSchema GenerateDefaultSchema()
        {            

            // A new instance is built on each call, so callers may edit the returned lists without
            // affecting later defaults. The private fields are written directly, and the order of
            // the Add calls is the order of each list.
            DataBaseSchema schema = new DataBaseSchema();
            // session data columns
            schema.sessionDataColumns.Add(DataBaseSchema.SESSIONDATARID);
            schema.sessionDataColumns.Add(DataBaseSchema.UUT_SN);
            schema.sessionDataColumns.Add(DataBaseSchema.MCN);
            schema.sessionDataColumns.Add(DataBaseSchema.TREEID);
            schema.sessionDataColumns.Add(DataBaseSchema.TESTERID);
            schema.sessionDataColumns.Add(DataBaseSchema.VISITNUMBER);
            schema.sessionDataColumns.Add(DataBaseSchema.GLOBALRESULT);
            schema.sessionDataColumns.Add(DataBaseSchema.TESTERID);
            schema.sessionDataColumns.Add(DataBaseSchema.DVTFLAG);
            schema.sessionDataColumns.Add(DataBaseSchema.LINK);

            // Calculated columns are appended after the stored session columns, so in the default
            // session list every one of them follows Link.
            schema.sessionDataColumns.Add(DataBaseSchema.LOT);
            schema.sessionDataColumns.Add(DataBaseSchema.PLATE);
            schema.sessionDataColumns.Add(DataBaseSchema.SUBPLATE);
            schema.sessionDataColumns.Add(DataBaseSchema.PANEL);
            schema.sessionDataColumns.Add(DataBaseSchema.LOCATION);
            schema.sessionDataColumns.Add(DataBaseSchema.LASTVISIT);
            schema.sessionDataColumns.Add(DataBaseSchema.PRODUCTNAME);
            schema.sessionDataColumns.Add(DataBaseSchema.PRODUCTTYPE);
            schema.sessionDataColumns.Add(DataBaseSchema.SERIALID);
            schema.sessionDataColumns.Add(DataBaseSchema.UOM);
            schema.sessionDataColumns.Add(DataBaseSchema.UNITSTARTTIME);
            schema.sessionDataColumns.Add(DataBaseSchema.UNITSTOPTIME);
            schema.sessionDataColumns.Add(DataBaseSchema.STARTTIME);
            schema.sessionDataColumns.Add(DataBaseSchema.STOPTIME);
            schema.sessionDataColumns.Add(DataBaseSchema.WORKSTATION);
            
			// test data columns
            schema.testDataColumns.Add(DataBaseSchema.TESTNAME);
            // Test data holds just the name and result columns.
            schema.testDataColumns.Add(DataBaseSchema.TESTRESULT);
			
            // parameter data columns
            schema.parameterDataColumns.Add(DataBaseSchema.PARAMETERNAME);
            // The parameter list also carries every limit and array column, so LowerLimit,
            // UpperLimit, the array limits and the array result columns appear both here and in
            // the limit or array lists below. A column name can belong to more than one list.
            schema.parameterDataColumns.Add(DataBaseSchema.NUMVALUE);
            schema.parameterDataColumns.Add(DataBaseSchema.CHARVALUE);
            schema.parameterDataColumns.Add(DataBaseSchema.PARAMPASSFAIL);
            schema.parameterDataColumns.Add(DataBaseSchema.ARRAYPARAMCHARRESULT);
            schema.parameterDataColumns.Add(DataBaseSchema.ARRAYPARAMINDEX);
            schema.parameterDataColumns.Add(DataBaseSchema.ARRAYRESULT);
            schema.parameterDataColumns.Add(DataBaseSchema.LOWERLIMIT);
            schema.parameterDataColumns.Add(DataBaseSchema.UPPERLIMIT);
            schema.parameterDataColumns.Add(DataBaseSchema.ARRAYUPPERLIMIT);
            schema.parameterDataColumns.Add(DataBaseSchema.ARRAYLOWERLIMIT);
            // limit data columns
            schema.limitDataColumns.Add(DataBaseSchema.LOWERLIMIT);
            // The limit list repeats, in the same order, the last four entries of the parameter
            // list.
            schema.limitDataColumns.Add(DataBaseSchema.UPPERLIMIT);
            schema.limitDataColumns.Add(DataBaseSchema.ARRAYUPPERLIMIT);
            schema.limitDataColumns.Add(DataBaseSchema.ARRAYLOWERLIMIT);
            // array data columns
            schema.arrayDataColumns.Add(DataBaseSchema.PARAMETERNAME);
            // Apart from ParameterName, the array list holds only columns whose names begin with
            // Array.
            schema.arrayDataColumns.Add(DataBaseSchema.ARRAYPARAMCHARRESULT);
            schema.arrayDataColumns.Add(DataBaseSchema.ARRAYPARAMINDEX);
            schema.arrayDataColumns.Add(DataBaseSchema.ARRAYRESULT);
            schema.arrayDataColumns.Add(DataBaseSchema.ARRAYUPPERLIMIT);
            schema.arrayDataColumns.Add(DataBaseSchema.ARRAYLOWERLIMIT);
            // identity columns
            schema.identityColumns.Add(DataBaseSchema.SESSIONDATARID);
            // Only the two row-id columns are marked as identity. NodeDataRID appears in no other
            // default list.
            schema.identityColumns.Add(DataBaseSchema.NODEDATARID);

            // other columns of importance
            schema.dateTimeColumns.Add(DataBaseSchema.STARTTIME);
            // Only StartTime and StopTime are listed as DateTime; UnitStartTime and UnitStopTime
            // are in the session list but not here.
            schema.dateTimeColumns.Add(DataBaseSchema.STOPTIME);
            return schema;
        }
        
    }
}
