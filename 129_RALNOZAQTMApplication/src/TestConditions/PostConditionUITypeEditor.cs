using System.Windows.Forms;


namespace RALNOZA.QTMApplication.TestConditions
{
    /// <summary>
    /// Property-grid editor of a test's PostConditionAction: edits the test's post condition in the
    /// post condition dialog, which replaces the condition on OK.
    /// </summary>
    public class PostConditionUITypeEditor : ConditionUITypeEditor
    {
        protected override object Edit(TestProperties properties)
        {
            PostConditionDialog dialog = new PostConditionDialog();
            if (properties.PostCondition != null) dialog.PostConditionMgr = properties.PostCondition;
            dialog.Parameters = properties.Parameters;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                properties.PostCondition = dialog.PostConditionMgr;
            }
            return properties.PostConditionAction;
        }
    }
}
