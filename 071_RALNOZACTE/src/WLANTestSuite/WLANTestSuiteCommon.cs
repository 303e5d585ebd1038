using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TestResource;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WCNTester;
using static QC.QMSLPhone.Phone;

namespace RALNOZA.CTE.WLANTestSuite
{
    /// <summary>
    /// What the suite's test steps share: the error message of the last step, the tester handles
    /// and the station path-loss names, the spectrum analyzer settings, the PER and averaging
    /// helpers and the channel-to-frequency conversion.
    /// </summary>
    public partial class WLANTestSuite
    {
        /// <summary>Most chains a WLAN tester measures at once.</summary>
        private const int WLAN_MAX_NUM_CHAINS = 4;

        /// <summary>How a set of measurements in dB is averaged: Log10 for powers, Log20 for amplitudes such as EVM.</summary>
        private enum AvgType { Linear, Log10, Log20 }

        /// <summary>The chains of a per-chain result, by index.</summary>
        private enum Chains { Chain0, Chain1, Chain2, Chain3 }

        /// <summary>Testers opened in this run, by resource ID.</summary>
        private static readonly Dictionary<string, IWCNTesterInterface_WLAN> wlanTesterList = new Dictionary<string, IWCNTesterInterface_WLAN>();

        private SA_Settings SA_operationSettings;
        private string[] txCalPathName = new string[0];
        private string[] rxCalPathName = new string[0];
        private bool _txCalTableLoaded;
        private bool _rxCalTableLoaded;
        private int nUM_EVM_AVG = 1;
        private int lastSwitchPos = -1;
        private double lastPowerSetting;
        private double[] measuredCurrentDutOutputPower;
        private double[] measuredCurrentDutOutputPower2;
        private double[] measuredFinalDutOutputPower;
        private double[] measuredFinalDutOutputPower2;
        private readonly List<double> commandedTxPowerList = new List<double>();

        /// <summary>Error text of the last step; empty when it passed.</summary>
        [QTMParameter(IOType = ParameterIOType.Output, Description = "Error Message")]
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        /// <summary>TX station path-loss names, one per chain.</summary>
        private string[] TxCalPathName
        {
            get { return txCalPathName; }
        }

        /// <summary>RX station path-loss names, one per chain.</summary>
        private string[] RxCalPathName
        {
            get { return rxCalPathName; }
        }

        private void LogError(string message)
        {
            errorMessage = message;
            QTALogMgr.Error(message);
        }

        /// <summary>
        /// Takes the WLAN tester of wlanTesterResourceID from the resource manager, unless one is
        /// held already and alwaysGetHandle is false.
        /// </summary>
        private void getWLANTestBox(bool alwaysGetHandle = false)
        {
            if (!alwaysGetHandle && WLANTestBox != null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(wlanTesterConfigFile))
            {
                ResourceManager.ConfigFileName = wlanTesterConfigFile;
            }
            WLANTestBox = ResourceManager.GetAnInstrument(wlanTesterResourceID, this) as IWCNTesterInterface_WLAN;
            if (WLANTestBox == null)
            {
                throw new WLANCustomException("No WLAN tester for resource " + wlanTesterResourceID);
            }
        }

