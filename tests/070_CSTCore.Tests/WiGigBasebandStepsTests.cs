using System.Collections.Generic;
using System.Linq;
using RALNOZA.QTMDotNetKernel;
using Xunit;

namespace RALNOZA.CTE.WiGigTestSuite.Tests
{
    /// <summary>The baseband steps written from their templates, run through the kernel on the phone stand-in's WiGig device.</summary>
    public partial class WiGigSuiteTests
    {
        private static string supplyStation, supplyCalFile;

        /// <summary>
        /// The station with the DUT's supply: one for all tests, as the suite keeps the first supply it is given.
        /// </summary>
        private static string SupplyStation(out string calFile)
        {
            if (supplyStation == null)
                supplyStation = Station(out supplyCalFile, Instrument("PSU", "AgilentE3646A", "088_ralnozatilibpowersupply.dll"));
            RALNOZA.TILib.ResourceManager.ResourceManager.ConfigFileName = supplyStation;
            calFile = supplyCalFile;
            return supplyStation;
        }

        [Fact]
        public void TalynBasebandStepsFollowTheChipsOtpLoopbackGpiosAndSupply()
        {
            ConnectDut();
            LoadBasebandOtpMap(",,Silicon ID,0x500,,,,2,0", ",,Lot ID,0x510,,,,4,0", ",,FW version,0x10,,,,4,0");
            var device = new RALNOZA.QRCT.Technologies.WiGig.WiGigBusinessLogic();
            device.BB_WriteOTP(0x500, 2, "1234");
            device.BB_WriteOTP(0x510, 4, "0x4c543037");
            string calFile, config = SupplyStation(out calFile);
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run(BB + "UpdateTypeBB", out results, "dutType", "Talyn"));

            Assert.Equal(DotNetKernel.iPassed, Run(BB + "Read_BB_WL_parameters", out results));
            Assert.Equal(new[] { "1234", "LT07", "999" }, new[] { "Silicon_ID", "Lot_ID", "Wafer_ID" }.Select(n => Get(results, n)));

            // The chip decodes up to MCS 13: the frames at 14 and 15 come back with a bad CRC.
            phone.WigigMaxMcs = 13;
            Assert.Equal(DotNetKernel.iPassed, Run(BB + "Talyn_IF_Loopback", out results));
            phone.WigigMaxMcs = 12;
            Assert.Equal("1,2,3,4,5,7,8,9,10,11,12,13,14,15", Get(results, "MCS"));
            Assert.Equal("1000,1000,1000,1000,1000,1000,1000,1000,1000,1000,1000,1000,0,0", Get(results, "BER"));
            // Sparrow's loopback runs the MCSs it decodes.
            Run(BB + "UpdateTypeBB", out results, "dutType", "Sparrow");
            Assert.Equal(DotNetKernel.iPassed, Run(BB + "Talyn_IF_Loopback", out results));
            Assert.Equal(new[] { "1,2,3,4,6,7,8,10,11,12", string.Join(",", Enumerable.Repeat("1000", 10)) }, new[] { "MCS", "BER" }.Select(n => Get(results, n)));
            Run(BB + "UpdateTypeBB", out results, "dutType", "Talyn");

            // GPIOs 8 and 7 are not wired to each other on this board.
            phone.WigigGpioWires = new List<int[]> { new[] { 1, 10 }, new[] { 6, 13 } };
            Assert.Equal(DotNetKernel.iPassed, Run(BB + "BB_GPIO_Test", out results, "GPIO_Pairs", "1,10,6,13,8,7"));
            Assert.Equal(new[] { "FAILED", "8-7" }, new[] { "Passed", "Failed_Pairs" }.Select(n => Get(results, n)));

            Assert.Equal(DotNetKernel.iPassed, Run(Common + "InitializePowerSupply", out results, "testerConfigFileName", config, "powerSupplyResourceId", "PSU"));
            Write("PSU", "MEAS:CURR 0.12");
            Write("PSU", "MEAS:VOLT 3.3");
            Assert.Equal(DotNetKernel.iPassed, Run(BB + "Current_Consumption_IdleMode", out results, "PowerSupplyCh", "1", "PowerSupplyChName", "VDD"));
            Assert.Equal(new[] { "120", "3.3", "396" }, new[] { "IdleMode_Current_mA", "IdleMode_Volt", "IdleMode_Power_mW" }.Select(n => Get(results, n)));

            // The tester reads the same packets on each xif the DUT transmits from.
            Write("WIGIGTester", "QCOM:SYST:VERS WIGIG,2.0");
            Assert.Equal(DotNetKernel.iPassed, Run(Common + "WiGigInitializeTester", out results, "testerConfigFileName", config, "stationCalFileName", calFile,
                "WigigTesterResourceID", "WIGIGTester", "digitalMultiMeterResourceId", "", "powerSupplyResourceId", ""));
            Write("WIGIGTester", "QCOM:WIG:CALC:EVM 0,3,-25.5");
            Write("WIGIGTester", "QCOM:WIG:CALC:POW:AVER 0,3,-12.25");
            Write("WIGIGTester", "QCOM:WIG:SENS:POW:SNR 0,3,21");
            Write("PSU", "MEAS:CURR 0.5");
            Assert.Equal(DotNetKernel.iPassed, Run(BB + "TX_Xif_Connectivity", out results, "StatePath", "", "CurrentConsumption", "Yes", "PowerSupplyCh", "1", "PowerSupplyChName", "VDD"));
            Assert.Equal(new[] { "0,1,2,3,4,5,6,7", string.Join(",", Enumerable.Repeat("-12.25", 8)), "-12.25", "-25.5", "500", "1650" },
                new[] { "Tested_xif_ports", "Tx_Psat_power", "Tx_Psat_min", "Tx_Psat_EVM_max", "Tx_Psat_Current_mA", "Tx_Psat_Power_mW" }.Select(n => Get(results, n)));

            // Talyn shares the chip parameters step.
            Assert.Equal(DotNetKernel.iPassed, Run(BB + "BB_Test_Parameters", out results));
            Assert.Equal("2016", Get(results, "FW"));
        }

        [Fact]
        public void AStepNotAvailableIsLoggedUnderItsOwnName()
        {
            var log = new List<string>();
            RALNOZA.QTMDotNetKernelInterface.DotNetTextOutEventHandler keep = (window, text, level) => log.Add(text);
            RALNOZA.QTMDotNetKernelInterface.DebugMessage.OnTextOut += keep;
            ConnectDut();
            object[,] results;
            Run(BB + "UpdateTypeBB", out results, "dutType", "Talyn");
            Run(BB + "RFIC_Connectivty", out results);
            Assert.Equal(DotNetKernel.iFailed, Run(BB + "Temporary_SKU_Fix", out results));
            RALNOZA.QTMDotNetKernelInterface.DebugMessage.OnTextOut -= keep;
            Assert.Contains(log, line => line.EndsWith("|Temporary_SKU_Fix|Temporary_SKU_Fix is not available for BB_DUT_Testing_Talyn"));
        }
    }
}
