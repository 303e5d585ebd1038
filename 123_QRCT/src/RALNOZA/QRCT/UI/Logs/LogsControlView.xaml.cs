/*
 * Log view control. Once loaded, it takes the main window's LogsProcessor view model as its data
 * context and scrolls the grid to the last row whenever the log list changes.
 */
using RALNOZA.WPF.Controls.CustomControls;
using System;
using System.Collections.Specialized;
using System.Windows;

namespace RALNOZA.QRCT.UI.Logs
{
    /// <summary>
    /// Interaction logic for LogsControlView.xaml
    /// </summary>
    public partial class LogsControlView : QUserControl
    {
        public LogsControlView()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(LogsControlView_Loaded);
        }

        void LogsControlView_Loaded(object sender, RoutedEventArgs e)
        {
            // The data context is set on Loaded, when Application.Current.MainWindow is read as a
            // MainWindow to reach its LogsProcessor.
            LogsControlView logsControlView = (sender as LogsControlView);
            LogsProcessor logsProcessor = (Application.Current.MainWindow as MainWindow).LogsProcessor;
            logsControlView.DataContext = logsProcessor.LogsControlVM;
            logsProcessor.LogsControlVM.Logs.CollectionChanged += ItemsCollectionChanged;
        }

        private void ItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Skips an empty grid, which happens after a clear, so the last-item index below is
            // never -1.
            if (gridLogs.Items.Count == 0)
                return;

            // Queued rather than run in place, so the scroll happens after the current collection
            // change has finished.
            Application.Current.Dispatcher.BeginInvoke((Action)(() =>
            {
                gridLogs.ScrollIntoView(gridLogs.Items[gridLogs.Items.Count - 1]);
            }));
        }
    }
}
