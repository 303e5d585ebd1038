/*
 * Holds a histogram's chart output: axis titles, working tables, column index ranges into those
 * tables, per-key statistics and serialized chart series. Only the members marked DataMember
 * travel through the data contract; the tables, index ranges, statistics dictionary and computed
 * ranges stay local. CalculateMeanStdRange reads the Mean and StdDev of every entry in
 * StatisticsDict and stores the spread of each in MeanRange and StdDevRange, so the dictionary
 * must be filled before it runs.
 */
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;

namespace RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure
{
    [DataContract]
    public class HistogramData : OutputData
    {
        /// <summary>
        /// The Y axis and normal distribution titles start with defaults, while the X axis title
        /// stays null until set.
        /// </summary>
        private string yAxisTitle = "Frequency";
        private string normalDistTitle = "Normal Dist";
        private string xAxisTitle;

        [DataMember]
        public string YAxisTitle
        {
            get { return yAxisTitle; }
            set { yAxisTitle = value; }
        }

        [DataMember]
        public string NormalDistTitle
        {
            get { return normalDistTitle; }
            set { normalDistTitle = value; }
        }

        [DataMember]
        public string XAxisTitle
        {
            get { return xAxisTitle; }
            set { xAxisTitle = value; }
        }

        /// <summary>
        /// DataTbl has no DataMember, so the data contract serializer leaves it out. It is created
        /// empty so callers can add columns at once.
        /// </summary>
        private DataTable dataTbl = new DataTable();
        public DataTable DataTbl
        {
            get { return dataTbl; }
            set { dataTbl = value; }
        }

        /// <summary>
        /// Every column index pair starts at -1, a value no DataTable column can have, so a range
        /// still at -1 has not been assigned.
        /// </summary>
        private int histogramColumnStartIndex = -1;
        public int HistogramColumnStartIndex
        {
            get { return histogramColumnStartIndex; }
            set { histogramColumnStartIndex = value; }
        }

        private int histogramColumnStopIndex = -1;
        public int HistogramColumnStopIndex
        {
            get { return histogramColumnStopIndex; }
            set { histogramColumnStopIndex = value; }
        }

        private int normalDistColumnStartIndex = -1;
        public int NormalDistColumnStartIndex
        {
            get { return normalDistColumnStartIndex; }
            set { normalDistColumnStartIndex = value; }
        }

        private int normalDistColumnStopIndex = -1;
        public int NormalDistColumnStopIndex
        {
            get { return normalDistColumnStopIndex; }
            set { normalDistColumnStopIndex = value; }
        }

        private int limitColumnStartIndex = -1;
        public int LimitColumnStartIndex
        {
            get { return limitColumnStartIndex; }
            set { limitColumnStartIndex = value; }
        }

        private int limitColumnStopIndex = -1;
        public int LimitColumnStopIndex
        {
            get { return limitColumnStopIndex; }
            set { limitColumnStopIndex = value; }
        }

        /// <summary>
        /// HistogramChartSeries and XAxisValues have no initializer and are null until assigned.
        /// </summary>
        [DataMember]
        public List<ChartSeries> HistogramChartSeries { get; set; }

        [DataMember]
        public List<string> XAxisValues { get; set; }


        private DataTable distributionTbl = new DataTable();
        /// <summary>
        /// Table which holds normal distribution columns and histogram columns. 
        /// Normal distribution uses the table with mean and std dev according to the legend uniqueness.
        /// Each row of this table will have one normal distribution and histogram combined.(x axis values, normal dist,histogram)
        /// </summary>
        public DataTable DistributionTbl
        {
            get { return distributionTbl; }
            set { distributionTbl = value; }
        }

        /// <summary>
        /// The ordinal comparer makes key lookups case-sensitive and independent of culture, so
        /// keys that differ only in case are distinct entries.
        /// </summary>
        private Dictionary<string, HistogramStatsData> statisticsDict = new Dictionary<string, HistogramStatsData>(System.StringComparer.Ordinal);
        public Dictionary<string, HistogramStatsData> StatisticsDict
        {
            get { return statisticsDict; }
            set { statisticsDict = value; }
        }
        
