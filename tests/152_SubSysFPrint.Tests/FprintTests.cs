using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernel;
using Xunit;

// The tests drive the one shared phone (Phone.PhoneInstance) the fingerprint tests connect to.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SubSysFPrint.Tests
{
    /// <summary>
    /// The fingerprint sensor test DLL run by QTM's .NET kernel against the phone's sensor, on images
    /// made here (what the sensor sees).
    /// </summary>
    public class FprintTests : IDisposable
    {
        private const string Prefix = "SubSysFPrint.FprintTest.";
        private readonly DotNetKernel kernel = new DotNetKernel();

        public FprintTests()
        {
            string tests = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "152_SubSysFPrint.dll"), ref tests, false, ref hide));
            Assert.Contains(Prefix + "TxTest", tests.Split(','));
            Assert.Equal(DotNetKernel.iPassed, Run("Connect", "comPort", "-1", "timeout", "5").Item1);
        }

        public void Dispose()
        {
            Run("Disconnect");
        }

        private Tuple<int, Dictionary<string, string>> Run(string test, params string[] nameValues)
        {
            object parameters = null;
            Assert.True(kernel.GetAllParamInfo(Prefix + test, ref parameters));
            object[,] p = (object[,])parameters;
            for (int n = 0; n < nameValues.Length; n += 2)
                for (int i = 0; i < p.GetLength(1); i++)
                    if ((string)p[0, i] == nameValues[n])
                        p[3, i] = nameValues[n + 1];
            object results = null;
            int result = kernel.RunTest(Prefix + test, ref parameters, ref results);
            object[,] r = (object[,])results;
            Dictionary<string, string> outputs = new Dictionary<string, string>();
            for (int i = 0; i < r.GetLength(1); i++)
                outputs[(string)r[0, i]] = Convert.ToString(r[3, i]);
            return Tuple.Create(result, outputs);
        }

        /// <summary>A fingerprint-like image: ridges (0xC000) and valleys (0x4000) in stripes of 4 pixels, 8 ridge rows of 10.</summary>
        private static ushort[] Ridges(int width, int height)
        {
            return Enumerable.Range(0, width * height).Select(i => (ushort)((i / width) % 10 < 8 ? 0xC000 : 0x4000)).ToArray();
        }

        [Fact]
        public void DigitalTestAndSensorIdComeFromTheSensor()
        {
            Phone.PhoneInstance.SensorChipId = 0x1A2B;
            Phone.PhoneInstance.SensorSerialNumber = 4711;
            byte[] id = System.Text.Encoding.ASCII.GetBytes("FP-SENSOR-42");
            Array.Copy(id, 0, Phone.PhoneInstance.SensorMfgData, 100, id.Length);

            var digital = Run("DigitalTest");
            Assert.Equal(DotNetKernel.iPassed, digital.Item1);
            Assert.Equal("0x1A2B", digital.Item2["ChipID"]);
            Assert.Equal("4711", digital.Item2["SerialNumber"]);
            Assert.Equal("FP-SENSOR-42", Run("ReadSensorID").Item2["SensorID"]);
        }

        [Fact]
        public void TxTestReportsThePixelVoltagesOfTheImage()
        {
            Phone.PhoneInstance.SetSensorImage(40, 30, Ridges(40, 30));
            Run("Reset", "timeout", "1");

            var tx = Run("TxTest", "Timeout", "5");

            Assert.Equal(DotNetKernel.iPassed, tx.Item1);
            Assert.Equal(2.475, double.Parse(tx.Item2["Median"]), 3);   // 0xC000 of 3.3 V
            Assert.Equal(0.825, double.Parse(tx.Item2["Q5"]), 3);       // the valleys (0x4000)
            Assert.Equal(2.475, double.Parse(tx.Item2["Q95"]), 3);
            Assert.Equal(0.66, double.Parse(tx.Item2["StdDev"]), 2);
        }

        [Theory]
        [InlineData("TEST_TX_MEDIAN_UL", "3000", DotNetKernel.iPassed)]
        [InlineData("TEST_TX_MEDIAN_UL", "2000", DotNetKernel.iFailed)]  // the median (2475 mV) is above the upper limit
        [InlineData("TEST_TX_MEDIAN_LL", "2500", DotNetKernel.iFailed)]
        public void TxTestPassesOnlyWithTheMedianInsideTheLimitsSet(string parameter, string millivolts, int expected)
        {
            Phone.PhoneInstance.SetSensorImage(40, 30, Ridges(40, 30));
            Run("Reset", "timeout", "1");
            Assert.Equal(DotNetKernel.iPassed, Run("SetTestParameter", "Parameter", parameter, "Value", millivolts).Item1);

            Assert.Equal(expected, Run("TxTest", "Timeout", "5").Item1);
        }

        [Fact]
        public void ATestWithoutAConnectedPhoneFailsWithItsMessage()
        {
            Run("Disconnect");

            var tx = Run("TxTest", "Timeout", "1");
            Assert.Equal(DotNetKernel.iFailed, tx.Item1);
            Assert.Contains("not connected", tx.Item2["ErrorMsg"]);
        }

        [Fact]
        public void LivePreviewShowsTheScannedImage()
        {
            Phone.PhoneInstance.SetSensorImage(40, 30, Ridges(40, 30));
            System.Drawing.Size shown = System.Drawing.Size.Empty;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                System.Windows.Forms.Form preview = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Visible);
                if (preview == null) return;
                timer.Stop();
                var picture = preview.Controls.OfType<System.Windows.Forms.PictureBox>().Single();
                shown = picture.Image == null ? System.Drawing.Size.Empty : picture.Image.Size;
                preview.DialogResult = System.Windows.Forms.DialogResult.OK;
            };
            timer.Start();

            Assert.Equal(DotNetKernel.iPassed, Run("LivePreview", "RawMode", "False").Item1);
            Assert.Equal(new System.Drawing.Size(40, 30), shown);
        }
    }
}
