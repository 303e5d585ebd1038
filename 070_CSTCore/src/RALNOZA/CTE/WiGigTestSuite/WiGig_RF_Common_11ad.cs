using System;
using System.Collections.Generic;
using RALNOZA.QTMDotNetKernelInterface;
using System.Windows.Forms;

namespace RALNOZA.CTE.WiGigTestSuite
{
    /// <summary>
    /// Test entry points for the test framework. Each method only forwards its arguments to the
    /// shared helper and returns the helper's pass/fail result unchanged. The attributes define
    /// each test's defaults and limits; the helper does the actual work.
    /// </summary>
    [QTMTestClass]
    class WiGig_RF_Common_11ad
    {
        /// <summary>
        /// One helper per instance of this class. Every test below calls into the same object, so
        /// any state one test leaves in the helper is seen by the tests that run after it on this
        /// instance. UpdateTypeRF, UpdateGlobalsVar and func1_General are examples of such tests.
        /// Replacing this field between calls would lose that state.
        /// </summary>
        private RF_DUT_Testing_Helper commonRfTestingHelper = new RF_DUT_Testing_Helper();

        /// <summary>
        /// Function that update the trasmmiter/receiver type
        /// </summary>
        /// <param name="dutType"> Chose Talyn or Sparrow </param>

        [QTMParameter(ArgumentName = "dutType", Description = "Select type of module", DefaultValue = "Talyn", UnitOfMeasure = "")]
        [QTMTest()]
        public bool UpdateTypeRF(WiGig_Common_Helper.DutTypeTesting dutType)
        {
            // The second argument is the four-letter text "Null", not a null reference. The helper
            // receives it exactly as written, so any check it makes against a null reference will
            // not match this value.
            return commonRfTestingHelper.UpdateTypeRF(dutType, "Null");
        }

        /// <summary>
        /// Initilaize the testing enviroment to RF testing 
        /// </summary>
        [QTMTest()]
        public bool RF_InitializeSetup()
        {
            // Prepares the setup before any other RF test in this class, since all of them share
            // the helper's state.
            return commonRfTestingHelper.RF_InitializeSetup();
        }

        /// <summary>
        /// RF Initialization for Tx/Rx module
        /// </summary>
        /// <param name="channel">WiGig channel - 1,2,3,4</param>
        /// <param name="toneFreq">Fc-channel frequency or tone feq </param>
        /// <param name="rfID">RF ID</param>
        /// <param name="sector"> Index the sectors </param>
        /// <param name="gainIndex"> Index the gain in board file </param>
        /// <param name="rfWorkMode"> Chose to work Tx or Rx</param>
        [QTMParameter(ArgumentName = "gainIndex", Description = "Select the gain index in sector to RF module", DefaultValue = "1", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "rfID", Description = "RFIC index", DefaultValue = "0", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "rfWorkMode", Description = "Select the mode of RF Transmitter/Receiver", DefaultValue = "TX", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "toneFreq", Description = "Tone frequency in Ghz", DefaultValue = "0.1", UnitOfMeasure = "Ghz")]
        [QTMTest()]
        [QTMParameter(ArgumentName = "channel", Description = "Select the Wigig Channel", DefaultValue = "2", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "sector", Description = "Select the sector number from board file", DefaultValue = "127", UnitOfMeasure = "")]
        public bool RF_DUT_Initialize(int channel, double toneFreq, int rfID, int sector, int gainIndex, WiGig_Common_Helper.DutWorkMode rfWorkMode)
        {
            // Arguments are forwarded unchanged. Any range check on channel, sector or gainIndex
            // is left to the helper.
            return commonRfTestingHelper.RF_DUT_Initialize(channel, toneFreq, rfID, sector, gainIndex, rfWorkMode);
        }

        /// <summary>
        /// update My GLOBAL vairables. important
        /// </summary>
        [QTMTest()]
        [QTMParameter(ArgumentName = "numberAntenna", Description = "Number of antenna", DefaultValue = "2", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "rfWorkMode", Description = "Select the mode of RF Transmitter/Receiver", DefaultValue = "TX", UnitOfMeasure = "")]
        public bool UpdateGlobalsVar()
        {
            // Updates the helper's globals, which later tests on this instance read. This method
            // takes no arguments.
            return commonRfTestingHelper.UpdateGlobalsVar();
        }

        /// <summary>
        /// Read Parameters from WL OTP Values.
        /// </summary>
        [QTMTest()]
        public bool Read_RF_WL_Parameters(out string PTE_Magic_number,
            out int VERSION_ID,
            out int Silicon_ID,
            out int Wafer_ID,
            out string Lot_ID,
            out int X_location,
            out int Y_location,
            out int FAB,
            out int Bump_house,
            out int Test_House,
            out int Test_Program_ID,
            out int OTP_Struct_Version_WL,
            out int _1p05v_Measurement_Code,
            out int _0p95vMeasurement,
            out int _1vMeasurement_Code,
            out int CPR,
            out int _30deg_Temperature_Sensor_Code,
            out int dig_thermal_ptrim,
            out int dig_bgap_res_tune,
            out int dig_abs_res_tune)
        {
            // The out arguments are passed by position, so their order must match the helper's
            // parameter order exactly. Swapping two parameters of the same type would still
            // compile but would silently mix up the values.
            return commonRfTestingHelper.Read_RF_WL_Parameters(out PTE_Magic_number, out VERSION_ID, out Silicon_ID,
                out Wafer_ID, out Lot_ID, out X_location, out Y_location, out FAB, out Bump_house, out Test_House,
                out Test_Program_ID, out OTP_Struct_Version_WL, out _1p05v_Measurement_Code, out _0p95vMeasurement,
                out _1vMeasurement_Code, out CPR, out _30deg_Temperature_Sensor_Code, out dig_thermal_ptrim,
                out dig_bgap_res_tune, out dig_abs_res_tune);
        }

        /// <summary>
        /// Read Parameters from ATS header file.
        /// </summary>
        [QTMTest()]
        public bool RF_ATS_Header_Parameters(out string ATS_Ver, out int OTP_Struct_Ver,
            out int ATS_Doc_Ver, out int ATS_PCF_Ver, out string elberiaVersion,
            out string qsprVersion, out string testDLLVersion, out string wigigDLLVersion,
            out string FlowsDLLVersion)
        {
            // Outputs are passed by position. Several of them are strings next to each other, so a
            // reordering would still compile while swapping the reported versions.
            return commonRfTestingHelper.RF_ATS_Header_Parameters(out ATS_Ver, out OTP_Struct_Ver,
                out ATS_Doc_Ver, out ATS_PCF_Ver, out elberiaVersion, out qsprVersion, out testDLLVersion,
                out wigigDLLVersion, out FlowsDLLVersion);
        }

        /// <summary>
        /// Function that Read Validate or ReadBack WL OTP wrapper
        /// </summary>
        /// <param name="rfID">RFIC index</param>
        /// <param name="BurnValues">Write/Don't Write the test results</param>
        /// <param name="ValidateBurn">Validate/Don't the write results</param>
        /// <param name="ClearDictionary">Clear/Don't the stored values</param>
        /// <param name="PassTest">Result Pass/Fail</param>
        [QTMTest()]
        public bool Write_RF_OTP_Values(int rfID,
            WiGig_Common_Helper.YesNoOption BurnValues,
            WiGig_Common_Helper.YesNoOption ValidateBurn,
            WiGig_Common_Helper.YesNoOption ClearDictionary,
            out int PassTest)
        {
            // BurnValues, ValidateBurn and ClearDictionary are separate yes/no switches passed
            // straight through. PassTest comes only from the helper.
            return commonRfTestingHelper.Write_RF_OTP_Values(rfID, BurnValues, ValidateBurn, ClearDictionary, out PassTest);
        }

