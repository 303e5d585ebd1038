namespace COMKERNELLib
{
    internal sealed partial class _IKernelEvents_EventProvider
    {
        ~_IKernelEvents_EventProvider() { ReleaseSinks(); }

        // Unadvises every sink still connected and releases the connection point.
        private void ReleaseSinks()
        {
            ConnectionPointSinks.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers, (_IKernelEvents_SinkHelper tmpSink) => m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie));
        }
    }
}
