/*
 * Supplies general helper steps for the QTM test sequencer: a delay, timestamp strings, double
 * arithmetic, and file copy, delete, keyword search and read. Each file step follows the same
 * pattern. It clears its errorMessage output, does the work inside try/catch, and returns true or
 * false. On failure it passes the exception through SetAndPrintExceptionError and
 * SetAndPrintError, which write the text to the debug window and shorten it for the output
 * parameter.
 */
using System;
using System.Collections.Generic;
using RALNOZA.QTMDotNetKernelInterface;
using System.IO;
using System.Threading;

namespace RALNOZA.CTE.BTTestSuite
{
    [QTMTestClass]
    class Utilities
    {
        [QTMParameter(Description = "Delay in ms",
            DefaultValue = "0",
            ArgumentName = "delay",
            IOType = ParameterIOType.Input,
            UnitOfMeasure = "ms")]
        public void Sleep(int delay)
        {
            // Blocks the calling thread. Zero only yields the rest of the time slice, -1 waits
            // forever, and other negative values make Thread.Sleep throw
            // ArgumentOutOfRangeException.
            System.Threading.Thread.Sleep(delay);
        }

        public string GetSystemTime()
        {
            // Reading DateTime.Now once keeps the hour, minute and second consistent with each
            // other. The local clock is used and fields are not zero-padded, so 9:05:03 becomes
            // "9_5_3".
            DateTime now = DateTime.Now;
            return now.Hour + "_"
                   + now.Minute + "_"
                   + now.Second;
        }

        public string GetSystemDateTime()
        {
            // Fields run month, day, year, hour, minute, second, local time, with no zero padding,
            // so the string length varies and does not sort chronologically.
            DateTime now = DateTime.Now;
            return now.Month + "_"
                   + now.Day + "_"
                   + now.Year + "_"
                   + now.Hour + "_"
                   + now.Minute + "_"
                   + now.Second;
        }

        //add two double variables
        public double AddTwoDouble(double a, double b)
        {
            return a + b;
        }

        //subtract two double variables
        public double SubstractionTwoDouble(double a, double b)
        {
            return a - b;
        }

        //multiply two double variables
        public double MultiplicationTwoDouble(double a, double b)
        {
            return a * b;
        }

        //divide two double variables
        public double DivisionTwoDouble(double a, double b)
        {
            // The int literal converts to double, so Equals(double) is chosen. Both 0.0 and -0.0
            // are rejected, while NaN divisors pass through.
            if (b.Equals(0))
            {
                throw new Exception("Divisor can't be 0");
            }

            return a / b;
        }

        #region FileCopy
        [QTMParameter(ArgumentName = "overwrite",
          DisplayHint = DisplayHints.TRUEFALSE,
          Description = "Overwrite existing file",
          DefaultValue = "No",
          IOType = ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "errorMessage",
                         DisplayHint = DisplayHints.NORMAL,
                         Description = "error message from test",
                         DefaultValue = "",
                         IOType = ParameterIOType.Output)]

        [QTMParameter(ArgumentName = "sourceFileName",
         DisplayHint = DisplayHints.FILE,
         Description = "Source file name and location",
         DefaultValue = "",
         IOType = ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "destFileName",
         DisplayHint = DisplayHints.FILE,
         Description = "Destination file name and location",
         DefaultValue = "",
         IOType = ParameterIOType.Input)]

        [QTMTest(Description = "This test copies file with an option to overwrite",
        IsQTMTest = true)]
        public bool FileCopy(out string errorMessage, bool overwrite, string sourceFileName, string destFileName)
        {
            errorMessage = "";
            try
            {
                // With overwrite false an existing destination makes File.Copy throw IOException,
                // which is reported as a false return rather than a silent skip.
                File.Copy(sourceFileName, destFileName, overwrite);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "FileCopy()");
                return false;
            }
        }
        #endregion FileCopy

        #region FileDelete
        [QTMParameter(ArgumentName = "fileName",
        DisplayHint = DisplayHints.FILE,
        Description = "File name and location to delete",
        DefaultValue = "",
        IOType = ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "errorMessage",
                         DisplayHint = DisplayHints.NORMAL,
                         Description = "error message from test",
                         DefaultValue = "",
                         IOType = ParameterIOType.Output)]

