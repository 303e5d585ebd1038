using System;

namespace RALNOZA.QTMXmlSchema
{
    /// <summary>
    /// To provide column names to generate csv for qtm contents
    /// </summary>
    [System.Serializable]
    public class CSVColumnNames
    {
        /// <summary>
        /// Each header defaults to its literal name and can be overridden to rename that CSV
        /// column. Setting one to null or an empty string leaves that column without a heading.
        /// </summary>
        private string idHeader = "ID";
        /// <summary>
        /// default = "ID"
        /// </summary>
        public String IDHeader { get { return idHeader; } set { idHeader = value; } }

        private string processHeader = "Process";
        /// <summary>
        /// default = "Process"
        /// </summary>
        public String ProcessHeader { get { return processHeader; } set { processHeader = value; } }

        private string stationHeader = "Station";
        /// <summary>
        /// default = "Station"
        /// </summary>
        public String StationHeader { get { return stationHeader; } set { stationHeader = value; } }

        private string lineHeader = "Line";
        /// <summary>
        /// default = "Line"
        /// </summary>
        public String LineHeader { get { return lineHeader; } set { lineHeader = value; } }

        private string modelHeader = "Model";
        /// <summary>
        /// default = "Model"
        /// </summary>
        public String ModelHeader { get { return modelHeader; } set { modelHeader = value; } }

        /// <summary>
        /// This CSV column is named "SerialNumber", while the matching configInfo field is named
        /// UUT_SN.
        /// </summary>
        private string serialNoHeader = "SerialNumber";

        /// <summary>
        /// default = "SerialNumber"
        /// </summary>
        public String SerialNoHeader { get { return serialNoHeader; } set { serialNoHeader = value; } }

        private string testNameHeader = "TestName";
        /// <summary>
        /// default = "TestName"
        /// </summary>
        public String TestNameHeader { get { return testNameHeader; } set { testNameHeader = value; } }

        private string highSpecHeader = "HighSpec";
        /// <summary>
        /// default = "HighSpec"
        /// </summary>
        public String HighSpecHeader { get { return highSpecHeader; } set { highSpecHeader = value; } }

        private string lowSpecHeader = "LowSpec";
        /// <summary>
        /// default = "LowSpec"
        /// </summary>
        public String LowSpecHeader { get { return lowSpecHeader; } set { lowSpecHeader = value; } }

        private string resultHeader = "Result";
        /// <summary>
        /// default = "Result"
        /// </summary>
        public String ResultHeader { get { return resultHeader; } set { resultHeader = value; } }

        private string testTimeHeader = "TestTime";
        /// <summary>
        /// default = "TestTime"
        /// </summary>
        public String TestTimeHeader { get { return testTimeHeader; } set { testTimeHeader = value; } }

        private string testStatusHeader = "TestStatus";
        /// <summary>
        /// default = "TestStatus"
        /// </summary>
        public String TestStatusHeader { get { return testStatusHeader; } set { testStatusHeader = value; } }

        /// <summary>
        /// The property is named TestDateHeader but the default text is "ModifiedDate". Change the
        /// value, not the name, to relabel the column.
        /// </summary>
        private string testDateHeader = "ModifiedDate";
        /// <summary>
        /// default = "ModifiedDate"
        /// </summary>
        public String TestDateHeader { get { return testDateHeader; } set { testDateHeader = value; } }

        /// <summary>
        /// The ErrorCode column has no fixed source here: both configInfo and Test have their own
        /// ErrorCode field.
        /// </summary>
        private string errorCodeHeader = "ErrorCode";
        /// <summary>
        /// default = "ErrorCode"
        /// </summary>
        public String ErrorCodeHeader { get { return errorCodeHeader; } set { errorCodeHeader = value; } }
    }
}
