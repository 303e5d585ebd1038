using System;
using System.Windows.Forms;

namespace RALNOZA.GlobalVariableManager
{
    /// <summary>
    /// Picks a global variable by name: lists the names QTMGlobalVariable holds, with their values;
    /// a name may also be typed. OK returns the name in CurrentSelection.
    /// </summary>
    public class QTMGlobalVariablesDialog : Form
    {
        private readonly ListView list = new ListView();
        private readonly TextBox nameBox = new TextBox();

        public QTMGlobalVariablesDialog()
        {
            Text = "Global Variables";
            Width = 420;
            Height = 360;
            list.View = View.Details;
            list.FullRowSelect = true;
            list.Dock = DockStyle.Fill;
            list.Columns.Add("Name", 200);
            list.Columns.Add("Value", 180);
            list.SelectedIndexChanged += delegate { if (list.SelectedItems.Count > 0) nameBox.Text = list.SelectedItems[0].Text; };
            list.DoubleClick += delegate { DialogResult = DialogResult.OK; };
            nameBox.Dock = DockStyle.Top;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(list);
            Controls.Add(nameBox);
            Controls.Add(ok);
            AcceptButton = ok;
            foreach (string name in QTMGlobalVariable.SortedGVNames)
            {
                string value;
                QTMGlobalVariable.GetGlobalVariable(name, out value);
                list.Items.Add(new ListViewItem(new string[] { name, value }));
            }
        }

        /// <summary>The object the chosen variable is for (a parameter's name); shown in the title.</summary>
        public string AssociatedObjectName
        {
            get { return associatedObjectName; }
            set { associatedObjectName = value; Text = "Global Variables - " + value; }
        }
        private string associatedObjectName = "";

        public string CurrentSelection
        {
            get { return nameBox.Text; }
            set { nameBox.Text = value; }
        }
    }
}