        /// <summary>
        /// FUNCTION TO BUILD THE BEST TX/RX SECTOR
        /// </summary>
        /// <param name="inputPower">Input power at connector</param>
        /// <param name="toneFreq">Tone frequency in Ghz</param>
        /// <param name="gainIndexDelta">Talyn-minus value from classified gain, Sparrow-gain index)</param>
        /// <param name="sector">Sector number when create best sector to Tx</param>
        /// <param name="numberOfChains">Number of total operating Tx chains</param>
        /// <param name="edgeTbl">Index of tx edge table</param>        
        /// <param name="dtypeTbl">Index of tx dist table</param>  
        /// <param name="antennasNotUses"> Vector of antennas not uses in sector</param>
        /// <param name="rfWorkMode"> Tx or Rx mode</param>
        /// <param name="RFmode"> Tx or Rx mode</param>   
        /// <param name="AntennaSector">List of antenna & phase in sector</param>
        /// <param name="EdgeVectors">Array of edge to each chain</param>
        /// <param name="PhaseVectors">Array of phase to each chain</param>
        /// <param name="DistVectors">Array of dist to each group</param>
        /// <param name="x8Vectors">Array of x8 to each group</param>
        /// <param name="x16Vectors">Array of x16 to each group</param>
        /// <param name="StartPower">The power before build sector</param>
        /// <param name="EndPower">The power after build sector</param>
        /// <param name="RfTj">The RFIC temperature</param>
        [QTMParameter(ArgumentName = "EdgeVectors", Description = "Array of edge to each chain", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennasNotUses", Description = "Vector of antennas not uses in sector", DefaultValue = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "RFmode", Description = "Mode of RF Transmitter/Receiver", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "AntennaSector", Description = "List of antenna & phase in sector", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMTest()]
        [QTMParameter(ArgumentName = "PhaseVectors", Description = "Array of phase to each chain", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "DistVectors", Description = "Array of dist to each group chain", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "x8Vectors", Description = "Array of x8 to each group chain", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "x16Vectors", Description = "Array of x16 to each group chain", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "StartPower", Description = "The power before build sector", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "EndPower", Description = "The power after build sector", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "RfTj", Description = "The RFIC temperature", LowerLimit = "20", UpperLimit = "120", UnitOfMeasure = "c")]
        [QTMParameter(ArgumentName = "inputPower", Description = "Input power at connector/antennas", DefaultValue = "-30", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "toneFreq", Description = "Tone frequency in Ghz", DefaultValue = "0.1", UnitOfMeasure = "Ghz")]
        [QTMParameter(ArgumentName = "gainIndexDelta", Description = "Talyn-minus value from classified gain, Sparrow-gain index)", DefaultValue = "-3", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "sector", Description = "Sector number when create best sector to Tx", DefaultValue = "127", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "numberOfChains", Description = "Number of total operating Tx chains", DefaultValue = "7", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "edgeTbl", Description = "Index of tx edge table", DefaultValue = "7", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "dtypeTbl", Description = "Index of tx dist table", DefaultValue = "6", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "rfWorkMode", Description = "Select the mode of RF Transmitter/Receiver", DefaultValue = "TX", UnitOfMeasure = "")]
        public bool BuildBestSector(double inputPower, double toneFreq, int gainIndexDelta, int sector,
            int numberOfChains, int edgeTbl, int dtypeTbl, float[] antennasNotUses, WiGig_Common_Helper.DutWorkMode rfWorkMode,
            out string RFmode, out string AntennaSector, out string EdgeVectors, out string PhaseVectors, out string DistVectors,
            out string x8Vectors, out string x16Vectors, out double StartPower, out double EndPower, out double RfTj)
        {
            // Thirteen inputs and ten outputs are passed by position. Many neighbouring outputs
            // share a type (seven strings, three doubles), so their order must match the helper's
            // signature.
            return commonRfTestingHelper.BuildBestSector(inputPower, toneFreq, gainIndexDelta, sector,
            numberOfChains, edgeTbl, dtypeTbl, antennasNotUses, rfWorkMode,
            out RFmode, out AntennaSector, out EdgeVectors, out PhaseVectors, out DistVectors,
            out x8Vectors, out x16Vectors, out StartPower, out EndPower, out RfTj);
        }

        /// <summary>
        /// FUNCTION TO BUILD THE BEST SECTOR FROM PCF
        /// </summary>
        /// <param name="channel">channel number of build sector</param>
        /// <param name="sector">Sector number when build the sctor from PCF</param>
        /// <param name="gainIndex">Gain index of secotr</param>
        /// <param name="rfWorkMode"> Tx or Rx mode</param>     
        [QTMParameter(ArgumentName = "channel", Description = "Channel number of build sector", DefaultValue = "2", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "gainIndex", Description = "Gain index of secotr", DefaultValue = "10", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "rfWorkMode", Description = "Select the mode of RF Transmitter/Receiver", DefaultValue = "TX", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "sector", Description = "Sector number when build the sctor from PCF", DefaultValue = "127", UnitOfMeasure = "")]
        [QTMTest()]
        public bool BuildBestSectorFromPCF(int channel, int sector, int gainIndex, WiGig_Common_Helper.DutWorkMode rfWorkMode)
        {
            // Forwarded unchanged, with no checks here on channel, sector or gainIndex.
            return commonRfTestingHelper.BuildBestSectorFromPCF(channel, sector, gainIndex, rfWorkMode);
        }

        /// <summary>
        /// FUNCTION TO BUILD THE SECTOR WITH CHOISE PER CHAIN PARAMETERS
        /// </summary>
        /// <param name="sector">Sector number when create best sector to Tx</param>
        /// <param name="gainIndex">Gain index in lineup tr gain</param>
        /// <param name="edgeChainsVector">Array of edge to each chain</param>
        /// <param name="phaseChainsVector">Array of phase to each chain</param>
        /// <param name="distChainsVector">Array of dist to each group chain</param>
        /// <param name="x8ChainsVector">Array of x8 to each group chain</param>
        /// <param name="x16ChainsVector">Array of x16 to each group chain</param>
        /// <param name="rfWorkMode">Functional Mode for RF Testing</param>
        [QTMParameter(ArgumentName = "rfWorkMode", Description = "Select the mode of RF Transmitter/Receiver", DefaultValue = "TX", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "sector", Description = "Sector number when create best sector to Tx", DefaultValue = "127", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "x8ChainsVector", Description = "Vector of x8 to all chains", DefaultValue = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "x16ChainsVector", Description = "Vector of x16 gain to all group chains", DefaultValue = "", UnitOfMeasure = "")]
        [QTMTest()]
        [QTMParameter(ArgumentName = "gainIndex", Description = "Gain index of secotr", DefaultValue = "1", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "edgeChainsVector", Description = "Vector of edge gain to all chains", DefaultValue = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "phaseChainsVector", Description = "Vector of phase to all chains", DefaultValue = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "distChainsVector", Description = "Vector of dist gain to all group chains", DefaultValue = "", UnitOfMeasure = "")]
        public bool BuildBestSectorWithVectors(int sector, int gainIndex, int[] edgeChainsVector, int[] phaseChainsVector,
            int[] distChainsVector, int[] x8ChainsVector, int[] x16ChainsVector, WiGig_Common_Helper.DutWorkMode rfWorkMode)
        {
            // The five per-chain arrays are passed as the same references. This method does not
            // copy them or check their lengths.
            return commonRfTestingHelper.BuildBestSectorWithVectors(sector, gainIndex, edgeChainsVector, phaseChainsVector,
                distChainsVector, x8ChainsVector, x16ChainsVector, rfWorkMode);
        }

        /// <summary>
        /// FUNCTION TO FIX THE LIMITS FROM THE GLOBAL VARIABLES
        /// </summary>
        /// <param name="No_Antenna">Number of antenna</param>
        /// <param name="rfWorkMode">Functional Mode for RF Testing</param>
        [QTMParameter("rfWorkMode", "TX", " ", " ", "", "Select the mode of RF Transmitter/Receiver")]
        [QTMParameter(ArgumentName = "numberAntenna", Description = "")]
        [QTMTest()]
        public bool FixLimitsFromGlobalVar(uint No_Antenna, WiGig_Common_Helper.DutWorkMode rfWorkMode)
        {
            // No_Antenna is a uint, so callers cannot pass a negative count; zero is passed
            // through as is.
            return commonRfTestingHelper.FixLimitsFromGlobalVar(No_Antenna, rfWorkMode);
        }

        /// <summary>
        /// FUNCTION TO CHECK THE ANTENNA TX POWER AFTER BUILD SECTOR
        /// Modifed 04.04.2017
        /// </summary>
        /// <param name="inputPower">Input power at connector</param>
        /// <param name="toneFreq">Tone frequency in ghz</param>
        /// <param name="numLoopAntennaRun">Number of return measure each antenna power</param>
        /// <param name="antennaStart">The number of first antenna</param>
        /// <param name="antennaStop">The latest antenna test</param>
        /// <param name="antennaBoresight">Number of antenna boresight</param>
        /// <param name="gainIndex">Gain index in index table of sector</param>
        /// <param name="antennasNotUses"> vector of antennas not uses</param>
        /// <param name="antennaPower">Array of antenna power</param>
        [QTMParameter(ArgumentName = "inputPower", Description = "Input power at connector", DefaultValue = "-15", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "toneFreq", Description = "Tone frequency in Ghz", DefaultValue = "0.1", UnitOfMeasure = "Ghz")]
        [QTMParameter(ArgumentName = "numLoopAntennaRun", Description = "Number of return measure each antenna power", DefaultValue = "1", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennaStart", Description = "The number of first antenna", DefaultValue = "0", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennaStop", Description = "The latest antenna test", DefaultValue = "31", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennaBoresight", Description = "Number of antenna boresight", DefaultValue = "23", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "gainIndex", Description = "Select the gain index in sector to RF module", DefaultValue = "1", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "rfWorkMode", Description = "Select the mode of RF Transmitter/Receiver", DefaultValue = "TX", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennasNotUses", Description = "Vector of antennas not uses", DefaultValue = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennaPower", Description = "Anntena power (check assmbly only)", LowerLimit = "-30", UpperLimit = "10", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "noiseLevel", Description = "The noise level ", LowerLimit = "-100", UpperLimit = "-10", UnitOfMeasure = "dBm")]
        [QTMTest()]
        public bool Tx_Measure_Antennas_Power_For_Sector(double inputPower, double toneFreq, int numLoopAntennaRun, int antennaStart,
            int antennaStop, int antennaBoresight, int gainIndex, float[] antennasNotUses, WiGig_Common_Helper.DutWorkMode rfWorkMode,
            out double[] antennaPower, out double noiseLevel)
        {
            // antennaStart and antennaStop are forwarded without checking that start is not
            // greater than stop. The float array antennasNotUses is passed by reference.
            return commonRfTestingHelper.Tx_Measure_Antennas_Power_For_Sector(inputPower, toneFreq, numLoopAntennaRun, antennaStart, antennaStop,
                antennaBoresight, gainIndex, antennasNotUses, rfWorkMode, out antennaPower, out noiseLevel);       
        }

        /// <summary>
        /// FUNCTION TO CHECK THE ANTENNAS CONNECTIVITY
        /// </summary>
        /// <param name="inputPower">Input power at connector</param>
        /// <param name="toneFreq">Tone frequency in ghz</param>
        /// <param name="antennaStart">The number of first antenna</param>
        /// <param name="antennaStop">The latest antenna test</param>
        /// <param name="antennaBoresight">Number of antenna boresight</param>
        /// <param name="gainIndex">Gain index in index table of sector</param>
        /// <param name="antennasNotUses">Vector of antennas not test</param>
        /// <param name="rfWorkMode">Functional Mode for RF Testing</param>
        /// <param name="antennaPower">Array of antenna power</param>
        /// <param name="noiseLevel">The noise level</param>
        [QTMTest()]
        [QTMParameter(ArgumentName = "noiseLevel", Description = "The noise level ", LowerLimit = "-100", UpperLimit = "-10", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "inputPower", Description = "Input power at connector", DefaultValue = "-15", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "toneFreq", Description = "Tone frequency in Ghz", DefaultValue = "0.1", UnitOfMeasure = "Ghz")]
        [QTMParameter(ArgumentName = "antennaStart", Description = "The number of first antenna", DefaultValue = "0", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennaStop", Description = "The latest antenna test", DefaultValue = "31", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennaBoresight", Description = "Number of antenna boresight", DefaultValue = "23", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "gainIndex", Description = "Select the gain index in sector to RF module", DefaultValue = "1", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennasNotUses", Description = "Vector of antennas not test", DefaultValue = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "rfWorkMode", Description = "Select the mode of RF Transmitter/Receiver", DefaultValue = "TX", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennaPower", Description = "Anntena power (check assmbly only)", LowerLimit = "-30", UpperLimit = "10", UnitOfMeasure = "dBm")]
        public bool Fast_Antennas_connectivity(double inputPower, double toneFreq, int antennaStart, int antennaStop, int antennaBoresight, int gainIndex,
            float[] antennasNotUses, WiGig_Common_Helper.DutWorkMode rfWorkMode, out double[] antennaPower, out double noiseLevel)
        {
            // Same inputs as the sector power test except numLoopAntennaRun. The outputs
            // antennaPower and noiseLevel come only from the helper.
            return commonRfTestingHelper.Fast_Antennas_connectivity(inputPower, toneFreq, antennaStart, antennaStop, antennaBoresight, gainIndex,
                antennasNotUses, rfWorkMode, out antennaPower, out noiseLevel);
        }

        /// <summary>
        /// The function measure the gain lineup to sector
        /// </summary>
        /// <param name="inputPower">Input power at connector</param>
        /// <param name="toneFreq">Tone frequency in Ghz</param>
        /// <param name="numAntenna">Number of antenna that test</param>
        /// <param name="gainIndex">Select the gain index in sector to RF module</param>
        /// <param name="rfWorkMode">Functional Mode for RF Testing</param>
        /// <param name="antennaPower">Array of antenna power to sector</param>
        [QTMParameter(ArgumentName = "inputPower", Description = "Input power at connector", DefaultValue = "-30", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "toneFreq", Description = "Tone frequency in Ghz", DefaultValue = "0.1", UnitOfMeasure = "Ghz")]
        [QTMParameter(ArgumentName = "numAntenna", Description = "Number of antenna that test", DefaultValue = "1", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "gainIndex", Description = "Select the gain index in sector to RF module", DefaultValue = "1", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "rfWorkMode", Description = "Select the mode of RF Transmitter/Receiver", DefaultValue = "TX", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennaPower", Description = "Anntena power (check assmbly only)", LowerLimit = "-30", UpperLimit = "10", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "measFreq", Description = "Frequency signal", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "Hz")]
        [QTMTest()]
        public bool Antennas_connectivity(
        double inputPower, double toneFreq, int numAntenna, int gainIndex, WiGig_Common_Helper.DutWorkMode rfWorkMode,
            out double antennaPower, out double measFreq)
        {
            // Returns a single power value and a measured frequency for one antenna count, not an
            // array.
            return commonRfTestingHelper.Antennas_connectivity(inputPower, toneFreq, numAntenna, gainIndex, rfWorkMode, out antennaPower, out measFreq);
        }

        /// <summary>
        /// TX AGC calibration
        /// </summary>
        /// <param name="dPoutTarget">Find best dPout ,Calculate dPout=EIRP2-EIRP1</param>
        /// <param name="dPoutMeasure">The best dPout that find</param>
        /// <param name="atsTxLineupClassification">Found the new GI in classified table</param>
        /// <param name="mcs">MCS MAX-12</param>
        [QTMParameter(ArgumentName = "atsTxLineupClassification", Description = "Find the new GI in classified table", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "dPoutTarget", Description = "Find best dPout ,Calculate dPout=EIRP2-EIRP1", DefaultValue = "1", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "TSSI_MCS12_range1", Description = "Output the value configuration for range1", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "TSSI_DG3", Description = "Measure TSSI DG3 on one antenna", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "inputPowerMeas", Description = "Input array power at connector", DefaultValue = "-26", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "dPoutInputPower", Description = "Input power at connectorto measure dPout", DefaultValue = "-31,-20", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "dPoutTargetError", Description = "dPout error target", DefaultValue = "0.2", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "mcs", Description = "Number of MCS packet transmiter", DefaultValue = "12", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "tssiAntennaIndex", Description = "The number of antenna for test TSSI", DefaultValue = "21", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "gainIndex", Description = "Gain index to start come form EIRP test", DefaultValue = "8", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "offsetgainIndex", Description = "Offset from gain lineup", DefaultValue = "-3", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "Special_Iteration", Description = "Special indication for handling arrays for DB", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "dPoutMeasure", Description = "The best dPout that find", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "dB")]
        [QTMTest()]
        [QTMParameter(ArgumentName = "PinEVM", Description = "The input power for EVM measure", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "EVM", Description = "EVM measure", LowerLimit = "-100", UpperLimit = "-18", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "EIRP", Description = "EIRP to secotr", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "LoLeakage", Description = "LO lekage", LowerLimit = "-70", UpperLimit = "-30", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "DC_Offset", Description = "Measure dc offset", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "TSSI_DG1", Description = "Measure TSSI DG1 on one antenna", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "TSSI_DG2", Description = "Measure TSSI DG2 on one antenna", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "Tj_Code", Description = "The RFIC temperature convert to code", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "TSSI_DG4", Description = "Measure TSSI DG4 on one antenna", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "TSSI_DG5", Description = "Measure TSSI DG5 on one antenna", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "TSSI_DG6", Description = "Measure TSSI DG6 on one antenna", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "channels", Description = "Input array of channel testing", DefaultValue = "2", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "TSSI_MCS12_range2", Description = "Output the value configuration for range2", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "TSSI_MCS12_range3", Description = "Output the value configuration for range1", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "TSSI_Iref", Description = "Output the value configuration for Iref", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "Tj", Description = "The RFIC temperature", LowerLimit = "0", UpperLimit = "120", UnitOfMeasure = "c")]
        public bool DUT_Sector_Classification_EVM_Pout(float[] channels, float[] inputPowerMeas, float[] dPoutInputPower, double dPoutTarget,
            double dPoutTargetError, uint mcs, int tssiAntennaIndex, int gainIndex, int offsetgainIndex, out string Special_Iteration, out double[] dPoutMeasure, out int[] atsTxLineupClassification, out double[] PinEVM, out double[] EVM,
            out double[] EIRP, out double[] LoLeakage, out double[] DC_Offset, out double[] TSSI_DG1, out double[] TSSI_DG2, out double[] TSSI_DG3, out double[] TSSI_DG4,
            out double[] TSSI_DG5, out double[] TSSI_DG6, out int[] TSSI_MCS12_range1, out int[] TSSI_MCS12_range2, out int[] TSSI_MCS12_range3,
            out int[] TSSI_Iref, out double[] Tj, out int[] Tj_Code)
        {
            // Passes 9 inputs and 20 outputs by position. Most outputs are double[] or int[] of
            // the same type, so their order must match the helper's signature exactly.
            return commonRfTestingHelper.DUT_Sector_Classification_EVM_Pout(channels, inputPowerMeas, dPoutInputPower, dPoutTarget, 
                dPoutTargetError, mcs, tssiAntennaIndex, gainIndex, offsetgainIndex, out Special_Iteration, out dPoutMeasure, out atsTxLineupClassification,
                out PinEVM, out EVM, out EIRP, out LoLeakage, out DC_Offset, out TSSI_DG1, out TSSI_DG2, out TSSI_DG3, out TSSI_DG4, out TSSI_DG5, 
                out TSSI_DG6, out TSSI_MCS12_range1, out TSSI_MCS12_range2, out TSSI_MCS12_range3, out TSSI_Iref, out Tj, out Tj_Code);
        }

        /// <summary>
        /// CALCULATE HIGH TEMERATURE EIRP
        /// </summary>
        /// <param name="inputPower">Input power at connector to measure EIRP</param>
        /// <param name="toneFreq">Tone frequency in ghz</param>
        /// <param name="gainIndex">Index of sector table</param>
        /// <param name="inputPowerForPsat">Input power for calulate Psat</param>
        /// <param name="highTempExpectedPin">Input power fot calulate EIRP high temeperature</param>
        /// <param name="Tj_Max">The actual Tj</param>
        /// <param name="EIRP_Degradation">Degradation EIRP in high temeperature</param>
        /// <param name="rappModel">factors get from model</param>
        /// <param name="Tj">Measure temp in SDS</param>
        /// <param name="Tx_Sector_EIRP_Room_Temperature">EIRP room temeperature without degradation</param>
        /// <param name="Tx_Sector_EIRP_High_Temperature">EIRP high temeperature with degradation</param>
        /// <param name="PoutvsPin">PoutvsPin array output</param>
        [QTMParameter(ArgumentName = "inputPower", Description = "Input power at connector", DefaultValue = "-15", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "toneFreq", Description = "Tone frequency in Ghz", DefaultValue = "0.1", UnitOfMeasure = "Ghz")]
        [QTMParameter(ArgumentName = "gainIndex", Description = "Select the gain index in sector to RF module", DefaultValue = "1", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "inputPowerForPsat", Description = "Input power the measure Psat", DefaultValue = "24", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "highTempExpectedPin", Description = "Input pin for excepted EIRP", DefaultValue = "-24", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "Tj_Max", Description = "Input max Tj", DefaultValue = "100", UnitOfMeasure = "ºc")]
        [QTMParameter(ArgumentName = "EIRP_Degradation", Description = "Degradation EIRP in high temeperature", DefaultValue = "0.5", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "rappModel", Description = "Rapp model valuer", DefaultValue = "1.21", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "Tj", Description = "The RFIC temperature", LowerLimit = "0", UpperLimit = "120", UnitOfMeasure = "c")]
        [QTMParameter(ArgumentName = "Tx_Sector_EIRP_High_Temperature", Description = "EIRP with best sector in high temperature theory", LowerLimit = "30", UpperLimit = "40", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "PoutvsPin", Description = "Pout when input power", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "dBm")]
        [QTMTest()]
        public bool Tx_Sector_EIRP_High_Temperature(double inputPower, double toneFreq, int gainIndex, double inputPowerForPsat, double highTempExpectedPin,
            double Tj_Max, double EIRP_Degradation, double rappModel, out double Tj, out double Tx_Sector_EIRP_Room_Temperature, out double Tx_Sector_EIRP_High_Temperature,
            out double PoutvsPin)
        {
            // Forwarded unchanged. Tj and the two EIRP values are produced entirely by the helper.
            return commonRfTestingHelper.Tx_Sector_EIRP_High_Temperature(inputPower, toneFreq, gainIndex, inputPowerForPsat, highTempExpectedPin,
             Tj_Max, EIRP_Degradation, rappModel,out Tj, out Tx_Sector_EIRP_Room_Temperature, out Tx_Sector_EIRP_High_Temperature, out PoutvsPin);
        }

        /// <summary>
        /// Function that measure Talyn Tx EIRP & Tx EVM
        /// Added 25.09.17
        /// </summary>
        /// <param name="inputPower">Input power at connector</param>
        /// <param name="mcs">Input MCS</param>
        /// <param name="gainIndex">Gain index</param>
        /// <param name="dPoutTarget">Pout delta target</param>
        /// <param name="inputPowerMeasEVM">Input power when measure EVM</param>
        /// <param name="dPoutMeasure">Pout delta value</param>
        /// <param name="gainLineup">Gain lineup found</param>
        /// <param name="Tx_Sector_EIRP">EIRP Value</param>
        /// <param name="evm">EVM value</param>
        /// <param name="Tj">Measured temperature</param>
        /// <param name="Tj_Code">Measured temperature code</param>
        [QTMParameter(ArgumentName = "inputPower", Description = "Input power at connector", DefaultValue = "-30", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "mcs", Description = "Number of MCS packet transmiter", DefaultValue = "8", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "gainIndex", Description = "Select the gain index in sector to RF module (Sparrow)", DefaultValue = "1", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "dPoutTarget", Description = "Find best dPout ,Calculate dPout=EIRP2-EIRP1 (Talyn)", DefaultValue = "1", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "inputPowerMeasEVM", Description = "Input power at connector when measrure EVM", DefaultValue = "-25", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "dPoutMeasure", Description = "The best dPout that find (Talyn)", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "gainIndex", Description = "The gain index lineup founded (Talyn)", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "Tx_Sector_EIRP", Description = "Tx EIRP to best sector", LowerLimit = "22", UpperLimit = "27", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "evm", Description = "EVM", LowerLimit = "-100", UpperLimit = "-15", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "Tj", Description = "The RFIC temperature", LowerLimit = "0", UpperLimit = "120", UnitOfMeasure = "c")]
        [QTMParameter(ArgumentName = "Tj_Code", Description = "The RFIC temperature convert to code(Talyn)", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMTest()]
        public bool Tx_Measure_Sector_EIRP(float[] inputPower, uint mcs, int gainIndex, double dPoutTarget, double inputPowerMeasEVM,
            out double dPoutMeasure, out int gainLineup, out double Tx_Sector_EIRP, out double evm, out double Tj, out int Tj_Code)
        {
            // inputPower here is a float array, unlike the scalar used by most tests in this
            // class.
            return commonRfTestingHelper.Tx_Measure_Sector_EIRP( inputPower,  mcs,  gainIndex,  dPoutTarget,  inputPowerMeasEVM,
            out dPoutMeasure,  out gainLineup,  out Tx_Sector_EIRP,  out evm,  out Tj,  out Tj_Code);
        }

        /// <summary>
        /// Measure the Tx EVM of the best sector
        /// </summary>
        /// <param name="inputPower">Input power at connector</param>
        /// <param name="mcs">Number of MCS packet transmiter</param>
        /// <param name="evm">EVM value</param>
        /// <param name="EIRP_EVM_TxPower">EIRP tx power when best EVM measure</param>
        /// <param name="gainIndex">Tx best index gain in sector</param>
        [QTMParameter(ArgumentName = "EIRP_EVM_TxPower", Description = "EIRP tx power when best EVM measure", LowerLimit = "15", UpperLimit = "25", UnitOfMeasure = "dBm")]
        [QTMTest()]
        [QTMParameter(ArgumentName = "inputPower", Description = "Input power at connector", DefaultValue = "-30", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "mcs", Description = "Number of MCS packet transmiter", DefaultValue = "12", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "evm", Description = "EVM", LowerLimit = "-100", UpperLimit = "-18", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "gainIndex", Description = "Tx best index gain in sector", LowerLimit = "1", UpperLimit = "15", UnitOfMeasure = "")]
        public bool Tx_Sector_EVM_Measurement(double inputPower, uint mcs, out double evm, out double EIRP_EVM_TxPower, out uint gainIndex)
        {
            // gainIndex is an out uint produced by the helper, not an input.
            return commonRfTestingHelper.Tx_Sector_EVM_Measurement(inputPower, mcs, out evm, out EIRP_EVM_TxPower, out gainIndex);
        }

        /// <summary>
        /// Measure Rx G1 classification and EVM for single chain
        /// </summary>
        [QTMParameter(ArgumentName = "channels", Description = "Input array of channel testing", DefaultValue = "2", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "evmInputPower", Description = "Input power at antennas in RFIC for measure EVM", DefaultValue = "-43", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "mcs", Description = "Number of MCS packet transmiter", DefaultValue = "12", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennaIndex", Description = "The number of antenna for test classification", DefaultValue = "21", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "G1GainIndexStart", Description = "RX G1 gain lineup start", DefaultValue = "10", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "nominalNoiseGain", Description = "RX G1 noise gain target", DefaultValue = "30", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "lineupRes", Description = "RX G1 gain lineup resolution", DefaultValue = "3", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "gainDeltaTH", Description = "Gain delta to run fast alogritem", DefaultValue = "6", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "Special_Iteration", Description = "Special indication for handling arrays for DB", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "RxG1Classification", Description = "Find the new Rx G1 in classified table", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "EVM", Description = "EVM measure", LowerLimit = "-100", UpperLimit = "-18", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "NoiseGain", Description = "Noise gain", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "LoLeakage", Description = "LO lekage", LowerLimit = "-70", UpperLimit = "-30", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "Tj", Description = "The RFIC temperature", LowerLimit = "0", UpperLimit = "120", UnitOfMeasure = "c")]
        [QTMTest()]
        [QTMParameter(ArgumentName = "Tj_Code", Description = "The RFIC temperature convert to code", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        public bool Rx_G1_Single_Chain_EVM_Measurement(float[] channels, double evmInputPower, uint mcs, int antennaIndex, int G1GainIndexStart,
           double nominalNoiseGain, double lineupRes, double gainDeltaTH, out string Special_Iteration, out int[] RxG1Classification, out double[] EVM, 
           out double[] NoiseGain, out double[] Tj, out int[] Tj_Code)
        {
            // Arrays and outputs are forwarded unchanged. The per-channel output arrays come from
            // the helper.
            return commonRfTestingHelper.Rx_G1_Single_Chain_EVM_Measurement(channels, evmInputPower, mcs, antennaIndex, G1GainIndexStart, nominalNoiseGain, lineupRes,
                gainDeltaTH, out Special_Iteration, out RxG1Classification, out EVM, 
            out NoiseGain,  out Tj, out Tj_Code);
        }


        /// <summary>
        /// Noise temperature test for one antenna. It returns the G0 lineup used, the noise value,
        /// and the temperature with its code.
        /// </summary>
        [QTMParameter(ArgumentName = "Tj", Description = "The RFIC temperature", LowerLimit = "0", UpperLimit = "120", UnitOfMeasure = "c")]
        [QTMTest()]
        [QTMParameter(ArgumentName = "Tj_Code", Description = "The RFIC temperature convert to code", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "NoiseGain", Description = "The noise gain ", LowerLimit = "-100", UpperLimit = "-10", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "RxG0Lineup", Description = "Rx G0 lineup that measure noise", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennaNoiseTest", Description = "The number of antenna for test Noise", DefaultValue = "21", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "offsetGainIndex", Description = "Offset gain from founded G1", DefaultValue = "7", UnitOfMeasure = "")]
        public bool Rx_Measure_antenna_Noise_Temperature(int antennaNoiseTest, int offsetGainIndex,
            out int RxG0Lineup, out double NoiseGain, out double Tj, out int Tj_Code)
        {
            // Forwarded unchanged.
            return commonRfTestingHelper.Rx_Measure_antenna_Noise_Temperature(antennaNoiseTest,offsetGainIndex,
            out RxG0Lineup, out NoiseGain, out Tj, out Tj_Code);
        }

        /// <summary>
        /// The function measure the gain and power
        /// </summary>
        /// <param name="inputPower">Input power at antennas</param>
        /// <param name="toneFreq">Tone frequency in ghz</param>
        /// <param name="antennaTest">Select the antenna for test gain & power</param>
        /// <param name="antennaChainGain">Output the gain</param>
        /// <param name="antennaChainPower">Output the power</param>
        /// <param name="measFreq">Output the measured frequency</param>
        [QTMParameter(ArgumentName = "inputPower", Description = "Input power at antennas in RFIC", DefaultValue = "-40", UnitOfMeasure = "dBm")]
        [QTMTest()]
        [QTMParameter(ArgumentName = "toneFreq", Description = "Tone frequency in Ghz", DefaultValue = "0.1", UnitOfMeasure = "Ghz")]
        [QTMParameter(ArgumentName = "antennaTest", Description = "The number of antenna for test gain & power", DefaultValue = "21", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennaChainGain", Description = "Measure the RFIC gain with 1 antenna", LowerLimit = "40", UpperLimit = "", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "antennaChainPower", Description = "Measure the output power from RFIC", LowerLimit = "-30", UpperLimit = "", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "measFreq", Description = "The RFIC temperature convert to code", LowerLimit = "", UpperLimit = "-", UnitOfMeasure = "")]
        public bool Rx_Measure_antenna_Gain_Power(double inputPower, double toneFreq, int antennaTest, out double antennaChainGain, out double antennaChainPower, out double measFreq)
        {
            // Forwarded unchanged. The gain, power and measured frequency are all produced by the
            // helper.
            return commonRfTestingHelper.Rx_Measure_antenna_Gain_Power( inputPower,  toneFreq,  antennaTest, out antennaChainGain, out antennaChainPower, out  measFreq);
        }

        /// <summary>
        /// Function that returns the gain & power of every exsixted antenna
        /// </summary>
        /// <param name="inputPower">Input power at antennas</param>
        /// <param name="toneFreq">Tone frequency in ghz</param>
        /// <param name="antennaChainGain">Output the gain</param>
        /// <param name="antennaChainPower">Output the power</param>
        [QTMParameter(ArgumentName = "antennaChainGain", Description = "Measure the RFIC gain with 1 antenna", LowerLimit = "40", UpperLimit = "", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "inputPower", Description = "Input power at antennas in RFIC", DefaultValue = "-40", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "toneFreq", Description = "Tone frequency in Ghz", DefaultValue = "0.1", UnitOfMeasure = "Ghz")]
        [QTMParameter(ArgumentName = "firstAntenna", Description = "The first antenna to start measure", DefaultValue = "0", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "lastAantenna", Description = "The last antenna to measure", DefaultValue = "31", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "gainIndex", Description = "Select the gain index in sector to RF module", DefaultValue = "1", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennasNotUses", Description = "Vector of antennas not test", DefaultValue = "", UnitOfMeasure = "")]
        [QTMTest()]
        [QTMParameter(ArgumentName = "antennaChainPower", Description = "Measure the output power from RFIC", LowerLimit = "-30", UpperLimit = "", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "measFreq", Description = "The RFIC temperature convert to code", LowerLimit = "", UpperLimit = "-", UnitOfMeasure = "")]
        public bool Rx_Antennas_Connectivity_Gain_Power(double inputPower, double toneFreq, int firstAntenna, int lastAantenna, int gainSector,
            float[] antennasNotUses, out double[] antennaChainGain, out double[] antennaChainPower,out double[] measFreq)
        {
            // The value passed as the helper's gain argument is gainSector. The antenna range
            // firstAntenna to lastAantenna and the skip list are forwarded without checks.
            return commonRfTestingHelper.Rx_Antennas_Connectivity_Gain_Power(inputPower,toneFreq, firstAntenna, lastAantenna, gainSector,
                antennasNotUses, out antennaChainGain, out antennaChainPower, out measFreq);
        }

        /// <summary>
        /// Search the G0 lineup to target noise in different channels
        /// </summary>
        /// <param name="channels">Input channel for testing</param>
        /// <param name="RxG0Lineup">Start Rx G0 linup</param>
        /// <param name="RxSector">The sector from testing create sector</param>
        /// <param name="RxG0NoiseLinup">Array of Rx G0 lineup to target noise</param>
        /// <param name="Noise">Array of noise</param>
        [QTMParameter(ArgumentName = "Special_Iteration", Description = "Special indication for handling arrays for DB", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "channels", Description = "Input array of channel testing", DefaultValue = "2", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "RxG0Lineup", Description = "Start Rx G0 linup", DefaultValue = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "RxSector", Description = "The sector from testing create sector", DefaultValue = "127", UnitOfMeasure = "")]
        [QTMTest()]
        [QTMParameter(ArgumentName = "RxG0NoiseLinup", Description = "Find the Rx G0 to target noise", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "Noise", Description = "Find the noise", LowerLimit = "-30", UpperLimit = "0", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "Tj", Description = "The RFIC temperature", LowerLimit = "0", UpperLimit = "120", UnitOfMeasure = "c")]
        [QTMParameter(ArgumentName = "Tj_Code", Description = "The RFIC temperature convert to code", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        public bool Rx_G0_Lineup_Search(float[] channels, int RxG0Lineup, int RxSector,
            out string Special_Iteration, out int[] RxG0NoiseLinup, out double[] Noise,
            out double[] Tj, out int[] Tj_Code)
        {
            // RxG0Lineup is the starting lineup passed in. The lineup found per channel comes back
            // in RxG0NoiseLinup.
            return commonRfTestingHelper.Rx_G0_Lineup_Search( channels, RxG0Lineup, RxSector, out Special_Iteration, out RxG0NoiseLinup,
           out Noise, out Tj, out Tj_Code);
        }

        /// <summary>
        /// Test EVM & Pout for G0 only in different channels
        /// </summary>
        /// <param name="channels">The channel to test</param>
        /// <param name="inputPower">Input power at connector</param>
        /// <param name="mcs">Number of MCS packet transmiter</param>
        /// <param name="RxG0Lineup">Start Rx G0 linup</param>
        /// <param name="RxSector">The sector from testing create sector</param>
        /// <param name="EVM">Array of EVM</param>
        /// <param name="Pout">Array of output power</param>
        [QTMTest()]
        [QTMParameter(ArgumentName = "channels", Description = "Input array of channel testing", DefaultValue = "2", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "inputPower", Description = "Input power at antennas in RFIC", DefaultValue = "-40", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "mcs", Description = "Number of MCS packet transmiter", DefaultValue = "12", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "RxG0Lineup", Description = "Rx G0 linup", DefaultValue = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "RxSector", Description = "The sector from testing create sector", DefaultValue = "127", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "Special_Iteration", Description = "Special indication for handling arrays for DB", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "EVM", Description = "EVM measure", LowerLimit = "-100", UpperLimit = "-18", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "Pout", Description = "Pout =EIRP-antennaGain", LowerLimit = "0", UpperLimit = "20", UnitOfMeasure = "dBm")]
        public bool Rx_G0_EVM_Pout_Measurement(float[] channels, float inputPower, uint mcs, int RxG0Lineup, int RxSector,
            out string Special_Iteration, out double[] EVM, out double[] Pout)
        {
            // inputPower is a float here, not a double.
            return commonRfTestingHelper.Rx_G0_EVM_Pout_Measurement( channels,  inputPower,  mcs,  RxG0Lineup,  RxSector,
             out Special_Iteration, out EVM, out Pout);
        }

        /// <summary>
        /// The function measure the gain and power
        /// </summary>
        /// <param name="channel">Channel to send tone signal</param>
        /// <param name="InputPowerAntGain">Input power at the antenna to measure gain(Talyn) </param>
        /// <param name="toneFreq">Tone frequency in ghz</param>
        /// <param name="antennaIndex">The number of antenna for test gain & power</param>
        /// <param name="G0GainIndexStart">Gain index for activation of sector</param>
        /// <param name="minNoiseTarget">RX G0 min noise power target</param>
        /// <param name="maxNoiseTarget">RX G0 max noise power target</param>
        /// <param name="lineupRes">Gain lineup resolution delta</param>
        /// <param name="numLoopAntennaRun">Number of loop to perform to each antenna test</param>
        /// <param name="antennaStart">Start from antenna boresight</param>
        /// <param name="antennaStop">Start from antenna boresight</param>
        /// <param name="antennaBoresight">The graphic antenna boresight</param>
        /// <param name="antennasNotUses">Vector of antennas not use</param>
        /// <param name="RxG0NoisePower">Output G0 noise power if found lineup</param>
        /// <param name="RxG0Lineup">Output G0 linup</param>
        /// <param name="antennaChainGain">Output the gain</param>
        /// <param name="antennaChainPower">Output the power</param>
        /// <param name="Tj">Output the temperature RFIC</param>
        /// <param name="Tj_Code">Outpu the code value from RFIC</param>
        [QTMParameter(ArgumentName = "maxNoiseTarget", Description = "RX G0 min noise power target", DefaultValue = "-33", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "channel", Description = "Input channel testing", DefaultValue = "2", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "InputPowerAntGain", Description = "Input power at antennas in RFIC", DefaultValue = "-60", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "toneFreq", Description = "Tone frequency in Ghz", DefaultValue = "0.1", UnitOfMeasure = "Ghz")]
        [QTMParameter(ArgumentName = "antennaIndex", Description = "The number of antenna for test classification", DefaultValue = "21", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "G0GainIndexStart", Description = "RX G0 gain lineup start", DefaultValue = "10", UnitOfMeasure = "")]
        [QTMTest()]
        [QTMParameter(ArgumentName = "minNoiseTarget", Description = "RX G0 min noise power target", DefaultValue = "-39", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "lineupRes", Description = "RX G1 gain lineup resolution", DefaultValue = "3", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "numLoopAntennaRun", Description = "Number of return measure each antenna power", DefaultValue = "1", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennaStart", Description = "The number of first antenna", DefaultValue = "0", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennaStop", Description = "The latest antenna test", DefaultValue = "31", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennaBoresight", Description = "Number of antenna boresight", DefaultValue = "16", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennasNotUses", Description = "Vector of antennas not uses", DefaultValue = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "RxG0NoisePower", Description = "Rx G0 noise power found lineup", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "RxG0Lineup", Description = "Rx G0 linup", DefaultValue = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennaChainGain", Description = "Measure the RFIC gain with 1 antenna", LowerLimit = "40", UpperLimit = "", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "antennaChainPower", Description = "Measure the output power from RFIC", LowerLimit = "-30", UpperLimit = "", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "Tj", Description = "The RFIC temperature", LowerLimit = "0", UpperLimit = "120", UnitOfMeasure = "c")]
        [QTMParameter(ArgumentName = "Tj_Code", Description = "The RFIC temperature convert to code", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        public bool Rx_Measure_Antennas_Gain_Power_For_Sector(int channel, double InputPowerAntGain, double toneFreq, int antennaIndex, int G0GainIndexStart, double minNoiseTarget, 
            double maxNoiseTarget, double lineupRes, int numLoopAntennaRun, int antennaStart, int antennaStop,
            int antennaBoresight, float[] antennasNotUses,out double RxG0NoisePower, out int RxG0Lineup, out double[] antennaChainGain, out double[] antennaChainPower,
            out double Tj, out int Tj_Code)
        {
            // Nineteen arguments are passed by position. minNoiseTarget and maxNoiseTarget are
            // adjacent doubles, so swapping them would still compile.
            return commonRfTestingHelper.Rx_Measure_Antennas_Gain_Power_For_Sector(channel, InputPowerAntGain, toneFreq,antennaIndex,  G0GainIndexStart,  minNoiseTarget,
             maxNoiseTarget,  lineupRes,  numLoopAntennaRun,  antennaStart,  antennaStop,
             antennaBoresight, antennasNotUses, out  RxG0NoisePower, out  RxG0Lineup, out  antennaChainGain,  out  antennaChainPower,
             out  Tj,  out  Tj_Code);
        }

        /// <summary>
        /// Calculate Rx Power and EVM with current lineup
        /// Added 0n 22.10.17
        /// </summary>
        /// <param name="inputPower">Input power at antennas board</param>
        /// <param name="mcs">Modulation and coding scheme rate</param>
        /// <param name="Rx_EVM">EVM</param>
        /// <param name="Rx_Gain">Gain</param>
        /// <param name="gainIndex">Sector gain lineup</param>
        [QTMParameter(ArgumentName = "inputPower", Description = "Input power at antennas board", DefaultValue = "-70", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "mcs", Description = "Number of MCS packet transmiter", DefaultValue = "12", UnitOfMeasure = "")]
        [QTMTest()]
        [QTMParameter(ArgumentName = "Rx_EVM", Description = "EVM", LowerLimit = "-25", UpperLimit = "-15", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "Rx_Gain", Description = "The Rx best sector gain when pass target gain", LowerLimit = "40", UpperLimit = "60", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "gainSector", Description = "Rx best sector gain when pass target gain", LowerLimit = "1", UpperLimit = "15", UnitOfMeasure = "")]
        public bool Rx_Sector_EVM_Measurement(double inputPower, uint mcs,
            out double Rx_EVM, out double Rx_Gain, out uint gainIndex)
        {
            // gainIndex is an out uint produced by the helper.
            return commonRfTestingHelper.Rx_Sector_EVM_Measurement( inputPower,  mcs, out  Rx_EVM, out  Rx_Gain, out  gainIndex);
        }

        /// <summary>
        /// The function differents gain steps between gains in sector lineup
        /// Need to fids the 16 steps optimun (14 degree)
        /// No results to measure that, only calculate from results
        /// </summary>
        /// <param name="inputPower"> Input power at antennas in RFIC</param>
        /// <param name="toneFreq"> Tone frequency in ghz </param>
        /// <param name="Rx_GainSectorStep"> Array that out the eact step</param>
        [QTMParameter(ArgumentName = "toneFreq", Description = "Tone frequency in Ghz", DefaultValue = "0.4", UnitOfMeasure = "Ghz")]
        [QTMTest()]
        [QTMParameter(ArgumentName = "inputPower", Description = "Input power at antennas board", DefaultValue = "-75", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "gainIndex", Description = "Index RF gain", DefaultValue = "1", UnitOfMeasure = "")]
        public bool Rx_Gain_Sector_Steps(double inputPower, double toneFreq, out double[] Rx_GainSectorStep)
        {
            // Only inputPower and toneFreq are passed in. The step array is produced entirely by
            // the helper.
            return commonRfTestingHelper.Rx_Gain_Sector_Steps(inputPower, toneFreq, out Rx_GainSectorStep);
        }
        /// <summary>
        /// Measure antenna power by using TSSI diode
        /// Added 17.09.19
        /// </summary>
        /// <param name="rfID">RFIC index</param>
        /// <param name="antennaBitVectorTest">Vector of antennas to test</param>
        [QTMParameter(ArgumentName = "channel", Description = "Input channel testing", DefaultValue = "2", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "rfID", Description = "RFIC index", DefaultValue = "0", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennaBitVectorTest", Description = "Input vector of antennas testing", DefaultValue = "4294967295", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "toneFreqMhz", Description = "Tone frequency in Mhz", DefaultValue = "100", UnitOfMeasure = "Mhz")]
        [QTMParameter(ArgumentName = "voutWithoutSignalTH", Description = "Measured noise in antenna should be below or equal this to pass", DefaultValue = "63", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "voutWithSignalTH", Description = "Measured signal in antenna should be above or equal this to pass", DefaultValue = "10", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennaBitVectorFail", Description = "Output vector of antennas fail in testing", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "vectorVoutWithoutSignal", Description = "Vector result of antennas measured noise ", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "vectorVoutWithSignal", Description = "Vector result of antennas measured signal", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMTest()]
        public bool RF_TSSI_Check_Loopback(uint rfID, uint antennaBitVectorTest, uint channel, uint toneFreqMhz, uint voutWithoutSignalTH, uint voutWithSignalTH, out uint antennaBitVectorFail, out string vectorVoutWithoutSignal, out string vectorVoutWithSignal)
        {
            // The default for antennaBitVectorTest is 4294967295, which is uint.MaxValue
            // (0xFFFFFFFF), so all 32 bits are set. The failing antennas come back in
            // antennaBitVectorFail in the same uint shape.
            return commonRfTestingHelper.RF_TSSI_Check_Loopback(rfID, antennaBitVectorTest, channel, toneFreqMhz, voutWithoutSignalTH, voutWithSignalTH, out antennaBitVectorFail, out vectorVoutWithoutSignal, out vectorVoutWithSignal);
        }

        /// <summary>
        /// Talyn Tx system testing with multi parameters
        /// </summary>
        /// <param name="Channels">Channels array for testing</param>
        /// <param name="sectors">Sector array for testing</param>
        /// <param name="Bb_Lineup">BB lineup array for testing</param>
        /// <param name="mcs">MCS array for testing</param>
        /// <param name="LogFile">Log file path</param>
        /// <param name="Channel">Output array channel</param>
        /// <param name="Sector">Output array sector</param>
        /// <param name="BbLineup">Output array BB lineup</param>
        /// <param name="MCS">Output array MCS</param>
        /// <param name="TxPower">Output array Pout</param>
        /// <param name="EVM">Output array Evm</param>
        /// <param name="SNR">Output array SNR</param>
        /// <param name="DataRate">Output array Data rate</param>
        /// <param name="Tj">Output temperature</param>
        /// <param name="Tj_Code">Output temperature code</param>
        [QTMParameter(ArgumentName = "Channels", Description = "Input channels testing", DefaultValue = "2", UnitOfMeasure = "")]
        [QTMTest()]
        [QTMParameter(ArgumentName = "sectors", Description = "Input the sector number for testing", DefaultValue = "1", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "Bb_Lineup", Description = "Input BB lineup testing", DefaultValue = "2", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "mcs", Description = "Input MCS testing", DefaultValue = "8", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "LogFile", DefaultValue = "C:\\Talvavan\\Log\\TestLog.txt", UnitOfMeasure = "txt", Description = "log file")]
        public bool Tx_System(int[] Channels, int[] sectors,
            uint[] Bb_Lineup, uint[] mcs,  string LogFile,
            out int[] Channel, out int[] Sector,
            out int[] BbLineup, out uint[] MCS, out double[] TxPower,
            out double[] EVM, out double[] SNR, out double[] DataRate, out double[] Tj, out int[] Tj_Code)
        {
            // The input arrays and LogFile path are forwarded unchanged. All ten output arrays
            // come from the helper.
            return commonRfTestingHelper.Tx_System(Channels, sectors, Bb_Lineup, mcs, LogFile, 
                out Channel, out Sector, out BbLineup, out MCS, out TxPower, out EVM, out SNR,
                out DataRate, out Tj, out Tj_Code);
        }

        /// <summary>
        /// Talyn Rx system testing with multi parameters
        /// </summary>
        /// <param name="Channels">Channels array for testing</param>
        /// <param name="sectors">Sector array for testing</param>
        /// <param name="inputPower">Input power array for testing</param>
        /// <param name="mcs">MCS array for testing</param>
        /// <param name="numPackets">Number of packets</param>
        /// <param name="LogFile">Log file path</param>
        /// <param name="Channel">Output array channel</param>
        /// <param name="Sector">Output array sector</param>
        /// <param name="Pin">Output array input power</param>
        /// <param name="MCS">output array MCS</param>
        /// <param name="NumberPackets">Output array number packets</param>
        /// <param name="RxPower">Output array received power</param>
        /// <param name="G0_G1">Output array Gain (0/1)</param>
        /// <param name="EVM_data">Output array Evm data</param>
        /// <param name="EVM_header">Output array Evm header</param>
        /// <param name="EVM_corner">Output array Evm corner</param>
        /// <param name="DER">Output array DER</param>
        /// <param name="HER">Output array HDR</param>
        /// <param name="PER">Output array PER</param>
        /// <param name="Tj">Output temperature</param>
        /// <param name="Tj_Code">Output temperature code</param>
        [QTMParameter(ArgumentName = "Channels", Description = "Input channels testing", DefaultValue = "2", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "sectors", Description = "Input the sector number for testing", DefaultValue = "1", UnitOfMeasure = "")]
        [QTMTest()]
        [QTMParameter(ArgumentName = "LogFile", DefaultValue = "C:\\Talvavan\\Log\\TestLog.txt", UnitOfMeasure = "txt", Description = "log file")]
        [QTMParameter(ArgumentName = "inputPower", Description = "Input power for testing", DefaultValue = "-20", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "mcs", Description = "Input MCS testing", DefaultValue = "8", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "numPackets", Description = "Number of packets (minimum 1000)", DefaultValue = "1000", UnitOfMeasure = "")]
        public bool Rx_System(int[] Channels, int[] sectors,
            double[] inputPower, uint[] mcs, uint numPackets, 
            string LogFile,
            out int[] Channel, out int[] Sector, out double[] Pin, out uint[] MCS,out uint NumberPackets,
            out double[] RxPower, out string[] G0_G1, out double[] EVM_data, out double[] EVM_header, 
            out double[] EVM_corner, out double[] DER, out double[] HER, out double[] PER, out double[] Tj, out int[] Tj_Code)
        {
            // numPackets is a uint, so it cannot be negative. This method does not enforce any
            // minimum count; that is left to the helper.
            return commonRfTestingHelper.Rx_System(Channels, sectors, inputPower, mcs, numPackets, LogFile,
                out Channel, out Sector, out Pin, out MCS, out NumberPackets, out RxPower, out G0_G1, 
                out EVM_data, out EVM_header, out EVM_corner, out DER, out HER, out PER, out Tj, out Tj_Code);
        }

        /// <summary>
        /// Sparrow measure in manufactoring the change in power separately to antenna 
        /// </summary>
        /// <param name="Channels">Channel Array</param>
        /// <param name="RFid_Master">RFID number of Master RF</param>
        /// <param name="RFid_Slave">RFID number of Master Slave</param>
        /// <param name="Channel">Channel(output Array)[1,2,3,4]</param>
        /// <param name="BestSector">Best Sector (output Array)get from testing [0-131]</param>
        /// <param name="RF_Slave_Power">Slave power level(output Array)</param>
        /// <param name="RF_Master_Power">Master power level(output Array)</param>
        /// <param name="RF_Combine_Power">Combine power level(output Array)</param>
        /// <param name="TjMaster">Master Temperature(output Array)</param>
        /// <param name="TjSlave">Slave Temperature(output Array)</param>
        [QTMParameter(ArgumentName = "Channels", Description = "Input channels testing", DefaultValue = "2", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "RFid_Slave", Description = "RFID slave", DefaultValue = "1", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "RFid_Master", Description = "RFID master", DefaultValue = "0", UnitOfMeasure = "")]
        [QTMParameter("InstType", "PM", " ", " ", "", "Select SA/PM Spectrum Analizer or Power Meter")]
        [QTMTest()]
        public bool Sparrow_2RF_Calibration(float[] Channels, int RFid_Master, int RFid_Slave, WiGig_Common_Helper.InstrumentType InstType,
           out int[] Channel, out int[] BestSector, out int[] BestPhase,
           out double[] RF_Slave_Power, out double[] RF_Master_Power, out double[] RF_Combine_Power,
           out double[] TjMaster, out double[] TjSlave)
        {
            // InstType chooses which instrument is used, and it is passed straight through. Master
            // and slave IDs are forwarded in that order, so swapping them would swap the roles.
            return commonRfTestingHelper.Sparrow_2RF_Calibration(Channels, RFid_Master, RFid_Slave, InstType,
        out Channel, out BestSector, out BestPhase, out RF_Slave_Power, out RF_Master_Power,
        out RF_Combine_Power, out TjMaster, out TjSlave);
        }

        /// <summary>
        /// Function that validate if Beam split calibration ran successfuly
        /// ** Function is used to ignore the first 2RF calibration, if beamsplit
        /// has run then use the 1RF calibration, if not run the 2RF.**
        /// </summary>
        /// <param name="Rfid">Rf id</param>
        /// <param name="RfID">Output Rf id</param>
        [QTMTest()]
        [QTMParameter(ArgumentName = "RFid_Slave", Description = "RFID slave", DefaultValue = "1", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "RFid_Master", Description = "RFID master", DefaultValue = "0", UnitOfMeasure = "")]
        public bool BeamSplitCalibFlag(int Rfid,out int RfID)
        {
            // Rfid goes in and RfID comes out. Callers use the output ID to continue with the
            // calibration path that applies.
            return commonRfTestingHelper.BeamSplitCalibFlag(Rfid,out RfID);
        }

        /// <summary>
        /// Demo testing to use the relevent functions
        /// </summary>
        [QTMTest()]
        public bool Demo_Test()
        {
            // Forwarded unchanged.
            return commonRfTestingHelper.Demo_Test();
        }

        /// <summary>
        /// Function that sweep antenna power vs current of RF.
        /// </summary>

        [QTMParameter(ArgumentName = "LogFile", DefaultValue = "C:\\Talvavan\\Log\\TestLogAnttnaVsCurrent.txt", UnitOfMeasure = "txt", Description = "Log file name")]
        [QTMParameter(ArgumentName = "psChannel", Description = "Power supply channel that measure", DefaultValue = "1", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "arrayGainIndex", Description = "Array of gain(lineup) the test measure to each antenna", DefaultValue = "1", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "rfWorkMode", Description = "Select the mode of RF Transmitter/Receiver", DefaultValue = "TX", UnitOfMeasure = "")]
        [QTMTest()]
        [QTMParameter(ArgumentName = "inputPower", Description = "Input power at connector", DefaultValue = "-30", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "toneFreq", Description = "Tone frequency in Ghz", DefaultValue = "0.1", UnitOfMeasure = "Ghz")]
        [QTMParameter(ArgumentName = "arrayAntenna", Description = "Array of antenna the test measure", DefaultValue = "1", UnitOfMeasure = "")]
        public bool TestAntennaVsCurrent(int psChannel, double[] inputPower, double toneFreq, int[] arrayAntenna, int[] arrayGainIndex,
        WiGig_Common_Helper.DutWorkMode rfWorkMode, string LogFile)
        {
            // inputPower, arrayAntenna and arrayGainIndex are arrays passed by reference. Their
            // lengths are not checked against each other here.
            return commonRfTestingHelper.TestAntennaVsCurrent(psChannel, inputPower,toneFreq,arrayAntenna, arrayGainIndex,rfWorkMode, LogFile);
        }

        /// <summary>
        /// Called first
        /// When in loop, called only first time
        /// Like a constructor, but no constructor in QMS
        /// </summary>
        [QTMTest()]
        public bool func1_General(string resourceId, out string Result)
        {
            // According to its summary, this runs first and only on the first pass of a loop,
            // standing in for a constructor. func2_General and func3_General are documented to run
            // after it, in that order.
            return commonRfTestingHelper.func1_General(resourceId, out Result);
        }

        /// <summary>
        /// Called second
        /// </summary>
        [QTMTest()]
        public bool func2_General(string resourceId, out string Result)
        {
            // Documented to run between func1_General and func3_General.
            return commonRfTestingHelper.func2_General(resourceId, out Result);
        }

        /// <summary>
        /// Called last
        /// </summary>
        [QTMTest()]
        public bool func3_General(string resourceId, out string Result)
        {
            // Documented to run last of the three general calls.
            return commonRfTestingHelper.func3_General(resourceId, out Result);
        }
    }
}
