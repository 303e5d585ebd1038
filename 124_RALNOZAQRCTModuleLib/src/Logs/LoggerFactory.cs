/*
 * Builds one Logger on first access and returns that same instance to every caller.
 */
using System;

namespace RALNOZA.QRCT.ModuleLib.Logs
{
    public sealed class LoggerFactory
    {
        /// <summary>
        /// Lazy runs BuildLogger at most once, on first use of Logger.
        /// </summary>
        private static readonly Lazy<ILogger> loggerInstance =
        new Lazy<ILogger>(() => BuildLogger());

        public static ILogger Logger
        {
            get
            {
                return loggerInstance.Value;
            }
        }
        
        private static ILogger BuildLogger()
        {
            return new Logger();
        }
    }
}
