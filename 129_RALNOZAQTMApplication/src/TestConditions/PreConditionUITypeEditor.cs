using System.Windows.Forms;


namespace RALNOZA.QTMApplication.TestConditions
{
    /// <summary>
    /// Property-grid editor of a test's PreConditionEnabled: edits the test's pre condition in the
    /// pre condition dialog, which replaces the condition on OK.
    /// </summary>
    public class PreConditionUITypeEditor : ConditionUITypeEditor
    {
        protected override object Edit(TestProperties properties)
        {
            PreConditionDialog dialog = new PreConditionDialog();
            dialog.DialogType = PreConditionDialog.PreConditionDialogType.TestPreCondition;
            if (properties.PreCondition != null) dialog.PreConditionMgr = properties.PreCondition;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                properties.PreCondition = dialog.PreConditionMgr;
            }
            return properties.PreConditionEnabled;
        }
    }
}
