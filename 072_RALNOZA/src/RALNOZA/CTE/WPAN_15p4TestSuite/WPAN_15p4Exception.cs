namespace RALNOZA.CTE.WPAN_15p4TestSuite
{
    using System;

    /// <summary>
    /// Exceptions for the 15.4 Cynenia
    /// </summary>
    [Serializable]
    public class WPAN_15p4Exception : Exception
    {
        /// <summary>
        /// Constructs the exception prepopulating it with default member values.
        /// </summary>
        public WPAN_15p4Exception() : base()
        {
        }

        /// <summary>
        /// Constructs the exception prepopulating it with default member values.
        /// </summary>
        /// <param name="ExceptionMessage">Exception Message</param>
        public WPAN_15p4Exception(string ExceptionMessage) : base(ExceptionMessage)
        {
        }

        /// <summary>
        /// Constructs the exception prepopulating it with default member values.
        /// </summary>
        /// <param name="ExceptionMessage">Exception Message</param>
        /// <param name="innerException">Inner Exception</param>
        public WPAN_15p4Exception(string ExceptionMessage, Exception innerException) : base(ExceptionMessage, innerException)
        {
        }
    }   
}
