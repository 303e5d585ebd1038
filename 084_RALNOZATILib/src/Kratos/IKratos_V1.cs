/*
 * Data-acquisition tester with power supplies. The methods group into channel configuration,
 * acquisition setup and control with status queries, power supply control and readback,
 * calibration checks, error queries, and results retrieved as statistics, plots, peaks or files.
 * Most values come back through out parameters.
 */
using System;

namespace RALNOZA.TILib.Kratos
{
    /// <summary>
    /// An unusual interface, since most methods are errorCode/errorMsg void functions.
    /// </summary>
    public interface IKratos_V1
    {
        /// <summary>
        /// Returns six arrays, one for each statistic named in the parameters.
        /// </summary>
        void GetStatistics(out double[] min, out double[] max, out double[] avg, out double[] stddev, out double[] area, out double[] duration);

        String[] GetChannelNames();

        PlotDescriptor[] GetAvailablePlots(); 
        
        void SaveAs(String path);
        void ExportStatistics(String path);
        /// <summary>
        /// Gives statistics for one channel's plot of the given PlotType; GetPlotID maps the same
        /// channel and type to a plot ID.
        /// </summary>
        void GetPlotStatistics(Int32 channel, PlotType type, out double min, out double max, out double avg, out double stddev); 
        void LoadRawData(String pathName);

        String GetInterfaceVersion();
        String GetUDASVersion();
        void SelfCalibration(); 
        void DmmMuxCalibration(); 
        void CloseConnection(); 
        /// <summary>
        /// Returns one flag for each CalType except SMU_OFFSET: external, self and DMM mux.
        /// </summary>
        void CheckCalibrationStatus(out bool extCalOk, out bool selfCalOK, out bool dmmMuxCalOK); 
        /// <summary>
        /// Sets per-channel enable flags for voltage, current and DMM; GetChannelConfiguration
        /// reads the same three back.
        /// </summary>
        void SetChannelConfiguration(Int32 channel, bool voltageEnabled, bool currentEnabled, bool DmmEnabled);
        void GetChannelConfiguration(Int32 channel, out bool voltageEnabled, out bool currentEnabled, out bool DmmEnabled);
        void DisableAllChannels();
        /// <summary>
        /// GetAcquisitionParameters returns the same four values in a different argument order,
        /// with accuracy mode last rather than first.
        /// </summary>
        void SetAcquisitionParameters(AccuracyMode accuracyMode, Double sampleRate , Double duration, StartTrigger startTrigger);
        void SetDaqMaxRate();
        void GetAcquisitionParameters(out Double sampleRate, out Double duration, out StartTrigger startTrigger, out AccuracyMode accuracyMode);
        void StartAcquisition();
        void StopAcquisition();
        /// <summary>
        /// Reports one of the AcquisitionStatus values, IDLE 0 through TERMINATING 4;
        /// GetExtAcquisitionStatus uses the same enum.
        /// </summary>
        void GetAcquisitionStatus(out AcquisitionStatus status);
        void GetExtAcquisitionStatus(out AcquisitionStatus status);
        bool GetAcquisitionError(out Int32 errorCode, out String errorMsg);
        void SendSWTrigger();
        void SetUsbConnection(Int32 ID, Boolean state);
        void GetUsbConnection(Int32 ID, out Boolean state);
        void SetGPIO(Int32 ID, Boolean state);
        void SetOutputDirectory(String path);
        /// <summary>
        /// Power supply calls are keyed by an integer ID; enabling output is separate from
        /// ConfigurePowerSupply's voltage, current limit and OVP.
        /// </summary>
        void SetPowerSupplyOutput(Int32 ID, Boolean enable);
        void GetPowerSupplyOutput(Int32 ID, out Boolean enabled);
        void ConfigurePowerSupply(Int32 ID, double voltage, double currentLimit, double OVP);
        void ReadPowerSupplyOutput(Int32 ID, out double voltage, out double current);
        String[] GetAvailablePlatforms();
        void SetPlatform(String name);
        void ReadConnectorID(Int32 connector, out Int32 ID, out double maxVoltage);
        void LoadChannelConfiguration(String filename);
        void SetOption (UDASOptions option , Boolean state);
        void GetSystemType(Int32 pwrID, out Int32 System_Type_ID, out String System_Type_Name);
        void ResetPowerSupply(Int32 pwrID);
        void ClearHWErrors();
        Boolean ReadHWError(out Int32 errorCode, out String errorMsg);
        /// <summary>
        /// Returns HwState: READY is 0 and BUSY is 1.
        /// </summary>
        HwState GetHWState();
        void Exit();
        void GetSMUExtCalibrationDate(Int32 pwrID, out String caltimestamp, out Int32 DaysSinceCalibration);
        void GetSMUSelfCalibrationDate(Int32 pwrID, out String caltimestamp, out Int32 DaysSinceCalibration);
        void ReadPowerSupplyEepromData(Int32 pwrID, out SMUInterfaceType interfaceType, out Boolean eepromIsValid, out String serialNumber, out String eepromTimeStamp);
        /// <summary>
        /// Combines a validity flag with the day counts since external and self calibration, the
        /// same counts the two date getters above return.
        /// </summary>
        void GetPowerSupplyCalibrationStatus(Int32 pwrID, out Boolean isValid, out  Int32 daysSinceExtCal, out Int32 daysSinceSelfCal);
        void GetSystemName(Int32 pwrID, out String name, out String userDefinedName);
        void GetPlotID(Int32 channel, PlotType type, out Int32 plotID);
        /// <summary>
        /// Returns a count and, for the idle part and the peak part alike, five averaged figures:
        /// average, max, min, duration and area.
        /// </summary>
        void GetPeakData(Int32 plotID, Int32 gatePlotID, Double threshold, out Int32 count, out Double idle_avg_avg, out Double idle_avg_max, out Double idle_avg_min, 
                        out Double idle_avg_duration, out Double idle_avg_area, out Double peak_avg_avg, out Double peak_avg_max, out Double peak_avg_min, 
                        out Double peak_avg_duration, out Double peak_avg_area);
        /// <summary>
        /// Same outputs as GetPeakData, but takes separate start and end thresholds, pads and a
        /// minimum width instead of a gate plot.
        /// </summary>
        void GetThresholdPeakData(Int32 plotID, Int32 minWidth, Double startThreshold, Int32 startPad, Double endThreshold, Int32 endPad, out Int32 count, 
                                  out Double idle_avg_avg, out Double idle_avg_max, out Double idle_avg_min, out Double idle_avg_duration, out Double idle_avg_area, 
                                  out Double peak_avg_avg, out Double peak_avg_max, out Double peak_avg_min, out Double peak_avg_duration, out Double peak_avg_area);
        void GetPeakStatistics(UInt32 peak, out Double start, out Double duration, out Double min, out Double mean, out Double max, out Double stddev, out Double area);
        void EnableAllChannels();
        void EnableAllVoltageChannels();
        void ConfigurePowerSupplyAcquisition(Int32 ID, bool aquire);
        void SetPowerSupplyAutoRange(Int32 ID, bool enabled);
        void ReadPowerSupplyStatus(Int32 ID, out PowerSupplyRange activeRange, out bool hwProtectionEnabled);

        /// <summary>
        /// Sends a raw command string with a timeout and returns a string.
        /// </summary>
        String SendRawCommandString(String command, Double timeout);
     }
}
