/*
 * Follows the same singleton pattern as the FTM dispatcher, for general log packets. The private
 * constructor allocates an 88-byte native block and passes it to ConstructAndRegisterLogCollector.
 * OnLogReceived raises LogReceivedHandler with the packet size and data pointer. There are no Add
 * or Remove helpers, so subscribers attach to the event directly.
 */
using System;
using System.Security;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
namespace ELBERIA.QMSL_CommandCenter
{
	public class LogReceivedEventArgs: EventArgs
	{
		public int packetSize;
		public unsafe byte* data;
		public unsafe LogReceivedEventArgs(int packetSize, byte* data)
		{
			this.packetSize = packetSize;
			this.data = data;
		}
	}
	public unsafe partial class CLogDispatcher
	{
		private CLogDispatcher()
		{
			LogReceivedHandler = null; // Make the compiler to emit the event own initialization.
			// Create the log collector
			CLogCollector* pLogCollector = (CLogCollector*)Module1.@new(88u);
			CLogCollector* pCollector = null;
			bool constructed = false;
			try
			{
				if (pLogCollector != null)
				{
					pCollector = Module1.ConstructAndRegisterLogCollector(pLogCollector);
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(pLogCollector);
				}
			}
			m_pLogCollector = pCollector;
		}

		public static CLogDispatcher GetLogDispatcher()
		{
			if (m_pSelf == null)
			{
				m_pSelf = new CLogDispatcher();
			}
			return m_pSelf;
		}

		public void OnLogReceived(UInt16 packetSize, Byte* data)
		{
			LogReceivedEventArgs args = new LogReceivedEventArgs(packetSize, data);
			// Copying the event into a local keeps a subscriber removed after the null check from
			// turning the invoke into a null call.
			LogReceivedEventHandler handler = LogReceivedHandler;
			if (handler != null)
			{
				handler(this, args);
			}
		}

		public delegate void LogReceivedEventHandler(object sender, LogReceivedEventArgs e);

		CLogCollector* m_pLogCollector;

		public static CLogDispatcher m_pSelf = null;

		public event LogReceivedEventHandler LogReceivedHandler;
	}
}
