using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.Technologies.Cellular
{
    /// <summary>
    /// The constants the cellular panels name and the module's Constants did not hold: the log
    /// message type and area the panels send their lines with, their prefixes, and the status
    /// values of a QMSL call (1 is success).
    /// </summary>
    public partial class Constants
    {
        public const string ADD_QRCT_MESSAGE = "ADD_QRCT_MESSAGE";
        public const string AddLogMessage = ADD_QRCT_MESSAGE;
        public const string QrctMessageTypeLog = ADD_QRCT_MESSAGE;
        public const ControlArea AREA_COMMAND = ControlArea.Log;
        public const string ADD_WELVIRIO_MESSAGE_LOGPANEL = "ADD_WELVIRIO_MESSAGE";
        public const string SEND = "SEND: ";
        public const string MESSAGETYPE_SEND = SEND;
        public const string MESSAGETYPE_RECEIVED = "REC: ";
        public const string RECEIVED = "REC: ";
        public const string MES_FAILED = "Failed: ";
        public const byte SUCCESS = 1;
        public const byte SuccessCommand = 1;
        /// <summary>The status of a phone call that succeeded.</summary>
        public const byte MSMResponse = 1;
        public const byte FTM_SUCCESS = 1;
        public const byte FTM_FAILURE = 0;
        public const byte RFDEVICE_SUCCESS_STATUS = 1;
        public const byte RFDEVICE_FAILED_STATUS = 0;
        /// <summary>The Source of the exceptions the phone library throws.</summary>
        public const string TargetDLLLibrary = "QMSL_CommandCenter";
        public const string QMSL_COMMAND_CENTER = TargetDLLLibrary;
        /// <summary>The sub-technology number of CDMA 1xEV-DO.</summary>
        public const int TECH_SUB_CDMA_1XEVDO = 1;

        public static class InternalActions
        {
            public const string AddMessage = ADD_QRCT_MESSAGE;
        }

        /// <summary>The technologies a non-signaling panel names its saved state after.</summary>
        public enum WirelessTechnology
        {
            CDMA,
            WCDMA,
            GSM,
            LTE,
            TD_SCDMA,
            HDR,
        }

        public enum MessageType
        {
            ADD_QRCT_MESSAGE,
            ADD_WELVIRIO_MESSAGE,
        }

        public static class ControlGroup
        {
            public const string RxMeasureIq = "RxMeasureIq";
        }

        /// <summary>The keys of the preview charts of an RF path.</summary>
        public static class PreviewsForSellectedRFPath
        {
            public const string Rx = "Rx";
            public const string Tx = "Tx";
        }

        public enum ReturnStatus
        {
            NPT_ERR_RESULT_OK = 1,
        }

        /// <summary>The targets the CA combo query tells apart (IPQ4019 has no RFM context).</summary>
        public enum Targets
        {
            NonIPQ4019 = 0,
            IPQ4019 = 1,
        }
    }
}
