/*
 * Declares the managed side of a COM event interface for a report control. It has an
 * IDispatch-based interface whose members are routed by DispId, plus one delegate type per event
 * with the same parameter list. Row, column, item and record objects cross as COM interface
 * pointers, text crosses as BSTRs and loose values cross as VARIANTs. By-reference parameters are
 * the only way a handler passes a result back, such as a cancel flag, an edited value, a key code
 * or a row height. By-value parameters carry data one way only. Nothing here holds state; the file
 * only fixes signatures and dispatch ids.
 */
namespace XtremeReportControl {
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Handler delegates like this one hold the same parameter lists as the matching
    /// _DReportControlEvents methods. The event sink forwards each call to them, so a change on one
    /// side must be made on the other as well.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DReportControlEvents_ColumnClickEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportColumn Column);
    
    /// <summary>
    /// Row and Item are passed by value, so assigning to either parameter inside a handler changes
    /// nothing the caller sees.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DReportControlEvents_RowRClickEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRow Row, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRecordItem Item);
    
    /// <summary>
    /// This has the same parameter list as the right-click delegate but is a separate type. C# will
    /// not convert one delegate type into the other, so reusing a handler method means creating a
    /// delegate of each type.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DReportControlEvents_RowDblClickEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRow Row, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRecordItem Item);
    
    /// <summary>
    /// This carries no arguments, so a handler learns nothing from the call about which rows or
    /// items the change involved.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DReportControlEvents_SelectionChangedEventHandler();
    
    /// <summary>
    /// KeyCode is by reference, so a value the handler assigns is copied back to the caller when it
    /// returns. Shift is a plain copy, and changes to it are lost.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DReportControlEvents_KeyDownEventHandler(ref short KeyCode, short Shift);
    
    /// <summary>
    /// The signature is identical to the key-down delegate, but it is a distinct type and the two
    /// are not interchangeable without wrapping.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DReportControlEvents_KeyUpEventHandler(ref short KeyCode, short Shift);
    
    /// <summary>
    /// The argument order is Row then Item, the same as the click delegates. Callers bind by
    /// position, so swapping them would silently mix up the objects.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DReportControlEvents_ItemCheckEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRow Row, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRecordItem Item);
    
    /// <summary>
    /// All three interface arguments are by value. Any effect a handler has on drawing can only
    /// come through calls on the Metrics object, not by replacing the parameter.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DReportControlEvents_BeforeDrawRowEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRow Row, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRecordItem Item, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRecordItemMetrics Metrics);
    
    /// <summary>
    /// This has no arguments, like the sort-order delegate that follows.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DReportControlEvents_ColumnOrderChangedEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DReportControlEvents_SortOrderChangedEventHandler();
    
    /// <summary>
    /// Column sits between Row and Item here. In the click and check delegates there is no column
    /// argument, so a handler shared across them cannot simply be reused.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DReportControlEvents_ValueChangedEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRow Row, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportColumn Column, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRecordItem Item);
    
    /// <summary>
    /// The only argument is the button object, passed as an interface pointer.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DReportControlEvents_InplaceButtonDownEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportInplaceButton Button);
    
    /// <summary>
    /// Button and Shift are 16-bit shorts and x and y are 32-bit ints. All four are by value, so
    /// nothing flows back to the caller.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DReportControlEvents_MouseMoveEventHandler(short Button, short Shift, int x, int y);
    
    /// <summary>
    /// This has the same four by-value arguments as the mouse-move delegate.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DReportControlEvents_MouseDownEventHandler(short Button, short Shift, int x, int y);
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DReportControlEvents_MouseUpEventHandler(short Button, short Shift, int x, int y);
    
    /// <summary>
    /// hDC is a device-context handle carried as a 32-bit int and tagged with the stdole OLE_HANDLE
    /// alias. left, top, right and bottom bound the cell, so left 10 and right 110 give a width of
    /// 100. DoDefault is by reference, so the handler's assignment returns to the caller.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DReportControlEvents_DrawItemEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRow Row, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportColumn Column, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRecordItem Item, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int hDC, int left, int top, int right, int bottom, ref bool DoDefault);
    
    /// <summary>
    /// Width comes in by value and Height by reference. For example, if a handler sets Height to
    /// 40, the caller reads 40 after the call. If the handler leaves Height alone, the incoming
    /// value comes back unchanged.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DReportControlEvents_MeasureRowEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRow Row, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int hDC, int Width, ref int Height);
    
    /// <summary>
    /// The only argument is the expanded row.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DReportControlEvents_RowExpandedEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRow Row);
    
    /// <summary>
    /// Cancel is marked In and Out. The caller's current value reaches the handler, and whatever
    /// the handler leaves in it is copied back.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DReportControlEvents_RequestEditEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRow Row, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportColumn Column, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRecordItem Item, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref bool Cancel);
    
    /// <summary>
    /// NewValue is an in/out VARIANT. A handler can read the proposed value and replace it with
    /// another, possibly of a different type, while Cancel works like the flag in the edit-request
    /// delegate.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DReportControlEvents_ValueChangingEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRow Row, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportColumn Column, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRecordItem Item, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object NewValue, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref bool Cancel);
    
    /// <summary>
    /// strText is a BSTR passed by reference, so the handler may rewrite the text that is returned.
    /// CancelOperation is an object marshaled as a VARIANT rather than a bool, so assigning true
    /// stores a boxed bool that travels back as a VARIANT boolean.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DReportControlEvents_BeforeCopyToTextEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRecord Record, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strText, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object CancelOperation);
    
