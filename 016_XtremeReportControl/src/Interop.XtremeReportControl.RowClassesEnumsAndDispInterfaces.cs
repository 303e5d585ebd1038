/*
 * Gives managed code typed access to a COM report control: wrapper classes for rows, row
 * collections, the selection and tooltip settings, enumerations of named integer constants, and
 * three dispatch interfaces for property exchange, the field chooser and the control itself. No
 * member has a managed body. Each extern method is marked InternalCall, so the runtime forwards
 * the call to the underlying COM object and the native side does the work. Objects move between
 * these types: a row from FindRow has the type EditItem expects. A PropExchange from GetSection
 * has the type DoPropExchange takes.
 */
namespace XtremeReportControl {
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with ClassInterfaceType.None means the runtime generates no class interface for
    /// this wrapper. The Guid identifies the COM class it stands for, and callers work through the
    /// IReportRow and ReportRow interfaces it implements.
    /// </summary>
    [Guid("B119957E-3096-4792-B180-D404D55E8532")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class ReportRowClass : IReportRow, ReportRow {
        
        /// <summary>
        /// PreserveSig keeps each signature exactly as declared, instead of treating the return as
        /// an HRESULT with a hidden out value. DispId records the member's dispatch number.
        /// </summary>
        [DispId(8)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnsureVisible();
        
        /// <summary>
        /// The four edges are passed by reference so the control can write the row's rectangle back
        /// into the caller's variables. C# requires them to be initialized before the call.
        /// </summary>
        [DispId(101)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetRect(ref int left, ref int top, ref int right, ref int bottom);
        
        /// <summary>
        /// Uses the same left, top, right, bottom reference pattern as GetRect, but for one item.
        /// Item is marshaled as a COM interface pointer.
        /// </summary>
        [DispId(11)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetItemRect([MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item, ref int left, ref int top, ref int right, ref int bottom);
    }
    
    /// <summary>
    /// Implementing IEnumerable lets foreach walk the rows through GetEnumerator.
    /// </summary>
    [Guid("F03455AF-3543-4D3E-88F9-4F8822200142")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class ReportRowsClass : IReportRows, ReportRows, System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler wraps the IEnumVARIANT
        /// the control returns in a managed IEnumerator, so each element arrives as object and
        /// needs a cast to ReportRow. FRestricted hides the member from scripting clients.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Record goes in as an interface pointer, and the matching row comes back as a ReportRow
        /// interface.
        /// </summary>
        [DispId(2)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ReportRow FindRow([MarshalAs(UnmanagedType.Interface)] ReportRecord Record);
    }
    
    /// <summary>
    /// Same enumeration pattern as ReportRowsClass, plus Add and DeleteAll, which change the
    /// collection on the COM side.
    /// </summary>
    [Guid("D03455AF-3543-4D3E-88F9-4F8822200142")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class ReportSelectedRowsClass : IReportSelectedRows, ReportSelectedRows, System.Collections.IEnumerable {
        
        /// <summary>
        /// [In] sends the row one way only; nothing is copied back to the caller.
        /// </summary>
        [DispId(2)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In] [MarshalAs(UnmanagedType.Interface)] ReportRow Row);
        
        [DispId(5)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteAll();
        
        /// <summary>
        /// Shares DISPID_NEWENUM and the custom marshaler with ReportRowsClass, so foreach over
        /// selected rows also yields objects to cast.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Wraps the tooltip settings object. These calls change or query its state on the COM side.
    /// </summary>
    [Guid("BDDDB4DB-8C00-4F05-AF87-9F05BCB55475")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class ToolTipContextClass : IToolTipContext, ToolTipContext {
        
        /// <summary>
        /// The icon travels as its integer value, so xtpToolTipIconWarning is sent as 2.
        /// </summary>
        [DispId(2)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShowTitleAndDescription(bool ShowTitleAndDescription, XTPToolTipIcon IconTitle);
        
        [DispId(6)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsBalloonStyleSupported();
        
        /// <summary>
        /// Edges are passed by value in the same left, top, right, bottom order that GetRect
        /// returns.
        /// </summary>
        [DispId(7)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetMargin(int left, int top, int right, int bottom);
    }
    
    /// <summary>
    /// Values are not contiguous: 25, 29 and 53 are unused. XPCOLOR_HIGHLIGHT_CHECKED (36) and its
    /// border (37) are declared before 34 and 35. Declaration order therefore does not match
    /// numeric order, so refer to members by name rather than by position or by arithmetic between
    /// them.
    /// </summary>
    [Guid("45675D54-0E11-4AE3-AD8D-AD6D22403E31")]
    public enum XTPColorManagerColor {
        
        STDCOLOR_BACKGROUND = 1,
        
        STDCOLOR_ACTIVECAPTION = 2,
        
        STDCOLOR_INACTIVECAPTION = 3,
        
        STDCOLOR_MENU = 4,
        
        STDCOLOR_WINDOW = 5,
        
        STDCOLOR_WINDOWFRAME = 6,
        
        STDCOLOR_MENUTEXT = 7,
        
        STDCOLOR_WINDOWTEXT = 8,
        
        STDCOLOR_CAPTIONTEXT = 9,
        
        STDCOLOR_ACTIVEBORDER = 10,
        
        STDCOLOR_INACTIVEBORDER = 11,
        
        STDCOLOR_APPWORKSPACE = 12,
        
        STDCOLOR_HIGHLIGHT = 13,
        
        STDCOLOR_HIGHLIGHTTEXT = 14,
        
        STDCOLOR_BTNFACE = 15,
        
        STDCOLOR_BTNSHADOW = 16,
        
        STDCOLOR_GRAYTEXT = 17,
        
        STDCOLOR_BTNTEXT = 18,
        
        STDCOLOR_INACTIVECAPTIONTEXT = 19,
        
        STDCOLOR_BTNHIGHLIGHT = 20,
        
        STDCOLOR_3DDKSHADOW = 21,
        
        STDCOLOR_3DLIGHT = 22,
        
        STDCOLOR_INFOTEXT = 23,
        
        STDCOLOR_INFOBK = 24,
        
        STDCOLOR_HOTLIGHT = 26,
        
        STDCOLOR_GRADIENTACTIVECAPTION = 27,
        
        STDCOLOR_GRADIENTINACTIVECAPTION = 28,
        
        XPCOLOR_TOOLBAR_FACE = 30,
        
        XPCOLOR_HIGHLIGHT = 31,
        
        XPCOLOR_HIGHLIGHT_BORDER = 32,
        
        XPCOLOR_HIGHLIGHT_PUSHED = 33,
        
        XPCOLOR_HIGHLIGHT_CHECKED = 36,
        
        XPCOLOR_HIGHLIGHT_CHECKED_BORDER = 37,
        
        XPCOLOR_ICONSHADDOW = 34,
        
        XPCOLOR_GRAYTEXT = 35,
        
        XPCOLOR_TOOLBAR_GRIPPER = 38,
        
        XPCOLOR_SEPARATOR = 39,
        
        XPCOLOR_DISABLED = 40,
        
        XPCOLOR_MENUBAR_FACE = 41,
        
        XPCOLOR_MENUBAR_EXPANDED = 42,
        
        XPCOLOR_MENUBAR_BORDER = 43,
        
        XPCOLOR_MENUBAR_TEXT = 44,
        
        XPCOLOR_HIGHLIGHT_TEXT = 45,
        
        XPCOLOR_TOOLBAR_TEXT = 46,
        
        XPCOLOR_PUSHED_TEXT = 47,
        
        XPCOLOR_TAB_INACTIVE_BACK = 48,
        
        XPCOLOR_TAB_INACTIVE_TEXT = 49,
        
        XPCOLOR_HIGHLIGHT_PUSHED_BORDER = 50,
        
        XPCOLOR_3DFACE = 51,
        
        XPCOLOR_3DSHADOW = 52,
        
        XPCOLOR_FRAME = 54,
        
        XPCOLOR_SPLITTER_FACE = 55,
        
        XPCOLOR_LABEL = 56,
        
        XPCOLOR_STATICFRAME = 57,
    }
    
    /// <summary>
    /// Left, Center and Right (0, 1, 2) choose the horizontal position. VCenter (4) and WordBreak
    /// (16) are separate bits that can be OR-ed in: Center|VCenter = 1|4 = 5, and Right|WordBreak =
    /// 2|16 = 18. There is no Flags attribute, so ToString on a combined value prints the number.
    /// </summary>
    [Guid("4DBFC7D4-A6AC-46F6-A791-69522EC9F482")]
    public enum XTPColumnAlignment {
        
        xtpAlignmentLeft = 0,
        
        xtpAlignmentCenter = 1,
        
        xtpAlignmentRight = 2,
        
        xtpAlignmentVCenter = 4,
        
        xtpAlignmentWordBreak = 16,
    }
    
    /// <summary>
    /// Unknown is 0, which is also default(XTPCurrentSystemTheme).
    /// </summary>
    [Guid("12375D54-0E11-4AE3-AD8D-AD6D22403E31")]
    public enum XTPCurrentSystemTheme {
        
        xtpSystemThemeUnknown = 0,
        
        xtpSystemThemeBlue = 1,
        
        xtpSystemThemeOlive = 2,
        
        xtpSystemThemeSilver = 3,
        
        xtpSystemThemeAuto = 4,
    }
    
    /// <summary>
    /// Horizontal choices use bits 1 to 8 and vertical choices use 256 to 2048, so one of each
    /// combines without overlap: BeforeText|VCenter = 2|512 = 514. Unknown (0) sets no bit.
    /// </summary>
    [Guid("D7480ABE-A004-4619-A9E8-143079B8222F")]
    public enum XTPGroupRowIconAlignment {
        
        xtpGroupRowIconUnknown = 0,
        
        xtpGroupRowIconLeft = 1,
        
        xtpGroupRowIconBeforeText = 2,
        
        xtpGroupRowIconAfterText = 4,
        
        xtpGroupRowIconRight = 8,
        
        xtpGroupRowIconVTop = 256,
        
        xtpGroupRowIconVCenter = 512,
        
        xtpGroupRowIconVCenterToText = 1024,
        
        xtpGroupRowIconVBottom = 2048,
    }
    
    /// <summary>
    /// Plain sequential states from 0, one value at a time.
    /// </summary>
    [Guid("1333223A-5DA5-48E6-AA90-433DF9926E69")]
    public enum XTPImageState {
        
        xtpImageNormal = 0,
        
        xtpImageDisabled = 1,
        
        xtpImageHot = 2,
    }
    
    /// <summary>
    /// Border, column, grid and tree structure styles below are sequential single choices starting
    /// at 0, which is each enum's default value.
    /// </summary>
    [Guid("333FC7D4-A6AC-46F6-A791-69522EC9F482")]
    public enum XTPReportBorderStyle {
        
        xtpBorderNone = 0,
        
        xtpBorderFlat = 1,
        
        xtpBorderStaticEdge = 2,
        
        xtpBorderClientEdge = 3,
    }
    
    [Guid("222FC7D4-A6AC-46F6-A791-69522EC9F482")]
    public enum XTPReportColumnStyle {
        
        xtpColumnShaded = 0,
        
        xtpColumnFlat = 1,
        
        xtpColumnExplorer = 2,
        
        xtpColumnOffice2003 = 3,
    }
    
    /// <summary>
    /// Bits meant to be combined for SetCustomDraw: Item|BeforeDrawRow = 1|4 = 5, and 0 sets none.
    /// </summary>
    [Guid("1234C7D4-A6AC-46F6-A791-69522EC9F482")]
    public enum XTPReportCustomDraw {
        
        xtpCustomDrawItem = 1,
        
        xtpCustomMeasureRow = 2,
        
        xtpCustomBeforeDrawRow = 4,
    }
    
    /// <summary>
    /// Bit values are declared out of numeric order and can be OR-ed: Multiline|AutoVScroll = 4|64
    /// = 68. Number sits far higher at 8192.
    /// </summary>
    [Guid("4D3447D4-A6AC-46F6-A791-69522EC9F482")]
    public enum XTPReportEditStyle {
        
        xtpEditStyleMultiline = 4,
        
        xtpEditStyleAutoVScroll = 64,
        
        xtpEditStyleAutoHScroll = 128,
        
        xtpEditStyleUppercase = 8,
        
        xtpEditStyleLowercase = 16,
        
        xtpEditStyleNumber = 8192,
    }
    
    [Guid("111FC7D4-A6AC-46F6-A791-69522EC9F482")]
    public enum XTPReportGridStyle {
        
        xtpGridNoLines = 0,
        
        xtpGridSmallDots = 1,
        
        xtpGridLargeDots = 2,
        
        xtpGridDashes = 3,
        
        xtpGridSolid = 4,
    }
    
    /// <summary>
    /// Sequential codes, with Unknown as 0.
    /// </summary>
    [Guid("454FC7D4-A6AC-46F6-A791-69522EC9F482")]
    public enum XTPReportHitTestInfoCode {
        
        xtpHitTestUnknown = 0,
        
        xtpHitTestHeader = 1,
        
        xtpHitTestGroupBox = 2,
        
        xtpHitTestReportArea = 3,
    }
    
    [Guid("777FC7D4-A6AC-46F6-A791-69522EC9F482")]
    public enum XTPReportTreeStructureStyle {
        
        xtpTreeStructureNone = 0,
        
        xtpTreeStructureSolid = 1,
        
        xtpTreeStructureDots = 2,
    }
    
    /// <summary>
    /// Passed by ShowTitleAndDescription as its integer value.
    /// </summary>
    [Guid("1348923A-5DA5-48E6-AA90-433DF9926E69")]
    public enum XTPToolTipIcon {
        
        xtpToolTipIconNone = 0,
        
        xtpToolTipIconInfo = 1,
        
        xtpToolTipIconWarning = 2,
        
        xtpToolTipIconError = 3,
    }
    
    /// <summary>
    /// Sequential single choices from 0.
    /// </summary>
    [Guid("1238923A-5DA5-48E6-AA90-433DF9926E69")]
    public enum XTPToolTipStyle {
        
        xtpToolTipStandard = 0,
        
        xtpToolTipBalloon = 1,
        
        xtpToolTipOffice = 2,
        
        xtpToolTipRTF = 3,
        
        xtpToolTipLuna = 4,
    }
    
    /// <summary>
    /// InterfaceIsIDispatch sends every call through IDispatch::Invoke using the DispId, so the
    /// numbers here must match the object's dispatch table. The method names do not affect routing.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("A56F6C0F-BCC7-48A0-B69E-6DD726B9B309")]
    [DefaultMember("Value")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface _DPropExchange {
        
        /// <summary>
        /// Loading and Section go one way. PreserveSig keeps the bool as the method's direct return
        /// value.
        /// </summary>
        [DispId(1)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CreateAsXML([In] bool Loading, [In] [MarshalAs(UnmanagedType.BStr)] string Section);
        
        [DispId(2)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CreateAsRegistry([In] bool Loading, [In] [MarshalAs(UnmanagedType.BStr)] string Section);
        
        [DispId(3)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CreateAsBinaryFile([In] bool Loading, [In] [MarshalAs(UnmanagedType.BStr)] string Path);
        
        /// <summary>
        /// LoadFromFile reports a bool, whereas SaveToFile returns nothing.
        /// </summary>
        [DispId(4)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool LoadFromFile([In] [MarshalAs(UnmanagedType.BStr)] string Path);
        
        [DispId(5)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveToFile([In] [MarshalAs(UnmanagedType.BStr)] string Path);
        
        /// <summary>
        /// Returns the named section as a PropExchange interface pointer, the same type
        /// DoPropExchange accepts.
        /// </summary>
        [DispId(7)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PropExchange GetSection([In] [MarshalAs(UnmanagedType.BStr)] string Section);
        
        /// <summary>
        /// Value is an in/out BSTR passed by reference: the current string is sent to the object,
        /// and whatever it writes back replaces the caller's variable. DefaultValue travels one
        /// way.
        /// </summary>
        [DispId(8)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExchangeString([In] [MarshalAs(UnmanagedType.BStr)] string PropName, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string Value, [In] [MarshalAs(UnmanagedType.BStr)] string DefaultValue);
        
        /// <summary>
        /// Follows the same in/out pattern as ExchangeString, with an int Value and an int default.
        /// </summary>
        [DispId(9)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExchangeInt([In] [MarshalAs(UnmanagedType.BStr)] string PropName, [In] [Out] ref int Value, [In] int DefaultValue);
    }
    
    /// <summary>
    /// FHidden marks the interface as hidden in the type library. Its one member uses DispId -552,
    /// the standard DISPID_ABOUTBOX.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [Guid("92A5A5D7-39A7-4D1E-868A-589E7EBF158C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface _DFieldChooser {
        
        [DispId(-552)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AboutBox();
    }
    
    /// <summary>
    /// Dispatch interface of the control itself. Calls are routed by DispId through IDispatch, like
    /// _DPropExchange.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [Guid("E2C53BB4-123F-4C52-A0D5-A9BD3A26BEDA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface _DReportControl {
        
        [DispId(15)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Populate();
        
        [DispId(17)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Redraw();
        
        /// <summary>
        /// The argument is marshaled as an IDispatch pointer, so whatever object is passed is
        /// exposed to the control through IDispatch.
        /// </summary>
        [DispId(23)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetImageList([In] [MarshalAs(UnmanagedType.IDispatch)] object ImageList);
        
        /// <summary>
        /// The BSTR result is converted to a managed string. LoadSettings takes a string of the
        /// same kind as Profile.
        /// </summary>
        [DispId(24)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SaveSettings();
        
        [DispId(25)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadSettings([In] [MarshalAs(UnmanagedType.BStr)] string Profile);
        
        /// <summary>
        /// x and y carry the OLE pixel-coordinate aliases and are sent as ints. The result comes
        /// back as a ReportHitTestInfo interface.
        /// </summary>
        [DispId(30)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ReportHitTestInfo HitTest([In] [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [In] [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        
        [DispId(32)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetVirtualMode([In] int RowCount);
        
        [DispId(34)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnableToolTips([In] bool Enable);
        
        [DispId(36)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EditItem([MarshalAs(UnmanagedType.Interface)] [In] ReportRow Row, [MarshalAs(UnmanagedType.Interface)] [In] ReportColumn Column);
        
        /// <summary>
        /// Takes a combination of XTPReportCustomDraw bits, for example 5 for Item plus
        /// BeforeDrawRow.
        /// </summary>
        [DispId(38)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCustomDraw([In] XTPReportCustomDraw Flags);
        
        /// <summary>
        /// The device-context handle is carried as a 32-bit int, as the OLE_HANDLE alias declares.
        /// </summary>
        [DispId(40)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PrintReport([In] [ComAliasName("stdole.OLE_HANDLE")] int lHDC);
        
        [DispId(41)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoPropExchange([MarshalAs(UnmanagedType.Interface)] [In] PropExchange pPX);
        
        /// <summary>
        /// Cut, Copy and Paste take no arguments and use the consecutive DispIds 125 to 127.
        /// </summary>
        [DispId(125)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Cut();
        
        [DispId(126)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Copy();
        
        [DispId(127)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Paste();
        
        /// <summary>
        /// Uses the same standard DISPID_ABOUTBOX as _DFieldChooser.
        /// </summary>
        [DispId(-552)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AboutBox();
    }
}
