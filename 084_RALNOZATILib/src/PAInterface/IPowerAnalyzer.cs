/*
 * Declares a single-input power analyzer contract: each Measure call returns one reading as a
 * double, and a generic command call handles anything else.
 */
using System;

namespace RALNOZA.TILib.PAInterface
{
    public interface IPowerAnalyzer
    {
        void SetAveraging(int numAverages);
        void SetDisplayHoldState(Boolean holdSet);
        /// <summary>
        /// Items are passed as one string rather than as MeasurementItems values.
        /// </summary>
        void SetMeasurementItems(string items);
        /// <summary>
        /// Returns the readings as one string, using separator characters the caller supplies.
        /// </summary>
        string MeasureAllSetItems(string desiredItems, char[] seperator);
        Double MeasureVoltageV();
        Double MeasureCurrentA();
        Double MeasureEffectivePowerW();
        Double MeasureApparentPowerVA();
        Double MeasureReactivePowerVAR();
        Double MeasurePowerFactor();
        Double MeasurePhaseAngle();
        Double MeasureFrequency();
        Double MeasureIntegrationCurrent();
        Double MeasurePositiveIntegrationPower();
        Double MeasureNegativeIntegrationPower();
        Double MeasureTotalIntegrationPower();
        Double MeasureCurrentPeak();
        Double MeasureIntegrationTime();
        string SendGenericCommand(string command);
    }

    /// <summary>
    /// Sixteen items numbered from zero; LOSS and EFFICIENCY have matching methods only in
    /// IMultiChannelPA.
    /// </summary>
    public enum MeasurementItems
    {
        VOLTAGE,
        CURRENT,
        EFFECTIVE_POWER,
        APPARENT_POWER,
        REACTIVE_POWER,
        POWER_FACTOR,
        PHASE_ANGLE,
        FREQUENCY,
        INTEGRATION_CURRENT,
        POSITIVE_INTEGRATION_CURRENT,
        NEGATIVE_INTEGRATION_CURRENT,
        TOTAL_INTEGRATION_POWER,
        CURRENT_PEAK,
        INTEGRATION_TIME,
        LOSS,
        EFFICIENCY
    }
}
