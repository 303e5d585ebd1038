/*
 * Sets up the software-download test object and turns failures into log text, and declares the
 * values the test framework passes in and reads back. The constructor takes the object returned by
 * Phone.PhoneInstance and calls Initialize_SwDownload_ErrorCode_Dictionary. It then subscribes to
 * the phone's download and NV events, and both feed the same UpdateWindowForCallBacks sink.
 * Verify_Error_Type reads QMSL's last error text first; only when that is empty does it fall back
 * to the stored numeric SwDownloadErrCode, turning it into a name through DisplayInfoOnErrorCodes
 * and a message through error_code_message_map. The QTMParameter properties bind test inputs and
 * outputs to private backing fields, matched to tests by the names in each TestList.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernelInterface;

namespace SwDownload
{
    public partial class SwDownloadTest
    {
        #region private variables
        /// <summary>
        /// A separate Utilities instance is created for each SwDownloadTest object, as a field
        /// initializer before the constructor body runs.
        /// </summary>
        ServiceProgramming.Utilities util = new ServiceProgramming.Utilities();
        Queue<string> callBackCache = new Queue<string>();

        #region Immidiate Response Event
        /// <summary>
        /// Starts unsignaled, so a WaitOne on it blocks until some code calls Set; being an
        /// AutoResetEvent, each Set releases one waiter and then resets by itself.
        /// </summary>
        private AutoResetEvent m_ADBEvent = new AutoResetEvent(false);
        /// <summary>
        /// Starts as an empty string rather than null, so reading Length or concatenating onto it
        /// works before any fastboot output has been stored.
        /// </summary>
        private String fastbootOutput = "";

        #endregion

        /// <summary>
        /// Maps a download error code to a longer message; Verify_Error_Type only reads it after a
        /// ContainsKey check, so a code with no entry logs just its name and no message.
        /// </summary>
        Dictionary<SwDownloadErrorCodes, String> error_code_message_map = new Dictionary<SwDownloadErrorCodes, String>();
        #endregion
        /// <summary>
        /// The order inside matters: phone must be assigned before the event subscriptions
        /// dereference it, and the message map is filled before any event or error report can run.
        /// </summary>
        public SwDownloadTest()
        {
            // Every event subscription below is made on this object, so the handlers fire for
            // events raised by whatever Phone.PhoneInstance returned at construction time.
            phone = Phone.PhoneInstance;
            // Fills error_code_message_map here, so Verify_Error_Type can look up messages from
            // the first test onward.
            Initialize_SwDownload_ErrorCode_Dictionary();

            // Each constructed SwDownloadTest adds its own handler with +=, so constructing
            // several instances against the same phone object adds several subscriptions.
            phone.OnSwDownloadEvent += new Phone.SwDownloadEventHandler(phone_OnSwDownloadEvent);
            phone.OnNvEvent += new Phone.NvEventHandler(phone_OnNvEvent);
        }
       
        /// <summary>
        /// NV events and download events go to the same sink, so their messages appear in one
        /// stream in the order the phone raises them; the handler runs on whichever thread raises
        /// the event.
        /// </summary>
        private void phone_OnNvEvent(object sender, string information)
        {
            UpdateWindowForCallBacks(information);
        }

        /// <summary>
        /// Passes download progress and status text unchanged to UpdateWindowForCallBacks, the same
        /// path phone_OnNvEvent uses.
        /// </summary>
        private void phone_OnSwDownloadEvent(object sender, string information)
        {
            UpdateWindowForCallBacks(information);
        }

        #region Function to display information on Error Codes
        /// <summary>
        /// Turns an error code into printable text, which for almost every listed case is the enum
        /// member's own name; codes with no case return an empty string. The local variable
        /// ErrorInfo hides the ErrorInfo property of the same name inside this method, so these
        /// assignments never touch the errorInfo backing field.
        /// </summary>
        private String DisplayInfoOnErrorCodes(SwDownloadErrorCodes errorCode)
        {
            //Function to return information on Error Codes
            //Just update the below swich case if any thing is added or modified in QMSLError.h

            String ErrorInfo = "";

            // Verify_Error_Type casts a plain int to SwDownloadErrorCodes, and C# accepts any int
            // in such a cast, so a value with no matching member lands in default and produces an
            // empty name.
            switch (errorCode)
            {
                // Connection and port failures come first, then the cases for failing to obtain
                // the phone object inside the various upload and download-mode calls.
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_CONNECT_PHONE_ConnectToPhone_Simple:
                    ErrorInfo = "SWDOWNLOAD_FAIL_TO_CONNECT_PHONE_ConnectToPhone_Simple";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_PHONE_NOT_CONNECTED_IsPhoneConnected:
                    ErrorInfo = "SWDOWNLOAD_FAIL_PHONE_NOT_CONNECTED_IsPhoneConnected";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_PORT_NOT_FOUND_ConnectToServer:
                    ErrorInfo = "SWDOWNLOAD_FAIL_PORT_NOT_FOUND_ConnectToServer";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_PHONE_NOT_CONNECTED_ConnectToServer:
                    ErrorInfo = "SWDOWNLOAD_FAIL_PHONE_NOT_CONNECTED_ConnectToServer";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_CONNECT_TO_SERVER:
                    ErrorInfo = "SWDOWNLOAD_FAIL_CONNECT_TO_SERVER";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_PORT_INFO_IS_NULL:
                    ErrorInfo = "SWDOWNLOAD_FAIL_PORT_INFO_IS_NULL";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_NO_PORT_INFORMATION:
                    ErrorInfo = "SWDOWNLOAD_FAIL_NO_PORT_INFORMATION";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_UNABLE_TO_DISCONNECT_SERVER:
                    ErrorInfo = "SWDOWNLOAD_FAIL_UNABLE_TO_DISCONNECT_SERVER";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_UNABLE_TO_DISCONNECT_SERVERS:
                    ErrorInfo = "SWDOWNLOAD_FAIL_UNABLE_TO_DISCONNECT_SERVERS";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_SB2MultiImageUpload:
                    ErrorInfo = "SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_SB2MultiImageUpload";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_PHONE_NOT_CONNECTED_CORRECTLY:
                    ErrorInfo = "SWDOWNLOAD_FAIL_PHONE_NOT_CONNECTED_CORRECTLY";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_UploadSB1BootLoader:
                    ErrorInfo = "SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_UploadSB1BootLoader";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_UploadSB1MultiImage:
                    ErrorInfo = "SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_UploadSB1MultiImage";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_UploadSB2MultiImage:
                    ErrorInfo = "SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_UploadSB2MultiImage";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_SwitchToDownloadMode:
                    ErrorInfo = "SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_SwitchToDownloadMode";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_SwitchToDownloadMode_NopValidationOptional:
                    ErrorInfo = "SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_SwitchToDownloadMode_NopValidationOptional";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_DLoad_SendNop:
                    ErrorInfo = "SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_DLoad_SendNop";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_DLoad_SendNop_WithRetries:
                    ErrorInfo = "SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_DLoad_SendNop_WithRetries";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_UploadEmmcUserParitionImage:
                    ErrorInfo = "SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_UploadEmmcUserParitionImage";
                    break;
                // File and directory checks for build, partition image and ARMPRG inputs, followed
                // by the multi-SIM, subscription and NV backup or restore failures.
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_BUILD_DIRECTORY_DOES_NOT_EXIST:
                    ErrorInfo = "SWDOWNLOAD_FAIL_BUILD_DIRECTORY_DOES_NOT_EXIST";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_PARTITION_IMAGE_FILE_DOES_NOT_EXIST:
                    ErrorInfo = "SWDOWNLOAD_FAIL_PARTITION_IMAGE_FILE_DOES_NOT_EXIST";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_ARMPRG_FILE_DOES_NOT_EXIST:
                    ErrorInfo = "SWDOWNLOAD_FAIL_ARMPRG_FILE_DOES_NOT_EXIST";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_UNABLE_TO_SET_TARGET_MULTISIM:
                    ErrorInfo = "SWDOWNLOAD_FAIL_UNABLE_TO_SET_TARGET_MULTISIM";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_UNABLE_TO_SET_CURRENT_SUBSCRIPTION_INDEX:
                    ErrorInfo = "SWDOWNLOAD_FAIL_UNABLE_TO_SET_CURRENT_SUBSCRIPTION_INDEX";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_UNABLE_TO_FIND_NV_DEFINITION_FILE:
                    ErrorInfo = "SWDOWNLOAD_FAIL_UNABLE_TO_FIND_NV_DEFINITION_FILE";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_NV_LOAD_FROM_MOBILE:
                    ErrorInfo = "SWDOWNLOAD_FAIL_NV_LOAD_FROM_MOBILE";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_QCN_FILE_NOT_FOUND:
                    ErrorInfo = "SWDOWNLOAD_FAIL_QCN_FILE_NOT_FOUND";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_NV_WRITE_TO_MOBILE:
                    ErrorInfo = "SWDOWNLOAD_FAIL_NV_WRITE_TO_MOBILE";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_PHONE_VERSION:
                    ErrorInfo = "SWDOWNLOAD_FAIL_PHONE_VERSION";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_COMPILE_DATE:
                    ErrorInfo = "SWDOWNLOAD_FAIL_COMPILE_DATE";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_UPLOAD_HEX_FILE:
                    ErrorInfo = "SWDOWNLOAD_FAIL_UPLOAD_HEX_FILE";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_DOWNLOAD_CEFS_FILE:
                    ErrorInfo = "SWDOWNLOAD_FAIL_DOWNLOAD_CEFS_FILE";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_RESET:
                    ErrorInfo = "SWDOWNLOAD_FAIL_RESET";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_STRMDOWNLOAD_RESET:
                    ErrorInfo = "SWDOWNLOAD_FAIL_STRMDOWNLOAD_RESET";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_DLOAD_RESET:
                    ErrorInfo = "SWDOWNLOAD_FAIL_DLOAD_RESET";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_SET_TOKEN:
                    ErrorInfo = "SWDOWNLOAD_FAIL_TO_SET_TOKEN";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_FIND_PORT:
                    ErrorInfo = "SWDOWNLOAD_FAIL_TO_FIND_PORT";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_PORT_NOT_GREATER_THAN_ZERO:
                    ErrorInfo = "SWDOWNLOAD_FAIL_PORT_NOT_GREATER_THAN_ZERO";
                    break;
                // Fastboot-related failures follow, one token case and one tool-directory case for
                // each fastboot operation that has them.
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_INCORRECT_TOKEN_PROVIDED_UploadAPImageUsingFastboot:
                    ErrorInfo = "SWDOWNLOAD_FAIL_INCORRECT_TOKEN_PROVIDED_UploadAPImageUsingFastboot";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_NO_FASTBOOT_TOOL_DIRECTORY_UploadAPImageUsingFastboot:
                    ErrorInfo = "SWDOWNLOAD_FAIL_NO_FASTBOOT_TOOL_DIRECTORY_UploadAPImageUsingFastboot";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_NO_APIMAGE_TOOL_DIRECTORY_UploadAPImageUsingFastboot:
                    ErrorInfo = "SWDOWNLOAD_FAIL_NO_APIMAGE_TOOL_DIRECTORY_UploadAPImageUsingFastboot";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_EMPTY_COMMA_DELIMITED_FILE_UploadAPImageUsingFastboot:
                    ErrorInfo = "SWDOWNLOAD_FAIL_EMPTY_COMMA_DELIMITED_FILE_UploadAPImageUsingFastboot";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_GET_FILE_NAMES:
                    ErrorInfo = "SWDOWNLOAD_FAIL_TO_GET_FILE_NAMES";
                    break;
                // This case returns "SWDOWNLOAD_FAIL_TO_PROGRAM_COMMAND1" rather than its member
                // name, so logs show that text for this code.
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_PROGRAM_COMMAND_UploadAPImageUsingFastboot:
                    ErrorInfo = "SWDOWNLOAD_FAIL_TO_PROGRAM_COMMAND1";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_INCORRECT_TOKEN_PROVIDED_ExecuteFastbootFlashCommand:
                    ErrorInfo = "SWDOWNLOAD_FAIL_INCORRECT_TOKEN_PROVIDED_ExecuteFastbootFlashCommand";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_NO_FASTBOOT_TOOL_DIRECTORY_ExecuteFastbootFlashCommand:
                    ErrorInfo = "SWDOWNLOAD_FAIL_NO_FASTBOOT_TOOL_DIRECTORY_ExecuteFastbootFlashCommand";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_INCORRECT_TOKEN_PROVIDED_ExecuteFastbootRebootCommand:
                    ErrorInfo = "SWDOWNLOAD_FAIL_INCORRECT_TOKEN_PROVIDED_ExecuteFastbootRebootCommand";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_NO_FASTBOOT_TOOL_DIRECTORY_ExecuteFastbootRebootCommand:
                    ErrorInfo = "SWDOWNLOAD_FAIL_NO_FASTBOOT_TOOL_DIRECTORY_ExecuteFastbootRebootCommand";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_DEVICE_NOT_IN_FASTBOOT:
                    ErrorInfo = "SWDOWNLOAD_FAIL_DEVICE_NOT_IN_FASTBOOT";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_INCORRECT_TOKEN_PROVIDED_FastbootRawCommand:
                    ErrorInfo = "SWDOWNLOAD_FAIL_INCORRECT_TOKEN_PROVIDED_FastbootRawCommand";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_NO_FASTBOOT_TOOL_DIRECTORY_FastbootRawCommand:
                    ErrorInfo = "SWDOWNLOAD_FAIL_NO_FASTBOOT_TOOL_DIRECTORY_FastbootRawCommand";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_INCORRECT_TOKEN_PROVIDED_FastbootEraseCommand:
                    ErrorInfo = "SWDOWNLOAD_FAIL_INCORRECT_TOKEN_PROVIDED_FastbootEraseCommand";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_INCORRECT_PARTITION_NAME_PROVIDED:
                    ErrorInfo = "SWDOWNLOAD_FAIL_INCORRECT_PARTITION_NAME_PROVIDED";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_NO_FASTBOOT_TOOL_DIRECTORY_FastbootEraseCommand:
                    ErrorInfo = "SWDOWNLOAD_FAIL_NO_FASTBOOT_TOOL_DIRECTORY_FastbootEraseCommand";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_PROGRAM_COMMAND_FastbootEraseCommand:
                    ErrorInfo = "SWDOWNLOAD_FAIL_TO_PROGRAM_COMMAND_FastbootEraseCommand";
                    break;
                // Process-timeout cases, split by whether closing or killing the process timed
                // out, and by whether standard output was being captured.
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TIMEDOUT_CLOSING_THE_PROCESS_ExecuteCommand_StandardOut:
                    ErrorInfo = "SWDOWNLOAD_FAIL_TIMEDOUT_CLOSING_THE_PROCESS_ExecuteCommand_StandardOut";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TIMEDOUT_KILL_THE_PROCESS_ExecuteCommand_StandardOut:
                    ErrorInfo = "SWDOWNLOAD_FAIL_TIMEDOUT_KILL_THE_PROCESS_ExecuteCommand_StandardOut";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TIMEDOUT_CLOSING_THE_PROCESS_ExecuteCommand:
                    ErrorInfo = "SWDOWNLOAD_FAIL_TIMEDOUT_CLOSING_THE_PROCESS_ExecuteCommand";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TIMEDOUT_KILL_THE_PROCESS_ExecuteCommand:
                    ErrorInfo = "SWDOWNLOAD_FAIL_TIMEDOUT_KILL_THE_PROCESS_ExecuteCommand";
                    break;

                // File and directory lookup failures, including the two CEFS inputs named by
                // CefsModemFileName and PartitionFileName.
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_FIND_FILE:
                    ErrorInfo = "SWDOWNLOAD_FAIL_TO_FIND_FILE";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_DIRECTORY_DOES_NOT_EXISTS:
                    ErrorInfo = "SWDOWNLOAD_FAIL_DIRECTORY_DOES_NOT_EXISTS";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_FIND_CEFS_MODEM_FILE:
                    ErrorInfo = "SWDOWNLOAD_FAIL_TO_FIND_CEFS_MODEM_FILE";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_TO_FIND_CEFS_PARTITION_FILE:
                    ErrorInfo = "SWDOWNLOAD_FAIL_TO_FIND_CEFS_PARTITION_FILE";
                    break;

                // Delay, factory image, test-run, logging and SPC failures; each returns its own
                // member name like the cases above.
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_DELAY_BASED_ON_PORT:
                    ErrorInfo = "SWDOWNLOAD_FAIL_DELAY_BASED_ON_PORT";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_DELAY_BASED_ON_PANEL:
                    ErrorInfo = "SWDOWNLOAD_FAIL_DELAY_BASED_ON_PANEL";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_FACTORY_IMAGE_DOWNLOAD:
                    ErrorInfo = "SWDOWNLOAD_FAIL_FACTORY_IMAGE_DOWNLOAD";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_UPDATE_TEST_RUN_PROCESS:
                    ErrorInfo = "SWDOWNLOAD_FAIL_UPDATE_TEST_RUN_PROCESS";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_QMSL_LOGGIN:
                    ErrorInfo = "SWDOWNLOAD_FAIL_QMSL_LOGGIN";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_SEND_DEFAULT_SPC:
                    ErrorInfo = "SWDOWNLOAD_FAIL_SEND_DEFAULT_SPC";
                    break;
                //New SW Download ErrorCodes
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_BACKUPNVFROMMOBILETOQCN:
                    ErrorInfo = "SWDOWNLOAD_FAIL_BACKUPNVFROMMOBILETOQCN";
                    break;
                case SwDownloadErrorCodes.SWDOWNLOAD_FAIL_CHECKDEVICESTATUS:
                    ErrorInfo = "SWDOWNLOAD_FAIL_CHECKDEVICESTATUS";
                    break;
                // Leaves ErrorInfo as the empty string it was set to, so an unknown code adds
                // nothing after "Error<n> " in the debug log.
                default:
                    break;
            }

            // Never returns null: every path either assigns a literal or keeps the initial empty
            // string.
            return ErrorInfo;

        }
        #endregion

        /// <summary>
        /// Reports why the last download step failed. QMSL's own error text wins; when it is empty,
        /// a nonzero SwDownloadErrCode is logged as its number and name, plus the mapped message
        /// when one exists. When the flag is true, the QMSL text is also copied into the
        /// SwDownloadErrorInfo output.
        /// </summary>
        private void Verify_Error_Type(bool swdl_info_flag)
        {
            String error_info = "";
            // error_info starts empty so that, if the call writes nothing, the Length test below
            // sees zero and the stored numeric code is used instead.
            phone.GetLastSoftwareDownloadErrorInfo(ref error_info);

            // When QMSL text exists, the numeric SwDownloadErrCode is not logged at all, even if
            // it is nonzero.
            if (error_info.Length > 0)
            {
                UpdateDebugWindow("QMSL LastSoftwareDownloadErrorInfo: " + error_info);
                // With the flag false, SwDownloadErrorInfo keeps whatever value it already held;
                // only the debug window gets the text.
                if (swdl_info_flag)
                    SwDownloadErrorInfo = error_info;
            }
            else
            {
                // Zero is treated as no recorded error, so nothing is logged when both the QMSL
                // text and the code are empty.
                if (SwDownloadErrCode != 0)
                {
                    // There is no space between "Error" and the number: if SwDownloadErrCode were
                    // 7 and 7 matched no case, the line would read "Error7 " with an empty name
                    // after it.
                    UpdateDebugWindow("Error" + SwDownloadErrCode + " " + DisplayInfoOnErrorCodes((SwDownloadErrorCodes) SwDownloadErrCode));
                    String info = "";

                    // The guard avoids the KeyNotFoundException that the Dictionary indexer throws
                    // for a missing key; codes without a message simply skip this extra line.
                    if (error_code_message_map.ContainsKey((SwDownloadErrorCodes)SwDownloadErrCode))
                    {
                        info = error_code_message_map[(SwDownloadErrorCodes)SwDownloadErrCode];
                        // The leading newline puts the longer message on its own line, under the
                        // "Error<n> name" line logged above.
                        UpdateDebugWindow("\n" + info);
                    }
                }
            }
        }

        #region Output Parameters for ConnectToServer
        /// <summary>
        /// Output for ConnectToServer, backed by errorInfo; unlike most outputs here it has an
        /// empty Description. NumberOfElements = 1 marks a single value, not an array.
        /// </summary>
        [QTMParameter(ParameterIOType.Output, TestList = "ConnectToServer", Description = "", DefaultValue = "", NumberOfElements = 1)]
        public String ErrorInfo
        {
            get { return errorInfo; }
            set { errorInfo = value; }
        }
        #endregion

        #region Input Parameters for SB2MultiImageUpload,UploadHexFile, QPHONEMS_UploadSB2MultiImage
        /// <summary>
        /// Setter only: the framework can push a value, but nothing can read it back through the
        /// property, so other code reads swDirectoryName directly. The escaped default "C:\\Test\\"
        /// is the path C:\Test\ with a trailing backslash.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "SB2MultiImageUpload,UploadHexFile, QPHONEMS_UploadSB2MultiImage", DefaultValue = "C:\\Test\\", Description = "Directory that contains the image files", NumberOfElements = 1)]
        public String SwDirectoryName
        {
            set { swDirectoryName = value; }
        }
        #endregion


        #region Input Parameters for QPHONEMS_UploadSB2MultiImage,QPHONEMS_UploadSB1MultiImage
        /// <summary>
        /// Stored into calculateThroughput as a SelectOption defaulting to "No"; it is listed for
        /// both the SB1 and the SB2 multi-image uploads.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "QPHONEMS_UploadSB2MultiImage,QPHONEMS_UploadSB1MultiImage", DefaultValue = "No", Description = "Should calculate throughput or not", NumberOfElements = 1)]
        public SelectOption CalculateThroughput
        {
            set { calculateThroughput = value; }
        }
        #endregion

        #region Output Parameters for QPHONEMS_UploadSB2MultiImage,QPHONEMS_UploadSB1MultiImage
        /// <summary>
        /// Output properties have getters so the framework can read them after the test; this one
        /// returns whatever has been stored in swDownloadThroughput, as a double.
        /// </summary>
        [QTMParameter(ParameterIOType.Output, TestList = "QPHONEMS_UploadSB2MultiImage,QPHONEMS_UploadSB1MultiImage", DefaultValue = "", Description = "Throughput of all .mbn files KB/Secs", NumberOfElements = 1)]
        public double SwDownloadThroughput
        {
            get { return swDownloadThroughput; }
            set { swDownloadThroughput = value; }
        }

        /// <summary>
        /// Like the throughput output, this is a double listed for the SB1 and SB2 multi-image
        /// tests, read from swDownloadTestTime.
        /// </summary>
        [QTMParameter(ParameterIOType.Output, TestList = "QPHONEMS_UploadSB2MultiImage,QPHONEMS_UploadSB1MultiImage", DefaultValue = "", Description = "Total downloadtime in seconds", NumberOfElements = 1)]
        public double SwDownloadTestTime
        {
            get { return swDownloadTestTime; }
            set { swDownloadTestTime = value; }
        }

        /// <summary>
        /// Verify_Error_Type writes this when called with swdl_info_flag true and QMSL returned
        /// non-empty error text.
        /// </summary>
        [QTMParameter(ParameterIOType.Output, TestList = "QPHONEMS_UploadSB2MultiImage, QPHONEMS_UploadSB1MultiImage", Description = "Error reterived if download fails", DefaultValue = "", NumberOfElements = 1)]
        public String SwDownloadErrorInfo
        {
            get { return sSwDownloadErrorInfo; }
            set { sSwDownloadErrorInfo = value; }
        }

        /// <summary>
        /// The only output here also listed for DLoadVersionReq; it returns sCallBackInfo as
        /// stored, with no conversion.
        /// </summary>
        [QTMParameter(ParameterIOType.Output, TestList = "QPHONEMS_UploadSB2MultiImage, QPHONEMS_UploadSB1MultiImage, DLoadVersionReq", Description = "Error reterived if download fails", DefaultValue = "", NumberOfElements = 1)]
        public String CallBackInfo
        {
            get { return sCallBackInfo; }
            set { sCallBackInfo = value; }
        }

        /// <summary>
        /// Int output stored in iQMSLErrorCode, separate from the SwDownloadErrCode value that
        /// Verify_Error_Type reads.
        /// </summary>
        [QTMParameter(ParameterIOType.Output, TestList = "QPHONEMS_UploadSB2MultiImage, QPHONEMS_UploadSB1MultiImage", Description = "Error Code for Failed sw download", DefaultValue = "", NumberOfElements = 1)]
        public int QMSLErrorCode
        {
            get { return iQMSLErrorCode; }
            set { iQMSLErrorCode = value; }
        }
        #endregion


        #region Input Parameters for SB2MultiImageUpload, QPHONEMS_UploadSB2MultiImage, UploadCEFSFile
        /// <summary>
        /// Shared by three tests, including UploadCEFSFile; when not set it defaults to
        /// "partition.mbn" and has no Description.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "SB2MultiImageUpload, QPHONEMS_UploadSB2MultiImage, UploadCEFSFile", DefaultValue = "partition.mbn", NumberOfElements = 1)]
        public String PartitionFileName
        {
            set { sPartitionFileName = value; }
        }
        #endregion

        #region Input Parameters for UploadCEFSFile,QPHONEMS_UploadSB2MultiImage,QPHONEMS_UploadSB1MultiImage
        /// <summary>
        /// Defaults to "cefs_modem.mbn"; like the other write-only inputs, code reads the backing
        /// field sCefsModemFileName directly.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "UploadCEFSFile,QPHONEMS_UploadSB2MultiImage,QPHONEMS_UploadSB1MultiImage", DefaultValue = "cefs_modem.mbn", NumberOfElements = 1)]
        public String CefsModemFileName
        {
            set { sCefsModemFileName = value; }
        }
        #endregion

        #region Input Parameters for UploadCEFSFile
        /// <summary>
        /// Listed only for UploadCEFSFile and defaulting to "No"; the value is kept in
        /// bUseDirectoryPathFromQMSCT.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "UploadCEFSFile", DefaultValue = "No", NumberOfElements = 1)]
        public SelectOption UseDirectoryPathFromQMSCT
        {
            set { bUseDirectoryPathFromQMSCT = value; }
        }
        #endregion

        #region Input Parameters for SB2MultiImageUpload, QPHONEMS_UploadSB2MultiImage
        /// <summary>
        /// Image file-name inputs for the SB2 upload paths; each setter only stores the name, and
        /// an empty default leaves that name blank unless the test supplies one.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "SB2MultiImageUpload, QPHONEMS_UploadSB2MultiImage", DefaultValue = "dbl.mbn", NumberOfElements = 1)]
        public String DeviceBootLoader_FileName
        {
            set { sDeviceBootLoader_FileName = value; }
        }

        /// <summary>
        /// Defaults to "fsbl.mbn" and is stored in sQFailSafeBootLoader_FileName, whose spelling
        /// differs from the property name's.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "SB2MultiImageUpload, QPHONEMS_UploadSB2MultiImage", DefaultValue = "fsbl.mbn", NumberOfElements = 1)]
        public String QFailSafeBOotLoader_FileName
        {
            set { sQFailSafeBootLoader_FileName = value; }
        }

        /// <summary>
        /// Defaults to "osbl.mbn"; set only through this property, with nothing exposed to read it
        /// back.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "SB2MultiImageUpload, QPHONEMS_UploadSB2MultiImage", DefaultValue = "osbl.mbn", NumberOfElements = 1)]
        public String OSBootLoader_FileName
        {
            set { sOSBootLoader_FileName = value; }
        }

        /// <summary>
        /// Defaults to "amss.mbn", the last of the four image names here that have a non-empty
        /// default.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "SB2MultiImageUpload, QPHONEMS_UploadSB2MultiImage", DefaultValue = "amss.mbn", NumberOfElements = 1)]
        public String Modem_FileName
        {
            set { sModem_FileName = value; }
        }

        /// <summary>
        /// Empty default, so sApps_FileName stays blank unless the test supplies a name.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "SB2MultiImageUpload, QPHONEMS_UploadSB2MultiImage", DefaultValue = "", NumberOfElements = 1)]
        public String Apps_FileName
        {
            set { sApps_FileName = value; }
        }

        /// <summary>
        /// Unlike its neighbours, this one is also listed for QPHONEMS_UploadSB1MultiImage, so the
        /// SB1 path can receive it too.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "SB2MultiImageUpload, QPHONEMS_UploadSB2MultiImage, QPHONEMS_UploadSB1MultiImage", DefaultValue = "", NumberOfElements = 1)]
        public String AppsBootLoader_FileName
        {
            set { sAppsBootLoader_FileName = value; }
        }

        /// <summary>
        /// Empty by default, like the other optional image names in this region.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "SB2MultiImageUpload, QPHONEMS_UploadSB2MultiImage", DefaultValue = "", NumberOfElements = 1)]
        public String WinMobile_FileName
        {
            set { sWinMobile_FileName = value; }
        }

        /// <summary>
        /// Listed only for SB2MultiImageUpload, not for the QPHONEMS variant.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "SB2MultiImageUpload", DefaultValue = "", NumberOfElements = 1)]
        public String DSP1FileName
        {
            set { sDSP1FileName = value; }
        }

        /// <summary>
        /// Listed only for SB2MultiImageUpload, with an empty default, like DSP1FileName.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "SB2MultiImageUpload", DefaultValue = "", NumberOfElements = 1)]
        public String DSP2FileName
        {
            set { sDSP2FileName = value; }
        }

        /// <summary>
        /// Empty default; stored in sMBR_FileName for both SB2 upload tests.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "SB2MultiImageUpload, QPHONEMS_UploadSB2MultiImage", DefaultValue = "", NumberOfElements = 1)]
        public String MBR_FileName
        {
            set { sMBR_FileName = value; }
        }

        /// <summary>
        /// Empty default; stored in sADSP_FileName for both SB2 upload tests.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "SB2MultiImageUpload, QPHONEMS_UploadSB2MultiImage", DefaultValue = "", NumberOfElements = 1)]
        public String ADSP_FileName
        {
            set { sADSP_FileName = value; }
        }
        #endregion

        #region Input Parameters for SB2MultiImageUpload

        /// <summary>
        /// Listed only for SB2MultiImageUpload and defaulting to "No"; stored in bUseEmergDL.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "SB2MultiImageUpload", DefaultValue = "No", NumberOfElements = 1)]
        public SelectOption UseEmergDL
        {
            set { bUseEmergDL = value; }
        }
        #endregion

        #region Input Parameters for SB2MultiImageUpload, QPHONEMS_UploadSB2MultiImage

        /// <summary>
        /// The only SelectOption input in this file that defaults to "Yes"; the other three default
        /// to "No".
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "SB2MultiImageUpload, QPHONEMS_UploadSB2MultiImage", DefaultValue = "Yes", NumberOfElements = 1)]
        public SelectOption OverridePrtnTable
        {
            set { bOverridePrtnTable = value; }
        }
        #endregion
    }
}
