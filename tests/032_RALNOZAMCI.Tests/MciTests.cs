using System;
using RALNOZA.MCI;
using RALNOZA.VISA;
using Xunit;

namespace RALNOZAMCI.Tests
{
    public class MciTests
    {
        // Each test drives its own instrument: the VISA stand-in keeps one per resource string.
        private readonly string resource = "TCPIP0::127.0.0.1::" + Guid.NewGuid().ToString("N") + "::INSTR";

        // What the instrument now holds, asked over a session of its own.
        private string Ask(string query)
        {
            Visa32 visa = new Visa32 { Resource = resource };
            try
            {
                visa.WriteString(query);
                return visa.ReadString().TrimEnd('\n');
            }
            finally
            {
                visa.Close();
            }
        }

        private void Tell(string command)
        {
            Visa32 visa = new Visa32 { Resource = resource };
            visa.WriteString(command);
            visa.Close();
        }

        private static string Gv(string name)
        {
            return MCI_EnvManager.GetInstance().GetGlobalVariable(name);
        }

        [Fact]
        public void EvnezoScpiClosesThePathPortsAndPublishesTheCmw100PortNames()
        {
            Tell("*IDN Rohde&Schwarz,CMW,1201.0002k50/101234,3.7.30");
            Tell("QCOM:ROUT:TERM:CAT:RF:LAB R11,RF1,RF2");
            MCI_EVNEZO_SCPI mci = new MCI_EVNEZO_SCPI { BusConfiguration = resource };
            Assert.True(mci.Configure());
            mci.RoutingConfiguration = "1:2;\r\n 2:3,4";

            mci.EnablePath(2, "wlan");

            Assert.Equal("(@2)", Ask("QCOM:WLAN:SENS:ROUT:PORT:CLOS?"));
            Assert.Equal("(@3,4)", Ask("QCOM:WLAN:SOUR:ROUT:PORT:CLOS?"));
            Assert.Equal("2:R12:R13,R14", Gv("MCI_EQUIPMENT_DEVICE_RF_PORT_CONFIG_DUT2"));
        }

        [Theory]
        [InlineData("Rohde&Schwarz,CMW,1", "X,RF1COM RF3COM", "1:RF1C:RF1O")]
        [InlineData("Rohde&Schwarz,CMW,1", "X,RF1COM", "1:RFAC:RFAO")]
        [InlineData("Rohde&Schwarz,CMW,1", "X,1.1 3.1", "1:R11:R12")]
        [InlineData("ANRITSU,MT8870A,1", "", "1:PORT1:PORT2")]
        [InlineData("LitePoint,IQxstream,1", "", "1:1:2")]
        public void EvnezoScpiNamesThePortsOfTheEquipmentItFinds(string idn, string catalog, string expected)
        {
            Tell("*IDN " + idn);
            Tell("QCOM:ROUT:TERM:CAT:RF:LAB " + catalog);
            MCI_EVNEZO_SCPI mci = new MCI_EVNEZO_SCPI { BusConfiguration = resource };
            mci.Configure();
            mci.RoutingConfiguration = "1:2";

            mci.EnablePath(1, "");

            Assert.Equal(expected, Gv("MCI_EQUIPMENT_DEVICE_RF_PORT_CONFIG_DUT1"));
        }

        [Fact]
        public void EvnezoScpiRefusesTwoAnalyzerPortsOnCmwBeforeTouchingTheInstrument()
        {
            Tell("*IDN Rohde&Schwarz,CMW,1");
            Tell("QCOM:ROUT:TERM:CAT:RF:LAB X,RF1");
            MCI_EVNEZO_SCPI mci = new MCI_EVNEZO_SCPI { BusConfiguration = resource };
            mci.Configure();
            mci.RoutingConfiguration = "1,2:3";

            Exception ex = Assert.Throws<Exception>(() => mci.EnablePath(1, ""));
            Assert.Contains("R&S family analyzer list size is greater than 1", ex.Message);
            Assert.Throws<Exception>(() => Ask("QCOM:SENS:ROUT:PORT:CLOS?"));
        }

