/*
 * Tree node view-model for a single NV file item. IsChecked reads and writes the item's IsActive
 * flag directly, then raises a property-change notification and the OnIsChecked event. Initialize
 * picks the icon, the "ID - " prefix and the sort index from the item's runtime type. A
 * double-click asks the control factory for the item's editor and publishes it on the central
 * message bus. Removal is passed to the tree node operations service under the NVFileItem type.
 */
using System;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.ImageLibrary.Icons;
using System.Windows;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.BaseNode;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Messages;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Legacy;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.VariantNV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.VariantType;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Tree;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.FileHistory;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.NVFileItemNode
{
    public class NVFileItemNodeVM : BaseNodeVM
    {
        #region Private Readonly Members
        private readonly NVFileItem _nvFileItem;
        private readonly IMessageBus _centralMessageBus;
        private readonly NVFileItemControlFactory _nvFileItemControlFactory;
        #endregion

        #region Constructor
        public NVFileItemNodeVM(NVFileItem nvFileItem, BaseNodeVM parent, TreeNodeOperationsService treeNodeOperationsService,
            NodeVMFactory nodeVMFactory, IMessageBus centralMessageBus, NVFileItemControlFactory nvFileItemControlFactory)
            : base(nvFileItem, parent, treeNodeOperationsService, nodeVMFactory)
        {
            _nvFileItem = nvFileItem;
            _centralMessageBus = centralMessageBus;
            _nvFileItemControlFactory = nvFileItemControlFactory;
            Initialize();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Raised only from the IsChecked setter, after the domain item has been updated and the
        /// notification has been sent.
        /// </summary>
        public event EventHandler OnIsChecked;
        public Boolean IsChecked
        {
            get
            {
                return _nvFileItem.IsActive;
            }
            set
            {
                // Nothing compares the old and new values, so assigning the current value still
                // raises the notification and the event.
                _nvFileItem.IsActive = value;
                OnPropertyChanged("IsChecked");
                if(OnIsChecked != null)
                    OnIsChecked(this, new EventArgs());
            }
        }

        /// <summary>
        /// Collapsed removes the checkbox from layout for variant-type items. Hidden keeps its
        /// space for file-history items, so their text stays aligned with checked siblings.
        /// </summary>
        public Visibility IsCheckBoxVisible
        {
            get
            {
                if (_nvFileItem is VariantTypeNvItem)
                    return Visibility.Collapsed;
                else if (_nvFileItem is FileHistoryItem)
                    return Visibility.Hidden;
                return Visibility.Visible;
            }
        }
        #endregion

        #region Base Node Overrides
        protected override void OnNodeDoubleClicked()
        {
            // The control factory is asked for a control on every double-click, so each launch
            // message carries a newly obtained control.
            QRCT_LaunchRFConfigControl launchConfigControl = new QRCT_LaunchRFConfigControl(_nvFileItemControlFactory.GetControl(_nvFileItem), _nvFileItem);
            _centralMessageBus.PublishMessage(launchConfigControl);
        }

        protected override void OnRemove()
        {
            // The base type NVFileItem is passed rather than the item's runtime type, so every
            // kind of NV item goes through the same removal path.
            _treeNodeOperationsService.RemoveNode(typeof(NVFileItem), _nvFileItem);
        }
        #endregion

        #region Private Methods
        private void Initialize()
        {
            // If the item matches none of the five types, NodeQImagePath keeps whatever value the
            // base class gave it.
            if (_nvFileItem is LegacyNvItem)
                NodeQImagePath = new LegacyNVItem() { Height = 24, Width = 24, Margin = new Thickness(-2) };
            else if(_nvFileItem is VariantNvItem)
                NodeQImagePath = new VariantNVItem() { Height = 24, Width = 24, Margin = new Thickness(-2) };
            else if(_nvFileItem is VariantTypeNvItem)
                NodeQImagePath = new VariantTypeView() { Height = 24, Width = 24, Margin = new Thickness(-2) };
            else if(_nvFileItem is TreeNvItem)
                NodeQImagePath = new OrganicTree() { Height = 24, Width = 24, Margin = new Thickness(-2) };
            else if(_nvFileItem is FileHistoryItem)
                NodeQImagePath = new FileText() { Height = 24, Width = 24, Margin = new Thickness(-2) };

            // For an item whose ID is 42, the prefix becomes "42 - ". Variant-type items use
            // TypeID instead of ID.
            if (_nvFileItem is VariantNvItem || _nvFileItem is LegacyNvItem || _nvFileItem is TreeNvItem)
                Prefix = string.Format("{0} - ", _nvFileItem.ID.ToString());
            if(_nvFileItem is VariantTypeNvItem)
                Prefix = string.Format("{0} - ", (_nvFileItem as VariantTypeNvItem).TypeID.ToString());
            if(_nvFileItem is FileHistoryItem)
            {
                // File-history items get no visible prefix and the fixed sort index 999, whatever
                // their ID.
                IsPrefixVisible = false;
                SortIndex = 999;
            }
        }
        #endregion
    }    
}
