/*
 * Declares a small set of COM interop types for driving Excel from managed code: a workbook, its
 * sheet collection, embedded chart objects, chart axes and cell ranges, plus two enumerations
 * passed as arguments. Each interface is marked ComImport with a fixed GUID and TypeIdentifier, so
 * the runtime can treat it as equivalent to any other declaration carrying the same GUID. A caller
 * goes from a workbook's Sheets or Worksheets collection to individual sheet objects, from
 * ChartObjects.Add to a ChartObject and then its Chart, and uses Axis and Range to read and write
 * scale and cell properties. The GUIDs, DispId values and enum values must match the COM server's
 * own definitions, because calls are routed by them and not by the managed names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices; 

namespace Microsoft.Office.Interop.Excel
{
            /// <summary>
            /// Workbook interface with no InterfaceType attribute, so it takes the default dual
            /// layout. TypeIdentifier together with the Guid lets the runtime match this
            /// declaration by GUID to another declaration of the same interface.
            /// </summary>
            [System.Runtime.InteropServices.Guid("000208DA-0000-0000-C000-000000000046")]
            [System.Runtime.InteropServices.TypeIdentifier]
            [System.Runtime.InteropServices.ComImport]
            public interface _Workbook
            {
            
                /// <summary>
                /// The BStr return attribute marshals the COM BSTR into a managed string.
                /// LCIDConversion(0) makes the marshaler supply the locale ID as the first and only
                /// unmanaged argument of this getter.
                /// </summary>
                string FullName
                {
                        [System.Runtime.InteropServices.DispId(289)]
                        [System.Runtime.InteropServices.LCIDConversion(0)] 
                        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                        get; 
                }
                
                Sheets Sheets
                {
                        [System.Runtime.InteropServices.DispId(485)]
                        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
                        get; 
                }
                
                /// <summary>
                /// Sheets and Worksheets return the same Sheets interface type but use different
                /// DispIds, so they are separate calls on the COM object.
                /// </summary>
                Sheets Worksheets 
                {
                        [System.Runtime.InteropServices.DispId(494)] 
                        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
                        get; 
                }

                /// <summary>
                /// All three arguments are optional VARIANTs that callers may omit.
                /// LCIDConversion(3) has the marshaler append the locale ID after them, as the
                /// fourth unmanaged argument.
                /// </summary>
                [System.Runtime.InteropServices.DispId(277)] 
                [System.Runtime.InteropServices.LCIDConversion(3)] 
                void Close([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object SaveChanges, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Filename, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object RouteWorkbook);
                
                /// <summary>
                /// SaveAs has twelve parameters, and LCIDConversion(12) places the locale ID after
                /// all twelve. Every parameter except AccessMode travels as a VARIANT. AccessMode
                /// is a typed enum and, when omitted, defaults to xlNoChange, which is 1 in
                /// XlSaveAsAccessMode.
                /// </summary>
                [System.Runtime.InteropServices.DispId(1925)] 
                [System.Runtime.InteropServices.LCIDConversion(12)] 
                void SaveAs([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Filename, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object FileFormat, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Password, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object WriteResPassword, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ReadOnlyRecommended, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object CreateBackup, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(XlSaveAsAccessMode.xlNoChange)] XlSaveAsAccessMode AccessMode, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ConflictResolution, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object AddToMru, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object TextCodepage, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object TextVisualLayout, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Local);
            
            }
                /// <summary>
                /// Sheet collection. Because it derives from IEnumerable, callers can walk it with
                /// foreach. Its items come back as untyped IDispatch objects, so callers must cast
                /// each one to the sheet type they expect.
                /// </summary>
                [System.Runtime.InteropServices.Guid("000208D7-0000-0000-C000-000000000046")]
                [System.Runtime.InteropServices.TypeIdentifier]
                [System.Runtime.InteropServices.ComImport]
                public interface Sheets : System.Collections.IEnumerable
                {
                    /// <summary>
                    /// The index is sent as a VARIANT, so any value the COM side accepts, numeric
                    /// or text, can be passed. This indexer goes through DispId 170.
                    /// </summary>
                    object this[[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index]     
                    {
                            [System.Runtime.InteropServices.DispId(170)] 
                            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] 
                        
                            get; 
                    }

                    /// <summary>
                    /// DispId 0 is the COM default-member ID, and SpecialName marks this as a
                    /// property accessor. Together they give a second route to an item, beside the
                    /// DispId 170 indexer, with the same VARIANT-in, IDispatch-out signature.
                    /// </summary>
                    [System.Runtime.CompilerServices.SpecialName, System.Runtime.InteropServices.DispId(0)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
                    object get__Default([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index);
                    
                    /// <summary>
                    /// Adds sheets. All four arguments are optional VARIANTs, and LCIDConversion(4)
                    /// appends the locale ID after them. The new sheet is returned as IDispatch, so
                    /// the caller must cast it.
                    /// </summary>
                    [System.Runtime.InteropServices.DispId(181), System.Runtime.InteropServices.LCIDConversion(4)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
                    object Add([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Before, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object After, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Count, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Type);
                }
            /// <summary>
            /// Dispatch-only interface: every call goes through IDispatch using the DispId, so
            /// member order does not matter but each DispId does.
            /// </summary>
            [System.Runtime.InteropServices.Guid("000208CF-0000-0000-C000-000000000046")]
            [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
            [System.Runtime.InteropServices.TypeIdentifier]
            [System.Runtime.InteropServices.ComImport]
            public interface ChartObject
            {
                /// <summary>
                /// Returns the chart held by this embedded chart object, marshaled as a COM
                /// interface pointer.
                /// </summary>
                Chart Chart
                {
                    [System.Runtime.InteropServices.DispId(7)] 
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)] 
                    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
                    get; 
                }
            }
            /// <summary>
            /// Dispatch-only collection of embedded charts. Calls are made by DispId through
            /// IDispatch.
            /// </summary>
            [System.Runtime.InteropServices.Guid("000208D0-0000-0000-C000-000000000046")]
            [System.Runtime.InteropServices.TypeIdentifier]
            [System.Runtime.InteropServices.ComImport]
            [System.Reflection.DefaultMember("_Default")] 
            [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
            public interface ChartObjects
            {
                /// <summary>
                /// Creates an embedded chart and returns its ChartObject. The four doubles give its
                /// position and size in whatever units the COM side uses.
                /// </summary>
                [System.Runtime.InteropServices.DispId(181)] 
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)] 
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
                ChartObject Add([System.Runtime.InteropServices.In] double Left, [System.Runtime.InteropServices.In] double Top, [System.Runtime.InteropServices.In] double Width, [System.Runtime.InteropServices.In] double Height);
            }
             /// <summary>
             /// The TypeIdentifier scope and name let this enum be matched to the same-named type
             /// in the referenced type library. The explicit values are the integers sent across
             /// COM, so they must not be renumbered.
             /// </summary>
             [System.Runtime.InteropServices.TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlSheetType")]
             public enum XlSheetType
             {
                xlChart = -4109,
                xlDialogSheet = -4116,
                xlExcel4IntlMacroSheet = 4,       
                xlExcel4MacroSheet = 3,
                xlWorksheet = -4167
             }

                     /// <summary>
                     /// Matched to its type-library counterpart the same way as XlSheetType.
                     /// xlNoChange (1) is the value SaveAs uses when AccessMode is omitted.
                     /// </summary>
                     [System.Runtime.InteropServices.TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlSaveAsAccessMode")]
             public enum XlSaveAsAccessMode
             {
                xlExclusive = 3,
                xlNoChange = 1,
                xlShared = 2
             }




            /// <summary>
            /// Dispatch-only axis. Each property uses one DispId for both get and put, and
            /// IDispatch tells the two apart by the invoke flags, so a getter and its setter must
            /// keep the same DispId.
            /// </summary>
            [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
            [System.Runtime.InteropServices.TypeIdentifier]
            [System.Runtime.InteropServices.ComImport]
            [System.Runtime.InteropServices.Guid("00020848-0000-0000-C000-000000000046")] 
            public interface Axis
            { 
                double MaximumScale 
                { 
                    [System.Runtime.InteropServices.DispId(35)] 
                    [param: System.Runtime.InteropServices.In] 
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)] 
                        set; 
                    [System.Runtime.InteropServices.DispId(35)] 
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)] 
                        get; 
               } 


                double MinimumScale 
                { 
                    [System.Runtime.InteropServices.DispId(33)] 
                    [param: System.Runtime.InteropServices.In] 
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)] 
                        set; 
                    [System.Runtime.InteropServices.DispId(33)] 
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)] 
                        get; 
               } 


                /// <summary>
                /// Like the two scale properties, CrossesAt is a plain double, so it is written and
                /// read without VARIANT wrapping.
                /// </summary>
                double CrossesAt 
                { 
                    [System.Runtime.InteropServices.DispId(43)] 
                    [param: System.Runtime.InteropServices.In] 
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)] 
                        set; 
                    [System.Runtime.InteropServices.DispId(43)] 
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)] 
                        get; 
               } 
           }

            /// <summary>
            /// Dispatch-only cell range. Every call goes through IDispatch by DispId.
            /// </summary>
            [System.Runtime.InteropServices.Guid("00020846-0000-0000-C000-000000000046")]
            [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
            [System.Runtime.InteropServices.TypeIdentifier]
            [System.Runtime.InteropServices.ComImport]
            public interface Range
            {             
                /// <summary>
                /// ColumnWidth travels as a VARIANT boxed in object. Reading it yields whatever
                /// type the COM side returns, so callers must convert it themselves; writing
                /// accepts any boxed value.
                /// </summary>
                object ColumnWidth
                {
                        [System.Runtime.InteropServices.DispId(242)]  
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)] 
                        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
                        get;
                       
                            [System.Runtime.InteropServices.DispId(242)] 
                            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)] 
                            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] set;
                }

                /// <summary>
                /// IndexerName gives this indexer the managed property name Value instead of the
                /// default Item. The optional RangeValueDataType argument and the value both travel
                /// as VARIANTs through DispId 6, the same ID for get and set.
                /// </summary>
                [System.Runtime.CompilerServices.IndexerName("Value")] 
                object this[[System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object RangeValueDataType] 	
                { 
                        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
                        [System.Runtime.InteropServices.DispId(6), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)] 
                        get; 
                
                        [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.DispId(6), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)] set; 
        } 
    }

}
