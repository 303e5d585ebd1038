using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using RALNOZA.TILib.AgilentAttenuatorSwitchDriver;
using RALNOZA.TILib.Attenuator;
using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.DigitalMultiMeter;
using RALNOZA.TILib.HWInterface;
using RALNOZA.TILib.NFCTester;
using RALNOZA.TILib.PowerMeter;
using RALNOZA.TILib.PowerSupply;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.RFSwitch;
using RALNOZA.TILib.TemperatureController;
using RALNOZA.TILib.WCNRFSwitchBox;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.WiGigTester;
using Xunit;

namespace RALNOZATILib.Tests
{
    /// <summary>
    /// Each driver as the ResourceManager creates it from a configuration, on a stand-in VISA or
    /// GPIB instrument; what the bench "measures" is put into the instrument's state beforehand.
    /// </summary>
    public class DriverTests
    {
        private T Create<T>(string model, string driverDll)
        {
            Bench.Load(Bench.Visa32Instrument("INSTR", model, driverDll, Bench.NewResource()));
            return (T)ResourceManager.GetAnInstrument("INSTR", this);
        }

        private void Write(string command)
        {
            ResourceManager.WriteString("INSTR", command + "\n", this);
        }

        private string Query(string query)
        {
            Write(query);
            return ResourceManager.ReadString("INSTR", 0, this).TrimEnd('\n');
        }

        /// <summary>Runs the steps on a machine whose culture writes a decimal comma.</summary>
        internal static void UnderACommaCulture(Action steps)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                steps();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void MultimeterConfiguresAndReadsTheVoltage()
        {
            var dmm = Create<IDigitalMultiMeter>("Agilent34401A", "083_digitalmultimeter.dll");
            Write("*ESR 0");
            Write("READ +1.25E+00");

            Assert.Equal(1.25, dmm.GetDCVoltageVolts());
            Assert.Equal("DEF,DEF", Query("CONF:VOLT:DC?"));

            dmm.SetDCVoltageRangeManual(10);
            dmm.GetDCVoltageVolts();
            Assert.Equal("10,DEF", Query("CONF:VOLT:DC?"));
        }

        [Fact]
        public void MultimeterSendsAFractionalRangeWithADecimalPointUnderACommaCulture()
        {
            var dmm = Create<IDigitalMultiMeter>("Agilent34401A", "083_digitalmultimeter.dll");
            Write("*ESR 0");
            Write("READ +1.25E-02");
            dmm.SetDCVoltageRangeManual(0.1);

            UnderACommaCulture(() => Assert.Equal(0.0125, dmm.GetDCVoltageVolts()));
            Assert.Equal("0.1,DEF", Query("CONF:VOLT:DC?"));
        }

        [Theory]
        [InlineData(0.05)]
        [InlineData(1000.5)]
        public void MultimeterRefusesAVoltageRangeOutsideTheInstrument(double range)
        {
            var dmm = new DMM_Agilent34401A();
            Assert.Throws<ArgumentOutOfRangeException>(() => dmm.SetDCVoltageRangeManual(range));
        }

        [Fact]
        public void MultimeterReportsAnErrorTheInstrumentFlags()
        {
            var dmm = Create<IDigitalMultiMeter>("Agilent34410A", "083_digitalmultimeter.dll");
            Write("NOSUCH:HEADER?");   // the instrument flags a command error

            var e = Assert.Throws<InstrumentException>(() => dmm.GetTemperatureDegrees());
            Assert.Contains("0x20", e.Message);
        }

        [Fact]
        public void PowerSupplySetsAndReadsBackVoltageAndCurrent()
        {
            var ps = Create<IPowerSupply>("AgilentE3640A", "088_ralnozatilibpowersupply.dll");
            Write("*ESR 0");

            ps.SetVoltage(3.3);
            ps.SetCurrent(0.5);
            ps.EnableOutput(true);

            Assert.Equal(3.3, ps.GetVoltage());
            Assert.Equal(0.5, ps.GetCurrent());
            Assert.Equal("ON", Query("OUTPUT?"));
        }

        [Fact]
        public void QPX600DPSetsAndReadsBackEachChannel()
        {
            var ps = Create<IMultiChannelPS>("QPX600DP", "088_ralnozatilibpowersupply.dll");
            Write("*IDN THURLBY THANDAR,QPX600DP,1234,1.0");   // its replies echo the header: "V2 12.5"

            ps.SetVoltage(2, 12.5);
            ps.SetCurrent(2, 1.5);
            ps.SetVoltage(1, 3.3);

            Assert.Equal(12.5, ps.GetVoltage(2));
            Assert.Equal(1.5, ps.GetCurrent(2));
            Assert.Equal(3.3, ps.GetVoltage(1));
        }

