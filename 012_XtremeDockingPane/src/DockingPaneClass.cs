/*
 * Managed face of a COM docking-pane control: every method is an extern that the runtime forwards
 * to the COM object under the shown DispId, so no logic runs in C#. Panes are created, shown and
 * found by int Id, and the Pane interfaces that come back are passed to attach, hide, float or
 * destroy them. Layouts travel as DockingPaneLayout objects and saved state as strings. Events
 * come from the _DDockingPaneEvents source interface, and _DDockingPaneEvents_EventProvider
 * subscribes handlers through the object's connection points.
 */
namespace XtremeDockingPane
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Runtime.CompilerServices;
  
    /// <summary>
    /// ComImport with FCanCreate lets new DockingPaneClass() create the COM control.
    /// ComSourceInterfaces declares _DDockingPaneEvents as its event interface.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), Guid("49C62DD9-9BB5-4B0F-B4E8-F4F1695939C4"), ComSourceInterfaces("XtremeDockingPane._DDockingPaneEvents\0\0")]
    public class DockingPaneClass : _DDockingPane, DockingPane, _DDockingPaneEvents_Event, IEnumerable
    {
        /// <summary>
        /// Neighbour is marshalled as a VARIANT and may be omitted. The returned Pane is the kind
        /// that AttachPane, HidePane, FloatPane and DestroyPane take, while ShowPane and FindPane
        /// take an int Id instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Pane CreatePane([In] int Id, [In] int cx, [In] int cy, [In] DockingDirection direction, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Neighbour);
        /// <summary>
        /// Takes two Pane interfaces rather than ids, such as ones returned by CreatePane or
        /// FindPane.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void AttachPane([In, MarshalAs(UnmanagedType.Interface)] Pane Pane, [In, MarshalAs(UnmanagedType.Interface)] Pane Neighbour);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        public virtual extern void HidePane([In, MarshalAs(UnmanagedType.Interface)] Pane Pane);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        public virtual extern void ShowPane([In] int Id);
        /// <summary>
        /// Converts an int Id into the Pane interface that the Pane-taking methods need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Pane FindPane([In] int Id);
        /// <summary>
        /// Returns the four edges through out parameters, so callers must supply all four
        /// variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        public virtual extern void GetClientRect(out int Left, out int Top, out int Right, out int Bottom);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        public virtual extern void RecalcLayout();
        /// <summary>
        /// SaveState and LoadState take the same three strings, each marshalled as a BSTR.
        /// SaveStateToString and LoadStateFromString below are the string-based pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        public virtual extern void SaveState([In, MarshalAs(UnmanagedType.BStr)] string RegistryKey, [In, MarshalAs(UnmanagedType.BStr)] string AppName, [In, MarshalAs(UnmanagedType.BStr)] string Section);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        public virtual extern void LoadState([In, MarshalAs(UnmanagedType.BStr)] string RegistryKey, [In, MarshalAs(UnmanagedType.BStr)] string AppName, [In, MarshalAs(UnmanagedType.BStr)] string Section);
        /// <summary>
        /// The argument is marshalled as IDispatch, so it must be a COM-visible object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        public virtual extern void SetCommandBars([MarshalAs(UnmanagedType.IDispatch)] object CommandBars);
        /// <summary>
        /// The icon handle is passed as a plain int value together with an int Id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
        public virtual extern void AddIconHandle([In] int Icon, [In] int Id);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        public virtual extern void LoadStateFromString([In, MarshalAs(UnmanagedType.BStr)] string Node);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string SaveStateToString();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11)]
        public virtual extern void RedrawPanes();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)]
        public virtual extern void DestroyPane([In, MarshalAs(UnmanagedType.Interface)] Pane Pane);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)]
        public virtual extern void DestroyAll();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        public virtual extern void CloseAll();
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler turns the returned
        /// IEnumVARIANT into an IEnumerator, which lets foreach walk the object through
        /// IEnumerable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Takes the floating rectangle as four separate ints: left, top, right and bottom.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)]
        public virtual extern void FloatPane([In, MarshalAs(UnmanagedType.Interface)] Pane Pane, int Left, int Top, int Right, int Bottom);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)]
        public virtual extern void NormalizeSplitters();
        /// <summary>
        /// GetLayout and SetLayout take a DockingPaneLayout of the type this method returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1f)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DockingPaneLayout CreateLayout();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x20)]
        public virtual extern void GetLayout([MarshalAs(UnmanagedType.Interface)] DockingPaneLayout Layout);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x21)]
        public virtual extern void SetLayout([MarshalAs(UnmanagedType.Interface)] DockingPaneLayout Layout);
        /// <summary>
        /// hWnd is an OLE_HANDLE carried as a 32-bit int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x22)]
        public virtual extern void SetMDIClient([ComAliasName("stdole.OLE_HANDLE")] int hWnd);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x23)]
        public virtual extern void UpdatePanes();
        /// <summary>
        /// DispId -552 is the standard DISPID_ABOUTBOX.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-552)]
        public virtual extern void AboutBox();
    }
}
