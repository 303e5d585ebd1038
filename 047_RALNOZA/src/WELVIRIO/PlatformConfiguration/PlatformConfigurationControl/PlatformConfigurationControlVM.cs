/*
 * Presents one platform configuration, a tree of folders, NV files and RF configuration files, to
 * a WPF view, and turns menu and toolbar actions into calls on the shared platform service and
 * aggregate. User commands open dialogs and pass the chosen paths to the service. The service's
 * new, open and close events then rebuild or clear the tree view model. Commands that act on one
 * node forward to the command of the node selected in the tree. Node-selection messages from the
 * message bus drive the MenuEnabler flags, and NV loading messages switch IsEnabled off and back
 * on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Reflection;
using Microsoft.Win32;
using System.Linq;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.BaseNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.RootNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.FolderNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.FileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.NVFileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.NVFileItemNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.RFCFileNode;
using RootNode = RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.RootNode;
using FolderNode = RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.FolderNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.Validation;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.NvDiff;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.NvMerge;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationMessages;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.Messages;
using RALNOZA.QRCT.ModuleLib.RFConfig;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV.Exporters;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Platform;
using RALNOZA.QRCT.PlatformConfiguration.Mvvm;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.SecondaryToolBars;
using RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig;
using System.Windows.Controls.Primitives;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl
{
    /// <summary>
    /// Subscribes to two message types, so the bus delivers both OnNodeSelected and NVLoading
    /// messages to the matching OnMessage overloads once the constructor has registered this
    /// instance.
    /// </summary>
    public class PlatformConfigurationControlVM : ViewModelBase, ISubscriber<OnNodeSelected>,
        ISubscriber<NVLoading>
    {
        /// <summary>
        /// Holds the current platform and its recent files. Both the open/new handlers and the
        /// save/close guards read CurrentPlatform from it, so it must be the same instance the
        /// service works on.
        /// </summary>
        private readonly PlatformConfigurationAggregate _platformConfigurationAggregate;
        /// <summary>
        /// Runs every file and platform operation. It also raises the events that rebuild or clear
        /// the tree, so its event order decides when this view model refreshes.
        /// </summary>
        private readonly PlatformConfigurationService _platformConfigurationService;
        /// <summary>
        /// Consulted for the version control toolbar visibility and used to open the version
        /// control view.
        /// </summary>
        private readonly VersionControlClientService _versionControlClientService;
        /// <summary>
        /// Gates the validation toolbar item and is handed to the validation control when it is
        /// shown.
        /// </summary>
        private readonly ValidationEngineService _validationEngineService;
        /// <summary>
        /// Bus that this instance subscribes to in the constructor for node-selection and NV
        /// loading messages.
        /// </summary>
        private readonly IMessageBus _platformConfigurationMessageBus;

        /// <summary>
        /// Backing value for PlatformName. Nothing in this class assigns it except through the
        /// property setter.
        /// </summary>
        private string platformName;
        /// <summary>
        /// Tree view model for the open platform. It is null before any platform is opened and
        /// after close, which is why most node-forwarding commands use null-conditional access.
        /// </summary>
        private PlatformConfigurationTreeVM platformConfigurationTree;

        #region Command_Holder
        /// <summary>
        /// Every command field below starts null and is created once, on the first read of its
        /// ICommand property. Later reads return the same RelayCommand instance.
        /// </summary>
        private RelayCommand addFolder;
        private RelayCommand addNewNVFile;
        private RelayCommand addExistingNVFile;
        private RelayCommand addExistingRFCFile;
        private RelayCommand addExistingPlatformGPIOFile;
        private RelayCommand addExistingLTETimingFile;
        private RelayCommand addExistingMMWAntennaModuleFile;
        private RelayCommand addExistingNR5GTimingFilee;
        private RelayCommand addExistingResourcesAllocationFile;
        private RelayCommand addExistingRFCalInputFile;
        private RelayCommand addExistingPAParamFile;
        private RelayCommand addExistingAPTCharFile;
        private RelayCommand addExistingQSEQFile;
        private RelayCommand addQSEQTestFile;
        private RelayCommand newPlatform;
        private RelayCommand newNvFile;
        private RelayCommand openPlatform;
        private RelayCommand openRecent;
        private RelayCommand closePlatform;
        private RelayCommand save;
        private RelayCommand saveAny;
        private RelayCommand saveAll;
        private RelayCommand openNVFile;
        private RelayCommand openRFCFile;
        private RelayCommand openPlatformGPIOFile;
        private RelayCommand openLTETimingFile;
        private RelayCommand openmmWAntennaModuleFile;
        private RelayCommand openNR5GTimingFile;
        private RelayCommand openResourcesAllocationFile;
        private RelayCommand openRFCalInputFile;
        private RelayCommand openPAParamFile;
        private RelayCommand openAPTCharFile;
        private RelayCommand openQSEQConfigFile;
        private RelayCommand openQSEQTestFile;
        private RelayCommand openNVFileFromMobile;
        private RelayCommand openNVFileFromMobile_t;
        private RelayCommand openNVFileFromMobileQpst;
        private RelayCommand openFilterToolBar;
        private RelayCommand openSearchToolBar;
        private RelayCommand openAddNvItemToolBar;
        private RelayCommand openOpenSelectedFromMobileToolBar;
        private RelayCommand openVersionControl;
        private RelayCommand deleteNvItem;
        private RelayCommand exportNVToFile;
        private RelayCommand exportNVToMobile;
        private RelayCommand exportSelectedNVToFile;
        private RelayCommand exportSelectedNVToMobile;
        private RelayCommand saveNVFile;
        private RelayCommand refresh;
        private RelayCommand rename;
        private RelayCommand remove;
        private RelayCommand reReference;
        private RelayCommand showInExplorer;
        private RelayCommand diffNVFile;
        private RelayCommand diffNVFiles;
        private RelayCommand validate;
        private RelayCommand mergeNVFile;
        private RelayCommand mergeNVFiles;
        #endregion

        /// <summary>
        /// The single toolbar currently shown under the main toolbar, or null when none is shown.
        /// The toggle methods compare it by reference against the instances below.
        /// </summary>
        private SecondaryToolBarVM secondaryToolBar;
        /// <summary>
        /// Rebuilt by InitializeSecondaryToolBars for each new or opened platform, so it always
        /// points at the current tree.
        /// </summary>
        private FilterToolBarVM filterToolBar;
        private SearchToolBarVM searchToolBar;
        /// <summary>
        /// Created only when an NV file node is selected, bound to that node, and null until the
        /// first such selection.
        /// </summary>
        private NvItemAddToolBarVM nvItemAddToolBar;
        /// <summary>
        /// Replaced with a fresh instance every time its toolbar is opened.
        /// </summary>
        private OpenSelectedFromMobileToolBarVM openSelectedFromMobileToolBar;

        /// <summary>
        /// Visibility flags for menu and toolbar items. They are cleared by DisableAll and then set
        /// again by OnNodeSelected and the open-platform handler.
        /// </summary>
        private MenuEnabler _menuEnabler;
        /// <summary>
        /// Parameterless constructor for XAML or designer use. It pulls the shared service, client,
        /// engine and aggregate instances from PlatformConfigurationApp and the bus from its
        /// factory, so all such view models share one platform state.
        /// </summary>
        public PlatformConfigurationControlVM() : this(
            PlatformConfigurationApp.ServiceInstance,
            PlatformConfigurationApp.VersionClientControlService,
            PlatformConfigurationApp.ValidationEngineService,
            PlatformConfigurationApp.AggregateInstance,
            PlatformConfigurationMessageBusFactory.PlatformConfigurationMessageBus)
        {
        }



        /// <summary>
        /// Stores the dependencies and then wires the service events and bus subscription. Events
        /// raised before this constructor finishes are not seen by this instance.
        /// </summary>
        public PlatformConfigurationControlVM(PlatformConfigurationService platformConfigurationService,
            VersionControlClientService versionControlClientService,
            ValidationEngineService validationEngineService,
            PlatformConfigurationAggregate platformConfigurationAggregate
            , IMessageBus platformConfigurationMessageBus)
        {
            _platformConfigurationService = platformConfigurationService;
            _versionControlClientService = versionControlClientService;
            _validationEngineService = validationEngineService;
            _platformConfigurationAggregate = platformConfigurationAggregate;
            // These resolve to the (sender, EventArgs) overloads, which react to service state
            // changes. The parameterless overloads with the same names are the user-command entry
            // points that ask the service to act.
            _platformConfigurationService.OnNewPlatform += OnNewPlatform;
            _platformConfigurationService.OnOpenPlatform += OnOpenPlatform;
            _platformConfigurationService.OnSavePlatform += OnSavePlatform;
            _platformConfigurationService.OnClosePlatform += OnClosePlatform;
            // Created fresh with all flags at their initial values until the first platform event
            // or selection sets them.
            _menuEnabler = new MenuEnabler(); ;
            _platformConfigurationMessageBus = platformConfigurationMessageBus;
            // Registers this instance for both ISubscriber message types. It comes last so the
            // handlers never run against unassigned fields.
            _platformConfigurationMessageBus.SubscribeMessages(this);
        }

        /// <summary>
        /// Checked on each read rather than cached, so the menu item reflects whether an NV engine
        /// is available at the moment the binding asks.
        /// </summary>
        public bool IsOpenExistingNVFileVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<INVEngine>();
            }
        }

        #region Platform_RFC

        /// <summary>
        /// True when at least one of the six RF configuration engines is available. For example, if
        /// only the GPIO engine is present, IsOpenExistingPlatformGPIOFileVisible is true and so is
        /// this group entry.
        /// </summary>
        public bool IsOpenRFCVisible
        {
            get
            {
                return IsOpenExistingRFCFileVisible || IsOpenExistingPlatformGPIOFileVisible || IsOpenExistingLTETimingFileVisible || IsOpenExistingMMWAntennaModuleFileVisible || IsOpenExistingNR5GTimingFileVisible || IsOpenExistingResourcesAllocationFileVisible;
            }
        }

        /// <summary>
        /// Like the other engine checks, this queries the RFConfigController on every read and
        /// reports whether an engine of the named interface type is available.
        /// </summary>
        public bool IsOpenExistingRFCFileVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<IRFCEngine>();
            }
        }

        public bool IsOpenExistingPlatformGPIOFileVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<IPlatformGPIOEngine>();
            }
        }

        public bool IsOpenExistingLTETimingFileVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<IPlaftorm_LTE_Timing>();
            }
        }

        public bool IsOpenExistingMMWAntennaModuleFileVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<ImmW_Antenna_Module>();
            }
        }

        public bool IsOpenExistingNR5GTimingFileVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<IPlaftorm_NR5G_Timing>();
            }
        }

        public bool IsOpenExistingResourcesAllocationFileVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<IResources_Allocation>();
            }
        }

        #endregion

        #region RFCal

        /// <summary>
        /// Group visibility for the RF Cal submenu: true if any of the RF Cal input, PA param or
        /// APT char engines is available.
        /// </summary>
        public bool IsOpenRFCalVisible
        {
            get
            {
                return IsOpenExistingRFCalInputFileVisible || IsOpenExistingPAParamFileVisible || IsOpenExistingAPTCharFileVisible;
            }
        }

        public bool IsOpenExistingRFCalInputFileVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<IRFCalInputEngine>();
            }
        }

        public bool IsOpenExistingPAParamFileVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<IPAParamEngine>();
            }
        }

        public bool IsOpenExistingAPTCharFileVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<IAPTCharEngine>();
            }
        }

        #endregion

        #region QSEQ

        /// <summary>
        /// Group visibility for the QSEQ submenu: true if either the config engine or the test
        /// record engine is available.
        /// </summary>
        public bool IsOpenQSEQVisible
        {
            get
            {
                return IsOpenExistingQSEQFileVisible || IsOpenQSEQTestFileVisible;
            }
        }

        public bool IsOpenExistingQSEQFileVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<IQSEQConfigEngine>();
            }
        }

        public bool IsOpenQSEQTestFileVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<IQSEQ_TestRecord_Engine>();
            }
        }

        #endregion

        /// <summary>
        /// Exposes the shared flag object itself, so the view binds directly to its properties and
        /// sees later flag changes.
        /// </summary>
        public MenuEnabler MenuEnabler { get { return _menuEnabler; } }
        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged.
        /// </summary>
        public String PlatformName
        {
            get
            {
                return platformName;
            }

            set
            {
                platformName = value;
                OnPropertyChanged("PlatformName");
            }
        }

        /// <summary>
        /// Setting this replaces the whole tree view model. Handlers set it before building the
        /// secondary toolbars, because those capture the current tree.
        /// </summary>
        public PlatformConfigurationTreeVM PlatformConfigurationTree
        {
            get
            {
                return platformConfigurationTree;
            }

            set
            {
                platformConfigurationTree = value;
                OnPropertyChanged("PlatformConfigurationTree");
            }
        }

        /// <summary>
        /// Returns a new list copied from the aggregate on each read, so callers can change it
        /// without touching the aggregate's list.
        /// </summary>
        public List<FileBase> RecentlyUsedFiles
        {
            get
            {
                return new List<FileBase>(_platformConfigurationAggregate.RecentFiles);
            }
        }

        /// <summary>
        /// Builds a copy through RecentlyUsedFiles just to count it. With zero recent files the
        /// Recent menu is disabled.
        /// </summary>
        public Boolean IsRecentMenuEnabled
        {
            get
            {
                if (RecentlyUsedFiles.Count == 0)
                {
                    return false;
                }

                return true;
            }
        }


        #region SaveByDefault
        /// <summary>
        /// Starts true so the control is usable before any NVLoading message arrives.
        /// </summary>
        private bool isEnabled = true;
        #endregion
        /// <summary>
        /// Raises PropertyChanged only on an actual change. NVLoading messages set it to false
        /// while loading and back to true afterwards.
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }
        #region Commands

        /// <summary>
        /// Opens a file picker for .pfc files. The tree rebuild happens later, when the service
        /// raises its open event.
        /// </summary>
        public ICommand OpenPlatform
        {
            get
            {
                if (openPlatform == null)
                {
                    openPlatform = new RelayCommand((parameter) =>
                        {
                            OnOpenPlatform();
                        });
                }

                return openPlatform;
            }
        }

        /// <summary>
        /// The command parameter is cast to FileBase. A parameter of any other type becomes null
        /// and OnOpenRecent returns at once.
        /// </summary>
        public ICommand OpenRecent
        {
            get
            {
                if (openRecent == null)
                {
                    openRecent = new RelayCommand((parameter) => { OnOpenRecent(parameter as FileBase); });
                }

                return openRecent;
            }
        }
        public ICommand NewPlatform
        {
            get
            {
                if (newPlatform == null)
                {
                    newPlatform = new RelayCommand((parameter) => { OnNewPlatform(); });
                }

                return newPlatform;
            }
        }

        /// <summary>
        /// Its CanExecute is false when no platform is current, so the close entry is disabled
        /// until one is opened or created.
        /// </summary>
        public ICommand ClosePlatform
        {
            get
            {
                if (closePlatform == null)
                {
                    // The parameter name here is unused; only the CanExecute lambda reads state.
                    closePlatform = new RelayCommand((paramter) => { OnClosePlatform(); },
                        (parameter) => { return CanClosePlatform(); });
                }

                return closePlatform;
            }
        }

        public ICommand NewNvFile
        {
            get
            {
                if (newNvFile == null)
                {
                    newNvFile = new RelayCommand((parameter) => { OnNewNvfile(); });
                }

                return newNvFile;
            }
        }
        /// <summary>
        /// Combined save command whose CanExecute and Execute both consult the MenuEnabler save
        /// flags, so what it saves depends on the last node selection.
        /// </summary>
        public ICommand SaveAny
        {
            get
            {
                if (saveAny == null)
                {
                    saveAny = new RelayCommand((parameter) =>
                        {
                            OnSaveAny();
                        },
                                  (parameter) =>
                                  {
                                      return CanSaveAny();
                                  });
                }

                return saveAny;
            }
        }
        /// <summary>
        /// Saves only the platform file, and is enabled only when a platform exists and the service
        /// reports it can save.
        /// </summary>
        public ICommand Save
        {
            get
            {
                if (save == null)
                {
                    save = new RelayCommand((parameter) =>
                    {
                        OnSavePlatform();
                    },
                                  (parameter) =>
                                  {
                                      return CanSavePlatform();
                                  });
                }

                return save;
            }
        }
        /// <summary>
        /// Per-node diff, enabled only when the selected node is an NV file or RFC file node whose
        /// own CanDiff agrees.
        /// </summary>
        public ICommand Diff
        {
            get
            {
                if (diffNVFile == null)
                {
                    diffNVFile = new RelayCommand(p => OnDiff(), p => CanDiff());
                }

                return diffNVFile;
            }
        }

        /// <summary>
        /// Opens the standalone NV diff control without depending on the selection. It has no
        /// CanExecute, so it is always enabled.
        /// </summary>
        public ICommand NVDiff
        {
            get
            {
                if (diffNVFiles == null)
                {
                    diffNVFiles = new RelayCommand(p => OnNVDiff());
                }

                return diffNVFiles;
            }
        }

        /// <summary>
        /// Opens the validation control for the current platform. It has no CanExecute guard of its
        /// own; the toolbar item's visibility comes from IsValidationEngineToolBarItemVisibile.
        /// </summary>
        public ICommand Validate
        {
            get
            {
                if (validate == null)
                {
                    validate = new RelayCommand(p => OnValidate());
                }

                return validate;
            }
        }

        /// <summary>
        /// Per-node merge, enabled only when the selected node is an NV file node that reports
        /// CanMerge.
        /// </summary>
        public ICommand Merge
        {
            get
            {
                if (mergeNVFile == null)
                {
                    mergeNVFile = new RelayCommand(p => OnMerge(), p => CanMerge());
                }

                return mergeNVFile;
            }
        }
        /// <summary>
        /// Opens the standalone NV merge control for the current platform and is always enabled.
        /// </summary>
        public ICommand NVMerge
        {
            get
            {
                if (mergeNVFiles == null)
                {
                    mergeNVFiles = new RelayCommand(p => OnNVMerge());
                }

                return mergeNVFiles;
            }
        }
        /// <summary>
        /// Saves every modified file through the service, enabled only when a platform exists and
        /// the service's CanSaveAll agrees.
        /// </summary>
        public ICommand SaveAll
        {
            get
            {
                if (saveAll == null)
                {
                    saveAll = new RelayCommand((parameter) =>
                    {
                        OnSaveAll();
                    },
                                  (parameter) =>
                                  {
                                      return CanSaveAll();
                                  });
                }

                return saveAll;
            }
        }

        /// <summary>
        /// Each open command below shows a file dialog with a type-specific title and filter, then
        /// passes the chosen path to the matching service open method.
        /// </summary>
        public ICommand OpenNVFile
        {
            get
            {
                if (openNVFile == null)
                {
                    openNVFile = new RelayCommand((parameter) => { OnOpenNVFile(); });
                }

                return openNVFile;
            }
        }

        /// <summary>
        /// Opens an RFC file; the dialog accepts .xml and .rfxml.
        /// </summary>
        public ICommand OpenRFCFile
        {
            get
            {
                if (openRFCFile == null)
                {
                    openRFCFile = new RelayCommand((parameter) => { OnOpenRFCFile(); });
                }

                return openRFCFile;
            }
        }

        public ICommand OpenPlatformGPIOFile
        {
            get
            {
                if (openPlatformGPIOFile == null)
                {
                    openPlatformGPIOFile = new RelayCommand((parameter) => { OnOpenPlatformGPIOFile(); });
                }

                return openPlatformGPIOFile;
            }
        }

        public ICommand OpenLTETimingFile
        {
            get
            {
                if (openLTETimingFile == null)
                {
                    openLTETimingFile = new RelayCommand((parameter) => { OnOpenLTETimingFile(); });
                }

                return openLTETimingFile;
            }
        }

        public ICommand OpenmmWAntennaModuleFile
        {
            get
            {
                if (openmmWAntennaModuleFile == null)
                {
                    openmmWAntennaModuleFile = new RelayCommand((parameter) => { OnOpenMMWAntennaModuleFile(); });
                }

                return openmmWAntennaModuleFile;
            }
        }

        public ICommand OpenNR5GTimingFile
        {
            get
            {
                if (openNR5GTimingFile == null)
                {
                    openNR5GTimingFile = new RelayCommand((parameter) => { OnOpenNR5GTimingFile(); });
                }

                return openNR5GTimingFile;
            }
        }

        public ICommand OpenResourcesAllocationFile
        {
            get
            {
                if (openResourcesAllocationFile == null)
                {
                    openResourcesAllocationFile = new RelayCommand((parameter) => { OnOpenResourcesAllocationFile(); });
                }

                return openResourcesAllocationFile;
            }
        }

        /// <summary>
        /// Opens an RF Cal input file; its filter, like the PA param and APT char ones, accepts
        /// only .xml.
        /// </summary>
        public ICommand OpenRFCalInputFile
        {
            get
            {
                if (openRFCalInputFile == null)
                {
                    openRFCalInputFile = new RelayCommand((parameter) => { OnOpenRFCalInputFile(); });
                }

                return openRFCalInputFile;
            }
        }

        public ICommand OpenPAParamFile
        {
            get
            {
                if (openPAParamFile == null)
                {
                    openPAParamFile = new RelayCommand((parameter) => { OnOpenPAParamFile(); });
                }

                return openPAParamFile;
            }
        }

        public ICommand OpenAPTCharFile
        {
            get
            {
                if (openAPTCharFile == null)
                {
                    openAPTCharFile = new RelayCommand((parameter) => { OnOpenAPTCharFile(); });
                }

                return openAPTCharFile;
            }
        }

        /// <summary>
        /// QSEQ config files use the .xrfver extension, unlike the XML-based files above.
        /// </summary>
        public ICommand OpenQSEQConfigFile
        {
            get
            {
                if (openQSEQConfigFile == null)
                {
                    openQSEQConfigFile = new RelayCommand((parameter) => { OnOpenQSEQConfigFile(); });
                }

                return openQSEQConfigFile;
            }
        }

        public ICommand OpenQSEQTestFile
        {
            get
            {
                if (openQSEQTestFile == null)
                {
                    openQSEQTestFile = new RelayCommand((parameter) => { OnOpenQSEQTestFile(); });
                }

                return openQSEQTestFile;
            }
        }

        /// <summary>
        /// Reads NV data from a connected device through the service; no file dialog is involved
        /// here.
        /// </summary>
        public ICommand OpenNVFileFromMobile
        {
            get
            {
                if (openNVFileFromMobile == null)
                {
                    openNVFileFromMobile = new RelayCommand((parameter) => { OnOpenNVFileFromMobile(); });
                }

                return openNVFileFromMobile;
            }
        }
        /// <summary>
        /// Property name and backing field differ here (OpenNVFileFromMobile_legacy and
        /// openNVFileFromMobile_t). Both route to the service's OpenNVFileFromMobile_Legacy.
        /// </summary>
        public ICommand OpenNVFileFromMobile_legacy
        {
            get
            {
                if (openNVFileFromMobile_t == null)
                {
                    openNVFileFromMobile_t = new RelayCommand((parameter) => { OnOpenNVFileFromMobilelegacy(); });
                }

                return openNVFileFromMobile_t;
            }
        }

        /// <summary>
        /// A third device-read path, routed to OpenNVFileFromMobileQpst on the service.
        /// </summary>
        public ICommand OpenNVFileFromMobileQpst
        {
            get
            {
                if (openNVFileFromMobileQpst == null)
                {
                    openNVFileFromMobileQpst = new RelayCommand((prameter) => { OnOpenNVFileFromMobileQpst(); });
                }
                return openNVFileFromMobileQpst;
            }
        }
        /// <summary>
        /// Toggles the filter toolbar: a second invocation while it is shown hides it.
        /// </summary>
        public ICommand OpenFilterToolBar
        {
            get
            {
                if (openFilterToolBar == null)
                {
                    openFilterToolBar = new RelayCommand((parameter) => { OnOpenFilterToolBar(); });
                }

                return openFilterToolBar;
            }
        }

        public ICommand OpenSearchToolBar
        {
            get
            {
                if (openSearchToolBar == null)
                {
                    openSearchToolBar = new RelayCommand((parameter) => { OnOpenSearchToolBar(); });
                }

                return openSearchToolBar;
            }
        }

        public ICommand OpenAddNvItemToolBar
        {
            get
            {
                if (openAddNvItemToolBar == null)
                {
                    openAddNvItemToolBar = new RelayCommand((parameter) => { OnOpenAddNvItemToolBar(); });
                }

                return openAddNvItemToolBar;
            }
        }

        /// <summary>
        /// Unlike the other toolbar commands, this always shows a newly built toolbar rather than
        /// toggling.
        /// </summary>
        public ICommand OpenOpenSelectedFromMobileToolBar
        {
            get
            {
                if (openOpenSelectedFromMobileToolBar == null)
                {
                    openOpenSelectedFromMobileToolBar = new RelayCommand((parameter) => { OnOpenOpenSelectedFromMobileToolBar(); });
                }

                return openOpenSelectedFromMobileToolBar;
            }
        }

        /// <summary>
        /// Hands off to the version control client service; visibility of its toolbar item is
        /// governed separately.
        /// </summary>
        public ICommand OpenVersionControl
        {
            get
            {
                if (openVersionControl == null)
                {
                    openVersionControl = new RelayCommand((parameter) => { OnOpenVersionControl(); });
                }

                return openVersionControl;
            }
        }

        /// <summary>
        /// Removes the selected node through its own Remove command, whatever kind of node it is.
        /// </summary>
        public ICommand DeleteNvItem
        {
            get
            {
                if (deleteNvItem == null)
                {
                    deleteNvItem = new RelayCommand((parameter) => { OnDeleteNvItem(); });
                }

                return deleteNvItem;
            }
        }

        /// <summary>
        /// Whole-file NV export to disk; the format is chosen through the save dialog's filter
        /// index.
        /// </summary>
        public ICommand ExportNVToFile
        {
            get
            {
                if (exportNVToFile == null)
                {
                    exportNVToFile = new RelayCommand((parameter) => { OnExportNVToFile(); });
                }

                return exportNVToFile;
            }
        }

        public ICommand ExportNVToMobile
        {
            get
            {
                if (exportNVToMobile == null)
                {
                    exportNVToMobile = new RelayCommand((parameter) => { OnExportNVToMobile(); });
                }

                return exportNVToMobile;
            }
        }

        /// <summary>
        /// Export of the selected NV items to disk, using the same three filter choices as the
        /// whole-file export.
        /// </summary>
        public ICommand ExportSelectedNVToFile
        {
            get
            {
                if (exportSelectedNVToFile == null)
                {
                    exportSelectedNVToFile = new RelayCommand((parameter) => { OnExportSelectedNVToFile(); });
                }

                return exportSelectedNVToFile;
            }
        }

        public ICommand ExportSelectedNVToMobile
        {
            get
            {
                if (exportSelectedNVToMobile == null)
                {
                    exportSelectedNVToMobile = new RelayCommand((parameter) => { OnExportSelectedNVToMobile(); });
                }

                return exportSelectedNVToMobile;
            }
        }

        /// <summary>
        /// Saves the NV file that contains the current selection, walking up the tree if an item
        /// inside it is selected.
        /// </summary>
        public ICommand SaveNVFile
        {
            get
            {
                if (saveNVFile == null)
                {
                    saveNVFile = new RelayCommand((parameter) => { OnSaveNVFile(); });
                }

                return saveNVFile;
            }
        }

        /// <summary>
        /// Rename, Refresh, Remove, ReReference and ShowInExplorer all forward to the same-named
        /// command on the selected node view model.
        /// </summary>
        public ICommand Rename
        {
            get
            {
                if (rename == null)
                {
                    rename = new RelayCommand((parameter) => { OnRename(); });
                }

                return rename;
            }
        }

        public ICommand Refresh
        {
            get
            {
                if (refresh == null)
                {
                    refresh = new RelayCommand((parameter) => { OnRefresh(); });
                }

                return refresh;
            }
        }

        public ICommand Remove
        {
            get
            {
                if (remove == null)
                {
                    remove = new RelayCommand((parameter) => { OnRemove(); });
                }

                return remove;
            }
        }

        public ICommand ReReference
        {
            get
            {
                if (reReference == null)
                {
                    reReference = new RelayCommand((parameter) => { OnReReference(); });
                }

                return reReference;
            }
        }

        public ICommand ShowInExplorer
        {
            get
            {
                if (showInExplorer == null)
                {
                    showInExplorer = new RelayCommand((parameter) => { OnShowInExplorer(); });
                }

                return showInExplorer;
            }
        }
        #endregion

        #region ToolBar Operations
        /// <summary>
        /// Every Add command below follows the same dispatch: only a selected root or folder node
        /// handles it, by running its own command with a null parameter. Any other selection, or no
        /// tree at all, makes the command a no-op.
        /// </summary>
        public ICommand AddFolder
        {
            get
            {
                if (addFolder == null)
                {
                    addFolder = new RelayCommand((parameter) =>
                    {
                        // A null tree or null selection switches on null, matches neither type
                        // pattern and falls to default.
                        switch (platformConfigurationTree?.SelectedNodeVM)
                        {
                            // The pattern variable is unused; the body re-reads and casts
                            // SelectedNodeVM. Both cases run the same-named command on the matched
                            // node type.
                            case RootNode.RootNodeVM root:
                                (platformConfigurationTree?.SelectedNodeVM as RootNode.RootNodeVM)?.AddFolder.Execute(null);
                                break;
                            case FolderNode.FolderNodeVM folder:
                                (platformConfigurationTree?.SelectedNodeVM as FolderNode.FolderNodeVM)?.AddFolder.Execute(null);
                                break;
                            // File and NV item nodes land here, so adding is only possible under
                            // the root or a folder.
                            default:
                                break;
                        }
                    });
                }

                return addFolder;
            }
        }

        /// <summary>
        /// Adds a new NV file under the selected root or folder, by the dispatch described for
        /// AddFolder.
        /// </summary>
        public ICommand AddNewNVFile
        {
            get
            {
                if (addNewNVFile == null)
                {
                    addNewNVFile = new RelayCommand((parameter) =>
                    {
                        switch (platformConfigurationTree?.SelectedNodeVM)
                        {
                            case RootNode.RootNodeVM root:
                                (platformConfigurationTree?.SelectedNodeVM as RootNode.RootNodeVM)?.AddNewNVFile.Execute(null);
                                break;
                            case FolderNode.FolderNodeVM folder:
                                (platformConfigurationTree?.SelectedNodeVM as FolderNode.FolderNodeVM)?.AddNewNVFile.Execute(null);
                                break;
                            default:
                                break;
                        }
                    });
                }

                return addNewNVFile;
            }
        }

        /// <summary>
        /// Adds an existing NV file from disk under the selected root or folder node.
        /// </summary>
        public ICommand AddExistingNVFile
        {
            get
            {
                if (addExistingNVFile == null)
                {
                    addExistingNVFile = new RelayCommand((parameter) =>
                    {
                        switch (platformConfigurationTree?.SelectedNodeVM)
                        {
                            case RootNode.RootNodeVM root:
                                (platformConfigurationTree?.SelectedNodeVM as RootNode.RootNodeVM)?.AddExistingNVFile.Execute(null);
                                break;
                            case FolderNode.FolderNodeVM folder:
                                (platformConfigurationTree?.SelectedNodeVM as FolderNode.FolderNodeVM)?.AddExistingNVFile.Execute(null);
                                break;
                            default:
                                break;
                        }
                    });
                }

                return addExistingNVFile;
            }
        }

        /// <summary>
        /// Adds an existing RFC file under the selected root or folder; other selections do
        /// nothing.
        /// </summary>
        public ICommand AddExistingRFCFile
        {
            get
            {
                if (addExistingRFCFile == null)
                {
                    addExistingRFCFile = new RelayCommand((parameter) =>
                    {
                        switch (platformConfigurationTree?.SelectedNodeVM)
                        {
                            case RootNode.RootNodeVM root:
                                (platformConfigurationTree?.SelectedNodeVM as RootNode.RootNodeVM)?.AddExistingRFCFile.Execute(null);
                                break;
                            case FolderNode.FolderNodeVM folder:
                                (platformConfigurationTree?.SelectedNodeVM as FolderNode.FolderNodeVM)?.AddExistingRFCFile.Execute(null);
                                break;
                            default:
                                break;
                        }
                    });
                }

                return addExistingRFCFile;
            }
        }

        /// <summary>
        /// Adds an existing platform GPIO file under the selected root or folder.
        /// </summary>
        public ICommand AddExistingPlatformGPIOFile
        {
            get
            {
                if (addExistingPlatformGPIOFile == null)
                {
                    addExistingPlatformGPIOFile = new RelayCommand((parameter) =>
                    {
                        switch (platformConfigurationTree?.SelectedNodeVM)
                        {
                            case RootNode.RootNodeVM root:
                                (platformConfigurationTree?.SelectedNodeVM as RootNode.RootNodeVM)?.AddExistingPlatformGPIOFile.Execute(null);
                                break;
                            case FolderNode.FolderNodeVM folder:
                                (platformConfigurationTree?.SelectedNodeVM as FolderNode.FolderNodeVM)?.AddExistingPlatformGPIOFile.Execute(null);
                                break;
                            default:
                                break;
                        }
                    });
                }

                return addExistingPlatformGPIOFile;
            }
        }

        /// <summary>
        /// Adds an existing LTE timing file under the selected root or folder node.
        /// </summary>
        public ICommand AddExistingLTETimingFile
        {
            get
            {
                if (addExistingLTETimingFile == null)
                {
                    addExistingLTETimingFile = new RelayCommand((parameter) =>
                    {
                        switch (platformConfigurationTree?.SelectedNodeVM)
                        {
                            case RootNode.RootNodeVM root:
                                (platformConfigurationTree?.SelectedNodeVM as RootNode.RootNodeVM)?.AddExistingLTETimingFile.Execute(null);
                                break;
                            case FolderNode.FolderNodeVM folder:
                                (platformConfigurationTree?.SelectedNodeVM as FolderNode.FolderNodeVM)?.AddExistingLTETimingFile.Execute(null);
                                break;
                            default:
                                break;
                        }
                    });
                }

                return addExistingLTETimingFile;
            }
        }

        /// <summary>
        /// Adds an existing mmW antenna module file under the selected root or folder node.
        /// </summary>
        public ICommand AddExistingMMWAntennaModuleFile
        {
            get
            {
                if (addExistingMMWAntennaModuleFile == null)
                {
                    addExistingMMWAntennaModuleFile = new RelayCommand((parameter) =>
                    {
                        switch (platformConfigurationTree?.SelectedNodeVM)
                        {
                            case RootNode.RootNodeVM root:
                                (platformConfigurationTree?.SelectedNodeVM as RootNode.RootNodeVM)?.AddExistingMMWAntennaModuleFile.Execute(null);
                                break;
                            case FolderNode.FolderNodeVM folder:
                                (platformConfigurationTree?.SelectedNodeVM as FolderNode.FolderNodeVM)?.AddExistingMMWAntennaModuleFile.Execute(null);
                                break;
                            default:
                                break;
                        }
                    });
                }

                return addExistingMMWAntennaModuleFile;
            }
        }

        /// <summary>
        /// Forwards to AddExistingNR5GTimingFilee on the node view models, using the same member
        /// name as the node types.
        /// </summary>
        public ICommand AddExistingNR5GTimingFilee
        {
            get
            {
                if (addExistingNR5GTimingFilee == null)
                {
                    addExistingNR5GTimingFilee = new RelayCommand((parameter) =>
                    {
                        switch (platformConfigurationTree?.SelectedNodeVM)
                        {
                            case RootNode.RootNodeVM root:
                                (platformConfigurationTree?.SelectedNodeVM as RootNode.RootNodeVM)?.AddExistingNR5GTimingFilee.Execute(null);
                                break;
                            case FolderNode.FolderNodeVM folder:
                                (platformConfigurationTree?.SelectedNodeVM as FolderNode.FolderNodeVM)?.AddExistingNR5GTimingFilee.Execute(null);
                                break;
                            default:
                                break;
                        }
                    });
                }

                return addExistingNR5GTimingFilee;
            }
        }

        /// <summary>
        /// Adds an existing resources allocation file under the selected root or folder node.
        /// </summary>
        public ICommand AddExistingResourcesAllocationFile
        {
            get
            {
                if (addExistingResourcesAllocationFile == null)
                {
                    addExistingResourcesAllocationFile = new RelayCommand((parameter) =>
                    {
                        switch (platformConfigurationTree?.SelectedNodeVM)
                        {
                            case RootNode.RootNodeVM root:
                                (platformConfigurationTree?.SelectedNodeVM as RootNode.RootNodeVM)?.AddExistingResourcesAllocationFile.Execute(null);
                                break;
                            case FolderNode.FolderNodeVM folder:
                                (platformConfigurationTree?.SelectedNodeVM as FolderNode.FolderNodeVM)?.AddExistingResourcesAllocationFile.Execute(null);
                                break;
                            default:
                                break;
                        }
                    });
                }

                return addExistingResourcesAllocationFile;
            }
        }

        /// <summary>
        /// Adds an existing RF Cal input file under the selected root or folder node.
        /// </summary>
        public ICommand AddExistingRFCalInputFile
        {
            get
            {
                if (addExistingRFCalInputFile == null)
                {
                    addExistingRFCalInputFile = new RelayCommand((parameter) =>
                    {
                        switch (platformConfigurationTree?.SelectedNodeVM)
                        {
                            case RootNode.RootNodeVM root:
                                (platformConfigurationTree?.SelectedNodeVM as RootNode.RootNodeVM)?.AddExistingRFCalInputFile.Execute(null);
                                break;
                            case FolderNode.FolderNodeVM folder:
                                (platformConfigurationTree?.SelectedNodeVM as FolderNode.FolderNodeVM)?.AddExistingRFCalInputFile.Execute(null);
                                break;
                            default:
                                break;
                        }
                    });
                }

                return addExistingRFCalInputFile;
            }
        }

        /// <summary>
        /// Adds an existing PA param file under the selected root or folder node.
        /// </summary>
        public ICommand AddExistingPAParamFile
        {
            get
            {
                if (addExistingPAParamFile == null)
                {
                    addExistingPAParamFile = new RelayCommand((parameter) =>
                    {
                        switch (platformConfigurationTree?.SelectedNodeVM)
                        {
                            case RootNode.RootNodeVM root:
                                (platformConfigurationTree?.SelectedNodeVM as RootNode.RootNodeVM)?.AddExistingPAParamFile.Execute(null);
                                break;
                            case FolderNode.FolderNodeVM folder:
                                (platformConfigurationTree?.SelectedNodeVM as FolderNode.FolderNodeVM)?.AddExistingPAParamFile.Execute(null);
                                break;
                            default:
                                break;
                        }
                    });
                }

                return addExistingPAParamFile;
            }
        }

        /// <summary>
        /// Adds an existing APT char file under the selected root or folder node.
        /// </summary>
        public ICommand AddExistingAPTCharFile
        {
            get
            {
                if (addExistingAPTCharFile == null)
                {
                    addExistingAPTCharFile = new RelayCommand((parameter) =>
                    {
                        switch (platformConfigurationTree?.SelectedNodeVM)
                        {
                            case RootNode.RootNodeVM root:
                                (platformConfigurationTree?.SelectedNodeVM as RootNode.RootNodeVM)?.AddExistingAPTCharFile.Execute(null);
                                break;
                            case FolderNode.FolderNodeVM folder:
                                (platformConfigurationTree?.SelectedNodeVM as FolderNode.FolderNodeVM)?.AddExistingAPTCharFile.Execute(null);
                                break;
                            default:
                                break;
                        }
                    });
                }

                return addExistingAPTCharFile;
            }
        }

        /// <summary>
        /// Adds an existing QSEQ config file under the selected root or folder node.
        /// </summary>
        public ICommand AddExistingQSEQFile
        {
            get
            {
                if (addExistingQSEQFile == null)
                {
                    addExistingQSEQFile = new RelayCommand((parameter) =>
                    {
                        switch (platformConfigurationTree?.SelectedNodeVM)
                        {
                            case RootNode.RootNodeVM root:
                                (platformConfigurationTree?.SelectedNodeVM as RootNode.RootNodeVM)?.AddExistingQSEQFile.Execute(null);
                                break;
                            case FolderNode.FolderNodeVM folder:
                                (platformConfigurationTree?.SelectedNodeVM as FolderNode.FolderNodeVM)?.AddExistingQSEQFile.Execute(null);
                                break;
                            default:
                                break;
                        }
                    });
                }

                return addExistingQSEQFile;
            }
        }

        /// <summary>
        /// Adds a QSEQ test file under the selected root or folder node; unlike the others its name
        /// lacks "Existing".
        /// </summary>
        public ICommand AddQSEQTestFile
        {
            get
            {
                if (addQSEQTestFile == null)
                {
                    addQSEQTestFile = new RelayCommand((parameter) =>
                    {
                        switch (platformConfigurationTree?.SelectedNodeVM)
                        {
                            case RootNode.RootNodeVM root:
                                (platformConfigurationTree?.SelectedNodeVM as RootNode.RootNodeVM)?.AddQSEQTestFile.Execute(null);
                                break;
                            case FolderNode.FolderNodeVM folder:
                                (platformConfigurationTree?.SelectedNodeVM as FolderNode.FolderNodeVM)?.AddQSEQTestFile.Execute(null);
                                break;
                            default:
                                break;
                        }
                    });
                }

                return addQSEQTestFile;
            }
        }
        #endregion
        /// <summary>
        /// Raises PropertyChanged on every set, so the view swaps the displayed toolbar even when
        /// the value is reassigned.
        /// </summary>
        public SecondaryToolBarVM SecondaryToolBar
        {
            get
            {
                return secondaryToolBar;
            }

            set
            {
                secondaryToolBar = value;
                OnPropertyChanged("SecondaryToolBar");
            }
        }
        /// <summary>
        /// Returns Collapsed rather than Hidden when no version control is available, so the item
        /// takes no space in the toolbar layout.
        /// </summary>
        public Visibility VersionControlToolBarItemVisibility
        {
            get
            {
                if (!_versionControlClientService.IsVersionControlAvailable())
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// All three must hold: the validation engine is available, and both the NV and RFC engines
        /// are available. Missing any one hides the validation item.
        /// </summary>
        public Boolean IsValidationEngineToolBarItemVisibile
        {
            get
            {
                return _validationEngineService.IsvalidationEngineAvailable() && RFConfigFactory.RFConfigController.IsEngineAvailable<INVEngine>() && RFConfigFactory.RFConfigController.IsEngineAvailable<IRFCEngine>();
            }
        }
        #region Platform

        /// <summary>
        /// Callback when application saving platform.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event argument</param>
        private void OnSavePlatform(object sender, EventArgs e)
        {
            // do nothing yet
        }

        /// <summary>
        /// Callback when application opening existing platform.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event argument</param>
        private void OnOpenPlatform(object sender, EventArgs e)
        {
            // Builds a node factory around the service, aggregate and a fresh
            // TreeNodeOperationsService, then wraps the new platform's tree root. This relies on
            // CurrentPlatform already being set when the service raises the event.
            var platformConfigurationNodeVMFactory = new NodeVMFactory(_platformConfigurationService, _platformConfigurationAggregate, new TreeNodeOperationsService(_platformConfigurationAggregate)); this.PlatformConfigurationTree = new PlatformConfigurationTreeVM(platformConfigurationNodeVMFactory, _platformConfigurationAggregate.CurrentPlatform.Tree.Root);

            // Order matters: the toolbars are rebuilt against the new tree first, then all flags
            // are cleared and any toolbar is hidden.
            InitializeSecondaryToolBars();
            HideAuxiliaryToolBarItems();
            HideSecondaryToolBar();
            // Set after HideAuxiliaryToolBarItems because DisableAll would otherwise clear them.
            // An opened platform starts with the File menu and platform save item shown.
            _menuEnabler.IsFileVisibility = true;
            _menuEnabler.IsSavePFCToolBarItemVisibility = true;
        }

        /// <summary>
        /// Callback when application creating new platform.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event argument</param>
        private void OnNewPlatform(object sender, EventArgs e)
        {
            // Same rebuild as for an opened platform, but the File and save flags are left cleared
            // until a node is selected.
            var platformConfigurationNodeVMFactory = new NodeVMFactory(_platformConfigurationService, _platformConfigurationAggregate, new TreeNodeOperationsService(_platformConfigurationAggregate));
            this.PlatformConfigurationTree = new PlatformConfigurationTreeVM(platformConfigurationNodeVMFactory, _platformConfigurationAggregate.CurrentPlatform.Tree.Root);

            // New toolbars are bound to the new tree before the old flags and toolbar are cleared.
            InitializeSecondaryToolBars();
            HideAuxiliaryToolBarItems();
            HideSecondaryToolBar();
        }

        /// <summary>
        /// Callback when application closing opened platform.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event argument</param>
        private void OnClosePlatform(object sender, EventArgs e)
        {
            // Dropping the tree makes the null-conditional node commands no-ops and disables the
            // Diff and Merge CanExecute checks.
            this.PlatformConfigurationTree = null;
            HideAuxiliaryToolBarItems();
            HideSecondaryToolBar();
        }

        /// <summary>
        /// Callback when user request to create new platform.
        /// </summary>
        private void OnNewPlatform()
        {
            // Modal dialog; the platform is created only if the dialog reports that Create was
            // clicked.
            var dialog = new CreatePlatformDialogView();
            dialog.ShowDialog();

            if (dialog.IsCreateClicked)
            {
                // The .pfc extension is appended to the typed name; for example, a name of Board
                // becomes Board.pfc in the chosen directory.
                string fileName = dialog.PlatformName + ".pfc";
                string fileDirectory = dialog.PlatformPath;
                _platformConfigurationService.CreatePlatform(fileName, fileDirectory);
            }
        }
        /// <summary>
        /// Unlike the platform case, the NV file name is passed to the service as typed, with no
        /// extension added here.
        /// </summary>
        private void OnNewNvfile()
        {
            var dialog = new CreateNewNvFileDialogView();
            dialog.ShowDialog();

            if (dialog.IsCreateClicked)
            {
                string nvfileName = dialog.NvFileName;
                string nvfileDirectory = dialog.Path;
                _platformConfigurationService.CreateNvFile(nvfileName, nvfileDirectory);
            }
        }
        /// <summary>
        /// Callback when user request to open existing platform.
        /// </summary>
        private void OnOpenPlatform()
        {
            // DefaultExt and the filter restrict the picker to .pfc files.
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.DefaultExt = ".pfc";
            dialog.Filter = "Platform Files (*.pfc)|*.pfc";

            Nullable<bool> dialogResult = dialog.ShowDialog();

            // ShowDialog returns a nullable bool; only an explicit true (OK) proceeds, while false
            // or null cancels.
            if (dialogResult == true)
            {
                string filePath = dialog.FileName;
                _platformConfigurationService.OpenPlatform(filePath);
            }
        }

        /// <summary>
        /// Callback when user request to open recently used files.
        /// </summary>
        /// <param name="file">File to open.</param>
        private void OnOpenRecent(FileBase file)
        {
            // Guards against a missing or wrongly typed command parameter.
            if (file == null)
            {
                return;
            }

            // Dispatch uses the runtime type's simple name, so a subclass or a renamed type
            // matches no case and falls to default, doing nothing.
            switch (file.GetType().Name)
            {
                case "PFCNode":
                    {
                        _platformConfigurationService.OpenPlatform(file.FilePath);
                    }
                    break;
                case "NVFile":
                    {
                        // The service opens the file first. The tree's first root view model is
                        // then checked; if it is an NV file node it is expanded, otherwise the
                        // file's items are loaded directly.
                        _platformConfigurationService.OpenNVFile(file.FilePath);

                        // We use this approach to support single NV file only, we will change this when we support multiple NV file in a platform
                        NVFileNodeVM NVFileNodeVM = PlatformConfigurationTree.Root.FirstOrDefault() as NVFileNodeVM;
                        // Expanding the node relies on the node view model to show its items.
                        if (NVFileNodeVM != null)
                        {
                            NVFileNodeVM.IsExpanded = true;
                        }
                        else
                        {
                            // Fallback when the tree's first root entry is not an NV file node. A
                            // new NVFileService loads the items into the NVFile domain object
                            // itself.
                            var nvFileService = new NVFileService();
                            nvFileService.LoadNVFileItems(file as NVFile);
                        }
                    }
                    break;
                case "RFCFile":
                    {
                        _platformConfigurationService.OpenRFCFile(file.FilePath);
                    }
                    break;
                case "PlatformGPIOFile":
                    {
                        _platformConfigurationService.OpenPlatformGPIOFile(file.FilePath);
                    }
                    break;
                case "LTETimingFile":
                    {
                        _platformConfigurationService.OpenLTETimingFile(file.FilePath);
                    }
                    break;
                case "MMWAntennaFile":
                    {
                        _platformConfigurationService.OpenMMWAntennaModuleFile(file.FilePath);
                    }
                    break;
                case "NR5GTimingFile":
                    {
                        _platformConfigurationService.OpenNR5GTimingFile(file.FilePath);
                    }
                    break;
                case "ResourcesAllocationFile":
                    {
                        _platformConfigurationService.OpenResourcesAllocationFile(file.FilePath);
                    }
                    break;
                case "RFCalInputFile":
                    {
                        _platformConfigurationService.OpenRFCalInputFile(file.FilePath);
                    }
                    break;
                case "PAParamFile":
                    {
                        _platformConfigurationService.OpenPAParamFile(file.FilePath);
                    }
                    break;
                case "APTCharFile":
                    {
                        _platformConfigurationService.OpenAPTCharFile(file.FilePath);
                    }
                    break;
                case "QSEQFile":
                    {
                        _platformConfigurationService.OpenQSEQConfigFile(file.FilePath);
                    }
                    break;
                case "QSEQTestFile":
                    {
                        _platformConfigurationService.OpenQSEQTestFile(file.FilePath);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Accepts .xml, .qcn, .xqcn and .bin files, opens the chosen one, then makes sure its
        /// items are shown or loaded.
        /// </summary>
        private void OnOpenNVFile()
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = "Open NV File";
            dialog.Filter = "NV item data files (*.xml;*.qcn;*.xqcn;*.bin)|*.xml;*.qcn;*.xqcn;*.bin";
            Nullable<bool> dialogResult = dialog.ShowDialog();

            if (dialogResult == true)
            {
                string filePath = dialog.FileName;
                _platformConfigurationService.OpenNVFile(filePath);
                // We use this approach to support single NV file only, we will change this when we support multiple NV file in a platform
                var nvFileVM = _platformConfigurationAggregate.CurrentPlatform.Tree.Root as NVFile;
                // Only when the aggregate's tree root is itself an NVFile, that is, an NV file
                // opened on its own, is the follow-up expand-or-load performed.
                if (nvFileVM != null)
                {
                    NVFileNodeVM NVFileNodeVM = PlatformConfigurationTree.Root.FirstOrDefault() as NVFileNodeVM;
                    if (NVFileNodeVM != null)
                    {
                        NVFileNodeVM.IsExpanded = true;
                    }
                    else
                    {
                        var nvFileService = new NVFileService();
                        nvFileService.LoadNVFileItems(nvFileVM);
                    }
                }
            }
        }

        /// <summary>
        /// Each open method below follows the same pattern: a file dialog with its own title and
        /// filter, and on OK the path goes to the matching service method.
        /// </summary>
        private void OnOpenRFCFile()
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = "Open RFC File";
            dialog.Filter = "RFC file (*.xml;*.rfxml)|*.xml;*.rfxml";
            Nullable<bool> dialogResult = dialog.ShowDialog();

            if (dialogResult == true)
            {
                string filePath = dialog.FileName;
                _platformConfigurationService.OpenRFCFile(filePath);
            }
        }

        /// <summary>
        /// Platform GPIO files accept .xml and .rfxml, like the other RF configuration types.
        /// </summary>
        private void OnOpenPlatformGPIOFile()
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = "Open Platform GPIO File";
            dialog.Filter = "PlatformGPIO file (*.xml;*.rfxml)|*.xml;*.rfxml";
            Nullable<bool> dialogResult = dialog.ShowDialog();

            if (dialogResult == true)
            {
                string filePath = dialog.FileName;
                _platformConfigurationService.OpenPlatformGPIOFile(filePath);
            }
        }

        /// <summary>
        /// LTE timing files accept .xml and .rfxml.
        /// </summary>
        private void OnOpenLTETimingFile()
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = "Open LTE Timing File";
            dialog.Filter = "LTETiming file (*.xml;*.rfxml)|*.xml;*.rfxml";
            Nullable<bool> dialogResult = dialog.ShowDialog();

            if (dialogResult == true)
            {
                string filePath = dialog.FileName;
                _platformConfigurationService.OpenLTETimingFile(filePath);
            }
        }

        /// <summary>
        /// mmW antenna module files accept .xml and .rfxml.
        /// </summary>
        private void OnOpenMMWAntennaModuleFile()
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = "Open mmW Antenna Module File";
            dialog.Filter = "mmWAntennaModule file (*.xml;*.rfxml)|*.xml;*.rfxml";
            Nullable<bool> dialogResult = dialog.ShowDialog();

            if (dialogResult == true)
            {
                string filePath = dialog.FileName;
                _platformConfigurationService.OpenMMWAntennaModuleFile(filePath);
            }
        }

        /// <summary>
        /// NR5G timing files accept .xml and .rfxml.
        /// </summary>
        private void OnOpenNR5GTimingFile()
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = "Open NR5G Timing File";
            dialog.Filter = "NR5GTiming file (*.xml;*.rfxml)|*.xml;*.rfxml";
            Nullable<bool> dialogResult = dialog.ShowDialog();

            if (dialogResult == true)
            {
                string filePath = dialog.FileName;
                _platformConfigurationService.OpenNR5GTimingFile(filePath);
            }
        }

        /// <summary>
        /// Resources allocation files accept .xml and .rfxml.
        /// </summary>
        private void OnOpenResourcesAllocationFile()
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = "Open Resources Allocation File";
            dialog.Filter = "Resources Allocation file (*.xml;*.rfxml)|*.xml;*.rfxml";
            Nullable<bool> dialogResult = dialog.ShowDialog();

            if (dialogResult == true)
            {
                string filePath = dialog.FileName;
                _platformConfigurationService.OpenResourcesAllocationFile(filePath);
            }
        }

        /// <summary>
        /// RF Cal input files accept only .xml.
        /// </summary>
        private void OnOpenRFCalInputFile()
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = "Open RF Cal Input File";
            dialog.Filter = "RFCalInput file (*.xml)|*.xml";
            Nullable<bool> dialogResult = dialog.ShowDialog();

            if (dialogResult == true)
            {
                string filePath = dialog.FileName;
                _platformConfigurationService.OpenRFCalInputFile(filePath);
            }
        }

        /// <summary>
        /// PA param files accept only .xml.
        /// </summary>
        private void OnOpenPAParamFile()
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = "Open PAParam File";
            dialog.Filter = "PAParam file (*.xml)|*.xml";
            Nullable<bool> dialogResult = dialog.ShowDialog();

            if (dialogResult == true)
            {
                string filePath = dialog.FileName;
                _platformConfigurationService.OpenPAParamFile(filePath);
            }
        }

        /// <summary>
        /// APT char files accept only .xml.
        /// </summary>
        private void OnOpenAPTCharFile()
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = "Open APTChar File";
            dialog.Filter = "APTChar file (*.xml)|*.xml";
            Nullable<bool> dialogResult = dialog.ShowDialog();

            if (dialogResult == true)
            {
                string filePath = dialog.FileName;
                _platformConfigurationService.OpenAPTCharFile(filePath);
            }
        }

        /// <summary>
        /// QSEQ config files accept only .xrfver.
        /// </summary>
        private void OnOpenQSEQConfigFile()
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = "Open QSEQ Config File";
            dialog.Filter = "Config file (*.xrfver)|*.xrfver";
            Nullable<bool> dialogResult = dialog.ShowDialog();

            if (dialogResult == true)
            {
                string filePath = dialog.FileName;
                _platformConfigurationService.OpenQSEQConfigFile(filePath);
            }
        }

        /// <summary>
        /// QSEQ test files accept only .xtr.
        /// </summary>
        private void OnOpenQSEQTestFile()
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = "Open QSEQ Test File";
            dialog.Filter = "Test file (*.xtr)|*.xtr";
            Nullable<bool> dialogResult = dialog.ShowDialog();

            if (dialogResult == true)
            {
                string filePath = dialog.FileName;
                _platformConfigurationService.OpenQSEQTestFile(filePath);
            }
        }

        /// <summary>
        /// These three device-read variants pass straight to the service and show no dialog here.
        /// </summary>
        private void OnOpenNVFileFromMobile()
        {
            _platformConfigurationService.OpenNVFileFromMobile();
        }
        private void OnOpenNVFileFromMobilelegacy()
        {
            _platformConfigurationService.OpenNVFileFromMobile_Legacy();
        }
        private void OnOpenNVFileFromMobileQpst()
        {
            _platformConfigurationService.OpenNVFileFromMobileQpst();
        }
        /// <summary>
        /// True exactly when a platform is current; drives the Close command's CanExecute.
        /// </summary>
        private Boolean CanClosePlatform()
        {
            return _platformConfigurationAggregate.CurrentPlatform != null ? true : false;
        }

        /// <summary>
        /// Callback when user request to close opened platform.
        /// </summary>
        private void OnClosePlatform()
        {
            // The service's close operation is expected to raise OnClosePlatform, whose handler
            // clears the tree and toolbars.
            _platformConfigurationService.Close();
        }

        /// <summary>
        /// Callback when user request to save platform.
        /// </summary>
        private void OnSavePlatform()
        {
            // Delegates to the service; CanSavePlatform has already gated this through the
            // command.
            _platformConfigurationService.SavePlatform();
        }
        /// <summary>
        /// Enabled if the platform can be saved, or if the last selection turned on either the NV
        /// file save flag or the platform save flag.
        /// </summary>
        private bool CanSaveAny()
        {
            return CanSavePlatform() || MenuEnabler.IsSaveNVFileToolBarItemVisibility || MenuEnabler.IsSavePFCToolBarItemVisibility;
        }
        /// <summary>
        /// Runs up to two saves in order, NV file first and then platform, each guarded
        /// independently.
        /// </summary>
        private void OnSaveAny()
        {
            if (MenuEnabler.IsSaveNVFileToolBarItemVisibility)
            {
                OnSaveNVFile();
            }

            // The platform save requires both the flag and the service's CanSavePlatform, so an
            // enabled flag alone does not trigger a save.
            if (MenuEnabler.IsSavePFCToolBarItemVisibility && CanSavePlatform())
            {
                OnSavePlatform();
            }
        }

        /// <summary>
        /// Indicate whether user can request to save platform or not.
        /// </summary>
        /// <returns>True, can save platform.
        /// False, otherwise.
        /// </returns>
        private bool CanSavePlatform()
        {
            if (_platformConfigurationAggregate.CurrentPlatform == null)
            {
                return false;
            }

            // With a platform present, the decision is left to the service.
            return _platformConfigurationService.CanSavePlatform();
        }
        #endregion

        #region NVFile

        /// <summary>
        /// Walks from the selected node up through Parent links to the nearest NV file node and
        /// saves it. For example, a selected NV item whose parent is an NV file node saves that
        /// file.
        /// </summary>
        private void OnSaveNVFile()
        {
            NVFileNodeVM nvFileNodeVM = null;
            BaseNodeVM selectedNode = platformConfigurationTree?.SelectedNodeVM;
            // A null start or reaching a root without finding an NV file node ends the loop with
            // selectedNode null, and nothing is saved.
            while ((selectedNode is NVFileNodeVM) == false)
            {
                selectedNode = selectedNode?.Parent;
                if (selectedNode == null)
                {
                    break;
                }
            }

            // After the loop selectedNode is either an NV file node or null, so this yields the
            // file node or null.
            nvFileNodeVM = selectedNode is NVFileNodeVM ? selectedNode as NVFileNodeVM : null;

            if (nvFileNodeVM != null)
            {
                nvFileNodeVM.Save.Execute(null);
            }
        }

        #endregion

        #region Platform_Node

        /// <summary>
        /// Rename and Remove exist on every node view model, so no cast is needed.
        /// </summary>
        private void OnRename()
        {
            platformConfigurationTree?.SelectedNodeVM.Rename.Execute(null);
        }

        /// <summary>
        /// Refresh exists only on NV file nodes; any other selection makes the as-cast null and the
        /// call a no-op.
        /// </summary>
        private void OnRefresh()
        {
            (platformConfigurationTree?.SelectedNodeVM as NVFileNodeVM)?.Refresh.Execute(null);
        }

        private void OnRemove()
        {
            platformConfigurationTree?.SelectedNodeVM.Remove.Execute(null);
        }

        /// <summary>
        /// ReReference and ShowInExplorer exist on file nodes, so other node kinds make these calls
        /// no-ops.
        /// </summary>
        private void OnReReference()
        {
            (platformConfigurationTree?.SelectedNodeVM as FileNodeVM)?.ReReference.Execute(null);
        }

        private void OnShowInExplorer()
        {
            (platformConfigurationTree?.SelectedNodeVM as FileNodeVM)?.ShowInExplorer.Execute(null);
        }
        #endregion

        #region Diff

        /// <summary>
        /// Tries NV file first, then RFC file, and returns that node's own CanDiff. Any other
        /// selection, or no tree, yields false.
        /// </summary>
        private bool CanDiff()
        {
            if (platformConfigurationTree != null)
            {
                NVFileNodeVM nvFileNodeVM = platformConfigurationTree.SelectedNodeVM as NVFileNodeVM;
                if (nvFileNodeVM != null)
                {
                    return nvFileNodeVM.CanDiff();
                }
                // Reached only when the selection is not an NV file node.
                RFCFileNodeVM rfcFileNodeVM = this.PlatformConfigurationTree.SelectedNodeVM as RFCFileNodeVM;
                if (rfcFileNodeVM != null)
                {
                    return rfcFileNodeVM.CanDiff();
                }
            }

            return false;
        }

        /// <summary>
        /// At most one of the two casts succeeds for a given node, so exactly one node Diff command
        /// runs, or none.
        /// </summary>
        private void OnDiff()
        {
            NVFileNodeVM nvFileNodeVM = platformConfigurationTree.SelectedNodeVM as NVFileNodeVM;
            if (nvFileNodeVM != null)
            {
                nvFileNodeVM.Diff.Execute(null);
            }

            RFCFileNodeVM rfcFileNodeVM = this.PlatformConfigurationTree.SelectedNodeVM as RFCFileNodeVM;
            if (rfcFileNodeVM != null)
            {
                rfcFileNodeVM.Diff.Execute(null);
            }
        }

        /// <summary>
        /// Opens the free-standing diff control for the current platform, passing a freshly
        /// constructed NVFile and an empty string to ShowControl.
        /// </summary>
        private void OnNVDiff()
        {
            NVFile nvFile = new NVFile(null, string.Empty, null);

            NvDiffControlProvider t_Provider = new NvDiffControlProvider(_platformConfigurationAggregate.CurrentPlatform);
            t_Provider.ShowControl(string.Empty, nvFile);
        }
        #endregion

        #region Validation

        /// <summary>
        /// Builds the validation control around the current platform and the validation engine
        /// service, then shows it.
        /// </summary>
        private void OnValidate()
        {
            ValidationControlProvider provider = new ValidationControlProvider(_platformConfigurationAggregate.CurrentPlatform, _validationEngineService);
            provider.ShowControl();
        }
        #endregion

        #region Merge

        /// <summary>
        /// Merge is offered only for NV file nodes, and only when that node's own CanMerge agrees.
        /// </summary>
        private bool CanMerge()
        {
            if (platformConfigurationTree != null)
            {
                NVFileNodeVM nvFileNodeVM = platformConfigurationTree.SelectedNodeVM as NVFileNodeVM;
                return nvFileNodeVM != null ? nvFileNodeVM.CanMerge() : false;
            }

            return false;
        }

        /// <summary>
        /// Forwards to the selected NV file node's Merge command.
        /// </summary>
        private void OnMerge()
        {
            NVFileNodeVM nvFileNodeVM = platformConfigurationTree.SelectedNodeVM as NVFileNodeVM;
            if (nvFileNodeVM != null)
            {
                nvFileNodeVM.Merge.Execute(null);
            }
        }

        /// <summary>
        /// Opens the free-standing merge control for the current platform, independent of the
        /// selection.
        /// </summary>
        private void OnNVMerge()
        {
            NvMergeControlProvider provider = new NvMergeControlProvider(_platformConfigurationAggregate.CurrentPlatform);
            provider.ShowControl(string.Empty);
        }
        #endregion
        #region ComplexOperations
        /// <summary>
        /// False without a platform; otherwise the service decides.
        /// </summary>
        private bool CanSaveAll()
        {
            if (_platformConfigurationAggregate.CurrentPlatform == null)
            {
                return false;
            }

            return _platformConfigurationService.CanSaveAll();
        }

        /// <summary>
        /// Delegates entirely to the service, which saves each modified file.
        /// </summary>
        private void OnSaveAll()
        {
            _platformConfigurationService.SaveAll();
        }

        /// <summary>
        /// Only acts when an NV file node is selected; UI.SetBusy is called before the node starts
        /// its device export.
        /// </summary>
        private void OnExportSelectedNVToMobile()
        {
            NVFileNodeVM nvFileNodeVM = platformConfigurationTree.SelectedNodeVM as NVFileNodeVM;
            if (nvFileNodeVM != null)
            {
                UI.SetBusy();
                nvFileNodeVM.ExportSelectedNVToMobile();
            }
        }

        /// <summary>
        /// Exports only the selected NV items. AddExtension is true here, unlike the whole-file
        /// export below.
        /// </summary>
        private void OnExportSelectedNVToFile()
        {
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            dialog.FileName = "Default";
            dialog.Filter = "NV XML|*.xml|XQCN|*.xqcn|Legacy NV XML (Byte Stream)|*.xml";
            dialog.AddExtension = true;
            Nullable<bool> dialogResult = dialog.ShowDialog();

            if (dialogResult == true)
            {
                // FilterIndex is 1-based: 1 is NV XML, 2 is XQCN and 3 is the legacy byte-stream
                // XML, matching the order of the filter pairs.
                int index = dialog.FilterIndex;

                switch (index)
                {
                    // Both XML and XQCN choices go through the same exporter with the chosen file
                    // name. For example, picking the XQCN entry gives index 2 and lands here.
                    case 1:
                    case 2:
                        {
                            NVFile nvFile = GetNvFile();
                            string fileName = dialog.FileName;
                            ExportSelectedNVItemsToFile exporter = new ExportSelectedNVItemsToFile(nvFile);
                            UI.SetBusy();
                            exporter.Export(fileName);
                        }
                        break;
                    // The third filter entry also uses the .xml extension, so the index, not the
                    // file extension, selects the byte-stream exporter.
                    case 3:
                        {
                            // The byte-stream path takes its NV file from a selected NV file
                            // node or from the file that owns a selected NV item node.
                            string fileName = dialog.FileName;
                            var selectedNVItemsExporter = new ExportSelectedNVItemsToFileByteStream(GetNvFile());
                            UI.SetBusy();
                            selectedNVItemsExporter.Export(fileName);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// For a selected NV file node, runs the node's selected-item device export and then its
        /// whole-file device export, in that order.
        /// </summary>
        private void OnExportNVToMobile()
        {
            NVFileNodeVM nvFileNodeVM = platformConfigurationTree.SelectedNodeVM as NVFileNodeVM;
            if (nvFileNodeVM != null)
            {
                nvFileNodeVM.ExportSelectedNVToMobile();
                nvFileNodeVM.ExportToMobile();
            }
        }

        /// <summary>
        /// Whole-file export with the same three filter choices. AddExtension is false, so the name
        /// entered in the dialog is not given an extension by the dialog.
        /// </summary>
        private void OnExportNVToFile()
        {
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            dialog.FileName = "Default";
            dialog.Filter = "NV XML|*.xml|XQCN|*.xqcn|Legacy NV XML (Byte Stream)|*.xml";
            // This setting is what differs from the selected-items export dialog, which sets
            // AddExtension to true.
            dialog.AddExtension = false;
            Nullable<bool> dialogResult = dialog.ShowDialog();

            if (dialogResult == true)
            {
                // Same 1-based mapping as the selected-items export: 1 and 2 use ExportToFile, 3
                // uses the byte-stream exporter.
                int index = dialog.FilterIndex;

                switch (index)
                {
                    case 1:
                    case 2:
                        {
                            NVFile nvFile = GetNvFile();
                            string fileName = dialog.FileName;
                            ExportToFile exporter = new ExportToFile(nvFile);
                            UI.SetBusy();
                            exporter.Export(fileName);
                        }
                        break;
                    case 3:
                        {
                            string fileName = dialog.FileName;
                            var exporter = new ExportToFileByteStream(GetNvFile());
                            UI.SetBusy();
                            exporter.Export(fileName);
                        }

                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Resolves the NVFile behind the selection: an NV file node's bound node directly, or, for
        /// an NV item node, the file that owns the item. Any other selection returns null.
        /// </summary>
        private NVFile GetNvFile()
        {
            NVFileNodeVM nvFileNodeVM = this.PlatformConfigurationTree.SelectedNodeVM as NVFileNodeVM;
            if (nvFileNodeVM != null)
            {
                return nvFileNodeVM.BoundedNode as NVFile;
            }

            NVFileItemNodeVM nvFileItemNodeVM = this.PlatformConfigurationTree.SelectedNodeVM as NVFileItemNodeVM;
            if (nvFileItemNodeVM != null)
            {
                // If the item node's bound node is not an NVFileItem, the null-conditional yields
                // null rather than throwing.
                return (nvFileItemNodeVM.BoundedNode as NVFileItem)?.NVFile;
            }

            return null;
        }
        #endregion

        #region NVFileItem

        /// <summary>
        /// Removes the selected node through its own Remove command, and does nothing when there is
        /// no selection.
        /// </summary>
        private void OnDeleteNvItem()
        {
            if (this.PlatformConfigurationTree.SelectedNodeVM != null)
            {
                this.PlatformConfigurationTree.SelectedNodeVM.Remove.Execute(null);
            }
        }

        #endregion

        #region SeondaryToolBar Operations

        /// <summary>
        /// Toggle by reference: showing the filter toolbar when it is already shown hides it, and
        /// any other toolbar is replaced by it.
        /// </summary>
        private void OnOpenFilterToolBar()
        {
            if (this.SecondaryToolBar == this.filterToolBar)
            {
                this.SecondaryToolBar = null;
            }
            else
            {
                this.SecondaryToolBar = this.filterToolBar;
            }
        }

        /// <summary>
        /// Same toggle for the search toolbar.
        /// </summary>
        private void OnOpenSearchToolBar()
        {
            if (this.SecondaryToolBar == this.searchToolBar)
            {
                this.SecondaryToolBar = null;
            }
            else
            {
                this.SecondaryToolBar = this.searchToolBar;
            }
        }

        /// <summary>
        /// Same toggle for the add-item toolbar. If none has been created yet, the field is null
        /// and the toolbar stays hidden either way.
        /// </summary>
        private void OnOpenAddNvItemToolBar()
        {
            if (this.SecondaryToolBar == this.nvItemAddToolBar)
            {
                this.SecondaryToolBar = null;
            }
            else
            {
                this.SecondaryToolBar = this.nvItemAddToolBar;
            }
        }

        /// <summary>
        /// Builds a new toolbar from the aggregate and service on each call and shows it. Calling
        /// it again replaces rather than hides it.
        /// </summary>
        private void OnOpenOpenSelectedFromMobileToolBar()
        {
            openSelectedFromMobileToolBar = new OpenSelectedFromMobileToolBarVM(this._platformConfigurationAggregate, this._platformConfigurationService);
            this.SecondaryToolBar = openSelectedFromMobileToolBar;
        }
        /// <summary>
        /// Hands off to the version control client; no state in this view model changes.
        /// </summary>
        private void OnOpenVersionControl()
        {
            _versionControlClientService.OpenVersionControl();
        }
        #endregion

        /// <summary>
        /// Bus entry point for selection changes; unwraps the node view model and recomputes the
        /// menu flags.
        /// </summary>
        public void OnMessage(OnNodeSelected message)
        {
            OnNodeSelected(message.NodeVM);
        }

        /// <summary>
        /// Rebinds the filter and search toolbars to the current tree. If the search toolbar was
        /// showing, the displayed instance is swapped for the new one so it does not keep the old
        /// tree.
        /// </summary>
        private void InitializeSecondaryToolBars()
        {
            filterToolBar = new FilterToolBarVM(this.PlatformConfigurationTree);
            searchToolBar = new SearchToolBarVM(this.PlatformConfigurationTree);
            // Checks the type rather than the instance, because searchToolBar has just been
            // replaced.
            if (this.SecondaryToolBar is SearchToolBarVM)
            {
                this.SecondaryToolBar = this.searchToolBar;
            }
        }

        /// <summary>
        /// Clears every MenuEnabler flag; callers set the wanted flags only after this.
        /// </summary>
        private void HideAuxiliaryToolBarItems()
        {
            _menuEnabler.DisableAll();
        }

        /// <summary>
        /// Hides any secondary toolbar by clearing the shown instance.
        /// </summary>
        private void HideSecondaryToolBar()
        {
            this.SecondaryToolBar = null;
        }

        /// <summary>
        /// Recomputes all menu flags from the node kind. For example, a folder node gets Add, File,
        /// Remove and Rename. A root node gets Add and then File, Rename and platform save from the
        /// unreferenced branch. An NV file node whose file is referenced gets the full NV toolbar
        /// set.
        /// </summary>
        private void OnNodeSelected(BaseNodeVM nodeVM)
        {
            // Starting from all flags cleared means a flag stays on only if the new selection
            // turns it on; a null node leaves everything off.
            HideAuxiliaryToolBarItems();

            if (nodeVM != null)
            {
                // Adding children is allowed only under the root or a folder, matching the Add
                // commands' dispatch.
                if (nodeVM is RootNodeVM || nodeVM is FolderNodeVM)
                {
                    _menuEnabler.IsAddVisibility = true;
                }

                // Stays false for nodes that are neither file nodes nor folders, which routes them
                // to the else branch below.
                bool isReferencedFile = false;

                FileNodeVM fileNodeVM = nodeVM as FileNodeVM;
                if (fileNodeVM != null || nodeVM is FolderNodeVM)
                {
                    _menuEnabler.IsFileVisibility = true;
                    // A folder has no file node view model, so the fallback of Visible makes
                    // Remove available for folders. A file node uses its own RemoveVisibility.
                    _menuEnabler.IsRemoveVisibility = (fileNodeVM?.RemoveVisibility ?? Visibility.Visible) == Visibility.Visible;
                    // Folders default to true so they take the referenced branch. A file node
                    // whose file is not referenced goes to the else branch and is offered
                    // ReReference.
                    isReferencedFile = fileNodeVM?.IsFileReferenced ?? true;
                }

                // Rename is available for referenced files and folders. Explorer, refresh and NV
                // or RFC options are added only for the matching node kinds.
                if (isReferencedFile == true)
                {
                    _menuEnabler.IsRenameVisibility = true;

                    if (nodeVM is FileNodeVM)
                    {
                        _menuEnabler.IsShowInExplorerVisibility = true;
                    }

                    if (nodeVM is NVFileNodeVM)
                    {
                        _menuEnabler.IsRefreshVisibility = true;
                        _menuEnabler.IsAddNvItemToolBarItemVisibility = true;
                        _menuEnabler.IsExportToolBarItemVisibility = true;
                        _menuEnabler.IsOptionsVisibility = true;
                        _menuEnabler.IsDiffNVFileToolBarItemVisibility = true;
                        _menuEnabler.IsMergeNVFileToolBarItemVisibility = true;
                        _menuEnabler.IsSaveNVFileToolBarItemVisibility = true;

                        // A new add-item toolbar is bound to this NV file node on each selection,
                        // so the add-item toggle always targets the latest selected file.
                        nvItemAddToolBar = new NvItemAddToolBarVM(nodeVM as NVFileNodeVM);
                    }

                    if (nodeVM is RFCFileNodeVM)
                    {
                        _menuEnabler.IsOptionsVisibility = true;
                        _menuEnabler.IsDiffNVFileToolBarItemVisibility = true;

                    }
                }
                else
                {
                    // The root reaches here because it is neither a file node nor a folder. It
                    // gets File, Rename and platform save on top of the Add flag set earlier.
                    if (nodeVM is RootNodeVM)
                    {
                        _menuEnabler.IsFileVisibility = true;
                        _menuEnabler.IsRenameVisibility = true;
                        _menuEnabler.IsSavePFCToolBarItemVisibility = true;
                    }
                    else if (nodeVM is NVFileItemNodeVM)
                    {
                        _menuEnabler.IsFileVisibility = true;
                        _menuEnabler.IsRemoveNvItemToolBarItemVisibilty = true;
                        _menuEnabler.IsSaveNVFileToolBarItemVisibility = true;
                        _menuEnabler.IsExportToolBarItemVisibility = true;
                    }
                    else
                    {
                        // Remaining nodes on this branch, such as a file node whose file is not
                        // referenced, are offered ReReference.
                        _menuEnabler.IsReReferenceVisibility = true;
                    }
                }
            }
        }
        /// <summary>
        /// Disables the control while NV data is loading and re-enables it when the message reports
        /// loading has ended.
        /// </summary>
        public void OnMessage(NVLoading message)
        {
            IsEnabled = message.IsLoading ? false : true;
        }
    }
}
