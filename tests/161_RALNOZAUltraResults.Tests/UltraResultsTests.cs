using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using RALNOZA.QTMInterface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UltraResultsTests
{
    public class UltraResultsTests
    {
        public UltraResultsTests()
        {
            // QTM sets its folders before it loads the result plug-ins.
            string logs = Path.Combine(Path.GetTempPath(), "UltraResultsLogs");
            Directory.CreateDirectory(logs);
            GlobalInformation.RunTimeConfig = new RunTimeConfigInfo { logDirectory = logs, configDirectory = "Config", xlTemplatesDirectory = "Templates" };
        }

        private static MsgData Message(TestMsgType type, string path, TestResult result, object param)
        {
            return new MsgData { msgType = type, TestFullPath = path, Result = result, ParamResult = param, time = DateTime.Now, LoopDetails = "", SerialNumber = "SN42" };
        }

        private static ParamValue Param(string name, string value, string ll, string ul)
        {
            return new ParamValue { ParamName = name, Value = new ArrayList { value }, LL = new ArrayList { ll }, UL = new ArrayList { ul },
                Unit = "dBm", dataType = DataType.Double, EnabledDataLogging = new ArrayList { true } };
        }

        private static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T && (match == null || match((T)child))) return (T)child;
                T found = Find<T>(child, match);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>The text of the Messages pane (unpinned: hidden until flown out).</summary>
        internal static string Messages(Control results)
        {
            return ((RichTextBox)results.GetType().GetField("richTextBox1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(results)).Text;
        }

        private static void WaitForRows(UltraGrid grid, int count)
        {
            for (int i = 0; i < 100 && grid.Rows.Count < count; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        // A test DLL's generic messages (test start, output parameter, result) as QTM hands them on
        // become a row; QTM's New clears the grid and gives the plug-in default logging settings.
        [Fact]
        public void GenericParameterMessagesBecomeARowAndNewClearsThem()
        {
            using (Form form = new Form())
            {
                RALNOZA.UltraResults.UltraResults results = new RALNOZA.UltraResults.UltraResults();
                form.Controls.Add(results);
                form.Show();
                results.OnGenericParamMessage("StartTest", "", "Rx\\Sensitivity", "", "", "", "");
                results.OnGenericParamMessage("OutputParam", "", "Rssi", "-95", "dBm", "-90", "-60");
                results.OnGenericParamMessage("TestResult", "0", "", "", "", "", "");
                UltraGrid grid = Find<UltraGrid>(results);
                WaitForRows(grid, 1);
                Assert.True(grid.Rows.Count == 1, Messages(results));
                Assert.Equal("Rssi", grid.Rows[0].Cells["ParameterName"].Value);
                Assert.Equal("Failed", grid.Rows[0].Cells["ParamResult"].Value);

                RALNOZA.UltraResults.UltraResults.DataLoggingConfig.WriteXml = true;
                results.MenuMessages("New");
                Assert.Equal(0, grid.Rows.Count);
                Assert.False(RALNOZA.UltraResults.UltraResults.DataLoggingConfig.WriteXml);
            }
        }

        // The list bar's Data Collection Configuration opens the settings dialog; its OK saves the
        // settings and tells QTM the tree changed (so they are saved with it).
        [Fact]
        public void DataCollectionConfigurationOpensTheSettingsDialog()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "DataLogging.config");
            RALNOZA.TestResultsLite.ConfigurationUI.DataLogConfigFile = file;
            string told = null;
            using (Form form = new Form())
            {
                RALNOZA.UltraResults.UltraResults results = new RALNOZA.UltraResults.UltraResults();
                form.Controls.Add(results);
                form.Show();
                results.OnTestResultsPluginEventHandler += (sender, e) => { told = e.Key; return new CallbackResultInfo(); };
                Timer timer = new Timer { Interval = 100 };
                timer.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms)
                        if (open is RALNOZA.TestResultsLite.ConfigurationUI && open.Visible)
                        {
                            timer.Stop();
                            foreach (Control c in open.Controls)
                                if (c is Button && c.Text == "OK") ((Button)c).PerformClick();
                            return;
                        }
                };
                timer.Start();
                Button item = Find<Button>(results, b => b.Text == "Data Collection Configuration");
                item.PerformClick();
                timer.Dispose();
            }
            Assert.Equal("Tree Changed", told);
            Assert.True(File.Exists(file));
        }

        [Fact]
        public void AUnitsTestResultsShowInTheGridWithOutOfLimitValuesMarked()
        {
            using (Form form = new Form())
            {
                RALNOZA.UltraResults.UltraResults results = new RALNOZA.UltraResults.UltraResults { Dock = DockStyle.Fill };
                form.Controls.Add(results);
                form.Show();
                ArrayList config = new ArrayList { new TesterConfigurationInfo("Station", "ST7") };
                results.OnMsg(new ArrayList {
                    Message(TestMsgType.OnUnitStart, "SN42", TestResult.Passed, new PhoneStart { configInfo = config }),
                    Message(TestMsgType.OnTestResult, "Tx\\Power", TestResult.Failed, new ArrayList { Param("Power", "12.5", "10", "20"), Param("Evm", "-20", "-40", "-25") }) });
                UltraGrid grid = Find<UltraGrid>(results);
                // The rows are written on the window's thread, posted there by the message.
                for (int i = 0; i < 100 && grid.Rows.Count < 2; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                Assert.True(grid.Rows.Count == 2, Messages(results));
                Assert.Equal("Evm", grid.Rows[1].Cells["ParameterName"].Value);
                Assert.Equal("Failed", grid.Rows[1].Cells["ParamResult"].Value);
                Assert.Equal("Passed", grid.Rows[0].Cells["ParamResult"].Value);
                Assert.Equal("SN42", grid.Rows[0].Cells["UUT_SN"].Value);
                // Outside its limits on a failed test: red.
                Assert.Equal(Color.Red, ((DataGridView)grid).Rows[1].Cells["ParamResult"].Style.BackColor);
                Assert.False(grid.Columns["SessionDataRID"].Visible);
                Assert.Equal("Param Num Value", grid.Columns["NumValue"].HeaderText);
            }
        }

        // A station that names its units by configuration entries (PartOfUnitID) has no UUT_SN
        // column in the grid; the unit is written all the same.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AtUnitEndTheUnitsResultsAreWrittenAsXml(bool lotIsPartOfUnitId)
        {
            ArrayList config = new ArrayList();
            if (lotIsPartOfUnitId)
                config.Add(new TesterConfigurationInfo("Lot", "7") { PartOfUnitID = true });
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            using (Form form = new Form())
            {
                RALNOZA.UltraResults.UltraResults results = new RALNOZA.UltraResults.UltraResults();
                form.Controls.Add(results);
                form.Show();
                RALNOZA.UltraResults.UltraResults.DataLoggingConfig.WriteXml = true;
                RALNOZA.UltraResults.UltraResults.DataLoggingConfig.XmlPath = folder;
                results.OnMsg(new ArrayList {
                    Message(TestMsgType.OnUnitStart, "SN7", TestResult.Passed, new PhoneStart { configInfo = config }),
                    Message(TestMsgType.OnTestResult, "Rx", TestResult.Passed, new ArrayList { Param("Rssi", "-70", "-90", "-60") }) });
                UltraGrid grid = Find<UltraGrid>(results);
                for (int i = 0; i < 100 && grid.Rows.Count < 1; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                results.OnMsg(new ArrayList { Message(TestMsgType.OnUnitEnd, "SN7", TestResult.Passed, null) });
            }

            string[] files = Directory.GetFiles(folder);
            Assert.Single(files);
            System.Data.DataSet written = new System.Data.DataSet();
            written.ReadXml(files[0]);
            Assert.Equal("Rssi", written.Tables["Results"].Rows[0]["ParameterName"]);
            Assert.Equal("SN7", written.Tables["TesterConfiguration"].Rows[0]["Value"]);
        }
    
        // The list bar's Xml writes the grid's rows to the file named in the save dialog.
        [Fact]
        public void XmlExportWritesTheRowsToTheChosenFile()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            RALNOZA.UltraResults.UltraResults results = new RALNOZA.UltraResults.UltraResults();
            List<string> dialogs = UserDialogs.Run(results, () =>
            {
                results.OnGenericParamMessage("StartTest", "", "Rx", "", "", "", "");
                results.OnGenericParamMessage("OutputParam", "", "Rssi", "-70", "dBm", "-90", "-60");
                results.OnGenericParamMessage("TestResult", "1", "", "", "", "", "");
                WaitForRows(Find<UltraGrid>(results), 1);
                Find<Button>(results, b => b.Text == "Export To Xml").PerformClick();
            }, file, "OK");
            Assert.Contains("generated successfully", dialogs[1]);
            System.Data.DataSet written = new System.Data.DataSet();
            written.ReadXml(file);
            Assert.Equal("Rssi", written.Tables["Results"].Rows[0]["ParameterName"]);
        }

        // Convert Intermediate Files turns the files a unit's end leaves into the QTM-format XML.
        [Fact]
        public void ConvertIntermediateFilesWritesTheLastUnitsResults()
        {
            RALNOZA.UltraResults.UltraResults results = new RALNOZA.UltraResults.UltraResults();
            List<string> dialogs = UserDialogs.Run(results, () =>
            {
                results.OnMsg(new ArrayList {
                    Message(TestMsgType.OnUnitStart, "SN9", TestResult.Passed, new PhoneStart { configInfo = new ArrayList { new TesterConfigurationInfo("Station", "ST9") } }),
                    Message(TestMsgType.OnTestResult, "Rx", TestResult.Passed, new ArrayList { Param("Rssi", "-70", "-90", "-60") }) });
                WaitForRows(Find<UltraGrid>(results), 1);
                results.OnMsg(new ArrayList { Message(TestMsgType.OnUnitEnd, "SN9", TestResult.Passed, null) });
                Find<Button>(results, b => b.Text == "Convert Intermediate Files").PerformClick();
            }, "OK");
            Assert.True(dialogs.Count == 1 && dialogs[0].Contains("generated successfully"), string.Join("\n", dialogs));
            System.Data.DataSet written = new System.Data.DataSet();
            written.ReadXml(RALNOZA.TestResultsLite.ConstantNames.OUTPUT_QTM_FORMAT_FILE);
            Assert.Equal("Rssi", written.Tables["Results"].Rows[0]["ParameterName"]);
            Assert.Equal("SN9", written.Tables["TesterConfiguration"].Rows[0]["Value"]);
        }
}
}
