using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;

namespace RALNOZA.QsprShared.ELBERIALogging
{
    /// <summary>What a log's path is made from: the run's global variables and the kind of log.</summary>
    public class LogConfigInput
    {
        public LogConfigInput(Hashtable globalVariables, string logType)
        {
            GlobalVariables = globalVariables;
            LogType = logType;
        }

        public Hashtable GlobalVariables { get; private set; }

        /// <summary>The kind of log, e.g. TXT-Debug, TXT-Log, TXT-Error.</summary>
        public string LogType { get; private set; }
    }

    /// <summary>
    /// The ELBERIA-wide logging configuration. Where the machine holds one (ELBERIA\Logging.config
    /// under the common application data folder), it decides where every log goes and the log
    /// locations of the workspace are overridden. Each line of the file is "LOGTYPE=path", or
    /// "Default=path" for the other kinds; {NAME} in a path is the global variable NAME (SN,
    /// DUT_INDEX, TECHNOLOGIES, ...) and {LOGTYPE} the kind of log.
    /// </summary>
    public class LoggingConfigurations
    {
        public static string ConfigFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ELBERIA", "Logging.config");

        public bool UseGlobalConfiguration()
        {
            return File.Exists(ConfigFile);
        }

        /// <summary>The log's path without extension, from the line of its kind (or Default); null when neither is there.</summary>
        public string GetLogFilePath(LogConfigInput input)
        {
            string pattern = null;
            foreach (string line in File.ReadAllLines(ConfigFile))
            {
                int equals = line.IndexOf('=');
                if (equals <= 0) continue;
                string key = line.Substring(0, equals).Trim();
                if (string.Equals(key, input.LogType, StringComparison.OrdinalIgnoreCase))
                    pattern = line.Substring(equals + 1).Trim();
                else if (pattern == null && string.Equals(key, "Default", StringComparison.OrdinalIgnoreCase))
                    pattern = line.Substring(equals + 1).Trim();
            }
            if (pattern == null) return null;
            return Regex.Replace(pattern, @"\{([^}]+)\}", m =>
            {
                string name = m.Groups[1].Value;
                if (name == "LOGTYPE") return input.LogType;
                object value = input.GlobalVariables == null ? null : input.GlobalVariables[name];
                return value == null ? "" : value.ToString();
            });
        }
    }
}
