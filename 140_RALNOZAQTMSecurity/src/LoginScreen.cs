/*
 * Shows a fixed-size login dialog that asks for a user name, a password and a domain. On load it
 * fills the domain list, and on Ok it checks the three fields before handing them to
 * QSecurity.Login. Every failed check and every rejected login sets DialogResult to None. That
 * keeps the dialog open even though btnOk is declared with DialogResult.OK, so only a successful
 * login closes it with OK. The impersonation and access level that result from the login live in
 * QSecurity's static state, not in this form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RALNOZA.QTMSecurity
{
	public class LoginScreen : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblUsername;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.TextBox txtUsername;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.HelpProvider helpProvider;

		private System.Windows.Forms.Label lblFailed;
		private System.Windows.Forms.Label lblDomain;
		private System.Windows.Forms.ComboBox cmbDomains;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public LoginScreen()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The date and time are read once, when the form is built, and are not refreshed
			// afterwards.
			statusBar.Text = DateTime.Now.ToLongDateString() + "   (" + DateTime.Now.ToLongTimeString()  + ")";

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginScreen));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.txtUsername = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lblUsername = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.cmbDomains = new System.Windows.Forms.ComboBox();
			this.lblFailed = new System.Windows.Forms.Label();
			this.lblDomain = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(320, 64);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// txtUsername
			// 
			this.txtUsername.CausesValidation = false;
			this.helpProvider.SetHelpString(this.txtUsername, "Provides a space for you to type the user name required by the server.");
			this.txtUsername.Location = new System.Drawing.Point(96, 88);
			this.txtUsername.Name = "txtUsername";
			this.helpProvider.SetShowHelp(this.txtUsername, true);
			this.txtUsername.Size = new System.Drawing.Size(197, 20);
			this.txtUsername.TabIndex = 1;
			// 
			// txtPassword
			// 
			this.helpProvider.SetHelpString(this.txtPassword, "Provides a space for you to type the password for the selected user.");
			this.txtPassword.ImeMode = System.Windows.Forms.ImeMode.On;
			this.txtPassword.Location = new System.Drawing.Point(96, 121);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.helpProvider.SetShowHelp(this.txtPassword, true);
			this.txtPassword.Size = new System.Drawing.Size(197, 20);
			this.txtPassword.TabIndex = 3;
			// 
			// lblUsername
			// 
			this.lblUsername.AutoSize = true;
			this.lblUsername.Location = new System.Drawing.Point(24, 88);
			this.lblUsername.Name = "lblUsername";
			this.lblUsername.Size = new System.Drawing.Size(61, 13);
			this.lblUsername.TabIndex = 0;
			this.lblUsername.Text = "User name:";
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.Location = new System.Drawing.Point(24, 121);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(56, 13);
			this.lblPassword.TabIndex = 2;
			this.lblPassword.Text = "Password:";
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(136, 217);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 6;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(224, 217);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 246);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(312, 22);
			this.statusBar.TabIndex = 9;
			// 
			// cmbDomains
			// 
			this.cmbDomains.CausesValidation = false;
			this.cmbDomains.FormattingEnabled = true;
			this.helpProvider.SetHelpString(this.cmbDomains, "Provides a space for you to type the domain.");
			this.cmbDomains.Items.AddRange(new object[] {
            "AP",
            "CORP",
            "EU",
            "MEA",
            "NA",
            "QCDFS",
            "SA"});
			this.cmbDomains.Location = new System.Drawing.Point(96, 154);
			this.cmbDomains.Name = "cmbDomains";
			this.helpProvider.SetShowHelp(this.cmbDomains, true);
			this.cmbDomains.Size = new System.Drawing.Size(197, 21);
			this.cmbDomains.TabIndex = 5;
			// 
			// lblFailed
			// 
			this.lblFailed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFailed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.lblFailed.Location = new System.Drawing.Point(100, 187);
			this.lblFailed.Name = "lblFailed";
			this.lblFailed.Size = new System.Drawing.Size(112, 23);
			this.lblFailed.TabIndex = 8;
			this.lblFailed.Text = "LOGIN FAILED!";
			this.lblFailed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblFailed.Visible = false;
			// 
			// lblDomain
			// 
			this.lblDomain.AutoSize = true;
			this.lblDomain.Location = new System.Drawing.Point(24, 154);
			this.lblDomain.Name = "lblDomain";
			this.lblDomain.Size = new System.Drawing.Size(46, 13);
			this.lblDomain.TabIndex = 4;
			this.lblDomain.Text = "Domain:";
			// 
			// LoginScreen
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.CausesValidation = false;
			this.ClientSize = new System.Drawing.Size(312, 268);
			this.Controls.Add(this.cmbDomains);
			this.Controls.Add(this.lblDomain);
			this.Controls.Add(this.lblFailed);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.lblUsername);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.txtUsername);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoginScreen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Login ";
			this.Load += new System.EventHandler(this.LoginScreen_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Checks run in a fixed order: user name, then password, then domain. The first empty
		/// field stops the handler with an error icon and focus on that field. Because of Trim, a
		/// field holding only spaces counts as empty.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			if (txtUsername.Text.Trim().Length == 0)
			{
				errorProvider.SetError(txtUsername, "User name cannot be empty.");
				txtUsername.Focus();
				this.DialogResult = DialogResult.None;
				return;
			}

			// Clears any icon left by an earlier attempt once this field passes, so only the field
			// that still fails is marked.
			errorProvider.SetError(txtUsername, "");

			if (txtPassword.Text.Trim().Length == 0)
			{
				errorProvider.SetError(txtPassword, "Password cannot be empty.");
				txtPassword.Focus();
				this.DialogResult = DialogResult.None;
				return;
			}

			errorProvider.SetError(txtPassword, "");

			if (cmbDomains.Text.Trim().Length == 0)
			{
				errorProvider.SetError(cmbDomains, "Domain cannot be empty.");
				cmbDomains.Focus();
				this.DialogResult = DialogResult.None;
				return;
			}
			errorProvider.SetError(cmbDomains, "");

			// All three values are passed trimmed. A false result covers both a rejected logon and
			// any exception inside QSecurity.Login.
			if (!QSecurity.Login(txtUsername.Text.Trim(), txtPassword.Text.Trim(), cmbDomains.Text.Trim()))
			{
				// The dialog stays open with the red failure label shown so the user can edit the
				// fields and press Ok again.
				lblFailed.Visible = true;
				this.DialogResult = DialogResult.None;
			}


		}

		/// <summary>
		/// Adds the computer name and the current Windows user's domain to the designer's domain
		/// list and selects that domain. Any exception is swallowed, which leaves the list without
		/// those additions and without a selection.
		/// </summary>
		private void LoginScreen_Load(object sender, EventArgs e)
		{
			
			try
			{
				cmbDomains.Items.Add(SystemInformation.ComputerName.ToUpper());
				string fullName = System.Security.Principal.WindowsIdentity.GetCurrent().Name;

				string[] strAry;
				strAry = fullName.Split('\\');

				// When the user's domain equals the computer name (a local account) or is already
				// one of the listed domains, this check keeps it from appearing twice.
				if (!cmbDomains.Items.Contains(strAry[0].ToUpper()))
				{
					cmbDomains.Items.Add(strAry[0].ToUpper());
				}

				cmbDomains.SelectedItem = strAry[0].ToUpper();
			}
			catch
			{
			}
		}
	}
}
