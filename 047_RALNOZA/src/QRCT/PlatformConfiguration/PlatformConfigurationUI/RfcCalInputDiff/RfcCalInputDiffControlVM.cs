/*
 * Backs the RF calibration input diff dialog. It keeps two source paths and offers existing local
 * files as choices. When both sources name existing files, it asks the RF config controller's
 * IRFCalInputEngine for a diff control and shows that control modally through
 * PlatformConfigurationUIServices. If the engine is not available, it logs an error instead. Paths
 * come from file dialogs or, through the Selected* properties, from the local list, and both
 * setters reject a path equal to the other source.
 */
#region
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Microsoft.Win32;
using RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Logs;
using RALNOZA.QRCT.ModuleLib.RFConfig;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;

#endregion

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.RfcCalInputDiff
{
    public class RfcCalInputDiffControlVM : ViewModelBase
    {
        private readonly IPlatformConfigurationLogger _platformConfigurationLogger;
        private readonly PlatformConfigurationUIServices _platformConfigurationUIServices;
        private readonly RFConfigController _rfConfigController;
        /// <summary>
        /// Created at construction, so SetLocalRfcCalInputfiles can clear and refill it without a
        /// null check. Replacing it through the setter raises a change notification.
        /// </summary>
        private ObservableCollection<string> rfcCalInputFilesAvailableLocally = new ObservableCollection<string>();
        private RelayCommand browseSource1;
        private RelayCommand browseSource2;
        private RelayCommand diff;

        private string source1;
        private string source2;
        private string selectedSource1;
        private string selectedSource2;

        public RfcCalInputDiffControlVM(RFConfigController rfConfigController,
            PlatformConfigurationUIServices platformConfigurationUIServices,
            IPlatformConfigurationLogger platformConfigurationLogger)
        {
            _rfConfigController = rfConfigController;
            _platformConfigurationLogger = platformConfigurationLogger;
            _platformConfigurationUIServices = platformConfigurationUIServices;
        }

        public string Source1
        {
            get { return source1; }
            set
            {
                // Same-file check as in the merge dialog, but without a flag. Example: with
                // source2 "x.xml", setting "x.xml" here leaves source1 as an empty string.
                if(value == source2)
                {
                    source1 = string.Empty;
                }
                else
                {
                    source1 = value;
                }

                OnPropertyChanged(nameof(Source1));
            }
        }

        public string Source2
        {
            get { return source2; }
            set
            {
                // Mirror of the Source1 rule: a path equal to source1 becomes an empty string.
                if(value == source1)
                {
                    source2 = string.Empty;
                }
                else
                {
                    source2 = value;
                }

                OnPropertyChanged(nameof(Source2));
            }
        }

        public string SelectedSource1
        {
            get { return selectedSource1; }
            set
            {
                selectedSource1 = value;
                // Forwarding goes through the Source1 setter, so a pick equal to Source2 leaves
                // Source1 empty while SelectedSource1 keeps the pick.
                Source1 = value;

                OnPropertyChanged(nameof(SelectedSource1));
            }
        }

        public string SelectedSource2
        {
            get { return selectedSource2; }
            set
            {
                selectedSource2 = value;
                // Same forwarding as SelectedSource1, with the same-file rule of the Source2
                // setter.
                Source2 = value;
                OnPropertyChanged(nameof(SelectedSource2));
            }
        }

        public ObservableCollection<string> RfcFilesAvailableLocally
        {
            get { return rfcCalInputFilesAvailableLocally; }
            set
            {
                rfcCalInputFilesAvailableLocally = value;
                OnPropertyChanged(nameof(RfcFilesAvailableLocally));
            }
        }

        public System.Windows.Input.ICommand BrowseSource1
        {
            get
            {
                if(browseSource1 == null)
                {
                    // Each command is built lazily on first read and reused afterwards.
                    browseSource1 = new RelayCommand(parameter => OnBrowseSource1());
                }

                return browseSource1;
            }
        }

        public System.Windows.Input.ICommand BrowseSource2
        {
            get
            {
                if(browseSource2 == null)
                {
                    browseSource2 = new RelayCommand(parameter => OnBrowseSource2());
                }

                return browseSource2;
            }
        }

        public System.Windows.Input.ICommand Diff
        {
            get
            {
                if(diff == null)
                {
                    // The can-execute delegate is CanDiff, so the command is available only when
                    // both paths name files that exist.
                    diff = new RelayCommand(parameter => OnDiff(), parameter => CanDiff());
                }

                return diff;
            }
        }

        private void OnBrowseSource1()
        {
            // The filter offers only .xml files.
            OpenFileDialog dialog = new OpenFileDialog
                                    {
                                        Title = "Select Source RfcCal Input File",
                                        Filter = "Rfc item data files (*.xml)|*.xml",
                                        DefaultExt = "*.xml"
                                    };

            bool? result = dialog.ShowDialog();

            if(result == true)
            {
                // The pick goes through the Source1 setter, so a file equal to Source2 leaves
                // Source1 empty.
                Source1 = dialog.FileName;
            }
        }

        private void OnBrowseSource2()
        {
            OpenFileDialog dialog = new OpenFileDialog
                                    {
                                        Title = "Select Source RfcCal Input File",
                                        Filter = "Rfc item data files (*.xml)|*.xml",
                                        DefaultExt = "*.xml"
                                    };

            bool? result = dialog.ShowDialog();

            if(result == true)
            {
                // The pick goes through the Source2 setter, with the same same-file rule.
                Source2 = dialog.FileName;
            }
        }

        private bool CanDiff()
        {
            // Besides non-blank text, both paths must exist on disk when the check runs; a path
            // deleted after selection makes the command unavailable again.
            if(!string.IsNullOrWhiteSpace(Source1) &&
                !string.IsNullOrWhiteSpace(Source2) &&
                File.Exists(Source1) &&
                File.Exists(Source2))
            {
                return true;
            }

            return false;
        }

        private void OnDiff()
        {
            // Availability is checked before GetEngineInstance is called. Without the engine,
            // nothing is shown and only the error is logged.
            if(_rfConfigController.IsEngineAvailable<IRFCalInputEngine>())
            {
                var rfcCalControl = _rfConfigController.GetEngineInstance<IRFCalInputEngine>().Diff_2_RFCalInput_Files(Source1, Source2);
                // The engine builds the diff control from the two paths; this class only hands
                // that control to the UI service to show as a modal dialog.
                _platformConfigurationUIServices.LaunchControlAsModalDialog(rfcCalControl);
            }
            else
            {
                _platformConfigurationLogger.LogErrorMessage("RFCal Engine not present. Cannot launch RFCal File");
            }
        }

        public void SetLocalRfcCalInputfiles(IEnumerable<string> localRfcCalInputFiles)
        {
            // The list is cleared and refilled in place rather than replaced, so views bound to
            // this collection see the change. Null input leaves the list empty.
            RfcFilesAvailableLocally.Clear();

            if(localRfcCalInputFiles != null)
            {
                foreach(var file in localRfcCalInputFiles)
                {
                    try
                    {
                        // Only paths that exist right now are kept. An exception for one path
                        // skips that path and the loop continues. Example: ["a.xml", a missing
                        // "b.xml"] leaves just "a.xml".
                        if(File.Exists(file))
                        {
                            RfcFilesAvailableLocally.Add(file);
                        }
                    }
                    catch
                    {
                        //ignored
                    }
                }
            }
        }
    }
}
