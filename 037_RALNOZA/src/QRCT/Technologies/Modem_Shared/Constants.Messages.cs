namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    /// <summary>The log message type the modem shared panels send their lines with, and the success status of a QMSL call.</summary>
    public partial class Constants
    {
        public const string ADD_QRCT_MESSAGE = "ADD_QRCT_MESSAGE";
        public const byte SUCCESS = 1;
    }
}
