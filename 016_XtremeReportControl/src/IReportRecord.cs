/*
 * Dispatch-only COM interface for one report record: add an item holding a value, enumerate its
 * items, or remove them all.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using System.Collections.Generic;
using XtremeReportControl;

namespace XtremeReportControl
{
    /// <summary>
    /// Members bind by DispId, so declaration order has no effect on which native method runs.
    /// </summary>
    [
        ComImport
        , TypeLibType(TypeLibTypeFlags.FDispatchable)
        , InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
        , Guid("8B97BA3A-FE51-4E7E-B3C0-A798DDD174E9")
    ]
    public interface IReportRecord
    {
        // Methods:

        [
            DispId(2)
        , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        [return: MarshalAs(UnmanagedType.Interface)]
        ReportRecordItem AddItem([MarshalAs(UnmanagedType.Struct)][ In ] Object Value);

        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler converts the native IEnumVARIANT into
        /// a .NET IEnumerator over the record's items.
        /// </summary>
        [
            DispId(-4)
        ,TypeLibFunc(TypeLibFuncFlags.FRestricted)
        , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Clears every item of this record. It uses the same DispId 5 that other collections here
        /// use for DeleteAll.
        /// </summary>
        [
            DispId(5)
        , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void DeleteAll();
    }
}
