using System;

namespace RALNOZA.CTE.WiGigTestSuite
{
    /// <summary>
    /// Front end of the baseband test steps: UpdateTypeBB picks the chip routine, every step
    /// passes its arguments and out values straight through to it.
    /// </summary>
    public partial class BB_DUT_Testing_Helper : WiGig_Common_Helper
    {
        /// <summary>
        /// The enum name of dutType is the chip name unless a name is given.
        /// </summary>
        public bool UpdateTypeBB(DutTypeTesting dutType, string name = "Null")
        {
            return UpdateTypeBB(name == "Null" ? dutType.ToString() : name);
        }

        public bool BB_LoadProductionFile(string Config_CSVPath, string GainTable_CSVPath, string OTP_CSVPath)
        {
            return bbTesting.BB_LoadProductionFile(Config_CSVPath, GainTable_CSVPath, OTP_CSVPath);
        }

        public bool UpdateGlobalsVar()
        {
            return bbTesting.UpdateGlobalsVar();
        }

        public bool Temporary_SKU_Fix()
        {
            return bbTesting.Temporary_SKU_Fix();
        }

        public bool WL_OTP_Recovery_Fix()
        {
            return bbTesting.WL_OTP_Recovery_Fix();
        }

        public bool Read_BB_WL_parameters(out string FAB_Magic, out int FW_OTP_Struct_Version_WL, out int Silicon_ID, out int Wafer_ID, out string Lot_ID, out int X_location, out int Y_location, out int FAB, out int Bump_house, out int Test_House, out int Test_Program_ID, out int FW_build_version_WL, out int _30degTemperatureCode, out int CPR, out int _0v9VoltageCode)
        {
            return bbTesting.Read_BB_WL_parameters(out FAB_Magic, out FW_OTP_Struct_Version_WL, out Silicon_ID, out Wafer_ID, out Lot_ID, out X_location, out Y_location, out FAB, out Bump_house, out Test_House, out Test_Program_ID, out FW_build_version_WL, out _30degTemperatureCode, out CPR, out _0v9VoltageCode);
        }

        public bool BB_ATS_Header_Parameters(out int ATS_Ver, out int OTP_Struct_Ver, out int ATS_Doc_Ver, out int ATS_PCF_Ver, out string elberiaVersion, out string qsprVersion, out string testDLLVersion, out string FlowsDLLVersion)
        {
            return bbTesting.BB_ATS_Header_Parameters(out ATS_Ver, out OTP_Struct_Ver, out ATS_Doc_Ver, out ATS_PCF_Ver, out elberiaVersion, out qsprVersion, out testDLLVersion, out FlowsDLLVersion);
        }

        public bool Write_BB_OTP_Values(Module module, YesNoOption BurnValues, YesNoOption ValidateBurn, YesNoOption ClearDictionary)
        {
            return bbTesting.Write_BB_OTP_Values(module, BurnValues, ValidateBurn, ClearDictionary);
        }

        public bool Write_BB_ATS_Version(out int ATS_Ver)
        {
            return bbTesting.Write_BB_ATS_Version(out ATS_Ver);
        }

        public bool Write_MacAddress(out string MAC_Address)
        {
            return bbTesting.Write_MacAddress(out MAC_Address);
        }

        public bool Write_OEMMacAddress(out string MAC_Address)
        {
            return bbTesting.Write_OEMMacAddress(out MAC_Address);
        }

        public bool Test_Debug_Tool(string inputString)
        {
            return bbTesting.Test_Debug_Tool(inputString);
        }

        public bool BB_Test_Parameters(out uint FW, out uint BL, out string BB_type, out string FW_type, out string BRD_type, out double BBTemperature, out string BBTempCode, out uint PCIe_Gen, out uint PCI_Lanes)
        {
            return bbTesting.BB_Test_Parameters(out FW, out BL, out BB_type, out FW_type, out BRD_type, out BBTemperature, out BBTempCode, out PCIe_Gen, out PCI_Lanes);
        }

        public bool RFIC_Connectivty(out string RF_Status, out double RF_Temperature)
        {
            return bbTesting.RFIC_Connectivty(out RF_Status, out RF_Temperature);
        }

