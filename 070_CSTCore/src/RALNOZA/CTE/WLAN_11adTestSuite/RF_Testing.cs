/*
 * Runs production RF test steps for a 60 GHz WiGig RF module; each [QTMTest] method is a step that
 * a test sequencer calls, and the steps pass data to each other through instance fields rather
 * than arguments. LoadProductionFile parses an XML module description into rfModuleConfig and
 * publishes its limits as global variables. RF_DUT_Initialize or RF_DUT_Config then record
 * channel, tone, sector and gain in DUT_Prop and push them to the chip through Flow_Commands.
 * Measurement steps pick the stimulus source (the tester's generator or the DUT), configure the
 * tester through Common_Helper.WIGIGTestBox, set sector gains, read markers or EVM results and
 * return numbers through out parameters. The connectivity steps fill arrayAntenna, which the
 * build-best-sector steps sort and consume, and the high-temperature EIRP model reuses the EIRP
 * stored by Tx_Sector_EIRP, so step order matters.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Threading;
using System.ServiceModel;
using RALNOZA.TILib.WiGigTester;
using RALNOZA.TestResource;
using QC.QMSLPhone;
using Microsoft.Win32;

using RALNOZA.CYSAVO.WLAN_11adTestSuite;

namespace RALNOZA.CTE.WLAN_11adTestSuite
{
    /// <summary>
    /// The unqualified helpers used throughout (keepNameFunction, debugFunctions, LogError,
    /// GetRunTestName) are not declared here, so they reach this class through its Common_Helper
    /// base.
    /// </summary>
    public class RF_Testing : Common_Helper
    {
        #region Fields
        /// <summary>
        /// Settling time in milliseconds: Rx_GainSectorStep waits this long after each gain change
        /// before reading a marker, and WigigTester_AccrodingTest waits this long before placing
        /// its marker.
        /// </summary>
        private const int waitSA = 300;
        /// <summary>
        /// Dwell value that WigigTester_AccrodingTest sends for the "WigigTester_ReadyToCW" test
        /// name, after it has switched the tester's time unit to microseconds.
        /// </summary>
        private const int waitSA_cFreq = 50;
        /// <summary>
        /// Analyzer handle; Initialize calls Preset on it before any chip command.
        /// </summary>
        private RALNOZA.TILib.SpectrumAnalyzer.ISpectrumAnalyzer spectrumAnalyzer;
        private RALNOZA.TILib.SignalGenerator.ISignalGenerator signalGenerator;
        /// <summary>
        /// Tone frequency recorded by Initialize so that Initialize_DUT can repeat the same tone;
        /// it is multiplied by 1000 whenever it is handed to chip_txModeAndSendTone.
        /// </summary>
        private double Tone_Freq;
        /// <summary>
        /// LO_Freq, IF_Freq and RF_Freq are the out values of SwitchChannelToFrequencyinGhz and are
        /// refreshed by both initialize steps; RF_Freq starts at -999, the value this class uses
        /// throughout for "not measured".
        /// </summary>
        private double LO_Freq;
        private double IF_Freq;
        private string errorMessage;
        private string SpecAnResourceId;
        private string SignalGeneratorId;
        private string calTxIFpath;
        public string MAC_Address;
        /// <summary>
        /// Channel recorded by Initialize once the whole chip sequence has run, and reused by
        /// Initialize_DUT; it is 0 until then.
        /// </summary>
        public uint ChannelDUT;
        public string responseWMI;
        private bool passTest;
        /// <summary>
        /// Holds the bool returned by the latest Flow_Commands call and is overwritten by the next
        /// one. The steps decide their own result only from exceptions, not from this flag.
        /// </summary>
        private bool commandPass;
        public uint resp;
        public string flowResponce;
        private string calTxRFpath;
        private double RF_Freq = -999;
        /// <summary>
        /// Sends driver-mode, tone and WMI unit-test commands. Rx_BuildBestSector and
        /// Tx_BuildBestSector declare a local Chip_Command with the same name, so inside those two
        /// methods the local is used instead.
        /// </summary>
        private Chip_Command chipCommand = new Chip_Command();
        /// <summary>
        /// WMI wrappers, one per role: driver-level sector and edge gain commands, flow
        /// calibration, and analog mode commands such as channel switch and analog tx.
        /// </summary>
        private Chip_Command.WMI_Command.drivers WMICommand_drivers = new Chip_Command.WMI_Command.drivers();
        private Chip_Command.WMI_Command.flows WMICommand_flows = new Chip_Command.WMI_Command.flows();
        private Chip_Command.WMI_Command.modes WMICommand_modes = new Chip_Command.WMI_Command.modes();
        private Chip_functions Chip_functions = new Chip_functions();
        private Chip_functions.AFE Chip_BB_AFE = new Chip_functions.AFE();
        private Chip_functions.LO Chip_BB_LO = new Chip_functions.LO();
        private Chip_functions.PHY Chip_BB_PHY = new Chip_functions.PHY();
        private RALNOZA.CTE.ProcessUtility.ProcessUtil proc = new RALNOZA.CTE.ProcessUtility.ProcessUtil();
        /// <summary>
        /// miscCommand converts a channel number into LO, IF and RF frequencies for both initialize
        /// steps.
        /// </summary>
        private General miscCommand = new General();
        public string CSVchipType = "Sparrow B0";
        public string DUTchipType = "B0";
        private uint resultError = 12345678;
        private uint Tx_Gain_Row = 10;
        private General General = new General();
        /// <summary>
        /// Tester settings shared by the steps. Any SourceType other than "DUT" makes a step drive
        /// the module from the tester's generator, SensePort and SourcePort are placed into SCPI
        /// strings, and the CW setup steps compute SenseCenterFreq and SourceFreq.
        /// Test_MeasureTxEVM and Test_MeasureRxEVM each declare a local of the same name and so
        /// read a fresh WigigTesterProp instead of this one.
        /// </summary>
        private WigigTesterProp wigigTesterProp = new WigigTesterProp();
        /// <summary>
        /// Current DUT setup shared by every step: device ID, channel, tone, work modes, sector and
        /// sector gain. Many steps overwrite RfSector or RfSectorGain, so each step sees the last
        /// value written by any earlier step, not necessarily the value RF_DUT_Initialize set.
        /// </summary>
        private DUTprop DUT_Prop = new DUTprop();
        /// <summary>
        /// Out target for WMI mode and driver calls; its value is not interpreted in this class.
        /// </summary>
        public int response = -999;
        public string responseDUT = "";
        public string flowsParameters = "";
        /// <summary>
        /// Last EIRP measured by Tx_Sector_EIRP or Tx_Sector_EIRP_EVM_Demo.
        /// Tx_Sector_EIRP_High_Temperature subtracts the configured degradation from it to get its
        /// saturation limit, so one of those two steps has to run first or the limit is built from
        /// -999.
        /// </summary>
        public double Tx_Sector_EIRP_Meas = -999;
        /// <summary>
        /// Begins as an RF_Module_Value holding only built-in defaults. LoadProductionFile replaces
        /// the whole object, which also throws away any sector index that RF_DUT_Initialize or
        /// RF_DUT_Config stored earlier, so the file must be loaded before those steps.
        /// </summary>
        RF_Module_Value rfModuleConfig = new RF_Module_Value();
        private Chip_Command.Flow_Commands Flow_Commands = new Chip_Command.Flow_Commands();
        /// <summary>
        /// One row per antenna, each row holding [antenna number, measured power]. The rows are
        /// null until InitializeSetup_RF fills them. The connectivity steps write measured rows,
        /// and the build-best-sector steps sort the array in place by power.
        /// </summary>
        public double[][] arrayAntenna = new double[32][];
        /// <summary>
        /// Static phone instance; its only use is RF_Module_Value.TxDist_CurrentTj_Update, which
        /// reads the baseband and RF temperatures through it.
        /// </summary>
        private static Phone phone = Phone.PhoneInstance;
        /// <summary>
        /// Shared log sink that most catch blocks in this class write the exception message to.
        /// </summary>
        private static QSPR_Console QSPRConsole = new QSPR_Console();
        #endregion

        /// <summary>
        /// Does nothing; every field gets its value from its initializer, and the instruments,
        /// configuration and DUT setup are supplied by later steps.
        /// </summary>
        public RF_Testing()
        {
        }

        #region RF  Test Case
        /// <summary>
        /// Returns name and power of the loaded RF module configuration
        /// </summary>
        /// <param name="name">Name of the RF module</param>
        /// <param name="power">Power of the RF module</param>
        /// <returns></returns>
        [QTMDotNetKernelInterface.QTMTest]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "power",
           Description = "power",
           LowerLimit = "0",
           UpperLimit = "125",
           UnitOfMeasure = "dB"
           )]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "name",
           Description = "name",
           LowerLimit = "",
           UpperLimit = "",
           UnitOfMeasure = ""
           )]

        public bool CheckConfigurationFile(out string name, out double power)
        {
            // The out parameters are assigned before the try because C# requires them to be set on
            // every path, including the early return in the catch.
            name = null;
            power = 0;
            // Most steps share this frame: keepNameFunction and a SetKeepFirstTime debug call at
            // entry, then CatchFail when an exception reaches the catch, or GetTestTime before a
            // successful return. A step returns false only when an exception reaches its own
            // catch.
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            try
            {
                // Before LoadProductionFile has run, rfModuleConfig is the default object, so Name
                // is null and Power is 0. Both reads are plain auto-properties, so this step
                // reports true in that case as well.
                name = rfModuleConfig.Name;
                power = rfModuleConfig.Power;
            }
            catch (Exception catchError)
            {
                QSPRConsole.writeLogAndErrorConsole(catchError.Message);
                debugFunctions(debugCode: DebugCode.CatchFail);
                return false;
            }
            debugFunctions(debugCode: DebugCode.GetTestTime);
            return true;
        }
        [QTMDotNetKernelInterface.QTMTest]
        public bool Initialize(uint chNumber, double toneFreq, out int initialize)
        {
            // Stored before the try, so Initialize_DUT can reuse the tone even if a later call in
            // this method throws.
            Tone_Freq = toneFreq;
            // Out target for the chip commands below; the values written to it are discarded.
            int CPU = -999;

            // Stays -1 unless every call in the try finishes, then becomes 1. A sequencer limit on
            // this output therefore tells a complete setup apart from a partial one.
            initialize = -1;

            try
            {
                // Fixed sequence: preset the analyzer, put the driver in WBE mode, switch the
                // analog channel, run the full calibration, then start the tone. The calibration
                // therefore runs on the channel that was just selected.
                spectrumAnalyzer.Preset();
                chipCommand.Set_Driver_Mode("WBE_MODE");
                WMICommand_modes.chip_wmi_hwm_analog_channel_switch(chNumber, out CPU);
                uint resultsFlow;
                // Calibration_All reports through resultsFlow, which is not inspected. Only an
                // exception stops the sequence.
                WMICommand_flows.Calibration_All(out resultsFlow);
                // The tone frequency is multiplied by 1000 for both tone arguments, so 0.1 becomes
                // 100. The same value is passed twice, and the third argument is a fixed 6.
                chipCommand.chip_txModeAndSendTone(Tone_Freq * 1000, Tone_Freq * 1000, 6, out CPU);

                // Computes LO_Freq, IF_Freq and RF_Freq for the chosen channel.
                miscCommand.SwitchChannelToFrequencyinGhz(chNumber, out LO_Freq, out IF_Freq, out RF_Freq);
                // Recorded only after every chip command has succeeded, so Initialize_DUT always
                // repeats the last channel that was fully initialized.
                ChannelDUT = chNumber;
                initialize = 1;
            }
            catch (Exception e)
            {
                // Unlike most steps, errors go to QTALogMgr here, and the debug timing hooks are
                // not called.
                QTALogMgr.Error(e.Message);
                return false;
            }
            return true;
        }

        [QTMDotNetKernelInterface.QTMTest]
        public bool Initialize_DUT()
        {
            int CPU = -999;
            try
            {
                // Repeats Initialize's chip sequence without the analyzer preset, using ChannelDUT
                // and Tone_Freq from the last Initialize. If Initialize never completed, both
                // values are 0.
                chipCommand.Set_Driver_Mode("WBE_MODE");
                WMICommand_modes.chip_wmi_hwm_analog_channel_switch(ChannelDUT, out CPU);
                uint resultsFlow;
                WMICommand_flows.Calibration_All(out resultsFlow);
                chipCommand.chip_txModeAndSendTone(Tone_Freq * 1000, Tone_Freq * 1000, 6, out CPU);

                miscCommand.SwitchChannelToFrequencyinGhz(ChannelDUT, out LO_Freq, out IF_Freq, out RF_Freq);
            }
            catch (Exception e)
            {
                QTALogMgr.Error(e.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        ///  Load configuration XML file for Tx/Rx parameters
        /// </summary>
        /// <param name="rfModuleType">Which RF module type to use</param>
        /// <param name="rfModuleConfigFileName">Which XML configuration file to use</param>
        /// <returns></returns>
        [QTMDotNetKernelInterface.QTMTest]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "rfModuleType",
           Description = "What kind of RF module",
           DefaultValue = "Falcon_500mW",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = ""
           )]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "rfModuleConfigFileName",
           Description = "RF module test parameters, config File name including path",
           DefaultValue = @"C:\Talvavan\WCN\ProdTests\ConfigFiles\WLAN_11ad\Sparrow-RF_Testing_Parameters.xml",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "",
           DisplayHint = QTMDotNetKernelInterface.DisplayHints.FILE
           )]


        public bool LoadProductionFile(string rfModuleType, string rfModuleConfigFileName)
        {
            try
            {
                keepNameFunction();
                debugFunctions(debugCode: DebugCode.SetKeepFirstTime);
                // The device ID is reset to 0 before parsing, so it stays 0 even if the file fails
                // to load; every later flow command addresses this ID.
                DUT_Prop.RfDeviceID = 0;
                XDocument rfModuleConfigDoc;
                // The reader refuses any DTD (DtdProcessing.Prohibit makes it throw XmlException),
                // has no resolver for external resources, and skips whitespace-only text. Any
                // exception from opening or parsing the file ends in the catch, and the step
                // returns false.
                XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, IgnoreWhitespace = true };
                using (XmlReader reader = XmlReader.Create(rfModuleConfigFileName, readerSettings))
                {
                    rfModuleConfigDoc = XDocument.Load(reader);
                }
                // The file is expected to have a root element named Main that holds Module
                // elements, each with Type, Power_mW, Tx and Rx children. If the root has another
                // name, the array stays null and the [0] index below throws.
                XElement rfModuleConfigCollection = rfModuleConfigDoc.Element("Main");
                RF_Module_Value[] rfModuleConfigArray = null;
                if (rfModuleConfigCollection != null)
                {
                    rfModuleConfigArray = rfModuleConfigCollection.Elements("Module")
                        .Where(itm => itm.Element("Type").Value == rfModuleType)
                        .Select(itm => new RF_Module_Value()
                        {
                            Name = itm.Element("Type").Value,
                            Power = Convert.ToDouble(itm.Element("Power_mW").Value),
                            TxEdgeIref = itm.Element("Tx").Element("EdgeIref").Value.Split(',').Select(uint.Parse).ToArray(),
                            TxDist_10cBelowTj = itm.Element("Tx").Element("DistIref").Element("Tj_below10c").Value.Split(',').Select(uint.Parse).ToArray(),
                            TxDist_10cTj50c = itm.Element("Tx").Element("DistIref").Element("Tj_10c_50c").Value.Split(',').Select(uint.Parse).ToArray(),
                            TxDist_50cTj70c = itm.Element("Tx").Element("DistIref").Element("Tj_50c_70c").Value.Split(',').Select(uint.Parse).ToArray(),
                            TxDist_AboveTj70c = itm.Element("Tx").Element("DistIref").Element("Tj_above70c").Value.Split(',').Select(uint.Parse).ToArray(),
                            TxAntennaConnectivtyTH_LL = itm.Element("Tx").Element("Tx_antenna_connectivty_TH_LL").Value.Split(',').Select(double.Parse).ToArray(),
                            TxAntennaConnectivtyTH_UL = itm.Element("Tx").Element("Tx_antenna_connectivty_TH_UL").Value.Split(',').Select(double.Parse).ToArray(),
                            TxNumberChains = Convert.ToUInt32(itm.Element("Tx").Element("Number_of_chains").Value),
                            EIRPRoomTemp = Convert.ToDouble(itm.Element("Tx").Element("EIRP_limit_room_temp_dBm").Value),
                            EIRPHighTemp = Convert.ToDouble(itm.Element("Tx").Element("EIRP_limit_high_temp_dBm").Value),
                            EIRPHighTempDegradation = Convert.ToDouble(itm.Element("Tx").Element("EIRP_high_temp_degradation_dB").Value),
                            TjMax = Convert.ToDouble(itm.Element("Tx").Element("Tj_max_c").Value),
                            TemperatureSlope = Convert.ToDouble(itm.Element("Tx").Element("Temperature_slope").Value),
                            RappModelSmoothnessFactor = Convert.ToDouble(itm.Element("Tx").Element("Rapp_model_smoothness_factor").Value),
                            TxEIRPHighTempExpectedPin = Convert.ToDouble(itm.Element("Tx").Element("EIRP_high_temperature_expected_Pin").Value),
                            TxMCS12EvmLimit = Convert.ToDouble(itm.Element("Tx").Element("MCS12_EVM_Limit_dBm").Value),
                            TxMCS12EvmHighLimit = Convert.ToDouble(itm.Element("Tx").Element("MCS12_EIRP_High_Limit").Value),
                            TxMCS12EvmLowLimit = Convert.ToDouble(itm.Element("Tx").Element("MCS12_EIRP_Low_Limit").Value),

                            RxEdge_10cBelowTj = itm.Element("Rx").Element("EdgeIref").Element("Tj_below10c").Value.Split(',').Select(uint.Parse).ToArray(),
                            RxEdge_10cTj50c = itm.Element("Rx").Element("EdgeIref").Element("Tj_10c_50c").Value.Split(',').Select(uint.Parse).ToArray(),
                            RxEdge_50cTj70c = itm.Element("Rx").Element("EdgeIref").Element("Tj_50c_70c").Value.Split(',').Select(uint.Parse).ToArray(),
                            RxEdge_AboveTj70c = itm.Element("Rx").Element("EdgeIref").Element("Tj_above70c").Value.Split(',').Select(uint.Parse).ToArray(),

                            RxDist_10cBelowTj = itm.Element("Rx").Element("DistIref").Element("Tj_below10c").Value.Split(',').Select(uint.Parse).ToArray(),
                            RxDist_10cTj50c = itm.Element("Rx").Element("DistIref").Element("Tj_10c_50c").Value.Split(',').Select(uint.Parse).ToArray(),
                            RxDist_50cTj70c = itm.Element("Rx").Element("DistIref").Element("Tj_50c_70c").Value.Split(',').Select(uint.Parse).ToArray(),
                            RxDist_AboveTj70c = itm.Element("Rx").Element("DistIref").Element("Tj_above70c").Value.Split(',').Select(uint.Parse).ToArray(),

                            RxAntennaConnectivtyTH_LL = itm.Element("Rx").Element("Rx_antenna_connectivty_TH_LL").Value.Split(',').Select(double.Parse).ToArray(),
                            RxAntennaConnectivtyTH_UL = itm.Element("Rx").Element("Rx_antenna_connectivty_TH_UL").Value.Split(',').Select(double.Parse).ToArray(),
                            RxNumberChains = Convert.ToUInt32(itm.Element("Rx").Element("Number_of_chains").Value),
                            RxAvgAntennaGain_dBi = Convert.ToDouble(itm.Element("Rx").Element("Avg_antenna_gain_dBi").Value),
                            RxNF_dB = Convert.ToDouble(itm.Element("Rx").Element("Noise_figure_dB").Value),
                            RxBFGain_dB = Convert.ToDouble(itm.Element("Rx").Element("BF_gain_dB").Value),
                            RxMCS12SensitivityAntennaArray_dBm = Convert.ToDouble(itm.Element("Rx").Element("MCS12_sensitivity_antenna_array_dBm").Value),
                            RxMCS12SectorGainLimit_dB = Convert.ToDouble(itm.Element("Rx").Element("MCS12_Sector_Gain_Limit_dB").Value),
                            RxMCS12EVMLimit_dBm = Convert.ToDouble(itm.Element("Rx").Element("MCS12_EVM_Limit_dBm").Value),
                        })
                        .ToArray();
                }
                // If no Module matched, the array is empty and this index throws
                // IndexOutOfRangeException; if several matched, only the first is used. The loader
                // does not set the edge and dtype table selectors, the sector indices, the
                // current-Tj vectors or TxMCS8HighTempExpectPin, so those keep RF_Module_Value's
                // defaults.
                rfModuleConfig = rfModuleConfigArray[0];

                // Publishes the limits as strings for the sequencer. Arrays are joined with
                // commas, so {-20.5, -18} becomes "-20.5,-18", using the current culture's number
                // format. The per-antenna Antenna_TH_LL and Antenna_TH_UL values are set later by
                // FixLimitsFromGlobalVar and Antennas_connectivity.
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("Tx_Antenna_TH_LL", string.Join(",", (rfModuleConfig.TxAntennaConnectivtyTH_LL.Select(x => x.ToString()).ToArray())));
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("Tx_Antenna_TH_UL", string.Join(",", (rfModuleConfig.TxAntennaConnectivtyTH_UL.Select(x => x.ToString()).ToArray())));
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("Tx_EIRP_limit_room_temp_dBm", rfModuleConfig.EIRPRoomTemp.ToString());
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("Tx_EIRP_limit_high_temp_dBm", rfModuleConfig.EIRPHighTemp.ToString());
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("Tx_MCS12_EVM_Limit_dBm", rfModuleConfig.TxMCS12EvmLimit.ToString());
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("Tx_MCS12_EIRP_Low_dBm", rfModuleConfig.TxMCS12EvmLowLimit.ToString());
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("Tx_MCS12_EIRP_High_dBm", rfModuleConfig.TxMCS12EvmHighLimit.ToString());
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("Rx_Antenna_TH_LL", string.Join(",", (rfModuleConfig.RxAntennaConnectivtyTH_LL.Select(x => x.ToString()).ToArray())));
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("Rx_Antenna_TH_UL", string.Join(",", (rfModuleConfig.RxAntennaConnectivtyTH_UL.Select(x => x.ToString()).ToArray())));
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("Rx_MCS12_Sector_Gain_Limit_dB", rfModuleConfig.RxMCS12SectorGainLimit_dB.ToString());
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("Rx_MCS12_EVM_Limit_dBm", rfModuleConfig.RxMCS12EVMLimit_dBm.ToString());
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("Rx_MCS12_sensitivity_antenna_array_input_dBm", rfModuleConfig.RxMCS12SensitivityAntennaArray_dBm.ToString());
            }
            catch (Exception ex)
            {
                QSPRConsole.writeLogAndErrorConsole(ex.Message);
                debugFunctions(debugCode: DebugCode.CatchFail);
                return false;
            }
            debugFunctions(debugCode: DebugCode.GetTestTime);
            return true;
        }
        [QTMDotNetKernelInterface.QTMTest]
        public bool InitializeSetup_RF()
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            try
            {                
                // Gives each of the 32 rows a new array {-999, -999}. A -999 in column 0 is what
                // the build-best-sector steps test to skip untested antennas, and the rows must
                // exist before any connectivity step writes into them. Running this step again
                // also clears the results and the sort order left by a previous unit.
                for (int i = 0; i < arrayAntenna.Length; i++)
                {
                    arrayAntenna[i] = new double[2] { -999, -999 };
                }                
            }
            catch (Exception catchError)
            {
                QSPRConsole.writeLogAndErrorConsole(catchError.Message);
                debugFunctions(debugCode: DebugCode.CatchFail);
                return false;
            }
            debugFunctions(debugCode: DebugCode.GetTestTime);
            return true;
        }
        /// <summary>
        /// Configuration DUT with active channel, power mode etc.
        /// </summary>
        /// <param name="channel">Wigig channel: 1  = 58.32Ghz, 2 = 60.48Ghz, 3 = 62.64Ghz, 4 = 64.8Ghz</param>
        /// <param name="toneFreq">Frequency BB tone</param>
        /// <param name="sector">Sector yield to DUT</param>
        /// <param name="sectorGain">Sector gain (from 0 to 15)</param>
        /// <param name="rfWorkMode">RF work mode, Tx or Rx</param>
        /// <returns></returns>
        [QTMDotNetKernelInterface.QTMTest]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "channel",
           Description = "Select the Wigig Channel",
           DefaultValue = "2",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "toneFreq",
           Description = "Write the signal tone frequency",
           DefaultValue = "0.1",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "Ghz")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "sector",
           Description = "Select the sector number from board file",
           DefaultValue = "127",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "sectorGain",
           Description = "Select the sector gain to RF module  ",
           DefaultValue = "4",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "rfWorkMode",
           Description = "Select the mode of RF Transmitter/Receiver",
           DefaultValue = "TX",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "")]

        public bool RF_DUT_Initialize(uint channel, 
                                      double toneFreq, 
                                      uint sector, 
                                      uint sectorGain, 
                                      DutWorkMode rfWorkMode)
        {
            passTest = true;
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            try
            {
                // A flow preset for the channel runs first. Its result goes into commandPass and
                // flowResponce and is not checked.
                commandPass = Flow_Commands.Preset(channel, out flowResponce);
                DUT_Prop.Channel = channel;
                DUT_Prop.ToneFreqGhz = toneFreq;
                // The mode is compared by name, so any mode other than "TX" becomes RX in
                // DUT_Prop, including Idle.
                DUT_Prop.RfWorkMode = (rfWorkMode.ToString().ToUpper() == "TX")? BBRF_WorkMode.TX:BBRF_WorkMode.RX;
                // The sector is stored for the build-best-sector step of the same direction:
                // Tx_BuildBestSector reads txSector_idx and Rx_BuildBestSector reads rxSector_idx.
                // An Idle request lands in the Rx slot.
                if(rfWorkMode == DutWorkMode.TX)
                {
                    rfModuleConfig.txSector_idx = sector;
                }
                else
                {
                    rfModuleConfig.rxSector_idx = sector;
                }
                DUT_Prop.RfSector = sector;
                DUT_Prop.RfSectorGain = sectorGain;

                // Sends the sector and gain for the chosen direction; RfWorkMode.ToString()
                // supplies the direction text for the flow command.
                commandPass = Flow_Commands.RF_SetSectorGain(DUT_Prop.RfDeviceID, DUT_Prop.RfWorkMode.ToString(), DUT_Prop.RfSector, DUT_Prop.RfSectorGain, out flowResponce);
                
                // Only the value in DUT_Prop changes here; no command sends the baseband mode to
                // the chip.
                DUT_Prop.BBWorkMode = BBRF_WorkMode.Idle;
            }
            catch (Exception ex)
            {
                QSPRConsole.writeLogAndErrorConsole(ex.Message);
                debugFunctions(debugCode: DebugCode.CatchFail);
                return false;
            }
            debugFunctions(debugCode: DebugCode.GetTestTime);
            return true;
        }
        [QTMDotNetKernelInterface.QTMTest]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "rfWorkMode",
           Description = "Select the mode of RF Transmitter/Receiver",
           DefaultValue = "TX",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "sectorGain",
           Description = "Select the sector gain to RF module  ",
           DefaultValue = "4",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "toneFreq",
           Description = "Write the signal tone frequency",
           DefaultValue = "0.1",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "Ghz")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "sector",
           Description = "Select the sector number from board file",
           DefaultValue = "127",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "")]
        public bool RF_DUT_Config( double toneFreq,
                                   uint sector,                                       
                                   uint sectorGain,
                                   DutWorkMode rfWorkMode)
        {
            passTest = true;
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            try
            {                
                // Same as RF_DUT_Initialize but without the channel preset and without the
                // baseband Idle marker, so the channel and BBWorkMode keep whatever an earlier
                // step set.
                DUT_Prop.ToneFreqGhz = toneFreq;
                DUT_Prop.RfWorkMode = rfWorkMode.ToString().ToUpper() == "TX" ? BBRF_WorkMode.TX : BBRF_WorkMode.RX;
                if (rfWorkMode == DutWorkMode.TX)
                {
                    rfModuleConfig.txSector_idx = sector;
                }
                else
                {
                    rfModuleConfig.rxSector_idx = sector;
                }
                DUT_Prop.RfSector = sector;
                DUT_Prop.RfSectorGain = sectorGain;

                commandPass = Flow_Commands.RF_SetSectorGain(DUT_Prop.RfDeviceID, DUT_Prop.RfWorkMode.ToString(), DUT_Prop.RfSector, DUT_Prop.RfSectorGain, out flowResponce);
                
            }
            catch (Exception ex)
            {
                QSPRConsole.writeLogAndErrorConsole(ex.Message);
                debugFunctions(debugCode: DebugCode.CatchFail);
                return false;
            }
            debugFunctions(debugCode: DebugCode.GetTestTime);
            return true;
        }

        [QTMDotNetKernelInterface.QTMTest]
        [QTMDotNetKernelInterface.QTMParameter("powerLevel", "-20", " ", " ", "dBm", "The input power to DUT")]
        [QTMDotNetKernelInterface.QTMParameter("typeSenseBand", "RF", " ", " ", "", "The band of frequency in sense")]
        [QTMDotNetKernelInterface.QTMParameter("resBW", "1", " ", " ", "Mhz", "The resolution bandwidth")]
        [QTMDotNetKernelInterface.QTMParameter("span", "1850", " ", " ", "Mhz", "The span value")]
        [QTMDotNetKernelInterface.QTMParameter("hwTrigger", "AUTO", " ", " ", "", "The HW trigger style")]
        [QTMDotNetKernelInterface.QTMParameter("vsaCaptureTimeuSec", "50", " ", " ", "uSec", "Capture Time in uSec")]
        [QTMDotNetKernelInterface.QTMParameter("vsaTriggerLevel", "-20", " ", " ", "dBr", "Offset of the vsaTriggerLevelDbm to the expected input power level")]
        [QTMDotNetKernelInterface.QTMParameter("measMode", "CONT", " ", " ", "", "Type of measure mode")]
        [QTMDotNetKernelInterface.QTMParameter("mcs", "12", " ", " ", " ", "mcs value")]
        public bool WigigTester_ReadyToPackets(double powerLevel,
                                              uint mcs,
                                              SenseBandType typeSenseBand,
                                              double resBW,
                                              double span,
                                              double vsaTriggerLevel,
                                              double vsaCaptureTimeuSec,
                                              WiGigHWTriggerStyle hwTrigger,
                                              MeasMode measMode)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            try
            {
                // With the tester as source, its generator sends MCS-modulated packets. Otherwise
                // the DUT transmits packets itself, through analog-tx mode and
                // Set_Tx_transmitPackets with a fixed power argument of 10 and sector -1.
                if (wigigTesterProp.SourceType.ToString() != "DUT")
                {
                    Common_Helper.WIGIGTestBox.VsgSetModulation(mcs);
                    // The generator is tuned to the band opposite the one being sensed: sensing RF
                    // puts it on IfFreqGhz, and sensing IF puts it on RfFreqGhz.
                    Common_Helper.WIGIGTestBox.VsgSetFreqLevel(typeSenseBand == SenseBandType.RF ?
                                                               DUT_Prop.IfFreqGhz : DUT_Prop.RfFreqGhz, powerLevel);
                    Common_Helper.WIGIGTestBox.VsgOnOff(true);
                    // The MCS number is appended to the waveform name, so mcs 12 selects
                    // 'WIFI_11AD_MCS12'.
                    Common_Helper.WIGIGTestBox.manualSendCommand("QCOM:WIG:SENSe:PARameters 1,'WIFI_11AD_MCS" + mcs + "'");
                    Common_Helper.WIGIGTestBox.manualSendCommand("QCOM:WIG:SENSe:CONFigure:MODulation 1,ON");
                }
                else
                {
                    WMICommand_modes.chip_wmi_hwm_analog_tx(1, mcs, out response);
                    Chip_functions.Set_Tx_transmitPackets(sector: -1, power: 10, mcs: mcs);                   
                }
                // The analyzer centre follows the sensed band, the opposite of the generator
                // choice above.
                Common_Helper.WIGIGTestBox.SetCenterFreq(typeSenseBand == SenseBandType.IF ? DUT_Prop.IfFreqGhz : DUT_Prop.RfFreqGhz, WiGigFrequencyUnit.GHZ);
                Common_Helper.WIGIGTestBox.SetResBW(resBW, WiGigFrequencyUnit.MHZ);
                Common_Helper.WIGIGTestBox.SetFreqSpan(span, WiGigFrequencyUnit.MHZ);
                Common_Helper.WIGIGTestBox.SetHwTriggerStyle(hwTrigger);
                Common_Helper.WIGIGTestBox.SetMeasurementMode(measMode);
                // The time unit is switched to microseconds before the dwell command, so
                // vsaCaptureTimeuSec is read in that unit. Trigger level and dwell are sent to
                // wigigTesterProp.SensePort.
                Common_Helper.WIGIGTestBox.manualSendCommand("QCOM:UNIT:TIME us");
                Common_Helper.WIGIGTestBox.manualSendCommand(string.Format("QCOM:WIG:SENSe:TRIGger:LEVel {0},{1}", wigigTesterProp.SensePort, vsaTriggerLevel));
                Common_Helper.WIGIGTestBox.manualSendCommand(string.Format("QCOM:WIG:SENSe:DWELl {0},{1}", wigigTesterProp.SensePort, vsaCaptureTimeuSec));
                Common_Helper.WIGIGTestBox.manualSendCommand("QCOM:WIG:SENSe:CONFigure:MODulation 1,ON");
                // Auto range comes last, after every sense setting is in place.
                Common_Helper.WIGIGTestBox.SetAutoRange();
            }
            catch (Exception ex)
            {
                QSPRConsole.writeLogAndErrorConsole(ex.Message);
                debugFunctions(debugCode: DebugCode.CatchFail);
                return false;
            }
            debugFunctions(debugCode: DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Set antenna limits to global variables
        /// </summary>
        /// <param name="No_Antenna">Number of chosen antenna</param>
        /// <param name="rfWorkMode">Work mode (Rx/Tx)</param>
        /// <returns></returns>
        [QTMDotNetKernelInterface.QTMTest]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "numberAntenna",
           Description = "")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "rfWorkMode",
           Description = "Select the mode of RF Transmitter/Receiver",
           DefaultValue = "TX",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "")]


        public bool FixLimitsFromGlobalVar (uint No_Antenna, DutWorkMode rfWorkMode)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            try
            {
                // Copies one antenna's thresholds into the shared Antenna_TH_LL and Antenna_TH_UL
                // globals. Tx and Rx write the same two names, so the last call wins, and Idle
                // falls into the Rx branch. An antenna index beyond the configured list throws
                // IndexOutOfRangeException, and the step returns false.
                if (rfWorkMode == DutWorkMode.TX)
                {
                    QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("Antenna_TH_LL", rfModuleConfig.TxAntennaConnectivtyTH_LL[No_Antenna].ToString());
                    QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("Antenna_TH_UL", rfModuleConfig.TxAntennaConnectivtyTH_UL[No_Antenna].ToString());
                }
                else
                {
                    QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("Antenna_TH_LL", rfModuleConfig.RxAntennaConnectivtyTH_LL[No_Antenna].ToString());
                    QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("Antenna_TH_UL", rfModuleConfig.RxAntennaConnectivtyTH_UL[No_Antenna].ToString());                    
                }
            }
            catch (Exception ex)
            {
                QSPRConsole.writeLogAndErrorConsole(ex.Message);
                debugFunctions(debugCode: DebugCode.CatchFail);
                return false;
            }
            debugFunctions(debugCode: DebugCode.GetTestTime);
            return true;
        }

        [QTMDotNetKernelInterface.QTMTest]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "numberAntenna",
           Description = "")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "rfWorkMode",
           Description = "Select the mode of RF Transmitter/Receiver",
           DefaultValue = "TX",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "inputPower",
           Description = "Input power at connector",
           DefaultValue = "-15",
           UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "measFreq",
           Description = "Frequency signal",
           LowerLimit = "",
           UpperLimit = "",
           UnitOfMeasure = "Hz")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "antennaPower",
           Description = "Anntena power (check assmbly only)",
           LowerLimit = "-30",
           UpperLimit = "10",
           UnitOfMeasure = "dBm")]

        public bool Antennas_connectivity(double inputPower, 
                                          uint No_Antenna, 
                                          DutWorkMode rfWorkMode,
                                          out double antennaPower,
                                          out double measFreq)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);

            // Sector gain is forced to 1 and stored in DUT_Prop, so later steps also start from
            // gain 1 until something changes it.
            uint RF_gain = 1;
            DUT_Prop.RfSectorGain = RF_gain;
            antennaPower = measFreq = -999;
            // Idle is rejected with a modal message box, which halts the sequence until an
            // operator closes it. The step then returns false without touching the hardware.
            if (rfWorkMode == DutWorkMode.Idle)
            {
                string errorMsg = "You need select only Tx/Rx not Idle!!!";
                MessageBox.Show(errorMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                debugFunctions(debugCode: DebugCode.ErrorFail);
                return false;
            }
            try
            {
                // The antenna number is passed where a sector index normally goes, so the flow
                // command selects that antenna's sector at gain 1.
                commandPass = Flow_Commands.RF_SetSectorGain(DUT_Prop.RfDeviceID, rfWorkMode.ToString(), No_Antenna, DUT_Prop.RfSectorGain, out flowResponce);
                if (wigigTesterProp.SourceType.ToString() != "DUT")
                {
                    // With the tester as source, the generator uses wigigTesterProp.SourceFreq,
                    // which only the CW setup steps compute. In DUT mode no stimulus is started
                    // here.
                    Common_Helper.WIGIGTestBox.VsgSetFreqLevel(wigigTesterProp.SourceFreq, inputPower);
                }
                // Sets reference level 10 on sense port 1, then waits 275 ms so the reading can
                // settle before the peak marker is placed.
                Common_Helper.WIGIGTestBox.manualSendCommand("QCOM:WIG:SENSe:POWer:REFerence:LEVel 1," + (10));
                Thread.Sleep(275);
                // The peak marker supplies both outputs: its frequency, and its level rounded to 2
                // decimals.
                Common_Helper.WIGIGTestBox.SetMarker(WiGigAbsolutePosition.RangeMax, WiGigPositionOffset.LeftCorner, 1, WiGigFrequencyUnit.MHZ);

                measFreq = Common_Helper.WIGIGTestBox.GetMarkerFreq();
                antennaPower = Math.Round(Common_Helper.WIGIGTestBox.GetMarkerLevel(), 2);
                // Stores [antenna, power] in the antenna's own row. This needs InitializeSetup_RF
                // to have run and No_Antenna to be below 32; otherwise the catch returns false.
                arrayAntenna[No_Antenna][0] = (double)No_Antenna;
                arrayAntenna[No_Antenna][1] = antennaPower;
                // Publishes that antenna's thresholds in the same way FixLimitsFromGlobalVar does,
                // so the sequencer can judge antennaPower against them.
                if (rfWorkMode == DutWorkMode.TX)
                {
                    QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("Antenna_TH_LL", rfModuleConfig.TxAntennaConnectivtyTH_LL[No_Antenna].ToString());
                    QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("Antenna_TH_UL", rfModuleConfig.TxAntennaConnectivtyTH_UL[No_Antenna].ToString());
                }
                else
                {
                    QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("Antenna_TH_LL", rfModuleConfig.RxAntennaConnectivtyTH_LL[No_Antenna].ToString());
                    QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("Antenna_TH_UL", rfModuleConfig.RxAntennaConnectivtyTH_UL[No_Antenna].ToString());
                }                
            }
            catch (Exception ex)
            {
                QSPRConsole.writeLogAndErrorConsole(ex.Message);
                debugFunctions(debugCode: DebugCode.CatchFail);
                return false;
            }
            debugFunctions(debugCode: DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Measures a range of antennas in one capture: the tester records a timed power sequence
        /// while the DUT steps through its antenna-integrity routine, and the buffer is then split
        /// into per-antenna powers plus a noise level.
        /// </summary>
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "antennaStart",
           Description = "The number of first antenna",
           DefaultValue = "0")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "antennaStop",
           Description = "The latest antenna test",
           DefaultValue = "31")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "antennaBoresight",
           Description = "Number of antenna boresight",
           DefaultValue = "23")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "inputPower",
           Description = "Input power at connector",
           DefaultValue = "-15",
           UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "rfWorkMode",
           Description = "Select the mode of RF Transmitter/Receiver",
           DefaultValue = "TX",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "antennaPower",
           Description = "Anntena power (check assmbly only)",
           LowerLimit = "-30",
           UpperLimit = "10",
           UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "noiseLevel",
           Description = "The noise level ",
           LowerLimit = "-100",
           UpperLimit = "-10",
           UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMTest]
        public bool Antennas_connectivity_Fast(double inputPower,
                                               uint antennaStart,
                                               uint antennaStop,
                                               uint antennaBoresight,
                                               DutWorkMode rfWorkMode,
                                               out double[] antennaPower,
                                               out double noiseLevel)
        {


            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            uint RF_gain = 1;
            DUT_Prop.RfSectorGain = RF_gain;
            // Thirty-two entries preset to -999; measured powers land at each antenna's own index,
            // so antennas outside the range keep -999.
            antennaPower = new double[] { -999, -999, -999, -999, -999, -999, -999, -999,
                                          -999, -999, -999, -999, -999, -999, -999, -999,
                                          -999, -999, -999, -999, -999, -999, -999, -999,
                                          -999, -999, -999, -999, -999, -999, -999, -999 };
            noiseLevel = -999;

            if (rfWorkMode == DutWorkMode.Idle)
            {
                string errorMsg = "You need select only Tx/Rx not Idle!!!";
                MessageBox.Show(errorMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                debugFunctions(debugCode: DebugCode.ErrorFail);
                return false;
            }
            try
            {
                int CPU = -999;
                if (wigigTesterProp.SourceType.ToString() != "DUT")
                {
                    Common_Helper.WIGIGTestBox.VsgSetFreqLevel(wigigTesterProp.SourceFreq, inputPower);
                }
                else
                {                    
                    // In DUT mode the chip sends a tone at DUT_Prop.ToneFreqGhz times 1000, the
                    // same scaling Initialize uses.
                    WMICommand_modes.chip_wmi_hwm_analog_tx(1, 1, out CPU);
                    chipCommand.chip_txModeAndSendTone(DUT_Prop.ToneFreqGhz * 1000, DUT_Prop.ToneFreqGhz * 1000, 6, out CPU);                    
                }
                double measDwell = 80;    //  80 us dwell time
                // Point count is the number of antennas in the range plus 3, so 0 to 31 gives 35.
                // antennaStop must not be below antennaStart, because the unsigned subtraction
                // would wrap to a huge count.
                uint numberPoints = antennaStop - antennaStart + 2 + 1 + 1;
                // antenna off to get noise level
                commandPass = Flow_Commands.RF_SetSectorGain(DUT_Prop.RfDeviceID, DUT_Prop.RfWorkMode.ToString(), antennaBoresight, DUT_Prop.RfSectorGain, out flowResponce);
                Thread.Sleep(200);
                double measRatePeg;

                // This call returns measRatePeg, which the interval measure below needs, so it
                // must come first.
                Common_Helper.WIGIGTestBox.Set_IntervalMeasureToGetTrigger(numberPoints, measDwell, out measRatePeg);

                // Move to antenna number 0 sector gain
                commandPass = Flow_Commands.RF_SetSectorGain(DUT_Prop.RfDeviceID, DUT_Prop.RfWorkMode.ToString(), DUT_Prop.RfSector, 0, out flowResponce);
                Thread.Sleep(200);
                // Measure power (all points interval measure)
                Common_Helper.WIGIGTestBox.Set_IntervalMeasure(numberPoints, measDwell, measRatePeg);

                Thread.Sleep(500);
                // The DUT's integrity sweep runs while the tester records. Its arguments are, in
                // order, device ID, dwell plus 1, gain, first antenna, last antenna and boresight
                // antenna, so the defaults give "0,81,1,0,31,23".
                String responseData_RF = (DUT_Prop.RfDeviceID + "," + (measDwell + 1).ToString() + "," + DUT_Prop.RfSectorGain + "," +
                        (antennaStart).ToString() + "," +
                        (antennaStop).ToString() + "," +
                        (antennaBoresight).ToString()
                        );
                chipCommand.sendWMI_UTCommand("a", "hw_sysapi_antenna_integrity", responseData_RF, out responseDUT);

                Thread.Sleep(500);
                // The buffer is read only after another 500 ms, so the DUT sweep has time to
                // finish.
                double[] buff_power = Common_Helper.WIGIGTestBox.Get_IntervalMeasure();
                // Stop interval measure
                Common_Helper.WIGIGTestBox.manualSendCommand("QCOM:WIGig:SENSe:CW:INT:MEAS:OFF " + wigigTesterProp.SourcePort);
                // Each antenna in the range uses a stride of 3 values starting at index 8, with
                // its power at offset +2: the first antenna reads index 10, the next 13, and so
                // on. For antennas 0 to 31 the loop reads up to index 103 and ends with j at 104,
                // and the noise level then comes from index 106, so the buffer needs at least 107
                // values or the read throws and the step returns false.
                uint i = antennaStart;
                int k = 2;
                int j;
                for (j = 8; j < (antennaStop - antennaStart + 1) * 3 + 8; j = j + 3)
                {
                    // Column 0 of the row receives the buffer value at j minus 2, not the loop's
                    // antenna number; the rounded power at j plus 2 goes to column 1 and to the
                    // output array.
                    arrayAntenna[i][0] = buff_power[j] - 2;
                    arrayAntenna[i][1] = Math.Round(buff_power[j + k], 2);
                    antennaPower[i] = Math.Round(buff_power[j + k], 2);
                    i++;
                }
                noiseLevel = Math.Round(buff_power[j + k], 2);
            }
            catch (Exception ex)
            {
                QSPRConsole.writeLogAndErrorConsole(ex.Message);
                debugFunctions(debugCode: DebugCode.CatchFail);
                return false;
            }
            debugFunctions(debugCode: DebugCode.GetTestTime);
            return true;
        }

        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "span",
           Description = "The span value",
           DefaultValue = "10",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "Mhz")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "typeSenseBand",
           Description = "The band of frequency in sense",
           DefaultValue = "RF",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "resBW",
           Description = "The resolution bandwidth",
           DefaultValue = "1",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "Mhz")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "hwTrigger",
           Description = "The HW trigger style",
           DefaultValue = "AUTO",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "signalPower",
           Description = "Output power from VSG",
           DefaultValue = "-70",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "measMode",
           Description = "Type of measure mode",
           DefaultValue = "CONT",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "")]
        [QTMDotNetKernelInterface.QTMTest]
        public bool WigigTester_ReadyToCW(double signalPower,
                                          SenseBandType typeSenseBand,
                                          double resBW, 
                                          double span, 
                                          WiGigHWTriggerStyle hwTrigger, 
                                          MeasMode measMode)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            try
            {                
                // Sense and source are on opposite bands, each offset by the tone. Sensing RF
                // centres the analyzer at RfFreqGhz plus the tone and puts the generator at
                // IfFreqGhz plus the tone, so a 0.1 tone adds 0.1 GHz to both; sensing IF swaps
                // the two. SourceFreq stays stored for the connectivity steps.
                wigigTesterProp.SenseCenterFreq = DUT_Prop.ToneFreqGhz +  (typeSenseBand == SenseBandType.RF ? DUT_Prop.RfFreqGhz : DUT_Prop.IfFreqGhz);
                wigigTesterProp.SourceFreq = DUT_Prop.ToneFreqGhz + (typeSenseBand == SenseBandType.RF ? DUT_Prop.IfFreqGhz : DUT_Prop.RfFreqGhz);
                if (wigigTesterProp.SourceType.ToString() != "DUT")
                {
                    Common_Helper.WIGIGTestBox.VsgSetFreqLevel(wigigTesterProp.SourceFreq, signalPower);
                    // Sets the ARB state on SourcePort to 0 before the generator output is
                    // switched on.
                    Common_Helper.WIGIGTestBox.manualSendCommand("QCOM:WIGig:SOURce:ARB:STATe " + wigigTesterProp.SourcePort + " ,0");
                    Common_Helper.WIGIGTestBox.VsgOnOff(true);
                    // The generic setup keyed by the running test name runs first; the explicit
                    // centre, RBW, span, trigger and mode settings below override it, so they must
                    // stay after this call.
                    WigigTester_AccrodingTest(wigigTester: Common_Helper.WIGIGTestBox, testName: GetRunTestName, wigigParm: new double[1] { DUT_Prop.RfFreqGhz + DUT_Prop.ToneFreqGhz });
                    Common_Helper.WIGIGTestBox.SetCenterFreq(wigigTesterProp.SenseCenterFreq, WiGigFrequencyUnit.GHZ);
                    Common_Helper.WIGIGTestBox.SetResBW(resBW, WiGigFrequencyUnit.MHZ);
                    Common_Helper.WIGIGTestBox.SetFreqSpan(span, WiGigFrequencyUnit.MHZ);
                    Common_Helper.WIGIGTestBox.SetHwTriggerStyle(hwTrigger);
                    Common_Helper.WIGIGTestBox.SetMeasurementMode(measMode);
                    Common_Helper.WIGIGTestBox.SetMarker(WiGigAbsolutePosition.RangeMax, WiGigPositionOffset.LeftCorner, 10, WiGigFrequencyUnit.GHZ);
                }                
                else
                {
                    // In DUT mode the tester is left as it is, and the chip is put in analog tx
                    // and sends the tone at ToneFreqGhz times 1000.
                    WMICommand_modes.chip_wmi_hwm_analog_tx(1, 1, out response);
                    int CPU;
                    chipCommand.chip_txModeAndSendTone(DUT_Prop.ToneFreqGhz * 1000, DUT_Prop.ToneFreqGhz * 1000, 6, out CPU);
                }
            }
            catch (Exception ex)
            {
                QSPRConsole.writeLogAndErrorConsole(ex.Message);
                debugFunctions(debugCode: DebugCode.CatchFail);
                return false;
            }
            debugFunctions(debugCode: DebugCode.GetTestTime);
            return true;
        }

 

        [QTMDotNetKernelInterface.QTMTest]
        public bool Update_RF_Tx_Setting_vs_Tj()
        {

            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            try
            {                
                // The helper catches its own exceptions, logs them and returns false instead of
                // throwing. That result is not inspected here, so this step still returns true in
                // that case.
                updateRFTxSettingVsTj();

            }
            catch (Exception ex)
            {
                QSPRConsole.writeLogAndErrorConsole(ex.Message);
                debugFunctions(debugCode: DebugCode.CatchFail);
                return false;
            }
            debugFunctions(debugCode: DebugCode.GetTestTime);
            return true;
        }
        /// <summary>
        /// Measure Tx EIRP with the current sector
        /// </summary>
        /// <param name="inputPower">Input power to RF module</param>
        /// <param name="powerLevel">Tx power level</param>
        /// <param name="mcs">Set MCS parameter</param>
        /// <param name="chEstimationMethod">Choose channel method</param>
        /// <param name="numAverages">The number EVM of averages</param>
        /// <param name="Tx_Sector_EIRP">Measured Tx EIRP</param>
        /// <returns></returns>
        [QTMDotNetKernelInterface.QTMTest]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "inputPower",
           Description = "Input power to RF module",
           DefaultValue = "-30",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "powerLevel",
           Description = "TX Power Level",
           DefaultValue = "-10.0",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "mcs",
           Description = "mcs value",
           DefaultValue = "8",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = " ")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "chEstimationMethod",
           Description = "ChannelEstimationOption Enums",
           DefaultValue = "preambleOnly",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = " ")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "numAverages",
           Description = "Number of EVM averages",
           DefaultValue = "3",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "unitless")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "vsaTriggerLevel",
            Description = "Offset of the vsaTriggerLevelDbm to the expected input power level",
            DefaultValue = "-20",
            LowerLimit = " ",
            UpperLimit = " ",
            UnitOfMeasure = "dBr")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "Tx_Sector_EIRP",
            Description = "Tx EIRP to best sector",
            LowerLimit = "22",
            UpperLimit = "27",
            UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "vsaCaptureTimeuSec",
            Description = "Capture Time in uSec",
            DefaultValue = "50",
            LowerLimit = " ",
            UpperLimit = " ",
            UnitOfMeasure = "uSec")]
        public bool Tx_Sector_EIRP(double inputPower, 
                                   double powerLevel, 
                                   uint mcs, 
                                   ChannelEstimationOption chEstimationMethod, 
                                   uint numAverages, 
                                   double vsaTriggerLevel, 
                                   double vsaCaptureTimeuSec, 
                                   out double Tx_Sector_EIRP)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            Tx_Sector_EIRP = -999;
            try
            {
                // Stimulus comes from either the tester's generator at IfFreqGhz with inputPower
                // and the MCS waveform, started by INITiate, or packets sent by the DUT itself.
                if (wigigTesterProp.SourceType.ToString() != "DUT")
                {
                    Common_Helper.WIGIGTestBox.VsgSetFreqLevel(DUT_Prop.IfFreqGhz, inputPower);
                    Common_Helper.WIGIGTestBox.VsgSetModulation(mcs);
                    Common_Helper.WIGIGTestBox.manualSendCommand("QCOM:WIGig:SOURce:INITiate");
                }
                else
                {
                    WMICommand_modes.chip_wmi_hwm_analog_tx(1, mcs, out response); 
                    Chip_functions.Set_Tx_transmitPackets(sector: -1, power: 10, mcs: mcs);                    
                }

                // Gain 1 and TX mode are written to DUT_Prop, where later steps will see them, and
                // are then sent as the sector setting.
                DUT_Prop.RfSectorGain = 1;
                DUT_Prop.RfWorkMode = BBRF_WorkMode.TX;
                commandPass = Flow_Commands.RF_SetSectorGain(DUT_Prop.RfDeviceID, DUT_Prop.RfWorkMode.ToString(), DUT_Prop.RfSector, DUT_Prop.RfSectorGain, out flowResponce);

                // The edge vector and the temperature-binned dtype vector are applied after the
                // sector and gain and just before the measurement.
                updateRFTxSettingVsTj();

                double tmpEvmError_Percent, measFreq, measpowerBurstDbm, measOffsetMHz, measEVM_dB;
                // Get_TxMeasureEvm returns EVM first and burst power last. Only the burst power is
                // used here, rounded to 2 decimals, and it is also copied to Tx_Sector_EIRP_Meas
                // for the high-temperature model.
                Common_Helper.WIGIGTestBox.Get_TxMeasureEvm(out tmpEvmError_Percent, out measFreq, out measEVM_dB, out measOffsetMHz, out measpowerBurstDbm);
                Tx_Sector_EIRP = Math.Round(measpowerBurstDbm, 2);
                Tx_Sector_EIRP_Meas = Tx_Sector_EIRP;
            }
            catch (Exception ex)
            {
                QSPRConsole.writeLogAndErrorConsole(ex.Message);
                debugFunctions(debugCode: DebugCode.CatchFail);
                return false;
            }
            debugFunctions(debugCode: DebugCode.GetTestTime);
            return true;
        }

        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "Tx_Sector_EIRP",
            Description = "Tx EIRP to best sector",
            LowerLimit = "22",
            UpperLimit = "27",
            UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "inputPower",
           Description = "Input power to RF module",
           DefaultValue = "-30",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "powerLevel",
           Description = "TX Power Level",
           DefaultValue = "-10.0",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "mcs",
           Description = "mcs value",
           DefaultValue = "8",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = " ")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "chEstimationMethod",
           Description = "ChannelEstimationOption Enums",
           DefaultValue = "preambleOnly",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = " ")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "numAverages",
            Description = "Number of EVM averages",
            DefaultValue = "3",
            LowerLimit = " ",
            UpperLimit = " ",
            UnitOfMeasure = "unitless")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "vsaTriggerLevel",
            Description = "Offset of the vsaTriggerLevelDbm to the expected input power level",
            DefaultValue = "-20",
            LowerLimit = " ",
            UpperLimit = " ",
            UnitOfMeasure = "dBr")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "vsaCaptureTimeuSec",
            Description = "Capture Time in uSec",
            DefaultValue = "50",
            LowerLimit = " ",
            UpperLimit = " ",
            UnitOfMeasure = "uSec")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "Channel",
            Description = "Channel",
            LowerLimit = "1",
            UpperLimit = "4",
            UnitOfMeasure = "")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "Sector",
            Description = "Sector number",
            LowerLimit = "0",
            UpperLimit = "127",
            UnitOfMeasure = "")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "SectorGain",
            Description = "Sector gain",
            LowerLimit = "0",
            UpperLimit = "15",
            UnitOfMeasure = "")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "EIRP_EVM_TxPower",
            Description = "The EIRP tx power when best EVM measure",
            LowerLimit = "15",
            UpperLimit = "25",
            UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMTest]
        public bool Tx_Sector_EIRP_EVM_Demo(double inputPower,
                                            double powerLevel, 
                                            uint mcs, 
                                            ChannelEstimationOption chEstimationMethod, 
                                            uint numAverages, 
                                            double vsaTriggerLevel, 
                                            double vsaCaptureTimeuSec, 
                                            out uint Channel,
                                            out uint Sector,
                                            out uint SectorGain,                                            
                                            out double Tx_Sector_EIRP,
                                            out double Tx_Sector_EVM)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            // Sentinels: the measured outputs stay -999 and Channel, Sector and SectorGain stay
            // 999 unless the try completes, because those three are assigned after it.
            Tx_Sector_EIRP = Tx_Sector_EVM = -999;
            int empty = 999;
            Channel = Sector = SectorGain = (uint)empty;

            try
            {
                if (wigigTesterProp.SourceType.ToString() != "DUT")
                {
                    Common_Helper.WIGIGTestBox.VsgSetFreqLevel(DUT_Prop.IfFreqGhz, inputPower);
                    Common_Helper.WIGIGTestBox.VsgSetModulation(mcs);
                    Common_Helper.WIGIGTestBox.manualSendCommand("QCOM:WIGig:SOURce:INITiate");
                }
                else
                {
                    WMICommand_modes.chip_wmi_hwm_analog_tx(1, mcs, out response);
                    Chip_functions.Set_Tx_transmitPackets(sector: -1, power: 10, mcs: mcs);
                }
              
                // Unlike Tx_Sector_EIRP, this keeps whatever sector gain DUT_Prop already holds
                // and applies no temperature vectors.
                DUT_Prop.RfWorkMode = BBRF_WorkMode.TX;
                commandPass = Flow_Commands.RF_SetSectorGain(DUT_Prop.RfDeviceID, DUT_Prop.RfWorkMode.ToString(), DUT_Prop.RfSector, DUT_Prop.RfSectorGain, out flowResponce);

                double tmpEvmError_Percent, measFreq, measpowerBurstDbm, measOffsetMHz, measEVM_dB;
                Common_Helper.WIGIGTestBox.Get_TxMeasureEvm(out tmpEvmError_Percent, out measFreq, out measEVM_dB, out measOffsetMHz, out measpowerBurstDbm);
                Tx_Sector_EIRP = Math.Round(measpowerBurstDbm, 2);
                Tx_Sector_EIRP_Meas = Tx_Sector_EIRP;
                // The EVM output is the first value from Get_TxMeasureEvm, rounded to 2 decimals.
                Tx_Sector_EVM = Math.Round(tmpEvmError_Percent, 2);


            }
            catch (Exception ex)
            {
                QSPRConsole.writeLogAndErrorConsole(ex.Message);
                debugFunctions(debugCode: DebugCode.CatchFail);
                return false;
            }
            // Echoes the DUT setup that was in force during the measurement, so the sequencer logs
            // which channel, sector and gain produced the numbers.
            Channel = DUT_Prop.Channel;
            Sector = DUT_Prop.RfSector;
            SectorGain = DUT_Prop.RfSectorGain;            
            debugFunctions(debugCode: DebugCode.GetTestTime);
            return true;
        }


        [QTMDotNetKernelInterface.QTMTest]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "Tx_Sector_EIRP_High_Temperature",
            Description = "Tx EIRP with best sector in high temperature theory",
            LowerLimit = "22",
            UpperLimit = "27",
            UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "inputPower",
           Description = "Input power to RF module",
           DefaultValue = "-70",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "powerLevel",
           Description = "TX Power Level",
           DefaultValue = "-10.0",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "mcs",
           Description = "mcs value",
           DefaultValue = "8",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = " ")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "chEstimationMethod",
           Description = "ChannelEstimationOption Enums",
           DefaultValue = "preambleOnly",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = " ")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "numAverages",
            Description = "Number of EVM averages",
            DefaultValue = "3",
            LowerLimit = " ",
            UpperLimit = " ",
            UnitOfMeasure = "unitless")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "vsaTriggerLevel",
            Description = "Offset of the vsaTriggerLevelDbm to the expected input power level",
            DefaultValue = "-20",
            LowerLimit = " ",
            UpperLimit = " ",
            UnitOfMeasure = "dBr")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "vsaCaptureTimeuSec",
            Description = "Capture Time in uSec",
            DefaultValue = "50",
            LowerLimit = " ",
            UpperLimit = " ",
            UnitOfMeasure = "uSec")]
        public bool Tx_Sector_EIRP_High_Temperature(double inputPower,
                                                    double powerLevel, 
                                                    uint mcs, 
                                                    ChannelEstimationOption chEstimationMethod, 
                                                    uint numAverages, 
                                                    double vsaTriggerLevel, 
                                                    double vsaCaptureTimeuSec, 
                                                    out double Tx_Sector_EIRP_High_Temperature)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            Tx_Sector_EIRP_High_Temperature = -999;
            try
            {
                if (wigigTesterProp.SourceType.ToString() != "DUT")
                {
                    // The generator sends an unmodulated level at IF plus the tone; in DUT mode
                    // the chip transmits packets instead.
                    Common_Helper.WIGIGTestBox.VsgSetFreqLevel(DUT_Prop.IfFreqGhz + DUT_Prop.ToneFreqGhz, inputPower);

                }
                else
                {
                    WMICommand_modes.chip_wmi_hwm_analog_tx(1, mcs, out response);
                    Chip_functions.Set_Tx_transmitPackets(sector: -1, power: 10, mcs: mcs);
                }

                // Gain 1, plus the fixed "AboveTj70c" dtype vector. updateRFTxSettingVsTj takes
                // that vector from a new RF_Module_Value, so it is the class default rather than
                // the value loaded from XML.
                DUT_Prop.RfSectorGain = 1;
                updateRFTxSettingVsTj("AboveTj70c");

                commandPass = Flow_Commands.RF_SetSectorGain(DUT_Prop.RfDeviceID, "TX", DUT_Prop.RfSector, DUT_Prop.RfSectorGain, out flowResponce);
                Common_Helper.WIGIGTestBox.SetAutoRange();
                Thread.Sleep(150);
                // Auto range, a 150 ms pause, then a peak marker whose level is read only after
                // the temperature has settled.
                Common_Helper.WIGIGTestBox.SetMarker(WiGigAbsolutePosition.RangeMax, WiGigPositionOffset.LeftCorner, 1, WiGigFrequencyUnit.MHZ);


                double tmpBBTemperatureDegC, tmpRFTemperatureDegC;
                // Waits up to about 3 seconds for the RF temperature to stop moving. The bool
                // result is not checked; the last reading is used either way.
                StableTemperature(out tmpBBTemperatureDegC, out tmpRFTemperatureDegC, 3000);

                double measpowerBurstDbm = Math.Round(Common_Helper.WIGIGTestBox.GetMarkerLevel(), 2);
                // Measured small-signal gain, for example -40 minus -70 gives 30 dB.
                double deltaPout_dBm = measpowerBurstDbm - inputPower;

                // Shifts the gain to TjMax using the temperature slope. For example, with TjMax
                // 105, Tj 45 and slope 0.05, a 30 dB gain becomes 30 - 60 x 0.05 = 27.
                double alphaDegCdBm = deltaPout_dBm - (rfModuleConfig.TjMax - tmpRFTemperatureDegC) * rfModuleConfig.TemperatureSlope;

                double tx_eirp_high_temperature_sim_val_input = rfModuleConfig.TxEIRPHighTempExpectedPin;
                double rapp_model_smoothness_factor = rfModuleConfig.RappModelSmoothnessFactor;
                // Saturation limit equals the stored EIRP minus the configured degradation, for
                // example 25 - 2 = 23 dBm. It relies on Tx_Sector_EIRP having stored an EIRP
                // earlier.
                double eirp_high_temperature_limit_dBm = Tx_Sector_EIRP_Meas - rfModuleConfig.EIRPHighTempDegradation;

                // Input sweep from inputPower up to -10 dBm, end points included. At -70 this
                // gives 61 points, -70, -69 and so on to -10. A fractional start is truncated for
                // the count and spread evenly, so -70.5 gives 60 points spaced 59.5/59 apart.
                // inputPower must be below -10: at or just above -10 the single point becomes 0/0,
                // which is NaN, and higher inputs make Range or First throw, which the catch turns
                // into false.
                int sizeVector = (int)(-10 - inputPower) + 1;
                double[] Pin = Enumerable.Range(0, sizeVector).Select(i => inputPower + (((double)-10 - inputPower) * ((double)i / (double)(sizeVector - 1)))).ToArray();


                // dB to linear amplitude uses a divisor of 20, matching the 20·log10 conversion
                // back to dB.
                double Psatlinear = Math.Pow(10, eirp_high_temperature_limit_dBm / 20);
                // The arrays are one element longer than the sweep. The extra slot stays 0 and is
                // never chosen, because the index comes from Pin.
                double[] PinLinear = new double[sizeVector + 1];
                double[] PoutLinear = new double[sizeVector + 1];
                double[] PoutdB = new double[sizeVector + 1];


                for (int i = 0; i < sizeVector; i++)
                {
                    // Rapp saturation model: the input is scaled by the shifted gain, and the
                    // output bends smoothly toward Psat with sharpness p. With p = 2 and an input
                    // equal to Psat, the output is Psat divided by the fourth root of 2, about 1.5
                    // dB below saturation; far below Psat the output is close to input times gain.
                    PinLinear[i] = Math.Pow(10, Pin[i] / 20) * Math.Pow(10, alphaDegCdBm / 20);
                    PoutLinear[i] = PinLinear[i] / Math.Pow(1 + Math.Pow(PinLinear[i] / Psatlinear, 2 * rapp_model_smoothness_factor), 1 / (2 * rapp_model_smoothness_factor));
                    PoutdB[i] = 20 * Math.Log10(PoutLinear[i]);
                }

                // Picks the sweep point nearest the expected input. OrderBy keeps the original
                // order among ties, so the lower point wins; an expected -20 with a sweep starting
                // at -70 selects index 50.
                var tableError = Pin.OrderBy(number => Math.Abs(number - tx_eirp_high_temperature_sim_val_input)).First();

                int indexPout = Array.IndexOf(Pin, tableError);
                Tx_Sector_EIRP_High_Temperature = Math.Round(PoutdB[indexPout], 2);
            }
            catch (Exception ex)
            {
                QSPRConsole.writeLogAndErrorConsole(ex.Message);
                debugFunctions(debugCode: DebugCode.CatchFail);
                return false;
            }
            debugFunctions(debugCode: DebugCode.GetTestTime);
            return true;
        }

        [QTMDotNetKernelInterface.QTMTest]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "EIRP_EVM_TxPower",
            Description = "The EIRP tx power when best EVM measure",
            LowerLimit = "15",
            UpperLimit = "25",
            UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "sectorGain",
            Description = "Tx best sector gain",
            LowerLimit = "1",
            UpperLimit = "15",
            UnitOfMeasure = "")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "inputPower",
           Description = "Input power to RF module",
           DefaultValue = "-30",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "powerLevel",
           Description = "TX Power Level",
           DefaultValue = "-10.0",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "mcs",
           Description = "mcs value",
           DefaultValue = "12",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = " ")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "chEstimationMethod",
           Description = "ChannelEstimationOption Enums",
           DefaultValue = "preambleOnly",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = " ")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "numAverages",
            Description = "Number of EVM averages",
            DefaultValue = "3",
            LowerLimit = " ",
            UpperLimit = " ",
            UnitOfMeasure = "unitless")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "vsaTriggerLevel",
            Description = "Offset of the vsaTriggerLevelDbm to the expected input power level",
            DefaultValue = "-20",
            LowerLimit = " ",
            UpperLimit = " ",
            UnitOfMeasure = "dBr")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "vsaCaptureTimeuSec",
            Description = "Capture Time in uSec",
            DefaultValue = "50",
            LowerLimit = " ",
            UpperLimit = " ",
            UnitOfMeasure = "uSec")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "evm",
            Description = "EVM",
            LowerLimit = "-100",
            UpperLimit = "-18",
            UnitOfMeasure = "dB")]
        public bool Test_MeasureTxEVM(double inputPower,
                                      double powerLevel, 
                                      uint mcs, 
                                      ChannelEstimationOption chEstimationMethod, 
                                      uint numAverages, 
                                      double vsaTriggerLevel, 
                                      double vsaCaptureTimeuSec,
                                      out double evm,
                                      out double EIRP_EVM_TxPower,
                                      out uint sectorGain)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            // This local hides the field, so SourceType and SensePort come from a fresh
            // WigigTesterProp's defaults, not from the settings other steps changed.
            WigigTesterProp wigigTesterProp = new WigigTesterProp();
            evm = EIRP_EVM_TxPower = 999.99;
            sectorGain = 999;
            // evmMinimum (2) becomes the search tolerance deltaPeakEVM. evmMaximum
            // (TxMCS12EvmLimit) is the EVM ceiling and evmMinimumCheck (TxMCS12EvmLowLimit) is the
            // packet-power floor used in scoring.
            double evmMinimum = 2, evmMaximum = rfModuleConfig.TxMCS12EvmLimit, evmMinimumCheck = rfModuleConfig.TxMCS12EvmLowLimit;
            try
            {
                // The gain search starts from index 9, which is sent to the chip before the
                // stimulus begins.
                DUT_Prop.RfSectorGain = 9;
                commandPass = Flow_Commands.RF_SetSectorGain(DUT_Prop.RfDeviceID, "TX", DUT_Prop.RfSector, DUT_Prop.RfSectorGain, out flowResponce);


                if (wigigTesterProp.SourceType.ToString() != "DUT")
                {
                    Common_Helper.WIGIGTestBox.manualSendCommand("QCOM:UNIT:TIME us");
                    // The dwell is polled for completion for up to 5000 ms after the time unit is
                    // set to microseconds.
                    Common_Helper.WIGIGTestBox.manualSendCommandPollForCompletion("QCOM:WIG:SENSe:DWELl 1," + vsaCaptureTimeuSec, TimeOutMs: 5000);
                    Common_Helper.WIGIGTestBox.VsgSetFreqLevel(DUT_Prop.IfFreqGhz, inputPower);
                    Common_Helper.WIGIGTestBox.VsgSetModulation(mcs);
                    Common_Helper.WIGIGTestBox.VsgEnableWithoutReset(true, 0);
                    Common_Helper.WIGIGTestBox.VSGSentDone();
                }
                else
                {
                    // In DUT mode packets are configured at power argument 20 before analog-tx
                    // mode is entered, the reverse of the order other steps use.
                    Chip_functions.Set_Tx_transmitPackets(sector: -1, power: 20, mcs: mcs);
                    WMICommand_modes.chip_wmi_hwm_analog_tx(1, mcs, out response);
                }

                // EVM is measured at the RF frequency, which is why the search below runs in "tx"
                // mode.
                Common_Helper.WIGIGTestBox.Set_TxMeasureEvm(wigigTesterProp.SensePort, mcs, DUT_Prop.RfFreqGhz,
                                                powerLevel, vsaTriggerLevel, numAverages, chEstimationMethod, vsaCaptureTimeuSec);
                double evmBest = 100;
                // Table rows: 0 gain index, 1 EVM, 2 burst power, 3 the SNR field; 15 columns.
                // Untouched columns hold 0, and an EVM of 0 marks the end of the data.
                double[,] evmMeasuremnts = new double[4, 15];
                FindBestEVMvsIndexSectorGain(SenseBandType.RF, ref evmMeasuremnts, ref evmBest, evmMinimum,
                                             evmMaximum, evmMinimumCheck);
                string debugTable = Environment.NewLine + "InputPower,IndexSectorGain,EVM,PacketPower,SNR" + Environment.NewLine;
                int i = 0;
                double[] LimitError = new double[15] { -100, -100, -100, -100, -100, -100, -100, -100, -100, -100, -100, -100, -100, -100, -100 };
                // Stops at the first column whose EVM is exactly 0, or before column 14 because
                // GetUpperBound(1) is 14 and the test is strict, so at most 14 columns are scored.
                while (evmMeasuremnts[1, i] != 0 && evmMeasuremnts.GetUpperBound(1) > i)
                {

                    debugTable += string.Format("{0},{1},{2},{3},{4}{5}", inputPower,
                                                                          evmMeasuremnts[0, i],
                                                                          evmMeasuremnts[1, i],
                                                                          evmMeasuremnts[2, i],
                                                                          evmMeasuremnts[3, i],
                                                                          Environment.NewLine);


                    #region Test High limit

                    // A column that meets both limits scores the sum of both margins. For example,
                    // with ceiling -18, EVM -22, floor 15 and power 20, the score is 4 + 5 = 9.
                    if (evmMaximum - evmMeasuremnts[1, i] > 0 && evmMeasuremnts[2, i] - evmMinimumCheck > 0)
                    {
                        LimitError[i] = (evmMaximum - evmMeasuremnts[1, i]) + (evmMeasuremnts[2, i] - evmMinimumCheck);
                    }
                    else
                    {
                        // Otherwise only shortfalls count, as negative numbers, and a limit that
                        // is met adds 0. For example, EVM -17 with power 22 scores -1 + 0 = -1.
                        LimitError[i] = (evmMaximum - evmMeasuremnts[1, i]) > 0 ? 0 : (evmMaximum - evmMeasuremnts[1, i]);
                        LimitError[i] += (evmMinimumCheck - evmMeasuremnts[2, i]) < 0 ? 0 : (evmMeasuremnts[2, i] - evmMinimumCheck);
                    }
                    #endregion                                      
                    i++;
                }



                // Takes the first index holding the highest score. Unscored slots keep -100, so
                // they win only if every measured column scores -100 or less; with no measurements
                // at all, column 0 (all zeros) is reported.
                int maxPos = LimitError.ToList().IndexOf(LimitError.Max());

                evm = evmMeasuremnts[1,maxPos];
                EIRP_EVM_TxPower = evmMeasuremnts[2, maxPos];
                sectorGain = (uint)evmMeasuremnts[0, maxPos];
 
                RALNOZA.TestResource.QTALogMgr.Log(debugTable);

            }
            catch (Exception ex)
            {
                QSPRConsole.writeLogAndErrorConsole(ex.Message);
                debugFunctions(debugCode: DebugCode.CatchFail);
                return false;
            }
            debugFunctions(debugCode: DebugCode.GetTestTime);
            return true;
        }

        [QTMDotNetKernelInterface.QTMTest]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "TxSingleChainGain",
           Description = "Tx Gain to RF module without antenna in select one chain",
           LowerLimit = "10",
           UpperLimit = "30",
           UnitOfMeasure = "dB")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "inputPower",
           Description = "Input power to RF module",
           DefaultValue = "-40",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "powerLevel",
           Description = "TX Power Level",
           DefaultValue = "-10.0",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "mcs",
           Description = "mcs value",
           DefaultValue = "12",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = " ")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "chEstimationMethod",
           Description = "ChannelEstimationOption Enums",
           DefaultValue = "preambleOnly",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = " ")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "numAverages",
            Description = "Number of EVM averages",
            DefaultValue = "3",
            LowerLimit = " ",
            UpperLimit = " ",
            UnitOfMeasure = "unitless")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "vsaTriggerLevel",
            Description = "Offset of the vsaTriggerLevelDbm to the expected input power level",
            DefaultValue = "-20",
            LowerLimit = " ",
            UpperLimit = " ",
            UnitOfMeasure = "dBr")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "vsaCaptureTimeuSec",
            Description = "Capture Time in uSec",
            DefaultValue = "50",
            LowerLimit = " ",
            UpperLimit = " ",
            UnitOfMeasure = "uSec")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "conductiveTxSwitches",
            Description = "Number of switches should be in condutive mode",
            DefaultValue = "32",
            LowerLimit = " ",
            UpperLimit = " ",
            UnitOfMeasure = "")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "antennaTested",
            Description = "Tested antenna number",
            DefaultValue = "23",
            LowerLimit = " ",
            UpperLimit = " ",
            UnitOfMeasure = "")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "gainIndex",
            Description = "RF gain index ",
            DefaultValue = "8",
            LowerLimit = " ",
            UpperLimit = " ",
            UnitOfMeasure = "")]
        public bool Tx_DUT_Classification(double inputPower,
                                          double powerLevel, 
                                          uint mcs, 
                                          ChannelEstimationOption chEstimationMethod, 
                                          uint numAverages, 
                                          double vsaTriggerLevel, 
                                          double vsaCaptureTimeuSec, 
                                          uint conductiveTxSwitches, 
                                          uint antennaTested,
                                          uint gainIndex,
                                          out double TxSingleChainGain)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            TxSingleChainGain = -999;
            try
            {
                if (wigigTesterProp.SourceType.ToString() != "DUT")
                {
                    Common_Helper.WIGIGTestBox.VsgSetFreqLevel(DUT_Prop.IfFreqGhz, inputPower);
                    Common_Helper.WIGIGTestBox.VsgSetModulation(mcs);
                    Common_Helper.WIGIGTestBox.manualSendCommand("QCOM:WIGig:SOURce:INITiate");
                }
                else
                {
                    WMICommand_modes.chip_wmi_hwm_analog_tx(1, mcs, out response);
                    Chip_functions.Set_Tx_transmitPackets(sector: -1, power: 10, mcs: mcs);
                }

                // The tested antenna is used as the sector and gainIndex as the gain; both remain
                // in DUT_Prop for later steps.
                DUT_Prop.RfSector = antennaTested;
                DUT_Prop.RfSectorGain = gainIndex;
                // The sector gain is applied twice: once through the driver command with device 0,
                // then through the flow command with DUT_Prop.RfDeviceID.
                WMICommand_drivers.chip_wmi_hwd_rfc_sectgain_on("tx", 0, DUT_Prop.RfSector, DUT_Prop.RfSectorGain, out response);
                commandPass = Flow_Commands.RF_SetSectorGain(DUT_Prop.RfDeviceID, "TX", DUT_Prop.RfSector, DUT_Prop.RfSectorGain, out flowResponce);
                double tmpEvmError_Percent, measFreq, measpowerBurstDbm, measOffsetMHz, measEVM_dB;
                Common_Helper.WIGIGTestBox.Get_TxMeasureEvm(out tmpEvmError_Percent, out measFreq, out measEVM_dB, out measOffsetMHz, out measpowerBurstDbm);

                // Chain gain equals burst power minus input minus a fixed 4 dB line loss. For
                // example, -20 minus -40 minus 4 gives 16 dB.
                double svaToRfcConnectorLineLoss_dB = 4;
                TxSingleChainGain = Math.Round(measpowerBurstDbm - inputPower - svaToRfcConnectorLineLoss_dB, 2);

            }
            catch (Exception ex)
            {
                QSPRConsole.writeLogAndErrorConsole(ex.Message);
                debugFunctions(debugCode: DebugCode.CatchFail);
                return false;
            }
            debugFunctions(debugCode: DebugCode.GetTestTime);
            return true;
        }
        /// <summary>
        /// Update RF Rx setting by Tj temperature
        /// </summary>
        /// <returns></returns>
       
        [QTMDotNetKernelInterface.QTMTest]
        public bool Update_RF_Rx_Setting_vs_Tj()
        {

            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            try
            {                
                updateRFRxSettingVsTj();
            }
            catch (Exception ex)
            {
                QSPRConsole.writeLogAndErrorConsole(ex.Message);
                debugFunctions(debugCode: DebugCode.CatchFail);
                return false;
            }
            debugFunctions(debugCode: DebugCode.GetTestTime);
            return true;
        }

        [QTMDotNetKernelInterface.QTMTest]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "inputPower",
           Description = "Input power at RFIC antennas",
           DefaultValue = "-70",
           UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "StartPower",
           Description = "The power before build sector",
           LowerLimit = "",
           UpperLimit = "",
           UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "EndPower",
           Description = "The power after build sector",
           LowerLimit = "",
           UpperLimit = "",
           UnitOfMeasure = "dBm")]
        public bool Rx_BuildBestSector(double inputPower, out double StartPower, out double EndPower)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            EndPower = StartPower = -999;
            try
            {
                Chip_Command chipCommand = new Chip_Command();
                // Generic analyzer setup for the running test, then the generator at RF plus the
                // tone, because the Rx path is fed at its antenna side.
                WigigTester_AccrodingTest(wigigTester: Common_Helper.WIGIGTestBox, testName: GetRunTestName, wigigParm: new double[1] { DUT_Prop.RfFreqGhz + DUT_Prop.ToneFreqGhz });
                if (wigigTesterProp.SourceType.ToString() != "DUT")
                {
                    Common_Helper.WIGIGTestBox.VsgSetFreqLevel(DUT_Prop.RfFreqGhz + DUT_Prop.ToneFreqGhz, inputPower);
                }
                double[][] mytemp = new double[1][];
                mytemp[0] = new double[2] { -1, -1 };
                // Exchange sort, highest power first, swapping whole [antenna, power] rows. Rows
                // still at -999 sink to the end. All 32 rows must be non-null, which
                // InitializeSetup_RF ensures. The sort is in place, so a later Tx_BuildBestSector
                // sees this order.
                for (int i = 0; i < arrayAntenna.Length - 1; i++)
                {
                    for (int j = i + 1; j < arrayAntenna.Length; j++)
                    {
                        if (arrayAntenna[i][1] < arrayAntenna[j][1])
                        {
                            mytemp[0][0] = arrayAntenna[i][0];
                            mytemp[0][1] = arrayAntenna[i][1];
                            arrayAntenna[i][0] = arrayAntenna[j][0];
                            arrayAntenna[i][1] = arrayAntenna[j][1];
                            arrayAntenna[j][0] = mytemp[0][0];
                            arrayAntenna[j][1] = mytemp[0][1];
                        }
                    }
                }
                double bestEVM;

                bestEVM = -999;
                uint bestChain = 0;
                uint counter = 0;
                uint Vec_etype1, Vec_2 = 0, Vec_3 = 0, pol_pattern = 0, pol_2_pattern = 0, input_pwr_pol;
                uint sect_num;
                uint Closed_Reading_Chains = 0;
                // Gain 4 and the Rx sector index recorded by RF_DUT_Initialize or RF_DUT_Config,
                // or RF_Module_Value's default if neither ran since the last load.
                DUT_Prop.RfSectorGain = 4;
                DUT_Prop.RfSector = rfModuleConfig.rxSector_idx;
                uint Closed_Reading_Chains_pol = 0;
                // Visits antennas strongest first, skips rows whose antenna number is -999, and
                // stops accepting once RxNumberChains antennas have been taken.
                foreach (double[] arraySet in arrayAntenna)
                {
                    if (rfModuleConfig.RxNumberChains > counter && arraySet[0] != -999)
                    {

                        bestEVM = -100;
                        sect_num = (uint)arraySet[0];
                        // Sets a 3-bit field for the antenna's group of 4: group n gets 7 << (3n).
                        // Antenna 23 is in group 5, giving 0x38000.
                        Closed_Reading_Chains_pol = Closed_Reading_Chains_pol | (uint)7 << ((int)((uint)sect_num / (uint)4) * 3);
                        // The first accepted antenna, the strongest, is written alone as the
                        // reference; each later antenna is added and phase-tuned against it.
                        if (counter != 0)
                        {
                            // Enables this antenna in the sector, then tries edge phases 0 to 3,
                            // each with a 400 ms pause, auto range and a peak marker, and keeps
                            // the phase with the highest marker. bestEVM holds a power level here.
                            // It restarts at -100 for each antenna, so a phase is chosen only if
                            // it beats -100; otherwise bestChain keeps its previous value.
                            commandPass = Flow_Commands.RF_SectorChainSet(DUT_Prop.RfDeviceID, DUT_Prop.RfSector, "RX", sect_num, rfModuleConfig.txEdgeTbl, 0, rfModuleConfig.txDtypeTbl
                                                                            , DUT_Prop.RfSectorGain, out flowResponce);
                            for (uint i = 0; i < 4; i++)
                            {
                                commandPass = Flow_Commands.RF_EdgePhaseSet(DUT_Prop.RfDeviceID, DUT_Prop.RfSector, "RX", sect_num, i, DUT_Prop.RfSectorGain, out flowResponce);
                                Thread.Sleep(400);
                                Common_Helper.WIGIGTestBox.SetAutoRange();
                                Common_Helper.WIGIGTestBox.SetMarker(WiGigAbsolutePosition.RangeMax, WiGigPositionOffset.LeftCorner, 10, WiGigFrequencyUnit.GHZ);

                                double InputPower1 = Common_Helper.WIGIGTestBox.GetMarkerLevel();

                                if (InputPower1 > bestEVM)
                                {
                                    bestEVM = InputPower1;
                                    bestChain = i;
                                }


                            }
                            // The antenna is switched back off with zero settings after its four
                            // trials, so each later antenna is tuned without it.
                            commandPass = Flow_Commands.RF_SectorChainSet(DUT_Prop.RfDeviceID, DUT_Prop.RfSector, "RX", sect_num, 0, 0, 0
                                                                            , DUT_Prop.RfSectorGain, out flowResponce);

                            Closed_Reading_Chains = Closed_Reading_Chains | ((uint)1 << (int)sect_num);
                            // Stores a 2-bit phase per antenna. Antennas 0 to 15 go into
                            // pol_pattern at bit 2n. For 16 to 31, C# masks a uint shift count to
                            // its low 5 bits, so antenna 16 lands at bit 0 of pol_2_pattern and
                            // antenna 20 with phase 3 gives 3 << 8.
                            if (sect_num > 15)
                            {
                                pol_2_pattern = pol_2_pattern | (bestChain << (int)sect_num * 2);
                            }
                            else
                            {
                                pol_pattern = pol_pattern | (bestChain << (int)sect_num * 2);

                            }
                        }
                        else
                        {
                            // The reference antenna is written as a one-antenna Rx sector, and the
                            // marker level before any combining becomes StartPower.
                            updateWriteSectorOneAntenna((uint)sect_num, false);
                            Common_Helper.WIGIGTestBox.SetAutoRange();
                            Common_Helper.WIGIGTestBox.SetMarker(WiGigAbsolutePosition.RangeMax, WiGigPositionOffset.LeftCorner, 10, WiGigFrequencyUnit.GHZ);
                            StartPower = Math.Round(Common_Helper.WIGIGTestBox.GetMarkerLevel(), 2);
                            Closed_Reading_Chains = Closed_Reading_Chains | ((uint)1 << (int)sect_num);
                        }
                        counter++;

                    }

                }
                // All three etype vectors start as the same accepted-antenna mask; the helper then
                // pads only the first so that groups are balanced.
                Vec_etype1 = Closed_Reading_Chains;
                Vec_2 = Closed_Reading_Chains;
                Vec_3 = Closed_Reading_Chains;
                updateOpenEqualEtypeSwitchValue(ref Vec_etype1, ref Vec_2, ref Vec_3);
                input_pwr_pol = 0; //rx = 0
                // Write-sector argument order: device, sector, direction flag, upper phase
                // pattern, lower phase pattern, the three etype masks, the group mask, gain.
                String responseData_RF = DUT_Prop.RfDeviceID + "," +
                                         DUT_Prop.RfSector + "," +
                                         input_pwr_pol + "," + // tx = 1, rx = 0
                                         pol_2_pattern + ",";
                responseData_RF += pol_pattern + ",";
                responseData_RF += Vec_etype1 + ",";
                responseData_RF += Vec_2 + ",";
                responseData_RF += Vec_3 + ",";
                responseData_RF += Closed_Reading_Chains_pol + ",";
                responseData_RF += DUT_Prop.RfSectorGain;

                string responseSector;
                chipCommand.sendWMI_UTCommand("c", "hwd_rfc_write_sector", responseData_RF, out responseSector);
                Common_Helper.WIGIGTestBox.SetAutoRange();
                Common_Helper.WIGIGTestBox.SetMarker(WiGigAbsolutePosition.RangeMax, WiGigPositionOffset.LeftCorner, 10, WiGigFrequencyUnit.GHZ);
                // Marker level after the full sector is written; EndPower minus StartPower shows
                // what combining gained.
                EndPower = Math.Round(Common_Helper.WIGIGTestBox.GetMarkerLevel(), 2);


            }
            catch (Exception ex)
            {
                QSPRConsole.writeLogAndErrorConsole(ex.Message);
                debugFunctions(debugCode: DebugCode.CatchFail);
                return false;
            }
            debugFunctions(debugCode: DebugCode.GetTestTime);
            return true;
        }

        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "vsaCaptureTimeuSec",
            Description = "Capture Time in uSec",
            DefaultValue = "50",
            LowerLimit = " ",
            UpperLimit = " ",
            UnitOfMeasure = "uSec")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "vsaTriggerLevel",
            Description = "Offset of the vsaTriggerLevelDbm to the expected input power level",
            DefaultValue = "-20",
            LowerLimit = " ",
            UpperLimit = " ",
            UnitOfMeasure = "dBr")]
        [QTMDotNetKernelInterface.QTMTest]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "evm",
            Description = "EVM",
            LowerLimit = "-25",
            UpperLimit = "-15",
            UnitOfMeasure = "dB")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "gainRx",
            Description = "The Rx best sector gain when pass target gain",
            LowerLimit = "40",
            UpperLimit = "60",
            UnitOfMeasure = "dB")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "sectorGainIndex",
            Description = "Rx sector gain index",
            LowerLimit = "1",
            UpperLimit = "15",
            UnitOfMeasure = "")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "inputPower",
           Description = "Input power to antennas RF module",
           DefaultValue = "-70",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "powerLevel",
           Description = "RX Power Level",
           DefaultValue = "-10.0",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "mcs",
           Description = "mcs value",
           DefaultValue = "12",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = " ")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "chEstimationMethod",
           Description = "ChannelEstimationOption Enums",
           DefaultValue = "preambleOnly",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = " ")]
        [QTMDotNetKernelInterface.QTMParameter(
            ArgumentName = "numAverages",
            Description = "Number of EVM averages",
            DefaultValue = "3",
            LowerLimit = " ",
            UpperLimit = " ",
            UnitOfMeasure = "unitless")]
        public bool Test_MeasureRxEVM(double inputPower,
                                      double powerLevel,
                                      uint mcs,
                                      ChannelEstimationOption chEstimationMethod,
                                      uint numAverages,
                                      double vsaTriggerLevel,
                                      double vsaCaptureTimeuSec,
                                      out double evm,
                                      out double gainRx,
                                      out uint sectorGainIndex)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            // This local hides the field, so the source choice and ports come from a fresh
            // WigigTesterProp.
            WigigTesterProp wigigTesterProp = new WigigTesterProp();
            int empty = 999;
            sectorGainIndex = (uint)empty;
            // Both doubles receive 999 through the uint cast, the same sentinel as
            // sectorGainIndex.
            evm = gainRx = (uint)empty;
            // EVM ceiling and minimum Rx gain come from the Rx MCS12 limits loaded from XML.
            double evmMaximum = rfModuleConfig.RxMCS12EVMLimit_dBm, gainMinimum = rfModuleConfig.RxMCS12SectorGainLimit_dB;
            try
            {
                DUT_Prop.RfSectorGain = 9;

                if (wigigTesterProp.SourceType.ToString() != "DUT")
                {
                    Common_Helper.WIGIGTestBox.manualSendCommand("QCOM:UNIT:TIME us");
                    Common_Helper.WIGIGTestBox.manualSendCommandPollForCompletion("QCOM:WIG:SENSe:DWELl 1," + vsaCaptureTimeuSec, TimeOutMs: 5000);
                    // The generator feeds the RF side while the EVM is measured at IF, so the
                    // search runs in "rx" mode.
                    Common_Helper.WIGIGTestBox.VsgSetFreqLevel(DUT_Prop.RfFreqGhz, inputPower);
                    Common_Helper.WIGIGTestBox.VsgSetModulation(mcs);
                    Common_Helper.WIGIGTestBox.VsgEnableWithoutReset(true, 0);
                    Common_Helper.WIGIGTestBox.VSGSentDone();
                }
                else
                {
                    Chip_functions.Set_Tx_transmitPackets(sector: -1, power: 20, mcs: mcs);
                    WMICommand_modes.chip_wmi_hwm_analog_tx(1, mcs, out response);
                }

                Common_Helper.WIGIGTestBox.Set_TxMeasureEvm(wigigTesterProp.SensePort, mcs, DUT_Prop.IfFreqGhz,
                                                powerLevel, vsaTriggerLevel, numAverages, chEstimationMethod, vsaCaptureTimeuSec);
                double[,] evmMeasuremnts = new double[4, 15];
                // Fills the table with gain index, EVM, Rx gain (burst power minus inputPower) and
                // the SNR field per column, searching downward from gain 9 first.
                FindPassGainAndEVM(SenseBandType.IF, ref evmMeasuremnts, evmMaximum, inputPower, gainMinimum);
                string debugTable = Environment.NewLine + "InputPower,IndexSectorGain,EVM,RxGain,SNR" + Environment.NewLine;
                int i = 0;
                evm = 0;
                gainRx = 0;
                sectorGainIndex = 0;
                bool passFound = false;
                while (evmMeasuremnts[1, i] != 0 && evmMeasuremnts.GetUpperBound(1) > i)
                {
                    debugTable += string.Format("{0},{1},{2},{3},{4}{5}", inputPower,
                                                                          evmMeasuremnts[0, i],
                                                                          evmMeasuremnts[1, i],
                                                                          evmMeasuremnts[2, i],
                                                                          evmMeasuremnts[3, i],
                                                                          Environment.NewLine);
                    // Picks the first column, in measurement order, whose gain strictly exceeds
                    // the minimum. Because the downward sweep from 9 comes first, with a minimum
                    // of 45 and gains of 48 at index 9 and 46 at index 8, index 9 is chosen.
                    if (gainMinimum - evmMeasuremnts[2, i] < 0 && !passFound)
                    {
                        gainRx = evmMeasuremnts[2, i];
                        evm = evmMeasuremnts[1, i];
                        sectorGainIndex = (uint)evmMeasuremnts[0, i];
                        passFound = true;
                    }
                    i++;
                }
                if (!passFound)
                {
                    // Falls back to the last scored column. If no column was scored, i - 1 is -1,
                    // the index throws and the step returns false.
                    gainRx = evmMeasuremnts[2, i - 1];
                    evm = evmMeasuremnts[1, i - 1];
                    sectorGainIndex = (uint)evmMeasuremnts[0, i - 1];
                }

                RALNOZA.TestResource.QTALogMgr.Log(debugTable);
            }
            catch (Exception ex)
            {
                QSPRConsole.writeLogAndErrorConsole(ex.Message);
                debugFunctions(debugCode: DebugCode.CatchFail);
                return false;
            }
            debugFunctions(debugCode: DebugCode.GetTestTime);
            return true;
        }

        [QTMDotNetKernelInterface.QTMTest]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "gainIndex",
           Description = "Index RF gain",
           DefaultValue = "1",
           UnitOfMeasure = "")]

        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "inputPower",
           Description = "Input power to antennas RF module",
           DefaultValue = "-75",
           LowerLimit = "",
           UpperLimit = "",
           UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "toneFreq",
           Description = "Write the signal tone frequency",
           DefaultValue = "0.4",
           LowerLimit = "",
           UpperLimit = "",
           UnitOfMeasure = "Ghz")]
        public bool Rx_GainSectorStep(double inputPower,            
                                      double toneFreq, 
                                      out double []Rx_GainSectorStep)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            // Fresh DUTprop, so the device ID, sector and frequencies come from its defaults
            // rather than from DUT_Prop.
            DUTprop IfRfTempGhzDut = new DUTprop();
            // Sixteen slots: indexes 1 to 15 are filled in the loop and index 0 at the end.
            Rx_GainSectorStep = new double[16];
            double tmpPower = 0;
            try
            {
                String debugTable = Environment.NewLine + "InputPower,IndexSectorGain,RxOutputPower,StepGain,Tj" + Environment.NewLine;               
                if (wigigTesterProp.SourceType.ToString() != "DUT")
                {
                    // Generator at RF plus the tone, analyzer at IF plus the tone, both taken from
                    // the fresh object; in DUT mode neither is touched.
                    Common_Helper.WIGIGTestBox.VsgSetFreqLevel(IfRfTempGhzDut.RfFreqGhz + toneFreq, inputPower);
                    wigigTesterProp.SenseCenterFreq = IfRfTempGhzDut.IfFreqGhz + toneFreq;
                    Common_Helper.WIGIGTestBox.SetCenterFreq(wigigTesterProp.SenseCenterFreq, WiGigFrequencyUnit.GHZ);
                }
                double bbTemperatureDegC, _2ndRfTemperatureDegC;
                // Temperature is read once before the sweep, and that single value is logged in
                // every row.
                commandPass = Flow_Commands.Measure_Temperature(IfRfTempGhzDut.RfDeviceID, out bbTemperatureDegC, out _2ndRfTemperatureDegC, out flowResponce);
                for (uint i = 1; i < 16; i++)
                {
                    IfRfTempGhzDut.RfSectorGain = i;
                    commandPass = Flow_Commands.RF_SetSectorGain(IfRfTempGhzDut.RfDeviceID, "RX", IfRfTempGhzDut.RfSector, IfRfTempGhzDut.RfSectorGain, out flowResponce);
                    Thread.Sleep(waitSA);
                    Common_Helper.WIGIGTestBox.SetMarker(WiGigAbsolutePosition.RangeMax, WiGigPositionOffset.LeftCorner, 10, WiGigFrequencyUnit.GHZ);
                    Rx_GainSectorStep[i] = Math.Round(Common_Helper.WIGIGTestBox.GetMarkerLevel(),2);
                    // The step is measured against the previous index; index 1 is compared with
                    // itself and shows 0. For example, -30.12 at index 5 after -32.50 at index 4
                    // gives 2.38.
                    tmpPower = i > 1 ? Rx_GainSectorStep[i-1] : Rx_GainSectorStep[i];
                    debugTable += string.Format("{0},{1},{2},{3},{4}{5}", inputPower, IfRfTempGhzDut.RfSectorGain, Rx_GainSectorStep[i], Math.Round(Rx_GainSectorStep[i]- tmpPower,2),_2ndRfTemperatureDegC, Environment.NewLine);
                }
                // Gain 0 is measured last, and its step is taken relative to index 15.
                IfRfTempGhzDut.RfSectorGain = 0;
                commandPass = Flow_Commands.RF_SetSectorGain(IfRfTempGhzDut.RfDeviceID, "RX", IfRfTempGhzDut.RfSector, IfRfTempGhzDut.RfSectorGain, out flowResponce);
                Thread.Sleep(waitSA);
                Common_Helper.WIGIGTestBox.SetMarker(WiGigAbsolutePosition.RangeMax, WiGigPositionOffset.LeftCorner, 10, WiGigFrequencyUnit.GHZ);
                Rx_GainSectorStep[0] = Math.Round(Common_Helper.WIGIGTestBox.GetMarkerLevel(), 2);
                debugTable += string.Format("{0},{1},{2},{3},{4}{5}", inputPower, IfRfTempGhzDut.RfSectorGain, Rx_GainSectorStep[0], Math.Round(Rx_GainSectorStep[0] - Rx_GainSectorStep[15], 2), _2ndRfTemperatureDegC, Environment.NewLine);
                RALNOZA.TestResource.QTALogMgr.Log(debugTable);
          

            }
            catch (Exception ex)
            {
                QSPRConsole.writeLogAndErrorConsole(ex.Message);
                debugFunctions(debugCode: DebugCode.CatchFail);
                return false;
            }
            debugFunctions(debugCode: DebugCode.GetTestTime);
            return true;
        }
        /// <summary>
        /// Update RFIC Tx Distribute  vector by Tj temperature
        /// </summary>
        /// <param name="RfDeviceID">Device ID, RFIC</param>
        /// <returns></returns>
        private uint[] updateTxDistVsTemperature(uint RfDeviceID)
        {
            // Returned as {0, 0} if reading the temperature throws.
            uint[] chanRfTxDistVector = new uint[2];
            double bbTemperatureDegC, rfTemperatureDegC;
            try
            {
                commandPass = Flow_Commands.Measure_Temperature(RfDeviceID, out bbTemperatureDegC, out rfTemperatureDegC, out flowResponce);
            }
            catch (Exception ex)
            {
                LogError(ex);
                return chanRfTxDistVector;
            }
            // Bins: below 10, 10 up to 50, 50 up to 70, and 70 or more. For example, 49.9 falls in
            // the 10-to-50 bin and 50.0 in the 50-to-70 bin; a NaN reading fails every comparison
            // and lands in the top bin. The returned array is the configuration's own array, not a
            // copy.
            if (rfTemperatureDegC < 10)
            {
                chanRfTxDistVector = rfModuleConfig.TxDist_10cBelowTj;
            }
            else if (rfTemperatureDegC < 50)
            {
                chanRfTxDistVector = rfModuleConfig.TxDist_10cTj50c;
            }
            else if (rfTemperatureDegC < 70)
            {
                chanRfTxDistVector = rfModuleConfig.TxDist_50cTj70c;
            }
            else
            {
                chanRfTxDistVector = rfModuleConfig.TxDist_AboveTj70c;
            }
            return chanRfTxDistVector;
        }
        /// <summary>
        ///  Update RFIC Rx Edge and Distribute vector by Tj temperature
        /// </summary>
        /// <param name="RfDeviceID"></param>
        /// <param name="rxEdgeValue"></param>
        /// <param name="rxDtypeValue"></param>
        /// <returns></returns>
        private bool updateRxEdgeDistVsTemperature(uint RfDeviceID, out uint[] rxEdgeValue, out uint[] rxDtypeValue)
        {
            rxEdgeValue = new uint[2];
            rxDtypeValue = new uint[2];
            double bbTemperatureDegC, rfTemperatureDegC;
            try
            {
                commandPass = Flow_Commands.Measure_Temperature(RfDeviceID, out bbTemperatureDegC, out rfTemperatureDegC, out flowResponce);
            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }
            // Same temperature bins as the Tx helper. On a failed read the method returns false
            // and leaves both outputs at {0, 0}.
            if (rfTemperatureDegC < 10)
            {
                rxEdgeValue = rfModuleConfig.RxEdge_10cBelowTj;
                rxDtypeValue = rfModuleConfig.RxDist_10cBelowTj;
            }
            else if (rfTemperatureDegC < 50)
            {
                rxEdgeValue = rfModuleConfig.RxEdge_10cTj50c;
                rxDtypeValue = rfModuleConfig.RxDist_10cTj50c;
            }
            else if (rfTemperatureDegC < 70)
            {
                rxEdgeValue = rfModuleConfig.RxEdge_50cTj70c;
                rxDtypeValue = rfModuleConfig.RxDist_50cTj70c;
            }
            else
            {
                rxEdgeValue = rfModuleConfig.RxEdge_AboveTj70c;
                rxDtypeValue = rfModuleConfig.RxDist_AboveTj70c;
            }

            return true;
        }
        /// <summary>
        /// Update vector etypes parameters
        /// </summary>
        /// <param name="vec_etype1_val"></param>
        /// <param name="vec_etype2_val"></param>
        /// <param name="vec_etype3_val"></param>
        /// <param name="No_Antenna"></param>
        /// <param name="isTx"></param>
        private bool updateVectorEtypes(ref uint vec_etype1_val, ref uint vec_etype2_val, ref uint vec_etype3_val, uint No_Antenna, bool isTx)
        {
            try
            {
                if (isTx)
                {
                    // Splits the edge table value into bits: bit 0 selects etype1, bit 1 selects
                    // etype2, and any value above 3 selects etype3; each selected vector gets the
                    // antenna's bit. So 7 sets all three, 5 sets etype1 and etype3, and 6 sets
                    // etype2 and etype3.
                    vec_etype1_val = (rfModuleConfig.txEdgeTbl % 2 == 1) ? (uint)1 << (int)No_Antenna : (uint)0;
                    vec_etype2_val = (((rfModuleConfig.txEdgeTbl & 2) >> 1) == 1) ? (uint)1 << (int)No_Antenna : (uint)0;
                    vec_etype3_val = (rfModuleConfig.txEdgeTbl > 3) ? (uint)1 << (int)No_Antenna : (uint)0;
                }
                else
                {
                    // rxEdgeTbl reads the same backing field as txEdgeTbl, so both branches see
                    // the same table value.
                    vec_etype1_val = (rfModuleConfig.rxEdgeTbl % 2 == 1) ? (uint)1 << (int)No_Antenna : (uint)0;
                    vec_etype2_val = (((rfModuleConfig.rxEdgeTbl & 2) >> 1) == 1) ? (uint)1 << (int)No_Antenna : (uint)0;
                    vec_etype3_val = (rfModuleConfig.rxEdgeTbl > 3) ? (uint)1 << (int)No_Antenna : (uint)0;
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Write values to RFIC controller registers
        /// </summary>
        /// <param name="No_Antenna">Best Antenna</param>
        /// <param name="isTx">Is Write Tx or RX  parameters</param>

        private bool updateWriteSectorOneAntenna(uint No_Antenna, bool isTx)
        {
            try
            {
                uint vec_etype1_val = 0;
                uint vec_etype2_val = 0;
                uint vec_etype3_val = 0;
                updateVectorEtypes(ref vec_etype1_val, ref vec_etype2_val, ref vec_etype3_val, No_Antenna, isTx);
                string responseWMI;
                // Places the dtype selector in the antenna's 3-bit group. For example, table 7 for
                // antenna 23 gives 7 << 15. The Tx table value is used for both directions.
                uint dType_sel = rfModuleConfig.txDtypeTbl << (int)((No_Antenna / 4) * 3);
                // Argument order: device, sector, tx flag, two zero phase patterns, the three
                // etype masks, dtype selector, gain.
                String responseData_RF = DUT_Prop.RfDeviceID + "," +
                        DUT_Prop.RfSector + "," +
                        (isTx == true ? 1 : 0) + "," + // tx = 1, rx = 0
                        0 + "," +
                        0 + "," +
                        vec_etype1_val + "," +
                        vec_etype2_val + "," +
                        vec_etype3_val + "," +
                        dType_sel + "," +
                        DUT_Prop.RfSectorGain;
                chipCommand.sendWMI_UTCommand("c", "hwd_rfc_write_sector", responseData_RF, out responseWMI);
                // A "-inf" reply from the unit-test command counts as failure.
                if (responseWMI == "-inf")
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }
            return true;
        }

        private bool updateRFTxSettingVsTj(string fixTempertaure = "")
        {
            try
            {
                
                //Change Edge to Tx mode
                commandPass = Flow_Commands.RF_EtypeSet(DUT_Prop.RfDeviceID, DUT_Prop.RfWorkMode.ToString(), rfModuleConfig.txEdgeTbl, rfModuleConfig.TxEdgeIref, out flowResponce);
                //check temperature
                uint[] nmb = new uint[2];
                // "AboveTj70c" forces the top-bin vector from a new RF_Module_Value, which is the
                // class default, not the loaded one. Any other argument, including the default
                // empty string, measures the temperature and picks the bin.
                switch (fixTempertaure)
                {
                    case "AboveTj70c":
                        var rfModule = new RF_Module_Value();
                        nmb = rfModule.TxDist_AboveTj70c;
                        break;                
                    default:
                        nmb = updateTxDistVsTemperature(DUT_Prop.RfDeviceID);                        
                        break;

                }
                // The chosen vector is kept in the configuration, then sent with the direction
                // taken from DUT_Prop.RfWorkMode.
                rfModuleConfig.TxDist_CurrentTj = nmb;
                commandPass = Flow_Commands.RF_DtypeSet(DUT_Prop.RfDeviceID, DUT_Prop.RfWorkMode.ToString(), rfModuleConfig.txDtypeTbl, rfModuleConfig.TxDist_CurrentTj, out flowResponce);


            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Update RFIC controller setting according to temperature Tj
        /// </summary>        
        private bool updateRFRxSettingVsTj()
        {
            try
            {
                uint[] rxEdgeValue, rxDtypeValue;
                // The helper's bool is not checked, so after a failed temperature read the {0, 0}
                // vectors are stored and sent.
                updateRxEdgeDistVsTemperature(DUT_Prop.RfDeviceID, out rxEdgeValue, out rxDtypeValue);
                rfModuleConfig.RxEdge_CurrentTj = rxEdgeValue;
                rfModuleConfig.RxDist_CurrentTj = rxDtypeValue;
                commandPass = Flow_Commands.RF_EtypeSet(DUT_Prop.RfDeviceID, DUT_Prop.RfWorkMode.ToString(), rfModuleConfig.rxEdgeTbl, rxEdgeValue, out flowResponce);
                commandPass = Flow_Commands.RF_DtypeSet(DUT_Prop.RfDeviceID, DUT_Prop.RfWorkMode.ToString(), rfModuleConfig.rxDtypeTbl, rxDtypeValue, out flowResponce);
            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Select open etype
        /// </summary> 
        /// <param name="vec_etype1_val"></param>
        /// <param name="vec_etype2_val"></param>
        /// <param name="vec_etype3_val"></param>
        /// <returns></returns>
        private bool updateOpenEqualEtypeSwitchValue(ref uint vec_etype1_val, ref uint vec_etype2_val, ref uint vec_etype3_val)
        {
            try
            {
                uint value;
                uint[] etCount = new uint[8];

                // Each antenna's 3-bit etype code is built from the three masks. Any non-zero code
                // counts toward its group of four antennas (antennas 4g to 4g+3 form group g).
                for (int i = 0; i <= 31; i++)
                {
                    value = ((vec_etype1_val >> i) & 1) + (((vec_etype2_val >> i) & 1)) * 2 + (((vec_etype3_val >> i) & 1)) * 4;
                    if (value > 0)
                    {
                        etCount[(int)(i / 4)]++;
                    }

                }
                // Groups with some active antennas but fewer than the fullest group get etype1
                // bits set on their idle antennas, lowest first, until the counts match. For
                // example, if group 5 has three active antennas and group 0 only antenna 1, then
                // bits 0 and 2 are added to group 0. Empty groups stay empty, and etype2 and
                // etype3 are left unchanged.
                uint max = etCount.Max();
                for (int i = 0; i < 8; i++)
                {
                    if (etCount[i] > 0 && etCount[i] < max)
                    {
                        uint copyEt = etCount[i];
                        int j = 0;
                        do
                        {
                            value = ((vec_etype1_val >> (i * 4 + j)) & 1) + (((vec_etype2_val >> (i * 4 + j)) & 1)) * 2 + (((vec_etype3_val >> (i * 4 + j)) & 1)) * 4;

                            if (value == 0)
                            {
                                vec_etype1_val |= (uint)1 << (int)(i * 4 + j);
                                copyEt++;
                            }
                            j++;
                        } while (copyEt < max);
                    }
                }
            }
            catch (Exception ex)
            {
                QSPRConsole.writeLogAndErrorConsole(ex.Message);
                return false;
            }
            return true;
        }
        #endregion
        #region RF private method
        /// <summary>
        /// Applies a baseline analyzer setup with a few overrides chosen by test name. The current
        /// centre frequency is read first and written back, so it survives even the Preset case.
        /// Callers in this class ignore the returned bool.
        /// </summary>
        public bool WigigTester_AccrodingTest(IWiGigTester wigigTester, string testName, double[] wigigParm)
        {
            uint resBW = 1; // RBW
            double spanMhz = 20; // MHz  
            double centerFreq = wigigTester.GetCenterFreq();
            MeasMode measMode = MeasMode.SINGle;
            WiGigHWTriggerStyle hwTriggerMode = WiGigHWTriggerStyle.Delayed;
            //Step 1 load parameters
            try
            {
                // Matches the exact test name; names without a case keep the defaults of RBW 1
                // MHz, span 20 MHz, single measurement and delayed trigger.
                switch (testName)
                {
                    case "Initialize":
                        wigigTester.Preset();
                        break;
                    case "Antennas_connectivity":
                        spanMhz = 20; // MHz
                        resBW = 2;
                        break;                    
                    case "WigigTester_ReadyToCW":
                        Common_Helper.WIGIGTestBox.manualSendCommand("QCOM:UNIT:TIME us");
                        Common_Helper.WIGIGTestBox.manualSendCommand(string.Format("QCOM:WIG:SENSe:DWELl {0},{1}", wigigTesterProp.SensePort, (double)waitSA_cFreq));
                        break;
                    case "sample4":
                        spanMhz = 0.3; // MHz
                        resBW = 1;
                        break;
                    case "sample5":
                    case "sample6":
                        break;
                }

                //Step 2 config test parameters
                wigigTester.SetCenterFreq(centerFreq, WiGigFrequencyUnit.GHZ);
                wigigTester.SetResBW(resBW, WiGigFrequencyUnit.MHZ);
                wigigTester.SetFreqSpan(spanMhz, WiGigFrequencyUnit.MHZ);
                wigigTester.SetHwTriggerStyle(hwTriggerMode);
                wigigTester.SetAutoRange();
                wigigTester.SetMeasurementMode(measMode);
                Thread.Sleep(waitSA);
                wigigTester.SetMarker(WiGigAbsolutePosition.SignalTrackNo, WiGigPositionOffset.LeftCorner, 10, WiGigFrequencyUnit.GHZ);
            }

            catch (Exception ex)
            {
                QTMDotNetKernelInterface.DebugMessage.Write("Error", ex.Message);
                return false;
            }
            return true;
        }


        #region Searching Tx best setting, EVM > 2.0, ErrorTx < 22 dBm
        /// <summary>
        /// One direction of the Tx EVM gain sweep. Each pass measures at the current
        /// DUT_Prop.RfSectorGain and appends a column at index, which both directions share.
        /// </summary>
        private void searchBestEVM(string rfModeType, ref double[,] evmResults, uint SectorGain, ref int index, 
                                   bool upValue, ref double evmBest, double deltaPeakEVM)
        {
            double ipwrMeas, snrMeas, freqEvmMeas, pwrBurstMeas, offsetFreqMeas;
            bool bestEvm_Search = true;
            try
            {
                do
                {

                    commandPass = Flow_Commands.RF_SetSectorGain(DUT_Prop.RfDeviceID, rfModeType, DUT_Prop.RfSector, DUT_Prop.RfSectorGain, out flowResponce);
                    // The trigger level is reset to -12 on port 1 before every measurement.
                    Common_Helper.WIGIGTestBox.manualSendCommand("QCOM:WIG:SENSe:TRIGger:LEVel 1,-12");
                    Common_Helper.WIGIGTestBox.Get_TxMeasureEvm(out ipwrMeas, out snrMeas, out freqEvmMeas, out offsetFreqMeas, out pwrBurstMeas);
                    // The third field of the SNR reply goes into row 3. A reply with fewer than
                    // three fields throws, which ends the sweep.
                    String dataEVM = Common_Helper.WIGIGTestBox.manualSendReceiveQuery("QCOM:WIGig:SENSe:POWer:SNR?", 6000);
                    String errorQueue = Common_Helper.WIGIGTestBox.manualSendReceiveQuery("QCOM:WIGig:ERRor:NEXT?", 6000);
                    string[] arrayEvm = dataEVM.Split(',');
                    string[] errorString = errorQueue.Split(',');
                    evmResults[0, index] = DUT_Prop.RfSectorGain;
                    evmResults[1, index] = ipwrMeas;
                    evmResults[2, index] = pwrBurstMeas;
                    evmResults[3, index] = Convert.ToDouble(arrayEvm[2]);
                    index++;

                    // Lower EVM in dB is better, and evmBest keeps the minimum across both
                    // directions.
                    evmBest = evmBest > ipwrMeas ? ipwrMeas : evmBest;

                    // Continues while the gain is strictly between 1 and 15 and the current EVM is
                    // less than delta worse than the best. With delta 2: -20 at 9 continues, -22
                    // at 8 continues, then -19.5 at 7 stops because -22 > -21.5 is false. The gain
                    // is stepped after this test, so on exit DUT_Prop holds one index past the
                    // last one measured.
                    bestEvm_Search = (DUT_Prop.RfSectorGain > 1 && DUT_Prop.RfSectorGain < 15 && evmBest > (ipwrMeas - deltaPeakEVM));
                    DUT_Prop.RfSectorGain = upValue ? DUT_Prop.RfSectorGain + 1 : DUT_Prop.RfSectorGain - 1;
                } while (bestEvm_Search);
            }
            catch (Exception)
            {
            }
        }
        private bool FindBestEVMvsIndexSectorGain(SenseBandType typeTestEVM, ref double[,] results, ref double evmBest,
                                                   double deltaPeakEVM, double minimumEVMPass, double minimumEIRPPass)
        {
            int index = 0;
            // The start is whatever gain DUT_Prop holds; Test_MeasureTxEVM sets it to 9.
            uint SectorGainStarter = DUT_Prop.RfSectorGain;
            string rfModeType = (typeTestEVM == SenseBandType.RF ? "tx" : "rx");
            try
            {
                // Search from number down to 1 index
                searchBestEVM(rfModeType, ref results, SectorGainStarter, ref index, upValue: false, evmBest: ref evmBest,
                             deltaPeakEVM: deltaPeakEVM);
                // Searches upward only if the start is below 15 and the EVM at the start was
                // within delta of the best EVM found going down. In the example above, -22 > -22
                // is false, so no upward sweep runs. The upward sweep starts at start + 1 and
                // appends after the downward columns.
                if (SectorGainStarter < 15 && (SectorGainStarter - 1) <= results[0, 0] && evmBest > (results[1, 0] - deltaPeakEVM))
                {
                    DUT_Prop.RfSectorGain = SectorGainStarter + 1;
                    // Search from number plus 1 up to 15 index
                    searchBestEVM(rfModeType, ref results, SectorGainStarter, ref index, upValue: true, evmBest: ref evmBest,
                                  deltaPeakEVM: deltaPeakEVM);
                }

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Searching Rx best setting, EVM > 2.0, Minimum noise level
        private void searchBestGainAndEVM(string rfModeType, ref double[,] evmResults, uint SectorGain,
                                         ref int index, bool upValue, ref double minimumEVMPass, double inputPower,
                                         double minimumGainPass)
        {
            double ipwrMeas, snrMeas, freqEvmMeas, pwrBurstMeas, offsetFreqMeas;
            bool bestEvm_Search = true;
            bool retry = false;
            try
            {
                do {
                    commandPass = Flow_Commands.RF_SetSectorGain(DUT_Prop.RfDeviceID, rfModeType, DUT_Prop.RfSector, DUT_Prop.RfSectorGain, out flowResponce);
                    Common_Helper.WIGIGTestBox.manualSendCommand("QCOM:WIG:SENSe:TRIGger:LEVel 1,-12");
                    retry = false;
                    do
                    {
                        Common_Helper.WIGIGTestBox.Get_TxMeasureEvm(out ipwrMeas, out snrMeas, out freqEvmMeas, out offsetFreqMeas, out pwrBurstMeas);
                        String dataEVM = Common_Helper.WIGIGTestBox.manualSendReceiveQuery("QCOM:WIGig:SENSe:POWer:SNR?", 6000);
                        String errorQueue = Common_Helper.WIGIGTestBox.manualSendReceiveQuery("QCOM:WIGig:ERRor:NEXT?", 6000);
                        string[] arrayEvm = dataEVM.Split(',');
                        string[] errorString = errorQueue.Split(',');

                        evmResults[0, index] = DUT_Prop.RfSectorGain;
                        evmResults[1, index] = Math.Round(ipwrMeas, 2);
                        // Rx gain equals burst power minus the input; for example, -25 minus -70
                        // gives 45 dB.
                        evmResults[2, index] = Math.Round((pwrBurstMeas - inputPower), 2);
                        // This search takes SNR from the second field of the reply, while the Tx
                        // search takes the third.
                        evmResults[3, index] = Math.Round(Convert.ToDouble(arrayEvm[1]), 2);
                        // Repeats the reading at most once if the sum of EVM, gain and SNR is 1000
                        // or more, or NaN. The second reading is kept whatever its value.
                        retry = !((evmResults[1, index] + evmResults[2, index] + evmResults[3, index]) < 1000) && !retry;

                    } while (retry);

                    // Keeps stepping while the gain is strictly inside 1 to 15 and either the EVM
                    // is at or above its limit or the gain is at or below the minimum, so the
                    // sweep stops at the first column that passes both.
                    bestEvm_Search = (DUT_Prop.RfSectorGain > 1 && DUT_Prop.RfSectorGain < 15 && (ipwrMeas >= minimumEVMPass || evmResults[2, index]  <= minimumGainPass));
                    DUT_Prop.RfSectorGain = upValue ? DUT_Prop.RfSectorGain + 1 : DUT_Prop.RfSectorGain - 1;
                    index++;
                } while (bestEvm_Search);
            }
            catch (Exception)
            {
            }
        }
        private bool FindPassGainAndEVM(SenseBandType typeTestEVM, ref double[,] results,
                                                  double minimumEVMPass, double inputPower, double minimumGainPass)
        {
            int index = 0;
            uint SectorGainStarter = DUT_Prop.RfSectorGain;
            string rfModeType = (typeTestEVM == SenseBandType.RF ? "tx" : "rx");
            try
            {
                // Search from number down to 1 index
                searchBestGainAndEVM(rfModeType, ref results, SectorGainStarter, ref index, false,
                                      ref minimumEVMPass, inputPower, minimumGainPass);
                // Searches upward from start + 1 only when the column measured at the start
                // already exceeds the minimum gain.
                if (SectorGainStarter < 15 && (SectorGainStarter - 1) <= results[0, 0] && minimumGainPass < results[2, 0])
                {
                    DUT_Prop.RfSectorGain = SectorGainStarter + 1;
                    // Search from number plus 1 up to 15 index
                    searchBestGainAndEVM(rfModeType, ref results, SectorGainStarter, ref index, true,
                                         ref minimumEVMPass, inputPower, minimumGainPass);
                }

            }
            catch (Exception)
            {
                return false;
            }
            return true;

        }
        #endregion

        #region Update temperature
        private bool StableTemperature(out double TjBB, out double TjRF, double TimeOutmSec)
        {
            double tmemperatureT1 = -999;
            TjBB = TjRF = 999;
            int retryTime;
            try
            {
                commandPass = Flow_Commands.Measure_Temperature(DUT_Prop.RfDeviceID, out TjBB, out TjRF, out flowResponce);
                // Number of retries equals timeout divided by 500, so 3000 gives 6. Each retry
                // sleeps 500 ms and reads again, stopping once the RF temperature moves by 1 °C or
                // less. A timeout under 500 still gets one extra reading because of the do-while.
                retryTime = (int)(TimeOutmSec / 500);
                do
                {
                    tmemperatureT1 = TjRF;
                    Thread.Sleep(500);
                    commandPass = Flow_Commands.Measure_Temperature(DUT_Prop.RfDeviceID, out TjBB, out TjRF, out flowResponce);
                    retryTime--;
                } while (Math.Abs(tmemperatureT1 - TjRF) > 1 && retryTime > 0);
            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }
            // True only if the last change is strictly under 1 °C; a change of exactly 1 ends the
            // loop but returns false.
            return Math.Abs(tmemperatureT1 - TjRF) < 1 ? true : false;
        }
        #endregion

        #endregion
        #region Extra functions
        [QTMDotNetKernelInterface.QTMTest]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "inputPower",
           Description = "Input power at connector",
           DefaultValue = "-30",
           UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "StartPower",
           Description = "The power before build sector",
           LowerLimit = "",
           UpperLimit = "",
           UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "EndPower",
           Description = "The power after build sector",
           LowerLimit = "",
           UpperLimit = "",
           UnitOfMeasure = "dBm")]
        public bool Tx_BuildBestSector(double inputPower, out double StartPower, out double EndPower)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            EndPower = StartPower = -999;
            try
            {
                Chip_Command chipCommand = new Chip_Command();
                // Transmit counterpart of Rx_BuildBestSector: generator at IF plus the tone, gain
                // 1, txSector_idx, TxNumberChains and direction flag 1. Otherwise the same sort,
                // reference, phase trials and bit packing.
                WigigTester_AccrodingTest(wigigTester: Common_Helper.WIGIGTestBox, testName: GetRunTestName, wigigParm: new double[1] { DUT_Prop.IfFreqGhz + DUT_Prop.ToneFreqGhz });
                if (wigigTesterProp.SourceType.ToString() != "DUT") 
                {
                    Common_Helper.WIGIGTestBox.VsgSetFreqLevel(DUT_Prop.IfFreqGhz + DUT_Prop.ToneFreqGhz, inputPower);
                }
                double[][] mytemp = new double[1][];
                mytemp[0] = new double[2] { -1, -1 };
                // Same in-place sort, so whichever of the two build steps runs second starts from
                // the order left by the first.
                for (int i = 0; i < arrayAntenna.Length - 1; i++)
                {
                    for (int j = i + 1; j < arrayAntenna.Length; j++)
                    {
                        if (arrayAntenna[i][1] < arrayAntenna[j][1])
                        {
                            mytemp[0][0] = arrayAntenna[i][0];
                            mytemp[0][1] = arrayAntenna[i][1];
                            arrayAntenna[i][0] = arrayAntenna[j][0];
                            arrayAntenna[i][1] = arrayAntenna[j][1];
                            arrayAntenna[j][0] = mytemp[0][0];
                            arrayAntenna[j][1] = mytemp[0][1];
                        }
                    }
                }
                double bestEVM;
                uint bestChain = 0;
                uint counter = 0;
                uint Vec_etype1, Vec_2 = 0, Vec_3 = 0, pol_pattern = 0, pol_2_pattern = 0, input_pwr_pol;
                uint sect_num;
                uint Closed_Reading_Chains = 0;
                DUT_Prop.RfSectorGain = 1;               
                DUT_Prop.RfSector = rfModuleConfig.txSector_idx;                
                uint Closed_Reading_Chains_pol = 0;
                foreach (double[] arraySet in arrayAntenna)
                {
                    if (rfModuleConfig.TxNumberChains > counter && arraySet[0] != -999)
                    {

                        bestEVM = -100;
                        sect_num = (uint)arraySet[0];
                        // Same 3-bit group field as the Rx version: group n gets 7 << (3n).
                        Closed_Reading_Chains_pol = Closed_Reading_Chains_pol | (uint)7 << ((int)((uint)sect_num / (uint)4) * 3);
                        if (counter != 0)
                        {
                            commandPass = Flow_Commands.RF_SectorChainSet(DUT_Prop.RfDeviceID, DUT_Prop.RfSector, "TX", sect_num, rfModuleConfig.txEdgeTbl, 0, rfModuleConfig.txDtypeTbl
                                                                            , DUT_Prop.RfSectorGain, out flowResponce);
                            for (uint i = 0; i < 4; i++)
                            {                                
                                commandPass = Flow_Commands.RF_EdgePhaseSet(DUT_Prop.RfDeviceID, DUT_Prop.RfSector, "TX", sect_num, i, DUT_Prop.RfSectorGain, out flowResponce);
                                Thread.Sleep(400);
                                Common_Helper.WIGIGTestBox.SetAutoRange();                               
                                Common_Helper.WIGIGTestBox.SetMarker(WiGigAbsolutePosition.RangeMax, WiGigPositionOffset.LeftCorner, 10, WiGigFrequencyUnit.GHZ);                               
                                var InputPower1 = Common_Helper.WIGIGTestBox.GetMarkerLevel();
                               
                               if (InputPower1 > bestEVM)
                                {
                                    bestEVM = InputPower1;
                                    bestChain = i;
                                }


                            }

                            commandPass = Flow_Commands.RF_SectorChainSet(DUT_Prop.RfDeviceID, DUT_Prop.RfSector, "TX", sect_num, 0, 0, 0
                                                                            , DUT_Prop.RfSectorGain, out flowResponce);

                            Closed_Reading_Chains = Closed_Reading_Chains | ((uint)1 << (int)sect_num);
                            if (sect_num > 15)
                            {
                                // Same shift masking as the Rx version: antennas 16 to 31 land at
                                // bit 2(n - 16) of pol_2_pattern.
                                pol_2_pattern = pol_2_pattern | ((uint)bestChain << (int)((uint)sect_num) * 2);

                            }
                            else
                            {
                                pol_pattern = pol_pattern | ((uint)bestChain << (int)((uint)sect_num) * 2);

                            }
                        }
                        else
                        {
                            // The reference antenna is written as a one-antenna Tx sector.
                            updateWriteSectorOneAntenna((uint)sect_num, true);
                            Common_Helper.WIGIGTestBox.SetAutoRange();
                            Common_Helper.WIGIGTestBox.SetMarker(WiGigAbsolutePosition.RangeMax, WiGigPositionOffset.LeftCorner, 10, WiGigFrequencyUnit.GHZ);
                            StartPower = Math.Round(Common_Helper.WIGIGTestBox.GetMarkerLevel(), 2);
                            Closed_Reading_Chains = Closed_Reading_Chains | ((uint)1 << ((int)sect_num));
                        }
                        counter++;

                    }

                }
                Vec_etype1 =  Closed_Reading_Chains;
                Vec_2 = Closed_Reading_Chains;
                Vec_3 = Closed_Reading_Chains;
                
                updateOpenEqualEtypeSwitchValue(ref Vec_etype1, ref Vec_2, ref Vec_3);
                input_pwr_pol = 1; //tx = 1
                String responseData_RF = DUT_Prop.RfDeviceID + "," +
                        DUT_Prop.RfSector + "," +
                        input_pwr_pol + "," + // tx = 1, rx = 0
                        pol_2_pattern + ",";
                responseData_RF += pol_pattern + ",";
                responseData_RF += Vec_etype1 + ",";
                responseData_RF += Vec_2 + ",";
                responseData_RF += Vec_3 + ",";
                responseData_RF += Closed_Reading_Chains_pol + ",";                
                responseData_RF += DUT_Prop.RfSectorGain;
                string responseSector;
                chipCommand.sendWMI_UTCommand("c", "hwd_rfc_write_sector", responseData_RF, out responseSector);
                
                Common_Helper.WIGIGTestBox.SetAutoRange();
                Common_Helper.WIGIGTestBox.SetMarker(WiGigAbsolutePosition.RangeMax, WiGigPositionOffset.LeftCorner, 10, WiGigFrequencyUnit.GHZ);
                // An extra 175 ms pause before the final reading, which the Rx version does not
                // have.
                Thread.Sleep(175);
                EndPower = Math.Round(Common_Helper.WIGIGTestBox.GetMarkerLevel(), 2);
            }
            catch (Exception ex)
            {
                QSPRConsole.writeLogAndErrorConsole(ex.Message);
                debugFunctions(debugCode: DebugCode.CatchFail);
                return false;
            }
            debugFunctions(debugCode: DebugCode.GetTestTime);
            return true;

        }
        private bool findSignalAboveNoise(double aboveNoise, uint egde_num, out double markerLevel)
        {
            markerLevel = 999;
            keepNameFunction();
            try
            {
                int CPU;
                // Divides the analyzer span by 4e9. With a span given in Hz this is a quarter of
                // the span expressed in GHz, for example 20e6 gives 0.005. The noise reference
                // marker goes at RF plus the tone plus that offset.
                double span_signal = Common_Helper.WIGIGTestBox.GetFreqSpan() / 4000000000;
                Common_Helper.WIGIGTestBox.SetMarker(WiGigAbsolutePosition.RightCorner, WiGigPositionOffset.LeftCorner, DUT_Prop.RfFreqGhz + DUT_Prop.ToneFreqGhz + span_signal, WiGigFrequencyUnit.GHZ);
                var noise_level = Common_Helper.WIGIGTestBox.GetMarkerLevel();
                do
                {
                    // Lowers the edge gain by 1 before each reading, so the first reading is one
                    // index below the starting gain. It stops once the peak is at least aboveNoise
                    // above the noise reference or the gain reaches 1.
                    DUT_Prop.RfSectorGain = DUT_Prop.RfSectorGain - 1;
                    WMICommand_drivers.chip_wmi_hwd_rfc_edge_gain_set(DUT_Prop.RfSector, true, egde_num, 7, DUT_Prop.RfSectorGain, out CPU);
                    Common_Helper.WIGIGTestBox.SetMarker(WiGigAbsolutePosition.RangeMax, WiGigPositionOffset.LeftCorner, 10, WiGigFrequencyUnit.GHZ);
                    markerLevel = Math.Round(Common_Helper.WIGIGTestBox.GetMarkerLevel(), 2);
                } while (markerLevel < noise_level + aboveNoise && DUT_Prop.RfSectorGain > 1);
                // If gain 1 is reached and the peak is still below the threshold, the gain is set
                // to 7 and read again. The method returns true in either case, so callers must
                // compare markerLevel themselves.
                if (markerLevel < noise_level + aboveNoise && DUT_Prop.RfSectorGain == 1)
                {
                    DUT_Prop.RfSectorGain = 7;
                    WMICommand_drivers.chip_wmi_hwd_rfc_edge_gain_set(DUT_Prop.RfSector, true, egde_num, 7, DUT_Prop.RfSectorGain, out CPU);
                    Common_Helper.WIGIGTestBox.SetMarker(WiGigAbsolutePosition.RangeMax, WiGigPositionOffset.LeftCorner, 10, WiGigFrequencyUnit.GHZ);
                    markerLevel = Math.Round(Common_Helper.WIGIGTestBox.GetMarkerLevel(), 2);
                }
            }
            catch (Exception ex)
            {
                QSPRConsole.writeErrorConsole(ex.Message);
                return false;
            }
            return true;
        }


        [QTMDotNetKernelInterface.QTMTest]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "signalPower",
           Description = "Output power from VSG",
           DefaultValue = "-10",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "Tx_PSat",
           Description = "Tx Psat to best sector",
           LowerLimit = "22",
           UpperLimit = "25",
           UnitOfMeasure = "dBm")]
        public bool Tx_Sector_Psat(double signalPower, out double Tx_PSat)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            Tx_PSat = -999;
            try
            {
                if (wigigTesterProp.SourceType.ToString() != "DUT")
                {
                    // Generator level at IF plus the tone; in DUT mode the chip sends the tone
                    // instead.
                    Common_Helper.WIGIGTestBox.VsgSetFreqLevel(DUT_Prop.IfFreqGhz + DUT_Prop.ToneFreqGhz, signalPower);
                }
                else
                {
                    int CPU;
                    WMICommand_modes.chip_wmi_hwm_analog_tx(1, 1, out response);
                    chipCommand.chip_txModeAndSendTone(DUT_Prop.ToneFreqGhz * 1000, DUT_Prop.ToneFreqGhz * 1000, 6, out CPU);
                }
                DUT_Prop.RfSectorGain = 1;
                // Gain 1 is applied through both the driver command and the flow command, then a 1
                // s pause precedes the temperature-binned dtype update.
                WMICommand_drivers.chip_wmi_hwd_rfc_sectgain_on("tx", DUT_Prop.RfDeviceID, DUT_Prop.RfSector, DUT_Prop.RfSectorGain, out response);
                commandPass = Flow_Commands.RF_SetSectorGain(DUT_Prop.RfDeviceID, "TX", DUT_Prop.RfSector, DUT_Prop.RfSectorGain, out flowResponce);            
                System.Threading.Thread.Sleep(1000);
                uint[] nmb = updateTxDistVsTemperature(DUT_Prop.RfDeviceID);
                rfModuleConfig.TxDist_CurrentTj = nmb;
                commandPass = Flow_Commands.RF_DtypeSet(DUT_Prop.RfDeviceID, "TX", rfModuleConfig.txDtypeTbl, rfModuleConfig.TxDist_CurrentTj, out flowResponce);
                // The generator output is switched on in both branches.
                Common_Helper.WIGIGTestBox.VsgOnOff(true);
                // Generic setup for the running test, then the centre is set to RF plus the tone.
                // After 750 ms the level is read from the signal-tracking marker that the generic
                // setup placed.
                WigigTester_AccrodingTest(wigigTester: Common_Helper.WIGIGTestBox, testName: GetRunTestName, wigigParm: new double[1] { DUT_Prop.RfFreqGhz + DUT_Prop.ToneFreqGhz });
                Common_Helper.WIGIGTestBox.SetCenterFreq(DUT_Prop.RfFreqGhz + DUT_Prop.ToneFreqGhz, WiGigFrequencyUnit.GHZ);
                Thread.Sleep(750);
                Tx_PSat = Math.Round(Common_Helper.WIGIGTestBox.GetMarkerLevel(), 2);
            }
            catch (Exception ex)
            {
                QSPRConsole.writeLogAndErrorConsole(ex.Message);
                debugFunctions(debugCode: DebugCode.CatchFail);
                return false;
            }
            debugFunctions(debugCode: DebugCode.GetTestTime);
            return true;
        }
        /// <summary>
        /// Sends a flow command to the DUT when the debug flow marker file exists
        /// </summary>
        /// <param name="nameFunction">Name of flow function</param>
        /// <param name="parametersFunction">Parameters to flow function</param>
        /// <param name="responce">Response from the DUT</param>
        /// <returns></returns>
        [QTMDotNetKernelInterface.QTMTest]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "nameFunction",
           Description = "Name of flow function",
           LowerLimit = "",
           UpperLimit = "",
           UnitOfMeasure = "")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "parametersFunction",
           Description = "Parameters to flow function",
           LowerLimit = "",
           UpperLimit = "",
           UnitOfMeasure = "")]
        public bool FlowFucnction(string nameFunction, string parametersFunction, out string responce)
        {
            responce = "";
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            try
            {
                string path = @"c:\debugflows.ats";
                // The flow command is sent only when the marker file exists. File.Exists also
                // returns false when the path cannot be checked. Without the file the step returns
                // true with an empty response.
                var ifExit = File.Exists(path) ? true : false;
                if (ifExit)
                {
                    chipCommand.sendWMI_FlowCommand(nameFunction, parametersFunction, out responce);
                }

            }
            catch (Exception ex)
            {
                QSPRConsole.writeLogAndErrorConsole(ex.Message);
                debugFunctions(debugCode: DebugCode.CatchFail);
                return false;
            }
            debugFunctions(debugCode: DebugCode.GetTestTime);
            return true;
        }

        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "signalPower",
           Description = "Output power from VSG",
           DefaultValue = "-70",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "dBm")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "typeSenseBand",
           Description = "The band of frequency in sense",
           DefaultValue = "RF",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "resBW",
           Description = "The resolution bandwidth",
           DefaultValue = "1",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "Mhz")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "span",
           Description = "The span value",
           DefaultValue = "10",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "Mhz")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "hwTrigger",
           Description = "The HW trigger style",
           DefaultValue = "AUTO",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "")]
        [QTMDotNetKernelInterface.QTMParameter(
           ArgumentName = "measMode",
           Description = "Type of measure mode",
           DefaultValue = "CONT",
           LowerLimit = " ",
           UpperLimit = " ",
           UnitOfMeasure = "")]

        [QTMDotNetKernelInterface.QTMTest]
        public bool WigigTester_LabTestOnly(double signalPower,
                                          SenseBandType typeSenseBand,
                                          double resBW,
                                          double span,
                                          WiGigHWTriggerStyle hwTrigger,
                                          MeasMode measMode)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            try
            {
                // The first part runs an antenna-integrity interval capture with fixed arguments;
                // the second part repeats the CW setup of WigigTester_ReadyToCW without the
                // generic per-test step.
                Common_Helper.WIGIGTestBox.manualSendCommand("QCOM:WIGig:SENSe:CW:POWer:REFerence:LEVel " + wigigTesterProp.SourcePort + " ,0");
                Common_Helper.WIGIGTestBox.SetHwTriggerStyle(WiGigHWTriggerStyle.Auto);
                Thread.Sleep(1000);

                Common_Helper.WIGIGTestBox.manualSendCommand("QCOM:WIGig:SENSe:TRIGger:LEVel 1,-25");
                Common_Helper.WIGIGTestBox.manualSendCommand("QCOM:WIGig:SENSe:CW:INT:MEAS 1,21.3e-6,5e-6,10e-6,35");
                String data;
                chipCommand.sendWMI_UTCommand("a", "hw_sysapi_antenna_integrity", "1,20,1,0,31,63", out data);
                string RF_power_int = Common_Helper.WIGIGTestBox.manualSendReceiveQuery("QCOM:WIGig:SENSe:INTERval:POWer?", (long)6000);
                string[] arrayData = RF_power_int.Split(',');
                Common_Helper.WIGIGTestBox.SetHwTriggerStyle(hwTrigger);
                // Same band rule as WigigTester_ReadyToCW: the analyzer senses one band, the
                // generator drives the other, and each is offset by the tone.
                wigigTesterProp.SenseCenterFreq = DUT_Prop.ToneFreqGhz + (typeSenseBand == SenseBandType.RF ? DUT_Prop.RfFreqGhz : DUT_Prop.IfFreqGhz);
                wigigTesterProp.SourceFreq = DUT_Prop.ToneFreqGhz + (typeSenseBand == SenseBandType.RF ? DUT_Prop.IfFreqGhz : DUT_Prop.RfFreqGhz);
                Common_Helper.WIGIGTestBox.VsgSetFreqLevel(wigigTesterProp.SourceFreq, signalPower);
                Common_Helper.WIGIGTestBox.manualSendCommand("QCOM:WIGig:SOURce:ARB:STATe " + wigigTesterProp.SourcePort + " ,0");
                Common_Helper.WIGIGTestBox.VsgOnOff(true);
                Common_Helper.WIGIGTestBox.SetCenterFreq(wigigTesterProp.SenseCenterFreq, WiGigFrequencyUnit.GHZ);
                Common_Helper.WIGIGTestBox.SetResBW(resBW, WiGigFrequencyUnit.MHZ);
                Common_Helper.WIGIGTestBox.SetFreqSpan(span, WiGigFrequencyUnit.MHZ);
                Common_Helper.WIGIGTestBox.SetHwTriggerStyle(hwTrigger);
                Common_Helper.WIGIGTestBox.SetMeasurementMode(measMode);
                Common_Helper.WIGIGTestBox.SetMarker(WiGigAbsolutePosition.RangeMax, WiGigPositionOffset.LeftCorner, 10, WiGigFrequencyUnit.GHZ);


            }
            catch (Exception ex)
            {
                QSPRConsole.writeLogAndErrorConsole(ex.Message);
                debugFunctions(debugCode: DebugCode.CatchFail);
                return false;
            }
            debugFunctions(debugCode: DebugCode.GetTestTime);
            return true;
        }
        #endregion

        /// <summary>
        /// Module description: LoadProductionFile fills most values from XML, and the backing
        /// fields at the bottom hold defaults for everything the loader leaves alone.
        /// </summary>
        public class RF_Module_Value
        {
            private double[] _txAntennaConnectivtyTH_LL;
            private double[] _txAntennaConnectivtyTH_UL;
            private double[] _rxAntennaConnectivtyTH_LL;
            private double[] _rxAntennaConnectivtyTH_UL;
            /// <summary>
            /// Private and never assigned inside the class, so it keeps the enum's zero value,
            /// Tj_10cBelow; TxDistIref therefore always reads and writes the below-10 vector.
            /// </summary>
            private TjTemperature tjTemperature;

            public string Name { get; set; }
            public double Power { get; set; }

            public uint[] TxEdgeIref
            {
                get { return _txEdgeIref; }
                set { _txEdgeIref = value; }
            }
            /// <summary>
            /// Edge table selector; the loader does not set it, so its default applies.
            /// </summary>
            public uint txEdgeTbl
            {
                get { return _txEdgeTbl; }
                set { _txEdgeTbl = value; }
            }
            public uint[] TxDist_10cBelowTj
            {
                get { return _txDistIref10cBelow; }
                set { _txDistIref10cBelow = value; }
            }
            public uint[] TxDist_10cTj50c
            {
                get { return _txDistIref10cTo50c; }
                set { _txDistIref10cTo50c = value; }
            }
            public uint[] TxDist_50cTj70c
            {
                get { return _txDistIref50cTo70c; }
                set { _txDistIref50cTo70c = value; }
            }
            public uint[] TxDist_AboveTj70c
            {
                get { return _txDistIrefAbove70c; }
                set { _txDistIrefAbove70c = value; }
            }
            /// <summary>
            /// Maps the current temperature bin to one of the four Tx dtype vectors. The getter's
            /// default branch returns the above-70 vector.
            /// </summary>
            public uint[] TxDistIref
            {
                get
                {
                    switch (tjTemperature)
                    {
                        case TjTemperature.Tj_10cBelow:
                            return _txDistIref10cBelow;
                        case TjTemperature.Tj_10cTo50c:
                            return _txDistIref10cTo50c;
                        case TjTemperature.Tj_50cTo70c:
                            return _txDistIref50cTo70c;
                        default:
                            return _txDistIrefAbove70c;
                    }
                }
                set
                {
                    switch (tjTemperature)
                    {
                        case TjTemperature.Tj_10cBelow:
                            _txDistIref10cBelow = value;
                            break;
                        case TjTemperature.Tj_10cTo50c:
                            _txDistIref10cTo50c = value;
                            break;
                        case TjTemperature.Tj_50cTo70c:
                            _txDistIref50cTo70c = value;
                            break;
                        case TjTemperature.Tj_Above70c:
                            _txDistIrefAbove70c = value;
                            break;
                    }
                }
            }
            public double[] TxAntennaConnectivtyTH_LL
            {
                get { return _txAntennaConnectivtyTH_LL; }
                set { _txAntennaConnectivtyTH_LL = value; }
            }
            public double[] TxAntennaConnectivtyTH_UL
            {
                get { return _txAntennaConnectivtyTH_UL; }
                set { _txAntennaConnectivtyTH_UL = value; }
            }
            public uint TxNumberChains { get; set; }
            public double EIRPRoomTemp { get; set; }
            public double EIRPHighTemp { get; set; }
            public double EIRPHighTempDegradation { get; set; }
            public double TjMax { get; set; }
            public double TemperatureSlope { get; set; }
            public double RappModelSmoothnessFactor { get; set; }
            public double TxEIRPHighTempExpectedPin { get; set; }
            public double TxMCS8HighTempExpectPin { get; set; }
            public double TxMCS12EvmLimit { get; set; }
            public double TxMCS12EvmHighLimit { get; set; }
            public double TxMCS12EvmLowLimit { get; set; }

            public uint[] RxEdge_10cBelowTj
            {
                get { return _rxEdgeIref10cBelow; }
                set { _rxEdgeIref10cBelow = value; }
            }
            public uint[] RxEdge_10cTj50c
            {
                get { return _rxEdgeIref10cTo50c; }
                set { _rxEdgeIref10cTo50c = value; }
            }
            public uint[] RxEdge_50cTj70c
            {
                get { return _rxEdgeIref50cTo70c; }
                set { _rxEdgeIref50cTo70c = value; }
            }
            public uint[] RxEdge_AboveTj70c
            {
                get { return _rxEdgeIrefAbove70c; }
                set { _rxEdgeIrefAbove70c = value; }
            }
            /// <summary>
            /// Shares its backing field with txEdgeTbl, so writing either one changes both, and
            /// _rxEdgeTbl itself is never read.
            /// </summary>
            public uint rxEdgeTbl
            {
                get { return _txEdgeTbl; }
                set { _txEdgeTbl = value; }
            }
            public uint[] RxDist_10cBelowTj
            {
                get { return _rxDistIref10cBelow; }
                set { _rxDistIref10cBelow = value; }
            }
            public uint[] RxDist_10cTj50c
            {
                get { return _rxDistIref10cTo50c; }
                set { _rxDistIref10cTo50c = value; }
            }
            public uint[] RxDist_50cTj70c
            {
                get { return _rxDistIref50cTo70c; }
                set { _rxDistIref50cTo70c = value; }
            }
            public uint[] RxDist_AboveTj70c
            {
                get { return _rxDistIrefAbove70c; }
                set { _rxDistIrefAbove70c = value; }
            }
            public uint RxNumberChains { get; set; }
            public double RxAvgAntennaGain_dBi { get; set; }
            public double RxNF_dB { get; set; }
            public double RxBFGain_dB { get; set; }
            public double RxMCS12SensitivityAntennaArray_dBm { get; set; }
            public double RxMCS12SectorGainLimit_dB { get; set; }
            public double RxMCS12EVMLimit_dBm { get; set; }
            public double[] RxAntennaConnectivtyTH_LL
            {
                get { return _rxAntennaConnectivtyTH_LL; }
                set { _rxAntennaConnectivtyTH_LL = value; }
            }
            public double[] RxAntennaConnectivtyTH_UL
            {
                get { return _rxAntennaConnectivtyTH_UL; }
                set { _rxAntennaConnectivtyTH_UL = value; }
            }
            /// <summary>
            /// A 5 x 16 table that starts as all zeros; nothing in this class fills it.
            /// </summary>
            public uint[,] Classification
            {
                get { return _classification; }
                set { _classification = value; }
            }
            public uint txSector_idx
            {
                get { return _txSector_idx; }
                set { _txSector_idx = value; }
            }
            public uint txDtypeTbl
            {
                get { return _txDtypeTbl; }
                set { _txDtypeTbl = value; }
            }
            public uint rxDtypeTbl
            {
                get { return _rxDtypeTbl; }
                set { _rxDtypeTbl = value; }
            }
            public uint[] TxDist_CurrentTj
            {
                get { return _txDist_CurrentTj; }
                set { _txDist_CurrentTj = value; }
            }
            /// <summary>
            /// Each read of the getter queries temperatures through the static phone and overwrites
            /// the cached current vector, using the same bins as updateTxDistVsTemperature.
            /// </summary>
            public uint[] TxDist_CurrentTj_Update
            {
                get
                {
                    double bbTemperatureDegC, rfTemperatureDegC;
                    RF_Testing.phone.FTM_WIGIG_GetTempurature(out bbTemperatureDegC, out rfTemperatureDegC);
                    if (rfTemperatureDegC < 10)
                    {
                        _txDist_CurrentTj = TxDist_10cBelowTj;
                    }
                    else if (rfTemperatureDegC < 50)
                    {
                        _txDist_CurrentTj = TxDist_10cTj50c;
                    }
                    else if (rfTemperatureDegC < 70)
                    {
                        _txDist_CurrentTj = TxDist_50cTj70c;
                    }
                    else
                    {
                        _txDist_CurrentTj = TxDist_AboveTj70c;
                    }
                    return _txDist_CurrentTj;
                }
                set { _txDist_CurrentTj = value; }
            }
            public uint rxSector_idx
            {
                get { return _rxSector_idx; }
                set { _rxSector_idx = value; }
            }
            public uint[] RxEdge_CurrentTj
            {
                get { return _rxEdge_CurrentTj; }
                set { _rxEdge_CurrentTj = value; }
            }
            public uint[] RxDist_CurrentTj
            {
                get { return _rxDist_CurrentTj; }
                set { _rxDist_CurrentTj = value; }
            }

            /// <summary>
            /// Defaults that stay in force until the XML loader replaces the temperature vectors.
            /// The sector indices and table selectors keep these values unless a step sets them.
            /// </summary>
            private uint _txSector_idx = 127;
            private uint _rxSector_idx = 127;
            private uint _txEdgeTbl = 7;
            private uint[] _txEdgeIref = new uint[] { 13, 13, 13 };
            private uint[] _txDistIref10cBelow = new uint[] { 4, 4 };
            private uint[] _txDistIref10cTo50c = new uint[] { 6, 6 };
            private uint[] _txDistIref50cTo70c = new uint[] { 8, 8 };
            private uint[] _txDistIrefAbove70c = new uint[] { 10, 10 };
            private uint _txDtypeTbl = 7;
            private uint[] _txDist_CurrentTj = new uint[] { 6, 6 };
            private uint _rxEdgeTbl = 7;
            private uint[] _rxEdgeIref10cBelow = new uint[] { 5, 10 };
            private uint[] _rxEdgeIref10cTo50c = new uint[] { 7, 9 };
            private uint[] _rxEdgeIref50cTo70c = new uint[] { 10, 11 };
            private uint[] _rxEdgeIrefAbove70c = new uint[] { 12, 12 };
            private uint[] _rxEdge_CurrentTj = new uint[] { 7, 9 };
            private uint _rxDtypeTbl = 7;
            private uint[] _rxDistIref10cBelow = new uint[] { 5, 9 };
            private uint[] _rxDistIref10cTo50c = new uint[] { 8, 8 };
            private uint[] _rxDistIref50cTo70c = new uint[] { 5, 13 };
            private uint[] _rxDistIrefAbove70c = new uint[] { 12, 12 };
            private uint[] _rxDist_CurrentTj = new uint[] { 5, 9 };
            private uint[,] _classification = new uint[5, 16];

            public RF_Module_Value()
            {
            }

            /// <summary>
            /// Temperature bins in the same order as the below-10, 10-to-50, 50-to-70 and above-70
            /// thresholds used by the update helpers.
            /// </summary>
            private enum TjTemperature
            {
                Tj_10cBelow = 0,
                Tj_10cTo50c = 1,
                Tj_50cTo70c = 2,
                Tj_Above70c = 3,
            }
        }
    }
}
