using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;


namespace RALNOZA.QTMApplication.TestConditions
{
    /// <summary>
    /// Property-grid editor of a test's PostConditionAction: edits the test's post condition in the
    /// post condition dialog, which replaces the condition on OK.
    /// </summary>
    public class PostConditionUITypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            TestProperties properties = context.Instance as TestProperties;
            if (properties == null || provider.GetService(typeof(IWindowsFormsEditorService)) == null)
            {
                return value;
            }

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
