#if !BUILDING_QC_TILIB_WRAPPER

namespace RALNOZA.TILib.SignalGenerator
{
    public interface ISignalGenerator
    {
        void Reset();

        double MinFreqRange { get;  }
        double MaxFreqRange { get;  }

        void SetFrequency(double freq, SGFrequencyUnits freqUnit);
        double GetFrequency(SGFrequencyUnits freqUnit);
        void SetAmplitude(double level);
        double GetAmplitude();
        void EnableRFOutput(bool onOff);
        bool IsRFOutputEnabled();
        void SetModulationType(SGModulationType modulation);
        SGModulationType GetModulationType();
        void EnableModulation(bool onOff);
        bool IsModulationEnabled();

        SGAmplitudeUnits AmplitudeUnits { get; set; }

        void SetAMModulationParams(double rateKhz, double depthPCT);

        void EnablePulseModulation(bool onOff);

        void LockAttenuator(bool locked);

        void SetIntoSGMode();

        void SetVSGModuleNumber(int moduleNumber = 1);
    }
#endif
}
