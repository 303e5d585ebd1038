using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// The RF page's file options area.
    /// </summary>
    public partial class WiGigFilesOptionsControl : UserControl
    {
        public WiGigFilesOptionsControl()
        {
            InitializeComponent();
        }
    }
}
