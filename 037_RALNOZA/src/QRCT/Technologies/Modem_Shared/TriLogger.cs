using RALNOZA.QRCT.ModuleLib.Logs;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    /// <summary>The panels' debug trace: a line and its source, into the module library's log.</summary>
    internal sealed class TriLogger
    {
        public static readonly TriLogger Instance = new TriLogger();

        public void LogDebug(string message, string source)
        {
            LoggerFactory.Logger.LogMessage(source + ": " + message, LogCategory.Debug);
        }
    }
}
