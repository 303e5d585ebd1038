/*
 * Declares an abstract contract for a set of RF device-under-test operations. A concrete subclass
 * must supply every body, because no method has one here. Every operation returns a bool and
 * passes its data back through out parameters, so a caller gets the flag and the out values from
 * the same call. Many methods take a DutWorkMode from WiGig_Common_Helper, and a float[]
 * antennasNotUses parameter recurs across the antenna-related methods. The protected constructor
 * means instances only come into being through a subclass.
 */
namespace RALNOZA.CTE.WiGigTestSuite
{
    /// <summary>
    /// Because the type is internal, it is visible only inside its assembly. Because it is
    /// abstract, a subclass must override all of the members below before it can be instantiated.
    /// </summary>
    abstract internal class RF_DUT_TestingBase : RF_DUT_Testing_Helper
    {

        /// <summary>
        /// Takes channel, tone frequency, RF id, sector and gain index as separate scalars plus a
        /// work mode. The bool return is the only result.
        /// </summary>
        public abstract bool RF_DUT_Initialize(int channel, double toneFreq, int rfID, int sector, int gainIndex, WiGig_Common_Helper.DutWorkMode rfWorkMode);

        public abstract bool UpdateGlobalsVar();

        /// <summary>
        /// Hands back twenty values: two strings and eighteen ints. An override must assign every
        /// one of them on each return path, including failure paths, because C# rejects a method
        /// that leaves an out parameter unset.
        /// </summary>
        public abstract bool Read_RF_WL_Parameters(out string PTE_Magic_number, out int VERSION_ID, out int Silicon_ID, out int Wafer_ID,
            out string Lot_ID, out int X_location, out int Y_location, out int FAB, out int Bump_house, out int Test_House, out int Test_Program_ID, out int OTP_Struct_Version_WL,
            out int _1p05v_Measurement_Code, out int _0p95vMeasurement, out int _1vMeasurement_Code, out int CPR, out int _30deg_Temperature_Sensor_Code, out int dig_thermal_ptrim,
            out int dig_bgap_res_tune, out int dig_abs_res_tune);

        /// <summary>
        /// Returns nine values, six strings and three ints, with no input parameters, so an
        /// override needs nothing from the caller to produce them.
        /// </summary>
        public abstract bool RF_ATS_Header_Parameters(out string ATS_Ver, out int OTP_Struct_Ver, out int ATS_Doc_Ver, out int ATS_PCF_Ver, out string elberiaVersion, out string qsprVersion, out string testDLLVersion, out string wigigDLLVersion, out string FlowsDLLVersion);

        /// <summary>
        /// Three YesNoOption flags steer the call. PassTest is a separate out int, so the bool
        /// result and the pass value can disagree and callers should check both.
        /// </summary>
        public abstract bool Write_RF_OTP_Values(int rfID, WiGig_Common_Helper.YesNoOption BurnValues,
            WiGig_Common_Helper.YesNoOption ValidateBurn, WiGig_Common_Helper.YesNoOption ClearDictionary, out int PassTest);

        /// <summary>
        /// Shares most of its parameters with Tx_Measure_Antennas_Power_For_Sector. The per-antenna
        /// results come back as an array plus one noise value.
        /// </summary>
        public abstract bool Fast_Antennas_connectivity(double inputPower, double toneFreq, int antennaStart, int antennaStop,
            int antennaBoresight, int gainIndex, float[] antennasNotUses, WiGig_Common_Helper.DutWorkMode rfWorkMode, out double[] antennaPower, out double noiseLevel);

        public abstract bool Antennas_connectivity(double inputPower, double toneFreq, int numAntenna, int gainIndex, WiGig_Common_Helper.DutWorkMode rfWorkMode, out double antennaPower, out double measFreq);

