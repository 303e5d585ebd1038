using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT
{
    /// <summary>
    /// Asks for the sniff mode parameters, in hex as the Sniff Mode command takes them: the maximum
    /// and minimum interval in slots, the attempt and the timeout. OK closes with DialogResult.OK
    /// and the parsed values; a value that does not parse keeps the one shown on opening.
    /// </summary>
    public class SniffParameters : Form
    {
        private readonly TextBox maxIntervalTextBox = new TextBox();
        private readonly TextBox minIntervalTextBox = new TextBox();
        private readonly TextBox attemptTextBox = new TextBox();
        private readonly TextBox timeoutTextBox = new TextBox();

        public int MaxInterval { get; set; }
        public int MinInterval { get; set; }
        public int SniffAttempt { get; set; }
        public int SniffTimeout { get; set; }

        public SniffParameters()
        {
            Text = "Sniff Parameters";
            ClientSize = new Size(300, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            AddRow("Max interval (hex slots)", maxIntervalTextBox, 12);
            AddRow("Min interval (hex slots)", minIntervalTextBox, 42);
            AddRow("Attempt (hex)", attemptTextBox, 72);
            AddRow("Timeout (hex)", timeoutTextBox, 102);
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(130, 135) };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(212, 135) };
            okButton.Click += okButton_Click;
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Load += (s, e) =>
            {
                maxIntervalTextBox.Text = MaxInterval.ToString("X4");
                minIntervalTextBox.Text = MinInterval.ToString("X4");
                attemptTextBox.Text = SniffAttempt.ToString("X4");
                timeoutTextBox.Text = SniffTimeout.ToString("X4");
            };
        }

        private void AddRow(string label, TextBox textBox, int top)
        {
            Controls.Add(new Label { Text = label, AutoSize = true, Location = new Point(12, top + 3) });
            textBox.Location = new Point(170, top);
            textBox.Width = 110;
            Controls.Add(textBox);
        }

        private static int Parse(TextBox textBox, int current)
        {
            int value;
            return Int32.TryParse(textBox.Text, NumberStyles.HexNumber, null, out value) ? value : current;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            MaxInterval = Parse(maxIntervalTextBox, MaxInterval);
            MinInterval = Parse(minIntervalTextBox, MinInterval);
            SniffAttempt = Parse(attemptTextBox, SniffAttempt);
            SniffTimeout = Parse(timeoutTextBox, SniffTimeout);
        }
    }
}
