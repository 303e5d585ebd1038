namespace EVNEZO.CustomControls.QChart.Model.Factory
{
    using EVNEZO.CustomControls.QChart.Interface;
    using EVNEZO.CustomControls.QChart.Model.Concrete;
    using EVNEZO.CustomControls.QCommunicator;

    /// <summary>
    /// Provides Screen capture object
    /// </summary>
    public class ScreenCaptureFactory : IScreenCaptureFactory
    {
        /// <summary>
        /// Gets the object.
        /// </summary>
        /// <param name="communicator">The <see cref="QCommunicatorBase"/></param>         
        /// <returns>The <see cref="IScreenCapture"/></returns>
        public IScreenCapture GetObject(QCommunicatorBase communicator)
        {
            // Each call creates a new capture object bound to the given communicator.
            return new ScreenCapture(communicator);
        }
    }
}