        public bool TX_LO_TM(string StatePath, YesNoOption FastSweep, out uint[] Tested_xif_ports, out double[] LO_power_per_GC, out double LO_power_per_GC_Min, out double LO_power_per_GC_Max, out double[] LO_power_per_Xif_GC0)
        {
            return bbTesting.TX_LO_TM(StatePath, FastSweep, out Tested_xif_ports, out LO_power_per_GC, out LO_power_per_GC_Min, out LO_power_per_GC_Max, out LO_power_per_Xif_GC0);
        }

        public bool TX_Xif_Connectivity(string StatePath, YesNoOption CurrentConsumption, Int32[] PowerSupplyCh, String[] PowerSupplyChName, out uint[] Tested_xif_ports, out double[] Tx_Psat_power, out double[] Tx_Psat_EVM, out double Tx_Psat_min, out double Tx_Psat_EVM_max, out double Tx_Psat_Current_mA, out double Tx_Psat_Volt, out double Tx_Psat_Power_mW)
        {
            return bbTesting.TX_Xif_Connectivity(StatePath, CurrentConsumption, PowerSupplyCh, PowerSupplyChName, out Tested_xif_ports, out Tx_Psat_power, out Tx_Psat_EVM, out Tx_Psat_min, out Tx_Psat_EVM_max, out Tx_Psat_Current_mA, out Tx_Psat_Volt, out Tx_Psat_Power_mW);
        }

        public bool TX_Xif_Connectivity_SA_BandPwr(string StatePath, out uint[] Tested_xif_ports, out double[] Tx_Psat_power, out double Tx_Psat_min)
        {
            return bbTesting.TX_Xif_Connectivity_SA_BandPwr(StatePath, out Tested_xif_ports, out Tx_Psat_power, out Tx_Psat_min);
        }

        public bool TX_IF_calibrations(string StatePath, out double Pout_post_cal_Min, out double Pout_post_cal_Max, out double Pout_per_xif_Min, out double Pout_per_xif_Max, out UInt32[] TjCode, out double[] Tj, out double[] Pout_pre_cal, out double[] Pout_post_cal, out double[] EVM_post_cal, out double[] SNR_post_cal, out UInt32[] Cal_lineup_index, out UInt32[] tested_xif_ports, out double[] Pout_Ch1_per_xif, out double[] Pout_Ch2_per_xif, out double[] Pout_Ch3_per_xif, out double[] Pout_Ch4_per_xif, out double[] EVM_Ch1_per_xif, out double[] EVM_Ch2_per_xif, out double[] EVM_Ch3_per_xif, out double[] EVM_Ch4_per_xif, out double[] SNR_Ch1_per_xif, out double[] SNR_Ch2_per_xif, out double[] SNR_Ch3_per_xif, out double[] SNR_Ch4_per_xif)
        {
            return bbTesting.TX_IF_calibrations(StatePath, out Pout_post_cal_Min, out Pout_post_cal_Max, out Pout_per_xif_Min, out Pout_per_xif_Max, out TjCode, out Tj, out Pout_pre_cal, out Pout_post_cal, out EVM_post_cal, out SNR_post_cal, out Cal_lineup_index, out tested_xif_ports, out Pout_Ch1_per_xif, out Pout_Ch2_per_xif, out Pout_Ch3_per_xif, out Pout_Ch4_per_xif, out EVM_Ch1_per_xif, out EVM_Ch2_per_xif, out EVM_Ch3_per_xif, out EVM_Ch4_per_xif, out SNR_Ch1_per_xif, out SNR_Ch2_per_xif, out SNR_Ch3_per_xif, out SNR_Ch4_per_xif);
        }

