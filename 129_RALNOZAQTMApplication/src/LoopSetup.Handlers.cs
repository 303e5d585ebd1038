using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using RALNOZA.QTMApplication.Scenarios;
using RALNOZA.GlobalVariableManager;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Handlers InitializeComponent (LoopSetup.InitializeComponent.cs) attaches to the loop dialog's global-variable,
    /// file-list, break-condition, all-tests and warning options: a "from GV" box enables its variable
    /// picker; a list read from a file enables the file's controls in place of the typed list.
    /// </summary>
    public partial class LoopSetup
    {
        /// <summary>p_Exited runs on the tutorial process's thread and is sent to the dialog's.</summary>
        private delegate void ExitTutorialDelegate(object sender, EventArgs e);

        private void chkLoopCountFromGV_CheckedChanged(object sender, EventArgs e)
        {
            btnSelectCountGV.Enabled = chkLoopCountFromGV.Enabled && chkLoopCountFromGV.Checked;
        }

        private void chkLoopTimeFromGV_CheckedChanged(object sender, EventArgs e)
        {
            btnSelectTimeGV.Enabled = chkLoopTimeFromGV.Enabled && chkLoopTimeFromGV.Checked;
        }

        /// <summary>With the count from a global variable, the count box holds the variable's name.</summary>
        private void btnSelectCountGV_Click(object sender, EventArgs e)
        {
            QTMGlobalVariablesDialog dialog = new QTMGlobalVariablesDialog();
            dialog.CurrentSelection = cmbLoopCount.Text.Trim();
            if (dialog.ShowDialog() == DialogResult.OK)
                cmbLoopCount.Text = dialog.CurrentSelection;
        }

        private void chkListFromFile_CheckedChanged(object sender, EventArgs e)
        {
            bool fromFile = chkListFromFile.Enabled && chkListFromFile.Checked;
            txtFilename.Enabled = fromFile;
            cmbFileColumnName.Enabled = fromFile;
            chkFileNameFromGV.Enabled = fromFile;
            radioFileType.Enabled = fromFile;
            btnLoadFile.Enabled = fromFile && !chkFileNameFromGV.Checked;
            textList.Enabled = chkListFromFile.Enabled && !chkListFromFile.Checked;
        }

        /// <summary>With the file name from a global variable, the file box holds the variable's name, so no file is browsed for.</summary>
        private void chkFileNameFromGV_CheckedChanged(object sender, EventArgs e)
        {
            btnLoadFile.Enabled = chkListFromFile.Checked && !chkFileNameFromGV.Checked;
        }

        private void chkBoxSuppressWarnings_CheckedChanged(object sender, EventArgs e)
        {
            if (loopScenario != null)
                loopScenario.SuppressWarnings = chkBoxSuppressWarnings.Checked;
        }

        /// <summary>With the time from a global variable, the time box holds the variable's name.</summary>
        private void btnSelectTimeGV_Click(object sender, EventArgs e)
        {
            QTMGlobalVariablesDialog dialog = new QTMGlobalVariablesDialog();
            dialog.CurrentSelection = timeTxt.Text.Trim();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                timeTxt.Text = dialog.CurrentSelection;
                userEdited = true;
            }
        }

        private void chkIgnoreIntermediateResults_CheckedChanged(object sender, EventArgs e)
        {
            userEdited = true;
        }

        /// <summary>
        /// Lists the column names of the loop file: its first line split by the chosen delimiter (as
        /// GetLoopValuesFromFile reads it). A file name from a global variable is resolved first.
        /// </summary>
        private void cmbFileColumnName_DropDown(object sender, EventArgs e)
        {
            string fileName = txtFilename.Text.Trim();
            string gvValue;
            if (chkFileNameFromGV.Checked && GlobalVariableManager.QTMGlobalVariable.GetGlobalVariable(fileName, out gvValue))
                fileName = gvValue;
            string text = cmbFileColumnName.Text;
            cmbFileColumnName.Items.Clear();
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return;
            ArrayList rows = GetRowsFromFile(fileName);
            if (rows.Count > 0)
            {
                char delimiter = Convert.ToString(radioFileType.Value) == "Tab" ? '\t' : ',';
                foreach (string name in ((string)rows[0]).Split(delimiter))
                    cmbFileColumnName.Items.Add(name.Trim());
            }
            cmbFileColumnName.Text = text;
        }

        private void cmbFileColumnName_SelectedIndexChanged(object sender, EventArgs e)
        {
            userEdited = true;
        }

        private void cmbFileColumnName_TextChanged(object sender, EventArgs e)
        {
            userEdited = true;
        }

        private void btnLoadFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog fDialog = new OpenFileDialog();
            fDialog.RestoreDirectory = true;
            if (fDialog.ShowDialog() == DialogResult.OK)
            {
                txtFilename.Text = fDialog.FileName;
                cmbFileColumnName_DropDown(this, EventArgs.Empty);
                userEdited = true;
            }
        }

        /// <summary>With the file name from a global variable, clicking the box picks the variable.</summary>
        private void txtFilename_MouseDown(object sender, MouseEventArgs e)
        {
            if (!chkFileNameFromGV.Checked || !txtFilename.Enabled)
                return;
            QTMGlobalVariablesDialog dialog = new QTMGlobalVariablesDialog();
            dialog.CurrentSelection = txtFilename.Text.Trim();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txtFilename.Text = dialog.CurrentSelection;
                userEdited = true;
            }
        }

        /// <summary>Another delimiter gives other columns: the list is read again.</summary>
        private void radioFileType_ValueChanged(object sender, EventArgs e)
        {
            userEdited = true;
            cmbFileColumnName_DropDown(this, EventArgs.Empty);
        }

        /// <summary>Edits the condition that ends the loop scenario.</summary>
        private void btnBreakCondition_Click(object sender, EventArgs e)
        {
            ScenarioConditionDialog dialog = new ScenarioConditionDialog();
            dialog.LoopFolder = loopFolder;
            if (loopScenario.Condition != null)
                dialog.ScenarioConditionMgr = loopScenario.Condition;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                loopScenario.Condition = dialog.ScenarioConditionMgr;
                modified = true;
            }
        }

        private void btnApplyAllTests_Click(object sender, EventArgs e)
        {
            ApplyForAllTests();
        }

        /// <summary>
        /// The selected loop column changes the parameter's values in every test that has it:
        /// the loop is tied to no single test any more.
        /// </summary>
        private void ApplyForAllTests()
        {
            if (currLoopCond == null || currLoopCond.TestName == ALL_TESTS || string.IsNullOrEmpty(currLoopCond.ParamName))
                return;
            currLoopCond.TestName = ALL_TESTS;
            currLoopCond.TestIndex = null;
            treeParam.SelectedNodes.Clear();
            treeTest.SelectedNodes.Clear();
            labelAllTests.Text = string.Format("Param values for All tests with parameter {0} will be changed.", currLoopCond.ParamName);
            labelAllTests.Visible = true;
            btnApplyAllTests.Enabled = false;
            contextMenu.Tools["Change For All Tests"].SharedProps.Enabled = false;
            modified = true;
            LoopChanged = true;
        }

        /// <summary>Edits the global variables; the tree's GV list is read again.</summary>
        private void ultraButtonEditGV_Click(object sender, EventArgs e)
        {
            QTMGlobalVariablesDialog dialog = new QTMGlobalVariablesDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
                LoadGV();
        }

        /// <summary>Unsaved edits of the loop condition are confirmed before the dialog closes.</summary>
        private bool IsOKToCloseDialog()
        {
            if (!userEdited && !modified)
                return true;
            return AppMessageDialog.Show("The loop setup has unsaved changes. Do you want to close it?", "QSPR - Loop Setup",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, DialogResult.No, MessageDialogType.UIWarning) == DialogResult.Yes;
        }

        /// <summary>Closing by the window's box asks like Cancel does; OK and Cancel have asked already.</summary>
        private void LoopSetup_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && !okPressed && !cancelPressed && !IsOKToCloseDialog())
                e.Cancel = true;
        }
    }
}