        /// <summary>
        /// Connects the WLAN tester of a resource ID from the tester configuration file, the step
        /// the others ask for ("Please run InitializeWLANTester"), and takes its capabilities.
        /// </summary>
        [QTMTest("Initialize and connect to the WLAN tester")]
        [QTMParameter("testerConfigFileName", "C:\\Talvavan\\WCN\\ProdTests\\ConfigFiles\\WCNTesterConfig.xml", " ", " ", "filePathName", "WLAN Tester Config File name including path", DisplayHint = DisplayHints.FILE)]
        [QTMParameter("WlanTesterResourceID", "WLANTester", " ", " ", "ResourceID", "Tester ResourceID")]
        public bool InitializeWLANTester(string testerConfigFileName, string WlanTesterResourceID)
        {
            errorMessage = "";
            try
            {
                wlanTesterConfigFile = testerConfigFileName;
                wlanTesterResourceID = WlanTesterResourceID;
                WlanTestSharedInfo.WlanTesterResourceID = WlanTesterResourceID;
                getWLANTestBox(true);
                ((IWCNTester)WLANTestBox).ConnectToTester(true);
                caps = WLANTestBox.getCapabilities();
                WlanTestSharedInfo.Mimo = caps.mimo;
                WlanTestSharedInfo.CompositeEVM = caps.CompositeEVMSupported;
                wlanTesterList[WlanTesterResourceID] = WLANTestBox;
            }
            catch (Exception ex)
            {
                LogError("InitializeWLANTester() failed: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>The same tester, used for its MIMO (multi-chain) measurements.</summary>
        private void getWLANTestBox_MIMO()
        {
            getWLANTestBox();
            WLANTestBox_MIMO = WLANTestBox;
        }

        /// <summary>Sets the DUT index of a multi-DUT station (global variable DutIndex) before the file extension; DUT 0 keeps the name.</summary>
        private void InsertGvDutIndexToFilePath(ref string filePath)
        {
            string dutIndex;
            int index;
            if (GlobalVariable.GetGlobalVariable("DutIndex", out dutIndex) && int.TryParse(dutIndex, out index) && index > 0)
            {
                filePath = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath) + "_" + index + Path.GetExtension(filePath));
            }
        }

        /// <summary>
        /// The DUT control has no CCA query, so the wait before a measurement is a settle of one
        /// millisecond per retry.
        /// </summary>
        private void whileWaitCCAbusyFormaxRetryTimes(int maxRetryTimes)
        {
            Thread.Sleep(Math.Max(0, maxRetryTimes));
        }

        private ResultsPER getEmptyResultsPER()
        {
            return new ResultsPER { PacketErrorRatio = 100.0, NumberOfXmitPkts = 0, NumberOfBadPkts = 0, rssi = -999 };
        }

        /// <summary>
        /// Averages count measurements in dB: Log10 averages their powers, Log20 their amplitudes,
        /// Linear the values themselves; also gives the largest and smallest.
        /// </summary>
        private void AverageTestResult(double[] values, int count, AvgType avgType, out double average, out double max, out double min)
        {
            int n = Math.Min(count, values.Length);
            double sum = 0;
            max = double.MinValue;
            min = double.MaxValue;
            for (int i = 0; i < n; i++)
            {
                double v = values[i];
                max = Math.Max(max, v);
                min = Math.Min(min, v);
                sum += avgType == AvgType.Linear ? v : Math.Pow(10, v / (avgType == AvgType.Log10 ? 10.0 : 20.0));
            }
            if (n == 0)
            {
                average = max = min = -999.0;
                return;
            }
            average = avgType == AvgType.Linear ? sum / n : (avgType == AvgType.Log10 ? 10.0 : 20.0) * Math.Log10(sum / n);
        }

        /// <summary>EVM at targetPower, interpolated between the two nearest measured powers of a sweep.</summary>
        private double findEvmAtTargetPower(double[] evm, double[] power, double targetPower)
        {
            int[] order = Enumerable.Range(0, power.Length).OrderBy(i => power[i]).ToArray();
            if (order.Length == 0) return -999.0;
            if (targetPower <= power[order[0]]) return evm[order[0]];
            for (int k = 1; k < order.Length; k++)
            {
                int lo = order[k - 1], hi = order[k];
                if (targetPower <= power[hi])
                {
                    return power[hi] == power[lo] ? evm[hi] : evm[lo] + (evm[hi] - evm[lo]) * (targetPower - power[lo]) / (power[hi] - power[lo]);
                }
            }
            return evm[order[order.Length - 1]];
        }

        /// <summary>
        /// Highest power of a sweep whose EVM still meets evmLimit, interpolated where the EVM
        /// crosses the limit; -999 when no point meets it.
        /// </summary>
        private double findMaxPowerCompliantEVM(double[] evm, double[] power, double evmLimit)
        {
            int[] order = Enumerable.Range(0, power.Length).OrderBy(i => power[i]).ToArray();
            double best = -999.0;
            for (int k = 0; k < order.Length; k++)
            {
                int i = order[k];
                if (evm[i] > evmLimit) break;
                best = power[i];
                if (k + 1 < order.Length && evm[order[k + 1]] > evmLimit && evm[order[k + 1]] != evm[i])
                {
                    int j = order[k + 1];
                    best = power[i] + (power[j] - power[i]) * (evmLimit - evm[i]) / (evm[j] - evm[i]);
                }
            }
            return best;
        }

        /// <summary>
        /// Centre frequency in MHz of a WLAN channel number: 2.4 GHz channels 1 to 13 and 14,
        /// 4.9 GHz channels 182 to 196, 5 GHz channels, and a value above 1000 taken as MHz already.
        /// </summary>
        public static int chanId2FreqMhz(int channel)
        {
            if (channel > 1000) return channel;
            if (channel == 14) return 2484;
            if (channel >= 1 && channel < 14) return 2407 + 5 * channel;
            if (channel >= 182 && channel <= 196) return 4000 + 5 * channel;
            return 5000 + 5 * channel;
        }

        /// <summary>Takes the blocker tester of blkrTesterResourceID from the resource manager, unless one is held and alwaysGetHandle is false.</summary>
        private void getBlockerTestBox(bool alwaysGetHandle = false)
        {
            if (!alwaysGetHandle && BlockerTestBox != null)
            {
                return;
            }
            ResourceManager.ConfigFileName = blkrTesterConfigFilePath;
            BlockerTestBox = ResourceManager.GetAnInstrument(blkrTesterResourceID, this) as IWCNTesterInterface_Blocker;
            if (BlockerTestBox == null)
            {
                throw new WLANCustomException("No blocker tester for resource " + blkrTesterResourceID);
            }
        }

        /// <summary>Turns the blocker generator's output off.</summary>
        private void DisableBlockerVSG()
        {
            BlockerTestBox.generator.VsgEnableRfPortMask(1, false, 1);
        }

        /// <summary>
        /// Sends the blocker signal: packets of rate at power (plus the blocker path loss) on a
        /// channel or frequency in MHz; numPackets 0 sends until DisableBlockerVSG.
        /// </summary>
        private void EnableBlockerVSGContinuous(double power, uint channel, WLAN_RATE rate, double pathLoss, int numPackets)
        {
            IWCNTesterInterface_SCPI generator = BlockerTestBox.generator;
            generator.SetVsgModulationPortMask(1, rate);
            generator.VsgSetPortMask(1, chanId2FreqMhz((int)channel), power + pathLoss);
            generator.VsgEnableRfPortMask(1, true, numPackets);
        }

        /// <summary>As above, playing the waveform file blkWaveFileName from the generator's ARB memory.</summary>
        private void EnableBlockerVSGContinuous(double power, uint channel, WLAN_RATE rate, double pathLoss, int numPackets, string blkWaveFileName, out string blkWaveNamesArb)
        {
            string[] waveNamesArb;
            BlockerTestBox.generator.LoadArbWaveformFiles(1, rate, new string[] { blkWaveFileName }, out waveNamesArb);
            blkWaveNamesArb = waveNamesArb.Length > 0 ? waveNamesArb[0] : "";
            EnableBlockerVSGContinuous(power, channel, rate, pathLoss, numPackets);
        }

        /// <summary>
        /// Raises the blocker power from startPower towards stopPower in stepSize steps while the
        /// desired signal stays at desiredRxPower, measuring the PER at each step against the upper
        /// limit of the test's PER result; returns the last passing and the first failing blocker
        /// power with every point measured.
        /// </summary>
        private PER_SearchResults findBlkrPERpower(double startPower, double stopPower, uint blockerChannel, WLAN_RATE blockerRate,
            double stepSize, int numPkts, double desiredRxPower, uint channel, uint channel2, WLAN_RATE rate,
            WLAN_Gen6_ChannelBondingState cbState, int rxChain, bool LDPC, bool STBC, int msecDelaybeforePktSend, string blkWaveFileName,
            out List<double> perValues, out List<int> rssiValues, out List<double> blkrPwrValues, bool vsgOnePort = false)
        {
            perValues = new List<double>();
            rssiValues = new List<int>();
            blkrPwrValues = new List<double>();
            double perLimit = QTMInfo.ParamUL("PER");
            double blockPathLoss = QTAStationCalMgr.GetPathLoss(blkrStationCalPathName, chanId2FreqMhz((int)blockerChannel));
            uint vsgPortMask = vsgOnePort ? 1 : (uint)rxChain;
            double direction = stopPower >= startPower ? 1 : -1;
            ResultsPER passResults = getEmptyResultsPER();
            ResultsPER failResults = getEmptyResultsPER();
            double passPower = -999.99;
            for (double power = startPower; direction * (stopPower - power) >= 0; power += direction * stepSize)
            {
                DisableBlockerVSG();
                string waveNamesArb;
                if (string.IsNullOrEmpty(blkWaveFileName))
                    EnableBlockerVSGContinuous(power, blockerChannel, blockerRate, blockPathLoss, 0);
                else
                    EnableBlockerVSGContinuous(power, blockerChannel, blockerRate, blockPathLoss, 0, blkWaveFileName, out waveNamesArb);
                ResultsPER results = IMMeasurePer_NxN(numPkts, desiredRxPower, channel, channel2, rxChain, cbState, rate, LDPC, STBC, msecDelaybeforePktSend, vsgPortMask, new uint[4]);
                DisableBlockerVSG();
                perValues.Add(results.PacketErrorRatio);
                rssiValues.Add(results.rssi);
                blkrPwrValues.Add(power);
                bool pass = results.PacketErrorRatio < perLimit;
                QTALogMgr.Log(string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5:0.00}\t{6:0.0000}\t{7}/{8}\t{9}\t{10}", chanId2FreqMhz((int)channel), channel2, (uint)rate, rxChain,
                    chanId2FreqMhz((int)blockerChannel), power, results.PacketErrorRatio, results.NumberOfBadPkts, results.NumberOfXmitPkts, results.rssi, pass ? "Pass" : "Fail"));
                if (!pass)
                {
                    failResults = results;
                    return new PER_SearchResults(passPower, power, passResults.PacketErrorRatio, failResults.PacketErrorRatio, passResults.NumberOfXmitPkts, passResults.NumberOfBadPkts, passPower > -999, passResults.rssi);
                }
                passPower = power;
                passResults = results;
            }
            QTALogMgr.Error("Hit the blocker stop power with no PER test failures. Stop limit: " + string.Format("{0:0.00}", stopPower));
            return new PER_SearchResults(passPower, passPower, passResults.PacketErrorRatio, passResults.PacketErrorRatio, passResults.NumberOfXmitPkts, passResults.NumberOfBadPkts, false, passResults.rssi);
        }
    }
}
