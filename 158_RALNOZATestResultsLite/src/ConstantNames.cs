/*
 * Holds the shared string keys, separators, grid captions, layout limits and output file paths of
 * the results viewer. The three paths are static fields. They are built once, when the class is
 * first used, from the executable's folder and the run-time log directory. A later change to that
 * directory does not move them. The separators define the text formats that TestData builds and
 * splits, such as unit-ID pairs and array-indexed parameter names.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using RALNOZA.QTMInterface;


namespace RALNOZA.TestResultsLite
{
    public class ConstantNames
    {
        #region Tester Config Constants
        
        /// <summary>
        /// If logDirectory is an absolute path, Path.Combine drops the executable folder and the
        /// file lands under logDirectory itself.
        /// </summary>
        public static string INTERMEDIATE_BIN_FILE = Path.GetFullPath(
            Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),
            Path.Combine(GlobalInformation.RunTimeConfig.logDirectory,
            "QTM_intermediateData.bin")));
        /// <summary>
        /// This path is not passed through GetFullPath, so it keeps any relative segments of
        /// logDirectory as written.
        /// </summary>
        public static string INTERMEDIATE_CONFIG_FILE = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),
            Path.Combine(GlobalInformation.RunTimeConfig.logDirectory,
            "QTMConfig_intermediateData.bin"));

        public static string OUTPUT_QTM_FORMAT_FILE = Path.GetFullPath(
            Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),
            Path.Combine(GlobalInformation.RunTimeConfig.logDirectory,
            "Output_QTMFormat.xml")));

        public const string CONFIG_COMMENTS = "Comments";
        public const string CONFIG_DATABASE = "Database";
        public const string CONFIG_ERROR_CODE = "ERROR_CODE";
        public const string CONFIG_MACHINE_NAME = "MachineName";
        public const string CONFIG_MCN = "MCN";
        public const string CONFIG_RESULT = "Result";
        public const string CONFIG_RUN_TITLE = "RunTitle";
        public const string CONFIG_SERVER = "Server";
        public const string CONFIG_SESSION_DATA_RID = "SessionDataRID";
        public const string CONFIG_SESSION_NAME = "SessionName";
        public const string CONFIG_START_TIME = "StartTime";
        public const string CONFIG_STOP_TIME = "StopTime";
        public const string CONFIG_SW_MCN = "SW_MCN";
        public const string CONFIG_SW_VER = "SW_VER";
        public const string CONFIG_TESTER_RID = "TESTERID";
        public const string CONFIG_TREE_FILE_NAME = "TreeFileName";
        public const string CONFIG_TREE_ID = "TreeID";
        public const string CONFIG_TREE_TYPE = "TreeType";
        public const string CONFIG_UUT_SN = "UUT_SN";
        public const string CONFIG_WORKSTATION = "WORKSTATION";
        
        // Making #define's
        public const string CONFIG_SEP = "_ _";
        public const string CONFIG_NAME_VALUE_SEP = "__";
        public const string FORMULA_RANGE_SEPARATOR = ":";
        /// <summary>
        /// Placed between an array parameter's name and its element index, so element 3 of "Vout"
        /// is logged as "Vout::3".
        /// </summary>
        public const string ARRAY_INDEX_SEP = "::";

        #endregion

        public const string TEST_RESULT_PASS = "Passed";
        public const string TEST_RESULT_FAIL = "Failed";
        public const string GRID_LOOP_DETAILS = "Loop Details";
        public const string GRID_TEST_NAME = "Test Name";
        public const string GRID_PARAM_NAME = "Param Name";
        public const string GRID_LL = "LL";
        public const string GRID_PARAM_NUM_VALUE = "Param Num Value";
        public const string GRID_PARAM_CHAR_VALUE = "Param Char Value";
        public const string GRID_UL = "UL";
        public const string GRID_LINKED_TREE_NAME = "LinkedTreeName";

        /// <summary>
        /// 31 matches Excel's maximum worksheet-name length. EXCEL_COL_LIMIT below matches the
        /// 256-column limit of the .xls format.
        /// </summary>
        public const int EXCEL_SHEETNAME_LENGTH = 31;
        public const int DEFAULT_START_ROW_INDEX = 1;
        public const int DEFAULT_START_COL_INDEX = 1;
        public const int DEFAULT_CONFIG_LENGTH = 4;
        public const int DEFAULT_CONFIG_ROW_COUNT = 3;
        public const int DEFAULT_FORMULA_COL = 2;
        public const int NEW_TEST_ID = 0;
        public const int MAX_NO_OF_LOOPS = 20;
        public const int EXCEL_COL_LIMIT = 256;

        public const string ORIGINAL_PARAM_NAME = "Array Param Name";

        public static Color TITLE_COLOR = Color.BurlyWood;
    }
}
