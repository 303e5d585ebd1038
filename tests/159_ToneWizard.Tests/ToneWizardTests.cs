using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace ToneWizard.Tests
{
    // The wizard's own window under Xvfb (DISPLAY); its file dialogs are answered the way the user
    // does: type the file name, press Open/Save.
    public class ToneWizardTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "tone-" + Guid.NewGuid().ToString("N"));
        private readonly Form1 form = new Form1();

        public ToneWizardTests()
        {
            Directory.CreateDirectory(dir);
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            form.Close();
            Directory.Delete(dir, true);
        }

        private T Get<T>(string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        private static void AnswerFileDialog(string path)
        {
            var timer = new Timer { Interval = 500 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm");
                if (dialog == null)
                    return;
                timer.Stop();
                dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            };
            timer.Start();
        }

        private string Summary()
        {
            return Get<RichTextBox>("richTextBox1").Text;
        }

        [Fact]
        public void OpensOnA20MHzPlanOfNine26ToneUsers()
        {
            var grid = Get<DataGridView>("dataGridView1");

            Assert.Equal("BW20", Get<ComboBox>("comboBoxBw").Text);
            Assert.Equal(9, grid.ColumnCount);
            Assert.All(grid.Columns.Cast<DataGridViewColumn>(), c => Assert.Equal("26", c.HeaderText));
            Assert.Equal("MCS", grid.Rows[0].HeaderCell.Value);
        }

        [Fact]
        public void NewTonePlanResetsAWiderPlan()
        {
            Get<ComboBox>("comboBoxBw").SelectedIndex = 2;
            Assert.Equal(4, Get<ComboBox>("comboBoxBwIndex").Items.Count);

            Get<Button>("buttonNewTonePlan").PerformClick();

            Assert.Equal("BW20", Get<ComboBox>("comboBoxBw").Text);
            Assert.Equal(new object[] { "1st 20MHz" }, Get<ComboBox>("comboBoxBwIndex").Items.Cast<object>());
        }

        [Fact]
        public void SavesThePlanAndLoadsItBack()
        {
            string file = Path.Combine(dir, "plan40.xml");
            Get<ComboBox>("comboBoxBw").SelectedIndex = 1;

            AnswerFileDialog(file);
            Get<Button>("buttonSaveFile").PerformClick();

            XElement phy = XDocument.Load(file).Root.Element("Phy");
            Assert.Equal("40", (string)phy.Attribute("Bandwidth"));
            Assert.Equal(new[] { "USER_DATA0", "USER_DATA1" }, phy.Elements().Select(u => u.Name.LocalName));
            Assert.Equal("9", (string)phy.Element("USER_DATA1").Attribute("userEntries"));

            using (var loaded = new Form1())
            {
                loaded.Show();
                AnswerFileDialog(file);
                ((Button)loaded.Controls.Find("buttonLoadFile", true)[0]).PerformClick();
                string summary = loaded.Controls.Find("richTextBox1", true)[0].Text;
                Assert.Contains("File: plan40.xml", summary);
                Assert.Contains("--toneplan ver=200:bndwth=2:indx=0,0,0,0,0,0,0,0:rus=9,9,0,0,0,0,0,0:", summary);
                Assert.Equal("BW40", loaded.Controls.Find("comboBoxBw", true)[0].Text);
            }
        }

        // At 80 MHz segment 2 carries the 13+13 column: its count follows its own layout (0: 9
        // users and 13+13), not segment 0's (code 24: 3 users).
        [Fact]
        public void An80MHzPlansCentreSegmentCountsItsOwnLayoutsUsers()
        {
            string file = Path.Combine(dir, "plan80.xml");
            File.WriteAllText(file, "<toneplan Version='200'><Phy Bandwidth='80' PhyNum='0'><USER_DATA0 userEntries='3' userIndex='24'/></Phy></toneplan>");

            AnswerFileDialog(file);
            Get<Button>("buttonLoadFile").PerformClick();

            Assert.Contains(":bndwth=3:indx=17,0,0,0,0,0,0,0:rus=3,10,10,10,0,", Summary());
        }

        [Fact]
        public void LoadTurnsFileValuesIntoTheTargetEncoding()
        {
            // MCS 999 (unset) goes out as 255, boost in eighths, AID in its low byte, the RU
            // allocation code 24 as its list position 17, whose layout holds 3 users.
            string file = Path.Combine(dir, "plan.xml");
            File.WriteAllText(file,
                "<toneplan Version='200'><Phy Bandwidth='20' PhyNum='0'>" +
                "<USER_DATA0 userEntries='2' userIndex='24'>" +
                "<dataRates Index0='999' Index1='7'/><FEC Sel0='LDPC' Sel1='STBC'/><NSS Sel0='2' Sel1='1'/>" +
                "<pwrBoost bOffset0='1.5' bOffset1='0.5'/><AID AID0='300' AID1='5'/></USER_DATA0></Phy></toneplan>");

            AnswerFileDialog(file);
            Get<Button>("buttonLoadFile").PerformClick();

            string summary = Summary();
            Assert.Contains(":bndwth=1:indx=17,0,0,0,0,0,0,0:rus=3,0,", summary);
            Assert.Contains(":mcs=255,7,0,", summary);
            Assert.Contains(":fec=1,2,0,", summary);
            Assert.Contains(":nss=2,1,1,", summary);
            Assert.Contains(":boost=12,4,0,", summary);
            Assert.Contains(":id=44,5,0,1,", summary);
        }
    }
}
