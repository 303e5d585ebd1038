/*
 * Wraps calls on the shared phone object as test steps. The steps flash eMMC images and
 * partitions, copy NV items between a device and QCN files, send SPC codes and factory tokens, and
 * reset or query the device. Most steps log through UpdateDebugWindow, catch library exceptions
 * and turn them into a boolean result, and many also clear or set the shared SwDownloadErrCode and
 * call Verify_Error_Type. Bare file names are resolved against the BINARY_IMAGE_FOLDER_PATH global
 * variable. QCN file names are extended by inserting the panel index, port number and serial
 * number before the first dot. The three QCN steps clear the callback log first, optionally enable
 * NV item callbacks and disable them again in finally; on failure they return the last item count,
 * the exception text and the recorded callback log through out parameters.
 */
namespace SwDownload
{
    using System;
    using System.IO;
    using System.Text;
    using System.Management;
    using System.Threading;
    using QC.QMSLPhone;
    using RALNOZA.QTMDotNetKernelInterface;
    using System.Linq;

    public partial class SwDownloadTest
    {
        /// <summary>
        /// Flashes an eMMC user partition image together with the ARM programmer, raw program and
        /// patch files in one library call, and reports true only when the library's return code is
        /// 0. A bare file name, one with no directory part, is resolved against the build folder
        /// and must exist there. A name that already carries a directory is passed as given, with
        /// no existence check. Elapsed time is stored in SwDownloadTestTime on every path after the
        /// timer starts.
        /// </summary>
        [QTMTest(Description = "Test expects a non QPST connection.")]
        public bool QPHONEMS_UploadEmmcUserParitionImageWithCDT(

            /// <summary>
            /// Absolute path to the ARM programmer.
            /// </summary>
            string sARMPRGFileName,

            /// <summary>
            /// rawProgramFile.xml file containing the partition information
            /// </summary>
            string rawProgramFileName,

            /// <summary>
            /// Patch file name containing information on how typically
            /// to update the partition table fields on disk.
            /// </summary>
            string patchFileName,

            /// <summary>
            /// Absolute path to the partition table banner image.
            /// </summary>
            string eMMCPartitionImageFileName,

            /// <summary>
            /// Specifies whether to do the new "Trust Based Authentication".
            /// </summary>
            SelectOption bUseTrustedMode
            )
        {
            // The phone object is checked before anything else, so a missing connection fails
            // without touching the file system or the global variables.
            if (phone == null)
            {
                UpdateDebugWindow("Failed to get the phone object");
                return false;
            }

            string buildFolder = "";
            // The build folder comes from the BINARY_IMAGE_FOLDER_PATH global variable and must
            // exist even when every file argument is already an absolute path.
            GlobalVariable.GetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", out buildFolder);

            if (!Directory.Exists(buildFolder))
            {
                UpdateDebugWindow("Build directory does not exists !" + buildFolder);
                return false;
            }

            // Path.GetDirectoryName returns an empty string for a bare name such as part.img, and
            // only then is the name combined with the build folder and checked; with a build
            // folder of D:\builds it becomes D:\builds\part.img, which must exist.
            string directoryName = Path.GetDirectoryName(eMMCPartitionImageFileName);
            if (directoryName.Length == 0)
            {
                eMMCPartitionImageFileName = Path.Combine(buildFolder, eMMCPartitionImageFileName);
                if (!File.Exists(eMMCPartitionImageFileName))
                {
                    UpdateDebugWindow(string.Format("File {0} does not exists!", eMMCPartitionImageFileName));
                    return false;
                }
            }

            // Unlike the image name, the programmer, raw program and patch names may be empty; an
            // empty name skips resolution and the existence check and is handed to the library as
            // an empty string.
            if (sARMPRGFileName.Length != 0)
            {
                directoryName = Path.GetDirectoryName(sARMPRGFileName);
                if (directoryName.Length == 0)
                {
                    sARMPRGFileName = Path.Combine(buildFolder, sARMPRGFileName);
                    if (!File.Exists(sARMPRGFileName))
                    {
                        UpdateDebugWindow(string.Format("File {0} does not exists!", sARMPRGFileName));
                        return false;
                    }
                }
            }

            if (rawProgramFileName.Length != 0)
            {
                directoryName = Path.GetDirectoryName(rawProgramFileName);
                if (directoryName.Length == 0)
                {
                    rawProgramFileName = Path.Combine(buildFolder, rawProgramFileName);
                    if (!File.Exists(rawProgramFileName))
                    {
                        UpdateDebugWindow(string.Format("File {0} does not exists!", rawProgramFileName));
                        return false;
                    }
                }
            }

            if (patchFileName.Length != 0)
            {
                directoryName = Path.GetDirectoryName(patchFileName);
                if (directoryName.Length == 0)
                {
                    patchFileName = Path.Combine(buildFolder, patchFileName);
                    patchFileName = Path.Combine(buildFolder, patchFileName);
                    if (!File.Exists(patchFileName))
                    {
                        UpdateDebugWindow(string.Format("File {0} does not exists!", patchFileName));
                        return false;
                    }
                }
            }

            UpdateDebugWindow("------------------------QPHONEMS_UploadEmmcUserParitionImageWithCDT------------------------\r\n");
            UpdateDebugWindow(string.Format("Dir Location: {0} \r\n\r\n Programming FlashProgrammer: {1} \r\n\r\n RawProgramFile: {2}\r\n\r\n PatchProgramFile: {3}\r\n\r\n", buildFolder, sARMPRGFileName, rawProgramFileName, patchFileName));

            // Start is taken before the try, so the finally block measures the whole library call
            // on the success, failure and exception paths alike.
            DateTime Start = System.DateTime.Now;
            try
            {
                // The callback log is cleared inside the try, so the log captured in the catch
                // covers only this flashing attempt.
                ClearCallBackLog();
                String sLastSWDownLoadError = "";
                UInt32 returnCode = 0;

                // Both sleep fields are scaled from seconds to milliseconds into locals before being
                // passed to the library, so their stored values stay in seconds after this
                // call.
                var sleepTimeToDownloadModeMs = (iSleepTimeToDOWNLOADmode * 1000);
                var sleepTimeToGoCommandMs = (iSleepTimeToGOcommand * 1000);

                // bUseTrustedMode is passed as the numeric value of the SelectOption cast to byte,
                // and the two sleeps go in milliseconds; for example, a stored setting of 5
                // seconds becomes 5000.
                phone.QPHONEMS_UploadEmmcUserParitionImageWithCDT(sARMPRGFileName,
                                                                  rawProgramFileName,
                                                                  patchFileName,
                                                                  eMMCPartitionImageFileName,
                                                                  (byte)bUseTrustedMode,
                                                                  sleepTimeToDownloadModeMs,
                                                                  sleepTimeToGoCommandMs,
                                                                  ref returnCode);

                // A return code of 0 is the only success case; the code is copied into
                // QMSLErrorCode on both branches, so callers see the library's value either way.
                if (returnCode == 0)
                {
                    UpdateDebugWindow("----------------------eMMC User Partition with CDT Upload Completed-----------------------------");

                    QMSLErrorCode = (int)returnCode;

                    return true;
                }
                else
                {
                    QMSLErrorCode = (int)returnCode;
                    // The library's own error text is fetched only for a non-zero return code; an
                    // exception goes through the catch instead and leaves QMSLErrorCode as it was.
                    phone.GetLastSoftwareDownloadErrorInfo(ref sLastSWDownLoadError);
                    UpdateDebugWindow("Failed to program the device: " + sLastSWDownLoadError);
                }
            }
            catch (Exception ex)
            {
                // The exception message is logged first, then the callbacks gathered since the
                // clear are recorded into sCallBackInfo.
                UpdateDebugWindow("Exception: " + ex.Message);

                // Record any callbacks.
                RecordCallBacks(out sCallBackInfo);
            }
            finally
            {
                // The finally block also runs after the return true, so a successful run records
                // its time too; a run of one minute and 23.5 seconds stores 83.5.
                DateTime End = System.DateTime.Now;

                TimeSpan TimeDiff = End.Subtract(Start);
                SwDownloadTestTime = TimeDiff.TotalSeconds;

                UpdateDebugWindow("Total Test Time: " + TimeDiff.TotalSeconds.ToString());
            }

            // Reached after a non-zero return code or an exception, both of which report failure
            // to the caller.
            return false;
        }

