using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RALNOZA.TILib.PowerMeter;
using RALNOZA.TILib.ResourceManager;
using Xunit;

namespace RALNOZATILib.Tests
{
    /// <summary>
    /// The 437B-language meters' zero and calibration, as the ResourceManager creates them on a stand-in
    /// VISA or GPIB instrument: they wait for the status byte's done bit, and the operator answers
    /// the calibration's message boxes.
    /// </summary>
    public class PowerMeterZeroAndCalTests
    {
        private const string Dll = "087_ralnozatilibpowermeter.dll";

        /// <summary>Runs the steps while the operator clicks the button of the next answer in each message box that opens; the boxes' captions.</summary>
        private static List<string> Answering(Action steps, params string[] answers)
        {
            var captions = new List<string>();
            var left = new Queue<string>(answers);
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Tag == null).ToList())
                    {
                        box.Tag = "answered";
                        captions.Add(box.Text);
                        string answer = left.Count > 0 ? left.Dequeue() : "";
                        box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == answer).PerformClick();
                    }
                };
                timer.Start();
                steps();
            }
            return captions;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void HP437BZeroesAndCalibratesWithTheOperator(bool gpib)
        {
            Bench.Load(gpib ? Bench.GpibInstrument("INSTR", "HP437B", Dll) : Bench.Visa32Instrument("INSTR", "HP437B", Dll, Bench.NewResource()));
            var pm = (IPowerMeter)ResourceManager.GetAnInstrument("INSTR", this);

            pm.ZeroMeter();   // times out (25 s) unless the meter reports the zero done

            Assert.Equal(new[] { "Alert: Connect Power Sensor", "Alert: Enter Calibration Factor!!" }, Answering(pm.CalMeter, "OK", "OK"));
        }

        [Fact]
        public void GIG8541CZeroesAndCalibratesUnlessTheOperatorCancels()
        {
            Bench.Load(Bench.Visa32Instrument("INSTR", "GIG8541C", Dll, Bench.NewResource()));
            var pm = (IPowerMeter)ResourceManager.GetAnInstrument("INSTR", this);

            pm.ZeroMeter();   // each waits 40 s, then fails unless the status byte reports it done
            Assert.Equal("User cancelled power meter calibration.", Assert.Throws<Exception>(() => Answering(pm.CalMeter, "Cancel")).Message);
            Assert.Equal(new[] { "Calibration Setup" }, Answering(pm.CalMeter, "OK"));
        }
    }
}
