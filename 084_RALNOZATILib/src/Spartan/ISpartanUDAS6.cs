/*
 * Declares a current-range enum, a bank enum, and the ISpartanUDAS6 contract for per-channel
 * configuration, acquisition parameters, capture, waveform files, statistics, device power and
 * voltage, USB connection state, reference voltages, version strings, device types and peak data.
 * The comments on the acquisition calls cap sampleRate times durationSeconds at 10 000 000, so 1
 * 000 000 Hz allows at most 10 s of capture. Acquire is a single call, while AcquireBegin and
 * AcquireEnd split capture over two calls.
 */
namespace RALNOZA.TILib.Spartan
{
    public enum CurrentRange
    {
        Low,
        High,
        HCC,
        HCCXL
    }

    public enum Bank
    {
        A,
        B,
        C,
        D
    }

    public interface ISpartanUDAS6
    {
        /// <summary>
        /// A channel's configuration couples voltage and current measurement flags with a
        /// CurrentRange and a Bank; the getter returns the same four values through out parameters.
        /// </summary>
        void SetChannelConfiguration(int channel, bool measureVoltage, bool measureCurrent, CurrentRange currentRange, Bank bank);

        void GetChannelConfiguration(int channel, out bool measureVoltage, out bool measureCurrent, out CurrentRange currentRange, out Bank bank);

        /**
         * @samplerate (sampling frequency) in Hz
         * @durationseconds (capture time) in seconds
         * sampleRate * durationseconds must not exceed 10 000 000
         */
        void SetAcquisitionParameters(int sampleRate, double durationSeconds);

        /**
         * @samplerate (sampling frequency) in Hz
         * @durationseconds (capture time) in seconds
         * sampleRate * durationseconds must not exceed 10 000 000
         */
        void GetAcquisitionParameters(out int sampleRate, out double durationSeconds);

        void Acquire();

        void AcquireBegin();

        void AcquireEnd();

        /// <summary>
        /// Acquired waveforms are listed by name; the raw save and load calls take a path, while
        /// the text export takes one file name and a startTime to endTime window.
        /// </summary>
        string[] GetListOfAcquiredWaveforms();

        void SaveRawDataFilesForAcquiredWaveforms(string pathName);

        void LoadRawDataFilesForAcquiredWaveforms(string pathName);

        void SaveTextDataFileForAcquiredWaveforms(string fileName, double startTime, double endTime);

        /// <summary>
        /// Current, voltage and power statistics each return minimum, maximum, average and standard
        /// deviation for one channel; GetStatistics returns the current and voltage sets together
        /// in a single call.
        /// </summary>
        void GetCurrentStatistics(int channel, out double minimumCurrentAmps, out double maximumCurrentAmps, out double averageCurrentAmps, out double standardDeviation);

        void GetVoltageStatistics(int channel, out double minimumVoltageVolts, out double maximumVoltageVolts, out double averageVoltageVolts, out double standardDeviation);

        void GetStatistics(int channel, out double minimumCurrentAmps, out double maximumCurrentAmps, out double averageCurrentAmps, out double standardDeviationCurrent, out double minimumVoltageVolts, out double maximumVoltageVolts, out double averageVoltageVolts, out double standardDeviationVoltage);

        void GetPowerStatistics(int channel, out double minimumPowerWatts, out double maximumPowerWatts, out double averagePowerWatts, out double standardDeviation);

        void SetDevicePowerState(bool enable);

        bool GetDevicePowerState();

        void SetDeviceVoltageVolts(double voltageVolts);

        double GetDeviceVoltageVolts();

        void SetUSBConnectionState(bool enable);

        bool GetUSBConnectionState();

        /// <summary>
        /// Reference voltage is set per channel, whereas SetDeviceVoltageVolts takes no channel.
        /// </summary>
        void SetReferenceVoltageVolts(int channel, double referenceVoltageVolts);

        double GetReferenceVoltageVolts(int channel);

        string GetUDASVersion();

        string GetInterfaceVersion();

        /// <summary>
        /// Device types are exchanged as strings: one call returns a list of them and SetDeviceType
        /// takes one.
        /// </summary>
        string[] GetDeviceTypeList();

        void SetDeviceType(string deviceType);

        string[] GetChannelBankNames();

        /// <summary>
        /// Takes a waveform index to detect peaks on, a gating waveform index and a threshold;
        /// numberOfPeaks comes back as a double, and the remaining outputs form idle and active
        /// groups, each with average, maximum, minimum, duration and area.
        /// </summary>
        void GetPeakData(int waveformToDetectIndex, int gatingWaveformIndex, double threshold, out double numberOfPeaks,
            out double idleAverageAverage, out double idleAverageMaximum, out double idleAverageMinimum, out double idleAverageDuration, out double idleAverageArea,
            out double activeAverageAverage, out double activeAverageMaximum, out double activeAverageMinimum, out double activeAverageDuration, out double activeAverageArea);
    }
}
