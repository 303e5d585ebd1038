/*
 * Impedance measurement kinds, distinct from the DigitalScope MeasurementType of the same name, so
 * the namespace decides which is meant.
 */
namespace RALNOZA.TILib.ImpedanceAnalyzer
{
    public enum MeasurementType
    {
        Capacitance,
        Inductance,
        Reactance,
        Susceptance,
        Impedance,
        Admittance,
        DcResistance,
        QualityFactor,
        DissipationFactor,
        AcResistance,
        Conductance,
        Angle,
    }
}
