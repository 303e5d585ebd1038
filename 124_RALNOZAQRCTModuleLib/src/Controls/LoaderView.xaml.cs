using System.Windows.Controls;

namespace RALNOZA.QRCT.ModuleLib.Controls
{
    /// <summary>
    /// Interaction logic for LoaderView.xaml
    /// </summary>
    public partial class LoaderView : UserControl
    {
        /// <summary>
        /// This only loads the XAML, which holds one QTextBlock named loader.
        /// </summary>
        public LoaderView()
        {
            InitializeComponent();
        }
    }
}
