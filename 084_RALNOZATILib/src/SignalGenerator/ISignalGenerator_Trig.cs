/*
 * Adds one call to the base generator contract, TRIG_triggerImmediate, which takes no arguments
 * and returns nothing.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public interface ISignalGenerator_Trig : ISignalGenerator
    {
        void TRIG_triggerImmediate();
    }
}
