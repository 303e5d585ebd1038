/*
 * Mutable data point holding X, Y and a double Index; the two-argument constructor sets Index to
 * -1.
 */
using EVNEZO.CustomControls.QChart.Interface;
namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    public class QChartPointData : IQChartPointData
    {
        public QChartPointData(double x, double y, double index)
        {
            X = x;
            Y = y;
            Index = index;
        }

        public QChartPointData(double x, double y) : this(x, y, -1)
        {
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Index { get; set; }
    }
}
