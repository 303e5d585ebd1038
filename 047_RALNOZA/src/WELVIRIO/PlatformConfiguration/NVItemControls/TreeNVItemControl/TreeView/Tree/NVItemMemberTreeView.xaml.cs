/*
 * Code-behind for a WPF user control whose visual tree is declared entirely in its XAML.
 */
using System.Windows.Controls;
namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.TreeView.Tree
{
    /// <summary>
    /// Interaction logic for NVItemMemberTreeView.xaml
    /// </summary>
    public partial class NvItemMemberTreeView : UserControl
    {
        public NvItemMemberTreeView()
        {
            // Creates the elements from the XAML and connects the named ones to fields.
            InitializeComponent();
        }
    }
}
