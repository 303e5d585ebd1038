#region Using Directives

using System;
using System.IO;

#endregion Using Directives

namespace RALNOZA.ELNEVIK.DM.SharedLibrary
{
    /// <summary>
    /// Values shared by the data miner's libraries, plugins and programs
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Test names that stand for all tests rather than one test (the input plugin reads every
        /// test when a descriptor names one of them)
        /// </summary>
        public static readonly string[] AllTestsString = { "ALL_TEST", "DM_TIME_ANALYSIS", "DM_TEST_COLL_TIME_ANALYSIS" };

        /// <summary>
        /// Serialized form of a tri-state check box in the null state
        /// </summary>
        public const string IndeterminateState = "indeterminate";

        /// <summary>
        /// Command line option that sets the CSV delimiter
        /// </summary>
        public const string DelimiterString = "-delimiter";

        /// <summary>
        /// Log files older than this many days are removed
        /// </summary>
        public const int LogFileCleanupInterval = 7;

        /// <summary>
        /// Temporary folder of the data miner (logs, decompressed files, default output)
        /// </summary>
        public static string DefaultTempFilePath
        {
            get { return Path.Combine(Path.GetTempPath(), "PritaLioTemp"); }
        }

        /// <summary>
        /// Plugins folder beside the running program
        /// </summary>
        public static string PluginsFolderPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins"); }
        }
    }
}
