/*
 * Collects a single text value from the user in a WPF window. The confirming click handler sets
 * IsOkPressed and then closes the window; the other click handler only closes it, leaving the flag
 * false, so callers read the flag after the window has closed. When the window loads, keyboard
 * focus goes to the text box. A separate handler can fill the text box with a folder chosen
 * through the WinForms folder browser.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Forms;

namespace RALNOZA.PritaLio.Dialogs
{
    /// <summary>
    /// Interaction logic for InputDialog.xaml
    /// </summary>
    public partial class InputDialog : Window
    {
        /// <summary>
        /// Starts false, so any close that doesn't go through Button_Click counts as not confirmed.
        /// </summary>
        private bool isOkPressed = false;

        public bool IsOkPressed
        {
            get { return isOkPressed; }
            set { isOkPressed = value; }
        }

        public InputDialog()
        {
            InitializeComponent();
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The flag is set before Close so it is already true when code waiting on the window
            // reads it.
            IsOkPressed = true;
            this.Close();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The user can type straight away without clicking the field first.
            Keyboard.Focus(this.txtFieldValue);
        }

        public bool ShowEditButton
        {
            set
            {
                // Collapsed rather than Hidden, so the hidden button takes up no layout space.
                if (value == true)
                    buttonEdit.Visibility = System.Windows.Visibility.Visible;
                else
                    buttonEdit.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            // The text box is only replaced when a folder is confirmed; cancelling keeps the text
            // it already had.
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.txtFieldValue.Text = dlg.SelectedPath;
            }
        }
    }
}
