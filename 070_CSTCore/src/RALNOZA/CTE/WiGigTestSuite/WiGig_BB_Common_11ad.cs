/*
 * Exposes baseband test steps to a test framework through QTMTest and QTMParameter attributes.
 * Each step forwards its arguments unchanged to one shared BB_DUT_Testing_Helper instance and
 * returns that helper's bool result. Because every step uses the same helper field, any state the
 * helper keeps, such as a chosen DUT type or loaded production files, carries from one step to the
 * next within one instance of this class, so the order in which steps run can matter. The
 * attributes carry descriptions, defaults and lower/upper limits, and this class checks none of
 * them itself. OBT_Cal_IF_Path is the one method that does its own work: it appends a CSV header
 * row to a time-stamped file.
 */
using System;
using System.Linq;
using System.Text;
using RALNOZA.QTMDotNetKernelInterface;
using QC.QMSL;

namespace RALNOZA.CTE.WiGigTestSuite
{
    using static WiGig_Common_Helper;
    using static System.Console;
    using System.IO;
    using static RALNOZA.CTE.WiGigTestSuite.BB_DUT_Testing_Helper;

    /// <summary>
    /// The class attribute marks it for the test framework. Its only field is the helper below, so
    /// each step's behaviour lives in that helper.
    /// </summary>
    [QTMTestClass]
    class WiGig_BB_Common_11ad
    {
        /// <summary>
        /// Created once per instance and shared by every step. The steps keep no state of their
        /// own, so any result that depends on an earlier step comes from what this helper holds.
        /// </summary>
        BB_DUT_Testing_Helper commonBbTestingHelper = new BB_DUT_Testing_Helper();

        /// <summary>
        /// The default is written with nameof, so the default string always matches the Talyn enum
        /// member's name even if the enum is renamed through a refactoring tool.
        /// </summary>
        [QTMParameter(ArgumentName = "dutType", Description = "Select type of module", DefaultValue = nameof(DutTypeTesting.Talyn), UnitOfMeasure = "")]
        [QTMTest]
        public bool UpdateTypeBB(WiGig_Common_Helper.DutTypeTesting dutType)
        {
            // Passes the literal string "Null" as the second argument. Its meaning is decided
            // inside the helper, not here.
            return commonBbTestingHelper.UpdateTypeBB(dutType, "Null");
        }

        /// <summary>
        /// The three attributes describe the three CSV path inputs. The paths reach the helper in
        /// signature order: Config, GainTable, OTP.
        /// </summary>
        [QTMParameter("CSV file", "CSVPath.xlsx", " ", " ", "", "Gain table file")]
        [QTMTest]
        [QTMParameter("CSV file", "CSVPath.xlsx", " ", " ", "", "Configuration file")]
        [QTMParameter("CSV file", "CSVPath.xlsx", " ", " ", "", "OTP mapping file")]
        public bool BB_LoadProductionFile(string Config_CSVPath, string GainTable_CSVPath, string OTP_CSVPath)
        {
            return commonBbTestingHelper.BB_LoadProductionFile(Config_CSVPath, GainTable_CSVPath, OTP_CSVPath);
        }

        /// <summary>
        /// This step and the two after it take no input and act only through the helper. Their pass
        /// or fail is the helper's returned bool alone.
        /// </summary>
        [QTMTest]
        public bool UpdateGlobalsVar()
        {
            return commonBbTestingHelper.UpdateGlobalsVar();
        }

        [QTMTest]
        public bool Temporary_SKU_Fix()
        {
            return commonBbTestingHelper.Temporary_SKU_Fix();
        }

        [QTMTest]
        public bool WL_OTP_Recovery_Fix()
        {
            return commonBbTestingHelper.WL_OTP_Recovery_Fix();
        }

