/*
 * Builds the screen capture object around the given communicator.
 */
using EVNEZO.CustomControls.QCommunicator;
namespace EVNEZO.CustomControls.QChart.Interface
{
    public interface IScreenCaptureFactory
    {
        IScreenCapture GetObject(QCommunicatorBase communicator);
    }
}
