/*
 * Prepares QMSL text logging from the app settings. ApplyQMSLLogSettings first repairs the log
 * folder setting, then deletes expired log files, and starts a new log file on the MSMMDM target
 * only when logging is enabled. Each step catches its own errors and writes them to the
 * application logger instead of throwing. After a log file starts, subscribers to
 * qmslTextLogStarted are notified on the UI thread.
 */
using System;
using System.IO;
using System.Windows;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Logs;

namespace RALNOZA.QRCT.UI.Utilities
{
    static class QMSLLogUtils
    {
        // Event for notifying subscribers that QMSL text log file has been started
        public static event EventHandler qmslTextLogStarted;
        static void RaiseTextLogStartedEvent()
        {
            // BeginInvoke queues the raise on the UI dispatcher and returns at once, so handlers
            // may touch UI elements. With no subscribers, the null-conditional call does nothing.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                qmslTextLogStarted?.Invoke(typeof(QMSLLogUtils), EventArgs.Empty);
            }));
        }
        /// <summary>
        /// Apply Qmsl Log Settings
        /// </summary>
        /// <returns></returns>
        public static void ApplyQMSLLogSettings()
        {
            try
            {
                // Validation runs first so that cleanup and the new log file use the repaired
                // folder setting.
                ValidateQMSLLogDirectory();
                CleanupQMSLLogDirectory();

                if (ConfigFactory.ConfigManager.Config.AppSettings.IsQMSLLogEnabled)
                {
                    EnableQMSLTextLog();
                }
            }
            catch (Exception)
            {
                LoggerFactory.Logger.LogMessage("Error occurred while Applying QMSL Log Settings", LogCategory.Error);
            }
        }

        /// <summary>
        /// Validate Qmsl log Path
        /// </summary>
        private static void ValidateQMSLLogDirectory()
        {
            string logPath = ConfigFactory.ConfigManager.Config.AppSettings.QMSLLogFolder;
            try
            {
                if (string.IsNullOrEmpty(logPath))
                {
                    // An empty setting is thrown into the catch below, which falls back to the
                    // default folder. File.GetAttributes likewise throws for a path that does not
                    // exist.
                    throw new Exception("QMSL log Folder string is empty");
                }

                FileAttributes attr = File.GetAttributes(logPath);
                if (!attr.HasFlag(FileAttributes.Directory))
                {
                    // if file path assign to directory path
                    ConfigFactory.ConfigManager.Config.AppSettings.QMSLLogFolder = Directory.GetParent(logPath).FullName;
                }
            }
            catch (Exception)
            {
                //QMSL log Directory is invalid, assigning to default directory
                ConfigFactory.ConfigManager.Config.AppSettings.QMSLLogFolder = DefaultConfig.QMSL_LOG_FOLDER;
            }
        }

        /// <summary>
        /// Cleanup Qmsl log Directory
        /// </summary>
        private static void CleanupQMSLLogDirectory()
        {
            try
            {
                if (ConfigFactory.ConfigManager.Config.AppSettings.IsQMSLLogDeleteEnabled)
                {
                    DirectoryInfo logDir = new DirectoryInfo(ConfigFactory.ConfigManager.Config.AppSettings.QMSLLogFolder);

                    //Get files matching QMSL Log pattern
                    FileSystemInfo[] files = logDir.GetFiles("*.QMSLLOG");
                    foreach (FileSystemInfo file in files)
                    {
                        // Age is judged by creation time. With DaysToKeepQMSLLogs set to 7, a file
                        // created more than seven days before now is deleted. An exception ends
                        // the loop and leaves later files untouched.
                        if (file.CreationTime < (DateTime.Now.AddDays(-ConfigFactory.ConfigManager.Config.AppSettings.DaysToKeepQMSLLogs)))
                        {
                            //Delete if match
                            file.Delete();
                        }
                    }
                }
            }
            catch (Exception)
            {
                LoggerFactory.Logger.LogMessage("Error occurred while Cleaning Up QMSL Log Directory", LogCategory.Error);
            }
        }

        /// <summary>
        /// Enable Qmsl Text Log
        /// </summary>
        private static void EnableQMSLTextLog()
        {
            try
            {
                // hh is the 12-hour clock, so 3:04:05 PM gives QRCT4_030405.QMSLLOG. The name
                // carries no date.
                string fileName = ConfigFactory.ConfigManager.Config.AppSettings.QMSLLogFolder + "\\QRCT4_" + DateTime.Now.ToString("hhmmss") + ".QMSLLOG";
                // Only the exact string 0xFFFF selects the overload without a mask. Any other
                // value goes through Convert.ToUInt32, which parses decimal digits; a value that
                // fails to parse lands in the catch, and no event is raised.
                if (ConfigFactory.ConfigManager.Config.AppSettings.QmslLogMask == "0xFFFF")
                {
                    ModuleLib.Targets.TargetFactory.Target.MSMMDMTarget.EnableQMSLTextLog(fileName);
                }
                else
                {
                    ModuleLib.Targets.TargetFactory.Target.MSMMDMTarget.EnableQMSLTextLog(fileName, Convert.ToUInt32(ConfigFactory.ConfigManager.Config.AppSettings.QmslLogMask));

                }
                RaiseTextLogStartedEvent();
            }
            catch (Exception)
            {
                LoggerFactory.Logger.LogMessage("Error occurred while Enabling QMSL Text Log.", LogCategory.Error);
            }
        }
    }
}
