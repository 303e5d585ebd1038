namespace HIVECOMKERNELLib
{
    internal sealed partial class _IHKernelEvents_EventProvider
    {
        ~_IHKernelEvents_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point.
        private void ReleaseSinks()
        {
            bool fLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref fLock);
                if (m_ConnectionPoint == null)
                    return;
                foreach (_IHKernelEvents_SinkHelper tmpSink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (fLock)
                    System.Threading.Monitor.Exit(this);
            }
        }
    }
}
