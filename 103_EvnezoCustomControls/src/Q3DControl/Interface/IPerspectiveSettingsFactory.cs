/*
 * Creates perspective settings from the four projection values given.
 */
namespace EVNEZO.CustomControls.Q3DControl.Interface
{
    public interface IPerspectiveSettingsFactory
    {
        IPerspectiveSettings GetPerspectiveSettings(double fovy, double aspect, double zNear, double zFar);
    }
}
