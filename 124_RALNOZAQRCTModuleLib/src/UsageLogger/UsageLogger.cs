/*
 * Provides one process-wide usage logger that forwards tracking calls to a plugin loaded from
 * UsageLogger.dll in the base directory. When no plugin is found, the calls do nothing.
 */
using System;
using System.Collections.Generic;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Utilities;
using System.IO;

namespace RALNOZA.QRCT.ModuleLib.UsageLogger
{
    public class UsageInfo
    {             
        public UsageDataSource Source { get; set; }

        public UsageDataSourceAction Action { get; set; }

        public int CustomeActionId { get; set; }
        
        public string Msg1 { get; set; }

        public string Msg2 { get; set; }

        public string Msg3 { get; set; }
       
        public string AppsVersion { get; set; }

        public string MPSSVersion { get; set; }        
    }
    
    class UsageLoggerProxy : IUsageLogger
    {
        private readonly IUsageLogger _usageLogger;
        private static readonly string USAGE_LOGGER_NAME = "UsageLogger.dll";
        public UsageLoggerProxy()
        {
            string usageLoggerPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, USAGE_LOGGER_NAME);
            try
            {
                // GetPlugin returns null here when the file is missing, when no type implements
                // IUsageLogger, or when loading throws.
                _usageLogger = AppUtilities.GetPlugin<IUsageLogger>(usageLoggerPath);
            }
            catch (InvalidOperationException)
            {
            }
        }

        public void TrackUsage(UsageInfo usageInfo)
        {
            // The null-conditional call drops usage data when no plugin was loaded.
            _usageLogger?.TrackUsage(usageInfo);
        }

        public void TrackUsage(IEnumerable<UsageInfo> usageInfoList)
        {
            _usageLogger?.TrackUsage(usageInfoList);
        }
    }

    public static class UsageLoggerFactory
    { 
        /// <summary>
        /// Lazy defers DLL loading until Logger is first read. With its default thread-safety mode
        /// it creates the proxy only once, even under concurrent access.
        /// </summary>
        private static readonly Lazy<IUsageLogger> _loggerInstance = new Lazy<IUsageLogger>(() => new UsageLoggerProxy()); 
        public static IUsageLogger Logger { get { return _loggerInstance.Value; } }
    }
}
