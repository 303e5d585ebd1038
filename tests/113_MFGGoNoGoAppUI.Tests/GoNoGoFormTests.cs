using System;
using System.IO;
using System.Windows.Forms;
using MFG_GoNoGoApp.UI;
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
    }
}
