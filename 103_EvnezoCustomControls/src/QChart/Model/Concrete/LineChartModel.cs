/*
 * Marks a chart model as a line chart: the base constructor first sets Chart to ChartType.Unknown,
 * then this constructor replaces it with ChartType.Line.
 */
using EVNEZO.CustomControls.QChart.Constants;
using EVNEZO.CustomControls.QChart.Enums;
using EVNEZO.CustomControls.QChart.Interface;
using EVNEZO.CustomControls.QChart.Utility;
using EVNEZO.CustomControls.QCommunicator;
using System.Windows;
using System.Windows.Controls;
namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    public class LineChartModel : ChartModelBase
    {
        public LineChartModel(QCommunicatorBase communicator) : base(communicator)
        {
            Chart = Enums.ChartType.Line;
        }
    }
}
