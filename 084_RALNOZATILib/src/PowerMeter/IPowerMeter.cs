/*
 * Declares a power meter contract: setup calls for unit, sensor mode, frequency, offset, peak hold
 * and averaging, then readings returned as doubles.
 */
using System;

namespace RALNOZA.TILib.PowerMeter
{
    public interface IPowerMeter
    {
        void Reset();
        void EnableRefPower(Boolean onOff);
        void ZeroMeter();
        void CalMeter();
        void SetUnit(PMUnit unit);
        void SetSensorMode(PMSensorMode mode);
        void SetFrequency(Double freq);
        /// <summary>
        /// The offset value is passed together with its on or off flag.
        /// </summary>
        void SetOffset(Boolean onOff, Double offset);
        void EnablePeakHold(Boolean onOff);
        void EnableAutoAverageMode();
        void EnableManualAverageMode(int count);
        void EnableAveraging(Boolean onOff);
        Double MeasurePower();
        Double MeasurePowerSensorB();
        Double MeasurePeakPower();
        Double MeasurePeakToAvgRatio();
    }

    public enum PMSensorMode { CW, MAP, BAP }

    public enum PMUnit { DBM, MW }
}
