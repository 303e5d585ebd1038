using System;
using System.Drawing;
using System.Windows.Forms;

namespace RALNOZA.Tools
{
    /// <summary>
    /// Dialog choosing the database server and database the tools connect to.
    /// </summary>
    public class DatabaseOptions : Form
    {
        private readonly TextBox txtServerName = new TextBox();
        private readonly TextBox txtDatabaseName = new TextBox();
        private readonly Button btnOk = new Button();
        private readonly Button btnCancel = new Button();

        public DatabaseOptions()
        {
            Text = "Database Options";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 110);
            AddRow("Server:", txtServerName, 12);
            AddRow("Database:", txtDatabaseName, 42);
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(152, 76);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(236, 76);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// The caller connects with its own account; the dialog only chooses server and database.
        /// </summary>
        public DatabaseOptions(string userName, string password)
            : this()
        {
        }

        private void AddRow(string caption, TextBox textBox, int top)
        {
            Label label = new Label();
            label.Text = caption;
            label.Location = new Point(12, top + 3);
            label.AutoSize = true;
            textBox.Location = new Point(90, top);
            textBox.Width = 218;
            Controls.Add(label);
            Controls.Add(textBox);
        }

        public string ServerName
        {
            get { return txtServerName.Text.Trim(); }
            set { txtServerName.Text = value; }
        }

        public string DatabaseName
        {
            get { return txtDatabaseName.Text.Trim(); }
            set { txtDatabaseName.Text = value; }
        }

        public string ServerDescription
        {
            get { return ServerName; }
        }

        public string DatabaseDescription
        {
            get { return DatabaseName; }
        }
    }
}
