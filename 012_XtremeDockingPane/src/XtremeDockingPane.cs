#pragma warning disable 1591

namespace XtremeDockingPane {
    
    
    #region Enums
    /// <summary>
    /// The GUID gives the enum a fixed identity in COM type information. Only the explicit numbers
    /// matter to the control: 25, 29 and 53 are not used, and XPCOLOR_HIGHLIGHT_CHECKED = 36 and
    /// XPCOLOR_HIGHLIGHT_CHECKED_BORDER = 37 are declared before XPCOLOR_ICONSHADDOW = 34, so
    /// declaration order and numeric order differ.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("45675D54-0E11-4AE3-AD8D-AD6D22403E31")]
    public enum XTPColorManagerColor
    {
        
        /// <summary>
        /// The STDCOLOR_ members take 1 to 24 and then 26 to 28, while the XPCOLOR_ members start
        /// at 30, so the two groups never share a number.
        /// </summary>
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
        /// <summary>
        /// Any member added here needs an explicit number, because an implicit one would follow the
        /// previous member: placed right after XPCOLOR_HIGHLIGHT_CHECKED_BORDER = 37 it would
        /// become 38, the value already held by XPCOLOR_TOOLBAR_GRIPPER.
        /// </summary>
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
    
    [System.Runtime.InteropServices.GuidAttribute("12375D54-0E11-4AE3-AD8D-AD6D22403E31")]
    public enum XTPCurrentSystemTheme
    {
        
        /// <summary>
        /// Unknown takes 0, the value of any enum field that is never assigned, so an uninitialized
        /// XTPCurrentSystemTheme reads as unknown rather than as one of the named themes.
        /// </summary>
        xtpSystemThemeUnknown = 0,
        xtpSystemThemeBlue = 1,
        xtpSystemThemeOlive = 2,
        xtpSystemThemeSilver = 3,
        xtpSystemThemeAuto = 4,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("1333223A-5DA5-48E6-AA90-433DF9926E69")]
    public enum XTPImageState
    {
        
        /// <summary>
        /// Normal is 0, so default(XTPImageState) selects the normal image; the three states run 0
        /// to 2 with no gaps.
        /// </summary>
        xtpImageNormal = 0,
        xtpImageDisabled = 1,
        xtpImageHot = 2,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("ABCAAA3A-5DA5-48E6-AA90-433DF9926E69")]
    public enum XTPScaleMode
    {
        
        /// <summary>
        /// Auto is 0 and therefore the default; pixel and twip take 1 and 2.
        /// </summary>
        xtpScaleAuto = 0,
        xtpScalePixel = 1,
        xtpScaleTwip = 2,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("DEF6C7D4-A6AC-46F6-A791-69522EC9F482")]
    public enum XTPTabAppearanceStyle
    {
        
        /// <summary>
        /// The ten styles run 0 through 9 with no gaps, and only the integer reaches the control,
        /// so moving a member without keeping its explicit number changes which style a given value
        /// selects.
        /// </summary>
        xtpTabAppearancePropertyPage = 0,
        xtpTabAppearancePropertyPageSelected = 1,
        xtpTabAppearancePropertyPageFlat = 2,
        xtpTabAppearancePropertyPage2003 = 3,
        xtpTabAppearanceStateButtons = 4,
        xtpTabAppearanceVisualStudio = 5,
        xtpTabAppearanceFlat = 6,
        xtpTabAppearanceExcel = 7,
        xtpTabAppearanceVisio = 8,
        xtpTabAppearanceVisualStudio2005 = 9,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("3333C7D4-A6AC-46F6-A791-69522EC9F482")]
    public enum XTPTabClientFrame
    {
        
        /// <summary>
        /// Border is 0, so an unset XTPTabClientFrame means a bordered frame.
        /// </summary>
        xtpTabFrameBorder = 0,
        xtpTabFrameSingleLine = 1,
        xtpTabFrameNone = 2,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("FFF1C7D4-A6AC-46F6-A791-69522EC9F482")]
    public enum XTPTabColorStyle
    {
        
