using System;
using System.Linq;
using System.Windows.Forms;
using RALNOZA.CTE.QSPRWCNUtility.UI_Tests;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.QTMInterface;
using Xunit;

namespace RALNOZA.QSPRWCNUtility.Tests
{
    /// <summary>
    /// The operator pop-ups of the WCN UI tests: the option dialog opens with the last choice of the
    /// test selected, and returns the value of the option the operator picks; the check-box dialog
    /// passes only once every box is ticked.
    /// </summary>
    public class UiTestsTests
    {
        /// <summary>Runs the step while an operator, once the dialog is up, reads it and picks option pick.</summary>
        private static bool SelectAs(WCNUITests ui, int pick, out int preselected, out string value)
        {
            int seen = -2;
            Timer operatorTimer = new Timer { Interval = 200 };
            operatorTimer.Tick += (s, e) =>
            {
                ShowOptions dialog = Application.OpenForms.OfType<ShowOptions>().FirstOrDefault();
                if (dialog == null) return;
                operatorTimer.Stop();
                ComboBox box = dialog.Controls.OfType<ComboBox>().Single();
                seen = box.SelectedIndex;
                box.SelectedIndex = pick;
                dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            };
            operatorTimer.Start();
            string error;
            bool ok = ui.SelectFromOptions("Chain 0,Chain 1,Both", "1,2,3", "Pick the chains", "Chains", out value, out error);
            operatorTimer.Dispose();
            preselected = seen;
            return ok;
        }

        [Fact]
        public void SelectFromOptionsReturnsThePickedValueAndRemembersIt()
        {
            GlobalVariable.SetGlobalVariableObject("CurrentTestDetails", new MsgData { TestFullPath = "Tree/WCN/" + Guid.NewGuid().ToString("N") });
            WCNUITests ui = new WCNUITests();
            int preselected;
            string value;

            Assert.True(SelectAs(ui, 1, out preselected, out value));
            Assert.Equal("2", value);
            Assert.Equal(0, preselected);

            Assert.True(SelectAs(ui, 2, out preselected, out value));
            Assert.Equal(1, preselected);   // the last choice of this test
            Assert.Equal("3", value);
        }

        [Theory]
        [InlineData(2, true)]    // every box ticked: OK is enabled and closes the dialog
        [InlineData(1, false)]   // one left: OK stays disabled, the operator cancels
        public void SelectCheckBoxPassesOnlyWhenTheOperatorTicksEveryBox(int ticks, bool expected)
        {
            bool? okEnabled = null;
            Timer operatorTimer = new Timer { Interval = 200 };
            operatorTimer.Tick += (s, e) =>
            {
                ShowCheckBoxes dialog = Application.OpenForms.OfType<ShowCheckBoxes>().FirstOrDefault();
                if (dialog == null) return;
                operatorTimer.Stop();
                foreach (CheckBox box in dialog.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<CheckBox>().Take(ticks))
                    box.Checked = true;
                Button ok = dialog.Controls.OfType<Button>().Single(b => b.Text == "OK");
                okEnabled = ok.Enabled;
                (ok.Enabled ? ok : dialog.Controls.OfType<Button>().Single(b => b.Text == "Cancel")).PerformClick();
            };
            operatorTimer.Start();
            string error;
            bool passed = new WCNUITests().SelectCheckBox("Antenna connected,Shield closed", "Before the test", out error);
            operatorTimer.Dispose();

            Assert.Equal(expected, passed);
            Assert.Equal(expected, okEnabled);
        }
    }
}
