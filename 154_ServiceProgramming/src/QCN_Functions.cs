/*
 * Backs up the connected phone's NV data to a QCN file, restores a QCN file to the phone, and
 * counts the NV items in a QCN file, with the inputs and outputs held in properties marked with
 * QTMParameter. Each public operation first checks that the shared phone is connected and returns
 * false if it is not. It then builds a path from QCNPathFileName and a file name, calls the
 * matching Phone method, and copies the phone's result into the output properties ErrorMsg,
 * FileName_Out or ActualNVItemCount. Exceptions are logged and turned into a false or unchanged
 * status rather than passed to the caller.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;


using RALNOZA.QTMDotNetKernelInterface;
using QC.QMSLPhone;

namespace ServiceProgramming
{
    /// <summary>
    /// Class for QCN file generation and programming
    /// </summary>
    [QTMTestClass]
    class QCN_Functions
    {
        /// <summary>
        /// Phone handle taken from PhoneWrapper.phone in the constructor; every operation in this
        /// class goes through it.
        /// </summary>
        Phone phoneConnect;

        #region "Class Parameters"

        private string nvDefFileName;

        /// <summary>
        /// NV Definition File Name for filtered QCN download
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "FilteredQCNCreateFile", Description = "NV Definition File name", DefaultValue = "", DisplayHint = DisplayHints.FILE)]
        public string NVDefFileName
        {
            get
            {
                return nvDefFileName;
            }
            set
            {
                nvDefFileName = value;
            }
        }

        private string nvFilterFileName;

        /// <summary>
        /// NV Filter File Name for filtered QCN download
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "FilteredQCNCreateFile", Description = "NV Filter File name", DefaultValue = "", DisplayHint = DisplayHints.FILE)]
        public string NVFilterFileName
        {
            get
            {
                return nvFilterFileName;
            }
            set
            {
                nvFilterFileName = value;
            }
        }

        private string fileName;

        /// <summary>
        /// QCNFileName to Create or to Restore to device
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "QCNCreateFile,QCNRestoreFile,GetQCNNvItemCount", Description = "QCN File name", DefaultValue = "", NumberOfElements = 1)]
        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        private string serialNumber;

        /// <summary>
        /// Serial Number used for QCN filename.
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Input, TestList = "QCNCreateFile, FilteredQCNCreateFile", UnitOfMeasure = "", DefaultValue = "")]
        public string SerialNumber
        {
            get
            {
                return serialNumber;
            }
            set
            {
                serialNumber = value;
            }
        }

        /// <summary>
        /// Treated as a directory, not a file: QCNCreateFile creates it as a directory,
        /// QCNRestoreFile checks it with Directory.Exists, and all methods join it to a file name
        /// with a backslash.
        /// </summary>
        private string qcnPathFileName;

        /// <summary>
        /// Path to QCN File to create or to restore to device.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "QCNCreateFile,QCNRestoreFile,GetQCNNvItemCount,FilteredQCNCreateFile", Description = "QCN Full Path and filename", DefaultValue = "", NumberOfElements = 1)]
        public string QCNPathFileName
        {
            get
            {
                return qcnPathFileName;
            }
            set
            {
                qcnPathFileName = value;
            }
        }

        /// <summary>
        /// When true, QCNCreateFile uses FileName as given; when false it builds the name from
        /// SerialNumber and, optionally, a timestamp.
        /// </summary>
        bool useSpecificFilename;

        /// <summary>
        /// Use specific file name
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "QCNCreateFile", Description = "Specify whether to use specific filename.  Setting to false will use serial number ", DefaultValue = "true", NumberOfElements = 1)]
        public bool UseSpecificFilename
        {
            get
            {
                return useSpecificFilename;
            }
            set
            {
                useSpecificFilename = value;
            }
        }

        /// <summary>
        /// Passed unchanged to CreateQCNFile and, through QCNRestoreFile, to RestoreQCNFile.
        /// </summary>
        string Spc;

        /// <summary>
        /// SPC programmed in device
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "QCNCreateFile,QCNRestoreFile", Description = "SPC programmed in Device", DefaultValue = "000000", NumberOfElements = 1)]
        public string SPC
        {
            get
            {
                return Spc;
            }
            set
            {
                Spc = value;
            }
        }

        /// <summary>
        /// Only read when UseSpecificFilename is false, because a specific file name skips the
        /// timestamp branch entirely.
        /// </summary>
        bool addTimestamp;

        /// <summary>
        /// Used to indicate whether to timestamp the filename.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "QCNCreateFile, FilteredQCNCreateFile", Description = "Specify whether to add timestamp to filename.", DefaultValue = "true", NumberOfElements = 1)]
        public bool AddTimestamp
        {
            get
            {
                return addTimestamp;
            }
            set
            {
                addTimestamp = value;
            }
        }  

        /// <summary>
        /// Used by QCNRestoreFile only; QCNRestoreFileWithFullPath takes its own SkipReset argument
        /// instead.
        /// </summary>
        bool skipReset;

        /// <summary>
        /// Specify whether to skip reset after QCN download.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "QCNCreateFile,QCNRestoreFile", Description = "Specify whether to skip reset after QCN download", DefaultValue = "true", NumberOfElements = 1)]
        public bool SkipReset
        {
            get
            {
                return skipReset;
            }
            set
            {
                skipReset = value;
            }
        }

        /// <summary>
        /// Acts as a lower bound: GetQCNNvItemCount fails when fewer items are read, and also
        /// passes this value in as the starting value of the by-ref count.
        /// </summary>
        int expectedNVItemCount;

        /// <summary>
        /// Expected number of NV items in the specified QCN file.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "GetQCNNvItemCount", Description = "number of NV Items expected in good QCN file", DefaultValue = "0", NumberOfElements = 1)]
        public int ExpectedNVItemCount
        {
            get
            {
                return expectedNVItemCount;
            }
            set
            {
                expectedNVItemCount = value;
            }
        }

        /// <summary>
        /// Set only when LoadNVsFromQCN reports no error, so after a failed read it keeps its
        /// previous value.
        /// </summary>
        int actualNVItemCount;

        /// <summary>
        /// Actual number of NV items read from the specified QCN file.
        /// </summary>
        [QTMParameter(ParameterIOType.Output, TestList = "GetQCNNvItemCount", Description = "number of NV Items read from specified QCN file", DefaultValue = "0", NumberOfElements = 1)]
        public int ActualNVItemCount
        {
            get
            {
                return actualNVItemCount;
            }
            set
            {
                actualNVItemCount = value;
            }
        }

        /// <summary>
        /// Holds the file name without the directory; QCNCreateFile sets it before the phone call
        /// and clears it to an empty string if the call reports failure.
        /// </summary>
        string fileName_Out;
        
        /// <summary>
        /// QCN File name out
        /// </summary>
        [QTMParameter(ParameterIOType.Output, TestList = "QCNCreateFile, FilteredQCNCreateFile", Description = "Final QCN File name", DefaultValue = "", NumberOfElements = 1)]
        public string FileName_Out
        {
            get
            {
                return fileName_Out;
            }
            set
            {
                fileName_Out = value;
            }
        }

        /// <summary>
        /// Overwritten with the phone's message after each create or restore call, but left
        /// unchanged on the early returns for a missing phone, directory or file.
        /// </summary>
        string errMsg;

        /// <summary>
        /// Error message from QCN method (if failed).
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Output, TestList = "QCNCreateFile,QCNLoadFile,GetQCNNvItemCount, FilteredQCNCreateFile",
           UnitOfMeasure = "")]
        public string ErrorMsg
        {
            get
            {
                return errMsg;
            }
            set
            {
                errMsg = value;
            }
        }
        #endregion

        /// <summary>
        /// Class Constructor
        /// </summary>
        public QCN_Functions()
        {
            // Every instance shares the same phone object, so connection state is whatever
            // PhoneWrapper holds at construction time.
            phoneConnect = PhoneWrapper.phone;
        }


        /// <summary>
        /// Creates a QCN File
        /// </summary>
        /// <returns>true if the creation operation was successful, false otherwise.</returns>
        public bool QCNCreateFile()
        {
            // Stays false if an exception is thrown before CreateQCNFile returns.
            bool status = false;

            if (phoneConnect.IsPhoneConnected() == false)
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Error);
                return false;
            }

            try
            {
                // CreateDirectory does nothing when the directory already exists; if it throws,
                // the failure is only logged and the method still goes on to build the file.
                Directory.CreateDirectory(QCNPathFileName);
            }
            catch (Exception)
            {
                DebugMessage.Write("Error", "Error Creating Directory" + QCNPathFileName, TraceLevel.Error);
            }

            try
            {
                string strResultFileName = "";
                string strErrMsg = "";
                string fullFileName;

                // get the filename to use - specific QCN file name or base on serial number.
                if (useSpecificFilename)
                {
                    strResultFileName = FileName;
                }
                else
                {
                    // An empty serial number is replaced and written back to the SerialNumber
                    // property, so the caller sees the default afterwards; a null serial number is
                    // not replaced.
                    if (SerialNumber == "")
                    {
                        SerialNumber = "N00000000";
                    }

                    // figure out the timestamp to use
                    if (AddTimestamp)
                    {
                        // The parts are joined with no padding or separators, so month 1 and day
                        // 12 give "112", the same digits as month 11 and day 2.
                        String timestamp = "_" + DateTime.Now.Month + DateTime.Now.Day + DateTime.Now.Year + DateTime.Now.Hour + DateTime.Now.Minute;
                        strResultFileName = SerialNumber + timestamp;
                    }
                    else
                    {
                        strResultFileName = SerialNumber;
                    }
                }
                //convert filename to upper case
                strResultFileName = strResultFileName.ToUpper();
                // Because the name was upper-cased, any casing of ".qcn" already in the name
                // matches, and a ".QCN" anywhere in the name counts, not only at the end;
                // otherwise a lowercase extension is added, so "n123" becomes "N123.qcn".
                if (!strResultFileName.Contains(".QCN"))
                {
                    strResultFileName = strResultFileName + ".qcn";
                }
                // Set before the phone call so the failure branch below can clear it.
                FileName_Out = strResultFileName;
              
                
                // The directory and file name are joined with a literal backslash.
                fullFileName = QCNPathFileName +  "\\" + strResultFileName;

                // The returned status is checked explicitly below, and the phone's message is
                // copied to ErrorMsg whether or not the call succeeded.
                status = phoneConnect.CreateQCNFile(fullFileName, SPC, ref strErrMsg);

                ErrorMsg = strErrMsg;

                //add check for status. Qualcomm don't always return true!
                if(status != true)
                {
                    DebugMessage.Write("Error", "Error Creating QCN file " + fullFileName, TraceLevel.Error);
                    DebugMessage.Write("Error", "Error Message from Phone: " + ErrorMsg , TraceLevel.Error);
                    FileName_Out = "";
                }
                else
                {
                    // Reads the file just written only to log its full name and its Length, which
                    // FileInfo reports in bytes.
                    FileInfo files = new FileInfo(fullFileName);
                    DebugMessage.Write("Debug", "Filename: " + files.FullName + "  Size: {KB}" + files.Length, TraceLevel.Info);
                }
            }
            catch (Exception)
            {
                // Status keeps the value it had when the exception occurred, so an exception
                // thrown by FileInfo after a successful CreateQCNFile still returns true.
                DebugMessage.Write("Error", "Error Creating QCN", TraceLevel.Error);
            }
            return status;
        }

        /// <summary>
        /// Restores a QCN File
        /// </summary>
        /// <returns>true if the restore operation was successful, false otherwise.</returns>
        public bool QCNRestoreFileWithFullPath(string fullQcnFilePath, string SPC, bool SkipReset)
        {
            // The SPC and SkipReset parameters hide the properties of the same names, so this
            // method uses the caller's arguments and not the configured values.
            bool status = false;

            if (phoneConnect.IsPhoneConnected() == false)
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Error);
                return false;
            }

            // First checks the path exactly as given; if the check itself throws, the error is
            // only logged and the method continues to the second check.
            try
            {
                // verify that the file exists
                if (!File.Exists(fullQcnFilePath))
                {
                    DebugMessage.Write("Error", "QCN File" + fullQcnFilePath + " does not exist", TraceLevel.Error);
                    return false;
                }
            }
            catch (Exception)
            {
                DebugMessage.Write("Error", "Error Verifying QCN File" + fullQcnFilePath, TraceLevel.Error);
            }


            try
            {
                string strErrMsg = "";
                //convert filename to upper case
                string fullFileName = fullQcnFilePath;

                // The upper-cased path, with ".qcn" appended when no ".QCN" is present, is what
                // the second existence check and RestoreQCNFile receive; finding the file under
                // this path relies on the Windows file system ignoring case.
                fullFileName = fullFileName.ToUpper();
                if (!fullFileName.Contains(".QCN"))
                {
                    fullFileName = fullFileName + ".qcn";
                }
                //verify that file exists
                if (!File.Exists(fullFileName))
                {
                    DebugMessage.Write("Error", "QCN File" + fullFileName + " does not exist", TraceLevel.Error);
                    return false;
                }

                // The phone's error message is copied to ErrorMsg on both success and failure.
                status = phoneConnect.RestoreQCNFile(fullFileName, SPC, SkipReset, ref strErrMsg);

                ErrorMsg = strErrMsg;

                if (status == false)
                {
                    DebugMessage.Write("Error", "Error Restoring QCN file " + fileName, TraceLevel.Error);
                    DebugMessage.Write("Error", "Error Message from Phone: " + ErrorMsg, TraceLevel.Error);
                }
            }
            catch (Exception)
            {
                DebugMessage.Write("Error", "Error Restoring QCN", TraceLevel.Error);
            }
            return status;
        }

        /// <summary>
        /// Restores using QCNPathFileName, FileName and the SPC and SkipReset properties; unlike
        /// QCNRestoreFileWithFullPath it checks the directory first and checks the file only after
        /// upper-casing and adding the extension.
        /// </summary>
        public bool QCNRestoreFile()
        {
            bool status = false;

            if (phoneConnect.IsPhoneConnected() == false)
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Error);
                return false;
            }

            // If Directory.Exists throws, the error is only logged and the method continues to the
            // file check.
            try
            {
                // verify that the directory exists
                if (!Directory.Exists(QCNPathFileName))
                {
                    DebugMessage.Write("Error", "QCN Directory" + QCNPathFileName + " does not exist", TraceLevel.Error);
                    return false;
                }
            }
            catch (Exception)
            {
                DebugMessage.Write("Error", "Error Verifying Directory" + QCNPathFileName, TraceLevel.Error);
            }


            try
            {
                string strErrMsg = "";

                //convert filename to upper case
                string fullFileName = QCNPathFileName + "\\" + FileName;

                // Upper-casing the whole path lets the ".QCN" test match any casing of the
                // extension before a lowercase ".qcn" is appended.
                fullFileName = fullFileName.ToUpper();
                if (!fullFileName.Contains(".QCN"))
                {
                    fullFileName = fullFileName + ".qcn";
                }
                //verify that file exists
                if (!File.Exists(fullFileName))
                {
                    DebugMessage.Write("Error", "QCN File" + fullFileName + " does not exist", TraceLevel.Error);
                    return false;
                }

                status = phoneConnect.RestoreQCNFile(fullFileName, SPC, SkipReset, ref strErrMsg);

                ErrorMsg = strErrMsg;

                if (status == false)
                {
                    DebugMessage.Write("Error", "Error Restoring QCN file " + fileName, TraceLevel.Error);
                    DebugMessage.Write("Error", "Error Message from Phone: " + ErrorMsg, TraceLevel.Error);
                }
            }
            catch (Exception)
            {
                DebugMessage.Write("Error", "Error Restoring QCN", TraceLevel.Error);
            }
            return status;
        }

        /// <summary>
        /// Gets the number of NV Items in an existing QCN file
        /// </summary>
        /// <returns>true if the command succeeded, false otherwise.</returns>
        public bool GetQCNNvItemCount()
        {
            // Starts true and is set false only on a QMSL error, a count below the expected value,
            // or an exception.
            bool retVal = true;
            Int32 qmsl_Error = 0;
            // Seeded with the expected count and passed by reference; the value LoadNVsFromQCN
            // leaves in it becomes the actual count.
            int inCount = expectedNVItemCount;
            string filename = "";

            if (phoneConnect.IsPhoneConnected() == false)
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                return false;
            }

            // This test is case-sensitive and the name is not upper-cased first, so a name such as
            // "A.QCN" gets ".qcn" added and becomes "A.QCN.qcn"; the result is also written back
            // to the FileName property.
            if (!FileName.Contains(".qcn"))
            {
                FileName = FileName + ".qcn";
            }

            // build the filename
            filename = QCNPathFileName + "\\" + FileName;

            try
            {
                // issue the command to read the QCN file.
                phoneConnect.LoadNVsFromQCN(filename, ref inCount, ref qmsl_Error);
                // A nonzero qmsl_Error is cast to Phone.QMSL_NV_RESULT_CODE only to log the code's
                // name.
                if (qmsl_Error != 0)
                {
                    DebugMessage.Write("Error", "Error Reading QCN file " + filename, TraceLevel.Verbose);
                    DebugMessage.Write("Error", "QMSL Error " + ((Phone.QMSL_NV_RESULT_CODE)qmsl_Error).ToString(), TraceLevel.Verbose);
                    retVal = false;
                }
                else
                {
                    ActualNVItemCount = inCount;
                    // Only a count below the expected value fails; a higher count passes, and with
                    // ExpectedNVItemCount at its default of 0 any successful read passes.
                    if (ActualNVItemCount < ExpectedNVItemCount)
                    {
                        DebugMessage.Write("Error", "Error number items in QCN file less than expected.", TraceLevel.Verbose);
                        DebugMessage.Write("Error", "Expected: " + expectedNVItemCount.ToString() + " Actual: " + ActualNVItemCount.ToString(), TraceLevel.Verbose);
                        retVal = false;
                    }
                }
            }
            catch (Exception)
            {
                DebugMessage.Write("Error", "Exception Readin QCN File NV Item Count", TraceLevel.Verbose);
                retVal = false;
            }
            return retVal;
        }
    }
}
