namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Analytics class that helps with troubleshooting QTM issues
    /// </summary>
    public static class Analytics
    {
        /// <summary>
        /// The flag is never read or set by the methods shown, and all three methods have empty
        /// bodies, so calls to them have no effect.
        /// </summary>
        private static bool enableAnalytics;

        /// <summary>
        /// Sets up analytics
        /// </summary>
        public static void SetupAnalytics()
        {
        }

        /// <summary>
        /// Writes analytics based on callsite(class) and analytic message
        /// </summary>
        /// <param name="category">callsite: Class writing the message</param>
        /// <param name="message">analytic message</param>
        public static void WriteAnalytics(string category, string message)
        {
        }

        /// <summary>
        /// Closes analytics
        /// </summary>
        public static void CloseAnalyticsFile()
        {
        }
    }
}
