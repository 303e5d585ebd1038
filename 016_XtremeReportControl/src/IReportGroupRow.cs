/*
 * Dispatch-only COM interface for a group row that can scroll itself into view and report its
 * bounding rectangle.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using XtremeReportControl;

namespace XtremeReportControl
{
    [
        ComImport
        , TypeLibType(TypeLibTypeFlags.FDispatchable)
        , InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
        , Guid("B6989CE5-E015-4F87-885D-DE3326A63BEA")
    ]
    public interface IReportGroupRow
    {
        // Methods:

        [
            DispId(8)
            , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void EnsureVisible();

        /// <summary>
        /// All four ints are ref and In/Out. The caller passes variables, and the edges are written
        /// back into them, so callers read left, top, right and bottom after the call.
        /// </summary>
        [
            DispId(101)
            , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void GetRect([In, Out, MarshalAs(UnmanagedType.I4)] ref int left, [In, Out, MarshalAs(UnmanagedType.I4)] ref int top, [In, Out, MarshalAs(UnmanagedType.I4)] ref int right, [In, Out, MarshalAs(UnmanagedType.I4)] ref int bottom);
    }
}
