using System;
using System.Collections.Generic;
using System.Data;

namespace RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure
{
    /// <summary>
    /// Not a DataContract; its tables and indexes stay local to the process.
    /// </summary>
    public class LinearSeriesGroup
    {
        /// <summary>
        /// Stores the Dictionary of row index and the data point violation
        /// for effecient processing in the OutputHandlerBase
        /// </summary>
        private Dictionary<string, string> dataViolationsDict = new Dictionary<string, string>(System.StringComparer.Ordinal);
        public Dictionary<string, string> DataViolationsDict
        {
            get { return dataViolationsDict; }
            set { dataViolationsDict = value; }
        }

        private string numberFormat;
        public string NumberFormat
        {
            get { return numberFormat; }
            set { numberFormat = value; }
        }

        private string parameterName;
        public string ParameterName
        {
            get { return parameterName; }
            set { parameterName = value; }
        }

        private DataTable seriesTbl;
        public DataTable SeriesTbl
        {
            get { return seriesTbl; }
            set { seriesTbl = value; }
        }

        public string SeriesName { get; set; }

        /// <summary>
        /// All row range indexes default to -1, meaning the range is absent from SeriesTbl.
        /// </summary>
        private int limitRowsStartIndex = -1;
        public int LimitRowsStartIndex
        {
            get { return limitRowsStartIndex; }
            set { limitRowsStartIndex = value; }
        }

        private int limitRowsStopIndex = -1;
        public int LimitRowsStopIndex
        {
            get { return limitRowsStopIndex; }
            set { limitRowsStopIndex = value; }
        }


        private int statisticsRowsStartIndex = -1;
        /// <summary>
        /// Holds the start index value of Statistics row 
        /// </summary>
        public int StatisticsRowsStartIndex
        {
            get { return statisticsRowsStartIndex; }
            set { statisticsRowsStartIndex = value; }
        }

        private int statisticsRowsStopIndex = -1;
        /// <summary>
        /// Holds the stop index value of Statistics row 
        /// </summary>
        public int StatisticsRowsStopIndex
        {
            get { return statisticsRowsStopIndex; }
            set { statisticsRowsStopIndex = value; }
        }

        private int dataRowsStartIndex = -1;
        /// <summary>
        /// Holds the start index value of data rows
        /// </summary>
        public int DataRowsStartIndex
        {
            get { return dataRowsStartIndex; }
            set { dataRowsStartIndex = value; }
        }

        private int dataRowsStopIndex = -1;
        /// <summary>
        /// Holds the stop index value of the data rows. The group statistics calculations
        /// will use the start, stop index values to process the range of data for calculation.
        /// In the simplest case, the data in this table is as follows
        /// 
        ///     Data
        ///     [DataRowsToBeStartIndex]    Group1Value1
        ///     [DataRowsToBeStartIndex]    Group1Value2
        ///     [DataRowsToBeStartIndex]    Group1Value3
        ///     [DataRowsToBeStopIndex]     Group1Value4
        ///         
        /// The Data will be hard coded as "Data" in the definition of the group name.
        /// </summary>
        public int DataRowsStopIndex
        {
            get { return dataRowsStopIndex; }
            set { dataRowsStopIndex = value; }
        }

        /// <summary>
        /// Bool value to indicate weither this series belongs to secondary 
        /// Y axis values or not
        /// </summary>
        private bool isSecondarySeries = false;
        public bool IsSecondarySeries
        {
            get { return isSecondarySeries; }
            set { isSecondarySeries = value; }
        }

        /// <summary>
        /// Bool value to indicate weither this series has minimum limit or not
        /// </summary>
        private bool hasMinLimit = false;
        public bool HasMinLimit
        {
            get { return hasMinLimit; }
            set { hasMinLimit = value; }
        }

        /// <summary>
        /// Bool value to indicate weither this series has maximum limit or not
        /// </summary>
        private bool hasMaxLimit = false;
        public bool HasMaxLimit
        {
            get { return hasMaxLimit; }
            set { hasMaxLimit = value; }
        }

        /// <summary>
        /// Minimum Y Axis Value for this series group
        /// </summary>
        private double minYAxisVal = double.NegativeInfinity;
        public double MinYAxisVal
        {
            get { return minYAxisVal; }
            set { minYAxisVal = value; }
        }
        
        /// <summary>
        /// Maximum Y Axis Value for this series group
        /// </summary>
        private double maxYAxisVal = double.PositiveInfinity;
        public double MaxYAxisVal
        {
            get { return maxYAxisVal; }
            set { maxYAxisVal = value; }
        }

        #region Stats

        public double AutoStatsMinYAxis
        {
            get { return autoStatsMinYAxis; }
            set { autoStatsMinYAxis = value; }
        }
        /// <summary>
        /// Same infinite unset markers as the Y axis bounds, kept apart for the statistics chart.
        /// </summary>
        private double autoStatsMinYAxis = double.NegativeInfinity;

        public double AutoStatsMaxYAxis
        {
            get { return autoStatsMaxYAxis; }
            set { autoStatsMaxYAxis = value; }
        }
        private double autoStatsMaxYAxis = double.PositiveInfinity;

        #endregion

        #region Custom Limits Properties

        private int customLimitRowsStartIndex = -1;
        /// <summary>
        /// Custom Limits Row Start index
        /// </summary>
        public int CustomLimitRowsStartIndex
        {
            get { return customLimitRowsStartIndex; }
            set { customLimitRowsStartIndex = value; }
        }

        private int customLimitRowsStopIndex = -1;
        /// <summary>
        /// Custom Limits Row Stop Index
        /// </summary>
        public int CustomLimitRowsStopIndex
        {
            get { return customLimitRowsStopIndex; }
            set { customLimitRowsStopIndex = value; }
        }

        private bool hasCustomLimit = false;
        /// <summary>
        /// True will hold if this Linear Series group has a Custom Limit
        /// </summary>
        public bool HasCustomLimit
        {
            get { return hasCustomLimit; }
            set { hasCustomLimit = value; }
        }
        #endregion

        #region Plot Point Properties

        /// <summary>
        /// "Default" means no user override of the series type.
        /// </summary>
        private string _chartSeriesType = "Default";
        /// <summary>
        /// The user defined type of this series. This property allows the user to override the default series property.
        /// </summary>
        public string ChartSeriesType
        {
            get { return _chartSeriesType; }
            set { _chartSeriesType = value; }
        }
        #endregion
    }
}
