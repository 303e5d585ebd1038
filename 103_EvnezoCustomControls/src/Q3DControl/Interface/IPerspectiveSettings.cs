/*
 * Read-only projection values matching GetPerspective's four float parameters, held as doubles.
 */
namespace EVNEZO.CustomControls.Q3DControl.Interface
{
    public interface IPerspectiveSettings
    {
        double Fovy { get; }

        double Aspect { get; }

        double ZNear { get; }

        double ZFar { get; }
    }
}
