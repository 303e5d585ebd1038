/*
 * Dispatch-only COM interface for the report's column collection: add a column, find one by item
 * index, clear them all, or enumerate them.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using System.Collections.Generic;
using XtremeReportControl;

namespace XtremeReportControl
{
    /// <summary>
    /// Calls bind by DispId through IDispatch, so the ids 2, 4, 5 and -4 must stay as declared.
    /// </summary>
    [
        ComImport
        , TypeLibType(TypeLibTypeFlags.FDispatchable)
        , InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
        , Guid("187BCC77-27BF-4CB1-9ABF-1788D9835223")
    ]
    public interface IReportColumns
    {
        // Methods:

        [
            DispId(2)
        , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        [return: MarshalAs(UnmanagedType.Interface)]
        ReportColumn Add(
            [MarshalAs(UnmanagedType.I4)][ In ] int ItemIndex
            , [MarshalAs(UnmanagedType.BStr)][ In ] string Caption
            , [MarshalAs(UnmanagedType.I4)][ In ] int Width
            , [ In ] bool Resizable
        );

        /// <summary>
        /// Looks a column up by the same ItemIndex that Add took. The result comes back as a COM
        /// interface pointer.
        /// </summary>
        [
            DispId(4)
        , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        [return: MarshalAs(UnmanagedType.Interface)]
        ReportColumn Find([MarshalAs(UnmanagedType.I4)][ In ] int ItemIndex);

        /// <summary>
        /// Clears the collection; ReportColumn references already handed out are not touched by
        /// this call.
        /// </summary>
        [
            DispId(5)
        , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void DeleteAll();

        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler adapts IEnumVARIANT to IEnumerator so
        /// the columns can be walked with foreach.
        /// </summary>
        [
            DispId(-4)
        ,TypeLibFunc(TypeLibFuncFlags.FRestricted)
        , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();
    }
}
