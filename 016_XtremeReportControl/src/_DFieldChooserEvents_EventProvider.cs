/*
 * Connects to the outgoing event interface of a COM connection-point container so that field
 * chooser events can reach managed handlers. The constructor only stores the container. Init finds
 * the connection point and creates the sink list, and Dispose calls ReleaseSinks and then
 * suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;

namespace XtremeReportControl
{
    internal sealed partial class _DFieldChooserEvents_EventProvider 
        :
        _DFieldChooserEvents_Event
        , IDisposable
    {
        /// <summary>
        /// Set once by the constructor from the object passed in. Init queries it.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer
            m_ConnectionPointContainer;

        /// <summary>
        /// Holds the event sink helpers. It stays null until Init runs.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Connection point for the events interface. It stays null until Init runs.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint
            m_ConnectionPoint;

        /// <summary>
        /// Locates the events connection point and starts an empty sink list. It must run before
        /// either field is used, because the constructor does not call it.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.UCOMIConnectionPoint tempConnectionPoint = null;
            // The 16 bytes go through Guid(byte[]), whose byte order differs from the text form in
            // the first three fields. The GUID names the event interface to look up.
            Guid eventsGuid = new System.Guid(new byte[] {
                                        0x5C,
                                        0x18,
                                        0x40,
                                        0xEC,
                                        0xD3,
                                        0x2B,
                                        0x61,
                                        0x43,
                                        0x8F,
                                        0x99,
                                        0xF1,
                                        0x05,
                                        0xC2,
                                        0x89,
                                        0xE0,
                                        0x3A});
            // The GUID is passed by ref as the interface requires, and the result arrives through
            // the out variable before it is stored.
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            // A fresh empty list each time Init runs, so any earlier list is replaced.
            m_aEventSinkHelpers = new ArrayList();
        }
        /// <summary>
        /// The explicit cast throws InvalidCastException if container does not implement
        /// UCOMIConnectionPointContainer.
        /// </summary>
        public _DFieldChooserEvents_EventProvider( Object container )
        {
            m_ConnectionPointContainer =
                (System.Runtime.InteropServices.UCOMIConnectionPointContainer)container;
        }
        

        /// <summary>
        /// Sinks are released first, and GC.SuppressFinalize then removes this object from the
        /// finalization queue.
        /// </summary>
        public void Dispose()
        {
            ReleaseSinks();
            System.GC.SuppressFinalize(this);
        }
    }
}
