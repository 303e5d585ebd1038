/*
 * Holds one sample as polar angle theta, azimuth phi and magnitude. The constructor takes theta
 * before phi.
 */
using EVNEZO.CustomControls.BeamPlot.Interface;

namespace EVNEZO.CustomControls.BeamPlot.Model
{
    public class SphericalCords : ISphericalCords
    {

        public SphericalCords(double theta, double phi, double magnitude) {
            Phi = phi;
            Theta = theta;
            Magnitude = magnitude;
        }
        public double Magnitude { get; set; }
        public double Phi { get; set; }
        public double Theta { get; set; }
    }
}
