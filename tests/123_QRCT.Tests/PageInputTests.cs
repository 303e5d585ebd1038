using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using QRCT.GUI;
using Xunit;

namespace QRCT.Tests
{
    /// <summary>
    /// QRCT's pages on plain input: the QCN diff's merge and close, the APT conversion under a
    /// comma-decimal locale, the Bluetooth BER with no payload length, the minus key on a long number
    /// and the F3 SSID list with a blank entry.
    /// </summary>
    public class PageInputTests
    {
        static PageInputTests()
        {
            Assert.True(frameMain.ConnectPhone());
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        private static NvItem2 Nv(int id, int index, string data)
        {
            return new NvItem2 { id = id, index = index, name = "ITEM", data = data };
        }

        // QCN1 holds NV 10 at NAM 0 and 1, QCN2 only at NAM 1: the walk lists NAM 0 as missing from
        // QCN2 and NAM 1 as the same in both, and ends.
        [Fact]
        public void QcnDiffListsAnItemWhoseNamIsInOneFileOnly()
        {
            var page = new pageDiffQcnsV2();
            var qcn1 = new NvSource { NvItem = new[] { Nv(10, 0, "1"), Nv(10, 1, "2") } };
            var qcn2 = new NvSource { NvItem = new[] { Nv(10, 1, "2") } };
            Assert.True(Task.Run(() => page.CompareItems(ref qcn1, ref qcn2)).Wait(10000), "the compare never ends");
            NvItemPresent[] items = ((DiffResult)Field(page, "m_DiffResult")).NvItem;
            Assert.Equal("0:True:False,1:True:True", string.Join(",", Array.ConvertAll(items, item => item.index + ":" + item.inQCN1 + ":" + item.inQCN2)));
        }

        [Fact]
        public void QcnDiffPageClosesWithoutHavingBeenShown()
        {
            new pageDiffQcnsV2().Dispose();
        }

        // A German (comma-decimal) Windows reads the file's "3.1" as 3.1, not 31: the record's power is 31.
        [Fact]
        public void AptPageConvertsAPowerUnderACommaDecimalLocale()
        {
            string xml = Path.GetFullPath("apt_de.xml"), bin = Path.GetFullPath("apt_de.bin");
            File.WriteAllText(xml, "<APT><APTTable rf_mode=\"9\" device=\"0\" channel=\"9612\" pa_state=\"1\">" +
                "<e pwr=\"3.1\" bias=\"700\"/></APTTable></APT>");
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                PageJobsTests.Run(typeof(pageAPTtoBinary), null, "txt_bx_apt_file=" + xml + ";txt_bx_binary_file=" + bin, "btn_convert_2_apt", "txt_bx_binary_file");
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal(31, BitConverter.ToInt16(File.ReadAllBytes(bin), 7));
        }

        // The payload length box emptied, Stop still resets the stats and shows no BER.
        [Fact]
        public void BluetoothEptmStopsWithAnEmptyPayloadLength()
        {
            Assert.Equal("0,", PageJobsTests.Run(typeof(pageBluetoothEPTM), null, "comboBoxSelectBTID=QCA6174/WCN2243/36xx;txtPayloadLength=", "bnStopBurst", "lblTotalPacketsReceivedValue;lblBERPercentValue"));
        }

        // '-' flips the sign of a number; on eleven digits, beyond an int, it leaves the text as it is.
        [Fact]
        public void MinusKeyFlipsTheSignAndLeavesANumberBeyondAnIntAsItIs()
        {
            var page = new pageMFUBMInitRF();
            var box = (TextBox)Field(page, "txtFreq");
            MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            box.Text = "473000";
            keyPress.Invoke(box, new object[] { new KeyPressEventArgs('-') });
            Assert.Equal("-473000", box.Text);
            box.Text = "12345678901";
            keyPress.Invoke(box, new object[] { new KeyPressEventArgs('-') });
            Assert.Equal("12345678901", box.Text);
        }

        // A blank entry in the SSID list is skipped, and the SSID after it still gets its mask.
        [Fact]
        public void F3PageSetsTheMaskOfEverySsidAroundABlankEntry()
        {
            var page = new pageQMSF3MessageLogging();
            using (var form = new Form())
            {
                form.Controls.Add(page);
                form.Show();
                ((TextBox)Field(page, "txtSSID")).Text = "14, ,23";
                ((Button)Field(page, "bnEnableSSID")).PerformClick();
                Assert.Equal(new object[] { (short)14, (short)23 }, ((ArrayList)Field(page, "currentSSIDList")).ToArray());
            }
        }
    }
}