        [QTMTest(Description = "This test deletes files from PC",
        IsQTMTest = true)]
        public bool FileDelete(out string errorMessage, string fileName)
        {
            errorMessage = "";
            try
            {
                // File.Delete does not throw when the file is absent, so deleting a missing file
                // still returns true. A missing directory or a locked file does throw and returns
                // false.
                File.Delete(fileName);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "FileDelete()");
                return false;
            }
        }

        #endregion FileDelete

        #region File Find Keyword
        [QTMParameter(ArgumentName = "errorMessage",
                DisplayHint = DisplayHints.NORMAL,
                Description = "error message from test",
                DefaultValue = "",
                IOType = ParameterIOType.Output)]

        [QTMParameter(ArgumentName = "fileName",
         DisplayHint = DisplayHints.FILE,
         Description = "File name and location to delete",
         DefaultValue = "",
         IOType = ParameterIOType.Input)]

        [QTMTest(Description = "This test find a keyword in text file",
        IsQTMTest = true)]
        public bool IsKeywordFoundInFile(out string errorMessage, String keywordToFind, string fileName, out int isFound)
        {
            errorMessage = "";
            isFound = 0;
            try
            {
                using (StreamReader inputStreamReader = new StreamReader(fileName))
                {
                    // The whole file is read into memory and searched with an ordinal,
                    // case-sensitive Contains. An empty keyword always counts as found, and a null
                    // keyword throws and returns false.
                    if (inputStreamReader.ReadToEnd().Contains(keywordToFind))
                    {
                        // The result is reported as an int, 1 for found and 0 for not found,
                        // rather than as a bool.
                        isFound = 1;
                    }
                    else
                    {
                        isFound = 0;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // The error text names the step FileFindKeyword() rather than the method's own
                // name.
                SetAndPrintExceptionError(out errorMessage, ex, "FileFindKeyword()");
                return false;
            }
        }

        #endregion File Find Keyword

        #region ReadFileToString
        [QTMParameter(ArgumentName = "readFirstLineOnly",
        DisplayHint = DisplayHints.TRUEFALSE,
        Description = "Read only first line or entire file",
        DefaultValue = "Yes",
        IOType = ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "errorMessage",
                DisplayHint = DisplayHints.NORMAL,
                Description = "error message from test",
                DefaultValue = "",
                IOType = ParameterIOType.Output)]

        [QTMParameter(ArgumentName = "fileContent",
                DisplayHint = DisplayHints.NORMAL,
                Description = "File content",
                DefaultValue = "",
                IOType = ParameterIOType.Output)]

        [QTMParameter(ArgumentName = "fileNameToRead",
         DisplayHint = DisplayHints.FILE,
         Description = "File name and location to read",
         DefaultValue = "",
         IOType = ParameterIOType.Input)]

        [QTMTest(Description = "This test reads file and stores in string with an option to only read first line",
        IsQTMTest = true)]
        public bool ReadFileToString(bool readFirstLineOnly, String fileNameToRead, out string errorMessage, out String fileContent)
        {
            errorMessage = "";
            fileContent = "";
            try
            {
                using (StreamReader inputStreamReader = new StreamReader(fileNameToRead))
                {
                    if (readFirstLineOnly == true)
                    {
                        // ReadLine returns null for an empty file, so fileContent can be null on a
                        // true return.
                        fileContent = inputStreamReader.ReadLine();
                    }
                    else
                    {
                        fileContent = inputStreamReader.ReadToEnd();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "ReadFileToString()");
                return false;
            }
        }


        #endregion ReadFileToString

        #region common methods
        /// <summary>
        /// Window title under which DebugMessage shows every error from this class.
        /// </summary>
        protected string errorWindowName = "Error";

        /// <summary>
        /// Builds a three-line message from the caller name and the exception's Source and Message.
        /// The stack trace is not included.
        /// </summary>
        protected void SetAndPrintExceptionError(out string errorMessageParameter, Exception ex, string callerName)
        {
            string error;
            error = callerName + " threw an exception.\r\n";
            error += "Source: " + ex.Source + "\r\n";
            error += "Message: " + ex.Message + "\r\n";

            SetAndPrintError(out errorMessageParameter, error);
        }

        protected void SetAndPrintError(out string errorMessageParameter, string errorMessage)
        {
            // display the error message
            DebugMessage.Write(errorWindowName, errorMessage);

            // The full text has already gone to the debug window, and only the output parameter is
            // shortened. A 300-character message keeps its first 240 characters plus the
            // 11-character "(Truncated)" suffix, 251 in all.
            if (errorMessage.Length > 255)
            {
                errorMessage = errorMessage.Remove(240);
                errorMessage += "(Truncated)";
            }

            // assign the error message parameter
            errorMessageParameter = errorMessage;
        }
        #endregion common methods
    }
}
