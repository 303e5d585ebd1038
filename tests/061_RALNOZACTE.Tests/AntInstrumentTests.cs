using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using QC.QMSLPhone;
using RALNOZA.CalManager;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.ResourceManager;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZA.CTE.Tests
{
    /// <summary>
    /// The ANT items measured by the bench's instruments: the transmitter's channel power on the
    /// analyzer and the receiver's sensitivity search on the generator, each with the station's path loss.
    /// </summary>
    public class AntInstrumentTests
    {
        /// <summary>The station's cal file: 2.5 dB on the Tx and Rx paths across the ANT band.</summary>
        private static string CalFile()
        {
            PathList list = new PathList();
            foreach (string name in new[] { "ANT_TX", "ANT_RX" })
            {
                RALNOZA.CalManager.Path path = new RALNOZA.CalManager.Path { NAME = name, ID = list.XmlPath.Count + 1 };
                path.DList.Data.Add(new Data { Frequency = 2400, LossValue = 2.5 });
                path.DList.Data.Add(new Data { Frequency = 2500, LossValue = 2.5 });
                list.XmlPath.Add(path);
            }
            string file = System.IO.Path.Combine(Bench.Folder, Guid.NewGuid().ToString("N") + "_cal.xml");
            new CalData { Type = CalData.CalDataType.QTACalData }.saveCalData(file, list);
            return file;
        }

        private static ANTFactoryTests SetUp(string model, string driver, string setResource)
        {
            Bench.Load(Bench.Visa32Instrument("ANT_INSTR", model, driver, Bench.NewResource()));
            ANTFactoryTests suite = new ANTFactoryTests
            {
                InstrConfigFileName = ResourceManager.ConfigFileName, CalibrationFileName = CalFile(), ResourceName = "ANT_INSTR",
                FrequencyOffset = 66, PacketRate = 200, Packets = 100, CoarsePackets = 100, DataPayload = "A1B2C3D4E5F60708"
            };
            Assert.True(suite.SetInstrumentConfigFileName());
            Assert.True(suite.SetCalibrationFileName());
            Assert.True((bool)typeof(ANTFactoryTests).GetMethod(setResource).Invoke(suite, null));
            Assert.True(suite.ConnectPhone(Phone.TargetType.QLIB_TARGET_TYPE_MSM_MDM));
            return suite;
        }

        [Fact]
        public void ChannelPowerIsTheAnalyzersMainChannelPlusTheTxPathLoss()
        {
            ANTFactoryTests suite = SetUp("RS_FSQ26", "096_ralnozatilibspectrumanalyzer.dll", "SetResourceForISpectrumAnalyzer_OneButtonMeasurement");
            suite.Bandwidth = 1;
            suite.TxPathName = "ANT_TX";
            ResourceManager.WriteString("ANT_INSTR", "CALC:MARK:FUNC:POW:RES ACP,-12.5,-40,-41,-50,-51\n", this);   // what the analyzer measures

            double channelPower;
            Assert.True(suite.ChannelPower(out channelPower));

            Assert.Equal(-10.0, channelPower);
            ResourceManager.WriteString("ANT_INSTR", "FREQ:CENT?\n", this);
            Assert.Equal("2466000000", ResourceManager.ReadString("ANT_INSTR", 0, this).TrimEnd('\n'));
            Assert.Null(Phone.PhoneInstance.AntTest);   // the transmitter test is reset after the reading
            Assert.True(suite.DisconnectPhone());
        }

        /// <summary>The sensitivity search from -80 to -81 dBm in 1 dB steps, on the generator's ARB.</summary>
        private ANTFactoryTests SensitivitySearch()
        {
            ANTFactoryTests suite = SetUp("AgilentN5182A", "095_ralnozatilibsignalgenerator.dll", "SetResourceForISignalGenerator_arb");
            suite.RxPathName = "ANT_RX";
            suite.ArbFileName = "ANT.WFM";
            suite.SampleRate = 1;
            suite.StartPower = -80;
            suite.StopPower = -81;
            suite.CoarsePowerStep = suite.FinePowerStep = 1;
            ResourceManager.WriteString("ANT_INSTR", "DIAG:INF:OPT 506\n", this);   // the generator's 6 GHz option
            ResourceManager.WriteString("ANT_INSTR", "MMEM:DATA \"NVWFM:ANT.WFM\",#18IIQQIIQQ\n", this);
            return suite;
        }

        [Fact]
        public void SensitivityIsTheLowestLevelWithinTheBerLimit()
        {
            ANTFactoryTests suite = SensitivitySearch();
            Phone.PhoneInstance.AntRxLevelDbm = -60;   // heard at every level searched

            double sensitivity, lost, crc, per, bitErrorRate;
            ushort received, packetsLost, badCrc, syncLosses;
            uint bitErrors;
            Assert.True(suite.Sensitivity(out sensitivity, out lost, out crc, out per, out bitErrorRate, out received, out packetsLost, out badCrc, out bitErrors, out syncLosses));

            Assert.Equal(-81.0, sensitivity);
            Assert.Equal(0.0, bitErrorRate);
            Assert.Equal(100, received);
            ResourceManager.WriteString("ANT_INSTR", "FREQ?\n", this);
            Assert.Equal("2466000000", ResourceManager.ReadString("ANT_INSTR", 0, this).TrimEnd('\n'));
            Phone.PhoneInstance.AntRxLevelDbm = double.NegativeInfinity;
            Assert.True(suite.DisconnectPhone());
        }

        [Fact]
        public void SensitivityPassesNoLevelWhereNoPacketArrived()
        {
            ANTFactoryTests suite = SensitivitySearch();   // the phone hears nothing
            Phone.PhoneInstance.FTM_ANT_Reset_Test();
            double sensitivity = 0, lost, crc, per, bitErrorRate = 0;
            ushort received, packetsLost, badCrc, syncLosses;
            uint bitErrors;
            // A failed level sends the search back up; it runs until QTM stops it, here after the first level.
            Task<bool> search = Task.Run(() => suite.Sensitivity(out sensitivity, out lost, out crc, out per, out bitErrorRate, out received, out packetsLost, out badCrc, out bitErrors, out syncLosses));
            Assert.True(SpinWait.SpinUntil(() => Phone.PhoneInstance.AntTest == "RX", 10000));
            GlobalVariable.SetGlobalVariable("QSPR_STOP", "True");
            try { Assert.True(search.Result); }
            finally { GlobalVariable.SetGlobalVariable("QSPR_STOP", "False"); }

            Assert.Equal(double.NaN, sensitivity);
            Assert.Equal(double.NaN, bitErrorRate);
            Assert.True(suite.DisconnectPhone());
        }
    }
}
