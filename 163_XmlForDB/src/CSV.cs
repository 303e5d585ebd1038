using System.IO;

namespace XmlForDB
{
    /// <summary>
    /// Class CSV.
    /// </summary>
    class CSV
    {
        /// <summary>
        /// Holds whatever row number the caller sets; this class neither counts nor checks it.
        /// </summary>
        private int csvRowNumber;
        /// <summary>
        /// The writer is only held here; opening, flushing and closing stay with the code that
        /// assigns it.
        /// </summary>
        private StreamWriter csvFile;

        /// <summary>
        /// Gets or sets csv row number.
        /// </summary>
        public int CSVRowNumber
        {
            // Starts at 0 until set, since the field has no initializer.
            get { return  csvRowNumber; }
            set { csvRowNumber = value; }
        }

        /// <summary>
        /// Gets or sets csv file.
        /// </summary>
        public StreamWriter CSVFile
        {
            get { return csvFile; }
            set { csvFile = value; }
        }
    }

    /// <summary>
    /// Class XML.
    /// </summary>
    class XML
    {
        private string fileName;
        /// <summary>
        /// As with CSVFile, the writer's lifetime belongs to the caller; FileName is stored
        /// separately and is not tied to this writer.
        /// </summary>
        private System.Xml.XmlTextWriter xmlStream;

        /// <summary>
        /// Gets or sets File name.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// Gets or sets XML stream.
        /// </summary>
        public System.Xml.XmlTextWriter XMLStream
        {
            get { return xmlStream; }
            set { xmlStream = value; }
        }

    }

    /// <summary>
    /// Class TestResultData.
    /// </summary>
    class TestResultData
    {
        /// <summary>
        /// Defaults to TimeSpan.Zero when never assigned, so a zero duration can mean either "not
        /// measured" or "took no time".
        /// </summary>
        private System.TimeSpan testDuration;
        private RALNOZA.QTMInterface.MsgData testMsgData;

        /// <summary>
        /// Gets or sets testDuration.
        /// </summary>
        public System.TimeSpan TestDuration
        {
            get { return testDuration; }
            set { testDuration = value; }
        }
        /// <summary>
        /// Gets or sets testData.
        /// </summary>
        public RALNOZA.QTMInterface.MsgData TestMsgData
        {
            get { return testMsgData; }
            set { testMsgData = value; }
        }    
    }

    /// <summary>
    /// Class TestData.
    /// </summary>
    class TestData
    {
        /// <summary>
        /// Row number and all string fields start as 0 and null; readers must allow for null
        /// limits, values or pass/fail text on rows that were never filled in.
        /// </summary>
        private int rowNumber;
        private string testName;
        private string paramName;
        private string loopDetails;
        private string upperLimit;
        private string lowerLimit;
        private string resultValue;
        /// <summary>
        /// Defaults to TimeSpan.Zero unless assigned.
        /// </summary>
        private System.TimeSpan testTime;
        private string passFail;

        /// <summary>
        /// Gets or sets test row number.
        /// </summary>
        public int RowNumber
        {
            get { return rowNumber; }
            set
            {
                rowNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets test name.
        /// </summary>
        public string TestName
        {
            get { return testName; }
            set
            {
                testName = value;
            }
        }

        /// <summary>
        /// Gets or sets param name.
        /// </summary>
        public string ParamName
        {
            get { return paramName; }
            set
            {
                paramName = value;
            }
        }
        /// <summary>
        /// Gets or sets loop details.
        /// </summary>
        public string LoopDetails
        {
            get { return loopDetails; }
            set
            {
                loopDetails = value;
            }
        }

        /// <summary>
        /// Gets or sets upper limit.
        /// </summary>
        public string UpperLimit
        {
            get { return upperLimit; }
            set
            {
                upperLimit = value;
            }
        }
 
        /// <summary>
        /// Gets or sets lower limit.
        /// </summary>
        public string LowerLimit
        {
            get { return lowerLimit; }
            set
            {
                lowerLimit = value;
            }
        }
        /// <summary>
        /// Gets or sets result value.
        /// </summary>
        public string ResultValue
        {
            get { return resultValue; }
            set
            {
                resultValue = value;
            }
        }

        /// <summary>
        /// Gets or sets test time.
        /// </summary>
        public System.TimeSpan TestTime
        {
            get { return testTime; }
            set
            {
                testTime = value;
            }
        }
 
        /// <summary>
        /// Gets or sets pass fail.
        /// </summary>
        public string PassFail
        {
            get { return passFail; }
            set
            {
                passFail = value;
            }
        }    
    }
}