        /// <summary>
        /// Returns the edge, phase, distance, x8 and x16 vectors as strings.
        /// BuildBestSectorWithVectors takes the same five kinds of data as int arrays instead.
        /// </summary>
        public abstract bool BuildBestSector(double inputPower, double toneFreq, int rfGainIndex, int sector, int numberOfChains, int edgeTbl, int dtypeTbl, float[] antennasNotUses,
            WiGig_Common_Helper.DutWorkMode rfWorkMode, out string RFmode, out string AntennaSector, out string EdgeVectors, out string PhaseVectors, out string DistVectors,
            out string x8Vectors, out string x16Vectors, out double StartPower, out double EndPower, out double RfTj);

        public abstract bool BuildBestSectorFromPCF(int channel, int sector, int gainIndex, WiGig_Common_Helper.DutWorkMode rfWorkMode);

        /// <summary>
        /// Accepts caller-built int arrays for the five vector kinds, so an override should expect
        /// the arrays to line up with what writeSectorWithParameters produces.
        /// </summary>
        public abstract bool BuildBestSectorWithVectors(int sector, int rfGainIndex, int[] edgeChainsVector, int[] phaseChainsVector, int[] distChains, int[] x8ChainsVector, int[] x16ChainsVector, WiGig_Common_Helper.DutWorkMode rfWorkMode);

        public abstract bool FixLimitsFromGlobalVar(uint No_Antenna, WiGig_Common_Helper.DutWorkMode rfWorkMode);

        /// <summary>
        /// channels, inputPowerMeas and dPoutInputPower arrive as float arrays. Most outputs are
        /// arrays, with Special_Iteration the only string out.
        /// </summary>
        public abstract bool DUT_Sector_Classification_EVM_Pout(float[] channels, float[] inputPowerMeas,
            float[] dPoutInputPower, double dPoutTarget, double dPoutTargetError, uint mcs, int tssiAntennaIndex, int gainIndex, int offsetgainIndex, out string Special_Iteration, out double[] dPoutMeasure, out int[] atsTxLineupClassification, out double[] PinEVM, out double[] EVM,
            out double[] EIRP, out double[] LoLeakage, out double[] DC_Offset, out double[] TSSI_DG1, out double[] TSSI_DG2, out double[] TSSI_DG3, out double[] TSSI_DG4, out double[] TSSI_DG5, out double[] TSSI_DG6,
            out int[] TSSI_MCS12_range1, out int[] TSSI_MCS12_range2, out int[] TSSI_MCS12_range3, out int[] TSSI_Iref, out double[] Tj, out int[] Tj_Code);

        public abstract bool Tx_Measure_Sector_EIRP(float[] inputPower, uint mcs, int gainIndex, double dPoutTarget, double inputPowerMeasEVM, 
            out double dPoutMeasure, out int gainLineup, out double Tx_Sector_EIRP, out double evm, out double Tj, out int Tj_Code);

        /// <summary>
        /// Differs from Fast_Antennas_connectivity mainly by the extra numLoopAntennaRun count and
        /// the absence of the antennasNotUses-style return shape change.
        /// </summary>
        public abstract bool Tx_Measure_Antennas_Power_For_Sector(double inputPower, double toneFreq, int numLoopAntennaRun, int antennaStart,
            int antennaStop, int antennaBoresight, int gainIndex, float[] antennasNotUses, WiGig_Common_Helper.DutWorkMode rfWorkMode, out double[] antennaPower, out double noiseLevel);

        public abstract bool Tx_Sector_EVM_Measurement(double inputPower, uint mcs, out double evm, out double EIRP_EVM_TxPower, out uint gainIndex);

        public abstract bool Tx_Sector_EIRP_High_Temperature(double inputPower, double toneFreq, int gainIndex, double inputPowerForPsat, double highTempExpectedPin, double Tj_Max,
            double EIRP_Degradation, double rappModel, out double Tj, out double Tx_Sector_EIRP_Room_Temperature, out double Tx_Sector_EIRP_High_Temperature, out double PoutvsPin);

