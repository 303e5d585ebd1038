/// \package RALNOZA.QTMXmlSchema
/// 
namespace RALNOZA.QTMXmlSchema
{
    /// <summary>
    /// Class to keep track and retry count
    /// </summary>
    class RetryCountProcessor
    {
        /// <summary>
        /// Starts at 1, so an instance that is never configured allows one attempt.
        /// </summary>
        private int retryCount = 1;
        /// <summary>
        /// Starts at 0 and is compared against RetryCount by callers as tests arrive.
        /// </summary>
        private int processedRetryCount;

        /// <summary>
        /// Stores the Retry count from the config section to track as new tests come in
        /// </summary>
        public int RetryCount
        {
            get { return retryCount; }
            set { retryCount = value; }
        }

        /// <summary>
        /// Processed Retry Count is the no. of retries processed currently
        /// </summary>
        public int ProcessedRetryCount
        {
            get { return processedRetryCount; }
            set { processedRetryCount = value; }
        }
    }
}
