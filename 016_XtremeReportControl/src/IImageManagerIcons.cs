/*
 * Dispatch-only COM interface for an icon store in which each image is keyed by an integer command
 * id and an XTPImageState. Images can come from handles, from files by path, from bitmaps covering
 * several commands, or from another icon store. Each image can be removed singly by command or all
 * at once, and the whole store can be refreshed.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using XtremeReportControl;

namespace XtremeReportControl
{
    /// <summary>
    /// Calls bind by DispId, not by declaration order, so the unsorted ids (2, 3, 8, 4, 5, 7, 10,
    /// 12) are harmless and must stay exactly as listed.
    /// </summary>
    [
        ComImport
        , TypeLibType(TypeLibTypeFlags.FDispatchable)
        , InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
        , Guid("DCDB9842-AE6D-46A8-BC77-CEE7D5CE9ED7")
    ]
    public interface IImageManagerIcons
    {
        // Methods:

        [
            DispId(2)
            , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void AddIcon(int Handle, int Command, XTPImageState imageState);

        /// <summary>
        /// Path is passed as a BSTR. The image is stored under Command for the given imageState.
        /// </summary>
        [
            DispId(3)
            , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void LoadIcon([MarshalAs(UnmanagedType.BStr)][ In ] string Path, int Command, XTPImageState imageState);

        /// <summary>
        /// Commands is marshaled as a VARIANT (UnmanagedType.Struct on an object), so it can hold
        /// one id or an array of ids. Alpha is passed as a bool flag alongside the handle.
        /// </summary>
        [
            DispId(8)
            , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void AddBitmap(int Handle, [MarshalAs(UnmanagedType.Struct)][ In ] Object Commands, XTPImageState imageState, bool Alpha);

        /// <summary>
        /// Same VARIANT rule for Commands as AddBitmap, but the bitmap is read from Path.
        /// </summary>
        [
            DispId(4)
            , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void LoadBitmap([MarshalAs(UnmanagedType.BStr)][ In ] string Path, [MarshalAs(UnmanagedType.Struct)][ In ] Object Commands, XTPImageState imageState);

        [
            DispId(5)
            , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void RemoveAll();

        /// <summary>
        /// Takes another ImageManagerIcons as a COM interface pointer rather than a copy of its
        /// images.
        /// </summary>
        [
            DispId(7)
            , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void AddIcons([MarshalAs(UnmanagedType.Interface)][ In ] ImageManagerIcons Icons);

        /// <summary>
        /// Removes by command id, so all states stored under that id are addressed by the one
        /// integer.
        /// </summary>
        [
            DispId(10)
            , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void RemoveIcon(int Command);

        [
            DispId(12)
            , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void RefreshAll();
    }
}
