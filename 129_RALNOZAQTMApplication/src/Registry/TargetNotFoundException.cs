using System;

namespace RALNOZA.QTMApplication.Registry
{
    /// <summary>
    /// Exception to be thrown when the requested target cannot be found in the target registry.
    /// </summary>
    public class TargetNotFoundException : ApplicationException
    {
        public TargetNotFoundException()
            : base()
        {
        }

        public TargetNotFoundException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the underlying failure reachable through InnerException, so the original cause is
        /// not lost when rethrowing.
        /// </summary>
        public TargetNotFoundException(string message, Exception innerEx)
            : base(message, innerEx)
        {
        }
    }
}
