/*
 * Builds the chart infrastructure properties around the given communicator.
 */
using EVNEZO.CustomControls.QCommunicator;
namespace EVNEZO.CustomControls.QChart.Interface
{
    public interface IChartInfrastructureFactory
    {
        IChartInfrastructure GetChartInfrastructure(QCommunicatorBase communicator);
    }
}
