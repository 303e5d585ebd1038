/*
 * Routes events raised by a report control to .NET delegates. The sealed class implements
 * _DReportControlEvents with one method and one public delegate field for each of 23 events. Each
 * method reads its field, returns at once if the field is null, and otherwise calls the delegate
 * with the event's arguments. A delegate is only reached if it is stored in its field before the
 * control raises the event. Arguments passed by reference carry a handler's changes back to the
 * control, and by-value arguments do not.
 */
namespace XtremeReportControl {

    /// <summary>
    /// ClassInterfaceType.None stops COM interop from generating a class interface, so COM callers
    /// reach this object only through the interfaces it implements, here _DReportControlEvents.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DReportControlEvents_SinkHelper : _DReportControlEvents {

        /// <summary>
        /// Each delegate field is public and starts as null, which means no subscriber. A field may
        /// hold a combined multicast delegate, and calling it runs every handler in it in order.
        /// </summary>
        public _DReportControlEvents_ValueChangingEventHandler m_ValueChangingDelegate;

        public _DReportControlEvents_BeforePasteEventHandler m_BeforePasteDelegate;

        public _DReportControlEvents_BeforePasteFromTextEventHandler m_BeforePasteFromTextDelegate;

        public _DReportControlEvents_BeforeCopyToTextEventHandler m_BeforeCopyToTextDelegate;

        public _DReportControlEvents_RequestEditEventHandler m_RequestEditDelegate;

        public _DReportControlEvents_RowExpandedEventHandler m_RowExpandedDelegate;

        public _DReportControlEvents_MeasureRowEventHandler m_MeasureRowDelegate;

        public _DReportControlEvents_DrawItemEventHandler m_DrawItemDelegate;

        public _DReportControlEvents_MouseUpEventHandler m_MouseUpDelegate;

        public _DReportControlEvents_MouseDownEventHandler m_MouseDownDelegate;

        public _DReportControlEvents_MouseMoveEventHandler m_MouseMoveDelegate;

        public _DReportControlEvents_InplaceButtonDownEventHandler m_InplaceButtonDownDelegate;

        public _DReportControlEvents_ValueChangedEventHandler m_ValueChangedDelegate;

        public _DReportControlEvents_SortOrderChangedEventHandler m_SortOrderChangedDelegate;

        public _DReportControlEvents_ColumnOrderChangedEventHandler m_ColumnOrderChangedDelegate;

        public _DReportControlEvents_BeforeDrawRowEventHandler m_BeforeDrawRowDelegate;

        public _DReportControlEvents_ItemCheckEventHandler m_ItemCheckDelegate;

        public _DReportControlEvents_KeyUpEventHandler m_KeyUpDelegate;

        public _DReportControlEvents_KeyDownEventHandler m_KeyDownDelegate;

        public _DReportControlEvents_SelectionChangedEventHandler m_SelectionChangedDelegate;

        public _DReportControlEvents_RowDblClickEventHandler m_RowDblClickDelegate;

        public _DReportControlEvents_RowRClickEventHandler m_RowRClickDelegate;

        public _DReportControlEvents_ColumnClickEventHandler m_ColumnClickDelegate;

        /// <summary>
        /// The constructor sets this cookie to 0, and no method shown here reads or changes it.
        /// </summary>
        public int m_dwCookie;

        public void ValueChanging(ReportRow row, ReportColumn column, ReportRecordItem item, ref object newValue, ref bool cancel) {
            // The field is copied into a local before the null check so that the call uses the
            // same delegate the check saw, even if the field is set to null in between.
            _DReportControlEvents_ValueChangingEventHandler handler = this.m_ValueChangingDelegate;
            // Without a handler the method returns at once and the by-reference arguments keep the
            // values the control passed, so a cancel that arrived as false is still false.
            if ((handler != null)) {
                // newValue and cancel are passed by reference, so whatever the handler writes goes back to the
                // control. If several handlers are combined into one delegate, each sees the value
                // left by the one before it, and the last write wins.
                handler(row, column, item, ref newValue, ref cancel);
            }
        }

        public void BeforePaste(ReportRecord record, ref object cancelOperation) {
            _DReportControlEvents_BeforePasteEventHandler handler = this.m_BeforePasteDelegate;
            if ((handler != null)) {
                // cancelOperation is passed by reference, so a handler can replace the object the control
                // pastes.
                handler(record, ref cancelOperation);
            }
        }

