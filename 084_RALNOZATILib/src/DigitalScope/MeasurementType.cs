/*
 * Scope measurement kinds, numbered in declaration order from Amplitude at 0. Undefined comes last
 * rather than being the zero default, so an unset MeasurementType reads as Amplitude. Inserting a
 * member shifts the number of every later one.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum MeasurementType
    {
        Amplitude,
        Area,
        BurstWidth,
        CycleArea,
        CycleMean,
        CycleRMS,
        Delay,
        FallTime,
        Frequency,
        HighLevel,
        LowLevel,
        MaximumLevel,
        Mean,
        MinimumLevel,
        NegativeDutyCycle,
        NegativeEdgeCount,
        NegativeOvershoot,
        NegativePulseCount,
        NegativeWidth,
        PeakToPeak,
        Period,
        Phase,
        PositiveDutyCycle,
        PositiveEdgeCount,
        PositiveOvershoot,
        PositiveWidth,
        PositivePulseCount,
        RiseTime,
        RMS,
        Undefined,
    }
}
