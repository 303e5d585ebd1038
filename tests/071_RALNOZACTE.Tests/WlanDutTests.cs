using System.Collections.Generic;
using System.IO;
using System.Text;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernel;
using RALNOZA.CTE.WlanDutControl;
using WlanDutWrapper = RALNOZA.CTE.WlanDutWrapper.WlanDutWrapper;
using RALNOZA.CTE.WLANTestSuite;
using Xunit;

// The phone and the suite's shared DUT are one per process: the linked Bench.cs turns off parallel tests.

namespace WlanDut.Tests
{
    /// <summary>
    /// The WLAN DUT as the suite drives it: the wrapper creates the DUT control for a WCN id, its QTM
    /// steps reach the phone's WLAN firmware, and the calibration steps run against a bench whose
    /// crystal is on frequency at one tuning cap.
    /// </summary>
    public class WlanDutTests
    {
        private readonly Phone phone = Phone.PhoneInstance;

        private WlanDutWrapper ConnectDut(int wlanId)
        {
            phone.ConnectToServer(1, Phone.TargetType.QLIB_TARGET_TYPE_MSM_MDM, Phone.DiagType.QLIB_DIAG_TYPE_STANDARD);
            WlanDutWrapper wrapper = new WlanDutWrapper();
            Assert.True(wrapper.ConnectVirtualDut(Phone.TargetType.QLIB_TARGET_TYPE_MSM_MDM, wlanId));
            return wrapper;
        }

        /// <summary>The bench: the carrier is off by 0.5 ppm per cap step from the cap where it is on frequency.</summary>
        private void BenchCrystalOnFrequencyAt(int cap)
        {
            WlanTestSharedInfo.Dut.SetDelegate(new GetCWFreqErrDelegate((freq, chain) => (cap - (int)phone.WlanXtalCap) * phone.WlanXtalPpmPerStep));
        }

        [Fact]
        public void WrapperSetsUpTheDutAndItsOtpAndRegisters()
        {
            WlanDutWrapper wrapper = ConnectDut(6180);
            Assert.IsType<DUT_QC6180>(WlanTestSharedInfo.Dut);
            Assert.Equal(6180, phone.WlanId);

            Assert.True(wrapper.WlanSetOtpBDAddress("0A1B2C3D4E5F"));
            string bdAddress;
            Assert.True(wrapper.WlanGetOtpBDAddress(out bdAddress));
            Assert.Equal("a:1b:2c:3d:4e:5f", bdAddress);

            WlanTestSharedInfo.Dut.SetPhyId(0);
            ((IWlanReg)WlanTestSharedInfo.Dut).RegWrite(0x5280, 0xBEEF);
            string regValue;
            Assert.True(wrapper.RegisterRead("5280", out regValue));
            Assert.Equal("0xBEEF", regValue);
        }

        [Fact]
        public void XtalCalibrationTunesTheCrystalOntoFrequency()
        {
            ConnectDut(6180);
            phone.WlanXtalCap = 64;
            BenchCrystalOnFrequencyAt(70);
            WLANTestSuiteCalibration calibration = new WLANTestSuiteCalibration();
            Assert.True(calibration.WlanXtalCalInit(0, 1, 30, Phone.WLAN_XTAL_STORAGE_OTP.WLAN_XTAL_STORAGE_NONE, 64));

            uint xtalCap;
            double freqErrPpm;
            Assert.True(calibration.WlanXtalCalibration(5180, Phone.WLAN_SINGLE_CHAIN_MASK.WLAN_SINGLE_CHAIN_0, 10, 0, 0, 1, out xtalCap, out freqErrPpm));
            Assert.Equal(70u, xtalCap);
            Assert.Equal(0, freqErrPpm);
        }

        [Theory]
        [InlineData(2u, 66, true)]     // 1 ppm off at the start is within 2 ppm
        [InlineData(1u, 200, false)]   // on frequency only beyond the last cap (127): 36.5 ppm left
        public void XtalCalibrationPassesOnlyWithinTheTolerance(uint tolerancePpm, int capOnFrequency, bool pass)
        {
            ConnectDut(6180);
            phone.WlanXtalCap = 64;
            BenchCrystalOnFrequencyAt(capOnFrequency);
            WLANTestSuiteCalibration calibration = new WLANTestSuiteCalibration();
            Assert.True(calibration.WlanXtalCalInit(0, tolerancePpm, 30, Phone.WLAN_XTAL_STORAGE_OTP.WLAN_XTAL_STORAGE_NONE, 64));

            uint xtalCap;
            double freqErrPpm;
            Assert.Equal(pass, calibration.WlanXtalCalibration(5180, Phone.WLAN_SINGLE_CHAIN_MASK.WLAN_SINGLE_CHAIN_0, 10, 0, 0, 1, out xtalCap, out freqErrPpm));
        }

