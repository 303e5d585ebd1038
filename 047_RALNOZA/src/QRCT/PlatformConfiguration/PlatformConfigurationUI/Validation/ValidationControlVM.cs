/*
 * Backs the validation view, where the user pairs an NV file (Source1) with an RFC file (Source2)
 * and validates them against each other. When the flag is set, the constructor fills the two pick
 * lists with the paths of platform NV and RFC files whose IsFileModified is false, and enables
 * each list only if it has entries. The source setters clear a path equal to the other one and
 * raise IsSameFileSelected, and the Validate command is enabled only when both paths exist and no
 * progress is showing. Validation runs synchronously through the validation engine service; a
 * non-empty result path is opened with the shell and logged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Win32;
using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Platform;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.Search;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using RALNOZA.QRCT.ModuleLib.Constants;
using System.Linq;


namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.Validation
{
    /// <summary>
    /// The view binds to the source, progress and enable flags below; the progress values are only
    /// written by the constructors.
    /// </summary>
    public class ValidationControlVM : ViewModelBase
    {
        #region private fields

        /// <summary>
        /// Search services for NV and RFC file nodes, used once by the constructor to build the
        /// pick lists.
        /// </summary>
        private readonly FindFilesService<NVFile> _findNvFilesService;
        private readonly FindFilesService<RFCFile> _findRFCFilesService;
        private ValidationEngineService _validationEngineService;
        /// <summary>
        /// output holds the path returned by the last validation.
        /// </summary>
        private string source1, source2, output;
        private string selectedSource1, selectedSource2;

        /// <summary>
        /// Both lists stay null when the public constructor is called with isDiffWithNVFile set to
        /// false.
        /// </summary>
        private ObservableCollection<string> _NVfilesAvailableLocally;
        private ObservableCollection<string> _RFCfilesAvailableLocally;

        private RelayCommand browseSource1;
        private RelayCommand browseSource2;
        private RelayCommand validate;

        private bool progressVisible;
        private int prog;
        private int minProg;

        /// <summary>
        /// Default top of the progress range; MinProgress starts at 0, so the range is 0 to 10.
        /// </summary>
        private int maxProg = 10;

        private BackgroundWorker worker = new BackgroundWorker();

        /// <summary>
        /// These flags are bound by the view; each is exposed through a property below.
        /// </summary>
        private bool selectionEnabled;
        private bool sameFileSelected;
        private bool isSelectNVFileFromPfcEnabled;
        private bool isSelectRFCFileFromPfcEnabled;

        /// <summary>
        /// Gives the two pick lists empty collections, with progress hidden and selection enabled.
        /// </summary>
        private ValidationControlVM()
        {
            IsProgressVisible = false;
            IsSelectionEnabled = true;
            NVFilesAvailableLocally = new ObservableCollection<string>();
            RFCFilesAvailableLocally = new ObservableCollection<string>();
        }

        #endregion

        #region constructors

        /// <summary>
        /// isDiffWithNVFile defaults to true; when false, no file search runs and the pick lists
        /// are left unset.
        /// </summary>
        public ValidationControlVM(FindFilesService<NVFile> findNvFilesService, FindFilesService<RFCFile> findRFCFilesService, ValidationEngineService validationEngineService,bool isDiffWithNVFile = true)
        {
            //we should be looking for UI initialization
            IsProgressVisible = false;
            IsSelectionEnabled = true;

            //search for the engines to do validations
            _findNvFilesService = findNvFilesService;
            _findRFCFilesService = findRFCFilesService;
            _validationEngineService = validationEngineService;

            if (isDiffWithNVFile)
            {
                NVFilesAvailableLocally = new ObservableCollection<string>(GetSavedOpenNvFiles());
                RFCFilesAvailableLocally = new ObservableCollection<string>(GetSavedOpenRFCFiles());
                // A pick list is enabled only if at least one unmodified platform file was found;
                // an empty list disables it.
                IsSelectNVFileFromPfcEnabled = NVFilesAvailableLocally?.Any() ?? false;
                IsSelectRFCFileFromPfcEnabled = RFCFilesAvailableLocally?.Any() ?? false;
            }
        }

        #endregion
        /// <summary>
        /// Retrieves the saved open NV files.
        /// </summary>
        private IEnumerable<string> GetSavedOpenNvFiles()
        {
            // Copies the search result so FindAll can filter it; the returned paths come from
            // files whose IsFileModified is false.
            List<NVFile> allNvFiles = new List<NVFile>(_findNvFilesService.GetAll());
            return allNvFiles.FindAll(delegate(NVFile _nvFile)
            {
                return (_nvFile.IsFileModified == false);
            }
                                          ).Select(c => c.FilePath);
        }

        /// <summary>
        /// Retrieves the saved open RFC files.
        /// </summary>
        private IEnumerable<string> GetSavedOpenRFCFiles()
        {
            // Same filter as for NV files, applied to the RFC file nodes.
            List<RFCFile> allRFCFiles = new List<RFCFile>(_findRFCFilesService.GetAll());
            return allRFCFiles.FindAll(delegate(RFCFile c)
            {
                return (c.IsFileModified == false); 
            }
                                         ).Select(c => c.FilePath);
        }


        #region public properties

        public string Source1
        {
            get { return source1; }
            set
            {
                // Same rule as Source2: a value equal to Source2 is stored as an empty string and
                // flags IsSameFileSelected.
                if (value == source2)
                {
                    //same file was selected in source1 and source2 ..this is not a valid use case
                    source1 = String.Empty;
                    IsSameFileSelected = true;
                }
                else
                {

                    // Any accepted value clears the flag, so it reflects only the most recent
                    // setter call. Example: Source1 a.xml rejected as equal to Source2 sets it
                    // true; then setting Source2 to c.xml sets it false.
                    IsSameFileSelected = false;
                    source1 = value;
                }
                OnPropertyChanged("Source1");
            }
        }

        public string Source2
        {
            get { return source2; }
            set
            {
                // Mirrors Source1: if the value equals Source1, Source2 becomes empty and
                // IsSameFileSelected is set.
                if (value == source1)
                {
                    //same file was selected in source1 and source2 ..this is not a valid use case
                    source2 = String.Empty;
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

        /// <summary>
        /// Path of the validation result returned by the engine service; an empty string counts as
        /// a failed validation.
        /// </summary>
        public string Output
        {
            get { return output; }
            set
            {
                output = value;
                OnPropertyChanged("Output");
            }
        }

        public int ValidateProgress
        {
            get { return prog; }
            set
            {
                prog = value;
                OnPropertyChanged("ValidateProgress");
            }
        }

        public int MinProgress
        {
            get { return minProg; }
            set
            {
                minProg = value;
                OnPropertyChanged("MinProgress");
            }
        }

        /// <summary>
        /// Setter raises a change notification only when the value actually changes.
        /// </summary>
        public bool IsSelectNVFileFromPfcEnabled
        {
            get { return isSelectNVFileFromPfcEnabled; }
            set
            {
                if (isSelectNVFileFromPfcEnabled != value)
                {
                    isSelectNVFileFromPfcEnabled = value;
                    OnPropertyChanged("IsSelectNVFileFromPfcEnabled");
                }
            }
        }

        public bool IsSelectRFCFileFromPfcEnabled
        {
            get { return isSelectRFCFileFromPfcEnabled; }
            set
            {
                if (isSelectRFCFileFromPfcEnabled != value)
                {
                    isSelectRFCFileFromPfcEnabled = value;
                    OnPropertyChanged("IsSelectRFCFileFromPfcEnabled");
                }
            }
        }

        /// <summary>
        /// Part of the CanValidate check: while true, the Validate command is disabled.
        /// </summary>
        public bool IsProgressVisible
        {
            get { return progressVisible; }
            set
            {
                progressVisible = value;
                OnPropertyChanged("IsProgressVisible");
            }
        }

        public bool IsSelectionEnabled
        {
            get { return selectionEnabled; }
            set
            {
                selectionEnabled = value;
                OnPropertyChanged("IsSelectionEnabled");
            }
        }

        /// <summary>
        /// Lets the view report that the same file was chosen for both sources.
        /// </summary>
        public bool IsSameFileSelected
        {
            get { return sameFileSelected; }
            set
            {
                sameFileSelected = value;
                OnPropertyChanged("IsSameFileSelected");
            }
        }

        public int MaxProgress
        {
            get { return maxProg; }
            set
            {
                maxProg = value;
                OnPropertyChanged("MaxProgress");
            }
        }
        

        /// <summary>
        /// Keeps the picked value as given while Source1 applies the duplicate check, so the two
        /// can differ.
        /// </summary>
        public string SelectedSource1
        {
            get { return selectedSource1; }
            set
            {
                selectedSource1 = value;
                Source1 = value;
                OnPropertyChanged("SelectedSource1");
            }
        }

        public string SelectedSource2
        {
            get { return selectedSource2; }
            set
            {
                selectedSource2 = value;
                Source2 = value;
                OnPropertyChanged("SelectedSource2");
            }
        }

        public ObservableCollection<string> NVFilesAvailableLocally
        {
            get { return _NVfilesAvailableLocally; }
            set
            {
                _NVfilesAvailableLocally = value;
                OnPropertyChanged("NVFilesAvailableLocally");
            }
        }


        public ObservableCollection<string> RFCFilesAvailableLocally
        {
            get { return _RFCfilesAvailableLocally; }
            set
            {
                _RFCfilesAvailableLocally = value;
                OnPropertyChanged("RFCFilesAvailableLocally");
            }
        }

        #endregion

        #region commands

        public ICommand BrowseSource1 
        { 
            get 
            {
                return browseSource1 ?? (browseSource1 = new RelayCommand(parameter => OnBrowseSource1()));
            } 
        }

        public ICommand BrowseSource2 
        { 
            get 
            {
                return browseSource2 ?? (browseSource2 = new RelayCommand(parameter => OnBrowseSource2()));
            } 
        }

        public ICommand Validate 
        { 
            get 
            {
                // The can-execute delegate ties the command's enabled state to CanValidate.
                return validate ?? (validate = new RelayCommand(parameter => OnValidate(), parameter => CanValidate()));
            } 
        }
        private void OnBrowseSource1()
        {
            // Source1 takes an NV file; the filter has one entry covering XML, QCN and xQCN files.
            var dialog = new OpenFileDialog
            {
                Title = "Select Source NV File",
                Filter = "NV item data files (*.xml;*.qcn;*.xqcn)|*.xml;*.qcn;*.xqcn",
                FilterIndex = 2,
            };

            if (dialog.ShowDialog() == true)
            {
                Source1 = dialog.FileName;
            }
        }

        private void OnBrowseSource2()
        {
            // Source2 takes an RFC file; the filter covers XML and RFXML files.
            var dialog = new OpenFileDialog
            {
                Title = "Select Source RFC File",
                Filter = "RFC files (*.xml;*.rfxml;)|*.xml;*.rfxml;",
                FilterIndex = 2,
            };

            if (dialog.ShowDialog() == true)
            {
                Source2 = dialog.FileName;
            }
        }

        private bool CanValidate()
        {

            // Needs both paths non-blank, no progress showing and both files present on disk; the
            // existence checks run on every evaluation.
            if (!String.IsNullOrWhiteSpace(Source1) && !String.IsNullOrWhiteSpace(Source2) && IsProgressVisible == false && File.Exists(source1) && File.Exists(source2))
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        #endregion

        #region methods

        /// <summary>
        /// Runs the validation on the calling thread, so the view waits until the engine service
        /// returns.
        /// </summary>
        private void OnValidate()
        {
            try
            {
                // The NV definition files from the app settings are passed along with both paths;
                // the returned path becomes Output.
                Output = _validationEngineService.ValidateRFConfigFile(Source1, Source2,ConfigFactory.ConfigManager.Config.AppSettings.NvDefinitionFiles);
                // If the service throws, these resets are skipped and both flags keep their
                // current values.
                IsProgressVisible = false;
                IsSelectionEnabled = true;
                // An empty result path is treated as failure: nothing is opened and an error is
                // logged.
                if (Output != string.Empty)
                {
                    Process.Start("file://" + Output);
                    LoggerFactory.Logger.LogMessage(String.Format("Validation successful source1:{0}\n source2: {1} \n ", source1, source2), LogCategory.Info);
                }
                else
                {
                    LoggerFactory.Logger.LogMessage("Validation failed", LogCategory.Error);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the service or from opening the result is logged with its
                // message and not rethrown.
                LoggerFactory.Logger.LogMessage("Validation failed due to exception: " + ex.Message, LogCategory.Error);
            }
        }

        #endregion

    }
}
