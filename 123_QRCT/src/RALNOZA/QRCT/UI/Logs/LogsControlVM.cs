/*
 * Holds the rows of the log view and the state of the controls around it. AddLogItem queues each
 * new item to the UI dispatcher, wraps it in a LogItemVM, appends it and drops the oldest row once
 * the list passes 5000. The default collection view over Logs uses Filter to hide rows whose
 * category flag is off, and each category flag setter refreshes that view. Commands clear the
 * list, save it to a file or copy it to the clipboard; their can-execute checks all require a
 * non-empty list. The status polling flag is read from and written to the application settings.
 */
using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.UI.Mvvm;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace RALNOZA.QRCT.UI.Logs
{
    public class LogsControlVM : ViewModelBase
    {
        /// <summary>
        /// Row limit. Each add past it removes one row from the front, so the list settles at 5000.
        /// </summary>
        private const int UI_MAX_MESSAGES_COUNT = 5000;

        private RelayCommand clearLogs;

        private RelayCommand saveLogs;

        private RelayCommand copyToClipboard;

        private readonly ObservableCollection<LogItemVM> logs = new ObservableCollection<LogItemVM>();

        private bool isTimeStampVisible = true;
        private bool isInfoLogsVisible = true;
        private bool isWarningLogsVisible = true;
        private bool isDebugLogsVisible = true;
        private bool isErrorLogsVisible = true;

        /// <summary>
        /// WPF's default view of the logs collection; its Filter is assigned once in the
        /// constructor.
        /// </summary>
        ICollectionView view;

        public LogsControlVM()
        {
            // Listens for settings changes so IsStatusPollingChecked can raise its own
            // notification when StatusPollingEnabled changes elsewhere.
            RALNOZA.QRCT.ModuleLib.Constants.ConfigFactory.ConfigManager.Config.AppSettings.PropertyChanged += AppSettings_PropertyChanged;
            view = CollectionViewSource.GetDefaultView(this.Logs);
            view.Filter = Filter;
        }

        public ICollectionView CollectionViewLogs
        {
            get
            {
                return view;
            }
        }
        public ObservableCollection<LogItemVM> Logs
        {
            get { return logs; }
        }

        /// <summary>
        /// Unlike the category flags, this one takes no part in Filter, so its setter does not
        /// refresh the view.
        /// </summary>
        public bool IsTimeStampVisible
        {
            get
            {
                return this.isTimeStampVisible;
            }
            set
            {
                this.isTimeStampVisible = value;
                this.OnPropertyChanged("IsTimeStampVisible");
            }
        }

        /// <summary>
        /// Refresh re-runs Filter over every row so the changed flag takes effect at once; the
        /// other three category setters do the same.
        /// </summary>
        public bool IsInfoLogsVisible
        {
            get
            {
                return this.isInfoLogsVisible;
            }
            set
            {
                this.isInfoLogsVisible = value;
                this.OnPropertyChanged("IsInfoLogsVisible");
                this.CollectionViewLogs.Refresh();
            }
        }

        public bool IsWarningLogsVisible
        {
            get
            {
                return this.isWarningLogsVisible;
            }
            set
            {
                this.isWarningLogsVisible = value;
                this.OnPropertyChanged("IsWarningLogsVisible");
                this.CollectionViewLogs.Refresh();
            }
        }

        public bool IsDebugLogsVisible
        {
            get
            {
                return this.isDebugLogsVisible;
            }
            set
            {
                this.isDebugLogsVisible = value;
                this.OnPropertyChanged("IsDebugLogsVisible");
                this.CollectionViewLogs.Refresh();
            }
        }

        public bool IsErrorLogsVisible
        {
            get
            {
                return this.isErrorLogsVisible;
            }
            set
            {
                this.isErrorLogsVisible = value;
                this.OnPropertyChanged("IsErrorLogsVisible");
                this.CollectionViewLogs.Refresh();
            }
        }

        /// <summary>
        /// Has no backing field: reads and writes go straight to AppSettings, and the change
        /// notification arrives through AppSettings_PropertyChanged.
        /// </summary>
        public bool IsStatusPollingChecked
        {
            get { return RALNOZA.QRCT.ModuleLib.Constants.ConfigFactory.ConfigManager.Config.AppSettings.StatusPollingEnabled ; }
            set { RALNOZA.QRCT.ModuleLib.Constants.ConfigFactory.ConfigManager.Config.AppSettings.StatusPollingEnabled = value ; }
        }

        /// <summary>
        /// Each command is created on first read and kept. Clear, save and copy share the same
        /// can-execute test, IsLogsNotEmpty.
        /// </summary>
        public ICommand ClearLogs
        {
            get { return clearLogs ?? (clearLogs = new RelayCommand(parameter => OnClearLogs(), parameter => CanClearLogs())); }
        }

        public ICommand SaveLogs
        {
            get { return saveLogs ?? (saveLogs = new RelayCommand(parameter => OnSaveLogs(), parameter => CanSaveLogs())); }
        }

        public ICommand CopyToClipboard
        {
            get { return copyToClipboard ?? (copyToClipboard = new RelayCommand(parameter => OnCopyToClipboard(), parameter => CanCopyToClipboard())); }
        }

        /// <summary>
        /// The add is queued to the application dispatcher at Input priority rather than run in
        /// place. This lets the bound ObservableCollection change on the UI thread even when the
        /// logger raises from another thread. BeginInvoke returns at once, so the row appears
        /// later.
        /// </summary>
        public void AddLogItem(LogItem newLogItem)
        {
            Application.Current.Dispatcher.BeginInvoke(
                new Action(() =>
            {
                LogItemVM logItemVM = new LogItemVM(newLogItem);
                this.Logs.Add(logItemVM);
                // Checked after adding, so one row is removed per call. With 5000 rows, the next
                // add makes 5001 and removing index 0 brings it back to 5000.
                if (logs.Count > UI_MAX_MESSAGES_COUNT)
                    this.Logs.RemoveAt(0);
            }),
                System.Windows.Threading.DispatcherPriority.Input);
        }

        private void OnClearLogs()
        {
            // Clearing the source also empties the view, after which the three commands report
            // they cannot execute.
            logs.Clear();
        }

        private bool CanClearLogs()
        {
            return IsLogsNotEmpty();
        }

        private bool CanSaveLogs()
        {
            return IsLogsNotEmpty();
        }

        private void OnSaveLogs()
        {
            // The text is built before the dialog opens, so rows added while the dialog is showing
            // are not saved.
            string tempLogsTxt = GetLogsAsString();

            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.Title = "Save Logs";
            // The same plain text is written whether the .txt or the .csv filter is chosen.
            dlg.Filter = "txt(*.txt)|*.txt|csv(*.csv)|*.csv";
            dlg.AddExtension = true;

            if (dlg.ShowDialog() == true)
            {
                System.IO.File.WriteAllText(dlg.FileName, tempLogsTxt);
            }
        }

        private bool CanCopyToClipboard()
        {
            return IsLogsNotEmpty();
        }

        private void OnCopyToClipboard()
        {
            string tempLogsTxt = GetLogsAsString();
            // Clipboard access can throw, for example when another process holds the clipboard.
            // The failure is logged as an error instead of propagating to the command.
            try
            {
                Clipboard.SetDataObject(tempLogsTxt);
            }
            catch (Exception exp)
            {
                RALNOZA.QRCT.ModuleLib.Logs.LoggerFactory.Logger.LogMessage(string.Format("{0} : {1}", "Could not copy to clipboard", exp.Message), RALNOZA.QRCT.ModuleLib.Logs.LogCategory.Error);
            }            
        }

        void AppSettings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Forwards only this one setting, under this class's property name.
            if (e.PropertyName == "StatusPollingEnabled")
                OnPropertyChanged("IsStatusPollingChecked");
        }

        /// <summary>
        /// Reads logs rather than the filtered view, so hidden categories are included. Each line
        /// is "time : category : message" and uses the full message from the LogItem, not the
        /// 256-character display text.
        /// </summary>
        private string GetLogsAsString()
        {
            UIBusyState.SetBusy();

            System.Text.StringBuilder logsAsString = new System.Text.StringBuilder();
            foreach (LogItemVM logItemVM in logs)
                logsAsString.AppendLine(string.Format("{0} : {1} : {2}", logItemVM.TimeStamp, logItemVM.LogCategory, logItemVM.Log.Message));
            return logsAsString.ToString();
        }

        private bool IsLogsNotEmpty()
        {
            return ((logs.Count == 0) ? false : true);
        }

        /// <summary>
        /// A row shows only when its category is Info, Warning, Error or Debug and that category's
        /// flag is set, so any other category is hidden. The cast assumes every item in the view is
        /// a LogItemVM.
        /// </summary>
        bool Filter(object obj)
        {
            return ((obj as LogItemVM).LogCategory == LogCategory.Info && this.IsInfoLogsVisible)
                        ||
                   ((obj as LogItemVM).LogCategory == LogCategory.Warning && this.IsWarningLogsVisible)
                        ||
                   ((obj as LogItemVM).LogCategory == LogCategory.Error && this.IsErrorLogsVisible)
                        ||
                   ((obj as LogItemVM).LogCategory == LogCategory.Debug && this.IsDebugLogsVisible);
        }
    }
}
