/*
 * Builds chart calculations from the communicator, the chart infrastructure settings and the chart
 * layout.
 */
using EVNEZO.CustomControls.QCommunicator;
namespace EVNEZO.CustomControls.QChart.Interface
{
    public interface IChartCalculationsFactory
    {
        IChartCalculations GetChartCalculations(QCommunicatorBase communicator, IChartInfrastructure chartInfra,
            IChartLayout chartLayout);
    }
}
