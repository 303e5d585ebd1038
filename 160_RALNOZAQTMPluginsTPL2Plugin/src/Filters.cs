namespace RALNOZA.QTM.Plugins.TPL2Plugin
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// Lets the user check the filters whose messages are shown.
    /// </summary>
    public class Filters : Form
    {
        private Dictionary<string, FilterObj> filterList;
        private CheckedListBox lbFilters = new CheckedListBox();
        private Button btnOK = new Button();

        public Filters(Dictionary<string, FilterObj> filterList)
        {
            this.filterList = filterList;
            Text = "Filters";
            lbFilters.Dock = DockStyle.Fill;
            foreach (FilterObj filter in filterList.Values)
            {
                lbFilters.Items.Add(filter.FilterName, filter.IsChecked);
            }
            btnOK.Text = "OK";
            btnOK.Dock = DockStyle.Bottom;
            btnOK.Click += new EventHandler(btnOK_Click);
            Controls.Add(lbFilters);
            Controls.Add(btnOK);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lbFilters.Items.Count; i++)
            {
                filterList[(string)lbFilters.Items[i]].IsChecked = lbFilters.GetItemChecked(i);
            }
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Tells the user where the export was written.
    /// </summary>
    public class ExportSuccessDialog : Form
    {
        public ExportSuccessDialog(string fileName)
        {
            Text = "Export";
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Text = "Exported to " + fileName;
            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.Dock = DockStyle.Bottom;
            btnOK.DialogResult = DialogResult.OK;
            Controls.Add(label);
            Controls.Add(btnOK);
        }
    }
}
