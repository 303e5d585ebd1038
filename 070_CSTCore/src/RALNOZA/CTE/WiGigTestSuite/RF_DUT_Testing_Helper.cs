/*
 * Routes WiGig RF test steps to a chip-specific implementation that is chosen at run time.
 * UpdateTypeRF picks the Sparrow or Talyn implementation from a chip name and stores it in a
 * static field that every instance of the helper shares. Every method other than
 * RF_InitializeSetup and UpdateTypeRF passes its arguments and out/ref parameters to that object
 * and returns its result. RF_InitializeSetup resets the antenna result tables and gain
 * classifications before a run. UpdateTypeRF must succeed before any forwarding method is called,
 * because the field starts out null.
 */
using System;
using RALNOZA.QRCT.Technologies.WiGig;
using RALNOZA.TILib;

namespace RALNOZA.CTE.WiGigTestSuite
{
    /// <summary>
    /// The antenna tables, logging and debug-timing members used below are not declared in this
    /// class, so they come from WiGig_Common_Helper.
    /// </summary>
    public class RF_DUT_Testing_Helper : WiGig_Common_Helper
    {
        /// <summary>
        /// Each helper instance constructs its own copies of these three collaborators when the
        /// helper is constructed. None of the methods below reads them.
        /// </summary>
        public WiGig_Common_Testing CommonTesting = new WiGig_Common_Testing();
        public WiGigBusinessLogic wigigBusinessLogic = new WiGigBusinessLogic();
        public Instrument_Helper instrumnetHelper = new Instrument_Helper();

        /// <summary>
        /// Because this field is static, the implementation chosen by UpdateTypeRF is shared by all
        /// helper instances and stays active until the next successful UpdateTypeRF call. Until
        /// that first call it is null, so any forwarding method called before then throws
        /// NullReferenceException.
        /// </summary>
        private static RF_DUT_TestingBase rfTesting;
        /// <summary>
        /// This public switch is true at construction, and each RF_InitializeSetup call sets it
        /// back to true whatever its value was after a previous run.
        /// </summary>
        public bool FlagRunWiGigPreset = true;

        /// <summary>
        /// This public switch starts false, and no method in this class changes it.
        /// </summary>
        public bool FlagSetChannelPowerOBT = false;

      

