using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using QMSL;

namespace QRCT.GUI
{
    /// <summary> 
    /// Summary description for basicViewGSM_PolarInt.
    /// </summary>
    public partial class basicViewGSMPolarInt : genericTestApi
    {

        /// <summary>
        /// Builds the internal polar panel; unlike the external one it carries AutoCal and Calpath
        /// RSB instead of the sweep pages.
        /// </summary>
        public basicViewGSMPolarInt()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();


        }

    }
}
