/*
 * Declares the controls of a function generator: reset, frequency with read-only MinFreqRange and
 * MaxFreqRange, amplitude, offset, waveform shape and an output switch.
 */
namespace RALNOZA.TILib.WaveformGenerator
{
    public enum WaveGenAmplitudeUnit
    {
        VPP,
        VRMS,
        DBM
    }

    public enum WaveGenFunctionType
    {
        SINUSOID,
        SQUARE,
        RAMP,
        PULSE,
        NOISE,
        DC,
        USER
    };

    public enum WaveGenModulationType
    {
        NONE,
        AM,
        FM,
        PM,
        PULM,
        STEReo
    }

    public interface IWaveformGenerator
    {
        void Reset();

        double MinFreqRange { get; }

        double MaxFreqRange { get; }

        void SetFrequencyHz(double freq);

        double GetFrequencyHz();

        void SetAmplitudeUnits(WaveGenAmplitudeUnit unit);

        /// <summary>
        /// SetAmplitude takes a bare double, and its unit is set separately through
        /// SetAmplitudeUnits.
        /// </summary>
        void SetAmplitude(double ampl);

        void SetVoltageOffset(double offset);

        void SetFunctionType(WaveGenFunctionType funcType);

        void EnableOutput(bool onOff);
    }
}
