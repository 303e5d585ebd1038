/*
 * Adds phone-side steps to the partial SwDownloadTest class: QMSL log setup, callback logging with
 * download throughput totals, NV item read and write with EFS sync, file transfer to and from the
 * target through FTM AP calls, and preparation of Windows Phone images for Firehose programming.
 * The image steps share the folder named by the BINARY_IMAGE_FOLDER_PATH global variable.
 * QPHONEMS_BreakDownFFUToRawProgram splits an FFU into raw images there and uses
 * ValidateImageTimeStamps with an ImageTimestamp.dat log to skip the split when nothing has
 * changed. The Append methods add DPP or QCN program entries to a rawprogram XML, which
 * QPHONEMS_UploadEmmcImage_FireHose_NoPatch then programs. Two named mutexes serialise the
 * timestamp check and the rawprogram edits. Most public steps log a failure and return false
 * rather than throw.
 */
namespace SwDownload {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using QC.QMSLPhone;
    using RALNOZA.QTMDotNetKernelInterface;

    public partial class SwDownloadTest {
        /// <summary>
        /// Named mutex, so every thread or process that opens the same name shares it; it guards
        /// the ImageTimestamp.dat check and the FFU split. It is created unowned, so the first
        /// WaitOne takes it.
        /// </summary>
        private static Mutex timestampfilemutex = new Mutex(false, "TIMESTAMP_FILE_MUTEX");
        /// <summary>
        /// Shared by both Append methods while they rewrite a rawprogram file, so two callers
        /// cannot interleave the read, truncate and append steps on one file.
        /// </summary>
        private static Mutex rawprogram_mutex = new Mutex(false, "RAWPROGRAM_FILE_MUTEX");