        public bool TX_IF_calibrations_Short(string StatePath, YesNoOption EVM_Measure, YesNoOption CurrentConsumption, Int32[] PowerSupplyCh, String[] PowerSupplyChName, out double Pout_post_cal_Min, out double Pout_post_cal_Max, out double Pout_per_xif_Min, out double Pout_per_xif_Max, out UInt32[] TjCode, out double[] Tj, out double[] Pout_pre_cal, out double[] Pout_post_cal, out double[] EVM_post_cal, out double[] SNR_post_cal, out UInt32[] Cal_lineup_index, out UInt32[] tested_xif_ports, out double[] Pout_Ch1_per_xif, out double[] Pout_Ch2_per_xif, out double[] Pout_Ch3_per_xif, out double[] Pout_Ch4_per_xif, out double[] EVM_Ch1_per_xif, out double[] EVM_Ch2_per_xif, out double[] EVM_Ch3_per_xif, out double[] EVM_Ch4_per_xif, out double[] SNR_Ch1_per_xif, out double[] SNR_Ch2_per_xif, out double[] SNR_Ch3_per_xif, out double[] SNR_Ch4_per_xif, out double[] TxLinear_Current_per_Ch_mA, out double[] TxLinear_Volt_per_Ch, out double[] TxLinear_Power_per_Ch_mW)
        {
            return bbTesting.TX_IF_calibrations_Short(StatePath, EVM_Measure, CurrentConsumption, PowerSupplyCh, PowerSupplyChName, out Pout_post_cal_Min, out Pout_post_cal_Max, out Pout_per_xif_Min, out Pout_per_xif_Max, out TjCode, out Tj, out Pout_pre_cal, out Pout_post_cal, out EVM_post_cal, out SNR_post_cal, out Cal_lineup_index, out tested_xif_ports, out Pout_Ch1_per_xif, out Pout_Ch2_per_xif, out Pout_Ch3_per_xif, out Pout_Ch4_per_xif, out EVM_Ch1_per_xif, out EVM_Ch2_per_xif, out EVM_Ch3_per_xif, out EVM_Ch4_per_xif, out SNR_Ch1_per_xif, out SNR_Ch2_per_xif, out SNR_Ch3_per_xif, out SNR_Ch4_per_xif, out TxLinear_Current_per_Ch_mA, out TxLinear_Volt_per_Ch, out TxLinear_Power_per_Ch_mW);
        }

        public bool WigigTester_LoadState(string StatePath)
        {
            return bbTesting.WigigTester_LoadState(StatePath);
        }

        public bool RX_IF_calibrations(string StatePath, YesNoOption CurrentConsumption, Int32[] PowerSupplyCh, String[] PowerSupplyChName, out UInt32 TjCode, out double Tj, out int zeroDB_row, out double preCal_Pout_ADC_calc, out double preCal_Total_gain, out double preCal_IF_gain, out UInt32 Cal_lineup_index, out double postCal_Pout_ADC_calc, out double postCal_Total_gain, out double postCal_IF_gain, out int post_cal_VGA_gain, out double Rx_Total_Noise_ADC, out double Rx_VGA_Noise_ADC, out double Rx_IF_Noise_ADC, out double RxLinear_Current_mA, out double RxLinear_Volt, out double RxLinear_Power_mW)
        {
            return bbTesting.RX_IF_calibrations(StatePath, CurrentConsumption, PowerSupplyCh, PowerSupplyChName, out TjCode, out Tj, out zeroDB_row, out preCal_Pout_ADC_calc, out preCal_Total_gain, out preCal_IF_gain, out Cal_lineup_index, out postCal_Pout_ADC_calc, out postCal_Total_gain, out postCal_IF_gain, out post_cal_VGA_gain, out Rx_Total_Noise_ADC, out Rx_VGA_Noise_ADC, out Rx_IF_Noise_ADC, out RxLinear_Current_mA, out RxLinear_Volt, out RxLinear_Power_mW);
        }

        public bool Talyn_IF_Loopback(out UInt32[] BER, out UInt32[] MCS)
        {
            return bbTesting.Talyn_IF_Loopback(out BER, out MCS);
        }

        public bool TX_LO_PPM(YesNoOption BurnValues,out uint Cap_Value, out double Zero_ppm, out double LO_PPM)
        {
            return bbTesting.TX_LO_PPM(BurnValues, out Cap_Value, out Zero_ppm, out LO_PPM);
        }

        public bool TX_LO_PPM_SA(YesNoOption BurnValues, out uint Cap_Value, out double Zero_ppm, out double LO_PPM)
        {
            return bbTesting.TX_LO_PPM_SA(BurnValues, out Cap_Value, out Zero_ppm, out LO_PPM);
        }

        public bool BB_GPIO_Test(string GPIO_Pairs, out string Passed, out string Failed_Pairs)
        {
            return bbTesting.BB_GPIO_Test(GPIO_Pairs, out Passed, out Failed_Pairs);
        }

        public bool Current_Consumption_IdleMode(Int32[] PowerSupplyCh, String[] PowerSupplyChName, out double IdleMode_Current_mA, out double IdleMode_Volt, out double IdleMode_Power_mW)
        {
            return bbTesting.Current_Consumption_IdleMode(PowerSupplyCh, PowerSupplyChName, out IdleMode_Current_mA, out IdleMode_Volt, out IdleMode_Power_mW);
        }
    }
}
