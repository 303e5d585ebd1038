using System.Collections.ObjectModel;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Interfaces
{
    /// <summary>
    /// One node (an NV item member) of an NV item tree view.
    /// </summary>
    public interface INvItemTreeNodeVM
    {
        string Name { get; }

        string Value { get; set; }

        INvItemTreeNodeVM Parent { get; }

        NVItemMember Member { get; }

        bool IsExpanded { get; set; }

        bool IsSelected { get; set; }

        bool IsVisible { get; set; }

        ObservableCollection<INvItemTreeNodeVM> Children { get; }
    }

    /// <summary>
    /// An NV item tree view: its root nodes.
    /// </summary>
    public interface INvItemTreeVM
    {
        ObservableCollection<INvItemTreeNodeVM> Root { get; }
    }
}