        /// <summary>
        /// Unlike the other enums here, these values are single bits (1, 2, 4, 8, 16) and none is
        /// 0, so default(XTPTabColorStyle) is 0, a value that names no member; code that switches
        /// over this enum meets 0 only through an unset field.
        /// </summary>
        xtpTabColorDefault = 1,
        xtpTabColorVisualStudio = 2,
        xtpTabColorOffice2003 = 4,
        xtpTabColorWinXP = 8,
        xtpTabColorWhidbey = 16,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("BCAAC7D4-A6AC-46F6-A791-69522EC9F482")]
    public enum XTPTabLayoutStyle
    {
        
        /// <summary>
        /// Six layouts run 0 through 5; AutoSize is 0 and therefore the default.
        /// </summary>
        xtpTabLayoutAutoSize = 0,
        xtpTabLayoutSizeToFit = 1,
        xtpTabLayoutFixed = 2,
        xtpTabLayoutCompressed = 3,
        xtpTabLayoutMultiRow = 4,
        xtpTabLayoutRotated = 5,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("ABCDC7D4-A6AC-46F6-A791-69522EC9F482")]
    public enum XTPTabPosition
    {
        
        /// <summary>
        /// The four sides take 0 to 3 in the order top, left, bottom, right, with top as the
        /// default.
        /// </summary>
        xtpTabPositionTop = 0,
        xtpTabPositionLeft = 1,
        xtpTabPositionBottom = 2,
        xtpTabPositionRight = 3,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("98ABC7D4-A6AC-46F6-A791-69522EC9F482")]
    public enum XTPTabToolTipBehaviour
    {
        
        /// <summary>
        /// Never is 0, so an unset XTPTabToolTipBehaviour means tooltips are not shown.
        /// </summary>
        xtpTabToolTipNever = 0,
        xtpTabToolTipAlways = 1,
        xtpTabToolTipShrinkedOnly = 2,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("1348923A-5DA5-48E6-AA90-433DF9926E69")]
    public enum XTPToolTipIcon
    {
        
        /// <summary>
        /// None is 0, so the default icon is no icon; the three icons follow as 1 to 3.
        /// </summary>
        xtpToolTipIconNone = 0,
        xtpToolTipIconInfo = 1,
        xtpToolTipIconWarning = 2,
        xtpToolTipIconError = 3,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("1238923A-5DA5-48E6-AA90-433DF9926E69")]
    public enum XTPToolTipStyle
    {
        
        /// <summary>
        /// Standard is 0 and the default; the other four styles run 1 to 4.
        /// </summary>
        xtpToolTipStandard = 0,
        xtpToolTipBalloon = 1,
        xtpToolTipOffice = 2,
        xtpToolTipRTF = 3,
        xtpToolTipLuna = 4,
    }
    #endregion
    
    #region _DPropExchange
    /// <summary>
    /// ComImport together with InterfaceType 2 (ComInterfaceType.InterfaceIsIDispatch) makes this a
    /// dispinterface whose implementation the runtime supplies, which is why every method is
    /// InternalCall with no body. TypeLibType 4096 is TypeLibTypeFlags.FDispatchable.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("A56F6C0F-BCC7-48A0-B69E-6DD726B9B309")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Reflection.DefaultMemberAttribute("Value")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    public interface _DPropExchange {
        
        /// <summary>
        /// CreateAsXML, CreateAsRegistry and CreateAsBinaryFile share the shape (bool Loading, BSTR
        /// string) and reach the object as DispIds 1, 2 and 3; the XML and registry forms name a
        /// section, the binary form a path, and each returns the bool the object reports.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool CreateAsXML(bool Loading, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Section);

        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool CreateAsRegistry(bool Loading, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Section);

        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool CreateAsBinaryFile(bool Loading, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);