        /// <summary>
        /// All fifteen out arguments are passed straight through, so the helper writes directly
        /// into the framework's variables. The language requires each to be assigned before a
        /// normal return, so every output has a value whenever this method returns.
        /// </summary>
        [QTMTest]
        public bool Read_BB_WL_parameters(out string FAB_Magic, out int FW_OTP_Struct_Version_WL, out int Silicon_ID, out int Wafer_ID, out string Lot_ID,
            out int X_location, out int Y_location, out int FAB, out int Bump_house, out int Test_House, out int Test_Program_ID, out int FW_build_version_WL,
           out int _30degTemperatureCode, out int CPR, out int _0v9VoltageCode)
        {
            return commonBbTestingHelper.Read_BB_WL_parameters(out FAB_Magic, out FW_OTP_Struct_Version_WL, out Silicon_ID, out Wafer_ID, out Lot_ID,
                out X_location, out Y_location, out FAB, out Bump_house, out Test_House, out Test_Program_ID, out FW_build_version_WL,
                out _30degTemperatureCode, out CPR, out _0v9VoltageCode);
        }

        /// <summary>
        /// Reports eight header values, four integers followed by four version strings. All eight
        /// come from the helper in the same order as this signature.
        /// </summary>
        [QTMTest]
        public bool BB_ATS_Header_Parameters(out int ATS_Ver, out int OTP_Struct_Ver, out int ATS_Doc_Ver, out int ATS_PCF_Ver, out string elberiaVersion, out string qsprVersion, out string testDLLVersion, out string FlowsDLLVersion)
        {
            return commonBbTestingHelper.BB_ATS_Header_Parameters(out ATS_Ver, out OTP_Struct_Ver, out ATS_Doc_Ver, out ATS_PCF_Ver, out elberiaVersion, out qsprVersion, out testDLLVersion, out FlowsDLLVersion);
        }

        /// <summary>
        /// The module choice and the three YesNoOption switches are forwarded unchanged. Whether to
        /// burn, validate the burn or clear the dictionary is decided inside the helper.
        /// </summary>
        [QTMParameter("Module", "BB or RF", " ", " ", "", "")]
        [QTMParameter("BurnValues", "Burn", " ", " ", "", "")]
        [QTMTest]
        [QTMParameter("ClearDictionary", "dict", " ", " ", "", "")]
        public bool Write_BB_OTP_Values(WiGig_Common_Helper.Module module, YesNoOption BurnValues, YesNoOption ValidateBurn, YesNoOption ClearDictionary)
        {
            return commonBbTestingHelper.Write_BB_OTP_Values(module, BurnValues, ValidateBurn, ClearDictionary);
        }

        [QTMTest]
        public bool Write_BB_ATS_Version(out int ATS_Ver)
        {
            return commonBbTestingHelper.Write_BB_ATS_Version(out ATS_Ver);
        }

        /// <summary>
        /// The limits keep the upper three bytes fixed and let the lower three run from 0x000000 to
        /// 0xFFFFFF, giving 16,777,216 values in range. The address itself is returned as a string.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "MAC_Address", Description = "MAC address of BB", LowerLimit = "0x04CE14000000", UpperLimit = "0x04CE14FFFFFF")]
        public bool Write_MacAddress(out string MAC_Address)
        {
            return commonBbTestingHelper.Write_MacAddress(out MAC_Address);
        }

        /// <summary>
        /// Same limits as Write_MacAddress, but it calls a separate helper method, so the two can
        /// write different address fields.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "MAC_Address", Description = "MAC address of BB", LowerLimit = "0x04CE14000000", UpperLimit = "0x04CE14FFFFFF")]
        public bool Write_OEMMacAddress(out string MAC_Address)
        {
            return commonBbTestingHelper.Write_OEMMacAddress(out MAC_Address);
        }

        /// <summary>
        /// inputString is passed through as given. Any format or parsing rules for it belong to the
        /// helper.
        /// </summary>
        [QTMParameter("inputString", "configurationString" , " ", " " , "", "")]
        [QTMTest]
        public bool Test_Debug_Tool(string inputString)
        {
            return commonBbTestingHelper.Test_Debug_Tool(inputString);
        }

