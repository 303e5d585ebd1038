/*
 * Logger contract for platform configuration, with separate calls for ordinary and error messages,
 * each paired with its own event.
 */
using System;

namespace RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Logs
{
    public interface IPlatformConfigurationLogger
    {
        event EventHandler<LogMessageEventArgs> OnLogMessage;

        event EventHandler<LogErrorMessageEventArgs> OnLogErrorMessage;

        void LogMessage(string message);

        void LogErrorMessage(string errorMessage);
    }
}
