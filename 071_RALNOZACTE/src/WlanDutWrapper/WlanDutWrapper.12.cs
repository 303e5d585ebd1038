using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using QuType = System.UInt16;

using QC.QMSLPhone;


using RALNOZA.CTE.WlanDutControl;

namespace RALNOZA.CTE.WlanDutWrapper
{
    public partial class WlanDutWrapper
    {
        /// <summary>
        /// Struct holding the shared queues, window thread and events; copying it copies only the
        /// references, so the queues and events stay shared.
        /// </summary>
        public struct _MT_INFO
        {
            /// <summary>
            /// Nodes are structs, so reading an element into a local copies it; flags set on that
            /// copy never reach this array.
            /// </summary>
            public _NODE_INFO[]                 nodeList;
            public Queue<MSG_QUEUE>				msgDebugWindow;
            public Queue<MSG_QUEUE>				msgLogWindow;
            public Queue<MSG_QUEUE>				msgErrorWindow;
            public Thread						msgWindowThread;
            public ManualResetEvent				msgWindowEvent;
            public ManualResetEvent				abortEvent;
        }

        /// <summary>
        /// State of one node: its socket, send and receive queues, worker threads and stop signals.
        /// </summary>
        public struct _NODE_INFO
        {
            public uint                 nodeNum;
            public bool                 bConnected;
            public TcpClient            socketHandle;
            public Thread				threadSend;
            /// <summary>
            /// Queue&lt;T&gt; is not thread-safe, so code that touches it from several threads must
            /// lock around it.
            /// </summary>
            public Queue<SOCKET_QUEUE>  msgSendQueue;
            public ManualResetEvent     msgSendEvent;
			public Thread				threadSendQueueEncoder;           // encoder thread for the send queue
			public Thread				threadRecv;
            public Queue<SOCKET_QUEUE>	msgRecvQueue;
			public ManualResetEvent		msgRecvEvent;
			public Thread				threadRecvQueueDecoder;           // decoder thread for the receive queue
			public ManualResetEvent     abortEvent;
			public bool					nodeTerminated;
        }

        private struct wlanIDInfo
        {
            public int                  intId;
            public DutTypeId            typeId;
            public IWlanDut             dut;
        }
    }
}
