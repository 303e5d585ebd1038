using System;
using System.IO;
using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.DigitalMultiMeter;
using RALNOZA.TILib.HWInterface;
using RALNOZA.TILib.PowerSupply;
using RALNOZA.TILib.ResourceManager;
using Xunit;

namespace RALNOZATILib.Tests
{
    public class ResourceManagerTests
    {
        [Fact]
        public void CreatesTheDriverOfTheModelOnItsVisaResource()
        {
            string resource = Bench.NewResource();
            Bench.Load(Bench.Visa32Instrument("DMM1,DMM2", "Agilent34401A", "083_digitalmultimeter.dll", resource,
                "<OptionalConfigInfoList><InfoItem Name=\"Channel\" Value=\"3\" /></OptionalConfigInfoList>"));

            var dmm = ResourceManager.GetAnInstrument("dmm1", this);

            Assert.IsType<DMM_Agilent34401A>(dmm);
            Assert.Equal("3", dmm.OptionalConfigureInfoList["Channel"]);
            Assert.Same(dmm, ResourceManager.GetAnInstrument("DMM1", this));
            Assert.Same(dmm.HWInterface, ResourceManager.GetHWInterface("DMM2"));
            ResourceManager.WriteString("DMM2", "*IDN?\n", this);
            Assert.Equal("Stand-in,VISA instrument," + resource + ",1.0\n", ResourceManager.ReadString("DMM2", 0, this));
            Assert.Throws<ResourceNotFoundException>(() => ResourceManager.GetAnInstrument("DMM3", this));
        }

        [Fact]
        public void AnIdScopedToTheCallersModuleWinsForThatCaller()
        {
            Bench.Load(Bench.Visa32Instrument("PSU", "AgilentE3640A", "088_ralnozatilibpowersupply.dll", Bench.NewResource())
                + Bench.Visa32Instrument(GetType().Module.Name + "-PSU", "AgilentE3641A", "088_ralnozatilibpowersupply.dll", Bench.NewResource()));

            Assert.IsType<PS_AgilentE3641A>(ResourceManager.GetAnInstrument("PSU", this));
            Assert.IsType<PS_AgilentE3640A>(ResourceManager.GetAnInstrument("PSU", null));
        }

        [Fact]
        public void SimulationModeTakesTheSimulatedBusAndDisabledInstrumentsAreLeftOut()
        {
            string gpib = "<HardwareInterface><InterfaceDLL>085_ralnoza.dll</InterfaceDLL><PartialClassName>NIGPIB</PartialClassName>"
                + "<GPIB><BoardID>1</BoardID><PrimAddress>22</PrimAddress><ScndAddress>0</ScndAddress></GPIB></HardwareInterface>";
            Bench.Load("<Instrument><ResourceIDList><Item>DMM</Item></ResourceIDList><Model>Agilent34401A</Model>" + gpib + "</Instrument>"
                + "<Instrument><ResourceIDList><Item>OFF</Item></ResourceIDList><Model>Agilent34401A</Model><Enabled>No</Enabled>" + gpib + "</Instrument>",
                " SimulationMode=\"Yes\"");

            var bus = Assert.IsType<NIGPIBSimulation>(ResourceManager.GetHWInterface("DMM"));
            Assert.Equal(22, bus.PrimAddress);
            Assert.Equal(1, bus.BoardID);
            Assert.Null(ResourceManager.GetHWInterface("OFF"));
        }

        [Fact]
        public void ABareInterfaceDllNameIsTakenFromTheInterfaceFolder()
        {
            string drivers = Path.Combine(Bench.Folder, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(drivers);
            Bench.Load(Bench.Visa32Instrument("DMM", "Agilent34401A", "083_digitalmultimeter.dll", Bench.NewResource()),
                " DriverPathName=\"" + drivers + "\"");

            Assert.IsType<Visa32>(ResourceManager.GetHWInterface("DMM"));
        }

        [Theory]
        [InlineData("<Instrument><ResourceIDList><Item>A</Item></ResourceIDList><Model>X</Model><HardwareInterface><PartialClassName>SWFacade</PartialClassName><SWFacade /></HardwareInterface></Instrument>"
            + "<Instrument><ResourceIDList><Item>a</Item></ResourceIDList><Model>X</Model><HardwareInterface><PartialClassName>SWFacade</PartialClassName><SWFacade /></HardwareInterface></Instrument>", "defined twice")]
        [InlineData("<Instrument Model=\"X\"><ResourceIDList><Item>A</Item></ResourceIDList></Instrument>", "Unknown attribute Model='X'")]
        [InlineData("<Instrument><ResourceIDList /><Model>X</Model></Instrument>", "ResourceID list is not defined")]
        [InlineData("<Instrument><ResourceIDList><Item>A</Item></ResourceIDList><Model>X</Model><HardwareInterface><InterfaceDLL>iface.lib</InterfaceDLL><SWFacade /></HardwareInterface></Instrument>", "Invalid interface DLL file name")]
        public void RefusesAFaultyConfiguration(string instruments, string fault)
        {
            var e = Assert.ThrowsAny<Exception>(() => Bench.Load(instruments));
            while (!(e is ConfigureFileException) && e.InnerException != null)
            {
                e = e.InnerException;
            }
            Assert.Contains(fault, e.Message);
        }
    }
}
