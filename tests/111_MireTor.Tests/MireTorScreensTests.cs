using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MireTor;
using Xunit;

namespace MireTor.Tests
{
    /// <summary>
    /// The screens run under Xvfb (DISPLAY set by CI, or xvfb-run -a dotnet test).
    /// </summary>
    public class MireTorScreensTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "miretor-" + Guid.NewGuid().ToString("N"));

        private const string SequenceXml =
            "<root><StationConfigSession><TesterName>Bench1</TesterName><DomainName>LAB</DomainName></StationConfigSession>" +
            "<DeviceConfigSession><SequenceLogFileNameTemplate>%DATE_TIME%_SeqLog.txt</SequenceLogFileNameTemplate>" +
            "<Libraries><DLL>QSEQ_Device_A.dll</DLL></Libraries>" +
            "<DeviceGroups><DeviceGroup ID=\"DG1\"><Resources><Resource name=\"R1\" config=\"c1\"/></Resources>" +
            "<DeviceLogFileNameTemplate>dev.txt</DeviceLogFileNameTemplate>" +
            "<Device ID=\"D1\" NOTINUSE=\"false\" UUT=\"True\"><Type>PHONE</Type><ConfigString>COM1</ConfigString></Device>" +
            "</DeviceGroup></DeviceGroups></DeviceConfigSession></root>";

        public MireTorScreensTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private RootConfig Config(string station, string file, params RootConfigAllInstList[] instLists)
        {
            return new RootConfig
            {
                Station = station,
                All = new[] { new RootConfigAll {
                    InstList = instLists,
                    Panel = new[] { new RootConfigAllPanel { Name = station, File = new[] { new RootConfigAllPanelFile { Type = "Target", AbsolutePath = dir, Value = file } } } } } }
            };
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        private static void Shown(Control control, Action check)
        {
            using (Form form = new Form())
            {
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
                form.Show();
                Application.DoEvents();
                check();
                form.Close();
            }
        }

        [Fact]
        public void SequencePanelShowsTheFileAndSavesAnEdit()
        {
            File.WriteAllText(Path.Combine(dir, "seq.xml"), SequenceXml);
            QSeqPanel panel = new QSeqPanel(Config("QSEQ", "seq.xml"));
            Shown(panel, () =>
            {
                TextBox tester = Field<TextBox>(panel, "tbTester");
                Assert.Equal("Bench1", tester.Text);
                Assert.Equal(1, Field<DataGridView>(panel, "dgDevices").Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));

                tester.Text = "Bench2";
                tester.DataBindings["Text"].WriteValue();   // what leaving the box does
                panel.SaveResult();
            });
            Assert.Contains("<TesterName>Bench2</TesterName>", File.ReadAllText(Path.Combine(dir, "seq.xml")));
        }

        [Theory]
        [InlineData(Common.EditTypes.SeqLogTxt, "%DATE_TIME%_SeqLog.txt", "SeqLog", "Run", "%DATE_TIME%_Run.txt")]
        [InlineData(Common.EditTypes.TesterName, "Bench1", "Bench1", "Bench9", "Bench9")]
        public void EditFormShowsTheEditablePartAndWrapsTheNewValue(Common.EditTypes type, string original, string shown, string typed, string result)
        {
            using (QSeqPopUpEditForm form = new QSeqPopUpEditForm(type, original))
            {
                form.Show();
                TextBox input = Field<TextBox>(form, "tbUserInput");
                Assert.Equal(shown, input.Text);
                input.Text = typed;
                Field<Button>(form, "btnSave").PerformClick();
                Assert.Equal(result, form.Tag);
            }
        }

        [Fact]
        public void EditFormEditsAResourceRowOfTheGrid()
        {
            DataGridView grid = new DataGridView();
            grid.Columns.Add("name", "name");
            grid.Columns.Add("config", "config");
            grid.Rows.Add("R1", "c1");
            using (Form host = new Form())
            {
                host.Controls.Add(grid);
                host.Show();
                using (QSeqPopUpEditForm form = new QSeqPopUpEditForm(Common.EditTypes.Resource, grid, 0))
                {
                    form.Show();
                    Assert.Equal("R1", Field<TextBox>(form, "tbUserInput").Text);
                    Field<TextBox>(form, "tbUseInput2").Text = "c2";
                    Field<Button>(form, "btnSave").PerformClick();
                    Dictionary<string, string> tag = (Dictionary<string, string>)form.Tag;
                    Assert.Equal("R1", tag["name"]);
                    Assert.Equal("c2", tag["config"]);
                }
            }
        }

        [Fact]
        public void EditFormKeepsTheVisaAddressOfAnInstrumentRow()
        {
            DataGridView grid = new DataGridView();
            foreach (string column in new[] { "ID", "NOTINUSE", "UUT", "Type", "ConfigString" })
                grid.Columns.Add(column, column);
            grid.Rows.Add("D2", "false", "False", "CMW500", "CONNECT=CMW500::127.0.0.1|RF_PORT_IDS=MAIN");
            using (Form host = new Form())
            {
                host.Controls.Add(grid);
                host.Show();
                using (QSeqPopUpEditForm form = new QSeqPopUpEditForm(Common.EditTypes.DeviceCfg, grid, 0))
                {
                    form.Show();
                    Field<Button>(form, "btnSave").PerformClick();
                    Assert.Equal("CONNECT=CMW500::127.0.0.1|RF_PORT_IDS=MAIN", ((Dictionary<string, string>)form.Tag)["ConfigString"]);
                }
            }
        }

        [Fact]
        public void LoggingPanelListsTheFlagsOfItsFile()
        {
            string file = Path.Combine(dir, "log.xml");
            File.WriteAllText(file,
                "<Root><LogSettings><UseGlobalSettings>False</UseGlobalSettings>" +
                "<FolderSettings><BaseFolder>C:\\Log</BaseFolder><FolderNameTemplate>%PCNAME%</FolderNameTemplate></FolderSettings>" +
                "<FileNameSettings><FileNameTemplate>%SN%-%DATE%</FileNameTemplate></FileNameSettings>" +
                "<LogFlags><LogFlag name=\"Tx\" value=\"True\"/><LogFlag name=\"Rx\" value=\"False\"/></LogFlags></LogSettings></Root>");
            LoggingConfigPanel panel = new LoggingConfigPanel(Config("Logging", file));
            Shown(panel, () =>
            {
                CheckedListBox flags = Field<CheckedListBox>(panel, "clbLogType");
                Assert.Equal(new[] { "Tx", "Rx" }, flags.Items.Cast<string>().ToArray());
                Assert.Equal(new[] { "Tx" }, flags.CheckedItems.Cast<string>().ToArray());
            });
        }

        [Fact]
        public void WcnStationPanelOffersTheConfiguredInstruments()
        {
            File.WriteAllText(Path.Combine(dir, "wcn.xml"),
                "<root><InstrumentConfList><Instruments><Instrument Model=\"SG_1\"/><Instrument Model=\"PM_1\"/></Instruments></InstrumentConfList></root>");
            RootConfigAllInstList sg = new RootConfigAllInstList { Name = "WCNStationCalSG", InfoItem = new[] { new InfoItem { Name = "SigGen A", Value = "SG_1" } } };
            RootConfigAllInstList wcn = new RootConfigAllInstList { Name = "WCN", InfoItem = new[] { new InfoItem { Name = "Tester A", Value = "PM_1" } } };
            WCNStationCalPanel panel = new WCNStationCalPanel(Config("WCN", "wcn.xml", sg, wcn));
            Shown(panel, () =>
            {
                Assert.Equal(new[] { "SigGen A" }, panel.cb_sg_name.Items.Cast<string>().ToArray());
                Assert.Equal(new[] { "Tester A" }, panel.cb_pm_name.Items.Cast<string>().ToArray());
            });
        }
    
        [Fact]
        public void CalVerifyPanelShowsTheCallProcessorOfItsFile()
        {
            File.WriteAllText(Path.Combine(dir, "eq.xml"),
                "<EquipmentSet><Equipment identifier=\"Call_Processor1\" name=\"CMW500\" pad=\"20\"/></EquipmentSet>");
            RootConfigAllInstList cp = new RootConfigAllInstList { Name = "CP", InfoItem = new[] { new InfoItem { Name = "R&S CMW", Value = "CMW500" } } };
            RFCalVerifyPanel panel = new RFCalVerifyPanel(Config("RFCal", "eq.xml", cp), 0);
            Shown(panel, () =>
            {
                Assert.Equal("R&S CMW", panel.NameCP);     // the file's name, shown under its list name
                Assert.Equal("20", panel.PadCP);
                Assert.Equal(RFCalVerifyPanel.GPIB, panel.RemoteCP);
            });
        }
    }
}
