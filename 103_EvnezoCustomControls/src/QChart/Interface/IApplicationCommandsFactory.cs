/*
 * Builds the chart's commands from a communicator and a factory for their handler implementations.
 */
using EVNEZO.CustomControls.QCommunicator;

namespace EVNEZO.CustomControls.QChart.Interface
{
    public interface IApplicationCommandsFactory
    {
        IApplicationCommands GetApplicationCommands(QCommunicatorBase communicator,
            IAppCommandsImplementationFactory appCommandsImplementationFactory);
    }
}