        /// <summary>
        /// BL and FW each have equal lower and upper limits (7253 and 200), so their limit range
        /// holds one value. BBTemperature is bounded 10 to 70 °C, and the type strings, PCIe
        /// generation and lane count have no range.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "BL", Description = "BootLoader version", LowerLimit = "7253", UpperLimit = "7253")]
        [QTMParameter(ArgumentName = "BRD_type", Description = "Board Type", LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "BBTemperature", Description = "Temperature of BB", LowerLimit = "10", UpperLimit = "70", UnitOfMeasure = "ºC")]
        [QTMParameter(ArgumentName = "FW_type", Description = "Operational or WMI only", LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "FW", Description = "Firmware version", LowerLimit = "200", UpperLimit = "200")]
        [QTMParameter(ArgumentName = "BB_type", Description = "BB type", LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "PCIe_Gen", Description = "PCI Gen 1/2/3")]
        [QTMParameter(ArgumentName = "BBTempCode", Description = "RAW Temperature DATA as read from sensor")]
        [QTMParameter(ArgumentName = "PCI_Lanes", Description = "Indication for number of lanes enabled")]
        public bool BB_Test_Parameters(out uint FW, out uint BL,
                               out string BB_type, out string FW_type, out string BRD_type,
                               out double BBTemperature, out string BBTempCode,
                               out uint PCIe_Gen, out uint PCI_Lanes)
        {
            // The helper receives the outs in signature order, FW before BL, not in the order the
            // attributes above list them.
            return commonBbTestingHelper.BB_Test_Parameters(out FW, out BL, out BB_type, out FW_type, out BRD_type, out BBTemperature, out BBTempCode, out PCIe_Gen, out PCI_Lanes);
        }

        /// <summary>
        /// The RF temperature range is 10 to 75 °C, five degrees higher at the top than the
        /// baseband range in BB_Test_Parameters. RF_Status has no limits.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "RF_Temperature", Description = "Read temperature from RF chip", LowerLimit = "10", UpperLimit = "75", UnitOfMeasure = "ºC")]
        [QTMParameter(ArgumentName = "RF_Status", Description = "Status of RF connected", LowerLimit = "", UpperLimit = "")]
        public bool RFIC_Connectivty(out string RF_Status, out double RF_Temperature)
        {
            return commonBbTestingHelper.RFIC_Connectivty(out RF_Status, out RF_Temperature);
        }

        /// <summary>
        /// StatePath and FastSweep are forwarded. Results are the tested XIF port list, a per-GC
        /// power array, scalar min and max values, and a per-XIF power array named for GC0.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "LO_power_per_GC_Max", Description = "max_power")]
        [QTMParameter(ArgumentName = "LO_power_per_GC", Description = "LO power per GC")]
        [QTMParameter(ArgumentName = "LO_power_per_Xif", Description = "LO_power_per_Xif (constant GC)")]
        [QTMParameter(ArgumentName = "LO_power_per_GC_Min", Description = "min_power")]
        [QTMParameter(ArgumentName = "State file path", DefaultValue = "", Description = "path of relevant state file store on WigigTester")]
        public bool TX_LO_TM(string StatePath, YesNoOption FastSweep, out uint[] Tested_xif_ports, out double[] LO_power_per_GC, out double LO_power_per_GC_Min, out double LO_power_per_GC_Max, out double[] LO_power_per_Xif_GC0)
        {
            return commonBbTestingHelper.TX_LO_TM(StatePath, FastSweep, out Tested_xif_ports, out LO_power_per_GC, out LO_power_per_GC_Min, out LO_power_per_GC_Max, out LO_power_per_Xif_GC0);
        }

