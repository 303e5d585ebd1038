/*
 * Declares a load with bounded resistance and reactance states, set together, plus fan switching.
 */
namespace RALNOZA.TILib.ZRXLoad
{
    public interface IZRXLoad
    {
        byte maxResistanceState { get; }
        byte maxReactanceState { get; }
        void setLoad(byte resistanceState, byte reactanceState);
        void controlFan(bool on);
    }

}
