using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MFG_GoNoGoApp.UI;
using QSPRAutomation.Tests;
using Xunit;

namespace MFGGoNoGoAppUI.Tests
{
    /// <summary>
    /// The go/no-go application's form as its program opens it (needs a display, Xvfb).
    /// </summary>
    public class GoNoGoFormTests
    {
        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void TheFormOpensReadyForATreeAndSwitchesLanguage()
        {
            string tree = Path.Combine(Path.GetTempPath(), "gonogo_" + Guid.NewGuid().ToString("N") + ".xtt");
            File.WriteAllText(tree, "<xtt/>");
            using (GoNoGoForm form = new GoNoGoForm())
            {
                form.Show();
                Application.DoEvents();
                ListView info = Find<ListView>(form, "listViewTestInfo");
                Assert.Equal("START", Find<Button>(form, "buttonStart").Text);
                Assert.Equal(10, info.Items.Count);
                Assert.Equal("Tester ID", info.Items[0].Text);   // the row DisplayTestInfo fills with TESTERID
                Assert.Equal("Standby", Find<Label>(form, "labelTestStatus").Text);

                // Start waits for a tree file that exists.
                Find<TextBox>(form, "txtTreeFile").Text = tree + ".missing";
                Assert.False(Find<Button>(form, "buttonStart").Enabled);
                Find<TextBox>(form, "txtTreeFile").Text = tree;
                Assert.True(Find<Button>(form, "buttonStart").Enabled);

                Find<Button>(form, "btnSwitchLang").PerformClick();
                Application.DoEvents();
                Assert.Equal("开始", Find<Button>(form, "buttonStart").Text);
                Assert.Equal("English", Find<Button>(form, "btnSwitchLang").Text);
                form.Close();
            }
        }

        [Fact]
        public void StartRunsTheTreeInQtmAndShowsTheVerdicts()
        {
            string previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = QtmStation.Install();
            string pass = QtmStation.WriteTree("Pass", "QTMCodingSample.TreeParamInfo.CurrentTreeInfo");
            string fail = QtmStation.WriteTree("Fail", "QTMCodingSample.TreeParamInfo.FailedTest");
            // The serial number asked at each Start, typed and confirmed.
            Timer operatorAtStart = new Timer { Interval = 200 };
            operatorAtStart.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                    if (open is RenroNix.UI.ManualEnter && open.Visible)
                    {
                        open.Controls.OfType<TextBox>().First().Text = "1234";
                        open.AcceptButton.PerformClick();
                        return;
                    }
            };
            try
            {
                using (new OperatorAtLogin())
                using (GoNoGoForm form = new GoNoGoForm())
                {
                    form.Show();
                    operatorAtStart.Start();
                    Label status = Find<Label>(form, "labelTestStatus");
                    ListView counts = Find<ListView>(form, "listViewTestStatus");
                    foreach (string tree in new[] { pass, fail })
                    {
                        // As Browse does: the tree's name shown and given to the form, which starts QTM or
                        // opens the tree there (a new tree starts the counts anew).
                        Find<TextBox>(form, "txtTreeFile").Text = tree;
                        form.XmlTreeName = tree;
                        Find<Button>(form, "buttonStart").PerformClick();
                        bool passes = tree == pass;
                        for (int i = 0; i < 600 && status.Text != (passes ? "Passed" : "Failed"); i++, System.Threading.Thread.Sleep(100))
                            Application.DoEvents();
                        Assert.Equal(passes ? "Passed" : "Failed", status.Text);
                        Assert.Equal(passes ? "1" : "0", counts.Items[0].SubItems[1].Text);             // passed
                        Assert.Equal(passes ? "0" : "1", counts.Items[1].SubItems[1].Text);             // failed
                        Assert.Equal(passes ? "100.00%" : "00.00%", counts.Items[2].SubItems[1].Text);  // yield
                    }
                    form.Close();
                }
            }
            finally
            {
                operatorAtStart.Stop();
                Environment.CurrentDirectory = previous;
            }
        }
    }
}
