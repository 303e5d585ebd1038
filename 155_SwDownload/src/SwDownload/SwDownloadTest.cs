/*
 * Holds the state that the SwDownloadTest test class (tagged with QTMTestClass) keeps between test
 * steps: image file names, option selections, port and timing settings, running totals for
 * download throughput, and NV item parameters. It also fills error_code_message_map so that each
 * SwDownloadErrorCodes value it lists is paired with a readable failure message. The map has an
 * entry for a code only after Initialize_SwDownload_ErrorCode_Dictionary has run. Most fields
 * start at the language defaults (null, 0 or false). A few are set explicitly to empty strings so
 * they hold text before any test assigns them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net.Sockets;
using Microsoft.Win32;
using System.Management;

using RALNOZA.QTMDotNetKernelInterface;
using QC.QMSLPhone;

namespace SwDownload
{
    [QTMTestClass]
    public partial class SwDownloadTest
    {
        /// <summary>
        /// A const set to 10. Each use is replaced by the literal at compile time, so the value
        /// cannot be changed at run time.
        /// </summary>
        const int MAX_EMMC_USER_PARTITION_ENTRY = 10;
        /// <summary>
        /// A const set to 128. Like the constant above, each reader gets the literal value at
        /// compile time.
        /// </summary>
        const int MAX_META_BUILD_SEARCH_FILE_ENTRY = 128;

        /// <summary>
        /// Starts as null and stays null until a test assigns a phone object. Any member access on
        /// it before then raises NullReferenceException.
        /// </summary>
        private Phone phone = null;
        /// <summary>
        /// Static, unlike every other field here, so one value is shared by all instances of
        /// SwDownloadTest rather than kept per test object.
        /// </summary>
        private static DateTime startTime;

        /// <summary>
        /// Starts as null. Code reading it must handle null as well as an empty or filled message.
        /// </summary>
        private string errorInfo = null;
        private string swDirectoryName;
        /// <summary>
        /// The three fields from here on pair a SelectOption with the two measured doubles. The
        /// doubles start at 0 explicitly, which matches the default a double field would get
        /// anyway.
        /// </summary>
        private SelectOption calculateThroughput;
        private double swDownloadThroughput = 0;
        private double swDownloadTestTime = 0;

        /// <summary>
        /// sSwDownloadErrorInfo and sCallBackInfo start as null. iQMSLErrorCode starts at 0, so a 0
        /// value cannot tell "not yet set" apart from a stored code of 0.
        /// </summary>
        private string sSwDownloadErrorInfo = null;
        private string sCallBackInfo = null;
        private int iQMSLErrorCode = 0;

        /// <summary>
        /// Two file-name strings and a SelectOption. All stay null or default until assigned.
        /// </summary>
        private string sPartitionFileName;
        private string sCefsModemFileName;
        private SelectOption bUseDirectoryPathFromQMSCT;

        /// <summary>
        /// Image file names, one string per image. Each is null until assigned, so a path built
        /// from one before assignment has no file name in it.
        /// </summary>
        private string sDeviceBootLoader_FileName;
        private string sQFailSafeBootLoader_FileName;
        private string sOSBootLoader_FileName;
        private string sModem_FileName;
        private string sApps_FileName;
        private string sAppsBootLoader_FileName;
        private string sWinMobile_FileName;
        private string sDSP1FileName;
        private string sDSP2FileName;
        private string sMBR_FileName;
        private string sADSP_FileName;
        /// <summary>
        /// SelectOption switches mixed with string values such as sSPC and sStorageFile. The
        /// SelectOption fields hold the type's default value until a test sets them.
        /// </summary>
        private SelectOption bUseEmergDL;
        private SelectOption bOverridePrtnTable;
        private SelectOption bUseTrustedMode;
        private string sSPC;
        private SelectOption bClearErrorLog;
        private string sStorageFile;
        private SelectOption bOverrideModelCheck;
        private SelectOption bSkipReset;
        /// <summary>
        /// Stored as an ArmPrgID value rather than a string, unlike the neighbouring file-name
        /// fields.
        /// </summary>
        private ArmPrgID armprgID;
        private SelectOption bDoAutoRestoreBackup;
        private string sAutoRestoreBackupName;
        private SelectOption bUploadArmProg;
        private string sHexFileName;
        private SelectOption bUseCustomArmProg;
        private string sARMPRGFileName;
        private string sTrustZone;
        /// <summary>
        /// Three separate string fields declared in one statement. Each starts as null
        /// independently.
        /// </summary>
        private string sRofs1, sRofs2, sRofs3;
        private SelectOption bSkipGoToDownload;
        private string sLocalFile;
        /// <summary>
        /// Port and timing settings. As int fields they start at 0, so a value that was never
        /// configured reads as 0 rather than failing.
        /// </summary>
        private SelectOption bUseQpst;
        private int iPortNumber;
        private int iComportTimeOut;
        private int iSleepTimeToDOWNLOADmode;
        private int iSleepTimeToGOcommand;
        /// <summary>
        /// A second group of image and header file names. Each starts as null like the earlier
        /// group.
        /// </summary>
        private string sPriBootLoader_FileName;
        private string sQCSecBootLoader_FileName;
        private string sQCSecBootLoaderHeader_FileName;
        private string sOEMSecBootLoader_FileName;
        private string sOEMSecBootLoaderHeader_FileName;
        private string sModemFileHeader_FileName;
        private string sAppsFileHeader_FileName;
        private string sAppsBootLoaderFileHeader_FileName;

        /// <summary>
        /// These three start as empty strings rather than null. Concatenating, comparing or reading
        /// Length on them before any test assigns them therefore works without a
        /// NullReferenceException.
        /// </summary>
        private string swVersion = "";
        private string compileDate = "";
        private string skipFiles = "";

        /// <summary>
        /// A separate error-code store from iQMSLErrorCode. Both start at 0.
        /// </summary>
        private int iSwDownloadErrCode;
        /// <summary>
        /// Three strings that start as null, one each for the fastboot flash, erase and reboot
        /// steps.
        /// </summary>
        private string fastbootFlashRegular;
        private string fastbootEraseRegular;
        private string fastbootRebootRegular;

        /// <summary>
        /// Running totals for throughput. The byte total and the time total are long, so they can
        /// go past int's limit of 2,147,483,647. For example, 3,000,000,000 bytes fits in a long
        /// but would overflow an int. totalNumOfFiles stays an int.
        /// </summary>
        private int totalNumOfFiles;
        private long totalFilesSizeBytes;
        private long totalTimeSpentInMilliSecs;

        /// <summary>
        /// Parameters for an NV item operation: an ID, input and output text, a type string, a byte
        /// count, a sync flag and a timeout. nvEfsSync starts as false and efsSyncTimeout starts as
        /// 0.
        /// </summary>
        private int nvID;
        private string nvInputValue;
        private string nvType;
        private string nvOutputValue;
        private int nvNumBytes;
        private bool nvEfsSync;
        private int efsSyncTimeout;

        /// <summary>
        /// Starts as an empty string rather than null, so checks on it work before it is assigned.
        /// </summary>
        private string rawprogramfile = "";

        /// <summary>
        /// Called to match SwDownloadErrorCodes with the corresponding error code message
        /// </summary>
        private void Initialize_SwDownload_ErrorCode_Dictionary()
        {
            // Matching error codes with the corresponding error message string

			error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_CONNECT_PHONE_ConnectToPhone_Simple, "Failed to connect phone in the ConnectToPhone_Simple Test");
            // Each Add call pairs one error code with one message. If error_code_message_map is a
            // Dictionary, Add raises an exception when the key is already present. A repeated code
            // in this list, or running the method a second time on the same filled map, would then
            // stop the initialisation.
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_PHONE_NOT_CONNECTED_IsPhoneConnected, "Failed, phone not connected in the IsPhoneConnected Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_PORT_NOT_FOUND_ConnectToServer, "Failed, port not found in the ConnectToServer Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_PHONE_NOT_CONNECTED_ConnectToServer, "Failed, phone not connected in the ConnectToServer Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_CONNECT_TO_SERVER, "Failed, connect to server in the ConnectToServer Test");
            // Two separate codes for port lookup: one for port info that is null and one for no
            // port information. A caller picks the matching code so the message tells the two
            // cases apart.
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_PORT_INFO_IS_NULL, "Failed, port info is null in the IdentifyDevicePort Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_NO_PORT_INFORMATION, "Failed, no port information in the IdentifyDevicePort Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_UNABLE_TO_DISCONNECT_SERVER, "Failed, to disconnected from server in DisconnectFromServer Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_UNABLE_TO_DISCONNECT_SERVERS, "Failed, to disconnected from all servers in the DisconnectFromServers Test");
            // Several codes share the wording "to get phone object". They differ only in the test
            // name inside the message, so each failure still points to its own test.
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_SB2MultiImageUpload, "Failed, to get phone object in the SB2MultiImageUpload Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_PHONE_NOT_CONNECTED_CORRECTLY, "Failed, to correctly connect the phone in the SB2MultiImageUpload Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_UploadSB1BootLoader, "Failed, to get phone object in the QPHONEMS_UploadSB1BootLoader Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_UploadSB1MultiImage, "Failed, to get phone object in the QPHONEMS_UploadSB1MultiImage Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_UploadSB2MultiImage, "Failed, to get phone object in the QPHONEMS_UploadSB2MultiImage Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_SwitchToDownloadMode, "Failed, to get phone object in the QPHONEMS_SwitchToDownloadMode Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_SwitchToDownloadMode_NopValidationOptional, "Failed, to get phone object in the QPHONEMS_SwitchToDownloadMode_NopValidationOptional Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_DLoad_SendNop, "Failed, to get phone object in the QPHONEMS_DLoad_SendNop Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_DLoad_SendNop_WithRetries, "Failed, to get phone object in the QPHONEMS_DLoad_SendNop_WithRetries Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_UploadEmmcUserParitionImage, "Failed, to get phone object in the QPHONEMS_UploadEmmcUserParitionImage Test");
            // Codes for a missing build directory, partition image file or armprg file. All three
            // name the same upload test, and the message text says which file or folder was
            // absent.
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_BUILD_DIRECTORY_DOES_NOT_EXIST, "Failed, to find the build directory in the QPHONEMS_UploadEmmcUserParitionImage Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_PARTITION_IMAGE_FILE_DOES_NOT_EXIST, "Failed, to find the Partition image file in the QPHONEMS_UploadEmmcUserParitionImage Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_ARMPRG_FILE_DOES_NOT_EXIST, "Failed, to find the armprg file in the QPHONEMS_UploadEmmcUserParitionImage Test");
            // Codes for NV and QCN steps. Lookup failures, such as a missing definition or QCN
            // file, are kept apart from transfer failures to or from the mobile.
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_UNABLE_TO_SET_TARGET_MULTISIM, "Failed, to set the target multisim in the QPHONEMS_NV_SetTargetSupportMultiSIM Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_UNABLE_TO_SET_CURRENT_SUBSCRIPTION_INDEX, "Failed, to set current subscription index in the QPHONEMS_NV_SetCurrentSubscriptionIndex Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_UNABLE_TO_FIND_NV_DEFINITION_FILE, "Failed, to find the NV def file in the QPHONEMS_DownloadQcnFileFromPhone Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_NV_LOAD_FROM_MOBILE, "Failed, to NV load from mobile in the QPHONEMS_DownloadQcnFileFromPhone Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_QCN_FILE_NOT_FOUND, "Failed, to find the QCN file in the QPHONEMS_UploadQcnFileToPhone Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_NV_WRITE_TO_MOBILE, "Failed, to write NV to mobile in the QPHONEMS_UploadQcnFileToPhone Test");
            // Version and compile-date failures have their own codes, although both messages name
            // the same DisplayVersion test.
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_PHONE_VERSION, "Failed, to get phone version in the DisplayVersion Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_COMPILE_DATE, "Failed, to get the compile date in the DisplayVersion Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_UPLOAD_HEX_FILE, "Failed, to upload the Hex File in the UploadHexFile Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_DOWNLOAD_CEFS_FILE, "Failed, to download the CEFS file in the DownloadCEFSFile Test");
            // Three reset codes: the generic reset test, the StrmDownload reset and the Dload
            // reset.
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_RESET, "Failed, Reset Test");
			error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_STRMDOWNLOAD_RESET, "Failed, QPHONEMS_StrmDownload_Reset Test");
			error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_DLOAD_RESET, "Failed, QPHONEMS_Dload_Reset");
            // The port-check codes separate a port that was not found from a port number that is
            // not greater than zero.
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_SET_TOKEN, "Failed, QPHONEMS_SetFactoryToken Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_FIND_PORT, "Failed, to find port in the CheckIfPortExists Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_PORT_NOT_GREATER_THAN_ZERO, "Falied, port number not greater than zero in the CheckIfPortExists Test");
            // Fastboot codes come in sets per test: a wrong token, a missing tool directory and,
            // for some tests, a failed command. The test name is part of each code, so the same
            // kind of failure in different tests gets a different key.
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_INCORRECT_TOKEN_PROVIDED_UploadAPImageUsingFastboot, "Failed, the check for correct token in the UploadAPImageUsingFastboot Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_NO_FASTBOOT_TOOL_DIRECTORY_UploadAPImageUsingFastboot, "Failed, the check for the Fastboot tool directory in the UploadAPImageUsingFastboot Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_NO_APIMAGE_TOOL_DIRECTORY_UploadAPImageUsingFastboot, "Failed, the check for the AP Image tool directory in the UploadAPImageUsingFastboot Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_EMPTY_COMMA_DELIMITED_FILE_UploadAPImageUsingFastboot, "Failed, to get the comma delimited file in the UploadAPImageUsingFastboot Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_GET_FILE_NAMES, "Failed, to get the file names in the UploadAPImageUsingFastboot Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_PROGRAM_COMMAND_UploadAPImageUsingFastboot, "Failed, to program command in the UploadAPImageUsingFastboot Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_INCORRECT_TOKEN_PROVIDED_ExecuteFastbootFlashCommand, "Failed, the check for the correct token in the ExecuteFastbootFlashCommand Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_NO_FASTBOOT_TOOL_DIRECTORY_ExecuteFastbootFlashCommand, "Failed, the check for the Fastboot tool directory in the ExecuteFastbootFlashCommand Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_INCORRECT_TOKEN_PROVIDED_ExecuteFastbootRebootCommand, "Failed, the check for the correct token in the ExecuteFastbootRebootCommand Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_NO_FASTBOOT_TOOL_DIRECTORY_ExecuteFastbootRebootCommand, "Failed, the check for the Fastboot tool directory in the ExecuteFastbootRebootCommand Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_DEVICE_NOT_IN_FASTBOOT, "Failed, device not in fastboot in the IsDeviceInFastboot Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_INCORRECT_TOKEN_PROVIDED_FastbootRawCommand, "Failed, the check for correct token in the FastbootRawCommand Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_NO_FASTBOOT_TOOL_DIRECTORY_FastbootRawCommand, "Failed, the check for the Fastboot tool directory in the FastbootRawCommand Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_INCORRECT_TOKEN_PROVIDED_FastbootEraseCommand, "Failed, the check for correct token in the FastbootEraseCommand Test");
            // The erase test also has a code for a wrong partition name, in addition to its token,
            // directory and command codes.
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_INCORRECT_PARTITION_NAME_PROVIDED, "Failed, incorrect parition name provided in the FastbootEraseCommand Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_NO_FASTBOOT_TOOL_DIRECTORY_FastbootEraseCommand, "Failed, the check for the Fastboot tool directory in the FastbootEraseCommand Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_PROGRAM_COMMAND_FastbootEraseCommand, "Failed, to program command in the FastbootEraseCommand Test");
            // Four timeout codes. They separate closing from killing the process, and
            // ExecuteCommand from ExecuteCommand_StandardOut. That gives one key per combination.
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TIMEDOUT_CLOSING_THE_PROCESS_ExecuteCommand_StandardOut, "Timedout , closing the process in ExecuteCommand_StandardOut");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TIMEDOUT_KILL_THE_PROCESS_ExecuteCommand_StandardOut, "Timedout , killing the process in ExecuteCommand_StandardOut");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TIMEDOUT_CLOSING_THE_PROCESS_ExecuteCommand, "Timedout, closing the process in ExecuteCommand");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TIMEDOUT_KILL_THE_PROCESS_ExecuteCommand, "Timedout, killing the process in ExecuteCommand");
            // File and directory codes. The CEFS modem file and the CEFS partition file each have
            // their own code, apart from the general directory check.
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_FIND_FILE, "Fialed, to find file in the FastBootThroughput");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_DIRECTORY_DOES_NOT_EXISTS, "Failed,Directory does not exists in UploadCEFSFile");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_FIND_CEFS_MODEM_FILE, "Failed, to find the CEFS Modem file in the UploadCEFSFile");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_FIND_CEFS_PARTITION_FILE, "Failed, to find the CEFS Partition file in the UploadCEFSFile");
            // One code per named step, each with a short "Failed, <test> Test" message: the two
            // delay steps, factory image download, test-run update and QMSL logging.
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_DELAY_BASED_ON_PORT, "Failed, DelayBasedOnPort Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_DELAY_BASED_ON_PANEL, "Failed, DelayBasedOnPanel Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_FACTORY_IMAGE_DOWNLOAD, "Failed, FactoryImageDownload Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_UPDATE_TEST_RUN_PROCESS, "Failed, UpdateTestRunProcess Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_QMSL_LOGGIN, "Failed, EnableQMSLLogging Test");
            // The final codes cover the SPC step, NV backup to QCN, the device status check and
            // setting up stream download retries. Each again has a single entry.
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_SEND_DEFAULT_SPC, "Failed, to send the SPC code in the QPHONEMS_SendDefaultSPC Test");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_BACKUPNVFROMMOBILETOQCN, "Failed, the VerifyPhoneConnect test within the QPHONEMS_BackupNVFromMobileToQCN");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_CHECKDEVICESTATUS, "Failed, the CheckDeviceStatus");
            error_code_message_map.Add(SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_SETUP_STRMDL_RETRIES, "Failed, QPHONEMS_SetupStrmDlRetries Test");
        }
    }
}
