using System;
using System.Reflection;
using System.Windows.Forms;
using QRCT.GUI;
using Xunit;

namespace QRCT.Tests
{
    /// <summary>
    /// The GSM, polar cal, LTE, HDR and TD-SCDMA log and WLAN frames on the main form's tabs, and the
    /// MediaFLO and main-control views, each opened under Xvfb.
    /// </summary>
    public class GsmLteMediafloTests
    {
        private static readonly frameMain main = Start();

        private static frameMain Start()
        {
            var form = new frameMain();
            form.Show();
            return form;
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        [Theory]
        [InlineData(typeof(frameGSM), QMSL_FTM_MODE_ID.GSM_C2_RF, "GSM RF (C2)", typeof(basicViewGSM))]
        [InlineData(typeof(frameGSMPolarExt), null, "GSM External Polar Cal", typeof(basicViewGSMPolarExt))]
        [InlineData(typeof(frameGSMPolarInt), null, "GSM Internal Polar Cal", typeof(basicViewGSMPolarInt))]
        [InlineData(typeof(frameLTE), QMSL_FTM_MODE_ID.LTE_C3, "LTE RF (Secondary cell)", null)]
        [InlineData(typeof(frameLogHDRAGCCh1), null, "HDR AGC Status - Chain 1", null)]
        [InlineData(typeof(frameLogTDSCDMATxAGC), null, "TD-SCDMA Tx AGC (FTM LOG ID:0x1121) Status", null)]
        [InlineData(typeof(frameWLANPritebexQC), null, "WLAN QC98XX/QC6174/QC99XX", null)]
        public void FrameIsShownOnTheMainFormsTab(Type frame, QMSL_FTM_MODE_ID? mode, string title, Type view)
        {
            var page = (genericPage)(mode == null ? Activator.CreateInstance(frame) : Activator.CreateInstance(frame, mode.Value));

            Assert.Equal(title, main.AddPage(page).Text);
            Assert.Equal(view, Field<genericTestApi>(page, "basicView")?.GetType());
        }

        [Theory]
        [InlineData(typeof(pageMediafloNS), new[] { "Status APIs", null, null })]
        [InlineData(typeof(pageMediafloNSUBM2), new[] { "Configuration", "Status APIs", null, null })]
        public void MediafloNsPageShowsItsTabsInOrder(Type type, string[] captions)
        {
            using (var form = new Form())
            {
                var page = (Control)Activator.CreateInstance(type);
                form.Controls.Add(page);
                form.Show();

                var tabs = Field<AxXtremeSuiteControls.AxTabControl>(page, "MediafloNsTabControl");
                var shown = new string[tabs.ItemCount];
                for (int i = 0; i < shown.Length; i++) shown[i] = tabs[i].Caption;
                Assert.Equal(captions, shown);
                Assert.True(tabs[0].Selected);
            }
        }

        [Theory]
        [InlineData(typeof(basicViewMFUBM2Cmds), "pageMFUBMInitRF1")]
        [InlineData(typeof(pageCommonMainControls), "pageTunerTuneCodeOverride1")]
        public void ViewOpensWithItsPages(Type type, string page)
        {
            using (var form = new Form())
            {
                var view = (Control)Activator.CreateInstance(type);
                form.Controls.Add(view);
                form.Show();

                Assert.True(Field<Control>(view, page).Visible);
            }
        }
    }
}
