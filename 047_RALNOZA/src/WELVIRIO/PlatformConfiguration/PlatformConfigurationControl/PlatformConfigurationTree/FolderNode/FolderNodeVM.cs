/*
 * View model for a folder node in the platform configuration tree, wrapping a domain `Node`. Each
 * add command is built lazily and, except for new NV files, asks the shared
 * `TreeNodeOperationsService` to add a child of one domain type under this folder. The
 * Is...Visible flags ask `RFConfigFactory.RFConfigController` whether the matching engine is
 * available, so a menu entry for a file kind can be hidden when its engine is absent. The group
 * flags combine the single ones with OR. Creating a new NV file goes through a modal dialog and
 * `NVFileService` before the new `NVFile` node is attached straight to the domain folder. The
 * folder icon starts closed and is swapped between open and closed whenever `IsExpanded` is set.
 */
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.BaseNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Platform;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using RALNOZA.QRCT.ImageLibrary.Icons;
using System.Windows.Input;
using System.Windows;
using RALNOZA.QRCT.ModuleLib.RFConfig;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.FolderNode
{
    public class FolderNodeVM : BaseNodeVM
    {
        /// <summary>
        /// The domain folder this view model wraps; it is passed to the base class and is the
        /// parent of every node the add commands create.
        /// </summary>
        private readonly Node _folder;
        /// <summary>
        /// Read only when a new NV file is created, to take the current platform's file path for
        /// the new node.
        /// </summary>
        private readonly PlatformConfigurationAggregate _platformConfigurationAggregate;
        /// <summary>
        /// Used only to create a new NV file on disk before its node is added to the tree.
        /// </summary>
        private readonly NVFileService _nvFileService;

        /// <summary>
        /// Each command field stays null until its property getter is first read; that getter
        /// builds the command once and returns the same instance afterwards.
        /// </summary>
        private RelayCommand addFolder;
        private RelayCommand addExistingNVFile;
        private RelayCommand addExistingRFCFile;
        private RelayCommand addExistingQSEQFile;
        private RelayCommand addQSEQTestFile;
        private RelayCommand addExistingRFCalInputFile;
        private RelayCommand addExistingPlatformGPIOFile;
        private RelayCommand addExistingPAParamFile;
        private RelayCommand addExistingAPTCharFile;
        private RelayCommand addExistingLTETimingFile;
        private RelayCommand addExistingMMWAntennaModuleFile;
        private RelayCommand addExistingNR5GTimingFilee;
        private RelayCommand addExistingResourcesAllocationFile;
        private RelayCommand addNewNvFile;

        /// <summary>
        /// Stores the dependencies the add commands need; tree wiring such as the parent and
        /// factory is handled by the base constructor.
        /// </summary>
        public FolderNodeVM(Node folder, BaseNodeVM parent, TreeNodeOperationsService treeNodeOperationsService, NVFileService nvFileService, PlatformConfigurationAggregate platformConfigurationAggregate, NodeVMFactory nodeVMFactory)
            :
            base(folder, parent, treeNodeOperationsService, nodeVMFactory)
        {
            _folder = folder;
            _nvFileService = nvFileService;
            _platformConfigurationAggregate = platformConfigurationAggregate;

            // Runs after the fields are set, so the node shows a closed folder icon before it is
            // ever expanded.
            Initialize();
        }

        /// <summary>
        /// Storage and notification for the flag stay in the base class; this override only swaps
        /// the icon to match the new state.
        /// </summary>
        public override bool IsExpanded
        {
            get
            {
                return base.IsExpanded;
            }

            set
            {
                // The base setter runs before the icon changes, so the expansion state is already
                // updated when the new image is assigned.
                base.IsExpanded = value;

                if (value)
                {
                    // A new icon instance is created on every set, even if the value did not
                    // change.
                    NodeQImagePath = new FolderOpen { Height = 24, Width = 24, Margin = new System.Windows.Thickness(-2) };
                }
                else
                {
                    NodeQImagePath = new FolderClosed { Height = 24, Width = 24, Margin = new System.Windows.Thickness(-2) };
                }
            }
        }


        /// <summary>
        /// Like the other visibility flags, this is computed on each read by asking the controller,
        /// so it is not cached and this class raises no change notification for it.
        /// </summary>
        public bool IsAddExistingNVFileVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<INVEngine>();
            }
        }

        /// <summary>
        /// True when at least one of the six RFC-related engines is available; for example, with
        /// only the platform GPIO engine present, this returns true while
        /// `IsAddExistingRFCFileVisible` is false.
        /// </summary>
        public bool IsAddRFCVisible
        {
            get
            {
                return
                    IsAddExistingRFCFileVisible ||
                    IsAddExistingPlatformGPIOFileVisible ||
                    IsAddExistingLTETimingFileVisible ||
                    IsAddExistingMMWAntennaModuleFileVisible ||
                    IsAddExistingNR5GTimingFileVisible ||
                    IsAddExistingResourcesAllocationFileVisible;
            }
        }

        public bool IsAddExistingRFCFileVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<IRFCEngine>();
            }
        }

        public bool IsAddExistingPlatformGPIOFileVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<IPlatformGPIOEngine>();
            }
        }

        public bool IsAddExistingLTETimingFileVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<IPlaftorm_LTE_Timing>();
            }
        }

        public bool IsAddExistingMMWAntennaModuleFileVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<ImmW_Antenna_Module>();
            }
        }

        public bool IsAddExistingNR5GTimingFileVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<IPlaftorm_NR5G_Timing>();
            }
        }

        public bool IsAddExistingResourcesAllocationFileVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<IResources_Allocation>();
            }
        }

        /// <summary>
        /// True when any of the three RF calibration engines is available; false only when all
        /// three are missing.
        /// </summary>
        public bool IsAddRFCalVisible
        {
            get
            {
                return
                    IsAddExistingRFCalInputFileVisible ||
                    IsAddExistingPAParamFileVisible ||
                    IsAddExistingAPTCharFileVisible;
            }
        }

        public bool IsAddExistingRFCalInputFileVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<IRFCalInputEngine>();
            }
        }

        public bool IsAddExistingPAParamFileVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<IPAParamEngine>();
            }
        }

        public bool IsAddExistingAPTCharFileVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<IAPTCharEngine>();
            }
        }

        public bool IsAddExistingQSEQFileVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<IQSEQConfigEngine>();
            }
        }

        public bool IsAddQSEQTestFileVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<IQSEQ_TestRecord_Engine>();
            }
        }

        /// <summary>
        /// Gives the same result as `IsAddExistingQSEQFileVisible` or `IsAddQSEQTestFileVisible`,
        /// but it queries the controller directly instead of reading those properties.
        /// </summary>
        public bool IsAddQSEQVisible
        {
            get
            {
                return RFConfigFactory.RFConfigController.IsEngineAvailable<IQSEQConfigEngine>() || RFConfigFactory.RFConfigController.IsEngineAvailable<IQSEQ_TestRecord_Engine>();
            }
        }

        /// <summary>
        /// The command ignores its parameter and always adds to this view model's own folder.
        /// </summary>
        public ICommand AddFolder
        {
            get
            {
                if (addFolder == null)
                {
                    // No can-execute predicate is passed here, so whether the action is offered
                    // depends on the bound visibility flags rather than on the command.
                    addFolder = new RelayCommand(
                        parameter =>
                        {
                            OnAddFolder();
                        });
                }

                return addFolder;
            }
        }

        public ICommand AddExistingNVFile
        {
            get
            {
                if (addExistingNVFile == null)
                {
                    addExistingNVFile = new RelayCommand(
                        parameter =>
                        {
                            OnAddExistingNVFile();
                        });
                }

                return addExistingNVFile;
            }
        }

        public ICommand AddExistingRFCFile
        {
            get
            {
                if (addExistingRFCFile == null)
                {
                    addExistingRFCFile = new RelayCommand(
                        parameter =>
                        {
                            OnAddExistingRFCFile();
                        });
                }

                return addExistingRFCFile;
            }
        }

        public ICommand AddExistingQSEQFile
        {
            get
            {
                if (addExistingQSEQFile == null)
                {
                    addExistingQSEQFile = new RelayCommand(
                        parameter =>
                        {
                            OnAddExistingQSEQFile();
                        });
                }

                return addExistingQSEQFile;
            }
        }

        public ICommand AddQSEQTestFile
        {
            get
            {
                if (addQSEQTestFile == null)
                {
                    addQSEQTestFile = new RelayCommand(
                        parameter =>
                        {
                            OnAddQSEQTestFile();
                        });
                }

                return addQSEQTestFile;
            }
        }

        public ICommand AddExistingRFCalInputFile
        {
            get
            {
                if (addExistingRFCalInputFile == null)
                {
                    addExistingRFCalInputFile = new RelayCommand(
                        parameter =>
                        {
                            OnAddExistingRFCalInputFile();
                        });
                }

                return addExistingRFCalInputFile;
            }
        }

        public ICommand AddExistingPlatformGPIOFile
        {
            get
            {
                if (addExistingPlatformGPIOFile == null)
                {
                    addExistingPlatformGPIOFile = new RelayCommand(
                        parameter =>
                        {
                            OnAddExistingPlatformGPIOFile();
                        });
                }

                return addExistingPlatformGPIOFile;
            }
        }

        public ICommand AddExistingPAParamFile
        {
            get
            {
                if (addExistingPAParamFile == null)
                {
                    addExistingPAParamFile = new RelayCommand(
                        parameter =>
                        {
                            OnAddExistingPAParamFile();
                        });
                }

                return addExistingPAParamFile;
            }
        }

        public ICommand AddExistingAPTCharFile
        {
            get
            {
                if (addExistingAPTCharFile == null)
                {
                    addExistingAPTCharFile = new RelayCommand(
                        parameter =>
                        {
                            OnAddExistingAPTCharFile();
                        });
                }

                return addExistingAPTCharFile;
            }
        }

        public ICommand AddExistingLTETimingFile
        {
            get
            {
                if (addExistingLTETimingFile == null)
                {
                    addExistingLTETimingFile = new RelayCommand(
                        parameter =>
                        {
                            OnAddExistingLTETimingFile();
                        });
                }

                return addExistingLTETimingFile;
            }
        }

        public ICommand AddExistingMMWAntennaModuleFile
        {
            get
            {
                if (addExistingMMWAntennaModuleFile == null)
                {
                    addExistingMMWAntennaModuleFile = new RelayCommand(
                        parameter =>
                        {
                            OnAddExistingMMWAntennaModuleFile();
                        });
                }

                return addExistingMMWAntennaModuleFile;
            }
        }

        public ICommand AddExistingNR5GTimingFilee
        {
            get
            {
                // Built like the other commands; its handler adds an `NR5GTimingFile` node.
                if (addExistingNR5GTimingFilee == null)
                {
                    addExistingNR5GTimingFilee = new RelayCommand(
                        parameter =>
                        {
                            OnAddExistingNR5GTimingFile();
                        });
                }
                return addExistingNR5GTimingFilee;
            }
        }

        public ICommand AddExistingResourcesAllocationFile
        {
            get
            {
                if (addExistingResourcesAllocationFile == null)
                {
                    addExistingResourcesAllocationFile = new RelayCommand(
                        parameter =>
                        {
                            OnAddExistingResourcesAllocationFile();
                        });
                }
                return addExistingResourcesAllocationFile;
            }
        }

        public ICommand AddNewNVFile
        {
            get
            {
                if (addNewNvFile == null)
                {
                    addNewNvFile = new RelayCommand(
                        parameter =>
                        {
                            OnAddNewNvFile();
                        });
                }

                return addNewNvFile;
            }
        }

        /// <summary>
        /// The add handlers differ only in the domain type they pass; how the node is chosen,
        /// created and attached is left to `TreeNodeOperationsService.AddNode`, with this folder as
        /// the parent.
        /// </summary>
        public void OnAddFolder()
        {
            this._treeNodeOperationsService.AddNode(typeof(Folder), this._folder);
        }

        public void OnAddExistingNVFile()
        {
            this._treeNodeOperationsService.AddNode(typeof(NVFile), this._folder);
        }

        public void OnAddExistingRFCFile()
        {
            this._treeNodeOperationsService.AddNode(typeof(RFCFile), this._folder);
        }

        public void OnAddExistingQSEQFile()
        {
            this._treeNodeOperationsService.AddNode(typeof(QSEQFile), this._folder);
        }

        public void OnAddQSEQTestFile()
        {
            this._treeNodeOperationsService.AddNode(typeof(QSEQTestFile), this._folder);
        }

        public void OnAddExistingRFCalInputFile()
        {
            this._treeNodeOperationsService.AddNode(typeof(RFCalInputFile), this._folder);
        }

        public void OnAddExistingPlatformGPIOFile()
        {
            this._treeNodeOperationsService.AddNode(typeof(PlatformGPIOFile), this._folder);
        }

        public void OnAddExistingPAParamFile()
        {
            this._treeNodeOperationsService.AddNode(typeof(PAParamFile), this._folder);
        }

        public void OnAddExistingAPTCharFile()
        {
            this._treeNodeOperationsService.AddNode(typeof(APTCharFile), this._folder);
        }

        /// <summary>
        /// The LTE timing, mmW antenna, NR5G timing and resources allocation handlers are private,
        /// so they can be reached only through their commands, unlike the public handlers above.
        /// </summary>
        private void OnAddExistingLTETimingFile()
        {
            this._treeNodeOperationsService.AddNode(typeof(LTETimingFile), this._folder);
        }

        private void OnAddExistingMMWAntennaModuleFile()
        {
            this._treeNodeOperationsService.AddNode(typeof(MMWAntennaFile), this._folder);
        }

        private void OnAddExistingNR5GTimingFile()
        {
            this._treeNodeOperationsService.AddNode(typeof(NR5GTimingFile), this._folder);
        }

        private void OnAddExistingResourcesAllocationFile()
        {
            this._treeNodeOperationsService.AddNode(typeof(ResourcesAllocationFile), this._folder);
        }

        /// <summary>
        /// Creates an NV file on disk and adds a node for it, without going through the tree
        /// operations service. If the dialog closes without Create being clicked, nothing happens.
        /// </summary>
        private void OnAddNewNvFile()
        {
            CreateNewNvFileDialogView createNewNvFileDialogView = new CreateNewNvFileDialogView();
            // `ShowDialog` blocks until the dialog closes, so the properties read next reflect
            // what the user entered.
            createNewNvFileDialogView.ShowDialog();
            if (createNewNvFileDialogView.IsCreateClicked)
            {
                string fileName = createNewNvFileDialogView.NvFileName;
                // The chosen directory and the entered name are joined; for example, directory
                // `C:\nv` and name `cal` give `C:\nv\cal`.
                string filePath = System.IO.Path.Combine(createNewNvFileDialogView.Path, fileName);
                // A default extension is added only when there is none: `C:\nv\cal` becomes
                // `C:\nv\cal.xml`, while `cal.bin` is kept as it is.
                if (string.IsNullOrWhiteSpace(System.IO.Path.GetExtension(filePath)))
                    filePath += ".xml";
                // The file is created before the node is built, so if this call throws, no node is
                // added to the folder.
                _nvFileService.CreateNewNvFile(filePath);

                // The new node gets this folder as its parent and the current platform's file
                // path. It is named with only the file-name part, while `FilePath` holds the full
                // path.
                NVFile nvFile = new NVFile(_folder, _platformConfigurationAggregate.CurrentPlatform.FilePath);
                nvFile.Name = System.IO.Path.GetFileName(filePath);
                nvFile.FilePath = filePath;
                // The node is attached directly to the domain folder; the other add commands go
                // through `TreeNodeOperationsService` instead.
                _folder.AddChild(nvFile);
            }
        }
        /// <summary>
        /// Sets the starting icon; later changes come only from the `IsExpanded` setter.
        /// </summary>
        private void Initialize()
        {
            NodeQImagePath = new FolderClosed { Height = 24, Width = 24, Margin = new System.Windows.Thickness(-2) };
        }
    }
}
