/*
 * Extends the base generator contract with ARB waveform handling: sample rate with units,
 * high-crest mode, scaling, checking whether a file is loaded (optionally within a named
 * filesystem), loading and selecting waveforms either by file name or by package and pattern, and
 * starting or stopping playback.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public interface ISignalGenerator_arb : ISignalGenerator
    {
        void EnableHighCrestMode(bool enable);

        void SetSampleRate(double sampleRate, SGFrequencyUnits freqUnit);

        double GetSampleRate(SGFrequencyUnits freqUnit);

        bool IsFileLoaded(string filename);
        bool IsFileLoaded(string filename, string filesystem);
        void LoadWaveformToMemory(string fileName);
        void SelectWaveformFromMemory(string fileName);

        void SetWaveformScaling(
            double _scaleFactor);

        #region FTAP
        void LoadWaveformToMemory(string package, string pattern); // load FTAP processed pattern to memory
        void SelectWaveformFromMemory(string package, string pattern);// select FTAP processed pattern for generation
        #endregion

        /// <summary>
        /// StartArb takes a flash name and an inNV flag, and StopArb takes nothing; SetARBOn is a
        /// separate on/off call.
        /// </summary>
        void StartArb(string flashName, bool inNV);

        void StopArb();

        void SetARBOn(bool onOff);
    }
}
