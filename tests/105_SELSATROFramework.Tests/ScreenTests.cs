using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SELSATRO.Framework;
using Xunit;

namespace SELSATRO.Framework.Tests
{
    public class ScreenTests
    {
        [Fact]
        public void OpenConnectionForm_DiagTabListsThePortsOfTheAttachedPhones()
        {
            using (OpenConnectionMultipleTypesForm form = new OpenConnectionMultipleTypesForm())
            {
                form.SupportedConnectionTypes = new List<OpenConnectionMultipleTypesForm.ConnectionType>
                    { OpenConnectionMultipleTypesForm.ConnectionType.SERIAL, OpenConnectionMultipleTypesForm.ConnectionType.DIAG };
                form.Show();
                TabControl tabs = (TabControl)form.Controls.Find("tabControl", true).Single();
                ComboBox ports = (ComboBox)form.Controls.Find("comboBoxDiagPortNames", true).Single();
                Assert.Equal(2, tabs.TabPages.Count);

                tabs.SelectedIndex = 1;
                for (int i = 0; i < 50 && !ports.Items.Contains("COM1"); i++) { Thread.Sleep(20); Application.DoEvents(); }

                Assert.Equal(OpenConnectionMultipleTypesForm.ConnectionType.DIAG, form.SelectedConnectionType);
                Assert.Contains("COM1", ports.Items.Cast<string>());
                form.Close();
            }
        }

        [Fact]
        public void FieldValueForm_SignedDecimalField_OpensWithItsNegativeValue()
        {
            using (PacketFieldValueForm form = new PacketFieldValueForm())
            {
                form.Description = "Enter new value for Offset";
                form.HexValueString = "FB";
                form.HexValueLengthInBytes = 1;
                form.DefaultDataEntryMode = DataEntryMode.DecimalSignedInteger;
                form.Show();

                Assert.Equal("-5", form.Controls.Find("textBox", true).Single().Text);
                form.Close();
            }
        }
    }
}