        /// <summary>
        /// Unlike BeforeCopyToText, strText is passed by value here, so a handler that reassigns it
        /// does not change the text the control receives. Only cancelOperation can go back by
        /// reference.
        /// </summary>
        public void BeforePasteFromText(ReportRecord record, string strText, ref object cancelOperation) {
            _DReportControlEvents_BeforePasteFromTextEventHandler handler = this.m_BeforePasteFromTextDelegate;
            if ((handler != null)) {
                handler(record, strText, ref cancelOperation);
            }
        }

        public void BeforeCopyToText(ReportRecord record, ref string strText, ref object cancelOperation) {
            _DReportControlEvents_BeforeCopyToTextEventHandler handler = this.m_BeforeCopyToTextDelegate;
            if ((handler != null)) {
                // Both strText and cancelOperation are passed by reference, so a handler can change the text and the
                // object that the control receives back.
                handler(record, ref strText, ref cancelOperation);
            }
        }

        public void RequestEdit(ReportRow row, ReportColumn column, ReportRecordItem item, ref bool cancel) {
            _DReportControlEvents_RequestEditEventHandler handler = this.m_RequestEditDelegate;
            if ((handler != null)) {
                // cancel is passed by reference, so the handler's value of cancel is what the control sees
                // after this call.
                handler(row, column, item, ref cancel);
            }
        }

        /// <summary>
        /// RowExpanded passes only the row and returns nothing, so the handler can observe the
        /// event but cannot answer the control through it.
        /// </summary>
        public void RowExpanded(ReportRow row) {
            _DReportControlEvents_RowExpandedEventHandler handler = this.m_RowExpandedDelegate;
            if ((handler != null)) {
                handler(row);
            }
        }

        /// <summary>
        /// The device context arrives as a plain int handle and is passed to the handler unchanged.
        /// </summary>
        public void MeasureRow(ReportRow row, int hDC, int width, ref int height) {
            _DReportControlEvents_MeasureRowEventHandler handler = this.m_MeasureRowDelegate;
            // For example, if the control passes a height of 20 and the handler sets 35, the
            // control reads 35 after this method returns.
            if ((handler != null)) {
                // height is passed by reference. A value the handler writes there is returned to the
                // control, and with no handler it keeps the value the control passed in.
                handler(row, hDC, width, ref height);
            }
        }

        public void DrawItem(ReportRow row, ReportColumn column, ReportRecordItem item, int hDC, int left, int top, int right, int bottom, ref bool doDefault) {
            _DReportControlEvents_DrawItemEventHandler handler = this.m_DrawItemDelegate;
            if ((handler != null)) {
                // doDefault is the only argument the handler can send back to the control. The other
                // arguments are passed by value, so changes to them stay local.
                handler(row, column, item, hDC, left, top, right, bottom, ref doDefault);
            }
        }

        /// <summary>
        /// MouseUp, MouseDown and MouseMove share one signature: button and shift as short, x and y
        /// as int. All four go to the handler by value with no change or check.
        /// </summary>
        public void MouseUp(short button, short shift, int x, int y) {
            _DReportControlEvents_MouseUpEventHandler handler = this.m_MouseUpDelegate;
            if ((handler != null)) {
                handler(button, shift, x, y);
            }
        }

        public void MouseDown(short button, short shift, int x, int y) {
            _DReportControlEvents_MouseDownEventHandler handler = this.m_MouseDownDelegate;
            if ((handler != null)) {
                handler(button, shift, x, y);
            }
        }

        public void MouseMove(short button, short shift, int x, int y) {
            _DReportControlEvents_MouseMoveEventHandler handler = this.m_MouseMoveDelegate;
            if ((handler != null)) {
                handler(button, shift, x, y);
            }
        }

        /// <summary>
        /// The in-place button object is passed straight through, and there is no by-reference
        /// argument the handler could write back.
        /// </summary>
        public void InplaceButtonDown(ReportInplaceButton button) {
            _DReportControlEvents_InplaceButtonDownEventHandler handler = this.m_InplaceButtonDownDelegate;
            if ((handler != null)) {
                handler(button);
            }
        }

        /// <summary>
        /// ValueChanged has no by-reference arguments, unlike ValueChanging, so a handler here
        /// cannot alter the value or cancel the change.
        /// </summary>
        public void ValueChanged(ReportRow row, ReportColumn column, ReportRecordItem item) {
            _DReportControlEvents_ValueChangedEventHandler handler = this.m_ValueChangedDelegate;
            if ((handler != null)) {
                handler(row, column, item);
            }
        }

        /// <summary>
        /// SortOrderChanged, ColumnOrderChanged and SelectionChanged carry no arguments, so the
        /// handler learns only that the event happened.
        /// </summary>
        public void SortOrderChanged() {
            _DReportControlEvents_SortOrderChangedEventHandler handler = this.m_SortOrderChangedDelegate;
            if ((handler != null)) {
                handler();
            }
        }

