/*
 * Manufacturing extension of IKratos_V1: raw GPIO read and write by name, and, for each power
 * supply ID, calibration dates, measurement gains, zero calibrations, output and measurement
 * calibration, serial number and system name. Calibration setters take a writeEEprom flag, and
 * WriteEEprom is also offered as a separate call.
 */
using System;

namespace RALNOZA.TILib.Kratos
{
    public interface IKratos_Mfg_V1 : IKratos_V1
    {
        //Commands specific to Electrical Platform Manufacturing
        bool ReadRawGPIO(String name);
        void SetRawGPIO(String name, bool state);

        void SetSMUExtCalibrationDate(Int32 pwrID);
        void SetSMUSelfCalibrationDate(Int32 pwrID);

        void SetCurrentMeasuremntGain (Int32 pwrID, Double lo_gain, Double hi_gain);
        void SetPowerSupplyInterfaceSerialNumber(Int32 pwrID, String serialnumber);
        void InitiatePowerSupplyZeroOffsetCalibration(Int32 pwrID);
        void InitiateHighVoltageChannelZeroCalibration(Int32 pwrID);

        void ReadRawPowerSupplyMeasurement(Int32 pwrID, out Double voltage, out Double lo_Current, out Double hi_Current);
        void EnablePowerSupplyHighCurrentPath(Int32 pwrID, Boolean enable);
        void SetPowerSupplyOutputCalibration(Int32 pwrID, Double slope, Double y_intercept, Boolean writeEEprom);
        void SetPowerSupplyVoltageMeasurementCalibration(Int32 pwrID, Double slope, Double y_intercept, Boolean writeEEprom);
        void SetPowerSupplyCurrentRangeCalibrationStatus(Int32 pwrID, Int32 rangeID, Boolean isValid);
        
        void SetSystemName(Int32 pwrID, String name, String userDefinedName);
        void WriteEEprom(Int32 pwrID);
        
        /// <summary>
        /// Keyed by a DUT number and a serial string rather than by a power supply ID.
        /// </summary>
        void ImportDUTCalibration(Int32 DUT, string serialNo);


    }
}
