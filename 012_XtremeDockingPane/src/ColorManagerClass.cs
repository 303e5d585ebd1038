/*
 * Runtime-forwarded wrapper for a COM color manager: SetColor passes an OLE_COLOR uint for an
 * XTPColorManagerColor index, and GetCurrentSystemTheme returns an XTPCurrentSystemTheme.
 */
namespace XtremeDockingPane
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
  
    /// <summary>
    /// Because of ComImport, constructing this class creates the COM class with this Guid.
    /// </summary>
    [ComImport, Guid("E232C4DB-8C00-4F05-AF87-9F05BCB55475"), ClassInterface(ClassInterfaceType.None)]
    public class ColorManagerClass : IColorManager, ColorManager
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern void SetColor(XTPColorManagerColor Index, [ComAliasName("stdole.OLE_COLOR")] uint Color);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern XTPCurrentSystemTheme GetCurrentSystemTheme();
    }
}
