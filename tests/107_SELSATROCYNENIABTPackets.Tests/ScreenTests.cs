using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SELSATRO.CYNENIA.BT.Packets;
using SELSATRO.Framework;
using Xunit;

namespace SELSATRO.CYNENIA.BT.Tests
{
    public class ScreenTests
    {
        [Fact]
        public void GooierTabs_OpenOnTheBuildersParts_AndTheConfigTabEditsTheSettings()
        {
            BTBuilder builder = new BTBuilder();
            builder.BuildCYNENIA(PacketReceiveMode.Asynchronous, false, 1, true);
            BTAPI api = (BTAPI)builder.API;
            BTMainWorkerThread worker = (BTMainWorkerThread)builder.WorkerThreads.Single();
            BTConfigSettings settings = new BTConfigSettings();
            // The tabs the gooier puts in the framework's UserControls, built as its constructor builds them.
            UserControlBase[] tabs =
            {
                new BTConfigUserControl(settings),
                new BTSendRawBytesUserControl(worker),
                new ProdTestUserControl(worker, builder.SpecificPacketNotifier, new BTLERemoteDeviceInfo(), null),
                new LEProdTestUserControl(worker),
                new BTScriptUserControl(),
                new DataTransferUserControlSelector(worker, builder.Logger),
                new SCOoverHCIUserControl(worker, builder.SpecificPacketNotifier, builder.Logger, api, null),
                new ISODataTransferUserControl(worker, builder.Logger),
            };
            using (Form form = new Form())
            {
                TabControl tabControl = new TabControl { Dock = DockStyle.Fill };
                foreach (UserControlBase tab in tabs)
                {
                    TabPage page = new TabPage(tab.TabName);
                    page.Controls.Add(tab);
                    tabControl.TabPages.Add(page);
                }
                form.Controls.Add(tabControl);
                form.Show();
                foreach (TabPage page in tabControl.TabPages)
                {
                    tabControl.SelectedTab = page;
                    Application.DoEvents();
                }

                NumericUpDown timeout = tabs[0].Controls.OfType<NumericUpDown>().First();
                timeout.Value = 3500;
                Assert.Equal(3500, settings.EventTimeout);
                Assert.Equal(3500, ((BTConfigUserControl)tabs[0]).GetConfiguration().GetInt("EventTimeout", 0));
                Assert.Contains("SCO over HCI", tabControl.TabPages.Cast<TabPage>().Select(p => p.Text));
                form.Close();
            }
        }

        [Fact]
        public void EnhancedSyncControl_KeepsALatencyStoredInSlots()
        {
            EnhancedSynchronousConnectionUserControl control = new EnhancedSynchronousConnectionUserControl { slotMaxLatency = true, msMaxLatency = false, maxLatency = 16 };
            using (Form form = new Form())
            {
                form.Controls.Add(control);
                form.Show();
                control.UpdateInfoFromUserControl();
                Assert.Equal(16, control.maxLatency);
                form.Close();
            }
        }

        [Fact]
        public void LeOptions_AnIntervalTypedInMsecGoesIntoThePacketInItsUnits()
        {
            LeSetExtendedAdvertisingParameters advertising = new LeSetExtendedAdvertisingParameters();
            using (LocalHostULPOption options = new LocalHostULPOption
            {
                LeSetAdvertisingParametersPacket = new LeSetAdvertisingParameters(), LeSetScanParametersPacket = new LeSetScanParameters(),
                LeSetScanEnabledPacket = new LeSetScanEnabled(), LeCreateConnectionPacket = new LeCreateConnection(),
                LeSetExtendedAdvertisingParametersPacket = advertising, LeSetExtendedScanParametersPacket = new LeSetExtendedScanParameters(),
                LeSetExtendedScanEnablePacket = new LeSetExtendedScanEnable(), LeExtendedCreateConnectionPacket = new LeExtendedCreateConnection(),
                leLongTermKeys = new List<string>(), leRandomNumbers = new List<string>(),
            })
            {
                options.Show();
                options.Controls.Find("PrimaryAdvertisingIntervalMin", true).Single().Text = "100";
                Assert.Equal(160u, advertising.UserFields.PrimaryAdvertisingIntervalMin);   // 0.625 ms units
            }
        }

        [Fact]
        public void LocalHostOptions_KeepTheSuspendChoicesWhilePowerIsMaintained()
        {
            using (LocalHostDefaultOption options = new LocalHostDefaultOption { maintainCurrentPower = true, suspendPageScan = false })
            {
                options.Show();
                Assert.False(((CheckBox)options.Controls.Find("suspendPageScanCheckBox", true).Single()).Checked);
                ((CheckBox)options.Controls.Find("maintainCurrentPowerCheckBox", true).Single()).Checked = false;
                Assert.False(options.suspendPageScan);
            }
        }

        [Fact]
        public void Gooier_KeepsTheSavedDm3Setting()
        {
            BTBuilder builder = new BTBuilder();
            builder.BuildCYNENIA(PacketReceiveMode.Asynchronous);
            BTGooier gooier = (BTGooier)builder.Gooier;
            gooier.Startup();
            Configuration saved = new Configuration();
            saved.SetBool("Connection_DM3Enable", false);
            gooier.SetConfiguration(saved);
            Assert.False(gooier.GetConfiguration().GetBool("Connection_DM3Enable", true));
        }
    }
}