        [Fact]
        public void PowerMeterSetsTheFrequencyAndMeasuresPower()
        {
            var pm = Create<IPowerMeter>("KSN1913A", "087_ralnozatilibpowermeter.dll");
            Write("FETC -12.5");

            pm.SetFrequency(2412);
            pm.SetUnit(PMUnit.DBM);

            Assert.Equal(-12.5, pm.MeasurePower());
            Assert.Equal("2412000000", Query("SENS1:FREQ?"));
            Assert.Equal("DBM", Query("UNIT1:POW?"));
        }

        [Fact]
        public void PowerMetersSendAndReadDecimalPointsUnderACommaCulture()
        {
            var ksn = Create<IPowerMeter>("KSN1913A", "087_ralnozatilibpowermeter.dll");
            UnderACommaCulture(() => { ksn.SetFrequency(2412.5); ksn.SetOffset(true, 1.5); });
            Assert.Equal("2412500000", Query("SENS1:FREQ?"));
            Assert.Equal("1.5", Query("CALC:GAIN?"));

            var cmw = Create<IPowerMeter>("CMW500", "087_ralnozatilibpowermeter.dll");
            Write("CONFigure:GPRF:MEAS:RFSettings:ENPower -12");
            Write("FETCh:GPRF:MEAS:POWer:AVERage 0,-12.34");
            UnderACommaCulture(() => Assert.Equal(-12.34, cmw.MeasurePower()));
        }

        [Theory]
        [InlineData("GIG8651A", "SENS:AVER:COUN?", "64")]
        [InlineData("GIG8541C", "FM?", "6 EN")]
        public void PowerMeterTurnsAveragingBackOnWithTheCountChosenBefore(string model, string query, string count)
        {
            var pm = Create<IPowerMeter>(model, "087_ralnozatilibpowermeter.dll");

            pm.EnableManualAverageMode(64);
            pm.EnableAveraging(false);
            pm.EnableAveraging(true);

            Assert.Equal(count, Query(query));
        }

        [Fact]
        public void ScpiPowerMeterReportsAnErrorTheTesterQueued()
        {
            var pm = Create<IPowerMeter>("SCPI", "087_ralnozatilibpowermeter.dll");
            Write(":QCOM:SYST:VERS 1.0");
            pm.SetFrequency(2412);
            Assert.Equal("2412000000", Query(":QCOM:SENS:FREQ:CENT?"));

            Write("NOSUCH:HEADER?");   // the tester queues a command error
            var e = Assert.Throws<Exception>(() => pm.SetFrequency(2437));
            Assert.Contains("-113", e.Message);
        }

