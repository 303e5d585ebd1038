/*
 * Declares the COM interface that managed code uses to call an Excel workbook's Close, SaveAs,
 * FullName, Sheets and Worksheets. Calls are routed by the DispId values, so these must keep their
 * exact values.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeIdentifier together with ComImport and this Guid lets the runtime treat this declaration
    /// as the same type as other embedded copies of the interface.
    /// </summary>
    [ComImport, Guid("000208DA-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface _Workbook
    {
        /// <summary>
        /// LCIDConversion(3) makes the runtime pass a locale ID as the fourth unmanaged argument,
        /// after the three optional ones.
        /// </summary>
        [DispId(0x115), LCIDConversion(3)]
        void Close([In, MarshalAs(UnmanagedType.Struct), Optional] object SaveChanges, [In, MarshalAs(UnmanagedType.Struct), Optional] object Filename, [In, MarshalAs(UnmanagedType.Struct), Optional] object RouteWorkbook);

        string FullName { [DispId(0x121), LCIDConversion(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        Sheets Sheets { [DispId(0x1e5)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        Sheets Worksheets { [DispId(0x1ee)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Object parameters are marshaled as VARIANTs, so any optional one can be omitted, and
        /// LCIDConversion(12) places the locale ID after all twelve arguments.
        /// </summary>
        [DispId(0x785), LCIDConversion(12)]
        void SaveAs([In, MarshalAs(UnmanagedType.Struct), Optional] object Filename, [In, MarshalAs(UnmanagedType.Struct), Optional] object FileFormat, [In, MarshalAs(UnmanagedType.Struct), Optional] object Password, [In, MarshalAs(UnmanagedType.Struct), Optional] object WriteResPassword, [In, MarshalAs(UnmanagedType.Struct), Optional] object ReadOnlyRecommended, [In, MarshalAs(UnmanagedType.Struct), Optional] object CreateBackup, [In, Optional, DefaultParameterValue(XlSaveAsAccessMode.xlNoChange)] XlSaveAsAccessMode AccessMode, [In, MarshalAs(UnmanagedType.Struct), Optional] object ConflictResolution, [In, MarshalAs(UnmanagedType.Struct), Optional] object AddToMru, [In, MarshalAs(UnmanagedType.Struct), Optional] object TextCodepage, [In, MarshalAs(UnmanagedType.Struct), Optional] object TextVisualLayout, [In, MarshalAs(UnmanagedType.Struct), Optional] object Local);
    }
}
