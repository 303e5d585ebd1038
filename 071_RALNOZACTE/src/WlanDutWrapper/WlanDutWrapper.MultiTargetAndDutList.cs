/*
 * Runs a small multinode framework, keeps a list of connected DUTs, writes IBF calibration data
 * into a board data file, and wraps DUT, NV memory, OTP and PCIe calls for the test kernel.
 * MT_Init must run first. It builds the node table and starts a logging thread. MT_NodeConnect
 * then starts four threads per node that pass items through that node's send and receive queues,
 * each woken by a manual-reset event. MT_DeInit ends the threads by raising gMtTerminated and
 * setting every event. Nearly every test wrapper catches any exception, logs it through QTALogMgr
 * and returns false instead of throwing.
 */
using NVMEM_OPTION = RALNOZA.CTE.WLANTestSuite.WLANTestSuiteCalibration.NVMEM_OPTION;
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

using RALNOZA.TestResource;
using RALNOZA.QTMDotNetKernelInterface;
using System.Runtime.InteropServices;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.CTE.WLANTestSuite;
using RALNOZA.CTE.WlanDutControl;


namespace RALNOZA.CTE.WlanDutWrapper
{
    public partial class WlanDutWrapper
    {

    private Int32 IBFCalChainNum = 4;

    #region MT interface
    /// <summary>
    /// Upper bound on node slots: MT_Init and MT_DeInit loop over exactly this many entries, and
    /// MT_NodeConnect and MT_NodeDisconnect reject any nodeNum of 16 or more, so valid node numbers
    /// are 0 to 15.
    /// </summary>
    protected uint maxNode = 16;
    /// <summary>
    /// Command codes with explicit values; WCN_MAX_NUM_CMD has no value of its own, so it takes the
    /// next one after 0x16, which is 0x17.
    /// </summary>
    public enum DORA_COMMAND
    {
            WCN_NONE_CMD        = 0x00,
            
            WCN_SPI_READ_CMD    = 0x01,
            WCN_SPI_WRITE_CMD   = 0x02,
            WCN_SPI_RW_CMD      = 0x03,
            
            WCN_INIT_CAL_CMD    = 0x04,
            
            WCN_STOP_TX_CMD     = 0x05,
            WCN_START_TX_CMD    = 0x06,
            WCN_TONE_CAL_CMD    = 0x07,
            WCN_TONE_START_TX_CMD = 0x08,
            WCN_TONE_STOP_TX_CMD  = 0x09,
            
            /// <summary>
            /// The codes jump from 0x09 to 0x10, so 0x0A through 0x0F name no command in this enum.
            /// </summary>
            WCN_FTM_PM_INIT_CMD   = 0x10,
            WCN_FTM_PM_CMD        = 0x11,
            WCN_FTM_PM_DONE_CMD   = 0x12,
            WCN_FTM_PM_DEINIT_CMD = 0x13,

            WCN_CHIP_RESET_CMD = 0x14,
            WCN_SSSR_BUS_ENABLE_CMD = 0x15,

            WCN_FTM_TX_PWR_OFS_CMD=0x16,
            
            WCN_MAX_NUM_CMD
    };
    
    public struct DORA_STATUS
    {
        public bool timeoutDiagMsg;
        public bool invalidCmd;
    }

    /// <summary>
    /// Logging loop for debug messages. It clears the event once before waiting, so a Set that came
    /// before the thread started does not wake it. On each wake it clears the event before draining
    /// msgDebugWindow, so a Set that arrives during the drain causes one more pass instead of being
    /// lost.
    /// </summary>
    public static void QsprMsgWindowThread(object param)
    {
        MSG_QUEUE qMsg;

        mt.msgWindowEvent.Reset();

        while (mt.msgWindowEvent.WaitOne())
        {
            mt.msgWindowEvent.Reset();
            while (mt.msgDebugWindow.Count > 0)
            {
                qMsg = mt.msgDebugWindow.Dequeue();
                switch (qMsg.msgType)
                {
                    // msgType picks the log level: 0 is Debug, 1 is Log and 2 is Error; any other
                    // type is dequeued and dropped without logging.
                    case 0:
                        QTALogMgr.Debug(Convert.ToString("Node ") + qMsg.nodeNum + Convert.ToString(" : ") + qMsg.msgBody);
                        break;
                    case 1:
                        QTALogMgr.Log(Convert.ToString("Node") + qMsg.nodeNum + Convert.ToString(" : ") + qMsg.msgBody);
                        break;
                    case 2:
                        QTALogMgr.Error(Convert.ToString("Node") + qMsg.nodeNum + Convert.ToString(" : ") + qMsg.msgBody);
                        break;
                }
            }

            // The stop flag is checked only after the queue is drained, so messages queued before
            // shutdown are still logged on the final wake.
            if (gMtTerminated == true)
            {
                QTALogMgr.Debug("Terminating QsprMsgWindowThread");
                break;
            }
        }
    }

    /// <summary>
    /// Starts the loop on a new thread and returns it without joining; the param value is handed to
    /// the loop unchanged.
    /// </summary>
    public static Thread StartQsprMsgWindowThread(object param)
    {
        Thread thr = new Thread(() => QsprMsgWindowThread(param));
        thr.Start();
        return thr;
    }

