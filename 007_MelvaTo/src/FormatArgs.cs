/*
 * Carries the options for one formatting run as a set of read/write properties. These hold the
 * source DataTable, several column-name lists that sort columns into selected, hidden, required,
 * and placed before or after calculated columns, index bounds for the parameter and units column
 * blocks, and flags for loop conditions, run titles and limits. The constructor fills four of the
 * lists from fixed "||"-delimited defaults through Utility.GetListFromDelimitedText; every other
 * list starts empty and every index starts at -1. No property checks or copies what it is given,
 * so the object passes on exactly what callers put into it.
 */
using System.Collections.Generic;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;


namespace MelvaTo
{
    public class FormatArgs
    {
        /// <summary>
        /// Starts as an empty table, not null, so reading DataSource before it is assigned gives a
        /// table with no columns or rows.
        /// </summary>
        private DataTable dataSource = new DataTable();

        private List<string> availableColumns = new List<string>();

        private List<string> selectedColumns = new List<string>();

        private List<string> doNotDisplayColumns = new List<string>();

        private List<string> columnsBeforeCalculatedColumns = new List<string>();

        private List<string> columnsAfterCalculatedColumns = new List<string>();

        private List<string> columnsRequired = new List<string>();

        private List<string> parameterColumns = new List<string>();

        private List<string> _runTitleColumns = new List<string>();

        private List<string> _loopConditionsColumns = new List<string>();

        private FormatFunctions.FormatOptions formatOption;

        /// <summary>
        /// The four index fields start at -1, which no zero-based column position can equal, and
        /// keep that value until a caller assigns them.
        /// </summary>
        private int parameterColumnsStartIndex = -1;

        private int parameterColumnsEndIndex = -1;

        private int unitsColumnStartIndex = -1;

        private int unitsColumnEndIndex = -1;

        private int numberOfColumnsAdded = 0;

        private bool ignoreLoopConditions = false;

        private bool _ignoreRunTitle = false;

        /// <summary>
        /// IgnoreLoopConditions, IgnoreRunTitle and IgnoreLimits all start false and change only
        /// through their setters.
        /// </summary>
        private bool _ignoreLimits = false;

        /// <summary>
        /// EnableColumnSelection is the only flag here that starts true.
        /// </summary>
        private bool enableColumnSelection = true;

        private bool includeParameterRunTimeLimits = false;

        /// <summary>
        /// Typed as object, so readers must cast it to whatever the caller stored. It is null until
        /// set.
        /// </summary>
        private object optionalAgruments = null;

        /// <summary>
        /// Defaults to false, and nothing in this class sets it beyond this default.
        /// </summary>
        private bool isQMTDatabase = false;

        public DataTable DataSource
        {
            get
            {
                // Like every property here, this returns the stored reference itself, so changes
                // to the returned table or list are seen by everyone else holding this FormatArgs.
                return this.dataSource;
            }
            set
            {
                this.dataSource = value;
            }
        }

        public List<string> AvailableColumns
        {
            get
            {
                return this.availableColumns;
            }
            set
            {
                this.availableColumns = value;
            }
        }

        public List<string> DoNotDisplayColumns
        {
            get
            {
                return this.doNotDisplayColumns;
            }
            set
            {
                this.doNotDisplayColumns = value;
            }
        }

        public List<string> SelectedColumns
        {
            get
            {
                return this.selectedColumns;
            }
            set
            {
                this.selectedColumns = value;
            }
        }
        public List<string> ColumnsBeforeCalculatedColumns
        {
            get
            {
                return this.columnsBeforeCalculatedColumns;
            }
            set
            {
                this.columnsBeforeCalculatedColumns = value;
            }
        }
        public List<string> ColumnsAfterCalculatedColumns
        {
            get
            {
                return this.columnsAfterCalculatedColumns;
            }
            set
            {
                this.columnsAfterCalculatedColumns = value;
            }
        }

        public List<string> RequiredColumns
        {
            get
            {
                return this.columnsRequired;
            }
            set
            {
                this.columnsRequired = value;
            }
        }

        public List<string> ParameterColumns
        {
            get
            {
                return this.parameterColumns;
            }
            set
            {
                this.parameterColumns = value;
            }
        }

        public List<string> RunTitleColumns
        {
            get
            {
                return this._runTitleColumns;
            }
            set
            {
                this._runTitleColumns = value;
            }
        }