        /// <summary>
        /// Mixes per-call scalars with array outputs. RxG1Classification and Tj_Code are int arrays
        /// while EVM, NoiseGain and Tj are double arrays.
        /// </summary>
        public abstract bool Rx_G1_Single_Chain_EVM_Measurement(float[] channels, double evmInputPower, uint mcs, int antennaIndex, int G1GainIndexStart, double nominalNoiseGain, double lineupRes,
            double gainDeltaTH, out string Special_Iteration, out int[] RxG1Classification, out double[] EVM, out double[] NoiseGain, out double[] Tj, out int[] Tj_Code);

        public abstract bool Rx_Measure_antenna_Noise_Temperature(int antennaNoiseTest, int offsetGainIndex, out int RxG0Lineup, out double NoiseGain, out double Tj, out int Tj_Code);

        public abstract bool Rx_Measure_antenna_Gain_Power(double inputPower, double toneFreq, int antennaTest, out double antennaChainGain, out double antennaChainPower, out double measFreq);

        public abstract bool Rx_Antennas_Connectivity_Gain_Power(double inputPower, double toneFreq, int firstAntenna, int lastAantenna, int gainSector, float[] antennasNotUses,
            out double[] antennaChainGain, out double[] antennaChainPower, out double[] measFreq);

        public abstract bool Rx_G0_Lineup_Search(float[] channels, int RxG0Lineup, int RxSector, out string Special_Iteration, out int[] RxG0NoiseLinup, out double[] Noise, out double[] Tj, out int[] Tj_Code);

        public abstract bool Rx_G0_EVM_Pout_Measurement(float[] channels, float inputPower, uint mcs, int RxG0Lineup, int RxSector, out string Special_Iteration, out double[] EVM, out double[] Pout);

        public abstract bool Rx_Measure_Antennas_Gain_Power_For_Sector(int channel, double InputPowerAntGain, double toneFreq, int antennaIndex, int G0GainIndexStart,
            double minNoiseTarget, double maxNoiseTarget, double lineupRes, int numLoopAntennaRun, int antennaStart, int antennaStop, int antennaBoresight, float[] antennasNotUses,
            out double RxG0NoisePower, out int RxG0Lineup, out double[] antennaChainGain, out double[] antennaChainPower, out double Tj, out int Tj_Code);

        public abstract bool Rx_Sector_EVM_Measurement(double inputPower, uint mcs, out double Rx_EVM, out double Rx_Gain, out uint gainIndex);

        public abstract bool Rx_Gain_Sector_Steps(double inputPower, double toneFreq, out double[] Rx_GainSectorStep);

        /// <summary>
        /// Every input is an unsigned integer. Antenna selection and failures are both expressed as
        /// bit vectors, with the two Vout readings returned as strings.
        /// </summary>
        public abstract bool RF_TSSI_Check_Loopback(uint rfID, uint antennaBitVectorTest, uint channel, uint toneFreqMhz, uint voutWithoutSignalTH,
            uint voutWithSignalTH, out uint antennaBitVectorFail, out string vectorVoutWithoutSignal, out string vectorVoutWithSignal);

        /// <summary>
        /// The input arrays for channels, sectors, lineups and MCS are paired with a LogFile path.
        /// The outputs are parallel arrays, one element per measured combination.
        /// </summary>
        public abstract bool Tx_System(int[] Channels, int[] sectors, uint[] Bb_Lineup, uint[] mcs, string LogFile, out int[] Channel,
            out int[] Sector, out int[] RfLineup, out uint[] MCS, out double[] TxPower, out double[] EVM, out double[] SNR,
            out double[] DataRate, out double[] Tj, out int[] Tj_Code);

