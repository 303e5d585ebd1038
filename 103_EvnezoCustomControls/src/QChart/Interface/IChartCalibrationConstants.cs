using System.Collections.Generic;
using System.Windows.Media;
using EVNEZO.CustomControls.QChart.Enums;
using EVNEZO.CustomControls.QChart.Model.Concrete;

namespace EVNEZO.CustomControls.QChart.Interface
{
    /// <summary>
    /// An interface capturing the calibration related attributes pertaining to a given chart instance.
    /// </summary>
    public interface IChartCalibrationConstants
    {
        /// <summary>
        /// Gets or sets the X scaling factor which explains the amount
        /// by which the drawing coordinates must be scaled for drawing function
        /// values. No units encompasses the factor because the factor is a multiplying factor.
        /// </summary>
        /// <value><see cref="double"/> value representing the scaling factor as a multiple.</value>
        double XScalingFactor { get; set; }

        /// <summary>
        /// Gets or sets the Y scaling factor which explains the amount
        /// by which the drawing coordinates must be scaled for drawing function
        /// values. No units encompasses the factor because the factor is a multiplying factor.
        /// </summary>
        /// <value><see cref="double"/> value representing the scaling factor as a multiple.</value>
        double YScalingFactor { get; set; }

        /// <summary>
        /// Gets or sets the X origin offset <see cref="double"/> value.
        /// </summary>
        /// <value><see cref="double"/> value capturing the X origin offset.</value>
        double XOriginOffset { get; set; }

        /// <summary>
        /// Gets or sets the Y origin offset <see cref="double"/> value.
        /// </summary>
        /// <value><see cref="double"/> value capturing the Y origin offset.</value>
        double YOriginOffset { get; set; }

        /// <summary>
        /// Gets or sets the X correction offset <see cref="double"/> value.
        /// </summary>
        /// <value><see cref="double"/> value capturing the X correction offset.</value>
        double XCorrectionOffset { get; set; }

        /// <summary>
        /// Gets or sets the Y correction offset <see cref="double"/> value.
        /// </summary>
        /// <value><see cref="double"/> value capturing the Y correction offset.</value>
        double YCorrectionOffset { get; set; }

        /// <summary>
        /// Gets or sets the X origin <see cref="double"/> value.
        /// </summary>
        /// <value><see cref="double"/> value capturing the X origin.</value>
        double XOrigin { get; set; }

        /// <summary>
        /// Gets or sets the Y origin <see cref="double"/> value.
        /// </summary>
        /// <value><see cref="double"/> value capturing the Y origin.</value>
        double YOrigin { get; set; }

        /// <summary>
        /// Gets or sets lines which represent the Grid-Lines.
        /// Helps with capturing the co-ordinates of a grid-line that is drawn on the graph.
        /// </summary>
        /// <value>List of <see cref="QLine"/> objects</value>
        List<QLine> Lines { get; set; }

        /// <summary>
        /// Gets or sets the type of the graph that is being plot-ed.
        /// </summary>
        /// <value>A valid <see cref="ChartType"/> value</value>
        ChartType GraphType { get; set; }

        /// <summary>
        /// Gets the calculated axis data.
        /// The axis data is a <see cref="Dictionary{TKey,TValue}" /> with Key as a
        /// <see cref="Axis" /> type colection and the value being <see cref="AxisData" /> type collection.
        /// </summary>
        /// <value>
        /// The calculated axis data.
        /// </value>
        Dictionary<Axis, AxisData> CalculatedAxisData { get; set; }

        /// <summary>
        /// Gets or sets the heat index brush map.
        /// </summary>
        /// <value>
        /// The heat index brush map.
        /// </value>
        Dictionary<double, Brush> HeatIndexBrushMap { get; set; }
    }
}
