/*
 * Declares log severities as a closed set of EnumerationClass instances, each pairing an integer
 * with a display name.
 */
using RALNOZA.QRCT.ModuleLib.Utilities;


namespace RALNOZA.QRCT.ModuleLib.Logs
{
    public sealed class LogCategory : EnumerationClass
    {
        private LogCategory() { }

        private LogCategory(int value, string displayName) : base(value, displayName) { }

        /// <summary>
        /// Values rise with severity, from Debug at 0 to Error at 3. The private constructors mean
        /// no other instances can be created outside this class.
        /// </summary>
        public static readonly LogCategory Debug = new LogCategory(0, "Debug");
        public static readonly LogCategory Info = new LogCategory(1, "Info");
        public static readonly LogCategory Warning = new LogCategory(2, "Warning");
        public static readonly LogCategory Error = new LogCategory(3, "Error");
    }
}
