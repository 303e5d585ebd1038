/*
 * Multichannel frequency counter. It inherits the single-input calls of IFrequencyCounter and the
 * channel bounds and selection of IMultiChannel, then adds overloads that take an explicit
 * channel. The arm start, arm stop and gate-time calls have no channel overloads and exist only as
 * inherited.
 */
using RALNOZA.TILib.GenericInterface;

namespace RALNOZA.TILib.FrequencyCounter
{
	public interface IMultiChannelFC : IFrequencyCounter , IMultiChannel
    {
		// READ commands
        double ReadFrequencyHz(int channel);
        double ReadPeriodSeconds(int channel);
        double ReadVoltageMaximum(int channel);
        double ReadVoltageMinimum(int channel);
        double ReadVoltagePeakToPeak(int channel);

        // SENSE commands
        void SenseSetFrequencyExpectedHz(int channel, double frequencyExpectedHz);
        void SenseSetFrequencyAutoDetect(int channel);

        // INPUT commands
		void InputSetAttenuation(int channel, Attenuation attenuation);
        void InputSetCoupling(int channel, Coupling coupling);
        void InputSetImpedance(int channel, Impedance impedance);

        double ChangeSettingsAndReadFrequency(int channel, double gateTimeSeconds, int samples);
    }
}
