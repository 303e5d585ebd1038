/*
 * Turns native debug-message callbacks into a .NET event on one shared dispatcher. The first
 * GetAsyncDispatcher call builds the instance, and its constructor wraps the static
 * QmslDebugLogReceived in an AsyncMsgCB and registers it with the native module. Each callback
 * then wraps the packet size and data pointer in event arguments and raises
 * QMSLDebugLogReceivedHandler on that instance.
 */
using System;
using System.Security;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
namespace ELBERIA.QMSL_CommandCenter
{
	public unsafe class CAsyncDispatcher
	{
		private CAsyncDispatcher()
		{
            m_cbDelegate = new AsyncMsgCB(QmslDebugLogReceived);
            Module1.RegisterDbgMsgHandler(m_cbDelegate);
		}

		public static CAsyncDispatcher GetAsyncDispatcher()
		{
			if (m_pSelf == null)
			{
				m_pSelf = new CAsyncDispatcher();
			}
			return m_pSelf;
		}

		public void OnQMSLDebugLogReceived(UInt16 packetSize, Byte* data)
		{
			QMSLDebugLogReceivedEventArgs args = new QMSLDebugLogReceivedEventArgs { packetSize = packetSize, data = data };
			QMSLDebugLogReceivedEventHandler handler = QMSLDebugLogReceivedHandler;
			if (handler != null)
			{
				handler(this, args);
			}
		}

		public delegate void QMSLDebugLogReceivedEventHandler(object sender, QMSLDebugLogReceivedEventArgs e);

		static CAsyncDispatcher m_pSelf = null;

        public void AddOnQMSLDebugLogReceived(QMSLDebugLogReceivedEventHandler handler)
        {
            QMSLDebugLogReceivedHandler += handler;
        }

        public void RemoveOnQMSLDebugLogReceived(QMSLDebugLogReceivedEventHandler handler)
        {
            QMSLDebugLogReceivedHandler -= handler;
        }

        /// <summary>
        /// The native handle argument is not read. The sender is the stored singleton. logString is
        /// left unset, so subscribers get only the size and the raw pointer.
        /// </summary>
        public static void QmslDebugLogReceived(UInt16 packetSize, Byte* data, IntPtr handle)
        {
            CAsyncDispatcher self = m_pSelf;
            QMSLDebugLogReceivedEventArgs args = new QMSLDebugLogReceivedEventArgs { packetSize = packetSize, data = data };
            QMSLDebugLogReceivedEventHandler handler = self.QMSLDebugLogReceivedHandler;
            if (handler != null)
            {
                handler(self, args);
            }
        }

        /// <summary>
        /// Keeps the registered delegate referenced by the dispatcher for as long as the instance
        /// lives.
        /// </summary>
        AsyncMsgCB m_cbDelegate;

		public event QMSLDebugLogReceivedEventHandler QMSLDebugLogReceivedHandler;
	}
}
