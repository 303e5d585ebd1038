/*
 * Dispatch-only COM interface for an item's edit options, which can add a combo button or an
 * expand button.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using XtremeReportControl;

namespace XtremeReportControl
{
    /// <summary>
    /// Both methods take no arguments and bind by DispIds 3 and 4.
    /// </summary>
    [
        ComImport
        , TypeLibType(TypeLibTypeFlags.FDispatchable)
        , InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
        , Guid("E17BCC77-27BF-4CB1-9ABF-1788D9835223")
    ]
    public interface IReportRecordItemEditOptions
    {
        // Methods:

        [
            DispId(3)
            , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void AddComboButton();

        [
            DispId(4)
            , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void AddExpandButton();
    }
}
