/*
 * Builds the zoom object from the communicator and the chart layout.
 */
using EVNEZO.CustomControls.QCommunicator;

namespace EVNEZO.CustomControls.QChart.Interface
{
    public interface IZoomFactory
    {
        IZoom GetZoomObject(QCommunicatorBase communicator, IChartLayout chartLayout);
    }
}
