using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.IO;
using System.ComponentModel;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Property editor that picks a folder through FolderBrowserDialog.
    /// </summary>
    public class OpenDirectoryUITypeEditor : UITypeEditor
    {
        public OpenDirectoryUITypeEditor() : base() { }

        /// <summary>
        /// Gets the editor style used by the <see cref="EditValue"/> method.
        /// </summary>
        /// <param name="context">
        /// An <see cref="ITypeDescriptorContext"/> that can be used to 
        /// gain additional context information.
        /// </param>
        /// <returns>A <see cref="UITypeEditorEditStyle"/> value that 
        /// indicates the style of editor used by the 
        /// <see cref="EditValue"/> method.</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal, so the grid shows an ellipsis button that opens a dialog.
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Edits the specified object's value using the editor style indicated by the
        /// <see cref="GetEditStyle"/> method.
        /// </summary>
        /// <param name="context">
        /// An <see cref="ITypeDescriptorContext"/> that can be used to 
        /// gain additional context information.
        /// </param>
        /// <param name="provider">A service provider object through which editing
        /// services may be obtained.</param>
        /// <param name="value">The object to edit.</param>
        /// <returns>The new value of the object.If the value of the object hasn't
        /// changed, this should return the same object it was passed.</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            //IWindowsFormsEditorService is used to show a user interface
            //in a Modal or Drop Down fashion.

            IWindowsFormsEditorService editorServiceInstance =
                (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            // Without the editor service this returns null, not the original value.
            if (editorServiceInstance == null)
            {
                //If we couldn't retrieve our Editor Service then return null.
                return null;
            }

            // NOTE: Microsoft has supplied a nice user interface component specifically
            // for this purpose.
            
            FolderBrowserDialog fileDialogInstance = new FolderBrowserDialog();
            // The dialog is preselected only when value is a string naming an existing directory.
            // Otherwise the dialog's default start folder is used.
            if (value != null && value is string)
            {
                string valueAsString = value.ToString();
                if (Directory.Exists(valueAsString))
                    fileDialogInstance.SelectedPath = valueAsString;
                
            }
            
            // On cancel, base.EditValue returns value unchanged, so the property keeps its old
            // value.
            if (fileDialogInstance.ShowDialog() == DialogResult.OK)
            {
                //If the dialog executed successfully return the folder the
                //user selected to the visual studio editing client.
                return fileDialogInstance.SelectedPath;
            }
            else
            {
                //If the user canceled out of the dialog then just return
                //the object we were given. This allows us to achieve a do nothing,
                //same as before scenario.
                return base.EditValue(context, provider, value);
            }
        }
    }
}