        /// <summary>
        /// The CurrentConsumption switch and the two supply arrays are forwarded as given, and the
        /// helper decides how channels and names pair up. The per-port power and EVM are arrays,
        /// while the current, voltage and power readings are single values.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "Tx_Psat_EVM_max", Description = "min_power", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "State file path", DefaultValue = "", Description = "path of relevant state file store on WigigTester")]
        [QTMParameter(ArgumentName = "Xif_array", Description = "Insert all XIF that you want open for diversity")]
        [QTMParameter(ArgumentName = "Tx_Psat_power", Description = "Insert all XIF that you want open for diversity")]
        [QTMParameter(ArgumentName = "Tx_Psat_EVM", Description = "Insert all XIF that you want open for diversity")]
        [QTMParameter(ArgumentName = "Tx_Psat_Min_power", Description = "min_power", UnitOfMeasure = "dBm")]
        public bool TX_Xif_Connectivity(string StatePath, YesNoOption CurrentConsumption, Int32[] PowerSupplyCh, String[] PowerSupplyChName, out uint[] Tested_xif_ports, out double[] Tx_Psat_power, out double[] Tx_Psat_EVM, out double Tx_Psat_min, out double Tx_Psat_EVM_max,
            out double Tx_Psat_Current_mA, out double Tx_Psat_Volt, out double Tx_Psat_Power_mW)
        {
            return commonBbTestingHelper.TX_Xif_Connectivity(StatePath, CurrentConsumption, PowerSupplyCh, PowerSupplyChName, out Tested_xif_ports, out Tx_Psat_power, out Tx_Psat_EVM, out Tx_Psat_min, out Tx_Psat_EVM_max, out Tx_Psat_Current_mA, out Tx_Psat_Volt, out Tx_Psat_Power_mW);
        }

        /// <summary>
        /// Narrower form of TX_Xif_Connectivity: it takes only a state path and returns ports,
        /// per-port power and one minimum, with no EVM or supply readings.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "State file path", DefaultValue = "", Description = "path of relevant state file store on WigigTester")]
        [QTMParameter(ArgumentName = "Xif_array", Description = "Insert all XIF that you want open for diversity")]
        [QTMParameter(ArgumentName = "Tx_Psat_power", Description = "Insert all XIF that you want open for diversity")]
        [QTMParameter(ArgumentName = "Tx_Psat_Min_power", Description = "min_power", UnitOfMeasure = "dBm")]
        public bool TX_Xif_Connectivity_SA_BandPwr(string StatePath, out uint[] Tested_xif_ports, out double[] Tx_Psat_power, out double Tx_Psat_min)
        {
            return commonBbTestingHelper.TX_Xif_Connectivity_SA_BandPwr(StatePath, out Tested_xif_ports, out Tx_Psat_power, out Tx_Psat_min);
        }