        /// <summary>
        /// Passes the multi-SIM flag straight to the library, and success only means the call
        /// returned without throwing. Any exception calls Verify_Error_Type(true) and logs the
        /// message, with SwDownloadErrCode left at the 0 set on entry.
        /// </summary>
        [QTMTest(Description = "Test expects a non QPST connection.")]
        public bool QPHONEMS_NV_SetTargetSupportMultiSIM(bool gTargetSupportMultiSim)
        {
            SwDownloadErrCode = 0;

            try
            {
                UpdateDebugWindow("---------------QPHONEMS_NV_SetTargetSupportMultiSIM-------------");
                UpdateDebugWindow(string.Format("Setting Target support Multi Sim {0}", gTargetSupportMultiSim));

                phone.NV_SetTargetSupportMultiSIM(gTargetSupportMultiSim);
                return true;
            }
            catch (Exception ex)
            {
                Verify_Error_Type(true);
                UpdateDebugWindow(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Sets the current subscription index in the library with the same success and failure
        /// handling as the multi-SIM step. The index is passed through without any range check.
        /// </summary>
        [QTMTest(Description = "Test expects a non QPST connection.")]
        public bool QPHONEMS_NV_SetCurrentSubscriptionIndex(int subscriptionIndex)
        {
            SwDownloadErrCode = 0;

            try
            {
                UpdateDebugWindow("---------------QPHONEMS_NV_SetCurrentSubscriptionIndex-------------");
                UpdateDebugWindow(string.Format("Setting current subscription Index {0}", subscriptionIndex));


                phone.NV_SetCurrentSubscriptionIndex(subscriptionIndex);
                return true;
            }
            catch (Exception ex)
            {
                Verify_Error_Type(true);
                UpdateDebugWindow(ex.Message);
            }

            return false;
        }


        /// <summary>
        /// Reads the device's NV items and writes them into a QCN file in three library steps that
        /// must run in order: load the NV definition file, load the NV values from the device using
        /// those definitions, then write them to the target file. The target name can be extended
        /// with the port number and then the serial number, with no panel-number step here. On
        /// failure, the out parameters carry the item count, the exception text and the recorded
        /// callback log.
        /// </summary>
        [QTMTest(Description = "Test expects a non QPST connection.")]
        public bool QPHONEMS_DownloadQcnFileFromPhone(

            /// <summary>
            /// Absolute file path to the nv_definition file which will be used while downloading 
            /// the nv items from the QCN file.
            /// </summary>
            string nvDefinitionFile,

            /// <summary>
            /// Absolute path to the target QCN file(File which would be written to)
            /// 
            /// E.g if you want to write the nv items from the data present in the phone to the file 
            /// C:\bt\qcn\SoftwareDownload.qcn(COM15)N0101010101.qcn,
            /// 
            /// use targetFileLocation = C:\bt\qcn\SoftwareDownload.qcn.
            /// addPortNumToFile and addSnToFile will take care of this.
            /// </summary>
            string targetFileLocation,

            /// <summary>
            /// Specifies whether to enable debug messages from quallcom library during the download
            /// </summary>
            bool enableDebugMessages,

            /// <summary>
            /// Option to specify that you want to have the target com port in the file name.
            /// </summary>
            SelectOption addPortNumToFile,

            /// <summary>
            /// Option to specify that you want to have the target com port in the file name.
            /// </summary>
            SelectOption addSnToFile,

            /// <summary>
            /// Option to specify that you want to have a default sn if SN is not available/blank.
            /// </summary>
            SelectOption addDefaultSnIfSnNotAvailable,

            //Output values
            out int resultCode,

            out string codeStringVal,

            out string callBackLog
            )
        {
            // QcnNvItemCount starts at -1, so a failure before any library call updates it reports
            // -1 through resultCode; the other two counts are only logged.
            int TotalNvItemCount = 0;
            int QcnNvItemCount = -1;
            int totalNvItemsFromMobile = 0;

            resultCode = 0;
            callBackLog = "";
            codeStringVal = "";
            SwDownloadErrCode = 0;


            try
            {
                ClearCallBackLog();

                UpdateDebugWindow("Downloading QCN file : " + targetFileLocation);

                // A failed connection check returns false with the out values still at their
                // defaults and SwDownloadErrCode at 0; the finally block still disables the NV
                // callbacks.
                if (!VerifyPhoneConnect(20, 1000))
                {
                    return false;
                }

                // The definition file is checked before any file name is built, and code 1124 is
                // set before throwing so the catch passes it on through Verify_Error_Type.
                if (!File.Exists(nvDefinitionFile))
                {
                    SwDownloadErrCode = 1124;
                    throw new Exception("NV Definition file lis not found!");
                }


                // The port number goes in just before the first dot of the file name, not the
                // last; bt.qcn on port 15 becomes bt15.qcn. A name without any dot makes IndexOf
                // return -1, so Insert throws and the test fails through the catch.
                if (addPortNumToFile == SelectOption.Yes)
                {
                    string fileDirectory = Path.GetDirectoryName(targetFileLocation);
                    string qcnFileName = Path.GetFileName(targetFileLocation);
                    qcnFileName = qcnFileName.Insert(qcnFileName.IndexOf('.'), iPortNumber.ToString());
                    targetFileLocation = Path.Combine(fileDirectory, qcnFileName);
                }

                // The serial number is inserted at the first dot after the port step, so with SN
                // N0101 the name bt15.qcn becomes bt15N0101.qcn. If the SN global variable is
                // empty, the fixed N00000000 is used only when addDefaultSnIfSnNotAvailable is
                // Yes; otherwise the name gets no serial part.
                if (addSnToFile == SelectOption.Yes)
                {
                    string fileDirectory = Path.GetDirectoryName(targetFileLocation);
                    string qcnFileName = Path.GetFileName(targetFileLocation);
                    
                    string tmpStr="";
                    GlobalVariable.GetGlobalVariable("SN", out tmpStr);
                    
                    if (tmpStr.Length > 0)
                    {
                        qcnFileName = qcnFileName.Insert(qcnFileName.IndexOf('.'), tmpStr);
                        targetFileLocation = Path.Combine(fileDirectory, qcnFileName);
                    }
                    else if (addDefaultSnIfSnNotAvailable == SelectOption.Yes)
                    {
                        qcnFileName = qcnFileName.Insert(qcnFileName.IndexOf('.'), "N00000000");
                        targetFileLocation = Path.Combine(fileDirectory, qcnFileName);
                    }
                }

                // Callbacks are enabled only on request, but the finally block disables them on
                // every path, so runs without debug messages also call DisableQcnNvItemCallBacks.
                if (enableDebugMessages)
                {
                    phone.EnableQcnNvItemCallBacks();
                }

                //Load the NV definition file into memory
                phone.NV_LoadNVDefinitionFile(nvDefinitionFile, ref TotalNvItemCount, ref QcnNvItemCount);
                UpdateDebugWindow("NVDef file " + nvDefinitionFile);
                UpdateDebugWindow("NvItems Loaded from definition file " + TotalNvItemCount);

                // Load the NV items from the phone to memory using the NV definition file.
                int retryCount = MAX_EMMC_USER_PARTITION_ENTRY;
                // The retry budget comes from MAX_EMMC_USER_PARTITION_ENTRY and is decremented
                // before each attempt, so it equals the maximum number of calls. With a value of
                // 3, the call is tried three times, with a 500 ms pause after each failure,
                // including the last. A value of 0 or less makes no attempt and goes straight to
                // code 1125.
                bool result = false;
                while (!result && (retryCount > 0))
                {
                    --retryCount;
                    try
                    {
                        phone.NV_LoadNVsFromMobile(ref totalNvItemsFromMobile, ref QcnNvItemCount);
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        Thread.Sleep(500);
                        UpdateDebugWindow(ex.Message);
                        UpdateDebugWindow("Trying to LoadNvItemsFromMobile ...");
                    }
                }
                // Once the budget is used up, the individual exception messages have only been
                // logged; the thrown exception carries a fixed text and code 1125 instead.
                if (!result)
                {
                    SwDownloadErrCode = 1125;
                    throw new Exception("Failed QLIB_NV_LoadNVsFromMobile");
                }

                UpdateDebugWindow("NvItems Laoded from phone " + totalNvItemsFromMobile);

                // QcnNvItemCount is passed by ref through the load and write steps, so resultCode
                // in the catch holds whatever value the last library call left there.
                phone.NV_WriteNVsToQCN(targetFileLocation, ref QcnNvItemCount);

                UpdateDebugWindow("Done downloading the qcn file: " + targetFileLocation);
                return true;
            }
            catch (Exception ex)
            {
                // resultCode reports the item count, not an error code, and codeStringVal carries
                // the exception text for the caller.
                resultCode = QcnNvItemCount;
                codeStringVal = ex.Message;
                Verify_Error_Type(true);
                UpdateDebugWindow(ex.Message);
                RecordCallBacks(out callBackLog);
                return false;
            }
            finally
            {
                // Runs after both returns, including the early return from the connection check.
                phone.DisableQcnNvItemCallBacks();
            }
        }


        /// <summary>
        /// Loads a QCN file into memory and writes its NV items to the device, retrying the write
        /// in the same way as the download test. The file name is built from the panel, port and
        /// serial settings, and the resulting file must exist before the device is contacted.
        /// Failures return the item count, exception text and callback log through the out
        /// parameters.
        /// </summary>
        [QTMTest(Description = "Test expects a non QPST connection.")]
        public bool QPHONEMS_UploadQcnFileToPhone(

            /// <summary>
            /// Absolute path to the QCN file
            /// </summary>
            string qcnFile,

            /// <summary>
            /// Specifies whether to enable debug messages from quallcom library during the download
            /// </summary>
            bool enableDebugMessages,

            /// <summary>
            /// Option to specify that you want to have the target com port in the file name.
            /// </summary>
            SelectOption addPortNumToFile,

            /// <summary>
            /// Option to specify that you want to have the target com port in the file name.
            /// </summary>
            SelectOption addSnToFile,

            /// <summary>
            /// Option to specify that you want to have a default sn if SN is not available/blank.
            /// </summary>
            SelectOption addDefaultSnIfSnNotAvailable,

            /// <summary>
            /// Option to specify panel number in the final qcn file
            /// </summary>
            SelectOption addPanelNumber,

            //Output values
            out int resultCode,

            out string codeStringVal,


            out string callBackLog
            )
        {

            int totalNvItems = 0;
            int QcnNvItemCount = -1;
            resultCode = 0;
            callBackLog = "";
            codeStringVal = "";
            SwDownloadErrCode = 0;

            // customizeQcn is never changed, so Verify_Error_Type receives false here, while the
            // download test passes true.
            bool customizeQcn = false;

            try
            {
                ClearCallBackLog();

                UpdateDebugWindow("------------------QPHONEMS_UploadQcnFileToPhone----------------");
                // These name steps must run in the same order as in the matching backup test:
                // panel, then port, then SN. Otherwise the file name built here will not match the
                // file written earlier.
                // The panel number (DUT_INDEX) is inserted before the port number, so it sits
                // ahead of the port digits in the file name.
                if (addPanelNumber == SelectOption.Yes)
                {
                    // The panel index comes from the DUT_INDEX global variable and goes in at the
                    // first dot. With panel 2 and port 15, bt.qcn becomes bt2.qcn and then
                    // bt215.qcn after the port step. An empty DUT_INDEX leaves the name unchanged
                    // and is only logged.
                    string fileDirectory = Path.GetDirectoryName(qcnFile);
                    string qcnFileName = Path.GetFileName(qcnFile);
                    string tmpStr="";
                    GlobalVariable.GetGlobalVariable("DUT_INDEX", out tmpStr);
                    
                    if (tmpStr.Length > 0)
                    {
                        qcnFileName = qcnFileName.Insert(qcnFileName.IndexOf('.'), tmpStr.ToString());
                        qcnFile = Path.Combine(fileDirectory, qcnFileName);
                        UpdateDebugWindow("Failed to find the the Panel (DUT_INDEX): " + qcnFile);
                    }
                    else
                    {
                        UpdateDebugWindow("Failed to find the the Panel (DUT_INDEX)");
                    }
                }

                if (addPortNumToFile == SelectOption.Yes)
                {
                    string fileDirectory = Path.GetDirectoryName(qcnFile);
                    string qcnFileName = Path.GetFileName(qcnFile);
                    qcnFileName = qcnFileName.Insert(qcnFileName.IndexOf('.'), iPortNumber.ToString());
                    qcnFile = Path.Combine(fileDirectory, qcnFileName);
                }

                // Follows the same serial rules as the download test, including the N00000000
                // fallback only when addDefaultSnIfSnNotAvailable is Yes.
                if (addSnToFile == SelectOption.Yes)
                {
                    string fileDirectory = Path.GetDirectoryName(qcnFile);
                    string qcnFileName = Path.GetFileName(qcnFile);
                    string tmpStr="";
                    GlobalVariable.GetGlobalVariable("SN", out tmpStr);

                    if (tmpStr.Length > 0)
                    {
                        qcnFileName = qcnFileName.Insert(qcnFileName.IndexOf('.'), tmpStr);
                        qcnFile = Path.Combine(fileDirectory, qcnFileName);
                    }
                    else if (addDefaultSnIfSnNotAvailable == SelectOption.Yes)
                    {
                        qcnFileName = qcnFileName.Insert(qcnFileName.IndexOf('.'), "N00000000");
                        qcnFile = Path.Combine(fileDirectory, qcnFileName);
                    }
                }

                // The existence check runs on the fully built name and before VerifyPhoneConnect,
                // so a wrong name fails with code 1126 without contacting the device.
                if (!File.Exists(qcnFile))
                {
                    SwDownloadErrCode = 1126;
                    throw new Exception("QCN file: " + qcnFile + " Not found!");
                }
                UpdateDebugWindow("Uploading QCN file to the phone: " + qcnFile);

                // A failed connection check returns false without an error code; the finally block
                // still disables callbacks.
                if (!VerifyPhoneConnect(20, 1000))
                {
                    return false;
                }

                if (enableDebugMessages)
                {
                    phone.EnableQcnNvItemCallBacks();
                }

                // LoadNVsFromQCN must run before the write loop, because NV_WriteNVsToMobile
                // writes the items held in memory. The load is not retried, so a failure here goes
                // straight to the catch.
                phone.LoadNVsFromQCN(qcnFile, ref totalNvItems, ref QcnNvItemCount);

                // Upload the nv items from the memory to the phone.
                int retryCount = MAX_EMMC_USER_PARTITION_ENTRY;
                // Uses the same budget rules as the download loop: at most
                // MAX_EMMC_USER_PARTITION_ENTRY write attempts, a 500 ms pause after each failure,
                // and code 1127 once the budget is used up.
                bool result = false;
                while (!result && retryCount > 0)
                {
                    --retryCount;
                    try
                    {
                        phone.NV_WriteNVsToMobile(ref QcnNvItemCount);
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        Thread.Sleep(500);
                        UpdateDebugWindow(ex.Message);
                        UpdateDebugWindow("Trying to LoadNvItemsFromMobile...");
                    }
                }
                if (!result)
                {
                    SwDownloadErrCode = 1127;
                    throw new Exception("Failed NV_WriteNVsToMobile");
                }



                UpdateDebugWindow("Done uploading the QCN file: " + qcnFile);

                return true;
            }
            catch (Exception ex)
            {
                // As in the download test, resultCode is the item count left by the last library
                // call, or -1 if none updated it.
                resultCode = QcnNvItemCount;
                codeStringVal = ex.Message;
                Verify_Error_Type(customizeQcn);
                UpdateDebugWindow(ex.Message);
                RecordCallBacks(out callBackLog);
                return false;
            }
            finally
            {
                phone.DisableQcnNvItemCallBacks();
            }
        }

        /// <summary>
        /// Asks the library to sync EFS within the given timeout and logs start and completion
        /// banners. A failure only logs the message; SwDownloadErrCode stays 0 and
        /// Verify_Error_Type is not called.
        /// </summary>
        [QTMTest(Description = "Sync efs to make sure the NV files has been written to eMMC flash.")]
        public bool QPHONEMS_EfsSyncWithWait(
            /// <summary>
            /// Timeout in mili seconds.
            /// </summary>
            int SyncTimeout)
        {
            SwDownloadErrCode = 0;
            UpdateDebugWindow("------------------------QPHONEMS_EfsSyncWithWait------------------------\r\n");
            try
            {
                UpdateDebugWindow("------------------------Starting Synch------------------------\r\n");
                phone.EFS_SyncWithWait(SyncTimeout);
                UpdateDebugWindow("------------------------Sync Completed------------------------\r\n");
                return true;
            }
            catch (Exception e)
            {
                UpdateDebugWindow(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Sends a six-byte SPC to the device. An empty string sends six zero bytes, a
        /// six-character string sends its ASCII bytes, and any other length throws; for example,
        /// 123456 becomes 0x31 through 0x36. Every failure, including the length check and a null
        /// SPC whose Length throws, sets code 1168 and calls Verify_Error_Type(false).
        /// </summary>
        [QTMTest(Description = "Test expects a non QPST connection.")]
        public bool QPHONEMS_SendDefaultSPC(

            /// <summary>
            /// SPC string. If you don't have SPC string, pass null string("") to it.
            /// </summary>
            string SPC)
        {

            SwDownloadErrCode = 0;

            // SPC code is six bytes
            byte[] bySPC = new byte[6];

            UpdateDebugWindow("------------------QPHONEMS_SendDefaultSPC----------------\r\n");

            try
            {

                // If SPC is not available, use default code (000000)
                if (SPC.Length == 0)
                {
                    bySPC[0] = bySPC[1] = bySPC[2] = bySPC[3] = bySPC[4] = bySPC[5] = 0x00;
                }
                else
                {
                    if (SPC.Length != 6)
                    {
                        throw new Exception("Invalid SPC Code");
                    }
                    else
                    {
                        // Encoding.ASCII maps each character to one byte, so the array stays six
                        // bytes long; a non-ASCII character becomes a question mark rather than
                        // raising an error.
                        bySPC = Encoding.ASCII.GetBytes(SPC);
                    }
                }

                // A failure in the library call lands in the same catch as the length check, so
                // the two cases share one error code.
                phone.SendSPC(bySPC);

                UpdateDebugWindow("Sent SPC code to the phone successfully");
                return true;

            }
            catch (Exception e)
            {
                SwDownloadErrCode = 1168;
                Verify_Error_Type(false);
                UpdateDebugWindow(e.Message);
                return false;
            }

        }

        /// <summary>
        /// Writes the device's NV items to a QCN file in one library call, where the download test
        /// uses three separate steps. SwDownloadErrCode is not cleared on entry and is set to 1169
        /// only when the connection check fails. The catch neither sets a code nor calls
        /// Verify_Error_Type.
        /// </summary>
        [QTMTest(Description = "Test expects a non QPST connection.")]
        public bool QPHONEMS_BackupNVFromMobileToQCN(

            /// <summary>
            /// Absolute path to the target QCN file(File which would be written to)
            /// 
            /// E.g if you want to write the nv items from the data present in the phone to the file 
            /// C:\bt\qcn\bt.qcn(COM15)N0101010101.qcn,
            /// 
            /// use targetFileLocation = C:\bt\qcn\bt.qcn.
            /// addPortNumToFile and addSnToFile will take care of this.
            /// </summary>
            string targetFileLocation,

            /// <summary>
            /// Specifies whether to enable debug messages from quallcom library during the download
            /// </summary>
            bool enableDebugMessages,

            /// <summary>
            /// Option to specify that you want to have the target com port in the file name.
            /// </summary>
            SelectOption addPortNumToFile,

            /// <summary>
            /// Option to specify that you want to have the target com port in the file name.
            /// </summary>
            SelectOption addSnToFile,

            /// <summary>
            /// Option to specify that you want to have a default sn if SN is not available/blank.
            /// </summary>
            SelectOption addDefaultSnIfSnNotAvailable,

            /// <summary>
            /// Option to specify panel number in the final qcn file
            /// </summary>
            SelectOption addPanelNumber,

            //Output values
            out int resultCode,

            out string codeStringVal,

            out string callBackLog
            )
        {
            int QcnNvItemCount = -1;

            resultCode = 0;
            callBackLog = "";
            codeStringVal = "";


            try
            {
                ClearCallBackLog();

                UpdateDebugWindow("Downloading QCN file : " + targetFileLocation);

                // As in the download test and unlike the upload test, the connection check runs
                // before the file name is built, and here it reports its own error code.
                if (!VerifyPhoneConnect(20, 1000))
                {
                    SwDownloadErrCode = 1169;
                    Verify_Error_Type(true);
                    return false;
                }

                // In this test the panel number is inserted first, then the port, then SN. That
                // order matches the upload test, so names built by the two tests agree
                // for the same settings.
                if (addPanelNumber == SelectOption.Yes)
                {
                    string fileDirectory = Path.GetDirectoryName(targetFileLocation);
                    string qcnFileName = Path.GetFileName(targetFileLocation);
                    string tmpStr="";
                    GlobalVariable.GetGlobalVariable("DUT_INDEX", out tmpStr);
                    
                    if (tmpStr.Length > 0)
                    {
                        qcnFileName = qcnFileName.Insert(qcnFileName.IndexOf('.'), tmpStr.ToString());
                        targetFileLocation = Path.Combine(fileDirectory, qcnFileName);
                        UpdateDebugWindow("Failed to find the the Panel (DUT_INDEX): " + targetFileLocation);
                    }
                    else
                    {
                        UpdateDebugWindow("Failed to find the the Panel (DUT_INDEX)");
                    }
                }

                if (addPortNumToFile == SelectOption.Yes)
                {
                    string fileDirectory = Path.GetDirectoryName(targetFileLocation);
                    string qcnFileName = Path.GetFileName(targetFileLocation);
                    qcnFileName = qcnFileName.Insert(qcnFileName.IndexOf('.'), iPortNumber.ToString());
                    targetFileLocation = Path.Combine(fileDirectory, qcnFileName);
                }

                if (addSnToFile == SelectOption.Yes)
                {
                    string fileDirectory = Path.GetDirectoryName(targetFileLocation);
                    string qcnFileName = Path.GetFileName(targetFileLocation);
                    string tmpStr="";
                    GlobalVariable.GetGlobalVariable("SN", out tmpStr);
                    
                    if (tmpStr.Length > 0)
                    {
                        qcnFileName = qcnFileName.Insert(qcnFileName.IndexOf('.'), tmpStr);
                        targetFileLocation = Path.Combine(fileDirectory, qcnFileName);
                    }
                    else if (addDefaultSnIfSnNotAvailable == SelectOption.Yes)
                    {
                        qcnFileName = qcnFileName.Insert(qcnFileName.IndexOf('.'), "N00000000");
                        targetFileLocation = Path.Combine(fileDirectory, qcnFileName);
                    }
                }

                if (enableDebugMessages)
                {
                    phone.EnableQcnNvItemCallBacks();
                }

                // QcnNvItemCount is updated by ref; if it has not been updated when an exception
                // occurs, resultCode reports the starting -1.
                phone.BackupNVFromMobileToQCN(targetFileLocation, ref QcnNvItemCount);

                UpdateDebugWindow("Done downloading the qcn file: " + targetFileLocation);
                return true;
            }
            catch (Exception ex)
            {
                resultCode = QcnNvItemCount;
                codeStringVal = ex.Message;
                UpdateDebugWindow(ex.Message);
                RecordCallBacks(out callBackLog);
                return false;
            }
            finally
            {
                phone.DisableQcnNvItemCallBacks();
            }
        }

        /// <summary>
        /// Treats a CheckPhoneStatus call that returns within the timeout as the device being in
        /// download mode, and any exception from it as the device not being in that mode. iMode
        /// carries the matching text. The inner catch returns false without setting an error code;
        /// only something thrown from that catch reaches the outer handler, which sets 1170.
        /// </summary>
        [QTMTest(Description = "Checks the state of the device.")]
        public bool CheckDeviceStatus(
            int timeOutMilliSecs,
            out string iMode)
        {

            SwDownloadErrCode = 0;

            iMode = "";

            UpdateDebugWindow("----------------CheckDeviceStatus------------------");

            try
            {
                try
                {
                    phone.CheckPhoneStatus(timeOutMilliSecs);
                    iMode = "In e Download Mode";
                    UpdateDebugWindow(iMode);
                    return true;
                }
                catch
                {
                    iMode = "Not in e Download Mode";
                    UpdateDebugWindow(iMode);
                    return false;
                }
            }
            catch (Exception e)
            {
                SwDownloadErrCode = 1170;
                Verify_Error_Type(false);
                UpdateDebugWindow(e.Message);
                return false;
            }
        }


        /// <summary>
        /// Reads the software version and compile date from the device into swVersion and
        /// compileDate, and copies them to SWVersion and CompileDate only when both are non-empty.
        /// An empty version sets 1128 and an empty date sets 1129; the version is checked first, so
        /// it wins when both are empty. There is no try block, so an exception from
        /// GetPhoneVersionInfo reaches the caller.
        /// </summary>
        [QTMTest(Description = "Displays and records the version.")]
        public bool DisplayVersion()
        {
            swVersion = compileDate = "";

            SwDownloadErrCode = 0;

            bool customizeQcn = false;

            phone.GetPhoneVersionInfo(
            out swVersion,
            out compileDate);

            // An empty version returns before the compile date is logged or checked.
            if (swVersion.Length > 0)
            {
                UpdateDebugWindow("Phone Version: " + swVersion);
            }
            else
            {
                SwDownloadErrCode = 1128;
                Verify_Error_Type(customizeQcn);
                return false;
            }

            if (compileDate.Length > 0)
            {
                UpdateDebugWindow("Compile Date: " + compileDate);
            }
            else
            {
                SwDownloadErrCode = 1129;
                Verify_Error_Type(customizeQcn);
                return false;
            }

            // The public values are assigned only after both checks pass, so a failed run leaves
            // SWVersion and CompileDate unchanged.
            SWVersion = swVersion;
            CompileDate = compileDate;
            return true;
        }

        /// <summary>
        /// Sends the ARM programmer file to the device through the library's Sahara call, after
        /// checking that the directory and the combined file path both exist. It leaves
        /// SwDownloadErrCode alone and never calls Verify_Error_Type; every failure is only logged
        /// and returned as false.
        /// </summary>
        public bool QPHONEMS_SaharaArmPrgDownload(string sDirectoryName, string sFilename)
        {
            UpdateDebugWindow("----------------QPHONEMS_SaharaArmPrgDownload-----------------\r\n");

            try
            {
                //Verify the directory name before continuing

                if (!Directory.Exists(sDirectoryName))
                {
                    throw new Exception("Directory :" + sDirectoryName + "does not exists");
                }

                string localsFileName = sFilename;
                // Path.Combine returns its second argument unchanged when that argument is rooted,
                // so an absolute sFilename bypasses sDirectoryName. The original name is kept in
                // localsFileName for the error message.
                sFilename = Path.Combine(sDirectoryName, sFilename);
                if (!File.Exists(sFilename))
                {
                    throw new Exception("File :" + localsFileName + "does not exists in the Directory " + sDirectoryName);
                }

                UpdateDebugWindow("Starting QPHONEMS_SaharaArmPrgDownload\r\n");

                phone.QPHONEMS_SaharaArmPrgDownload(
                sFilename);

                UpdateDebugWindow("SaharaArmPrgDownload succeeded\r\n");

                return true;
            }
            catch (Exception e)
            {
                UpdateDebugWindow(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Flashes up to ten named partitions in one library call, first resolving the programmer,
        /// partition table and each partition file against the build folder. Empty file names stay
        /// empty, and the partition names and NumberOfPartitionFiles are passed through unchanged.
        /// Unlike the eMMC image test, no file is checked for existence here.
        /// </summary>
        public bool QPHONEMS_DownloadUserPartitions(string pArmPrgPath,
                                                    string sPartitionTableFileName,
                                                    string PartitionName1,
                                                    string PartitionFile1,
                                                    string PartitionName2,
                                                    string PartitionFile2,
                                                    string PartitionName3,
                                                    string PartitionFile3,
                                                    string PartitionName4,
                                                    string PartitionFile4,
                                                    string PartitionName5,
                                                    string PartitionFile5,
                                                    string PartitionName6,
                                                    string PartitionFile6,
                                                    string PartitionName7,
                                                    string PartitionFile7,
                                                    string PartitionName8,
                                                    string PartitionFile8,
                                                    string PartitionName9,
                                                    string PartitionFile9,
                                                    string PartitionName10,
                                                    string PartitionFile10,
                                                    int NumberOfPartitionFiles)
        {
            UpdateDebugWindow("---------------QPHONEMS_DownloadUserPartitions-------------\r\n");
            bool customizeQcn = false;
            try
            {
                string buildFolder = "";
                GlobalVariable.GetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", out buildFolder);

                // Every non-empty name is combined with the build folder, even one that already
                // has a directory part. Path.Combine keeps a rooted name as it is, so C:\img\a.bin
                // stays the same, while boot.img becomes the build folder path followed by
                // boot.img.
                if (Directory.Exists(buildFolder))
                {
                    if (pArmPrgPath != "")
                    {
                        pArmPrgPath = Path.Combine(buildFolder, pArmPrgPath);
                    }

                    if (sPartitionTableFileName != "")
                    {
                        sPartitionTableFileName = Path.Combine(buildFolder, sPartitionTableFileName);
                    }

                    if (PartitionFile1 != "")
                    {
                        PartitionFile1 = Path.Combine(buildFolder, PartitionFile1);
                    }

                    if (PartitionFile2 != "")
                    {
                        PartitionFile2 = Path.Combine(buildFolder, PartitionFile2);
                    }

                    if (PartitionFile3 != "")
                    {
                        PartitionFile3 = Path.Combine(buildFolder, PartitionFile3);
                    }

                    if (PartitionFile4 != "")
                    {
                        PartitionFile4 = Path.Combine(buildFolder, PartitionFile4);
                    }

                    if (PartitionFile5 != "")
                    {
                        PartitionFile5 = Path.Combine(buildFolder, PartitionFile5);
                    }

                    if (PartitionFile6 != "")
                    {
                        PartitionFile6 = Path.Combine(buildFolder, PartitionFile6);
                    }

                    if (PartitionFile7 != "")
                    {
                        PartitionFile7 = Path.Combine(buildFolder, PartitionFile7);
                    }

                    if (PartitionFile8 != "")
                    {
                        PartitionFile8 = Path.Combine(buildFolder, PartitionFile8);
                    }

                    if (PartitionFile9 != "")
                    {
                        PartitionFile9 = Path.Combine(buildFolder, PartitionFile9);
                    }

                    if (PartitionFile10 != "")
                    {
                        PartitionFile10 = Path.Combine(buildFolder, PartitionFile10);
                    }
                }
                else
                {
                    // A missing build folder sets 1160 and calls Verify_Error_Type before
                    // throwing; the catch only logs, so this is the only failure in this step that
                    // sets an error code.
                    SwDownloadErrCode = 1160;
                    Verify_Error_Type(customizeQcn);
                    throw new Exception("Directory: " + buildFolder + " does not exists!");

                }

                phone.QPHONEMS_DownloadUserPartitions(pArmPrgPath,
                                                      sPartitionTableFileName,
                                                      PartitionName1,
                                                      PartitionFile1,
                                                      PartitionName2,
                                                      PartitionFile2,
                                                      PartitionName3,
                                                      PartitionFile3,
                                                      PartitionName4,
                                                      PartitionFile4,
                                                      PartitionName5,
                                                      PartitionFile5,
                                                      PartitionName6,
                                                      PartitionFile6,
                                                      PartitionName7,
                                                      PartitionFile7,
                                                      PartitionName8,
                                                      PartitionFile8,
                                                      PartitionName9,
                                                      PartitionFile9,
                                                      PartitionName10,
                                                      PartitionFile10,
                                                      NumberOfPartitionFiles);

                UpdateDebugWindow("QPHONEMS_DownloadUserPartitions succeeded\r\n");

                return true;
            }
            catch (Exception e)
            {

                UpdateDebugWindow(e.Message);
                return false;
            }

        }

        /// <summary>
        /// Uploads a hex image over a QPST connection using instance fields rather than parameters.
        /// The directory, file name, SPC, option flags and auto-restore backup name must all be set
        /// before the test runs. Software download callbacks are turned on before the call and
        /// turned off again on every exit path.
        /// </summary>
        [QTMTest(Description = "Test requires a QPST connection")]
        public bool UploadHexFile()
        {
            UpdateDebugWindow("------------UploadHexFile--------------");

            SwDownloadErrCode = 0;

            try
            {
                UpdateDebugWindow("Uploading :" + sHexFileName);
                phone.EnableSwDownloadMessagesCallback(true);
                Thread.Sleep(500);


                // Each SelectOption flag is cast to byte, so the library receives the enum's
                // underlying number.
                phone.UploadHexFile(swDirectoryName,
                                    sHexFileName,
                                    sSPC,
                                    (byte)bClearErrorLog,
                                    (byte)bOverrideModelCheck,
                                    (byte)bSkipReset,
                                    (byte)bUseCustomArmProg,
                                    (byte)bUploadArmProg,
                                    (byte)bDoAutoRestoreBackup,
                                    sAutoRestoreBackupName
                                    );


                // Callbacks are disabled in the try, in the catch and in the finally block, so
                // they end up off whether the upload returns or throws.
                phone.EnableSwDownloadMessagesCallback(false);
                return true;
            }
            catch (Exception e)
            {

                phone.EnableSwDownloadMessagesCallback(false);


                Verify_Error_Type(true);
                UpdateDebugWindow("Exception :" + e.Message);
                return false;
            }
            finally
            {
                phone.EnableSwDownloadMessagesCallback(false);
            }

        }


        /// <summary>
        /// Downloads the CEFS file named by the sLocalFile field. Software download callbacks are
        /// enabled for the call and disabled in the finally block whether it succeeds or throws,
        /// and failures call Verify_Error_Type(true).
        /// </summary>
        [QTMTest(Description = "Test requires a QPST connection")]
        public bool DownloadCEFSFile()
        {

            SwDownloadErrCode = 0;

            try
            {
                UpdateDebugWindow("Downloading CEFS File: " + sLocalFile);

                phone.EnableSwDownloadMessagesCallback(true);
                Thread.Sleep(300);


                phone.DownloadCEFSFile(sLocalFile);

                UpdateDebugWindow("Successfully downloaded the CEFS file: " + sLocalFile);

                return true;
            }
            catch (Exception e)
            {
                Verify_Error_Type(true);
                UpdateDebugWindow(e.Message);
                return false;
            }
            finally
            {
                phone.EnableSwDownloadMessagesCallback(false);
            }

        }

        /// <summary>
        /// Resets the device through ResetPhone and passes the wait time unchanged. Failures call
        /// Verify_Error_Type(true) and log, with SwDownloadErrCode left at 0.
        /// </summary>
        public bool Reset(

            int milliSecWaitAfterReset
            )
        {
            SwDownloadErrCode = 0;

            try
            {
                phone.ResetPhone(milliSecWaitAfterReset);
                return true;
            }
            catch (Exception e)
            {
                Verify_Error_Type(true);
                UpdateDebugWindow(e.Message);
                return false;
            }

        }

        /// <summary>
        /// Resets the device through the streaming download path with a fixed argument of 5000 and
        /// logs nothing on success. Failures follow the same Verify_Error_Type(true) pattern.
        /// </summary>
        public bool QPHONEMS_StrmDownload_Reset()
        {

            SwDownloadErrCode = 0;

            try
            {

                phone.QPHONEMS_StrmDownload_Reset(5000);
                return true;
            }
            catch (Exception e)
            {

                Verify_Error_Type(true);
                UpdateDebugWindow(e.Message);
                return false;

            }
        }

        /// <summary>
        /// Follows the streaming reset pattern but goes through the DLoad path, also with a fixed
        /// argument of 5000, and logs the reset on success.
        /// </summary>
        public bool QPHONEMS_Dload_Reset()
        {
            SwDownloadErrCode = 0;

            UpdateDebugWindow("------------------------QPHONEMS_DLoad_Reset------------------------\r\n");
            try
            {

                phone.QPHONEMS_DLoad_Reset(5000);

                UpdateDebugWindow("The device has reset successfully ");
                return true;
            }
            catch (Exception e)
            {

                Verify_Error_Type(true);
                UpdateDebugWindow(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Requests the DLoad version with a fixed argument of 2000 and does not reset
        /// SwDownloadErrCode. sCallBackInfo is recorded just after the log is cleared and recorded
        /// again on failure, replacing the value captured before the request.
        /// </summary>
        public bool QPHONEMS_DloadVersionReq()
        {
            UpdateDebugWindow("------------------------QPHONEMS_DLoadVersionReq------------------------\r\n");
            ClearCallBackLog();
            try
            {
                RecordCallBacks(out sCallBackInfo);
                phone.QPHONEMS_DLoadVersionReq(2000);

                UpdateDebugWindow("The device has retrieved the version successfully ");
                return true;
            }
            catch (Exception e)
            {
                Verify_Error_Type(true);
                UpdateDebugWindow(e.Message);
                RecordCallBacks(out sCallBackInfo);
            }

            return false;
        }



        /// <summary>
        /// Passes the timeout, start sector and sector count to EraseEMMCSectors without range
        /// checks. A failure is only logged, with SwDownloadErrCode left at 0 and no
        /// Verify_Error_Type call.
        /// </summary>
        public bool QPHONEMS_EraseEMMC(
            int timeoutMilliSecs,
            int Sector,
            int NoOfSectors
            )
        {

            SwDownloadErrCode = 0;

            UpdateDebugWindow("----------------QPHONEMS_EraseEMMC------------------------------------\r\n");


            try
            {

                phone.EraseEMMCSectors(timeoutMilliSecs,
                                       Sector,
                                       NoOfSectors);
                return true;
            }
            catch (Exception tx)
            {
                UpdateDebugWindow(tx.Message);
                return false;
            }

        }

        /// <summary>
        /// Passes the hello and nop retry delays and counts to the library. The values are logged
        /// only after the call returns, so the log shows settings that were accepted without an
        /// exception. Failures call Verify_Error_Type(true).
        /// </summary>
        [QTMTest(Description = "Setup parameters which are used to configure streaming download retries.")]
        public bool QPHONEMS_SetupStrmDlRetries(

            int SleepTimeToRetryHello,
            int MaxTreisToHello,
            int SleepTimeToRetryNop,
            int MaxTriesToNop
            )
        {

            SwDownloadErrCode = 0;
            UpdateDebugWindow("------------------------QPHONEMS_SetupStrmDlRetries------------------------\r\n");
            try
            {
                phone.QPHONEMS_SetupStrmDlRetries(SleepTimeToRetryHello,
                                                  MaxTreisToHello,
                                                  SleepTimeToRetryNop,
                                                  MaxTriesToNop);

                UpdateDebugWindow(string.Format("Setup the parameters to be\r\n" +
                                               "SleepTimeToRetryHello: {0}\r\n" +
                                               "MaxTreisToHello: {1}\r\n" +
                                               "SleepTimeToRetryNop: {2}\r\n" +
                                               "MaxTriesToNop: {3}\r\n",
                                               SleepTimeToRetryHello,
                                               MaxTreisToHello,
                                               SleepTimeToRetryNop,
                                               MaxTriesToNop));

                return true;
            }
            catch (Exception e)
            {
                Verify_Error_Type(true);
                UpdateDebugWindow(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Logs the token and passes it to the library unchanged. On an exception, it calls
        /// Verify_Error_Type(true), logs the message and falls through to return false.
        /// </summary>
        public bool QPHONEMS_SetFactoryToken(
            string token
            )
        {

            SwDownloadErrCode = 0;

            UpdateDebugWindow("------------------------Util_LogicalDriveToPhysicalDrive------------------------\r\n");
            try
            {
                string sToken = token;
                UpdateDebugWindow("Setting the token to be " + sToken);
                phone.QPHONEMS_SetFactoryToken(sToken);
                return true;
            }
            catch (Exception e)
            {
                Verify_Error_Type(true);
                UpdateDebugWindow(string.Format("Failed to set the token {0}", e.Message));
            }
            return false;
        }

    }
}
