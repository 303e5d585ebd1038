using System.Linq;
using System.Windows.Forms;
using SELSATRO.CYNENIA.ZigBee;
using SELSATRO.CYNENIA.ZigBee.Packets;
using SELSATRO.Framework;
using Xunit;

namespace SELSATRO.CYNENIA.ZigBee.Tests
{
    public class ScreenTests
    {
        [Fact]
        public void SendRawBytesTab_PadsOddHexAndKeepsItInTheHistory()
        {
            ZigBeeAPI api = new ZigBeeAPI(new ZigBeePacketList(), new Logger("15.4", "DUT1"), PacketReceiveMode.Asynchronous, false);
            SendRawBytesUserControl control = new SendRawBytesUserControl(new ZigBeeMainWorkerThread(new Logger("15.4", "DUT1"), api));
            using (Form form = new Form())
            {
                form.Controls.Add(control);
                form.Show();
                ComboBox combo = (ComboBox)control.Controls.Find("comboBoxRawBytes", true).Single();
                combo.Text = "ABC";
                ((Button)control.Controls.Find("buttonSendRawBytes", true).Single()).PerformClick();

                Assert.Equal("0ABC", combo.Items[0]);
                Assert.Equal("0ABC", control.GetConfiguration().GetString("RawBytePacket1", ""));
                Assert.Equal("Send Raw 15.4 Bytes", control.TabName);
                form.Close();
            }
        }
    }
}
