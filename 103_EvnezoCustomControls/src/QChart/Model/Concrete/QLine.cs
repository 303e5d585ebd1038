/*
 * Line segment between two points; Point is a value type, so change Start or End by assigning a
 * whole new Point.
 */
using System.Windows;
namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    public class QLine
    {
        public QLine(double startx, double starty, double endx, double endy)
        {
            this.Start = new Point(startx, starty);
            this.End = new Point(endx, endy);
        }
        public Point Start { get; set; }
        public Point End { get; set; }
    }
}
