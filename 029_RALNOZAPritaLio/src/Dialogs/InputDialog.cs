/*
 * Collects one text value in a WPF window, putting keyboard focus in the text box on load and
 * offering a folder picker that fills the box with a chosen path. IsOkPressed stays false unless
 * the accepting click handler runs before closing, so after the window closes it tells whether the
 * value was confirmed.
 */
using System.Windows.Forms;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RALNOZA.PritaLio.Dialogs
{
    public partial class InputDialog : Window
    {
        bool isOkPressed = false;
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
            IsOkPressed = true;
            this.Close();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(txtFieldValue);
        }

        public bool ShowEditButton
        {
            set
            {
                // Collapsed takes the button out of the layout, rather than leaving an empty gap
                // as Hidden would.
                if (value)
                    buttonEdit.Visibility = Visibility.Visible;
                else
                    buttonEdit.Visibility = Visibility.Collapsed;
            }
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            FolderBrowserDialog theDialog = new FolderBrowserDialog();
            // Only OK copies the path; cancelling the picker leaves the current text unchanged.
            if (theDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtFieldValue.Text = theDialog.SelectedPath;
            }
        }
    }
}
