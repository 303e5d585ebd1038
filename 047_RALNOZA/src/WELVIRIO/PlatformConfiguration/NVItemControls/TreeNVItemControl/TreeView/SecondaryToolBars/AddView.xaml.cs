/*
 * Code-behind for a WPF user control whose content comes only from its XAML.
 */
using System.Windows.Controls;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.TreeView.SecondaryToolBars
{
    /// <summary>
    /// Interaction logic for AddView.xaml
    /// </summary>
    public partial class AddView : UserControl
    {
        public AddView()
        {
            // Loads the XAML-declared elements; without this call the control stays empty.
            InitializeComponent();
        }
    }
}