   /// <summary>
   /// Per-node send loop using the same reset, wait and drain pattern as the logging thread, but
   /// each dequeued item is simply discarded. It exits after a wake only if gMtTerminated is set.
   /// </summary>
   public static void threadSend(object param)
    {
        int nodeNum = (int)param;
        mt.nodeList[nodeNum].msgSendEvent.Reset();

        // WaitOne with no timeout blocks until another thread sets msgSendEvent; MT_DeInit is the
        // shown code that sets it.
        while (mt.nodeList[nodeNum].msgSendEvent.WaitOne())
        {
            mt.nodeList[nodeNum].msgSendEvent.Reset();
            while (mt.nodeList[nodeNum].msgSendQueue.Count > 0)
            {
                mt.nodeList[nodeNum].msgSendQueue.Dequeue();
            }
            if (gMtTerminated == true)
            {
                QTALogMgr.Debug("Node" + nodeNum + ":Terminating threadSend");
                break;
            }
        }
    }
    public static Thread StartThreadSend(object param)
    {
        Thread thr = new Thread(() => threadSend(param));
        thr.Start();
        return thr;
    }
    /// <summary>
    /// Per-node receive loop, the mirror of threadSend over msgRecvQueue and msgRecvEvent: it
    /// wakes, clears the event, discards everything queued and stops once gMtTerminated is true.
    /// </summary>
    public static void threadRecvQueueDecoder(object param)
    {
        int nodeNum = (int)param;
        mt.nodeList[nodeNum].msgRecvEvent.Reset();

        while (mt.nodeList[nodeNum].msgRecvEvent.WaitOne())
        {
            mt.nodeList[nodeNum].msgRecvEvent.Reset();

            while (mt.nodeList[nodeNum].msgRecvQueue.Count > 0)
            {
                mt.nodeList[nodeNum].msgRecvQueue.Dequeue();
            }
            if (gMtTerminated == true)
            {
                QTALogMgr.Debug("Node" + nodeNum + ":Terminating threadRecvQueueDecoder");
                break;
            }
        }
    }
    public static Thread StartThreadRecvQueueDecoder(object param)
    {
        Thread thr = new Thread(() => threadRecvQueueDecoder(param));
        thr.Start();
        return thr;
    }
    /// <summary>
    /// One-shot producer. It puts a single item with an empty body and this node's number into the
    /// node's send queue and then ends. It does not set msgSendEvent, so threadSend removes the
    /// item only on its next wake.
    /// </summary>
    public static void threadSendQueueuEncoder(object param)
    {
        int nodeNum = (int)param;
        SOCKET_QUEUE queueItem;

        queueItem.nodeNum = nodeNum;
        queueItem.msgBody = "";

        mt.nodeList[nodeNum].msgSendQueue.Enqueue(queueItem);

        // Only logs when shutdown has already begun; the thread returns in either case.
        if (gMtTerminated == true)
            {
                QTALogMgr.Debug("Node" + nodeNum + ":Terminating SendQueueuEncoder");
            }
    }
    public static Thread StartThreadSendQueueuEncoder(object param)
    {
        Thread thr = new Thread(() => threadSendQueueuEncoder(param));
        thr.Start();
        return thr;
    }
    /// <summary>
    /// One-shot producer for the receive side. It enqueues one empty item into msgRecvQueue for
    /// threadRecvQueueDecoder to drain on its next wake, and does not signal the event.
    /// </summary>
    public static void threadRecv(object param)
    {
        int nodeNum = (int)param;
        SOCKET_QUEUE queueItem;

        queueItem.nodeNum = nodeNum;
        queueItem.msgBody = "";

        mt.nodeList[nodeNum].msgRecvQueue.Enqueue(queueItem);

        if (gMtTerminated == true)
            {
                QTALogMgr.Debug("Node" + nodeNum + ":Terminating threadRecvQueueDecoder");
            }
    }
    public static Thread StartThreadRecv(object param)
    {
        Thread thr = new Thread(() => threadRecv(param));
        thr.Start();
        return thr;
    }

    /* 
     * mt  - MultiNode data
     *   
     * return TRUE success
     *        FALSE otherwise
     * 
     */
    public bool MT_Init(out string status)
    {
        // Sets status to an empty string; every path of this method returns true.
        status = "";

        // Replaces every node slot with a new _NODE_INFO and clears its socket handle.
        // MT_NodeConnect and MT_DeInit index these entries, so this call must come before them.
        for (uint i = 0; i < maxNode; i++)
        {
            mt.nodeList[i] = new _NODE_INFO();
            mt.nodeList[i].socketHandle = null;
        }

        mt.msgDebugWindow =  new Queue<MSG_QUEUE>();
        mt.msgLogWindow =  new Queue<MSG_QUEUE>();
        mt.msgErrorWindow =  new Queue<MSG_QUEUE>();
        // Created unsignaled, so the logging thread blocks on its first WaitOne until someone
        // calls Set.
        mt.msgWindowEvent = new ManualResetEvent(false);

        // Must be cleared before the logging thread starts. A true value left from an earlier
        // MT_DeInit would make the new thread exit at its first wake.
        gMtTerminated = false;
        
        /* adding a window thread for display */
        WlanDutWrapper.StartQsprMsgWindowThread(0);

        return true;
    }

    /* 
     * mt  - MultiNode data
     *   
     * return TRUE success
     *        FALSE otherwise
     * 
     */
    public bool MT_DeInit(out string status)
    {
        // Shutdown: marks every node terminated, raises the global stop flag, then sets every
        // event so each blocked loop wakes, finishes its drain and exits.
        status = "";
        
        for (uint i = 0; i < maxNode; i++)
        {
            mt.nodeList[i].nodeTerminated = true;
            mt.nodeList[i].bConnected = true;
        }

        // exit all threads 
        gMtTerminated = true;
        // The flag is set before the events, so a woken loop sees true. In the other order a loop
        // could wake, see false and block again with nobody left to set its event.
        mt.msgWindowEvent.Set();
        // Only nodes that were connected have send and receive events; the null checks skip slots
        // whose events were never created.
        for (uint i = 0; i < maxNode; i++)
        {
            if (mt.nodeList[i].msgSendEvent != null)
                mt.nodeList[i].msgSendEvent.Set();
            if (mt.nodeList[i].msgRecvEvent != null)
                mt.nodeList[i].msgRecvEvent.Set();
        }

        // let other threads end first
        Thread.Sleep(1000);

        return true;
    }

