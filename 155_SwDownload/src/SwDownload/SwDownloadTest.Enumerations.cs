/*
 * Enumerations nested in the partial SwDownloadTest class: integer identifiers for ARM programmer
 * variants, three small option selectors, and a private list of numeric failure codes. Nothing
 * here runs. The values matter only where they are cast, compared or reported, so every explicit
 * number is part of the contract. Renumbering a member changes what an existing integer decodes
 * to.
 */
using System.Xml.Serialization;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernelInterface;

namespace SwDownload
{
    public partial class SwDownloadTest
    {
        #region ENUMERATIONS
/// <summary>
/// Each member has an explicit value, so declaration order has no effect on numbering. The values 0
/// through 80 are each assigned once, in order, and a new member must take a value that is not
/// already used.
/// </summary>
public enum ArmPrgID : int  {
    /// <summary>
    /// Declared first but valued 81, one past the largest other member, so Enum.GetValues lists it
    /// last. Giving a new programmer the value 81 would make two names share one number, and
    /// ToString on 81 would no longer reliably return this name.
    /// </summary>
    apMarkerForDialog=81,
    apStandard=0,
    apMSM6000=1,
    apMSM6050=2,
    apMSM6200_1=3,
    apMSM6100=4,
    apMSM6100NAND=5,
    apMSM6250=6,
    apMSM6250NAND=7,
    apMSM6500=8,
    apMSM6500NAND=9,
    apMSM6100NORFFA=10,
    apMSM6550=11,
    apMSM6550NAND=12,
    apMSM6550PB=13,
    apEM6700=14,
    apMSM6275NOR=15,
    apMSM6275NAND=16,
    apMSM6800NOR=17,
    apMSM6800NAND=18,
    apMSM6250Sec=19,
    apMSM7500NAND=20,
    apMSMSC1x=21,
    apMSM6280NAND=22,
    apMSM7200NAND=23,
    apMSM7500NOR=24,
    apMSM6260NAND=25,
    apMSM6245NAND=26,
    apMSM6255aNAND=27,
    apMSM6800NAND65nm=28,
    apMSMSC2x=29,
    apMSM7200a=30,
    apMSM7600=31,
    apMSMSC2xNOR=32,
    apMSMSC2xNAND=33,
    apMSM6260NOR=34,
    apMSM7500a=35,
    apMDM1000=36,
    apMSM6235NOR=37,
    apMSM6235NAND=38,
    apMSM7225NAND=39,
    apMSM6246NAND=40,
    apMSM6245NOR=41,
    apMSM6246NOR=42,
    apMSM6255aNOR=43,
    apMSM6800bNOR=44,
    apMSM7200NOR=45,
    apMSM7200aNOR=46,
    apMSM7225NOR=47,
    apMSM7500aNOR=48,
    apMSM7600NOR=49,
    apMSM7800NAND=50,
    apMSMQSC6270x40NAND=51,
    apQsd8250NANDV1=52,
    apQsd8650NANDV1=53,
    apQsc1100NOR=54,
    apQsc1110NOR=55,
    apQsd8250NANDV2=56,
    apQsd8650NANDV2=57,
    apQst1105NAND=58, 
    apMSM7625NAND=59, 
	apQsc7630NAND=60, 
	apMDM8200NAND= 61, 
    apQst1105NOR= 62, 
	apQsc6295NAND= 63,
	apMsm1500NAND = 64,
	apMsm1500NOR = 65,
    apMsm1600NAND= 66,
	apMsm1600NOR= 67, 
	apMsm1700NAND= 68, 
	apMsm1700NOR= 69, 
	apMsm7525NAND= 70,
	apMsm7627NAND = 71,
	apQsc6695NAND = 72,
	apQsc6195NAND = 73,
	apQsc7230NAND = 74,
	apQsc7830NAND = 75,
	/// <summary>
	/// A separate member with value 76, not an alias of apQsc6695NAND at 72. Converting 76 yields
	/// this name and 72 yields the other, so a comparison against one never matches the other.
	/// </summary>
	apQsc6695NAND_2 = 76,
	apMdm9kNAND= 77,
    apMdm6600NAND = 78,
    apMsm7x30NAND = 79,
	/// <summary>
	/// Highest value among the ordinary members; the next free value is 82, because 81 is taken by
	/// apMarkerForDialog.
	/// </summary>
	apMsm7x30eMMC = 80
};
        /// <summary>
        /// No and Yes map to 0 and 1, so an int flag casts straight to this type. Any other int
        /// still casts without error, giving an unnamed value whose ToString is the bare number.
        /// </summary>
        public enum SelectOption : int
        { No = 0, Yes = 1 };

        /// <summary>
        /// Two-way choice valued 0 and 1; as with SelectOption, an out-of-range int still casts but
        /// matches neither name.
        /// </summary>
        public enum SelectBackupRestoreOption : int { SN = 0, Panel = 1 };

        /// <summary>
        /// The values skip 1: casting 1 produces an unnamed SaharaDownloadMode for which
        /// Enum.IsDefined returns false, so a check for only Download and Upgrade treats it as
        /// neither.
        /// </summary>
        public enum SaharaDownloadMode :int { Download = 0, Upgrade=2};
        #endregion

