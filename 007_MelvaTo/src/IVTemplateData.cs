namespace MelvaTo
{
    /// <summary>
    /// Contains static information about the locations of the information components in I-v template information
    /// </summary>
    public static class IVTemplateData
    {
        /// <summary>
        /// Represents the failure rate row
        /// </summary>
        public const int FAILURE_RATE_ROW = 15;
        /// <summary>
        /// Represents the first quartile in the bell curve
        /// </summary>
        public const int Q1_ROW = 8;

        /// <summary>
        /// Represents the third quartile in the bell curve
        /// </summary>
        public const int Q3_ROW = 9;

        /// <summary>
        /// Represents the median
        /// </summary>        
        public const int MEDIAN_ROW = 10;

        /// <summary>
        /// Represents the minimum value by default given scale
        /// </summary>
        public const int MIN_ROW = 7;
        
        /// <summary>
        /// Represents the maximum value by default given in the scale
        /// </summary>
        public const int MAX_ROW = 6;

        /// <summary>
        /// Represents the unit of the parameter
        /// </summary>
        public const int UNIT_ROW = 12;
    }
}
