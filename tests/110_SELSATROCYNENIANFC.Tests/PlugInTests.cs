using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SELSATRO.CYNENIA.NFC.Packets;
using SELSATRO.Framework;
using Xunit;

namespace SELSATRO.CYNENIA.NFC.Tests
{
    // The host finds the technologies as SELSATRO.CYNENIA.*.dll files in its directory.
    public class PlugInTests
    {
        private static CYNENIAHandler LoadFromTestDirectory(bool commandLineMode)
        {
            string previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(NFCBuilder).Assembly.Location);
            try
            {
                CYNENIAHandler handler = new CYNENIAHandler(1);
                handler.LoadAllLibrariesAndCreateTypes(false, commandLineMode);
                return handler;
            }
            finally
            {
                Environment.CurrentDirectory = previous;
            }
        }

        [Fact]
        public void Host_LoadsTheNfcPlugInAndBuildsItsApi()
        {
            CYNENIAHandler handler = LoadFromTestDirectory(true);
            Assert.Equal(new[] { "NFC" }, handler.GetTechnologyNames());
            Assert.IsType<NFCAPI>(handler.GetAPIs().Single());
            Assert.IsType<NFCPacketList>(handler.GetPacketLists().Single());
        }

        [Fact]
        public void Screens_TheHostInWindowModeBuildsTheGooierWithItsTabs()
        {
            CYNENIAHandler handler = LoadFromTestDirectory(false);
            handler.StartupGooiers();
            GooierBase gooier = handler.GetGooiers().Single();
            using (Form form = new Form())
            {
                TabControl tabs = new TabControl { Dock = DockStyle.Fill };
                foreach (UserControlBase control in gooier.UserControls)
                {
                    TabPage page = new TabPage(control.TabName);
                    page.Controls.Add(control);
                    tabs.TabPages.Add(page);
                }
                form.Controls.Add(tabs);
                form.Show();
                Application.DoEvents();

                TreeView tree = (TreeView)gooier.UserControls[0].Controls.Find("treeViewPacketList", true).Single();
                Assert.Contains("NFCEE Management", tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { "Packets", "Config", "Peek/Poke", "ATE Translation" }, gooier.UserControls.Select(c => c.TabName).ToArray());
                form.Close();
            }
        }
    }
}
