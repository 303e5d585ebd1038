// Written for the build: Form1's File > Security Configuration opens RALNOZA.QTMSecurity.ModifySettingsDialog,
// which the first commit lacks (it belongs with QSecurity in 140_RALNOZAQTMSecurity). Every change goes
// through QSecurity, which allows it to an engineer only.
using System;
using System.Windows.Forms;

namespace RALNOZA.QTMSecurity
{
    public class ModifySettingsDialog : Form
    {
        private TextBox textBoxPassword = new TextBox();
        private TextBox textBoxConfirm = new TextBox();
        private Button buttonEnable = new Button();
        private Button buttonDisable = new Button();
        private Label labelResult = new Label();

        public ModifySettingsDialog()
        {
            this.Text = "Security Configuration";
            this.textBoxPassword.SetBounds(10, 10, 200, 20);
            this.textBoxConfirm.SetBounds(10, 35, 200, 20);
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.textBoxConfirm.UseSystemPasswordChar = true;
            this.buttonEnable.SetBounds(10, 65, 160, 25);
            this.buttonDisable.SetBounds(180, 65, 160, 25);
            this.labelResult.SetBounds(10, 100, 330, 20);
            this.buttonEnable.Text = "Enable password mode";
            this.buttonDisable.Text = "Disable password mode";
            this.buttonEnable.Click += (s, e) => Show(QSecurity.EnablePasswordMode(textBoxPassword.Text, textBoxConfirm.Text));
            this.buttonDisable.Click += (s, e) => Show(QSecurity.DisablePasswordMode());
            this.ClientSize = new System.Drawing.Size(350, 130);
            this.Controls.AddRange(new Control[] { textBoxPassword, textBoxConfirm, buttonEnable, buttonDisable, labelResult });
        }

        private void Show(bool done)
        {
            labelResult.Text = done ? "Security settings changed." : "Not allowed or passwords do not match.";
        }
    }
}
