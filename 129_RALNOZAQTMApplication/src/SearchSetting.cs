using System;
using System.Windows.Forms;
using RALNOZA.GlobalVariableManager;
using RALNOZA.QsprShared.Config;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// The tree search's settings: what to compare (the workspace's CurrentSearchOptions), case
    /// matching, and the searched text, kept in the global variable QSPR_SEARCH.
    /// </summary>
    public class SearchSetting : InputDialog
    {
        private readonly ComboBox option = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox text = new TextBox();
        private readonly CheckBox matchCase = new CheckBox { Text = "Match case" };

        public SearchSetting() : base("Search Setting")
        {
            foreach (object value in Enum.GetValues(typeof(WorkspaceConfig.SearchOptions)))
                option.Items.Add(value);
            AddField("Search in", option).SelectedItem = QTM.WConfig.CurrentSearchOptions;
            string searchString;
            QTMGlobalVariable.GetGlobalVariable("QSPR_SEARCH", out searchString);
            AddField("Search for", text).Text = searchString;
            AddField(null, matchCase).Checked = QTM.WConfig.SearchCaseMatch;
            AddButtons("OK");
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                QTM.WConfig.CurrentSearchOptions = (WorkspaceConfig.SearchOptions)option.SelectedItem;
                QTM.WConfig.SearchCaseMatch = matchCase.Checked;
                QTMGlobalVariable.SetGlobalVariable("QSPR_SEARCH", text.Text);
            }
            base.OnFormClosing(e);
        }
    }
}
