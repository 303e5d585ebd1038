// Written for the build: the dialog ExportToExcel opens to ask for another Excel group (sheet)
// name is in no part.
using System;
using System.Windows.Forms;

namespace RALNOZA.TestResultsLite
{
    /// <summary>
    /// Asks for the group name, the name of the sheet the units' results go to; OK takes only a
    /// name that SerialConfig.ValidateGroupName accepts.
    /// </summary>
    public class ExcelGroupName : Form
    {
        private TextBox groupNameTextBox = new TextBox();

        public ExcelGroupName()
        {
            Text = "Excel Group Name";
            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            ok.Click += OkButton_Click;
            groupNameTextBox.Dock = DockStyle.Top;
            Controls.Add(groupNameTextBox);
            Controls.Add(ok);
            AcceptButton = ok;
            Height = 110;
        }

        public string GroupName
        {
            get { return groupNameTextBox.Text; }
            set { groupNameTextBox.Text = value; }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            if (SerialConfig.ValidateGroupName(GroupName))
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
