using System;
using System.Collections.Generic;
using System.IO;
using RALNOZA.QTMDotNetKernel;
using Xunit;

namespace RALNOZA.CTE.BTTestSuite.Tests
{
    /// <summary>
    /// The suite's HCI command steps as the .NET kernel runs them: the DUT named in a DUT config file
    /// (the phone over DIAG, its Bluetooth in test mode) initialized, then a vendor-specific poke read
    /// back with a peek.
    /// </summary>
    public class BtHciCommandTests
    {
        private readonly DotNetKernel kernel = new DotNetKernel();

        private int Run(string test, out Dictionary<string, string> results, params string[] values)
        {
            object info = null;
            Assert.True(kernel.GetAllParamInfo(test, ref info));
            object[,] table = (object[,])info;
            for (int v = 0; v < values.Length; v += 2)
                for (int i = 0; i < table.GetLength(1); i++)
                    if ((string)table[0, i] == values[v]) table[3, i] = values[v + 1];
            object output = null;
            int result = kernel.RunTest(test, ref info, ref output);
            results = new Dictionary<string, string>();
            for (int i = 0; i < ((object[,])output).GetLength(1); i++)
                results[(string)((object[,])output)[0, i]] = Convert.ToString(((object[,])output)[3, i]);
            return result;
        }

        [Fact]
        public void ASerialSocSetUpBuildsItsFrameworkAndGoesToItsPort()
        {
            string list = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "062_RALNOZACTE.dll"), ref list, false, ref hide));
            string config = Path.Combine(Path.GetTempPath(), "bt" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(config, "<root><BluetoothConfiguration><DUT><OptionalConfigInfoList><InfoItem Name=\"ConnectionType\" Value=\"SERIAL\"/>"
                + "<InfoItem Name=\"Comport\" Value=\"COM8\"/><InfoItem Name=\"BaudRate\" Value=\"115200\"/></OptionalConfigInfoList></DUT></BluetoothConfiguration></root>");
            Dictionary<string, string> results;

            // The SoC builds its framework (its builders, APIs and gooiers), logs the port it can't
            // open and fails the set-up rather than going on with no link; disconnect releases it.
            Assert.Equal(DotNetKernel.iFailed, Run("RALNOZA.CTE.BTDUT.BTDUT_SetupTests.InitializeDUT", out results, "DUTConfigFilename", config, "DUT_ID", "SOC1"));
            Assert.Contains("Failed to open connection", results["errorMessage"]);
            Assert.Equal(DotNetKernel.iPassed, Run("RALNOZA.CTE.BTDUT.BTDUT_SetupTests.DisconnectDUT", out results));
            File.Delete(config);
        }

        [Fact]
        public void APokedWordIsReadBackByAPeek()
        {
            string list = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "062_RALNOZACTE.dll"), ref list, false, ref hide));
            string config = Path.Combine(Path.GetTempPath(), "bt" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(config, "<root><BluetoothConfiguration><DUT><OptionalConfigInfoList>"
                + "<InfoItem Name=\"ConnectionType\" Value=\"DIAG\"/><InfoItem Name=\"PhoneComport\" Value=\"COM1\"/>"
                + "</OptionalConfigInfoList></DUT></BluetoothConfiguration></root>");
            const string Common = "RALNOZA.CTE.BTDUT.BTDUT_SetupTests.", Hci = "RALNOZA.CTE.BTDUT.BTDUT_HCICommands.";
            Dictionary<string, string> results;

            // The phone's Bluetooth is put into its test mode by the suite's DUT steps first.
            Assert.Equal(DotNetKernel.iPassed, Run("RALNOZA.CTE.BTTestSuite.BT_DUT.ConnectDutUsingDutType", out results, "resourceID", "COM1"));
            Assert.Equal(DotNetKernel.iPassed, Run("RALNOZA.CTE.BTTestSuite.BT_DUT.BTDUT_EnableBT_DUTMode", out results));
            Assert.Equal(DotNetKernel.iPassed, Run(Common + "InitializeDUT", out results, "DUTConfigFilename", config, "DUT_ID", "HCI1"));
            Assert.Equal(DotNetKernel.iPassed, Run(Hci + "Poke", out results, "Address", "000123ac", "Data", "11223344", "PokeType", "Poke32"));
            Assert.Equal(DotNetKernel.iPassed, Run(Hci + "Peek", out results, "Address", "0x000123ac", "PeekType", "Peek16"));

            Assert.Equal(0x3344, int.Parse(results["PeekValue"]));   // the low half-word of the poked word
            Assert.Equal(DotNetKernel.iPassed, Run(Common + "DisconnectDUT", out results));
            File.Delete(config);
        }
    }
}
