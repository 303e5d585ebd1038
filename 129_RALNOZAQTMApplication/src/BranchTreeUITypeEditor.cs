/*
 * Lets a property grid edit a string through a modal branch-tree dialog and returns the chosen
 * node as its name and index joined by a semicolon. Returning Modal makes the grid offer an
 * ellipsis button that calls EditValue. EditValue needs the editor service and a RootTest in the
 * Tag of the tree's static root node.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using RALNOZA.QTMApplication.Registry;
using Infragistics.Win.UltraWinTree;


namespace RALNOZA.QTMApplication
{
    public class BranchTreeUITypeEditor : UITypeEditor
    {
        public BranchTreeUITypeEditor()
            : base()
        {
        }

        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }


        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService wfes =
                (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            if (wfes == null)
            {
                return null;
            }

            BranchTreeDialog dialog = new BranchTreeDialog();
            // A Tag that is not a RootTest makes this cast throw InvalidCastException.
            dialog.Root = (RootTest)((Infragistics.Shared.SubObjectBase)TTDUltraTreeView.TTDUltraRootNode).Tag;

            if ((value != null) && (value is String))
                dialog.SelectedNodeName = value.ToString();

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Example: a node named Setup at index 3 yields "Setup;3".
                return dialog.SelectedNodeName + ";" + dialog.SelectedNodeIndex;
            }
            else
            {
                // On cancel the base editor hands back the incoming value, so the property keeps
                // what it had.
                return base.EditValue(context, provider, value);
            }
        }
    }
}