        /// <summary>
        /// LoadFromFile returns a bool, while SaveToFile returns nothing, so a save gives the
        /// caller no success value to check.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool LoadFromFile([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);

        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveToFile([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);

        /// <summary>
        /// The returned PropExchange is marshalled as a COM interface pointer, so a caller can
        /// descend into a named Section and call the same exchange methods on it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PropExchange GetSection([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Section);

        /// <summary>
        /// Value is ref, so one call both passes the caller's current string in and can write a
        /// string back into the same variable; PropName and DefaultValue go in only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ExchangeString([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string PropName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Value, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DefaultValue);

        /// <summary>
        /// The same pattern for a 32-bit int: Value is ref in both directions, DefaultValue is
        /// passed by value, and the property is named by a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ExchangeInt([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string PropName, ref int Value, int DefaultValue);
    }
    #endregion
    
    #region _DDockingPane
    /// <summary>
    /// TypeLibType 4112 is FDispatchable (4096) combined with FHidden (16), so type-library
    /// browsers hide the interface while it stays callable through IDispatch. The DispIds are not
    /// contiguous (14, 21 to 25 and 28 to 30 are not used), and each method binds by its number
    /// alone.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("A676DC35-B997-432B-AB4F-439341A769E5")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4112)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    public interface _DDockingPane {
        
        /// <summary>
        /// Neighbour is marked Optional and marshalled as a VARIANT (UnmanagedType.Struct) typed as
        /// object, so it can carry whatever value the control reads as a neighbour, or Type.Missing
        /// when the argument is left out; the new Pane comes back as an interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Pane CreatePane([System.Runtime.InteropServices.InAttribute()] int Id, [System.Runtime.InteropServices.InAttribute()] int cx, [System.Runtime.InteropServices.InAttribute()] int cy, [System.Runtime.InteropServices.InAttribute()] DockingDirection direction, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Neighbour);

        /// <summary>
        /// Both arguments are marshalled as Pane interface pointers, unlike CreatePane whose
        /// Neighbour is a VARIANT, so only Pane objects can be passed here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AttachPane([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Pane Pane, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Pane Neighbour);

        /// <summary>
        /// HidePane identifies the pane by its Pane object, while ShowPane and FindPane take an int
        /// Id, the same kind of value CreatePane receives.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void HidePane([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Pane Pane);

        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowPane([System.Runtime.InteropServices.InAttribute()] int Id);

        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Pane FindPane([System.Runtime.InteropServices.InAttribute()] int Id);

        /// <summary>
        /// The rectangle comes back edge by edge through four out parameters, so a C# caller
        /// declares four int variables and passes each with out.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetClientRect(out int Left, out int Top, out int Right, out int Bottom);

        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RecalcLayout();

        /// <summary>
        /// SaveState and LoadState have the same three-BSTR signature, so the three strings passed
        /// to one can be passed unchanged to the other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string RegistryKey, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string AppName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Section);

        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string RegistryKey, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string AppName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Section);

        /// <summary>
        /// CommandBars is marshalled as IDispatch, so the object passed must expose that interface
        /// to reach the control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetCommandBars([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object CommandBars);

        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddIconHandle([System.Runtime.InteropServices.InAttribute()] int Icon, [System.Runtime.InteropServices.InAttribute()] int Id);

        /// <summary>
        /// LoadStateFromString and SaveStateToString carry the state as one BSTR rather than
        /// through SaveState's three strings; the BSTR returned by SaveStateToString arrives as a
        /// managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadStateFromString([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Node);

        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string SaveStateToString();

        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RedrawPanes();

        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DestroyPane([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Pane Pane);

        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DestroyAll();

        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CloseAll();

        /// <summary>
        /// DispId -4 is DISPID_NEWENUM and TypeLibFunc 1 is TypeLibFuncFlags.FRestricted, the
        /// standard pairing for a collection enumerator. The custom marshaler converts the
        /// IEnumVARIANT the object returns into a System.Collections.IEnumerator, and the three
        /// concatenated pieces form one assembly-qualified type name, so any change to them changes
        /// the type the runtime tries to load.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler"+
            ", CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f" +
            "11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// The four edges are plain ints in left, top, right, bottom order, the same order in which
        /// GetClientRect returns them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FloatPane([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Pane Pane, int Left, int Top, int Right, int Bottom);

        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void NormalizeSplitters();

        /// <summary>
        /// CreateLayout returns a DockingPaneLayout, and GetLayout and SetLayout each take one, so
        /// the types allow a layout object from CreateLayout to be passed to GetLayout and later to
        /// SetLayout.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        DockingPaneLayout CreateLayout();

        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetLayout([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] DockingPaneLayout Layout);

        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetLayout([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] DockingPaneLayout Layout);

        /// <summary>
        /// The window handle crosses as a 32-bit int; ComAliasName records that the type library
        /// declares the parameter as stdole.OLE_HANDLE.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetMDIClient([System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int hWnd);

        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdatePanes();

        /// <summary>
        /// DispId -552 is DISPID_ABOUTBOX, the standard dispatch id for a control's about box.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AboutBox();
    }
    #endregion
    
