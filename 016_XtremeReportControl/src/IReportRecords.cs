/*
 * Dispatch-only COM interface for the report's record collection: append or insert records, remove
 * one by position or all at once, and enumerate them. Add and Insert each return the new
 * ReportRecord, so callers can fill it at once.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using System.Collections.Generic;
using XtremeReportControl;

namespace XtremeReportControl
{
    /// <summary>
    /// Calls bind by DispId through IDispatch, so the ids 2, 5, 6, 7 and -4 must match the native
    /// collection.
    /// </summary>
    [
        ComImport
        , TypeLibType(TypeLibTypeFlags.FDispatchable)
        , InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
        , Guid("587BCC77-27BF-4CB1-9ABF-1788D9835223")
    ]
    public interface IReportRecords
    {
        // Methods:

        [
            DispId(2)
        , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        [return: MarshalAs(UnmanagedType.Interface)]
        ReportRecord Add();

        /// <summary>
        /// Clears every record through DispId 5.
        /// </summary>
        [
            DispId(5)
        , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void DeleteAll();

        /// <summary>
        /// Index is a 32-bit position, the same kind of value Insert takes.
        /// </summary>
        [
            DispId(6)
        , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void RemoveAt(Int32 Index);

        /// <summary>
        /// Inserts at Index instead of appending and returns the new record as a COM interface
        /// pointer.
        /// </summary>
        [
            DispId(7)
        , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        [return: MarshalAs(UnmanagedType.Interface)]
        ReportRecord Insert(Int32 Index);

        /// <summary>
        /// DispId -4 (DISPID_NEWENUM) with the custom marshaler turns IEnumVARIANT into IEnumerator
        /// for foreach over records.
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
