/*
 * Adds channel-indexed versions of the IPowerAnalyzer measurements and generic command, on top of
 * IMultiChannel.
 */
using System;

using RALNOZA.TILib.GenericInterface;

namespace RALNOZA.TILib.PAInterface
{
    public interface IMultiChannelPA : IPowerAnalyzer, IMultiChannel
    {
        Double MeasureVoltageV(int channel);
        Double MeasureCurrentA(int channel);
        Double MeasureEffectivePowerW(int channel);
        Double MeasureApparentPowerVA(int channel);
        Double MeasureReactivePowerVAR(int channel);
        Double MeasurePowerFactor(int channel);
        Double MeasurePhaseAngle(int channel);
        Double MeasureFrequency(int channel);
        Double MeasureIntegrationCurrent(int channel);
        Double MeasurePositiveIntegrationPower(int channel);
        Double MeasureNegativeIntegrationPower(int channel);
        Double MeasureTotalIntegrationPower(int channel);
        Double MeasureCurrentPeak(int channel);
        Double MeasureIntegrationTime(int channel);
        /// <summary>
        /// Loss and efficiency are measured only per channel; IPowerAnalyzer has no channel-less
        /// form of either.
        /// </summary>
        Double MeasureLoss(int channel);
        Double MeasureEfficiency(int channel);
        /// <summary>
        /// Sends a raw command to one channel and returns a string.
        /// </summary>
        string SendGenericCommand(int channel, string command);
    }
}