        /// <summary>
        /// Like Tx_System but adds per-point input power and a packet count. NumberPackets is
        /// returned as a single value rather than an array.
        /// </summary>
        public abstract bool Rx_System(int[] Channels, int[] sectors, double[] inputPower, uint[] mcs, uint numPackets, string LogFile,
            out int[] Channel, out int[] Sector, out double[] Pin, out uint[] MCS, out uint NumberPackets, out double[] RxPower, out string[] G0_G1, out double[] EVM_data, out double[] EVM_header,
            out double[] EVM_corner, out double[] DER, out double[] HER, out double[] PER, out double[] Tj, out int[] Tj_Code);

        /// <summary>
        /// Takes master and slave RF ids and an instrument type. Outputs are parallel arrays,
        /// including separate junction-temperature arrays for each side.
        /// </summary>
        public abstract bool Sparrow_2RF_Calibration(float[] Channels, int RFid_Master, int RFid_Slave, WiGig_Common_Helper.InstrumentType InstType, out int[] Channel, out int[] BestSector, out int[] BestPhase,
            out double[] RF_Slave_Power, out double[] RF_Master_Power, out double[] RF_Combine_Power, out double[] TjMaster, out double[] TjSlave);

        /// <summary>
        /// The input Rfid and output RfID differ only in letter case; C# treats them as two
        /// distinct parameters.
        /// </summary>
        public abstract bool BeamSplitCalibFlag(int Rfid, out int RfID);

        public abstract bool updateWriteSectorOneAntenna(int edgeTbl, int dtypeTbl, int No_Antenna, string rfMode);

        /// <summary>
        /// arrayAntenna is a two-dimensional double array. The sector string and the five vector
        /// arrays are all produced as outputs.
        /// </summary>
        public abstract bool writeSectorWithParameters(WiGig_Common_Helper.DutWorkMode rfWorkMode, double[,] arrayAntenna, int numberOfChains,
            int etypeNumIndex, int dtypeNumIndex, int swch_rf_if, out string AntennaSector, out int[] ArrayEdgeVectors, out int[] ArrayPhaseVectors, out int[] ArrayDistVectors, out int[] Arrayx8Vectors, out int[] Arrayx16Vectors);

        /// <summary>
        /// DataToLog is passed by ref, so the caller must assign it before the call, and the
        /// override can replace it.
        /// </summary>
        public abstract bool Measure_Fast_Antennas_Power(bool forCalib, int antennaStart, int antennaStop, int antennaBoresight, int gainIndex, WiGig_Common_Helper.DutWorkMode rfWorkMode, out double[] antennaPower, out double noiseLevel, ref string DataToLog);

        public abstract bool Demo_Test();

        public abstract bool TestAntennaVsCurrent(int psChannel, double[] inputPower, double toneFreq, int[] arrayAntenna, int[] arrayGainIndex, WiGig_Common_Helper.DutWorkMode rfWorkMode, string LogFile);

        /// <summary>
        /// These three overloads are told apart by the ref parameter shapes: a 2-D array, a 1-D
        /// array, or both plus an isRx flag. Because the arrays are passed by ref, an override can
        /// hand back a different array to the caller.
        /// </summary>
        public abstract bool RemoveAntennasResultFromArray(float[] antennasNotUses, ref double[,] arrayAntenna);

        public abstract bool RemoveAntennasResultFromArray(float[] antennasNotUses, ref double[] antennaPower, ref double[,] arrayAntenna, bool isRx);

        public abstract bool RemoveAntennasResultFromArray(float[] antennasNotUses, ref double[] arrayAntenna);

        /// <summary>
        /// func1_Sparrow, func2_Talyn and func3_Both share one signature: a resource id string in
        /// and a result string out.
        /// </summary>
        public abstract bool func1_Sparrow(string resourceId, out string result);

        public abstract bool func2_Talyn(string resourceId, out string result);

        public abstract bool func3_Both(string resourceId, out string result);

        /// <summary>
        /// Protected so that only derived classes can invoke it. The class holds no fields, so
        /// there is nothing to initialise.
        /// </summary>
        protected RF_DUT_TestingBase() { }

    }
}
