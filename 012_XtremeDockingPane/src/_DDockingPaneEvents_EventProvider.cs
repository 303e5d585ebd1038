/*
 * Connects .NET event handlers to a COM object's connection point, with one sink per handler. Each
 * add method calls Init when needed to find the connection point, then wraps the handler in a new
 * _DDockingPaneEvents_SinkHelper with only its own delegate field set. It then calls Advise and
 * keeps the sink, with its cookie, in m_aEventSinkHelpers. Each remove method unadvises the first
 * sink holding an equal delegate; when that was the last sink, it releases the connection point so
 * the next add starts over with Init. Every add and remove locks on this instance, which guards
 * the three shared fields.
 */
namespace XtremeDockingPane
{
    using System;
    using System.Runtime.InteropServices;
  
    internal sealed partial class _DDockingPaneEvents_EventProvider : _DDockingPaneEvents_Event, IDisposable
    {
        /// <summary>
        /// Source object given to the constructor, kept for the provider's lifetime so Init can run
        /// again after the connection point is released.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink per added handler, in add order. Null until the first add and again after the
        /// last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Set by Init. Null means either not yet connected or released after the last remove; the
        /// add methods test this to decide whether to call Init.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;
  
        /// <summary>
        /// Called only from inside an add method's lock, and relies on m_ConnectionPointContainer
        /// having been set by the constructor.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint connectionPoint = null;
            // Built from 16 fixed bytes read by the Guid(byte[]) constructor; it names the
            // connection point to look up.
            Guid eventsGuid = new Guid(new byte[] { 148, 246, 223, 149, 26, 29, 250, 74, 141, 255, 135, 152, 162, 24, 18, 38 });
            // A failing HRESULT surfaces here as an exception, which leaves m_ConnectionPoint null
            // so a later add retries Init.
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            // The list is created only after the lookup succeeds, so if the lookup throws, both
            // fields stay null.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
  
        /// <summary>
        /// Each call advises a new sink even for a handler already added. Adding the same handler
        /// twice therefore runs it twice per event and needs two removes.
        /// </summary>
        public void add_PanePopupMenu(_DDockingPaneEvents_PanePopupMenuEventHandler handler)
        {
            lock(this)
            {
                // Runs Init on the first add, and again after the last remove has released the
                // connection point.
                if (m_ConnectionPoint == null)
                    Init();
                _DDockingPaneEvents_SinkHelper sink = new _DDockingPaneEvents_SinkHelper();
                int cookie = 0;
                // Advise happens before the delegate is stored, so an event delivered in between
                // reaches this sink with a null field and is ignored. If Advise throws, the sink
                // is never listed.
                m_ConnectionPoint.Advise(sink, out cookie);
                // Kept so that remove can hand the same cookie to Unadvise.
                sink.m_dwCookie = cookie;
                sink.m_PanePopupMenuDelegate = handler;
                m_aEventSinkHelpers.Add(sink);
            }
            return;
        }
  
