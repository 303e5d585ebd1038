/*
 * Single-input frequency counter. Read calls return frequency, period and voltage levels. Sense
 * calls choose how the measurement gate arms, starts and stops, and what frequency to expect.
 * Input calls set attenuation, coupling and impedance. ChangeSettingsAndReadFrequency takes a gate
 * time and a sample count and returns one frequency.
 */
using RALNOZA.TILib.GenericInterface;

namespace RALNOZA.TILib.FrequencyCounter
{
    public interface IFrequencyCounter
    {
        void Reset();
        
        // READ commands
        double ReadFrequencyHz();
        double ReadPeriodSeconds();
        double ReadVoltageMaximum();
        double ReadVoltageMinimum();
        double ReadVoltagePeakToPeak();

        // SENSE commands
        void SenseSetArmStartExternal(Slope slope);
        void SenseSetArmStartImmediate();
        void SenseSetArmStopExternal(Slope slope);
        void SenseSetArmStopImmediate();
        void SenseSetArmStopDigits(int numberOfDigits);
        void SenseSetArmStopTimeSeconds(double gateTimeSeconds);
        void SenseSetFrequencyExpectedHz(double frequencyExpectedHz);
        void SenseSetFrequencyAutoDetect();

        // INPUT commands for channel 1
        void InputSetAttenuation(Attenuation attenuation);
        void InputSetCoupling(Coupling coupling);
        void InputSetImpedance(Impedance impedance);

        double ChangeSettingsAndReadFrequency(double gateTimeSeconds, int samples);
    }
}
