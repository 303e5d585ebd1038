using System.Linq;
using System.Windows.Controls;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Tree;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.TreeView.Tree
{
    /// <summary>
    /// The "Add" entry of a tree NV member's context menu: lists the members the NV item takes;
    /// picking one adds it at the member (NvItemMemberNodeOperations.Add) and closes the menu.
    /// </summary>
    public class AddNvItemComboBox : ComboBox
    {
        private readonly TreeNvItem _treeNvItem;
        private readonly NvItemMemberNodeVM _nodeVM;
        private readonly NvItemMemberTreeVM _treeVM;
        private readonly ContextMenu _contextMenu;
        private readonly TreeLayoutCommands _commands;

        public AddNvItemComboBox(TreeNvItem treeNvItem, NvItemMemberNodeVM nodeVM, NvItemMemberTreeVM treeVM, ContextMenu contextMenu, TreeLayoutCommands commands)
        {
            _treeNvItem = treeNvItem;
            _nodeVM = nodeVM;
            _treeVM = treeVM;
            _contextMenu = contextMenu;
            _commands = commands;
            MinWidth = 150;
            DropDownOpened += (sender, e) =>
            {
                if (ItemsSource == null)
                    ItemsSource = new NVFileItemService().GetNVItemMembersToAdd(_treeNvItem).Cast<object>().ToList();
            };
            SelectionChanged += AddNvItemComboBox_SelectionChanged;
        }

        private void AddNvItemComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SelectedItem == null)
                return;
            new NvItemMemberNodeOperations().Add(_nodeVM, _treeVM, _treeNvItem, SelectedItem, _commands);
            _contextMenu.IsOpen = false;
            SelectedItem = null;
        }
    }
}
