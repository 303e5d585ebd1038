namespace EVNEZO.CustomControls.QChart.Interface
{
    /// <summary>
    /// An Interface type to define the contract for a factory, generating <see cref="IChart" /> objects.
    /// </summary>
    public interface IChartFactory
    {
        /// <summary>
        /// Returns a new chart object for drawing.
        /// </summary>
        IChart GetChart();
    }
}
