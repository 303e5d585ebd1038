/*
 * Base chart model that records only its chart type, which starts as ChartType.Unknown until a
 * subclass sets its own.
 */
using EVNEZO.CustomControls.QCommunicator;
namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    public class ChartModelBase
    {
        public ChartModelBase(QCommunicatorBase communicator)
        {
            Chart = Enums.ChartType.Unknown;
        }

        public Enums.ChartType Chart { get; set; }
    }
}
