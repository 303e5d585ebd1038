/*
 * Declares the managed class for a creatable COM control, bound by its GUID, whose events are
 * raised through _DFieldChooserEvents_Event. The ComSourceInterfaces string is a null-separated
 * list of event interface names that ends with a double null.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using XtremeReportControl;

namespace XtremeReportControl
{
    [
        ComImport
        , ClassInterface(ClassInterfaceType.None)
        , Guid("DB04EC89-0EC5-4E7A-92F9-F257D59638C0")
        , TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)
        , ComSourceInterfaces("XtremeReportControl._DFieldChooserEvents\0\0")
    ]
    public class FieldChooserClass
        :
        _DFieldChooser
        , FieldChooser
        , _DFieldChooserEvents_Event
    {
        /// <summary>
        /// DispId -552 is the standard OLE DISPID_ABOUTBOX, so hosts can invoke it by that
        /// well-known id.
        /// </summary>
        [
            DispId(-552)
            ,
            MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        public virtual extern void AboutBox();
    }
}
