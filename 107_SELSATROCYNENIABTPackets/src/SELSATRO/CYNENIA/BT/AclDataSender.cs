/*
 * Builds ACL data packets for one connection handle and pushes them through a shared ACLDataQueue,
 * either as a generated-pattern stream or as a file transfer. Each run registers the queue's
 * UpdateACLInfo for NumberOfCompletedPacketsEvent and starts the queue. It then enqueues a leading
 * packet (settings or file name) followed by payload fragments. Finally it shuts the queue down
 * and removes the notification. The pattern stream runs on a background thread, steered by the
 * public Start, AbortTxDataTransfer and SendLastPacket flags, which it reads between fragments and
 * frames.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT
{


    public class AclDataSender
    {
        #region Constants

        /// <summary>
        /// Values written to AclData Flags: Flushable or NonFlushable go on the first fragment of
        /// an L2CAP frame, and Continue goes on every later fragment.
        /// </summary>
        private const int ACLFlagFlushable = 32;
        private const int ACLFlagNonFlushable = 0;
        private const int ACLFlagContinue = 16;

        #endregion

        #region Fields

        /// <summary>
        /// Seconds that StartDataTransferHandler sleeps before starting; it is multiplied by 1000
        /// for Thread.Sleep.
        /// </summary>
        public int StartDelay = 0;
        /// <summary>
        /// Checked only when FlushEnable is false: FlushEnable, then NonFlushEnable, then
        /// BothEnable are tested in that order, and BothEnable also yields the flushable value.
        /// </summary>
        public bool NonFlushEnable = false;
        public bool BothEnable = false;
        public bool CycleL2CAPSizeEnable = false;
        /// <summary>
        /// Milliseconds slept after each generated fragment is queued.
        /// </summary>
        public int PacketDelay = 0;
        private readonly SpecificPacketNotifier specificPacketNotifier;
        private readonly BTAPI btApi;
        private readonly Logger logger;

        #endregion

        #region Events

        public event DataTransferTransmitHandler TransmitDataTransferHandler;

        public event FileTransferTransmitHandler TransmitFileTransferHandler;

        #endregion

        #region Properties

        /// <summary>
        /// Set by callers or by a failed AclDataQueue.Enqueue; the transfer thread then clears the
        /// queue, stops at its next check and resets this to false.
        /// </summary>
        public bool AbortTxDataTransfer { get; set; }

        /// <summary>
        /// True while the pattern stream may run; StopDataTransfer clears it, and it is checked at
        /// each fragment and after each frame.
        /// </summary>
        public bool Start { get; set; }

        /// <summary>
        /// When set, DataTransferThread queues the end settings packet after its loop exits.
        /// </summary>
        public bool SendLastPacket { get; set; }

        /// <summary>
        /// The Remote* values fill only the end packet built by EndRemoteACLDataPacket.
        /// </summary>
        public int RemoteL2CAPMaxLength { get; set; }

        public int RemoteChannelId { get; set; }

        public int RemoteDataPattern { get; set; }

        public bool RemoteCycleL2CAPSizeEnable { get; set; }

        public bool RemoteL2CAPSequenceNumberingEnable { get; set; }

        public bool RemoteCheckReceiveDataIntegrityEnable { get; set; }

        public string DataFileName { get; set; }

        /// <summary>
        /// Connection handle written into every AclData built here.
        /// </summary>
        public int ConnectionHandler { get; private set; }

        /// <summary>
        /// Running totals accumulated across frames; nothing in this class resets them, so they
        /// carry over between runs unless the caller zeroes them.
        /// </summary>
        public double TransmitL2CAPByteCount { get; set; }

        public double TransmitL2CAPPktCount { get; set; }

        public double TransmitHCIByteCount { get; set; }

        /// <summary>
        /// Frame limit used by DataTransferThread when ContinuousDataEnable is false, compared
        /// against TransmitL2CAPPktCount.
        /// </summary>
        public int NumberOfL2CAPPackets { get; set; }

        public int EventTimeout
        {
            get { return eventTimeout; }
            set { eventTimeout = value; }
        }

        public ACLDataQueue AclDataQueue { get; private set; }

        #endregion

        #region User Fields

        /// <summary>
        /// Settings copied into the settings packets and used to shape the generated frames.
        /// </summary>
        public int ChannelId = 0x40;
        public bool ContinuousDataEnable = true;
        /// <summary>
        /// Bytes per generated ACL fragment; with the default 1028 and an L2CAPMaxLength of 65535,
        /// a frame splits into 64 fragments.
        /// </summary>
        public int MaxACLLength = 1028;
        public bool FlushEnable = true;
        public bool L2CAPSequenceNumberingEnable = true;
        public int DataPattern = 0x55;
        public bool SequentialDataPatternEnable = true;
        public bool CheckReceiveDataIntegrityEnable = true;
        /// <summary>
        /// Counted bytes per generated frame; it is written as two little-endian bytes, so values
        /// above 65535 lose their high bits in the packets.
        /// </summary>
        public int L2CAPMaxLength = 65535;
        private int eventTimeout = 2000;

        #endregion

        public AclDataSender(SpecificPacketNotifier specificPacketNotifier, BTAPI btApi, int connectionHandler, Logger logger, ACLDataQueue aclDataQueue)
        {
            this.specificPacketNotifier = specificPacketNotifier;
            this.btApi = btApi;
            ConnectionHandler = connectionHandler;
            this.logger = logger;
            AclDataQueue = aclDataQueue;
        }

        /// <summary>
        /// Sends a file synchronously on the caller's thread: the file-name packet first, then the
        /// contents. Exceptions from reading are logged, and the finally block shuts the queue down
        /// and unregisters the completed-packets callback.
        /// </summary>
        public void StartFileTransferHandler()
        {
            //set number of complete packets event handler
            specificPacketNotifier.SetPacketNotification(typeof(NumberOfCompletedPacketsEvent), AclDataQueue.UpdateACLInfo, true);

            // The queue is started and then emptied before the name packet is added, so no packets
            // from an earlier run come before it.
            AclDataQueue.Startup();
            AclDataQueue.Clear();

            var firstPkt = FileNameACLDataPacket();
            // A null packet (a file over 4 GB, or a name character above 255) ends the call before
            // any packet is queued.
            if (firstPkt == null) return;
            AclDataQueue.Enqueue(firstPkt);

            try
            {
                AssembleFilePacketData();
            }
            catch (Exception e)
            {
                var msg = "File can not be opened for reading: " + e;
                logger.Enqueue(new LogMessage(LogMessageType.Common, msg));
            }
            finally
            {
                AclDataQueue.Shutdown();

                //remove packet notification
                specificPacketNotifier.SetPacketNotification(typeof(NumberOfCompletedPacketsEvent), AclDataQueue.UpdateACLInfo, false);
            }
        }

        /// <summary>
        /// Sends only the end packet built from the Remote* settings, bracketed by queue startup
        /// and shutdown and by the completed-packets registration. It then asks the API to send its
        /// post-transfer byte. Exceptions are logged, not thrown.
        /// </summary>
        public void StopRemoteDataTransferHandler()
        {
            try
            {
                //set up end pdu ACL packet
                var endPdu = EndRemoteACLDataPacket();

                //set number of complete packets event handler
                specificPacketNotifier.SetPacketNotification(typeof(NumberOfCompletedPacketsEvent), AclDataQueue.UpdateACLInfo, true);

                AclDataQueue.Startup();

                AclDataQueue.Enqueue(endPdu);

                AclDataQueue.Shutdown();

                //remove packet notification
                specificPacketNotifier.SetPacketNotification(typeof(NumberOfCompletedPacketsEvent), AclDataQueue.UpdateACLInfo, false);

                btApi.SendSleepByteAfterDataTransfer();
            }
            catch (Exception e)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Common, "Stop Remote Data Transfer Handler: " + e));
            }
        }

        /// <summary>
        /// Stops the pattern stream cooperatively: the thread sees Start as false at its next
        /// fragment or frame check, and SendLastPacket makes it queue the end packet.
        /// </summary>
        public void StopDataTransfer()
        {
            Start = false;
            SendLastPacket = true;                  //send end packet when abort data transfer
        }

        public void StartDataTransferHandler()
        {
            // StartDelay is in seconds.
            Thread.Sleep(StartDelay * 1000);
            Start = true;

            //set number of complete packets event handler
            specificPacketNotifier.SetPacketNotification(typeof(NumberOfCompletedPacketsEvent), AclDataQueue.UpdateACLInfo, true);

            // The settings packet is queued before the thread starts, so it comes before every
            // generated frame of this run.
            AclDataQueue.Clear();
            AclDataQueue.Startup();
            btApi.SetAclDataDisplay();

            var firstPdu = FirstACLDataPacket();
            AclDataQueue.Enqueue(firstPdu);

            //spawn data transfer thread
            var dataTransferThread = new Thread(DataTransferThread) { Name = "AclDataSender-DataTransfer", IsBackground = true };
            // The thread is a background thread, so it does not keep the process alive; this
            // method returns as soon as the thread has started.
            dataTransferThread.Start();
        }

        #region File transfer related

        /// <summary>
        /// Splits the file into blocks of at most 65531 bytes, each sent as one L2CAP frame. The
        /// first fragment holds a 2-byte little-endian block length, two 0xda bytes and up to 1020
        /// file bytes; continuation fragments hold up to 1024 bytes. For a 100000-byte file, block
        /// 1 is 1020 + 62 x 1024 + 1023 in 64 fragments, and block 2 is 1020 + 32 x 1024 + 681 in
        /// 34 fragments.
        /// </summary>
        private void AssembleFilePacketData()
        {
            //read from file to buffer
            BinaryReader binReader = null;
            
            try
            {
                var fileInfo = new FileInfo(DataFileName);
                // The size is checked against the same 4-byte limit as in FileNameACLDataPacket.
                var fileSize = fileInfo.Length;
                var fileTotalSize = fileSize;

                //file size must be < 4GB
                if (fileSize > 0xFFFFFFFF)
                {
                    logger.Enqueue(new LogMessage(LogMessageType.Common, "File is bigger than supported, the biggest file supported is 4G"));
                    return;
                }

                try
                {
                    // FileShare.ReadWrite lets the file open even while another handle has it open
                    // for writing.
                    binReader = new BinaryReader(File.Open(DataFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                }
                catch (Exception e)
                {
                    var msg = "File can not be opened for reading: " + e;
                    logger.Enqueue(new LogMessage(LogMessageType.Common, msg));
                    return;
                }

                // Integer division gives the number of full blocks, and the loop runs once more
                // for the remainder. A size that is an exact multiple of 65531 therefore ends with
                // a zero-length block, whose single fragment carries length 0 and the two 0xda
                // bytes.
                var fileSplitTimes = (int)(fileSize / 65531);
                // File offset of the next read, advanced by each fragment's payload size across
                // all blocks.
                long readLens = 0;

                for (var i = 0; i <= fileSplitTimes; i++)
                {
                    int ACLPktCount;
                    int ACLDataLen;

                    //caculate ACL packet count according to file size
                    if (fileSize > 65531)
                    {
                        ACLPktCount = 63;
                        ACLDataLen = 65531;
                    }
                    else
                    {
                        // Fragment count minus one for the last, shorter block; the +4 counts the
                        // length and 0xda bytes in the first fragment. For example, 34469 bytes
                        // gives 34473 / 1024 = 33, so 34 fragments.
                        ACLPktCount = (int)((fileSize + 4) / (0x0400));
                        ACLDataLen = (int)fileSize;
                    }

                    var cacheBytes = ACLDataLen;
                    var readBytes = 0;

                    // Inclusive bound, giving ACLPktCount + 1 fragments per block; 63 gives 64
                    // fragments for a full 65531-byte block.
                    for (var j = 0; j <= ACLPktCount; j++)
                    {
                        var l2capData = new List<byte>();
                        var txData = new List<byte>();
                        int l2capSize;

                        //caculate l2cap payload size
                        if (cacheBytes > 1024)
                            l2capSize = 1024;
                        else
                            l2capSize = cacheBytes;

                        // The first fragment reserves 4 bytes for the length and the 0xda bytes,
                        // so it carries at most 1020 file bytes and totals at most 1024.
                        if ((j == 0) && (cacheBytes > 1020))
                            l2capSize = 1020;

                        readBytes = l2capSize;

                        if (j == 0)
                        {
                            l2capData.Add(0xda);
                            l2capData.Add(0xda);

                            //seek file read position and read from file to buffer
                            binReader.BaseStream.Seek(readLens, SeekOrigin.Begin);
                            // ReadBytes can return fewer bytes than requested at end of stream;
                            // continuation and short first fragments take DataLength from the
                            // assembled array.
                            var fileData = binReader.ReadBytes(readBytes);
                            l2capData.AddRange(fileData);

                            txData.Add((byte)(ACLDataLen & 0xff));
                            txData.Add((byte)((ACLDataLen >> 8) & 0xff));

                            txData.AddRange(l2capData);
                        }
                        else
                        {
                            //seek file read position and read from file to buffer
                            binReader.BaseStream.Seek(readLens, SeekOrigin.Begin);
                            var fileData = binReader.ReadBytes(readBytes);
                            l2capData.AddRange(fileData);

                            txData.AddRange(l2capData);
                        }

                        var l = txData.ToArray();

                        var aclData = new AclData();

                        aclData.UserFields.Handle = (uint)ConnectionHandler;

                        if (j == 0)
                        {
                            if (FlushEnable)
                                aclData.UserFields.Flags = ACLFlagFlushable;
                            else if (NonFlushEnable)
                                aclData.UserFields.Flags = ACLFlagNonFlushable;
                            else if (BothEnable)
                                aclData.UserFields.Flags = ACLFlagFlushable;            //first send with flush

                            // A first fragment of a block over 1020 bytes is 4 + 1020 = 1024
                            // bytes, written as 0x400; shorter ones use the array length.
                            if (ACLDataLen > 1020)
                                aclData.UserFields.DataLength = (uint)0x400;
                            else
                                aclData.UserFields.DataLength = (uint)l.Length;
                        }
                        else
                        {
                            // Every later fragment in the block gets the continuation flag,
                            // whatever the flush settings are.
                            aclData.UserFields.Flags = ACLFlagContinue;
                            aclData.UserFields.DataLength = (uint)l.Length;
                        }

                        for (var m = 0; m < l.Length; m++)
                        {
                            aclData.UserFields.DataList[m] = (uint)l[m];
                        }

                        AclDataQueue.Enqueue(aclData);

                        // The file offset and the bytes left in the block both move by this
                        // fragment's payload size.
                        readLens += l2capSize;
                        cacheBytes -= l2capSize;

                        // The progress event receives the whole file size and this fragment's
                        // payload byte count.
                        if (TransmitFileTransferHandler != null)
                            TransmitFileTransferHandler(this, ConnectionHandler, fileTotalSize, readBytes);
                    }

                    // The remaining file bytes decide the next block's size.
                    fileSize -= ACLDataLen;
                }
            }
            finally
            {
                // Closing the reader also closes the FileStream it wraps.
                if (binReader != null) binReader.Close();
            }
        }

        /// <summary>
        /// Builds the file-name packet: a 2-byte little-endian length, two 0xda bytes, a 4-byte
        /// little-endian file size, the name at one byte per character, and a zero terminator. For
        /// a 5-character name the length is 2 + 4 + 5 + 1 = 12, so the packet is 14 bytes. Only the
        /// name without its directory is sent.
        /// </summary>
        private AclData FileNameACLDataPacket()
        {
            var fileInfo = new FileInfo(DataFileName);
            var fileSize = fileInfo.Length;

            var filename = fileInfo.Name;

            //file size must be < 4GB
            if (fileSize > 0xFFFFFFFF)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Common, "File is bigger than supported, the biggest file supported is 4G"));
                return null;
            }

            var l2capData1 = new List<byte>();
            var l2capData2 = new List<byte>();

            l2capData2.Add(0xda);
            l2capData2.Add(0xda);

            l2capData2.Add((byte)(fileSize & 0xff));
            l2capData2.Add((byte)((fileSize >> 8) & 0xff));
            l2capData2.Add((byte)((fileSize >> 16) & 0xff));
            l2capData2.Add((byte)((fileSize >> 24) & 0xff));

            var arrFilename = filename.ToCharArray();

            try
            {
                for (var i = 0; i < arrFilename.Length; i++)
                {
                    // Convert.ToByte throws OverflowException for characters above 255; the
                    // exception is logged and the method returns null.
                    l2capData2.Add(Convert.ToByte(arrFilename[i]));
                }
            }
            catch (Exception e)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Common, "File name contains illegal character. " + e));
                return null;
            }

            // A zero byte terminates the name.
            l2capData2.Add(0);

            // The length prefix counts only the bytes after itself.
            var l2capSize = l2capData2.Count;

            l2capData1.Add((byte)(l2capSize & 0xff));
            l2capData1.Add((byte)((l2capSize >> 8) & 0xff));

            l2capData1.AddRange(l2capData2);

            var l = l2capData1.ToArray();

            var aclData = new AclData();

            aclData.UserFields.Handle = (uint)ConnectionHandler;

            if (FlushEnable)
                aclData.UserFields.Flags = ACLFlagFlushable;
            else if (NonFlushEnable)
                aclData.UserFields.Flags = ACLFlagNonFlushable;
            else if (BothEnable)
                aclData.UserFields.Flags = ACLFlagFlushable;            //first send with flush
            
            aclData.UserFields.DataLength = (uint)l.Length;

            for (var m = 0; m < l.Length; m++)
            {
                aclData.UserFields.DataList[m] = (uint)l[m];
            }

            return aclData;
        }

        #endregion

        #region ACL related

        /// <summary>
        /// Builds the settings packet queued before the pattern stream. It holds a 2-byte length,
        /// two 0xcc bytes, four zero bytes, then L2CAPMaxLength and ChannelId as little-endian
        /// pairs. One byte each follows for cycle size, sequence numbering, pattern, sequential
        /// pattern and integrity check, then a 0x01 byte and two reserved zeros. The body is 18
        /// bytes, so the prefix is 0x12 0x00 and the packet is 20 bytes.
        /// </summary>
        private AclData FirstACLDataPacket()
        {
            byte b;
            var l2capData1 = new List<byte>();
            var l2capData2 = new List<byte>();

            l2capData2.Add(0xcc);
            l2capData2.Add(0xcc);

            l2capData2.Add(0);
            l2capData2.Add(0);
            l2capData2.Add(0);
            l2capData2.Add(0);

            l2capData2.Add((byte)(L2CAPMaxLength & 0xff));
            l2capData2.Add((byte)((L2CAPMaxLength >> 8) & 0xff));

            l2capData2.Add((byte)(ChannelId & 0xff));
            l2capData2.Add((byte)((ChannelId >> 8) & 0xff));

            b = (byte)(CycleL2CAPSizeEnable ? 1 : 0);
            l2capData2.Add(b);

            b = (byte)(L2CAPSequenceNumberingEnable ? 1 : 0);
            l2capData2.Add(b);

            l2capData2.Add((byte)(DataPattern & 0xff));

            if (SequentialDataPatternEnable)
                l2capData2.Add(0x01);
            else
                l2capData2.Add(0x00);

            b = (byte)(CheckReceiveDataIntegrityEnable ? 1 : 0);
            l2capData2.Add(b);

            // This byte is what separates the packets: 0x01 here, 0x00 in EndACLDataPacket and
            // 0x02 in EndRemoteACLDataPacket.
            l2capData2.Add(0x01);
            l2capData2.Add(0);           //reserved
            l2capData2.Add(0);           //reserved

            var l2capSize = l2capData2.Count;

            l2capData1.Add((byte)(l2capSize & 0xff));
            l2capData1.Add((byte)((l2capSize >> 8) & 0xff));

            l2capData1.AddRange(l2capData2);

            var l = l2capData1.ToArray();

            var aclData = new AclData();

            aclData.UserFields.Handle = (uint)ConnectionHandler;

            if (FlushEnable)
                aclData.UserFields.Flags = ACLFlagFlushable;
            else if (NonFlushEnable)
                aclData.UserFields.Flags = ACLFlagNonFlushable;
            else if (BothEnable)
                aclData.UserFields.Flags = ACLFlagFlushable;            //first send with flush

            aclData.UserFields.DataLength = (uint)l.Length;
            for (var i = 0; i < l.Length; i++)
            {
                aclData.UserFields.DataList[i] = (uint)l[i];
            }

            return aclData;
        }

        /// <summary>
        /// Same 20-byte layout as FirstACLDataPacket, except that the sequential-pattern byte is
        /// fixed at 0x01 and the byte after the integrity check is 0x00.
        /// </summary>
        private AclData EndACLDataPacket()
        {
            byte b;
            var l2capData1 = new List<byte>();
            var l2capData2 = new List<byte>();

            l2capData2.Add(0xcc);
            l2capData2.Add(0xcc);

            l2capData2.Add(0);
            l2capData2.Add(0);
            l2capData2.Add(0);
            l2capData2.Add(0);

            l2capData2.Add((byte)(L2CAPMaxLength & 0xff));
            l2capData2.Add((byte)((L2CAPMaxLength >> 8) & 0xff));

            l2capData2.Add((byte)(ChannelId & 0xff));
            l2capData2.Add((byte)((ChannelId >> 8) & 0xff));

            b = (byte)(CycleL2CAPSizeEnable ? 1 : 0);
            l2capData2.Add(b);

            b = (byte)(L2CAPSequenceNumberingEnable ? 1 : 0);
            l2capData2.Add(b);

            l2capData2.Add((byte)(DataPattern & 0xff));

            l2capData2.Add(0x01);

            b = (byte)(CheckReceiveDataIntegrityEnable ? 1 : 0);
            l2capData2.Add(b);

            l2capData2.Add(0x00);      //end flag enable
            l2capData2.Add(0);
            l2capData2.Add(0);

            var l2capSize = l2capData2.Count;

            l2capData1.Add((byte)(l2capSize & 0xff));
            l2capData1.Add((byte)((l2capSize >> 8) & 0xff));

            l2capData1.AddRange(l2capData2);

            var l = l2capData1.ToArray();

            var aclData = new AclData();

            aclData.UserFields.Handle = (uint)ConnectionHandler;

            if (FlushEnable)
                aclData.UserFields.Flags = ACLFlagFlushable;
            else if (NonFlushEnable)
                aclData.UserFields.Flags = ACLFlagNonFlushable;
            else if (BothEnable)
                aclData.UserFields.Flags = ACLFlagFlushable;            //first send with flush

            aclData.UserFields.DataLength = (uint)l.Length;

            for (var i = 0; i < l.Length; i++)
            {
                aclData.UserFields.DataList[i] = (uint)l[i];
            }

            return aclData;
        }

        /// <summary>
        /// Same layout again, filled from the Remote* properties, with 0x02 after the integrity
        /// byte; the handle and flags still come from the local ConnectionHandler, FlushEnable,
        /// NonFlushEnable and BothEnable.
        /// </summary>
        private AclData EndRemoteACLDataPacket()
        {
            byte b;
            var l2capData1 = new List<byte>();
            var l2capData2 = new List<byte>();

            l2capData2.Add(0xcc);
            l2capData2.Add(0xcc);

            l2capData2.Add(0);
            l2capData2.Add(0);
            l2capData2.Add(0);
            l2capData2.Add(0);

            l2capData2.Add((byte)(RemoteL2CAPMaxLength & 0xff));
            l2capData2.Add((byte)((RemoteL2CAPMaxLength >> 8) & 0xff));

            l2capData2.Add((byte)(RemoteChannelId & 0xff));
            l2capData2.Add((byte)((RemoteChannelId >> 8) & 0xff));

            b = (byte)(RemoteCycleL2CAPSizeEnable ? 1 : 0);
            l2capData2.Add(b);

            b = (byte)(RemoteL2CAPSequenceNumberingEnable ? 1 : 0);
            l2capData2.Add(b);

            l2capData2.Add((byte)(RemoteDataPattern & 0xff));

            l2capData2.Add(0x01);

            b = (byte)(RemoteCheckReceiveDataIntegrityEnable ? 1 : 0);
            l2capData2.Add(b);

            l2capData2.Add(0x02);
            l2capData2.Add(0);
            l2capData2.Add(0);

            var l2capSize = l2capData2.Count;

            l2capData1.Add((byte)(l2capSize & 0xff));
            l2capData1.Add((byte)((l2capSize >> 8) & 0xff));

            l2capData1.AddRange(l2capData2);

            var l = l2capData1.ToArray();

            var aclData = new AclData();

            aclData.UserFields.Handle = (uint)ConnectionHandler;

            if (FlushEnable)
                aclData.UserFields.Flags = ACLFlagFlushable;
            else if (NonFlushEnable)
                aclData.UserFields.Flags = ACLFlagNonFlushable;
            else if (BothEnable)
                aclData.UserFields.Flags = ACLFlagFlushable;            //first send with flush

            aclData.UserFields.DataLength = (uint)l.Length;

            for (var i = 0; i < l.Length; i++)
            {
                aclData.UserFields.DataList[i] = (uint)l[i];
            }

            return aclData;
        }

        /// <summary>
        /// Runs on the background thread and generates one L2CAP frame per pass until Start drops,
        /// the frame limit is reached or an abort is seen. On abort it clears and shuts down the
        /// queue and returns without an end packet. Otherwise, if SendLastPacket is set, it queues
        /// the end packet, reports the final counters, unregisters the completed-packets callback
        /// and sends the sleep byte.
        /// </summary>
        private void DataTransferThread()
        {
            if (!Start) return;

            var sequentialIndex = 0;

            // With ContinuousDataEnable, only Start or an abort ends the loop; otherwise
            // TransmitL2CAPPktCount, raised once per frame, must reach NumberOfL2CAPPackets.
            while (ContinuousDataEnable || (TransmitL2CAPPktCount < NumberOfL2CAPPackets))
            {
                AssembleACLPacketData(sequentialIndex);

                // Sequence numbers run from 0 to 255 and wrap back to 0.
                if (L2CAPSequenceNumberingEnable)
                {
                    if (sequentialIndex == 0xff)
                        sequentialIndex = 0;
                    else
                        sequentialIndex++;
                }

                if (!Start) break;
                if (AbortTxDataTransfer)
                {
                    AclDataQueue.Clear();
                    // The queue's abort flag is set before Shutdown is called.
                    AclDataQueue.abort = true;
                    AclDataQueue.Shutdown();
                    AbortTxDataTransfer = false;
                    return;
                }
            }

            Start = false;

            #region Send last packet

            if (!Start && SendLastPacket)
            {
                // In continuous mode, frames still queued are dropped before the end packet is
                // added.
                if (ContinuousDataEnable) AclDataQueue.Clear();

                var endPdu = EndACLDataPacket();

                AclDataQueue.Enqueue(endPdu);

                AclDataQueue.Shutdown();

                // The sender is null when the last enqueue failed.
                if (TransmitDataTransferHandler != null)
                    TransmitDataTransferHandler(AbortTxDataTransfer ? null : this, ConnectionHandler, TransmitL2CAPByteCount, TransmitL2CAPPktCount, TransmitHCIByteCount, AclDataQueue.CurrentAvailable, AclDataQueue.MaximumBufferAvailable);

                //remove packet notification
                specificPacketNotifier.SetPacketNotification(typeof (NumberOfCompletedPacketsEvent), AclDataQueue.UpdateACLInfo, false);

                btApi.SendSleepByteAfterDataTransfer();
            }

            #endregion
        }

        /// <summary>
        /// Generates one L2CAP frame split into ACL fragments of MaxACLLength bytes. The first
        /// fragment starts with L2CAPMaxLength and ChannelId as little-endian pairs and, if
        /// enabled, the sequence byte, then pattern bytes; later fragments hold only pattern bytes.
        /// Each fragment is queued, then followed by PacketDelay and a progress event.
        /// </summary>
        private void AssembleACLPacketData(int sequentialIndex)
        {
            var l2capData = new List<byte>();

            var ACLDataLen = MaxACLLength;

            var ACLPackets = -999;

            // Fragment count is one for the first fragment plus ceil((L2CAPMaxLength + 4 -
            // MaxACLLength) / MaxACLLength). With 65535 and 1028 this is ceil(64511 / 1028) = 63,
            // so 64 fragments, the last holding 775 bytes.
            if ((L2CAPMaxLength - 1 - ACLDataLen + 5) > 0)
            {
                ACLPackets = DivideRoundingUp(L2CAPMaxLength - 1 - ACLDataLen + 5, ACLDataLen);
                ACLPackets++;
            }
            else
            {
                ACLPackets = 1;
            }

            byte b = 0x00;

            // Counts the sequence byte and pattern bytes, not the four header bytes, and limits
            // them to L2CAPMaxLength per frame.
            var l2capDataCount = 0;

            for (var i = 0; i < ACLPackets; i++)
            {
                #region Abort data transfer

                // Abort is checked before each fragment; the queue is emptied and the frame is
                // left unfinished.
                if (AbortTxDataTransfer)
                {
                    AclDataQueue.Clear();
                    return;
                }

                #endregion

                int flags;
                if (i == 0)
                {
                    #region First ACS packet

                    // Start is checked again for each fragment, so StopDataTransfer takes effect
                    // in the middle of a frame.
                    if (!Start) return;
                    // Counts frames, not fragments.
                    TransmitL2CAPPktCount += 1;             //packet count

                    #region Assemble packet

                    flags = (FlushEnable) ? ACLFlagFlushable : (NonFlushEnable) ? ACLFlagNonFlushable : (BothEnable) ? ACLFlagFlushable : 0;

                    l2capData.Clear();

                    l2capData.Add((byte)(L2CAPMaxLength & 0xff));
                    l2capData.Add((byte)((L2CAPMaxLength >> 8) & 0xff));

                    l2capData.Add((byte)(ChannelId & 0xff));
                    l2capData.Add((byte)((ChannelId >> 8) & 0xff));

                    if (L2CAPSequenceNumberingEnable)
                    {
                        l2capData.Add((byte)(sequentialIndex & 0xff));
                        l2capDataCount++;
                    }

                    TransmitL2CAPByteCount += l2capData.Count;
                    // The HCI count adds 2 per fragment on top of the bytes placed in it.
                    TransmitHCIByteCount += l2capData.Count + 2;

                    // The first fragment is topped up to MaxACLLength with pattern bytes.
                    var l = ACLDataLen - l2capData.Count;

                    for (var j = 0; j < l; j++)
                    {
                        // A fixed pattern repeats DataPattern. A sequential pattern counts up from
                        // 0 for each frame, continuing across fragments, and the byte increment
                        // wraps from 255 to 0 in the default unchecked context.
                        if (!SequentialDataPatternEnable)
                            b = (byte)DataPattern;

                        l2capData.Add(b);
                        if (SequentialDataPatternEnable)
                            b++;

                        l2capDataCount++;

                        TransmitL2CAPByteCount += 1;
                        TransmitHCIByteCount += 1;

                        // Filling stops once the frame's counted bytes reach L2CAPMaxLength, which
                        // makes the last fragment shorter.
                        if (l2capDataCount >= L2CAPMaxLength) break;

                        if (b > 0xff)
                            b = 0;
                    }

                    #endregion

                    #endregion
                }
                else
                {
                    #region Continued ACL packet

                    if (!Start) return;

                    // Continuation fragments carry no header; only the 2 extra HCI bytes are
                    // counted for them.
                    TransmitHCIByteCount += 2;

                    flags = ACLFlagContinue;

                    l2capData.Clear();

                    for (var j = 0; j < ACLDataLen; j++)
                    {
                        if (!SequentialDataPatternEnable)
                            b = (byte)DataPattern;

                        l2capData.Add(b);
                        if (SequentialDataPatternEnable)
                            b++;

                        l2capDataCount++;

                        TransmitL2CAPByteCount += 1;
                        TransmitHCIByteCount += 1;

                        if (l2capDataCount >= L2CAPMaxLength) break;

                        if (b > 0xff)
                            b = 0;
                    }

                    #endregion
                }

                #region Assemble ACL Data Packet

                var l3 = l2capData.ToArray();

                var aclData = new AclData();

                aclData.UserFields.Handle = (uint)ConnectionHandler;

                aclData.UserFields.Flags = (uint)flags;

                aclData.UserFields.DataLength = (uint)l3.Length;
                for (var j = 0; j < l3.Length; j++)
                {
                    aclData.UserFields.DataList[j] = (uint)l3[j];
                }

                #endregion

                // A false return from Enqueue is treated as an abort, which stops this frame at
                // the next fragment and then the thread.
                AbortTxDataTransfer = !AclDataQueue.Enqueue(aclData);

                Thread.Sleep(PacketDelay);

                if (TransmitDataTransferHandler != null)
                    TransmitDataTransferHandler(AbortTxDataTransfer ? null : this, ConnectionHandler, TransmitL2CAPByteCount, TransmitL2CAPPktCount, TransmitHCIByteCount, AclDataQueue.CurrentAvailable, AclDataQueue.MaximumBufferAvailable);
            }
        }

        /// <summary>
        /// Integer division rounded up: DivideRoundingUp(7, 3) gives quotient 2 and remainder 1, so
        /// the result is 3.
        /// </summary>
        private static int DivideRoundingUp(int x, int y)
        {
            int remainder;
            var quotient = Math.DivRem(x, y, out remainder);
            return remainder != 0 ? quotient + 1 : quotient;
        }

        #endregion
    }
}
