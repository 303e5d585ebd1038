using System.ComponentModel;
using System.Windows.Forms;
using RALNOZA.QTMSecurity;

namespace RALNOZA.QTMApplication
{
    /// <summary>Picks the security groups (QGroups) a test is limited to, among all the groups.</summary>
    public class QGroupListForm : InputDialog
    {
        private readonly CheckedListBox groups = new CheckedListBox { Height = 200, CheckOnClick = true };

        public QGroupListForm() : base("Q Groups")
        {
            AddField(null, groups);
            AddButtons("OK");
        }

        /// <summary>The checked groups: set before ShowDialog, read after OK.</summary>
        public BindingList<string> SelectedQGroups { get; set; }

        protected override void OnLoad(System.EventArgs e)
        {
            foreach (string group in QSecurity.GetAllGroups())
                groups.Items.Add(group, SelectedQGroups.Contains(group));
            foreach (string group in SelectedQGroups)
                if (!groups.Items.Contains(group))
                    groups.Items.Add(group, true);
            base.OnLoad(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                SelectedQGroups.Clear();
                foreach (object group in groups.CheckedItems)
                    SelectedQGroups.Add((string)group);
            }
            base.OnFormClosing(e);
        }
    }
}
