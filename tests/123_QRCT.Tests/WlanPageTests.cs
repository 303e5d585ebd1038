using System;
using System.Reflection;
using System.Windows.Forms;
using QRCT.GUI;
using Xunit;

namespace QRCT.Tests
{
    /// <summary>
    /// The WLAN pages: each sends the command built from its fields to the phone (the QMSL stand-in
    /// on COM5) and shows the phone's answer.
    /// </summary>
    public class WlanPageTests
    {
        static WlanPageTests()
        {
            Assert.True(frameMain.ConnectPhone());
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        private static void Shown(Control page, Action check)
        {
            using (var form = new Form())
            {
                form.Controls.Add(page);
                form.Show();
                check();
            }
        }

        // FTM Start sends the chosen chip; the NV version the phone answers picks the baseband, and
        // from 128 on shows the NV3 MAC selector.
        [Theory]
        [InlineData("130", true)]
        [InlineData("1", false)]
        public void Gen6StartShowsTheMacSelectorFromTheNvVersion(string nvVersion, bool selector)
        {
            Environment.SetEnvironmentVariable("QMSL_STANDIN_WLAN_NV_VERSION", nvVersion);
            var page = new pageWLANGen6PTT();
            Shown(page, () =>
            {
                Field<ComboBox>(page, "cboWlanID").SelectedIndex = 4; // WCN3680/A
                Field<Button>(page, "bnFTMStart").PerformClick();
                Assert.Equal(selector, Field<ComboBox>(page, "cboNV3MACselect").Visible);
            });
        }

        [Fact]
        public void PritebexPageShowsTheChipThermal()
        {
            Environment.SetEnvironmentVariable("QMSL_STANDIN_WLAN_THERM", "41");
            var page = new pageWLANPritebexQC();
            Shown(page, () =>
            {
                Field<Button>(page, "bnGetThermalVal").PerformClick();
                Assert.Equal("41", Field<TextBox>(page, "txbThermalVal").Text);
            });
        }
    }
}
