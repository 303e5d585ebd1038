using System;
using System.Linq;
using System.Threading;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.WiGigTester;

namespace RALNOZA.CTE.WiGigTestSuite
{
    /// <summary>
    /// Sparrow RF chip routine: the DUT's set-up for a test (channel, Tx tone, sector and gain, the
    /// sectors of the production file, edge and distribution tables), the gain-index searches of
    /// the tester's EVM and power, antenna connectivity and its limits, the removal of unused
    /// antennas from the results. A step whose registers or values stand in no part is logged as
    /// not available and fails.
    /// </summary>
    internal class RF_DUT_Testing_Sparrow : RF_DUT_TestingBase
    {
        private WiGig_Chip_Command.Flow_Commands Flow_Commands = new WiGig_Chip_Command.Flow_Commands();
        private string flowResponce;
        private double sectorStartPower = -999;

        /// <summary>The tester's peak level, auto-ranged, once the RF has settled.</summary>
        private double markerPower()
        {
            Thread.Sleep(175);
            WIGIGTestBox.SetAutoRange();
            WIGIGTestBox.SetMarker(WiGigAbsolutePosition.PEAK, WiGigPositionOffset.NONE, 10, WiGigFrequencyUnit.GHZ);
            return Math.Round(WIGIGTestBox.GetMarkerLevel(), 2);
        }

