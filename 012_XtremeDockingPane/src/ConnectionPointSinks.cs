// The finalizer cleanup of the COM event providers (XtremeDockingPane, XtremeReportControl, COMKERNELLib,
// HIVECOMKERNELLib): one body for all, linked into each of their projects.
internal static class ConnectionPointSinks
{
    /// <summary>
    /// Unadvises every sink still connected and releases the connection point, under the provider's
    /// lock; the sink list and the connection point are null afterwards.
    /// </summary>
    internal static void Release<TPoint, TSink>(object provider, ref TPoint connectionPoint, ref System.Collections.ArrayList sinks, System.Action<TSink> unadvise)
        where TPoint : class
    {
        bool fLock = false;
        try
        {
            System.Threading.Monitor.Enter(provider, ref fLock);
            if (connectionPoint == null)
                return;
            foreach (TSink tmpSink in sinks)
                unadvise(tmpSink);
            System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
            connectionPoint = null;
            sinks = null;
        }
        catch (System.Exception)
        {
        }
        finally
        {
            if (fLock)
                System.Threading.Monitor.Exit(provider);
        }
    }
}