        /// <summary>
        /// Has twenty-four outputs: four scalar min/max values, eight arrays for temperature,
        /// pre/post calibration, lineup index and ports, and twelve per-channel arrays. Channels 1
        /// to 4 get a separate array each for Pout, EVM and SNR rather than one two-dimensional
        /// array.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "Cal_index", Description = "Calibration lineup index.", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "Tx_Pout_max", Description = "Maximum Pout measurement.", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "Pout_post_cal", Description = "Pout measurement after calibration.", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "State file path", DefaultValue = "", Description = "path of relevant state file store on WigigTester")]
        [QTMParameter(ArgumentName = "TjCode", Description = "Thermal sensor", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "Tj", Description = "Thermal sensor", UnitOfMeasure = "°C")]
        [QTMParameter(ArgumentName = "Pout_pre_cal", Description = "Pout measurement before calibration.", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "Pout_per_gc_index", Description = "Pout array per GC table.", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "Tx_Pout", Description = "Pout measurement.", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "Tx_EVM", Description = "EVM measurement.", UnitOfMeasure = "dB")]
        public bool TX_IF_calibrations(string StatePath, out double Pout_post_cal_Min, out double Pout_post_cal_Max, out double Pout_per_xif_Min, out double Pout_per_xif_Max, out UInt32[] TjCode,
                                        out double[] Tj, out double[] Pout_pre_cal, out double[] Pout_post_cal, out double[] EVM_post_cal, out double[] SNR_post_cal, out UInt32[] Cal_lineup_index, 
                                        out UInt32[] tested_xif_ports, out double[] Pout_Ch1_per_xif, out double[] Pout_Ch2_per_xif, out double[] Pout_Ch3_per_xif, out double[] Pout_Ch4_per_xif, 
                                        out double[] EVM_Ch1_per_xif, out double[] EVM_Ch2_per_xif, out double[] EVM_Ch3_per_xif, out double[] EVM_Ch4_per_xif, out double[] SNR_Ch1_per_xif, out double[] SNR_Ch2_per_xif, 
                                        out double[] SNR_Ch3_per_xif, out double[] SNR_Ch4_per_xif )
        {
            // The outs reach the helper in exactly the signature order. Adding or reordering one
            // here must be matched in the helper's parameter list, or the values land in the wrong
            // outputs.
            return commonBbTestingHelper.TX_IF_calibrations(StatePath, out Pout_post_cal_Min, out Pout_post_cal_Max, out Pout_per_xif_Min, out Pout_per_xif_Max, out
                     TjCode, out Tj, out Pout_pre_cal, out Pout_post_cal, out EVM_post_cal, out SNR_post_cal, out Cal_lineup_index, out tested_xif_ports, out Pout_Ch1_per_xif, out
                     Pout_Ch2_per_xif, out Pout_Ch3_per_xif, out Pout_Ch4_per_xif, out EVM_Ch1_per_xif, out EVM_Ch2_per_xif, out EVM_Ch3_per_xif, out EVM_Ch4_per_xif,
                     out SNR_Ch1_per_xif, out SNR_Ch2_per_xif, out SNR_Ch3_per_xif, out SNR_Ch4_per_xif);
        }