    /* 
     * Initialize node(nodeNum) and start its worker threads
     * 
     * return  True  - success
     *         False - fail  
     * 
     */
    public bool MT_NodeConnect(uint nodeNum, string nodeIpPort, out string status)
    {
        // Validates the slot, resets its per-node data and starts its four threads. Example:
        // nodeNum 16 with maxNode 16 fails with "Exceeding maximum number of nodes", and a second
        // connect on the same slot fails with "This node is connected already".
        status = "";

        if (nodeNum >= maxNode)
        {
            status = "Exceeding maximum number of nodes";
            return false;
        }

        if (mt.nodeList[nodeNum].bConnected == true)
        {
            status = "This node is connected already";
            return false;
        }
        

        /* init mt data structure */
        mt.nodeList[nodeNum].nodeNum = nodeNum;
        mt.nodeList[nodeNum].nodeTerminated = false;
        // New queues and events are made on every connect, so nothing from an earlier session
        // carries over. The events must exist before the threads below start, because each thread
        // resets and waits on its event as soon as it runs.
        mt.nodeList[nodeNum].msgRecvQueue = new Queue<SOCKET_QUEUE>();
        mt.nodeList[nodeNum].msgSendQueue = new Queue<SOCKET_QUEUE>();
        mt.nodeList[nodeNum].msgSendEvent = new ManualResetEvent(false);
        mt.nodeList[nodeNum].msgRecvEvent = new ManualResetEvent(false);
        mt.nodeList[nodeNum].abortEvent = new ManualResetEvent(false);
        // Set before the threads start, so a second MT_NodeConnect on this slot is refused from
        // this point on.
        mt.nodeList[nodeNum].bConnected = true;
        
        /* start worker threads */
        WlanDutWrapper.StartThreadRecvQueueDecoder(nodeNum);
        WlanDutWrapper.StartThreadSend(nodeNum);
        WlanDutWrapper.StartThreadSendQueueuEncoder(nodeNum);
        WlanDutWrapper.StartThreadRecv(nodeNum);
        
        return true;
    }


    /*
     * Description: 
     *      close one connect with Node[nodeNum]
     **  
     * Input: 
     *      nodeNum
     *      
     * Return: 
     *      True - success, False - otherwise
     */
    public bool MT_NodeDisconnect(uint nodeNum, out string status)
    {
        // Reverses MT_NodeConnect for one slot: it sets abortEvent, pauses 100 ms, then marks the
        // node terminated and disconnected so the slot can be connected again. It does not set
        // msgSendEvent or msgRecvEvent, so this node's send and receive loops stay blocked until
        // MT_DeInit wakes them.
        status = "";

        if (nodeNum >= maxNode)
        {
            status = "Exceeding maximum number of nodes";
            return false;
        }

        if (mt.nodeList[nodeNum].bConnected == false)
        {
            status = "This node is not connected";
            return false;
        }

        mt.nodeList[nodeNum].abortEvent.Set();

        Thread.Sleep(100);

        //disconnect the node
        mt.nodeList[nodeNum].nodeNum = nodeNum;
        mt.nodeList[nodeNum].nodeTerminated = true;
        mt.nodeList[nodeNum].socketHandle = null;
        mt.nodeList[nodeNum].bConnected = false;

        return true;
    }
    #endregion
    #region USER TransportDLL WLAN COMMS
  
    /// <summary>
    /// The first instance constructed is stored in drInst; later instances leave drInst pointing at
    /// that first one.
    /// </summary>
    public WlanDutWrapper()
        {
            if (drInst == null)
            {
                drInst = this;
            }
        }

        /// <summary>
        /// Per-channel calibration record. Because it is a struct, an element of a new _IBFCalData
        /// array starts with channel 0 and IBFCalPD null until one of the two initialisers
        /// allocates the array with npt entries.
        /// </summary>
        public struct _IBFCalData
        {
                public ushort channel;
                public ushort[] IBFCalPD;
                public _IBFCalData(int npt)  { channel = 0;IBFCalPD = new ushort[npt]; }
                /// <summary>
                /// Works in place when called on an array element, because an array element of
                /// struct type is a variable, not a copy; WLANIBFCalIntoBDFFile relies on this.
                /// </summary>
                public void _IBFCalDataInit(int npt)   {  channel = 0;IBFCalPD = new ushort[npt]; }
                

        }

        /* DutList handler */
        private Dictionary<string, wlanIDInfo> dutList = new Dictionary<string, wlanIDInfo>();
        protected uint m_custOtpSize = 24;
        protected string qcmbrIpStr = "";

        /// <summary>
        /// Values are implicit: AR6003 is 0, AR9xx0 is 1 and RM520A is 2.
        /// </summary>
        public enum DutTypeId
        {
            AR6003,
            AR9xx0,
            RM520A,
        }

        /// <summary>
        /// One dutList entry. An intId of 0 tells DutListModify to rebuild the DUT from typeId; any
        /// other value rebuilds it from intId. Being a struct, the entry is copied on read and has
        /// to be written back after any change.
        /// </summary>
        public struct wlanIDInfo
        {
            public int intId;
            public IWlanDut dut;
            public DutTypeId typeId;
        }

        /// <summary>
        /// Registers the current dut under the upper-cased port, so "com3" and "COM3" share one
        /// entry. A repeated port replaces the old entry instead of throwing. typeId is always
        /// stored as AR6003 here, and a non-zero intId decides how DutListModify rebuilds the DUT.
        /// If dut is null, the ToString call in the log line throws NullReferenceException.
        /// </summary>
        public void DutListAdd(string comPort, int intId)
        {
            wlanIDInfo tmpDut;
            tmpDut = new wlanIDInfo();
            tmpDut.intId = intId;
            tmpDut.typeId = DutTypeId.AR6003;
            tmpDut.dut = dut;
            comPort = comPort.ToUpper();
            if (dutList.ContainsKey(comPort))
            {
                dutList[comPort] = tmpDut;
            }
            else
            {
                dutList.Add(comPort, tmpDut);
            }
            QTALogMgr.Debug("Add dut: " + dut.ToString() + " @ " + comPort);
        }

