/*
 * Creates one native FTM log collector behind a lazily built singleton and exposes a .NET event
 * for received FTM log packets. The constructor allocates an 88-byte native block, hands it to
 * ConstructAndRegisterFTMLogCollector and stores the returned pointer. OnFTMLogReceived wraps a
 * packet's size and data pointer and raises FTMLogReceivedHandler. Subscribers are added and
 * removed through the Add and Remove methods.
 */
using System;
using System.Security;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
namespace ELBERIA.QMSL_CommandCenter
{
	public class FTMLogReceivedEventArgs: EventArgs
	{
		public int packetSize;
		public unsafe byte* data;
		public unsafe FTMLogReceivedEventArgs(int packetSize, byte* data)
		{
			this.packetSize = packetSize;
			this.data = data;
		}
	}
	public unsafe partial class CFTMLogDispatcher
	{
		private CFTMLogDispatcher()
		{
			FTMLogReceivedHandler = null; // Make the compiler to emit the event own initialization.
			// Create the log collector
			CFTMLogCollector* pLogCollector = (CFTMLogCollector*)Module1.@new(88u);
			CFTMLogCollector* pCollector = null;
			bool constructed = false;
			// If the construct call throws, constructed stays false and the finally block frees
			// the raw block. If @new returned null, the call is skipped and m_pLogCollector ends
			// up null.
			try
			{
				if (pLogCollector != null)
				{
					pCollector = Module1.ConstructAndRegisterFTMLogCollector(pLogCollector);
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

		public static CFTMLogDispatcher GetFTMLogDispatcher()
		{
			if (m_pSelf == null)
			{
				m_pSelf = new CFTMLogDispatcher();
			}
			return m_pSelf;
		}

		public void OnFTMLogReceived(UInt16 packetSize, Byte* data)
		{
			FTMLogReceivedEventArgs args = new FTMLogReceivedEventArgs(packetSize, data);
			FTMLogReceivedEventHandler handler = FTMLogReceivedHandler;
			if (handler != null)
			{
				handler(this, args);
			}
		}

		public delegate void FTMLogReceivedEventHandler(object sender, FTMLogReceivedEventArgs e);

		CFTMLogCollector* m_pLogCollector;

		public static CFTMLogDispatcher m_pSelf = null;

		public void AddOnFTMLogReceived(FTMLogReceivedEventHandler handler)
		{
			FTMLogReceivedHandler += handler;
		}

		public void RemoveOnFTMLogReceived(FTMLogReceivedEventHandler handler)
		{
			FTMLogReceivedHandler -= handler;
		}

		public event FTMLogReceivedEventHandler FTMLogReceivedHandler;
	}
}