        public List<string> LoopConditionColumns
        {
            get
            {
                return this._loopConditionsColumns;
            }
            set
            {
                this._loopConditionsColumns = value;
            }
        }

        public FormatFunctions.FormatOptions SelectedFormatOption
        {
            get
            {
                return this.formatOption;
            }
            set
            {
                this.formatOption = value;
            }
        }

        public object OptionalArguments
        {
            get
            {
                return this.optionalAgruments;
            }
            set
            {
                this.optionalAgruments = value;
            }
        }

        public int ParameterColumnsStartIndex
        {
            get
            {
                return this.parameterColumnsStartIndex;
            }
            set
            {
                this.parameterColumnsStartIndex = value;
            }
        }

        public int ParameterColumnsEndIndex
        {
            get
            {
                return this.parameterColumnsEndIndex;
            }
            set
            {
                this.parameterColumnsEndIndex = value;
            }
        }

        public int UnitsColumnStartIndex
        {
            get
            {
                return this.unitsColumnStartIndex;
            }
            set
            {
                this.unitsColumnStartIndex = value;
            }
        }

        public int UnitsColumnEndIndex
        {
            get
            {
                return this.unitsColumnEndIndex;
            }
            set
            {
                this.unitsColumnEndIndex = value;
            }
        }

        public bool IgnoreLoopConditions
        {
            get
            {
                return this.ignoreLoopConditions;
            }
            set
            {
                this.ignoreLoopConditions = value;
            }
        }

        public bool IgnoreRunTitle
        {
            get
            {
                return this._ignoreRunTitle;
            }
            set
            {
                this._ignoreRunTitle = value;
            }
        }

        public bool IgnoreLimits
        {
            get
            {
                return this._ignoreLimits;
            }
            set
            {
                this._ignoreLimits = value;
            }
        }

        public bool IsQMTDatabase
        {
            get
            {
                return this.isQMTDatabase;
            }
            set
            {
                this.isQMTDatabase = value;
            }
        }

        public int NumberOfColumnsAdded
        {
            get
            {
                return this.numberOfColumnsAdded;
            }
            set
            {
                this.numberOfColumnsAdded = value;
            }
        }

        public bool EnableColumnSelection
        {
            get
            {
                return this.enableColumnSelection;
            }
            set
            {
                this.enableColumnSelection = value;
            }
        }

        public bool IncludeParamRunTimeLimits
        {
            get
            {
                return this.includeParameterRunTimeLimits;
            }
            set
            {
                this.includeParameterRunTimeLimits = value;
            }
        }


        public FormatArgs()
        {
            // Defaults are loaded in the constructor, so each new instance gets its own fresh
            // lists and changes on one instance never reach another.
            this.LoadDefaultcolumnOptions();
        }

        private void LoadDefaultcolumnOptions()
        {
            // errorString is overwritten by each of the four calls below and not read afterwards.
            string errorString = "";
            // Splitting on "||" with empty entries removed turns this literal into 17 hidden
            // column names, from SessionDataRID to ParameterName. For example,
            // "RunTitle||ProductType" yields RunTitle and ProductType.
            this.doNotDisplayColumns = Utility.GetListFromDelimitedText(("SessionDataRID||DvtFlag||ScnValue||ArrayLowerLimit||ArrayResult||" 
                + "ArrayUpperLimit||ArrayParamCharResult||ParamPassFail||RunTitle||ProductType||Link||NumValue||LowerLimit||UpperLimit||CharValue||TestName||ParameterName"), "||", out errorString);

            // Selected and available columns get the same nine names but from separate parses, so
            // they are two distinct lists and editing one leaves the other unchanged.
            this.selectedColumns = Utility.GetListFromDelimitedText(("UUT_SN||ProductName||Lot||Plate||SubPlate||Panel||Location||SerialID||TesterID"), "||", out errorString);

            this.availableColumns = Utility.GetListFromDelimitedText(("UUT_SN||ProductName||Lot||Plate||SubPlate||Panel||Location||SerialID||TesterID"), "||", out errorString);

            // The same names minus SerialID, eight in all.
            this.columnsBeforeCalculatedColumns = Utility.GetListFromDelimitedText(("UUT_SN||ProductName||Lot||Plate||SubPlate||Panel||Location||TesterID"), "||", out errorString);
        }

    }

}
