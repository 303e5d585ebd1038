/*
 * Implements _IKernelEvents on the managed side and forwards each incoming callback to whichever
 * delegate is stored in its public fields. It also holds an integer cookie that starts at zero.
 */
namespace COMKERNELLib
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IKernelEvents_SinkHelper : _IKernelEvents
    {
        /// <summary>
        /// Public and nullable; while it is null, TestDone calls are dropped.
        /// </summary>
        public _IKernelEvents_TestDoneEventHandler m_TestDoneDelegate;

        public _IKernelEvents_OnTextOutEventHandler m_OnTextOutDelegate;

        public int m_dwCookie;

        /// <summary>
        /// Internal, so it can only be created from inside this assembly.
        /// </summary>
        internal _IKernelEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_TestDoneDelegate = null;
            m_OnTextOutDelegate = null;
        }

        /// <summary>
        /// The field is compared with null before the call, so an unset handler ignores the event
        /// instead of throwing.
        /// </summary>
        public void TestDone(string testName, int testResult)
        {
            if (m_TestDoneDelegate != null)
            {
                m_TestDoneDelegate(testName, testResult);
            }
        }

        public void OnTextOut(string windowCaption, string logText, int noEndOfLine)
        {
            if (m_OnTextOutDelegate != null)
            {
                m_OnTextOutDelegate(windowCaption, logText, noEndOfLine);
            }
        }
    }
}