    /// <summary>
    /// Unlike the copy delegate, strText here is by value. Reassigning it inside a handler does not
    /// reach the caller, and only CancelOperation returns.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DReportControlEvents_BeforePasteFromTextEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRecord Record, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strText, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object CancelOperation);
    
    /// <summary>
    /// This has the same CancelOperation VARIANT as the two text delegates, but no text argument.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DReportControlEvents_BeforePasteEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRecord Record, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object CancelOperation);
    
    /// <summary>
    /// InterfaceIsIDispatch makes every call arrive through IDispatch keyed by the DispId on each
    /// member, so declaration order need not match any vtable. ComImport with the Guid binds the
    /// interface to that existing COM identity instead of defining a new one.
    /// </summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Int16)(4096))]
    [System.Runtime.InteropServices.GuidAttribute("0905FC17-F631-4608-A4E7-EF00A9648B53")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface _DReportControlEvents {
        /// <summary>
        /// DispId 1 starts the positive sequence, 1 through 18, used by the control's own events.
        /// Changing a number here stops the matching event from reaching this member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ColumnClick([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportColumn Column);
        
        /// <summary>
        /// Callers pass Row and Item in this order under DispId 2. The delegate type for this event
        /// must keep the same order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RowRClick([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRow Row, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRecordItem Item);
        
        /// <summary>
        /// This has the same arguments as the right-click member but a different DispId, which is
        /// the only thing that tells the two calls apart.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RowDblClick([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRow Row, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRecordItem Item);
        
        /// <summary>
        /// A parameterless member under DispId 4.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SelectionChanged();
        
        /// <summary>
        /// The negative id sits outside the 1 to 18 range. It must stay exactly as written because
        /// the caller identifies the key-down event by this number, not by the method name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-602)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void KeyDown(ref short KeyCode, short Shift);
        
        /// <summary>
        /// The key-up id is not adjacent to the key-down id. The values are matched individually,
        /// not computed from each other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-604)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void KeyUp(ref short KeyCode, short Shift);
        
        /// <summary>
        /// DispId 5 resumes the positive sequence after the negative key ids.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ItemCheck([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRow Row, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRecordItem Item);
        
        /// <summary>
        /// Metrics is the third interface argument. It appears only on this member among the row
        /// and item events.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void BeforeDrawRow([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRow Row, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRecordItem Item, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRecordItemMetrics Metrics);
        
        /// <summary>
        /// A parameterless notification under DispId 7.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ColumnOrderChanged();
        
        /// <summary>
        /// This is also parameterless. Dispatch distinguishes it from the column-order member only
        /// by DispId 8.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SortOrderChanged();
        
        /// <summary>
        /// This has three interface arguments in Row, Column, Item order. That matches the delegate
        /// for this event but not the two-argument click members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ValueChanged([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRow Row, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportColumn Column, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRecordItem Item);
        
        /// <summary>
        /// DispId 10 carries a single button interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InplaceButtonDown([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportInplaceButton Button);
        
        /// <summary>
        /// The mouse ids are declared in the order -606, -605, -607, not numerically. Because
        /// dispatch goes by number, reordering these declarations has no effect, but renumbering
        /// them does.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-606)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MouseMove(short Button, short Shift, int x, int y);
        
        /// <summary>
        /// This shares the signature of the mouse-move member. DispId -605 alone selects it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-605)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MouseDown(short Button, short Shift, int x, int y);
        
        /// <summary>
        /// DispId -607 routes the mouse-up call here. Its four arguments are by value like the
        /// other mouse members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-607)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MouseUp(short Button, short Shift, int x, int y);
        
        /// <summary>
        /// This has the longest parameter list in the interface. DoDefault is the only by-reference
        /// argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DrawItem([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRow Row, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportColumn Column, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRecordItem Item, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int hDC, int left, int top, int right, int bottom, ref bool DoDefault);
        
        /// <summary>
        /// The hDC alias and the by-reference Height match the delegate for this event. Dropping
        /// the ref would stop a handler's height from returning.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MeasureRow([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRow Row, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int hDC, int Width, ref int Height);
        
        /// <summary>
        /// DispId 13 carries the single expanded row.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RowExpanded([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRow Row);
        
        /// <summary>
        /// The explicit In and Out attributes on Cancel match the delegate, so the flag is
        /// marshaled in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RequestEdit([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRow Row, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportColumn Column, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRecordItem Item, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref bool Cancel);
        
        /// <summary>
        /// The by-reference BSTR lets the text come back changed. CancelOperation travels as a
        /// VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void BeforeCopyToText([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRecord Record, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strText, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object CancelOperation);
        
        /// <summary>
        /// strText is by value here. Unlike the copy member, only CancelOperation returns to the
        /// caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void BeforePasteFromText([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRecord Record, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strText, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object CancelOperation);
        
        /// <summary>
        /// DispId 17 takes only the record and the cancel VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void BeforePaste([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRecord Record, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object CancelOperation);
        
        /// <summary>
        /// ValueChanging holds DispId 18 and is declared last, after 17, while its delegate appears
        /// before the copy and paste delegates. Under IDispatch only the id matters, so the
        /// positions do not need to match.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ValueChanging([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRow Row, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportColumn Column, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ReportRecordItem Item, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object NewValue, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref bool Cancel);
    }
}
