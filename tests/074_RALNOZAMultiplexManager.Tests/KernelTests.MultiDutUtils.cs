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
    }
}
