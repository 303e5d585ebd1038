/*
 * Declares managed COM interop wrappers for a docking-pane control: dispatch-only interfaces,
 * class wrappers that implement them, and enums passed across the boundary as integers. Every
 * member is an extern marked InternalCall, so the runtime forwards each call to the underlying COM
 * object, and each DispId picks the target method through IDispatch. Each Class type carries its
 * COM class Guid with ClassInterfaceType.None, so its members are reached through the interfaces
 * it implements rather than through a generated class interface. The types refer to one another
 * through these interfaces: a layout exchanges properties through a PropExchange, and a pane
 * attaches to a neighbouring Pane.
 */
namespace XtremeDockingPane
{
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because the class is ComImport, creating it with new asks COM to create the object
    /// registered under this class Guid. No managed constructor code runs.
    /// </summary>
    [ComImport, Guid("DF65C475-92F4-4AF7-9231-F158D1A035C3"), ClassInterface(ClassInterfaceType.None)]
    public class DockingPaneLayoutClass : IDockingPaneLayout, DockingPaneLayout
    {
        /// <summary>
        /// The DispId, the parameter marshalling and the [In] direction repeat
        /// IDockingPaneLayout.DoPropExchange exactly, and they must be kept identical when either
        /// declaration changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void DoPropExchange([In, MarshalAs(UnmanagedType.Interface)] PropExchange pPX);
    }

    /// <summary>
    /// Values cross to COM as their raw integers, so they must not be renumbered. No member has the
    /// value 3, and the two gripper styles use 4 and 8.
    /// </summary>
    [Guid("123BADDD-4700-44D7-844A-8E77479A2FF0")]
    public enum DockingPaneSplitterStyle
    {
        PaneSplitterFlat = 0,
        PaneSplitter3D = 1,
        PaneSplitterSoft3D = 2,
        PaneSplitterGripperOfficeXP = 4,
        PaneSplitterGripperOffice2003 = 8
    }

    /// <summary>
    /// The COM object is created by its class Guid, and SetSize is reached through
    /// IDockingPaneTrackSize.
    /// </summary>
    [ComImport, Guid("2245C475-92F4-4AF7-9231-F158D1A035C3"), ClassInterface(ClassInterfaceType.None)]
    public class DockingPaneTrackSizeClass : IDockingPaneTrackSize, DockingPaneTrackSize
    {
        /// <summary>
        /// Width and Height are sent as two separate ints under DispId 3, the same DispId the
        /// interface declares.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void SetSize(int Width, int Height);
    }

    /// <summary>
    /// Every call goes through IDispatch using the member's DispId, so changing a DispId changes
    /// which COM method runs, even though the C# signature stays the same.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("63C40CBE-DE43-4B56-BCEB-E14B825CF245"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IColorManager
    {
        /// <summary>
        /// Color is sent as an unsigned 32-bit value labelled OLE_COLOR through ComAliasName, and
        /// Index selects which XTPColorManagerColor entry receives it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void SetColor(XTPColorManagerColor Index, [ComAliasName("stdole.OLE_COLOR")] uint Color);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        XTPCurrentSystemTheme GetCurrentSystemTheme();
    }

