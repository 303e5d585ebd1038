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
    }
}
