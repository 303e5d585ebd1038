using System;
using System.Windows.Forms;
using RALNOZA.QTMXmlSchema;
using RALNOZA.ZaldaLin.Libraries.QsprSchemaLibrary;
using Xunit;

namespace QsprSchemaLibrary.Tests
{
    public class QsprSchemaTests
    {
        [Fact]
        public void ConvertsAQsprReportToQtmUnitData()
        {
            source report = new source();
            report.AddConfiguration("SN77", "BENCH2", "0", new DateTime(2025, 3, 4, 10, 0, 0), new DateTime(2025, 3, 4, 10, 5, 0), "Failed", "WS2");
            report.AddTest("TxPower", "PASS");
            report.AddParameterToCurrentTest("Power", "21.5", "", "24", "20", "dBm");
            report.AddTest("Rx", "FAIL");
            report.AddParameterToCurrentTest("Mode", "", "GSM", "", "", "");

            QTMFormatUnitData unit = new QsprConvertor().GenerateQtmXmlUnitData(report, null, null, "");

            Assert.Equal("SN77", unit.Config.UUT_SN);
            Assert.Equal("Failed", unit.Config.Result);
            Test tx = null;
            foreach (Test test in unit.Tests)
                if (test.TestName == "TxPower")
                    tx = test;
            Assert.NotNull(tx);
            ParamResult power = (ParamResult)tx.ParamResults[0];
            Assert.Equal("Power", power.Name);
            Assert.Equal(21.5, power.Value);
            Assert.Equal("24", power.UpperLimit);
        }

        [Fact]
        public void ReportWithoutUnitIsRefused()
        {
            source report = new source();
            report.AddTest("TxPower", "PASS");

            Assert.Throws<QsprConversionException>(() => new QsprConvertor().GenerateQtmXmlUnitData(report, null, null, ""));
        }

        [Fact]
        public void AliasCsvWithAnEmptyQuotedFieldIsRead()
        {
            string csv = System.IO.Path.GetTempFileName();
            try
            {
                System.IO.File.WriteAllText(csv, "Name,Alias\nPower,\"\"\n\"Rx \"\"A\"\"\",RxA\n");

                System.Data.DataTable table = QsprConvertor.CsvToDataTable(csv);

                Assert.Equal("", table.Rows[0]["Alias"]);
                Assert.Equal("Rx \"A\"", table.Rows[1]["Name"]);
            }
            finally
            {
                System.IO.File.Delete(csv);
            }
        }

        [Fact]
        public void LoopConditionEditorAddsRemovesAndSaves()
        {
            using (QSPRLoopConditionsConfigurator editor = new QSPRLoopConditionsConfigurator("Band,,Channel"))
            {
                editor.Show();
                Application.DoEvents();
                ListBox list = (ListBox)editor.Controls.Find("lstLoopConditions", true)[0];
                Assert.Equal(2, list.Items.Count);

                editor.Controls.Find("txtNewLoopCondition", true)[0].Text = "Power";
                ((Button)editor.Controls.Find("btnAdd", true)[0]).PerformClick();
                list.SelectedItem = "Band";
                ((Button)editor.Controls.Find("btnRemove", true)[0]).PerformClick();
                ((Button)editor.Controls.Find("btnSave", true)[0]).PerformClick();

                Assert.Equal("Power,Channel", editor.ConfiguredLoopConditions);
            }
        }

        [Fact]
        public void LoopConditionEditorCancelKeepsTheList()
        {
            using (QSPRLoopConditionsConfigurator editor = new QSPRLoopConditionsConfigurator("Band,,Channel"))
            {
                editor.Show();
                editor.Controls.Find("txtNewLoopCondition", true)[0].Text = "Power";
                ((Button)editor.Controls.Find("btnAdd", true)[0]).PerformClick();
                ((Button)editor.Controls.Find("btnCancel", true)[0]).PerformClick();

                Assert.Equal("Band,,Channel", editor.ConfiguredLoopConditions);
            }
        }
    }
}
