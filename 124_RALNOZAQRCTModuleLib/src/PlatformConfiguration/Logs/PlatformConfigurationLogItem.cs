/*
 * Event payloads that carry an error text or a plain message text.
 */
using System;

namespace RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Logs
{
    public class LogErrorMessageEventArgs : EventArgs
    {
        public string ErrorMessage { get; set;}
    }

    public class LogMessageEventArgs: EventArgs
    {
        public string Message { get; set; }
    }
}
