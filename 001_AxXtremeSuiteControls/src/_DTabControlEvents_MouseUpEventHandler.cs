/*
 * Handler signature for tab control mouse-up events, given the sender and event object.
 */
using System.Windows.Forms;
using XtremeSuiteControls;

namespace AxXtremeSuiteControls
{
    public delegate void _DTabControlEvents_MouseUpEventHandler(object sender, _DTabControlEvents_MouseUpEvent e);
}
