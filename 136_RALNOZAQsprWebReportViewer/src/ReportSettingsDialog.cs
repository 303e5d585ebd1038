/*
 * Lets the user view and edit a ReportSettings object through five checkboxes and a text box. The
 * settings constructor copies each value into its control; Ok writes every control back into the
 * held settings before closing, while Cancel closes without writing.
 */
using System;
using System.Windows.Forms;

namespace RALNOZA.QsprWebReportViewer
{
    public partial class ReportSettingsDialog : Form
    {
        /// <summary>
        /// Left null by the parameterless constructor; only the settings constructor assigns it and
        /// fills the controls.
        /// </summary>
        private ReportSettings reportSettings;

        public ReportSettingsDialog()
        {
            InitializeComponent();
        }

        public ReportSettingsDialog(ReportSettings reportSettings)
            : this()
        {
            // Must be assigned before LoadReportSettings reads it; the controls already exist
            // because this() ran InitializeComponent first.
            this.reportSettings = reportSettings;
            LoadReportSettings();
        }

        private void LoadReportSettings()
        {
            displayLimitsCheckBox.Checked = reportSettings.DisplayLimits;
            showSerialNumberInChartsCheckBox.Checked = reportSettings.ShowSerialNumberInCharts;
            excelOnUnitEndCheckbox.Checked = reportSettings.GenerateExcelAtEndOfTesting;
            enableDebuggingCheckBox.Checked = reportSettings.EnableDebugging;
            appendInGoNoGoModeCheckBox.Checked = reportSettings.AppendInGoNoGoMode;
            customLimitTypeTextBox.Text = reportSettings.CustomLimits;
        }
        
        /// <summary>
        /// Writes back the same six values LoadReportSettings reads; CustomLimits takes the text
        /// box contents as typed.
        /// </summary>
        private void SaveReportSettings()
        {
            reportSettings.DisplayLimits = displayLimitsCheckBox.Checked;
            reportSettings.ShowSerialNumberInCharts = showSerialNumberInChartsCheckBox.Checked;
            reportSettings.GenerateExcelAtEndOfTesting = excelOnUnitEndCheckbox.Checked;
            reportSettings.EnableDebugging = enableDebuggingCheckBox.Checked;
            reportSettings.AppendInGoNoGoMode = appendInGoNoGoModeCheckBox.Checked;
            reportSettings.CustomLimits = customLimitTypeTextBox.Text;            
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            SaveReportSettings();
            this.Close();
        }

        /// <summary>
        /// Closing without SaveReportSettings leaves the held settings unchanged.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
