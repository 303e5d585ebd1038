/*
 * Handler signature for tab control selection-change events, given the sender and event object.
 */
using System.Windows.Forms;
using XtremeSuiteControls;

namespace AxXtremeSuiteControls
{
    public delegate void _DTabControlEvents_SelectedChangedEventHandler(object sender, _DTabControlEvents_SelectedChangedEvent e);
}
