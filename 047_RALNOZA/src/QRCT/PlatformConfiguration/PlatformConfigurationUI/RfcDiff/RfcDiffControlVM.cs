/*
 * Backs the RFC file selection view: the user picks two files, either from the list of platform
 * files on disk or through open-file dialogs, and runs a diff on them. Source1 and Source2 each
 * refuse a value equal to the other and store an empty string instead, so the two paths can never
 * be the same. The Diff command is enabled only while both paths name existing files; when run, it
 * asks the RFC engine for a diff control and shows it modally, or logs an error if no engine is
 * available.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Input;
using Microsoft.Win32;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Logs;
using RALNOZA.QRCT.ModuleLib.RFConfig;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.RfcDiff
{
    /// <summary>
    /// A provider creates this view model, fills its local file list with SetLocalRfcfiles and
    /// presets Source1 before binding it to the view.
    /// </summary>
    public class RfcDiffControlVM : ViewModelBase
    {
        #region private fields
        private readonly RFConfigController _rfConfigController;
        private readonly PlatformConfigurationUIServices _platformConfigurationUIServices;
        private readonly IPlatformConfigurationLogger _platformConfigurationLogger;
        /// <summary>
        /// The two paths to compare; both start as null.
        /// </summary>
        private string source1, source2;
        /// <summary>
        /// The raw values picked in the view; they can differ from the sources when a setter has
        /// cleared a duplicate.
        /// </summary>
        private string selectedSource1, selectedSource2;
        /// <summary>
        /// Created once and reused; SetLocalRfcfiles clears and refills this same instance.
        /// </summary>
        private ObservableCollection<string> _rfcFilesAvailableLocally = new ObservableCollection<string>();

        private RelayCommand browseSource1;
        private RelayCommand browseSource2;
        private RelayCommand diff;

        //constructors
        public RfcDiffControlVM(RFConfigController rfConfigController, PlatformConfigurationUIServices platformConfigurationUIServices, IPlatformConfigurationLogger platformConfigurationLogger)
        {
            _rfConfigController = rfConfigController;
            _platformConfigurationLogger = platformConfigurationLogger;

            _platformConfigurationUIServices = platformConfigurationUIServices;
        }

        #endregion

        #region public properties

        /// <summary>
        /// First file to compare. Example: with Source2 set to a.xml, setting Source1 to a.xml
        /// leaves Source1 empty; setting it to b.xml stores b.xml.
        /// </summary>
        public string Source1
        {
            get { return source1; }
            set
            {
                // Because both fields start as null, setting Source1 to null before Source2 is set
                // stores an empty string instead of null.
                if (value == source2)
                {
                    //same file selected in source1 and source2..this is not a valid usecase
                    source1 = string.Empty;
                }
                else
                {
                    source1 = value;
                }
                OnPropertyChanged("Source1");
            }
        }

        /// <summary>
        /// Mirror of Source1: a value equal to Source1 is replaced by an empty string.
        /// </summary>
        public string Source2
        {
            get { return source2; }
            set
            {
                if (value == source1) // If Source 2 is same as Source 1, then ignore...
                {
                    source2 = string.Empty;
                }
                else
                {
                    source2 = value;
                }
                OnPropertyChanged("Source2");
            }
        }


        /// <summary>
        /// Stores the picked value as given and passes it to Source1, so if it equals Source2 this
        /// property keeps the path while Source1 becomes empty.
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

        /// <summary>
        /// Same as SelectedSource1, for the second file.
        /// </summary>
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

        /// <summary>
        /// Paths of platform RFC files found on disk, offered to the view for selection.
        /// </summary>
        public ObservableCollection<string> RfcFilesAvailableLocally
        {
            get { return _rfcFilesAvailableLocally; }
            set
            {
                _rfcFilesAvailableLocally = value;
                OnPropertyChanged("RfcFilesAvailableLocally");
            }
        }

       
        #endregion public properties

        //commands
        #region commands

        public ICommand BrowseSource1
        {
            get
            {
                // The command object is created on first access and the same instance is returned
                // afterwards.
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

        public ICommand Diff
        {
            get
            {
                // The second delegate is the can-execute check, so the Diff command's enabled
                // state follows CanDiff.
                return diff ?? (diff = new RelayCommand(parameter => OnDiff(), parameter => CanDiff()));
            }
        }

        //methods
        private void OnBrowseSource1()
        {
            // The filter offers two choices, XML files and QCN/xQCN files; a chosen file goes
            // through the Source1 setter and its duplicate check.
            var dialog = new OpenFileDialog
                         {
                             Title = "Select Source Rfc File",
                             Filter = "Rfc item data files (*.xml)|*.xml| Qcn/xQcn files(*.qcn;*.xqcn)|*.qcn;*.xqcn",                             
                             DefaultExt = "*.xml",                             
                         };


            if (dialog.ShowDialog() == true)
            {
                Source1 = dialog.FileName;
            }
        }

        private void OnBrowseSource2()
        {
            var dialog = new OpenFileDialog
                         {
                             Title = "Select Source Rfc File",
                             Filter = "Rfc item data files (*.xml)|*.xml| Qcn/xQcn files(*.qcn;*.xqcn)|*.qcn;*.xqcn",
                             DefaultExt = "*.xml",
                         };

            // ShowDialog returns true only when the user confirms a file; cancelling leaves
            // Source2 as it was.
            if (dialog.ShowDialog() == true)
            {
                Source2 = dialog.FileName;
            }
        }

        private bool CanDiff()
        {

            // Both paths must be non-blank and exist on disk; File.Exists runs on every
            // evaluation, so deleting a chosen file disables the command.
            if (!string.IsNullOrWhiteSpace(Source1) && !string.IsNullOrWhiteSpace(Source2) && File.Exists(Source1) && File.Exists(Source2))
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        private void OnDiff()
        {
         
            // The engine is looked up at diff time, not at construction, so availability is
            // checked on every run.
            if (_rfConfigController.IsEngineAvailable<IRFCEngine>())
            {
                // The engine reads both files and returns a control holding the diff result.
                var rfcFileDiffTreeControl = _rfConfigController.GetEngineInstance<IRFCEngine>().Diff_2_RFC_Data_Files(Source1, Source2);

                // The result control is shown as a modal dialog through the UI services.
                _platformConfigurationUIServices.LaunchControlAsModalDialog(rfcFileDiffTreeControl);
            }
            else
            {
                // Without an engine nothing is shown; the user only gets a log entry.
                _platformConfigurationLogger.LogErrorMessage("RFC Engine not present. Cannot launch RFC File");
            }
        }

        #endregion commands

        #region local file retrieval


        /// <summary>
        /// Replaces the locally offered paths with those that exist on disk; passing null leaves
        /// the list empty.
        /// </summary>
        public void SetLocalRfcfiles(IEnumerable<string> localRfcFiles)
        {
            // The same collection is cleared, not replaced, so views already bound to it receive
            // the change notifications.
            RfcFilesAvailableLocally.Clear();

            if (localRfcFiles != null)
            {
                foreach (var filePath in localRfcFiles)
                {
                    // Ignore files that dont exist
                    try
                    {
                        // A path that is missing, or whose check throws, is skipped; the exception
                        // is swallowed so one bad entry does not stop the rest.
                        if (File.Exists(filePath))
                        {
                            RfcFilesAvailableLocally.Add(filePath);
                        }
                    }
                    catch // Ignore filenames that are not valid
                    {
                    }
                }
            }
        }
        #endregion local file retrieval
    }

}
