/*
 * Adds channel-indexed versions of the IPowerMeter settings and readings on top of IMultiChannel;
 * Reset, ZeroMeter, CalMeter and MeasurePowerSensorB keep only their channel-less forms.
 */
using System;

using RALNOZA.TILib.GenericInterface;

namespace RALNOZA.TILib.PowerMeter
{
    public interface IMultiChannelPM : IPowerMeter, IMultiChannel
    {
        void EnableRefPower(int channel, Boolean onOff);
        void SetUnit(int channel, PMUnit unit);
        void SetSensorMode(int channel, PMSensorMode mode);
        void SetFrequency(int channel, Double freq);
        void SetOffset(int channel, Boolean onOff, Double offset);
        void EnablePeakHold(int channel, Boolean onOff);
        void EnableAutoAverageMode(int channel);
        /// <summary>
        /// EnableManualAverageMode takes the average count; EnableAutoAverageMode takes none.
        /// </summary>
        void EnableManualAverageMode(int channel, int count);
        void EnableAveraging(int channel, Boolean onOff);
        Double MeasurePower(int channel);
        Double MeasurePeakPower(int channel);
        Double MeasurePeakToAvgRatio(int channel);
    }
}
