using System;
using System.Drawing;
using System.Windows.Forms;

namespace RALNOZA.CTE.QSPRWCNUtility.UI_Tests
{
    /// <summary>
    /// Shows one check box a name; the operator confirms with OK once every item is checked.
    /// </summary>
    public class ShowCheckBoxes : Form
    {
        private FlowLayoutPanel panel = new FlowLayoutPanel();
        private Button okButton = new Button();
        private Button cancelButton = new Button();

        public ShowCheckBoxes()
        {
            panel.SetBounds(12, 12, 360, 200);
            panel.FlowDirection = FlowDirection.TopDown;
            panel.AutoScroll = true;
            okButton.SetBounds(216, 220, 75, 25);
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.Enabled = false;
            cancelButton.SetBounds(297, 220, 75, 25);
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            CancelButton = cancelButton;
            ClientSize = new Size(384, 257);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.AddRange(new Control[] { panel, okButton, cancelButton });
        }

        public string UITitle
        {
            get { return Text; }
            set { Text = value; }
        }

        public void LoadCheckboxes(string[] names)
        {
            panel.Controls.Clear();
            foreach (string name in names)
            {
                CheckBox box = new CheckBox();
                box.Text = name;
                box.AutoSize = true;
                box.CheckedChanged += (sender, e) => UpdateOk();
                panel.Controls.Add(box);
            }
            UpdateOk();
        }

        private void UpdateOk()
        {
            bool all = true;
            foreach (CheckBox box in panel.Controls)
                all &= box.Checked;
            okButton.Enabled = all;
        }
    }
}
