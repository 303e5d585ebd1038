namespace XtremeDockingPane
{
    internal sealed partial class _DDockingPaneEvents_EventProvider
    {
        ~_DDockingPaneEvents_EventProvider() { ReleaseSinks(); }

        // Unadvises every sink still connected and releases the connection point.
        private void ReleaseSinks()
        {
            ConnectionPointSinks.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers, (_DDockingPaneEvents_SinkHelper tmpSink) => m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie));
        }
    }
}
