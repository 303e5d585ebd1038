using System;
using EVNEZO.CustomControls.QChart.Enums;

namespace EVNEZO.CustomControls.QChart.Constants
{
    /// <summary>
    /// PropertyDefaultValues contains the member variables with Default values assigned to properties.
    /// </summary>
    public class PropertyDefaultValues
    {
        /// <summary>
        /// GraphType indicates the type of Graph to be displayed
        /// </summary>
        public const ChartType GraphType = ChartType.Line;

        /// <summary>
        /// ShowXGridInterval specifies if interval on X axis needs to be rendered
        /// </summary>
        public const bool ShowXGridInterval = true;

        /// <summary>
        /// ShowYGridInterval specifies if interval on Y axis needs to be rendered
        /// </summary>
        public const bool ShowYGridInterval = true;

        /// <summary>
        /// ShowYAxisGrid specifies if horizontal lines needs to be rendered
        /// </summary>
        public const bool ShowYAxisGrid = false;

        /// <summary>
        /// ShowXAxisGrid specifies if vertical lines need to be rendered
        /// </summary>
        public const bool ShowXAxisGrid = false;

        /// <summary>
        /// YAxisGridInterval specify the interval on y axis
        /// </summary>
        public const int YAxisGridInterval = 5;

        /// <summary>
        /// XAxisGridInterval specify the interval on X axis
        /// </summary>
        public const int XAxisGridInterval = 5;

        /// <summary>
        /// XMax indicates the maximum X-coordinate to be plotted
        /// </summary>
        public const Double XMax = Double.NaN;

        /// <summary>
        /// YMax indicates the maximum Y-coordinate to be plotted
        /// </summary>
        public const Double YMax = Double.NaN;

        /// <summary>
        /// XMin indicates the minimum X-coordinate to be plotted
        /// </summary>
        public const Double XMin = Double.NaN;

        /// <summary>
        /// YMin indicates the minimum Y-coordinate to be plotted
        /// </summary>
        public const Double YMin = Double.NaN;

        /// <summary>
        /// XAxisLabel indicates the label to be written on the X-axis
        /// </summary>
        public const string XAxisLabel = "X-Axis";

        /// <summary>
        /// YAxisLabel indicates the label to be written on the Y-axis
        /// </summary>
        public const string YAxisLabel = "Y-Axis";

        /// <summary>
        /// Indicates to display Zoom Controls such as zoom-in, zoom-out and percentage
        /// </summary>
        public const bool ShowZoomControls = true;

        /// <summary>
        /// DockLegend specifies where legend will be displayed i.e. left or right
        /// </summary>
        public const DockLegend DockLegend = Enums.DockLegend.Right;

        /// <summary>
        /// ShowLegend specifies if the legend will be displayed
        /// </summary>
        public const bool ShowLegend = false;

        /// <summary>
        /// Default Property Value of AutoGridInterval
        /// </summary>
        public const bool AutoGridInterval = false;

        /// <summary>
        /// Default Property Value of EnableSelectToZoom
        /// </summary>
        public const bool EnableSelectToZoom = false;

        /// <summary>
        /// Mininum Heat value
        /// </summary>
        public const double MinHeat = 0;

        /// <summary>
        /// Maximum Heat value
        /// </summary>
        public const double MaxHeat = 100;

        /// <summary>
        /// This field is static but not const, unlike the others, so its value can be changed at
        /// run time and every later reader sees the change.
        /// </summary>
        public static HeatColors MinColor = HeatColors.Blue;

        /// <summary>
        /// Also static and not const, so it can be changed at run time like MinColor.
        /// </summary>
        public static HeatColors MaxColor = HeatColors.Yellow;
        
        /// <summary>
        /// Default heat value unit
        /// </summary>
        public const string HeatUnit = "";
    }
}
