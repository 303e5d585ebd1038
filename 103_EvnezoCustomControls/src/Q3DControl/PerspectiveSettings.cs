using EVNEZO.CustomControls.Q3DControl.Interface;

namespace EVNEZO.CustomControls.Q3DControl
{
    /// <summary>
    /// Stores Perspective attributes like FOVY, Aspect Ratio, Near and Far Clipping 
    /// planes that are used to generate the perspective projection vertex shader
    /// </summary>
    public class PerspectiveSettings : IPerspectiveSettings
    {
        /// <summary>
        /// The values are stored as given, with no checks on their ranges or on ZNear being below
        /// ZFar.
        /// </summary>
        public PerspectiveSettings(double fovy, double aspect, double zNear, double zFar)
        {
            Fovy = fovy;
            Aspect = aspect;
            ZNear = zNear;
            ZFar = zFar;
        }
        public double Fovy { get; private set; }
        public double Aspect { get; private set; }
        public double ZNear { get; private set; }
        public double ZFar { get; private set; }
    }
}
