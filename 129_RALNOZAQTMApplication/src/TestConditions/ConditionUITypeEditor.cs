using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;


namespace RALNOZA.QTMApplication.TestConditions
{
    /// <summary>
    /// Property-grid editor of one of a test's conditions (pre or post): Edit shows the condition's
    /// dialog on the test's properties, which takes the condition on OK, and returns the row's new text.
    /// </summary>
    public abstract class ConditionUITypeEditor : UITypeEditor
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
            return Edit(properties);
        }

        protected abstract object Edit(TestProperties properties);
    }
}
