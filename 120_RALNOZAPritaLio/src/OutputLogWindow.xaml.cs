using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace RALNOZA.PritaLio
{
    /// <summary>
    /// Interaction logic for OutputLogWindow.xaml
    /// </summary>
    public partial class OutputLogWindow : Window
    {
        /// <summary>
        /// Stays false until Exit is called, so any other close request only hides the window.
        /// </summary>
        private bool closeWindow = false;

        /// <summary>
        /// The windows's constructor. 
        /// </summary>
        public OutputLogWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles the Closing event of the Window control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance that contains the event data.</param>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            //do not allow the OutputLogWindow to close caused by user closing it,
            //but just hide it away
            if (closeWindow == false)
            {
                // Cancelling keeps the window and its output tabs alive so it can be shown again
                // with its log intact.
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// Close this window.
        /// </summary>
        internal void Exit()
        {
            // The flag must be set before Close, or the Closing handler would cancel it again.
            closeWindow = true;
            this.Close();
        }
    }
}