        /// <summary>
        /// Shares the first twenty-four outputs, in the same order, with TX_IF_calibrations. It
        /// adds an EVM_Measure switch, the supply inputs, and three per-channel current, voltage
        /// and power arrays at the end, for twenty-seven outputs.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "Pout_post_cal", Description = "Pout measurement after calibration.", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "Tx_Pout_max", Description = "Maximum Pout measurement.", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "TjCode", Description = "Thermal sensor", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "Tj", Description = "Thermal sensor", UnitOfMeasure = "°C")]
        [QTMParameter(ArgumentName = "Pout_pre_cal", Description = "Pout measurement before calibration.", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "State file path", DefaultValue = "", Description = "path of relevant state file store on WigigTester")]
        [QTMParameter(ArgumentName = "Cal_index", Description = "Calibration lineup index.", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "Pout_per_gc_index", Description = "Pout array per GC table.", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "Tx_Pout", Description = "Pout measurement.", UnitOfMeasure = "dBm")]
        public bool TX_IF_calibrations_Short(string StatePath, YesNoOption EVM_Measure, YesNoOption CurrentConsumption, Int32[] PowerSupplyCh, String[] PowerSupplyChName, out double Pout_post_cal_Min, out double Pout_post_cal_Max, out double Pout_per_xif_Min, out double Pout_per_xif_Max, out UInt32[] TjCode,
        out double[] Tj, out double[] Pout_pre_cal, out double[] Pout_post_cal, out double[] EVM_post_cal, out double[] SNR_post_cal, out UInt32[] Cal_lineup_index,
        out UInt32[] tested_xif_ports, out double[] Pout_Ch1_per_xif, out double[] Pout_Ch2_per_xif, out double[] Pout_Ch3_per_xif, out double[] Pout_Ch4_per_xif,
        out double[] EVM_Ch1_per_xif, out double[] EVM_Ch2_per_xif, out double[] EVM_Ch3_per_xif, out double[] EVM_Ch4_per_xif, out double[] SNR_Ch1_per_xif, out double[] SNR_Ch2_per_xif,
        out double[] SNR_Ch3_per_xif, out double[] SNR_Ch4_per_xif, out double[] TxLinear_Current_per_Ch_mA, out double[] TxLinear_Volt_per_Ch, out double[] TxLinear_Power_per_Ch_mW)
        {
            return commonBbTestingHelper.TX_IF_calibrations_Short(StatePath, EVM_Measure, CurrentConsumption, PowerSupplyCh, PowerSupplyChName, out Pout_post_cal_Min, out Pout_post_cal_Max, out Pout_per_xif_Min, out Pout_per_xif_Max, out
                     TjCode, out Tj, out Pout_pre_cal, out Pout_post_cal, out EVM_post_cal, out SNR_post_cal, out Cal_lineup_index,
                     out tested_xif_ports, out Pout_Ch1_per_xif, out Pout_Ch2_per_xif, out Pout_Ch3_per_xif, out Pout_Ch4_per_xif, out EVM_Ch1_per_xif, out EVM_Ch2_per_xif, out EVM_Ch3_per_xif, out EVM_Ch4_per_xif,
                     out SNR_Ch1_per_xif, out SNR_Ch2_per_xif, out SNR_Ch3_per_xif, out SNR_Ch4_per_xif, out TxLinear_Current_per_Ch_mA, out TxLinear_Volt_per_Ch, out TxLinear_Power_per_Ch_mW);
        }
        /// <summary>
        /// The default is a fixed path on the test station, and any path the framework supplies
        /// replaces it. No check on the path is made here.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "State file path", DefaultValue = @"D:\Users\Instrument\Documents\BB_Rx.state", Description = "path of relevant state file store on WigigTester")]
        public bool WigigTester_LoadState(string StatePath)
        {
            return commonBbTestingHelper.WigigTester_LoadState(StatePath);
        }

        /// <summary>
        /// Unlike the TX calibration steps, all seventeen results are scalars. They cover one
        /// temperature code and value, zeroDB_row, pre- and post-calibration ADC power and gains,
        /// the lineup index, the VGA gain, three noise values and one current/voltage/power triple.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "zeroDB_row", Description = "Zero gain in dB row", UnitOfMeasure = "°C")]
        [QTMParameter(ArgumentName = "Cal_index", Description = "Calibration lineup index.", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "Rx_Pout_max", Description = "Maximum Pout measurement.", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "TjCode", Description = "Thermal sensor code", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "Tj", Description = "Thermal sensor junction temperature", UnitOfMeasure = "°C")]
        [QTMParameter(ArgumentName = "Pout_pre_cal", Description = "Pout measurement before calibration.", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "Pout_post_cal", Description = "Pout measurement after calibration.", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "Pout_per_gc_index", Description = "Pout array per GC table.", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "Rx_Pout", Description = "Pout measurement.", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "Rx_EVM", Description = "EVM measurement.", UnitOfMeasure = "dB")]
        public bool RX_IF_calibrations(string StatePath, YesNoOption CurrentConsumption, Int32[] PowerSupplyCh, String[] PowerSupplyChName, out UInt32 TjCode, out double Tj, out int zeroDB_row, out double preCal_Pout_ADC_calc, out double preCal_Total_gain, out double preCal_IF_gain,
                                        out UInt32 Cal_lineup_index, out double postCal_Pout_ADC_calc, out double postCal_Total_gain, out double postCal_IF_gain, out int post_cal_VGA_gain,
                                        out double Rx_Total_Noise_ADC, out double Rx_VGA_Noise_ADC, out double Rx_IF_Noise_ADC, out double RxLinear_Current_mA, out double RxLinear_Volt, out double RxLinear_Power_mW)
        {
            return commonBbTestingHelper.RX_IF_calibrations(StatePath, CurrentConsumption, PowerSupplyCh, PowerSupplyChName, out TjCode, out Tj, out zeroDB_row, out preCal_Pout_ADC_calc, out preCal_Total_gain, out preCal_IF_gain,
                                         out Cal_lineup_index, out postCal_Pout_ADC_calc, out postCal_Total_gain, out postCal_IF_gain, out post_cal_VGA_gain,
                                         out Rx_Total_Noise_ADC, out Rx_VGA_Noise_ADC, out Rx_IF_Noise_ADC, out RxLinear_Current_mA, out RxLinear_Volt, out RxLinear_Power_mW);
        }

