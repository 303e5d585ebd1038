/** \file PRL_Functions.cs 
 *  \brief Contains specific PRL Functions
 */

using System;
using System.Diagnostics;
using System.IO;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernelInterface;

namespace ServiceProgramming
{
    /** \brief PRL Functions class.
     */
    [QTMTestClass]
    class PRL_Functions
    {
        //Test Parameters
        [QTMParameter(IOType = ParameterIOType.Input, TestList = "PRLUploadFile,PRLDownloadFile,ReadPRLVersion",
                           Description = "PRL File name", DefaultValue = "", NumberOfElements = 1)]
        public String FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// Every method treats this value as a directory, not a file: it is joined to FileName with
        /// a backslash, passed to Directory.CreateDirectory on upload and checked with
        /// Directory.Exists on download.
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Input, TestList = "PRLUploadFile,PRLDownloadFile,ReadPRLVersion",
                           Description = "PRL Full Path and filename", DefaultValue = "", NumberOfElements = 1)]
        public String PRLPathFileName
        {
            get { return prlPathFileName; }
            set { prlPathFileName = value; }
        }

        /// <summary>
        /// Passed unchanged to both BackupPRLFile and RestorePRLFile. Nothing here checks its
        /// length or digits.
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Input, TestList = "PRLUploadFile,PRLDownloadFile",
                           Description = "SPC programmed in Device", DefaultValue = "000000", NumberOfElements = 1)]
        public String SPC
        {
            get { return Spc; }
            set { Spc = value; }
        }

        /// <summary>
        /// Forwarded as is to the phone's backup and restore calls.
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Input, TestList = "PRLUploadFile,PRLDownloadFile",
                           Description = "Index of PRL NAM to work with", DefaultValue = "0", NumberOfElements = 1)]
        public int PRL_NAM_Index
        {
            get { return prlNamIndex; }
            set { prlNamIndex = value; }
        }

        /// <summary>
        /// Set only after the phone's backup or restore call returns. An early return or an
        /// exception leaves whatever value it held before.
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Output, TestList = "PRLUploadFile,PRLDownloadFile",
                          UnitOfMeasure = "")]
        public String ErrorMsg
        {
            get { return errMsg; }
            set { errMsg = value; }
        }

        /// <summary>
        /// Written only when ReadPRLVersion parses the file without error. On failure it keeps its
        /// previous value.
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Output, TestList = "ReadPRLVersion",
                       UnitOfMeasure = "")]
        public int PRLVersion
        {
            get { return prlVersion; }
            set { prlVersion = value; }
        }

        //Member Variables Parameters
        private String fileName;
        private String prlPathFileName;
        private String Spc;
        private int prlNamIndex;
        private String errMsg;
        private int prlVersion;
        private Phone phoneConnect;

        /// <summary>
        /// Takes the phone from PhoneWrapper.phone once. Every method except ReadPRLVersion checks
        /// IsPhoneConnected on it before doing any work.
        /// </summary>
        public PRL_Functions()
        {
            //Use the connected phone if there is one
            phoneConnect = PhoneWrapper.phone;
        }
        

        /** \brief This Test Case will read the PRL version from the PRL file.
         * 
         * - Checks: Inputs
         *      1) Does the PRL file exist? No connected phone needed
         * 
         */
        public Boolean ReadPRLVersion()
        {
            // The file name is used exactly as given. Unlike the upload path, no ".prl" extension
            // is added here.
            var fullFileName = PRLPathFileName + "\\" + FileName;
            if(!File.Exists(fullFileName))
            {
                DebugMessage.Write("Error", "Error Reading PRL Version File does not exist");
                return false;
            }
            else
            {
            
                BinaryReader prlFileReader = null;
                try
                {
                    // Opens the file for reading. The finally block closes the reader, which also
                    // releases the file, on both success and failure.
                    prlFileReader = new BinaryReader(File.Open(fullFileName, FileMode.Open));
                    var prlVersionStr = new System.Text.StringBuilder();
                    //Extract the PRL version from the PRL file
                    int i = 0;
					// Skips the first two bytes of the file. The next two bytes are read as the
					// version, most significant byte first.
					prlFileReader.ReadBytes(2);
                    for (; i < 2; i++)
                    {
                            var data = prlFileReader.ReadByte();
                            // Each byte becomes two hex digits. For example, bytes 0x01 then 0x2C
                            // build "012C", which the parse below turns into 300. A file too short
                            // to supply both bytes makes ReadByte throw, and the method returns
                            // false.
                            prlVersionStr.Append(data.ToString("X2"));
                    }

                    // Four hex digits always fit in an int, so the result lies between 0 and
                    // 65535.
                    PRLVersion = Int32.Parse(prlVersionStr.ToString(),
                                  System.Globalization.NumberStyles.HexNumber);
               }
               catch (Exception)
               {
                   DebugMessage.Write("Error", "Error Reading PRL Version " + PRLPathFileName,
                                                                        TraceLevel.Error);
                   return false;
               }
                finally
               {
                  // Runs after the catch block's return as well, so the file is closed on every
                  // path once it has been opened.
                  if (prlFileReader != null)
                  {
                      prlFileReader.Close();
                  }
               }
            }
            // Reached only when the file existed and both version bytes were read and parsed.
            return true;
        }


        /** \brief This Test Case will back up the PRL data from the phone to a file.
         * 
         * - Checks: Inputs
         *      1) Is Phone Connected
         *      2) Does the PRL Directory exists? if not create it
         * 
         */
        public Boolean PRLUploadFile()
        {
            // Stays false unless BackupPRLFile reports success. A thrown exception is logged and
            // this false value is returned.
            bool bReturn = false;
            //Check to see is phone is connected
            if (!phoneConnect.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Error);
                return false;
            }

            //Create the directory if it doesn't exist
            try
            {
                // Does nothing when the directory already exists. A failure is only logged, and
                // the backup attempt still goes ahead and decides the result.
                System.IO.Directory.CreateDirectory(PRLPathFileName);
            }
            catch (Exception)
            {
               DebugMessage.Write("Error", "Error Creating Directory" + PRLPathFileName,
                                                            TraceLevel.Error); 
            }
            
            try
            {
                String fileName;
                String errorMsg = "";
                //BackupPRLFile expects format as: path/name.prl
                fileName = PRLPathFileName + "\\" + FileName;
                // Uppercasing the whole path makes the extension test below case-insensitive. The
                // path given to the phone is therefore in upper case.
                fileName = fileName.ToUpper();

                // Matches ".PRL" anywhere in the combined path, including the directory part. For
                // example, "C:\DATA" and "NAME" become "C:\DATA\NAME.prl".
                if (!fileName.Contains(".PRL"))
                {
                    //Add the file extension. The file name must end with ".prl"
                    fileName += ".prl";
                }
                // The phone fills errorMsg by reference, and its text is copied into the ErrorMsg
                // output.
                bReturn = phoneConnect.BackupPRLFile(fileName, SPC, PRL_NAM_Index, ref errorMsg);
                ErrorMsg = errorMsg;
                if (!bReturn)
                {
                    DebugMessage.Write("Error", "Error Creating PRL file " + FileName, TraceLevel.Error);
                    DebugMessage.Write("Error", "Error Message from Phone: " + ErrorMsg, TraceLevel.Error);
                }
            }
            catch (Exception )
            {
                DebugMessage.Write("Error", "Error Creating PRL",  TraceLevel.Error);
            }

            return bReturn;
        }

        /** \brief This Test Case will restore the PRL data from a file to the phone.
         * 
         * - Checks: Inputs
         *      1) Does the PRL Directory exists?
         *      2) Is Phone Connected
         * 
         */
        public Boolean PRLDownloadFile()
        {
            // The checks run in order: connection, directory, extension, then file existence. Only
            // after all four pass is the phone asked to restore.
            bool bReturn = false;
             //Check to see is phone is connected
            if (!phoneConnect.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Error);
                return false;
            }
            try
            {
                // A missing directory ends the method with false. An exception during this check
                // is only logged, and the method goes on to the next checks.
                if (!System.IO.Directory.Exists(PRLPathFileName))
                {
                    DebugMessage.Write("Error", "PRL Directory" + PRLPathFileName + " does not exist",
                                                                     TraceLevel.Error);
                    return false;
                }
            }
            catch (Exception)
            {
                DebugMessage.Write("Error", "Error Verifying Directory" + PRLPathFileName,
                                                          TraceLevel.Error);
            }

            try
            {
                String errorMsg = "";
                String fileName;
                //RestorePRLFile expects format as: path/name.prl
                fileName = PRLPathFileName + "\\" + FileName;
                fileName = fileName.ToUpper();

                // Unlike the upload, a missing extension is rejected here rather than added.
                if (!fileName.Contains(".PRL"))
                {
                    DebugMessage.Write("Error", "File type must be .prl", TraceLevel.Error);
                    return false;
                }
                // The uppercased path is the one checked here and the one sent to the phone.
                if (!System.IO.File.Exists(fileName))
                {
                    DebugMessage.Write("Error", "PRL File" + fileName + " does not exist", TraceLevel.Error);
                    return false;
                }

                // The method's result is this call's return value; any exception it throws is
                // logged and the method returns false.
                bReturn = phoneConnect.RestorePRLFile(fileName, SPC, PRL_NAM_Index, ref errorMsg);
                ErrorMsg = errorMsg;
                if (!bReturn)
                {
                    DebugMessage.Write("Error", "Error Restoring PRL file " + FileName, TraceLevel.Error);
                    DebugMessage.Write("Error", "Error Message from Phone: " + ErrorMsg, TraceLevel.Error);
                }
            }
            catch (Exception)
            {
                DebugMessage.Write("Error", "Error Restoring PRL", TraceLevel.Error);
            }

            return bReturn;
        }

    }
}
