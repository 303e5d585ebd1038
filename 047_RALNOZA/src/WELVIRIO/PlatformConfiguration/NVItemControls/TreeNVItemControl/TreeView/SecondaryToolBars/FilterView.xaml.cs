/*
 * Code-behind for a view deriving from QUserControl, with all of its content declared in XAML.
 */
using RALNOZA.WPF.Controls.CustomControls;
namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.TreeView.SecondaryToolBars
{
    /// <summary>
    /// Interaction logic for FilterView.xaml
    /// </summary>
    public partial class FilterView : QUserControl
    {
        public FilterView()
        {
            // Builds the markup's elements at construction, before the view is shown.
            InitializeComponent();
        }
    }
}
