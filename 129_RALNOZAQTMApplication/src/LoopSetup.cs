/*
 * Declares part of a Windows Forms dialog for loop setup, holding fixed grid column positions and
 * titles, tree image indices, limit and operator text, and fields that track the selected test
 * node, loop scenario, folder, clipboard and pending changes. The constructor builds the designer
 * controls, ResetRegistrationBooleans clears the four loop change flags, and Dispose releases the
 * designer component container before the base form.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using System.ComponentModel;
using Infragistics.Win;
using QSTestParameters;
using RALNOZA.UpdateApp;
using RALNOZA.QTMAutoUpdate;
using RALNOZA.QSPR.Properties;
using QTMEmbeddedCommon;
using System.Data;
using System.Xml.Serialization;

namespace RALNOZA.QTMApplication
{
    public partial class LoopSetup : System.Windows.Forms.Form
    {
        #region Constants
        public const string GV_LIST = "Global Variables";
        // UGD Constants
        public const int ROW_ID_COLUMN_INDEX = 0;
        public const int CHECK_COLUMN_INDEX = 1;
        public const int DON_T_RUN_CONDITION_INDEX = 2;
        public const int DESCRIPTION_COLUMN_INDEX = 3;
        /// <summary>
        /// Columns 0 to 3 are fixed, so scenario columns begin here; the third scenario column, for
        /// example, sits at 4 + 2 = 6.
        /// </summary>
        public const int SCENARIO_START_COLUMN_INDEX = 4;

        /// <summary>
        /// Both markers are negative, so they can never equal a real column or array index, which
        /// starts at 0.
        /// </summary>
        private const int NOT_ARRAY_PARAMETER = -2;
        private const int SCENARIO_ON_ALL_INDEX = -1;

        private const string VALUE = "Value";
        private const string INPUT = "Input";
        private const string UPPER_LIMIT = "UL";
        private const string LOWER_LIMIT = "LL";
        /// <summary>
        /// The suffixes hold the same text as LOWER_LIMIT and UPPER_LIMIT, so changing one pair
        /// without the other makes them differ.
        /// </summary>
        private const string SUFFIX_LL = "LL";
        private const string SUFFIX_UL = "UL";

        public const string SELECTION = "Selection";
        public const string ROW_ID = "Row ID";
        public const string DESCRIPTION = "Description";
        public const string DONT_RUN_CONDITION = "Don't Run Condition";

        private const string TUTORIAL_FILENAME = @"\\tools.example\QTM\Help\Tutorial\Looping.exe";
        public const string TEST_DESCRIPTION_NAME_SEPARATOR = ",";
        /// <summary>
        /// Operators are comma separated, the same separator as TEST_DESCRIPTION_NAME_SEPARATOR;
        /// the two-character forms are listed ahead of the single "=", "&lt;" and "&gt;".
        /// </summary>
        public const string DONT_RUN_CONDITIONS = "<=,=<,>=,=<,!=,=,<,>";

        public const string ALL_TESTS = "ALLTests";
        #endregion
        #region Variables

        /// <summary>
        /// The image constants are the distinct values 0 through 20, so any new state must take an
        /// unused value.
        /// </summary>
        private const int FOLDER_FAILED_IMAGE = 0;
        private const int RUNNING_TEST_IMAGE = 1;
        private const int FOLDER_IMAGE = 2;
        private const int SELECTED_FOLDER_FAILED_IMAGE = 3;
        private const int PARAMETER_IMAGE = 4;
        private const int SCENARIO_SELECTED_PASSED_IMAGE = 5;
        private const int FOLDER_SELECTED_IMAGE = 6;
        private const int TEST_PASSED_IMAGE = 7;
        private const int TEST_FAILED_IMAGE = 8;
        private const int SCENARIO_SELECTED_FAILED_IMAGE = 9;
        private const int SCENARIO_PASSED_IMAGE = 10;
        private const int FOLDER_PASSED_IMAGE = 11;
        private const int PARAMETER_SELECTED_IMAGE = 12;
        private const int SELECTED_FOLDER_PASSED_IMAGE = 13;
        private const int SCENARIO_FAILED_IMAGE = 14;
        private const int SCENARIO_IMAGE = 15;
        private const int TEST_IMAGE = 16;
        private const int ROOT_IMAGE = 17;
        private const int SCENARIO_SELECTED_IMAGE = 18;
        private const int INPUT_PARAMETER_IMAGE = 19;
        private const int OUTPUT_PARAMETER_IMAGE = 20;

        /// <summary>
        /// Changes the column name
        /// </summary>
        private UltraGridColumn currentCol;

        /// <summary>
        /// Currently selected test node
        /// </summary>
        private UltraTreeNode testNode;
        /// <summary>
        /// Scenario/folder related to LoopFolder
        /// </summary>
        private LoopScenarioValues loopScenario;
        /// <summary>
        /// Clipboard for 2d parameter table and 1d parameter tables
        /// </summary>
        private System.Collections.ArrayList clipBoard;

        private bool modified;

        private bool userEdited;
        /// <summary>
        /// The folder for loop
        /// </summary>
        private FolderTest loopFolder;

        //Internal use

        private bool bColumnNameChangeUser;

        private bool warningShownForListFromFile;

        private LoopCondition currLoopCond;
        private bool LoopSelectionChanged;
        private bool LoopRowDeleted;
        private bool LoopValueChanged;
        private bool LoopChanged;

        private bool cancelPressed;
        private bool okPressed;

        /// <summary>
        /// XmlIgnore keeps XmlSerializer from writing or reading the folder when this object is
        /// serialized.
        /// </summary>
        [XmlIgnore]
        public FolderTest LoopFolder
        {
            get { return loopFolder; }
            set { loopFolder = value; }
        }
        /// <summary>
        /// These start as empty strings rather than null, and gridTable as an empty table, so they
        /// can be read before any loop is selected.
        /// </summary>
        private string oldColumnName = "";
        private DataTable gridTable = new DataTable();
        private string previoiuslySelectedLoopName = string.Empty;
        private System.Windows.Forms.TextBox timeTxt = new System.Windows.Forms.TextBox();
        #endregion

        /// <summary>
        /// Only the four loop change flags are cleared; modified, userEdited and the OK and Cancel
        /// flags keep their values.
        /// </summary>
        private void ResetRegistrationBooleans()
        {
            LoopSelectionChanged = false;
            LoopRowDeleted = false;
            LoopValueChanged = false;
            LoopChanged = false;
        }
        /// <summary>
        /// InitializeComponent must run before any control on the form is used.
        /// </summary>
        public LoopSetup()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not from a finalizer, while
            // base.Dispose runs in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }

}
