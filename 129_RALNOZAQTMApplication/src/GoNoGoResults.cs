using System.Drawing;
using System.Windows.Forms;
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMApplication
{
    /// <summary>The result of a go/no-go run: PASS or FAIL in large letters, and the failed tests when asked for.</summary>
    public class GoNoGoResults : InputDialog
    {
        private readonly Label result = new Label { Height = 60, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(FontFamily.GenericSansSerif, 28, FontStyle.Bold) };
        private readonly TextBox failed = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Height = 120 };

        public GoNoGoResults() : base("Results")
        {
            AddField(null, result);
            AddField(null, failed);
            AddButtons("OK");
            CancelButton = AcceptButton;
        }

        public TestResult Result { get; set; }

        public string FailedTests { get; set; }

        public bool ShowFailedTests { get; set; }

        protected override void OnLoad(System.EventArgs e)
        {
            result.Text = Result == TestResult.Passed ? "PASS" : Result == TestResult.Failed ? "FAIL" : Result.ToString();
            result.BackColor = Result == TestResult.Passed ? Color.LimeGreen : Color.Red;
            failed.Text = FailedTests;
            failed.Visible = ShowFailedTests;
            base.OnLoad(e);
        }
    }
}
