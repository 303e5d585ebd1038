using System;
using System.Collections.Generic;
using System.IO;
using RALNOZA.QTMDotNetKernel;
using Xunit;

namespace QTMCodingSample.Tests
{
    /// <summary>
    /// The station config editor run by the kernel: it sets the COM port of one DUT's stationconfig.xml
    /// under Program Files (Mono gives "" for Program Files, so with MONO_IOMAP the file is under /Talvavan).
    /// </summary>
    public class StationconfigEditorTests : IDisposable
    {
        private readonly int dut = new Random().Next(1000, 1000000);
        private readonly string folder;

        public StationconfigEditorTests()
        {
            folder = "/Talvavan/ELBERIA/Databases/DUT_" + dut;
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void EditComPortSetsThePortAndKeepsTheComments()
        {
            string file = Path.Combine(folder, "stationconfig.xml");
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\r\n<StationConfiguration>\r\n"
                + "\t<ItemGroup id=\"StringItems\">\r\n\t\t<ConfigItem name=\"TesterName\" value=\"ELBERIA\" />\r\n\t\t<!-- the station -->\r\n\t</ItemGroup>\r\n"
                + "\t<ItemGroup id=\"LongItems\">\r\n\t\t<ConfigItem name=\"QMSL_COM_PORT\" value=\"3\" />\r\n\t</ItemGroup>\r\n</StationConfiguration>\r\n");
            DotNetKernel kernel = new DotNetKernel();
            string tests = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "079_RALNOZAStationconfigEditor.dll"), ref tests, false, ref hide));
            Dictionary<string, string> outputs;

            Assert.Equal(DotNetKernel.iPassed, CodingSampleTests.Run(kernel, "RALNOZA.StationconfigEditor.StationconfigEditor.EditComPort", out outputs,
                "dutNumber", dut.ToString(), "comPort", "7"));

            string edited = File.ReadAllText(file);
            Assert.Contains("name=\"QMSL_COM_PORT\" value=\"7\"", edited);
            Assert.Contains("<!-- the station -->", edited);
            Assert.Contains("name=\"TesterName\" value=\"ELBERIA\"", edited);
        }
    }
}
