namespace RALNOZA.QRCT.Technologies
{
    /// <summary>
    /// Message types and call results under the names the cellular and modem shared panels use:
    /// a panel logs a line with the ADD_QRCT_MESSAGE type; a QMSL call returns 1 on success.
    /// </summary>
    internal static class AUTOMATION_MESSAGES
    {
        public const string ADD_QRCT_MESSAGE = "ADD_QRCT_MESSAGE";
    }

    internal static class MessageTypes
    {
        public const string ADD_QRCT_MESSAGE = "ADD_QRCT_MESSAGE";
        public const string ADD_WELVIRIO_MESSAGE = "ADD_WELVIRIO_MESSAGE";
    }

    internal static class EventType
    {
        public const string ADD_QRCT_MESSAGE = "ADD_QRCT_MESSAGE";
        public const string ADD_QRCT_ERROR_MESSAGE = "ADD_QRCT_ERROR_MESSAGE";
    }

    internal static class ModuleConstants
    {
        public const byte SUCCESS = 1;
    }

    internal enum API_STATUS : byte { E_FAILURE = 0, E_SUCCESS = 1 }

    internal enum BaseStatus : byte { Failure = 0, Success = 1 }

    internal enum ResponseType : byte { FAILURE_RSP = 0, SUCCESS_RSP = 1 }

    internal enum ResponseStatus : byte { FAILURE = 0, SUCCESS = 1 }

    internal enum RFCommandResult : byte { API_FAILED = 0, API_SUCCESS = 1 }

    /// <summary>The result of a QMSL call: 0 is a failure, 1 the success.</summary>
    internal enum ErrorType : byte { ERROR = 0, NO_ERROR = 1 }

    internal static class QmslConstants
    {
        public enum QmslEventsStatus : byte { QMSL_OPERATION_FAILED = 0, QMSL_OPERATION_SUCCESS = 1 }
    }

    internal static class DictionaryHandlerKeys
    {
        /// <summary>The Source of the exceptions the phone library throws.</summary>
        public const string QMSL_COMMANDCENTER_ASSEMBLY_NAME = "QMSL_CommandCenter";
    }

    /// <summary>The property types of FTM_GET_RF_CONFIGURATION that the GSM panel saves.</summary>
    internal enum EnFTMGetRFConfigurationParams : uint
    {
        RF_CONFIGURATION_BANDCLASS = 0,
        RF_CONFIGURATION_CHANNEL = 1,
    }
}
