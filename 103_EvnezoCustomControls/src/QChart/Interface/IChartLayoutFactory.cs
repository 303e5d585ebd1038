/*
 * Assembly-internal factory building the chart layout around a communicator.
 */
using EVNEZO.CustomControls.QCommunicator;
namespace EVNEZO.CustomControls.QChart.Interface
{
    internal interface IChartLayoutFactory
    {
        IChartLayout GetChartLayout(QCommunicatorBase communicator);
    }
}