        /// <summary>
        /// BER has the same lower and upper limit, 1000, so its range holds one value, while MCS
        /// has none. Both come back as arrays filled by the helper.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "BER", Description = "Measurement BER", LowerLimit = "1000", UpperLimit = "1000")]
        [QTMParameter(ArgumentName = "MCS", Description = "Measurement MCS", LowerLimit = "", UpperLimit = "")]
        public bool Talyn_IF_Loopback(out UInt32[] BER, out UInt32[] MCS)
        {
            return commonBbTestingHelper.Talyn_IF_Loopback(out BER, out MCS);
        }

        /// <summary>
        /// Cap_Value ranges over 0 to 63, which is 64 settings. Zero_ppm before calibration may lie
        /// within ±20 ppm, and LO_PPM after within ±5 ppm. BurnValues is the only input.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "LO_PPM", Description = "The measurement LO PPM after calibration", LowerLimit = "-5", UpperLimit = "5", UnitOfMeasure = "ppm")]
        [QTMParameter("LO_frequency_calibration", "No", " ", " ", "", "What kind of temperature calibration")]
        [QTMParameter("LO_power_calibration", "No", " ", " ", "", "What kind of temperature calibration")]
        [QTMParameter("Burn_calibration_values", "No", " ", " ", "", "What kind of temperature calibration")]
        [QTMParameter(ArgumentName = "Cap_Value", Description = "The capacitor value to fix PPM", LowerLimit = "0", UpperLimit = "63")]
        [QTMParameter(ArgumentName = "Zero_ppm", Description = "The measurement LO PPM before calibration", LowerLimit = "-20", UpperLimit = "20", UnitOfMeasure = "ppm")]
        public bool TX_LO_PPM(YesNoOption BurnValues,out uint Cap_Value, out double Zero_ppm, out double LO_PPM)
        {
            return commonBbTestingHelper.TX_LO_PPM(BurnValues, out Cap_Value, out Zero_ppm, out LO_PPM);
        }

        /// <summary>
        /// Carries the same limits as TX_LO_PPM, but calls a separate helper method with the same
        /// arguments.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "Cap_Value", Description = "The capacitor value to fix PPM", LowerLimit = "0", UpperLimit = "63")]
        [QTMParameter(ArgumentName = "Zero_ppm", Description = "The measurement LO PPM before calibration", LowerLimit = "-20", UpperLimit = "20", UnitOfMeasure = "ppm")]
        [QTMParameter("Burn_calibration_values", "No", " ", " ", "", "What kind of temperature calibration")]
        [QTMParameter("LO_frequency_calibration", "No", " ", " ", "", "What kind of temperature calibration")]
        [QTMParameter("LO_power_calibration", "No", " ", " ", "", "What kind of temperature calibration")]
        [QTMParameter(ArgumentName = "LO_PPM", Description = "The measurement LO PPM after calibration", LowerLimit = "-5", UpperLimit = "5", UnitOfMeasure = "ppm")]
        public bool TX_LO_PPM_SA(YesNoOption BurnValues, out uint Cap_Value, out double Zero_ppm, out double LO_PPM)
        {
            return commonBbTestingHelper.TX_LO_PPM_SA(BurnValues, out Cap_Value, out Zero_ppm, out LO_PPM);
        }

