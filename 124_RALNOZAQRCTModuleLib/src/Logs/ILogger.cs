/*
 * Logger contract that takes a categorized message and exposes a MessageLogged event to listeners.
 */
using System;

namespace RALNOZA.QRCT.ModuleLib.Logs
{
    public interface ILogger
    {
        event EventHandler<MessageLoggedArgs> MessageLogged;

        void LogMessage(string message, LogCategory logCategory);
    }
}
