/*
 * A serializable exception type that adds no members of its own, passing any message, inner
 * exception and serialization data straight to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace RALNOZA.CYSAVO.ProcessUtility
{
    [Serializable]
    public class ProcessUtilException : Exception
    {
        public ProcessUtilException() { }

        public ProcessUtilException(string exceptionMessage) : base(exceptionMessage) { }

        public ProcessUtilException(string exceptionMessage, Exception innerException) : base(exceptionMessage, innerException) { }

        /// <summary>
        /// Needed for the Serializable pattern so the exception can be rebuilt from
        /// SerializationInfo; since no fields are added, the base restores everything.
        /// </summary>
        protected ProcessUtilException(SerializationInfo serialInfo, StreamingContext streamContext) : base(serialInfo, streamContext) { }
    }
}
