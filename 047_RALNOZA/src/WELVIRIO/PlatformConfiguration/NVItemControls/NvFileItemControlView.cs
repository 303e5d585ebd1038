using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls
{
    /// <summary>
    /// The tab of one NV item, as LegacyNVItemControlView: a tool bar over the item's editor; the
    /// item identifies the tab.
    /// </summary>
    public abstract class NvFileItemControlView : UserControl, IRFConfigControl, ICommunication
    {
        private readonly NVFileItem _nvFileItem;
        private readonly string _itemType;
        protected readonly ContentControl ToolBarControl = new ContentControl();
        protected readonly ContentControl ItemControl = new ContentControl();

        protected NvFileItemControlView(NVFileItem nvFileItem, string itemType)
        {
            _nvFileItem = nvFileItem;
            _itemType = itemType;
            var panel = new DockPanel();
            DockPanel.SetDock(ToolBarControl, Dock.Top);
            panel.Children.Add(ToolBarControl);
            panel.Children.Add(ItemControl);
            Content = panel;
        }

        public ApplicationConstants.ControlType ControlType => ApplicationConstants.ControlType.CUSTOM;

        public string DisplayName => string.Format("{0} - {1}", _nvFileItem.ID, _nvFileItem.Name);

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        public object Identifier => _nvFileItem;

        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        public abstract UserControl TabIcon { get; }

        public string ControlToolTip => string.Format("Name: {0} \nType: {1} \nFile: {2}", DisplayName, _itemType, _nvFileItem.FilePath);

        public bool DoNotCloseByDefault => false;
    }
}
