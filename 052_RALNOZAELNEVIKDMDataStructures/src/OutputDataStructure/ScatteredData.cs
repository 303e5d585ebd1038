/*
 * Holds a scatter chart's output: titles for the X, primary Y and secondary Y axes, a Table of
 * strings with the plotted data, per-axis scale bounds with auto-scale switches, serialized chart
 * series, and a list of per-result display settings. Titles, chart series, auto-scale flags and
 * the serialized min/max dictionary are DataMembers. The table, scale bounds and display list are
 * not serialized with the contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using RALNOZA.ELNEVIK.DM.SharedLibrary;

namespace RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure
{
    [DataContract]
    public class ScatteredData : OutputData
    {
        /// <summary>
        /// Title of XAxis
        /// </summary>
        private string xAxisTitle;
        /// <summary>
        /// The axis titles have no defaults and stay null until set.
        /// </summary>
        [DataMember]
        public string XAxisTitle
        {
            get { return xAxisTitle; }
            set { xAxisTitle = value; }
        }

        /// <summary>
        /// Title of YAxis
        /// </summary>
        private string yAxisTitle;
        [DataMember]
        public string YAxisTitle
        {
            get { return yAxisTitle; }
            set { yAxisTitle = value; }
        }


        /// <summary>
        /// Title of Sec YAxis
        /// </summary>
        private string secYAxisTitle;
        /// <summary>
        /// The secondary Y axis has its own title, scale bounds and auto-scale flag, kept separate
        /// from the primary Y axis.
        /// </summary>
        [DataMember]
        public string SecYAxisTitle
        {
            get { return secYAxisTitle; }
            set { secYAxisTitle = value; }
        }

        /// <summary>
        /// DataTbl is created empty, so it is not null unless a caller assigns null.
        /// </summary>
        private Table<string> dataTable = new Table<string>();

        /// <summary>
        /// Data Table for this 3 dimension output data
        /// </summary>
        public Table<string> DataTbl
        {
            get { return dataTable; }
            set { dataTable = value; }
        }


        /// <summary>
        /// Every scale bound starts at NaN until assigned. None of them is a DataMember, so they
        /// are not carried by the data contract.
        /// </summary>
        private double xAxisMinScale = double.NaN;
        /// <summary>
        /// Min Scale of XAxis
        /// </summary>
        public double XAxisMinScale
        {
            get { return xAxisMinScale; }
            set { xAxisMinScale = value; }
        }


        private double xAxisMaxScale = double.NaN;
        /// <summary>
        /// Max Scale of XAxis
        /// </summary>
        public double XAxisMaxScale
        {
            get { return xAxisMaxScale; }
            set { xAxisMaxScale = value; }
        }

        private double yAxisMinScale = double.NaN;
        /// <summary>
        /// Min Scale of YAxis
        /// </summary>
        public double YAxisMinScale
        {
            get { return yAxisMinScale; }
            set { yAxisMinScale = value; }
        }


        private double yAxisMaxScale = double.NaN;
        /// <summary>
        /// Max Scale of YAxis
        /// </summary>
        public double YAxisMaxScale
        {
            get { return yAxisMaxScale; }
            set { yAxisMaxScale = value; }
        }

        private double secYAxisMinScale = double.NaN;
        /// <summary>
        /// Min Scale of Sec YAxis
        /// </summary>
        public double SecYAxisMinScale
        {
            get { return secYAxisMinScale; }
            set { secYAxisMinScale = value; }
        }

        private double secYAxisMaxScale = double.NaN;
        /// <summary>
        /// Max Scale of Sec YAxis
        /// </summary>
        public double SecYAxisMaxScale
        {
            get { return secYAxisMaxScale; }
            set { secYAxisMaxScale = value; }
        }

        #region Chart Display
        
        /// <summary>
        /// ScatterChartSeries has no initializer and is null until assigned.
        /// </summary>
        [DataMember]
        public List<ChartSeries> ScatterChartSeries { get; set; }

        #endregion
        /// <summary>
        /// Auto scaling is on by default for all three axes. These flags are serialized even though
        /// the explicit scale bounds are not.
        /// </summary>
        private bool useAutoScaleXAxis = true;
        [DataMember]
        public bool UseAutoScaleXAxis
        {
            get { return useAutoScaleXAxis; }
            set { useAutoScaleXAxis = value; }
        }

        private bool useAutoScaleYAxis = true;
        [DataMember]
        public bool UseAutoScaleYAxis
        {
            get { return useAutoScaleYAxis; }
            set { useAutoScaleYAxis = value; }
        }

        private bool useAutoScaleSecYAxis = true;
        [DataMember]
        public bool UseAutoScaleSecYAxis
        {
            get { return useAutoScaleSecYAxis; }
            set { useAutoScaleSecYAxis = value; }
        }

        /// <summary>
        /// Each entry pairs two strings with a SeriesDisplayProperties. The list starts empty and
        /// is not a DataMember.
        /// </summary>
        private List<System.Tuple<string, string, FormatDescriptorStructure.SeriesDisplayProperties>> resultDisplayList = new List<System.Tuple<string, string, FormatDescriptorStructure.SeriesDisplayProperties>>();
        public List<System.Tuple<string, string, FormatDescriptorStructure.SeriesDisplayProperties>> ResultDisplayList
        {
            get { return resultDisplayList; }
            set { resultDisplayList = value; }
        }

        #region Properties for Excel towards end of the workflow

        /// <summary>
        /// This information will be serliazed onto DARAT and read back in WDP for 
        /// harvest stamping
        /// </summary>
        [DataMember]
        public Dictionary<string, string> SerializedYAxisAutoMinMax { get; set; }

		#endregion

    }
}
