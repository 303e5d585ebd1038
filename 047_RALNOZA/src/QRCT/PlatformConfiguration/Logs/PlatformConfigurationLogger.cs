using System;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Logs;

namespace RALNOZA.QRCT.PlatformConfiguration.Logs
{
    /// <summary>
    /// The platform configuration's one logger; the QRCT application listens to its events
    /// (IPlatformConfigurationApp.GetPlatformConfigurationLogger).
    /// </summary>
    public class PlatformConfigurationLogger : IPlatformConfigurationLogger
    {
        private static readonly PlatformConfigurationLogger instance = new PlatformConfigurationLogger();

        public static PlatformConfigurationLogger Instance
        {
            get { return instance; }
        }

        public event EventHandler<LogMessageEventArgs> OnLogMessage;

        public event EventHandler<LogErrorMessageEventArgs> OnLogErrorMessage;

        public void LogMessage(string message)
        {
            OnLogMessage?.Invoke(this, new LogMessageEventArgs { Message = message });
        }

        public void LogErrorMessage(string errorMessage)
        {
            OnLogErrorMessage?.Invoke(this, new LogErrorMessageEventArgs { ErrorMessage = errorMessage });
        }
    }
}
