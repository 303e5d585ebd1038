/*
 * Delegate signatures for a callback that takes one string and for one that takes nothing.
 */
using System.Windows.Forms;
using xtremereportcontrol = AxXtremeReportControl;

namespace QRCT.GUI
{
    public delegate void DelegateAddString(string s);

    public delegate void DelegateOpenFolder();

}
