using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using QRCT.GUI;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Xunit;

namespace QRCT.Tests
{
    /// <summary>
    /// The frames on the main form's tabs, the RF verification panels, and the graph forms
    /// (Oscilloscope, Polar, SpectrumAnalyzer) picked with the mouse.
    /// </summary>
    public class FramesAndGraphsTests
    {
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        private static string Log()
        {
            return Field<RichTextBox>(frameMain.ftmDebugMsg, "rtxtBoxLog").Text;
        }

        /// <summary>Moves or clicks the mouse on point i of the series, as the chart raises it.</summary>
        private static void Mouse(TChart chart, Series series, int i, string what)
        {
            var e = new MouseEventArgs(MouseButtons.Left, 1, series.CalcXPos(i), series.CalcYPos(i), 0);
            typeof(Control).GetMethod(what, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(chart, new object[] { e });
        }

        [Fact]
        public void SpectrumAnalyzerMarkersGiveReadingsAndTheirDifference()
        {
            using (var form = new SpectrumAnalyzer())
            {
                form.Show();
                form.AddLine(10000, -20);
                form.AddLine(12500, -35.5);
                var chart = Field<TChart>(form, "tChart1");
                var line = Field<Line>(form, "lineSeries1");

                Mouse(chart, line, 0, "OnMouseClick");
                Mouse(chart, line, 1, "OnMouseClick");

                Assert.Equal("-20dB 10KHz\n-35.5dB 12.5KHz\n15.5dB -2.5KHz", Field<RichTextBox>(form, "rtbMarkerMath").Text);
                Assert.True(Field<Steema.TeeChart.Tools.Annotation>(form, "annotation1").Active);
            }
        }

        [Fact]
        public void OscilloscopeShowsThePointUnderTheMouseForEachTrace()
        {
            using (var form = new Oscilloscope())
            {
                form.Show();
                form.AddLine1(0.001, 1.234);
                form.AddLine1(0.002, 2.5);
                form.AddLine2(0.001, -3.456);
                form.AddLine2(0.002, 0);

                Mouse(Field<TChart>(form, "tChart1"), Field<Line>(form, "lineSeries2"), 0, "OnMouseMove");

                Assert.Equal("", Field<TextBox>(form, "txtCurrentMarker1").Text);
                Assert.Equal((0.001).ToString("E") + "sec -3.46dB", Field<TextBox>(form, "txtCurrentMarker2").Text);
            }
        }

        [Fact]
        public void PolarClickMarksTheNearestPoint()
        {
            using (var form = new Polar())
            {
                form.Show();
                var points = Field<Points>(form, "points1");
                points.Add(-2.345, 1.06);
                points.Add(4, -4);

                Mouse(Field<TChart>(form, "tChart1"), points, 0, "OnMouseClick");

                Assert.Equal("X = -2.3   Y = 1.1", Field<Steema.TeeChart.Tools.Annotation>(form, "annotation1").Text);
            }
        }

        [Fact]
        public void FramesAreShownOnTheMainFormsTabs()
        {
            var main = new frameMain();
            main.Show();
            TabPage tdscdma = main.AddPage(new frameLogTDSCDMARxAGC());
            TabPage f3 = main.AddPage(new frameF3Msg());
            TabPage cdma = main.AddPage(new frameCDMA1x());
            TabPage helper = main.AddPage(new frameHelperTool());

            Assert.Equal("TD-SCDMA Rx AGC (FTM LOG ID: 0x1120) Status", tdscdma.Text);
            Assert.Equal("CDMA2000 RF", cdma.Text);
            Assert.IsType<basicViewCDMA>(Field<genericTestApi>(cdma.Controls[0], "basicView"));
            Assert.Equal("CDMA2000 RF (C2)", main.AddPage(new frameCDMA1x_Cn(QMSL_FTM_MODE_ID.CDMA_C2)).Text);
            Assert.Equal("Helper Tool", helper.Text);
            Assert.IsType<basicViewHelper>(Field<genericTestApi>(helper.Controls[0], "basicView"));
            var tabs = Field<AxXtremeSuiteControls.AxTabControl>(f3.Controls[0], "tabControl");
            Assert.IsType<pageQMSF3MessageLogging>(tabs[0].Page);
            Assert.True(tabs[0].Selected);
        }

        [Fact]
        public void RfVerificationViewShowsEachTechnologysPanelOnItsTab()
        {
            using (var form = new Form())
            {
                var view = new basicViewRFVerification();
                form.Controls.Add(view);
                form.Show();

                var tabs = Field<AxXtremeSuiteControls.AxTabControl>(view, "RFVerificationTabControl");
                var captions = new string[tabs.ItemCount];
                for (int i = 0; i < captions.Length; i++) captions[i] = tabs[i].Caption;
                Assert.Equal(new[] { "CDMA Primary TRX", "CDMA SV TRX", "GSM", "LTE", "WCDMA", "TD-SCDMA" }, captions);
                Assert.IsType<LTERFVerification>(tabs[3].Page);
                Assert.True(tabs[0].Selected);
            }
        }

        [Fact]
        public void RffeBatchRunsTheLoadedScriptAndWritesTheResults()
        {
            string dir = Path.Combine(Path.GetTempPath(), "qrct-rffe-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "Result"));
            File.WriteAllText(Path.Combine(dir, "pa.xml"),
                "<RFFEScript ScriptName=\"PA\"><Block name=\"init\">" +
                "<Command type=\"Write\" UseExtended=\"0\" channel=\"0\" slaveID=\"15\" address=\"0x1C\" data=\"0x5A\"/>" +
                "<Command type=\"Read\" UseExtended=\"0\" channel=\"0\" slaveID=\"15\" address=\"1C\"/>" +
                "</Block></RFFEScript>");
            Assert.True(frameMain.ConnectPhone());
            using (var form = new Form())
            {
                var page = new pageRFFEBatchReadWrite();
                form.Controls.Add(page);
                form.Show();
                typeof(pageRFFEBatchReadWrite).GetField("defaultPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, dir);

                Field<Button>(page, "bnLoadScripts").PerformClick();
                var available = Field<TreeView>(page, "trvAvailableScripts");
                available.SelectedNode = available.Nodes[0];
                Field<Button>(page, "bnAdd").PerformClick();
                Field<Button>(page, "bnRun").PerformClick();
            }

            string result = File.ReadAllText(Path.Combine(dir, "Result", "RFFEBatchReadWriteResult.xml"));
            Assert.Contains("type=\"Read\" UseExtended=\"0\" channel=\"0\" slaveID=\"15\" address=\"1C\" data=\"5A\" speed=\"1\" value=\"-\" comment=\"\" result=\"PASS\"", result);
        }

        [Theory]
        [InlineData("pair", 0, true, 8)]
        [InlineData("", 8, false, 12)]
        [InlineData("none", 0, true, 0)]
        public void NvDefinitionSizesCountNativeAndNestedMembers(string name, int id, bool byName, int size)
        {
            var xml = "<NvDefinition>" +
                "<DataType name=\"pair\" typeid=\"7\"><Member type=\"uint16\" name=\"a\" sizeOf=\"3\"/><Member type=\"int8\" name=\"b\" sizeOf=\"2\"/></DataType>" +
                "<DataType name=\"outer\" typeid=\"8\"><Member type=\"pair\" name=\"p\" sizeOf=\"1\"/><Member type=\"uint32\" name=\"c\" sizeOf=\"1\"/></DataType>" +
                "</NvDefinition>";
            var def = (NvDefinition)new System.Xml.Serialization.XmlSerializer(typeof(NvDefinition)).Deserialize(new StringReader(xml));

            Assert.Equal(size, def.GetDataTypeSize(name, id, byName));
        }

        [Theory]
        [InlineData(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "8192", "MaxSampleSize = 8192, SampleDataFormat = 0")]
        [InlineData(QMSL_FTM_MODE_ID.LTE, "", "LTE IQ Capture not supported!")]
        public void IqCaptureConfigIsReadUnlessLteWithoutTheFeatureKey(QMSL_FTM_MODE_ID mode, string maxSize, string logged)
        {
            var qmsl = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();
            qmsl.AddParamUnsignedInt((uint)mode);
            Assert.Equal(1, qmsl.APICall("QLIB_FTM_SET_MODE_ID"));
            using (var form = new Form())
            {
                var view = new basicViewFTMRF_IQCapture();
                form.Controls.Add(view);
                form.Show();

                Field<Button>(view, "bnGetConfig").PerformClick();

                Assert.Equal(maxSize, Field<TextBox>(view, "txtIQCaptureMaxSampleSize").Text);
                Assert.Contains(logged, Log());
            }
        }

        [Theory]
        [InlineData(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "CDMA_C2")]
        [InlineData(QMSL_FTM_MODE_ID.CDMA_C2, "CDMA_C3")]
        public void CdmaVerificationReadsTheSecondaryChainOnItsOwnMode(QMSL_FTM_MODE_ID mode, string secondary)
        {
            using (var form = new Form())
            {
                var page = new CDMARFVerification(mode, "CDMA");
                form.Controls.Add(page);
                form.Show();

                Field<Button>(Field<Control>(page, "pageGetRxLeveldBmSec"), "bnGetRxLevel").PerformClick();

                Assert.Contains("QLIB_FTM_SET_MODE_ID(" + secondary + ")", Log());
            }
        }
    }
}
