/*
 * Declares the delegate shape for OnTextOut callbacks, with BSTR string parameters.
 */
namespace COMKERNELLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IKernelEvents_OnTextOutEventHandler([MarshalAs(UnmanagedType.BStr)] string WindowCaption, [MarshalAs(UnmanagedType.BStr)] string logText, int NoEndOfLine);
}
