using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace RFCalibration_CSharp.Tests
{
    // The client's main window under Xvfb, on the settings file at the fixed path the code names,
    // an XTT made here, and the SuiteTestManager stand-in in DLL mode. MONO_IOMAP maps the code's
    // "c:\\..." to "c:/..." for file streams but not for File.Exists, so the settings file also
    // stands under its literal name, as a link.
    public class RFCalibrationTests : IDisposable
    {
        private const string SettingPath = "c:/Talvavan/ELBERIA/RFCalibration_CSharp_Setting.xml";

        [System.Runtime.InteropServices.DllImport("libc")]
        private static extern int symlink(string target, string link);

        private readonly string dir = Path.Combine(Path.GetTempPath(), "rfcal-" + Guid.NewGuid().ToString("N"));
        private MainForm form;

        public RFCalibrationTests()
        {
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            foreach (string folder in new[] { "c:/Talvavan/ELBERIA", "c:/temp" })
                Directory.CreateDirectory(folder);
            symlink(SettingPath, SettingPath.Replace('/', '\\'));
            File.WriteAllText(Path.Combine(dir, "SubSysRFCalibration_Server.dll"), "server");
            File.WriteAllText(Path.Combine(dir, "cal.xtt"),
                "<XTT><Test Name='Tx Cal' RealName='RFCal_TxSweep'><Parameter Name='Band' RealName='BAND' FirstFieldName='Value' FirstFieldValue='B1' UserData='3'/></Test>" +
                "<Test Name='Rx Cal' RealName='RFCal_RxGain'/><Test Name='Idle' RealName='RFCal_Idle'/></XTT>");
            new XElement("RFCalibration_Csharp_Client",
                new XElement("lastXTT", Path.Combine(dir, "cal.xtt")),
                new XElement("lastSelectedTests", "0,x,1,7"),
                new XElement("RFCal_Sever_DLL_Path", Path.Combine(dir, "SubSysRFCalibration_Server.dll")),
                new XElement("DUT1_Iteration", "2"),
                new XElement("lastXTT2", Path.Combine(dir, "cal.xtt")),
                new XElement("DUT2_Iteration", "10000")).Save(SettingPath);
            form = new MainForm();
            form.Show();
            // Mono answers InvokeRequired with false for a control whose handle is not made yet (the
            // boxes on tab pages not shown), so the worker would write to them from its own thread.
            CreateHandles(form);
            Application.DoEvents();
        }

        private static void CreateHandles(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                child.CreateControl();
                IntPtr handle = child.Handle;
                CreateHandles(child);
            }
        }

        public void Dispose()
        {
            if (!form.IsDisposed)
                form.Close();
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(dir, true);
        }

        // Handles the window's events until done, 30 s at the most.
        private static void WaitFor(Func<bool> done)
        {
            DateTime until = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < until)
                Application.DoEvents();
        }

        private T Get<T>(string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void RunsTheSelectedCalibrationTestsAndSavesTheSelection()
        {
            ListBox tests = Get<ListBox>("listTestList");
            Assert.Equal(new object[] { "Tx Cal", "Rx Cal", "Idle" }, tests.Items.Cast<object>());
            Assert.Equal(new[] { 0, 1 }, tests.SelectedIndices.Cast<int>());

            Get<Button>("buttonExecute").PerformClick();
            var chart = (System.Windows.Forms.DataVisualization.Charting.Chart)form.Controls.Find("memoryChart", true)[0];
            WaitFor(() => Get<Button>("buttonExecute").Enabled && chart.Series["PrivateMemory"].Points.Count >= 2);

            string status = Get<TextBox>("textStatus").Text;
            Assert.Contains("DUT1:Tx Cal...\r\nDUT1:Status 0\r\nDUT1:Rx Cal...\r\nDUT1:Status 0", status);
            Assert.Contains(":DUT 1:Iteration 1 Stopped:", Get<TextBoxBase>("testStatus2").Text);
            Assert.Contains("RFCAL1: Rx Cal (RFCal_RxGain) SN=UUT1 DUT=1", Get<TextBox>("textDebug").Text);
            Assert.Contains("Tx Cal Band=BAND Value=B1 mode=3 log=" + Path.Combine(dir, "cal.xtt"), Get<TextBox>("textLog").Text);

            tests.SetSelected(0, false);
            tests.SetSelected(2, true);
            form.Close();
            XElement saved = XElement.Load(SettingPath);
            Assert.Equal("1,2", (string)saved.Element("lastSelectedTests"));
            Assert.Equal("2", (string)saved.Element("DUT1_Iteration"));
        }

        [Fact]
        public void DUT2sAbortStopsItsLongRunAndOffersExecuteAgain()
        {
            Button execute = Get<Button>("buttonExecute2");
            TextBoxBase memory = Get<TextBoxBase>("testStatus2");
            execute.PerformClick();
            WaitFor(() => memory.Text.Contains(":DUT 2:Iteration 1 Started:"));

            Get<Button>("buttonAbort2").PerformClick();
            WaitFor(() => execute.Enabled);

            Assert.True(execute.Enabled);
            Assert.DoesNotContain(":DUT 2:Iteration 9999 ", memory.Text);
        }

        // Clicks an XTT Browse button and picks the file in Mono's file dialog; gives the title of a
        // box shown after it, or null.
        private string Browse(string button, string path)
        {
            string message = null;
            var timer = new Timer { Interval = 500 };
            timer.Tick += (s, e) =>
            {
                Form open = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != form);
                if (open == null)
                    return;
                if (open.GetType().Name == "DialogForm")
                {
                    open.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
                    open.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                    return;
                }
                timer.Stop();
                message = open.Text;
                open.Close();
            };
            timer.Start();
            Get<Button>(button).PerformClick();
            timer.Stop();
            return message;
        }

        [Fact]
        public void AnXttThatDoesNotParseLeavesTheListEmpty()
        {
            string bad = Path.Combine(dir, "bad.xtt");
            File.WriteAllText(bad, "not a test tree");

            Assert.Equal(form.Text, Browse("buttonLoadXTT", bad));
            Assert.Equal(bad, Get<TextBox>("textXTT").Text);
            Assert.Empty(Get<ListBox>("listTestList").Items);
        }

        [Fact]
        public void ExecuteRunsTheTestOfTheXttBrowsedLast()
        {
            string therm = Path.Combine(dir, "therm.xtt");
            File.WriteAllText(therm, "<XTT><Test Name='Therm Cal' RealName='RFCal_Therm'>" +
                "<Parameter Name='Temp' RealName='TEMP' FirstFieldName='Value' FirstFieldValue='25' UserData='1'/></Test></XTT>");
            string cal = Path.Combine(dir, "cal.xtt");
            foreach (string dut in new[] { "", "2" })
                foreach (string xtt in new[] { therm, cal })
                {
                    Assert.Null(Browse("buttonLoadXTT" + dut, xtt));
                    Get<ListBox>("listTestList" + dut).SetSelected(0, true);
                    Get<NumericUpDown>("numberOfIterations" + dut).Value = 1;
                    Button execute = Get<Button>("buttonExecute" + dut);
                    execute.PerformClick();
                    WaitFor(() => execute.Enabled);

                    string expected = xtt == therm ? "Therm Cal Temp=TEMP Value=25 mode=1" : "Tx Cal Band=BAND Value=B1 mode=3";
                    Assert.Equal(expected + " log=" + xtt + "\r\n", Get<TextBox>("textLog").Text);
                }
        }
    }
}
