using System.Collections.Generic;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.DCPowerAnalyzer;
using RALNOZA.TILib.ResourceManager;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZATILibDCPowerAnalyzer.Tests
{
    /// <summary>
    /// The N6705 power analyzer test steps, connected through the ResourceManager to a stand-in
    /// GPIB instrument; what the steps log goes to the QTM kernel's debug windows.
    /// </summary>
    public class DCPowerAnalyzerTests
    {
        private readonly List<string> logged = new List<string>();

        private WLAN_SCPI_N6705 Connect()
        {
            Bench.Load(Bench.GpibInstrument("DCPA", "N6705", "082_ralnozatilibdcpoweranalyzer.dll"));
            ResourceManager.GetAnInstrument("DCPA", this);
            ResourceManager.WriteString("DCPA", "*RDT N6762A\n", this);
            ResourceManager.WriteString("DCPA", "*IDN Agilent Technologies,N6705B,1234,1.0\n", this);   // answers no error as +0
            DebugMessage.OnTextOut += (window, text, level) => logged.Add(window + ": " + text);
            var steps = new WLAN_SCPI_N6705();
            Assert.True(steps.ConnectToDCPA(ResourceManager.ConfigFileName, "DCPA"), steps.ErrorMessage);
            return steps;
        }

        [Fact]
        public void ConnectsToTheAnalyzerTheConfigurationNames()
        {
            Connect();

            Assert.Contains("Debug: Activate DCPAResourceId: DCPA", logged);
        }

        [Fact]
        public void AStepPassesOnTheAnalyzersNoErrorAndOneItRejectsFailsAndLogsTheError()
        {
            var steps = Connect();
            Assert.True(steps.dlogTrace(1, true, false, false), steps.ErrorMessage);
            ResourceManager.WriteString("DCPA", "NOSUCH:HEADER?\n", this);   // the instrument queues -113

            Assert.False(steps.dlogTrace(1, true, false, false));

            Assert.Contains("Undefined header", steps.ErrorMessage);
            Assert.Contains(logged, line => line.StartsWith("Error: dlogTrace() failed"));
        }

        [Theory]
        [InlineData(5, ", (@1,3)")]
        [InlineData(7, ", (@1:3)")]
        [InlineData(13, ", (@1,3,4)")]
        public void ChannelMasksBecomeSCPIChannelLists(int mask, string list)
        {
            Assert.Equal(list, ChanMask.getChanList(mask));
        }
    }
}
