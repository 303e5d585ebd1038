using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using RALNOZA.QTMSecurity;


namespace RALNOZA.QTMApplication.Tests.Base
{
    public class OpenQGroupListEditor : UITypeEditor
    {
        public OpenQGroupListEditor() : base() { }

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
            if (editorServiceInstance == null)
            {
                //If we couldn't retrieve our Editor Service then return null.
                return null;
            }

            // The form is seeded with the current group names as strings.
            QGroupListForm QGroupList = new QGroupListForm();

            // value must be a non-null QGroupsCollection; the cast and the foreach below rely on
            // it.
            QGroupsCollection qGroupCollection = (QGroupsCollection)value;

            QGroupList.SelectedQGroups = new System.ComponentModel.BindingList<string>();

            foreach(Object qGroup in qGroupCollection)
            {
                QGroupList.SelectedQGroups.Add(qGroup.ToString());
            }

            // On OK, the same collection instance is cleared, refilled and returned, so other
            // holders of that reference see the change.
            if (QGroupList.ShowDialog() == DialogResult.OK)
            {
                 qGroupCollection.Clear();

                 foreach (String selectedQGroup in QGroupList.SelectedQGroups)
                     qGroupCollection.Add(selectedQGroup.ToString());

                //If the dialog executed successfully return the groups the
                //user selected to the visual studio editing client.
                return qGroupCollection;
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