    #region _DDockingPaneEvents
    /// <summary>
    /// The control calls these methods on an event sink, and a sink bound by DispId receives them
    /// as 1, 2, 3, 4, 7, 8 and 9. TypeLibType 4096 is FDispatchable without FHidden, so unlike
    /// _DDockingPane this interface stays visible in type-library browsers.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("95DFF694-1D1A-4AFA-8DFF-8798A2181226")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    public interface _DDockingPaneEvents {
        
        /// <summary>
        /// The event also named AttachPane in _DDockingPane lives on a different interface with a
        /// different DispId (4 there, 1 here), so the two never clash; this one passes a single
        /// Pane.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AttachPane([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Pane Item);

        /// <summary>
        /// All four edges are ref, so a handler reads the values the control passes in and can
        /// overwrite any of them, and whatever is left in each variable goes back to the control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetClientBordersWidth(ref int Left, ref int Top, ref int Right, ref int Bottom);

        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Resize();

        /// <summary>
        /// Cancel is ref, so a handler can assign it and the assigned value is returned to the
        /// control for the given DockingPaneAction on this Pane.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Action(DockingPaneAction Action, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Pane Pane, ref bool Cancel);

        /// <summary>
        /// The edges arrive by value, so unlike GetClientBordersWidth nothing a handler assigns to
        /// them goes back to the control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ResizeClient(int Left, int Top, int Right, int Bottom);

        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RClick([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Pane Pane);

        /// <summary>
        /// X and Y arrive by value; Handled is ref and is the only value a handler can return from
        /// this event.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PanePopupMenu([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Pane Pane, int X, int Y, ref bool Handled);
    }
    
    /// <summary>
    /// ComVisible(false) keeps these delegates out of COM. Each delegate's parameter list must stay the same as its event in
    /// _DDockingPaneEvents, including the ref parameters.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DDockingPaneEvents_AttachPaneEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Pane Item);

    /// <summary>
    /// Since the event's four edges are ref, a handler subscribed through this delegate returns
    /// border widths by assigning Left, Top, Right and Bottom.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DDockingPaneEvents_GetClientBordersWidthEventHandler(ref int Left, ref int Top, ref int Right, ref int Bottom);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DDockingPaneEvents_ResizeEventHandler();

    /// <summary>
    /// Keeps Cancel as ref so that a value a handler sets reaches the control; declaring it by
    /// value would let the handler change only its own copy.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DDockingPaneEvents_ActionEventHandler(DockingPaneAction Action, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Pane Pane, ref bool Cancel);

    /// <summary>
    /// All four edges are by value here, matching ResizeClient, so a handler can read the client
    /// rectangle but cannot change what the control uses.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DDockingPaneEvents_ResizeClientEventHandler(int Left, int Top, int Right, int Bottom);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DDockingPaneEvents_RClickEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Pane Pane);

    /// <summary>
    /// Handled stays ref as in PanePopupMenu, so a handler's assignment is carried back to the
    /// control.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DDockingPaneEvents_PanePopupMenuEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Pane Pane, int X, int Y, ref bool Handled);
    #endregion
}
