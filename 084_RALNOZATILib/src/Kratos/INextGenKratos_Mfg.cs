/*
 * Declares the manufacturing-side contract for next-gen Kratos modules as an interface with no
 * implementation, plus the enums its methods take as arguments. Most methods address a module by
 * its name string, many also by a NEXTGEN_BOARD_TYPE board position, and results come back through
 * out parameters rather than return values. Every enum here leaves its values implicit, so each
 * member is numbered from zero in declaration order, and inserting or reordering entries changes
 * the numbers of those after it.
 */
using System;

namespace RALNOZA.TILib.Kratos
{
    /// <summary>
    /// Implementers must also supply every member of INextGenKratos and IKratos_Mfg_V1, which this
    /// interface inherits.
    /// </summary>
    public interface INextGenKratos_Mfg : INextGenKratos, IKratos_Mfg_V1
    {
        void OpenCalibration(string moduleName);
        /// <summary>
        /// The flag lets a caller close the calibration with or without committing it to EEPROM;
        /// the module name is the only other input.
        /// </summary>
        void CloseCalibration(string moduleName, bool commitToEEPROM);
        void ConfigureCalMUXInput(string moduleName, NEXTGEN_CAL_SIGNAL CalSignal);
        /// <summary>
        /// A calibration value is keyed by module name, board position and parameter together;
        /// ReadCalibrationParameter and ResetCalibrationParameter take the same three keys.
        /// </summary>
        void WriteCalibrationParameter(string moduleName, NEXTGEN_BOARD_TYPE boardType, NEXTGEN_CAL_PARAMETER parameter, double value);
        void SetCommonModeDACVoltage(string moduleName, NEXTGEN_BOARD_TYPE boardType, double value);
        void SetCommonModeVoltage(string moduleName, NEXTGEN_BOARD_TYPE boardType, double value);
        void ClearCommonModeDacCalibration(string moduleName, NEXTGEN_BOARD_TYPE Boardtype);
        /// <summary>
        /// Takes one pair per call, a DAC voltage and the common-mode voltage matched to it, under
        /// the same module and board keys that ClearCommonModeDacCalibration takes.
        /// </summary>
        void AddCommonModeDacCalibrationPoint(string moduleName, NEXTGEN_BOARD_TYPE Boardtype, double dac_voltage, double common_mode_voltage);
        /// <summary>
        /// Both PXI trigger tests take a DAQ counter name alongside the module name and report only
        /// a pass flag through out.
        /// </summary>
        void PXItriggerOutputTest(string ni_daq_counter_name, string module_name, PxiTrigger trigger, out bool pass);
        void PXItriggerInputTest(string ni_daq_counter_name, string module_name, PxiTrigger trigger, out bool pass);
        void USBLOAD_DataLineConfig(string moduleName, NEXTGEN_USB_DATA_LINE_CONFIG config);
        void WriteBoardSerialNumber(string moduleName, NEXTGEN_BOARD_TYPE boardType, string serialNumber);
        void ReadBoardSerialNumber(string moduleName, NEXTGEN_BOARD_TYPE boardType, out string serialNumber);
        void WriteBoardHWRev(string moduleName, NEXTGEN_BOARD_TYPE boardType, string hwRev);
        /// <summary>
        /// Takes no module name, unlike ReadModuleCalibrationStatus, which returns the same three
        /// results for one named module.
        /// </summary>
        void ReadCalibrationStatus(NEXTGEN_CALIBRATION_TYPE CalType, out Boolean CalValid, out DateTime CalDateTime, out Int64 elapsedSecsSinceCal);
        /// <summary>
        /// ConfigureKRAMFilter likewise takes no module name, only the bandwidth choice.
        /// </summary>
        void ConfigureKRAMFilter(NEXTGEN_PROBE_FILTER_BW bw);
        void SetKRPMSnkSrcLEDState(string moduleName, NEXTGEN_SNK_SRC_LED_STATE srcSnkLEDState);
        void SetKRAMFilterLEDState(string moduleName, NEXTGEN_KRAM_FILTER_LED_STATE filterLEDState);
        void ConfigureKRPMBleedSwitch(string moduleName, NEXTGEN_BLEED_SWITCH_STATE switchState);
        /// <summary>
        /// The mode comes from NEXTGEN_KRPM_OUTPUT_RESISTANCE_MODE, and KRPMSetOutputResistance
        /// takes the resistance itself in ohms.
        /// </summary>
        void KRPMConfigureOutputResistanceMode(string moduleName, NEXTGEN_KRPM_OUTPUT_RESISTANCE_MODE resistanceMode);
        void KRPMSetOutputResistance(string moduleName, double resistanceOhms);

