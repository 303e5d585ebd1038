/*
 * Shows a small dialog for editing a comma-separated list of loop conditions. The constructor
 * splits the incoming string into list box items. Add inserts new text at the top and skips exact
 * duplicates, and Remove deletes every selected item. Save and Cancel set the changed flag and
 * close the dialog. Callers read ConfiguredLoopConditions afterwards: after Save it rejoins the
 * items, otherwise it returns the original string unchanged.
 */
using System;
using System.Windows.Forms;

namespace RALNOZA.ZaldaLin.Libraries.QsprSchemaLibrary
{
    public partial class QSPRLoopConditionsConfigurator : Form
    {
        #region Fields

        /// <summary>
        /// The same separator is used for both the split on load and the join on read, so the two
        /// stay symmetric.
        /// </summary>
        private string loopConditionsSeperator = ",";
        private bool isLoopConditionsChanged;
        private string currentLoopConditions = string.Empty;

        #endregion

        #region Constructors

        /// <summary>
        /// The string must not be null, because AddToListBox calls Split on it.
        /// </summary>
        public QSPRLoopConditionsConfigurator(string loopConditionsList)
        {
            InitializeComponent();
            currentLoopConditions = loopConditionsList;
            AddToListBox(loopConditionsList);
        }
        #endregion

        #region Properties

        /// <summary>
        /// True after Save: the list was saved from the dialog.
        /// </summary>
        public bool IsLoopConditionsChanged { get { return isLoopConditionsChanged; } }

        /// <summary>
        /// Get Configured Loop Conditions
        /// </summary>
        public string ConfiguredLoopConditions
        {
            get
            {
                if (isLoopConditionsChanged)
                {
                    // Each read after Save joins the current items again. For example, items "B"
                    // and "A" give "B,A", and an empty list gives an empty string.
                    currentLoopConditions = GetCurrentConfigureLoopConditions();
                }
                return currentLoopConditions;
            }
        }

        #endregion

        #region Private Methods

        private void AddToListBox(string loopConditionsList)
        {
            // RemoveEmptyEntries drops blank pieces, so "A,,B," loads as the two items A and B.
            lstLoopConditions.Items.AddRange(loopConditionsList.Split(new string[] { loopConditionsSeperator }, StringSplitOptions.RemoveEmptyEntries));
        }

        private string GetCurrentConfigureLoopConditions()
        {
            string[] loopConditions = new string[lstLoopConditions.Items.Count];
            for (int index = 0; index < lstLoopConditions.Items.Count; index++)
            {
                loopConditions[index] = lstLoopConditions.Items[index].ToString();
            }
            return string.Join(loopConditionsSeperator, loopConditions);
        }

        #endregion

        #region Event Handlers

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Contains does an exact, case-sensitive equality match. Inserting at index 0 puts the
            // newest condition first in the joined result.
            if (!lstLoopConditions.Items.Contains(txtNewLoopCondition.Text))
            {
                lstLoopConditions.Items.Insert(0, txtNewLoopCondition.Text);
            }
            // The box is cleared even when the text was a duplicate. Clearing raises TextChanged,
            // which disables Add again.
            txtNewLoopCondition.Text = String.Empty;
        }

        private void txtNewLoopCondition_TextChanged(object sender, EventArgs e)
        {
            btnAdd.Enabled = txtNewLoopCondition.Text.Length > 0 ? true : false;
        }

        private void lstLoopConditions_SelectedValueChanged(object sender, EventArgs e)
        {
            btnRemove.Enabled = lstLoopConditions.SelectedIndices.Count > 0 ? true : false;
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            lstLoopConditions.BeginUpdate();
            // The selected items are copied into an array first, because removing from Items
            // changes SelectedItems while the loop runs.
            object[] objArray = new object[lstLoopConditions.SelectedItems.Count];
            lstLoopConditions.SelectedItems.CopyTo(objArray, 0);
            for (int i = 0; i < objArray.Length; i++)
            {
                lstLoopConditions.Items.Remove(objArray[i]);
            }
            lstLoopConditions.EndUpdate();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            isLoopConditionsChanged = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            isLoopConditionsChanged = false;
            this.Close();
        }
        #endregion
    }
}
