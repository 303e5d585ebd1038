/*
 * Impedance analyzer. The first interface sets the test frequency, the level and one measurement
 * type, then reads one value; the second sets two types and reads both values together.
 */
namespace RALNOZA.TILib.ImpedanceAnalyzer
{
    public interface IImpedanceAnalyzer
    {
        void SetFrequency(double frequencyHz);
        void SetLevel(double voltage);
        void SetMeasurementType(MeasurementType measureType);

        void GetMeasurement(out double value);
    }

    public interface IImpedanceAnalyzerDualMeasurement
    {
        void SetDualMeasurementTypes(MeasurementType measureTypeOne, MeasurementType measureTypeTwo);
        void GetDualMeasurement(out double valueOne, out double valueTwo);
    }
}
