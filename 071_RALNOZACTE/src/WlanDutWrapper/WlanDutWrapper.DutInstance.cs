using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using QuType = System.UInt16;

using QC.QMSLPhone;


using RALNOZA.CTE.WlanDutControl;
using RALNOZA.CTE.WLANTestSuite;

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

        /// <summary>A message of a multi-test node for the message window: msgType 0 debug, 1 log, 2 error.</summary>
        public struct MSG_QUEUE
        {
            public uint nodeNum;
            public int msgType;
            public string msgBody;
        }

        public enum Selection { OFF, ON }

        /// <summary>One row of a phase delta measurement: PHY, channel, gain index and the phase delta per chain.</summary>
        private struct PhaseDelta
        {
            public int phyId;
            public int channel;
            public int gainIdx;
            public double[] phaseDelta;
        }

        /// <summary>Set by MT_DeInit: the multi-test threads end after their next pass.</summary>
        private static bool gMtTerminated;

        /// <summary>Size of the IBF calibration tables of the board data file, as the DUT reports them.</summary>
        private int maxIBFCalCHANNS;
        private int maxIBFCalCHAINS;
        private const int maxIBFCalGLUTSIZE = 62;

        /// <summary>
        /// Creates the DUT control of the WLAN chip with this WCN id and makes it the current DUT,
        /// for the wrapper and for the suite (with its calibration, register and memory faces).
        /// </summary>
        private void CreateDutInstance(int wlanID)
        {
            switch (wlanID)
            {
                case 5: dut = new DUT_VirtualQ5(wlanID); break;
                case 6003: dut = new DUT_AR6003(wlanID); break;
                case 6004: dut = new DUT_AR6004(wlanID); break;
                case 6006: dut = new DUT_AR6006(wlanID); break;
                case 9300: dut = new DUT_AR93xx(wlanID); break;
                case 9800: dut = new DUT_AR9800(wlanID); break;
                case 9900: dut = new DUT_QC99xx(wlanID); break;
                case 8074: dut = new DUT_IPQ807x(wlanID); break;
                case 6390: dut = new RALNOZA.CYSAVO.WlanDutControl.DUT_QC6390(wlanID); break;
                case 6490: dut = new DUT_QC6490(wlanID); break;
                case 3680:
                case 6174:
                case 6180: dut = new DUT_QC6180(wlanID); break;
                default: throw new WLANCustomException("Unknown WCN id " + wlanID);
            }
            UseDut();
        }

        private void CreateDutInstance(DutTypeId typeId)
        {
            switch (typeId)
            {
                case DutTypeId.AR6003: CreateDutInstance(6003); break;
                case DutTypeId.AR9xx0: CreateDutInstance(9800); break;
                default: throw new WLANCustomException("No DUT control for " + typeId);
            }
        }

        private void UseDut()
        {
            dutReg = dut as IWlanReg;
            dutNart = dut as IWlanNart;
            txcal = dut as IWlanTxCal;
            rxcal = dut as IWlanRxCal;
            selfInitCal = dut as IWlanTxSelfInitCal;
            dutNVMem = dut as IWlanNVMemAccess;
            dutOTPStream = dut as IWlanOTPStream;
            dutOTPFields = dut as IWlanOTPFields;
            dutPCIe = dut as IWlanPCIe;
            WlanTestSharedInfo.Dut = dut;
            WlanTestSharedInfo.TxCal = txcal;
            WlanTestSharedInfo.RxCal = rxcal;
            WlanTestSharedInfo.SelfInitCal = selfInitCal;
        }

        /// <summary>A message sent to or received from a multi-test node's socket.</summary>
        public struct SOCKET_QUEUE
        {
            public int nodeNum;
            public string msgBody;
        }
    }
}
