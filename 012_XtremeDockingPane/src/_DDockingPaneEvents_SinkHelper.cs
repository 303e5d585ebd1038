/*
 * Receives the COM object's outgoing calls through _DDockingPaneEvents and forwards each call to a
 * stored delegate. _DDockingPaneEvents_EventProvider creates one instance per added handler and
 * fills one delegate field plus the Advise cookie. Each call therefore reaches that handler and
 * does nothing for the other events.
 */
namespace XtremeDockingPane
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
  
    /// <summary>
    /// ClassInterfaceType.None exposes only the _DDockingPaneEvents interface to COM.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)] public sealed class _DDockingPaneEvents_SinkHelper : _DDockingPaneEvents
    {
        public _DDockingPaneEvents_PanePopupMenuEventHandler m_PanePopupMenuDelegate;
        public _DDockingPaneEvents_RClickEventHandler m_RClickDelegate;
        public _DDockingPaneEvents_ResizeClientEventHandler m_ResizeClientDelegate;
        public _DDockingPaneEvents_ActionEventHandler m_ActionDelegate;
        public _DDockingPaneEvents_ResizeEventHandler m_ResizeDelegate;
        public _DDockingPaneEvents_GetClientBordersWidthEventHandler m_GetClientBordersWidthDelegate;
        public _DDockingPaneEvents_AttachPaneEventHandler m_AttachPaneDelegate;
        /// <summary>
        /// Cookie from Advise; the provider passes it to Unadvise when the handler is removed.
        /// </summary>
        public int m_dwCookie;
  
        /// <summary>
        /// handled is passed by ref, so a value the handler sets goes back to the COM caller. With
        /// no delegate, the caller's value is kept.
        /// </summary>
        public void PanePopupMenu(Pane pane, int x, int y, ref bool handled)
        {
            if (m_PanePopupMenuDelegate != null)
                m_PanePopupMenuDelegate(pane, x, y, ref handled);
            return;
        }
  
        public void RClick(Pane pane)
        {
            if (m_RClickDelegate != null)
                m_RClickDelegate(pane);
            return;
        }
  
        public void ResizeClient(int left, int top, int right, int bottom)
        {
            if (m_ResizeClientDelegate != null)
                m_ResizeClientDelegate(left, top, right, bottom);
            return;
        }
  
        /// <summary>
        /// The same by-ref rule applies to cancel.
        /// </summary>
        public void Action(DockingPaneAction action, Pane pane, ref bool cancel)
        {
            if (m_ActionDelegate != null)
                m_ActionDelegate(action, pane, ref cancel);
            return;
        }
  
        public void Resize()
        {
            if (m_ResizeDelegate != null)
                m_ResizeDelegate();
            return;
        }
  
        /// <summary>
        /// All four border values are by ref; with no delegate they return unchanged.
        /// </summary>
        public void GetClientBordersWidth(ref int left, ref int top, ref int right, ref int bottom)
        {
            if (m_GetClientBordersWidthDelegate != null)
                m_GetClientBordersWidthDelegate(ref left, ref top, ref right, ref bottom);
            return;
        }
  
        public void AttachPane(Pane pane)
        {
            if (m_AttachPaneDelegate != null)
                m_AttachPaneDelegate(pane);
            return;
        }
        /// <summary>
        /// Internal, so only this assembly creates sinks. The assignments repeat the default
        /// values.
        /// </summary>
        internal _DDockingPaneEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_PanePopupMenuDelegate = null;
            m_RClickDelegate = null;
            m_ResizeClientDelegate = null;
            m_ActionDelegate = null;
            m_ResizeDelegate = null;
            m_GetClientBordersWidthDelegate = null;
            m_AttachPaneDelegate = null;
        }
    }
}
