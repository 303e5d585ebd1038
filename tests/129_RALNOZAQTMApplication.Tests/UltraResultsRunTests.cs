using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using RALNOZA.QTMApplication;
using RALNOZA.QTMInterface;
using RALNOZA.TestResultsLite;
using Xunit;

namespace QTMApplication.Tests
{
    /// <summary>UltraResults (161) loaded from the plug-in folder, given a run's unit start and results as QTM joins them.</summary>
    public class UltraResultsRunTests
    {
        private static Control Find(Control parent, Func<Control, bool> match)
        {
            foreach (Control child in parent.Controls)
            {
                if (match(child)) return child;
                Control found = Find(child, match);
                if (found != null) return found;
            }
            return null;
        }

        private static string Value(ArrayList config, string name)
        {
            return config == null ? null : config.Cast<TesterConfigurationInfo>().Where(c => c.Name == name).Select(c => c.Value).FirstOrDefault();
        }

        [Fact]
        public void UltraResultsRecordsTheUnitFromItsStartToItsEnd()
        {
            string file = RunTests.WriteTree(RunTests.Test("SampleDotNet.Sample.TestA", RunTests.Param("Voltage", DataType.Double, "10", IOType.Input),
                RunTests.Param("Power", DataType.Double, "20", IOType.Input), RunTests.Param("MeasuredValue", DataType.Double, "0", IOType.Output, "1000", "0")));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "161_RALNOZAUltraResults.dll"),
                Path.Combine(QTM.FeatureConfigInfo.PluginsDirectory, "161_RALNOZAUltraResults.dll"), true);
            // The log folder, where the plug-in keeps the unit's tester configuration (its intermediate file).
            Directory.CreateDirectory(QTM.FeatureConfigInfo.LogDirectory);
            File.Delete(Path.Combine(QTM.FeatureConfigInfo.LogDirectory, "QTMConfig_intermediateData.bin"));
            string messages = null;
            object[] measured = null;
            ArrayList config = null;
            string dialogs = RunTests.Run(file, qtm =>
            {
                Control results = Find(QTM.STestResultsCollection, c => c.GetType().FullName == "RALNOZA.UltraResults.UltraResults");
                UltraGrid grid = (UltraGrid)Find(results, c => c is UltraGrid);
                // The plug-in gets its messages on its own thread; the unit's end adds its stop time (up to 20 s: slower beside the other test assemblies).
                for (int i = 0; i < 1000 && Value(config, "StopTime") == null; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                    config = TestData.ReadDataFromFile(ConstantNames.INTERMEDIATE_CONFIG_FILE) as ArrayList;
                }
                UltraGridRow row = grid.Rows[0];
                measured = new[] { row.Cells["UUT_SN"].Value, row.Cells["ParameterName"].Value, row.Cells["NumValue"].Value, row.Cells["ParamResult"].Value };
                // The Messages pane (unpinned: hidden until flown out).
                messages = ((RichTextBox)results.GetType().GetField("richTextBox1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(results)).Text;
            });
            Assert.Equal(new object[] { "1234", "MeasuredValue", 200.0, "Passed" }, measured);
            // The unit start's serial number and the unit end's result, with no error shown.
            Assert.Equal(new[] { "1234", "Passed" }, new[] { Value(config, "UUT_SN"), Value(config, "Result") });
            Assert.Equal("", messages);
            Assert.DoesNotContain("MessageBoxForm", dialogs);
        }
    }
}
