/*
 * Carries one series' histogram statistics: mean, standard deviation, and min and max limits, each
 * NaN until set, plus the raw values they are computed from. HistogramData.CalculateMeanStdRange
 * treats a NaN Mean or StdDev as absent.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure
{
    [DataContract]
    public class HistogramStatsData
    {
        private double mean = double.NaN;
        [DataMember]
        public double Mean
        {
            get { return mean; }
            set { mean = value; }
        }

        private double stdDev = double.NaN;
        [DataMember]
        public double StdDev
        {
            get { return stdDev; }
            set { stdDev = value; }
        }


        private double minLimit = double.NaN;
        [DataMember]
        public double MinLimit
        {
            get { return minLimit; }
            set { minLimit = value; }
        }

        private double maxLimit = double.NaN;
        [DataMember]
        public double MaxLimit
        {
            get { return maxLimit; }
            set { maxLimit = value; }
        }

        /// <summary>
        /// Vals is internal and has no DataMember, so the raw values are not serialized with the
        /// statistics.
        /// </summary>
        private List<double> vals = new List<double>();
        /// <summary>
        /// Holds actual data values to calculate the mean and standard deviation later.
        /// </summary>
        internal List<double> Vals
        {
            get { return vals; }
            set { vals = value; }
        }
    }
}