        /// <summary>
        /// Per the attribute text, GPIO_Pairs is a comma list read two numbers at a time, so
        /// "1,2,6,10" gives pairs (1,2) and (6,10). An empty input uses a default list of five
        /// pairs. Passed has ALL_PASSED as both limits.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "Failed Pairs", Description = "Failed GPIO Pairs, empty if all passed.")]
        [QTMParameter("GPIO_Pairs", "", "", "", "e.g. 1,2,6,10 for two GPIO pairs. When no input is given the following input will be used: 1,10,6,13,8,7,19,15,18,17")]
        [QTMParameter(ArgumentName = "Passed", Description = "Test ALL_PASSED or FAILED", LowerLimit = "ALL_PASSED", UpperLimit = "ALL_PASSED")]
        public bool BB_GPIO_Test(string GPIO_Pairs, out string Passed, out string Failed_Pairs)
        {
            return commonBbTestingHelper.BB_GPIO_Test(GPIO_Pairs, out Passed, out Failed_Pairs);
        }

        /// <summary>
        /// Forwards the supply channel and name arrays and returns one current, voltage and power
        /// reading for idle mode.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "IdleMode_Current", Description = "Idle Mode Current Consumption", LowerLimit = "", UpperLimit = "")]
        public bool Current_Consumption_IdleMode(Int32[] PowerSupplyCh, String[] PowerSupplyChName, out double IdleMode_Current_mA, out double IdleMode_Volt, out double IdleMode_Power_mW)
        {
            return commonBbTestingHelper.Current_Consumption_IdleMode(PowerSupplyCh, PowerSupplyChName, out IdleMode_Current_mA, out IdleMode_Volt, out IdleMode_Power_mW);
        }

        /// <summary>
        /// Carries no QTMTest attribute and writes only a header row, with no measurement rows. It
        /// returns true on every path, so its result never shows whether the file was written.
        /// </summary>
        public bool OBT_Cal_IF_Path(string FilePath)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // The check skips the create call when the folder exists.
                // Directory.CreateDirectory would also leave an existing folder unchanged.
                if (!Directory.Exists(FilePath))
                {
                    Directory.CreateDirectory(FilePath);
                }

                // FilePath is joined to the file name by plain formatting, so it must end in a
                // separator for the file to land inside the folder. For example, "logs\" gives
                // "logs\Tx_EVM_<timestamp>.csv". The timestamp has one-second resolution, so two
                // calls within one second target the same file.
                string CSVFilePath = String.Format("{0}Tx_EVM_{1}.csv", FilePath, DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss"));

                // The doubled commas leave empty columns between groups. The groups are
                // single-tone and noise readings, noise and SNR, two-tone IM3 with SDR, then the
                // LOL, RSB and IMRR group.
                sb.Append("Time,Ch, Cal_Xif, Cal_lineup_index, singleTone_PP, noiseA, noiseB,,");
                sb.Append("Dual_Noise_Power_avg,RBW, Total_Channel_Noise, SNR,,");
                sb.Append("ToneA_PP, ToneB_PP, Dual_Tone_Power, IM3_L_PP, IM3_H_PP, Total_IM3_Power, SDR,, ");
                sb.Append("LOL_PP, LOL_dBc, RSB_A_PP, RSB_B_PP, Total_Image_Power, IMRR, EE");
                // Ends the header with the platform newline, so rows appended later start on their
                // own line.
                sb.AppendLine();

                // AppendAllText creates the file if it is missing and otherwise adds to its end. A
                // repeated call on the same file therefore writes a second header.
                System.IO.File.AppendAllText(CSVFilePath, sb.ToString());
                sb.Clear();
            }
            catch
            {
                //When logging fails it shouldn't fail the test
            }            
            return true;
        }

    }
}
