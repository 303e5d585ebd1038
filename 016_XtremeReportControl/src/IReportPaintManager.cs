/*
 * Dispatch-only COM interface for the paint manager, exposing a single call that sets four preview
 * indents.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using XtremeReportControl;

namespace XtremeReportControl
{
    /// <summary>
    /// Bound via IDispatch, so only DispId 13 ties SetPreviewIndent to the native method.
    /// </summary>
    [
        ComImport
        , TypeLibType(TypeLibTypeFlags.FDispatchable)
        , InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
        , Guid("A5989CE5-E015-4F87-885D-DE3326A63BEA")
    ]
    public interface IReportPaintManager
    {
        // Methods:

        [
            DispId(13)
            , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void SetPreviewIndent(int left, int top, int right, int bottom);

    }
}
