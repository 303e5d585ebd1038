/*
 * Dispatch-only COM interface for a report column that exposes a single method, Move, which takes
 * an integer Index.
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
        , Guid("E4BA5027-B4A5-492F-ADA0-56E1B0772A53")
    ]
    public interface IReportColumn
    {
        // Methods:

        [
            DispId(18)
            , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void Move(int Index);

    }
}
