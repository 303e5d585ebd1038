using System;
using System.Diagnostics;

namespace RALNOZA.CTE.TCMDCal_AR6003
{
    /// <summary>
    /// Logging for the AR6003 calibration: messages and errors go to the trace listeners.
    /// </summary>
    public static class AR6003CalUtil
    {
        public static void LogMessage(string format, params object[] args)
        {
            Trace.WriteLine(args.Length == 0 ? format : String.Format(format, args), "AR6003Cal");
        }

        public static void LogError(string format, params object[] args)
        {
            Trace.WriteLine(args.Length == 0 ? format : String.Format(format, args), "AR6003Cal ERROR");
        }
    }
}