        [Fact]
        public void Mn8116aSetsUpTheMpsOnceAndThenOnlyRoutes()
        {
            Tell("SYST:LANG SCPI");
            Tell("SYST:MPSW 1,OFF");
            MCI_Anritsu_MN8116A mci = new MCI_Anritsu_MN8116A { BusConfiguration = resource + ";127.0.0.5;1", RoutingConfiguration = "1,2,3,4,0; 5,6,1,2,3" };

            mci.EnablePath(1, "");

            Assert.Equal("ON", Ask("SYST:MPSW? 1"));
            Assert.Equal("127,0,0,5", Ask("SYST:MPSW:COMM:NET:TARG:IPVF:STAT:IPAD? 1"));
            Assert.Equal("PORT2,PORT1", Ask("ROUT:MPSW:PORT:CONN:DIR? 1"));
            Assert.Equal("TRG0", Ask("ROUT:MPSW:TRIG:SEL?"));
            Assert.Equal("4", Ask("ROUT:MPSW:PORT:CONN:DIR:OUTP?"));

            // Already on, at the same address and ports: only the routes are set again.
            Tell("SYST:MPSW:COMM:NET:TARG:IPVF:STAT:IPAD 1,127,0,0,5,kept");
            mci.EnablePath(1, "");
            Assert.Equal("127,0,0,5,kept", Ask("SYST:MPSW:COMM:NET:TARG:IPVF:STAT:IPAD? 1"));

            // Other ports: switched off, set up again and back on.
            mci.EnablePath(2, "");
            Assert.Equal("127,0,0,5", Ask("SYST:MPSW:COMM:NET:TARG:IPVF:STAT:IPAD? 1"));
            Assert.Equal("PORT6,PORT5", Ask("ROUT:MPSW:PORT:CONN:DIR? 1"));
            Assert.Equal("TRG3", Ask("ROUT:MPSW:TRIG:SEL?"));
        }

        [Fact]
        public void Mn8116aSetsTheAddressAgainWhenTheMpsHoldsALongerOne()
        {
            Tell("SYST:LANG SCPI");
            Tell("SYST:MPSW 1,OFF");
            MCI_Anritsu_MN8116A mci = new MCI_Anritsu_MN8116A { BusConfiguration = resource + ";127.0.0.5;1", RoutingConfiguration = "1,2,3,4,0" };
            mci.EnablePath(1, "");

            Tell("SYST:MPSW:COMM:NET:TARG:IPVF:STAT:IPAD 1,127,0,0,50");
            mci.EnablePath(1, "");

            Assert.Equal("127,0,0,5", Ask("SYST:MPSW:COMM:NET:TARG:IPVF:STAT:IPAD? 1"));
        }

        [Fact]
        public void Mn8116aInSimulationCompletesThePathWithoutTheInstrument()
        {
            MCI_Anritsu_MN8116A mci = new MCI_Anritsu_MN8116A { BusConfiguration = resource + ";127.0.0.5;1", RoutingConfiguration = "1,2,3,4,0", SimulationMode = true };

            mci.EnablePath(1, "");

            Assert.Throws<Exception>(() => Ask("SYST:MPSW? 1"));
        }

        [Fact]
        public void Mn8116aReportsAnInstrumentThatDoesNotAnswer()
        {
            MCI_Anritsu_MN8116A mci = new MCI_Anritsu_MN8116A { BusConfiguration = resource + ";127.0.0.5;1", RoutingConfiguration = "1,2,3,4,0" };

            Exception ex = Assert.Throws<Exception>(() => mci.EnablePath(1, ""));
            Assert.StartsWith("Cannot communicate with MN8116A", ex.Message);
        }

        [Theory]
        [InlineData("TCPIP0::127.0.0.80::inst0::INSTR", "CONNECT=TCPIP0::127.0.0.82::inst0::INSTR")]
        [InlineData("GPIB0::11::INSTR", "CONNECT=GPIB0::82::INSTR")]
        [InlineData("USB0::11::INSTR", null)]
        public void Mt8870aPublishesTheModuleAddressAndPortsOfThePath(string bus, string expected)
        {
            MCI_Anritsu_MT8870A mci = new MCI_Anritsu_MT8870A { BusConfiguration = bus, RoutingConfiguration = "81,1,2;82,3,4" };

            if (expected == null)
            {
                Assert.Equal("Bad command: 11", Assert.Throws<Exception>(() => mci.EnablePath(2, "")).Message);
                return;
            }
            mci.EnablePath(2, "");

            Assert.Equal(expected, Gv("MCI_EQUIPMENT_DEVICE_BUS_CONFIG"));
            Assert.Equal("RF_PORT_IDS=PORT3,PORT4", Gv("MCI_EQUIPMENT_DEVICE_RF_PORT_CONFIG_DUT2"));
        }

