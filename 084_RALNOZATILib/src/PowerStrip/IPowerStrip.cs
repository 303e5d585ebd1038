/*
 * Switches one numbered outlet on or off per call.
 */
namespace RALNOZA.TILib.PowerStrip
{
    public interface IPowerStrip
    {
        void TurnOnOutlet(int outletNumber);
        void TurnOffOutlet(int outletNumber);
    }
}
