/*
 * Builds the chart's command handlers around the communicator passed in.
 */
using EVNEZO.CustomControls.QCommunicator;
namespace EVNEZO.CustomControls.QChart.Interface
{
    public interface IAppCommandsImplementationFactory
    {
        IAppCommandsImplementation GetAppCommandsImplementation(QCommunicatorBase communicator);
    }
}
