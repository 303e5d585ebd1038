/*
 * Runs phone software-download steps as QTM test methods, each wrapping one call on the shared
 * phone object, logging progress to the debug window and reporting success as a bool. The
 * multi-image upload methods share one path: check the phone, zero the size and time counters,
 * clear the callback log, convert second-based timeouts to milliseconds, call the library, then
 * read the status out-parameter and either compute throughput or fetch the library's last error
 * text and record the callback log. Shared fields carry results between tests: SwDownloadErrCode
 * for setup failures, QMSLErrorCode for the library status, SwDownloadErrorInfo for error text and
 * SwDownloadTestTime for the elapsed time. The Sahara and Firehose methods each send a single
 * protocol step, catch any exception, log its message and return false.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml;
using RALNOZA.QTMDotNetKernelInterface;
using QC.QMSLPhone;

namespace SwDownload
{
    public partial class SwDownloadTest
    {
        /// <summary>
        /// Uploads an SB1 image set limited to the programmer, the partition file and the QC and
        /// OEM secondary boot loaders with their headers, passing null for every other image slot
        /// of the multi-image call. Returns true only when the library status comes back 0. A
        /// missing phone sets SwDownloadErrCode to 1111, and every other failure returns false
        /// after the test time is logged.
        /// </summary>
        [QTMTest(Description = "Test expects a non QPST connection.")]
        public bool QPHONEMS_UploadSB1BootLoader(
                                    string ARMPRGFileName,
                                    string PartitionFileName,
                                    string QCSecBootLoader_FileName,
                                    string QCSecBootLoaderHeader_FileName,
                                    string OEMSecBootLoader_FileName,
                                    string OEMSecBootLoaderHeader_FileName,
                                    bool OverridePrtnTable,
                                    bool UseTrustedMode,
                                    bool SkipGoToDownload,
                                    int SleepTimeToDOWNLOADmode,
                                    int SleepTimeToGOcommand
                                    )
        {
            // Cleared on each run so a code left over from an earlier test is not read as this
            // test's result.
            SwDownloadErrCode = 0;
            // Set to true only in the catch block, so the missing-phone path below hands false to
            // Verify_Error_Type.
            bool errorExists = false;    

            if (phone == null)
            {
                UpdateDebugWindow("Failed to get the phone object");
                // Each test method sets its own code for a missing phone: 1111 here and 1112 to
                // 1115 in the methods below, so the code shows which test stopped.
                SwDownloadErrCode = 1111;
                Verify_Error_Type(errorExists);
                return false;
            }

            UpdateDebugWindow("------------------------QPHONEMS_UploadSB1BootLoader------------------------" + "\r\n");
            // Taken before the try so the finally block can time every path through it, including
            // the success return.
            DateTime startTime = System.DateTime.Now;
            // Record Start time 
            try
            {
                // Intialize the Sw Download Function onto call back counters
                totalNumOfFiles = 0;
                // These counters feed the throughput figure after a successful upload. Zeroing
                // them here keeps totals from an earlier run out of the result.
                totalFilesSizeBytes = 0;
                totalTimeSpentInMilliSecs = 0;
                swDownloadThroughput = 0;
                // Called before the library call, so the log starts empty for this run.
                ClearCallBackLog();
                String swDownloadErrorInfo = "";
                // Out value from the library: 0 means success, and any other value is an error
                // code that DisplayInfoOnSwDownloadErrorCode turns into text.
                uint swDownloadStatus = 0;
                // time inour function is configured in seconds so we will need to convert it to millisec
                SleepTimeToDOWNLOADmode = SleepTimeToDOWNLOADmode * 1000;
                // For example, a setting of 5 s becomes 5000 ms. The parameters are overwritten in
                // place, so from here on they hold milliseconds.
                SleepTimeToGOcommand = SleepTimeToGOcommand * 1000;

                // The library takes these options as bytes, 1 for on and 0 for off, so each bool
                // is mapped by hand below.
                Byte byteoverridePrtntable = 0;
                Byte bytetrustmode = 0;
                Byte byteskipGotoDload = 0;

                if (OverridePrtnTable) {
                    byteoverridePrtntable = 1;
                }

                if (UseTrustedMode) {
                    bytetrustmode = 1;
                }

                if (SkipGoToDownload) {
                    byteskipGotoDload = 1;
                }

                // Make MultiImage DLL call  
                phone.QPHONEMS_UploadSB1MultiImage(swDirectoryName,
                                               ARMPRGFileName,
                                               PartitionFileName,
                                               null,
                                               QCSecBootLoader_FileName,
                                               QCSecBootLoaderHeader_FileName,
                                               OEMSecBootLoader_FileName,
                                               OEMSecBootLoaderHeader_FileName,
                                               null,
                                               null,
                                               null,
                                               null,
                                               null,
                                               null,
                                               null,
                                               null,
                                               null,
                                               null,
                                               null,
                                               byteoverridePrtntable,
                                               bytetrustmode,
                                               byteskipGotoDload,
                                               SleepTimeToDOWNLOADmode,
                                               SleepTimeToGOcommand,
                                               ref swDownloadStatus);

                // The call reports failure through swDownloadStatus rather than a return value, so
                // this check decides the outcome. An exception thrown by the call goes to the
                // catch block instead.
                if (swDownloadStatus == 0)
                {
                    UpdateDebugWindow("----------------------Software Download Completed-----------------------------");
                    // On success the error text is still the empty string set above, so this
                    // clears any text left from an earlier failed run.
                    SwDownloadErrorInfo = swDownloadErrorInfo;
                    // Always 0 on this branch. It is recorded so later tests see the library's
                    // success status.
                    QMSLErrorCode = (int)swDownloadStatus;

                    // If Throughput should be calculated
                    if (calculateThroughput == SelectOption.Yes)
                    {
                        double bytesPerKB = 1024;
                        double milliSecsPerSec = 1000;
                        // Worked example: 2,097,152 bytes / 1024 = 2048 KB, and 4000 ms / 1000 = 4
                        // s, giving 512 KB/s.
                        double totalFileSizeKB = totalFilesSizeBytes / bytesPerKB;
                        double totalTimeInSecs = totalTimeSpentInMilliSecs / milliSecsPerSec;
                        SwDownloadThroughput = totalFileSizeKB / totalTimeInSecs;

                        UpdateDebugWindow("TotalNumOfFiles: " + totalNumOfFiles);
                        UpdateDebugWindow("TotalFilesSizeBytesKB: " + totalFileSizeKB);
                        UpdateDebugWindow("TotalTimeSpentInSecs: " + totalTimeInSecs);
                        UpdateDebugWindow("Throughput KB/Secs: " + SwDownloadThroughput + "KB/Sec");
                    }

                    // A return inside the try still runs the finally block, so the total test time
                    // is logged for successful runs too.
                    return true;
                }
                else
                {
                    // Keeps the raw nonzero status so callers can inspect the library's code after
                    // the test returns false.
                    QMSLErrorCode = (int)swDownloadStatus;
                    // The library fills the text by ref. The string starts empty, so it stays
                    // empty if the call writes nothing.
                    phone.GetLastSoftwareDownloadErrorInfo(ref swDownloadErrorInfo);
                    UpdateDebugWindow("Failed to program the device: " + swDownloadErrorInfo + " ErrorCode: " + DisplayInfoOnSwDownloadErrorCode(QMSLErrorCode));
                    SwDownloadErrorInfo = swDownloadErrorInfo;
                    // sCallBackInfo is overwritten with the recorded callback text on each failure
                    // path, including the catch block below.
                    RecordCallBacks(out sCallBackInfo);
                }

            }
            catch (Exception e)
            {
                // The only place the flag turns true, so Verify_Error_Type receives true only for
                // exceptions thrown inside the try.
                errorExists = true;
                Verify_Error_Type(errorExists);
                UpdateDebugWindow(e.Message);
                RecordCallBacks(out sCallBackInfo);
            }
            finally
            {
                DateTime endTime = System.DateTime.Now;
                TimeSpan elapsedSpan = endTime.Subtract(startTime);
                // Stored in seconds; for example, a run of 1 min 30 s gives 90.0.
                SwDownloadTestTime = elapsedSpan.TotalSeconds;
                UpdateDebugWindow("Total Test Time: " + elapsedSpan.TotalSeconds);
            }
         
            // Reached only after a nonzero status or a caught exception, because the success path
            // returns from inside the try.
            return false;

        }

        /// <summary>
        /// Uploads a full SB1 image set whose file names, option values and timeouts come from
        /// fields of the class rather than parameters, so those fields must be set before the test
        /// runs. A missing phone sets SwDownloadErrCode to 1112. The option fields are cast to byte
        /// for the library call.
        /// </summary>
        [QTMTest(Description = "Test expects a non QPST connection.")]
        public bool QPHONEMS_UploadSB1MultiImage()
        {
            SwDownloadErrCode = 0;
            bool errorExists = false;

            if (phone == null)
            {
                UpdateDebugWindow("Failed to get the phone object");
                SwDownloadErrCode = 1112;
                Verify_Error_Type(errorExists);
                return false;
            }

            UpdateDebugWindow("------------------------QPHONEMS SB1MultiImageUpload------------------------" + "\r\n");
            DateTime startTime = System.DateTime.Now; // for measuring execution speed of test

            try
            {
                // Intialize the Sw Download Function onto call back counters
                totalNumOfFiles = 0;
                totalFilesSizeBytes = 0;
                totalTimeSpentInMilliSecs = 0;
                swDownloadThroughput = 0;
                ClearCallBackLog();
                String swDownloadErrorInfo = "";
                uint swDownloadStatus = 0;
                // time inour function is configured in seconds so we will need to convert it to millisec
                var sleepTimeToDOWNLOADmodeMs = iSleepTimeToDOWNLOADmode * 1000; 
                // Locals are used here instead of overwriting the fields, so the fields keep their
                // second values and a repeated run does not multiply them again.
                var sleepTimeToGOcommandMs = iSleepTimeToGOcommand *1000;

                // Change all empty strings to null strings
                if (sARMPRGFileName != null && sARMPRGFileName.Length == 0)
                { sARMPRGFileName = null; }

                // Each field is set to null in place, so an empty name stays null for later tests
                // of this class. The library then receives null for that slot, as it does for the
                // unused slots in QPHONEMS_UploadSB1BootLoader.
                if (sPartitionFileName != null && sPartitionFileName.Length == 0)
                { sPartitionFileName = null; }

                if (sPriBootLoader_FileName != null && sPriBootLoader_FileName.Length == 0)
                { sPriBootLoader_FileName = null; }

                if (sQCSecBootLoader_FileName != null && sQCSecBootLoader_FileName.Length == 0)
                { sQCSecBootLoader_FileName = null; }

                if (sQCSecBootLoaderHeader_FileName != null && sQCSecBootLoaderHeader_FileName.Length == 0)
                { sQCSecBootLoaderHeader_FileName = null; }

                if (sOEMSecBootLoader_FileName != null && sOEMSecBootLoader_FileName.Length == 0)
                { sOEMSecBootLoader_FileName = null; }

                if (sOEMSecBootLoaderHeader_FileName != null && sOEMSecBootLoaderHeader_FileName.Length == 0)
                { sOEMSecBootLoaderHeader_FileName = null; }

                if (sModem_FileName != null && sModem_FileName.Length == 0)
                { sModem_FileName = null; }

                if (sModemFileHeader_FileName != null && sModemFileHeader_FileName.Length == 0)
                { sModemFileHeader_FileName = null; }

                if (sApps_FileName != null && sApps_FileName.Length == 0)
                { sApps_FileName = null; }

                if (sAppsFileHeader_FileName != null && sAppsFileHeader_FileName.Length == 0)
                { sAppsFileHeader_FileName = null; }

                if (sAppsBootLoader_FileName != null && sAppsBootLoader_FileName.Length == 0)
                { sAppsBootLoader_FileName = null; }

                if (sAppsBootLoaderFileHeader_FileName != null && sAppsBootLoaderFileHeader_FileName.Length == 0)
                { sAppsBootLoaderFileHeader_FileName = null; }

                if (sWinMobile_FileName != null && sWinMobile_FileName.Length == 0)
                { sWinMobile_FileName = null; }

                if (sDSP1FileName != null && sDSP1FileName.Length == 0)
                { sDSP1FileName = null; }

                if (sMBR_FileName != null && sMBR_FileName.Length == 0)
                { sMBR_FileName = null; }

                if (sADSP_FileName != null && sADSP_FileName.Length == 0)
                { sADSP_FileName = null; }

                if (sCefsModemFileName != null && sCefsModemFileName.Length == 0)
                { sCefsModemFileName = null; }

                // Make MultiImage DLL call
                phone.QPHONEMS_UploadSB1MultiImage(swDirectoryName,
                                                sARMPRGFileName,
                                                sPartitionFileName,
                                                sPriBootLoader_FileName,
                                                sQCSecBootLoader_FileName,
                                                sQCSecBootLoaderHeader_FileName,
                                                sOEMSecBootLoader_FileName,
                                                sOEMSecBootLoaderHeader_FileName,
                                                sModem_FileName,
                                                sModemFileHeader_FileName,
                                                sApps_FileName,
                                                sAppsFileHeader_FileName,
                                                sAppsBootLoader_FileName,
                                                sAppsBootLoaderFileHeader_FileName,
                                                sWinMobile_FileName,
                                                sDSP1FileName,
                                                sMBR_FileName,
                                                sADSP_FileName,
                                                sCefsModemFileName,
                                                (byte)bOverridePrtnTable,
                                                (byte)bUseTrustedMode,
                                                (byte)bSkipGoToDownload,
                                                sleepTimeToDOWNLOADmodeMs,
                                                sleepTimeToGOcommandMs,
                                                ref swDownloadStatus);

                // As in the SB1 boot-loader test, the status out-value decides the outcome, and
                // exceptions from the call go to the catch block.
                if (swDownloadStatus == 0)
                {
                    UpdateDebugWindow("----------------------Software Download Completed-----------------------------");
                    
                    // Still empty here, which clears error text left from an earlier failed run.
                    SwDownloadErrorInfo = swDownloadErrorInfo;
                    QMSLErrorCode = (int)swDownloadStatus;

                    // If Throughput should be calculated
                    if(calculateThroughput == SelectOption.Yes)
                    {
                        double bytesPerKB = 1024;
                        double milliSecsPerSec = 1000;
                        // The divisors are doubles, so the division runs in floating point. For example,
                        // 3,145,728 bytes / 1024 = 3072 KB. 6000 ms / 1000 = 6 s, so the
                        // throughput is 512 KB/s.
                        double totalFileSizeKB = totalFilesSizeBytes / bytesPerKB;
                        double totalTimeInSecs = totalTimeSpentInMilliSecs / milliSecsPerSec;
                        // With the example above, 3072 KB / 6 s sets the throughput to 512.
                        SwDownloadThroughput = totalFileSizeKB / totalTimeInSecs;

                        UpdateDebugWindow("TotalNumOfFiles: " + totalNumOfFiles);
                        UpdateDebugWindow("TotalFilesSizeBytesKB: " + totalFileSizeKB);
                        UpdateDebugWindow("TotalTimeSpentInSecs: " + totalTimeInSecs);
                        UpdateDebugWindow("Throughput KB/Secs: " + SwDownloadThroughput + "KB/Sec");
                    }

                    // The finally block still runs after this return and records the test time.
                    return true;
                }
                else
                {
                    QMSLErrorCode = (int)swDownloadStatus;
                    // The error text is fetched only on a nonzero status; the success branch never
                    // asks the library for it.
                    phone.GetLastSoftwareDownloadErrorInfo(ref swDownloadErrorInfo);
                    UpdateDebugWindow("Failed to program the device: " + swDownloadErrorInfo + " ErrorCode: " + DisplayInfoOnSwDownloadErrorCode(QMSLErrorCode));
                    SwDownloadErrorInfo = swDownloadErrorInfo;
                    // Callbacks are recorded on both the status-failure path and the exception
                    // path, but not after success.
                    RecordCallBacks(out sCallBackInfo);
                }                  
            }
            catch (Exception e)
            {
                errorExists = true;
                Verify_Error_Type(errorExists);
                UpdateDebugWindow(e.Message);
                // Also recorded after an exception, so the callback text is available however the
                // upload failed.
                RecordCallBacks(out sCallBackInfo);
            }
            finally
            {
                DateTime endTime = System.DateTime.Now;
                TimeSpan elapsedSpan = endTime.Subtract(startTime);
                // Written on every path through the try, including the success return.
                SwDownloadTestTime = elapsedSpan.TotalSeconds;
                UpdateDebugWindow("Total Test Time: " + elapsedSpan.TotalSeconds);
            }

            // Reached only after a nonzero status or a caught exception.
            return false;
        }

        /// <summary>
        /// Uploads an SB2 image set with its own slots, such as the device, fail-safe and OS boot
        /// loaders, TrustZone, three ROFS images and a second DSP image. Unlike the SB1 tests, it
        /// confirms the phone connection first and passes the file name fields unchanged, with no
        /// conversion of empty strings to null. A missing phone sets SwDownloadErrCode to 1113.
        /// </summary>
        [QTMTest(Description = "Test expects a non QPST connection.")]
        public bool QPHONEMS_UploadSB2MultiImage()
        {
            SwDownloadErrCode = 0;
            bool errorExists = false;

            if (phone == null)
            {
                UpdateDebugWindow("Failed to get the phone object");
                SwDownloadErrCode = 1113;
                Verify_Error_Type(errorExists);
                return false;
            }

            UpdateDebugWindow("------------------------QPHONEMS_UploadSB2MultiImage------------------------" + "\r\n");
            DateTime startTime = System.DateTime.Now; // for measuring execution speed of test

            try
            {
                // Verify that the phone is connected
                if (!VerifyPhoneConnect(20, 1000))
                {
                    // A return here still runs the finally block, so the test time is logged even
                    // when the connection check fails. QMSLErrorCode is not touched on this path.
                    return false;
                }

                // Intialize the Sw Download Function onto call back counters
                totalNumOfFiles = 0;
                totalFilesSizeBytes = 0;
                totalTimeSpentInMilliSecs = 0;
                swDownloadThroughput = 0;
                ClearCallBackLog();
                String swDownloadErrorInfo = "";
                uint swDownloadStatus = 0;
                // time inour function is configured in seconds so we will need to convert it to millisec
                var sleepTimeToDOWNLOADmodeMs = iSleepTimeToDOWNLOADmode * 1000;
                // Converted into locals, so the second-based fields stay unchanged between runs.
                var sleepTimeToGOcommandMs = iSleepTimeToGOcommand * 1000;

                phone.QPHONEMS_UploadSB2MultiImage(swDirectoryName,
                                                   sARMPRGFileName,
                                                   sPartitionFileName,
                                                   sDeviceBootLoader_FileName,
                                                   sQFailSafeBootLoader_FileName,
                                                   sOSBootLoader_FileName,                                         
                                                   sModem_FileName,
                                                   sApps_FileName,
                                                   sAppsBootLoader_FileName,
                                                   sWinMobile_FileName,
                                                   sDSP1FileName,
                                                   sDSP2FileName,
                                                   sMBR_FileName, 
                                                   sADSP_FileName,
                                                   sTrustZone,
                                                   sRofs1,
                                                   sRofs2,
                                                   sRofs3,
                                                   sCefsModemFileName,
                                                   (byte)bOverridePrtnTable,
                                                   (byte)bUseTrustedMode,
                                                   (byte)bSkipGoToDownload,
                                                   sleepTimeToDOWNLOADmodeMs,
                                                   sleepTimeToGOcommandMs,
                                                   ref swDownloadStatus);

                // Only a zero status counts as success.
                if (swDownloadStatus == 0)
                {
                    UpdateDebugWindow("----------------------Software Download Completed-----------------------------");
                    SwDownloadErrorInfo = swDownloadErrorInfo;
                    QMSLErrorCode = (int)swDownloadStatus;

                    // The extra checks skip the throughput step when either total is 0. Without
                    // them, a time of 0 ms would make totalTimeInSecs 0, and the double division
                    // would give Infinity or NaN. When the step is skipped, the throughput keeps
                    // the 0 set in the reset above.
                    if(calculateThroughput == SelectOption.Yes && totalFilesSizeBytes > 0 && totalTimeSpentInMilliSecs > 0)
                    {
                        double bytesPerKB = 1024;
                        double milliSecsPerSec = 1000;
                        double totalFileSizeKB = totalFilesSizeBytes / bytesPerKB;
                        double totalTimeInSecs = totalTimeSpentInMilliSecs / milliSecsPerSec;
                        // For example, 5,242,880 bytes give 5120 KB, and over 10,000 ms (10 s)
                        // that is 512 KB/s.
                        swDownloadThroughput = totalFileSizeKB / totalTimeInSecs;

                        UpdateDebugWindow("TotalNumOfFiles: " + totalNumOfFiles);
                        UpdateDebugWindow("TotalFilesSizeBytesKB: " + totalFileSizeKB);
                        UpdateDebugWindow("TotalTimeSpentInSecs: " + totalTimeInSecs);
                        UpdateDebugWindow("Throughput KB/Secs: " + swDownloadThroughput + "KB/Sec");
                    }

                    // The finally block still records the test time after this return.
                    return true;
                }
                else
                {
                    QMSLErrorCode = (int)swDownloadStatus;
                    phone.GetLastSoftwareDownloadErrorInfo(ref swDownloadErrorInfo);
                    // The error text and the decoded code are logged on separate lines here, where
                    // the SB1 tests join them on one line.
                    UpdateDebugWindow("Failed to program the device: " + swDownloadErrorInfo);
                    UpdateDebugWindow("ErrorCode: " + DisplayInfoOnSwDownloadErrorCode(QMSLErrorCode));
                    SwDownloadErrorInfo = swDownloadErrorInfo;
                    RecordCallBacks(out sCallBackInfo);
                }
            }
            catch (Exception e)
            {
                errorExists = true;
                Verify_Error_Type(errorExists);
                // The message is prefixed so exception failures can be told apart from status
                // failures in the log.
                UpdateDebugWindow("Exception: " + e.Message );
                RecordCallBacks(out sCallBackInfo);
            }
            finally
            {
                DateTime endTime = System.DateTime.Now;
                TimeSpan elapsedSpan = endTime.Subtract(startTime);
                SwDownloadTestTime = elapsedSpan.TotalSeconds;
                UpdateDebugWindow("Total Test Time: " + elapsedSpan.TotalSeconds);
            }

            return false;
        }

        /// <summary>
        /// Asks the library to move the phone into download mode, passing iSleepTimeToDOWNLOADmode
        /// converted to milliseconds. There is no timer or finally block, so SwDownloadTestTime is
        /// not updated, and the callback log is not cleared first. A missing phone sets
        /// SwDownloadErrCode to 1114.
        /// </summary>
        [QTMTest(Description = "Test expects a non QPST connection.")]
        public bool QPHONEMS_SwitchToDownloadMode()
        {
            SwDownloadErrCode = 0;
            bool errorExists = false;

            if (phone == null)
            {
                UpdateDebugWindow("Failed to get the phone object");
                SwDownloadErrCode = 1114;
                Verify_Error_Type(errorExists);
                return false;
            }

            UpdateDebugWindow("------------------------QPHONEMS_SwitchToDownloadMode------------------------" + "\r\n");
            // Declared outside the try, so the failure branch can fill it by ref from the library.
            string swDownloadErrorInfo = "";
            uint swDownloadStatus = 0;
            // time inour function is configured in seconds so we will need to convert it to millisec
            var sleepTimeToDOWNLOADmodeMs = iSleepTimeToDOWNLOADmode * 1000;

            try
            {
                phone.QPHONEMS_SwitchToDownloadMode( sleepTimeToDOWNLOADmodeMs,
                                                    ref swDownloadStatus);

                // As with the uploads, the outcome comes from the status out-value; success
                // returns true at once.
                if (swDownloadStatus == 0)
                {
                    UpdateDebugWindow("----------------------Switched to download mode successfully-----------------------------");
                    QMSLErrorCode = (int)swDownloadStatus;
                    return true;
                }
                else
                {
                    QMSLErrorCode = (int)swDownloadStatus;
                    phone.GetLastSoftwareDownloadErrorInfo(ref swDownloadErrorInfo);
                    UpdateDebugWindow("Failed to program the device: " + swDownloadErrorInfo);
                    UpdateDebugWindow("ErrorCode: " + DisplayInfoOnSwDownloadErrorCode(QMSLErrorCode));
                    // On failure SwDownloadErrorInfo is set to empty rather than to the fetched
                    // text, so that text appears only in the debug window.
                    SwDownloadErrorInfo = "";
                    RecordCallBacks(out sCallBackInfo);
                }
            }
            catch (Exception e)
            {
                errorExists = true;
                Verify_Error_Type(errorExists);
                UpdateDebugWindow("Exception: " + e.Message );
                RecordCallBacks(out sCallBackInfo);
            }

            // Reached after a nonzero status or a caught exception.
            return false;
        }

        /// <summary>
        /// Same flow as QPHONEMS_SwitchToDownloadMode, but calls the optional-validation variant
        /// and passes withNopValidation through unchanged. A missing phone sets SwDownloadErrCode
        /// to 1115.
        /// </summary>
        [QTMTest(Description = "Test expects a non QPST connection.")]
        public bool QPHONEMS_SwitchToDownloadMode_NopValidationOptional(bool withNopValidation)
        {
            SwDownloadErrCode = 0;
            bool errorExists = false;

            if (phone == null)
            {
                UpdateDebugWindow("Failed to get the phone object");
                SwDownloadErrCode = 1115;
                Verify_Error_Type(errorExists);
                return false;
            }

            UpdateDebugWindow("------------------------QPHONEMS_SwitchToDownloadMode_NopValidationOptional------------------------" + "\r\n");
            string swDownloadErrorInfo = "";
            uint swDownloadStatus = 0;
            // time inour function is configured in seconds so we will need to convert it to millisec
            var sleepTimeToDOWNLOADmodeMs = iSleepTimeToDOWNLOADmode * 1000;

            try
            {
                phone.QPHONEMS_SwitchToDownloadMode_OptionalValidation( sleepTimeToDOWNLOADmodeMs,
                                                                        withNopValidation,
                                                                        ref swDownloadStatus);


                // A zero status is the only success case, and QMSLErrorCode is set on both
                // branches.
                if (swDownloadStatus == 0)
                {
                    UpdateDebugWindow("----------------------Switched to download mode successfully-----------------------------");
                    QMSLErrorCode = (int)swDownloadStatus;
                    return true;
                }
                else
                {
                    QMSLErrorCode = (int)swDownloadStatus;
                    phone.GetLastSoftwareDownloadErrorInfo(ref swDownloadErrorInfo);
                    UpdateDebugWindow("Failed to program the device: " + swDownloadErrorInfo);
                    UpdateDebugWindow("ErrorCode: " + DisplayInfoOnSwDownloadErrorCode(QMSLErrorCode));
                    // As in the method above, only the debug window receives the library's error
                    // text.
                    SwDownloadErrorInfo = "";
                    RecordCallBacks(out sCallBackInfo);
                }
            }
            catch (Exception e)
            {
                errorExists = true;
                Verify_Error_Type(errorExists);
                UpdateDebugWindow("Exception: " + e.Message );
                RecordCallBacks(out sCallBackInfo);
            }
            // Reached after a nonzero status or a caught exception.
            return false;
        }

        /// <summary>
        /// Sets Sahara image-transfer mode and returns the version the library writes into Version.
        /// The timeout parameter is given in seconds and converted, so 10 becomes 10000 ms. There
        /// is no null check on phone: a null phone throws a NullReferenceException, which the catch
        /// turns into a false return.
        /// </summary>
        [QTMTest(Description = "Test expects a non QPST connection.")]
        public bool QPHONEMS_Sahara_SetImageTransferMode(out ulong Version, int SaharaHelloRead_Timeout )
        {
            // The language requires an out parameter to be assigned on every path, including the
            // exception path, so it starts at 0.
            Version = 0;
            UpdateDebugWindow("------------------------QPHONEMS_Sahara_SetImageTransferMode------------------------" + "\r\n");
            // time inour function is configured in seconds so we will need to convert it to millisec 
            SaharaHelloRead_Timeout = SaharaHelloRead_Timeout * 1000;
            
            try 
            {
                // Success means only that the call returned without throwing; no status value is
                // checked here.
                phone.QPHONEMS_Sahara_SetImageTransferMode(ref Version, SaharaHelloRead_Timeout);
                return true;
            }
            catch (Exception e) 
            {
                UpdateDebugWindow(e.Message);
                return false;
            }
        }


        /// <summary>
        /// Sends a single Firehose NOP. Success means the call did not throw; no status code is
        /// read, and none of the shared error fields is changed.
        /// </summary>
        [QTMTest(Description = "Test expects a non QPST connection.")]
        public bool QPHONEMS_FireHoseNOP()
        {
            UpdateDebugWindow("------------------------QPHONEMS_FireHoseNOP------------------------" + "\r\n");
            try
            {
                phone.QPHONEMS_FireHoseNOP();
                UpdateDebugWindow("\r\nFireHose NOP Sent successfully!");
                return true;
            }
            catch (Exception e)
            {
                UpdateDebugWindow(e.Message);
                return false;
            }
        }


        /// <summary>
        /// Sends a Firehose configure packet built from the arguments. The payload size and ack
        /// packet number are strings passed through without parsing, and the bool flags go through
        /// unchanged. All values are logged before the call, so a failed configure still shows what
        /// was sent.
        /// </summary>
        [QTMTest(Description = "Test expects a non QPST connection.")]
        public bool QPHONEMS_FireHoseConfigure(string MaxPayloadSizeInBytes, string memory_name, string target_name, string AckPacketNumber,bool bUseAckRawDataAttr, bool bUseSkipWriteAttr, bool bUseAlwaysValidateAttr,bool bUseVerboseAttr, bool bUseAckRawDataEveryNumPackets)
        {
            UpdateDebugWindow("------------------------QPHONEMS_FireHoseConfigure------------------------" + "\r\n");
           
            try
            {
                UpdateDebugWindow("\r\nMaxPayloadSizeinBytes = "+MaxPayloadSizeInBytes +
                                    "\r\n memory_name = "+memory_name +
                                    "\r\ntarget_name = "+ target_name+ 
                                    "\r\nAackPacketNumber = "+AckPacketNumber + 
                                    "\r\nbUseAckRawDataAttr = " + bUseAckRawDataAttr +
                                    "\r\nbUseSkipWriteAttr = " + bUseSkipWriteAttr +
                                    "\r\nbUseAlwaysValidateAttr = " + bUseAlwaysValidateAttr +
                                    "\r\nbUseVerboseAttr = " + bUseVerboseAttr +
                                    "\r\nbUseAckRawDataEveryNumPackets = " + bUseAckRawDataEveryNumPackets
                                    );
                // Any exception from the library lands in the catch, which logs the message and
                // returns false.
                phone.QPHONEMS_FireHoseConfigure(MaxPayloadSizeInBytes, memory_name, target_name, AckPacketNumber, bUseAckRawDataAttr, bUseSkipWriteAttr, bUseAlwaysValidateAttr,bUseVerboseAttr, bUseAckRawDataEveryNumPackets);
                UpdateDebugWindow("\r\nFirehose configure packet sent successfully !");
                return true;
            }
            catch (Exception e)
            {
                UpdateDebugWindow(e.Message);
                return false;
            }
        }
      
        /// <summary>
        /// Passes the skipFiles field, a comma-delimited list, to the library as given, after
        /// logging it. The method returns true only when the call does not throw.
        /// </summary>
        [QTMTest(Description = "Test expects a non QPST connection.")]
        public bool QPHONEMS_FirehoseSetConfig_CommaDelimitedSkipFiles()
        {
            UpdateDebugWindow("------------------------QPHONEMS_FirehoseSetConfig_CommaDelimitedSkipFiles------------------------" + "\r\n");
            UpdateDebugWindow(string.Format("SkipFiles: {0} \r\n\r\n ", skipFiles));

            try
            {
                phone.QPHONEMS_FirehoseSetConfig_CommaDelimitedSkipFiles(skipFiles);
            }
            catch (Exception e)
            {
                UpdateDebugWindow("Exception: " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a list of file names and SHA-256 digests from a digest XML file and hands it to
        /// the library. A bare file name is joined with the BINARY_IMAGE_FOLDER_PATH global
        /// variable, and that folder must exist even when the file name carries its own directory.
        /// </summary>
        [QTMTest(Description = "Test expects a non QPST connection.")]
        public bool QPHONEMS_FireHoseSetDigestFromXml(string digestfile)
        {
            try
            {
                string sBuildRootDirectory = "";
                // Get build path.
                RALNOZA.QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", out sBuildRootDirectory);
                // Check if build direcotry was set properly 
                if (Directory.Exists(sBuildRootDirectory) == false)
                {
                    // Returns false without touching any shared error field; only the debug window
                    // records the cause.
                    UpdateDebugWindow("Build directory does not exists !" + sBuildRootDirectory);
                    return false;
                }

                // For example, "digest.xml" has an empty directory part and is joined with the
                // build folder, while "sub\digest.xml" has the directory "sub" and is used as
                // given, relative to the current directory.
                string dir = Path.GetDirectoryName(digestfile);
                if (dir.Length == 0)
                {
                    digestfile = Path.Combine(sBuildRootDirectory, digestfile);
                }

                // Checked for every path, whether joined with the build folder or not.
                if (File.Exists(digestfile) == false)
                {
                    UpdateDebugWindow(string.Format("Digest File {0} does not exist!", digestfile));
                    return false;
                }

                Phone.SWDL_UserPartitionHashList hashlist;
                hashlist = new Phone.SWDL_UserPartitionHashList();
                hashlist.iNumOfFileHashEntry = 0;
                // The array is allocated at its maximum size, MAX_META_BUILD_SEARCH_FILE_ENTRY.
                // iNumOfFileHashEntry counts the filled entries and also serves as the next write
                // index.
                hashlist.pFileHashList = new Phone.SWDL_UserPartitionHash[MAX_META_BUILD_SEARCH_FILE_ENTRY];

                if (System.IO.File.Exists(digestfile))
                {
                    //Extract file names and SHA256 hashes from the digest xml file
                    // and populate SWDL_UserPartitionHashList
                    XmlDocument xmlDoc = new XmlDocument();
                    // With a null resolver, no external DTDs or entities are fetched while the
                    // file loads.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(digestfile);

                    // e.g.,  <getsha256digest digest="809fd2fed8c0c1a618ccbabffe17b61f5e0f19e78dc544bd32dfec9d71825515" options="No options specified" filename="NOR_PARTITION.bin" />
                    XmlNodeList nodes = xmlDoc.GetElementsByTagName("getsha256digest");
                    XmlNode node;
                    XmlAttributeCollection attributes;
                    foreach (XmlNode result in nodes)
                    {
                        node = null;
                        attributes = null;
                        attributes = result.Attributes;
                        // Entries are added only for nodes that have an attribute collection.
                        if (attributes != null)
                        {
                            node = attributes.GetNamedItem("filename");
                            if (node != null && node.Value.Length > 0)
                            {
                                // Written at the current count, which is advanced only after both
                                // attributes are read, so the name and digest land in the same
                                // entry.
                                hashlist.pFileHashList[hashlist.iNumOfFileHashEntry].ImageFileName = node.Value;
                            }

                            node = attributes.GetNamedItem("digest");
                            if (node != null && node.Value.Length > 0)
                            {
                                // Keeps the first 64 characters, the length of a SHA-256 digest
                                // written in hex. A longer value is cut, and a shorter one makes
                                // Substring throw, which the catch turns into a false return.
                                hashlist.pFileHashList[hashlist.iNumOfFileHashEntry].SHA256Hash = node.Value.Substring(0, 64);
                            }
                            // Advanced for each element with attributes, even when one or both
                            // attributes were missing or empty.
                            hashlist.iNumOfFileHashEntry += 1;

                        }
                    }
                }

                // Sent even when no element matched, in which case the count is 0.
                phone.QPHONEMS_FireHoseSetDigest(hashlist);

                return true;
            }
            catch (Exception e)
            {
                UpdateDebugWindow(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Programs the device over Firehose from a raw-program XML and a patch XML, and returns
        /// the image size and throughput the library reports. Both out values start at 0, so they
        /// hold 0 on every early return.
        /// </summary>
        [QTMTest(Description = "Test expects a non QPST connection.")]
        public bool QPHONEMS_UploadEmmcImage_FireHose(
                                        string rawprogramfile,
                                        string patchfile,
                                        out float imageSizeInMB,
                                        out float throughput
                                        )
        {

            imageSizeInMB= 0;
            throughput = 0;

            UpdateDebugWindow("------------------------QPHONEMS_UploadEmmcImage_FireHose------------------------" + "\r\n");

            try
            {
                // Get build path.
                string sBuildRootDirectory = "";
                // The build folder must exist even when both files are given with their own
                // directories.
                RALNOZA.QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", out sBuildRootDirectory);

                // Check if build directory was set properly 
                if (Directory.Exists(sBuildRootDirectory) == false)
                {
                    UpdateDebugWindow("Build directory does not exists !" + sBuildRootDirectory);
                    return false;
                }

                string dir = Path.GetDirectoryName(rawprogramfile);
                // Only bare names are joined with the build folder and checked for existence. A
                // path with a directory part goes to the library as given, without a check here.
                if (dir.Length == 0)
                {
                    rawprogramfile = Path.Combine(sBuildRootDirectory, rawprogramfile);
                    if (File.Exists(rawprogramfile) == false)
                    {
                        UpdateDebugWindow(string.Format("File {0} does not exist!", rawprogramfile));
                        return false;
                    }
                }

                dir = Path.GetDirectoryName(patchfile);
                // Same rule for the patch file; for example, "patch0.xml" is joined with the build
                // folder and must exist there.
                if (dir.Length == 0)
                {
                    patchfile = Path.Combine(sBuildRootDirectory, patchfile);
                    if (File.Exists(patchfile) == false)
                    {
                        UpdateDebugWindow(string.Format("File {0} does not exist!", patchfile));
                        return false;
                    }
                }

                // The library writes both results by ref; the method does not check any status
                // value, so success means the call did not throw.
                phone.QPHONEMS_UploadEmmcImage_FireHose(
                    rawprogramfile,
                    patchfile,
                    ref imageSizeInMB,
                    ref throughput);
                
                // Logged as the library wrote them, with no unit conversion here.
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
    }
}