        [Fact]
        public void Mt8870aPublishesAPlainAddressOnEveryPath()
        {
            MCI_Anritsu_MT8870A mci = new MCI_Anritsu_MT8870A { BusConfiguration = "TCPIP0::127.0.0.80::inst0::INSTR", RoutingConfiguration = "81,1,2;82,3,4" };

            mci.EnablePath(1, "");
            mci.EnablePath(2, "");

            Assert.Equal("CONNECT=TCPIP0::127.0.0.82::inst0::INSTR", Gv("MCI_EQUIPMENT_DEVICE_BUS_CONFIG"));
        }

        [Fact]
        public void RsCmwsTurnsTheGroupOffAndOnlyTheListedConnectorsOn()
        {
            RS_CMWS mci = new RS_CMWS { BusConfiguration = resource, RoutingConfiguration = "E229X_RL1_RL2:RA1,RA3;E229X_RL3_RL4:R21" };

            mci.EnablePath(1, "");

            Assert.Equal("ON", Ask("CONF:GPRF:GEN:CMWS:USAG:TX? RA1"));
            Assert.Equal("ON", Ask("CONF:GPRF:GEN:CMWS:USAG:TX? RA3"));
            Assert.Equal("OFF, OFF, OFF, OFF, OFF, OFF, OFF, OFF", Ask("CONF:GPRF:GEN:CMWS:USAG:TX:ALL? RA18"));
            Assert.Equal("1:E229X_RL1_RL2:RA1,RA3", Gv("MCI_EQUIPMENT_DEVICE_RF_PORT_CONFIG_DUT1"));

            mci.EnablePath(2, "");
            Assert.Equal("OFF, OFF, OFF, OFF", Ask("CONF:GPRF:GEN:CMWS:USAG:TX:ALL? R214"));
        }

        [Theory]
        [InlineData("A:RA1,R21", "Invalid configuration of CMWS Output Ports. Check Configuration File.")]
        [InlineData("A:RX9", "Invalid CMWS Output Port. Check Configuration File.")]
        [InlineData("A", "Invalid number of parameters for path '1'. Number of parameters found: '1'. Required: '2'.")]
        public void RsCmwsRejectsBadPaths(string routing, string message)
        {
            RS_CMWS mci = new RS_CMWS { BusConfiguration = resource, RoutingConfiguration = routing };
            Assert.Equal(message, Assert.Throws<Exception>(() => mci.EnablePath(1, "")).Message);
        }

        [Fact]
        public void RsCmwsLeavesRfConnectorsToTheTesterAndOnlyRecordsThem()
        {
            RS_CMWS mci = new RS_CMWS { BusConfiguration = resource, RoutingConfiguration = "E229X_RLE1:RA1,RFAC" };

            mci.EnablePath(1, "");

            Assert.Throws<Exception>(() => Ask("CONF:GPRF:GEN:CMWS:USAG:TX? RA1"));
            Assert.Equal("1:E229X_RLE1:RA1,RFAC", Gv("MCI_EQUIPMENT_DEVICE_RF_PORT_CONFIG"));
        }

        [Fact]
        public void RsOspClosesEachRelayOfThePathPaddedToTwoDigits()
        {
            RS_OSP mci = new RS_OSP { BusConfiguration = resource, RoutingConfiguration = "1,1,1,1;\n1,2,3,4:12,1,0,5" };
            Assert.True(mci.Configure());

            mci.EnablePath(2, "");

            Assert.Equal("(@F12A01(0005))", Ask("ROUT:CLOS?"));
        }

        [Theory]
        [InlineData("1,2,3", 1, "Bad command: 1,2,3")]
        [InlineData("1,2,3,4;", 0, "Invalid path number '0' requested. Valid path numbers are 1 - 2")]
        [InlineData("1,2,3,4;", 3, "Invalid path number '3' requested. Valid path numbers are 1 - 2")]
        public void RsOspRejectsBadPaths(string routing, int path, string message)
        {
            RS_OSP mci = new RS_OSP { BusConfiguration = resource, RoutingConfiguration = routing };
            Assert.Equal(message, Assert.Throws<Exception>(() => mci.EnablePath(path, "")).Message);
        }

        [Fact]
        public void SimulationModeSendsNothingToTheInstrument()
        {
            RS_OSP mci = new RS_OSP { BusConfiguration = resource, RoutingConfiguration = "1,1,1,1", SimulationMode = true };

            mci.EnablePath(1, "");

            Assert.Throws<Exception>(() => Ask("ROUT:CLOS?"));
        }
    }
}
