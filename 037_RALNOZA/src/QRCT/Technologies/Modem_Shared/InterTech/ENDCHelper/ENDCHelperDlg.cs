using System.Windows;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.ENDCHelper
{
    /// <summary>
    /// The EN-DC helper window the radio configure and recommended radio allocation panels open,
    /// titled after the panel that opened it.
    /// </summary>
    public class ENDCHelperDlg : Window
    {
        public ENDCHelperDlg(string caller)
        {
            Title = "ENDC Helper - " + caller;
            SizeToContent = SizeToContent.WidthAndHeight;
        }
    }
}