        void WriteCalibrationSetupInformation(string moduleName, string calSetupInfo);
        void DelayCalibration();

        /// <summary>
        /// Messages are fetched one at a time by integer index.
        /// </summary>
        void ReadSelfTestErrorMsg(int index, out string message);

        void ReadCalibrationParameter(string moduleName, NEXTGEN_BOARD_TYPE Boardtype, NEXTGEN_CAL_PARAMETER parameter, out double value);

        /// <summary>
        /// Takes a gain and an offset for one measurement channel number of the named module.
        /// </summary>
        void SetVoltageChannelCalibration(string moduleName, int measChannel, double gain, double offset);

        /// <summary>
        /// Export and import address the module's EEPROM contents by a file path string.
        /// </summary>
        void ExportEEprom(string moduleName, string filepath);
        void ImportEEprom(string moduleName, string filepath);

        void ReadModuleCalibrationStatus(string moduleName, NEXTGEN_CALIBRATION_TYPE CalType, out Boolean CalValid, out DateTime CalDateTime, out Int64 elapsedSecsSinceCal);

        void KrpmIotConfigureBatteryIdTempPins(string module, NEXTGEN_KRPM_IOT_BATTERY_IDTMP_PIN_CFG pin_configuration);
        void KrpmIotConfigurePowerTrainMode(string module, NEXTGEN_KRPSIOT_POWER_TRAIN_MODE mode);

        /// <summary>
        /// Option name and value are both free strings rather than enums, so the valid names are
        /// not fixed by this interface.
        /// </summary>
        void SetModuleOption(string module, string option_name, string value);

        /// <summary>
        /// board_position takes the same NEXTGEN_BOARD_TYPE that other methods name boardType or
        /// Boardtype.
        /// </summary>
        void ResetCalibrationParameter(string module, NEXTGEN_BOARD_TYPE board_position, NEXTGEN_CAL_PARAMETER calibration_parameter);

        void SetUsbSystemName(string module, string usb_system_name);
        /// <summary>
        /// Reads back the name that SetUsbSystemName gave the module.
        /// </summary>
        void GetUsbSystemName(string module, out string usb_system_name);

        void ReadHpsApplicationInfo(string module, out HpsApplicationInfo bhps_application_info);
    }

    /// <summary>
    /// Three switch states taken by ConfigureKRPMBleedSwitch.
    /// </summary>
    public enum NEXTGEN_BLEED_SWITCH_STATE
    {
        BLEED_OFF, DISCONNECT_OUTPUT, BLEED_ON
    }
    /// <summary>
    /// Board positions used wherever a method takes boardType, Boardtype or board_position.
    /// </summary>
    public enum NEXTGEN_BOARD_TYPE
    {
        KRPI, KRAQA, KRAQB, KRPS, KRPS_IOT, KRPS57, ULTRALITE57_FILTER
    }
    public enum NEXTGEN_CALIBRATION_TYPE
    {
        EXTERNAL_CALIBRATION, SELF_CALIBRATION
    }

