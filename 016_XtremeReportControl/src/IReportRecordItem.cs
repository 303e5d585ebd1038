/*
 * Dispatch-only COM interface for a record item, exposing only CreateEditOptions.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using XtremeReportControl;

namespace XtremeReportControl
{
    /// <summary>
    /// The single member binds through IDispatch at DispId 18.
    /// </summary>
    [
        ComImport
        , TypeLibType(TypeLibTypeFlags.FDispatchable)
        , InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
        , Guid("45989CE5-E015-4F87-885D-DE3326A63BEA")
    ]
    public interface IReportRecordItem
    {
        // Methods:

        [
            DispId(18)
            , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void CreateEditOptions();
    }
}
