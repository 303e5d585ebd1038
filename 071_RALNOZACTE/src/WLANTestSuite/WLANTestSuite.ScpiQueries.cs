using System;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.WCNTester;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    /// <summary>
    /// WLAN test suite.
    /// </summary>
    public partial class WLANTestSuite
    {
        /// <summary>
        /// Sends a text query continuously, loops until: the incoming text matches a provided
        /// text, returns true, OR, the timeout expires, returns false.
        /// </summary>
        /// <param name="query">
        /// The text query to send to the instrument (NO Trim), must end with a question mark (?)
        /// </param>
        /// <param name="matchResponse">
        /// The text response, returned from the instrument (NO Trim),
        /// that exits the query loop
        /// </param>
        /// <param name="timeoutMsec">
        /// The maximum number of milliSeconds to wait, for the text query to complete
        /// (default: 5000 ; minimum: 1 ; maximum: 900,000 milliSeconds [15 minutes])
        /// </param>
        /// <param name="intervalMsec">
        /// The interval time between the querys
        /// (default: 250 ; minimum: 1 ; maximum: 5,000 milliSeconds [5 seconds])
        /// </param>
        /// <returns>
        /// None
        /// </returns>
        [QTMParameter("timeoutMsec", "5000", " ", " ", "mSec",
            "The maximum number of milliSeconds to wait, for the text query to complete " +
            "(default: 5000 ; minimum: 1 ; maximum: 900,000 milliSeconds [15 minutes])")]
        [QTMParameter("intervalMsec", "250", " ", " ", "mSec",
            "The interval time between the querys " +
            "(default: 250 ; minimum: 1 ; maximum: 5,000 milliSeconds [5 seconds])")]
        [QTMParameter("query", ":QCOM:WLAN:SYST:OPC?", " ", " ", "text",
            "The text query to send to the instrument (NO Trim), must end with a question mark (?)")]
        [QTMParameter("matchResponse", "1", " ", " ", "text",
            "The text response, returned from the instrument (NO Trim), that exits the query loop")]
        [QTMTest("Loops a query (NO Trim) until matching the text response (NO Trim), or timing out")]
        public bool ScpiQueryLoopUntilMatch(string query,
                                                    string matchResponse,
                                                    int timeoutMsec,
                                                    int intervalMsec)
        {
            // The error text is reset to a single space at the start of every step, so a message
            // left by an earlier step never carries over into this one. Every step in this class
            // follows the same pattern.
            this.ErrorMessage = " ";

            try
            {
                // The tester is fetched again on every call, and the null check that follows
                // catches the case where it has not been initialized yet. Without that check, the
                // call below would throw, and the log would only show the exception text instead
                // of the hint to run InitializeWLANTester.
                getWLANTestBox();

                if (WLANTestBox == null)
                {
                    // The appended (char)10 is a line feed. It ends each logged failure message,
                    // and every LogError call that adds it follows this convention.
                    LogError(@"ScpiQueryLoopUntilMatch() failed: WLANTestBox is null. Please run InitializeWLANTester." + (char)10);
                    return false;
                }

                // The tester's result is returned as it is. True means the reply matched
                // matchResponse, and false means the timeout ran out first. timeoutMsec and
                // intervalMsec are passed through without being checked here, so any limits on
                // them are enforced by the tester, not by this step.
                return ((IWCNTesterInterface_SCPI)WLANTestBox).ScpiQueryUntilMatch(query,
                                                       matchResponse,
                                                       timeoutMsec,
                                                       intervalMsec);
            }
            catch (Exception e)
            {
                // Any exception thrown by the tester, including one for an invalid argument, is
                // logged and turned into a fail result. It is not passed on to the caller.
                LogError(@"ScpiQueryLoopUntilMatch() failed: " + e.Message);
                return false;
            }
        }


        /// <summary>
        /// Send a text query to the instrument (NO Trim) and return the array of doubles.
        /// </summary>
        /// <param name="query">
        /// The text query to send to the instrument (NO Trim), must end with a question mark (?)
        /// </param>
        /// <param name="results">
        /// The signed double-precision (64-bit) floating-point array, returned from the instrument
        /// </param>
        /// <param name="resultsQuery">
        /// The input parameter 'query' sent to the instrument
        /// </param>
        /// <param name="resultsSeparatorCharacter">
        /// The results parse character token, sent by the instrument to separate multiple results data,
        /// default is a comma (,)
        /// </param>
        /// <param name="resultsSelectedElements">
        /// The selected 'results' array elements
        /// </param>
        /// <param name="resultsSelectedElementsIndex">
        /// The selected 'results' array element index(es);
        /// single value(s) AND/OR start:stop:step_size values
        /// (wildcard character '*' represents the last element OR
        /// all the elements between the START and STOP values)
        /// </param>
        /// <param name="timeoutMsec">
        /// The maximum number of milliSeconds to wait, for the text query to complete
        /// (default: 5000 ; minimum: 1 ; maximum: 900,000 milliSeconds [15 minutes])
        /// </param>
        /// <returns>
        /// None
        /// </returns>
        [QTMParameter("resultsSelectedElements", "", " ", " ", "double",
            "The selected 'results' array elements")]
        [QTMParameter("resultsSelectedElementsIndex", "", " ", " ", "index",
            "The selected 'results' array element index(es); " +
            "single value(s) AND/OR start:stop:step_size values " +
            "(wildcard character '*' represents the last element OR " +
            "all the elements between the START and STOP values)")]
        [QTMParameter("timeoutMsec", "5000", " ", " ", "mSec",
            "The maximum number of milliSeconds to wait, for the text query to complete " +
            "(default: 5000 ; minimum: 1 ; maximum: 900,000 milliSeconds [15 minutes])")]
        [QTMParameter("query", ":QCOM:WLAN:CALC:EVM:CHAin?", " ", " ", "text",
            "The text query to send to the instrument (NO Trim), must end with a question mark (?)")]
        [QTMParameter("resultsQuery", "", " ", " ", "text",
            "The input parameter 'query' sent to the instrument")]
        [QTMParameter("results", "", " ", " ", "double",
            "The signed double-precision (64-bit) floating-point array, returned from the instrument")]
        [QTMTest("Send a text query to the instrument (NO Trim) and return the array of doubles")]
        [QTMParameter("resultsSeparatorCharacter", ",", " ", " ", "character",
            "The results parse character token, sent by the instrument to separate multiple results data, " +
            "default is a comma (,)")]
        public bool ScpiQueryParseDoubles(string query,
                                                  out string resultsQuery,
                                                  out double[] results,
                                                  out double[] resultsSelectedElements,
                                                  string resultsSeparatorCharacter = ",",
                                                  string resultsSelectedElementsIndex = "",
                                                  long timeoutMsec = 5000)
        {
            // All out parameters are set before the try block because C# requires them to be
            // assigned on every return path, including the early returns below. This also means a
            // caller that gets false receives empty arrays rather than null, and resultsQuery
            // always echoes the query that was given.
            resultsQuery = query;
            results = new double[0];
            resultsSelectedElements = new double[0];
            ErrorMessage = " ";

            try
            {
                getWLANTestBox();

                if (WLANTestBox == null)
                {
                    LogError(@"ScpiQueryParseDoubles() failed: WLANTestBox is null. Please run InitializeWLANTester." + (char)10);
                    return false;
                }

                // The question mark check applies only when a query is given. A null or empty
                // query skips the check and is passed on to the tester unchanged. The check looks
                // for a '?' anywhere in the text, not only at the end.
                if (string.IsNullOrEmpty(query) == false)
                {
                    if (query.Contains("?") == false)
                    {
                        LogError(@"ScpiQueryParseDoubles() failed: a query must contain a query character '?': " +
                                 query + @"." + (char)10);
                        return false;
                    }
                }

                // The separator must be present before its first character is read below. A null
                // or empty separator is rejected here with a fail result and is never sent on.
                if (CheckQsprNullOrEmpty(resultsSeparatorCharacter))
                {
                    LogError(@"ScpiQueryParseDoubles() failed: resultsSeparatorCharacter can NOT be null." +
                             (char)10);
                    return false;
                }

                // The outer quotes are removed first, so that a separator typed as a quoted string
                // still yields the separator character itself rather than a quote. If removing
                // them leaves an empty string, the [0] index below throws, and the catch block
                // turns that into a logged failure.
                resultsSeparatorCharacter = RemoveLeadingAndTrailingQuotes(resultsSeparatorCharacter);

                // Only the first character is passed to the parser. A longer separator string is
                // cut down to its first character, so ";;" splits on ';'.
                var csvSep = resultsSeparatorCharacter[0];

                // The tester writes straight into this step's out parameters. If it throws partway
                // through, any outputs it has already assigned stay as they are, except results,
                // which the catch block resets.
                ((IWCNTesterInterface_SCPI)WLANTestBox).ScpiQueryParseDoubles(query,
                                                  out resultsQuery,
                                                  out results,
                                                  out resultsSelectedElements,
                                                  csvSep,
                                                  resultsSelectedElementsIndex,
                                                  timeoutMsec);
            }
            catch ( Exception e)
            {
                // Only results is cleared back to an empty array here. resultsQuery and
                // resultsSelectedElements keep whatever value they held when the exception was
                // thrown.
                results = new double[0];
                LogError(@"ScpiQueryParseDoubles() failed: " + e.Message);
                return false;
            }

            // The step passes whenever the tester call returns without throwing. The contents of
            // the parsed arrays are not checked here.
            return true; // pass
        }


        /// <summary>
        /// Send a text query to the instrument (NO Trim), and return the multiple results parsed into their
        /// basic types (e.g for 'CSV; Comma Separated Values' the 'separator character' is a comma [,]).
        /// </summary>
        /// <param name="query">
        /// The text query to send to the instrument (NO Trim), must end with a question mark (?)
        /// </param>
        /// <param name="decimal128Results">
        /// The signed decimal (128-bit) array, returned from the instrument
        /// </param>
        /// <param name="doubleResults">
        /// The signed double-precision (64-bit) floating-point array, returned from the instrument
        /// </param>
        /// <param name="int16Results">
        /// The signed integer (16-bit) array, returned from the instrument
        /// </param>
        /// <param name="int32Results">
        /// The signed integer (32-bit) array, returned from the instrument
        /// </param>
        /// <param name="int64Results">
        /// The signed integer (64-bit) array, returned from the instrument
        /// </param>
        /// <param name="int8Results">
        /// The signed integer (8-bit) array, returned from the instrument
        /// </param>
        /// <param name="resultsQuery">
        /// The input parameter 'query' sent to the instrument
        /// </param>
        /// <param name="resultsSelectedElements">
        /// The selected 'results' array elements
        /// </param>
        /// <param name="resultsSeparatorCharacter">
        /// The results parse character token, sent by the instrument to separate multiple results data,
        /// default is a comma (,)
        /// </param>
        /// <param name="resultsSelectedElementsIndex">
        /// The selected 'results' array element index(es);
        /// single value(s) AND/OR start:stop:step_size values
        /// (wildcard character '*' represents the last element OR
        /// all the elements between the START and STOP values)
        /// </param>
        /// <param name="resultsType">
        /// The returned results data type
        /// </param>
        /// <param name="singleResults">
        /// The signed single-precision (32-bit) floating-point array, returned from the instrument
        /// </param>
        /// <param name="textResults">
        /// The text array, returned from the instrument
        /// </param>
        /// <param name="timeoutMsec">
        /// The maximum number of milliSeconds to wait, for the text query to complete
        /// (default: 5000 ; minimum: 1 ; maximum: 900,000 milliSeconds [15 minutes])
        /// </param>
        /// <param name="uint16Results">
        /// The unsigned integer (16-bit) array, returned from the instrument
        /// </param>
        /// <param name="uint32Results">
        /// The unsigned integer (32-bit) array, returned from the instrument
        /// </param>
        /// <param name="uint64Results">
        /// The unsigned integer (64-bit) array, returned from the instrument
        /// </param>
        /// <param name="uint8Results">
        /// The unsigned integer (8-bit) array, returned from the instrument
        /// </param>
        /// <returns>
        /// None
        /// </returns>
        [QTMParameter("decimal128Results", "", " ", " ", "decimal",
            "The signed decimal (128-bit) array, returned from the instrument")]
        [QTMParameter("singleResults", "", " ", " ", "single",
            "The signed single-precision (32-bit) floating-point array, returned from the instrument")]
        [QTMParameter("doubleResults", "", " ", " ", "double",
            "The signed double-precision (64-bit) floating-point array, returned from the instrument")]
        [QTMParameter("resultsSelectedElements", "", " ", " ", "",
            "The selected 'results' array elements")]
        [QTMParameter("resultsSeparatorCharacter", ",", " ", " ", "character",
            "The results parse character token, sent by the instrument to separate multiple results data, " +
            "default is a comma (,)")]
        [QTMParameter("resultsSelectedElementsIndex", "", " ", " ", "index",
            "The selected 'results' array element index(es); " +
            "single value(s) AND/OR start:stop:step_size values " +
            "(wildcard character '*' represents the last element OR " +
            "all the elements between the START and STOP values)")]
        [QTMParameter("uint64Results", "", " ", " ", "ulong",
            "The unsigned integer (64-bit) array, returned from the instrument")]
        [QTMParameter("timeoutMsec", "5000", " ", " ", "mSec",
            "The maximum number of milliSeconds to wait, for the text query to complete " +
            "(default: 5000 ; minimum: 1 ; maximum: 900,000 milliSeconds [15 minutes])")]
        [QTMTest("Send a text query to the instrument (NO Trim), and return the ASCII parsed results")]
        [QTMParameter("query", ":QCOM:WLAN:CALC:SMAS:TRAC:POW? 1", " ", " ", "text",
            "The text query to send to the instrument (NO Trim), must end with a question mark (?)")]
        [QTMParameter("resultsType", "64", " ", " ", "enum", "The returned results data type",
            DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("resultsQuery", "", " ", " ", "text",
            "The input parameter 'query' sent to the instrument")]
        [QTMParameter("textResults", "", " ", " ", "text",
            "The text array, returned from the instrument")]
        [QTMParameter("int8Results", "", " ", " ", "sbyte",
            "The signed integer (8-bit) array, returned from the instrument")]
        [QTMParameter("uint8Results", "", " ", " ", "byte",
            "The unsigned integer (8-bit) array, returned from the instrument")]
        [QTMParameter("int16Results", "", " ", " ", "short",
            "The signed integer (16-bit) array, returned from the instrument")]
        [QTMParameter("uint16Results", "", " ", " ", "ushort",
            "The unsigned integer (16-bit) array, returned from the instrument")]
        [QTMParameter("int32Results", "", " ", " ", "int",
            "The signed integer (32-bit) array, returned from the instrument")]
        [QTMParameter("uint32Results", "", " ", " ", "uint",
            "The unsigned integer (32-bit) array, returned from the instrument")]
        [QTMParameter("int64Results", "", " ", " ", "long",
            "The signed integer (64-bit) array, returned from the instrument")]
        public bool ScpiQueryParseTypes(string query,
                                                ParseResultsType resultsType,
                                                out string resultsQuery,
                                                out string[] textResults,
                                                out sbyte[] int8Results,
                                                out byte[] uint8Results,
                                                out short[] int16Results,
                                                out ushort[] uint16Results,
                                                out int[] int32Results,
                                                out uint[] uint32Results,
                                                out long[] int64Results,
                                                out ulong[] uint64Results,
                                                out decimal[] decimal128Results,
                                                out float[] singleResults,
                                                out double[] doubleResults,
                                                out object[] resultsSelectedElements,
                                                string resultsSeparatorCharacter = ",",
                                                string resultsSelectedElementsIndex = "",
                                                long timeoutMsec = 5000)
        {

            // initialize values
            resultsQuery = query;
            // Every typed array starts out empty, so that on any failure path the caller sees zero
            // elements rather than null, whichever resultsType was asked for.
            textResults = new string[] { };
            int8Results = new sbyte[] { };
            uint8Results = new byte[] { };
            int16Results = new short[] { };
            uint16Results = new ushort[] { };
            int32Results = new int[] { };
            uint32Results = new uint[] { };
            int64Results = new long[] { };
            uint64Results = new ulong[] { };
            decimal128Results = new decimal[] { };
            singleResults = new float[] { };
            doubleResults = new double[] { };
            resultsSelectedElements = new object[] { };
            ErrorMessage = " ";

            try
            {
                getWLANTestBox();

                if (WLANTestBox == null)
                {
                    LogError(@"ScpiQueryParseTypes() failed: WLANTestBox is null. Please run InitializeWLANTester." + (char)10);
                    return false;
                }
                
                // As in the other query steps, a null or empty query bypasses the '?' check and
                // goes to the tester as given.
                if (string.IsNullOrEmpty(query) == false)
                {
                    if (query.Contains("?") == false)
                    {
                        LogError(@"ScpiQueryParseTypes() failed: a query must contain a query character '?': " +
                                 query + @"." + (char)10);
                        return false;
                    }
                }
                
                // The separator has to be checked before RemoveLeadingAndTrailingQuotes and the
                // [0] index below. Otherwise a null or empty value would throw instead of failing
                // with a clear message.
                if (CheckQsprNullOrEmpty(resultsSeparatorCharacter))
                {
                    LogError(@"ScpiQueryParseTypes() failed: resultsSeparatorCharacter can NOT be null." +
                             (char)10);
                    return false;
                }

                resultsSeparatorCharacter = RemoveLeadingAndTrailingQuotes(resultsSeparatorCharacter);

                // Only the first character of the separator string is used to split the reply.
                var csvSep = resultsSeparatorCharacter[0];

                // resultsType selects how the reply is parsed. The tester fills the typed out
                // arrays directly, and the arrays for types that were not selected keep whatever
                // the tester assigns to them.
                ((IWCNTesterInterface_SCPI)WLANTestBox).ScpiQueryParseResults(query,
                                                  (DataResultsType)resultsType,
                                                  out resultsQuery,
                                                  out textResults,
                                                  out int8Results,
                                                  out uint8Results,
                                                  out int16Results,
                                                  out uint16Results,
                                                  out int32Results,
                                                  out uint32Results,
                                                  out int64Results,
                                                  out uint64Results,
                                                  out decimal128Results,
                                                  out singleResults,
                                                  out doubleResults,
                                                  out resultsSelectedElements,
                                                  csvSep,
                                                  resultsSelectedElementsIndex,
                                                  timeoutMsec);
            }
            catch (Exception e)
            {
                // Every array is reset after a failure, so the caller never receives a partly
                // filled mix of typed results from a parse that stopped halfway. resultsQuery is
                // left as it was.
                textResults = new string[] { };
                int8Results = new sbyte[] { };
                uint8Results = new byte[] { };
                int16Results = new short[] { };
                uint16Results = new ushort[] { };
                int32Results = new int[] { };
                uint32Results = new uint[] { };
                int64Results = new long[] { };
                uint64Results = new ulong[] { };
                decimal128Results = new decimal[] { };
                singleResults = new float[] { };
                doubleResults = new double[] { };
                resultsSelectedElements = new object[] { };
                LogError(@"ScpiQueryParseTypes() failed: " + e.Message);
                return false;
            }

            // Pass only means the query and parse finished without an exception. It does not mean
            // any array holds data.
            return true; // pass
        }



        /// <summary>
        /// Send a text query to the instrument (NO Trim)
        /// and save to a file, either: the returned results -or- the calculated x-axis values & the y-axis returned results.
        /// Append the date-time stamp to the file name (_yyyyMMdd-HHmmssff)
        /// </summary>
        /// <param name="query">
        /// The text query to send to the instrument (NO Trim), must end with a question mark (?)
        /// </param>
        /// <param name="resultsFormat">
        /// The returned results data format
        /// (default = ASCII)
        /// </param>
        /// <param name="resultsQuery">
        /// The input parameter 'query' sent to the instrument
        /// </param>
        /// <param name="savedFilePathName">
        /// The name of the path-file (with the appended date-time stamp) that was saved
        /// </param>
        /// <param name="asciiResultsSeparatorCharacter">
        /// The results parse character token, sent by the instrument to separate multiple results data, default is a comma (,)
        /// </param>
        /// <param name="arbitraryBlockByteOrder">
        /// The order of the byte transmission over the socket
        /// (default = BigEndian) Integer types ONLY
        /// </param>
        /// <param name="filePathName">
        /// The path-name of the file to save the results into
        /// </param>
        /// <param name="fileAppendDateTimeStamp">
        /// Append a date-time stamp into the filePathName ('_yyyyMMdd-HHmmssff')
        /// </param>
        /// <param name="fileXaxisStartValue">
        /// The start value of the data x-axis,
        /// (if start & stop both equal zero, only the results data is saved)
        /// </param>
        /// <param name="fileXaxisStopValue">
        /// The stop value of the data x-axis,
        /// (if start & stop both equal zero, only the results data is saved)
        /// </param>
        /// <param name="fileDataInColumn">
        /// File data format: false (default) = data in row(s), true = data in column(s)
        /// </param>
        /// <param name="fileRowSeparatorCharacter">
        /// The file parse character token, used to separate the file row data, default is a comma (,)
        /// </param>
        /// <param name="timeoutMsec">
        /// The maximum number of milliSeconds to wait, for the text query to complete
        /// (default: 5000 ; minimum: 1 ; maximum: 900,000 milliSeconds [15 minutes])
        /// </param>
        /// <returns>
        /// None
        /// </returns>
        [QTMParameter("resultsQuery", "", " ", " ", "text",
            "The input parameter 'query' sent to the instrument")]
        [QTMParameter("fileAppendDateTimeStamp", "1", " ", " ", "boolean",
            "Append a date-time stamp into the filePathName ('_yyyyMMdd-HHmmssff')",
            DisplayHint = DisplayHints.CHECK)]
        [QTMParameter("query", ":FETCh:TRACe?", " ", " ", "text",
            "The text query to send to the instrument (NO Trim), must end with a question mark (?)")]
        [QTMParameter("resultsFormat", "-1", " ", " ", "enum",
            "The returned results data format (default = ASCII)", DisplayHint = DisplayHints.NORMAL)]
        [QTMTest("Send a text query to the instrument (NO Trim) and save to a file, " +
                "either: the returned results -or- " +
                "the calculated x-axis values & the y-axis returned results. " +
                "Append the date-time stamp to the file name (_yyyyMMdd-HHmmssff)")]
        [QTMParameter("savedFilePathName", "", " ", " ", "filePathName",
            "The name of the path-file (with the appended date-time stamp) that was saved")]
        [QTMParameter("asciiResultsSeparatorCharacter", ",", " ", " ", "character",
            "The results parse character token, sent by the instrument to separate multiple results data, " +
            "default is a comma (,)")]
        [QTMParameter("arbitraryBlockByteOrder", "0", " ", " ", "enum",
            "The order of the byte transmission over the socket (default = BigEndian)",
            DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("filePathName", "", " ", " ", "filePathName",
            "The path-name of the file to save the results into", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("fileRowSeparatorCharacter", ",", " ", " ", "character",
            "The file parse character token, " +
            "used to separate the file row data, " +
            "default is a comma (,)")]
        [QTMParameter("fileXaxisStartValue", "0", " ", " ", "double",
            "The start value of the data x-axis, " +
            "(if start & stop both equal zero, only the results data is saved)")]
        [QTMParameter("fileXaxisStopValue", "0", " ", " ", "double",
            "The stop value of the data x-axis, " +
            "(if start & stop both equal zero, only the results data is saved)")]

        [QTMParameter("fileDataInColumn", "0", " ", " ", "boolean",
            "File data format: false (default) = data in row(s), true = data in column(s)",
            DisplayHint = DisplayHints.CHECK)]
        [QTMParameter("timeoutMsec", "5000", " ", " ", "mSec",
            "The maximum number of milliSeconds to wait, for the text query to complete " +
            "(default: 5000 ; minimum: 1 ; maximum: 900,000 milliSeconds [15 minutes])")]
        public bool ScpiQuerySaveFile(string query,
                                      ResponseDataFormat resultsFormat,
                                      out string resultsQuery,
                                      out string savedFilePathName,
                                      string asciiResultsSeparatorCharacter = ",",
                                      ArbitraryBlockByteOrder arbitraryBlockByteOrder = ArbitraryBlockByteOrder.Network_BigEndian,
                                      string filePathName = "",
                                      bool fileAppendDateTimeStamp = true,
                                      double fileXaxisStartValue = (double)0,
                                      double fileXaxisStopValue = (double)0,
                                      bool fileDataInColumn = false,
                                      string fileRowSeparatorCharacter = ",",
                                      long timeoutMsec = 5000)
        {
            // savedFilePathName starts out empty. On every failure path it stays empty, because it
            // is set only from the tester's return value after a successful save.
            resultsQuery = query;
            savedFilePathName = "";
            ErrorMessage = " ";

            try
            {
                getWLANTestBox();

                if (WLANTestBox == null)
                {
                    LogError(@"ScpiQuerySaveFile() failed: WLANTestBox is null. Please run InitializeWLANTester." + (char)10);
                    return false;
                }
                // A null or empty query is not checked for '?' and is handed to the tester as is.
                if (string.IsNullOrEmpty(query) == false)
                {
                    if (query.Contains("?") == false)
                    {
                        LogError(@"ScpiQuerySaveFile() failed: a query must contain a query character '?': " + query + @"." + (char)10);
                        return false;
                    }
                }
                // The quotes are removed first and the whitespace trimmed after. For example, a
                // path typed as " \"C:\\data\\trace.csv\" " ends up as the plain path, and a value
                // made of only quotes or spaces becomes empty and is rejected just below.
                filePathName = string.IsNullOrEmpty(filePathName) ? "" : RemoveLeadingAndTrailingQuotes(filePathName).Trim();
                if (filePathName.Length == 0)
                {
                    LogError(@"ScpiQuerySaveFile() failed: filePathName is null or empty." + (char)10);
                    return false;
                }
                // The reply separator and the file row separator are checked separately, because
                // each one is read by its first character and an empty value would throw on the
                // index.
                if (CheckQsprNullOrEmpty(asciiResultsSeparatorCharacter))
                {
                    LogError(@"ScpiQuerySaveFile() failed: resultsSeparatorCharacter can NOT be null." + (char)10);
                    return false;
                }
                // Only the first character of the reply separator is used once the quotes are
                // removed.
                asciiResultsSeparatorCharacter = RemoveLeadingAndTrailingQuotes(asciiResultsSeparatorCharacter);
                var asciiResultsSep = asciiResultsSeparatorCharacter[0];
                if (CheckQsprNullOrEmpty(fileRowSeparatorCharacter))
                {
                    LogError(@"ScpiQuerySaveFile() failed: fileRowSeparatorCharacter can NOT be null." + (char)10);
                    return false;
                }
                // The row separator governs how the saved file is laid out, and it is independent
                // of the separator used to parse the reply. Only its first character is used.
                fileRowSeparatorCharacter = RemoveLeadingAndTrailingQuotes(fileRowSeparatorCharacter);
                var fileRowSep = fileRowSeparatorCharacter[0];
                // This maps the user-facing response format onto the tester's own data type. The
                // mapping is one to one, with ASCII going to ASCII, byte array going to Bytes, and
                // each sized integer or floating-point block going to its matching type.
                DataResultsType resultsType;
                switch (resultsFormat)
                {
                    case ResponseDataFormat.ASCII:
                        resultsType = DataResultsType.ASCII;
                        break;
                    case ResponseDataFormat.ArbitraryBlock_Byte_Array:
                        resultsType = DataResultsType.Bytes;
                        break;
                    case ResponseDataFormat.ArbitraryBlock_Integer_8bit:
                        resultsType = DataResultsType.Int8;
                        break;
                    case ResponseDataFormat.ArbitraryBlock_Integer_16bit:
                        resultsType = DataResultsType.Int16;
                        break;
                    case ResponseDataFormat.ArbitraryBlock_Integer_32bit:
                        resultsType = DataResultsType.Int32;
                        break;
                    case ResponseDataFormat.ArbitraryBlock_Integer_64bit:
                        resultsType = DataResultsType.Int64;
                        break;
                    case ResponseDataFormat.ArbitraryBlock_SinglePrecision_32bit:
                        resultsType = DataResultsType.Float;
                        break;
                    case ResponseDataFormat.ArbitraryBlock_DoublePrecision_64bit:
                        resultsType = DataResultsType.Double;
                        break;
                    // Any format value not listed above is rejected here, before anything is sent
                    // to the instrument, so no query goes out for a format that cannot be saved.
                    default:
                        LogError(@"ScpiQuerySaveFile() failed: resultsFormat (" + resultsFormat.ToString() + ") is NOT supported." + (char)10);
                        return false;
                }
                // The tester returns the name of the file it actually wrote. When
                // fileAppendDateTimeStamp is true, this name carries the _yyyyMMdd-HHmmssff stamp,
                // so it can differ from filePathName. When the x-axis start and stop values are
                // both zero, only the returned data is saved.
                savedFilePathName = ((IWCNTesterInterface_SCPI)WLANTestBox).ScpiQuerySaveFile(query,
                                                              resultsType,
                                                              out resultsQuery,
                                                              asciiResultsSep,
                                                              arbitraryBlockByteOrder,
                                                              filePathName,
                                                              fileAppendDateTimeStamp,
                                                              fileXaxisStartValue,
                                                              fileXaxisStopValue,
                                                              fileDataInColumn,
                                                              fileRowSep,
                                                              timeoutMsec);
            }
            catch (Exception e)
            {
                // The query, a file write or the save can all fail here. Each of these leaves
                // savedFilePathName empty and returns false.
                LogError(@"ScpiQuerySaveFile() failed: " + e.Message);
                return false;
            }
            return true; // pass
        }

        /// <summary>
        /// Send a text query to the instrument (NO Trim) and return the text response.
        /// </summary>
        /// <param name="query">
        /// The text query to send to the instrument (NO Trim), must end with a question mark (?)
        /// </param>
        /// <param name="responseQuery">
        /// The input parameter 'query' sent to the instrument
        /// </param>
        /// <param name="response">
        /// The text response, returned from the instrument
        /// </param>
        /// <param name="timeoutMsec">
        /// The maximum number of milliSeconds to wait, for a text query to complete
        /// (default: 5000 ; minimum: 1 ; maximum: 900,000 milliSeconds [15 minutes])
        /// </param>
        /// <returns>
        /// None
        /// </returns>
        [QTMTest("Send a text query to the instrument (NO Trim) and return the text response")]
        [QTMParameter("timeoutMsec", "5000", " ", " ", "mSec",
                      "The maximum number of milliSeconds to wait, for a text query to complete " +
                      "(default: 5000 ; minimum: 1 ; maximum: 900,000 milliSeconds [15 minutes])")]
        [QTMParameter("query", "*IDN?", " ", " ", "text",
                      "The text query to send to the instrument (NO Trim), must end with a question mark (?)")]
        [QTMParameter("responseQuery", "", " ", " ", "text",
                      "The input parameter 'query' sent to the instrument")]
        [QTMParameter("response", "", " ", " ", "text",
                      "The text response, returned from the instrument")]
        public bool ScpiQueryText(string query,
                                  out string responseQuery,
                                  out string response,
                                  long timeoutMsec = 5000)
        {
            // The response starts out empty and responseQuery starts as the given query, so both
            // are defined on the early returns.
            responseQuery = query;
            response = "";
            ErrorMessage = " ";

            try
            {
                getWLANTestBox();

                if (WLANTestBox == null)
                {
                    LogError(@"ScpiQueryText() failed: WLANTestBox is null. Please run InitializeWLANTester." + (char)10);
                    return false;
                }
                // The same rule applies as in the other query steps: the '?' is needed only when a
                // query is given, and it may appear anywhere in the text.
                if (string.IsNullOrEmpty(query) == false)
                {
                    if (query.Contains("?") == false)
                    {
                        LogError(@"ScpiQueryText() failed: a query must contain a query character '?': " + query + @"." + (char)10);
                        return false;
                    }
                }
                // The reply is returned as the tester gives it, without any trimming.
                // responseQuery is then overwritten by the tester's out value.
                response = ((IWCNTesterInterface_SCPI)WLANTestBox).ScpiQueryText(query, out responseQuery, timeoutMsec);
            }
            catch (Exception e)
            {
                LogError(@"ScpiQueryText() failed: " + e.Message);
                return false;
            }
            return true; // pass
        }

        /// <summary>
        /// Read a text file and send the text script (commands and queries) individually to the instrument (NO Trim, with commas).
        /// </summary>
        /// <param name="scriptFilePathName">
        /// The path-name of the file to read the program messages script from
        /// </param>
        /// <param name="responseQuery">
        /// The text 'query' sent to the instrument
        /// </param>
        /// <param name="responseText">
        /// The text 'response', returned from the instrument
        /// </param>
        /// <param name="errorQueue">
        /// The instrument error queue content: error numbers and error descriptions
        /// </param>
        /// <param name="timeoutMsec">
        /// The maximum number of milliSeconds to wait, for a text query to complete
        /// (default: 5000 ; minimum: 1 ; maximum: 900,000 milliSeconds [15 minutes])
        /// </param>
        /// <param name="intervalMsec">
        /// The interval time between the querys
        /// (default: 250 ; minimum: 1 ; maximum: 5,000 milliSeconds [5 seconds])
        /// </param>
        /// <returns>
        /// None
        /// </returns>
        [QTMParameter("scriptFilePathName", "", " ", " ", "filePathName",
            "The path-name of the file to read the program messages script from",
            DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("errorQueue", "", " ", " ", "error",
            "The instrument error queue content: error numbers and error descriptions")]
        [QTMTest("Read a text file and send the text script (commands and queries) individually to the instrument (NO Trim, with commas)")]
        [QTMParameter("responseQuery", "", " ", " ", "text",
            "The text 'query' sent to the instrument")]
        [QTMParameter("responseText", "", " ", " ", "text",
            "The text 'response', returned from the instrument")]
        [QTMParameter("intervalMsec", "250", " ", " ", "mSec",
            "The interval time between the querys " +
            "(default: 250 ; minimum: 1 ; maximum: 5,000 milliSeconds [5 seconds])")]
        [QTMParameter("timeoutMsec", "5000", " ", " ", "mSec",
            "The maximum number of milliSeconds to wait, for a text query to complete " +
            "(default: 5000 ; minimum: 1 ; maximum: 900,000 milliSeconds [15 minutes])")]

        public bool ScpiRunScriptFile(string scriptFilePathName,
                                      out string[] responseQuery,
                                      out string[] responseText,
                                      out string[] errorQueue,
                                      long timeoutMsec = 5000,
                                      long intervalMsec = 250)
        {
            // The three arrays start out empty, so a failed run returns no responses and no error
            // queue entries rather than null.
            responseQuery = new string[] { };
            responseText = new string[] { };
            errorQueue = new string[] { };
            ErrorMessage = " ";

            try
            {
                getWLANTestBox();

                if (WLANTestBox == null)
                {
                    LogError(@"ScpiSendQueryScriptFile() failed: WLANTestBox is null. Please run InitializeWLANTester." + (char)10);
                    return false;
                }

                // The script path, timeout and interval are passed through without being checked
                // here. Reading the file, sending each line and collecting the error queue are all
                // done by the tester, and any exception ends in a logged failure.
                ((IWCNTesterInterface_SCPI)WLANTestBox).ScpiRunScriptFile(scriptFilePathName,
                                              out responseQuery,
                                              out responseText,
                                              out errorQueue,
                                              timeoutMsec,
                                              intervalMsec);
            }
            catch (Exception e)
            {
                LogError(@"ScpiSendQueryScriptFile() failed: " + e.Message);
                return false;
            }
            return true; // pass
        }

        /// <summary>
        /// Send an array of text command(s) to the instrument (NO Trim), separated by the scpiConcatenationToken (;).
        /// </summary>
        /// <param name="commands">
        /// The array of text command(s) to send to the instrument (NO Trim)
        /// </param>
        /// <returns>
        /// None
        /// </returns>
        [QTMTest("Send an array of text command(s) to the instrument (NO Trim), separated by the scpiConcatenationToken (;)")]
        [QTMParameter("commands", "", " ", " ", "text",
                      "The array of text command(s) to send to the instrument (NO Trim)", NumberOfElements = 32 + 1)]
        public bool ScpiSendCommands(string[] commands)
        {
            // The commands array is handed to the tester unchanged. A null or empty array is not
            // rejected by this step.
            ErrorMessage = " ";

            try
            {
                getWLANTestBox();

                if (WLANTestBox == null)
                {
                    LogError(@"ScpiSendCommands() failed: WLANTestBox is null. Please run InitializeWLANTester." + (char)10);
                    return false;
                }
                // How the commands are joined and sent is left entirely to the tester. This step
                // only reports whether that call threw an exception.
                ((IWCNTesterInterface_SCPI)WLANTestBox).ScpiSendCommands(commands);
            }
            catch (Exception e)
            {
                LogError(@"ScpiSendCommands() failed: " + e.Message);
                return false;
            }
            return true; // pass
        }

        /// <summary>
        /// Read a text file and send an array of text command(s) to the instrument (NO Trim, with commas), separated by the scpiConcatenationToken (;).
        /// </summary>
        /// <param name="commandsFilePathName">
        /// The path-name of the file to read the commands from
        /// </param>
        /// <returns>
        /// None
        /// </returns>
        [QTMParameter("commandsFilePathName", "", " ", " ", "filePathName",
            "The path-name of the file to read the commands from", DisplayHint = DisplayHints.NORMAL)]
        [QTMTest("Read a text file and send an array of text command(s) to the instrument (NO Trim, with commas), separated by the scpiConcatenationToken (;)")]
        public bool ScpiSendCommandsFile(string commandsFilePathName)
        {
            // The commands file path is not trimmed or stripped of quotes here, unlike the paths
            // in the save and data file steps. It is passed to the tester exactly as given.
            ErrorMessage = " ";
        
            try
            {
                getWLANTestBox();

                if (WLANTestBox == null)
                {
                    LogError(@"ScpiSendCommandsFile() failed: WLANTestBox is null. Please run InitializeWLANTester." + (char)10);
                    return false;
                }
                ((IWCNTesterInterface_SCPI)WLANTestBox).ScpiSendCommandsFile(commandsFilePathName);
            }
            catch (Exception e)
            {
                LogError(@"ScpiSendCommandsFile() failed: " + e.Message);
                return false;
            }
            return true; // pass
        }


        /// <summary>
        /// Send a write IO command with an arbitrary block of specified binary data read from a file.
        /// </summary>
        /// <param name="command">
        /// The text command to send to the instrument (NO Trim), must exclude a question mark (?)
        /// </param>
        /// <param name="dataFormat">
        /// Setting arbitrary block data format type:
        /// ASCII (e.g. comma delimited [,]), integer, SinglePrecision or DoublePrecision
        /// </param>
        /// <param name="filePathName">
        /// The path-name of the file to read the arbitrary block data from
        /// </param>
        /// <param name="fileRowSeparatorCharacter">
        /// The file parse character token, to expect, used to separate the file row data
        /// </param>
        /// <param name="asciiDataSeparatorCharacter">
        /// The ASCII parse character token to send, used to separate the binary equivalent of the ASCII type data
        /// </param>
        /// <param name="arbitraryBlockByteOrder">
        /// The order of the byte transmission over the socket and
        /// through the sockets of each channel layer (bits and bytes)
        /// </param>
        /// <param name="interleavedDataStream">
        /// The type of data stream: true = interleaved (multiplexed) frame data
        /// </param>
        /// <returns>
        /// None
        /// </returns>
        public bool ScpiSendDataFile_(string command,
                                             SettingDataFormat dataFormat,
                                             string filePathName = "",
                                             string fileRowSeparatorCharacter = ",",
                                             string asciiDataSeparatorCharacter = ",",
                                             ArbitraryBlockByteOrder arbitraryBlockByteOrder = ArbitraryBlockByteOrder.Network_BigEndian,
                                             bool interleavedDataStream = false)
        {
            // This step is not marked with QTMTest or QTMParameter attributes, unlike the other
            // steps in this class.
            ErrorMessage = " ";

            try
            {
                getWLANTestBox();

                if (WLANTestBox == null)
                {
                    LogError(@"ScpiSendDataFile() failed: WLANTestBox is null. Please run InitializeWLANTester." + (char)10);
                    return false;
                }
                // The path is cleaned the same way as in ScpiQuerySaveFile: the surrounding quotes
                // are removed and the whitespace trimmed. A path that is null, empty or only
                // whitespace fails here, before the file is opened.
                filePathName = string.IsNullOrEmpty(filePathName) ? "" : RemoveLeadingAndTrailingQuotes(filePathName).Trim();
                if (filePathName.Length == 0)
                {
                    LogError(@"ScpiSendDataFile() failed: filePathName is null or empty." + (char)10);
                    return false;
                }
                // Each separator is checked before its first character is read, so that an empty
                // value fails with a message instead of an index exception.
                if (CheckQsprNullOrEmpty(fileRowSeparatorCharacter))
                {
                    LogError(@"ScpiSendDataFile() failed: fileRowSeparatorCharacter can NOT be null." + (char)10);
                    return false;
                }
                fileRowSeparatorCharacter = RemoveLeadingAndTrailingQuotes(fileRowSeparatorCharacter);
                // fileRowSep tells the tester how the rows in the input file are split, while
                // asciiDataSep is the separator placed in the data that is sent. The two can
                // differ.
                var fileRowSep = fileRowSeparatorCharacter[0];
                if (CheckQsprNullOrEmpty(asciiDataSeparatorCharacter))
                {
                    LogError(@"ScpiSendDataFile() failed: asciiDataSeparatorCharacter can NOT be null." + (char)10);
                    return false;
                }
                asciiDataSeparatorCharacter = RemoveLeadingAndTrailingQuotes(asciiDataSeparatorCharacter);
                var asciiDataSep = asciiDataSeparatorCharacter[0];
                // The setting format is mapped onto the same tester data types as the response
                // formats in ScpiQuerySaveFile.
                DataResultsType resultsType;
                switch (dataFormat)
                {
                    case SettingDataFormat.ASCII:
                        resultsType = DataResultsType.ASCII;
                        break;
                    case SettingDataFormat.ArbitraryBlock_Byte_Array:
                        resultsType = DataResultsType.Bytes;
                        break;
                    case SettingDataFormat.ArbitraryBlock_Integer_8bit:
                        resultsType = DataResultsType.Int8;
                        break;
                    case SettingDataFormat.ArbitraryBlock_Integer_16bit:
                        resultsType = DataResultsType.Int16;
                        break;
                    case SettingDataFormat.ArbitraryBlock_Integer_32bit:
                        resultsType = DataResultsType.Int32;
                        break;
                    case SettingDataFormat.ArbitraryBlock_Integer_64bit:
                        resultsType = DataResultsType.Int64;
                        break;
                    case SettingDataFormat.ArbitraryBlock_SinglePrecision_32bit:
                        resultsType = DataResultsType.Float;
                        break;
                    case SettingDataFormat.ArbitraryBlock_DoublePrecision_64bit:
                        resultsType = DataResultsType.Double;
                        break;
                    // An unlisted format value fails here, before the file is read or anything is
                    // sent.
                    default:
                        LogError(@"ScpiSendDataFile() failed: dataFormat (" + dataFormat.ToString() + ") is NOT supported." + (char)10);
                        return false;
                }
                // The command itself is not checked for a question mark in this step. It goes to
                // the tester together with the mapped data type, the byte order and the
                // interleaved flag.
                ((IWCNTesterInterface_SCPI)WLANTestBox).ScpiSendDataFile(command,
                                             resultsType,
                                             filePathName,
                                             fileRowSep,
                                             asciiDataSep,
                                             arbitraryBlockByteOrder,
                                             interleavedDataStream);
            }
            catch (Exception e)
            {
                LogError(@"ScpiSendDataFile() failed: " + e.Message);
                return false;
            }
            return true; // pass
        }

    }
}
