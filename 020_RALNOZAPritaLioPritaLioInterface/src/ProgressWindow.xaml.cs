/*
 * Code-behind for the shared progress dialog. It exposes the title text, progress bar and cancel
 * button to PritaLioGlobalInformation, and runs the cancel callback while disabling the button. It
 * also resizes with the run-details expander and rebinds that expander to the latest output entry
 * whenever the window loads or becomes visible.
 */
using System.Windows;
using System.Windows.Input;
using System;
using System.Linq;
namespace RALNOZA.PritaLio.PritaLioInterface
{
    /// <summary>
    /// Interaction logic for ProgressWindow.xaml
    /// </summary>
    public partial class ProgressWindow : Window
    {
        bool hideRunDetails;

        public ProgressWindow()
        {
            InitializeComponent();
            // Owned by the main window, so it stays above it.
            this.Owner = Constants.MainWindow;
        }

        public Action CancelAction { get; set; }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            if (CancelAction != null)
            {
                // Disabling the button before calling CancelAction stops a second click from
                // running it again while it works.
                CancelTextBlock.Text = "Cancelling Please wait ...";
                CancelButton.IsEnabled = false;
                CancelAction(); 
            }
        }

        public string ProgressText
        {
            set
            {
                ProgressTitle.Text = value;
            }
            get
            {
                return ProgressTitle.Text;
            }
        }

        public System.Windows.Controls.ProgressBar ReportProgressBar
        {
            get
            {
                return ProgressBar1;
            }
        }

        public bool IsCancelEnabled
        {
            get { return CancelButton.IsEnabled; }
            set { CancelButton.IsEnabled = value; }
        }

        public void HideWindow()
        {
            this.Hide();
        }

        public void HideRunDetails()
        {
            this.hideRunDetails = true;
        }

        private void RunDetailsExpander_Collapsed(object sender, RoutedEventArgs e)
        {
            this.Height = 100;
            this.Width = 300;

            // e is null when the visibility handler calls this method directly to shrink the
            // window.
            if (e != null)
                e.Handled = true;
        }

        private void RunDetailsExpander_Expanded(object sender, RoutedEventArgs e)
        {
            this.Height = 400;
            this.Width = 600;
            e.Handled = true;
        }

        private void UpdateDetailsBinding()
        {
            // Clearing the context first forces the bindings to refresh even when Last() returns
            // the same entry as before.
            RunDetailsExpander.DataContext = null;

            RunDetailsExpander.DataContext = OutputLogger.OutputCollection.Last();
        }

        private void ProgressWindow_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateDetailsBinding();
        }

        private void ProgressWindowVisibility_Changed(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.Visibility == Visibility.Visible)
            {
                UpdateDetailsBinding();
                // The flag holds for one showing only; clearing it here means the next show brings
                // the expander back.
                if (hideRunDetails)
                {
                    RunDetailsExpander_Collapsed(null, null);

                    RunDetailsExpander.Visibility = Visibility.Collapsed;

                    hideRunDetails = false;
                }
                else
                {
                    RunDetailsExpander.Visibility = Visibility.Visible;
                }
            }
        }

        private void ProgressWindow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held, so other buttons are ignored.
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }
    }
}
