/*
 * View model for an NV file node in the platform configuration tree. Items are loaded lazily:
 * expanding the node while it still has a placeholder child disables the node, publishes
 * `NVLoading` as busy on the platform configuration message bus and asks `NVFileService` to load
 * the file's items. The service's `Loaded` event then publishes a not-busy message with the loaded
 * items and re-enables and selects the node through the application dispatcher. Save, refresh,
 * remove, diff and merge hand off to the service, the tree operations service or the diff and
 * merge providers. The export methods build a new exporter over the same `NVFile` on each call.
 */
using System;
using System.Windows.Input;
using System.Windows;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.BaseNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.FileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Platform;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationMessages;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.Messages;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.NvDiff;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.NvMerge;
using RALNOZA.QRCT.ImageLibrary.Icons;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using PlatformConfiguration.Mvvm;
using RALNOZA.QRCT.ModuleLib.RFConfig;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.NVFileNode
{
    public class NVFileNodeVM : FileNodeVM
    {
        /// <summary>
        /// The domain NV file that every command, export and load in this class acts on.
        /// </summary>
        private readonly NVFile _nvFile;
        private readonly NVFileService _nvFileService;
        /// <summary>
        /// Providers that show the diff and merge controls for this file's path.
        /// </summary>
        private readonly NvDiffControlProvider _nvDiffControlProvider;
        readonly NvMergeControlProvider _nvMergeControlProvider;

        private RelayCommand save;
        private RelayCommand refresh;
        private RelayCommand diff;
        private RelayCommand merge;

        public NVFileNodeVM(NVFile nvFile, NvDiffControlProvider nvDiffControlProvider, NvMergeControlProvider nvMergeControlProvider, BaseNodeVM parent, TreeNodeOperationsService treeNodeOperationsService, NodeVMFactory nodeVMFactory, NVFileService nvFileService)
            : base(nvFile, parent, treeNodeOperationsService, nodeVMFactory)
        {
            _nvFile = nvFile;
            _nvDiffControlProvider = nvDiffControlProvider;
            _nvMergeControlProvider = nvMergeControlProvider;
            _nvFileService = nvFileService;
            // The handler runs whenever the injected service raises `Loaded`, and it does not
            // check which file the event is about.
            _nvFileService.Loaded += _nvFileService_Loaded;
            _nvFile.FileStatusModified += NVFile_FileStatusModified;

            Initialize();
        }

        /// <summary>
        /// Unlike the folder node, this override writes the base `isExpanded` field directly and
        /// raises the notification itself.
        /// </summary>
        public override bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                isExpanded = value;
                OnPropertyChanged("IsExpanded");
                // Loading happens only when the node is expanded while the placeholder child is
                // still present, so collapsing the node does not trigger a load.
                if (isExpanded && this.HasDummyChild())
                {
                    LoadNVOnExpand();
                }
            }
        }

        /// <summary>
        /// Built once on first read; `CanSave` controls whether it can execute, so Save is offered
        /// only while the file has unsaved changes.
        /// </summary>
        public ICommand Save
        {
            get
            {
                if (save == null)
                {
                    save = new RelayCommand(
                        parameter =>
                        {
                            OnSave();
                        },
                        parameter =>
                        {
                            return CanSave();
                        });
                }

                return save;
            }
        }

        public ICommand Refresh
        {
            get
            {
                if (refresh == null)
                {
                    refresh = new RelayCommand(
                        parameter =>
                        {
                            OnRefresh();
                        });
                }

                return refresh;
            }
        }

        /// <summary>
        /// The diff and merge commands pass `CanDiff` and `CanMerge` as their predicates, and both
        /// of these currently return true.
        /// </summary>
        public ICommand Diff
        {
            get
            {
                if (diff == null)
                {
                    diff = new RelayCommand(
                        parameter =>
                        {
                            OnDiff();
                        },
                        parameter =>
                        {
                            return CanDiff();
                        });
                }

                return diff;
            }
        }

        public ICommand Merge
        {
            get
            {
                if (merge == null)
                {
                    merge = new RelayCommand(
                        parameter =>
                        {
                            OnMerge();
                        },
                        parameter =>
                        {
                            return CanMerge();
                        });
                }

                return merge;
            }
        }

        void NVFile_FileStatusModified(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Ends a load started by expanding the node or by `GetNvItemsToAdd`. The not-busy message
        /// goes out on the thread that raised the event, while the enable and select changes are
        /// queued with `BeginInvoke` on the application dispatcher and take effect after this
        /// handler returns.
        /// </summary>
        void _nvFileService_Loaded(object sender, NVLoadedEventArgs e)
        {
            PlatformConfigurationMessageBusFactory.PlatformConfigurationMessageBus.PublishMessage<NVLoading>(new NVLoading(false, e.LoadedItems));
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.IsEnabled = true;
                this.IsSelected = true;
            }));
        }
        /// <summary>
        /// Each export method builds a new exporter over the whole file, or over its selected
        /// items, and writes it either to a path or to the mobile target.
        /// </summary>
        public void ExportToFile(string filePath)
        {
            var nvDataStream = new PlatformConfigurationServices.NV.Exporters.ExportToFile(this._nvFile);
            nvDataStream.Export(filePath);
        }
        public void ExportSelectedNVToFile(string filePath)
        {
            var nvDataStream = new PlatformConfigurationServices.NV.Exporters.ExportSelectedNVItemsToFile(this._nvFile);
            nvDataStream.Export(filePath);
        }
        public void ExportToMobile()
        {
            var nvDataStream = new PlatformConfigurationServices.NV.Exporters.ExportToMobile(this._nvFile);
            nvDataStream.Export();
        }

        public void ExportSelectedNVToMobile()
        {
            var nvDataStream = new PlatformConfigurationServices.NV.Exporters.ExportSelectedNVItemsToMobile(this._nvFile);
            nvDataStream.Export();
        }
        public void AddNvItem(object selectedNvItem)
        {
            _nvFileService.AddNvItem(_nvFile, selectedNvItem);
        }

        /// <summary>
        /// Before asking the service for candidate items, the node is disabled and `NVLoading(true,
        /// null)` is published, because `!IsEnabled` is true right after the assignment. Inside
        /// this class, the `Loaded` handler is what enables the node again.
        /// </summary>
        public System.Collections.Generic.ICollection<object> GetNvItemsToAdd()
        {           
            IsEnabled = false;
            PlatformConfigurationMessageBusFactory.PlatformConfigurationMessageBus.PublishMessage<NVLoading>(new NVLoading(!this.IsEnabled, null));
            return _nvFileService.GetNvItemsToAdd(_nvFile);
        }

        /// <summary>
        /// Removal goes through the tree operations service with the `NVFile` type, matching how
        /// the folder node adds this kind of node.
        /// </summary>
        protected override void OnRemove()
        {
            _treeNodeOperationsService.RemoveNode(typeof(NVFile), _nvFile);
        }
        private void OnSave()
        {
            _nvFileService.Save(_nvFile);
        }

        /// <summary>
        /// The result is simply `IsFileModified`: true only while the file has unsaved changes.
        /// </summary>
        private bool CanSave()
        {
            if (!_nvFile.IsFileModified)
            {
                return false;
            }

            return true;
        }

        private void OnRefresh()
        {

            _nvFileService.Refresh(_nvFile);

        }

        /// <summary>
        /// Diff passes both the path and the file object, while merge passes only the path.
        /// </summary>
        private void OnDiff()
        {
            _nvDiffControlProvider.ShowControl(_nvFile.FilePath, _nvFile);
        }

        private bool CanMergeOverwriteAppend()
        {
            return true;
        }

        public bool CanMerge()
        {
            return true;
        }

        public bool CanDiff()
        {
            return true;
        }

        public void OnMerge()
        {
            _nvMergeControlProvider.ShowControl(_nvFile.FilePath);
        }

        /// <summary>
        /// The node starts disabled when no NV engine is available, so it cannot be used until
        /// something sets `IsEnabled` later.
        /// </summary>
        private void Initialize()
        {
            NodeQImagePath = new NVFileCutOut { Height = 24, Width = 24, Margin = new System.Windows.Thickness(-2) };
            IsEnabled = RFConfigFactory.RFConfigController.IsEngineAvailable<INVEngine>();
        }

        private void LoadNVOnExpand()
        {
            // The busy cursor is disposed when the using block ends, whether the load succeeds or
            // throws.
            using (new BusyCursor())
            {
                try
                {
                    IsEnabled = false;
                    // Because the node was disabled on the line before, `!IsEnabled` is true, so
                    // listeners receive a busy message with no items.
                    PlatformConfigurationMessageBusFactory.PlatformConfigurationMessageBus.PublishMessage<NVLoading>(new NVLoading(!this.IsEnabled, null));
                    _nvFileService.LoadNVFileItems(_nvFile);
                }
                catch (Exception ex)
                {
                    ex.Message.ToString();
                    // On failure, cleanup runs only if the placeholder is still there: all
                    // children are cleared, the node is enabled again and `NVLoading` is published
                    // with false because `IsEnabled` is now true. If the placeholder is already
                    // gone, the node stays disabled and no message is sent.
                    if (this.HasDummyChild())
                    {
                        ChildrenVM.Clear();
                        this.IsEnabled = true;
                        PlatformConfigurationMessageBusFactory.PlatformConfigurationMessageBus.PublishMessage<NVLoading>(new NVLoading(!this.IsEnabled, null));
                    }
                }
            }
        }
    }
}
