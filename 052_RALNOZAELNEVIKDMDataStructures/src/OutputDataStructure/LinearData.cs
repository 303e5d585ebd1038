/*
 * Holds a line chart's output: series groups that each have their own table, axis titles, shared X
 * axis values, and the automatic Y axis limits for the primary and secondary axes.
 * UpdateSeriesColumns adds a table column for each X axis value to every group.
 * CalculateAutoLimits folds each group's MinYAxisVal and MaxYAxisVal into the axis limits, so the
 * groups must carry their Y bounds before it runs. Only DataMember properties are serialized; the
 * group list and the computed limits are not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure
{
    /// <summary>
    /// The explicit namespace fixes the XML namespace that the data contract serializer writes, so
    /// it must match on both ends.
    /// </summary>
    [DataContract(Namespace = "RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure")]
    public class LinearData : OutputData
    {
        private List<LinearSeriesGroup> seriesGroupList = new List<LinearSeriesGroup>();
        public List<LinearSeriesGroup> SeriesGroupList
        {
            get { return seriesGroupList; }
            set { seriesGroupList = value; }
        }

        [DataMember]
        public string XAxisTitle { get; set; }
        [DataMember]
        public string PrimaryYAxisTitle { get; set; }
        [DataMember]
        public string SecondaryYAxisTitle { get; set; }

        #region Hover Over Properties

        [DataMember]
        public List<string> XAxisValues
        {
            get { return xAxisValues; }
            set { xAxisValues = value; }
        }
        private List<string> xAxisValues = new List<string>();


        /// <summary>
        /// This function will update the table columns from the X axis values
        /// </summary>
        public void UpdateSeriesColumns()
        {
            // Groups whose table is null or has no rows are skipped. Columns.Contains guards
            // against adding the same name twice, which would throw; an X value list of A, B, A
            // adds only columns A and B. Columns added by name take the default string type.
            for (int _groupIndex = 0; _groupIndex < seriesGroupList.Count; _groupIndex++)
            {
                if (seriesGroupList[_groupIndex].SeriesTbl != null && seriesGroupList[_groupIndex].SeriesTbl.Rows.Count > 0)
                {
                    for (int _colIndex = 0; _colIndex < xAxisValues.Count; _colIndex++)
                    {
                        if (!seriesGroupList[_groupIndex].SeriesTbl.Columns.Contains(xAxisValues[_colIndex]))
                        {
                            seriesGroupList[_groupIndex].SeriesTbl.Columns.Add(xAxisValues[_colIndex]);
                        }
                    }
                }
            }
        }

        public double AutoMinYAxis
        {
            get { return autoMinYAxis; }
            set { autoMinYAxis = value; }
        }
        /// <summary>
        /// The infinite defaults mark a limit as not yet set. CalculateAutoLimits replaces them
        /// with the first group's bounds on that axis, and an axis with no groups keeps its
        /// infinite value.
        /// </summary>
        private double autoMinYAxis = double.NegativeInfinity;

        public double AutoMaxYAxis
        {
            get { return autoMaxYAxis; }
            set { autoMaxYAxis = value; }
        }
        private double autoMaxYAxis = double.PositiveInfinity;

        public double AutoMinSecYAxis
        {
            get { return autoMinSecYAxis; }
            set { autoMinSecYAxis = value; }
        }
        private double autoMinSecYAxis = double.NegativeInfinity;

        public double AutoMaxSecYAxis
        {
            get { return autoMaxSecYAxis; }
            set { autoMaxSecYAxis = value; }
        }
        private double autoMaxSecYAxis = double.PositiveInfinity;

        /// <summary>
        /// This information will be serliazed onto DARAT and read back in WDP for 
        /// harvest stamping
        /// </summary>
        [DataMember]
        public Dictionary<string, string> SerializedYAxisAutoMinMax { get; set; }

        #endregion


        #region Stats Chart Properties

        [DataMember]
        public List<SerializedStatisticsSeries> StatsChartSeriesList { get; set; }

        #endregion



        #region Properties for Excel towards end of the workflow

        [DataMember]
        public List<ChartSeries> ChartSeriesList { get; set; }

        #endregion

        /// <summary>
        /// This is a function which determines the Auto Min and Max Limits for this linear data.
        /// </summary>
        public void CalculateAutoLimits()
        {
            // Secondary groups feed the secondary axis limits, and all other groups feed the
            // primary ones. Example: primary groups with bounds (1, 10) and (-2, 8) give
            // AutoMinYAxis -2 and AutoMaxYAxis 10. The fields are not reset, so calling this again
            // can only widen the limits.
            foreach (LinearSeriesGroup serGrp in seriesGroupList)
            {
                if (serGrp.IsSecondarySeries == true)
                {
                    //check if this value is the minimum auto Limit
                    if (double.IsNegativeInfinity(autoMinSecYAxis) || serGrp.MinYAxisVal < autoMinSecYAxis)
                    {
                        autoMinSecYAxis = serGrp.MinYAxisVal;
                    }

                    //check if this value is the maximum auto Limit
                    if (double.IsPositiveInfinity(autoMaxSecYAxis) || serGrp.MaxYAxisVal > autoMaxSecYAxis)
                    {
                        autoMaxSecYAxis = serGrp.MaxYAxisVal;
                    }

                }
                else
                {
                    //check if this value is the minimum auto Limit
                    if (double.IsNegativeInfinity(autoMinYAxis) || serGrp.MinYAxisVal < autoMinYAxis)
                    {
                        autoMinYAxis = serGrp.MinYAxisVal;
                    }

                    //check if this value is the maximum auto Limit
                    if (double.IsPositiveInfinity(autoMaxYAxis) || serGrp.MaxYAxisVal > autoMaxYAxis)
                    {
                        autoMaxYAxis = serGrp.MaxYAxisVal;
                    }
                }
            }
        }
    }
}