        /// <summary>
        /// Same as the other overload, but it stores intId 0 and the given typeId, so DutListModify
        /// later rebuilds this entry through CreateDutInstance(typeId).
        /// </summary>
        public void DutListAdd(string comPort, DutTypeId typeId)
        {
            wlanIDInfo tmpDut;
            tmpDut = new wlanIDInfo();
            tmpDut.intId = 0;
            tmpDut.typeId = typeId;
            tmpDut.dut = dut;
            comPort = comPort.ToUpper();
            if (dutList.ContainsKey(comPort))
            {
                dutList[comPort] = tmpDut;
            }
            else
            {
                dutList.Add(comPort, tmpDut);
            }
            QTALogMgr.Debug("Add dut: " + dut.ToString() + " @ " + comPort);
        }

        /// <summary>
        /// Rebuilds the DUT for a port and makes it current. An unknown port throws PhoneException.
        /// Otherwise CreateDutInstance is called with intId when it is non-zero, or with typeId
        /// when it is 0; for example, an entry added by ConnectDutUsingUserTransportDLL with wlanID
        /// 3680 is rebuilt with CreateDutInstance(3680).
        /// </summary>
        public void DutListModify(string comPort)
        {
            wlanIDInfo tmpDut;

            comPort = comPort.ToUpper();
            if (!dutList.ContainsKey(comPort))
                throw new QC.QMSLPhone.PhoneException("Could not activate in dutList : %s " + comPort);

            tmpDut = dutList[comPort];
            if (tmpDut.intId == 0)
            {
                CreateDutInstance(tmpDut.typeId);
            }
            else
            {
                CreateDutInstance(tmpDut.intId);
            }
            tmpDut.dut = dut;
            dutList[comPort] = tmpDut;
            QTALogMgr.Debug("Activate dut: " + dut.ToString() + " @ " + comPort);
        }


