using System;
using System.IO;
using RALNOZA.CalManager;
using RALNOZA.CTE.TCMDCal_AR6003;
using RALNOZA.CYSAVO.TCMDCal_AR6003;
using RALNOZA.TILib.ResourceManager;
using QC.QMSLPhone;
using Xunit;

// The ResourceManager and the station cal file name are one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RALNOZA.Tests
{
    /// <summary>
    /// The TCMD calibration steps as its sequence runs them: the power meter is a stand-in VISA
    /// instrument whose reading is set beforehand.
    /// </summary>
    public class CalibrationTests
    {
        private static string NewFolder()
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "069_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static string Setup(string folder)
        {
            // Station cal: 1 dB loss on the path at 2.4 GHz.
            PathList list = new PathList();
            var path = new RALNOZA.CalManager.Path { NAME = "WLAN_PM", ID = 1 };
            path.DList.Data.Add(new Data { Frequency = 2400, LossValue = 1.0 });
            path.DList.Data.Add(new Data { Frequency = 2500, LossValue = 1.0 });
            list.XmlPath.Add(path);
            string cal = System.IO.Path.Combine(folder, "StationCal.xml");
            new CalData { Type = CalData.CalDataType.QTACalData }.saveCalData(cal, list);

            // The power meter on a stand-in VISA resource, the drivers beside the tests.
            string bin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
            string config = System.IO.Path.Combine(folder, "Instruments.xml");
            File.WriteAllText(config, "<?xml version=\"1.0\"?><root><InstrumentConfList DriverPathName=\"" + bin
                + "\" InterfacePathName=\"" + bin + "\"><Instruments><Instrument><ResourceIDList><Item>thePM</Item></ResourceIDList>"
                + "<Model>KSN1913A</Model><DriverDLL>087_RALNOZATILibPowerMeter.dll</DriverDLL><HardwareInterface><InterfaceDLL>085_RALNOZA.dll</InterfaceDLL>"
                + "<PartialClassName>Visa32</PartialClassName><Visa32><Resource>GPIB0::" + Guid.NewGuid().ToString("N") + "::INSTR</Resource></Visa32>"
                + "</HardwareInterface></Instrument></Instruments></InstrumentConfList></root>");
            return config;
        }

        [Theory]
        [InlineData(Phone.WLAN_DataRate.OFDM_6Mb, "2412000000")]
        [InlineData(Phone.WLAN_DataRate.HT40OFFSET_MCS0_20, "2422000000")]   // HT40 is measured 10 MHz above
        public void MeasurePowerReadsThePowerMeterAndAddsThePathLoss(Phone.WLAN_DataRate rate, string meterFreq)
        {
            string folder = NewFolder();
            string config = Setup(folder);
            var cal = new CalibrationAndTest();
            string error;
            Assert.True(cal.InitializeTestEquip(config, System.IO.Path.Combine(folder, "StationCal.xml"), "WLAN_PM", "PowerMeter", false, out error), error);
            ResourceManager.WriteString("thePM", "FETC 14.25\n", this);

            double measured;
            Assert.True(cal.MeasurePower(2412, rate, out measured, out error), error);

            Assert.Equal(15.25, measured);
            ResourceManager.WriteString("thePM", "SENS1:FREQ?\n", this);
            Assert.Equal(meterFreq, ResourceManager.ReadString("thePM", 0, this).TrimEnd('\n'));
        }

        [Fact]
        public void BoardDataIsReadResetAndWrittenToANewFile()
        {
            string folder = NewFolder();
            string bdataIn = System.IO.Path.Combine(folder, "bdata.bin");
            byte[] slot = { 0x6C, 0x09, 0xF6, 42, 100, 0x9C, 0xFF, 1, 2, 3, 4, 5, 6, 7, 8 };   // 2412 MHz, gain delta -10, therm 42
            File.WriteAllBytes(bdataIn, slot);
            string bdataOut = System.IO.Path.Combine(folder, "bdata_new.bin");
            var cal = new CalibrationAndTest();
            string error;

            Assert.True(cal.ReadBoardData(bdataIn, out error), error);
            Assert.True(cal.CreateNewBoardDataFile(bdataOut, out error), error);
            Assert.Equal(slot, File.ReadAllBytes(bdataOut));

            Assert.True(cal.ResetAllOlpcDataInBoardData(out error), error);
            Assert.True(cal.CreateNewBoardDataFile(bdataOut, out error), error);
            var written = new BoardDataWrapper();
            written.ReadBoardData(bdataOut);
            Assert.Equal(0, written.GetolpcData(2412).olpcBasic.thermCalVal);

            File.WriteAllBytes(bdataIn, new byte[7]);
            Assert.False(cal.ReadBoardData(bdataIn, out error));
        }

        [Fact]
        public void TestEquipmentAveragingIsSetOnThePowerMeter()
        {
            string folder = NewFolder();
            var cal = new CalibrationAndTest();
            string error;
            Assert.False(cal.EnableTestEquipmentAveraging(RFPowerMeasAbstract.AveragingOptions.On, 8, out error));   // no equipment yet
            Assert.True(cal.InitializeTestEquip(Setup(folder), System.IO.Path.Combine(folder, "StationCal.xml"), "WLAN_PM", "PowerMeter", false, out error), error);
            Assert.True(cal.EnableTestEquipmentAveraging(RFPowerMeasAbstract.AveragingOptions.On, 8, out error), error);
            ResourceManager.WriteString("thePM", "SENS:AVER:COUN?\n", this);
            Assert.Equal("8", ResourceManager.ReadString("thePM", 0, this).TrimEnd('\n'));
            ResourceManager.WriteString("thePM", "SENS:AVER:STAT?\n", this);
            Assert.Equal("1", ResourceManager.ReadString("thePM", 0, this).TrimEnd('\n'));
            Assert.True(cal.DeInitializeTestEquip(out error), error);
        }

        [Fact]
        public void TheAthtestcmdTransportRunsTheToolItsIniNames()
        {
            // The tool's settings come from the ini beside the suite's DLL; the bridge here is a shell
            // script that keeps the command line it was given.
            string folder = NewFolder();
            File.WriteAllText(System.IO.Path.Combine(folder, "shell"), "echo \"$@\" > args.txt\n");
            string ini = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(TCmdControlAdbAthTCMD).Assembly.Location), "AR6003TCmdConfig.ini");
            File.WriteAllText(ini, "[TCMDConfig]\ntcmdPrefix = /bin/sh\nadbPath=" + folder + "\ntcmdfullpath=mytcmd\ndevName=wlan7\n");
            try
            {
                var cal = new CalibrationAndTest();
                string selected, error;
                Assert.True(cal.SetTransportLayerOptionForCal(CalibrationAndTest.TransportLayerOptions.ATHTESTCMD, out selected, out error), error);
                Assert.True(cal.TurnDutTxOFF(out error), error);
                Assert.Equal("mytcmd -i wlan7 --tx off", File.ReadAllText(System.IO.Path.Combine(folder, "args.txt")).Trim());
            }
            finally
            {
                File.Delete(ini);
            }
        }

        [Fact]
        public void InitDutPutsThePhoneInTestModeOverFtmByDefault()
        {
            var cal = new CalibrationAndTest();
            string error;
            Assert.True(cal.InitDUT(65535, out error), error);   // the first phone found
            Assert.True(cal.DeInitDUT(out error), error);
        }
    }
}
