using System.Collections.ObjectModel;
namespace EVNEZO.CustomControls.QChart.Interface
{
    /// <summary>
    /// An base interface type to qualify the classes which will provide necessary drawing abilities.
    /// </summary>
    /// <typeparam name="T">The type of the object being passed, upon which calculations are made and consumed ny callers subsequently</typeparam>
    public interface IChartModel<T>
    {
        /// <summary>
        /// Gets or sets the original items provided for the drawing of the graph.
        /// </summary>
        /// <value>
        /// The original items.
        /// </value>
        ObservableCollection<T> OriginalItems { get; set; }

        /// <summary>
        /// Gets or sets the calculated chart constants.
        /// These constants are required for calculating the drawing parameters on the line graph.
        /// </summary>
        /// <value>
        /// The chart constants.
        /// </value>
        IChartCalibrationConstants ChartConstants { get; set; }

        /// <summary>
        /// Draws this instance.
        /// </summary>
        void Draw(object parameter);
    }
}
