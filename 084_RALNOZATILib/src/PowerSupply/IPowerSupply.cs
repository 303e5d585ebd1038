/*
 * Declares a single-output power supply contract with voltage and current setpoints, both Get and
 * Measure readings, over-voltage and over-current protection with trip checks, and
 * ClearTripCondition to clear a trip.
 */
using System;

namespace RALNOZA.TILib.PowerSupply
{
    public interface IPowerSupply
    {
        void Reset();
        void EnableOutput(Boolean onOff);
        void SetVoltage(Double volts);
        Double GetVoltage();
        Double MeasureVoltage();
        void SetCurrent(Double amps);
        Double GetCurrent();
        Double MeasureCurrent();
        void SetOverVoltageProtection(Double thresholdVolts, Boolean enabled);
        Double GetOverVoltageThreshold();
        Boolean IsOverVoltageTripped();
        void SetOverCurrentProtection(Double thresholdAmps, Boolean enabled);
        Double GetOverCurrentThreshold();
        Boolean IsOverCurrentTripped();
        /// <summary>
        /// Takes current first, then voltage.
        /// </summary>
        void SetRange(Double current, Double voltage);
        void ClearTripCondition();
    }
}
