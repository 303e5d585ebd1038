using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace QCLVR
{
    /// <summary>
    /// Interaction logic for LoadWindow.xaml
    /// </summary>
    public partial class LoadWindow : Window
    {
        public LoadWindow()
        {
            // Builds the STATUS text block from LoadWindow.xaml; it is null before this.
            InitializeComponent();
        }
    }
}
