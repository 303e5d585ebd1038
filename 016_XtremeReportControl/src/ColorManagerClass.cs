/*
 * Declares the managed class for a COM coclass, bound by its GUID, that exposes the color
 * manager's two operations: set a color for an XTPColorManagerColor index, and read the current
 * system theme. Neither method has a managed body.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using XtremeReportControl;

namespace XtremeReportControl
{
    [
        ComImport
        , Guid("E232C4DB-8C00-4F05-AF87-9F05BCB55475")
        , ClassInterface(ClassInterfaceType.None)
    ]
    public class ColorManagerClass
        :
        IColorManager
        , ColorManager
    {
        /// <summary>
        /// There is no managed body here. The runtime forwards the call to the COM object, and the
        /// uint carries an OLE_COLOR, where a plain RGB value such as red is 0x000000FF.
        /// </summary>
        [
            DispId(1)
            ,
            MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        public virtual extern void SetColor(XTPColorManagerColor Index, [ComAliasName("stdole.OLE_COLOR")] uint Color);

        [
            DispId(2)
            ,
            MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)
        ]
        public virtual extern XTPCurrentSystemTheme GetCurrentSystemTheme();
    }
}
