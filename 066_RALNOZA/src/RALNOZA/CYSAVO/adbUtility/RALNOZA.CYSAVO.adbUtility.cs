/*
 * Declares a serializable exception type whose constructors all forward to System.Exception, so
 * callers can catch this namespace's failures separately from other exceptions.
 */
using System;

namespace RALNOZA.CYSAVO.adbUtility
{
    #region adbUtilException
    /// <summary>
    /// adbUtility Exception
    /// </summary>
    [Serializable]
    public class adbUtilException : Exception
    {
        public adbUtilException() : base() { }
        public adbUtilException(string exceptionMessage) : base(exceptionMessage) { }
        /// <summary>
        /// Keeps the causing exception as InnerException.
        /// </summary>
        public adbUtilException(string exceptionMessage, Exception innerException)
            : base(exceptionMessage, innerException)
        {
        }
        /// <summary>
        /// Restores the exception from SerializationInfo during deserialization, as the
        /// Serializable pattern expects.
        /// </summary>
        protected adbUtilException(System.Runtime.Serialization.SerializationInfo serialInfo,
            System.Runtime.Serialization.StreamingContext streamContext)
            : base(serialInfo, streamContext)
        {
        }

    }
    #endregion
}
