/*
 * Hosts a fixed grid of GSM calibration pages in titled group boxes, built entirely by
 * InitializeComponent.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using QMSL;

namespace QRCT.GUI
{
    /// <summary> 
    /// Summary description for basicViewGSMPolarExt.
    /// </summary>
    public partial class basicViewGSMPolarExt : genericTestApi
    {

        public basicViewGSMPolarExt()
        {
            InitializeComponent();
        }

    }
}