        [Theory]
        [InlineData("RSNRPZ11", "SENS:FREQ?")]
        [InlineData("RSNRPZ21", "SENS2:FREQ?")]
        public void RSNRPZMeterPassesAClearErrorQueueAndReportsAQueuedError(string model, string query)
        {
            var pm = Create<IPowerMeter>(model, "087_ralnozatilibpowermeter.dll");
            pm.SetFrequency(2412);   // the meter answers 0,"No error"
            Assert.Equal("2412000000", Query(query));

            Write("NOSUCH:HEADER?");   // the meter queues a command error
            var e = Assert.Throws<InstrumentException>(() => pm.SetFrequency(2437));
            Assert.Contains("-113", e.Message);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void HP437BTriggersAReadingAndReadsIt(bool gpib)
        {
            const string dll = "087_ralnozatilibpowermeter.dll";
            Bench.Load(gpib ? Bench.GpibInstrument("INSTR", "HP437B", dll) : Bench.Visa32Instrument("INSTR", "HP437B", dll, Bench.NewResource()));
            var pm = (IPowerMeter)ResourceManager.GetAnInstrument("INSTR", this);
            Write("FETC -12.5");   // the power at its sensor

            pm.SetFrequency(2412);
            pm.SetUnit(PMUnit.DBM);

            Assert.Equal(-12.5, pm.MeasurePower());
        }

        [Theory]
        [InlineData(-1)]
        [InlineData(1000000)]
        public void PowerMeterRefusesAFrequencyOutsideItsRange(double mhz)
        {
            var pm = new PM_KSN1913A();
            Assert.Throws<ArgumentOutOfRangeException>(() => pm.SetFrequency(mhz));
        }

        [Fact]
        public void AttenuatorSwitchDriverSetsAndReadsTheLevelOfEachBank()
        {
            var aasd = Create<IAgilentAttenuatorSwitchDriver>("Agilent11713C", "080_ralnozatilibagilentattenuatorswi.dll");
            Write("*ESR 0");

            aasd.AttenuatorConfigureType(AttenuatorLocation.X2, AttenuatorType.AG8496G);
            aasd.AttenuatorSetLevelDB(AttenuatorLocation.X2, 30);
            aasd.AttenuatorSetLevelDB(AttenuatorLocation.Y, 5);

            Assert.Equal(30, aasd.AttenuatorGetLevelDB(AttenuatorLocation.X2));
            Assert.Equal(5, aasd.AttenuatorGetLevelDB(AttenuatorLocation.Y));
            Assert.Equal("AG8496g", Query("CONF:BANK2:X?"));
        }

        [Theory]
        [InlineData(AttenuatorType.AG8495G)]
        [InlineData(AttenuatorType.NA)]
        public void OlderAttenuatorSwitchDriverTakesOnlyItsTwoAttenuatorTypes(AttenuatorType type)
        {
            var aasd = new AASD_Agilent11713A();
            Assert.Throws<ArgumentOutOfRangeException>(() => aasd.AttenuatorConfigureType(AttenuatorLocation.X, type));
        }

        [Fact]
        public void TemperatureChamberTakesATargetAndReadsTheChamber()
        {
            var tc = Create<ITemperatureController>("Thermotron3200", "097_ralnozatilibtemperaturecontrolle.dll");
            Write("PVAR1 24.5");

            tc.SetTargetTemp(40);

            Assert.Equal(40, tc.GetTargetTemp());
            Assert.Equal(24.5, tc.GetCurrentTemp());
            Assert.Throws<Exception>(() => tc.SetTargetTemp(181));
        }

        [Fact]
        public void NfcTesterConnectsOnlyWithTheAdvancedOption()
        {
            var nfc = Create<IWCNTester>("LPIQNFC", "086_ralnozatilibnfctester.dll");
            Write("*IDN LitePoint,IQNFC,1234,1.0");
            Write("OPT NFC_BASE");

            var e = Assert.Throws<WCNCustomException>(() => nfc.ConnectToTester());
            Assert.Contains("NFC_BASE", e.Message);

            Write("OPT NFC_BASE,NFC_ADV");
            nfc.ConnectToTester();
            Assert.Equal("LitePoint,IQNFC,1234,1.0", nfc.GetTesterVersion());
        }

        [Fact]
        public void NfcTesterSweepsAndReadsTheResonanceWithDecimalPointsUnderACommaCulture()
        {
            var nfc = Create<INFCTester_FactoryTester>("LPIQNFC", "086_ralnozatilibnfctester.dll");
            Write("FETC:FSW:Q 0,25.314,24.126");   // what the sweep measured
            Write("FETC:FSW:Q:FREQ 0,13561234,13574321");
            Write("FETC:FSW:BW 0,562346");
            double freqPeak = 0, freqGeom = 0, qPeak = 0, qGeom = 0, bandwidth = 0;

            UnderACommaCulture(() =>
            {
                nfc.CalibrateTester(-12.5, 10, 20, 0.01, "Cal1");
                nfc.PerformResonanceSweep(out freqPeak, out freqGeom, out qPeak, out qGeom, out bandwidth);
            });

            Assert.Equal("-12.5", Query("FSW:LEV?"));
            Assert.Equal("10000", Query("FSW:STEP?"));
            Assert.Equal(new[] { 25.31, 24.13, 562.35 }, new[] { qPeak, qGeom, bandwidth });
        }

        [Fact]
        public void WcnSwitchBoxRoutesAChainThroughTheUsbSwitchMatrix()
        {
            string serial = "<OptionalConfigInfoList><InfoItem Name=\"SerialNumber\" Value=\"" + Guid.NewGuid().ToString("N") + "\" /></OptionalConfigInfoList>";
            Bench.Load(Bench.FacadeInstrument("WCNBOX", "WCNSWBox_FX10", "098_ralnozatilibwcnrfswitchbox.dll", serial)
                + Bench.FacadeInstrument("SW8", "RenvaTiaUsb8SpdtA18", "094_ralnoza.dll", serial));
            var box = (IWCNRFSwitchBox)ResourceManager.GetAnInstrument("WCNBOX", this);
            var matrix = Assert.IsType<RFSW_RenvaTiaUsb8SpdtA18>(ResourceManager.GetAnInstrument("SW8", this));

            box.ConnectToSwitch();
            box.SetWLANPath(ChainMask.Chain_2, WLAN_DIVERSITY_ANTENNA.B);
            matrix.ConnectToSwitch();

            Assert.Equal(new[] { 1, 2, 1, 1, 2, 1, 1, 1 }, new[] { 1, 2, 3, 4, 5, 6, 7, 8 }.Select(matrix.GetSwitchPosition));
            Assert.Throws<ArgumentOutOfRangeException>(() => matrix.SetSwitchPosition(9, 1));
        }
    
        [Fact]
        public void PowerSupplyWorksOnTheGpibBus()
        {
            Bench.Load(Bench.GpibInstrument("INSTR", "AgilentE3640A", "088_ralnozatilibpowersupply.dll"));
            var ps = (IPowerSupply)ResourceManager.GetAnInstrument("INSTR", this);
            Write("*ESR 0");

            ps.SetVoltage(5.5);

            Assert.IsType<NIGPIB>(ResourceManager.GetHWInterface("INSTR"));
            Assert.Equal(5.5, ps.GetVoltage());
        }

        [Fact]
        public void WiGigTesterSetsTheGeneratorAndChecksTheErrorQueue()
        {
            Bench.Load(Bench.GpibInstrument("INSTR", "WiGig_EVNEZO_SCPI", "099_ralnozatilibwigigtester.dll"));
            var wigig = (IWiGigTester)ResourceManager.GetAnInstrument("INSTR", this);
            Write("QCOM:WIG:ERR 0,No error");

            wigig.VsgSetFreqLevel(60.48, -10);

            Assert.Equal("60480000000", Query("QCOM:WIG:SOUR:FREQ:CENT? 1"));
            Assert.Equal("-10", Query("QCOM:WIG:SOUR:POW:LEV? 1"));
            Write("QCOM:WIG:ERR -222,Data out of range");
            var e = Assert.Throws<Exception>(() => wigig.VsgSetFreqLevel(99, -10));
            Assert.Contains("Data out of range", e.Message);
        }

        [Fact]
        public void ScriptedSwitchBoxRunsItsToolForEachPath()
        {
            string folder = Path.Combine(Bench.Folder, Guid.NewGuid().ToString("N"));
            string script = Path.Combine(folder, "switch.sh");
            Directory.CreateDirectory(folder);
            File.WriteAllText(script, "#!/bin/sh\necho \"$@\" >> switch.log\n[ \"$1\" = Reset ] && echo \"no reset wired\" >&2\nexit 0\n");
            Process.Start("chmod", "+x " + script).WaitForExit();
            var box = new WCNSWBox_CLI();
            box.OptionalConfigureInfoList = new Dictionary<string, string> { { "ExeOrScriptFileName", script } };

            box.ConnectToSwitch();
            box.SetWLANPath(ChainMask.Chain_2, WLAN_DIVERSITY_ANTENNA.B);
            box.SetFMPath(FM_ANTENNA.PWB);

            Assert.Equal("WLAN 2 2 1\nFM 2\n", File.ReadAllText(Path.Combine(folder, "switch.log")));
            var e = Assert.Throws<WCNCustomException>(() => box.ResetPaths());
            Assert.Contains("no reset wired", e.Message);
        }

        [Fact]
        public void ScriptedSwitchBoxFinishesAToolWhoseOutputFillsThePipe()
        {
            string folder = Path.Combine(Bench.Folder, Guid.NewGuid().ToString("N"));
            string script = Path.Combine(folder, "switch.sh");
            Directory.CreateDirectory(folder);
            File.WriteAllText(script, "#!/bin/sh\necho \"$@\" >> switch.log\nseq 1 100000\nexit 0\n");   // about 600 kB of output
            Process.Start("chmod", "+x " + script).WaitForExit();
            var box = new WCNSWBox_CLI();
            box.OptionalConfigureInfoList = new Dictionary<string, string> { { "ExeOrScriptFileName", script } };
            box.ConnectToSwitch();

            var call = Task.Run(() => box.SetBTPath());

            Assert.True(call.Wait(TimeSpan.FromSeconds(60)), "SetBTPath still waits on its tool");
            Assert.Equal("BT\n", File.ReadAllText(Path.Combine(folder, "switch.log")));
        }

        [Theory]
        [InlineData(60.5)]
        [InlineData(-0.5)]
        public void StepAttenuatorRefusesALevelOutsideZeroToSixtyDecibels(double level)
        {
            var attenuator = new Attn_MMP { HWInterface = new NIGPIBSimulation() };
            Assert.Throws<Exception>(() => attenuator.SetAttenuation(level));
        }
    }
}
