// Written for the build: the configuration pages ask for names through RALNOZA.QUATETRA.InputForm,
// which the first commit lacks.
using System.Windows.Forms;

namespace RALNOZA.QUATETRA
{
    /// <summary>
    /// One-line input dialog. OK closes it only when ValidFunction (if set) accepts the text.
    /// </summary>
    public class InputForm : Form
    {
        public delegate bool IsValidInput(string input);
        public IsValidInput ValidFunction;

        private Label label = new Label();
        private TextBox textBox = new TextBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        public InputForm()
        {
            this.label.SetBounds(10, 10, 300, 20);
            this.textBox.SetBounds(10, 35, 300, 20);
            this.buttonOK.SetBounds(150, 65, 75, 25);
            this.buttonCancel.SetBounds(235, 65, 75, 25);
            this.buttonOK.Text = "OK";
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonOK.Click += (s, e) =>
            {
                if (ValidFunction == null || ValidFunction(textBox.Text))
                {
                    this.DialogResult = DialogResult.OK;
                }
            };
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.ClientSize = new System.Drawing.Size(320, 100);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.AddRange(new Control[] { label, textBox, buttonOK, buttonCancel });
        }

        public string InputText
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        public DialogResult ShowUserInput(string prompt)
        {
            label.Text = prompt;
            this.Text = prompt;
            return this.ShowDialog();
        }
    }
}
