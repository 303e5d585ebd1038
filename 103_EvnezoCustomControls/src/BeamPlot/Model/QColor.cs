/*
 * Holds a red, green, blue and alpha value as doubles; alpha defaults to 0 when omitted.
 */
using EVNEZO.CustomControls.BeamPlot.Interface;

namespace EVNEZO.CustomControls.BeamPlot.Model
{
    public class QColor: IQColor
    {
        public QColor(double r, double g, double b, double a = 0) {
            R = r;
            G = g;
            B = b;
            A = a;
        }
        public double R { get; set; }
        public double G { get; set; }
        public double B { get; set; }
        public double A { get; set; }
    }
}
