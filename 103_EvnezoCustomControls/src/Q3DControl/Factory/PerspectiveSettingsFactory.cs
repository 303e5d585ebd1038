/*
 * Creates PerspectiveSettings objects behind IPerspectiveSettingsFactory, passing field of view,
 * aspect ratio and near and far clip distances through unchanged.
 */
using EVNEZO.CustomControls.Q3DControl.Interface;

namespace EVNEZO.CustomControls.Q3DControl.Factory
{

    public class PerspectiveSettingsFactory : IPerspectiveSettingsFactory
    {
        public PerspectiveSettingsFactory()
        {

        }

        public IPerspectiveSettings GetPerspectiveSettings(double fovy, double aspect, double zNear, double zFar)
        {
            return new PerspectiveSettings(fovy, aspect, zNear, zFar);
        }
    }
}
