/*
 * Stores a 2D point as two settable doubles, which the constructor initialises.
 */
using EVNEZO.CustomControls.BeamPlot.Interface;

namespace EVNEZO.CustomControls.BeamPlot.Model
{
    public class Coordinates : ICoordinates
    {
        public Coordinates(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }
}
