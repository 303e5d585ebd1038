using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RALNOZA.QMSCT;
using Xunit;

namespace QMSCT.Tests
{
    /// <summary>
    /// A station's panels as Form1 lays them out: the detector (stand-in watching a USB bus folder)
    /// reports a unit on a slot's port, the slot's unit programmer runs, and the panel shows the
    /// result and its yield. Needs a display (Xvfb).
    /// </summary>
    public class StationPanelTests
    {
        private static void PumpUntil(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        [Fact]
        public void UnitOnSlotPortRunsThatPanelsProgrammerAndShowsResult()
        {
            string bus = Path.Combine(Path.GetTempPath(), "qmsct_bus_" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("QMSCT_USB_BUS", bus);
            using (Form form = new Form())
            {
                ConfigPanelCollection panels = new ConfigPanelCollection();
                panels.Dock = DockStyle.Fill;
                form.Controls.Add(panels);
                panels.NumPanels = 2;
                form.Show();

                UsbToSerialPortDetector detector = new UsbToSerialPortDetector();
                detector.SetDetectionInstance = DetectionInstance.USBDriver;
                for (int i = 0; i < panels.Count; i++)
                {
                    ConfigPanel panel = panels[i];
                    panel.ExpectedCOMPortAtStart = 11 + i;
                    panel.ExpectedCOMPortAfterPowerCycle = 1011 + i;
                    detector.ExpectedListOfPorts.Add(i, new[] { 11 + i, 1011 + i });
                    panel.CreateUnitProgrammer(1500, 10, 1, Path.Combine(bus, "QSPR.exe"), false, "tree", Path.Combine(bus, "tree.xtt"),
                        5, "", false, true, false, false, new Dictionary<string, string> { { "PANEL", panel.PanelNumber.ToString() } }, false);
                }
                detector.OnChange += (slot, connected, port) => panels[slot].unitDetectorOnChanged(connected, port);
                detector.Start();
                try
                {
                    UsbBus.Connect(12, "PCIROOT(1)");
                    PumpUntil(() => panels[1].TestCompleted, 30);

                    Assert.True(panels[1].UUTConnected);
                    Assert.True(panels[1].TestCompleted);
                    Assert.False(panels[0].UUTConnected);
                    Control status = panels[1].TestPanel.Controls.Find("btnStatus", true).Single();
                    Assert.StartsWith("Exception:", status.Text);
                    Control stats = panels[1].TestPanel.Controls.Find("textBox_Stats", true).Single();
                    Assert.Contains("Failed 01", stats.Text);

                    UsbBus.Disconnect(12);
                    PumpUntil(() => !panels[1].UUTConnected, 10);
                    Assert.False(panels[1].TestCompleted);
                }
                finally
                {
                    detector.Stop();
                    Directory.Delete(bus, true);
                }
            }
        }
    }
}
