// Stand-in for the ActiveX host wrappers of the Codejock Xtreme SuiteControls (AxXtremeSuiteControls):
// the popup control and the event objects that 001_AxXtremeSuiteControls' delegates carry.
// Compiled into 001_AxXtremeSuiteControls, whose delegates its events use.
using System;
using System.Windows.Forms;

namespace AxXtremeSuiteControls
{
    public class AxPopupControl : Control
    {
        public event _DPopupControlEvents_ItemClickEventHandler ItemClick;
        public event EventHandler StateChanged;

        public void RaiseOnItemClick(object sender, _DPopupControlEvents_ItemClickEvent e)
        {
            if (ItemClick != null)
                ItemClick(sender, e);
        }

        public void RaiseOnStateChanged(object sender, EventArgs e)
        {
            if (StateChanged != null)
                StateChanged(sender, e);
        }
    }

    public class _DPopupControlEvents_ItemClickEvent
    {
        public XtremeSuiteControls.PopupControlItem item;

        public _DPopupControlEvents_ItemClickEvent(XtremeSuiteControls.PopupControlItem item)
        {
            this.item = item;
        }
    }

    public class _DTabControlEvents_MouseUpEvent
    {
    }

    public class _DTabControlEvents_SelectedChangedEvent
    {
    }
}