        #region Application Level properties

        /// <summary>
        /// MeanRange stays NaN until CalculateMeanStdRange finds at least one non-NaN mean;
        /// StdDevRange follows the same rule for standard deviations.
        /// </summary>
        private double meanRange = double.NaN;
        public double MeanRange
        {
            get { return meanRange; }
            set
            {
            }
        }

        private double stdDevRange = double.NaN;
        public double StdDevRange
        {
            get { return stdDevRange; }
            set
            {
            }
        }

        #endregion

        /// <summary>
        /// Finds the largest and smallest Mean and StdDev across all entries, treating NaN as
        /// missing, and stores max minus min. Example: means 2, NaN and 5 give a MeanRange of 3,
        /// and a single entry gives 0. Means and standard deviations are skipped independently, so
        /// an entry with a mean but a NaN StdDev still counts toward the mean range.
        /// </summary>
        public void CalculateMeanStdRange()
        {
            //default values
            double maxMean = double.NaN;
            double minMean = double.NaN;
            double maxStdDev = double.NaN;
            double minStdDev = double.NaN;
             
            foreach(KeyValuePair<string,HistogramStatsData> _histStatD in statisticsDict)
            {
                if(!double.IsNaN(_histStatD.Value.Mean))
                {
                    // The first non-NaN mean seeds both the maximum and the minimum. Comparisons
                    // against NaN are always false, so without this seed the NaN start value would
                    // never be replaced.
                    if(double.IsNaN(maxMean))
                    {
                        maxMean = _histStatD.Value.Mean;
                    }
                    else
                    {
                        if (_histStatD.Value.Mean > maxMean)
                        {
                            maxMean = _histStatD.Value.Mean;
                        }
                    }

                    if (double.IsNaN(minMean))
                    {
                        minMean = _histStatD.Value.Mean;
                    }
                    else
                    {
                        if (_histStatD.Value.Mean < minMean)
                        {
                            minMean = _histStatD.Value.Mean;
                        }
                    }
                }

                if(!double.IsNaN(_histStatD.Value.StdDev))
                {
                    if(double.IsNaN(maxStdDev))
                    {
                        maxStdDev = _histStatD.Value.StdDev;
                    }
                    else
                    {
                        if (_histStatD.Value.StdDev > maxStdDev)
                        {
                            maxStdDev = _histStatD.Value.StdDev;
                        }  
                    }

                    if(double.IsNaN(minStdDev))
                    {
                        minStdDev = _histStatD.Value.StdDev;
                    }
                    else
                    {
                        if (_histStatD.Value.StdDev < minStdDev)
                        {
                            minStdDev = _histStatD.Value.StdDev;
                        }
                    }
                }
            }

            // A range is written only when values were found. With an empty dictionary or only NaN
            // values, the previous MeanRange or StdDevRange is kept unchanged.
            if(!(double.IsNaN(maxMean) || double.IsNaN(minMean)))
            {
                meanRange = maxMean - minMean;
            }

            if (!(double.IsNaN(minStdDev) || double.IsNaN(maxStdDev)))
            {
                stdDevRange = maxStdDev - minStdDev;
            }
        }

        /// <summary>
        /// Data that has minXAxis value (across all the series) for this histogram. The minXAxis is the minimum X axis value
        /// across all series and is used to normalize the histogram graph.
        /// </summary>
        internal double MinXAxis
        {
            get { return minXAxis; }
            set { minXAxis = value; }
        }
        /// <summary>
        /// Both X axis bounds start at NaN, meaning no value has been recorded yet, and neither is
        /// part of the data contract.
        /// </summary>
        private double minXAxis = double.NaN;

        /// <summary>
        /// Data that has maxXAxis value (across all the series) for this histogram. The maxXAxis is the maximum X axis value
        /// across all series and is used to normalize the histogram graph.
        /// </summary>
        internal double MaxXAxis
        {
            get { return maxXAxis; }
            set { maxXAxis = value; }
        }
        private double maxXAxis = double.NaN;

    }
}
