using System;
using System.Drawing;
using System.Windows.Forms;

namespace RALNOZA.QTMSecurity
{
	/// <summary>
	/// Login dialog of the password security mode: the engineer password gives Engineer access.
	/// With changePassword the dialog instead changes that password (old, new, confirm).
	/// </summary>
	public class PasswordLoginScreen : System.Windows.Forms.Form
	{
		private readonly bool changePassword;
		private readonly TextBox txtPassword = new TextBox();
		private readonly TextBox txtNewPassword = new TextBox();
		private readonly TextBox txtConfirmPassword = new TextBox();
		private readonly Label lblFailed = new Label();
		private readonly Button btnOk = new Button();
		private readonly Button btnCancel = new Button();

		public PasswordLoginScreen(bool changePassword)
		{
			this.changePassword = changePassword;
			Text = changePassword ? "Change Password" : "Login ";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			int top = AddRow(changePassword ? "Old password:" : "Password:", txtPassword, 12);
			if (changePassword)
			{
				top = AddRow("New password:", txtNewPassword, top);
				top = AddRow("Confirm:", txtConfirmPassword, top);
			}
			lblFailed.Name = "lblFailed";
			lblFailed.Text = changePassword ? "Password not changed." : "Login failed.";
			lblFailed.ForeColor = Color.Red;
			lblFailed.Location = new Point(12, top);
			lblFailed.AutoSize = true;
			lblFailed.Visible = false;
			btnOk.Name = "btnOk";
			btnOk.Text = "OK";
			btnOk.DialogResult = DialogResult.OK;
			btnOk.Location = new Point(116, top + 24);
			btnOk.Click += new EventHandler(btnOk_Click);
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(200, top + 24);
			Controls.Add(lblFailed);
			Controls.Add(btnOk);
			Controls.Add(btnCancel);
			AcceptButton = btnOk;
			CancelButton = btnCancel;
			ClientSize = new Size(290, top + 60);
		}

		private int AddRow(string caption, TextBox textBox, int top)
		{
			Label label = new Label();
			label.Text = caption;
			label.Location = new Point(12, top + 3);
			label.AutoSize = true;
			textBox.Name = "txt" + caption.Replace(" ", "").TrimEnd(':');
			textBox.PasswordChar = '*';
			textBox.Location = new Point(110, top);
			textBox.Width = 165;
			Controls.Add(label);
			Controls.Add(textBox);
			return top + 30;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			bool done = changePassword
				? QSecurity.ChangePassword(txtPassword.Text, txtNewPassword.Text, txtConfirmPassword.Text)
				: QSecurity.PasswordLogin(txtPassword.Text);
			if (!done)
			{
				lblFailed.Visible = true;
				this.DialogResult = DialogResult.None;
			}
		}
	}
}
