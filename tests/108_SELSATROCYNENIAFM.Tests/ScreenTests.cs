using System.Linq;
using System.Windows.Forms;
using SELSATRO.CYNENIA.FM.Packets;
using SELSATRO.Framework;
using Xunit;

namespace SELSATRO.CYNENIA.FM.Tests
{
    public class ScreenTests
    {
        [Fact]
        public void PacketTab_ListsTheFmPacketsByGroupAndShowsTheSelectedOnesFields()
        {
            PacketUserControl packets = new PacketUserControl(new FMPacketList().Packets);
            using (Form form = new Form())
            {
                form.Controls.Add(packets);
                form.Show();
                TreeView tree = (TreeView)packets.Controls.Find("treeViewPacketList", true).Single();
                TreeNode test = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Test");
                tree.SelectedNode = test.Nodes.Cast<TreeNode>().Single(n => n.Text == "Block Peek");
                Application.DoEvents();

                ListView fields = (ListView)packets.Controls.Find("listViewCurrentPacket", true).Single();
                Assert.Equal(7, fields.Items.Count);
                form.Close();
            }
        }
    }
}
