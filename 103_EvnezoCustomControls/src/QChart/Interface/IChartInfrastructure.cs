using System.Collections.ObjectModel;
using System.Windows.Media;
using EVNEZO.CustomControls.QChart.Enums;
using EVNEZO.CustomControls.QChart.Model.Concrete;

namespace EVNEZO.CustomControls.QChart.Interface
{
    /// <summary>
    /// This interface deals with defining the properties of the chart.
    /// Subscribes to properties that are required application-wide.
    /// </summary>
    // ReSharper disable once UnusedMember.Global
    public interface IChartInfrastructure
    {
        // Basic properties required by the Chart.

        /// <summary>
        /// Get or set the design of the chart.
        /// </summary>
        /// <value>
        /// The chart designed to follow.
        /// </value>
        ChartType GraphType { get; set; }

        /// <summary>
        /// Gets or sets the dock legend position to show on the resulting design.
        /// </summary>
        /// <value>
        /// The dock legend view.
        /// </value>
        DockLegend DockLegend { get; set; }

        /// <summary>
        /// Gets or sets a boolean flag to show or hide the zoom controls.
        /// </summary>
        /// <value>
        ///  <c>true</c> if [show zoom controls]; otherwise, <c>false</c>.
        /// </value>
        bool ShowZoomControls { get; set; }

        /// <summary>
        /// Gets or sets the items source for the chart.
        /// Every value that comes within the collection is a collection is a <see cref="ObservableCollection{T}"/>
        /// containing the <see cref="QChartCollection"/> with a name-value and a collection of <see cref="QChartPointData"/>
        /// which holds the values for a given series.
        /// </summary>
        /// <value>
        /// The items source.
        /// </value>
        ObservableCollection<QChartCollection> ItemsSource { get; set; }

        /// <summary>
        /// Gets or sets a boolean flag to show or hide the Y axis grid.
        /// </summary>
        /// <value>
        ///  <c>true</c> if show Y axis grid; otherwise, <c>false</c>.
        /// </value>
        bool ShowYAxisGrid { get; set; }

        /// <summary>
        /// Gets or sets a boolean flag to show or hide the X axis grid.
        /// </summary>
        /// <value>
        ///  <c>true</c> if [show x axis grid]; otherwise, <c>false</c>.
        /// </value>
        bool ShowXAxisGrid { get; set; }

        /// <summary>
        /// Gets or sets a boolean flag to show or hide the ShowXGridInterval.
        /// </summary>
        /// <value>
        ///  <c>true</c> if [show x grid interval]; otherwise, <c>false</c>.
        /// </value>
        bool ShowXGridInterval { get; set; }

        /// <summary>
        /// Gets or sets a boolean flag to show or hide the ShowYGridInterval.
        /// </summary>
        /// <value>
        ///  <c>true</c> if [show Y grid interval]; otherwise, <c>false</c>.
        /// </value>
        bool ShowYGridInterval { get; set; }

        /// <summary>
        /// Gets or sets a boolean flag to show or hide the Legend.
        /// </summary>
        /// <value>
        ///  <c>true</c> if [show legend]; otherwise, <c>false</c>.
        /// </value>
        bool ShowLegend { get; set; }

        /// <summary>
        /// Gets or sets the auto grid interval feature to toggle the consumption of <see cref="XAxisGridInterval"/>
        /// and <see cref="YAxisGridInterval"/> values.
        /// If <b>False</b>, then the calculations are based on user defined values against the given properties.
        /// </summary>
        /// <value>
        /// <b>True </b>, to self calculate the intervals.
        /// </value>
        bool AutoGridInterval { get; set; }

        /// <summary>
        /// Gets or sets the Y axis grid interval value to be consumed in the calculation for drawing the grid lines
        /// on the Y-axis Gridlines.
        /// </summary>
        /// <value>
        /// A valid hexadecimal <see cref="int"/> value.
        /// </value>
        int YAxisGridInterval { get; set; }

        /// <summary>
        /// Gets or sets the X axis grid interval value to be consumed in the calculation for drawing the grid lines
        /// on the X-axis Gridlines.
        /// A minimum valid value of 0, indicates that there will be NO grid lines on the X-axis.
        /// </summary>
        /// <value>
        /// A valid hexadecimal <see cref="int"/> value.
        /// </value>
        int XAxisGridInterval { get; set; }

        /// <summary>
        /// Gets or sets the x maximum value from the given set of value.
        /// If left un-initialised, the maximum value is derived as per the available in the data-set.
        /// </summary>
        /// <value>
        /// The x maximum.
        /// </value>
        double XMax { get; set; }

        /// <summary>
        /// Gets or sets the y maximum value from the given set of value.
        /// If left un-initialised, the maximum value is derived as per the available in the data-set.
        /// </summary>
        /// <value>
        /// The y maximum.
        /// </value>
        double YMax { get; set; }

        /// <summary>
        /// Gets or sets the x minimum value from the given set of value.
        /// If left un-initialised, the minimum value is derived as per the available in the data-set.
        /// </summary>
        /// <value>
        /// The x minimum.
        /// </value>
        double XMin { get; set; }

        /// <summary>
        /// Gets or sets the y minimum value from the given set of value.
        /// If left un-initialised, the minimum value is derived as per the available in the data-set.
        /// </summary>
        /// <value>
        /// The y minimum.
        /// </value>
        double YMin { get; set; }

        /// <summary>
        /// Gets or sets the X axis label to be displayed with the X axis.
        /// </summary>
        /// <value>
        /// The X axis label.
        /// </value>
        string XAxisLabel { get; set; }

        /// <summary>
        /// Gets or sets the Y axis label to be displayed with the X axis.
        /// </summary>
        /// <value>
        /// The Y axis label.
        /// </value>
        string YAxisLabel { get; set; }

        /// <summary>
        /// Gets or sets the minimum heat index value .
        /// This property is applicable if and only if the chart design of the graph is <see cref="ChartType.HeatMap"/>.
        /// </summary>
        /// <value>
        /// The minimum heat index.
        /// </value>
        double MinHeat { get; set; }

        /// <summary>
        /// Gets or sets the maximum heat index value .
        /// This property is applicable if and only if the chart design of the graph is <see cref="ChartType.HeatMap"/>.
        /// </summary>
        /// <value>
        /// The maximum heat index.
        /// </value>
        double MaxHeat { get; set; }

        /// <summary>
        /// Gets or sets the legend displayed unit of the heat index.
        /// </summary>
        /// <value>
        /// The legend displayed heat unit.
        /// </value>
        string HeatUnit { get; set; }

        /// <summary>
        /// Gets or sets the color of the minimum heat.
        /// </summary>
        /// <value>
        /// The color of the minimum heat.
        /// </value>
        Color? MinColor { get; set; }

        /// <summary>
        /// Gets or sets the color of the maximum heat.
        /// </summary>
        /// <value>
        /// The color of the maximum heat.
        /// </value>
        Color? MaxColor { get; set; }
    }
}
