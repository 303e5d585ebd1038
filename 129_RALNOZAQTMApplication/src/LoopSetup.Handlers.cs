using System;
using System.Windows.Forms;
using RALNOZA.GlobalVariableManager;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Handlers InitializeComponent (LoopSetup.2.cs) attaches to the loop dialog's global-variable,
    /// file-list and warning options: a "from GV" box enables its variable picker; a list read from a
    /// file enables the file's controls in place of the typed list.
    /// </summary>
    public partial class LoopSetup
    {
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
    }
}
