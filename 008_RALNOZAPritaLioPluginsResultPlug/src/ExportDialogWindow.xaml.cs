/*
 * Lets the user pick one of the loaded IResultExport plugins and a target file, then runs that
 * plugin over a DataTable on a background worker. ExportDialogWindow handles file selection and
 * closing. ExportDialogModel holds the table, the plugin list and the chosen plugin, and it runs
 * the export. The chosen file path is stored on the selected plugin object and not on the model.
 * The model reads it back from there before it starts.
 */
using RALNOZA.PritaLio.PritaLioInterface;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows;
using Microsoft.Win32;

namespace RALNOZA.PritaLio.Plugins.ResultPlugins
{
    public class ExportDialogModel : INotifyPropertyChanged
    {
        DataTable gridTable;
        public DataTable GridTable
        {
            get { return gridTable; }
            set { gridTable = value; }
        }
        /// <summary>
        /// The getter creates an empty list on first read, so bindings and callers never receive
        /// null, even before a caller assigns the plugins.
        /// </summary>
        IEnumerable<IResultExport> exportTypeValues;
        public IEnumerable<IResultExport> ExportTypeValues
        {
            get
            {
                if (exportTypeValues == null)
                    exportTypeValues = new List<IResultExport>();
                return exportTypeValues;
            }
            set
            {
                if (exportTypeValues == value)
                    return;
                exportTypeValues = value;
                OnPropertyChanged("ExportTypeValues");
            }
        }

        IResultExport selectedExportType;
        public IResultExport SelectedExportType
        {
            get { return selectedExportType; }
            set
            {
                if (selectedExportType == value)
                    return;
                selectedExportType = value;
                OnPropertyChanged("SelectedExportType");
            }
        }
        #region INotifyPropertyChanged Event
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
                PropertyChanged(this, e);
            }
        }

        public void StartExport()
        {
            // This returns silently when no path is set. It also returns when the table is null or
            // empty, so an empty grid produces neither a file nor a progress window.
            if (string.IsNullOrEmpty(SelectedExportType.FilePath))
                return;
            if (gridTable != null && gridTable.Rows.Count > 0)
            {
                CancellableBackgroundWorker bgWorker = new CancellableBackgroundWorker();
                bgWorker.WorkerSupportsCancellation = true;
                bgWorker.DoWork += bgWorker_DoWork;
                bgWorker.RunWorkerCompleted += bgWorker_RunWorkerCompleted;

                // The progress window opens before the worker starts. Its cancel action aborts the
                // worker instead of setting a cancellation flag, because ExportData never checks
                // for cancellation.
                PritaLioGlobalInformation.ShowProgressWindow("Exporting data ...", cancelAction: () => { bgWorker.AbortWorker(); });

                bgWorker.RunWorkerAsync();
            }
        }

        void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The progress window is closed whether the export succeeds, fails or is aborted. An
            // exception thrown in DoWork arrives here as e.Error and is shown to the user.
            PritaLioGlobalInformation.CloseProgessWindow();
            if (e.Error != null)
                MessageBox.Show("Export failed: " + e.Error.Message);
        }

        void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            this.ExportData();
        }

        /// <summary>
        /// This runs on the worker thread. The plugin is initialized, exported and closed in that
        /// order, on the same instance the user chose in the dialog.
        /// </summary>
        void ExportData()
        {
            this.selectedExportType.Initialize();
            this.selectedExportType.Export(this.gridTable);
            this.selectedExportType.Close();
        }

    }

    public partial class ExportDialogWindow : Window, INotifyPropertyChanged
    {
        public ExportDialogWindow()
        {
            InitializeComponent();
            // Reading ExportModel here creates the model, so it exists as the DataContext before
            // any caller sets its plugins or table.
            this.DataContext = ExportModel;
        }

        ExportDialogModel exportModel;
        public ExportDialogModel ExportModel
        {
            get
            {
                if (exportModel == null)
                    exportModel = new ExportDialogModel();
                return exportModel;
            }
            set
            {
                if (exportModel == value)
                    return;
                exportModel = value;
                OnPropertyChanged("ExportModel");
            }
        }
        private void browseButton_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // FileType is used both as the default extension and as the dialog filter string, so
            // the plugin's value must be valid for both.
            saveFileDialog.DefaultExt = ExportModel.SelectedExportType.FileType;
            saveFileDialog.AddExtension = true;
            saveFileDialog.Filter = ExportModel.SelectedExportType.FileType;
            bool? result = saveFileDialog.ShowDialog();
            // ShowDialog returns a nullable bool, and only true means the user confirmed a file.
            // Cancelling leaves the earlier path unchanged.
            if (result == true)
            {
                ExportModel.SelectedExportType.FilePath = saveFileDialog.FileName;
                filePathTextBox.Text = saveFileDialog.FileName;
            }
        }

        private void CancelButtonClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #region INotifyPropertyChanged Event
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
                PropertyChanged(this, e);
            }
        }

        private void Export_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.ExportModel.SelectedExportType.FilePath))
            {
                // The window closes before the export starts, so the progress window is the only
                // thing the user sees during the export.
                this.Close();
                ExportModel.StartExport();
            }
            else
            {
                MessageBox.Show("No output file path specified to export");
            }
        }
    }
}
