/*
 * Code-behind for the MMI panel, pairing it with its updater before building the XAML layout.
 */
using System.Windows.Controls;

namespace RALNOZA.QMSCT
{
    public partial class MULTIDUT_MMI : TechnologyInformationControl
    {
        public MULTIDUT_MMI()
        {
            Updater = new MULTIDUT_MMI_UPDATER(this);
            InitializeComponent();
        }
    }
}
