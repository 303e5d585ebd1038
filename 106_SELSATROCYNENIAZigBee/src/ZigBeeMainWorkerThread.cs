/*
 * Drives a 15.4 device through ZigBeeAPI from a dedicated worker thread. Most public methods copy
 * their arguments into fields and set a manual-reset event; Run wakes on that event and calls the
 * matching private handler, so those requests are carried out one at a time on the worker.
 * SetChannel, SetPanId and ReadAddress do their exchange on the calling thread instead. Each MLME
 * or MCPS exchange builds a request, sends it, collects the expected replies on a short-lived
 * private receiver, and hands the confirmation to CheckStatusForPacket, which also raises the
 * no-ACK and channel-access-failure events. A data transfer sends a start control packet, then
 * payload packets until a count is reached or a stop flag clears, then an end control packet. The
 * stop methods steer that loop through the shared bStart and bSendLastPacket flags.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Collections.Generic;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.ZigBee.Packets;

namespace SELSATRO.CYNENIA.ZigBee
{
    /// <summary>
    /// Relies on WorkerThreadBase for logger and shutdownThreadEvent. Run watches
    /// shutdownThreadEvent alongside this class's own request events.
    /// </summary>
    public class ZigBeeMainWorkerThread : WorkerThreadBase
    {
        #region delegates

        public delegate void DataTransferTransmitHandler(object sender, int transmitByteCount, int transmitPacketCount);
        public delegate void EndDataTransferHandler(object sender);
        public delegate void StartupCommandsEventHandler(object sender, string DUTAddress, string ApplicationInfo);
        public delegate void UpdateNoAckPacketsHandler(object sender);
        public delegate void UpdateChAccessFailPacketsHandler(object sender);

        #endregion

        /// <summary>
        /// Raised from SendData after each payload packet for which SendDataPacket returns true. It
        /// carries the running byte and packet totals, which StartDataTransfer resets to zero.
        /// </summary>
        public event DataTransferTransmitHandler TransmitDataTransferHandler;
        /// <summary>
        /// Raised once when the transfer loop ends. This happens before the end control packet, if
        /// one is sent at all.
        /// </summary>
        public event EndDataTransferHandler EndDataTransferEventHandler;
        /// <summary>
        /// Raised by ZigBeeReadAddressHandler with the address read from the device as a hex string
        /// and an empty application info string.
        /// </summary>
        public event StartupCommandsEventHandler StartupEventHandler;
        /// <summary>
        /// Raised by CheckStatusForPacket whenever a confirmation's Status field decodes to the
        /// no-ACK code.
        /// </summary>
        public event UpdateNoAckPacketsHandler UpdatePacketsMissingAckHandler;
        /// <summary>
        /// Raised by CheckStatusForPacket whenever a confirmation's Status field decodes to the
        /// channel-access-failure code.
        /// </summary>
        public event UpdateChAccessFailPacketsHandler UpdatePacketsChAccessFailureHandler;

        /// <summary>
        /// Each request event is paired with the fields its public method fills before calling Set,
        /// and the worker reads those fields only when the event fires. Two calls made before the
        /// worker wakes therefore leave a single request carrying the later values.
        /// </summary>
        private ManualResetEvent sendRawBytesEvent = new ManualResetEvent(false);
        private ManualResetEvent writeNvmEvent = new ManualResetEvent(false);
        private ManualResetEvent mlmeResetEvent = new ManualResetEvent(false);
        private ManualResetEvent dataTransferStartEvent = new ManualResetEvent(false);
        private ManualResetEvent enableRxIdleEvent = new ManualResetEvent(false);
        private ManualResetEvent writeAddressEvent = new ManualResetEvent(false);
        private ManualResetEvent setDecodePacketEvent = new ManualResetEvent(false);
        private ManualResetEvent stopRemoteDataTransferEvent = new ManualResetEvent(false);

        private ZigBeeAPI ZigBeeAPI;
        /// <summary>
        /// Passed as Msduhandle on every MCPS data request, including the start and end control
        /// packets.
        /// </summary>
        private int connectionhandler;
        /// <summary>
        /// Source address mode for data requests, and the mode that ZigBeeWriteLocalAddressHandler
        /// writes. It is set by WriteLocalAddress, StartDataTransfer and the stop overload that
        /// takes parameters.
        /// </summary>
        private DutaddressmodeEnum localAddrMode = DutaddressmodeEnum.ShortAddress_16_BIT;
        private DutaddressmodeEnum dstAddrMode = DutaddressmodeEnum.ShortAddress_16_BIT;
        /// <summary>
        /// Address as a hex string. ReadAddress fills it from the device, and WriteLocalAddress
        /// sets it for the write handler to parse.
        /// </summary>
        private string localAddr;
        private long dstAddr;
        private uint panId;
        /// <summary>
        /// Payload length of each data packet. Only its low byte goes into the start and end
        /// control packets.
        /// </summary>
        private uint packetLength;
        private uint channelID;
        /// <summary>
        /// Only limits the loop while continuousDataEnabled is false.
        /// </summary>
        private int numPacketsToSend;
        /// <summary>
        /// Control packets carry only its low byte. SendData puts the whole value, cast to uint,
        /// into every payload entry unless sequential data is on.
        /// </summary>
        private int dataPattern = 0x55;
        private bool sequentialDataPatternEnable = false;
        private bool checkReceiveDataIntegrityEnable = true;
        private bool continuousDataEnabled = true;
        private bool gtsTx = false;
        /// <summary>
        /// ackTx, gtsTx and indirectTx become bits 0x01, 0x02 and 0x04 of Txoptions on every data
        /// request.
        /// </summary>
        private bool ackTx = true;
        private bool indirectTx;
        /// <summary>
        /// Timeout handed to each ReceiveAll while waiting for a confirmation.
        /// </summary>
        private int dataTimeout = 3000;
        /// <summary>
        /// Keeps the transfer loop running. Clearing it from another thread ends the loop at the
        /// next check, after the packet in flight.
        /// </summary>
        private bool bStart = true;
        /// <summary>
        /// Decides whether the end of the transfer loop sends a normal end control packet.
        /// </summary>
        private bool bSendLastPacket = true;
        /// <summary>
        /// decodePacket, packetResponse and conciseLog hold SetDecodePacket's arguments until the
        /// worker applies them.
        /// </summary>
        private bool decodePacket = true;
        private bool packetResponse = true;
        protected string localApplicationInfo;
        /// <summary>
        /// Running totals reported through TransmitDataTransferHandler. They grow only on the
        /// worker and are reset by StartDataTransfer.
        /// </summary>
        private int msduPacketsSent = 0;
        private int bytesSent = 0;
        private bool conciseLog;
        /// <summary>
        /// Payload for the next raw send. It is overwritten if SendRawBytes is called again before
        /// the worker picks it up.
        /// </summary>
        private byte[] sendRawBytes;
        private string nvmFilename;

        public ZigBeeMainWorkerThread(Logger logger, ZigBeeAPI ZigBeeAPI) : base(logger)
        {
            this.ZigBeeAPI = ZigBeeAPI;
        }

        protected override void Run()
        {
            logger.Enqueue(new LogMessage(LogMessageType.Debug, "15.4 main thread starting"));

            // The array order is the priority. When several events are signaled at once, WaitAny
            // returns the lowest index, so shutdown wins over queued work, and for example a
            // pending raw send is handled before a pending address write.
            ManualResetEvent[] eventHandles = new ManualResetEvent[]
            {
                shutdownThreadEvent, sendRawBytesEvent, writeNvmEvent, mlmeResetEvent, dataTransferStartEvent, enableRxIdleEvent, setDecodePacketEvent, stopRemoteDataTransferEvent, writeAddressEvent
            };

            while (true)
            {
                // The events are manual-reset, so each branch must Reset its event, or WaitAny
                // would return the same index again immediately. It does so before the handler,
                // so a request made while the handler runs is kept and handled next.
                int eventIndex = WaitHandle.WaitAny(eventHandles);

                if (eventHandles[eventIndex] == shutdownThreadEvent)
                {
                    // Any requests still pending stay set but are never handled, since nothing
                    // waits on the events after this.
                    break;
                }
                else if (eventHandles[eventIndex] == sendRawBytesEvent)
                {
                    sendRawBytesEvent.Reset();
                    SendRawBytesHandler(sendRawBytes);
                }
                else if (eventHandles[eventIndex] == writeNvmEvent)
                {
                    writeNvmEvent.Reset();
                    WriteNvmHandler(nvmFilename);
                }
                else if (eventHandles[eventIndex] == dataTransferStartEvent)
                {
                    // A new transfer always starts with both flags true. A stop issued after
                    // StartDataTransfer but before the worker reaches this point is therefore
                    // overwritten, and the transfer runs anyway.
                    bStart = true;
                    bSendLastPacket = true;
                    dataTransferStartEvent.Reset();
                    // This handler can run for a long time, and no other queued request is handled
                    // until it returns. The stop methods still take effect because they write the
                    // flags directly from the caller's thread.
                    StartDataTransferHandler();
                }
                else if (eventHandles[eventIndex] == enableRxIdleEvent)
                {
                    enableRxIdleEvent.Reset();
                    ZigBeeEnableRxIdleHandler();
                }
                else if (eventHandles[eventIndex] == setDecodePacketEvent)
                {
                    setDecodePacketEvent.Reset();
                    SetDecodePacketHandler(decodePacket, packetResponse, conciseLog);
                }
                else if (eventHandles[eventIndex] == stopRemoteDataTransferEvent)
                {
                    stopRemoteDataTransferEvent.Reset();
                    // If a transfer was running, its loop has already ended: the stop overload
                    // cleared the flags on the caller's thread, and this branch is only reached
                    // after the transfer handler returns.
                    StopRemoteDataTransferHandler();
                }
                else if (eventHandles[eventIndex] == writeAddressEvent)
                {
                    writeAddressEvent.Reset();
                    // The handler parses the localAddr field itself, so this argument only matters
                    // for choosing the attribute and length.
                    ZigBeeWriteLocalAddressHandler(localAddrMode, localAddr);
                }
            }

            logger.Enqueue(new LogMessage(LogMessageType.Debug, "15.4 main thread ending"));
        }

        /// <summary>
        /// Queues a raw send. Only the array reference is stored, so changing the array's contents
        /// before the worker sends it changes what is sent.
        /// </summary>
        public void SendRawBytes(byte[] rawBytes)
        {
            this.sendRawBytes = rawBytes;
            this.sendRawBytesEvent.Set();
        }

        /// <summary>
        /// Queues an NVM write of the named file. Errors are logged, and an error box is shown from
        /// the worker thread.
        /// </summary>
        public void WriteNvm(string filename)
        {
            this.nvmFilename = filename;
            this.writeNvmEvent.Set();
        }

        /// <summary>
        /// Queues the MLME-SET that turns the receiver on when idle.
        /// </summary>
        public void EnableRxIdle()
        {
            this.enableRxIdleEvent.Set();
        }

        /// <summary>
        /// Unlike the queued requests, this runs its MLME-SET exchange on the caller's thread and
        /// returns only after that exchange finishes. It can therefore overlap a worker handler
        /// that is in progress.
        /// </summary>
        public void SetChannel(uint chId)
        {
            channelID = chId;
            ZigBeeSetChannelHandler();
        }

        /// <summary>
        /// Ends a running transfer loop without the normal end control packet. It queues nothing
        /// and does not wake the worker.
        /// </summary>
        public void StopRemoteDataTransfer()
        {
            bStart = false;
            bSendLastPacket = false;
        }

        /// <summary>
        /// Stores the connection and addressing settings used to build the end packet, and stops
        /// any running loop without its normal end packet. It then queues
        /// StopRemoteDataTransferHandler, which sends an end control packet carrying the abort flag
        /// instead. The uint dstAddr is widened into the long field.
        /// </summary>
        public void StopRemoteDataTransfer(int connectionHandle, DutaddressmodeEnum srcAddrMode, DutaddressmodeEnum dstAddrMode, uint dstAddr, uint dstPanId, uint channelID, uint packetLength, int dataPattern, bool continuousDataEnabled, bool sequentialDataPatternEnable, bool checkReceiveDataIntegrityEnable)
        {
            this.connectionhandler = connectionHandle;
            this.localAddrMode = srcAddrMode;
            this.dstAddrMode = dstAddrMode;
            this.dstAddr = dstAddr;
            this.panId = dstPanId;
            this.channelID = channelID;
            this.packetLength = packetLength;
            this.dataPattern = dataPattern;
            this.sequentialDataPatternEnable = sequentialDataPatternEnable;
            this.checkReceiveDataIntegrityEnable = checkReceiveDataIntegrityEnable;
            this.continuousDataEnabled = continuousDataEnabled;
            bStart = false;
            bSendLastPacket = false;
            stopRemoteDataTransferEvent.Set();
        }

        private void StopRemoteDataTransferHandler()
        {
            // true selects the abort value 0x02 in the flag byte of the end packet.
            SendEndDataPacket(true);
        }

        private void SendRawBytesHandler(Byte[] rawBytes)
        {
            try
            {
                ZigBeeAPI.Send(rawBytes, true);
            }
            catch (Exception e)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Error, "SendRawBytesHandler Handler: " + e));
            }
        }

        private void WriteNvmHandler(string filename)
        {
            try
            {
                ZigBeeAPI.WriteNVM(filename, false);
            }
            catch (Exception e)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Error, e));
                MessageBoxes.ShowErrorBox("Error writing 15.4 NVM!");
            }
        }

        /// <summary>
        /// Runs the read on the caller's thread, not through the worker queue.
        /// </summary>
        public void ReadAddress(DutaddressmodeEnum localAddressMode)
        {
            ZigBeeReadAddressHandler(localAddressMode);
        }

        /// <summary>
        /// Sends MLME-GET for the short or extended MAC address, depending on the mode. When the
        /// confirmation has a Status field, it stores the returned bytes in localAddr as hex and
        /// raises StartupEventHandler. Failures are logged rather than thrown, and the private
        /// receiver is shut down on every path.
        /// </summary>
        private void ZigBeeReadAddressHandler(DutaddressmodeEnum localAddressMode)
        {
            // Use a custom, private receiver so as not to mess up the standard receiver
            ModeAgnosticDataReceiver zigBeeDataReceiver = new ModeAgnosticDataReceiver(ZigBeeAPI);
            zigBeeDataReceiver.Startup();
            List<PacketBase> receivedPackets = null;
            try
            {
                bool packetStatusOK = false;
                MlmeGet mlmeGet = new MlmeGet();
                if (localAddressMode == DutaddressmodeEnum.ShortAddress_16_BIT)
                {
                    mlmeGet._UserFields.Pibattribute = PibattributeInfo.PibattributeToValue(PibattributeEnum.WPAN_PIB_MAC_SHORT_ADDRESS);
                }
                else
                {
                    mlmeGet._UserFields.Pibattribute = PibattributeInfo.PibattributeToValue(PibattributeEnum.WPAN_PIB_MAC_EXT_ADDRESS);
                }
                mlmeGet._UserFields.Pibattributeindex = 0;

                ZigBeeAPI.Send(mlmeGet);
                receivedPackets = zigBeeDataReceiver.ReceiveAll(mlmeGet.ExpectedResponseTypes, dataTimeout);
                MlmeGetConfirmation mlmeGetConfirmation = (MlmeGetConfirmation)PacketHelper.GetPacketTypeFromList(typeof(MlmeGetConfirmation), receivedPackets);

                // CheckStatusForPacket returns true whenever the confirmation has a Status field,
                // even one reporting an error. Only a missing field reaches the throw below.
                packetStatusOK = CheckStatusForPacket(mlmeGetConfirmation, mlmeGet.GetType().ToString());

                if (!packetStatusOK)
                {
                    throw new Exception("Read 15.4 address fails.");
                }
                localAddr = "";
                // Each value entry becomes two upper-case hex digits, in list order. For example,
                // entries 0x12 and 0xAB give "12AB".
                for (int i = 0; i < mlmeGetConfirmation.UserFields.PibattributevalueList.Count; i++)
                {
                    localAddr += mlmeGetConfirmation.UserFields.PibattributevalueList[i].ToString("X2");
                }
                localApplicationInfo = "";
                StartupEventHandler(this, localAddr, localApplicationInfo);
            }
            catch (Exception e)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Error, "Fail to read address. " + e));
            }
            finally
            {
                zigBeeDataReceiver.Shutdown();
            }
        }
        /// <summary>
        /// Starts writing the local address 
        /// </summary>
        public void WriteLocalAddress(DutaddressmodeEnum localAddressMode, string address)
        {
            this.localAddrMode = localAddressMode;
            this.localAddr = address;
            this.writeAddressEvent.Set();
        }

        /// <summary>
        /// Writes the address held in localAddr to the device with MLME-SET, most significant byte
        /// first. A short address uses two bytes and an extended address uses eight.
        /// </summary>
        private void ZigBeeWriteLocalAddressHandler(DutaddressmodeEnum localAddressMode, string address)
        {
            // Use a custom, private receiver so as not to mess up the standard receiver
            ModeAgnosticDataReceiver zigBeeDataReceiver = new ModeAgnosticDataReceiver(ZigBeeAPI);
            zigBeeDataReceiver.Startup();
            List<PacketBase> receivedPackets = null;
            try
            {
                bool packetStatusOK = false;
                MlmeSet mlmeSet = new MlmeSet();
                mlmeSet._UserFields.Pibattributeindex = 0;
                UInt64 long64Address;
                // If localAddr is not valid hex, TryParse yields 0, and the write still goes ahead
                // with all-zero bytes.
                UInt64.TryParse(localAddr, NumberStyles.HexNumber, null, out long64Address);
                mlmeSet._UserFields.PibattributevalueList.Clear();
                if (localAddressMode == DutaddressmodeEnum.ShortAddress_16_BIT)
                {
                    mlmeSet._UserFields.Pibattribute = PibattributeInfo.PibattributeToValue(PibattributeEnum.WPAN_PIB_MAC_SHORT_ADDRESS);
                    mlmeSet._UserFields.Pibattributelength = 2;
                }
                else
                {
                    mlmeSet._UserFields.Pibattribute = PibattributeInfo.PibattributeToValue(PibattributeEnum.WPAN_PIB_MAC_EXT_ADDRESS);
                    mlmeSet._UserFields.Pibattributelength = 8;
                }
                // Bytes are taken from the most significant down. For example, short address
                // "1A2B" parses to 0x1A2B and gives 0x1A then 0x2B. A short write keeps only the
                // low two bytes of the parsed value.
                for (int i = (int)mlmeSet._UserFields.Pibattributelength - 1; i >= 0; i--)
                {
                    mlmeSet._UserFields.PibattributevalueList.Add((uint)((long64Address >> (8 * i)) & 0x00ff));
                }
                ZigBeeAPI.Send(mlmeSet);
                receivedPackets = zigBeeDataReceiver.ReceiveAll(mlmeSet.ExpectedResponseTypes, dataTimeout);
                MlmeSetConfirmation mlmeSetConfirmation = (MlmeSetConfirmation)PacketHelper.GetPacketTypeFromList(typeof(MlmeSetConfirmation), receivedPackets);

                packetStatusOK = CheckStatusForPacket(mlmeSetConfirmation, mlmeSet.GetType().ToString());

                if (!packetStatusOK)
                {
                    throw new Exception("Read 15.4 address fails.");
                }
            }
            catch (Exception e)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Error, "Fail to write address. " + e));
            }
            finally
            {
                zigBeeDataReceiver.Shutdown();
            }
        }

        /// <summary>
        /// Sets the receive-on-when-idle PIB attribute to a single value entry of 1 through
        /// MLME-SET, using the same private-receiver pattern as the other set handlers.
        /// </summary>
        private void ZigBeeEnableRxIdleHandler()
        {
            // Use a custom, private receiver so as not to mess up the standard receiver
            ModeAgnosticDataReceiver zigBeeDataReceiver = new ModeAgnosticDataReceiver(ZigBeeAPI);
            zigBeeDataReceiver.Startup();
            List<PacketBase> receivedPackets = null;
            try
            {
                bool packetStatusOK = false;
                MlmeSet mlmeSet = new MlmeSet();
                mlmeSet._UserFields.Pibattributeindex = 0;
                mlmeSet._UserFields.Pibattribute = PibattributeInfo.PibattributeToValue(PibattributeEnum.WPAN_PIB_MAC_RX_ON_WHEN_IDLE);
                mlmeSet._UserFields.Pibattributelength = 1;
                mlmeSet._UserFields.PibattributevalueList.Add(1);
                ZigBeeAPI.Send(mlmeSet);
                receivedPackets = zigBeeDataReceiver.ReceiveAll(mlmeSet.ExpectedResponseTypes, dataTimeout);
                MlmeSetConfirmation mlmeSetConfirmation = (MlmeSetConfirmation)PacketHelper.GetPacketTypeFromList(typeof(MlmeSetConfirmation), receivedPackets);

                packetStatusOK = CheckStatusForPacket(mlmeSetConfirmation, mlmeSet.GetType().ToString());

                if (!packetStatusOK)
                {
                    throw new Exception("Enable 15.4 Rx on idle fails.");
                }
            }
            catch (Exception e)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Error, "Fail to enable Rx on idle. " + e));
            }
            finally
            {
                zigBeeDataReceiver.Shutdown();
            }
        }

        /// <summary>
        /// Writes channelID as the one-entry current-channel attribute. It is called directly from
        /// SetChannel on the caller's thread.
        /// </summary>
        private void ZigBeeSetChannelHandler()
        {
            // Use a custom, private receiver so as not to mess up the standard receiver
            ModeAgnosticDataReceiver zigBeeDataReceiver = new ModeAgnosticDataReceiver(ZigBeeAPI);
            zigBeeDataReceiver.Startup();
            List<PacketBase> receivedPackets = null;
            try
            {
                bool packetStatusOK = false;
                MlmeSet mlmeSet = new MlmeSet();
                mlmeSet._UserFields.Pibattributeindex = 0;
                mlmeSet._UserFields.Pibattribute = PibattributeInfo.PibattributeToValue(PibattributeEnum.WPAN_PIB_PHY_CURRENT_CHANNEL);
                mlmeSet._UserFields.Pibattributelength = 1;
                mlmeSet._UserFields.PibattributevalueList.Add(channelID);
                ZigBeeAPI.Send(mlmeSet);
                receivedPackets = zigBeeDataReceiver.ReceiveAll(mlmeSet.ExpectedResponseTypes, dataTimeout);
                MlmeSetConfirmation mlmeSetConfirmation = (MlmeSetConfirmation)PacketHelper.GetPacketTypeFromList(typeof(MlmeSetConfirmation), receivedPackets);

                packetStatusOK = CheckStatusForPacket(mlmeSetConfirmation, mlmeSet.GetType().ToString());

                if (!packetStatusOK)
                {
                    throw new Exception("Set 15.4 channel fails.");
                }
            }
            catch (Exception e)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Error, "Fail to set channel. " + e));
            }
            finally
            {
                zigBeeDataReceiver.Shutdown();
            }
        }

        /// <summary>
        /// Sets decode packet flag for the API
        /// </summary>
        /// <param name="decodePacket">Boolean to decode a packet</param>
        /// <param name="packetResponse">Boolean to enable a packet response</param>
        /// <param name="conciseLog">Boolean to enable a concise log</param>
        private void SetDecodePacketHandler(Boolean decodePacket, Boolean packetResponse, Boolean conciseLog)
        {
            ZigBeeAPI.SetDecodePacket(decodePacket, packetResponse, conciseLog);
        }

        /// <summary>
        /// Queues the decode settings, which the worker later passes to ZigBeeAPI.SetDecodePacket.
        /// Later calls made before the worker wakes replace the earlier values.
        /// </summary>
        public void SetDecodePacket(Boolean decodePacket, Boolean packetResponse, Boolean conciseLog)
        {
            this.decodePacket = decodePacket;
            this.packetResponse = packetResponse;
            this.conciseLog = conciseLog;
            setDecodePacketEvent.Set();
        }

        /// <summary>
        /// Stores panId and writes it synchronously on the caller's thread as a two-entry
        /// attribute, high byte first. For example, 0x1234 becomes 0x12 then 0x34.
        /// </summary>
        public void SetPanId(uint panId)
        {
            this.panId = panId;
            // Use a custom, private receiver so as not to mess up the standard receiver
            ModeAgnosticDataReceiver zigBeeDataReceiver = new ModeAgnosticDataReceiver(ZigBeeAPI);
            zigBeeDataReceiver.Startup();
            List<PacketBase> receivedPackets = null;
            try
            {
                bool packetStatusOK = false;
                MlmeSet mlmeSet = new MlmeSet();
                mlmeSet._UserFields.Pibattributeindex = 0;
                mlmeSet._UserFields.Pibattribute = PibattributeInfo.PibattributeToValue(PibattributeEnum.WPAN_PIB_MAC_PAN_ID);
                mlmeSet._UserFields.Pibattributelength = 2;
                mlmeSet._UserFields.PibattributevalueList.Add(panId >> 8);
                mlmeSet._UserFields.PibattributevalueList.Add(panId & 0x00ff);                
                ZigBeeAPI.Send(mlmeSet);
                receivedPackets = zigBeeDataReceiver.ReceiveAll(mlmeSet.ExpectedResponseTypes, dataTimeout);
                MlmeSetConfirmation mlmeSetConfirmation = (MlmeSetConfirmation)PacketHelper.GetPacketTypeFromList(typeof(MlmeSetConfirmation), receivedPackets);

                packetStatusOK = CheckStatusForPacket(mlmeSetConfirmation, mlmeSet.GetType().ToString());

                if (!packetStatusOK)
                {
                    throw new Exception("Read 15.4 address fails.");
                }
            }
            catch (Exception e)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Error, "Fail to set PAN ID. " + e));
            }
            finally
            {
                zigBeeDataReceiver.Shutdown();
            }
        }

        /// <summary>
        /// Copies every transfer setting into the fields the worker reads, zeroes the running
        /// totals, and queues the transfer. The new settings are also used by a later end or abort
        /// packet.
        /// </summary>
        public void StartDataTransfer(int connectionHandle, DutaddressmodeEnum srcAddrMode, DutaddressmodeEnum dstAddrMode, long dstAddr, uint dstPanId, uint channelID, uint packetLength, int dataPattern, int numPacketsToSend, bool continuousDataEnabled, bool sequentialDataPatternEnable, bool checkReceiveDataIntegrityEnable, bool ackTx, bool gtsTx, bool indirectTx)
        {
            this.connectionhandler = connectionHandle;
            this.localAddrMode = srcAddrMode;
            this.dstAddrMode = dstAddrMode;
            this.dstAddr = dstAddr;
            this.panId = dstPanId;
            this.channelID = channelID;
            this.packetLength = packetLength;
            this.dataPattern = dataPattern;
            this.sequentialDataPatternEnable = sequentialDataPatternEnable;
            this.checkReceiveDataIntegrityEnable = checkReceiveDataIntegrityEnable;
            this.numPacketsToSend = numPacketsToSend;
            this.continuousDataEnabled = continuousDataEnabled;
            this.ackTx = ackTx;
            this.gtsTx = gtsTx;
            this.indirectTx = indirectTx;

            msduPacketsSent = 0;
            bytesSent = 0;
            dataTransferStartEvent.Set();
            // This call goes straight to ZigBeeAPI on the caller's thread, so decoding is switched
            // off, with concise logging on, possibly before the worker starts sending. The
            // matching restore at the end of the transfer goes through the queue.
            this.ZigBeeAPI.SetDecodePacket(false, false, true);
        }

        /// <summary>
        /// Builds the control packet that precedes the payload packets. It holds a two-byte
        /// little-endian length, then 0xDD 0xDD, four zero bytes, the low bytes of the payload
        /// length and data pattern, the sequential and integrity flags as 0 or 1, flag byte 0x01,
        /// and two zero bytes.
        /// </summary>
        public void SendFirstDataPacket()
        {
            byte temp = 0;
            List<byte> dataList1 = new List<byte>();
            List<byte> dataList2 = new List<byte>();
            dataList2.Add(0xdd);  // SOP
            dataList2.Add(0xdd);  // SOP
            dataList2.Add(0x00);  
            dataList2.Add(0x00);
            dataList2.Add(0x00);  // Bytes Sent
            dataList2.Add(0x00);
            // this.packetLength is the field, because the local variable declared below shadows
            // it. Only the low byte is kept, so a length of 300 goes out as 44.
            dataList2.Add((byte)(this.packetLength & 0x00ff));  // Bytes Sent
            dataList2.Add((byte)(dataPattern & 0x00ff));    // Data pattern
            temp = (byte)(sequentialDataPatternEnable ? 1 : 0);
            dataList2.Add(temp);
            temp = (byte)(checkReceiveDataIntegrityEnable ? 1 : 0);
            dataList2.Add(temp);
            dataList2.Add(0x01);  // This is the first packet so end bit = 0x00 and start bit = 0x01
            dataList2.Add(0x00);  // No Custom info bytes = 0x00
            dataList2.Add(0x00);  // No Custom info bytes = 0x00
            // Counts the bytes after the two 0xDD. Here dataList2 holds 13 bytes, giving 11, so
            // the prefix is 0x0B 0x00 and the whole packet is 15 bytes long.
            int packetLength = dataList2.Count - 2;
            dataList1.Add((byte)(packetLength & 0x00ff));
            dataList1.Add((byte)(packetLength >> 8));
            dataList1.AddRange(dataList2);
            Byte[] packetData = dataList1.ToArray();

            McpsDataRequest mcpsDataRequest = new McpsDataRequest();
            mcpsDataRequest.UserFields.Msduhandle = (uint)connectionhandler;
            mcpsDataRequest.UserFields.Dstaddr = (ulong)dstAddr;
            mcpsDataRequest.UserFields.Dstaddrmode = (uint)dstAddrMode;
            mcpsDataRequest.UserFields.Dstpanid = panId;
            mcpsDataRequest.UserFields.Srcaddrmode = (uint)localAddrMode;
            mcpsDataRequest.UserFields.Msdulength = (uint)packetData.Length;

            // The option bits are distinct, so adding them equals OR-ing them. For example, ACK
            // plus indirect gives 0x05.
            uint txOptions = 0;
            if (ackTx) { txOptions += 0x01; }
            if (gtsTx) { txOptions += 0x02; }
            if (indirectTx) { txOptions += 0x04; }
            mcpsDataRequest.UserFields.Txoptions = txOptions;
            for (int i = 0; i < packetData.Length; i++)
            {
                mcpsDataRequest.UserFields.MsdudataList[i] = (uint)packetData[i];
            }
            SendDataPacket(mcpsDataRequest);
        }

        /// <summary>
        /// Same layout as the start packet except for the flag byte, which is 0x02 to abort or 0x00
        /// for a normal end. With the same fixed contents, its length prefix is also 11 and the
        /// packet is 15 bytes.
        /// </summary>
        public void SendEndDataPacket(bool abortTransfer)
        {
            byte temp = 0;
            List<byte> dataList1 = new List<byte>();
            List<byte> dataList2 = new List<byte>();
            dataList2.Add(0xdd);  // SOP
            dataList2.Add(0xdd);  // SOP
            dataList2.Add(0x00);  
            dataList2.Add(0x00);
            dataList2.Add(0x00);  // Bytes Sent
            dataList2.Add(0x00);
            dataList2.Add((byte)(this.packetLength & 0x00ff));  // Bytes Sent
            dataList2.Add((byte)(dataPattern & 0x00ff));    // Data pattern
            temp = (byte)(sequentialDataPatternEnable ? 1 : 0);
            dataList2.Add(temp);
            temp = (byte)(checkReceiveDataIntegrityEnable ? 1 : 0);
            dataList2.Add(temp);
            if (abortTransfer == true)
            {
                dataList2.Add(0x02);  // End of packet stream, abort bit = 0x02
            }
            else
            {
                dataList2.Add(0x00);  // End of packet stream, normal transfer = 0x00
            }
            dataList2.Add(0x00);  // No Custom info bytes = 0x00
            dataList2.Add(0x00);  // No Custom info bytes = 0x00
            int packetLength = dataList2.Count - 2;
            dataList1.Add((byte)(packetLength & 0x00ff));
            dataList1.Add((byte)(packetLength >> 8));
            dataList1.AddRange(dataList2);
            Byte[] packetData = dataList1.ToArray();

            McpsDataRequest mcpsDataRequest = new McpsDataRequest();
            mcpsDataRequest.UserFields.Msduhandle = (uint)connectionhandler;
            mcpsDataRequest.UserFields.Dstaddr = (ulong)dstAddr;
            mcpsDataRequest.UserFields.Dstaddrmode = (uint)dstAddrMode;
            mcpsDataRequest.UserFields.Dstpanid = panId;
            mcpsDataRequest.UserFields.Srcaddrmode = (uint)localAddrMode;
            mcpsDataRequest.UserFields.Msdulength = (uint)packetData.Length;

            uint txOptions = 0;
            if (ackTx) { txOptions += 0x01; }
            if (gtsTx) { txOptions += 0x02; }
            if (indirectTx) { txOptions += 0x04; }
            mcpsDataRequest.UserFields.Txoptions = txOptions;
            for (int i = 0; i < packetData.Length; i++)
            {
                mcpsDataRequest.UserFields.MsdudataList[i] = (uint)packetData[i];
            }
            SendDataPacket(mcpsDataRequest);
        }

        /// <summary>
        /// Runs on the worker. It sends one start packet, then payload packets until
        /// numPacketsToSend is reached (unless continuous) or bStart is cleared. It then raises the
        /// end event, queues the decode restore, and sends an end packet if bSendLastPacket is
        /// still set.
        /// </summary>
        private void StartDataTransferHandler()
        {
            int numPacketsSent = 0;
            byte counter = 0;
            SendFirstDataPacket();
            // For example, with continuous off and numPacketsToSend at 3, three payload packets
            // are sent; with 0, only the start and end packets go out. numPacketsSent counts
            // attempts, failed sends included, whereas msduPacketsSent counts only sends that
            // returned true.
            while ((continuousDataEnabled || (numPacketsSent < numPacketsToSend)) && bStart)
            {
                numPacketsSent++;
                if (sequentialDataPatternEnable)
                {
                    counter++;
                }
                else
                {
                    counter = (byte)dataPattern;
                }
                SendData(counter);
            }
            EndDataTransferEventHandler?.Invoke(this);
            // Called from the worker thread, this only queues the decode change. It runs after
            // this handler returns, and after any transfer requested while this one ran.
            SetDecodePacket(true, true, false);
            // StopDataTransfer leaves this true, so a normal end packet follows. Either
            // StopRemoteDataTransfer overload clears it, so no normal end packet is sent.
            if (bSendLastPacket)
            {
                SendEndDataPacket(false);
            }
        }

        /// <summary>
        /// Finds the field named Status and parses its text as hexadecimal into an error code. It
        /// raises the no-ACK or channel-access-failure event for those codes and logs any
        /// non-success code. It returns true if the field exists at all, whatever its value, and
        /// false, with a log entry, if the packet has no such field.
        /// </summary>
        private bool CheckStatusForPacket(PacketBase packet, string packetName)
        {
            foreach (PacketFieldInfo fieldInfo in packet.Info.FieldInfoList)
            {
                if (fieldInfo.ParameterName == "Status")
                {
                    ErrorCodeEnum statusCode = ErrorCodeInfo.ValueToErrorCode(Convert.ToUInt32(fieldInfo.Value, 16));
                    if (statusCode == ErrorCodeEnum.WPAN_STATUS_CODE_NO_ACK)
                    {
                        UpdatePacketsMissingAckHandler(this);
                    }

                    if (statusCode == ErrorCodeEnum.WPAN_STATUS_CODE_CHANNEL_ACCESS_FAILURE)
                    {
                        UpdatePacketsChAccessFailureHandler(this);
                    }

                    if (statusCode != ErrorCodeEnum.WPAN_STATUS_CODE_SUCCESS)
                    {
                        logger.Enqueue(new LogMessage(LogMessageType.Error, packetName + " status field indicates error: " + statusCode.ToString()));
                    }
                    return true;    // packet has status field
                }
            }
            logger.Enqueue(new LogMessage(LogMessageType.Error, "Packet type doesn't have a status field: " + packetName));
            return false;
        }

        /// <summary>
        /// Builds one payload packet of packetLength entries: 0, 1, 2 and so on when sequential
        /// data is on, otherwise dataPattern repeated. For example, a length of 4 gives 0, 1, 2, 3,
        /// or 0x55 four times with the default pattern.
        /// </summary>
        private void SendData(byte data)
        {
            McpsDataRequest mcpsDataRequest = new McpsDataRequest();
            mcpsDataRequest._UserFields.Srcaddrmode = (uint)localAddrMode;
            mcpsDataRequest._UserFields.Dstaddrmode = (uint)dstAddrMode;
            mcpsDataRequest._UserFields.Dstaddr = (ulong)dstAddr;
            mcpsDataRequest._UserFields.Dstpanid = panId;
            mcpsDataRequest._UserFields.Msdulength = packetLength;
            mcpsDataRequest._UserFields.Msduhandle = (uint)connectionhandler;

            uint txOptions = 0;
            if (ackTx) { txOptions += 0x01; }
            if (gtsTx) { txOptions += 0x02; }
            if (indirectTx) { txOptions += 0x04; }
            mcpsDataRequest._UserFields.Txoptions = txOptions;
            // Clears the list so that only the entries added below are sent.
            mcpsDataRequest._UserFields.MsdudataList.Clear();
            for (int i = 0; i < packetLength; i++)
            {
                if (sequentialDataPatternEnable)
                {
                    mcpsDataRequest._UserFields.MsdudataList.Add((uint)i);
                }
                else
                {
                    mcpsDataRequest._UserFields.MsdudataList.Add((uint)dataPattern);
                }
            }
            // Totals grow whenever SendDataPacket returns true. For example, three 20-byte packets
            // report 60 bytes and 3 packets.
            if (SendDataPacket(mcpsDataRequest))
            {
                msduPacketsSent ++;
                bytesSent += (int)packetLength;
                TransmitDataTransferHandler?.Invoke(this, bytesSent, msduPacketsSent);
            }
        }

        /// <summary>
        /// Sends one MCPS-DATA request and waits for its confirmation on a private receiver. It
        /// returns CheckStatusForPacket's result, or false if anything throws, because
        /// packetStatusOK keeps its initial false.
        /// </summary>
        private bool SendDataPacket(McpsDataRequest dataPacket)
        {
            // Use a custom, private receiver so as not to mess up the standard receiver
            ModeAgnosticDataReceiver zigBeeDataReceiver = new ModeAgnosticDataReceiver(ZigBeeAPI);
            zigBeeDataReceiver.Startup();
            List<PacketBase> receivedPackets = null;
            bool packetStatusOK = false;
            try
            {
                ZigBeeAPI.Send(dataPacket);
                receivedPackets = zigBeeDataReceiver.ReceiveAll(dataPacket.ExpectedResponseTypes, dataTimeout);
                McpsDataConfirmation mcpsDataConfirmation = (McpsDataConfirmation)PacketHelper.GetPacketTypeFromList(typeof(McpsDataConfirmation), receivedPackets);

                packetStatusOK = CheckStatusForPacket(mcpsDataConfirmation, dataPacket.GetType().ToString());
                if (!packetStatusOK)
                {
                    throw new Exception("Send 15.4 data packet fails.");
                }
            }
            catch (Exception e)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Error, "Fail to send data packet. " + e));
            }
            finally
            {
                zigBeeDataReceiver.Shutdown();
            }
            return packetStatusOK;
        }

        /// <summary>
        /// Ends the transfer loop after the packet in flight, and the handler then sends a normal
        /// end packet because bSendLastPacket stays true. Nothing is queued, so this has no effect
        /// when no transfer is running.
        /// </summary>
        public void StopDataTransfer()
        {
            bStart = false;
            bSendLastPacket = true;
        }
    }
}