        /// <summary>
        /// Removing a handler that was never added, or removing before any add, does nothing.
        /// </summary>
        public void remove_PanePopupMenu(_DDockingPaneEvents_PanePopupMenuEventHandler handler)
        {
            lock(this)
            {
                // count is read once before the loop; when the list is null it is 0 and the loop
                // body never runs.
                for (int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count, index = 0; index < count; index++)
                {
                    _DDockingPaneEvents_SinkHelper sink = (_DDockingPaneEvents_SinkHelper)m_aEventSinkHelpers[index];
                    // Sinks made for other events have a null field here and are skipped. Only the
                    // first equal delegate is removed.
                    if (sink.m_PanePopupMenuDelegate != null && sink.m_PanePopupMenuDelegate.Equals(handler) == true)
                    {
                        // RemoveAt shifts later items, which does not matter because the loop
                        // breaks right after.
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                        // count still holds the size before RemoveAt, so count > 1 means other
                        // sinks remain and the connection point stays open. Example: with sinks
                        // [popup, action], removing popup sees count 2 and breaks; a later remove
                        // of action sees count 1 and falls through.
                        if (count > 1)
                            break;
                        // The last sink is gone, so release the connection point and clear both
                        // fields; the next add then calls Init again.
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            return;
        }
  
        /// <summary>
        /// Same pattern as add_PanePopupMenu, but the sink carries only m_RClickDelegate.
        /// </summary>
        public void add_RClick(_DDockingPaneEvents_RClickEventHandler handler)
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                _DDockingPaneEvents_SinkHelper sink = new _DDockingPaneEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_RClickDelegate = handler;
                m_aEventSinkHelpers.Add(sink);
            }
            return;
        }
  
        /// <summary>
        /// Mirrors remove_PanePopupMenu, matching on m_RClickDelegate; the last removal here also
        /// releases the connection point shared by all events.
        /// </summary>
        public void remove_RClick(_DDockingPaneEvents_RClickEventHandler handler)
        {
            lock(this)
            {
                for (int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count, index = 0; index < count; index++)
                {
                    _DDockingPaneEvents_SinkHelper sink = (_DDockingPaneEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (sink.m_RClickDelegate != null && sink.m_RClickDelegate.Equals(handler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            return;
        }
  
        /// <summary>
        /// Same pattern, storing m_ResizeClientDelegate, which receives the four client edges by
        /// value.
        /// </summary>
        public void add_ResizeClient(_DDockingPaneEvents_ResizeClientEventHandler handler)
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                _DDockingPaneEvents_SinkHelper sink = new _DDockingPaneEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_ResizeClientDelegate = handler;
                m_aEventSinkHelpers.Add(sink);
            }
            return;
        }
  
        /// <summary>
        /// Mirrors remove_PanePopupMenu, matching on m_ResizeClientDelegate.
        /// </summary>
        public void remove_ResizeClient(_DDockingPaneEvents_ResizeClientEventHandler handler)
        {
            lock(this)
            {
                for (int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count, index = 0; index < count; index++)
                {
                    _DDockingPaneEvents_SinkHelper sink = (_DDockingPaneEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (sink.m_ResizeClientDelegate != null && sink.m_ResizeClientDelegate.Equals(handler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            return;
        }
  
        /// <summary>
        /// Same pattern, storing m_ActionDelegate. The sink passes cancel by ref, so a handler's
        /// change reaches the COM caller.
        /// </summary>
        public void add_Action(_DDockingPaneEvents_ActionEventHandler handler)
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                _DDockingPaneEvents_SinkHelper sink = new _DDockingPaneEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_ActionDelegate = handler;
                m_aEventSinkHelpers.Add(sink);
            }
            return;
        }
  
        /// <summary>
        /// Mirrors remove_PanePopupMenu, matching on m_ActionDelegate; an Action handler added
        /// twice needs two calls here.
        /// </summary>
        public void remove_Action(_DDockingPaneEvents_ActionEventHandler handler)
        {
            lock(this)
            {
                for (int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count, index = 0; index < count; index++)
                {
                    _DDockingPaneEvents_SinkHelper sink = (_DDockingPaneEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (sink.m_ActionDelegate != null && sink.m_ActionDelegate.Equals(handler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            return;
        }
  
        /// <summary>
        /// Same pattern, storing m_ResizeDelegate for a callback that has no arguments.
        /// </summary>
        public void add_Resize(_DDockingPaneEvents_ResizeEventHandler handler)
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                _DDockingPaneEvents_SinkHelper sink = new _DDockingPaneEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_ResizeDelegate = handler;
                m_aEventSinkHelpers.Add(sink);
            }
            return;
        }
  
        /// <summary>
        /// Mirrors remove_PanePopupMenu, matching on m_ResizeDelegate.
        /// </summary>
        public void remove_Resize(_DDockingPaneEvents_ResizeEventHandler handler)
        {
            lock(this)
            {
                for (int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count, index = 0; index < count; index++)
                {
                    _DDockingPaneEvents_SinkHelper sink = (_DDockingPaneEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (sink.m_ResizeDelegate != null && sink.m_ResizeDelegate.Equals(handler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            return;
        }
  
        /// <summary>
        /// Same pattern, storing m_GetClientBordersWidthDelegate. The four border values travel by
        /// ref through the sink.
        /// </summary>
        public void add_GetClientBordersWidth(_DDockingPaneEvents_GetClientBordersWidthEventHandler handler)
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                _DDockingPaneEvents_SinkHelper sink = new _DDockingPaneEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_GetClientBordersWidthDelegate = handler;
                m_aEventSinkHelpers.Add(sink);
            }
            return;
        }
  
        /// <summary>
        /// Mirrors remove_PanePopupMenu, matching on m_GetClientBordersWidthDelegate.
        /// </summary>
        public void remove_GetClientBordersWidth(_DDockingPaneEvents_GetClientBordersWidthEventHandler handler)
        {
            lock(this)
            {
                for (int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count, index = 0; index < count; index++)
                {
                    _DDockingPaneEvents_SinkHelper sink = (_DDockingPaneEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (sink.m_GetClientBordersWidthDelegate != null && sink.m_GetClientBordersWidthDelegate.Equals(handler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            return;
        }
  
        /// <summary>
        /// Same pattern, storing m_AttachPaneDelegate.
        /// </summary>
        public void add_AttachPane(_DDockingPaneEvents_AttachPaneEventHandler handler)
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                _DDockingPaneEvents_SinkHelper sink = new _DDockingPaneEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_AttachPaneDelegate = handler;
                m_aEventSinkHelpers.Add(sink);
            }
            return;
        }
  
        /// <summary>
        /// Mirrors remove_PanePopupMenu, matching on m_AttachPaneDelegate.
        /// </summary>
        public void remove_AttachPane(_DDockingPaneEvents_AttachPaneEventHandler handler)
        {
            lock(this)
            {
                for (int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count, index = 0; index < count; index++)
                {
                    _DDockingPaneEvents_SinkHelper sink = (_DDockingPaneEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (sink.m_AttachPaneDelegate != null && sink.m_AttachPaneDelegate.Equals(handler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            return;
        }
  
        /// <summary>
        /// The cast throws InvalidCastException when source is not a connection point container. No
        /// connection is made until the first add.
        /// </summary>
        public _DDockingPaneEvents_EventProvider(object source)
        {
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)source;
        }
  
        /// <summary>
        /// Runs the finalizer cleanup now and suppresses the later finalizer call, so the cleanup
        /// runs once.
        /// </summary>
        public void Dispose()
        {
            // ReleaseSinks runs before SuppressFinalize, so if it throws, the instance stays
            // registered for finalization.
            ReleaseSinks();
            GC.SuppressFinalize(this);
        }
    }
}
