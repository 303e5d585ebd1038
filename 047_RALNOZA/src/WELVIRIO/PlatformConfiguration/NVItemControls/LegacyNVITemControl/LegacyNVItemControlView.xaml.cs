/*
 * Presents a legacy NV item as a tab control. The constructor that takes the item builds one tree
 * view model and one toolbar view model and places them in the two content hosts defined in the
 * XAML. The interface members derive the name, tooltip and identifier from that same item.
 * OnMessageRecieved returns false for every message.
 */
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ImageLibrary.Icons;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.LegacyNVITemControl.Toolbar;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Legacy;
using RALNOZA.WPF.Controls.CustomControls;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.LegacyNvItemControl
{
    /// <summary>
    /// Interaction logic for LegacyNVItemControlView.xaml
    /// </summary>
    public partial class LegacyNVItemControlView : UserControl, IRFConfigControl, ICommunication
    {
        private LegacyNvItem _legacyNVItem;
        public LegacyNVItemControlView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent first, so LegacyNvTreeControl and
        /// ToolBarControl exist before their Content is assigned below.
        /// </summary>
        public LegacyNVItemControlView(LegacyNvItem legacyNvItem) : this()
        {
            _legacyNVItem = legacyNvItem;
            var view = new LegacyNvItemTreeVM(_legacyNVItem);
            LegacyNvTreeControl.Content = view;
            // The toolbar gets the same tree view model instance that is shown in
            // LegacyNvTreeControl, not a new one.
            ToolBarControl.Content = new LegacyNvItemToolbarVM(_legacyNVItem,view);
        }

        public ApplicationConstants.ControlType ControlType
        {
            get { return ApplicationConstants.ControlType.CUSTOM; }
        }

        public string DisplayName
        {
            // For example, ID 12 and Name "Band" give "12 - Band". This relies on the item-taking
            // constructor having set _legacyNVItem.
            get { return string.Format("{0} - {1}", _legacyNVItem.ID, _legacyNVItem.Name); }
        }

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        public object Identifier
        {
            get { return _legacyNVItem; }
        }

        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        public UserControl TabIcon
        {
            get
            {
                // Each read of this property builds a new icon control.
                return new LegacyNVItem();
            }
        }
        public string ControlToolTip
        {
            get
            {
                // The tooltip has three lines separated by "\n": the display name, the item type
                // and the file path.
                return string.Format("Name: {0} \nType: {1} \nFile: {2}",DisplayName,_legacyNVItem.ItemType,_legacyNVItem.FilePath);
            }
        }
        public bool DoNotCloseByDefault { get { return false; } }
    }
}
