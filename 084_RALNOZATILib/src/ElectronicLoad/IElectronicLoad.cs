/*
 * Electronic load control: switch the load on or off, choose a Mode from those GetSupportedModes
 * lists, set a voltage, current, resistance or power target, and measure voltage, current and
 * power.
 */
using System.Collections.Generic;

namespace RALNOZA.TILib.ElectronicLoad
{
    public interface IElectronicLoad
    {
        void EnableLoad(bool onOff);
        void SetMode(Mode mode);
        List<Mode> GetSupportedModes();

        // measurements
        double MeasureVoltageV();
        double MeasureCurrentA();
        double MeasurePowerW();

        // settings
        void SetVoltageV(double volts);
        void SetCurrentA(double amps);
        void SetResistanceOhms(double ohms);
        void SetPowerW(double watts);
    }
}