    /// <summary>
    /// The exchange object is passed in as an interface pointer marked [In]. The caller creates it
    /// and keeps its reference, and the layout only receives it for the call.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("DF65891D-B4E9-45C7-AAF6-EF340E785590")]
    public interface IDockingPaneLayout
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void DoPropExchange([MarshalAs(UnmanagedType.Interface), In] PropExchange pPX);
    }

    /// <summary>
    /// It exposes only SetSize under DispId 3, which TrackSizeClass implements with the same id.
    /// </summary>
    [ComImport, Guid("2235891D-B4E9-45C7-AAF6-EF340E785590"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IDockingPaneTrackSize
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)]
        void SetSize(int Width, int Height);
    }

    /// <summary>
    /// Entries are keyed by int command ids. AddIcon and LoadIcon take a single Command, AddBitmap
    /// and LoadBitmap take Commands as an object marshalled as a VARIANT, and RemoveIcon takes the
    /// same int id.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("DCDB9842-AE6D-46A8-BC77-CEE7D5CE9ED7"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IImageManagerIcons
    {
        /// <summary>
        /// Handle is passed as a plain int. imageState records which XTPImageState the icon is
        /// stored under for that Command.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        void AddIcon(int Handle, int Command, XTPImageState imageState);
        /// <summary>
        /// Path is marshalled as a BSTR, so a managed null or string is converted to a COM string
        /// for the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)]
        void LoadIcon([MarshalAs(UnmanagedType.BStr)] string Path, int Command, XTPImageState imageState);
        /// <summary>
        /// Commands is an object marshalled with UnmanagedType.Struct, which turns it into a
        /// VARIANT. Alpha is passed as a separate bool flag next to the bitmap handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(8)]
        void AddBitmap(int Handle, [In, MarshalAs(UnmanagedType.Struct)] object Commands, XTPImageState imageState, bool Alpha);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
        void LoadBitmap([MarshalAs(UnmanagedType.BStr)] string Path, [In, MarshalAs(UnmanagedType.Struct)] object Commands, XTPImageState imageState);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)]
        void RemoveAll();
        /// <summary>
        /// This takes another ImageManagerIcons by interface pointer, so one icon store can be
        /// passed straight into another without converting its contents in managed code.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(7)]
        void AddIcons([MarshalAs(UnmanagedType.Interface)] ImageManagerIcons Icons);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(10)]
        void RemoveIcon(int Command);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12)]
        void RefreshAll();
    }

    /// <summary>
    /// DefaultMember("Handle") makes Handle the default member, so code that uses the object
    /// without naming a member reaches Handle.
    /// </summary>
    [ComImport, DefaultMember("Handle"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("24A0C93B-61BC-4172-893C-CD3463CF2E01")]
    public interface IPane
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(10)]
        void Hide();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(11)]
        void Close();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12)]
        void Select();
        /// <summary>
        /// Neighbour is passed as a Pane interface pointer, so the argument can be any object
        /// implementing Pane, such as a PaneClass instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(13)]
        void AttachTo([MarshalAs(UnmanagedType.Interface)] Pane Neighbour);
        /// <summary>
        /// DispId 0x11 is 17. The window handle is sent as an int labelled OLE_HANDLE, the same int
        /// type that the settable Handle property uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x11)]
        void SetHandle([ComAliasName("stdole.OLE_HANDLE")] int hWnd);
        /// <summary>
        /// Id has only a getter, so it can be read from the COM object but not assigned from
        /// managed code.
        /// </summary>
        int Id { get; }
        string Title { get; set; }
        PaneOptions Options { get; set; }
        int Handle { get; set; }
        bool Selected { get; set; }
    }

    /// <summary>
    /// Move takes a single int Index and returns nothing, so a caller gets no result from the call
    /// itself.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("CCC528A8-9479-48D5-A14D-077A9FD5D276"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITabControlItem
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(11)]
        void Move(int Index);
    }

    /// <summary>
    /// The four margins are passed as ints in the order Left, Top, Right, Bottom, and SetRect sets
    /// them in one call.
    /// </summary>
    [ComImport, Guid("1935891D-B4E9-45C7-AAF6-EF340E785590"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITabManagerMargin
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)]
        void SetRect(int Left, int Top, int Right, int Bottom);
    }

    /// <summary>
    /// IsColorSupported returns a bool for the given XTPTabColorStyle, so a caller can test a color
    /// style before using it. SetIconSize takes the width and height as cx and cy.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("0EC716DE-9CE6-4D40-B6C5-3B9425FBB55A")]
    public interface ITabPaintManager
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(10)]
        bool IsColorSupported(XTPTabColorStyle Color);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(20)]
        void SetIconSize(int cx, int cy);
    }

    /// <summary>
    /// IsBalloonStyleSupported returns a bool that a caller can check. SetMargin takes its ints in
    /// the same Left, Top, Right, Bottom order as ITabManagerMargin.SetRect.
    /// </summary>
    [ComImport, Guid("ABBB9842-AE6D-46A8-BC77-CEE7D5CE9ED7"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IToolTipContext
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        void ShowTitleAndDescription(bool ShowTitleAndDescription, XTPToolTipIcon IconTitle);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(6)]
        bool IsBalloonStyleSupported();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(7)]
        void SetMargin(int Left, int Top, int Right, int Bottom);
    }

    /// <summary>
    /// The DispIds appear in the order 2, 3, 8, 4, 5, 7, 10, 12, which shows that the attribute
    /// sets each dispatch id, not the member's position. Each one matches the same method on
    /// IImageManagerIcons.
    /// </summary>
    [Guid("1232C4DB-8C00-4F05-AF87-9F05BCB55475"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class ImageManagerIconsClass : IImageManagerIcons, ImageManagerIcons
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void AddIcon(int Handle, int Command, XTPImageState imageState);
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void LoadIcon([MarshalAs(UnmanagedType.BStr)] string Path, int Command, XTPImageState imageState);
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void AddBitmap(int Handle, [In, MarshalAs(UnmanagedType.Struct)] object Commands, XTPImageState imageState, bool Alpha);
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void LoadBitmap([MarshalAs(UnmanagedType.BStr)] string Path, [MarshalAs(UnmanagedType.Struct), In] object Commands, XTPImageState imageState);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void RemoveAll();
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void AddIcons([MarshalAs(UnmanagedType.Interface)] ImageManagerIcons Icons);
        [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void RemoveIcon(int Command);
        [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void RefreshAll();
    }

    /// <summary>
    /// This repeats DefaultMember("Handle") from IPane, so the class and the interface agree on
    /// their default member.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), DefaultMember("Handle"), Guid("8829167B-310C-42A2-8E33-4127CAB9759E"), ComImport]
    public class PaneClass : IPane, Pane
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void Hide();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void Close();
        [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void Select();
        [DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void AttachTo([MarshalAs(UnmanagedType.Interface)] Pane Neighbour);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x11)]
        public virtual extern void SetHandle([ComAliasName("stdole.OLE_HANDLE")] int hWnd);
        /// <summary>
        /// Each property accessor is declared extern with InternalCall, so reading or writing it
        /// calls into the COM object rather than a managed field.
        /// </summary>
        public virtual extern int Id { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string Title { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern PaneOptions Options { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern int Handle { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern bool Selected { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// Every named value is a separate bit, so options can be OR-ed together. For example,
    /// PaneNoCloseable | PaneNoCaption is 1 | 8 = 9, and a test such as (options &amp;
    /// PaneNoCaption) != 0 picks out one option.
    /// </summary>
    [Guid("434534DD-4700-44D7-844A-8E77479A2FF0")]
    public enum PaneOptions
    {
        PaneNoCloseable = 1,
        PaneNoHideable = 2,
        PaneNoFloatable = 4,
        PaneNoCaption = 8,
        PaneHasMenuButton = 0x10,
        /// <summary>
        /// The two xtp-prefixed names reuse the values 1 and 4 instead of adding new bits. As a
        /// result, Enum.ToString for those values does not reliably return one particular name.
        /// </summary>
        xtpPaneNoCloseable = PaneNoCloseable,
        xtpPaneNoFloatable = PaneNoFloatable
    }

    /// <summary>
    /// TypeLibTypeFlags.FCanCreate marks this class as creatable. It implements both _DPropExchange
    /// and PropExchange over the same COM object.
    /// </summary>
    [ComImport, Guid("13790E6F-92B6-4671-9613-6B2A0FBF80A8"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), DefaultMember("Value")]
    public class PropExchangeClass : _DPropExchange, PropExchange
    {
        /// <summary>
        /// CreateAsXML, CreateAsRegistry and CreateAsBinaryFile each take a Loading flag and return
        /// a bool result. The first two take a Section name, and the binary variant takes a file
        /// Path.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool CreateAsXML(bool Loading, [MarshalAs(UnmanagedType.BStr)] string Section);
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool CreateAsRegistry(bool Loading, [MarshalAs(UnmanagedType.BStr)] string Section);
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool CreateAsBinaryFile(bool Loading, [MarshalAs(UnmanagedType.BStr)] string Path);
        /// <summary>
        /// LoadFromFile returns a bool that callers can check, while SaveToFile returns nothing.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool LoadFromFile([MarshalAs(UnmanagedType.BStr)] string Path);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void SaveToFile([MarshalAs(UnmanagedType.BStr)] string Path);
        /// <summary>
        /// GetSection returns another PropExchange marshalled as an interface pointer, so its
        /// result can be passed wherever a PropExchange is expected, including DoPropExchange.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PropExchange GetSection([MarshalAs(UnmanagedType.BStr)] string Section);
        /// <summary>
        /// Value is a ref BSTR, so the COM side can replace the caller's string during the call.
        /// DefaultValue is passed alongside it as a separate input.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ExchangeString([MarshalAs(UnmanagedType.BStr)] string PropName, [MarshalAs(UnmanagedType.BStr)] ref string Value, [MarshalAs(UnmanagedType.BStr)] string DefaultValue);
        /// <summary>
        /// This follows the ExchangeString pattern for ints: Value is a ref int that the call may
        /// overwrite, and DefaultValue travels beside it.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ExchangeInt([MarshalAs(UnmanagedType.BStr)] string PropName, ref int Value, int DefaultValue);
    }

    /// <summary>
    /// Move keeps DispId 11 from ITabControlItem.
    /// </summary>
    [ComImport, Guid("1DC3FB95-9808-4CBF-BAC2-F2455C8C8A46"), ClassInterface(ClassInterfaceType.None)]
    public class TabControlItemClass : ITabControlItem, TabControlItem
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void Move(int Index);
    }

    /// <summary>
    /// SetRect keeps DispId 5 and the Left, Top, Right, Bottom parameter order from
    /// ITabManagerMargin.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, Guid("E245C475-92F4-4AF7-9231-F158D1A035C3")]
    public class TabManagerMarginClass : ITabManagerMargin, TabManagerMargin
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void SetRect(int Left, int Top, int Right, int Bottom);
    }

    /// <summary>
    /// DispIds 10 and 20 repeat ITabPaintManager's ids, including the gap between them.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("79EB54C2-BDD4-4257-8CF4-A2AB1674C51E"), ComImport]
    public class TabPaintManagerClass : ITabPaintManager, TabPaintManager
    {
        [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool IsColorSupported(XTPTabColorStyle Color);
        [DispId(20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetIconSize(int cx, int cy);
    }

    /// <summary>
    /// The three methods keep DispIds 2, 6 and 7 from IToolTipContext, and their parameter lists
    /// are identical.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("BDDDB4DB-8C00-4F05-AF87-9F05BCB55475")]
    public class ToolTipContextClass : IToolTipContext, ToolTipContext
    {
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ShowTitleAndDescription(bool ShowTitleAndDescription, XTPToolTipIcon IconTitle);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern bool IsBalloonStyleSupported();
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetMargin(int Left, int Top, int Right, int Bottom);
    }

    /// <summary>
    /// Values run from 0 to 9 in sequence, so unlike PaneOptions they are not separate bits, and
    /// OR-ing two of them gives another member. For example, ThemeOffice | ThemeOffice2003 is 1 | 2
    /// = 3, which is ThemeNativeWinXP.
    /// </summary>
    [Guid("D280FA2F-4700-44D7-844A-8E77479A2FF0")]
    public enum VisualTheme
    {
        ThemeDefault = 0,
        ThemeOffice = 1,
        ThemeOffice2003 = 2,
        ThemeNativeWinXP = 3,
        ThemeGrippered = 4,
        ThemeVisio = 5,
        ThemeWhidbey = 6,
        ThemeShortcutBar2003 = 7,
        ThemeExplorer = 8,
        ThemeVisualStudio2005 = 9
    }
}
