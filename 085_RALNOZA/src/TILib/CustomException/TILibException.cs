using System;

namespace RALNOZA.TILib.CustomException
{
    /// <summary>
    /// Represents an exception that could be thrown by the Test Instrumentation Library (TILib).
    /// </summary>
    public class TILibException : ApplicationException
    {
        /// <summary>
        /// Root of the library's error types, so one catch of this type covers every error below
        /// it.
        /// </summary>
        public TILibException():base() {}
        public TILibException(String msg) : base(msg) {}
        public TILibException(string msg, Exception innerException) : base(msg, innerException) {}
    }
}
