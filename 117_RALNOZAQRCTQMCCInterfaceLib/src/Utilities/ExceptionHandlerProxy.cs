/*
 * Runs the supplied function and returns its result. If the function throws, it logs the failing
 * method's name, the message and the stack trace up to its first newline, then returns default(T)
 * instead of rethrowing.
 */
using System;
using System.Diagnostics;

using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.QMCCInterfaceLib.PhoneConnection;
using RALNOZA.QRCT.ModuleLib.Constants;
using System.Reflection;

namespace RALNOZA.QRCT.QMCCInterfaceLib.Utilities
{
    public class ExceptionHandlerProxy
    {
        public static T Handle<T>(Func<T> func)
        {
            // Stays default(T), such as null or 0, when the call throws.
            T retVal = default(T);

            try
            {
                retVal = func();
            }
            catch (Exception ex) when (ex.GetType().IsInstanceOfType(ex))
            {
                LoggerFactory.Logger.LogMessage(string.Format("Exception while executing method : {0} \nException Text: {1}\nException Source: {2}", ex.TargetSite.Name, ex.Message, ex.StackTrace.Substring(0, ex.StackTrace.IndexOf(Environment.NewLine))), LogCategory.Error);

            return retVal;
            }

            return retVal;
        }
    }
}
