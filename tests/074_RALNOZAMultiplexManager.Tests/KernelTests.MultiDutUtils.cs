using System.IO;
using Xunit;

namespace RALNOZAMultiplexManager.Tests
{
    public partial class KernelTests
    {
        [Fact]
        public void MultiDutUtilsTurnsTheRoutesIntoCsvRowsAndTheRowsIntoGlobalVariables()
        {
            // The station folder the CSV goes to (C:/ is a folder of the working directory under Mono).
            Directory.CreateDirectory("C:/talvavan");
            RALNOZA.QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("MULTIPLEX_MANAGER_CONFIG_FILE", file);

            Run("RALNOZA.MultiplexManager.MultiDutUtils.CreateCSVFile");
            Run("RALNOZA.MultiplexManager.MultiDutUtils.ReadCSVFile", "skipHeader", "True");
            object[,] row = Run("RALNOZA.MultiplexManager.MultiDutUtils.GetNextRowData", "gotoNextRow", "True");
            Assert.Equal("True", Value(row, "nextRowAvilable"));
            row = Run("RALNOZA.MultiplexManager.MultiDutUtils.GetNextRowData", "gotoNextRow", "True");

            // Row 2 is DUT 2 of the GSM route; the WLAN route makes no rows.
            Assert.Equal("False", Value(row, "nextRowAvilable"));
            string value;
            RALNOZA.QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("PORT_STRING", out value);
            Assert.Equal("3:4", value);
            RALNOZA.QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("GSM", out value);
            Assert.Equal("1", value);
            RALNOZA.QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("BANDS", out value);
            Assert.Equal("GSM", value);
        }

        [Theory]
        [InlineData("PORTS=\"C0_WCDMA_TX0\" BANDS=\"B5\" CALDB_TX_PATH_ID=\"3\" CALDB_RX_PATH_ID=\"4\"", "CDMA", "0")]   // a WCDMA route is no CDMA route
        [InlineData("PORTS=\"C0_GSM_TX0\" BANDS=\"B8\"", "BANDS", "B8")]   // a route without cal path IDs keeps its columns
        public void ACsvRowCarriesTheRoutesOwnValues(string route, string name, string expected)
        {
            Directory.CreateDirectory("C:/talvavan");
            File.WriteAllText(file, File.ReadAllText(file).Replace("PORTS=\"C0_GSM_TX0\" BANDS=\"GSM\" CALDB_TX_PATH_ID=\"3\" CALDB_RX_PATH_ID=\"4\"", route));
            RALNOZA.QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("MULTIPLEX_MANAGER_CONFIG_FILE", file);

            Run("RALNOZA.MultiplexManager.MultiDutUtils.CreateCSVFile");
            Run("RALNOZA.MultiplexManager.MultiDutUtils.ReadCSVFile", "skipHeader", "True");
            Run("RALNOZA.MultiplexManager.MultiDutUtils.GetNextRowData", "gotoNextRow", "True");

            string value;
            RALNOZA.QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable(name, out value);
            Assert.Equal(expected, value);
        }
    }
}
