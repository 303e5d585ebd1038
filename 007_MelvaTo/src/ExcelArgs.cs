/*
 * Carries the settings for an Excel output as plain properties over private fields, with no
 * validation and no logic linking one property to another. By default ShowExcel is true, the other
 * flags are false, the names and file names are empty strings, the parameter column indexes are -1
 * and the parameter dictionary is an empty instance.
 */
using System.Collections.Generic;

namespace MelvaTo
{
    public class ExcelArgs
    {
        private bool highlightCells = false;
        private bool includeCharts = false;
        private bool append = false;
        private bool firstRowIsDummy = false;
        private string workBookName = "";
        private string workSheetName = "";
        private string templateFileName = "";
        private string sourceXmlFileName = "";
        private Dictionary<string, ParameterInfo> parameterInfoDictionary = new Dictionary<string, ParameterInfo>();
        /// <summary>
        /// Both parameter column indexes start at -1 and stay there until a caller assigns them.
        /// Nothing here checks that the start comes before the end.
        /// </summary>
        private int parameterColumnStartIndex = -1;
        private int parameterColumnEndIndex = -1;
        private bool showExcel = true;

        public ExcelArgs()
        {
        }

        public bool ShowExcel
        {
            get { return showExcel; }
            set { showExcel = value; }
        }

        public string WorkBookName
        {
            get { return workBookName; }
            set { workBookName = value; }
        }

        public string WorkSheetName
        {
            get { return workSheetName; }
            set { workSheetName = value; }
        }

        public string TemplateFileName
        {
            get { return templateFileName; }
            set { templateFileName = value; }
        }

        public string SourceXMLFileName
        {
            get { return sourceXmlFileName; }
            set { sourceXmlFileName = value; }
        }

        /// <summary>
        /// The setter stores the given dictionary as it is, so assigning null replaces the empty
        /// default and later reads of the property return null.
        /// </summary>
        public Dictionary<string, ParameterInfo> ParameterInfoDictionary
        {
            get { return parameterInfoDictionary; }
            set
            {
                parameterInfoDictionary = value;
            }
        }

        public int ParameterColumnStartIndex
        {
            get { return parameterColumnStartIndex; }
            set
            {
                parameterColumnStartIndex = value;
            }
        }

        public int ParameterColumnEndIndex
        {
            get { return parameterColumnEndIndex; }
            set
            {
                parameterColumnEndIndex = value;
            }
        }
        public bool HighlightCells
        {
            get { return highlightCells; }
            set { highlightCells = value; }
        }

        public bool IncludeCharts
        {
            get { return includeCharts; }
            set { includeCharts = value; }
        }

        /// <summary>
        /// Backed by the field named append.
        /// </summary>
        public bool AppendToSheet
        {
            get { return append; }
            set { append = value; }
        }

        public bool FirstRowIsDummy
        {
            get { return firstRowIsDummy; }
            set { firstRowIsDummy = value; }
        }
    }
}
