namespace HIVECOMKERNELLib
{
    internal sealed partial class _IHKernelEvents_EventProvider
    {
        ~_IHKernelEvents_EventProvider() { ReleaseSinks(); }

        // Unadvises every sink still connected and releases the connection point.
        private void ReleaseSinks()
        {
            ConnectionPointSinks.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers, (_IHKernelEvents_SinkHelper tmpSink) => m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie));
        }
    }
}
