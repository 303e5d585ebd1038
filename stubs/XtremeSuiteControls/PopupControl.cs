// Stand-in for the Codejock Xtreme SuiteControls type library (Interop.XtremeSuiteControls):
// the popup control's item and its outgoing event interface.
namespace XtremeSuiteControls
{
    public interface PopupControlItem
    {
    }

    public interface _DPopupControlEvents
    {
        void ItemClick(PopupControlItem item);
        void StateChanged();
    }
}
