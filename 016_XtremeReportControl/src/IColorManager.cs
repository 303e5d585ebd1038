/*
 * Dispatch-only COM interface for the color manager, implemented by ColorManagerClass.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using XtremeReportControl;

namespace XtremeReportControl
{
    /// <summary>
    /// InterfaceIsIDispatch means every call goes through IDispatch::Invoke with the listed DispId.
    /// The ids must match ColorManagerClass, which uses 1 and 2 as well.
    /// </summary>
    [
        ComImport
        , TypeLibType(TypeLibTypeFlags.FDispatchable)
        , InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
        , Guid("63C40CBE-DE43-4B56-BCEB-E14B825CF245")
    ]
    public interface IColorManager
    {
        // Methods:

        [
            DispId(1)
            , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void SetColor(XTPColorManagerColor Index, [ComAliasName("stdole.OLE_COLOR")] uint Color);

        /// <summary>
        /// Returns an XTPCurrentSystemTheme enum value, marshaled as an integer.
        /// </summary>
        [
            DispId(2)
            , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        XTPCurrentSystemTheme GetCurrentSystemTheme();
    }
}
