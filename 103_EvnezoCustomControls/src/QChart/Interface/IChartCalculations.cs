namespace EVNEZO.CustomControls.QChart.Interface
{
    /// <summary>
    /// An interface capturing calculations and other related necessities required for drawing all possible plot types in the graph.
    /// </summary>
    public interface IChartCalculations
    {
        /// <summary>
        /// Href calculations required by all the available chart types in <see cref="EVNEZO.CustomControls.QChart.Enums.ChartType"/> .
        /// </summary>
        void Calculate(object parameter);
    }
}
