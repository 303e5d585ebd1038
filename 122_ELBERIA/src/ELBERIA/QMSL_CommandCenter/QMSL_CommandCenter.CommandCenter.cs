/*
 * Wraps a native command dispatcher so managed callers can build a parameter list and invoke a
 * named API by string. The constructor allocates the dispatchers and log packet managers through
 * the native module. Every AddParam method, Reset and APICall act on the same m_pCmdDispatcher,
 * and Reset calls ClearParams on it. Each method returns the native byte status unchanged. Warning
 * CS0067, an event that is never used, is suppressed for this file.
 */
#pragma warning disable 0067

using System;
using System.Security;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
namespace ELBERIA.QMSL_CommandCenter
{
	public unsafe partial class QMSL_CommandCenter
	{
		public QMSL_CommandCenter()
		{
			m_pCmdDispatcher = Module1.AllocateNewCommandDispatcher();
			m_pCmdDispatcherNvApiWithParams = Module1.GetDispatcher();
			m_pLogPktMngr = Module1.AllocNewLogPacketManager();
			m_pMultipleLogPktMngr = Module1.AllocNewMultipleLogPacketManager();
		}
		/// <summary>The status APICall returns when the command ran (the native library's 1).</summary>
		public const byte QMCC_RET_SUCCESS = 1;

		public byte APICall ( string apiName )
		{
			return Module1.DispatchCommand ( m_pCmdDispatcher, apiName );
		}

		public byte APIExists ( string apiName )
		{
			return Module1.CommandExists ( m_pCmdDispatcher, apiName );
		}

		public byte AddParamChar ( sbyte param )
		{
			return Module1.AddCommandParam ( m_pCmdDispatcher, param );
		}

		public byte AddParamUnsignedChar( byte param )
		{
			return Module1.AddCommandParam ( m_pCmdDispatcher, param );
		}

		public byte AddParamUnsignedInt( uint param )
		{
			return Module1.AddCommandParam ( m_pCmdDispatcher, param );
		}

		public byte AddParamInt ( int param )
		{
			return Module1.AddCommandParam ( m_pCmdDispatcher, param );
		}

		public byte AddParamUnsignedShort ( ushort param )
		{
			return Module1.AddCommandParam( m_pCmdDispatcher, param );
		}

		public byte AddParamShort ( short param )
		{
			return Module1.AddCommandParam( m_pCmdDispatcher, param );
		}

		/// <summary>
		/// Unlike AddParamUnsignedInt, this goes through AddParamUIntRaw rather than the
		/// AddCommandParam overload, though both take a 32-bit unsigned value.
		/// </summary>
		public byte AddParamUnsignedLong ( UInt32 param )
		{
			return Module1.AddParamUIntRaw ( m_pCmdDispatcher, param );
		}

		public byte AddParamUnsignedLongLong ( ulong param )
		{
			return Module1.AddCommandParam ( m_pCmdDispatcher, param );
		}

		/// <summary>
		/// Takes a 32-bit int, not a 64-bit long, and routes it through AddParamIntRaw. Use
		/// AddParamLongLong for 64-bit values.
		/// </summary>
		public byte AddParamLong ( int param )
		{
			return Module1.AddParamIntRaw ( m_pCmdDispatcher, param );
		}

		public byte AddParamLongLong ( long param )
		{
			return Module1.AddCommandParam ( m_pCmdDispatcher, param );
		}

		public byte AddParamDouble ( double param )
		{
			return Module1.AddCommandParam(m_pCmdDispatcher, param);
		}

		public byte AddParamString ( string param )
		{
			return Module1.AddCommandParam(m_pCmdDispatcher, param);
		}

		public byte AddParamVoidPointer ( void *param )
		{
			return Module1.AddPointerParam ( m_pCmdDispatcher, param );
		}

		public byte Reset ()
		{
			return Module1.ClearParams ( m_pCmdDispatcher );
		}

		/// <summary>
		/// Queries the text-logging packet manager instance from the native module, not any of the
		/// objects this class allocated.
		/// </summary>
		public uint GetNumAsyncTextLogs()
		{
			return Module1.GetNumTextLogsPending(Module1.InstanceOfTextLoggingPktMngr());
		}

        CCommandDispacher * m_pCmdDispatcher;
        CCommandDispacher * m_pCmdDispatcherNvApiWithParams;

		CSingleLogPacketManager * m_pLogPktMngr;
        CMultipleLogPacketManager* m_pMultipleLogPktMngr;
	}
}