        internal static Dictionary<string, string> RunStep(DotNetKernel kernel, string step, params string[] values)
        {
            object info = null;
            Assert.True(kernel.GetAllParamInfo(step, ref info));
            object[,] table = (object[,])info;
            for (int v = 0; v < values.Length; v += 2)
                for (int i = 0; i < table.GetLength(1); i++)
                    if ((string)table[0, i] == values[v]) table[3, i] = values[v + 1];
            object output = null;
            Assert.True(kernel.RunTest(step, ref info, ref output) == DotNetKernel.iPassed, step);
            Dictionary<string, string> results = new Dictionary<string, string>();
            for (int i = 0; i < ((object[,])output).GetLength(1); i++)
                results[(string)((object[,])output)[0, i]] = System.Convert.ToString(((object[,])output)[3, i]);
            return results;
        }

        [Fact]
        public void TheKernelGivesAnArgumentTheParameterNamedForItWhateverItsCase()
        {
            DotNetKernel kernel = new DotNetKernel();
            string list = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(typeof(WLANTestSuite).Assembly.Location, ref list, false, ref hide));
            object info = null;
            Assert.True(kernel.GetAllParamInfo("RALNOZA.CTE.WlanDutWrapper.WlanDutWrapper.ConnectVirtualDut", ref info));
            object[,] table = (object[,])info;
            int column = 0;
            while ((string)table[0, column] != "wlanID")
                column++;
            Assert.Equal("5", table[3, column]);   // the default of the step's "wlanId"
        }

        [Fact]
        public void OtpMacMcnBoardDataVersionAndNoiseFloorStepsReachTheDutsNvmem()
        {
            DotNetKernel kernel = new DotNetKernel();
            string list = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(typeof(WLANTestSuite).Assembly.Location, ref list, false, ref hide));
            const string Connect = "RALNOZA.CTE.WlanDutWrapper.WlanDutWrapper.ConnectVirtualDut", Cal = "RALNOZA.CTE.WLANTestSuite.WLANTestSuiteCalibration.";
            phone.ConnectToServer(1, Phone.TargetType.QLIB_TARGET_TYPE_MSM_MDM, Phone.DiagType.QLIB_DIAG_TYPE_STANDARD);
            phone.WlanBoardDataVersion = "BDF.3.2";

            RunStep(kernel, Connect, "type", "QLIB_TARGET_TYPE_MSM_MDM", "wlanID", "6180");
            RunStep(kernel, Cal + "WlanSetOtpMAC", "macAddress", "0A1B2C3D4E5F");
            Assert.Equal("0A1B2C3D4E5F", RunStep(kernel, Cal + "WlanGetOtpMAC")["macAddress"]);
            Assert.Equal("BDF.3.2", RunStep(kernel, Cal + "WlanGetBoardDataVersion")["Version"]);