        #region ERROR CODE ENUMERATION
        /// <summary>
        /// Enumeration represents the errors this module can return.
        /// Note: Error codes will overlap if this error code enumeration is used by other programs
        ///       because it is decimal based.
        /// </summary>
        enum SwDownloadErrorCodes
        {
            /// <summary>
            /// Codes run consecutively from 1100, and each trailing comment gives the same number
            /// in hexadecimal, e.g. 1100 = 0x44C and 1101 = 0x44D. The enum has no access modifier,
            /// so as a nested type it is private to SwDownloadTest.
            /// </summary>
            SWDOWNLOAD_FAIL_TO_CONNECT_PHONE_ConnectToPhone_Simple = 1100,//0x000044C
            SWDOWNLOAD_FAIL_PHONE_NOT_CONNECTED_IsPhoneConnected = 1101,//0x000044D
            SWDOWNLOAD_FAIL_PORT_NOT_FOUND_ConnectToServer = 1102,//0x000044E
            SWDOWNLOAD_FAIL_PHONE_NOT_CONNECTED_ConnectToServer = 1103,//0x000044F
            SWDOWNLOAD_FAIL_CONNECT_TO_SERVER = 1104,//0x0000450
            SWDOWNLOAD_FAIL_PORT_INFO_IS_NULL = 1105,//0x0000451
            SWDOWNLOAD_FAIL_NO_PORT_INFORMATION = 1106,//0x0000452
            SWDOWNLOAD_FAIL_UNABLE_TO_DISCONNECT_SERVER = 1107,//0x0000453
            SWDOWNLOAD_FAIL_UNABLE_TO_DISCONNECT_SERVERS = 1108,//0x0000454
            SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_SB2MultiImageUpload = 1109,//0x0000455
            SWDOWNLOAD_FAIL_PHONE_NOT_CONNECTED_CORRECTLY = 1110,//0x0000456
            SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_UploadSB1BootLoader = 1111,//0x0000457
            SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_UploadSB1MultiImage = 1112,//0x0000458
            SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_UploadSB2MultiImage = 1113,//0x0000459
            SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_SwitchToDownloadMode = 1114,//0x000045A
            SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_SwitchToDownloadMode_NopValidationOptional = 1115,//0x000045B
            SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_DLoad_SendNop = 1116,//0x000045C
            SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_DLoad_SendNop_WithRetries = 1117,//0x000045D
            SWDOWNLOAD_FAIL_TO_GET_PHONE_OBJECT_QPHONEMS_UploadEmmcUserParitionImage = 1118,//0x000045E
            SWDOWNLOAD_FAIL_BUILD_DIRECTORY_DOES_NOT_EXIST = 1119,//0x000045F
            SWDOWNLOAD_FAIL_PARTITION_IMAGE_FILE_DOES_NOT_EXIST = 1120,//0x0000460
            SWDOWNLOAD_FAIL_ARMPRG_FILE_DOES_NOT_EXIST = 1121,//0x0000461
            SWDOWNLOAD_FAIL_UNABLE_TO_SET_TARGET_MULTISIM = 1122,//0x0000462
            SWDOWNLOAD_FAIL_UNABLE_TO_SET_CURRENT_SUBSCRIPTION_INDEX = 1123,//0x0000463
            SWDOWNLOAD_FAIL_UNABLE_TO_FIND_NV_DEFINITION_FILE = 1124,//0x0000464
            SWDOWNLOAD_FAIL_NV_LOAD_FROM_MOBILE = 1125,//0x0000465
            SWDOWNLOAD_FAIL_QCN_FILE_NOT_FOUND = 1126,//0x0000466
            SWDOWNLOAD_FAIL_NV_WRITE_TO_MOBILE = 1127,//0x0000467
            SWDOWNLOAD_FAIL_PHONE_VERSION = 1128,//0x0000468
            SWDOWNLOAD_FAIL_COMPILE_DATE = 1129,//0x0000469
            SWDOWNLOAD_FAIL_UPLOAD_HEX_FILE = 1130,//0x000046A
            SWDOWNLOAD_FAIL_DOWNLOAD_CEFS_FILE = 1131,//0x000046B
            SWDOWNLOAD_FAIL_RESET = 1132,//0x000046C
            SWDOWNLOAD_FAIL_STRMDOWNLOAD_RESET = 1133,//0x000046D
            SWDOWNLOAD_FAIL_DLOAD_RESET = 1134,//0x000046E
            SWDOWNLOAD_FAIL_TO_SET_TOKEN = 1135,//0x000046F
            SWDOWNLOAD_FAIL_TO_FIND_PORT = 1136,//0x0000470
            SWDOWNLOAD_FAIL_PORT_NOT_GREATER_THAN_ZERO = 1137,//0x0000471
            /// <summary>
            /// One condition recurs under several suffixes, e.g. INCORRECT_TOKEN_PROVIDED at 1138,
            /// 1144, 1146, 1149 and 1151, so each suffix reports a distinct number for the same
            /// kind of failure.
            /// </summary>
            SWDOWNLOAD_FAIL_INCORRECT_TOKEN_PROVIDED_UploadAPImageUsingFastboot = 1138,//0x0000472
            SWDOWNLOAD_FAIL_NO_FASTBOOT_TOOL_DIRECTORY_UploadAPImageUsingFastboot = 1139,//0x0000473
            SWDOWNLOAD_FAIL_NO_APIMAGE_TOOL_DIRECTORY_UploadAPImageUsingFastboot = 1140,//0x0000474
            SWDOWNLOAD_FAIL_EMPTY_COMMA_DELIMITED_FILE_UploadAPImageUsingFastboot = 1141, //0x0000475
            SWDOWNLOAD_FAIL_TO_GET_FILE_NAMES = 1142,//0x0000476
            SWDOWNLOAD_FAIL_TO_PROGRAM_COMMAND_UploadAPImageUsingFastboot = 1143,//0x0000477
            SWDOWNLOAD_FAIL_INCORRECT_TOKEN_PROVIDED_ExecuteFastbootFlashCommand = 1144,//0x0000478
            SWDOWNLOAD_FAIL_NO_FASTBOOT_TOOL_DIRECTORY_ExecuteFastbootFlashCommand = 1145,//0x0000479
            SWDOWNLOAD_FAIL_INCORRECT_TOKEN_PROVIDED_ExecuteFastbootRebootCommand = 1146,//0x000047A
            SWDOWNLOAD_FAIL_NO_FASTBOOT_TOOL_DIRECTORY_ExecuteFastbootRebootCommand = 1147,//0x000047B
            SWDOWNLOAD_FAIL_DEVICE_NOT_IN_FASTBOOT = 1148,//0x000047C
            SWDOWNLOAD_FAIL_INCORRECT_TOKEN_PROVIDED_FastbootRawCommand = 1149,//0x000047D
            SWDOWNLOAD_FAIL_NO_FASTBOOT_TOOL_DIRECTORY_FastbootRawCommand = 1150,//0x000047E
            SWDOWNLOAD_FAIL_INCORRECT_TOKEN_PROVIDED_FastbootEraseCommand = 1151,//0x000047F
            SWDOWNLOAD_FAIL_INCORRECT_PARTITION_NAME_PROVIDED = 1152,//0x0000480
            SWDOWNLOAD_FAIL_NO_FASTBOOT_TOOL_DIRECTORY_FastbootEraseCommand = 1153,//0x0000481
            SWDOWNLOAD_FAIL_TO_PROGRAM_COMMAND_FastbootEraseCommand = 1154, //0x0000482
            /// <summary>
            /// Closing and kill timeouts come in two pairs, 1155-1156 and 1157-1158, one pair per
            /// suffix.
            /// </summary>
            SWDOWNLOAD_FAIL_TIMEDOUT_CLOSING_THE_PROCESS_ExecuteCommand_StandardOut = 1155,  //0x0000483
            SWDOWNLOAD_FAIL_TIMEDOUT_KILL_THE_PROCESS_ExecuteCommand_StandardOut = 1156, //0x0000484
            SWDOWNLOAD_FAIL_TIMEDOUT_CLOSING_THE_PROCESS_ExecuteCommand = 1157,  //0x0000485
            SWDOWNLOAD_FAIL_TIMEDOUT_KILL_THE_PROCESS_ExecuteCommand = 1158, //0x0000486
            SWDOWNLOAD_FAIL_TO_FIND_FILE = 1159, //0x0000487
            SWDOWNLOAD_FAIL_DIRECTORY_DOES_NOT_EXISTS = 1160, //0x0000488
            SWDOWNLOAD_FAIL_TO_FIND_CEFS_MODEM_FILE = 1161, //0x0000489
            SWDOWNLOAD_FAIL_TO_FIND_CEFS_PARTITION_FILE = 1162, //0x000048A
            SWDOWNLOAD_FAIL_DELAY_BASED_ON_PORT = 1163, //0x000048B
            SWDOWNLOAD_FAIL_DELAY_BASED_ON_PANEL = 1164, //0x000048C
            SWDOWNLOAD_FAIL_FACTORY_IMAGE_DOWNLOAD = 1165,//0x000048D
            SWDOWNLOAD_FAIL_UPDATE_TEST_RUN_PROCESS = 1166,// 0x000048E
            SWDOWNLOAD_FAIL_QMSL_LOGGIN = 1167,// 0x000048F
            SWDOWNLOAD_FAIL_SEND_DEFAULT_SPC = 1168, //0x0000490
            SWDOWNLOAD_FAIL_BACKUPNVFROMMOBILETOQCN = 1169, //0x0000491
            SWDOWNLOAD_FAIL_CHECKDEVICESTATUS = 1170, //0x0000492
            /// <summary>
            /// Last and highest code, 1171 = 0x493. A new code would follow as 1172 = 0x494, and
            /// this line would then need a trailing comma.
            /// </summary>
            SWDOWNLOAD_FAIL_TO_SETUP_STRMDL_RETRIES = 1171  //0x0000493
        }
        #endregion
    }
}
