using System.IO;
using System.Linq;
using System.Windows.Forms;
using SELSATRO.CYNENIA.FMHCI;
using SELSATRO.CYNENIA.FMHCI.Packets;
using SELSATRO.Framework;
using Xunit;

namespace SELSATRO.CYNENIA.FMHCI.Tests
{
    public class ScreenTests
    {
        [Fact]
        public void Tabs_PacketTreeAndConfigOpenAndConfigComesBackFromTheSettings()
        {
            FMHCIConfigSettings settings = new FMHCIConfigSettings();
            PacketUserControl packets = new PacketUserControl(new FMHCIPacketList().CommandPackets);
            FMHCIConfigUserControl config = new FMHCIConfigUserControl(settings);
            using (Form form = new Form())
            {
                TabControl tabs = new TabControl();
                foreach (UserControlBase control in new UserControlBase[] { packets, config })
                {
                    TabPage page = new TabPage(control.TabName);
                    page.Controls.Add(control);
                    tabs.TabPages.Add(page);
                }
                form.Controls.Add(tabs);
                form.Show();

                TreeView tree = (TreeView)packets.Controls.Find("treeViewPacketList", true).Single();
                Assert.Contains("Receiver Control", tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Configuration saved = new Configuration();
                saved.SetString("DefaultFMHCINVMFile", "fm.nvm");
                config.SetConfiguration(saved);
                Assert.Equal("fm.nvm", config.Controls.Find("textBoxDefaultFmHciNvmFile", true).Single().Text);
                Assert.Equal("fm.nvm", config.GetConfiguration().GetString("DefaultFMHCINVMFile", ""));
                form.Close();
            }
        }
    
        [Fact]
        public void Settings_OnlyChangesAreSavedAndTheyComeBackIntoAFreshConfigTab()
        {
            string previous = System.Environment.CurrentDirectory;
            string dir = Path.Combine(Path.GetTempPath(), "fmhci-config-" + System.Guid.NewGuid());
            Directory.CreateDirectory(Path.Combine(dir, "GUI_ConfigFiles"));
            System.Environment.CurrentDirectory = dir;
            try
            {
                string file = Path.Combine(dir, "FMHCI.Config_DUT1.Xml");
                FMHCIConfigSettings settings = new FMHCIConfigSettings();
                FMHCIConfigUserControl control = new FMHCIConfigUserControl(settings);
                Configurer configurer = new Configurer();
                configurer.RegisterConfigurableObject(control, "FMHCIConfigUserControlSettings");
                Assert.Equal("", configurer.GetAndSaveConfigurations(file));     // nothing changed yet

                Configuration edited = new Configuration();
                edited.SetString("DefaultFMHCIPatchFile", "patch.bin");
                edited.SetBool("OpenFMHCIConnectionOnStartup", true);
                control.SetConfiguration(edited);
                Assert.Contains("patch.bin", configurer.GetAndSaveConfigurations(file));

                FMHCIConfigSettings loaded = new FMHCIConfigSettings();
                Configurer next = new Configurer();
                next.RegisterConfigurableObject(new FMHCIConfigUserControl(loaded), "FMHCIConfigUserControlSettings");
                next.LoadAndSetConfigurations(file);
                Assert.Equal("patch.bin", loaded.DefaultFMHCIPatchFile);
                Assert.True(loaded.OpenFMHCIConnectionOnStartup);
            }
            finally
            {
                System.Environment.CurrentDirectory = previous;
                Directory.Delete(dir, true);
            }
        }
    }
}
