/*
 * Exposes test-framework parameters as properties that copy values into backing fields, and test
 * methods that open, identify and close connections to a phone through the shared `phone` object,
 * plus one multi-image upload. Each connection test picks the library mode from `bUseQpst` (q2k or
 * QPST), calls a `phone` connect or disconnect method and catches any exception, so failures come
 * back as `false` rather than as thrown errors. `SwDownloadErrCode` is shared state: most tests
 * reset it to 0 on entry and set a numeric code on the failure paths they detect.
 * `SB2MultiImageUpload` checks `phone.IsPhoneConnected()` first, so a connect test such as
 * `ConnectToServer` has to run before it.
 */
namespace SwDownload
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.IO.Ports;
    using System.Management;
    using QC.QMSL;
    using QC.QMSLPhone;
    using RALNOZA.QTMDotNetKernelInterface;
    using QTMDotNetKernelInterface = RALNOZA.QTMDotNetKernelInterface;

    public partial class SwDownloadTest
    {
        #region Test Params
        /// <summary>
        /// Input parameters are write-only: each setter just stores the value in a backing field
        /// that the tests named in `TestList` read later. This option is cast to `byte` when it is
        /// passed to `UploadSB2MultiImage`.
        /// </summary>
        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "SB2MultiImageUpload, " +
        "QPHONEMS_UploadSB2MultiImage,QPHONEMS_UploadEmmcUserParitionImage",
            DefaultValue = "Yes", NumberOfElements = 1)]
        public SelectOption UseTrustedMode { set { bUseTrustedMode = value; } }

        /// <summary>
        /// Passed unchanged as a string argument to `UploadSB2MultiImage`.
        /// </summary>
        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "SB2MultiImageUpload,UploadHexFile",
            DefaultValue = "000000", NumberOfElements = 1)]
        public string SPC { set { sSPC = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "SB2MultiImageUpload,UploadHexFile",
            DefaultValue = "Yes", NumberOfElements = 1)]
        public SelectOption ClearErrorLog { set { bClearErrorLog = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "SB2MultiImageUpload",
            DefaultValue = "", NumberOfElements = 1)]
        public string StorageFile { set { sStorageFile = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "SB2MultiImageUpload,UploadHexFile",
            DefaultValue = "Yes", NumberOfElements = 1)]
        public SelectOption OverrideModelCheck { set { bOverrideModelCheck = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "SB2MultiImageUpload,UploadHexFile",
            DefaultValue = "No", NumberOfElements = 1)]
        public SelectOption SkipReset { set { bSkipReset = value; } }

        /// <summary>
        /// Cast to `int` and passed as the last argument of `UploadSB2MultiImage`.
        /// </summary>
        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "SB2MultiImageUpload,FactoryImageDownload", DefaultValue = "apQsc6695NAND", NumberOfElements = 1)]
        public ArmPrgID ArmprgID { set { armprgID = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "UploadHexFile", DefaultValue = "No", NumberOfElements = 1)]
        public SelectOption DoAutoRestoreBackup { set { bDoAutoRestoreBackup = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "UploadHexFile", DefaultValue = "", NumberOfElements = 1)]
        public string AutoRestoreBackupName { set { sAutoRestoreBackupName = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "UploadHexFile", DefaultValue = "No", NumberOfElements = 1)]
        public SelectOption UploadArmProg { set { bUploadArmProg = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "UploadHexFile", DefaultValue = "all.mbn", NumberOfElements = 1)]
        public string HexFileName { set { sHexFileName = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "SB2MultiImageUpload,UploadHexFile,FactoryImageDownload", DefaultValue = "No", NumberOfElements = 1)]
        public SelectOption UseCustomArmProg { set { bUseCustomArmProg = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "QPHONEMS_UploadSB2MultiImage," +
        "QPHONEMS_UploadEmmcUserParitionImage", DefaultValue = "", NumberOfElements = 1)]
        public string ARMPRGFileName { set { sARMPRGFileName = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "SB2MultiImageUpload,QPHONEMS_UploadSB2MultiImage",
        DefaultValue = "", NumberOfElements = 1)]
        public string TrustZone { set { sTrustZone = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "SB2MultiImageUpload, QPHONEMS_UploadSB2MultiImage",
        DefaultValue = "", NumberOfElements = 1)]
        public string Rofs1 { set { sRofs1 = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "SB2MultiImageUpload,QPHONEMS_UploadSB2MultiImage",
        DefaultValue = "", NumberOfElements = 1)]
        public string Rofs2 { set { sRofs2 = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "SB2MultiImageUpload,QPHONEMS_UploadSB2MultiImage",
        DefaultValue = "", NumberOfElements = 1)]
        public string Rofs3 { set { sRofs3 = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "QPHONEMS_UploadSB2MultiImage,QPHONEMS_UploadEmmcUserParitionImage",
        DefaultValue = "No", NumberOfElements = 1)]
        public SelectOption SkipGoToDownload { set { bSkipGoToDownload = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "DownloadCEFSFile,FactoryImageDownload",
           DefaultValue = "", NumberOfElements = 1)]
        public string LocalFile { set { sLocalFile = value; } }

        /// <summary>
        /// Selects the library mode in the connect tests. A value whose integer form is 0 selects
        /// q2k and `Yes` selects QPST. If neither holds, no `SetLibraryMode` call is made and the
        /// mode stays as it was.
        /// </summary>
        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "ConnectToServer, ConnectToPhone_Simple, IdentifyDevicePort",
           DefaultValue = "No", NumberOfElements = 1)]
        public SelectOption UseQpst { set { bUseQpst = value; } }

        /// <summary>
        /// `ConnectToServer` looks for the exact serial port name "COM" plus this number, so 7 must
        /// appear as "COM7". `IdentifyDevicePort` overwrites the backing field with each port it
        /// tries.
        /// </summary>
        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "ConnectToServer, ConnectToPhone_Simple",
            DefaultValue = "1", NumberOfElements = 1)]
        public int PortNumber { set { iPortNumber = value; } }

        /// <summary>
        /// Cast to `uint` and passed as the timeout to `connectToServerAutoDetect`.
        /// `IdentifyDevicePort` also multiplies it by 1000 for the second argument of
        /// `VerifyPhoneConnect`, so 1 becomes 1000.
        /// </summary>
        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "ConnectToServer,ConnectToPhone_Simple,IdentifyDevicePort",
            DefaultValue = "1", NumberOfElements = 1)]
        public int ComportTimeOut { set { iComportTimeOut = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "QPHONEMS_UploadSB2MultiImage,QPHONEMS_SwitchToDownloadMode,"
        + "QPHONEMS_SwitchToDownloadMode_NopValidationOptional,QPHONEMS_UploadEmmcUserParitionImage, "
        + "QPHONEMS_UploadNORImage",
            DefaultValue = "5", NumberOfElements = 1)]
        public int SleepTimeToDOWNLOADmode { set { iSleepTimeToDOWNLOADmode = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input,
            TestList = "QPHONEMS_UploadSB2MultiImage,QPHONEMS_UploadEmmcUserParitionImage, QPHONEMS_UploadNORImage",
            DefaultValue = "3", NumberOfElements = 1)]
        public int SleepTimeToGOcommand { set { iSleepTimeToGOcommand = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "QPHONEMS_UploadSB1MultiImage",
            DefaultValue = "0", NumberOfElements = 1)]
        public string PriBootLoader_FileName { set { sPriBootLoader_FileName = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "QPHONEMS_UploadSB1MultiImage",
            DefaultValue = "0", NumberOfElements = 1)]
        public string QCSecBootLoader_FileName { set { sQCSecBootLoader_FileName = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "QPHONEMS_UploadSB1MultiImage",
            DefaultValue = "0", NumberOfElements = 1)]
        public string QCSecBootLoaderHeader_FileName { set { sQCSecBootLoaderHeader_FileName = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "QPHONEMS_UploadSB1MultiImage",
            DefaultValue = "0", NumberOfElements = 1)]
        public string OEMSecBootLoader_FileName { set { sOEMSecBootLoader_FileName = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "QPHONEMS_UploadSB1MultiImage",
            DefaultValue = "0", NumberOfElements = 1)]
        public string OEMSecBootLoaderHeader_FileName { set { sOEMSecBootLoaderHeader_FileName = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "QPHONEMS_UploadSB1MultiImage",
            DefaultValue = "0", NumberOfElements = 1)]
        public string ModemFileHeader_FileName { set { sModemFileHeader_FileName = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "QPHONEMS_UploadSB1MultiImage",
            DefaultValue = "0", NumberOfElements = 1)]
        public string AppsFileHeader_FileName { set { sAppsFileHeader_FileName = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "QPHONEMS_UploadSB1MultiImage",
            DefaultValue = "0", NumberOfElements = 1)]
        public string AppsBootLoaderFileHeader_FileName { set { sAppsBootLoaderFileHeader_FileName = value; } }

        /// <summary>
        /// Output parameters have getters as well, so the framework can read back what
        /// `DisplayVersion` stores.
        /// </summary>
        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Output, TestList = "DisplayVersion",
            Description = "AMSS Version", DefaultValue = "", NumberOfElements = 1)]
        public string SWVersion { get { return swVersion; } set { swVersion = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Output, TestList = "DisplayVersion",
            Description = "Compile Date", DefaultValue = "", NumberOfElements = 1)]
        public string CompileDate { get { return compileDate; } set { compileDate = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "QPHONEMS_FirehoseSetConfig_CommaDelimitedSkipFiles",
            Description = "Fill the comma delimited file names that needs to be skipped",
            DefaultValue = "", NumberOfElements = 1)]
        public string SkipFiles { set { skipFiles = value; } }

        /// <summary>
        /// Shared result code. Tests in this file reset it to 0 on entry, and failure paths set
        /// 1102 (port missing), 1103 (phone not connected), 1105 (null port list), 1106 (empty port
        /// list), 1109 (no phone object) or 1110 (phone not connected before upload).
        /// </summary>
        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Output, TestList = "ConnectToPhone_Simple, " +
            "IsPhoneConnected, ConnectToServer, IdentifyDevicePort, DisconnectFromServer, DisconnectFromServers, " +
            "SB2MultiImageUpload, QPHONEMS_UploadSB1BootLoader, QPHONEMS_UploadSB1MultiImage, QPHONEMS_UploadSB2MultiImage, " +
            "QPHONEMS_SwitchToDownloadMode, QPHONEMS_SwitchToDownloadMode_NopValidationOptional, " +
            "QPHONEMS_DLoad_SendNop, QPHONEMS_DLoad_SendNop_WithRetries, QPHONEMS_UploadEmmcUserParitionImage, " +
            "QPHONEMS_NV_SetTargetSupportMultiSIM, QPHONEMS_NV_SetCurrentSubscriptionIndex, " +
            "QPHONEMS_DownloadQcnFileFromPhone, QPHONEMS_UploadQcnFileToPhone, DisplayVersion, UploadHexFile, " +
            "DownloadCEFSFile, Reset, QPHONEMS_StrmDownload_Reset, QPHONEMS_DLoad_Reset, QPHONEMS_SetFactoryToken, " +
            "CheckIfPortExists, UploadAPImageUsingFastBoot, ExecuteFastBootFlashCommand, ExecuteFastBootRebootCommand, " +
            "IsDeviceInFastBootMode, FastBootRawCommand, ExecuteFastBootEraseCommand, ExecuteCommand_StandardOut, ExecuteCommand, " +
            "FastBootThroughput, UploadCEFSFile, DelayBasedOnPort, DelayBasedOnPanel, FactoryImageDownload, UpdateTestRunProcess, " +
            "EnableQMSLLogging, CheckDeviceStatus, QPHONEMS_SendDefaultSPC, QPHONEMS_BackupNVFromMobileToQCN, QPHONEMS_SetupStrmDlRetries",
            Description = "Software Download Error Code", DefaultValue = "", NumberOfElements = 1)]
        public int SwDownloadErrCode { get { return iSwDownloadErrCode; } set { iSwDownloadErrCode = value; } }

        /// <summary>
        /// The default pattern expects two "OKAY" lines followed by "finished", separated by
        /// newlines.
        /// </summary>
        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input, TestList = "UploadAPImageUsingFastBoot, " +
            "UploadAPImageUsingFastBoot_Asynch, ExecuteFastBootFlashCommand",
            Description = "Regular expression of fastboot flash response ",
            DefaultValue = ".{1,}\\nOKAY.{1,}\\n.{1,}\\nOKAY.{1,}\\nfinished.", NumberOfElements = 1)]
        public string FastbootFlashRegular { set { fastbootFlashRegular = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input,
            TestList = "ExecuteFastBootEraseCommand", Description = "Regular expression of fastboot erase response ",
            DefaultValue = ".{1,}\\nOKAY.{1,}\\nfinished.", NumberOfElements = 1)]
        public string FastbootEraseRegular { set { fastbootEraseRegular = value; } }

        [QTMParameter(QTMDotNetKernelInterface.ParameterIOType.Input,
            TestList = "ExecuteFastBootRebootCommand", Description = "Regular expression of fastboot reboot response ",
            DefaultValue = ".{1,}\\n\\r\\nfinished.", NumberOfElements = 1)]
        public string FastbootRebootRegular { set { fastbootRebootRegular = value; } }
        #endregion

        /// <summary>
        /// Echoes the given port back as the changed port and always reports success. It has no
        /// side effects.
        /// </summary>
        public bool SendPortChangeNotify(int portAfterStart, out int portChanged)
        {
            portChanged = portAfterStart;
            return true;
        }
        #region Connection methods
        /// <summary>
        /// Blocks the calling thread for `waitInSecs * 1000` ms; 5 gives 5000 ms. It always returns
        /// `true` and does not check the device.
        /// </summary>
        public bool WaitForDevice(int waitInSecs)
        {
            UpdateDebugWindow("Waiting for device");
            Thread.Sleep(waitInSecs * 1000);
            return true;
        }

        [QTMTest(Description = "Test will connect to QPST or non QPST. It expects a port number, -1 (auto detect) is supported.")]
        public bool ConnectToPhone_Simple()
        {
            // Reset so a code left by an earlier test is not reported for this run.
            SwDownloadErrCode = 0;
            try
            {
                if ((int)bUseQpst == 0)
                {
                    phone.SetLibraryMode(LibraryModeEnum.q2k);
                }
                if (bUseQpst == SelectOption.Yes)
                {
                    phone.SetLibraryMode(LibraryModeEnum.QPST);
                }
                UpdateDebugWindow("Connecting to phone " + iPortNumber.ToString());
                // Both values are cast to `uint`, so the -1 auto-detect port from the description
                // reaches the library as `uint.MaxValue`. The error code is not checked after the
                // call; success means only that no exception was thrown.
                phone.connectToServerAutoDetect((uint)iPortNumber, (uint)iComportTimeOut);
                return true;
            }
            catch (Exception ex)
            {
                // Any failure from mode selection or connect ends up here. The message is logged
                // and the test returns `false` instead of propagating the exception.
                Verify_Error_Type(true);
                UpdateDebugWindow(ex.Message);
                return false;
            }
        }

        [QTMTest(Description = "Test will NOT connect to QPST and uses only QPHONEMS. It expects a port number, -1 (auto detect) is supported.")]
        [QTMParameter(ArgumentName = "mode", DefaultValue = "Download", Description = "Select from drop down",
            DisplayHint = DisplayHints.ENUM_LIST)]
        public bool QPHONEMS_SaharaOpenPort(out ulong Version,
            Int32 Port, SaharaDownloadMode mode, UInt64 timeout)
        {
            // Assigned before the `try` so the `out` value is defined on the exception path too,
            // which C# requires before any return.
            Version = 0;
            UpdateDebugWindow("------------QPHONEMS_SaharaOpenPort--------------");

            try
            {
                // Always uses q2k, whatever `UseQpst` says, unlike `ConnectToPhone_Simple`.
                phone.SetLibraryMode(LibraryModeEnum.q2k);
                UpdateDebugWindow("Connecting to phone " + Port.ToString());
                // The enum is passed as its `int` value. The library fills `Version` with the
                // Sahara protocol version reported by the device.
                phone.ConnectToServer_Sahara((UInt32)Port, out Version, (int)mode, timeout);
                UpdateDebugWindow("Sahara protocol version supported by the device = " + Version);
                return true;
            }
            catch (Exception ex)
            {
                UpdateDebugWindow(ex.Message);
                return false;
            }
        }

        [QTMTest(Description = "Test will NOT connect to QPST and uses only QPHONEMS. It expects a port number, -1 (auto detect) is supported.")]
        [QTMParameter(ArgumentName = "mode", DefaultValue = "Download", Description = "Select from drop down",
            DisplayHint = DisplayHints.ENUM_LIST)]
        public bool QPHONEMS_SaharaOpenPortWithChipValidation(Int32 Port,
        SelectOption EnableValidation, UInt64 MsmIdReferenceVal, out ulong MSM_ID, out ulong Version,
        SaharaDownloadMode mode, UInt64 timeout)
        {
            // Both `out` values start at 0 so they are defined if the connect throws.
            Version = 0;
            MSM_ID = 0;
            UpdateDebugWindow("------------QPHONEMS_SaharaOpenPortWithChipValidation--------------");

            try
            {
                phone.SetLibraryMode(LibraryModeEnum.q2k);
                UpdateDebugWindow("Connecting to phone " + Port.ToString());
                // This overload also returns the chip's MSM ID, which the comparison below checks.
                phone.ConnectToServer_Sahara((UInt32)Port, out Version, out MSM_ID, (int)mode, timeout);
                UpdateDebugWindow("Sahara protocol version supported by the device = " + Version);
                UpdateDebugWindow("MSM ID = " + MSM_ID);
                // The check runs only when validation is `Yes`. For example, a reference of 100
                // against a reported ID of 200 returns `false`. The Sahara session opened above is
                // not closed here; `DisconnectFromServer_Sahara` closes it.
                if ((EnableValidation == SelectOption.Yes) && (MsmIdReferenceVal != MSM_ID))
                {
                    UpdateDebugWindow("Reference ID " + MsmIdReferenceVal + " is not matched with MSM_ID " + MSM_ID);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                UpdateDebugWindow(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// `true` selects the QMSL firehose source and `false` the EMMCDWL one, as logged. The
        /// `QPHONEMS_FireHoseOpenPort` description allows -1 auto detect only in QMSL mode, so this
        /// choice affects which ports that test accepts. There is no `try` here, so a library
        /// exception reaches the caller; otherwise the method always returns `true`.
        /// </summary>
        public bool QPHONEMS_SetEmmcLibMode(Boolean bIsQMSLLib)
        {
            UpdateDebugWindow("------------QPHONEMS_FireHoseOpenPort--------------");
            if (bIsQMSLLib)
            {
                UpdateDebugWindow("Lib Mode QMSL");
            }
            else
            {
                UpdateDebugWindow("Lib Mode EMMCDWL");
            }
            phone.QPHONEMS_SetFireHoseLibSrc(bIsQMSLLib);

            return true;
        }


        [QTMTest(Description = "Test will NOT connect to QPST and uses only QPHONEMS. It expects a port number, -1 (auto detect) is supported only in QMSL Lib mode.")]
        public bool QPHONEMS_FireHoseOpenPort(Int32 Port)
        {
            UpdateDebugWindow("------------QPHONEMS_FireHoseOpenPort--------------");

            try
            {
                // Forces q2k before opening the firehose connection, independent of `UseQpst`.
                phone.SetLibraryMode(LibraryModeEnum.q2k);
                UpdateDebugWindow("Connecting to phone " + Port.ToString());
                phone.ConnectToServer_FireHose((UInt32)Port);
                return true;
            }
            catch (Exception ex)
            {
                UpdateDebugWindow(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns the library's connection state directly. An exception is logged and reported as
        /// `false`, so "not connected" and "check failed" look the same to the caller.
        /// </summary>
        public bool IsPhoneConnected()
        {
            SwDownloadErrCode = 0;
            try
            {
                return phone.IsPhoneConnected();
            }
            catch (Exception ex)
            {
                Verify_Error_Type(true);
                UpdateDebugWindow(ex.Message);
                return false;
            }
        }

        [QTMTest(Description = "Test will connect to QPST or non QPST. It expects a port number, -1 is not supported.")]
        public bool ConnectToServer()
        {
            SwDownloadErrCode = 0;
            // Passed to `Verify_Error_Type` as `false` on the port-missing and not-connected
            // paths, while the exception path passes `true`.
            bool testError = false;
            int retryCount;
            string[] allPortNames;
            bool portFound;
            try
            {
                if ((int)bUseQpst == 0)
                {
                    phone.SetLibraryMode(LibraryModeEnum.q2k);
                }
                if (bUseQpst == SelectOption.Yes)
                {
                    phone.SetLibraryMode(LibraryModeEnum.QPST);
                }

                // Before connecting to phone, get all the ports in system, trying for 20 seconds (1000ms*20 times in the loop below)
                retryCount = 20;
                // Initial snapshot of the system's serial port names, rescanned inside the loop
                // only after a miss.
                allPortNames = System.IO.Ports.SerialPort.GetPortNames();
                portFound = false;
                // Each pass uses one retry, scans the current names for "COM" plus the port
                // number, and on a miss sleeps 1 s and rescans. For example, a port that appears
                // 3.5 s in is found on the fifth pass. After the twentieth miss the list is
                // refreshed once more but not scanned again before the loop exits.
                while (!portFound && retryCount > 0)
                {
                    retryCount--;
                    foreach (String aPortName in allPortNames)
                    {
                        if (aPortName.Equals("COM" + iPortNumber.ToString()))
                        {
                            portFound = true;
                            break;
                        }
                    }
                    if (!portFound)
                    {
                        UpdateDebugWindow("Did not find the intended port: " + iPortNumber.ToString() + " retrying .. ");
                        Thread.Sleep(1000);
                        allPortNames = System.IO.Ports.SerialPort.GetPortNames();
                    }
                }
                // The port never showed up, so no connect is attempted. The code is set to 1102
                // and `ErrorInfo` to "PortNotFound" for the caller.
                if (!portFound)
                {
                    SwDownloadErrCode = 1102;
                    Verify_Error_Type(testError);
                    UpdateDebugWindow("Target port: " + iPortNumber.ToString() + " was not found!");
                    ErrorInfo = "PortNotFound";
                    return false;
                }
                // Reached only once the COM port exists, so the connect is not tried against a
                // missing device node.
                phone.connectToServerAutoDetect((UInt32)iPortNumber, (UInt32)iComportTimeOut);

                // Verify if the phone is connected
                if (!VerifyPhoneConnect(20, 1000))
                {
                    // The connect call did not throw, but verification failed. The session is
                    // closed before returning, so a half-open connection is not left behind, and
                    // the code is set to 1103.
                    UpdateDebugWindow("Phone is not connected: " + iPortNumber.ToString());
                    SwDownloadErrCode = 1103;
                    Verify_Error_Type(testError);
                    phone.DisconnectServer();
                    ErrorInfo = "PhoneNotConnected";
                    return false;
                }
                UpdateDebugWindow("Phone is connected to : " + iPortNumber.ToString());
                return true;
            }
            catch (Exception ex)
            {
                Verify_Error_Type(true);
                UpdateDebugWindow(ex.Message);
                return false;
            }
        }

        [QTMTest(Description = "Test will work with QPST or PHONEMS")]
        public bool IdentifyDevicePort(string expectedPortInformation, out string portInfo)
        {
            // Set before validation so `portInfo` is empty on every failure path.
            portInfo = "";
            SwDownloadErrCode = 0;
            try
            {
                // The validation failures throw into this method's own `catch`, which does not
                // reset the code, so 1105 or 1106 survives for the caller.
                if (expectedPortInformation == null)
                {
                    SwDownloadErrCode = 1105;
                    throw new Exception("Expected port information can not be null");
                }

                if (expectedPortInformation.Length == 0)
                {
                    SwDownloadErrCode = 1106;
                    throw new Exception("No port information provided");
                }

                // Parses a comma list such as "3, 5,,7" into ports 3, 5 and 7. Empty pieces are
                // skipped, and `Convert.ToInt32` accepts surrounding spaces. A non-numeric piece
                // throws `FormatException`, which is caught and returns `false` with the code
                // still 0.
                string[] expectedPorts = expectedPortInformation.Split(',');
                List<int> ports = new List<int>();
                foreach (string expectedPort in expectedPorts)
                {
                    if (expectedPort.Length > 0)
                    {
                        ports.Add(Convert.ToInt32(expectedPort));
                    }
                }

                // now identify port
                foreach (int port in ports)
                {
                    // Overwrites the shared port field, so after the loop it holds the last port
                    // tried, which later connect tests will use.
                    iPortNumber = port;
                    if ((int)bUseQpst == 0)
                    {
                        phone.SetLibraryMode(LibraryModeEnum.q2k);
                    }
                    if (bUseQpst == SelectOption.Yes)
                    {
                        phone.SetLibraryMode(LibraryModeEnum.QPST);
                    }
                    // Ports are tried in list order, and the first one that verifies wins.
                    phone.connectToServerAutoDetect((UInt32)iPortNumber, (UInt32)iComportTimeOut);
                    // Verify if the phone is connected
                    if (!VerifyPhoneConnect(5, iComportTimeOut * 1000))
                    {
                        // This port did not verify, so its session is closed before the next port
                        // is tried.
                        phone.DisconnectServer();
                    }

                    else
                    {
                        UpdateDebugWindow("Phone is connected with port: " + port.ToString());
                        // This test only identifies the port, so the session is closed even on
                        // success, and a later connect test has to reconnect. The port is returned
                        // through `portInfo` and also stored in the global variable
                        // `CONNECTED_PORT_INFO`. A 300 ms pause follows before returning.
                        phone.DisconnectServer();
                        portInfo = port.ToString();
                        GlobalVariable.SetGlobalVariable("CONNECTED_PORT_INFO", portInfo);
                        System.Threading.Thread.Sleep(300);
                        return true;
                    }
                }
                // No listed port verified: returns `false` with `SwDownloadErrCode` 0 and
                // `portInfo` empty.
                return false;
            }
            catch (Exception ex)
            {
                Verify_Error_Type(false);
                UpdateDebugWindow(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Closes the Sahara session opened by the `QPHONEMS_SaharaOpenPort` tests. Like the other
        /// disconnect tests below, it resets the error code, returns `true` if the library call
        /// does not throw, and otherwise logs the error and returns `false`.
        /// </summary>
        public bool DisconnectFromServer_Sahara()
        {
            UpdateDebugWindow("------------DisConnect To Sahara Server--------------");
            SwDownloadErrCode = 0;
            try
            {
                phone.DisconnectServer_Sahara();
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
        /// Counterpart to `QPHONEMS_FireHoseOpenPort`.
        /// </summary>
        public bool DisconnectFromServer_FireHose()
        {
            UpdateDebugWindow("------------DisConnect To FireHose Server--------------");
            SwDownloadErrCode = 0;
            try
            {
                phone.DisconnectServer_FireHose();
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
        /// Closes the connection opened by `connectToServerAutoDetect` in `ConnectToServer` or
        /// `ConnectToPhone_Simple`.
        /// </summary>
        public bool DisconnectFromServer()
        {
            UpdateDebugWindow("------------DisConnect To Server--------------");
            SwDownloadErrCode = 0;
            try
            {
                UpdateDebugWindow("Attempting to disconnect from server");
                phone.DisconnectServer();
                UpdateDebugWindow("Successfully disconnected from server");
                return true;
            }
            catch (Exception ex)
            {
                Verify_Error_Type(true);
                UpdateDebugWindow(ex.Message);
            }
            UpdateDebugWindow("Failed to disonnect from server");
            return false;
        }

        /// <summary>
        /// Calls `DisconnectAllServers` rather than one protocol-specific disconnect.
        /// </summary>
        public bool DisconnectFromAllServers()
        {
            UpdateDebugWindow("------------DisConnect From All Servers--------------");
            SwDownloadErrCode = 0;
            try
            {
                phone.DisconnectAllServers();
                return true;
            }
            catch (Exception ex)
            {
                Verify_Error_Type(true);
                UpdateDebugWindow(ex.Message);
            }
            return false;
        }
        #endregion
        #region Download Methods
        [QTMTest(Description = "Test expects a QPST connection.")]
        public bool SB2MultiImageUpload()
        {
            SwDownloadErrCode = 0;
            bool testError = false;
            // Checked before the `try`, so this return skips the `finally` block, which would
            // otherwise dereference the null `phone`.
            if (phone == null)
            {
                UpdateDebugWindow("Failed to get the phone object");
                SwDownloadErrCode = 1109;
                Verify_Error_Type(testError);
                return false;
            }

            UpdateDebugWindow("------------------------SB2MultiImageUpload------------------------\r\n");
            try
            {
                // The upload needs an already open connection. If there is none, the code is set
                // to 1110 and all servers are disconnected before returning.
                if (phone.IsPhoneConnected() == false)
                {
                    UpdateDebugWindow("Phone is not connected correctly");
                    SwDownloadErrCode = 1110;
                    Verify_Error_Type(testError);
                    phone.DisconnectAllServers();
                    return false;
                }

                // Download progress messages are enabled only for the upload. A 500 ms pause
                // separates enabling them from starting the upload.
                phone.EnableSwDownloadMessagesCallback(true);
                System.Threading.Thread.Sleep(500);
                // Passes the file names from fields in their fixed positional order. The
                // `SelectOption` flags are cast to `byte` and the programmer ID to `int`. Success
                // means only that no exception was thrown.
                phone.UploadSB2MultiImage(swDirectoryName, sPartitionFileName, sDeviceBootLoader_FileName, sQFailSafeBootLoader_FileName, sOSBootLoader_FileName, sModem_FileName, sApps_FileName, sAppsBootLoader_FileName, sWinMobile_FileName, sDSP1FileName, sDSP2FileName, sMBR_FileName, sADSP_FileName,
                    (byte)bUseEmergDL, (byte)bOverridePrtnTable, (byte)bUseTrustedMode, sSPC, (byte)bClearErrorLog, sStorageFile, (byte)bOverrideModelCheck, (byte)bSkipReset, (byte)bUseCustomArmProg, (int)armprgID);
                phone.EnableSwDownloadMessagesCallback(false);
                UpdateDebugWindow("-------------------------------------------------------------------");
                return true;
            }
            catch (Exception ex)
            {
                // Marks the exception path, so `Verify_Error_Type` gets `true` here, unlike the
                // `false` passed on the earlier checks.
                testError = true;
                Verify_Error_Type(testError);
                UpdateDebugWindow(ex.Message);
                return false;
            }
            finally
            {
                // Turns the message callback off on every path once the `try` has been entered,
                // including failures before the explicit disable; on success it is disabled twice.
                phone.EnableSwDownloadMessagesCallback(false);
            }
        }
        #endregion
    }
}