        /// <summary>
        /// QMSL Logging
        /// If the log directory doesnt exist will create it
        /// </summary>
        public bool EnableQMSLLogging(String fileName, string portConcatination, bool insertTimeStamp)
        {
            string folderName = "C:\\Talvavan\\QRD\\SWDL\\QMSL_Log\\";

            // The error code is set to the pass value up front and this method never sets a
            // failure value, so failure shows only in the false return.
            SwDownloadErrCode = (int)ErrorCodes.QMSL_DOWNLOAD_PASS;
            try
            {
                // CreateDirectory also builds any missing parent folders, so later calls find the
                // whole path present.
                if (!Directory.Exists(folderName))
                {
                    Directory.CreateDirectory(folderName);
                }

                folderName = folderName + fileName;

                UpdateDebugWindow("---------------------------EnableQMSLLogging--------------------------");


                // Only names containing ".txt" are accepted; the port tag, and optionally a
                // timestamp, go just before the first ".txt". Example: "qmsl.txt" with port "COM7"
                // and no timestamp becomes "qmsl_COM7.txt". Any other name is logged and the
                // method returns false.
                if (fileName.Contains(".txt"))
                {
                    if (!insertTimeStamp)
                    {
                        fileName = fileName.Insert(fileName.IndexOf(".txt"), "_" + portConcatination);
                    }
                    else
                    {
                        System.DateTime currentTime = System.DateTime.Now;
                        // Fields are joined with underscores and not zero-padded, so hour 9,
                        // minute 5 and second 30 end the stamp with "_9_5_30"; such names do not
                        // sort by time as text.
                        string timestamp = string.Format("{0}_{1}_{2}_{3}_{4}_{5}", currentTime.Year.ToString(), currentTime.Month.ToString(), currentTime.Day.ToString(), currentTime.Hour.ToString(), currentTime.Minute.ToString(), currentTime.Second.ToString());
                        fileName = fileName.Insert(fileName.IndexOf(".txt"), "_" + portConcatination + "_" + timestamp);
                    }

                    // Logging starts and true is returned only on this path; every other path,
                    // including an exception, returns false.
                    phone.StartLogging(fileName);
                    return true;
                }
                else
                {
                    UpdateDebugWindow("Failed to get the file name");
                }
            }
            catch (Exception ex)
            {
                UpdateDebugWindow(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// All debug output goes through DebugMessage under the "Debug" category; UpdateStatus
        /// writes to the same category.
        /// </summary>
        private void UpdateDebugWindow(string information)
        {
            DebugMessage.Write("Debug", information);
        }


        /// <summary>
        /// Logs a callback message, keeps it in a rolling cache of the latest five for
        /// RecordCallBacks, and, when throughput calculation is on, adds download time and file
        /// size to running totals.
        /// </summary>
        private void UpdateWindowForCallBacks(string information)
        {
            DebugMessage.Write("CallBack", information);

            // Dropping the oldest entry when five are held keeps the queue at five at most.
            // Example: after messages A to F arrive, the cache holds B, C, D, E and F.
            if (callBackCache.Count == 5)
            {
                callBackCache.Dequeue();
            }

            callBackCache.Enqueue(information);

            if (calculateThroughput == SelectOption.Yes)
            {
                if (information.Contains("Downloaded") == true)
                {
                    UpdateDebugWindow(information);

                    // The message is split on single spaces and read by position: token 1 must be
                    // an existing file path and token 3 a time ending in "ms". Example:
                    // "Downloaded a.bin took 1500ms" adds 1500 to the time total, 1 to the file
                    // count and the size of a.bin to the byte total.
                    string[] downloadInfo = information.Split(' ');

                    string fileName = downloadInfo[1];

                    // A message whose token 1 is not an existing file is still logged, but the
                    // totals stay unchanged.
                    if (File.Exists(fileName))
                    {
                        string downloadTime = downloadInfo[3];
                        // Cutting at the last "ms" strips the unit; Convert.ToInt32 throws if what
                        // remains is not an integer.
                        int indexMs = downloadTime.LastIndexOf("ms");
                        string dlTimeInMs = downloadTime.Substring(0, indexMs);
                        totalTimeSpentInMilliSecs += Convert.ToInt32(dlTimeInMs);

                        totalNumOfFiles += 1;

                        FileInfo myFile = new FileInfo(fileName);
                        totalFilesSizeBytes += myFile.Length;
                    }
                }
            }
        }


        /// <summary>
        /// Drains the cache into one string: up to five entries, oldest first, each ended by CRLF.
        /// Entries read are removed, so a second call straight after returns an empty string.
        /// </summary>
        private void RecordCallBacks(out string outParam)
        {
            outParam = "";
            int iNumCallBackCacheRecordsToPrint = 5;

            while ((callBackCache.Count > 0) && (iNumCallBackCacheRecordsToPrint > 0))
            {
                outParam += callBackCache.Dequeue();
                outParam += "\r\n";
                iNumCallBackCacheRecordsToPrint--;
            }
        }

        /// <summary>
        /// Discards cached callbacks without reporting them.
        /// </summary>
        private void ClearCallBackLog()
        {
            callBackCache.Clear();
        }        

        private void GetFilesFor_QPHONEMS_UploadSB2MultiImage(string targetDirectory)
        {
            string filename = Path.Combine(targetDirectory, "DeviceConfig.xml");
            if (!System.IO.Directory.Exists(targetDirectory))
            {
                // A missing directory surfaces as a plain Exception carrying the path in its
                // message.
                throw new Exception("Directory " + targetDirectory + " does not exist");
            }
            System.IO.FileStream fstream = new System.IO.FileStream(@"C:\SwDownloadConfig.xml", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(DeviceConfiguration));
            System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings();
            // With XmlResolver set to null, the reader does not fetch external entities or DTDs
            // that the XML refers to.
            readerSettings.XmlResolver = null;
            DeviceConfiguration devConfigDetails = (DeviceConfiguration)serializer.Deserialize(System.Xml.XmlReader.Create(fstream, readerSettings));
        }


        /// <summary>
        /// Maps a numeric download error code to its enum name as text. Codes with no case here,
        /// the pass value among them, yield an empty string.
        /// </summary>
        private string DisplayInfoOnSwDownloadErrorCode(int errorCode)
        {
            String result = "";
            // Casting an int to the enum never throws; values outside the listed cases fall
            // through to default.
            ErrorCodes err = (ErrorCodes)errorCode;
            switch (err)
            {
                case ErrorCodes.QMSL_DOWNLOAD_FILE_NOT_FOUND:
                    result = "QMSL_DOWNLOAD_FILE_NOT_FOUND";
                    break;
                case ErrorCodes.QMSL_DOWNLOAD_FILE_TYPE_NOT_SUPPORT:
                    result = "QMSL_DOWNLOAD_FILE_TYPE_NOT_SUPPORT";
                    break;
                case ErrorCodes.QMSL_DOWNLOAD_FAIL_TO_SET_SECURITY_MODE:
                    result = "QMSL_DOWNLOAD_FAIL_TO_SET_SECURITY_MODE";
                    break;
                case ErrorCodes.QMSL_DOWNLOAD_FAIL_TO_SEND_PARTITION:
                    result = "QMSL_DOWNLOAD_FAIL_TO_SEND_PARTITION";
                    break;
                case ErrorCodes.QMSL_DOWNLOAD_FAIL_TO_SEND_DBL:
                    result = "QMSL_DOWNLOAD_FAIL_TO_SEND_DBL";
                    break;
                case ErrorCodes.QMSL_DOWNLOAD_FAIL_TO_SEND_OSBL:
                    result = "QMSL_DOWNLOAD_FAIL_TO_SEND_OSBL";
                    break;
                case ErrorCodes.QMSL_DOWNLOAD_FAIL_TO_SEND_FSBL:
                    result = "QMSL_DOWNLOAD_FAIL_TO_SEND_FSBL";
                    break;
                case ErrorCodes.QMSL_DOWNLOAD_FAIL_TO_SEND_MODEM:
                    result = "QMSL_DOWNLOAD_FAIL_TO_SEND_MODEM";
                    break;
                case ErrorCodes.QMSL_DOWNLOAD_FAIL_TO_GET_AMSS_VERSION:
                    result = "QMSL_DOWNLOAD_FAIL_TO_GET_AMSS_VERSION";
                    break;
                case ErrorCodes.QMSL_DOWNLOAD_FAIL_TO_SEND_DIAG_DOWDLOAD_CMD:
                    result = "QMSL_DOWNLOAD_FAIL_TO_SEND_DIAG_DOWDLOAD_CMD";
                    break;
                case ErrorCodes.QMSL_DOWNLOAD_FAIL_TO_SEND_DIAG_OFFLINE_CMD:
                    result = "QMSL_DOWNLOAD_FAIL_TO_SEND_DIAG_OFFLINE_CMD";
                    break;
                case ErrorCodes.QMSL_DOWNLOAD_FAIL_TO_REPOPEN_PORT:
                    result = "QMSL_DOWNLOAD_FAIL_TO_REPOPEN_PORT";
                    break;
                case ErrorCodes.QMSL_DOWNLOAD_FAIL_TO_DOWNLOAD_ARMPRG:
                    result = "QMSL_DOWNLOAD_FAIL_TO_DOWNLOAD_ARMPRG";
                    break;
                case ErrorCodes.QMSL_DOWNLOAD_FAIL_TO_FETCH_DL_PARAM:
                    result = "QMSL_DOWNLOAD_FAIL_TO_FETCH_DL_PARAM";
                    break;
                case ErrorCodes.QMSL_DOWNLOAD_NO_HELLO_COMMAND_RESPONSE:
                    result = "QMSL_DOWNLOAD_NO_HELLO_COMMAND_RESPONSE";
                    break;
                case ErrorCodes.QMSL_DOWNLOAD_FAIL_TO_SEND_DSP1:
                    result = "QMSL_DOWNLOAD_FAIL_TO_SEND_DSP1";
                    break;
                case ErrorCodes.QMSL_DOWNLOAD_FAIL_TO_SEND_DSP2:
                    result = "QMSL_DOWNLOAD_FAIL_TO_SEND_DSP2";
                    break;
                case ErrorCodes.QMSL_DOWNLOAD_FAIL_TO_SEND_PBL:
                    result = "QMSL_DOWNLOAD_FAIL_TO_SEND_PBL";
                    break;
                case ErrorCodes.QMSL_DOWNLOAD_FAIL_TO_SEND_QCSBL:
                    result = "QMSL_DOWNLOAD_FAIL_TO_SEND_QCSBL";
                    break;
                case ErrorCodes.QMSL_DOWNLOAD_FAIL_TO_SEND_QCSBLH:
                    result = "QMSL_DOWNLOAD_FAIL_TO_SEND_QCSBLH";
                    break;
                case ErrorCodes.QMSL_DOWNLOAD_FAIL_TO_SEND_OEMSBL:
                    result = "QMSL_DOWNLOAD_FAIL_TO_SEND_OEMSBL";
                    break;
                case ErrorCodes.QMSL_DOWNLOAD_FAIL_TO_SEND_APPS_BOOTLOADER:
                    result = "QMSL_DOWNLOAD_FAIL_TO_SEND_APPS_BOOTLOADER";
                    break;
                case ErrorCodes.QMSL_DOWNLOAD_FAIL_TO_SEND_APPS:
                    result = "QMSL_DOWNLOAD_FAIL_TO_SEND_APPS";
                    break;
                case ErrorCodes.QMSL_DOWNLOAD_FAIL_TO_SEND_WINMOBILE:
                    result = "QMSL_DOWNLOAD_FAIL_TO_SEND_WINMOBILE";
                    break;
                case ErrorCodes.QMSL_DOWNLOAD_ERROR_UNKNOWN:
                    result = "QMSL_DOWNLOAD_ERROR_UNKNOWN";
                    break;
                default:
                    break;
            }

            return result;

        }
        /// <summary>
        /// VerifyPhoneConnect
        /// Keeps checking the phone connection for a given number of tries
        /// </summary>
        public bool VerifyPhoneConnect(int tries, int sleepEachTryMilliSec)
        {
            // Checks once before the loop, then retries up to tries times with a sleep before each
            // retry. Example: tries 3 and sleep 500 ms give at most four checks and about 1.5 s of
            // waiting; tries of 0 or less give a single check with no wait.
            UpdateDebugWindow("Checking if phone is connected...");
            bool bPhoneConnected = phone.IsPhoneConnected();
            while ((bPhoneConnected == false) && (tries > 0))
            {
                Thread.Sleep(sleepEachTryMilliSec);
                tries--;

                // iPortNumber is only logged; the check itself calls IsPhoneConnected with no port
                // argument.
                UpdateDebugWindow("Checking for phone connection: " + iPortNumber);
                bPhoneConnected = phone.IsPhoneConnected();
            }

            if (bPhoneConnected == false)
            {
                UpdateDebugWindow("Phone is not connected to: " + iPortNumber);
                return false;
            }

            UpdateDebugWindow("IsPhoneConnected: Passed.  Phone is connected");
            return true;
        }
          

        /// <summary>
        /// Prefixes the code with "SD_" before passing it to QTMInfo, so "42" is reported as
        /// "SD_42".
        /// </summary>
        private void UpdateErrorCode(string errorcode)
        {
            string errCode = "SD_";
            errCode += errorcode;
            QTMInfo.SetErrorCode(errCode);
            return;
        }

        /// <summary>
        /// The QTMParameter attributes expose these properties as inputs or outputs of the tests
        /// named in TestList; each property reads and writes its backing field.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "NV_WriteItem, NV_ReadItem", Description = "ID of NV item", DefaultValue = "", NumberOfElements = 1)]
        public int NV_ID
        {
            get { return nvID; }
            set { nvID = value; }
        }

        [QTMParameter(ParameterIOType.Input, TestList = "NV_WriteItem", Description = "NV Value to Write in Hex", DefaultValue = "", NumberOfElements = 1)]
        public string NV_InputValue
        {
            get { return nvInputValue; }
            set { nvInputValue = value; }
        }

        /// <summary>
        /// Offered as "Hex" or "Char"; the NV methods compare against "Char" exactly and treat
        /// every other value as hex.
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Input, TestList = "NV_WriteItem, NV_ReadItem", DisplayHint = DisplayHints.ENUM_LIST, Constraints = "Hex;Char;",
         Description = "NV Item Type ")]
        public string NV_Type
        {
            get { return nvType; }
            set { nvType = value; }
        }

        /// <summary>
        /// Filled by NV_ReadItem, which resets it to empty after each NVRead that does not throw.
        /// </summary>
        [QTMParameter(ParameterIOType.Output, TestList = "NV_ReadItem", Description = "NV Value Read in Hex", DefaultValue = "", NumberOfElements = 1)]
        public string NV_OutputValue
        {
            get { return nvOutputValue; }
            set { nvOutputValue = value; }
        }

        /// <summary>
        /// Count of bytes, from the start of the read buffer, that NV_ReadItem reverses and formats
        /// in hex mode; Char mode ignores it.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "NV_ReadItem", Description = "Number of NV bytes to read", DefaultValue = "", NumberOfElements = 1)]
        public int NV_NumBytes
        {
            get { return nvNumBytes; }
            set { nvNumBytes = value; }
        }

        [QTMParameter(ParameterIOType.Input, TestList = "NV_WriteItem", Description = "Perform EFS Sync after write?", DefaultValue = "False", NumberOfElements = 1)]
        public bool EFS_Sync
        {
            get { return nvEfsSync; }
            set { nvEfsSync = value; }
        }


        /// <summary>
        /// Used both by NV_WriteItem when EFS_Sync is set and by NV_EFSSync.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "NV_WriteItem, NV_EFSSync", Description = "EFS Sync Timeout", DefaultValue = "10", NumberOfElements = 1)]
        public int EFS_SyncTimeout
        {
            get { return efsSyncTimeout; }
            set { efsSyncTimeout = value; }
        }


        public bool NV_WriteItem()
        {
            //member varibles vs local variables
            bool bRet = true;
            // Both buffers are sized from the input string before any "0x" is stripped; in Char
            // mode this gives exactly one byte per character.
            Byte[] bNVItem = new Byte[NV_InputValue.Length];
            Byte[] bTemp = new Byte[NV_InputValue.Length];

            // Each NV step checks the connection first and returns false without touching the
            // phone when it is down.
            if (!phone.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                return false;
            }

            try
            {
                if (nvType == "Char")
                {
                    char[] NV_Char_Array = nvInputValue.ToCharArray();
                    for (int i = 0; i < NV_Char_Array.Length; i++)
                        bNVItem[i] = Convert.ToByte(NV_Char_Array[i]);

                }

                else//hex
                {
                    // An 'x' anywhere marks a prefix; everything up to and including the first 'x'
                    // is removed, so "0x1A" becomes "1A".
                    bool bHex = NV_InputValue.Contains("x");

                    //remove "0x"
                    if (bHex == true)
                    {
                        int pos = NV_InputValue.IndexOf('x');
                        // The stripped text is written back through the NV_InputValue property, so
                        // the parameter itself loses its prefix and a later call sees the shorter
                        // value.
                        NV_InputValue = NV_InputValue.Substring(pos + 1);
                    }

                    bTemp = util.ConvertStringToByteArray(nvInputValue, nvInputValue.Length);

                    // Example: "0x1234" has length 6, so bNVItem holds 6 bytes; with digit values
                    // {1, 2, 3, 4}, the loop fills 0x21 and 0x43, the other four bytes stay zero,
                    // and all 6 bytes are written.
                    if (bTemp.Length > 1)
                    {
                        int j = 0;
                        // Input hex digits are taken in pairs, and the second digit of each pair
                        // becomes the high nibble. For example, digit values {1, 2} give 0x21.
                        // With an odd count, the last digit goes alone into the low nibble.
                        for (int i = 0; i < bTemp.Length; i = i + 2)
                        {
                            bNVItem[j] = (Byte)(i + 1 < bTemp.Length ? bTemp[i + 1] << 4 : 0);
                            bNVItem[j] += bTemp[i];

                            j++;
                        }
                    }

                    else
                        bNVItem = bTemp;
                }

                // The write length comes from the buffer; Convert.ToInt16 throws OverflowException
                // above 32767, which is caught below.
                phone.NVWrite((nv_items_enum_type)nvID, bNVItem, Convert.ToInt16(bNVItem.Length));
                // The sync runs only after a write that did not throw.
                if (EFS_Sync)
                {
                    phone.EFS_SyncWithWait(efsSyncTimeout);
                }
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception Writing NV_ID " + NV_ID.ToString(), TraceLevel.Verbose);
                bRet = false;
            }
            return bRet;
        }

        public bool NV_ReadItem()
        {
            //member varibles vs local variables
            bool bRet = true;
            // The whole buffer of MAX_META_BUILD_SEARCH_FILE_ENTRY bytes is requested from NVRead,
            // whatever NV_NumBytes says.
            Byte[] bNVItem = new Byte[MAX_META_BUILD_SEARCH_FILE_ENTRY];

            if (!phone.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                return false;
            }

            try
            {
                phone.NVRead((nv_items_enum_type)NV_ID, bNVItem, Convert.ToInt16(MAX_META_BUILD_SEARCH_FILE_ENTRY));
                NV_OutputValue = "";

                if (nvType == "Char")
                {
                    // Every byte becomes one char, so the text spans the full buffer; the Trim
                    // then removes NUL characters from both ends only, leaving any inside.
                    for (int i = 0; i <= (bNVItem.Length - 1); i++)
                        NV_OutputValue += Convert.ToString(Convert.ToChar(bNVItem[i]));

                    NV_OutputValue = NV_OutputValue.Trim(new Char[] { '\0' });
                }

                else
                {
                    String strString = "";

                    Byte[] tempItem = new Byte[MAX_META_BUILD_SEARCH_FILE_ENTRY];
                    int j = 0;
                    // Reverses the first nvNumBytes bytes so that the last byte read comes first,
                    // showing the item most significant byte first. Example: bytes 0x34, 0x12 with
                    // NV_NumBytes 2 become 0x12, 0x34 before formatting. A count above the buffer
                    // size throws IndexOutOfRangeException, which is caught below.
                    for (int i = (nvNumBytes - 1); i >= 0; i--)
                    {
                        tempItem[j] = bNVItem[i];
                        j++;
                    }

                    util.ConvertByteArrayToHexString(tempItem,
                        nvNumBytes, out strString);

                    // "0x" is put in front of whatever text the converter returns.
                    NV_OutputValue = "0x";
                    NV_OutputValue += strString;
                }


                // bRet is already true, so only an exception yields false; an empty value is just
                // logged. The hex path always gives at least "0x", so only Char mode can reach the
                // empty case.
                if (String.IsNullOrEmpty(NV_OutputValue))
                {
                    DebugMessage.Write("Error", "Error Reading NV_ID " + NV_ID.ToString(), TraceLevel.Verbose);
                }
                else
                {
                    bRet = true;
                }

            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception Reading NV_ID " + NV_ID.ToString(), TraceLevel.Verbose);
                bRet = false;
            }
            return bRet;
        }

        public bool NV_EFSSync()
        {
            //member varibles vs local variables
            bool bRet = true;

            if (!phone.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                return false;
            }

            try
            {
                // Runs a sync with EFS_SyncTimeout as the standalone NV_EFSSync test; a throw from
                // the phone becomes false.
                phone.EFS_SyncWithWait(efsSyncTimeout);
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception perfroming EFS Sync ", TraceLevel.Verbose);
                bRet = false;
            }
            return bRet;
        }

        public bool WP8_Upload_File_To_Target(string file_target_location, string host_filename, SelectBackupRestoreOption backup_Option)
        {
            UpdateStatus("________________________WP8_Upload_File_To_Target____________________");
            UpdateStatus("Starting to upload file \r\n ");

            try
            {
                ushort errorcode = 0;
                bool bRet;

                // The host name is tagged with the serial or panel number first, so the existence
                // check and the transfer both use the tagged name. Options other than SN and Panel
                // throw here and end in the catch.
                host_filename = UpdatedHostFileNameBasedOnBackupOption(backup_Option, host_filename);
                if (!System.IO.File.Exists(host_filename))
                {
                    throw new Exception("Host file " + host_filename + " does not exists");
                }
                bRet = FTM_AP_WRITE_FILE(ref errorcode, file_target_location, host_filename);

                // FTM_AP_WRITE_FILE returns true whenever the phone call does not throw, so
                // success also needs the device error code to be 0.
                if (bRet && errorcode == 0)
                {
                    UpdateStatus("Uploaded the target file" + host_filename + " successfully!\r\n");
                    return true;
                }
                else
                {
                    UpdateStatus("Failed to read log file " + host_filename + " successfully!\r\n");
                    return false;
                }
            }
            catch (Exception ex)
            {
                UpdateStatus(ex.Message);
                return false;
            }
        }

        public bool WP8_Download_File_From_Target(string file_target_location, string host_filename, SelectBackupRestoreOption backup_Option)
        {
            UpdateStatus("________________________WP8_Download_File_From_Target____________________");
            UpdateStatus("Starting the Download_Provisioning_Log test \r\n ");
            try
            {
                ushort errorcode = 0;
                bool bRet;

                // For a download the tagged host name is the destination, so no existence check is
                // made before the read.
                host_filename = UpdatedHostFileNameBasedOnBackupOption(backup_Option, host_filename);
                bRet = FTM_AP_READ_FILE(ref errorcode, file_target_location, host_filename);

                if (bRet && errorcode == 0)
                {
                    UpdateStatus("Read the file" + host_filename + " successfully!\r\n");
                    return true;
                }
                else
                {
                    UpdateStatus("Failed to read the file " + host_filename + " successfully!\r\n");
                    return false;
                }
            }
            catch (Exception ex)
            {
                UpdateStatus(ex.Message);
                return false;
            }
        }

        private bool FTM_AP_WRITE_FILE(ref ushort FTM_AP_ERROR_CODE, string sRemoteFile,
            string sLocalFile)
        {
            try
            {
                // The code is cleared before the call; the caller's variable receives the device's
                // value through ref.
                FTM_AP_ERROR_CODE = 0;

                phone.FTM_AP_WriteFile(ref FTM_AP_ERROR_CODE, sRemoteFile, sLocalFile);
                UpdateStatus("Error Code returned is " + FTM_AP_ERROR_CODE.ToString());

                // True means only that no exception was thrown; the device's own result is in
                // FTM_AP_ERROR_CODE.
                return true;
            }
            catch (Exception ex)
            {
                UpdateStatus(ex.Message);
                return false;
            }
        }

        private bool FTM_AP_READ_FILE(ref ushort FTM_AP_ERROR_CODE, string sRemoteFile,
            string sLocalFile)
        {
            try
            {
                FTM_AP_ERROR_CODE = 0;

                phone.FTM_AP_ReadFile(ref FTM_AP_ERROR_CODE, sRemoteFile, sLocalFile);
                UpdateStatus("Error Code returned is " + FTM_AP_ERROR_CODE.ToString());

                return true;
            }
            catch (Exception ex)
            {
                UpdateStatus(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Inserts the serial or panel number, read from global variables, just before the first
        /// '.' of the file name and rejoins it with the directory. Example: "D:\bk\nv.bin" with SN
        /// "A1" gives "D:\bk\nvA1.bin", and "nv.tar.gz" gives "nvA1.tar.gz". A name with no '.'
        /// makes Insert throw ArgumentOutOfRangeException.
        /// </summary>
        private string UpdatedHostFileNameBasedOnBackupOption(SelectBackupRestoreOption backup_Option, string hostFileName)
        {
            string name = "";

            string dirname = System.IO.Path.GetDirectoryName(hostFileName);
            string file = System.IO.Path.GetFileName(hostFileName);

            if (backup_Option == SelectBackupRestoreOption.SN)
            {
                string serialnumber = "";
                GlobalVariable.GetGlobalVariable("SN", out serialnumber);
                // An empty serial number throws, so a file is never named without its tag.
                if (serialnumber.Length > 0)
                {
                    file = file.Insert(file.IndexOf('.'), serialnumber);
                    name = System.IO.Path.Combine(dirname, file);
                }
                else
                {
                    throw new Exception("Failed to find SN");
                }
            }

            else if (backup_Option == SelectBackupRestoreOption.Panel)
            {
                string panelNumber = "";
                GlobalVariable.GetGlobalVariable("PANEL", out panelNumber);
                if (panelNumber.Length > 0)
                {
                    file = file.Insert(file.IndexOf('.'), panelNumber);
                    name = System.IO.Path.Combine(dirname, file);
                }
                else
                {
                    throw new Exception("Failed to get the Panel Number");
                }
            }

            else
            {
                // Only SN and Panel are handled; any other option throws.
                throw new Exception("Something went terribly wrong!  Should not be here!"); 
            }

            return name;

        }

        /// <summary>
        /// Writes to the same "Debug" category as UpdateDebugWindow.
        /// </summary>
        public void UpdateStatus(string content)
        {
            DebugMessage.Write("Debug", content);
        }

       
        //----------------ADD WindowsPhone SWDL services----------------------------------------//
        [QTMParameter(ParameterIOType.Input, TestList = "QPHONEMS_BreakDownFFUToRawProgram, GetImageFiles", Description = "Raw Program file name for Windows Phone ", DefaultValue = "rawprogram0.xml", NumberOfElements = 1)]
        public string RawProgramFile
        {
            // Defaults to rawprogram0.xml for the tests named in its attribute.
            get { return rawprogramfile; }
            set { rawprogramfile = value; }
        }
        [QTMTest(Description = "Test expects a non QPST connection.")]
        public bool QPHONEMS_BreakDownFFUToRawProgram(string ffUFileName) {
            // Splits the FFU only when needed: with no ImageTimestamp.dat it always splits;
            // otherwise it splits again only when logged image times no longer match or the FFU
            // was written or created after the log. True means the images in the folder are in
            // place and match the log.
            UpdateDebugWindow("------------------------QPHONEMS_BreakDownFFUToRawProgram------------------------\r\n");
            bool mutexAcquired = false;
            try
            {
                string targetdir,ffufile;
                string timestampfile = "ImageTimestamp.dat";
                bool isImageModified = false;
                // obtain target directory.  If directory doesn't exist, fail
                string comportAtStart;
                GlobalVariable.GetGlobalVariable("COMPORT_AT_START", out comportAtStart);
                // The folder is shared with the Append and upload steps, which read the same
                // global variable.
                GlobalVariable.GetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", out targetdir);
                if (!System.IO.Directory.Exists(targetdir))
                {
                    UpdateDebugWindow("Build directory does not exists !" + targetdir);
                    return false;
                }
                string fileTime = System.IO.Path.Combine(targetdir, timestampfile);
                ffufile = System.IO.Path.Combine(targetdir, ffUFileName);
                UpdateDebugWindow("\r\nFFUFileName is = " + ffufile);

                // The mutex is taken only after the directory check, so that early return never
                // holds it; mutexAcquired tells finally whether to release, since ReleaseMutex
                // throws when the thread does not own it.
                timestampfilemutex.WaitOne();
                mutexAcquired = true;

                if (!System.IO.File.Exists(fileTime))
                {
                    UpdateDebugWindow("Attempting to break down FFU file first time, please wait..\n");
                    phone.QPHONEMS_FFUToRawProgram(ffufile, targetdir);
                    // With no log present, ValidateImageTimeStamps writes a fresh one from the new
                    // images and returns true.
                    isImageModified = ValidateImageTimeStamps(targetdir);
                }
                else {
                    // Both FFU times are compared with the log's last write time. Example: an FFU
                    // copied in after the log was written gets a later creation time, so the check
                    // fails and the FFU is split again.
                    isImageModified = ValidateImageTimeStamps(targetdir)
                        && System.IO.File.GetLastWriteTime(ffufile) <= System.IO.File.GetLastWriteTime(fileTime)
                        && System.IO.File.GetCreationTime(ffufile) <= System.IO.File.GetLastWriteTime(fileTime);
                    // A false result here means the images differ from the logged times, or the
                    // FFU file is newer than the timestamp file. The stale
                    // timestamp file is deleted so that the validation after breakdown records
                    // fresh times.
                    if (!isImageModified) {
                        if (System.IO.File.Exists(System.IO.Path.Combine(targetdir, timestampfile)))
                            System.IO.File.Delete(System.IO.Path.Combine(targetdir,timestampfile));
                        UpdateDebugWindow("Breaking down the FFU file\n");
                        phone.QPHONEMS_FFUToRawProgram(ffufile, targetdir);
                        isImageModified = ValidateImageTimeStamps(targetdir);
                    }
                    // This branch returns without the "successfully broken down" message, whether
                    // or not a split took place.
                    return isImageModified;
                }
                UpdateDebugWindow("\r\n FFUFile successfully broken down\n");
                return isImageModified;
            }
            catch (Exception e)
            {
                UpdateDebugWindow(e.Message);
                return false;
            }
            finally
            {
                // Runs on every exit, including the early return before the mutex was taken, which
                // is why the flag guards the release.
                UpdateDebugWindow("Releasing the timestamp mutex\n");
                if (mutexAcquired)
                    timestampfilemutex.ReleaseMutex();
            }
        }
        [QTMTest(Description = "Test expects a non QPST connection.")]
        public bool QPHONEMS_UploadEmmcImage_FireHose_NoPatch(string rawprogramfile, out float imageSizeInMB, out float throughput, bool read_rawprogram_toptobottom)
        {
            // The out values are zeroed first so they are defined on every return path, failures
            // included.
            imageSizeInMB = 0;
            throughput = 0;
            UpdateDebugWindow("------------------------QPHONEMS_UploadEmmcImage_FireHose_ForWindows------------------------\r\n");
            try
            {
                // obtain target directory.  If directory doesn't exist, fail
                string targetdir;
                GlobalVariable.GetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", out targetdir);
                if (!System.IO.Directory.Exists(targetdir))
                {
                    UpdateDebugWindow("Build directory does not exists !" + targetdir);
                    return false;
                }

                String rawprogram_path_dir = Path.GetDirectoryName(rawprogramfile);

                // A bare file name is resolved against the image folder and must exist; a name
                // with a directory part goes to the phone unchanged, without the existence check.
                if (rawprogram_path_dir.Length == 0) {
                    rawprogramfile = Path.Combine(targetdir, rawprogramfile);
                    if (!File.Exists(rawprogramfile))
                    {
                        UpdateDebugWindow(string.Format("File {0} does not exist!", rawprogramfile));
                        return false;
                    }
                }  
                // The phone call fills size and throughput through ref; any exception it throws
                // becomes false with its message logged.
                phone.QPHONEMS_UploadEmmcImage_FireHose_NoPatch(rawprogramfile, ref imageSizeInMB, ref throughput, read_rawprogram_toptobottom);
                UpdateDebugWindow("\r\n imageSizeInMB = " + imageSizeInMB);
                UpdateDebugWindow("\r\n throughput = " + throughput);
                UpdateDebugWindow("\r\nFiles programmed successfully into the device in Firehose");
                return true;
            }
            catch (Exception e)
            {
                UpdateDebugWindow(e.Message);
                return false;
            }
        }
        [QTMTest(Description = "Test expects a non QPST connection.")]
        public bool QPHONEMS_SwitchToEDL() {
            UpdateDebugWindow("------------------------QPHONEMS_SwitchToEDL------------------------\r\n");
            try {
                // Failure arrives only as an exception from the phone call, which is turned into
                // false.
                phone.QPHONEMS_SwitchToEDL();
                UpdateDebugWindow("The device is now in Emergency Download Mode");
                return true;
            }
            catch (Exception e) {
                UpdateDebugWindow(e.Message);
                return false;
            }        
        }
        [QTMTest(Description = "Test expects a non QPST connection.")]
        public bool Append_DPP_Entry_To_RawProgramFile(string rawprogramfile, string dpp_filename)
        {
            bool mutexAcquired = false;
            try
            {
                // A fixed program line for a "DPP" partition: 16384 sectors of 512 bytes is
                // 8,388,608 bytes, the 8192 KB given, and start sector 4096 times 512 is
                // 2,097,152, the 0x200000 start byte.
                string rawprogram_entry = "<program SECTOR_SIZE_IN_BYTES=\"512\" file_sector_offset=\"0\" filename=\"" + dpp_filename + "\" label=\"DPP\" num_partition_sectors=\"16384\" physical_partition_number=\"0\" size_in_KB=\"8192.0\" sparse=\"false\" start_byte_hex=\"0x200000\" start_sector=\"4096\"/>";
                string end_tag = "\n</data>";
                string folder_dir;
                GlobalVariable.GetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", out folder_dir);

                // All checks run before the mutex is taken, so these early returns never need to
                // release it.
                if (!Directory.Exists(folder_dir))
                {
                    UpdateDebugWindow("The image directory does not exist \n");
                    return false;
                }

                string raw_programfile = Path.Combine(folder_dir, rawprogramfile);

                if (!File.Exists(raw_programfile))
                {
                    UpdateDebugWindow("The rawprogram file does not exists \n");
                    return false;
                }
                string dpp_file = Path.Combine(folder_dir, dpp_filename);
                if (!File.Exists(dpp_file))
                {
                    UpdateDebugWindow("The DPP file does not exists: " + dpp_file + "\n");
                    return false;
                }

                rawprogram_mutex.WaitOne();
                mutexAcquired = true;
                // The duplicate test compares the whole entry text, file name included, so the
                // same DPP file is added only once, while a different file name adds another
                // entry.
                if (File.ReadLines(raw_programfile).Any(line => line.Contains(rawprogram_entry)))
                {
                    UpdateDebugWindow("The rawprogram file already contains the DPP programming entry!\n");
                }
                else
                {
                    // The last line is taken to be the closing data tag: it is dropped, the rest
                    // is rewritten one line each, then the entry and "\n</data>" are appended. The
                    // entry thus sits on its own line and "</data>" follows on the next, with no
                    // trailing newline.
                    var lines = File.ReadAllLines(raw_programfile).ToList();
                    // Rewriting updates the file's last write time; if it is an .xml logged in the
                    // folder's ImageTimestamp.dat, the next QPHONEMS_BreakDownFFUToRawProgram sees
                    // it as modified and splits the FFU again.
                    File.WriteAllLines(raw_programfile, lines.GetRange(0, lines.Count - 1));
                    File.AppendAllText(raw_programfile, rawprogram_entry);
                    File.AppendAllText(raw_programfile, end_tag);

                    UpdateDebugWindow("Appended the rawprogram file with the DPP programming entry\n");
                }

                // True both when the entry was added and when it was already present.
                return true;

            }
            catch (Exception e)
            {
                UpdateDebugWindow(e.Message);
                return false;
            }
            finally
            {
                // Logged on every exit, even when the mutex was never taken.
                UpdateDebugWindow("Releasing the rawprogram mutex\n");
                if (mutexAcquired)
                    rawprogram_mutex.ReleaseMutex();
            }// do not release any acquired mutex before using finally lock 
        }

        /// <summary>
        /// Follows the same steps as Append_DPP_Entry_To_RawProgramFile and shares its mutex, but
        /// writes a MODEM_FSG entry and checks only the folder and the rawprogram file before
        /// editing.
        /// </summary>
        public bool Append_QCN_Entry_To_RawProgram(string rawprogramfile, string qcn_filename)
        {
            bool mutexAcquired = false;
            try
            {
                // Fixed MODEM_FSG geometry: 3072 sectors of 512 bytes is 1,572,864 bytes, the 1536
                // KB given, starting at sector 20480, which is byte 10,485,760 or 0xA00000.
                string rawprogram_entry = "<program SECTOR_SIZE_IN_BYTES=\"512\" file_sector_offset=\"0\" filename=\"" + qcn_filename + "\" label=\"MODEM_FSG\" num_partition_sectors=\"3072\" partofsingleimage=\"false\" physical_partition_number=\"0\" readbackverify=\"false\" size_in_KB=\"1536.0\" sparse=\"false\" start_byte_hex=\"0xa00000\" start_sector=\"20480\"/>";
                string end_tag = "\n</data>";
                string folder_dir;
                GlobalVariable.GetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", out folder_dir);

                if (!Directory.Exists(folder_dir))
                {
                    UpdateDebugWindow("The image directory does not exist \n");
                    return false;
                }

                string raw_programfile = Path.Combine(folder_dir, rawprogramfile);

                if (!File.Exists(raw_programfile))
                {
                    UpdateDebugWindow("The rawprogram file does not exists \n");
                    return false;
                }
                rawprogram_mutex.WaitOne();
                mutexAcquired = true;
                // Exact text match as in the DPP variant; an entry with other attributes or
                // another file name counts as absent.
                if (File.ReadLines(raw_programfile).Any(line => line.Contains(rawprogram_entry)))
                {
                    UpdateDebugWindow("The rawprogram file already contains the QCN programming entry!\n");
                }
                else
                {
                    var lines = File.ReadAllLines(raw_programfile).ToList();
                    // The same last-line drop as the DPP variant: the closing tag is removed here
                    // and appended again after the new entry.
                    File.WriteAllLines(raw_programfile, lines.GetRange(0, lines.Count - 1));
                    File.AppendAllText(raw_programfile, rawprogram_entry);
                    File.AppendAllText(raw_programfile, end_tag);

                    UpdateDebugWindow("Appended the rawprogram file with the QCN programming entry\n");
                }
                return true;
            }
            catch (Exception e)
            {
                UpdateDebugWindow(e.Message);
                return false;
            }
            finally
            {
                UpdateDebugWindow("Releasing the rawprogram mutex\n");
                if (mutexAcquired)
                    rawprogram_mutex.ReleaseMutex();
            }// do not release any acquired mutex before using finally lock 
        }

        /// <summary>
        /// Keeps ImageTimestamp.dat in the folder as "name=last write time" lines for its .bin and
        /// .xml files. With no log it writes one and returns true; with a log it returns true only
        /// when every logged name still exists and its time is found among the current times.
        /// </summary>
        public bool ValidateImageTimeStamps(string folder)
        {
            try
            {
                string filename = "ImageTimestamp.dat";
                filename = Path.Combine(folder, filename);
                Hashtable imagestime = new Hashtable();
                // get all files in the directory with .bin or .xml as extension
                DirectoryInfo dir = new DirectoryInfo(folder);
                // Place both arrays in one 
                FileInfo[] Files = dir.GetFiles("*.bin").Union(dir.GetFiles("*.xml")).ToArray();
                foreach (FileInfo file in Files)
                {
                    // Times are stored as text in the current culture's default format, the same
                    // one string.Format uses when writing the log, so unchanged files compare
                    // equal as strings.
                    imagestime[file.Name] = file.LastWriteTime.ToString();
                }
                if (!System.IO.File.Exists(filename))
                {
                    // The log is written from the current images and the method returns true
                    // without comparing anything.
                    using (StreamWriter file = new StreamWriter(filename))
                    {
                        foreach (FileInfo image in Files)
                        {
                            string value = string.Format("{0}={1}", image.Name, image.LastWriteTime);
                            file.WriteLine(value);
                        }
                    }
                    return true;
                }
                else
                {
                    // Read the file and get the timestamp
                    if (Files != null)
                    {
                        using (StreamReader file = new StreamReader(filename))
                        {
                            // Each log line is split on '='; a line with no '=' makes value[1]
                            // throw, which ends in the catch as false.
                            while ((filename = file.ReadLine()) != null)
                            {
                                string[] value = filename.Split('=');
                                // Images present now but absent from the log cause no failure,
                                // since only log lines are walked.
                                if (imagestime.ContainsKey(value[0]))
                                {
                                    if (imagestime.ContainsValue(value[1]))
                                    {
                                        UpdateDebugWindow("Timestamp of " + value[0] + " has not changed\n");
                                    }
                                    else
                                    {
                                        UpdateDebugWindow(value[0] + " Has been modified\n");
                                        // The first changed time stops the scan, so later lines
                                        // are not reported.
                                        return false; 
                                    }
                                }
                                else
                                {
                                    UpdateDebugWindow("The image file" + value[0] + " has not been previously logged\n");
                                    return false;
                                }
                            }
                            UpdateDebugWindow("The FFU has already been broken down for the FFU file\n");
                            return true;
                        }
                    }
                    else
                    {
                        UpdateDebugWindow("The image directory does not contained any image files\n");
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                // Any I/O or parsing exception is logged and reported as false, which makes the
                // caller split the FFU again.
                UpdateDebugWindow(e.Message);
                return false;
            }
        }
    }
}
