using System;
using System.Drawing;
using System.Windows.Forms;

namespace RALNOZA.CTE.QSPRWCNUtility.UI_Tests
{
    /// <summary>
    /// Asks the operator to pick one of several options; SelectedOption is the value of the picked
    /// option (the option list and the value list line up by position).
    /// </summary>
    public class ShowOptions : Form
    {
        private Label messageLabel = new Label();
        private ComboBox optionsBox = new ComboBox();
        private Button okButton = new Button();
        private Button cancelButton = new Button();
        private string[] optionValues = new string[0];

        public ShowOptions()
        {
            messageLabel.SetBounds(12, 12, 360, 40);
            optionsBox.SetBounds(12, 60, 360, 24);
            optionsBox.DropDownStyle = ComboBoxStyle.DropDownList;
            okButton.SetBounds(216, 100, 75, 25);
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            cancelButton.SetBounds(297, 100, 75, 25);
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(384, 137);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.AddRange(new Control[] { messageLabel, optionsBox, okButton, cancelButton });
        }

        public string Message
        {
            get { return messageLabel.Text; }
            set { messageLabel.Text = value; }
        }

        public string UITitle
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// The option's value at the selected position, or "" when nothing is selected.
        /// </summary>
        public string SelectedOption
        {
            get
            {
                int index = optionsBox.SelectedIndex;
                return (index >= 0 && index < optionValues.Length) ? optionValues[index] : "";
            }
        }

        public void LoadOptionsAndSetSelectText(string[] options, string[] values, int selectedIndex)
        {
            optionValues = values;
            optionsBox.Items.Clear();
            optionsBox.Items.AddRange(options);
            if (selectedIndex >= 0 && selectedIndex < options.Length)
                optionsBox.SelectedIndex = selectedIndex;
        }
    }
}
