using System;
using System.Linq;
using System.Runtime.CompilerServices;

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

        /// <summary>
        /// The log line names the step it is logged for (the console prefixes the running step's
        /// name, which no keepNameFunction has set for this step).
        /// </summary>
        protected bool NotAvailable([CallerMemberName] string step = "")
        {
            GetRunTestName = step;
            QSPRConsole_writeLogAndErrorConsole(string.Format("{0} is not available for {1}", step, GetType().Name));
            return false;
        }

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
        /// DUTProperties tables of that range become the current ones).
        /// </summary>
        public void UpdateEdgeAndDist(bool isTx, rangeTemperature range)
        {
            string suffix = range.ToString().Substring(range.ToString().IndexOf('_'));
            string mode = isTx ? "Tx" : "Rx";
            int[] edge = (int[])typeof(DutProperties).GetProperty("rf" + mode + "Edge_iref" + suffix).GetValue(DUTProperties);
            int[] dist = (int[])typeof(DutProperties).GetProperty("rf" + mode + "Dist_iref" + suffix).GetValue(DUTProperties);
            if (edge == null || dist == null)
                throw new Exception(string.Format("No {0} edge/dist values for {1}", mode, range));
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

        public override bool UpdateGlobalsVar()
        {
            return NotAvailable();
        }

        public override bool Read_RF_WL_Parameters(out string PTE_Magic_number, out int VERSION_ID, out int Silicon_ID, out int Wafer_ID, out string Lot_ID, out int X_location, out int Y_location, out int FAB, out int Bump_house, out int Test_House, out int Test_Program_ID, out int OTP_Struct_Version_WL, out int _1p05v_Measurement_Code, out int _0p95vMeasurement, out int _1vMeasurement_Code, out int CPR, out int _30deg_Temperature_Sensor_Code, out int dig_thermal_ptrim, out int dig_bgap_res_tune, out int dig_abs_res_tune)
        {
            PTE_Magic_number = default;
            VERSION_ID = default;
            Silicon_ID = default;
            Wafer_ID = default;
            Lot_ID = default;
            X_location = default;
            Y_location = default;
            FAB = default;
            Bump_house = default;
            Test_House = default;
            Test_Program_ID = default;
            OTP_Struct_Version_WL = default;
            _1p05v_Measurement_Code = default;
            _0p95vMeasurement = default;
            _1vMeasurement_Code = default;
            CPR = default;
            _30deg_Temperature_Sensor_Code = default;
            dig_thermal_ptrim = default;
            dig_bgap_res_tune = default;
            dig_abs_res_tune = default;
            return NotAvailable();
        }

        public override bool RF_ATS_Header_Parameters(out string ATS_Ver, out int OTP_Struct_Ver, out int ATS_Doc_Ver, out int ATS_PCF_Ver, out string elberiaVersion, out string qsprVersion, out string testDLLVersion, out string wigigDLLVersion, out string FlowsDLLVersion)
        {
            ATS_Ver = default;
            OTP_Struct_Ver = default;
            ATS_Doc_Ver = default;
            ATS_PCF_Ver = default;
            elberiaVersion = default;
            qsprVersion = default;
            testDLLVersion = default;
            wigigDLLVersion = default;
            FlowsDLLVersion = default;
            return NotAvailable();
        }

        public override bool Write_RF_OTP_Values(int rfID, YesNoOption BurnValues, YesNoOption ValidateBurn, YesNoOption ClearDictionary, out int PassTest)
        {
            PassTest = default;
            return NotAvailable();
        }

        public override bool Fast_Antennas_connectivity(double inputPower, double toneFreq, int antennaStart, int antennaStop, int antennaBoresight, int gainIndex, float[] antennasNotUses, DutWorkMode rfWorkMode, out double[] antennaPower, out double noiseLevel)
        {
            antennaPower = default;
            noiseLevel = default;
            return NotAvailable();
        }

        public override bool Antennas_connectivity(double inputPower, double toneFreq, int numAntenna, int gainIndex, DutWorkMode rfWorkMode, out double antennaPower, out double measFreq)
        {
            antennaPower = default;
            measFreq = default;
            return NotAvailable();
        }

        public override bool BuildBestSector(double inputPower, double toneFreq, int rfGainIndex, int sector, int numberOfChains, int edgeTbl, int dtypeTbl, float[] antennasNotUses, DutWorkMode rfWorkMode, out string RFmode, out string AntennaSector, out string EdgeVectors, out string PhaseVectors, out string DistVectors, out string x8Vectors, out string x16Vectors, out double StartPower, out double EndPower, out double RfTj)
        {
            RFmode = default;
            AntennaSector = default;
            EdgeVectors = default;
            PhaseVectors = default;
            DistVectors = default;
            x8Vectors = default;
            x16Vectors = default;
            StartPower = default;
            EndPower = default;
            RfTj = default;
            return NotAvailable();
        }

        public override bool BuildBestSectorFromPCF(int channel, int sector, int gainIndex, DutWorkMode rfWorkMode)
        {
            return NotAvailable();
        }

        public override bool BuildBestSectorWithVectors(int sector, int rfGainIndex, int[] edgeChainsVector, int[] phaseChainsVector, int[] distChains, int[] x8ChainsVector, int[] x16ChainsVector, DutWorkMode rfWorkMode)
        {
            return NotAvailable();
        }

        public override bool FixLimitsFromGlobalVar(uint No_Antenna, DutWorkMode rfWorkMode)
        {
            return NotAvailable();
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

        public override bool Tx_Measure_Antennas_Power_For_Sector(double inputPower, double toneFreq, int numLoopAntennaRun, int antennaStart, int antennaStop, int antennaBoresight, int gainIndex, float[] antennasNotUses, DutWorkMode rfWorkMode, out double[] antennaPower, out double noiseLevel)
        {
            antennaPower = default;
            noiseLevel = default;
            return NotAvailable();
        }

        public override bool Tx_Sector_EVM_Measurement(double inputPower, uint mcs, out double evm, out double EIRP_EVM_TxPower, out uint gainIndex)
        {
            evm = default;
            EIRP_EVM_TxPower = default;
            gainIndex = default;
            return NotAvailable();
        }

        public override bool Tx_Sector_EIRP_High_Temperature(double inputPower, double toneFreq, int gainIndex, double inputPowerForPsat, double highTempExpectedPin, double Tj_Max, double EIRP_Degradation, double rappModel, out double Tj, out double Tx_Sector_EIRP_Room_Temperature, out double Tx_Sector_EIRP_High_Temperature, out double PoutvsPin)
        {
            Tj = default;
            Tx_Sector_EIRP_Room_Temperature = default;
            Tx_Sector_EIRP_High_Temperature = default;
            PoutvsPin = default;
            return NotAvailable();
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

        public override bool Rx_Measure_antenna_Gain_Power(double inputPower, double toneFreq, int antennaTest, out double antennaChainGain, out double antennaChainPower, out double measFreq)
        {
            antennaChainGain = default;
            antennaChainPower = default;
            measFreq = default;
            return NotAvailable();
        }

        public override bool Rx_Antennas_Connectivity_Gain_Power(double inputPower, double toneFreq, int firstAntenna, int lastAantenna, int gainSector, float[] antennasNotUses, out double[] antennaChainGain, out double[] antennaChainPower, out double[] measFreq)
        {
            antennaChainGain = default;
            antennaChainPower = default;
            measFreq = default;
            return NotAvailable();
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

        public override bool Rx_Sector_EVM_Measurement(double inputPower, uint mcs, out double Rx_EVM, out double Rx_Gain, out uint gainIndex)
        {
            Rx_EVM = default;
            Rx_Gain = default;
            gainIndex = default;
            return NotAvailable();
        }

        public override bool Rx_Gain_Sector_Steps(double inputPower, double toneFreq, out double[] Rx_GainSectorStep)
        {
            Rx_GainSectorStep = default;
            return NotAvailable();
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

        public override bool updateWriteSectorOneAntenna(int edgeTbl, int dtypeTbl, int No_Antenna, string rfMode)
        {
            return NotAvailable();
        }

        public override bool writeSectorWithParameters(DutWorkMode rfWorkMode, double[,] arrayAntenna, int numberOfChains, int etypeNumIndex, int dtypeNumIndex, int swch_rf_if, out string AntennaSector, out int[] ArrayEdgeVectors, out int[] ArrayPhaseVectors, out int[] ArrayDistVectors, out int[] Arrayx8Vectors, out int[] Arrayx16Vectors)
        {
            AntennaSector = default;
            ArrayEdgeVectors = default;
            ArrayPhaseVectors = default;
            ArrayDistVectors = default;
            Arrayx8Vectors = default;
            Arrayx16Vectors = default;
            return NotAvailable();
        }

        public override bool Measure_Fast_Antennas_Power(bool forCalib, int antennaStart, int antennaStop, int antennaBoresight, int gainIndex, DutWorkMode rfWorkMode, out double[] antennaPower, out double noiseLevel, ref string DataToLog)
        {
            antennaPower = default;
            noiseLevel = default;
            return NotAvailable();
        }

        public override bool Demo_Test()
        {
            return NotAvailable();
        }

        public override bool TestAntennaVsCurrent(int psChannel, double[] inputPower, double toneFreq, int[] arrayAntenna, int[] arrayGainIndex, DutWorkMode rfWorkMode, string LogFile)
        {
            return NotAvailable();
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
