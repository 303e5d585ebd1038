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

        [System.Runtime.InteropServices.DllImport("libc", EntryPoint = "link")]
        private static extern int HardLink(string existing, string newName);

        private static IEnumerable<Form> OpenForms()
        {
            foreach (Form f in Application.OpenForms) yield return f;
        }
    }
}
