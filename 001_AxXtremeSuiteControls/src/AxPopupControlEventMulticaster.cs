/*
 * Receives the popup control's event callbacks and re-raises them as .NET events on the owning
 * AxPopupControl, passing that control as sender with the callback's data wrapped in an event
 * object.
 */
using System;
using System.Windows.Forms;
using XtremeSuiteControls;

namespace AxXtremeSuiteControls
{
    public class AxPopupControlEventMulticaster : XtremeSuiteControls._DPopupControlEvents
    {
        private AxPopupControl parent;

        public AxPopupControlEventMulticaster(AxPopupControl parent)
        {
            this.parent = parent;
        }
        
        public virtual void ItemClick(XtremeSuiteControls.PopupControlItem item)
        {
            _DPopupControlEvents_ItemClickEvent e = new _DPopupControlEvents_ItemClickEvent(item);
            parent.RaiseOnItemClick(parent, e);
        }
        
        public virtual void StateChanged()
        {
            // StateChanged carries no arguments, so an empty EventArgs is passed on.
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnStateChanged(parent, e);
        }
    }

    public delegate void _DPopupControlEvents_ItemClickEventHandler(object sender, _DPopupControlEvents_ItemClickEvent e);
}
