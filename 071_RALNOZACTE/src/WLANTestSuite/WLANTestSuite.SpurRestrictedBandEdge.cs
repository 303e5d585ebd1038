/*
 * Runs restricted band-edge spurious-emission tests on a multi-chain WLAN DUT using a spectrum
 * analyzer and RF switches. InitializeSAForSpur has to run first, because it stores the spur path
 * names and the tester and station-cal file names and fetches the analyzer handles that the
 * measuring code uses. WlanSpurTestRestrictedBandEdge_NxN presets the analyzer, copies its
 * settings into SA_operationSettings, derives the combined spur limit, can set the reference level
 * from a noise-floor estimate, waits for the DUT's DPD status and then hands the power search to
 * FindMaxPowerSpurComplianceAllSegments. The private helpers route each chain to the analyzer
 * through Connect_SA, find each chain's spur peak, re-measure the other chains at that frequency,
 * add path loss and merge the per-chain levels into one combined value. The public test methods
 * catch exceptions, log them and return false.
 */
using System;

using System.Threading;
using System.IO;

using RALNOZA.QTMDotNetKernelInterface;
using QC.QMSLPhone;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZA.TestResource;

using System.Linq;
using RALNOZA.TILib.RFSwitch;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {
        /// <summary>
        /// Turns a pending stop or abort request into a WLANCustomException. A caller inside one of
        /// the try blocks below ends its test with a logged false result instead of measuring on.
        /// </summary>
        private static void CheckForQSPRStopOrAbort()
        {
            // The flag is read on each call, so the check only reacts to a request already raised
            // when this line runs.
            if (QTMInfo.CheckForAnyStopAbortMsg)
            {
                // The exception message reaches the log through LogError in the catching test
                // method.
                throw new WLANCustomException("User hit stop or abort");
            }
        }

        /// <summary>
        /// Routes one DUT chain to the spur analyzer. Exactly one of the two resource names may be
        /// non-empty. If both are empty, nothing is switched and the measurement uses whatever path
        /// is already connected. Both strings must be non-null, because .Length is read on each of
        /// them. The ref modifiers let the callers pass their locals, but this method does not
        /// reassign them.
        /// </summary>
        private void Connect_SA(ref string switchResourceName, ref string switchAutoConfigResourceName, int dut, int chainIndex, string termType)
        {
            // Giving both a plain switch name and an auto-config name would make the route
            // ambiguous, so that combination fails before any hardware is touched.
            if (switchResourceName.Length != 0 && switchAutoConfigResourceName.Length != 0)
            {
                throw new WLANCustomException("Ambigious switch(es) control specification. Cannot specify both switchResouceName and switchAutoConfigResouceName");
            }
            // Auto-config path: a new StationAutoConfig is built on every call and loads its path
            // configuration before connecting, so the configuration named here decides which
            // switches move.
            if (switchAutoConfigResourceName.Length != 0)
            {
                RALNOZA.StationAutoConfig.StationAutoConfig stationCfg = new RALNOZA.StationAutoConfig.StationAutoConfig();
                // The path configuration has to be loaded before ConnectSingleDutChainPath, which
                // resolves the route for this dut, chain index and termination type.
                stationCfg.GetStationPathConfig(switchAutoConfigResourceName);

                // termType selects the path termination inside the auto-configuration. The callers
                // in this file always pass dut 0.
                stationCfg.ConnectSingleDutChainPath(dut, chainIndex, termType);
            }
            // Direct switch path: chainIndex is passed as the switch setting, so chain 0 maps to
            // the switch state SetRFSwitch gives for index 0.
            if (switchResourceName.Length != 0)
            {
                // The chain index doubles as the switch position selector.
                SetRFSwitch(switchResourceName, chainIndex);
            }
        }

        #region Private methods for estimation and measurement of spur levels
        //supporting function for individual spur measurements across chains
        private double FindCombinedPeakPowerAndFrequencyAcrossChains(double dutCenterFreq,
                                                                    double startScanFreq,
                                                                    double stopScanFreq,
                                                                    Phone.WLAN_CHAIN_MASK chainMask,
                                                                    string switchResourceName,
                                                                    string switchAutoConfigResourceName,
                                                                    string termType,
                                                                    Phone.WLAN_DataRate rate,
                                                                    double txPower,
                                                                    out double[] measuredSpurPeakPower,
                                                                    out double[] measuredSpurPeakPowerFreq,
                                                                    out double[] combinedSpurPeakPower,
                                                                    out double combinedSpurPeakPowerFrequency)
        {
            // The matrices below are indexed by chain bit position (bit i of chainMask is chain
            // i), so their size comes from MaxChain rather than from the number of set bits.
            int nTxChains = MaxChain(chainMask);

            // Row r holds the results of the pass in which chain r supplied the peak frequency;
            // column c is the chain actually measured. The diagonal is each chain's own peak, and
            // off-diagonal cells are other chains measured at that peak.
            double[][] spectrum_offsetPower = new double[nTxChains][];
            double[][] spectrum_offsetCf = new double[nTxChains][];
            for (int ii = 0; ii < nTxChains; ii++)
            {
                spectrum_offsetPower[ii] = new double[nTxChains];
                spectrum_offsetCf[ii] = new double[nTxChains];
            }
            // pathChainLoss[c] is filled in the first pass at chain c's own peak frequency and
            // reused in the cross-chain pass for the same chain.
            double[] pathChainLoss = new double[nTxChains];

            //preallocate memory with 0's
            measuredSpurPeakPower = new double[nTxChains];
            // Frequencies in this array are stored in MHz, rounded to two decimals.
            measuredSpurPeakPowerFreq = new double[nTxChains];

            // The bandwidth only affects how many chains take part in the peak search.
            double bw = WlanTestSharedInfo.getBWFromWlanRate(rate);

            // Example: mask 0xF at 160 MHz limits every loop below to chains 0 and 1. At other
            // bandwidths all chain positions up to nTxChains are scanned.
            int maxChainToSearchForPeakSpur = nTxChains;
            if (bw == 160)
            {
                maxChainToSearchForPeakSpur = Math.Min(2, nTxChains); //for 160MHz, we only detect peak spur on 2 chains, since the rest are repetition
            }
            //measure spur power on each chain across all chains. measured spur power is also include path-loss, so these stored in array have path loss added.
            for (int currChain = 0; currChain < maxChainToSearchForPeakSpur; currChain++)
            {
                // Only the frequency row is reallocated here; the power row keeps the array
                // created above.
                spectrum_offsetCf[currChain] = new double[nTxChains];

                //measure spur peak power & corresponding frequencies in only self chain
                if ((chainMask & (Phone.WLAN_CHAIN_MASK)(1 << currChain)) == (Phone.WLAN_CHAIN_MASK)(1 << currChain))
                {
                    // The returned index chooses both the switch route and the spurPath entry used
                    // for the path-loss lookup.
                    int saIndex = findEnabledChainIndexFromMask(chainMask, currChain); // link between SA port(sa index) & dut index

                    // Connect before refreshing and measuring, because the analyzer reads whatever
                    // path is connected at sweep time.
                    Connect_SA(ref switchResourceName, ref switchAutoConfigResourceName, 0, saIndex, termType);

                    // Settings are refreshed only in this own-chain pass. The cross-chain pass
                    // below reuses them as they are.
                    RefreshSAParameterForMeasureSpur();

                    // Scans the whole range centred on its midpoint. For example, 4900 to 5150 MHz
                    // gives a centre of 5025 MHz. The peak level and frequency go straight into
                    // the diagonal cell.
                    MeasureSpur((startScanFreq + stopScanFreq) / 2, startScanFreq, stopScanFreq, out spectrum_offsetPower[currChain][currChain], out spectrum_offsetCf[currChain][currChain]);

                    // The analyzer returns Hz. Dividing by 1e6 and rounding stores MHz, so
                    // 5,125,430,000 Hz becomes 5125.43. The same value goes into both the matrix
                    // and the output.
                    measuredSpurPeakPowerFreq[currChain] = spectrum_offsetCf[currChain][currChain] = Math.Round(spectrum_offsetCf[currChain][currChain] / 1e6, 2);

                    // Path loss is looked up at the peak frequency on this chain's spur path, so a
                    // chain with a peak at another frequency gets a different loss.
                    pathChainLoss[currChain] = QTAStationCalMgr.GetPathLoss(spurPath[saIndex], spectrum_offsetCf[currChain][currChain]);

                    //add path loss in
                    spectrum_offsetPower[currChain][currChain] = Math.Round(spectrum_offsetPower[currChain][currChain] + pathChainLoss[currChain], 2);

                    // The per-chain output is the loss-corrected own-chain peak.
                    measuredSpurPeakPower[currChain] = spectrum_offsetPower[currChain][currChain];

                    // Logs one summary row in the column order of the header printed by
                    // MeasureSpurPowerAcrossChains. The trailing tag marks own-chain rows.
                    QTALogMgr.Log(String.Format("{0:0}\t{1:0.00}\t{2:0}\t{3:0.00}\t{4:0.00}\t{5:0}\t{6:0}\t{7:0.00}\t{8:0.00}\t{9:0.00}\t{10:0.00} $%$%$",
                                            saIndex, dutCenterFreq, (int)rate, txPower, measuredFinalDutOutputPower[currChain], startScanFreq, stopScanFreq,
                                            pathChainLoss[currChain], spectrum_offsetPower[currChain][currChain], spectrum_offsetCf[currChain][currChain], measuredFinalDutOutputPower2[currChain]));
                }
            }

            //DSP: measure spur power on other chains at peak frequencies
            for (int currChain = 0; currChain < maxChainToSearchForPeakSpur; currChain++)
            {
                // Second pass: for each enabled chain, every other chain position in range is
                // measured at the first chain's peak frequency. This lets the combined level add
                // up what all chains emit at one frequency.
                if ((chainMask & (Phone.WLAN_CHAIN_MASK)(1 << currChain)) == (Phone.WLAN_CHAIN_MASK)(1 << currChain))
                {
                    for (int nMeasChain = 0; nMeasChain < maxChainToSearchForPeakSpur; nMeasChain++)
                    {
                        if (currChain != nMeasChain)
                        {
                            // Here the chain position itself is passed as the switch index, not an
                            // index from findEnabledChainIndexFromMask.
                            Connect_SA(ref switchResourceName, ref switchAutoConfigResourceName, 0, nMeasChain, termType);

                            // The extra arguments place the analyzer centre at the own-chain peak
                            // frequency (MHz, from the diagonal) with zero offset, so the reading
                            // is taken at that frequency rather than from a free search.
                            MeasureSpur((startScanFreq + stopScanFreq) / 2, startScanFreq, stopScanFreq, out spectrum_offsetPower[currChain][nMeasChain], out spectrum_offsetCf[currChain][nMeasChain],
                                        SAAbsolutePosition.CenterFrequency, SAPositionOffset.Zero, spectrum_offsetCf[currChain][currChain]);

                            // Adds the loss recorded for the measured chain in the first pass. A
                            // chain position skipped in that pass has a loss of 0 here.
                            spectrum_offsetPower[currChain][nMeasChain] = Math.Round(spectrum_offsetPower[currChain][nMeasChain] + pathChainLoss[nMeasChain], 2);
                            // The cell takes the reference frequency, so each row shares one
                            // frequency across its columns.
                            spectrum_offsetCf[currChain][nMeasChain] = spectrum_offsetCf[currChain][currChain];

                            // Cross-chain rows use a different trailing tag from the own-chain
                            // rows, so the two can be told apart in the log.
                            QTALogMgr.Log(String.Format("{0:0}\t{1:0.00}\t{2:0}\t{3:0.00}\t{4:0.00}\t{5:0}\t{6:0}\t{7:0.00}\t{8:0.00}\t{9:0.00}\t{10:0.00} - *%%*",
                                                    nMeasChain, dutCenterFreq, (int)rate, txPower, measuredFinalDutOutputPower[currChain], startScanFreq, stopScanFreq,
                                                    pathChainLoss[nMeasChain], spectrum_offsetPower[currChain][nMeasChain], spectrum_offsetCf[currChain][nMeasChain], measuredFinalDutOutputPower2[currChain]));
                        }
                    }
                }
            }

            // Positions outside the search range keep the default 0. Positions in range but not
            // enabled get -999 just below.
            combinedSpurPeakPower = new double[nTxChains];
            for (int currChain = 0; currChain < maxChainToSearchForPeakSpur; currChain++)
            {
                // -999 marks a chain that gives no combined value, so it never wins the maximum
                // search unless nothing else is enabled.
                combinedSpurPeakPower[currChain] = (double)-999;
                if ((chainMask & (Phone.WLAN_CHAIN_MASK)(1 << currChain)) == (Phone.WLAN_CHAIN_MASK)(1 << currChain))
                {
                    // The accumulator starts at 0 because each enabled column adds a positive
                    // term.
                    combinedSpurPeakPower[currChain] = 0;
                    for (int nMeasChain = 0; nMeasChain < maxChainToSearchForPeakSpur; nMeasChain++)
                    {
                        // Only enabled chains contribute, so a disabled chain's empty cell never
                        // enters the sum.
                        if ((chainMask & (Phone.WLAN_CHAIN_MASK)(1 << nMeasChain)) == (Phone.WLAN_CHAIN_MASK)(1 << nMeasChain))
                        {
                            combinedSpurPeakPower[currChain] += Math.Pow(DEFAULT_spur_sweepTime, (spectrum_offsetPower[currChain][nMeasChain] / DEFAULT_spur_sweepTime));
                        }
                    }
                    // Converts back with DEFAULT_spur_sweepTime * log10(sum) and rounds to two
                    // decimals. With a single contributing chain this returns that chain's own
                    // level.
                    combinedSpurPeakPower[currChain] = Math.Round((DEFAULT_spur_sweepTime) * Math.Log10(combinedSpurPeakPower[currChain]), 2);
                    QTALogMgr.Log("combinedSpurPeakPower[" + currChain + "]=" + combinedSpurPeakPower[currChain]);
                }
            }

            // The search starts from position 0 as its candidate and moves only to enabled
            // positions with a strictly higher value, so ties keep the lower position.
            int maxSpurPeakLocation = 0;
            for (int i = 1; i < maxChainToSearchForPeakSpur; i++)
            {
                if ((chainMask & (Phone.WLAN_CHAIN_MASK)(1 << i)) == (Phone.WLAN_CHAIN_MASK)(1 << i) &&
                             combinedSpurPeakPower[i] > combinedSpurPeakPower[maxSpurPeakLocation])
                {
                    maxSpurPeakLocation = i;
                }
            }
            // The reported frequency is the own-chain peak (MHz) of the winning row, which is also
            // the frequency every cell of that row was measured at.
            combinedSpurPeakPowerFrequency = spectrum_offsetCf[maxSpurPeakLocation][maxSpurPeakLocation];
            // The return value is the strongest combined spur level over all reference chains,
            // path loss included.
            return combinedSpurPeakPower[maxSpurPeakLocation];
        }

        /// <summary>
        /// Entry point for one scan segment. It sets per-chain defaults, prints the log table
        /// header, and then delegates the measurement to
        /// FindCombinedPeakPowerAndFrequencyAcrossChains, returning its combined peak level. The
        /// parameters sa_Settings through arrayGain and channelCF's role beyond logging do not feed
        /// the computation here.
        /// </summary>
        private double MeasureSpurPowerAcrossChains(double startScanFreq,
                                                      double stopScanFreq,
                                                      string switchResourceName,
                                                      string switchAutoConfigResourceName,
                                                      string termType,
                                                      Phone.WLAN_DataRate rate,
                                                      double txPower,
                                                      int channelCF,
                                                      Phone.WLAN_CHAIN_MASK chainMask,
                                                      ref SA_Settings sa_Settings,
                                                      double spurLimit,
                                                      bool bAbsoluteLimit,
                                                      double antennaGain,
                                                      double arrayGain,
                                                      out double[] dutTxPower,
                                                      out double[] measuredSpurPeakPower,
                                                      out double[] measuredSpurPeakPowerFreq,
                                                      out double combinedSpurPeakPowerFrequency)
        {
            // BitCount gives the number of enabled chains. For example, mask 3 gives 2. The (byte)
            // cast keeps only the low eight mask bits.
            int nTxChains = BitCount((byte)chainMask);
            dutTxPower = new double[nTxChains];
            measuredSpurPeakPower = new double[nTxChains];
            measuredSpurPeakPowerFreq = new double[nTxChains];

            //Preallocate all; The size of the arrays is important, so initialize them properly
            for (int ii = 0; ii < nTxChains; ii++)
            {
                // Every chain reports the requested power, since this routine does not adjust
                // power per chain.
                dutTxPower[ii] = txPower;
                // -999 with frequency 0 marks "no spur measured yet" for each enabled chain.
                measuredSpurPeakPower[ii] = (double)-999;
                measuredSpurPeakPowerFreq[ii] = (double)0;
            }

            double bw = WlanTestSharedInfo.getBWFromWlanRate(rate);
            // spectrumBW is computed here but not passed on within this method.
            double spectrumBW = getSpanBWFromWlanRate(rate);

            //print the header for individual-chain power spur detection summary 
            QTALogMgr.Log(String.Format("---------\t---------\t---------\t---------\t---------\t---------\t---------\t-----------\t---------\t-------\t-------"));
            // The header columns match the eleven fields of the rows logged per measurement:
            // chain, channel centre, rate enum, requested power, measured output power, scan start
            // and end, path loss, spur level, spur frequency and second-channel output power.
            QTALogMgr.Log(String.Format("Chain    \tCF       \tRate     \tPower    \tMeas     \tStartF   \tEndF     \tPLoss    \tSpur     \tSpurF    \tMeasChann2Pwr"));
            QTALogMgr.Log(String.Format("---------\t---------\t---------\t---------\t---------\t---------\t---------\t-----------\t---------\t-------\t-------"));

            // The per-chain combined array from the helper is not needed by callers of this
            // method, so it lands in a local.
            double[] unused;
            // The out arguments for measuredSpurPeakPower and measuredSpurPeakPowerFreq are
            // assigned by the helper and take the place of the arrays filled above.
            double final = FindCombinedPeakPowerAndFrequencyAcrossChains(channelCF, startScanFreq, stopScanFreq, chainMask, switchResourceName, switchAutoConfigResourceName, termType, rate, txPower,
                                                          out measuredSpurPeakPower, out measuredSpurPeakPowerFreq, out unused, out combinedSpurPeakPowerFrequency);
            return final;
        }
        #endregion
        #region Functions for radio prep
        /// <summary>
        /// Test step that moves one switch to one position. It opens the named switch, then sets it
        /// through swInterface, and reports success as a bool instead of throwing.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "switchName", DefaultValue = "SwitchMini",
                      Description = "Resource ID of switch", LowerLimit = "",
                      UnitOfMeasure = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "switchIndex", DefaultValue = "1",
                      Description = "switch Index", LowerLimit = "",
                      UnitOfMeasure = " ", UpperLimit = "")]
        [QTMParameter(ArgumentName = "switchPos", DefaultValue = "1",
                      Description = "switch position", LowerLimit = "",
                      UnitOfMeasure = " ", UpperLimit = "")]
        public bool SetSwitchRF(
                                    string switchName,
                                    Int32 switchIndex,
                                    Int32 switchPos
                                )
        {

            try
            {
                // Opening comes first because swInterface is used right after it on the next line.
                OpenRFSwitch(switchName);
                swInterface.SetSwitchPosition(switchIndex, switchPos);
            }
            catch (System.Exception e)
            {
                // Any failure in either call, such as an unknown switch name or a bad index, is
                // logged with the method prefix and turned into false.
                LogError("SetSwitchRF: " + e.Message);
                return false;
            }
            return true;

        }

        /// <summary>
        /// Test step that must precede the spur test. It stores the spur paths and the file names
        /// and acquires the analyzer handles that checkSAHandle and checkSAOneButtonHandle later
        /// verify.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "spurSAPathName", DefaultValue = "SpurSAPath", 
                      Description = "Spur spectrum analyzer path name; Comma separated paths for multiple chains", LowerLimit = "", UnitOfMeasure = "", 
                      UpperLimit = "")]
        [QTMParameter(ArgumentName = "testerConfigFileName", DefaultValue = "",
                      Description = "Config file name that contains Spur equipment",
                      DisplayHint = DisplayHints.FILE, LowerLimit = "", UnitOfMeasure = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "stationCalFileName", DefaultValue = "",
                      Description = "Station cal path loss file name",
                      DisplayHint = DisplayHints.FILE, LowerLimit = "", UnitOfMeasure = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "saResourceId", DefaultValue = "SpurSpecAn",
                      Description =  "Resource ID string for spur Spectrum analyzer", LowerLimit = "", UnitOfMeasure = "", UpperLimit = "")]
        #endregion
        public bool InitializeSAForSpur(  
                                          string testerConfigFileName, 
                                          string stationCalFileName,
                                          string saResourceId,
                                          string spurSAPathName
                                       )
        {
            // Cleared on each initialisation so a message from an earlier failure does not carry
            // over.
            this.errorMessage = "";

            try
            {
                // One path name per chain, indexed by the analyzer index used for path-loss
                // lookups. For example, "A,B" yields two entries, and the names are not trimmed,
                // so spaces after commas stay part of the names.
                this.spurPath = spurSAPathName.Split(',');
                //Workaround for 802.11ah path 
                if (this.spurPath.Length == 1)
                {
                    // A single name such as "SpurSAPath" is copied into four entries, so indices 0
                    // to 3 all resolve to that one path.
                    this.spurPath = new string[] { this.spurPath[0], this.spurPath[0], this.spurPath[0], this.spurPath[0] };
                }

                // Both file names are stored before the analyzer handles are requested, so those
                // calls run after this run's configuration has been set.
                ResourceManager.ConfigFileName = testerConfigFileName;
                QTAStationCalMgr.StationCalDataFileName = stationCalFileName;
                getSpecAnalyzer(saResourceId);
                // The one-button measurement handle is fetched after the analyzer, in this order.
                getSaOneButtonMeasHandle();

            }
            catch (System.Exception e)
            {
                // Any failure in splitting, configuring or acquiring handles ends initialisation
                // with a logged false.
                LogError("InitializeSAForSpur: " + e.Message);
                return false;
            }
            return true;
        }


        /*------------------------------------------------------------------------------------------
        WlanSpurTestRestrictedBandEdge_NxN
        --------------------------------------------------------------------------------------------*/
        [QTMParameter(ArgumentName = "spurPeakLimit", DefaultValue = "-20.0",
                     Description = " Spurious emission detection peak power limit in DBm", LowerLimit = "", UnitOfMeasure = "dBm", 
                     UpperLimit = "")]

        [QTMParameter(ArgumentName = "combinedSpurPeakPower", DefaultValue = "-999.0",
                      Description = "Combined spur peak power", LowerLimit = "", UnitOfMeasure = "dBm", 
                      UpperLimit = "")]
        [QTMParameter(ArgumentName = "channel2", DefaultValue = "0",
                      Description = "80+80 2nd channel Tx Center frequency in MHz or channel number", 
                      LowerLimit = "", UnitOfMeasure = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "measuredDutOutputPower2", DefaultValue = "-999.0",
                      Description = "80+80 2nd channel Measured Tx power at instrument side in DBm", 
                      LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "measuredSpurPeakPowerFreq", DefaultValue = "-999.0",
                      Description = " Measured Spur peak power frequency in MHz on each chain", 
                      LowerLimit = "", UpperLimit = "")]

        //common:
        [QTMTest]
        [QTMParameter(ArgumentName = "channel", DefaultValue = "5180",
               Description = " Tx Center frequency in MHz or channel number", LowerLimit = "",
              UnitOfMeasure = " ", UpperLimit = "")]
        [QTMParameter(ArgumentName = "rate", DefaultValue = "RATE_11N_HT20_MCS0",
                     Description = "WLAN Data rate Enums", LowerLimit = "", UnitOfMeasure = "WLAN_RATE", 
                     UpperLimit = "")]
        [QTMParameter(ArgumentName = "chainMask", DefaultValue = "3",
                      Description = "Chain mask", LowerLimit = "", UnitOfMeasure = "", 
                      UpperLimit = "")]
        [QTMParameter(ArgumentName = "antennaGain", DefaultValue = "0.0",
                     Description = "Antenna gain in DB", LowerLimit = "", UnitOfMeasure = "dB", 
                     UpperLimit = "")]
        [QTMParameter(ArgumentName = "arrayGain", DefaultValue = "-999.0",
                     Description = "array gain in DB", LowerLimit = "", UnitOfMeasure = "dB", 
                     UpperLimit = "")]
        
        [QTMParameter(ArgumentName = "txPowerStart", DefaultValue = "18.0",
                     Description = "TX Power start level in DBm", LowerLimit = "", UnitOfMeasure = "dBm", 
                     UpperLimit = "")]
        [QTMParameter(ArgumentName = "txPowerStop", DefaultValue = "0.0",
                     Description = "TX Power stop level in DBm", LowerLimit = "", UnitOfMeasure = "dBm", 
                     UpperLimit = "")]
        [QTMParameter(ArgumentName = "txPowerStep", DefaultValue = "1",
                     Description = "TX Power step size for decrementing from start power", LowerLimit = "", UnitOfMeasure = "dB", 
                     UpperLimit = "")]

        [QTMParameter(ArgumentName = "startScanFreq", DefaultValue = "4900",
                      Description = " Spurious emission detection starting scan frequency", LowerLimit = "",
                      UnitOfMeasure = "MHZ", UpperLimit = "")]
        [QTMParameter(ArgumentName = "stopScanFreq", DefaultValue = "5150",
                      Description = " Spurious emission detection stop scan frequency", LowerLimit = "",
                      UnitOfMeasure = "MHZ", UpperLimit = "")]

        //spec analyzer settings
        [QTMParameter(ArgumentName = "AutoSpuriousMeasurementSettingsEnable", DefaultValue = "False",
                      Description = "Use automatic SA settings ( true : Use vendor default values )")]
        [QTMParameter(ArgumentName = "spur_rbw", ParentName = "AutoSpuriousMeasurementSettingsEnable", DefaultValue = "1000",
                      Description = "Resolution Bandwidth for Spurious Peak Measurement", LowerLimit = "",
                      UnitOfMeasure = "KHZ", UpperLimit = "")]
        [QTMParameter(ArgumentName = "spur_vbw", ParentName = "AutoSpuriousMeasurementSettingsEnable", DefaultValue = "3000",
                      Description = "Video Bandwidth for Spurious Peak Measurement", LowerLimit = "",
                      UnitOfMeasure = "KHZ", UpperLimit = "")]
        [QTMParameter(ArgumentName = "spur_detectionType", ParentName = "AutoSpuriousMeasurementSettingsEnable", DefaultValue = "3",
                      Description = "Detection Type", LowerLimit = "", UnitOfMeasure = "Detection Type", 
                      UpperLimit = "")]
        [QTMParameter(ArgumentName = "spur_traceType", ParentName = "AutoSpuriousMeasurementSettingsEnable", DefaultValue = "4",
                      Description = "Trace Type", LowerLimit = "", UnitOfMeasure = "Trace Type", 
                      UpperLimit = "")]
        //Auto sweep
        [QTMParameter(ArgumentName = "AutoSweepTimeEnable", DefaultValue = "True",
                      Description = "Auto setting for sweep time ( false : use input sweep times )")]
        [QTMParameter(ArgumentName = "spur_sweepTime", ParentName = "AutoSweepTimeEnable", DefaultValue = "1",
                      Description = "VBW in KHz", LowerLimit = "",
                      UnitOfMeasure = "Ms", UpperLimit = "")]
        [QTMParameter(ArgumentName = "CP_sweepTime", ParentName = "AutoSweepTimeEnable", DefaultValue = "10",
                      Description = "VBW in KHz", LowerLimit = "",
                      UnitOfMeasure = "Ms", UpperLimit = "")]

        //Auto attenuation
        [QTMParameter(ArgumentName = "AutoAttenuationEnable", DefaultValue = "True",
                      Description = "Auto attenuation ( false : use input attenuation for spur and channel power measurement )")]
        [QTMParameter(ArgumentName = "spur_attenuation", ParentName = "AutoAttenuationEnable", DefaultValue = "30.0",
                      Description = "Attenuation setting for spur measurement", LowerLimit = "",
                      UnitOfMeasure = "dB", UpperLimit = "")]
        [QTMParameter(ArgumentName = "spur_refLevel", ParentName = "AutoAttenuationEnable", DefaultValue = "3.0",
                      Description = "Reference Level for spur measurement", LowerLimit = "",
                      UnitOfMeasure = "dB", UpperLimit = "")]
        [QTMParameter(ArgumentName = "CP_attenuation", ParentName = "AutoAttenuationEnable", DefaultValue = "30.0",
                      Description = "Attenuation for Channel Power Measurement", LowerLimit = "",
                      UnitOfMeasure = "dB", UpperLimit = "")]
        [QTMParameter(ArgumentName = "CP_refLevel", ParentName = "AutoAttenuationEnable", DefaultValue = "10.0",
                      Description = "Reference Level for Channel Power Measurement", LowerLimit = "",
                      UnitOfMeasure = "dB", UpperLimit = "")]
        //Auto trace average
        [QTMParameter(ArgumentName = "AutoTraceAveragesEnable", DefaultValue = "True",
                      Description = "Auto setting for number of averaging ( false : use input sweep times )")]
        [QTMParameter(ArgumentName = "spur_traceAverages", ParentName = "AutoTraceAveragesEnable", DefaultValue = "10",
                      Description = "Trace Average for Initial Spurious Search", LowerLimit = "",
                      UnitOfMeasure = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "spur_finalTraceAverages", ParentName = "AutoTraceAveragesEnable", DefaultValue = "100",
                      Description = "Trace Average for Final Spurious Peak Search", LowerLimit = "",
                      UnitOfMeasure = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "CP_traceAverages", ParentName = "AutoTraceAveragesEnable", DefaultValue = "10",
                      Description = "Trace Average for Channel Power Measurement", LowerLimit = "",
                      UnitOfMeasure = "", UpperLimit = "")]

        [QTMParameter(ArgumentName = "CP_rbw", DefaultValue = "1000", Description = "Resolution Bandwidth for Channel Power Measurement",
                      LowerLimit = "", UnitOfMeasure = "KHZ", UpperLimit = ", ")]
        [QTMParameter(ArgumentName = "CP_vbw", DefaultValue = "3000",
                      Description = "Video Bandwidth for Channel Power Measurement", LowerLimit = "",
                      UnitOfMeasure = "KHZ ", UpperLimit = ", ")]
        [QTMParameter(ArgumentName = "CP_detectorType", DefaultValue = "3",
                      Description = "Detector Type for Channel Power Measurement", LowerLimit = "", UnitOfMeasure = ", ",
                      UpperLimit = " ")]
        [QTMParameter(ArgumentName = "CP_traceType", DefaultValue = "1",
                      Description = "Trace Type for Channel Power Measurement", LowerLimit = "", UnitOfMeasure = "", 
                      UpperLimit = "")]


        //RF configuration parameters
        [QTMParameter(ArgumentName = "dutTxSettlingDelay", DefaultValue = "10",
                      Description = "DUT Tx setting time delay in ms", LowerLimit = "",
                      UnitOfMeasure = "ms", UpperLimit = "")]
        [QTMParameter(ArgumentName = "switchResourceName", DefaultValue = "SWITCH_1",
                      Description = "RF switch name", LowerLimit = "",  UnitOfMeasure = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "switchAutoConfigResourceName", DefaultValue = "",
                      Description = "RF switches auto-configuration file name", LowerLimit = "", UnitOfMeasure = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "termType", DefaultValue = "",
                      Description = "Path termination type string for RF switches auto-configuration", LowerLimit = "", UnitOfMeasure = "", UpperLimit = "")]

        //output:
        [QTMParameter(ArgumentName = "dutTxPower", DefaultValue = "-999.0",
                      Description = " Dut Tx power in DBm on each chain", LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "measuredDutOutputPower", DefaultValue = "-999.0",
                      Description = " Measured Tx power on each chain at instrument side in DBm", LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "measuredSpurPeakPower", DefaultValue = "-999.0",
                      Description = " Measured Spur peak power on each chain in DBm", LowerLimit = "", UpperLimit = "")]

        public bool WlanSpurTestRestrictedBandEdge_NxN(
                                              double channel,
                                              Phone.WLAN_DataRate rate,
                                              Phone.WLAN_CHAIN_MASK chainMask,
                                              double antennaGain,
                                              double arrayGain,
                                              double txPowerStart,
                                              double txPowerStop,
                                              double txPowerStep,
                                              double[] startScanFreq,
                                              double[] stopScanFreq,
                                              double spurPeakLimit,

                                              //spec analyzer settings
                                              bool AutoSpuriousMeasurementSettingsEnable,
                                              int spur_rbw,
                                              int spur_vbw,
                                              DetectionTypeOption spur_detectionType,
                                              TraceTypeOption spur_traceType,

                                              bool AutoSweepTimeEnable,
                                              double spur_sweepTime,
                                              double CP_sweepTime,

                                              bool AutoAttenuationEnable,
                                              double spur_attenuation,
                                              double spur_refLevel,
                                              double CP_attenuation,
                                              double CP_refLevel,

                                              bool AutoTraceAveragesEnable,
                                              int spur_traceAverages,
                                              int spur_finalTraceAverages,
                                              int CP_traceAverages,

                                              int CP_rbw,
                                              int CP_vbw,
                                              DetectionTypeOption CP_detectorType,
                                              TraceTypeOption CP_traceType,

                                              int dutTxSettlingDelay,
                                              string switchResourceName,
                                              string switchAutoConfigResourceName,
                                              string termType,

                                              //outputs
                                              out double[] dutTxPower,
                                              out double[] measuredDutOutputPower,
                                              out double[] measuredSpurPeakPower,
                                              out double[] measuredSpurPeakPowerFreq,
                                              out double combinedSpurPeakPower,

                                              double channel2,
                                              out double[] measuredDutOutputPower2
                                              )
        {
            // Main band-edge spur test. It searches from txPowerStart down to txPowerStop for the
            // highest power whose spurs stay within spurPeakLimit over each scan segment. The
            // search itself is done by FindMaxPowerSpurComplianceAllSegments, and its result
            // becomes this method's result.
            QTALogMgr.Log(String.Format("\n*************** WlanSpurTestRestrictedBandEdge_NxN ********************"));

            //At the very beginning set the variables for early return
            measuredDutOutputPower = new double[] { -999.99 };
            // Each output starts as a one-element -999.99 array, so an early false return or an
            // exception still leaves every out parameter assigned with an obvious sentinel.
            measuredDutOutputPower2 = new double[] { -999.99 };
            measuredSpurPeakPower = new double[] { -999.99 };
            measuredSpurPeakPowerFreq = new double[] { -999.99 };
            dutTxPower = new double[] { -999.99 };
            combinedSpurPeakPower = -999.99;

            //In the spur mode, we can only measure one scan frequency for one segment spur for each run, so the input are like startScanFreq = 4880, stopScanFreq = 4890
            //However, currently we cannot test all the spurs in one run since the number of arguments have to be same for each element of the array. For example:
            //       startScanFreq = {4880, 4890}
            //       stopScanFreq = {4890, 4900}
            //to avoid such error, we compare the length of startScanFreq and stopScanFreq, and adapt the smaller length for the "for" loop
            int arrayLenOfStartStopScanFreq = startScanFreq.Length <= stopScanFreq.Length ? startScanFreq.Length : stopScanFreq.Length;
            // Example: three start frequencies and two stop frequencies give a length of 2, so
            // only the first two segments can be paired.
            double[] measuredFinalDutOutputPower2 = new double[arrayLenOfStartStopScanFreq];

            try
            {
                //stop DUT tx at preset
                WlanTestSharedInfo.Dut.StopDutTx();
                
                // The preset comes after the DUT transmission is stopped, and the fixed 5000 ms
                // sleep gives the analyzer time to finish the preset before it is reconfigured.
                saHandle.Preset();
                System.Threading.Thread.Sleep(5000);

                //Get Spec Analyzer Settings for Spur
                SA_operationSettings.AutoSpuriousMeasurementSettingsEnable = AutoSpuriousMeasurementSettingsEnable;
                // These copies fill the shared SA_operationSettings object that the measurement
                // helpers read. They have to be set before any sweep in this run.
                SA_operationSettings.spur_rbw = spur_rbw;
                SA_operationSettings.spur_vbw = spur_vbw;
                SA_operationSettings.spur_detectMode = spur_detectionType;
                SA_operationSettings.spur_traceType = spur_traceType;
                SA_operationSettings.spur_sweepTime = spur_sweepTime;

                SA_operationSettings.spur_attenuation = spur_attenuation;
                SA_operationSettings.spur_refLevel = spur_refLevel;

                SA_operationSettings.AutoSweepTimeEnable = AutoSweepTimeEnable;
                // The property name is spelled AutoAttenuatonEnable on the settings type, and it
                // takes the AutoAttenuationEnable argument.
                SA_operationSettings.AutoAttenuatonEnable = AutoAttenuationEnable;

                SA_operationSettings.CP_rbw = CP_rbw;
                SA_operationSettings.CP_vbw = CP_vbw;

                SA_operationSettings.spur_traceAverages = spur_traceAverages;
                SA_operationSettings.spur_finalTraceAverages = spur_finalTraceAverages;
                SA_operationSettings.CP_traceAverages = CP_traceAverages;

                SA_operationSettings.CP_sweepTime = CP_sweepTime;
                SA_operationSettings.CP_attenuation = CP_attenuation;
                SA_operationSettings.CP_refLevel = CP_refLevel;
                SA_operationSettings.CP_sweepTime = CP_sweepTime;
                SA_operationSettings.CP_detectorType = CP_detectorType;
                SA_operationSettings.CP_traceType = CP_traceType;

                // The search walks downward in power. For example, start 18 and stop 0 passes,
                // while stop 20 with start 18 throws before any measurement.
                if (txPowerStop > txPowerStart)
                {
                    throw new WLANCustomException(String.Format("Tx Power stop {0} cannot be higher than Tx power start {1}, search for spur always starts from higher power to lower power", txPowerStop, txPowerStart));
                }

                // Both handle checks run before any measurement, so a test started without
                // InitializeSAForSpur fails here and is caught below.
                checkSAHandle();
                checkSAOneButtonHandle();

                //Step you provide negative step(s)
                txPowerStep = txPowerStep >= 0 ? txPowerStep : -1 * txPowerStep;

                // The chain count drives the gain term used when no array gain is given.
                int nTxChains = BitCount((byte)chainMask);

                //Calculate Spur Peak Limit and Peak Limit including antenna gain and Array gain
                double totalTxPowerAndAntennaGain;
                // A negative arrayGain, including the default -999, selects the derived term
                // DEFAULT_spur_sweepTime * log10(nTxChains) in place of an explicit array gain.
                if (arrayGain < 0)
                {
                    totalTxPowerAndAntennaGain = antennaGain + DEFAULT_spur_sweepTime * Math.Log10(nTxChains);
                }
                else
                {
                    // Example: antennaGain 0 and arrayGain 3 give a total of 3, so a spurPeakLimit
                    // of -20 gives a combinedSpurPeakLimit of -23.
                    totalTxPowerAndAntennaGain = antennaGain + arrayGain;
                }
                // The combined limit is stored in a field, not a local, so code outside this
                // method can read it. It is rounded to two decimals.
                combinedSpurPeakLimit = Math.Round(spurPeakLimit - totalTxPowerAndAntennaGain, 2);

                double referenceLevel = QTAStationCalMgr.GetPathLoss(spurPath[0], chanId2FreqMhz((int)channel));

                if (AutoAttenuationEnable)
                {
                    // The noise floor target sits 22 dB below the spur limit. For example, -20
                    // gives -42, which is then capped at maxTargetedNoiseFloor if it is higher.
                    double targetedNFloor = spurPeakLimit - 22;
                    if (targetedNFloor > maxTargetedNoiseFloor)
                    {
                        targetedNFloor = maxTargetedNoiseFloor;
                    }

                    //stop DUT tx for noise floor estimation
                    WlanTestSharedInfo.Dut.StopDutTx();

                    // The reference level is estimated over the fixed noise-floor frequency range
                    // and overrides the spur_refLevel copied above.
                    SA_operationSettings.spur_refLevel = CalculateRefLevel(startFreqForNoiseFloorEstimation, stopFreqForNoiseFloorEstimation, targetedNFloor);
                }
                // Transmission resumes whichever branch ran, so the DPD status polling below sees
                // an active DUT.
                WlanTestSharedInfo.Dut.ResumeDutTx();

                //make sure that we got a DONE signal from the DUT
                uint testDone = 0;
                uint maxCalLength_TxChainsMs;

                // With 5 the poll budget is 5000 elapsed units, advanced by PER_VSG_TIMEOUT_SEC
                // per round, and each round sleeps that many milliseconds.
                maxCalLength_TxChainsMs = 5;
                for (int elapsedMs = 0; elapsedMs < (int)maxCalLength_TxChainsMs * 1000; elapsedMs += PER_VSG_TIMEOUT_SEC)
                {
                    WlanTestSharedInfo.Dut.dpdComplete(out testDone);
                    // Status 1 or 2 ends the wait at once. Other values keep polling until the
                    // budget runs out.
                    if (testDone == 1 || testDone == 2)
                    {
                        break;
                    }

                    Thread.Sleep(PER_VSG_TIMEOUT_SEC);
                }
                // Only a status still 0 after the loop fails the test. Any non-zero final status
                // lets the test go on.
                if (testDone == 0)
                {
                   QTALogMgr.Error("WlanSpurTestRestrictedBandEdge_NxN() failed: DPD calibration time out");
                   return false;
                }

                double maxPower_dBm = -999;
                // Passes true and the full segment arrays. The helper fills every out parameter,
                // replacing the -999.99 defaults, and its bool decides this method's result.
                if (FindMaxPowerSpurComplianceAllSegments(txPowerStart, txPowerStop, txPowerStep, spurPeakLimit,
                                                true, chainMask, antennaGain, arrayGain, channel, channel2, rate, 
                                                startScanFreq, stopScanFreq, dutTxSettlingDelay, switchResourceName, 
                                                switchAutoConfigResourceName, termType, out maxPower_dBm,
                                                out dutTxPower, out measuredDutOutputPower, out measuredDutOutputPower2,
                                                out measuredSpurPeakPower, out measuredSpurPeakPowerFreq, out combinedSpurPeakPower, out measuredFinalDutOutputPower2))
                {
                    return true;
                }

                return false;
                
            }
            catch (System.Exception e)
            {
                // Any exception, including the stop or abort exception and the power range check,
                // is logged with the method prefix. The outputs then keep whatever values they
                // held when it was thrown.
                LogError("WlanSpurTestRestrictedBandEdge_NxN: " + e.Message);
                return false;
            }
        }
    }
}