        /// <summary>
        /// Resets per-run state and reports the outcome as a bool instead of throwing. Any
        /// exception is logged, marked with DebugCode.CatchFail and returned as false.
        /// </summary>
        public bool RF_InitializeSetup()
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime); // setup debug in 1, to count the time of this function only
            try
            {
               
                 FlagRunWiGigPreset = true;

                // Both tables are walked with the row count of TxArrayAntenna, so RxArrayAntenna
                // needs at least as many rows and at least three columns. A smaller Rx table
                // raises an index exception, and the catch below turns that into a false return.
                // With a 32-row table, all 32 rows of both tables end up as -999, -999, -999.
                for (int i = 0; i < TxArrayAntenna.GetLength(0); i++)//Clean Tx and Rx vectors
                {
                    TxArrayAntenna[i, 0] = -999;
                    TxArrayAntenna[i, 1] = -999;
                    TxArrayAntenna[i, 2] = -999;
                    RxArrayAntenna[i, 0] = -999;
                    RxArrayAntenna[i, 1] = -999;
                    RxArrayAntenna[i, 2] = -999;
                }



                // New five-element arrays filled with -1 replace the old classification arrays
                // instead of being overwritten in place. Any reference to the old arrays taken
                // earlier still sees the previous results.
                DUTProperties.rfTxGainClassified = new int[] { -1, -1, -1, -1, -1 };
                DUTProperties.rfRxG1Classified = new int[] { -1, -1, -1, -1, -1 };
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; the stack trace and exception type are
                // dropped.
                QSPRConsole_writeLogAndErrorConsole( ex.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            // This step is reached only when the try block completes, so a failed setup returns
            // before the timing step.
            debugFunctions(DebugCode.GetTestTime); //count the time of this function only
            return true;
        }


        /// <summary>
        /// Selects the chip implementation that all the forwarding methods use. When name keeps its
        /// "Null" default, the enum text of dutType is used instead. The sentinel check is
        /// case-sensitive, so a name of "null" is not replaced: it becomes "NULL", matches no case
        /// and returns false. A null name also skips the replacement and throws at ToUpper.
        /// </summary>
        public bool UpdateTypeRF(DutTypeTesting dutType, string name = "Null")
        {
            // if the name was="null" then we setup the name in the function below 
            //This function allows easy modification if need to add new chip in the future
            name = (name == "Null") ? dutType.ToString() : name;
            // The match ignores case. For example, dutType Talyn with the default name gives
            // "Talyn", then "TALYN", which selects the Talyn implementation. A name of "tln-a1"
            // selects the same implementation.
            switch (name.ToUpper())
            {
                case "SPARROW":
                case "SPR-R":
                    // Each match builds a new implementation object. Because the field is static,
                    // the new object replaces the old one for every helper instance.
                    rfTesting = new RF_DUT_Testing_Sparrow();
                    // The stored chip name is normalized, so both SPARROW and SPR-R record
                    // "SPR-R".
                    DUTProperties.nameRfChip = "SPR-R";
                    return true;
                case "TALYN":
                case "TLN-A1":
                case "TLN-A2":
                    rfTesting = new RF_DUT_Testing_Talyn();
                    // TALYN, TLN-A1 and TLN-A2 all record "TLN-A2", so the chip revision passed in
                    // is not kept.
                    DUTProperties.nameRfChip = "TLN-A2";
                    return true;
            }
            // An unrecognized name changes neither rfTesting nor nameRfChip, so any implementation
            // chosen earlier stays active.
            return false;
        }

        /// <summary>
        /// From here on, methods pass every argument and out/ref parameter through unchanged. The
        /// meaning of the outputs and of the bool result is defined by the implementation that
        /// UpdateTypeRF selected. The helper adds no checking, logging or timing of its own.
        /// </summary>
        public bool RF_DUT_Initialize(int channel, double toneFreq, int rfID, int sector, int sectorGain, DutWorkMode rfWorkMode)
        {
            return rfTesting.RF_DUT_Initialize(channel, toneFreq, rfID, sector, sectorGain, rfWorkMode);
        }


        /// <summary>
        /// Which globals get refreshed, and from what source, is decided by the selected
        /// implementation.
        /// </summary>
        public bool UpdateGlobalsVar()
        {
            return rfTesting.UpdateGlobalsVar();
        }

        /// <summary>
        /// All twenty wafer-level values are filled by the implementation, and the helper returns
        /// its bool as is.
        /// </summary>
        public bool Read_RF_WL_Parameters(out string PTE_Magic_number, out int VERSION_ID, out int Silicon_ID, out int Wafer_ID, out string Lot_ID, out int X_location, out int Y_location, out int FAB, out int Bump_house, out int Test_House, out int Test_Program_ID, out int OTP_Struct_Version_WL, out int _1p05v_Measurement_Code, out int _0p95vMeasurement, out int _1vMeasurement_Code, out int CPR, out int _30deg_Temperature_Sensor_Code, out int dig_thermal_ptrim, out int dig_bgap_res_tune, out int dig_abs_res_tune)
        {
            return rfTesting.Read_RF_WL_Parameters(out PTE_Magic_number, out VERSION_ID, out Silicon_ID, out Wafer_ID, out Lot_ID, out X_location, out Y_location, out FAB, out Bump_house, out Test_House, out Test_Program_ID, out OTP_Struct_Version_WL, out _1p05v_Measurement_Code, out _0p95vMeasurement, out _1vMeasurement_Code, out CPR, out _30deg_Temperature_Sensor_Code, out dig_thermal_ptrim, out dig_bgap_res_tune, out dig_abs_res_tune);
        }

        //Allows to read the ATS_DLL_Ver, OTP_Structure_Version, ATS Doc Ver and PCF Ver
        public bool RF_ATS_Header_Parameters(out string ATS_Ver, out int OTP_Struct_Ver, out int ATS_Doc_Ver, out int ATS_PCF_Ver, out string elberiaVersion, out string qsprVersion, out string testDLLVersion, out string wigigDLLVersion, out string FlowsDLLVersion)
        {
            return rfTesting.RF_ATS_Header_Parameters(out ATS_Ver, out OTP_Struct_Ver, out ATS_Doc_Ver, out ATS_PCF_Ver, out elberiaVersion, out qsprVersion, out testDLLVersion, out wigigDLLVersion, out FlowsDLLVersion);
        }
        
        //build or burn OTP
        public bool Write_RF_OTP_Values(int rfID, YesNoOption BurnValues, YesNoOption ValidateBurn, YesNoOption ClearDictionary, out int PassTest)
        {
            // The three YesNoOption switches reach the implementation exactly as given, and only
            // the implementation sets PassTest.
            return rfTesting.Write_RF_OTP_Values(rfID, BurnValues, ValidateBurn, ClearDictionary, out PassTest);
        }

        public bool BuildBestSector(double inputPower, double toneFreq, int rfGainIndex, int sector, int numberOfChains, int edgeTbl, int dtypeTbl, float[] antennasNotUses, DutWorkMode rfWorkMode, out string RFmode, out string AntennaSector, out string EdgeVectors, out string PhaseVectors, out string DistVectors, out string x8Vectors, out string x16Vectors, out double StartPower, out double EndPower, out double RfTj)
        {
            // The seven vector strings and the power and Tj outputs are produced by the
            // implementation. antennasNotUses is passed as the caller's own array, not a copy.
            return rfTesting.BuildBestSector(inputPower, toneFreq, rfGainIndex, sector, numberOfChains, edgeTbl, dtypeTbl, antennasNotUses, rfWorkMode, out RFmode, out AntennaSector, out EdgeVectors, out PhaseVectors, out DistVectors, out x8Vectors, out x16Vectors, out StartPower, out EndPower, out RfTj);
        }

        public bool BuildBestSectorFromPCF(int channel, int sector, int gainIndex, DutWorkMode rfWorkMode)
        {
            return rfTesting.BuildBestSectorFromPCF(channel, sector, gainIndex, rfWorkMode);
        }

        /// <summary>
        /// The five chain-vector arrays go to the implementation as the caller's own array
        /// references, so any change it makes to them is visible to the caller.
        /// </summary>
        public bool BuildBestSectorWithVectors(int sector, int rfGainIndex, int[] edgeChainsVector, int[] phaseChainsVector, int[] distChainsVector, int[] x8ChainsVector, int[] x16ChainsVector, DutWorkMode rfWorkMode)
        {
            return rfTesting.BuildBestSectorWithVectors(sector, rfGainIndex, edgeChainsVector, phaseChainsVector, distChainsVector, x8ChainsVector, x16ChainsVector, rfWorkMode);
        }

        public bool FixLimitsFromGlobalVar(uint No_Antenna, DutWorkMode rfWorkMode)
        {
            return rfTesting.FixLimitsFromGlobalVar(No_Antenna, rfWorkMode);
        }


        public bool DUT_Sector_Classification_EVM_Pout(float[] channels, float[] inputPowerMeas, float[] dPoutInputPower, double dPoutTarget, double dPoutTargetError, uint mcs, int tssiAntennaIndex, int gainIndex, int offsetgainIndex, out string Special_Iteration, out double[] dPoutMeasure, out int[] atsTxLineupClassification, out double[] PinEVM, out double[] EVM, out double[] EIRP, out double[] LoLeakage, out double[] DC_Offset, out double[] TSSI_DG1, out double[] TSSI_DG2, out double[] TSSI_DG3, out double[] TSSI_DG4, out double[] TSSI_DG5, out double[] TSSI_DG6, out int[] TSSI_MCS12_range1, out int[] TSSI_MCS12_range2, out int[] TSSI_MCS12_range3, out int[] TSSI_Iref, out double[] Tj, out int[] Tj_Code)
        {
           // Every one of the many out arrays is assigned by the implementation, and the helper
           // returns its bool unchanged.
           return rfTesting.DUT_Sector_Classification_EVM_Pout(channels, inputPowerMeas, dPoutInputPower, dPoutTarget, dPoutTargetError, mcs, tssiAntennaIndex, gainIndex, offsetgainIndex, out Special_Iteration, out dPoutMeasure, out atsTxLineupClassification, out PinEVM, out EVM, out EIRP, out LoLeakage, out DC_Offset, out TSSI_DG1, out TSSI_DG2, out TSSI_DG3, out TSSI_DG4, out TSSI_DG5, out TSSI_DG6, out TSSI_MCS12_range1, out TSSI_MCS12_range2, out TSSI_MCS12_range3, out TSSI_Iref, out Tj, out Tj_Code);
        }

        public bool Fast_Antennas_connectivity(double inputPower, double toneFreq, int antennaStart, int antennaStop, int antennaBoresight, int gainIndex, float[] antennasNotUses, DutWorkMode rfWorkMode, out double[] antennaPower, out double noiseLevel)
        {
            return rfTesting.Fast_Antennas_connectivity(inputPower, toneFreq, antennaStart, antennaStop, antennaBoresight, gainIndex, antennasNotUses, rfWorkMode, out antennaPower, out noiseLevel);
        }

        public bool Antennas_connectivity(double inputPower, double toneFreq, int numAntenna, int gainIndex, DutWorkMode rfWorkMode, out double antennaPower, out double measFreq)
        {
            return rfTesting.Antennas_connectivity(inputPower, toneFreq, numAntenna, gainIndex, rfWorkMode, out antennaPower, out measFreq);
        }


        public bool Tx_Measure_Sector_EIRP(float[] inputPower, uint mcs, int gainIndex, double dPoutTarget, double inputPowerMeasEVM, out double dPoutMeasure, out int gainLineup, out double Tx_Sector_EIRP, out double evm, out double Tj, out int Tj_Code)
        {
            return rfTesting.Tx_Measure_Sector_EIRP(inputPower, mcs, gainIndex, dPoutTarget, inputPowerMeasEVM, out dPoutMeasure, out gainLineup, out Tx_Sector_EIRP, out evm, out Tj, out Tj_Code);
        }

        public bool Tx_Measure_Antennas_Power_For_Sector(double inputPower, double toneFreq, int numLoopAntennaRun, int antennaStart, int antennaStop, int antennaBoresight, int gainIndex, float[] antennasNotUses, DutWorkMode rfWorkMode, out double[] antennaPower, out double noiseLevel)
        {
            return rfTesting.Tx_Measure_Antennas_Power_For_Sector(inputPower, toneFreq, numLoopAntennaRun, antennaStart, antennaStop, antennaBoresight, gainIndex, antennasNotUses, rfWorkMode, out antennaPower, out noiseLevel);
        }


        public bool Tx_Sector_EVM_Measurement(double inputPower, uint mcs, out double evm, out double EIRP_EVM_TxPower, out uint gainIndex)
        {
            return rfTesting.Tx_Sector_EVM_Measurement(inputPower, mcs, out evm, out EIRP_EVM_TxPower, out gainIndex);
        }

        public bool Tx_Sector_Power_EVM_Measurement(double inputPower, uint mcs, out double evm, out double EIRP_EVM_TxPower, out uint gainIndex)
        {
            return rfTesting.Tx_Sector_Power_EVM_Measurement(inputPower, mcs, out evm, out EIRP_EVM_TxPower, out gainIndex);
        }

        public bool Tx_Sector_EIRP_High_Temperature(double inputPower, double toneFreq, int gainIndex, double inputPowerForPsat, double highTempExpectedPin, double Tj_Max, double EIRP_Degradation, double rappModel, out double Tj, out double Tx_Sector_EIRP_Room_Temperature, out double Tx_Sector_EIRP_High_Temperature, out double PoutvsPin)
        {
            return rfTesting.Tx_Sector_EIRP_High_Temperature(inputPower, toneFreq, gainIndex, inputPowerForPsat, highTempExpectedPin, Tj_Max, EIRP_Degradation, rappModel, out Tj, out Tx_Sector_EIRP_Room_Temperature, out Tx_Sector_EIRP_High_Temperature, out PoutvsPin);
        }

        public bool Rx_G1_Single_Chain_EVM_Measurement(float[] channels, double evmInputPower, uint mcs, int antennaIndex, int G1GainIndexStart, double nominalNoiseGain, double lineupRes, double gainDeltaTH, out string Special_Iteration, out int[] RxG1Classification, out double[] EVM, out double[] NoiseGain, out double[] Tj, out int[] Tj_Code)
        {
            // The channel list and the G1 search settings are forwarded as given. The
            // classification, EVM, noise and temperature arrays come back from the implementation.
            return rfTesting.Rx_G1_Single_Chain_EVM_Measurement( channels,  evmInputPower,  mcs,  antennaIndex,  G1GainIndexStart,  nominalNoiseGain,  lineupRes,  gainDeltaTH, out Special_Iteration, out  RxG1Classification, out  EVM, out  NoiseGain, out  Tj, out  Tj_Code);
        }

        public bool Rx_Measure_antenna_Noise_Temperature(int antennaNoiseTest, int offsetGainIndex, out int RxG0Lineup, out double NoiseGain, out double Tj, out int Tj_Code)
        {
            return rfTesting.Rx_Measure_antenna_Noise_Temperature(antennaNoiseTest, offsetGainIndex, out RxG0Lineup, out NoiseGain, out Tj, out Tj_Code);
        }


        public bool Rx_Measure_antenna_Gain_Power(double inputPower, double toneFreq, int antennaTest, out double antennaChainGain, out double antennaChainPower, out double measFreq)
        {
            return rfTesting.Rx_Measure_antenna_Gain_Power(inputPower, toneFreq, antennaTest, out antennaChainGain, out antennaChainPower, out measFreq);
        }

        public bool Rx_Antennas_Connectivity_Gain_Power(double inputPower, double toneFreq, int firstAntenna, int lastAantenna, int gainSector, float[] antennasNotUses, out double[] antennaChainGain, out double[] antennaChainPower, out double[] measFreq)
        {
            return rfTesting.Rx_Antennas_Connectivity_Gain_Power(inputPower, toneFreq, firstAntenna, lastAantenna, gainSector, antennasNotUses, out antennaChainGain, out antennaChainPower, out measFreq);
        }


        public bool Rx_G0_Lineup_Search(float[] channels, int RxG0Lineup, int RxSector, out string Special_Iteration, out int[] RxG0NoiseLinup, out double[] Noise, out double[] Tj, out int[] Tj_Code)
        {
            // RxG0Lineup is an input here. The per-channel lineup results come back separately in
            // RxG0NoiseLinup.
            return rfTesting.Rx_G0_Lineup_Search(channels, RxG0Lineup, RxSector, out Special_Iteration, out RxG0NoiseLinup, out Noise, out Tj, out Tj_Code);
        }

        public bool Rx_G0_EVM_Pout_Measurement(float[] channels, float inputPower, uint mcs, int RxG0Lineup, int RxSector, out string Special_Iteration, out double[] EVM, out double[] Pout)
        {
            return rfTesting.Rx_G0_EVM_Pout_Measurement(channels, inputPower, mcs, RxG0Lineup, RxSector, out Special_Iteration, out EVM, out Pout);
        }

        public bool Rx_Measure_Antennas_Gain_Power_For_Sector(int channel, double InputPowerAntGain, double toneFreq, int antennaIndex, int G0GainIndexStart, double minNoiseTarget, double maxNoiseTarget, double lineupRes, int numLoopAntennaRun, int antennaStart, int antennaStop, int antennaBoresight, float[] antennasNotUses, out double RxG0NoisePower, out int RxG0Lineup, out double[] antennaChainGain, out double[] antennaChainPower, out double Tj, out int Tj_Code)
        {
            return rfTesting.Rx_Measure_Antennas_Gain_Power_For_Sector(channel, InputPowerAntGain, toneFreq, antennaIndex, G0GainIndexStart, minNoiseTarget, maxNoiseTarget, lineupRes, numLoopAntennaRun, antennaStart, antennaStop, antennaBoresight, antennasNotUses, out RxG0NoisePower, out RxG0Lineup, out antennaChainGain, out antennaChainPower, out Tj, out Tj_Code);
        }

        public bool Rx_Sector_EVM_Measurement(double inputPower, uint mcs, out double Rx_EVM, out double Rx_Gain, out uint gainIndex)
        {
            return rfTesting.Rx_Sector_EVM_Measurement(inputPower, mcs, out Rx_EVM, out Rx_Gain, out gainIndex);
        }

        public bool Rx_Gain_Sector_Steps(double inputPower, double toneFreq, out double[] Rx_GainSectorStep)
        {
            return rfTesting.Rx_Gain_Sector_Steps(inputPower, toneFreq, out Rx_GainSectorStep);
        }

        public bool RF_TSSI_Check_Loopback(uint rfID, uint antennaBitVectorTest, uint channel, uint toneFreqMhz, uint voutWithoutSignalTH, uint voutWithSignalTH, out uint antennaBitVectorFail, out string vectorVoutWithoutSignal, out string vectorVoutWithSignal)
        {
            // The antenna selection and the failing antennas travel as uint bit vectors, and the
            // voltage readings come back as strings built by the implementation.
            return rfTesting.RF_TSSI_Check_Loopback(rfID, antennaBitVectorTest, channel, toneFreqMhz, voutWithoutSignalTH, voutWithSignalTH, out antennaBitVectorFail, out vectorVoutWithoutSignal, out vectorVoutWithSignal);
        }

        public bool Tx_System(int[] Channels, int[] sectors, uint[] Bb_Lineup, uint[] mcs, string LogFile, out int[] Channel, out int[] Sector, out int[] BbLineup, out uint[] MCS, out double[] TxPower, out double[] EVM, out double[] SNR, out double[] DataRate, out double[] Tj, out int[] Tj_Code)
        {
            // The implementation receives the LogFile path unchanged. The out arrays echo the
            // channel, sector, lineup and MCS that were tested, alongside the measurements.
            return rfTesting.Tx_System(Channels, sectors, Bb_Lineup, mcs, LogFile, out Channel, out Sector, out BbLineup, out MCS, out TxPower, out EVM, out SNR, out DataRate, out Tj, out Tj_Code);
        }

        public bool Rx_System(int[] Channels, int[] sectors, double[] inputPower, uint[] mcs, uint numPackets, string LogFile, out int[] Channel, out int[] Sector, out double[] Pin, out uint[] MCS, out uint NumberPackets, out double[] RxPower, out string[] G0_G1, out double[] EVM_data, out double[] EVM_header, out double[] EVM_corner, out double[] DER, out double[] HER, out double[] PER, out double[] Tj, out int[] Tj_Code)
        {
            // numPackets is forwarded as given, and the packet count used comes back through
            // NumberPackets.
            return rfTesting.Rx_System(Channels, sectors, inputPower, mcs, numPackets, LogFile, out Channel, out Sector, out Pin, out MCS, out NumberPackets, out RxPower, out G0_G1, out EVM_data, out EVM_header, out EVM_corner, out DER, out HER, out PER, out Tj, out Tj_Code);
        }

        public bool Sparrow_2RF_Calibration(float[] Channels, int RFid_Master, int RFid_Slave, InstrumentType InstType, out int[] Channel, out int[] BestSector, out int[] BestPhase, out double[] RF_Slave_Power, out double[] RF_Master_Power, out double[] RF_Combine_Power, out double[] TjMaster, out double[] TjSlave)
        {
            // This call is forwarded to whichever implementation is active; the helper does not
            // check the selected chip type first.
            return rfTesting.Sparrow_2RF_Calibration(Channels, RFid_Master, RFid_Slave, InstType, out Channel, out BestSector, out BestPhase, out RF_Slave_Power, out RF_Master_Power, out RF_Combine_Power, out TjMaster, out TjSlave);
        }

        public bool BeamSplitCalibFlag(int Rfid, out int RfID)
        {
            // Rfid is the input and RfID the output; the two names differ only in letter case.
            return rfTesting.BeamSplitCalibFlag(Rfid, out RfID);
        }

        public bool Demo_Test()
        {
            return rfTesting.Demo_Test();
        }

        public bool Measure_Fast_Antennas_Power(bool forCalib, int antennaStart, int antennaStop, int antennaBoresight, int gainIndex, DutWorkMode rfWorkMode, out double[] antennaPower, out double noiseLevel, ref string DataToLog)
        {
            // DataToLog is passed by ref, so the caller's string variable holds whatever text the
            // implementation leaves in it.
            return rfTesting.Measure_Fast_Antennas_Power(forCalib, antennaStart, antennaStop, antennaBoresight, gainIndex, rfWorkMode, out antennaPower, out noiseLevel, ref DataToLog);
        }

        public bool TestAntennaVsCurrent(int psChannel, double[] inputPower, double toneFreq, int[] arrayAntenna, int[] arrayGainIndex, DutWorkMode rfWorkMode, string LogFile)
        {
            return rfTesting.TestAntennaVsCurrent(psChannel, inputPower, toneFreq, arrayAntenna, arrayGainIndex, rfWorkMode, LogFile);
        }

        public bool RemoveAntennasResultFromArray(float[] antennasNotUses, ref double[,] arrayAntenna)
        {
            // The three overloads are resolved by parameter list. Because the arrays are passed by
            // ref, the implementation can replace the caller's array variables outright, not just
            // change their contents.
            return rfTesting.RemoveAntennasResultFromArray(antennasNotUses, ref arrayAntenna);
        }

        public bool RemoveAntennasResultFromArray(float[] antennasNotUses, ref double[] antennaPower, ref double[,] arrayAntenna, bool isRx)
        {
            // isRx is forwarded so the implementation can tell which direction's results it is
            // filtering.
            return rfTesting.RemoveAntennasResultFromArray(antennasNotUses, ref antennaPower, ref arrayAntenna, isRx);
        }

        public bool RemoveAntennasResultFromArray(float[] antennasNotUses, ref double[] arrayAntenna)
        {
            return rfTesting.RemoveAntennasResultFromArray(antennasNotUses, ref arrayAntenna);
        }


        /// <summary>
        /// The preset text in Result is passed as the input of func1_Sparrow, and Result is then
        /// replaced by the text the call returns. resourceId is not passed on.
        /// </summary>
        public bool func1_General(string resourceId, out string Result)
        {
            try
            {
                Result = "done sparrow. func1";
                string psResult;
                rfTesting.func1_Sparrow(Result, out psResult);
                Result = psResult;
                // Returns true whenever func1_Sparrow completes without throwing.
                return true;
            }
            catch (Exception)
            {
                // The bare throw rethrows the exception with its original stack trace, so callers
                // see the failure as if no catch block were here.
                throw;
            }
        }



        public bool func2_General(string resourceId, out string Result)
        {
            try
            {
                // The same preset text is used as the input here, and Result ends up as the text
                // returned by func2_Talyn.
                Result = "done sparrow. func1";
                string psResult;
                // func2_Talyn is called on whichever implementation is active, because rfTesting
                // is typed as the shared base.
                rfTesting.func2_Talyn(Result, out psResult);
                Result = psResult;
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }



        public bool func3_General(string resourceId, out string Result)
        {
            try
            {
                // Result ends up as the text returned by func3_Both. The method returns true
                // whenever that call does not throw.
                Result = "done sparrow. func1";
                string psResult;
                rfTesting.func3_Both(Result, out psResult);
                Result = psResult;
                return true;
            }
            catch (Exception)
            {
                // The exception is rethrown with its original stack trace, as in func1_General and
                // func2_General.
                throw;
            }
        }

    }
}