        public void ColumnOrderChanged() {
            _DReportControlEvents_ColumnOrderChangedEventHandler handler = this.m_ColumnOrderChangedDelegate;
            if ((handler != null)) {
                handler();
            }
        }

        /// <summary>
        /// Every argument is passed by value, so reassigning row, item or metrics inside the
        /// handler does not send a new object back through the parameters.
        /// </summary>
        public void BeforeDrawRow(ReportRow row, ReportRecordItem item, ReportRecordItemMetrics metrics) {
            _DReportControlEvents_BeforeDrawRowEventHandler handler = this.m_BeforeDrawRowDelegate;
            if ((handler != null)) {
                handler(row, item, metrics);
            }
        }

        /// <summary>
        /// The row and item are forwarded as given, and the method does nothing else.
        /// </summary>
        public void ItemCheck(ReportRow row, ReportRecordItem item) {
            _DReportControlEvents_ItemCheckEventHandler handler = this.m_ItemCheckDelegate;
            if ((handler != null)) {
                handler(row, item);
            }
        }

        /// <summary>
        /// shift is passed by value, so only the key code can come back to the control.
        /// </summary>
        public void KeyUp(ref short keyCode, short shift) {
            _DReportControlEvents_KeyUpEventHandler handler = this.m_KeyUpDelegate;
            if ((handler != null)) {
                // keyCode is passed by reference, so a handler may replace it and the control receives
                // the new value. KeyDown behaves the same way.
                handler(ref keyCode, shift);
            }
        }

        /// <summary>
        /// With no handler, keyCode is left as the control passed it.
        /// </summary>
        public void KeyDown(ref short keyCode, short shift) {
            _DReportControlEvents_KeyDownEventHandler handler = this.m_KeyDownDelegate;
            if ((handler != null)) {
                handler(ref keyCode, shift);
            }
        }

        public void SelectionChanged() {
            _DReportControlEvents_SelectionChangedEventHandler handler = this.m_SelectionChangedDelegate;
            if ((handler != null)) {
                handler();
            }
        }

        /// <summary>
        /// RowDblClick and RowRClick have the same signature and forward the row and item in the
        /// same order.
        /// </summary>
        public void RowDblClick(ReportRow row, ReportRecordItem item) {
            _DReportControlEvents_RowDblClickEventHandler handler = this.m_RowDblClickDelegate;
            if ((handler != null)) {
                handler(row, item);
            }
        }

        public void RowRClick(ReportRow row, ReportRecordItem item) {
            _DReportControlEvents_RowRClickEventHandler handler = this.m_RowRClickDelegate;
            if ((handler != null)) {
                handler(row, item);
            }
        }

        /// <summary>
        /// The clicked column is the only argument and is passed by value.
        /// </summary>
        public void ColumnClick(ReportColumn column) {
            _DReportControlEvents_ColumnClickEventHandler handler = this.m_ColumnClickDelegate;
            if ((handler != null)) {
                handler(column);
            }
        }

        /// <summary>
        /// The constructor is internal, so only code in the same assembly can create a sink. The 23
        /// delegate fields are set to null and the cookie to 0. These are also the default field
        /// values, so each new sink starts with no subscribers until its fields are assigned.
        /// </summary>
        internal _DReportControlEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ValueChangingDelegate = null;
            this.m_BeforePasteDelegate = null;
            this.m_BeforePasteFromTextDelegate = null;
            this.m_BeforeCopyToTextDelegate = null;
            this.m_RequestEditDelegate = null;
            this.m_RowExpandedDelegate = null;
            this.m_MeasureRowDelegate = null;
            this.m_DrawItemDelegate = null;
            this.m_MouseUpDelegate = null;
            this.m_MouseDownDelegate = null;
            this.m_MouseMoveDelegate = null;
            this.m_InplaceButtonDownDelegate = null;
            this.m_ValueChangedDelegate = null;
            this.m_SortOrderChangedDelegate = null;
            this.m_ColumnOrderChangedDelegate = null;
            this.m_BeforeDrawRowDelegate = null;
            this.m_ItemCheckDelegate = null;
            this.m_KeyUpDelegate = null;
            this.m_KeyDownDelegate = null;
            this.m_SelectionChangedDelegate = null;
            this.m_RowDblClickDelegate = null;
            this.m_RowRClickDelegate = null;
            this.m_ColumnClickDelegate = null;
        }
    }
}
