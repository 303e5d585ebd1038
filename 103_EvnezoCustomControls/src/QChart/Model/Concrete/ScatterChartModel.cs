/*
 * Same as the line model, but Chart ends up as ChartType.Scatter, replacing the base class's
 * Unknown.
 */
using EVNEZO.CustomControls.QChart.Interface;
using EVNEZO.CustomControls.QCommunicator;
namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    public class ScatterChartModel : ChartModelBase
    {
        public ScatterChartModel(QCommunicatorBase communicator) : base(communicator)
        {
            Chart = Enums.ChartType.Scatter;
        }
    }
}
