using System;
using System.Windows.Forms;
using MultiLanguageManger;

namespace RALNOZA.QMSCT
{
    public partial class FormShortcutOptions : Form
    {
        #region Private Data Members
        /// <summary>
        /// Static so the click handlers can set it and ShowBox can read it after the modal loop
        /// ends. ShowBox resets it to Cancel at the start of each call.
        /// </summary>
        private static ShortcutOptionResults results = ShortcutOptionResults.Cancel;
        private static FormShortcutOptions newFormShortcutOptions;
        #endregion

        #region Constructor
        /// <summary>
        /// Initialize the form for ShortcutOptions
        /// </summary>
        public FormShortcutOptions()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// This function shows the windows form for the shortcut options
        /// </summary>
        /// <returns>The option the user selected</returns>
        public static ShortcutOptionResults ShowBox()
        {
            // A new instance is needed on each call because every button handler disposes the
            // previous one.
            results = ShortcutOptionResults.Cancel;
            newFormShortcutOptions = new FormShortcutOptions();

            // Localized texts replace the English designer texts, so the dialog follows the
            // selected language.
            newFormShortcutOptions.buttonCancel.Text = CommonResource.ButtonCancel;
            newFormShortcutOptions.buttonOK.Text = CommonResource.ButtonOK;
            newFormShortcutOptions.buttonEngineeringMode.Text = CommonResource.ButtonEngineeringMode;
            newFormShortcutOptions.Text = CommonResource.FormShortcutOptions;
            newFormShortcutOptions.label1.Text = CommonResource.LabelShortcut;
  
            // Blocks until a button handler disposes the form.
            newFormShortcutOptions.ShowDialog();

            return results;
        }
        #endregion
        
        #region Event Handlers
        /// <summary>
        /// Create shortcut for Engineering Mode
        /// </summary>
        private void buttonEngineeringMode_Click(object sender, EventArgs e)
        {
            results = ShortcutOptionResults.EngineeringMode;
            // Disposing ends ShowDialog, so results must be set before this line.
            newFormShortcutOptions.Dispose();
        }

        /// <summary>
        /// Normal OK
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            results = ShortcutOptionResults.OK;
            newFormShortcutOptions.Dispose();
        }

        /// <summary>
        /// Cancel button pressed
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            results = ShortcutOptionResults.Cancel;
            newFormShortcutOptions.Dispose();
        }
        #endregion
    }
}
