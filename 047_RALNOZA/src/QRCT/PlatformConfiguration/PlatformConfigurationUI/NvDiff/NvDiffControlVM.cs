/*
 * Lets the user pick two NV item data files and an output location, runs a diff of the two files
 * through NvDiffService on a BackgroundWorker, and then opens the result with the shell. Sources
 * come from open-file dialogs or from the service's list of saved open NV files, and the Source1
 * and Source2 setters reject a file that is already the other source. The Diff command runs
 * OnDiff, which shows progress, locks selection and starts the worker. The worker's DoWork stores
 * the service's result in Output. The completion handler unlocks the UI and either opens Output or
 * logs a failure. Progress bounds and value are pushed in by the service's engine events.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using System.Threading;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using RALNOZA.QRCT.ModuleLib.Utilities;
using System.Windows.Controls;
using RALNOZA.QRCT.PlatformConfiguration.Logs;
using RALNOZA.QRCT.PlatformConfiguration.Mvvm;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV.Diff;



namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.NvDiff
{
    public class NvDiffControlVM : ViewModelBase
    {
        /// <summary>
        /// A single worker is reused for every diff run, so its event handlers are managed in
        /// OnDiff to avoid stacking up.
        /// </summary>
        BackgroundWorker worker = new BackgroundWorker();
        readonly NvDiffService _nvDiffService;

        private string source1;
        private string source2;
        private string output;

        private string selectedSource1;
        private string selectedSource2;
        private string selectedOutput;

        private ObservableCollection<string> nvFilesAvailableLocally;

        private RelayCommand browseSource1;
        private RelayCommand browseSource2;
        private RelayCommand browseOutput;
        private RelayCommand diff;

        private bool progressVisible;
        private int prog;
        private int minProg;
        /// <summary>
        /// Defaults to 10, matching the upper bound OnDiff resets before each run.
        /// </summary>
        private int maxProg = 10;

        private bool selectionEnabled;
        private bool sameFileSelected;
        private bool isSelectFileFromPfcEnabled;

        /// <summary>
        /// Leaves _nvDiffService null, unlike the public constructor, so Diff, OnDiff and
        /// IsUnsavedFilesWarningVisible would fail on an instance built this way.
        /// </summary>
        private NvDiffControlVM()
        {
            IsProgressVisible = false;
            IsSelectionEnabled = true;
            NvFilesAvailableLocally = new ObservableCollection<string>();
        }

        public NvDiffControlVM(NvDiffService nvDiffService, bool isDiffWithNVFile = true)
        {
            _nvDiffService = nvDiffService;
            // The subscription is what keeps MinProgress, MaxProgress and DiffProgress in step
            // with the service while a diff runs.
            _nvDiffService.OnNvEngineEvents += _nvDiffService_OnNvEngineEvents;

            IsProgressVisible = false;
            IsSelectionEnabled = true;

            // When false, NvFilesAvailableLocally stays null and IsSelectFileFromPfcEnabled stays
            // false, so the saved-file picker has nothing to offer.
            if (isDiffWithNVFile)
            {
                NvFilesAvailableLocally = new ObservableCollection<string>(_nvDiffService.GetSavedOpenNvFiles());
                IsSelectFileFromPfcEnabled = (NvFilesAvailableLocally?.Any() ?? false);
            }

        }

        /// <summary>
        /// Copies the event's progress bounds and current value into the bound properties, each of
        /// which raises its own change notification.
        /// </summary>
        void _nvDiffService_OnNvEngineEvents(object sender, RALNOZA.QRCT.ModuleLib.Interfaces.NVDataEngineEventArgs e)
        {
            MinProgress = e.ProgressArgs.Min;
            MaxProgress = e.ProgressArgs.Max;
            DiffProgress = e.ProgressArgs.Current;
        }

        #region Properties

        public string Source1
        {
            get
            {
                return source1;
            }
            set
            {
                // If Source2 is "a.qcn" and Source1 is set to "a.qcn", source1 becomes empty and
                // IsSameFileSelected turns true. Because both fields start null, assigning null
                // before either source is chosen also counts as a match and yields an empty
                // string.
                if (value == source2)
                {
                    source1 = string.Empty;
                    IsSameFileSelected = true;
                }
                else
                {
                    // The shared flag is cleared by whichever source last took a distinct value,
                    // so it reflects only the most recent assignment.
                    IsSameFileSelected = false;
                    source1 = value;
                }
                OnPropertyChanged("Source1");
            }
        }

        public string Source2
        {
            get
            {
                return source2;
            }
            set
            {
                // Mirrors Source1: a value equal to source1 is refused, leaving source2 empty, so
                // the two sources never hold the same path.
                if (value == source1)
                {
                    source2 = string.Empty;
                    IsSameFileSelected = true;
                }
                else
                {
                    IsSameFileSelected = false;
                    source2 = value;
                }

                OnPropertyChanged("Source2");
            }
        }

        public string Output
        {
            get
            {
                return output;
            }
            set
            {
                // OnBrowseOutput writes here, but worker_DoWork later replaces the value with the
                // service's return value, and the completion handler treats an empty value as
                // failure.
                output = value;
                OnPropertyChanged("Output");
            }
        }

        public int DiffProgress
        {
            get
            {
                return prog;
            }
            set
            {
                prog = value;
                OnPropertyChanged("DiffProgress");
            }
        }

        public int MinProgress
        {
            get
            {
                return minProg;
            }
            set
            {
                minProg = value;
                OnPropertyChanged("MinProgress");
            }
        }

        public bool IsSelectFileFromPfcEnabled
        {
            get
            {
                return isSelectFileFromPfcEnabled;
            }
            set
            {
                // Unlike the other setters, this one raises a notification only when the value
                // actually changes.
                if (isSelectFileFromPfcEnabled != value)
                {
                    isSelectFileFromPfcEnabled = value;
                    OnPropertyChanged(nameof(IsSelectFileFromPfcEnabled));
                }
            }
        }

        public bool IsProgressVisible
        {
            get
            {
                return progressVisible;
            }
            set
            {
                progressVisible = value;
                OnPropertyChanged("IsProgressVisible");
            }
        }

        public bool IsSelectionEnabled
        {
            get
            {
                return selectionEnabled;
            }
            set
            {
                selectionEnabled = value;
                OnPropertyChanged("IsSelectionEnabled");
            }
        }

        public bool IsSameFileSelected
        {
            get
            {
                return sameFileSelected;
            }
            set
            {
                sameFileSelected = value;
                OnPropertyChanged("IsSameFileSelected");
            }
        }

        public int MaxProgress
        {
            get
            {
                return maxProg;
            }
            set
            {
                maxProg = value;
                OnPropertyChanged("MaxProgress");
            }
        }

        public string SelectedSource1
        {
            get
            {
                return selectedSource1;
            }
            set
            {
                // The chosen entry is kept here even if Source1 rejects it as the same file, so
                // the two can differ.
                selectedSource1 = value;
                // Routes through Source1, so the same-file check applies to picks from the
                // saved-file list as well.
                Source1 = value;
                OnPropertyChanged("SelectedSource1");
            }
        }
        public string SelectedSource2
        {
            get
            {
                return selectedSource2;
            }
            set
            {
                selectedSource2 = value;
                Source2 = value;
                OnPropertyChanged("SelectedSource2");
            }
        }
        public string SelectedOutput
        {
            get
            {
                return selectedOutput;
            }
            set
            {
                selectedOutput = value;
                Output = value;
                OnPropertyChanged("SelectedOutput");
            }
        }

        public ObservableCollection<string> NvFilesAvailableLocally
        {
            get
            {
                return nvFilesAvailableLocally;
            }
            set
            {
                nvFilesAvailableLocally = value;
                OnPropertyChanged("NvFilesAvailableLocally");
            }
        }
        #endregion

        #region Commands

        public ICommand BrowseSource1
        {
            get
            {
                // Each command is created on first read and cached, so bindings always receive the
                // same instance.
                if (browseSource1 == null)
                {
                    browseSource1 = new RelayCommand(parameter => this.OnBrowseSource1());
                }
                return browseSource1;
            }
        }

        public ICommand BrowseSource2
        {
            get
            {
                if (browseSource2 == null)
                {
                    browseSource2 = new RelayCommand(parameter => this.OnBrowseSource2());
                }
                return browseSource2;
            }
        }

        public ICommand BrowseOutput
        {
            get
            {
                if (browseOutput == null)
                {
                    browseOutput = new RelayCommand(parameter => this.OnBrowseOutput());
                }
                return browseOutput;
            }
        }

        public ICommand Diff
        {
            get
            {
                if (diff == null)
                {
                    // CanDiff serves as the can-execute predicate, so the command is disabled
                    // while a run is in progress or either source file is missing.
                    diff = new RelayCommand(parameter => this.OnDiff(),
                        parameter => this.CanDiff());
                }
                return diff;
            }
        }

        /// <summary>
        /// true when there are unsaved opened NV file(s).
        ///    @ we need know if there are unsaved NV file(s) or not because we don't give the
        ///    open NV file to NvDiffEngine directly. So, we need the user save them.  
        /// </summary>
        public bool IsUnsavedFilesWarningVisible
        {
            // Recomputed from the service on every read. This class raises no change notification
            // for it, so a binding sees new state only when it reads the property again.
            get
            {
                return _nvDiffService.IsAnyOpendNvFileUnsaved();
            }
        }

        #endregion  //Commands

        #region ClciksHandler

        private void OnBrowseSource1()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Select Source NV File";
            openFileDialog.Filter = "NV item data files (*.xml;*.qcn;*.xqcn)|*.xml;*.qcn;*.xqcn";
            openFileDialog.FilterIndex = 2;

            // ShowDialog returns a nullable bool, and comparing with true treats both cancel and a
            // null result as no selection.
            if (openFileDialog.ShowDialog() == true)
            {
                // Assigning through the property applies the same-file check against Source2.
                Source1 = openFileDialog.FileName;
            }
        }

        private void OnBrowseSource2()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Select Source NV File";
            openFileDialog.Filter = "NV item data files (*.xml;*.qcn;*.xqcn)|*.xml;*.qcn;*.xqcn";
            openFileDialog.FilterIndex = 2;

            if (openFileDialog.ShowDialog() == true)
            {
                Source2 = openFileDialog.FileName;
            }
        }

        private void OnBrowseOutput()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "Select Output NV File";
            saveFileDialog.Filter = "NV item data files (*.xml;*.qcn;*.xqcn)|*.xml;*.qcn;*.xqcn";
            saveFileDialog.FilterIndex = 2;
            if (saveFileDialog.ShowDialog() == true)
            {
                Output = saveFileDialog.FileName;
            }
        }

        private bool CanDiff()
        {
            // IsProgressVisible is true only between OnDiff and the completion handler, which
            // blocks a second start while the shared worker is busy. The existence checks read the
            // backing fields, which hold the same values as the properties.
            if (!string.IsNullOrWhiteSpace(Source1) &&
                !string.IsNullOrWhiteSpace(Source2) &&
                !IsProgressVisible && File.Exists(source1) && File.Exists(source2))
            {
                return true;
            }

            return false;
        }

        private void OnDiff()
        {
            // Resets the bar to 0 of 10 so a previous run's values from engine events are not
            // shown at the start.
            MinProgress = 0;
            DiffProgress = 0;
            MaxProgress = 10;

            IsProgressVisible = true;
            IsSelectionEnabled = false;

            // If the service has no NV file path yet, Source1 becomes its file and its legacy
            // items are loaded synchronously on the calling thread before the worker starts.
            if (string.IsNullOrEmpty(_nvDiffService._nvFile.FilePath))
            {
                _nvDiffService._nvFile.FilePath = source1;
                _nvDiffService._nvFile.DataEngine.GetLegacyNvItems();
            }

            #region [BackgorundWorker Events]
            worker.WorkerReportsProgress = true;
            // Removing each handler before adding it keeps exactly one subscription per event
            // across repeated runs of the reused worker, so completion logic never fires twice.
            worker.DoWork -= worker_DoWork;
            worker.DoWork += worker_DoWork;
            worker.RunWorkerCompleted -= worker_RunWorkerCompleted;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
            //Thread start moved to after progressbar visibility is true 
            worker.RunWorkerAsync();
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            #endregion [BackgorundWorker Events]

        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Runs on a worker thread. The service receives Source2 first and Source1 second,
                // and the path it returns becomes Output.
                Output = _nvDiffService.Diff(Source2, Source1);  // To SEE what is the difference & to not DIFF againts "Local NV"  : this.Source2, this.Source1 
            }
            catch (Exception)
            {
                // Any exception is swallowed. Emptying Output is the only failure signal, and the
                // completion handler relies on it to pick the failure branch.
                Output = string.Empty;
                worker.CancelAsync();
            }
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Restores the state OnDiff changed, which also lets CanDiff report true again.
            IsProgressVisible = false;
            IsSelectionEnabled = true;

            // A non-empty Output counts as success and is opened with the shell as a file URL. A
            // failure in DoWork empties Output, so it takes the else branch.
            if (!string.IsNullOrEmpty(Output))
            {
                Process.Start(@"file://" + Output);
                // The log entry names both sources through their fields, not the properties.
                PlatformConfigurationLogger.Instance.LogMessage(
                    string.Format("Diff successful source1:{0}\n source2: {1} \n ", source1, source2));
            }
            else
            {
                PlatformConfigurationLogger.Instance.LogMessage("Diff failed");
                //cancel any possible busy workerthread running.
                if (worker.IsBusy)
                {
                    worker.CancelAsync();
                }
            }
        }
        #endregion
    }
}
