/*
 * Holds one viewer's data-logging settings: Excel template and output paths, view and file layout
 * choices, grid display switches, and CSV and XML output flags. The class is marked serializable,
 * so a whole instance can be written and read back with a binary formatter, as
 * TestData.WriteDataToFile and ReadDataFromFile do. Path defaults are computed per instance from
 * the executable's folder and the run-time log and template directories. The properties are plain
 * get/set wrappers that do no checking. ValidateGroupName is the only logic, and it is static, so
 * a name can be checked before it is assigned.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RALNOZA.QTMInterface;

namespace RALNOZA.TestResultsLite
{
    [Serializable]
    public class SerialConfig
    {
        public enum ViewTypes
        {
            SingleUnitView,
            AllUnitsInOneSheet,
            NoExcelLogging,
            SingleUnitWideView
        }
        public enum AllUnitsFormatOptions
        {
            WideFormat,
            LongFormat,
            LongWideFormat
        }
        public enum FileOptions
        {
            NewFile,
            AppendFile,
            AllInOneSheet
        }
        // Excel Related Configurations

        string excelTemplate = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), 
            Path.Combine(GlobalInformation.RunTimeConfig.xlTemplatesDirectory, "StatsTemplate.xlt")));
        string groupName = "DefaultGroup";
        /// <summary>
        /// OutputFile and ExcelFileName both default into the log directory, but under different
        /// file names, so the two settings never point at the same file by default.
        /// </summary>
        string outputFile =     Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), 
                                Path.Combine(GlobalInformation.RunTimeConfig.logDirectory, "DefaultXls.xls")));

        string excelFileName =     Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), 
                                Path.Combine(GlobalInformation.RunTimeConfig.logDirectory, "DefaultTestResult.xls")));

        /// <summary>
        /// This is the same folder that the XML path defaults to, the log directory resolved
        /// against the executable's folder.
        /// </summary>
        string fileLocation =     Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), GlobalInformation.RunTimeConfig.logDirectory));

        /// <summary>
        /// Starts as NoExcelLogging even though bEnableExcelLog starts true; the two are stored
        /// separately and nothing here keeps them consistent.
        /// </summary>
        ViewTypes viewType = ViewTypes.NoExcelLogging;
        /// <summary>
        /// Has no initializer, so it starts as NewFile, the first enum member, with value 0.
        /// </summary>
        FileOptions fileOption;
        /// <summary>
        /// Used only when every unit goes into one sheet; the default is LongFormat.
        /// </summary>
        AllUnitsFormatOptions allUnitsFormatOption = AllUnitsFormatOptions.LongFormat;
        bool bEnableExcelLog = true;
        bool promptInvalidGroupName = true;
        bool showCharValue = true;
        bool enableGrid = true;
        bool enableExcelCellColoring = true;
        /// <summary>
        /// Caps how many enabled array elements are logged for each parameter, but only while
        /// EnableVisibleArraySize is true. TestData.AddParam applies the cap by counting enabled
        /// elements. With the defaults, 10 and false, arrays are logged in full.
        /// </summary>
        int maxVisibleArraySize = 10;
        bool autoScrollGrid = true;
        bool enableVisibleArraySize = false;
        bool showTestsWithoutParameters = false;
        bool showLinkedTreeNameColumn = false;
        bool openExcelAfterTestRun = true;
        /// <summary>
        /// Kept as text, and the default is the word "ALL" rather than a count.
        /// </summary>
        string linesToKeep = "ALL";
        bool enableCsvLog=false;

        // XML Related Configurations
        string xmlPath = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),
                                GlobalInformation.RunTimeConfig.logDirectory));
        /// <summary>
        /// XML output is off by default even though xmlPath already has a usable folder.
        /// </summary>
        bool writeXml = false;

        public string ExcelTemplate
        {
            get
            {
                return excelTemplate;
            }
            set
            {
                excelTemplate = value;
            }
        }
        public string GroupName
        {
            get
            {
                return groupName;
            }
            set
            {
                groupName = value;
            }
        }
        public bool EnableExcelLog
        {
            get
            {
                return bEnableExcelLog;
            }
            set
            {
                bEnableExcelLog = value;
            }
        }
        public string OutputFile
        {
            get
            {
                return outputFile;
            }
            set
            {
                outputFile = value;
            }
        }
        public string ExcelFileName
        {
            get
            {
                return excelFileName;
            }
            set
            {
                excelFileName = value;
            }
        }
        public string XmlPath
        {
            get
            {
                return xmlPath;
            }
            set
            {
                xmlPath = value;
            }
        }
        public bool WriteXml
        {
            get
            {
                return writeXml;
            }
            set
            {
                writeXml = value;
            }
        }
        public string FileLocation
        {
            get
            {
                return fileLocation;
            }
            set
            {
                fileLocation = value;
            }
        }
        public ViewTypes ViewType
        {
            get
            {
                return viewType;
            }
            set
            {
                viewType = value;
            }
        }
        public FileOptions FileOption
        {
            get
            {
                return fileOption;
            }
            set
            {
                fileOption = value;
            }
        }
        public AllUnitsFormatOptions AllUnitsFormatOption
        {
            get
            {
                return allUnitsFormatOption;
            }
            set
            {
                allUnitsFormatOption = value;
            }
        }
        public bool PromptInvalidGroupName
        {
            get
            {
                return promptInvalidGroupName;
            }
            set
            {
                promptInvalidGroupName = value;
            }
        }
        public bool ShowCharValue
        {
            get
            {
                return showCharValue;
            }
            set
            {
                showCharValue = value;
            }
        }
        public bool EnableGrid
        {
            get
            {
                return enableGrid;
            }
            set
            {
                enableGrid = value;
            }
        }
        public bool EnableExcelCellColoring
        {
            get
            {
                return enableExcelCellColoring;
            }
            set
            {
                enableExcelCellColoring = value;
            }
        }
        public int MaxVisibleArraySize
        {
            get
            {
                return maxVisibleArraySize;
            }
            set
            {
                maxVisibleArraySize = value;
            }
        }
        public bool AutoScrollGrid
        {
            get
            {
                return autoScrollGrid;
            }
            set
            {
                autoScrollGrid = value;
            }
        }
        public bool EnableVisibleArraySize
        {
            get
            {
                return enableVisibleArraySize;
            }
            set
            {
                enableVisibleArraySize = value;
            }
        }
        public bool ShowTestsWithoutParameters
        {
            get
            {
                return showTestsWithoutParameters;
            }
            set
            {
                showTestsWithoutParameters = value;
            }
        }
        public bool ShowLinkedTreeNameColumn
        {
            get
            {
                return showLinkedTreeNameColumn;
            }
            set
            {
                showLinkedTreeNameColumn = value;
            }
        }
        public bool OpenExcelAfterTestRun
        {
            get
            {
                return openExcelAfterTestRun;
            }
            set
            {
                openExcelAfterTestRun = value;
            }
        }
        public string LinesToKeep
        {
            get
            {
                return linesToKeep;
            }
            set
            {
                linesToKeep = value;
            }
        }
        public bool EnableCSVLog
        {
            get
            {
                return enableCsvLog;
            }
            set
            {
                enableCsvLog = value;
            }
        }
        /// <summary>
        /// Shows a message box and returns false when the name is blank after trimming or contains
        /// a space or an underscore anywhere. For example, "Line A" and "Line_A" both fail, while
        /// "LineA" passes. The checks run in order, so a name made only of spaces reports the
        /// empty-name message and not the invalid-characters one. Because Trim is called first, a
        /// null name throws NullReferenceException instead of returning false.
        /// </summary>
        public static bool ValidateGroupName(string GroupName)
        {
            char[] charsNotAllowed = new char[2];
            charsNotAllowed[0] = ' ';
            charsNotAllowed[1] = '_';

            if (GroupName.Trim().Length == 0)
            {
                MessageBox.Show("Group Name cannot be empty", "Error In Group Name");
                return false;
            }
            else if (GroupName.IndexOfAny(charsNotAllowed) >= 0)
            {

                MessageBox.Show("Invalid chars found", "Error In Group Name");
                return false;
            }
            return true;
        }

    }
}
