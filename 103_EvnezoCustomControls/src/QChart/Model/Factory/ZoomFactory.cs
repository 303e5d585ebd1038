namespace EVNEZO.CustomControls.QChart.Model.Factory
{
    /// <summary>
    /// Provides Zoom object
    /// </summary>
    using EVNEZO.CustomControls.QChart.Interface;
    using EVNEZO.CustomControls.QChart.Model.Concrete;
    using EVNEZO.CustomControls.QCommunicator;

    /// <summary>
    /// Zoom Factory <see cref="IZoomFactory"/>
    /// </summary>
    public class ZoomFactory : IZoomFactory
    {
        /// <summary>
        /// Gets the zoom object.
        /// </summary>
        /// <param name="communicator">The <see cref="QCommunicatorBase"/> </param>
        /// <param name="chartLayout">The <see cref="IChartLayout"/> </param>
        /// <returns>The <see cref="IZoom"/> </returns>
        public IZoom GetZoomObject(QCommunicatorBase communicator, IChartLayout chartLayout)
        {
            // Each call creates a new Zoom tied to the given communicator and layout.
            return new Zoom(communicator, chartLayout);
        }
    }

    /// <summary>
    /// AppCommandImplementation Factory <see cref="IAppCommandsImplementationFactory"/>
    /// </summary>
    public class AppCommandImplementationFactory : IAppCommandsImplementationFactory
    {
        /// <summary>
        /// Gets the application commands implementation.
        /// </summary>
        /// <param name="communicator">The <see cref="QCommunicatorBase"/> </param>
        /// <returns>The <see cref="IAppCommandsImplementation"/> </returns>
        public IAppCommandsImplementation GetAppCommandsImplementation(QCommunicatorBase communicator)
        {
            // Each call creates a new implementation object bound to the given communicator.
            return new AppCommandImplementation(communicator);
        }
    }

    /// <summary>
    /// ApplicationCommands Factory <see cref="IApplicationCommandsFactory"/>
    /// </summary>
    public class ApplicationCommandsFactory : IApplicationCommandsFactory
    {
        /// <summary>
        /// Gets the application commands.
        /// </summary>
        /// <param name="communicator">The <see cref="QCommunicatorBase"/> </param>
        /// <param name="appCommandsImplementationFactory">The <see cref="IAppCommandsImplementationFactory"/> </param>
        /// <returns>The <see cref="IApplicationCommands"/> </returns>
        public IApplicationCommands GetApplicationCommands(QCommunicatorBase communicator, IAppCommandsImplementationFactory appCommandsImplementationFactory)
        {
            // The commands and their implementation are built with the same communicator.
            return new ApplicationCommands(communicator, appCommandsImplementationFactory.GetAppCommandsImplementation(communicator));
        }
    }
}