    /// <summary>
    /// Apart from GAIN_VREF1, GAIN_VREF2 and BATT_SIM_CURRENT_SENSE_RESISTOR, entries come in
    /// _SLOPE and _INTERCEPT pairs, each written or read as one double.
    /// </summary>
    public enum NEXTGEN_CAL_PARAMETER
    {
        GAIN_VREF1,
        GAIN_VREF2,
        COMMON_MODE_DAC_SLOPE,
        COMMON_MODE_DAC_INTERCEPT,
        BATT_SIM_CURRENT_SENSE_RESISTOR,
        BATT_SIM_VOLTAGE_OUT_SLOPE,
        BATT_SIM_VOLTAGE_OUT_INTERCEPT,
        USB_LOAD_SET_CURRENT_SLOPE,
        USB_LOAD_SET_CURRENT_INTERCEPT,
        USB_LOAD_CURRENT_MEAS_SLOPE,
        USB_LOAD_CURRENT_MEAS_INTERCEPT,
        USB_LOAD_VOLTAGE_MEAS_SLOPE,
        USB_LOAD_VOLTAGE_MEAS_INTERCEPT,
        USB_CHG_SET_VOLTAGE_SLOPE,
        USB_CHG_SET_VOLTAGE_INTERCEPT,
        USB_CHG_CURRENT_MEAS_SLOPE,
        USB_CHG_CURRENT_MEAS_INTERCEPT,
        USB_CHG_VOLTAGE_MEAS_SLOPE,
        USB_CHG_VOLTAGE_MEAS_INTERCEPT,
        BATT_SIM_VOLTAGE_MEAS_SLOPE,
        BATT_SIM_VOLTAGE_MEAS_INTERCEPT,
        BATT_SIM_OUTPUT_RESISTANCE_SLOPE,
        BATT_SIM_OUTPUT_RESISTANCE_INTERCEPT,
        BATT_SIM_OUTPUT_VOLTAGE_LDO_SLOPE,
        BATT_SIM_OUTPUT_VOLTAGE_LDO_INTERCEPT
    }
    /// <summary>
    /// Signals selected by ConfigureCalMUXInput.
    /// </summary>
    public enum NEXTGEN_CAL_SIGNAL
    {
        OFF, GAIN1, GAIN2, COMMON_MODE, SHORT_TO_GROUND, COMMON_MODE_CAL
    }
    public enum NEXTGEN_CONNECTOR_TYPE
    {
        RCM1, RCM2, RCM3, RCM4, RCM_CAL
    }
    public enum NEXTGEN_INPUT_SIGNAL
    {
        OFF, TARGET, CAL_MUX, CAL_OUT, SHORT, CAL_MUX_SHORT
    }
    public enum NEXTGEN_KRAM_FILTER_LED_STATE
    {
        RED, GREEN
    }
    /// <summary>
    /// Pin settings taken by KrpmIotConfigureBatteryIdTempPins.
    /// </summary>
    public enum NEXTGEN_KRPM_IOT_BATTERY_IDTMP_PIN_CFG
    {
        OFF, GAIN1, GAIN2, BATT_ID
    }
    public enum NEXTGEN_KRPM_OUTPUT_RESISTANCE_MODE
    {
        FIXED, VARIABLE
    }
    public enum NEXTGEN_KRPSIOT_POWER_TRAIN_MODE
    {
        DCDC, LDO
    }
    /// <summary>
    /// The two bandwidth choices for ConfigureKRAMFilter.
    /// </summary>
    public enum NEXTGEN_PROBE_FILTER_BW
    {
        BW_70KHZ, BW_1MHZ
    }
    public enum NEXTGEN_SNK_SRC_LED_STATE
    {
        OFF, SOURCE, SINK
    }
    public enum NEXTGEN_USBLOAD_MODE
    {
        STATIC, DYNAMIC
    }
    /// <summary>
    /// Data line setting for USBLOAD_DataLineConfig; NONE is value 0.
    /// </summary>
    public enum NEXTGEN_USB_DATA_LINE_CONFIG
    {
        NONE, GAIN1, GAIN2
    }
}
