using System.Windows.Forms;
using RALNOZA.QsprWebReportViewer;
using Xunit;

public class ReportSettingsTests
{
    // The settings dialog shows the viewer's settings, writes the user's changes back on OK, and
    // the settings survive the text form the viewer stores them in.
    [Fact]
    public void SettingsDialogEditsAndSettingsRoundTrip()
    {
        ReportSettings settings = new ReportSettings();
        settings.DisplayLimits = true;
        settings.CustomLimits = "Spec";
        using (ReportSettingsDialog dialog = new ReportSettingsDialog(settings))
        {
            dialog.Show();
            Assert.True(((CheckBox)dialog.Controls.Find("displayLimitsCheckBox", true)[0]).Checked);
            Assert.Equal("Spec", dialog.Controls.Find("customLimitTypeTextBox", true)[0].Text);
            ((CheckBox)dialog.Controls.Find("enableDebuggingCheckBox", true)[0]).Checked = true;
            ((Button)dialog.Controls.Find("OkButton", true)[0]).PerformClick();
        }
        Assert.True(settings.EnableDebugging);

        ReportSettings copy = ReportSettings.DeserializeString(ReportSettings.SerializeToString(settings));
        Assert.True(copy.DisplayLimits && copy.EnableDebugging);
        Assert.Equal("Spec", copy.CustomLimits);
    }

    // Cancel writes nothing back.
    [Fact]
    public void CancelLeavesTheSettingsAsTheyWere()
    {
        ReportSettings settings = new ReportSettings();
        using (ReportSettingsDialog dialog = new ReportSettingsDialog(settings))
        {
            dialog.Show();
            ((CheckBox)dialog.Controls.Find("displayLimitsCheckBox", true)[0]).Checked = false;
            ((Button)dialog.Controls.Find("CancelButton", true)[0]).PerformClick();
        }
        Assert.True(settings.DisplayLimits);
    }

    // Stored settings text: a setting absent from it keeps its default; text that is no
    // ReportSettings document is refused.
    [Theory]
    [InlineData("<ReportSettings />", true, 5)]
    [InlineData("<ReportSettings><DisplayLimits>false</DisplayLimits><LiveChartingOption>2</LiveChartingOption></ReportSettings>", false, 2)]
    public void SettingsTextKeepsDefaultsForAbsentSettings(string text, bool displayLimits, int liveCharting)
    {
        ReportSettings settings = ReportSettings.DeserializeString(text);
        Assert.Equal(displayLimits, settings.DisplayLimits);
        Assert.Equal(liveCharting, settings.LiveChartingOption);
        Assert.True(settings.ShowSerialNumberInCharts && settings.GenerateExcelAtEndOfTesting);
        Assert.Throws<System.InvalidOperationException>(() => ReportSettings.DeserializeString("<Other />"));
    }
}
