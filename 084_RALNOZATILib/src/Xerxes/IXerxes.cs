namespace RALNOZA.TILib.Xerxes
{
    //"CurrentRange" expresses the gain factor needs to use
    //depending on the level of current is exptected to flow into corresponding channel
    //Low <<10mA ~ Mid_Low<=200mA ~ Mid_High<=2A ~ High<=5A
    public enum CurrentRange
    {
        /// <summary>
        /// Choose the smallest range that covers the expected current, since each range sets a
        /// different gain factor.
        /// </summary>
        Low,
        Mid_Low,
        Mid_High,
        High
    }

    //HVHC Max current capacity: 5A / 10A
    public enum HVHCMaxCurrentCapacity
    { 
        /// <summary>
        /// Selects whether the high-voltage, high-current channel runs at the 5 A or the 10 A
        /// limit.
        /// </summary>
        HVHC5AMax, 
        HVHC10AMax 
    }

    //XerxesChannelType: Acitve Channel or Software Trigger
    public enum XerxesChannelType
    { 
        ActiveChannel, 
        SWTrigger, 
        HVHCChannel 
    }

    //Bank: 12 independent banks with different sampling rates
    public enum Bank
    {
        /// <summary>
        /// Only A is numbered explicitly, so the rest run on from 1; there is no I, making J equal
        /// to 8 and M equal to 11.
        /// </summary>
        A = 0,
        B,
        C,
        D,
        E,
        F,
        G,
        H,
        J,
        K,
        L,
        M
    }

    /// <summary>
    /// A channel is identified by its number together with its type, so the same number can refer
    /// to different inputs.
    /// </summary>
    public struct XerxesChannel
    {
        //XerxesChannel element definition
        public int ChannelNo;
        public XerxesChannelType ChType;
    }

     public interface IXerxes_XUDASv1
    {
        //set methods for setting instrument configuration data
        void SetChannelConfiguration(XerxesChannel xChannel, bool measureVoltage, bool measureCurrent, CurrentRange currentRange, Bank bank);
        void SetAllChannelConfiguration(bool measureVoltage, bool measureCurrent, CurrentRange currentRange, Bank bank);
        void SetChannelCurrentRange(XerxesChannel xChannel, CurrentRange currentRange);
        void SetHVHCMaxCurrentCapacity(HVHCMaxCurrentCapacity currentCap);
        void SetSWTriggerConfiguration(XerxesChannel xChannel, bool measureVoltage);
        void SetAllSWTriggerConfiguration(bool measureVoltage);

        //get method for specific configurations
        void GetChannelConfiguration(XerxesChannel xChannel, out bool measureVoltage, out bool measureCurrent, out CurrentRange currentRange, out Bank bank);

        //acqusition set/get methods
        void SetAcquisitionParameters(int sampleRate, double durationSeconds);
        void GetAcquisitionParameters(out int sampleRate, out double durationSeconds);
        void Acquire();

        //monitor get methods
        string[] GetListOfAcquiredWaveforms();
        void SaveRawDataFilesForAcquiredWaveforms(string pathName);
        void LoadRawDataFilesForAcquiredWaveforms(string pathName);
        void SaveTextDataFileForAcquiredWaveforms(string fileName, double startTime, double endTime);

        //these stat functions below need acquisition data
        void GetCurrentStatistics(XerxesChannel xChannel, out double minimumCurrentAmps, out double maximumCurrentAmps, out double averageCurrentAmps, out double standardDeviation);
        void GetVoltageStatistics(XerxesChannel xChannel, out double minimumVoltageVolts, out double maximumVoltageVolts, out double averageVoltageVolts, out double standardDeviation);
        void GetPowerStatistics(XerxesChannel xChannel, out double minimumPowerWatts, out double maximumPowerWatts, out double averagePowerWatts, out double standardDeviation);

        //device power control
        void SetDevicePowerState(bool enable);
        bool GetDevicePowerState();
        void SetDeviceVoltageVolts(double voltageVolts);
        double GetDeviceVoltageVolts();

        //GetVersion And Check compatibility each other
        string GetUDASVersion();
        string GetInterfaceVersion();

        string[] GetDeviceTypeList();
        void SetDeviceType(string deviceType);
        string[] GetChannelBankNames();

        /// <summary>
        /// Both waveforms are chosen by their index in the list from GetListOfAcquiredWaveforms.
        /// </summary>
        void GetPeakData(int waveformToDetectIndex, int gatingWaveformIndex, double threshold, out double numberOfPeaks,
            out double idleAverageAverage, out double idleAverageMaximum, out double idleAverageMinimum, out double idleAverageDuration, out double idleAverageArea,
            out double activeAverageAverage, out double activeAverageMaximum, out double activeAverageMinimum, out double activeAverageDuration, out double activeAverageArea);

        void GetHardwareID(out string hwID);
        void CloseXerxesApplication();
        void SetUSBConnection(bool Enabled);
        void SetMonitorConfig(bool Enabled);
    }
}
