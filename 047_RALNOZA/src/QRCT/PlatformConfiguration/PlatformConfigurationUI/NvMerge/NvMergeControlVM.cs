/*
 * Holds the state and commands of the NV merge dialog: two source paths, an output path, the
 * chosen merge type and an NDR flag. Paths come either from file dialogs, through the browse
 * commands, or from the local file list, through the Selected* properties, which forward to
 * Source1, Source2 and Output. The source setters reject a path equal to the other source and
 * raise IsSameFileSelected instead. Merge becomes available once all three paths are non-blank; it
 * then calls the NvMergeService, using Merge2 when NDR is on and Merge otherwise.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Microsoft.Win32;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV.Merge;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using RALNOZA.WPF.Controls;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.NvMerge
{
    public class NvMergeControlVM : ViewModelBase
    {
        /// <summary>
        /// These are the paths actually handed to the merge. The two source paths can be emptied by
        /// the same-file check.
        /// </summary>
        private string source1;
        private string source2;
        private string output;

        /// <summary>
        /// These hold the values last picked from the local list. They can differ from source1 and
        /// source2 when the same-file check has emptied a source.
        /// </summary>
        private string selectedSource1;
        private string selectedSource2;       
        private string selectedOutput;

        private ObservableCollection<MergeType> mergeTypes;
        private MergeType mergeTypeSelected;

        private ObservableCollection<string> nvFilesAvailableLocally;
        private string typeToolTip;
        private bool isndrEnabled;

        private readonly NvMergeService _nvMergeService;
        
        private RelayCommand browseSource1;
        private RelayCommand browseSource2;
        private RelayCommand browseOutput;
        private RelayCommand merge;
        private bool sameFileSelected;
        private bool isSelectFileFromPfcEnabled;

        /// <summary>
        /// Unlike the public constructor, this one always creates an empty local file list and adds
        /// no merge types.
        /// </summary>
        private NvMergeControlVM()
        {
            NvFilesAvailableLocally = new ObservableCollection<string>();
            mergeTypes = new ObservableCollection<MergeType>();
        }

        /// <summary>
        /// isMergeWithNVFile decides whether saved open NV files are offered. When it is false,
        /// NvFilesAvailableLocally stays null and IsSelectFileFromPfcEnabled stays false.
        /// </summary>
        public NvMergeControlVM(NvMergeService nvMergeService, bool isMergeWithNVFile = true)
        {
            _nvMergeService = nvMergeService;
            if(isMergeWithNVFile)
            {
                NvFilesAvailableLocally = new ObservableCollection<string>(_nvMergeService.GetSavedOpenNvFiles());
                // True only when the service returned at least one file.
                IsSelectFileFromPfcEnabled = NvFilesAvailableLocally?.Any() ?? false;
            }
            mergeTypes = new ObservableCollection<MergeType>();
            // One MergeType is created per enum value, in the order EnumHelper returns them. The
            // first one, if any, becomes the default selection, so OnMerge has an action to pass.
            foreach(var mergeAction in EnumHelper.GetValues<NVEngineMergeAction>())
            {
                mergeTypes.Add(new MergeType(mergeAction));
            }

            mergeTypeSelected = mergeTypes.FirstOrDefault();
        }

        public string Source1
        {
            get { return source1; }
            set
            {
                // Example: if Source2 is "a.qcn" and Source1 is set to "a.qcn", source1 becomes
                // empty and IsSameFileSelected turns true; setting Source1 to "b.qcn" afterwards
                // clears the flag. Both source setters write this flag, so whichever ran last
                // decides its value. The notification is raised in both branches, so the view also
                // shows the emptied text.
                if(value == source2)
                {
                    source1 = string.Empty;
                    IsSameFileSelected = true;
                }
                else
                {
                    IsSameFileSelected = false;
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
                // Mirror of the Source1 rule: a path equal to source1 is dropped and the same-file
                // flag is set.
                if(value == source1)
                {
                    source2 = string.Empty;
                    IsSameFileSelected = true;
                }
                else
                {
                    IsSameFileSelected = false;
                    source2 = value;
                }

                OnPropertyChanged(nameof(Source2));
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
                // Notifies only when the value actually changes.
                if(isSelectFileFromPfcEnabled != value)
                {
                    isSelectFileFromPfcEnabled = value;
                    OnPropertyChanged(nameof(IsSelectFileFromPfcEnabled));
                }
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
                // Unlike the other flags, this notifies on every set, even when the value is
                // unchanged.
                sameFileSelected = value;
                OnPropertyChanged(nameof(IsSameFileSelected)); 
            }
        }

        public string Output
        {
            get { return output; }
            set
            {
                output = value;
                OnPropertyChanged(nameof(Output)); 
            }
        }

        public string SelectedSource1
        {
            get { return selectedSource1; }
            set
            {
                selectedSource1 = value;
                // Forwarding goes through the Source1 setter so the same-file check applies.
                // SelectedSource1 keeps the picked value even if Source1 ends up empty.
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
                Source2 = value;
                OnPropertyChanged(nameof(SelectedSource2));
            }
        }

        public string SelectedOutput
        {
            get { return selectedOutput; }
            set
            {
                selectedOutput = value;
                // Output has no same-file check, so any selected value is taken as it is.
                Output = value;
                OnPropertyChanged(nameof(SelectedOutput));
            }
        }

        public ObservableCollection<MergeType> MergeTypes
        {
            get { return mergeTypes; }
        }

        public MergeType MergeTypeSelected
        {
            get { return mergeTypeSelected; }
            set
            {
                mergeTypeSelected = value;
                OnPropertyChanged(nameof(MergeTypeSelected));
            }
        }

        public ObservableCollection<string> NvFilesAvailableLocally
        {
            get { return nvFilesAvailableLocally; }
            set
            {
                nvFilesAvailableLocally = value;
                OnPropertyChanged(nameof(NvFilesAvailableLocally));
            }
        }

        public string TypeToolTip
        {
            get { return typeToolTip; }
            set
            {
                typeToolTip = value;
                OnPropertyChanged(nameof(TypeToolTip));
            }
        }

        public bool IsNDREnabled
        {
            get
            {
                return isndrEnabled;
            }
            set
            {
                // Notifies only on a change. OnMerge reads this flag to choose between Merge2 and
                // Merge.
                if(value != isndrEnabled)
                {
                    isndrEnabled = value;
                    OnPropertyChanged(nameof(IsNDREnabled));
                }
            }
        }

        public ICommand BrowseSource1
        {
            get
            {
                // Each command is created on first read and then reused, so every binding gets the
                // same instance.
                if(browseSource1 == null)
                {
                    browseSource1 = new RelayCommand(parameter => OnBrowseSource1());
                }

                return browseSource1;
            }
        }

        public ICommand BrowseSource2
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

        public ICommand BrowseOutput
        {
            get
            {
                if(browseOutput == null)
                {
                    browseOutput = new RelayCommand(parameter => OnBrowseOutput());
                }

                return browseOutput;
            }
        }

        public ICommand Merge
        {
            get
            {
                if(merge == null)
                {
                    // The can-execute delegate is CanMerge, so the command's availability follows
                    // the three path fields.
                    merge = new RelayCommand(parameter => OnMerge(), parameter => CanMerge());
                }

                return merge;
            }
        }

        public bool IsUnsavedFilesWarningVisible
        {
            // This is asked of the service on every read; this class raises no change notification
            // for it.
            get { return _nvMergeService.IsAnyOpendNvFileUnsaved(); }
        }

        private void OnBrowseSource1()
        {
            OpenFileDialog dialog = new OpenFileDialog
            {
                Title = "Select Source NV File",
                Filter = "NV item data files (*.xml;*.qcn;*.xqcn)|*.xml;*.qcn;*.xqcn",
                FilterIndex = 2
            };

            var result = dialog.ShowDialog();

            if(result == true)
            {
                // The pick goes through the Source1 setter, so choosing the same file as Source2
                // leaves Source1 empty.
                Source1 = dialog.FileName;
            }
        }

        private void OnBrowseSource2()
        {
            OpenFileDialog dialog = new OpenFileDialog
            {
                Title = "Select Source NV File",
                Filter = "NV item data files (*.xml;*.qcn;*.xqcn)|*.xml;*.qcn;*.xqcn",
                FilterIndex = 2
            };

            var result = dialog.ShowDialog();

            if(result == true)
            {
                Source2 = dialog.FileName;
            }
        }

        private void OnBrowseOutput()
        {
            // A save dialog lets the user name a file that does not exist yet. The result is
            // stored as Output without any further check.
            SaveFileDialog dialog = new SaveFileDialog()
            {
                Title = "Select Output NV File",
                Filter = "NV item data files (*.xml;*.qcn;*.xqcn)|*.xml;*.qcn;*.xqcn",
                FilterIndex = 2
            };

            var result = dialog.ShowDialog();

            if(result == true)
            {
                Output = dialog.FileName;
            }
        }
       
        private bool CanMerge()
        {
            // Only non-blank text is required; whether the files exist is not checked here.
            // Example: Source1 "a.xml", Source2 "b.xml" and Output "   " gives false.
            if(!string.IsNullOrWhiteSpace(Source1) &&
                !string.IsNullOrWhiteSpace(Source2) &&
                !string.IsNullOrWhiteSpace(Output))
            {
                return true;
            }

            return false;
        }

        private void OnMerge()
        {
            // With NDR on, Merge2 also receives the flag. Otherwise the plain Merge gets the same
            // three paths and the selected action.
            if(IsNDREnabled)
            {
                _nvMergeService.Merge2(Source1, Source2, Output, MergeTypeSelected.Action, IsNDREnabled);
            }
            else
            {
                _nvMergeService.Merge(Source1, Source2, Output, MergeTypeSelected.Action);
            }
            
        }

    }
}
