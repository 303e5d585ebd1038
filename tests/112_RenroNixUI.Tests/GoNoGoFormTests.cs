using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using RenroNix.UI;
using Xunit;

// The form reads its files relative to the working directory, which the test sets.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RenroNixUI.Tests
{
    /// <summary>
    /// The station's go/no-go form as its program opens it (needs a display, Xvfb). Program Files is
    /// empty under Mono, so the tool link file is read from the working directory.
    /// </summary>
    public class GoNoGoFormTests
    {
        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void TheFormShowsAndSavesTheBandsOfTheLinkFileAndSwitchesLanguage()
        {
            string folder = Path.Combine(Path.GetTempPath(), "renronix_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "Talvavan", "ELBERIA", "bin"));
            string link = "<Link><Front><LossCfg><DataSet>G850,1,a,b,c,d,e,f;G900,0,a,b,c,d,e,f;G1800,1,a,b,c,d,e,f</DataSet><BackupLossFile>1</BackupLossFile></LossCfg></Front></Link>";
            // Mono maps the backslashes of the path when it opens the file (MONO_IOMAP) but not in
            // File.Exists, so the file is there under both spellings.
            string file = Path.Combine(folder, "Talvavan", "ELBERIA", "bin", "ELBERIA_MFG_GoldUnitStationCal_Link.xml");
            File.WriteAllText(file, link);
            Assert.Equal(0, HardLink(file, Path.Combine(folder, "Talvavan\\ELBERIA\\bin\\ELBERIA_MFG_GoldUnitStationCal_Link.xml")));
            string previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            HashSet<Form> messages = new HashSet<Form>();
            // The calibration database (under the root, Program Files being empty) is missing, so the
            // form says so in a message box.
            Timer dismiss = new Timer { Interval = 200 };
            dismiss.Tick += delegate
            {
                foreach (Form open in new List<Form>(OpenForms()))
                    if (open.GetType().Name.Contains("MessageBox"))
                    {
                        messages.Add(open);
                        open.Close();
                    }
            };
            dismiss.Start();
            try
            {
                using (GoNoGoForm form = new GoNoGoForm())
                {
                    form.Show();
                    Application.DoEvents();

                    Assert.Single(messages);        // Mono paints the box's text itself: only the box is seen
                    Assert.True(Find<CheckBox>(form, "G_850").Checked);
                    Assert.False(Find<CheckBox>(form, "G_900").Checked);
                    Assert.True(Find<CheckBox>(form, "G_1800").Checked);
                    Assert.Equal("开始", Find<Button>(form, "buttonStart").Text);   // the form starts in Chinese

                    // A band ticked on the form is written back to the link file.
                    Find<CheckBox>(form, "G_900").Checked = true;
                    Assert.Contains("G900,1,a,b,c,d,e,f;", File.ReadAllText(file));

                    // Start without the station's tree installed: its message, and Start is offered again.
                    Find<Button>(form, "buttonStart").PerformClick();
                    Assert.True(Find<Button>(form, "buttonStart").Enabled);

                    Find<Button>(form, "btnSwitchLang").PerformClick();
                    Application.DoEvents();
                    Assert.Equal("START", Find<Button>(form, "buttonStart").Text);
                    form.Close();
                }
            }
            finally
            {
                dismiss.Stop();
                Environment.CurrentDirectory = previous;
            }
        }

        [Fact]
        public void TheLossEditorWritesTheEditedLossCfgEntriesOnOkOnly()
        {
            string file = Path.Combine(Path.GetTempPath(), "renronix_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, "<Link><Front><LossCfg><Mode>GSM,1;WCDMA,0;CDMA,0</Mode><DataSet>G850,1,a,b,c,d,e,f;</DataSet></LossCfg></Front></Link>");
            foreach (bool ok in new[] { false, true })
                using (LossConfig editor = new LossConfig(file))
                {
                    editor.Show();
                    DataGridView grid = Find<DataGridView>(editor, "gridLoss");
                    Assert.Equal("DataSet", grid.Rows[1].Cells[0].Value);
                    grid.Rows[1].Cells[1].Value = "G850,1,0.5,b,c,d,e,f;";
                    ((Button)(ok ? editor.AcceptButton : editor.CancelButton)).PerformClick();
                    Assert.Equal(ok, File.ReadAllText(file).Contains("<DataSet>G850,1,0.5,b,c,d,e,f;</DataSet>"));
                    Assert.Contains("<Mode>GSM,1;WCDMA,0;CDMA,0</Mode>", File.ReadAllText(file));
                }
        }

        /// <summary>Start runs the station's tree in QTM (installed as the README says) and shows its verdict.</summary>
        [Fact]
        public void StartRunsTheStationTreeInQtmAndShowsTheVerdict()
        {
            string previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = QSPRAutomation.Tests.QtmStation.Install();
            // The form's files under Program Files (empty under Mono): from the station's bin, under both spellings.
            string tree = "Talvavan\\ELBERIA\\XTT\\SubSysStationCal\\ELBERIA_MFG_GoldUnitStationCal__C_W_G__x1.xtt";
            string link = "Talvavan\\ELBERIA\\bin\\ELBERIA_MFG_GoldUnitStationCal_Link.xml";
            foreach (string file in new[] { tree, link })
            {
                string mapped = file.Replace('\\', '/');
                Directory.CreateDirectory(Path.GetDirectoryName(mapped));
                File.Delete(file);
                if (file == tree)
                    File.Copy(QSPRAutomation.Tests.QtmStation.WriteTree("Station", "QTMCodingSample.TreeParamInfo.CurrentTreeInfo"), mapped, true);
                else
                    File.WriteAllText(mapped, "<Link><Front><LossCfg><DataSet>G850,1,a,b,c,d,e,f</DataSet></LossCfg></Front></Link>");
                Assert.Equal(0, HardLink(mapped, file));
            }
            // The messages at the form's start (the calibration database, other QSPRs running) are closed.
            Timer dismiss = new Timer { Interval = 200 };
            dismiss.Tick += delegate
            {
                foreach (Form open in new List<Form>(OpenForms()))
                    if (open.GetType().Name.Contains("MessageBox"))
                        open.Close();
            };
            dismiss.Start();
            try
            {
                using (new QSPRAutomation.Tests.OperatorAtLogin())
                using (GoNoGoForm form = new GoNoGoForm())
                {
                    form.Show();
                    Label status = Find<Label>(form, "labelTestStatus");
                    Find<Button>(form, "buttonStart").PerformClick();
                    for (int i = 0; i < 600 && status.Text != "成功"; i++, System.Threading.Thread.Sleep(100))
                        Application.DoEvents();
                    Assert.Equal("成功", status.Text);   // passed, in the form's Chinese
                    ListView counts = Find<ListView>(form, "listViewTestStatus");
                    Assert.Equal("1", counts.Items[0].SubItems[1].Text);
                    Assert.Equal("0", counts.Items[1].SubItems[1].Text);
                    Assert.Equal("100.00%", counts.Items[2].SubItems[1].Text);
                    Assert.False(Find<Button>(form, "btnEditConfig").Enabled);   // station cal: no loss editor
                    form.Close();
                }
            }
            finally
            {
                dismiss.Stop();
                Environment.CurrentDirectory = previous;
            }
        }

        [System.Runtime.InteropServices.DllImport("libc", EntryPoint = "link")]
        private static extern int HardLink(string existing, string newName);

        private static IEnumerable<Form> OpenForms()
        {
            foreach (Form f in Application.OpenForms) yield return f;
        }
    }
}
