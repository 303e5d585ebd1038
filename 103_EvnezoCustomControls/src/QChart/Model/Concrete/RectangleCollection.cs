/*
 * Holds the position, size and brush of one rectangle to draw.
 */
using System.Windows.Media;
namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    public class RectangleCollection
    {
        /// <summary>
        /// Note the parameter order: height comes before width.
        /// </summary>
        public RectangleCollection(double x, double y, double height, double width, Brush brush)
        {
            X = x;
            Y = y;
            Height = height;
            Width = width;
            Brush = brush;
        }
        public double X { get; set; }
        public double Y { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
        public Brush Brush { get; set; }
    }
}
