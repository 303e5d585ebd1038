namespace XtremeReportControl
{
    internal sealed partial class _DFieldChooserEvents_EventProvider
    {
        ~_DFieldChooserEvents_EventProvider() { ReleaseSinks(); }

        // Unadvises every sink still connected and releases the connection point.
        private void ReleaseSinks()
        {
            ConnectionPointSinks.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers, (_DFieldChooserEvents_SinkHelper tmpSink) => m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie));
        }
    }
}
