/*
 * Declares the native callback signature for debug-log packets and the event arguments that carry
 * each packet's size, raw data pointer and text.
 */
using System;
using System.Security;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
namespace ELBERIA.QMSL_CommandCenter
{
    internal unsafe delegate void
        AsyncMsgCB(
        UInt16          packetSize,
        Byte      *     data,
        IntPtr             handle
        );
	public class QMSLDebugLogReceivedEventArgs: EventArgs
	{
		public int packetSize;
		public unsafe byte* data;
		public String logString;
	} ;
 }
