using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace RALNOZA.CTE.WiGigTestSuite
{
    /// <summary>
    /// Base of the per-chip baseband test steps. The production files, the tester state and the
    /// OTP burn are common to the chips, and so are the MAC burn and the RF connectivity check of
    /// the suite's common helper; another step a chip routine does not override is not
    /// available for that chip: it is logged and fails.
    /// </summary>
    internal abstract class BB_DUT_TestingBase : WiGig_Common_Helper
    {
        protected Chip_functions chipFunction = new Chip_functions();

        protected bool NotAvailable([CallerMemberName] string step = "")
        {
            QSPRConsole_writeLogAndErrorConsole(string.Format("{0} is not available for {1}", step, GetType().Name));
            return false;
        }

        /// <summary>
        /// Clears the BB tables and the pending OTP writes, then loads each file given, with the
        /// layouts of the RF production files (config: key column 6, value 7; OTP map: key 2,
        /// address 3, size 7, type 8).
        /// </summary>
        public virtual bool BB_LoadProductionFile(string Config_CSVPath, string GainTable_CSVPath, string OTP_CSVPath)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            Dict.OTP_Write.Clear();
            Dict.BB_Config.Clear();
            Dict.BB_GainTable.Clear();
            Dict.BB_OTP_Map.Clear();
            try
            {
                if (!string.IsNullOrEmpty(Config_CSVPath))
                    LoadCSV(Dict.BB_Config, Config_CSVPath, 5, 6, new int[] { 7 }, new bool[] { false }, 0);
                if (!string.IsNullOrEmpty(GainTable_CSVPath))
                    LoadCSV(Dict.BB_GainTable, GainTable_CSVPath, 0, 1, new int[] { 2, 3, 4, 5, 6 }, new bool[] { false, false, false, false, false }, 4);
                if (!string.IsNullOrEmpty(OTP_CSVPath))
                    LoadCSV(Dict.BB_OTP_Map, OTP_CSVPath, 99, 2, new int[] { 3, 7, 8 }, new bool[] { true, false, false }, 2);
            }
            catch (Exception e)
            {
                QSPRConsole_writeLogAndErrorConsole(e.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        public virtual bool WigigTester_LoadState(string StatePath)
        {
            return new Instrument_Helper().WigigTester_LoadState(StatePath);
        }

        /// <summary>
        /// Burns the pending OTP_Write entries (key: address, [0] length, [1] the bytes) into the
        /// module's OTP; with ValidateBurn each entry is read back and the step fails on a
        /// mismatch.
        /// </summary>
        public virtual bool Write_BB_OTP_Values(Module module, YesNoOption BurnValues, YesNoOption ValidateBurn, YesNoOption ClearDictionary)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            bool verified = true;
            try
            {
                foreach (KeyValuePair<int, string[]> entry in Dict.OTP_Write)
                {
                    int length = int.Parse(entry.Value[0]);
                    if (BurnValues != YesNoOption.Yes)
                        continue;
                    string[] written = module == Module.BB
                        ? wigigBusinessLogic.BB_WriteOTP(entry.Key, length, entry.Value[1])
                        : wigigBusinessLogic.RF_WriteOTP(DUTProperties.rfId, entry.Key, length, entry.Value[1]);
                    if (written[1] != "0x1")
                        throw new Exception("DmTools:Fail flow 'WriteOTP'; " + string.Join(",", written));
                    if (ValidateBurn != YesNoOption.Yes)
                        continue;
                    string[] read = module == Module.BB
                        ? wigigBusinessLogic.BB_ReadOTP(entry.Key, length)
                        : wigigBusinessLogic.RF_ReadOTP(DUTProperties.rfId, entry.Key, length);
                    bool same = read.Length > 2 && read[2].Replace('-', ',').ToUpper() == entry.Value[1].Replace('-', ',').ToUpper();
                    QSPRConsole_writeLogConsole(string.Format("{0}|{1},{2}", entry.Key, entry.Value[0], same ? "OK" : "Error"));
                    verified &= same;
                }
                if (ClearDictionary == YesNoOption.Yes)
                    Dict.OTP_Write.Clear();
            }
            catch (Exception e)
            {
                QSPRConsole_writeLogAndErrorConsole(e.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return verified;
        }

        public virtual bool UpdateGlobalsVar()
        {
            return NotAvailable();
        }

        public virtual bool Temporary_SKU_Fix()
        {
            return NotAvailable();
        }

        public virtual bool WL_OTP_Recovery_Fix()
        {
            return NotAvailable();
        }

        public virtual bool Read_BB_WL_parameters(out string FAB_Magic, out int FW_OTP_Struct_Version_WL, out int Silicon_ID, out int Wafer_ID, out string Lot_ID, out int X_location, out int Y_location, out int FAB, out int Bump_house, out int Test_House, out int Test_Program_ID, out int FW_build_version_WL, out int _30degTemperatureCode, out int CPR, out int _0v9VoltageCode)
        {
            FAB_Magic = default;
            FW_OTP_Struct_Version_WL = default;
            Silicon_ID = default;
            Wafer_ID = default;
            Lot_ID = default;
            X_location = default;
            Y_location = default;
            FAB = default;
            Bump_house = default;
            Test_House = default;
            Test_Program_ID = default;
            FW_build_version_WL = default;
            _30degTemperatureCode = default;
            CPR = default;
            _0v9VoltageCode = default;
            return NotAvailable();
        }

        public virtual bool BB_ATS_Header_Parameters(out int ATS_Ver, out int OTP_Struct_Ver, out int ATS_Doc_Ver, out int ATS_PCF_Ver, out string elberiaVersion, out string qsprVersion, out string testDLLVersion, out string FlowsDLLVersion)
        {
            ATS_Ver = default;
            OTP_Struct_Ver = default;
            ATS_Doc_Ver = default;
            ATS_PCF_Ver = default;
            elberiaVersion = default;
            qsprVersion = default;
            testDLLVersion = default;
            FlowsDLLVersion = default;
            return NotAvailable();
        }

        public virtual bool Write_BB_ATS_Version(out int ATS_Ver)
        {
            ATS_Ver = default;
            return NotAvailable();
        }

        public virtual bool Write_MacAddress(out string MAC_Address)
        {
            return base.Write_MacAddress(out MAC_Address);
        }

        public virtual bool Write_OEMMacAddress(out string MAC_Address)
        {
            MAC_Address = default;
            return NotAvailable();
        }

        public virtual bool Test_Debug_Tool(string inputString)
        {
            return NotAvailable();
        }

        public virtual bool BB_Test_Parameters(out uint FW, out uint BL, out string BB_type, out string FW_type, out string BRD_type, out double BBTemperature, out string BBTempCode, out uint PCIe_Gen, out uint PCI_Lanes)
        {
            FW = default;
            BL = default;
            BB_type = default;
            FW_type = default;
            BRD_type = default;
            BBTemperature = default;
            BBTempCode = default;
            PCIe_Gen = default;
            PCI_Lanes = default;
            return NotAvailable();
        }

        public virtual bool RFIC_Connectivty(out string RF_Status, out double RF_Temperature)
        {
            return base.RFIC_Connectivty(out RF_Status, out RF_Temperature);
        }

        public virtual bool TX_LO_TM(string StatePath, YesNoOption FastSweep, out uint[] Tested_xif_ports, out double[] LO_power_per_GC, out double LO_power_per_GC_Min, out double LO_power_per_GC_Max, out double[] LO_power_per_Xif_GC0)
        {
            Tested_xif_ports = default;
            LO_power_per_GC = default;
            LO_power_per_GC_Min = default;
            LO_power_per_GC_Max = default;
            LO_power_per_Xif_GC0 = default;
            return NotAvailable();
        }

        public virtual bool TX_Xif_Connectivity(string StatePath, YesNoOption CurrentConsumption, Int32[] PowerSupplyCh, String[] PowerSupplyChName, out uint[] Tested_xif_ports, out double[] Tx_Psat_power, out double[] Tx_Psat_EVM, out double Tx_Psat_min, out double Tx_Psat_EVM_max, out double Tx_Psat_Current_mA, out double Tx_Psat_Volt, out double Tx_Psat_Power_mW)
        {
            Tested_xif_ports = default;
            Tx_Psat_power = default;
            Tx_Psat_EVM = default;
            Tx_Psat_min = default;
            Tx_Psat_EVM_max = default;
            Tx_Psat_Current_mA = default;
            Tx_Psat_Volt = default;
            Tx_Psat_Power_mW = default;
            return NotAvailable();
        }

        public virtual bool TX_Xif_Connectivity_SA_BandPwr(string StatePath, out uint[] Tested_xif_ports, out double[] Tx_Psat_power, out double Tx_Psat_min)
        {
            Tested_xif_ports = default;
            Tx_Psat_power = default;
            Tx_Psat_min = default;
            return NotAvailable();
        }

        public virtual bool TX_IF_calibrations(string StatePath, out double Pout_post_cal_Min, out double Pout_post_cal_Max, out double Pout_per_xif_Min, out double Pout_per_xif_Max, out UInt32[] TjCode, out double[] Tj, out double[] Pout_pre_cal, out double[] Pout_post_cal, out double[] EVM_post_cal, out double[] SNR_post_cal, out UInt32[] Cal_lineup_index, out UInt32[] tested_xif_ports, out double[] Pout_Ch1_per_xif, out double[] Pout_Ch2_per_xif, out double[] Pout_Ch3_per_xif, out double[] Pout_Ch4_per_xif, out double[] EVM_Ch1_per_xif, out double[] EVM_Ch2_per_xif, out double[] EVM_Ch3_per_xif, out double[] EVM_Ch4_per_xif, out double[] SNR_Ch1_per_xif, out double[] SNR_Ch2_per_xif, out double[] SNR_Ch3_per_xif, out double[] SNR_Ch4_per_xif)
        {
            Pout_post_cal_Min = default;
            Pout_post_cal_Max = default;
            Pout_per_xif_Min = default;
            Pout_per_xif_Max = default;
            TjCode = default;
            Tj = default;
            Pout_pre_cal = default;
            Pout_post_cal = default;
            EVM_post_cal = default;
            SNR_post_cal = default;
            Cal_lineup_index = default;
            tested_xif_ports = default;
            Pout_Ch1_per_xif = default;
            Pout_Ch2_per_xif = default;
            Pout_Ch3_per_xif = default;
            Pout_Ch4_per_xif = default;
            EVM_Ch1_per_xif = default;
            EVM_Ch2_per_xif = default;
            EVM_Ch3_per_xif = default;
            EVM_Ch4_per_xif = default;
            SNR_Ch1_per_xif = default;
            SNR_Ch2_per_xif = default;
            SNR_Ch3_per_xif = default;
            SNR_Ch4_per_xif = default;
            return NotAvailable();
        }

        public virtual bool TX_IF_calibrations_Short(string StatePath, YesNoOption EVM_Measure, YesNoOption CurrentConsumption, Int32[] PowerSupplyCh, String[] PowerSupplyChName, out double Pout_post_cal_Min, out double Pout_post_cal_Max, out double Pout_per_xif_Min, out double Pout_per_xif_Max, out UInt32[] TjCode, out double[] Tj, out double[] Pout_pre_cal, out double[] Pout_post_cal, out double[] EVM_post_cal, out double[] SNR_post_cal, out UInt32[] Cal_lineup_index, out UInt32[] tested_xif_ports, out double[] Pout_Ch1_per_xif, out double[] Pout_Ch2_per_xif, out double[] Pout_Ch3_per_xif, out double[] Pout_Ch4_per_xif, out double[] EVM_Ch1_per_xif, out double[] EVM_Ch2_per_xif, out double[] EVM_Ch3_per_xif, out double[] EVM_Ch4_per_xif, out double[] SNR_Ch1_per_xif, out double[] SNR_Ch2_per_xif, out double[] SNR_Ch3_per_xif, out double[] SNR_Ch4_per_xif, out double[] TxLinear_Current_per_Ch_mA, out double[] TxLinear_Volt_per_Ch, out double[] TxLinear_Power_per_Ch_mW)
        {
            Pout_post_cal_Min = default;
            Pout_post_cal_Max = default;
            Pout_per_xif_Min = default;
            Pout_per_xif_Max = default;
            TjCode = default;
            Tj = default;
            Pout_pre_cal = default;
            Pout_post_cal = default;
            EVM_post_cal = default;
            SNR_post_cal = default;
            Cal_lineup_index = default;
            tested_xif_ports = default;
            Pout_Ch1_per_xif = default;
            Pout_Ch2_per_xif = default;
            Pout_Ch3_per_xif = default;
            Pout_Ch4_per_xif = default;
            EVM_Ch1_per_xif = default;
            EVM_Ch2_per_xif = default;
            EVM_Ch3_per_xif = default;
            EVM_Ch4_per_xif = default;
            SNR_Ch1_per_xif = default;
            SNR_Ch2_per_xif = default;
            SNR_Ch3_per_xif = default;
            SNR_Ch4_per_xif = default;
            TxLinear_Current_per_Ch_mA = default;
            TxLinear_Volt_per_Ch = default;
            TxLinear_Power_per_Ch_mW = default;
            return NotAvailable();
        }

        public virtual bool RX_IF_calibrations(string StatePath, YesNoOption CurrentConsumption, Int32[] PowerSupplyCh, String[] PowerSupplyChName, out UInt32 TjCode, out double Tj, out int zeroDB_row, out double preCal_Pout_ADC_calc, out double preCal_Total_gain, out double preCal_IF_gain, out UInt32 Cal_lineup_index, out double postCal_Pout_ADC_calc, out double postCal_Total_gain, out double postCal_IF_gain, out int post_cal_VGA_gain, out double Rx_Total_Noise_ADC, out double Rx_VGA_Noise_ADC, out double Rx_IF_Noise_ADC, out double RxLinear_Current_mA, out double RxLinear_Volt, out double RxLinear_Power_mW)
        {
            TjCode = default;
            Tj = default;
            zeroDB_row = default;
            preCal_Pout_ADC_calc = default;
            preCal_Total_gain = default;
            preCal_IF_gain = default;
            Cal_lineup_index = default;
            postCal_Pout_ADC_calc = default;
            postCal_Total_gain = default;
            postCal_IF_gain = default;
            post_cal_VGA_gain = default;
            Rx_Total_Noise_ADC = default;
            Rx_VGA_Noise_ADC = default;
            Rx_IF_Noise_ADC = default;
            RxLinear_Current_mA = default;
            RxLinear_Volt = default;
            RxLinear_Power_mW = default;
            return NotAvailable();
        }

        public virtual bool Talyn_IF_Loopback(out UInt32[] BER, out UInt32[] MCS)
        {
            BER = default;
            MCS = default;
            return NotAvailable();
        }

        public virtual bool TX_LO_PPM(YesNoOption BurnValues,out uint Cap_Value, out double Zero_ppm, out double LO_PPM)
        {
            Cap_Value = default;
            Zero_ppm = default;
            LO_PPM = default;
            return NotAvailable();
        }

        public virtual bool TX_LO_PPM_SA(YesNoOption BurnValues, out uint Cap_Value, out double Zero_ppm, out double LO_PPM)
        {
            Cap_Value = default;
            Zero_ppm = default;
            LO_PPM = default;
            return NotAvailable();
        }

        public virtual bool BB_GPIO_Test(string GPIO_Pairs, out string Passed, out string Failed_Pairs)
        {
            Passed = default;
            Failed_Pairs = default;
            return NotAvailable();
        }

        public virtual bool Current_Consumption_IdleMode(Int32[] PowerSupplyCh, String[] PowerSupplyChName, out double IdleMode_Current_mA, out double IdleMode_Volt, out double IdleMode_Power_mW)
        {
            IdleMode_Current_mA = default;
            IdleMode_Volt = default;
            IdleMode_Power_mW = default;
            return NotAvailable();
        }
    }

    /// <summary>
    /// Talyn baseband: the common steps only.
    /// </summary>
    internal class BB_DUT_Testing_Talyn : BB_DUT_TestingBase
    {
    }
}
