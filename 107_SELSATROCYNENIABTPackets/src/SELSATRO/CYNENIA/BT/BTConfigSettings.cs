/*
 * Holds BT configuration as public mutable fields with no logic, and each field keeps its type
 * default (null, false or 0) until something assigns it.
 */
namespace SELSATRO.CYNENIA.BT
{
    public class BTConfigSettings
    {
        /// <summary>
        /// This constant is separate from EventTimeout: nothing here copies it into that field,
        /// which starts at 0.
        /// </summary>
        public const int defaultEventTimeout = 2000;

        public string DefaultBTNVMFile;
        public string DefaultBTPatchFile;
        public string DefaultBTScriptFile;
        public int BringUpInitialRate;
        public string BringUpInitialFlowControl;
        public bool BringupSendWakeByte;
        public int EventTimeout;
        public bool ConvertNVMToBin;
        public bool SkipNVMResponseChecks;
        public bool SkipPatchResponseChecks;
        public bool EnableStartupCommand;
        public bool EnableStartupCommandLEOnly;
        public bool EnableDefaultBTNVM;
        public bool EnableDefaultBTPatch;
        public bool EnablePacketDecode;
        public bool EnableDefaultBTScript;
        public string SleepModeOption;
        public bool SendElfPatchConfig;
        public uint ELFPatchConfig;
    }
}
