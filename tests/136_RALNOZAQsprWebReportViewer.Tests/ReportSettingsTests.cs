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
}
