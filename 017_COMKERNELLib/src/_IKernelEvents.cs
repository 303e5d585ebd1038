/*
 * Declares the dispatch-only callback interface the COM object uses to report a finished test with
 * its integer result, and to send text aimed at a window caption.
 */
namespace COMKERNELLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceIsIDispatch means calls reach this interface only through IDispatch, matched by the
    /// DispId values below.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("8C749381-050A-42F8-82AD-177AE540BA32")]
    public interface _IKernelEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void TestDone([MarshalAs(UnmanagedType.BStr)] string TestName, int TestResult);
        /// <summary>
        /// NoEndOfLine is an int, not a bool, so any nonzero value is passed through unchanged.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnTextOut([MarshalAs(UnmanagedType.BStr)] string WindowCaption, [MarshalAs(UnmanagedType.BStr)] string logText, int NoEndOfLine);
    }
}
