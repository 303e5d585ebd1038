/*
 * Declares a temperature controller contract that toggles control, sets and reads a target, reads
 * current, auxiliary, maximum and minimum temperatures, and picks a TempUnits unit.
 */
namespace RALNOZA.TILib.TemperatureController
{
    public interface ITemperatureController
    {
        void ActivateControl(bool on);
        void SetTargetTemp(double Temp);
        double GetTargetTemp();
        double GetCurrentTemp();
        double GetAuxiliaryTemp();
        double GetMaxTemp();
        double GetMinTemp();
        void SetUnits(TempUnits units);
        TempUnits GetUnits();
    }

    public enum TempUnits { Celsius, Fahrenheit, Kelvin}
}
