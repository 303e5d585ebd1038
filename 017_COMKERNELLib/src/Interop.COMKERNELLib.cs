/*
 * Bridges COM connection-point events to .NET events. Each handler added to TestDone or OnTextOut
 * gets its own _IKernelEvents_SinkHelper, which is advised on the source object's connection point
 * and kept, with its cookie, in one shared list. Init looks up the connection point lazily on the
 * first add, through the IConnectionPointContainer given to the constructor. Removing a handler
 * unadvises the first sink that holds an equal delegate; if that was the last sink, it also
 * releases the connection point and clears both fields, so a later add starts over with Init. Add
 * and remove for both events lock on this instance, so they run one at a time against each other.
 */
namespace COMKERNELLib
{
    internal sealed partial class _IKernelEvents_EventProvider : 
        _IKernelEvents_Event, 
        System.IDisposable
    {
        
        // Connection Point container object for IConnectionPoint.
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        // Tracking the advise connections created.
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        // Connection Point object for IKernelEvents.
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Must run before any Advise call. Asks the container for the connection point that
        /// matches the fixed interface ID built below, then starts an empty sink list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmpConnectionPoint = null;
            System.Guid tmpIID = new System.Guid(new byte[] { 129, 147, 116, 140, 10, 5, 248, 66, 130, 173, 23, 122, 229, 64, 186, 50 });
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID,out tmpConnectionPoint);
            m_ConnectionPoint = tmpConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public event _IKernelEvents_TestDoneEventHandler TestDone
        {
            add
            {
                bool fLock = false;
                try
                {
                    // Enter with ref fLock sets the flag only once the lock is held. The finally
                    // block therefore exits only a lock that was actually taken, even if an
                    // exception interrupts Enter.
                    System.Threading.Monitor.Enter(this, ref fLock);
                    // The connection point is null before the first add and again after the last
                    // sink is removed. Subscribing after a full unsubscribe therefore reconnects.
                    if ((m_ConnectionPoint == null))
                    {
                        Init();
                    }
                    _IKernelEvents_SinkHelper tmpSinkHelper = new _IKernelEvents_SinkHelper();
                    int cookie = 0;
                    // Every add makes a new sink and a new connection, even for a delegate that is
                    // already subscribed. The returned cookie is what Unadvise needs later.
                    m_ConnectionPoint.Advise(tmpSinkHelper,out cookie);
                    tmpSinkHelper.m_dwCookie = cookie;
                    tmpSinkHelper.m_TestDoneDelegate = value;
                    m_aEventSinkHelpers.Add(tmpSinkHelper);
                }
                finally
                {
                    if (fLock)
                    {
                        System.Threading.Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                bool fLock = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref fLock);
                    if ((m_aEventSinkHelpers != null))
                    {
                        // numSiks holds the count taken before any removal. If no sink matches,
                        // nothing changes and no error is raised.
                        int numSiks = m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((i < numSiks))
                        {
                            do
                            {
                                _IKernelEvents_SinkHelper tmpSink = ((_IKernelEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                                // Only sinks created by this event's add have this delegate set,
                                // so OnTextOut sinks are skipped. object.Equals compares delegates
                                // by target and method, and only the first match is removed.
                                if (((tmpSink.m_TestDoneDelegate != null) 
                                            && object.Equals(tmpSink.m_TestDoneDelegate, value)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                                    // numSiks was read before RemoveAt, so a value above one means
                                    // other sinks, of either event, still use the connection
                                    // point. Example: with 2 sinks, one remains and the loop
                                    // stops. With 1 sink, the list is now empty, so the connection
                                    // point is released and both fields are cleared for the next
                                    // Init.
                                    if ((numSiks > 1))
                                    {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < numSiks));
                        }
                    }
                }
                finally
                {
                    if (fLock)
                    {
                        System.Threading.Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// Works like TestDone, but stores the handler in the sink's OnTextOut slot. It shares the
        /// same connection point, sink list and lock.
        /// </summary>
        public event _IKernelEvents_OnTextOutEventHandler OnTextOut
        {
            add
            {
                bool fLock = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref fLock);
                    if ((m_ConnectionPoint == null))
                    {
                        Init();
                    }
                    _IKernelEvents_SinkHelper tmpSinkHelper = new _IKernelEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(tmpSinkHelper,out cookie);
                    tmpSinkHelper.m_dwCookie = cookie;
                    tmpSinkHelper.m_OnTextOutDelegate = value;
                    m_aEventSinkHelpers.Add(tmpSinkHelper);
                }
                finally
                {
                    if (fLock)
                    {
                        System.Threading.Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                bool fLock = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref fLock);
                    if ((m_aEventSinkHelpers != null))
                    {
                        int numSiks = m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((i < numSiks))
                        {
                            do
                            {
                                _IKernelEvents_SinkHelper tmpSink = ((_IKernelEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                                // Matches only sinks whose OnTextOut delegate was set, so TestDone
                                // subscriptions are left untouched.
                                if (((tmpSink.m_OnTextOutDelegate != null) 
                                            && object.Equals(tmpSink.m_OnTextOutDelegate, value)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                                    if ((numSiks > 1))
                                    {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < numSiks));
                        }
                    }
                }
                finally
                {
                    if (fLock)
                    {
                        System.Threading.Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// Only casts the source object; no connection is made until the first handler is added. A
        /// source that does not implement IConnectionPointContainer makes the cast throw here.
        /// </summary>
        public _IKernelEvents_EventProvider(object obj)
        {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(obj));
        }

        public void Dispose()
        {
            // This runs the finalizer cleanup now, and SuppressFinalize stops it from running a second time.
            ReleaseSinks();
            System.GC.SuppressFinalize(this);
        }
    }
}
