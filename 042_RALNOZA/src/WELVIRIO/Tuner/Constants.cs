/*
 * Fixed values for the tuner code: the category, technology and panel labels, the antenna and
 * tune-code-byte limits, and a sub-command version.
 */
namespace RALNOZA.QRCT.Tuner
{
    public class Constants
    {
        public const string CATEGORY_NAME = "Cellular";
        public const string TECHNOLOGY_NAME = "Tuner";
        public const string TUNER_PANEL_NAME = "Tuner APIs";
        public const byte FTM_RF_MAX_NUM_ANTENNAS = 16;
        public const byte FTM_RF_MAX_TUNE_CODE_SIZE_IN_BYTES = 8;
        public const ushort FTM_RF_SET_TUNER_PROPERTIES_SUB_CMD_VERSION = 0;
    }
}
