/*
 * Dispatch-only COM interface for a list of item constraints, each pairing a caption string with
 * an integer data value. The list can be enumerated, appended to or cleared.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using System.Collections.Generic;
using XtremeReportControl;

namespace XtremeReportControl
{
    /// <summary>
    /// The enumerator at DispId -4 (DISPID_NEWENUM) is adapted by the custom marshaler from
    /// IEnumVARIANT to IEnumerator, so constraints can be walked with foreach.
    /// </summary>
    [
        ComImport
        , TypeLibType(TypeLibTypeFlags.FDispatchable)
        , InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
        , Guid("E87BCC77-27BF-4CB1-9ABF-1788D9835223")
    ]
    public interface IReportRecordItemConstraints
    {
        // Methods:

        [
            DispId(-4)
        , TypeLibFunc(TypeLibFuncFlags.FRestricted)
        , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Caption goes as a BSTR and Data as a 32-bit int. For example, Add("High", 3) stores the
        /// text "High" with the value 3.
        /// </summary>
        [
            DispId(2)
        , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void Add([MarshalAs(UnmanagedType.BStr)][ In ] String Caption, [MarshalAs(UnmanagedType.I4)][ In ] Int32 Data);

        /// <summary>
        /// Empties the constraint list through DispId 5.
        /// </summary>
        [
            DispId(5)
        , MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        void DeleteAll();
    }
}
