using System;
using System.IO;
using System.Linq;
using RALNOZA.QTMDotNetKernel;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.RFSwitch;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZA.CTE.WPAN_15p4TestSuite.Tests
{
    /// <summary>
    /// The suite's RF switch box steps as the .NET kernel runs them: the switch matrix taken from the
    /// instrument configuration, and each path set from the switches' baseline.
    /// </summary>
    public class RfSwitchBoxTests
    {
        private const string Box = "RALNOZA.CTE.WPAN_15p4TestSuite.RFSwitchBox.";
        private readonly DotNetKernel kernel = new DotNetKernel();

        private int Run(string test, params string[] values)
        {
            object info = null;
            Assert.True(kernel.GetAllParamInfo(Box + test, ref info));
            object[,] table = (object[,])info;
            for (int v = 0; v < values.Length; v += 2)
                for (int i = 0; i < table.GetLength(1); i++)
                    if ((string)table[0, i] == values[v]) table[3, i] = values[v + 1];
            object output = null;
            return kernel.RunTest(Box + test, ref info, ref output);
        }

        [Fact]
        public void APathSetsItsSwitchesFromTheBaseline()
        {
            string list = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "072_RALNOZA.dll"), ref list, false, ref hide));
            Bench.Load(Bench.FacadeInstrument("SWBOX", "RenvaTiaUsb8SpdtA18", "094_ralnoza.dll",
                "<OptionalConfigInfoList><InfoItem Name=\"SerialNumber\" Value=\"" + Guid.NewGuid().ToString("N") + "\" /></OptionalConfigInfoList>"));

            Assert.Equal(DotNetKernel.iPassed, Run("InitializeRFSwitchBox", "InstrumentConfigurationFile", ResourceManager.ConfigFileName, "ResourceID", "SWBOX"));
            Assert.Equal(DotNetKernel.iPassed, Run("SetPath_DUT_Amplified"));   // a path set before
            Assert.Equal(DotNetKernel.iPassed, Run("SetPath_SGARB_DUT"));

            var matrix = (IRFSwitch)ResourceManager.GetAnInstrument("SWBOX", this);
            Assert.Equal(new[] { 2, 2, 2, 1, 2, 1, 1, 2 }, Enumerable.Range(1, 8).Select(matrix.GetSwitchPosition).ToArray());   // the baseline but for switch 1
        }
    }
}
