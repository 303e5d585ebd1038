/*
 * Adds channel-indexed versions of the IPowerSupply calls on top of IMultiChannel, plus
 * EnableAllOutput to switch every channel at once; Reset and ClearTripCondition have no
 * per-channel form here.
 */
using System;

using RALNOZA.TILib.GenericInterface;


namespace RALNOZA.TILib.PowerSupply
{
    public interface IMultiChannelPS : IPowerSupply, IMultiChannel
    {
        void EnableAllOutput(Boolean onOff);
        void EnableOutput(int channel, Boolean onOff);
        void SetVoltage(int channel, Double volts);                                       
        Double GetVoltage(int channel);                                                   
        Double MeasureVoltage(int channel);                                               
        void SetCurrent(int channel, Double amps);                                        
        Double GetCurrent(int channel);                                                   
        Double MeasureCurrent(int channel);
        /// <summary>
        /// Threshold and enable flag travel together, so turning protection off still takes a
        /// threshold argument.
        /// </summary>
        void SetOverVoltageProtection(int channel, Double thresholdVolts, bool enabled);  
        Double GetOverVoltageThreshold(int channel);                                      
        Boolean IsOverVoltageTripped(int channel);                                        
        void SetOverCurrentProtection(int channel, Double thresholdAmps, bool enabled);   
        Double GetOverCurrentThreshold(int channel);                                      
        Boolean IsOverCurrentTripped(int channel);
        /// <summary>
        /// Current comes before voltage, in the same order as IPowerSupply.SetRange.
        /// </summary>
        void SetRange(int channel, Double current, Double voltage); 
    }
}
