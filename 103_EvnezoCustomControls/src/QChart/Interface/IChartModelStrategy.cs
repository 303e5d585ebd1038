using EVNEZO.CustomControls.QChart.Enums;
using EVNEZO.CustomControls.QChart.Model.Concrete;
namespace EVNEZO.CustomControls.QChart.Interface
{
    /// <summary>
    /// An interface for a single purpose of choosing the chart model.
    /// Helps fix the model of the chart based on the underlying <see cref="ChartType"/>.
    /// </summary>
    public interface IChartModelStrategy
    {
        /// <summary>
        /// Gets the chart model.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The <see cref="ChartModelBase"/> type base object for the given chart type</returns>
        ChartModelBase GetChartModel(ChartType type);
    }
}
