/*
 * Dispatch-only COM interface for a column order list, which can be enumerated, appended to,
 * cleared, searched for a column's position and trimmed by position.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using System.Collections.Generic;
using XtremeReportControl;

namespace XtremeReportControl
{
    /// <summary>
    /// DispId -4 is the standard DISPID_NEWENUM. Its custom marshaler turns the returned
    /// IEnumVARIANT into a .NET IEnumerator, so foreach works on this interface.
    /// </summary>
    [
        ComImport
        , TypeLibType(TypeLibTypeFlags.FDispatchable)
        , InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
        , Guid("A87BCC77-27BF-4CB1-9ABF-1788D9835223")
    ]
    public interface IReportColumnOrder
    {
        // Methods:

        [
            DispId(-4)
            ,TypeLibFunc(TypeLibFuncFlags.FRestricted)
            , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// The column is passed as a COM interface pointer.
        /// </summary>
        [
            DispId(2)
            , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void Add([MarshalAs(UnmanagedType.Interface)][ In ] ReportColumn Column);

        [
            DispId(5)
            , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void DeleteAll();

        /// <summary>
        /// Returns the integer position of Column. That value is the kind RemoveAt takes.
        /// </summary>
        [
            DispId(6)
            , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        int IndexOf([MarshalAs(UnmanagedType.Interface)][ In ] ReportColumn Column);

        /// <summary>
        /// Index is in-only and is passed as an int.
        /// </summary>
        [
            DispId(7)
            , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void RemoveAt([ In ] int Index);
    }
}