            RunStep(kernel, Connect, "type", "QLIB_TARGET_TYPE_MSM_MDM", "wlanID", "9900");
            RunStep(kernel, Cal + "WlanSetMcnNum", "mcnNumber", "MCN-4711");
            Assert.Equal("MCN-4711", RunStep(kernel, Cal + "WlanGetMcnNum")["mcnNumber"]);
            phone.WlanNoiseFloorDbm = -95;
            phone.WlanSignalPackets = 0;   // no bench signal on the channel
            Dictionary<string, string> floor = RunStep(kernel, Cal + "WlanGetNoiseFloor", "channel", "1", "ChainMask", "2");
            Assert.Equal("0,-95,0,0,0,0,0,0,0,0,0,0,0,0,0,0", floor["NoiseFloorValues"]);   // chain 1 only
        }

        [Fact]
        public void UnknownWcnIdGivesNoDut()
        {
            phone.ConnectToServer(1, Phone.TargetType.QLIB_TARGET_TYPE_MSM_MDM, Phone.DiagType.QLIB_DIAG_TYPE_STANDARD);
            WlanDutWrapper wrapper = new WlanDutWrapper();
            Assert.False(wrapper.ConnectVirtualDut(Phone.TargetType.QLIB_TARGET_TYPE_MSM_MDM, 1234));
            string bdAddress;
            Assert.False(wrapper.WlanGetOtpBDAddress(out bdAddress));
        }

        [Fact]
        public void SelfCalibrationMeasuresSaturatedPowerOnTheBenchAndCalibratesFromIt()
        {
            ConnectDut(6004);
            WlanTestSharedInfo.Dut.SetDelegate(new GetPowerDelegate((freq, rate, chain) => 18.5));   // the bench's power meter
            WLANTestSuiteCalibration calibration = new WLANTestSuiteCalibration();
            Assert.True(calibration.WlanSelfCalibrationSetUp("selfcal_setup.txt"));
            double pSatPower, ofdmDelta;
            uint thermal;
            Assert.True(calibration.WlanSelfCalibrationMeas(1, Phone.WLAN_SINGLE_CHAIN_MASK.WLAN_SINGLE_CHAIN_0, 40, 17.0, 4, out pSatPower, out ofdmDelta, out thermal));
            Assert.Equal(18.5, pSatPower);
            Assert.Equal(1.5, ofdmDelta);
            Assert.Equal(phone.WlanThermal, thermal);
            short gainDelta, olpcPcdac, psatPcdac, psatParm;
            ushort thermalCal;
            uint cmacOlpc, cmacPsat;
            Assert.True(calibration.WlanSelfCalibration(1, 1, out gainDelta, out thermalCal, out cmacOlpc, out cmacPsat, out olpcPcdac, out psatPcdac, out psatParm));
            Assert.Equal(40, psatPcdac);
            Assert.True(calibration.WlanSelfCalibrationToBinFile("selfcal.bin"));
            Assert.True(calibration.WlanSelfCalibrationCommit(1));
        }

        /// <summary>A setting as the phone's WLAN firmware holds it after the last command.</summary>
        private string Firmware(string key)
        {
            byte[] buffer = new byte[64];
            int length = phone.FTM_WLAN_TLV2_GetRspParam(Encoding.ASCII.GetBytes(key), buffer);
            return Encoding.ASCII.GetString(buffer, 0, length);
        }

        [Fact]
        public void ClosedLoop40MhzLowTransmitsTenMhzBelowThePrimary()
        {
            ConnectDut(6003);
            ((DUT_AR6003)WlanTestSharedInfo.Dut).SetUpTx(6, Phone.WLAN_Gen6_ChannelBondingState.WLAN_40_LOW, Phone.WLAN_DataRate.OFDM_6Mb, false, false,
                TxPowerControlMode.CLPC, 15.0, 0, 0, DPDSetting.Disabled, 1000, 0);
            Assert.Equal(2427u, phone.WlanCommands["Tx"][1]);   // channel 6 is 2437 MHz
        }

        private static void ForcedGainTx(DUT_AR93xx dut, int dacGain, bool scramblerDisable)
        {
            dut.setUpTxDetail(36, 0, Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN12_BW_CFG_MODE_HT_20, Phone.WLAN_DataRate.OFDM_6Mb, TxPowerMode.ForcedGain,
                Phone.WLAN_TX_Mode.WLAN_TX_NORMAL, Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_0, 10.0, 20, dacGain, 1, 1000, false, false, false, 1, DPDSetting.Disabled,
                HCSetting.Disabled, 0, 99, TxDataPattern.PN9_PATTERN, null, false, 0, 0, scramblerDisable);
        }

        [Fact]
        public void PowerChangeReplaysTheWholeTransmitSetup()
        {
            ConnectDut(9300);
            DUT_AR93xx dut = (DUT_AR93xx)WlanTestSharedInfo.Dut;
            ForcedGainTx(dut, 0, true);
            dut.SetTxPower(12.0);
            Assert.Equal("1", Firmware("scramblerOff"));
        }

        [Fact]
        public void TxReportWithANegativeDacGainStillReports()
        {
            ConnectDut(9300);
            ForcedGainTx((DUT_AR93xx)WlanTestSharedInfo.Dut, -2, false);
            uint goodPackets, thermal, throughput, gainIdx, dacGain, paCfg, pdadc;
            double rssi;
            WlanTestSharedInfo.Dut.GetTxReport(0, out goodPackets, out thermal, out throughput, out rssi, out gainIdx, out dacGain, out paCfg, out pdadc);
            Assert.Equal(20u, gainIdx);
            Assert.Equal(0u, dacGain);   // a negative DAC gain does not fit the unsigned output
        }

        [Fact]
        public void PhaseDeltaOfEachRowIsTakenFromThePreviousReading()
        {
            string input = Path.Combine(RALNOZATILib.Tests.Bench.Folder, "pd.csv"), output = Path.Combine(RALNOZATILib.Tests.Bench.Folder, "pd_max.csv");
            File.WriteAllLines(input, new[] {
                "phyId,channel,x,gainIdx,pd0,pd1,pd2,pd3,a,b,c,d,e,f",
                "0,36,0,10,0,10,0,0,0,0,0,0,0,0",
                "0,36,0,11,0,20,0,0,0,0,0,0,0,0",
                "0,36,0,12,0,50,0,0,0,0,0,0,0,0" });
            Assert.True(new WlanDutWrapper().WlanIBFPhaseDeltaMax(input, output));
            string[] rows = File.ReadAllLines(output);
            Assert.Equal("0,36,11,0,350,0,0", rows[1]);   // 10 - 20, wrapped
            Assert.Equal("0,36,12,0,330,0,0", rows[2]);   // 20 - 50, wrapped
        }

        [Fact]
        public void IbfCalIntoAMissingBoardFileFails()
        {
            WlanDutWrapper wrapper = ConnectDut(8074);
            string folder = RALNOZATILib.Tests.Bench.Folder + Path.DirectorySeparatorChar;
            File.WriteAllText(folder + "ibf.csv", "phyId,channel,gainIdx,pd0\n");
            Assert.False(wrapper.WLANIBFCalIntoBDFFile(PhyID.A, folder, "ibf.csv", "missing_bdwlan.bin"));
        }
    }
}
