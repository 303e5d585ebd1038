/*
 * Declares the delegate shape for TestDone callbacks: the test name as a BSTR and an integer
 * result.
 */
namespace COMKERNELLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IKernelEvents_TestDoneEventHandler([MarshalAs(UnmanagedType.BStr)] string TestName, int TestResult);
}
