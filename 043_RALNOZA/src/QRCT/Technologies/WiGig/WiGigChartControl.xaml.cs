/*
 * Code-behind for a WPF user control whose content is defined entirely in its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// Interaction logic for WiGigChartControl.xaml
    /// </summary>
    public partial class WiGigChartControl : UserControl
    {
        public WiGigChartControl()
        {
            // Builds the markup-defined elements; without this call the control renders empty.
            InitializeComponent();
        }
    }
}