        /// <summary>
        /// Removes the first entry whose dut is the same object as the current dut, compared by
        /// reference. The break is needed: changing a Dictionary during foreach makes the next
        /// MoveNext throw InvalidOperationException. If no entry matches, nothing changes and
        /// nothing is logged.
        /// </summary>
        public void DutListRemove()
        {
            wlanIDInfo tmpDut;

            foreach (System.Collections.Generic.KeyValuePair<string, wlanIDInfo> entry in dutList)
            {
                tmpDut = entry.Value;
                if (tmpDut.dut == dut)
                {
                    if (dutList.ContainsKey(entry.Key))
                    {
                        dutList.Remove(entry.Key);
                        QTALogMgr.Debug("Remove dut: " + dut.ToString() + " @ " + entry.Key);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Parses an unsigned number with an optional 0x or 0X prefix. "0x1F" has its prefix
        /// removed and is read as hex, giving 31; "31" is read as decimal, also 31. Convert throws
        /// FormatException for invalid digits and OverflowException for values too large for uint.
        /// </summary>
        public uint StrToInt32(string strVal)
        {
            uint value;
            if (strVal.StartsWith("0x") || strVal.StartsWith("0X"))
            {
                strVal = strVal.Substring(2, strVal.Length - 2);
                value = Convert.ToUInt32(strVal, 16);
            }
            else
            {
                value = Convert.ToUInt32(strVal, 10);
            }
            return value;
        }

        /// <summary>
        /// Does no work and returns true, so the test kernel can call it as a test that always
        /// passes.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest]
        public bool _LoadWlanWrapper()
        {
            return true;
        }

        
        #region IBFCal Helper functions

        /*
         * Description:  Parse input CSV files and load into BDFFile IBFCalInfo field
         * Parameters:   
         *              FilePath(In) -  input folder
         *              CSVFileNames(In) - all CSV files separated by semicolon in specified order
         *              BDFFileNames(Out) - Updated BDWLAN.bin file
         * Return:       True/False
         */
        [QTMDotNetKernelInterface.QTMTest]
        [QTMParameter(ArgumentName = "FilePath", DefaultValue = @"C:\Log\IBFcal\", DisplayHint = DisplayHints.FILE, Description = "Path for avg input CSV files")]
        [QTMParameter(ArgumentName = "CSVFileNames", DefaultValue = @"PhaseDelta_PHY_A0_avg.csv", DisplayHint = DisplayHints.FILE, Description = "Filenames for CSV avg inp")]
        [QTMParameter(ArgumentName = "BDFFileNames", DefaultValue = @"bdwlan.bin", DisplayHint = DisplayHints.FILE, Description = "Filenames for CSV avg inp")]
        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        public bool WLANIBFCalIntoBDFFile(RALNOZA.CTE.WlanDutControl.PhyID phyId, string FilePath, string CSVFileNames, string BDFFileNames)
        {
            uint IBFCalChannsOffset = 0x1BCBA;
            uint IBFCalDataOffset = 0x1C2A2;

            if(phyId == PhyID.B)
            {
                IBFCalChannsOffset = 0x1BCB4;
                IBFCalDataOffset = 0x1BCD2;
            }

            byte tmpU8 = 0, tmpU8_1 = 0;

            try
            {
                // The out arguments replace both offset values set above and supply the channel
                // and chain counts. If this call throws, the method logs the error and returns
                // false before any file is opened.
                dut.bdGetIBFCalInfo(phyId, out tmpU8, out tmpU8_1, out IBFCalChannsOffset, out IBFCalDataOffset);
                maxIBFCalCHANNS = tmpU8;
                maxIBFCalCHAINS = tmpU8_1;
            }
            catch(Exception e)
            {
                QTALogMgr.Error("WLANIBFCalIntoBDF failed: " + e.Message);
                return false;
            }
            // Scratch buffer used in turn for the channel list and for each chain's table before
            // they are copied into the board image.
            byte[] buff = new byte[4096];
            _IBFCalData[,] IBFCalData;

            ushort[] tmpChanns = new ushort[maxIBFCalCHANNS];
            IBFCalData = new _IBFCalData[maxIBFCalCHAINS, maxIBFCalCHANNS];

            int i = 0, j = 0, k=0;
            //initialize
            for (j = 0; j < maxIBFCalCHAINS; j++)
                for (i = 0; i < maxIBFCalCHANNS; i++)
                {
                    // Needed because each struct element starts with a null IBFCalPD; the call
                    // fills the element in place with maxIBFCalGLUTSIZE zeroed entries.
                    IBFCalData[j,i]._IBFCalDataInit((int)maxIBFCalGLUTSIZE);
                    for (k = 0; k < maxIBFCalGLUTSIZE; k++)
                        IBFCalData[j,i].IBFCalPD[k] = 0;
                }

            string fullFile = FilePath + CSVFileNames;
            ushort channel;
            int gainIndex;
            string line;
            string[] lines;

            // CSV layout as parsed here: the first line is a header and is skipped; in each data
            // row, column 1 is the channel, column 2 the gain index, and columns 3 onward hold one
            // phase value per chain. Column 0 is not read, and rows with fewer than four columns
            // stop the method with false.
            StreamReader file = new StreamReader(fullFile);
            line = file.ReadLine();//skip first line which is the header
            i = 0;
            ushort tmpNum = 0;
            string ss = "";
            double tmpPD;

            // Empty lines are skipped. A non-numeric channel or gain field makes Convert throw;
            // the catch further down handles only FileNotFoundException, so that exception leaves
            // the method.
            while ((line = file.ReadLine()) != null)
            {
                if (line.Length > 0)
                {
                    lines = line.Split(new char[] { ',' });
                    if(lines.Length < 4)
                    {
                            QTALogMgr.Error("WLANIBFCalIntoBDF() failed at line:" + line);
                            return false;
                    }
                    channel = Convert.ToUInt16(lines[1]);
                    gainIndex = Convert.ToInt16(lines[2]);
                    if((gainIndex < 0) || (gainIndex >= maxIBFCalGLUTSIZE))
                    {
                        QTALogMgr.Error("WLANIBFCalIntoBDF() failed, gainIdx" + gainIndex.ToString()  + " not in 0 to 61 range for line:" + line);
                        return false;
                    }

                    // A new channel slot opens only when a row's channel differs from the previous
                    // row's, so all rows for one channel must be consecutive. For example, rows
                    // for 36, 36 and 40 give tmpChanns {36, 40} and i = 2, and later rows are
                    // stored in slot i - 1.
                    if (i == 0)
                    {
                        tmpChanns[i++] = channel;
                    }
                    else if (channel != tmpChanns[i - 1])//not first element, check duplicates
                    {
                        // Once all channel slots are used, a further new channel is only logged;
                        // its rows are stored under the last slot.
                        if (i >= maxIBFCalCHANNS)
                            QTALogMgr.Log("WLANIBFCalIntoBDF() CSV file" + fullFile + "channel more than maxChannel " + maxIBFCalCHANNS + " in line:" + line);
                        else
                        {
                            tmpChanns[i++] = channel;
                        }
                    }

                    // Stores gain rows in reverse order: gainIndex 0 goes to slot 61, and
                    // gainIndex 61 goes to slot 0.
                    k = 61 - gainIndex;
                    ss = "chann:" + tmpChanns[i - 1].ToString() + ", gainIdx:" + gainIndex.ToString() + ", pd:";

                    for (j = 0; j < maxIBFCalCHAINS; j++)
                    {
                        // A chain column that is missing, or present but empty, counts as 0.0
                        // degrees.
                        if (lines.Length > j + 3)
                        {
                            if (lines[j + 3].Length > 0)
                                tmpPD = Convert.ToDouble(lines[j + 3]);
                            else
                                tmpPD = 0.0;
                        }
                        else
                            tmpPD = 0.0;

						/* need to start with 0 - 359 */
                        if (tmpPD < 0)
                            tmpPD += 360;

                        // Scales degrees to units of 1024 per full turn and rounds to the nearest
                        // unit: 270 * 1024 / 360 = 768, plus 0.5, floors to 768; 45 degrees gives
                        // 128.
                        tmpNum = (ushort)Math.Floor((tmpPD * 1024 / 360) + 0.5);

                        IBFCalData[j,i-1].IBFCalPD[k] = tmpNum;
                        ss = ss + tmpNum.ToString() + ", "; 
                    }

                    QTALogMgr.Log(ss);
                }
            }
            file.Close();

            // Open the bdx.bin file
            string ibdwlanFile = FilePath + BDFFileNames;
            string obdwlanFile = FilePath + BDFFileNames + @"-IBFcal";

            int offset = 0,j1,boardFileLen,j2;
            try
            {
                j = 0;
                j1 = 0;

                using (FileStream Ifs = new FileStream(ibdwlanFile, FileMode.Open, FileAccess.Read))
                {

                    Byte[] p = new Byte[Ifs.Length];

                    long numBytesToRead = Ifs.Length;

                    int numRead = 0;
                    j = (int)Ifs.Length;
                    i = 0;
                    
                    // Read may return fewer bytes than asked for, so the loop moves the write
                    // position forward and shrinks the remaining count until the whole length is
                    // read or Read returns 0 at end of file.
                    while (j > 0)
                    {
                            numRead = Ifs.Read(p, i, j);

                            // EOF
                            if (numRead == 0)
                                break;

                            i += numRead;
                            j -= numRead;
                    }

                    int fileLen = p.Length;
                         // FileMode.Create overwrites an output file left by an earlier run.
                         using (FileStream Ofs = new FileStream(obdwlanFile, FileMode.Create, FileAccess.Write))
                        {

                            /* Save Chanels to the buffer */
                            /* every channel take 2 bytes */
                            j1 = 0;
                            // Writes every channel slot as two bytes, low byte first: 5180
                            // (0x143C) becomes 0x3C then 0x14. Slots never filled from the CSV
                            // stay 0, because tmpChanns was zero-initialised.
                            for (k = 0; k < maxIBFCalCHANNS; k++)
                            {
                                tmpNum = tmpChanns[k];
                                buff[j1++] = (byte)((tmpNum) & 0x00FF);
                                buff[j1++] = (byte)((tmpNum >> 8) & 0x00ff);
                            }

                            j = 0;
                            // The channel list is maxIBFCalCHANNS * 2 bytes long and is copied
                            // into the image starting at IBFCalChannsOffset.
                            j1 = maxIBFCalCHANNS * 2;
                            /* copy from buff to P at offset*/
                            for (i = (int)IBFCalChannsOffset; i < (int)IBFCalChannsOffset + j1; i++)
                            {
                                p[i] = buff[j];
                                j++;
                            }

                           offset = (int)IBFCalDataOffset;

                            // Each chain's table is laid out channel by channel, with all gain
                            // slots of one channel before the next, every value as two
                            // little-endian bytes.
                            for(i = 0; i < maxIBFCalCHAINS; i++)
                            {
                                j1 = 0;
                                for (j = 0; j < maxIBFCalCHANNS; j++)
                                {
                                for (k = 0; k < maxIBFCalGLUTSIZE; k++)
                                {
                                    tmpNum = IBFCalData[i, j].IBFCalPD[k];
                                    buff[j1++] = (byte)((tmpNum) & 0x00FF);
                                    buff[j1++] = (byte)((tmpNum >> 8) & 0x00ff);
                                }
                            }

                            /* copy from buff to P at offset*/
                            boardFileLen = maxIBFCalCHANNS * maxIBFCalGLUTSIZE * 2;
                            j2 = 0;
                            for (j = (int)offset; j < offset + boardFileLen; j++)
                            {
                                p[j] = buff[j2];
                                j2++;
                            }

                            offset += boardFileLen;
                        }

                            // Writes the whole patched image, at the input file's length, to the
                            // output file.
                            Ofs.Write(p, 0, fileLen);
                        }
                    }
            } catch (FileNotFoundException e) {
                Console.WriteLine(e.Message);
                QTALogMgr.Error("WLANIBFCalIntoBDF() failed: " + e.Message);
                return false;
            }

            return true;
        }
        #endregion

        [QTMDotNetKernelInterface.QTMTest]
        [QTMParameter("measureType", "0", " ", " ", "", " CW power measure")]
        [QTMParameter("freq", "0", " ", " ", "", " CF")]
        [QTMParameter("bw", "0", " ", " ", "", " Bandwidth or x-span")]
        [QTMParameter("dataRate", "-1", " ", " ", "", " -1 = CW")]
        [QTMParameter(ArgumentName = "oFreq", DefaultValue = "", NumberOfElements = 1, Description = "Output Frequency", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "oPower", DefaultValue = "", NumberOfElements = 1, Description = "Output Power", IOType = ParameterIOType.Output)]

        /*
         * Description:  Perform read power and frequency via sa
         * Parameters:   
         *      measureType - meaure type (CW)
         *      freq - Iinput carrier frequency
         *      bw - bandwidth
         *      dataRate - data rate
         *      oFreq - output carrier frequency
         *      oPower - output power
         * Return:       True/False
         */
        public bool WlanHwsRdBench(
                                   UInt32 measureType,   //CW, OFDM..
                                    UInt32 freq,   //center freq
                                    UInt32 bw,    //bandwidth, x-span
                                    Int32 dataRate,   /*-1 = CW */
                                    out UInt32 oFreq,
                                    out double oPower)
        {
            oPower = 0;
            oFreq = 0;

            // Hands the measurement to dut.HwsRdBench. Any exception is logged and becomes false,
            // and the wrappers after this one handle failures the same way.
            try
            {
                dut.HwsRdBench(measureType, freq, bw, dataRate, out oFreq, out oPower);
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("WlanHwsRdBench() failed: " + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Steps run in order: create the DUT instance, connect it through the user transport DLL,
        /// set its port, and record it in dutList under that port with wlanID. If any step throws,
        /// the later steps are skipped, so a failed connect leaves no list entry.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest]
        [QTMParameter("comPort", "AUTO", " ", " ", "", "Com Port number, AUTO for auto detect, 127.0.0.1 for user TransportDLL")]
        [QTMParameter("type", "0", " ", " ", "", "Target Type")]
        [QTMParameter("wlanId", "3680", " ", " ", "", "WCN ID")]
        [QTMParameter("userTransPortDll", "", " ", " ", "", "User Defined Transport DLL name with folder path")]
        public bool ConnectDutUsingUserTransportDLL(QC.QMSLPhone.Phone.TargetType type, int wlanID, string comPort, string userTransPortDll)
        {
           try
           {
                CreateDutInstance(wlanID);
                dut.ConnectUserTransportDLL(comPort, userTransPortDll);
                dut.SetQcmbrPort(comPort);
                DutListAdd(comPort, wlanID);
           }
           catch (Exception ex)
           {
               QTALogMgr.Error("ConnectUserTransportDLL() failed: " + ex.Message);
               return false;
           }
           return true;
       }
        /// <summary>
        /// Only creates the DUT instance. Nothing is added to dutList, so DutListModify cannot
        /// later find a virtual DUT by port.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest]
        [QTMParameter("wlanId", "5", " ", " ", "", "WCN ID")]
        public bool ConnectVirtualDut(QC.QMSLPhone.Phone.TargetType type, int wlanID)
        {
            try
            {
                CreateDutInstance(wlanID);
                 }
            catch (Exception ex)
            {
                QTALogMgr.Error("ConnectVirtualDut() failed: " + ex.Message);
                return false;
            }
            return true;
        }
    /// <summary>
    /// Runs an external program and blocks until it exits. The path is the directory and file name
    /// joined with a backslash. The process's exit code is not checked, so any run that starts
    /// returns true, and only a failure to start or wait gives false.
    /// </summary>
    public bool SpawnProcess(string fileName, string directory, string arguments)
    {
        try
        {
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = directory + @"\" + fileName;
            p.StartInfo.Arguments = arguments;
            p.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
            p.Start();
            p.WaitForExit();
        }
        catch (Exception ex)
        {
            QTALogMgr.Error("Process() failed: " + ex.Message);
            return false;
        }
        return true;
    }
    #endregion

    [QTMDotNetKernelInterface.QTMTest]
        /*
        * Description
        *  Call Set AIFSN API to override AIFSN in Dut FW
        * Parameters
        *  aifsn - New value to override the AIFSN.
        * Return value
        *  True, if call set aifsn api successfully, otherwise false.
        */
        public bool SetDutAIFSN(UInt32 aifsn)
        {
            // Passes the value straight to the DUT; failures are logged and turned into false.
            try
            {
                dut.SetAifsn(aifsn);
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("SetDutAIFSN() failed: " + ex.Message);
                return false;
            }
            return true;
        }
        #region Memory Subsystem methods
        [QTMTest]
        [QTMParameter(ArgumentName = "DevConfigName", DefaultValue = "", NumberOfElements = 1, Description = "Device Configuration parameter name")]
        [QTMParameter(ArgumentName = "DevConfigValue", DefaultValue = "", NumberOfElements = 1, Description = "Device Configuration parameter value")]

        /*
        * Description
        *  Call NV Device Configuration API to set the input to Device Configuration registry
        * Parameters
        *  DevConfigName - Devce Configuration parameter name      
        *  DevConfigValue - Device Configuration parameter value   
        * Return value
        *  True, if call nv device configuration api successfully, otherwise false.
        */
        public bool NVDevConfigSet(string DevConfigName, string DevConfigValue)
        {
            // A DUT without the NV memory interface is reported by throwing inside the try, so it
            // goes through the same log-and-false path as a failing device call.
            try
            {
                if (dutNVMem == null)
                {
                    throw new WLANCustomException(string.Format("Selected DUT does not implement the DutNVMem interface, DUT must be 9800, or 6174"));
                }
                dutNVMem.NVSetDevCfg(DevConfigName,DevConfigValue);
                QTALogMgr.Log("\tNVDevConfigSet\t: " + DevConfigName + "\t: " + DevConfigValue + "\r\n");
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("NVDevConfigSet() failed: " + ex.Message);
                return false;
            }
            return true;        
        }

        [QTMTest]
        [QTMParameter(ArgumentName = "DevConfigName", DefaultValue = "version", NumberOfElements = 1, Description = "Device Configuration parameter name")]
        [QTMParameter(ArgumentName = "DevConfigValue", DefaultValue = "", NumberOfElements = 1,Description = "Device Configuration parameter value", IOType = ParameterIOType.Output)]

        /*
        * Description
        *  Call NV Device Configuration API to get the Device Configuration registry
        * Parameters
        *  DevConfigName - Devce Configuration parameter name      
        *  DevConfigValue - Device Configuration parameter value   
        * Return value
        *  True, if call nv device configuration api successfully, otherwise false.
        */
        public bool NVDevConfigGet(string DevConfigName, out string DevConfigValue)
        {
            // Set before the try so the out value is an empty string if the interface is missing
            // or the call throws before assigning it.
            DevConfigValue = "";
            try
            {
                if (dutNVMem == null)
                {
                    throw new WLANCustomException(string.Format("Selected DUT does not implement the DutNVMem interface, DUT must be 9800, or 9300"));
                }
                dutNVMem.NVGetDevCfg(DevConfigName, out DevConfigValue);
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("NVDevConfigGet() failed: " + ex.Message);
                return false;
            }
            return true;        
        }

        /// <summary>
        /// NV Memory method to read value
        /// </summary>
        /// <param name="iMemOption"
        /// 3: OTP memory
        /// 5: file
        /// </param>
        /// <param name="sAddress"
        /// NV memory address to read
        /// </param>
        /// <param name="sValue">
        /// NV memory value to readback
        /// </param>
        /// return value
        /// True: read successfully
        /// False: failed read nv memory
        [QTMTest]
        [QTMParameter(ArgumentName = "iMemOption", DefaultValue = "5", NumberOfElements = 1, Description = "NV memory Option--3:OTP; 5:file")]
        [QTMParameter(ArgumentName = "sAddress", DefaultValue = "0x0", NumberOfElements = 1, Description = "OTP address decimal or Hex(start with 0x)")]
        [QTMParameter(ArgumentName = "sValue", DefaultValue = "0x0", NumberOfElements = 1, Description = "OTP value Hex", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "iSize", DefaultValue = "1", NumberOfElements = 1, Description = "number of byte for each get, max:1024", LowerLimit = "1", UpperLimit = "1024")]
        public bool NVMemoryRead(NVMEM_OPTION iMemOption, string sAddress, out string sValue, uint iSize)
        {

            UInt32 iAddr = 0;
            String tmpAddress = sAddress;
            sValue = "";
            try
            {
                if (dutNVMem == null)
                {
                    throw new WLANCustomException(string.Format("Selected DUT does not implement the DutNVMem interface, DUT must be 9800, or 6174"));
                }

                // Same prefix rule as StrToInt32: "0x100" is read as hex, giving 256, and "256" as
                // decimal. An invalid address throws, which is caught and returned as false.
                if (sAddress.StartsWith("0x") || sAddress.StartsWith("0X"))
                {
                    tmpAddress = sAddress.Substring(2, sAddress.Length - 2);
                    iAddr = Convert.ToUInt32(tmpAddress, 16);
                }
                else
                {
                    iAddr = Convert.ToUInt32(tmpAddress);
                }
                // The memory option is passed as its byte value; the parameter attributes give 3
                // for OTP and 5 for file. iSize is passed through unchecked.
                dutNVMem.NVMemRead((byte)iMemOption, iAddr, out sValue, iSize);
                QTALogMgr.Log("\tNVMemoryRead\t" + "addr: " + sAddress + "\tvalue: " + sValue + "\r\n");             
                
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("NVMemoryRead() failed: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// NV Memory method to write value
        /// </summary>
        /// <param name="iMemOption"
        /// 3: OTP memory
        /// 5: file
        /// </param>
        /// <param name="sAddress"
        /// NV memory address to write
        /// </param>
        /// <param name="sValue">
        /// NV memory value to write
        /// </param>
        /// return value
        /// True: write successfully
        /// False: failed write nv memory
        [QTMTest]
        [QTMParameter(ArgumentName = "iMemOption", DefaultValue = "5", NumberOfElements = 1, Description = "NV memory Option--3:OTP; 5:file")]
        [QTMParameter(ArgumentName = "sAddress", DefaultValue = "0x0", NumberOfElements = 1, Description = "OTP address decimal or Hex(start with 0x)")]
        [QTMParameter(ArgumentName = "sValue", DefaultValue = "0x0", NumberOfElements = 1, Description = "OTP value Hex", IOType = ParameterIOType.Output)]
        public bool NVMemoryWrite(NVMEM_OPTION iMemOption, string sAddress, string sValue)
        {
            UInt32 iAddr = 0;
            UInt32 iValue = 0;
            String tmpAddress = sAddress;
            try
            {
                if (dutNVMem == null)
                {
                    throw new WLANCustomException(string.Format("Selected DUT does not implement the DutNVMem interface, DUT must be 9800, or 6174"));
                }

                // The address and the value each follow the 0x-prefix rule, so "0xFF" writes 255
                // and "255" writes the same value; either string out of uint range makes the
                // method return false.
                if (sAddress.StartsWith("0x") || sAddress.StartsWith("0X"))
                {
                    tmpAddress = sAddress.Substring(2, sAddress.Length - 2);
                    iAddr = Convert.ToUInt32(tmpAddress, 16);
                }
                else
                {
                    iAddr = Convert.ToUInt32(tmpAddress);
                }
                String tmpSValue = sValue;
                if (sValue.StartsWith("0x") || sValue.StartsWith("0X"))
                {
                    tmpSValue = sValue.Substring(2, sValue.Length - 2);
                    iValue = Convert.ToUInt32(tmpSValue, 16);
                }
                else
                {
                    iValue = Convert.ToUInt32(tmpSValue);
                }

                dutNVMem.NVMemWrite((byte)iMemOption, iAddr, iValue);

            }
            catch (Exception ex)
            {
                QTALogMgr.Error("NVMemoryWrite() failed: " + ex.Message);
                return false;
            }
            return true;
        }
        #endregion
        #region WLAN specific methods

        [QTMDotNetKernelInterface.QTMTest]

        /// <summary>
        /// Wlan method to write OTP stream to the OTP buffer
        /// </summary>

        /// return value
        /// True: add stream successfully
        /// False: failed adding stream
        public bool WlanOTPStreamCommit()
        {

            // Fails with false when the DUT lacks the OTP stream interface; otherwise it asks the
            // DUT to commit its OTP stream.
            try
            {
                if (dutOTPStream == null)
                {
                    throw new WLANCustomException(string.Format("Selected DUT does not implement the DutOTPStream interface, DUT must be 9800, or 6174"));
                }
                dutOTPStream.otpStreamCommit();
                return true;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("OTPStreamCommit() failed: " + ex.Message);
                return false;
            }

        }
        /// <summary>
        /// Wlan method to read OTP stream from the DUT
        /// </summary>
        /// <param name="streamArray"
        /// OTP stream to readback
        /// </param>
        /// return value
        /// True: read successfully
        /// False: failed read otp stream
        [QTMTest]
        [QTMParameter(ArgumentName = "streamArray", Description = "list of all OTP streams", IOType = ParameterIOType.Output)]
        public bool WlanOTPStreamList(out string[] streamArray)
        {
            // Starts as a single empty string. If parseStreamList rejects the listing, the method
            // still returns true and the caller gets this one-element array.
            String list = "";
            streamArray = new String[] { "" };
            try
            {
                if (dutOTPStream == null)
                {
                    throw new WLANCustomException(string.Format("Selected DUT does not implement the DutOTPStream interface, DUT must be 9800, or 6174"));
                }
                dutOTPStream.otpStreamList(out list);
                QTALogMgr.Log("OTPStreamList: " + list);

                // create array of stream names
                if (parseStreamList(list))
                {
                    // getNumStreams gives the size of the array, and each name is filled in by
                    // index from the list parsed just above.
                    int x = getNumStreams();
                    streamArray = new String[x];
                    for (int i = 0; i < x; i++)
                        getStreamByIndex(i, out streamArray[i]);
                }

                return true;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("OTPStreamList()  Failed" + ex.Message);
                return false;
            }
        }

        [QTMDotNetKernelInterface.QTMTest]
        [QTMParameter(ArgumentName = "iNVOption", DefaultValue = "5", NumberOfElements = 1, Description = "NV memory type -> 0:auto; 1:flash; 2:eeprom; 3:otp; 4:none; 5:file;",
          LowerLimit = "0", UpperLimit = "5")]
        
        public bool WlanPCIeCommit(NVMEM_OPTION iNVOption)
        {
            // The NV option is sent as its byte value, 0 to 5 per the parameter attribute; a DUT
            // without the PCIe interface gives false.
            try
            {
                if (dutPCIe == null)
                {
                    throw new WLANCustomException(string.Format("Selected DUT does not implement the WlanPCIeCommit interface, DUT must be 93xx"));
                }
                dutPCIe.PCIeCommit((byte)iNVOption);
                return true;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("WlanPCIeCommit() failed: " + ex.Message);
                return false;
            }

        }

        #endregion
    }
};
