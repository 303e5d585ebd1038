using System;
using System.Collections;
using System.Windows.Forms;
using MFG_GoNoGoPlugIn;
using RALNOZA.QTMInterface;
using Xunit;

namespace MFGGoNoGoPlugIn.Tests
{
    /// <summary>
    /// The go/no-go plug-in fed the unit messages its host (the QTM application) sends it (needs a
    /// display, Xvfb).
    /// </summary>
    public class GoNoGoPlugInTests
    {
        private static T Find<T>(Control control, string name) where T : Control
        {
            return (T)control.Controls.Find(name, true)[0];
        }

        private static void Unit(GoNoGoUserControl plugin, TestResult result)
        {
            plugin.OnMsg(new ArrayList { new MsgData { msgType = TestMsgType.OnUnitStart, ParamResult = new PhoneStart { count = 1 } } });
            plugin.OnMsg(new ArrayList { new MsgData { msgType = TestMsgType.OnTestResult, TestFullPath = "Root.Tx", SerialNumber = "SN5" } });
            plugin.OnMsg(new ArrayList { new MsgData { msgType = TestMsgType.OnUnitEnd, Result = result } });
            Application.DoEvents();
        }

        [Fact]
        public void EachUnitsVerdictIsShownAndCountedIntoTheYield()
        {
            using (Form host = new Form())
            {
                GoNoGoUserControl plugin = new GoNoGoUserControl();
                host.Controls.Add(plugin);
                host.Show();
                Application.DoEvents();
                Assert.Equal("Standby", Find<Label>(plugin, "labelTestStatus").Text);
                ListView status = Find<ListView>(plugin, "listViewTestStatus");

                Unit(plugin, TestResult.Passed);
                Assert.Equal("Passed", Find<Label>(plugin, "labelTestStatus").Text);
                Assert.Equal("SN5", plugin.SerialNumber);

                Unit(plugin, TestResult.Failed);
                Assert.Equal("Failed", Find<Label>(plugin, "labelTestStatus").Text);
                Assert.Equal("1", status.Items[0].SubItems[1].Text);
                Assert.Equal("1", status.Items[1].SubItems[1].Text);
                Assert.Equal("50.00%", status.Items[2].SubItems[1].Text);

                // Retest ticked: the next unit starts the counts anew.
                Find<CheckBox>(plugin, "checkBoxRetest").Checked = true;
                Unit(plugin, TestResult.Passed);
                Assert.Equal("1", status.Items[0].SubItems[1].Text);
                Assert.Equal("100.00%", status.Items[2].SubItems[1].Text);
                host.Close();
            }
        }
    }
}
