/*
 * Property-grid editor that opens the modal LoopSetup form for the test selected in the tree,
 * found through the RootTest in the tree root node's Tag and GlobalStatus.CurrentNodeIndex. A
 * folder test is edited directly, while any other test is wrapped in a temporary folder so the
 * form always works on a FolderTest. The editor returns a text label rather than the edited
 * object.
 */
using System;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using RALNOZA.QTMInterface;
using System.Xml.Serialization;
using System.ComponentModel;
using RALNOZA.QTMApplication.TestConditions;

namespace RALNOZA.QTMApplication
{
    class LoopSetupUITypeEditor : UITypeEditor
    {
        public LoopSetupUITypeEditor() 
        {
        }

        // Indicates whether the UITypeEditor provides a form-based (modal) dialog, 
        //   drop down dialog, or no UI outside of the property grid. 
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)  
        {
            return UITypeEditorEditStyle.Modal;
        }

        // Displays the UI for value selection. 
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) 
        {
            // When the provider offers no editor service, the edit is abandoned and null is
            // returned.
            IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (edSvc == null)
                return null;
            RootTest rt = (RootTest)TTDUltraTreeView.TTDUltraRootNode.Tag;
            BaseTest customized = rt.FindTest(GlobalStatus.CurrentNodeIndex);
            // A non-zero retry count needs the user's consent before the loop setup replaces it.
            if (customized.Properties.RetryCount != 0)
            {
                if (AppMessageDialog.Show("Retry count is set for this test. Opening Loop Setup will reset the retry count," +
                    " but it will be available as Loop setup. \n  Do You want to continue? ", "Loop Setup", MessageBoxButtons.YesNo, DialogResult.Yes, MessageDialogType.Warning) == DialogResult.No)
                {
                    // Declining leaves the test untouched and returns the label without opening
                    // the form.
                    return "Loop Setup";
                }
            }

            FolderTest loop;
            bool isTempLoop = false;
            if (customized is FolderTest)
            {
                loop = (FolderTest)customized;
            }
            else
            {
                // The wrapper holds the test and starts with its current scenarios.
                isTempLoop = true;
                loop = new FolderTest("TempFolder");
                loop.AddDummyTest(customized);
                loop.Properties.Scenarios = customized.Properties.Scenarios;
                // The retry count is zeroed here, before the dialog opens, so it stays zero even
                // if the dialog is cancelled.
                customized.Properties.RetryCount = 0;
            }
            LoopSetup loopSetupForm = new LoopSetup();
            loopSetupForm.LoopFolder = loop;
            if (loopSetupForm.ShowDialog() == DialogResult.OK)
            {
                if (isTempLoop)
                {
                    // Only a temporary wrapper needs its scenarios written back, since a real
                    // folder was edited in place.
                    customized.Properties.Scenarios = loop.Properties.Scenarios;
                }
            }
            // The returned label depends only on whether the loop folder ends up with scenarios.
            if (loop.Properties.Scenarios != null)
            { 
                return "Loop Setup";
            }
            else
            {
                return "No loop setup";
            }
        }
    }
}