        /// <summary>
        /// The log line names the step it is logged for (the console prefixes the running step's
        /// name, which no keepNameFunction has set for this step).
        /// </summary>
        /// <summary>
        /// Keeps the test conditions in DUTProperties, presets the channel, and for Tx enters Tx
        /// on the RF with a tone at toneFreq GHz; then sets the RF sector and gain in that mode.
        /// </summary>
        public override bool RF_DUT_Initialize(int channel, double toneFreq, int rfID, int sector, int gainIndex, DutWorkMode rfWorkMode)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            try
            {
                DUTProperties.channel = channel;
                DUTProperties.rfId = rfID;
                DUTProperties.rfSector = sector;
                DUTProperties.rfGainSector = gainIndex;
                DUTProperties.rfWorkMode = rfWorkMode.ToString();
                if (rfWorkMode == DutWorkMode.TX)
                    chipCommand.sysapi_BB_Init_Tx((uint)channel, (uint)rfID, toneFreq);
                else
                    wigigBusinessLogic.BB_SetChannel(channel);
                wigigBusinessLogic.RF_SetSectorGain(rfID, rfWorkMode == DutWorkMode.Idle ? "pwdn" : rfWorkMode.ToString(), sector, gainIndex);
            }
            catch (Exception ex)
            {
                QSPRConsole_writeLogAndErrorConsole(ex.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// antennasNotUses holds antenna numbers; their rows (results) are taken out of the
        /// array, the others keep their order.
        /// </summary>
        public override bool RemoveAntennasResultFromArray(float[] antennasNotUses, ref double[,] arrayAntenna)
        {
            int[] kept = Enumerable.Range(0, arrayAntenna.GetLength(0)).Where(i => !antennasNotUses.Contains(i)).ToArray();
            double[,] result = new double[kept.Length, arrayAntenna.GetLength(1)];
            for (int r = 0; r < kept.Length; r++)
                for (int c = 0; c < arrayAntenna.GetLength(1); c++)
                    result[r, c] = arrayAntenna[kept[r], c];
            arrayAntenna = result;
            return true;
        }

        /// <summary>
        /// Takes the unused antennas out of the power list and of the antenna array together.
        /// isRx: the array is the Rx one, whose rows follow the power list as well.
        /// </summary>
        public override bool RemoveAntennasResultFromArray(float[] antennasNotUses, ref double[] antennaPower, ref double[,] arrayAntenna, bool isRx)
        {
            RemoveAntennasResultFromArray(antennasNotUses, ref antennaPower);
            return RemoveAntennasResultFromArray(antennasNotUses, ref arrayAntenna);
        }

        public override bool RemoveAntennasResultFromArray(float[] antennasNotUses, ref double[] arrayAntenna)
        {
            arrayAntenna = arrayAntenna.Where((value, i) => !antennasNotUses.Contains(i)).ToArray();
            return true;
        }

        // Set-up steps of the Sparrow-only tests.

        /// <summary>
        /// Keeps a test's conditions before the tester is set for it; "~" keeps a value as it is.
        /// dutProperties: tone frequency [GHz], MCS, work mode (TX/RX), sector, sector gain index.
        /// testerProperties: source on, source frequency [GHz], source power [dBm], modulation on,
        /// play mode, MCS. frequencies: the sense centre frequency [GHz].
        /// </summary>
        public void UpdatePropertiesBeforeTest(string[] dutProperties, string[] testerProperties, string[] frequencies)
        {
            Func<string[], int, bool> given = (values, i) => i < values.Length && values[i] != "~";
            if (given(dutProperties, 0)) DUT_Prop.ToneFreqGhz = double.Parse(dutProperties[0]);
            if (given(dutProperties, 1)) DUT_Prop.MCS = uint.Parse(dutProperties[1]);
            if (given(dutProperties, 2)) DUTProperties.rfWorkMode = dutProperties[2];
            if (given(dutProperties, 3)) DUTProperties.rfSector = int.Parse(dutProperties[3]);
            if (given(dutProperties, 4)) DUTProperties.rfGainSector = int.Parse(dutProperties[4]);
            if (given(testerProperties, 0)) WiGigTesterProp.SourceOutputOn = bool.Parse(testerProperties[0]);
            if (given(testerProperties, 1)) WiGigTesterProp.SourceFreq = double.Parse(testerProperties[1]);
            if (given(testerProperties, 2)) WiGigTesterProp.SourcePower = double.Parse(testerProperties[2]);
            if (given(testerProperties, 3)) WiGigTesterProp.SourceModulatiOn = bool.Parse(testerProperties[3]);
            if (given(testerProperties, 4)) WiGigTesterProp.SourcePlayMode = uint.Parse(testerProperties[4]);
            if (given(testerProperties, 5)) WiGigTesterProp.SourceModulationMCS = uint.Parse(testerProperties[5]);
            if (given(frequencies, 0)) WiGigTesterProp.SenseCenterFreq = double.Parse(frequencies[0]);
        }

        /// <summary>
        /// Sets the sector's chains from the sector table of the RF production file
        /// (RF_LoadProductionFile): its section is "channel_MODE_sector" (e.g. "2_TX_127"), a row a
        /// chain with its edge, phase and distribution (x8, x16 follow); then turns the sector on
        /// at the gain index.
        /// </summary>
        public void SetSecotrFromDictinary(int channel, int sector, int gainIndex, DutWorkMode rfWorkMode)
        {
            string section = string.Format("{0}_{1}_{2}|", channel, rfWorkMode, sector);
            var chains = Dict.RF_SectorValues.Where(row => row.Key.StartsWith(section)).ToArray();
            if (chains.Length == 0)
                throw new Exception("No sector " + section.TrimEnd('|') + " in the RF sector table");
            uint rfId = (uint)DUTProperties.rfId;
            foreach (var chain in chains)
                if (!Flow_Commands.RF_SectorChainSet(rfId, (uint)sector, rfWorkMode.ToString(), uint.Parse(chain.Key.Substring(section.Length)),
                    (uint)chain.Value[0], (uint)chain.Value[1], (uint)chain.Value[2], (uint)gainIndex, out flowResponce))
                    throw new Exception("RF_SectorChainSet failed: " + flowResponce);
            DUTProperties.rfSector = sector;
            DUTProperties.rfGainSector = gainIndex;
            wigigBusinessLogic.RF_SetSectorGain(DUTProperties.rfId, rfWorkMode.ToString(), sector, gainIndex);
        }

        /// <summary>
        /// Loads the edge and distribution (d-type) tables of the Tj range into the RF (the
        /// DUTProperties tables of that range become the current ones). With no tables for the
        /// range the RF keeps the ones it has.
        /// </summary>
        public void UpdateEdgeAndDist(bool isTx, rangeTemperature range)
        {
            string mode = isTx ? "Tx" : "Rx";
            int[] edge = (int[])typeof(DutProperties).GetProperty("rf" + mode + "Edge_iref_" + range).GetValue(DUTProperties);
            int[] dist = (int[])typeof(DutProperties).GetProperty("rf" + mode + "Dist_iref_" + range).GetValue(DUTProperties);
            if (edge == null || dist == null)
            {
                QSPRConsole_writeLogConsole(string.Format("No {0} edge/dist values for {1}: the RF keeps its tables", mode, range));
                return;
            }
            typeof(DutProperties).GetProperty("rf" + mode + "Edge_iref_Tj_current").SetValue(DUTProperties, edge);
            typeof(DutProperties).GetProperty("rf" + mode + "Dist_iref_Tj_current").SetValue(DUTProperties, dist);
            uint rfId = (uint)DUTProperties.rfId;
            if (!Flow_Commands.RF_EtypeSet(rfId, mode.ToUpper(), (uint)(isTx ? DUTProperties.rfTxEdgeTable : DUTProperties.rfRxEdgeTable), edge.Select(v => (uint)v).ToArray(), out flowResponce)
                || !Flow_Commands.RF_DtypeSet(rfId, mode.ToUpper(), (uint)(isTx ? DUTProperties.rfTxDistTable : DUTProperties.rfRxDistTable), dist.Select(v => (uint)v).ToArray(), out flowResponce))
                throw new Exception("Edge/dist table not set: " + flowResponce);
        }

        #region Searching the sector gain index: EVM, power (Tx) or gain (Rx) of the tester's packets
        /// <summary>
        /// From the sector gain index kept in DUTProperties, one step a measurement: the sector is
        /// set at the index, the tester's packet EVM, power (Rx: the gain, power less inputPower)
        /// and SNR fill a column of results (rows: index, EVM, power, SNR). It goes on while the
        /// index stays between 1 and 15 and keepSearching(EVM, power) holds.
        /// </summary>
        private void searchGainIndex(string rfModeType, ref double[,] results, ref int index, bool upValue, double inputPower,
                                     Func<double, double, bool> keepSearching)
        {
            double evm = 0, power = 0, snr = 0;
            bool search = true;
            try
            {
                do
                {
                    wigigBusinessLogic.RF_SetSectorGain(DUTProperties.rfId, rfModeType, DUTProperties.rfSector, DUTProperties.rfGainSector);
                    Tester_Packet_Measurement(ref evm, ref power, ref snr);
                    results[0, index] = DUTProperties.rfGainSector;
                    results[1, index] = evm;
                    results[2, index] = Math.Round(power - inputPower, 2);
                    results[3, index] = snr;
                    search = DUTProperties.rfGainSector > 1 && DUTProperties.rfGainSector < 15 && keepSearching(evm, results[2, index]);
                    DUTProperties.rfGainSector += upValue ? 1 : -1;
                    // Each reading fills one of the result columns; past them the search ends.
                    index++;
                } while (search && index <= results.GetUpperBound(1));
            }
            finally
            {
                DUTProperties.rfGainSector -= upValue ? 1 : -1;
            }
        }

        /// <summary>
        /// Searches down from the start index, then (when the start was still within the delta of
        /// the best) up from the index above it.
        /// </summary>
        private void searchDownThenUp(string rfModeType, ref double[,] results, double inputPower, Func<double, double, bool> keepSearching,
                                      Func<bool> searchUp)
        {
            int index = 0;
            int SectorGainStarter = DUTProperties.rfGainSector;
            searchGainIndex(rfModeType, ref results, ref index, false, inputPower, keepSearching);
            if (SectorGainStarter < 15 && searchUp())
            {
                DUTProperties.rfGainSector = SectorGainStarter + 1;
                searchGainIndex(rfModeType, ref results, ref index, true, inputPower, keepSearching);
            }
        }

        /// <summary>
        /// The best (lowest) EVM: indexSectorGainMarker keeps it; the search goes on while a step's
        /// EVM is within deltaEVM of it.
        /// </summary>
        public void FindBestEVMPoutvsIndexSectorGain(SenseBandType band, ref double[,] gainIndexResults, ref double indexSectorGainMarker, double deltaEVM, double highEvmLimit, double lowEirpLimit)
        {
            double evmBest = indexSectorGainMarker;
            double[,] results = gainIndexResults;
            searchDownThenUp(band == SenseBandType.RF ? "tx" : "rx", ref gainIndexResults, 0,
                (evm, power) => { evmBest = Math.Min(evmBest, evm); return evmBest > evm - deltaEVM; },
                () => evmBest > results[1, 0] - deltaEVM);
            indexSectorGainMarker = evmBest;
        }

        /// <summary>
        /// Rx: the search goes on while a step fails, its EVM at or above deltaEVM (the EVM to
        /// pass) or its gain at or below ouputPowerTarget (the gain to pass); up from the start
        /// only when the start passed the gain.
        /// </summary>
        public void FindPassGainAndEVM(SenseBandType band, ref double[,] gainIndexResults, double deltaEVM, double inputPowerTester, double ouputPowerTarget)
        {
            double[,] results = gainIndexResults;
            searchDownThenUp(band == SenseBandType.RF ? "tx" : "rx", ref gainIndexResults, inputPowerTester,
                (evm, gain) => evm >= deltaEVM || gain <= ouputPowerTarget,
                () => ouputPowerTarget < results[2, 0]);
        }

        /// <summary>
        /// Tx: the best (highest) packet power whose EVM passes highEvmLimit: indexSectorGainMarker
        /// keeps it. Up from the start while the EVM stays within deltaEVM of the limit, then down
        /// while the power stays above lowEirpLimit.
        /// </summary>
        public void FindBestPoutEVMvsIndexSectorGain(ref double[,] gainIndexResults, ref double indexSectorGainMarker, double deltaEVM, double lowEirpLimit, double highEvmLimit)
        {
            double poutBest = indexSectorGainMarker;
            int index = 0;
            int SectorGainStarter = DUTProperties.rfGainSector;
            Func<double, double, bool> keep = (evm, power) =>
            {
                if (evm < highEvmLimit) poutBest = Math.Max(poutBest, power);
                return evm < highEvmLimit + deltaEVM && power > lowEirpLimit;
            };
            searchGainIndex("tx", ref gainIndexResults, ref index, true, 0, keep);
            if (SectorGainStarter > 1 && index <= gainIndexResults.GetUpperBound(1))
            {
                DUTProperties.rfGainSector = SectorGainStarter - 1;
                searchGainIndex("tx", ref gainIndexResults, ref index, false, 0, keep);
            }
            indexSectorGainMarker = poutBest;
        }
        #endregion

        /// <summary>
        /// Publishes the RF config of the production file (RF_LoadProductionFile) as global
        /// variables, "ATS_" and the key with '_' for '|' (e.g. "ATS_3.3.3_EVM high limit [dB]",
        /// which the Tx EVM steps read).
        /// </summary>
        public override bool UpdateGlobalsVar()
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            try
            {
                foreach (var elem in Dict.RF_Config)
                    GlobalVariable.SetGlobalVariable("ATS_" + elem.Key.Replace('|', '_'), elem.Value[0].ToString());
            }
            catch (Exception exp)
            {
                QSPRConsole_writeLogAndErrorConsole(exp.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// The wafer-level values of the RF OTP: the first ten (and the PTE magic number's check)
        /// as the Sparrow-only step reads them, the others by their names in the RF OTP map.
        /// </summary>
        public override bool Read_RF_WL_Parameters(out string PTE_Magic_number, out int VERSION_ID, out int Silicon_ID, out int Wafer_ID, out string Lot_ID, out int X_location, out int Y_location, out int FAB, out int Bump_house, out int Test_House, out int Test_Program_ID, out int OTP_Struct_Version_WL, out int _1p05v_Measurement_Code, out int _0p95vMeasurement, out int _1vMeasurement_Code, out int CPR, out int _30deg_Temperature_Sensor_Code, out int dig_thermal_ptrim, out int dig_bgap_res_tune, out int dig_abs_res_tune)
        {
            Test_Program_ID = OTP_Struct_Version_WL = _1p05v_Measurement_Code = _0p95vMeasurement = _1vMeasurement_Code = CPR = 999;
            _30deg_Temperature_Sensor_Code = dig_thermal_ptrim = dig_bgap_res_tune = dig_abs_res_tune = 999;
            if (!new RF_DUT_Testing_Sparrow_Only().Read_RF_WL_Parameters(out PTE_Magic_number, out VERSION_ID, out Silicon_ID, out Wafer_ID, out Lot_ID,
                out X_location, out Y_location, out FAB, out Bump_house, out Test_House))
                return false;
            keepNameFunction();
            string temp = "";
            try
            {
                int rfid = DUTProperties.rfId;
                get_value_from_RF_OTP(rfid, temp = "Test Program ID", ref Test_Program_ID);
                get_value_from_RF_OTP(rfid, temp = "OTP Struct Version WL", ref OTP_Struct_Version_WL);
                get_value_from_RF_OTP(rfid, temp = "1p05v Measurement Code", ref _1p05v_Measurement_Code);
                get_value_from_RF_OTP(rfid, temp = "0p95vMeasurement", ref _0p95vMeasurement);
                get_value_from_RF_OTP(rfid, temp = "1vMeasurement Code", ref _1vMeasurement_Code);
                get_value_from_RF_OTP(rfid, temp = "CPR", ref CPR);
                get_value_from_RF_OTP(rfid, temp = "30deg Temperature Sensor Code", ref _30deg_Temperature_Sensor_Code);
                get_value_from_RF_OTP(rfid, temp = "dig thermal ptrim", ref dig_thermal_ptrim);
                get_value_from_RF_OTP(rfid, temp = "dig bgap res tune", ref dig_bgap_res_tune);
                get_value_from_RF_OTP(rfid, temp = "dig abs res tune", ref dig_abs_res_tune);
            }
            catch (Exception ex)
            {
                QSPRConsole_writeLogAndErrorConsole(ex.Message + " key: " + temp);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The baseband's ATS header (the same values), and the version of the WiGig device layer.
        /// </summary>
        public override bool RF_ATS_Header_Parameters(out string ATS_Ver, out int OTP_Struct_Ver, out int ATS_Doc_Ver, out int ATS_PCF_Ver, out string elberiaVersion, out string qsprVersion, out string testDLLVersion, out string wigigDLLVersion, out string FlowsDLLVersion)
        {
            int atsVer;
            wigigDLLVersion = typeof(RALNOZA.QRCT.Technologies.WiGig.WiGigBusinessLogic).Assembly.GetName().Version.ToString();
            bool done = new BB_DUT_Testing_Sparrow().BB_ATS_Header_Parameters(out atsVer, out OTP_Struct_Ver, out ATS_Doc_Ver, out ATS_PCF_Ver,
                out elberiaVersion, out qsprVersion, out testDLLVersion, out FlowsDLLVersion);
            ATS_Ver = atsVer.ToString();
            return done;
        }

        /// <summary>
        /// The baseband's OTP burn on the RF module's OTP: PassTest 1 when every entry burnt (and
        /// read back the same, with ValidateBurn).
        /// </summary>
        public override bool Write_RF_OTP_Values(int rfID, YesNoOption BurnValues, YesNoOption ValidateBurn, YesNoOption ClearDictionary, out int PassTest)
        {
            DUTProperties.rfId = rfID;
            bool passed = new BB_DUT_Testing_Sparrow().Write_BB_OTP_Values(Module.RF, BurnValues, ValidateBurn, ClearDictionary);
            PassTest = passed ? 1 : 0;
            return passed;
        }

        /// <summary>
        /// The RF sweeps its antennas from antennaStart to antennaStop (the boresight sector at the
        /// gain index first, for the noise) while the tester measures the power of each.
        /// </summary>
        public override bool Fast_Antennas_connectivity(double inputPower, double toneFreq, int antennaStart, int antennaStop, int antennaBoresight, int gainIndex, float[] antennasNotUses, DutWorkMode rfWorkMode, out double[] antennaPower, out double noiseLevel)
        {
            keepNameFunction();
            string dataToLog = "";
            antennaPower = null;
            noiseLevel = -999;
            try
            {
                UpdatePropertiesBeforeTest(new string[] { toneFreq.ToString(), "~", rfWorkMode.ToString(), antennaBoresight.ToString(), gainIndex.ToString() },
                    new string[] { "True", (rfWorkMode == DutWorkMode.TX ? DUTProperties.ifCenterFreqGhz : DUTProperties.rfCenterFreqGhz) + toneFreq + "", inputPower + "", "~", "~", "~" },
                    new string[] { (rfWorkMode == DutWorkMode.TX ? DUTProperties.rfCenterFreqGhz : DUTProperties.ifCenterFreqGhz) + toneFreq + "" });
                instrumnetHelper.WigigTester_AccrodingTest(WIGIGTestBox, GetRunTestName, true);
            }
            catch (Exception ex)
            {
                QSPRConsole_writeLogAndErrorConsole(ex.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            if (!Measure_Fast_Antennas_Power(false, antennaStart, antennaStop, antennaBoresight, gainIndex, rfWorkMode, out antennaPower, out noiseLevel, ref dataToLog))
                return false;
            QSPRConsole_writeAntennaPower(dataToLog);
            return RemoveAntennasResultFromArray(antennasNotUses.Select(a => a - antennaStart).ToArray(), ref antennaPower);
        }

        /// <summary>
        /// One antenna: its sector (the antenna's number) at the gain index, the tester's marker
        /// frequency and level; kept in the Tx or Rx antenna table.
        /// </summary>
        public override bool Antennas_connectivity(double inputPower, double toneFreq, int numAntenna, int gainIndex, DutWorkMode rfWorkMode, out double antennaPower, out double measFreq)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            antennaPower = measFreq = -999;
            // Idle has no antenna path to measure, so the step stops before touching hardware.
            if (rfWorkMode == DutWorkMode.Idle)
            {
                QSPRConsole_writeLogAndErrorConsole("You need select only Tx/Rx not Idle!!!");
                debugFunctions(DebugCode.ErrorFail);
                return false;
            }
            try
            {
                DUTProperties.rfGainSector = gainIndex;
                wigigBusinessLogic.RF_SetSectorGain(DUTProperties.rfId, rfWorkMode.ToString(), numAntenna, gainIndex);
                if (WiGigTesterProp.SourceType != SenseSourceType.DUT)
                {
                    WIGIGTestBox.VsgSetFreqLevel(WiGigTesterProp.SourceFreq, inputPower);
                }
                WIGIGTestBox.manualSendCommand("QCOM:WIG:SENSe:POWer:REFerence:LEVel 1," + (10));
                Thread.Sleep(275);
                WIGIGTestBox.SetMarker(WiGigAbsolutePosition.PEAK, WiGigPositionOffset.NONE, 1, WiGigFrequencyUnit.MHZ);

                measFreq = WIGIGTestBox.GetMarkerFreq();
                antennaPower = Math.Round(WIGIGTestBox.GetMarkerLevel(), 2);
                // Column 0 keeps the antenna index and column 1 its power, later sorted by power
                // when building a sector.
                double[,] arrayAntenna = rfWorkMode == DutWorkMode.TX ? TxArrayAntenna : RxArrayAntenna;
                arrayAntenna[numAntenna, 0] = numAntenna;
                arrayAntenna[numAntenna, 1] = antennaPower;
                arrayAntenna[numAntenna, 2] = Math.Round(antennaPower - inputPower, 2);
            }
            catch (Exception ex)
            {
                QSPRConsole_writeLogAndErrorConsole(ex.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// The best sector from the antennas' power (the Tx or Rx antenna table the connectivity
        /// steps fill, antennasNotUses left out): the strongest antenna alone gives StartPower,
        /// the next strongest join it at their best phase (writeSectorWithParameters); EndPower
        /// the sector's power, RfTj the RF temperature.
        /// </summary>
        public override bool BuildBestSector(double inputPower, double toneFreq, int rfGainIndex, int sector, int numberOfChains, int edgeTbl, int dtypeTbl, float[] antennasNotUses, DutWorkMode rfWorkMode, out string RFmode, out string AntennaSector, out string EdgeVectors, out string PhaseVectors, out string DistVectors, out string x8Vectors, out string x16Vectors, out double StartPower, out double EndPower, out double RfTj)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            RFmode = rfWorkMode.ToString();
            AntennaSector = EdgeVectors = PhaseVectors = DistVectors = x8Vectors = x16Vectors = "";
            StartPower = EndPower = RfTj = -999;
            try
            {
                bool isTx = rfWorkMode == DutWorkMode.TX;
                UpdatePropertiesBeforeTest(new string[] { toneFreq.ToString(), "~", RFmode, sector.ToString(), rfGainIndex.ToString() },
                    new string[] { "True", (isTx ? DUTProperties.ifCenterFreqGhz : DUTProperties.rfCenterFreqGhz) + toneFreq + "", inputPower + "", "~", "~", "~" },
                    new string[] { (isTx ? DUTProperties.rfCenterFreqGhz : DUTProperties.ifCenterFreqGhz) + toneFreq + "" });
                instrumnetHelper.WigigTester_AccrodingTest(WIGIGTestBox, GetRunTestName, true);
                double[,] arrayAntenna = (double[,])(isTx ? TxArrayAntenna : RxArrayAntenna).Clone();
                for (int i = 0; i < arrayAntenna.GetLength(0); i++)
                    if (antennasNotUses.Contains(i))
                        arrayAntenna[i, 0] = -999;
                int[] edge, phase, dist, x8, x16;
                if (!writeSectorWithParameters(rfWorkMode, arrayAntenna, numberOfChains, edgeTbl, dtypeTbl, 0, out AntennaSector, out edge, out phase, out dist, out x8, out x16))
                    throw new Exception("The sector was not written");
                StartPower = sectorStartPower;
                EndPower = markerPower();
                EdgeVectors = string.Join(",", edge);
                PhaseVectors = string.Join(",", phase);
                DistVectors = string.Join(",", dist);
                x8Vectors = string.Join(",", x8);
                x16Vectors = string.Join(",", x16);
                RfTj = double.Parse(wigigBusinessLogic.Measure_Temperature(DUTProperties.rfId)[3]);
            }
            catch (Exception ex)
            {
                QSPRConsole_writeLogAndErrorConsole(ex.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// The sector of the production file's sector table (see SetSecotrFromDictinary) on the
        /// channel, at the gain index.
        /// </summary>
        public override bool BuildBestSectorFromPCF(int channel, int sector, int gainIndex, DutWorkMode rfWorkMode)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            try
            {
                DUTProperties.channel = channel;
                DUTProperties.rfWorkMode = rfWorkMode.ToString();
                wigigBusinessLogic.BB_SetChannel(channel);
                SetSecotrFromDictinary(channel, sector, gainIndex, rfWorkMode);
            }
            catch (Exception ex)
            {
                QSPRConsole_writeLogAndErrorConsole(ex.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// The sector from the vectors given, a chain an entry of edgeChainsVector,
        /// phaseChainsVector and distChains; then the sector on at the gain index.
        /// </summary>
        public override bool BuildBestSectorWithVectors(int sector, int rfGainIndex, int[] edgeChainsVector, int[] phaseChainsVector, int[] distChains, int[] x8ChainsVector, int[] x16ChainsVector, DutWorkMode rfWorkMode)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            try
            {
                for (int chain = 0; chain < edgeChainsVector.Length; chain++)
                    if (!Flow_Commands.RF_SectorChainSet((uint)DUTProperties.rfId, (uint)sector, rfWorkMode.ToString(), (uint)chain, (uint)edgeChainsVector[chain],
                        (uint)phaseChainsVector[chain], (uint)distChains[chain], (uint)rfGainIndex, out flowResponce))
                        throw new Exception("RF_SectorChainSet failed: " + flowResponce);
                DUTProperties.rfSector = sector;
                DUTProperties.rfGainSector = rfGainIndex;
                wigigBusinessLogic.RF_SetSectorGain(DUTProperties.rfId, rfWorkMode.ToString(), sector, rfGainIndex);
            }
            catch (Exception ex)
            {
                QSPRConsole_writeLogAndErrorConsole(ex.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// The antenna's connectivity limits, from the antenna threshold table of the production
        /// file (a row an antenna: Tx low, Tx high, Rx low, Rx high), into the global variables
        /// Antenna_TH_LL and Antenna_TH_UL that the connectivity steps' limits name.
        /// </summary>
        public override bool FixLimitsFromGlobalVar(uint No_Antenna, DutWorkMode rfWorkMode)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            try
            {
                // An antenna missing from the table throws and returns false.
                float[] limits = Dict.RF_AntennaTH[No_Antenna.ToString()];
                int column = rfWorkMode == DutWorkMode.TX ? 0 : 2;
                testLimits.AntennaConnectivtyTH_LL = limits[column];
                testLimits.AntennaConnectivtyTH_UL = limits[column + 1];
                GlobalVariable.SetGlobalVariable("Antenna_TH_LL", limits[column].ToString());
                GlobalVariable.SetGlobalVariable("Antenna_TH_UL", limits[column + 1].ToString());
            }
            catch (Exception ex)
            {
                QSPRConsole_writeLogAndErrorConsole(ex.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        public override bool DUT_Sector_Classification_EVM_Pout(float[] channels, float[] inputPowerMeas, float[] dPoutInputPower, double dPoutTarget, double dPoutTargetError, uint mcs, int tssiAntennaIndex, int gainIndex, int offsetgainIndex, out string Special_Iteration, out double[] dPoutMeasure, out int[] atsTxLineupClassification, out double[] PinEVM, out double[] EVM, out double[] EIRP, out double[] LoLeakage, out double[] DC_Offset, out double[] TSSI_DG1, out double[] TSSI_DG2, out double[] TSSI_DG3, out double[] TSSI_DG4, out double[] TSSI_DG5, out double[] TSSI_DG6, out int[] TSSI_MCS12_range1, out int[] TSSI_MCS12_range2, out int[] TSSI_MCS12_range3, out int[] TSSI_Iref, out double[] Tj, out int[] Tj_Code)
        {
            Special_Iteration = default;
            dPoutMeasure = default;
            atsTxLineupClassification = default;
            PinEVM = default;
            EVM = default;
            EIRP = default;
            LoLeakage = default;
            DC_Offset = default;
            TSSI_DG1 = default;
            TSSI_DG2 = default;
            TSSI_DG3 = default;
            TSSI_DG4 = default;
            TSSI_DG5 = default;
            TSSI_DG6 = default;
            TSSI_MCS12_range1 = default;
            TSSI_MCS12_range2 = default;
            TSSI_MCS12_range3 = default;
            TSSI_Iref = default;
            Tj = default;
            Tj_Code = default;
            return NotAvailable();
        }

        public override bool Tx_Measure_Sector_EIRP(float[] inputPower, uint mcs, int gainIndex, double dPoutTarget, double inputPowerMeasEVM, out double dPoutMeasure, out int gainLineup, out double Tx_Sector_EIRP, out double evm, out double Tj, out int Tj_Code)
        {
            dPoutMeasure = default;
            gainLineup = default;
            Tx_Sector_EIRP = default;
            evm = default;
            Tj = default;
            Tj_Code = default;
            return NotAvailable();
        }

        /// <summary>
        /// The antennas' Tx power from numLoopAntennaRun fast sweeps, averaged in linear units.
        /// </summary>
        public override bool Tx_Measure_Antennas_Power_For_Sector(double inputPower, double toneFreq, int numLoopAntennaRun, int antennaStart, int antennaStop, int antennaBoresight, int gainIndex, float[] antennasNotUses, DutWorkMode rfWorkMode, out double[] antennaPower, out double noiseLevel)
        {
            antennaPower = null;
            noiseLevel = -999;
            double[] linearSum = null;
            for (int run = 0; run < numLoopAntennaRun; run++)
            {
                double[] power;
                if (!Fast_Antennas_connectivity(inputPower, toneFreq, antennaStart, antennaStop, antennaBoresight, gainIndex, antennasNotUses, rfWorkMode, out power, out noiseLevel))
                    return false;
                linearSum = linearSum ?? new double[power.Length];
                for (int i = 0; i < power.Length; i++)
                    linearSum[i] += Math.Pow(10, power[i] / 10);
            }
            antennaPower = linearSum == null ? new double[0] : linearSum.Select(sum => Math.Round(10 * Math.Log10(sum / numLoopAntennaRun), 2)).ToArray();
            return true;
        }

        public override bool Tx_Sector_EVM_Measurement(double inputPower, uint mcs, out double evm, out double EIRP_EVM_TxPower, out uint gainIndex)
        {
            return new RF_DUT_Testing_Sparrow_Only().Tx_Sector_EVM_Measurement(inputPower, mcs, (uint)DUTProperties.rfGainSector, out evm, out EIRP_EVM_TxPower, out gainIndex);
        }

        /// <summary>
        /// The sector's EIRP at high temperature, from the 11ad suite's Rapp model: the small-signal
        /// gain at inputPower (PoutvsPin) pulled back to Tj_Max by the RF's temperature slope, the
        /// saturation the room-temperature EIRP (at inputPowerForPsat) less EIRP_Degradation, read
        /// at the input nearest highTempExpectedPin (a point a dB from inputPower to -10 dBm).
        /// </summary>
        public override bool Tx_Sector_EIRP_High_Temperature(double inputPower, double toneFreq, int gainIndex, double inputPowerForPsat, double highTempExpectedPin, double Tj_Max, double EIRP_Degradation, double rappModel, out double Tj, out double Tx_Sector_EIRP_Room_Temperature, out double Tx_Sector_EIRP_High_Temperature, out double PoutvsPin)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            Tj = Tx_Sector_EIRP_Room_Temperature = Tx_Sector_EIRP_High_Temperature = PoutvsPin = -999;
            try
            {
                UpdatePropertiesBeforeTest(new string[] { toneFreq.ToString(), "~", "TX", "~", gainIndex.ToString() },
                    new string[] { "True", DUTProperties.ifCenterFreqGhz + toneFreq + "", inputPower + "", "~", "~", "~" },
                    new string[] { DUTProperties.rfCenterFreqGhz + toneFreq + "" });
                instrumnetHelper.WigigTester_AccrodingTest(WIGIGTestBox, GetRunTestName, true);
                UpdateEdgeAndDist(true, rangeTemperature.Tj_above_70);
                wigigBusinessLogic.RF_SetSectorGain(DUTProperties.rfId, "TX", DUTProperties.rfSector, gainIndex);
                double measpowerBurstDbm = markerPower();
                Tj = double.Parse(wigigBusinessLogic.Measure_Temperature(DUTProperties.rfId)[3]);
                PoutvsPin = Math.Round(measpowerBurstDbm - inputPower, 2);
                if (WiGigTesterProp.SourceType != SenseSourceType.DUT)
                    WIGIGTestBox.VsgSetFreqLevel(WiGigTesterProp.SourceFreq, inputPowerForPsat);
                Tx_Sector_EIRP_Room_Temperature = markerPower();

                // Alpha is the measured small-signal gain, pulled back to Tj_Max with the slope.
                double alphaDegCdBm = PoutvsPin - (Tj_Max - Tj) * DUTProperties.rfTemperatureSlope;
                double eirp_high_temperature_limit_dBm = Tx_Sector_EIRP_Room_Temperature - EIRP_Degradation;
                // One point per dB from inputPower up to -10 dBm (inputPower must stay below -10).
                int sizeVector = (int)(-10 - inputPower) + 1;
                double[] Pin = Enumerable.Range(0, sizeVector).Select(i => inputPower + (((double)-10 - inputPower) * ((double)i / (double)(sizeVector - 1)))).ToArray();
                // Amplitude (voltage) scale, hence /20: Pout = Pin / (1 + (Pin/Psat)^(2p))^(1/(2p)).
                double Psatlinear = Math.Pow(10, eirp_high_temperature_limit_dBm / 20);
                double[] PoutdB = Pin.Select(pin => Math.Pow(10, pin / 20) * Math.Pow(10, alphaDegCdBm / 20))
                    .Select(pinLinear => 20 * Math.Log10(pinLinear / Math.Pow(1 + Math.Pow(pinLinear / Psatlinear, 2 * rappModel), 1 / (2 * rappModel)))).ToArray();
                double nearest = Pin.OrderBy(number => Math.Abs(number - highTempExpectedPin)).First();
                Tx_Sector_EIRP_High_Temperature = Math.Round(PoutdB[Array.IndexOf(Pin, nearest)], 2);
            }
            catch (Exception ex)
            {
                QSPRConsole_writeLogAndErrorConsole(ex.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        public override bool Rx_G1_Single_Chain_EVM_Measurement(float[] channels, double evmInputPower, uint mcs, int antennaIndex, int G1GainIndexStart, double nominalNoiseGain, double lineupRes, double gainDeltaTH, out string Special_Iteration, out int[] RxG1Classification, out double[] EVM, out double[] NoiseGain, out double[] Tj, out int[] Tj_Code)
        {
            Special_Iteration = default;
            RxG1Classification = default;
            EVM = default;
            NoiseGain = default;
            Tj = default;
            Tj_Code = default;
            return NotAvailable();
        }

        public override bool Rx_Measure_antenna_Noise_Temperature(int antennaNoiseTest, int offsetGainIndex, out int RxG0Lineup, out double NoiseGain, out double Tj, out int Tj_Code)
        {
            RxG0Lineup = default;
            NoiseGain = default;
            Tj = default;
            Tj_Code = default;
            return NotAvailable();
        }

        /// <summary>
        /// One antenna in Rx: its chain's power at the tester (IF) and gain over the input power.
        /// </summary>
        public override bool Rx_Measure_antenna_Gain_Power(double inputPower, double toneFreq, int antennaTest, out double antennaChainGain, out double antennaChainPower, out double measFreq)
        {
            antennaChainGain = -999;
            if (!Antennas_connectivity(inputPower, toneFreq, antennaTest, DUTProperties.rfGainSector, DutWorkMode.RX, out antennaChainPower, out measFreq))
                return false;
            antennaChainGain = RxArrayAntenna[antennaTest, 2];
            return true;
        }

        public override bool Rx_Antennas_Connectivity_Gain_Power(double inputPower, double toneFreq, int firstAntenna, int lastAantenna, int gainSector, float[] antennasNotUses, out double[] antennaChainGain, out double[] antennaChainPower, out double[] measFreq)
        {
            int count = lastAantenna - firstAntenna + 1;
            antennaChainGain = new double[count];
            antennaChainPower = new double[count];
            measFreq = new double[count];
            for (int i = 0; i < count; i++)
                if (!Antennas_connectivity(inputPower, toneFreq, firstAntenna + i, gainSector, DutWorkMode.RX, out antennaChainPower[i], out measFreq[i]))
                    return false;
                else
                    antennaChainGain[i] = RxArrayAntenna[firstAntenna + i, 2];
            float[] notUsed = antennasNotUses.Select(a => a - firstAntenna).ToArray();
            return RemoveAntennasResultFromArray(notUsed, ref antennaChainGain) && RemoveAntennasResultFromArray(notUsed, ref antennaChainPower)
                && RemoveAntennasResultFromArray(notUsed, ref measFreq);
        }

        public override bool Rx_G0_Lineup_Search(float[] channels, int RxG0Lineup, int RxSector, out string Special_Iteration, out int[] RxG0NoiseLinup, out double[] Noise, out double[] Tj, out int[] Tj_Code)
        {
            Special_Iteration = default;
            RxG0NoiseLinup = default;
            Noise = default;
            Tj = default;
            Tj_Code = default;
            return NotAvailable();
        }

        public override bool Rx_G0_EVM_Pout_Measurement(float[] channels, float inputPower, uint mcs, int RxG0Lineup, int RxSector, out string Special_Iteration, out double[] EVM, out double[] Pout)
        {
            Special_Iteration = default;
            EVM = default;
            Pout = default;
            return NotAvailable();
        }

        public override bool Rx_Measure_Antennas_Gain_Power_For_Sector(int channel, double InputPowerAntGain, double toneFreq, int antennaIndex, int G0GainIndexStart, double minNoiseTarget, double maxNoiseTarget, double lineupRes, int numLoopAntennaRun, int antennaStart, int antennaStop, int antennaBoresight, float[] antennasNotUses, out double RxG0NoisePower, out int RxG0Lineup, out double[] antennaChainGain, out double[] antennaChainPower, out double Tj, out int Tj_Code)
        {
            RxG0NoisePower = default;
            RxG0Lineup = default;
            antennaChainGain = default;
            antennaChainPower = default;
            Tj = default;
            Tj_Code = default;
            return NotAvailable();
        }

        /// <summary>
        /// The Rx sector's gain index whose EVM and gain pass (the search of FindPassGainAndEVM,
        /// with the limits of the Sparrow-only Rx EVM step: EVM below -25 dB, gain above 55 dB);
        /// none passing, the last measured.
        /// </summary>
        public override bool Rx_Sector_EVM_Measurement(double inputPower, uint mcs, out double Rx_EVM, out double Rx_Gain, out uint gainIndex)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            Rx_EVM = Rx_Gain = 999; gainIndex = (uint)DUTProperties.rfGainSector;
            double evmToPass = -25, gainToPass = 55;
            try
            {
                UpdatePropertiesBeforeTest(new string[] { "~", mcs.ToString(), "RX", "~", "~" },
                    new string[] { "True", DUTProperties.rfCenterFreqGhz + "", inputPower + "", "True", 0 + "", mcs + "" },
                    new string[] { DUTProperties.ifCenterFreqGhz + "" });
                instrumnetHelper.WigigTester_AccrodingTest(WIGIGTestBox, GetRunTestName, true);
                DUTProperties.rfSector = DUTProperties.rfRxSector;
                double[,] gainIndexRes = new double[4, 15];
                FindPassGainAndEVM(SenseBandType.IF, ref gainIndexRes, evmToPass, inputPower, gainToPass);
                string res = Environment.NewLine + "InputPower,IndexSectorGain,EVM,RxGain,SNR" + Environment.NewLine;
                int jj = 0, pass = -1;
                for (; jj <= gainIndexRes.GetUpperBound(1) && gainIndexRes[1, jj] != 0; jj++)
                {
                    res += string.Format("{0},{1},{2},{3},{4}{5}", inputPower, gainIndexRes[0, jj], gainIndexRes[1, jj], gainIndexRes[2, jj], gainIndexRes[3, jj], Environment.NewLine);
                    if (pass < 0 && gainIndexRes[1, jj] < evmToPass && gainIndexRes[2, jj] > gainToPass)
                        pass = jj;
                }
                // None passing, the last measured column; none measured throws and fails.
                pass = pass < 0 ? jj - 1 : pass;
                Rx_EVM = gainIndexRes[1, pass];
                Rx_Gain = gainIndexRes[2, pass];
                gainIndex = (uint)gainIndexRes[0, pass];
                RALNOZA.TestResource.QTALogMgr.Log(res);
            }
            catch (Exception ex)
            {
                QSPRConsole_writeLogAndErrorConsole(ex.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// The Rx sector's output at each gain index, 1 to 15 then 0 (the tester's marker level).
        /// </summary>
        public override bool Rx_Gain_Sector_Steps(double inputPower, double toneFreq, out double[] Rx_GainSectorStep)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            Rx_GainSectorStep = new double[16];
            try
            {
                string debugTable = Environment.NewLine + "InputPower,IndexSectorGain,RxOutputPower,StepGain,Tj" + Environment.NewLine;
                if (WiGigTesterProp.SourceType != SenseSourceType.DUT)
                {
                    WIGIGTestBox.VsgSetFreqLevel(DUTProperties.rfCenterFreqGhz + toneFreq, inputPower);
                    WiGigTesterProp.SenseCenterFreq = DUTProperties.ifCenterFreqGhz + toneFreq;
                    WIGIGTestBox.SetCenterFreq(WiGigTesterProp.SenseCenterFreq, WiGigFrequencyUnit.GHZ);
                }
                string Tj = wigigBusinessLogic.Measure_Temperature(DUTProperties.rfId)[3];
                // Gains 1..15 are measured first and gain 0 last, so the step logged for index 0
                // is taken against index 15.
                foreach (int i in Enumerable.Range(1, 15).Concat(new[] { 0 }))
                {
                    wigigBusinessLogic.RF_SetSectorGain(DUTProperties.rfId, "RX", DUTProperties.rfSector, i);
                    Thread.Sleep(300);
                    WIGIGTestBox.SetMarker(WiGigAbsolutePosition.PEAK, WiGigPositionOffset.NONE, 10, WiGigFrequencyUnit.GHZ);
                    Rx_GainSectorStep[i] = Math.Round(WIGIGTestBox.GetMarkerLevel(), 2);
                    double before = i == 0 ? Rx_GainSectorStep[15] : i > 1 ? Rx_GainSectorStep[i - 1] : Rx_GainSectorStep[i];
                    debugTable += string.Format("{0},{1},{2},{3},{4}{5}", inputPower, i, Rx_GainSectorStep[i], Math.Round(Rx_GainSectorStep[i] - before, 2), Tj, Environment.NewLine);
                }
                RALNOZA.TestResource.QTALogMgr.Log(debugTable);
            }
            catch (Exception ex)
            {
                QSPRConsole_writeLogAndErrorConsole(ex.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        public override bool RF_TSSI_Check_Loopback(uint rfID, uint antennaBitVectorTest, uint channel, uint toneFreqMhz, uint voutWithoutSignalTH, uint voutWithSignalTH, out uint antennaBitVectorFail, out string vectorVoutWithoutSignal, out string vectorVoutWithSignal)
        {
            antennaBitVectorFail = default;
            vectorVoutWithoutSignal = default;
            vectorVoutWithSignal = default;
            return NotAvailable();
        }

        public override bool Tx_System(int[] Channels, int[] sectors, uint[] Bb_Lineup, uint[] mcs, string LogFile, out int[] Channel, out int[] Sector, out int[] RfLineup, out uint[] MCS, out double[] TxPower, out double[] EVM, out double[] SNR, out double[] DataRate, out double[] Tj, out int[] Tj_Code)
        {
            Channel = default;
            Sector = default;
            RfLineup = default;
            MCS = default;
            TxPower = default;
            EVM = default;
            SNR = default;
            DataRate = default;
            Tj = default;
            Tj_Code = default;
            return NotAvailable();
        }

        public override bool Rx_System(int[] Channels, int[] sectors, double[] inputPower, uint[] mcs, uint numPackets, string LogFile, out int[] Channel, out int[] Sector, out double[] Pin, out uint[] MCS, out uint NumberPackets, out double[] RxPower, out string[] G0_G1, out double[] EVM_data, out double[] EVM_header, out double[] EVM_corner, out double[] DER, out double[] HER, out double[] PER, out double[] Tj, out int[] Tj_Code)
        {
            Channel = default;
            Sector = default;
            Pin = default;
            MCS = default;
            NumberPackets = default;
            RxPower = default;
            G0_G1 = default;
            EVM_data = default;
            EVM_header = default;
            EVM_corner = default;
            DER = default;
            HER = default;
            PER = default;
            Tj = default;
            Tj_Code = default;
            return NotAvailable();
        }

        public override bool Sparrow_2RF_Calibration(float[] Channels, int RFid_Master, int RFid_Slave, InstrumentType InstType, out int[] Channel, out int[] BestSector, out int[] BestPhase, out double[] RF_Slave_Power, out double[] RF_Master_Power, out double[] RF_Combine_Power, out double[] TjMaster, out double[] TjSlave)
        {
            Channel = default;
            BestSector = default;
            BestPhase = default;
            RF_Slave_Power = default;
            RF_Master_Power = default;
            RF_Combine_Power = default;
            TjMaster = default;
            TjSlave = default;
            return NotAvailable();
        }

        public override bool BeamSplitCalibFlag(int Rfid, out int RfID)
        {
            RfID = default;
            return NotAvailable();
        }

        /// <summary>
        /// Writes the sector of one antenna: bits 0 and 1 of the edge table select e-types 1 and 2,
        /// above 3 e-type 3, for the antenna's bit; the d-type table takes three bits a group of
        /// four antennas.
        /// </summary>
        public override bool updateWriteSectorOneAntenna(int edgeTbl, int dtypeTbl, int No_Antenna, string rfMode)
        {
            try
            {
                uint antennaBit = 1u << No_Antenna;
                uint vec_etype1_val = (edgeTbl % 2 == 1) ? antennaBit : 0;
                uint vec_etype2_val = (((edgeTbl & 2) >> 1) == 1) ? antennaBit : 0;
                uint vec_etype3_val = (edgeTbl > 3) ? antennaBit : 0;
                uint dType_sel = (uint)dtypeTbl << ((No_Antenna / 4) * 3);
                string responseWMI;
                string responseData_RF = string.Join(",", DUTProperties.rfId, DUTProperties.rfSector, rfMode.ToUpper() == "TX" ? 1 : 0, 0, 0,
                    vec_etype1_val, vec_etype2_val, vec_etype3_val, dType_sel, DUTProperties.rfGainSector);
                chipCommand.sendWMI_UTCommand("c", "hwd_rfc_write_sector", responseData_RF, out responseWMI);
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

        /// <summary>
        /// Writes the sector (DUTProperties' sector at its gain index) of the numberOfChains
        /// strongest antennas of arrayAntenna (rows: antenna, power; antenna -999 left out): the
        /// strongest alone, at the edge (etype) and distribution (dtype) tables given; each next
        /// one at the phase (of four) that gives the most power at the tester. The vectors are
        /// an entry an antenna (edge table, phase), a group of 4 antennas (dtype), of 8 and of 16
        /// (1 where the sector has a chain); AntennaSector "antenna:phase" a chain. swch_rf_if is
        /// not used.
        /// </summary>
        public override bool writeSectorWithParameters(DutWorkMode rfWorkMode, double[,] arrayAntenna, int numberOfChains, int etypeNumIndex, int dtypeNumIndex, int swch_rf_if, out string AntennaSector, out int[] ArrayEdgeVectors, out int[] ArrayPhaseVectors, out int[] ArrayDistVectors, out int[] Arrayx8Vectors, out int[] Arrayx16Vectors)
        {
            int antennas = arrayAntenna.GetLength(0);
            ArrayEdgeVectors = new int[antennas];
            ArrayPhaseVectors = new int[antennas];
            ArrayDistVectors = new int[(antennas + 3) / 4];
            Arrayx8Vectors = new int[(antennas + 7) / 8];
            Arrayx16Vectors = new int[(antennas + 15) / 16];
            AntennaSector = "";
            try
            {
                int[] best = Enumerable.Range(0, antennas).Where(i => arrayAntenna[i, 0] != -999)
                    .OrderByDescending(i => arrayAntenna[i, 1]).Take(numberOfChains).Select(i => (int)arrayAntenna[i, 0]).ToArray();
                string mode = rfWorkMode.ToString();
                uint rfId = (uint)DUTProperties.rfId, sector = (uint)DUTProperties.rfSector, gain = (uint)DUTProperties.rfGainSector;
                for (int chain = 0; chain < best.Length; chain++)
                {
                    int ant = best[chain], bestPhase = 0;
                    if (chain == 0)
                    {
                        if (!updateWriteSectorOneAntenna(etypeNumIndex, dtypeNumIndex, ant, mode))
                            throw new Exception("hwd_rfc_write_sector failed");
                        sectorStartPower = markerPower();
                    }
                    else
                    {
                        double bestPower = double.MinValue;
                        for (int p = 0; p < 4; p++)
                        {
                            Flow_Commands.RF_SectorChainSet(rfId, sector, mode, (uint)ant, (uint)etypeNumIndex, (uint)p, (uint)dtypeNumIndex, gain, out flowResponce);
                            double power = markerPower();
                            if (power > bestPower)
                            {
                                bestPower = power;
                                bestPhase = p;
                            }
                        }
                        if (!Flow_Commands.RF_SectorChainSet(rfId, sector, mode, (uint)ant, (uint)etypeNumIndex, (uint)bestPhase, (uint)dtypeNumIndex, gain, out flowResponce))
                            throw new Exception("RF_SectorChainSet failed: " + flowResponce);
                    }
                    ArrayEdgeVectors[ant] = etypeNumIndex;
                    ArrayPhaseVectors[ant] = bestPhase;
                    ArrayDistVectors[ant / 4] = dtypeNumIndex;
                    Arrayx8Vectors[ant / 8] = 1;
                    Arrayx16Vectors[ant / 16] = 1;
                    AntennaSector += (chain == 0 ? "" : ",") + ant + ":" + bestPhase;
                }
            }
            catch (Exception ex)
            {
                QSPRConsole_writeLogAndErrorConsole(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The fast antenna sweep: the boresight sector at the gain index sets the tester's trigger,
        /// then the RF sweeps antennaStart to antennaStop ("hw_sysapi_antenna_integrity") while the
        /// tester measures its intervals: three values an antenna from the eighth, the power the
        /// third, the noise after them. Kept in the Tx or Rx antenna table.
        /// </summary>
        public override bool Measure_Fast_Antennas_Power(bool forCalib, int antennaStart, int antennaStop, int antennaBoresight, int gainIndex, DutWorkMode rfWorkMode, out double[] antennaPower, out double noiseLevel, ref string DataToLog)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            antennaPower = Enumerable.Repeat(-999.0, antennaStop - antennaStart + 1).ToArray();
            noiseLevel = -999;
            if (rfWorkMode == DutWorkMode.Idle)
            {
                QSPRConsole_writeLogAndErrorConsole("You need select only Tx/Rx not Idle!!!");
                debugFunctions(DebugCode.ErrorFail);
                return false;
            }
            try
            {
                double measDwell = 80;    //  80 us dwell time
                // Samples: one per antenna plus four more.
                uint numberPoints = (uint)(antennaStop - antennaStart + 2 + 1 + 1);
                wigigBusinessLogic.RF_SetSectorGain(DUTProperties.rfId, rfWorkMode.ToString(), antennaBoresight, gainIndex);
                Thread.Sleep(200);
                double measRatePeg;
                WIGIGTestBox.Set_IntervalMeasureToGetTrigger(numberPoints, measDwell, out measRatePeg);
                wigigBusinessLogic.RF_SetSectorGain(DUTProperties.rfId, rfWorkMode.ToString(), DUTProperties.rfSector, 0);
                Thread.Sleep(200);
                WIGIGTestBox.Set_IntervalMeasure(numberPoints, measDwell, measRatePeg);
                string responseDUT;
                // The tester must already be collecting when the DUT starts its sweep.
                chipCommand.sendWMI_UTCommand("a", "hw_sysapi_antenna_integrity",
                    string.Join(",", DUTProperties.rfId, measDwell + 1, gainIndex, antennaStart, antennaStop, antennaBoresight), out responseDUT);
                Thread.Sleep(500);
                double[] buff_power = WIGIGTestBox.Get_IntervalMeasure();
                WIGIGTestBox.manualSendCommand("QCOM:WIGig:SENSe:CW:INT:MEAS:OFF " + WiGigTesterProp.SourcePort);
                double[,] arrayAntenna = rfWorkMode == DutWorkMode.TX ? TxArrayAntenna : RxArrayAntenna;
                DataToLog += string.Format("{0}{1}_Antenna_Power\r\nChannel:{2}\r\nAnt\tPower\r\n", forCalib ? "Calib_" : "", rfWorkMode, DUTProperties.channel);
                int j = 8;
                for (int i = antennaStart; i <= antennaStop; i++, j += 3)
                {
                    antennaPower[i - antennaStart] = Math.Round(buff_power[j + 2], 2);
                    arrayAntenna[i, 0] = i;
                    arrayAntenna[i, 1] = antennaPower[i - antennaStart];
                    DataToLog += string.Format("{0}\t{1}\r\n", i, antennaPower[i - antennaStart]);
                }
                noiseLevel = Math.Round(buff_power[j + 2], 2);
            }
            catch (Exception ex)
            {
                QSPRConsole_writeLogAndErrorConsole(ex.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        public override bool Demo_Test()
        {
            return NotAvailable();
        }

        /// <summary>
        /// For each antenna of arrayAntenna (its sector) at the gain index of arrayGainIndex and
        /// the input power of inputPower (the same index), the current of the power supply's
        /// channel: a line of LogFile ("Antenna,GainIndex,InputPower,Current[mA]").
        /// </summary>
        public override bool TestAntennaVsCurrent(int psChannel, double[] inputPower, double toneFreq, int[] arrayAntenna, int[] arrayGainIndex, DutWorkMode rfWorkMode, string LogFile)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            try
            {
                var lines = new System.Collections.Generic.List<string> { "Antenna,GainIndex,InputPower,Current[mA]" };
                for (int i = 0; i < arrayAntenna.Length; i++)
                {
                    wigigBusinessLogic.RF_SetSectorGain(DUTProperties.rfId, rfWorkMode.ToString(), arrayAntenna[i], arrayGainIndex[i]);
                    if (WiGigTesterProp.SourceType != SenseSourceType.DUT)
                        WIGIGTestBox.VsgSetFreqLevel(WiGigTesterProp.SourceFreq + toneFreq, inputPower[i]);
                    double[] current, voltage, power;
                    if (!CommonTesting.powerSupplyMeasurement(new[] { psChannel }, out current, out voltage, out power))
                        throw new Exception("The power supply was not measured");
                    lines.Add(string.Join(",", arrayAntenna[i], arrayGainIndex[i], inputPower[i], current[0]));
                }
                System.IO.File.WriteAllLines(LogFile, lines);
            }
            catch (Exception ex)
            {
                QSPRConsole_writeLogAndErrorConsole(ex.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        public override bool func1_Sparrow(string resourceId, out string result)
        {
            result = default;
            return NotAvailable();
        }

        public override bool func2_Talyn(string resourceId, out string result)
        {
            result = default;
            return NotAvailable();
        }

        public override bool func3_Both(string resourceId, out string result)
        {
            result = default;
            return NotAvailable();
        }
    }

    /// <summary>
    /// Talyn RF chip routine: the set-up and antenna steps it shares with Sparrow.
    /// </summary>
    internal class RF_DUT_Testing_Talyn : RF_DUT_Testing_Sparrow
    {
    }
}
