/*
 * Extends IKratos_V1 with connect and disconnect, per-module channel input and connector setup
 * keyed by module name, offset calibration, and USB charger and USB load control. It also adds OVP
 * and OCP limits, a self test, battery ID and temperature set as resistances, and an acquisition
 * abort.
 */
using System;


namespace RALNOZA.TILib.Kratos
{
    public interface INextGenKratos : IKratos_V1
    {
        void ConnectToTester();
        void DisconnectTester();
        void ConfigureChannelInput(string moduleName, int RCMChannel, NEXTGEN_INPUT_SIGNAL InputSignal);
        void ConfigureConnectorType(string moduleName, NEXTGEN_CONNECTOR_TYPE ConnectorType);
        /// <summary>
        /// forceFullOffsetCal defaults to false, so callers may leave it out.
        /// </summary>
        void OffsetCalibration(Boolean forceFullOffsetCal = false);
        
        void ReadMeasurementChannel(string moduleName, int measChannel, double measDurationSecs, Boolean reqCalibratedValuem, out double measuredValue);
        void USBCHG_SetVoltage(string moduleName, double volts);
        void USBCHG_SetCurrentLimit(string moduleName, double amps);
        void USBCHG_Enable(string moduleName, bool enable);
        void USBCHG_Measure(string moduleName, out double voltage, out double current);
        void USBLOAD_SetCurrent(string moduleName, double amps);
        void USBLOAD_Enable(string moduleName, bool enable);
        void USBLOAD_Measure(string moduleName, out double voltage, out double current);
        void USBLOAD_Configure(string moduleName, NEXTGEN_USBLOAD_MODE mode, double frequency);
        void ConfigureOVP(int ID, double OVP);
        void ConfigureOCP(int ID, double OCP);
        void SelfTest(out bool pass, out string errorCount);
        /// <summary>
        /// Takes channels and their configurations packed into a single string, in a format this
        /// signature does not define.
        /// </summary>
        void EnableMultiChannels(string channel_and_config_pairs);
        void SetBatteryID(int power_supply_id, double resistance);
        void SetBatteryTemperature(int power_supply_id, double resistance);
        void AbortAcquisition();

    }
}
