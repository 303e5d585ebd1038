/*
 * Generates ISO test traffic on one connection handle. StartIsoDataTransferHandler waits
 * StartDelay seconds, routes NumberOfCompletedPacketsEvent to the queue, resets and starts
 * IsoDataQueue, then runs DataTransferThread on a background thread. That thread keeps building
 * SDUs of SduMaxLength pattern bytes, split into fragments of at most MaxISOLengthSupportedByDUT
 * bytes. It enqueues each fragment and reports running counts through
 * TransmitIsoDataTransferHandler. The Start, SendLastPacket and AbortTxDataTransfer flags are
 * shared between the caller and the sender thread, and they are polled between fragments to stop
 * or abort.
 */
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;
using System;
using System.Threading;
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.BT
{
    public class IsoDataSender
    {
        private readonly SpecificPacketNotifier specificPacketNotifier;
        private readonly BTAPI btApi;
        private readonly Logger logger;

        /// <summary>
        /// When true, DataTransferThread sends SDUs until stopped or aborted; when false, it stops
        /// once TransmitSduPktCount reaches NumberOfSduPackets.
        /// </summary>
        public bool ContinuousDataEnable = true;
        /// <summary>
        /// Payload bytes per fragment. AssembleISOPacketData divides SduMaxLength by it, so a value
        /// of zero makes Math.DivRem throw DivideByZeroException.
        /// </summary>
        public int MaxISOLengthSupportedByDUT = 0x100;
        /// <summary>
        /// Seconds; StartIsoDataTransferHandler multiplies it by 1000 for Thread.Sleep before it
        /// sets Start.
        /// </summary>
        public int StartDelay;
        public bool CycleSduSizeEnable;

        public bool TimestampEnabled = true;
        public bool SduSequenceNumberingEnable = true;
        public int DataPattern = 0x55;
        public bool SequentialDataPatternEnable = true;
        public bool CheckReceiveDataIntegrityEnable = true;
        /// <summary>
        /// Bytes per SDU; with the defaults (65535 and 256) each SDU becomes 256 fragments, the
        /// last one carrying 255 bytes.
        /// </summary>
        public int SduMaxLength = 0xFFFF;
        /// <summary>
        /// Milliseconds slept after each fragment is enqueued, not after each SDU.
        /// </summary>
        public int PacketDelay;

        /// <summary>
        /// Set when IsoDataQueue.Enqueue refuses a fragment, or set by the caller. It is checked
        /// before each fragment and after each SDU, and DataTransferThread clears it once the queue
        /// is shut down.
        /// </summary>
        public bool AbortTxDataTransfer { get; set; }
        /// <summary>
        /// Cleared by StopIsoDataTransfer to end sending at the next fragment or SDU boundary. If
        /// it is false when the thread begins, the thread does nothing.
        /// </summary>
        public bool Start { get; set; }
        public bool SendLastPacket { get; set; }
        public int RemoteSduMaxLength { get; set; }
        public int RemoteDataPattern { get; set; }
        public bool RemoteCycleSduSizeEnable { get; set; }
        public bool RemoteSduSequenceNumberingEnable { get; set; }
        public bool RemoteCheckReceiveDataIntegrityEnable { get; set; }
        public string DataFileName { get; set; }
        public int ConnectionHandler { get; private set; }
        /// <summary>
        /// These counters are never reset here, so in non-continuous mode a second run compares
        /// NumberOfSduPackets against the total carried over from earlier runs.
        /// </summary>
        public double TransmitSduByteCount { get; set; }
        public double TransmitSduPktCount { get; set; }
        public double TransmitHCIByteCount { get; set; }
        public int NumberOfSduPackets { get; set; }

        private int eventTimeout = 2000;
        public int EventTimeout
        {
            get { return eventTimeout; }
            set { eventTimeout = value; }
        }

        public ISODataQueue IsoDataQueue { get; private set; }

        /// <summary>
        /// Invoked after every enqueued fragment and once more at a SendLastPacket stop; the sender
        /// argument is null while AbortTxDataTransfer is true.
        /// </summary>
        private DataTransferTransmitHandler transmitIsoDataTransferHandler;  //handler
        public event DataTransferTransmitHandler TransmitIsoDataTransferHandler
        {
            add { transmitIsoDataTransferHandler += value; }
            remove { transmitIsoDataTransferHandler -= value; }
        }

        public IsoDataSender(SpecificPacketNotifier specificPacketNotifier, BTAPI btApi, int connectionHandler, Logger logger, ISODataQueue isoDataQueue)
        {
            this.specificPacketNotifier = specificPacketNotifier;
            this.btApi = btApi;
            this.ConnectionHandler = connectionHandler;
            this.logger = logger;
            this.IsoDataQueue = isoDataQueue;
        }

        public void StartFileTransferHandler()
        {
            
        }

        /// <summary>
        /// Exceptions from shutting the queue or sending the sleep byte are logged as warnings and
        /// not rethrown.
        /// </summary>
        public void StopRemoteIsoDataTransferHandler()
        {
            try
            {
                IsoDataQueue.Shutdown();
                btApi.SendSleepByteAfterDataTransfer();
            }
            catch (Exception e)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Warning, "Stop Remote Data Transfer Handler: " + e.ToString()));
            }
        }

        /// <summary>
        /// Only raises flags; the sender thread notices them at its next check and runs the
        /// wind-down because SendLastPacket is set.
        /// </summary>
        public void StopIsoDataTransfer()
        {
            Start = false;
            SendLastPacket = true;
        }

        /// <summary>
        /// Blocks the caller for StartDelay seconds before any state changes. The completed-packets
        /// hook is registered before the queue starts, and DataTransferThread removes it again only
        /// on the SendLastPacket path.
        /// </summary>
        public void StartIsoDataTransferHandler()
        {
            Thread.Sleep(StartDelay*1000);
            Start = true;
            specificPacketNotifier.SetPacketNotification(typeof(NumberOfCompletedPacketsEvent), IsoDataQueue.UpdateISOInfo, true);
            IsoDataQueue.Clear();
            IsoDataQueue.Startup();
            Thread t = new Thread(DataTransferThread);
            t.Name = "IsoDataSender-DataTransfer";
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// Builds one COMPLETE_SDU packet: a 2-byte little-endian header length followed by an
        /// 18-byte header, 20 bytes in all, so the length bytes are 0x12, 0x00.
        /// </summary>
        private IsoData FirstISODataPacket()
        {
            byte value = 0;
            List<byte> data = new List<byte>();

            List<byte> ISOHEADER = new List<byte>();
            ISOHEADER.Add(0xcc);
            ISOHEADER.Add(0xcc);
            ISOHEADER.Add(0x00);            // EstimatedSduLbufferrate 
            ISOHEADER.Add(0x00);
            ISOHEADER.Add(0x00);
            ISOHEADER.Add(0x00);
            // SduMaxLength is stored low byte first; 0x0100 gives 0x00 then 0x01, and bits above
            // 16 are dropped.
            ISOHEADER.Add((byte)(SduMaxLength & 0xFF));             // SduMaxLength(2) + SduMinLength(2)
            ISOHEADER.Add((byte)((SduMaxLength>>8) & 0xFF));
            ISOHEADER.Add(0x00);
            ISOHEADER.Add(0x00);
            ISOHEADER.Add(0x00);
            value = (byte)(SduSequenceNumberingEnable ? 1 : 0);            // Sequence Enable
            ISOHEADER.Add(value);
            ISOHEADER.Add((byte)(DataPattern & 0xFF));            // patterns 1 byte
            value = (byte)(SequentialDataPatternEnable ? 1 : 0);
            ISOHEADER.Add(value);                        // Sequential Pattern   1byte
            value = (byte)(CheckReceiveDataIntegrityEnable ? 1 : 0);
            ISOHEADER.Add(value);                        // Check Receive Data Integrity Enable 1 byte
            ISOHEADER.Add(0x01);                        // INIT bit1: Flow Control 

            ISOHEADER.Add(0b00000000);              // INIT bit2: ISO gap_time2[7:0]2 bytes
            ISOHEADER.Add(0b00000000);

            int ISOHEADER_LENGTH = ISOHEADER.Count;
            data.Add((byte)(ISOHEADER_LENGTH & 0xFF));
            data.Add((byte)((ISOHEADER_LENGTH>>8) & 0xFF));
            data.AddRange(ISOHEADER);                     // ISO header encapsulating DATA_PAYLOAD_LENGTH, GapTime & RFU

            byte[] ISOData = data.ToArray();

            IsoData newdata = new IsoData();                  // Stream -->IsoData

            newdata.UserFields.ConnectionHandle = (uint)ConnectionHandler;
            newdata.UserFields.SetPbFlagAsPbFlagEnum(IsoData.UserFieldsWrapper.PbFlagEnum.COMPLETE_SDU);
            newdata.UserFields.TimeStamp = 0;
            newdata.UserFields.PacketSequenceNumber = 0;
            newdata.UserFields.IsoSduLength = (uint)(ISOData.Length);
            newdata.UserFields.SetPacketStatusFlagAsPacketStatusFlagEnum(IsoData.UserFieldsWrapper.PacketStatusFlagEnum.VALID_DATA);
            // Copies the bytes into IsoSduList one by one; the list must already hold at least 20
            // entries.
            for (int i = 0; i < ISOData.Length; i++)
            {
                newdata.UserFields.IsoSduList[i] = ISOData[i];
            }

            return newdata;
        }

        /// <summary>
        /// Same 18-byte layout as FirstISODataPacket, except that the sequential-pattern byte is
        /// fixed at 1 and the flow-control byte is 0.
        /// </summary>
        private IsoData EndISODataPacket()
        {
            byte value = 0;
            List<byte> data = new List<byte>();

            List<byte> ISOHEADER = new List<byte>();
            ISOHEADER.Add(0xcc);
            ISOHEADER.Add(0xcc);
            ISOHEADER.Add(0x00);            // EstimatedSduLbufferrate 
            ISOHEADER.Add(0x00);
            ISOHEADER.Add(0x00);
            ISOHEADER.Add(0x00);
            ISOHEADER.Add((byte)(SduMaxLength & 0xFF));             // SduMaxLength(2) + SduMinLength(2)
            ISOHEADER.Add((byte)((SduMaxLength >> 8) & 0xFF));
            ISOHEADER.Add(0x00);
            ISOHEADER.Add(0x00);
            ISOHEADER.Add(0x00);
            value = (byte)(SduSequenceNumberingEnable ? 01 : 00);            // Sequence Enable
            ISOHEADER.Add(value);
            ISOHEADER.Add((byte)(DataPattern & 0xFF));            // patterns 1 byte
            ISOHEADER.Add(0x01);                        // Sequential Pattern   1byte
            value = (byte)(CheckReceiveDataIntegrityEnable ? 01 : 00);
            ISOHEADER.Add(value);                        // Check Receive Data Integrity Enable 1 byte
            ISOHEADER.Add(0x00);                        // INIT bit1: Flow Control 

            ISOHEADER.Add(0b00000000);              // INIT bit2: ISO gap_time2[7:0]2 bytes
            ISOHEADER.Add(0b00000000);

            int ISOHEADER_LENGTH = ISOHEADER.Count;
            data.Add((byte)(ISOHEADER_LENGTH & 0xFF));
            data.Add((byte)((ISOHEADER_LENGTH >> 8) & 0xFF));
            data.AddRange(ISOHEADER);                     // ISO header encapsulating DATA_PAYLOAD_LENGTH, GapTime & RFU

            byte[] ISOData = data.ToArray();

            IsoData newdata = new IsoData();                  // Stream -->IsoData

            newdata.UserFields.ConnectionHandle = (uint)ConnectionHandler;
            newdata.UserFields.SetPbFlagAsPbFlagEnum(IsoData.UserFieldsWrapper.PbFlagEnum.COMPLETE_SDU);
            newdata.UserFields.TimeStamp = 0;
            newdata.UserFields.PacketSequenceNumber = 0;
            newdata.UserFields.IsoSduLength = (uint)(ISOData.Length);
            newdata.UserFields.SetPacketStatusFlagAsPacketStatusFlagEnum(IsoData.UserFieldsWrapper.PacketStatusFlagEnum.VALID_DATA);
            for (int i = 0; i < ISOData.Length; i++)
            {
                newdata.UserFields.IsoSduList[i] = ISOData[i];
            }

            return newdata;
        }

        /// <summary>
        /// Uses the Remote* settings rather than the local ones. There are four zero bytes after
        /// the length, so the header is 19 bytes, and the flow-control byte is 2.
        /// </summary>
        private IsoData EndRemoteISODataPacket()
        {
            byte value = 0;
            List<byte> data = new List<byte>();

            List<byte> ISOHEADER = new List<byte>();
            ISOHEADER.Add(0xcc);
            ISOHEADER.Add(0xcc);
            ISOHEADER.Add(0x00);            // EstimatedSduLbufferrate 
            ISOHEADER.Add(0x00);
            ISOHEADER.Add(0x00);
            ISOHEADER.Add(0x00);
            ISOHEADER.Add((byte)(RemoteSduMaxLength & 0xFF));             // SduMaxLength(2) + SduMinLength(2)
            ISOHEADER.Add((byte)((RemoteSduMaxLength >> 8) & 0xFF));
            ISOHEADER.Add(0x00);
            ISOHEADER.Add(0x00);
            ISOHEADER.Add(0x00);
            ISOHEADER.Add(0x00);
            value = (byte)(RemoteSduSequenceNumberingEnable ? 01 : 00);            // Sequence Enable
            ISOHEADER.Add(value);
            ISOHEADER.Add((byte)(RemoteDataPattern & 0xFF));            // patterns 1 byte
            ISOHEADER.Add(0x01);                        // Sequential Pattern   1byte
            value = (byte)(RemoteCheckReceiveDataIntegrityEnable ? 01 : 00);
            ISOHEADER.Add(value);                        // Check Receive Data Integrity Enable 1 byte
            ISOHEADER.Add(0x02);                        // INIT bit1: Flow Control 

            ISOHEADER.Add(0b00000000);              // INIT bit2: ISO gap_time2[7:0]2 bytes
            ISOHEADER.Add(0b00000000);

            int ISOHEADER_LENGTH = ISOHEADER.Count;
            data.Add((byte)(ISOHEADER_LENGTH & 0xFF));
            data.Add((byte)((ISOHEADER_LENGTH >> 8) & 0xFF));
            data.AddRange(ISOHEADER);                     // ISO header encapsulating DATA_PAYLOAD_LENGTH, GapTime & RFU

            byte[] ISOData = data.ToArray();

            IsoData newdata = new IsoData();                  // Stream -->IsoData

            newdata.UserFields.ConnectionHandle = (uint)ConnectionHandler;
            newdata.UserFields.SetPbFlagAsPbFlagEnum(IsoData.UserFieldsWrapper.PbFlagEnum.COMPLETE_SDU);
            newdata.UserFields.TimeStamp = 0;
            newdata.UserFields.PacketSequenceNumber = 0;
            newdata.UserFields.IsoSduLength = (uint)(ISOData.Length);
            newdata.UserFields.SetPacketStatusFlagAsPacketStatusFlagEnum(IsoData.UserFieldsWrapper.PacketStatusFlagEnum.VALID_DATA);
            for (int i = 0; i < ISOData.Length; i++)
            {
                newdata.UserFields.IsoSduList[i] = ISOData[i];
            }

            return newdata;
        }

        /// <summary>
        /// Runs on the background thread. Each pass sends one whole SDU through
        /// AssembleISOPacketData unless Start or AbortTxDataTransfer interrupts it.
        /// </summary>
        private void DataTransferThread()
        {
            if (Start)
            {
                int sequentialIndex = 0;
                while (ContinuousDataEnable || TransmitSduPktCount < NumberOfSduPackets)
                {
                    AssembleISOPacketData(sequentialIndex);

                    // With numbering on, the index runs 0, 1, …, 255 and then back to 0. With
                    // numbering off it stays 0.
                    if (SduSequenceNumberingEnable)
                    {
                        if (sequentialIndex == 255)
                        {
                            sequentialIndex = 0;
                        }
                        else
                        {
                            sequentialIndex++;
                        }
                    }
                    if (!Start)
                    {
                        break;
                    }

                    // An enqueue failure inside AssembleISOPacketData lands here. The queue is
                    // emptied, marked aborted and shut down, and the thread returns without the
                    // SendLastPacket wind-down.
                    if (AbortTxDataTransfer)
                    {
                        IsoDataQueue.Clear();
                        IsoDataQueue.abort = true;
                        IsoDataQueue.Shutdown();

                        AbortTxDataTransfer = false;
                        return;
                    }
                }
                // Reached when Start is cleared, or when a non-continuous run reaches
                // NumberOfSduPackets. The wind-down below runs only if SendLastPacket was set, for
                // example by StopIsoDataTransfer.
                Start = false;
                if (!Start && SendLastPacket)
                {
                    // In continuous mode, fragments still queued are dropped. A counted run keeps
                    // them so they can drain before Shutdown.
                    if(ContinuousDataEnable)
                        IsoDataQueue.Clear();

                    IsoDataQueue.Shutdown();

                    if (transmitIsoDataTransferHandler != null)
                    {
                        transmitIsoDataTransferHandler(this.AbortTxDataTransfer ? null : this, ConnectionHandler,
                            TransmitSduByteCount, TransmitSduPktCount, TransmitHCIByteCount, IsoDataQueue.CurrentAvailable, IsoDataQueue.MaximumBufferAvailable);
                    }
                    // Undoes the registration made in StartIsoDataTransferHandler.
                    specificPacketNotifier.SetPacketNotification(typeof(NumberOfCompletedPacketsEvent), IsoDataQueue.UpdateISOInfo, false);

                    btApi.SendSleepByteAfterDataTransfer();
                }

            }



        }

        /// <summary>
        /// Splits one SDU of SduMaxLength bytes into ceil(SduMaxLength /
        /// MaxISOLengthSupportedByDUT) fragments. For example, 300 bytes at 256 per fragment gives
        /// two fragments of 256 and 44 bytes. Every fragment carries the same sequentialIndex.
        /// </summary>
        private void AssembleISOPacketData(int sequentialIndex)
        {
            List<byte> data = new List<byte>();
            int MaxData = MaxISOLengthSupportedByDUT;

            int l_nNumberOfPackets = -999;          //Using -999 to indicate unset value
            // A non-positive SduMaxLength skips the division, and the check below forces a single
            // fragment.
            if (SduMaxLength > 0)
            {
                l_nNumberOfPackets = DivideRoundingUp(SduMaxLength, MaxData);
            }

            if (l_nNumberOfPackets < 1)
            {
                l_nNumberOfPackets = 1;
            }

            // Local to each call, so every SDU's sequential pattern restarts at 0.
            byte nextBtyeToSend = 0;        // New pattern can start with lower number
            int sentBytes = 0;

            for (int i = 0; i < l_nNumberOfPackets; ++i)
            {
                // An earlier failed Enqueue in this SDU set the flag, so the remaining fragments
                // are dropped.
                if (AbortTxDataTransfer)
                {
                    IsoDataQueue.Clear();
                    return;
                }
                SELSATRO.CYNENIA.BT.Packets.IsoData.UserFieldsWrapper.PbFlagEnum flag = SELSATRO.CYNENIA.BT.Packets.IsoData.UserFieldsWrapper.PbFlagEnum.FIRST_FRAGMENT;
                if (i == 0)
                {
                    // A stop before or between fragments ends the SDU here. Fragments already
                    // enqueued stay, with no LAST_FRAGMENT sent.
                    if (!Start)
                    {
                        break;
                    }
                    // Counted once per SDU, on its first fragment, which is what the
                    // non-continuous loop condition compares against.
                    TransmitSduPktCount++;

                    flag = SELSATRO.CYNENIA.BT.Packets.IsoData.UserFieldsWrapper.PbFlagEnum.FIRST_FRAGMENT;
                    data.Clear();

                    // data was just cleared, so this adds 0 to the SDU count and 2 to the HCI
                    // count as per-fragment overhead.
                    TransmitSduByteCount += data.Count;
                    TransmitHCIByteCount += data.Count + 2;
                    // Fills the fragment up to MaxData bytes and stops early once SduMaxLength
                    // bytes have been produced for this SDU.
                    for (int j = MaxData - data.Count; j > 0; --j)
                    {
                        // Without sequential mode, every byte is the low byte of DataPattern (0x55
                        // by default). With it, bytes count 0, 1, 2, … and wrap from 255 to 0
                        // through byte overflow.
                        if (!SequentialDataPatternEnable)
                        {
                            nextBtyeToSend = (byte)DataPattern;
                        }
                        data.Add(nextBtyeToSend);
                        if (SequentialDataPatternEnable)
                        {
                            nextBtyeToSend++;
                        }
                        sentBytes++;
                        TransmitSduByteCount += 1.0;
                        TransmitHCIByteCount += 1.0;

                        if (sentBytes >= SduMaxLength)
                        {
                            //Only send asked data for the first round
                            break;
                        }
                        if (nextBtyeToSend > 255)
                            nextBtyeToSend = 0;
                    }
                }
                else
                {

                    if (!Start)
                    {
                        break;
                    }
                    // Continuation fragments add the same 2 overhead bytes to the HCI count, but
                    // they do not add to the SDU packet count.
                    TransmitHCIByteCount += 2;
                    flag = SELSATRO.CYNENIA.BT.Packets.IsoData.UserFieldsWrapper.PbFlagEnum.CONTINUATION_FRAGMENT;
                    data.Clear();
                    // sentBytes carries over from earlier fragments, so the final fragment ends at
                    // exactly SduMaxLength total bytes.
                    for (int j = MaxData; j > 0; --j)
                    {
                        
                        if (!SequentialDataPatternEnable)
                        {
                            nextBtyeToSend = (byte)DataPattern;
                        }
                        data.Add(nextBtyeToSend);
                        if (SequentialDataPatternEnable)
                        {
                            nextBtyeToSend++;
                        }

                        sentBytes++;
                        TransmitSduByteCount += 1.0;
                        TransmitHCIByteCount += 1.0;

                        if (sentBytes >= SduMaxLength)
                        {
                            //Only send asked data for the first round
                            break;
                        }
                        if (nextBtyeToSend > 255)
                            nextBtyeToSend = 0;
                    }
                }


                byte[] BInetByteData = data.ToArray();



                SELSATRO.CYNENIA.BT.Packets.IsoData newdata = new SELSATRO.CYNENIA.BT.Packets.IsoData();


                newdata.UserFields.ConnectionHandle = (uint)ConnectionHandler;
                // The last fragment overrides FIRST or CONTINUATION. With a single fragment,
                // COMPLETE_SDU overrides LAST_FRAGMENT in turn.
                if(i==l_nNumberOfPackets-1)
                    flag = SELSATRO.CYNENIA.BT.Packets.IsoData.UserFieldsWrapper.PbFlagEnum.LAST_FRAGMENT;

                if (l_nNumberOfPackets == 1)
                    flag = SELSATRO.CYNENIA.BT.Packets.IsoData.UserFieldsWrapper.PbFlagEnum.COMPLETE_SDU;

                newdata.UserFields.SetPbFlagAsPbFlagEnum(flag);

                // TsFlag follows TimestampEnabled, but the timestamp value is 0 either way.
                newdata.UserFields.TsFlag = (uint)(TimestampEnabled ? 1 : 0);
                newdata.UserFields.TimeStamp = (uint)(TimestampEnabled ? 0 : 0);
                newdata.UserFields.PacketSequenceNumber = (uint)(SduSequenceNumberingEnable ? sequentialIndex : 0);
                newdata.UserFields.IsoSduLength = (uint)(BInetByteData.Length);
                newdata.UserFields.SetPacketStatusFlagAsPacketStatusFlagEnum(SELSATRO.CYNENIA.BT.Packets.IsoData.UserFieldsWrapper.PacketStatusFlagEnum.VALID_DATA);
                for (int k = 0; k < BInetByteData.Length; k++)
                {
                    newdata.UserFields.IsoSduList[k] = BInetByteData[k];
                }
                
                // A refused enqueue sets the abort flag. The check at the top of the next fragment
                // then clears the queue, and DataTransferThread finishes the abort.
                AbortTxDataTransfer = !IsoDataQueue.Enqueue(newdata);
                Thread.Sleep(PacketDelay);

                // Reports cumulative counts plus the queue's current and maximum buffer
                // availability after each fragment.
                if (transmitIsoDataTransferHandler != null)
                {
                    transmitIsoDataTransferHandler(this.AbortTxDataTransfer ? null : this, ConnectionHandler,
                        TransmitSduByteCount, TransmitSduPktCount, TransmitHCIByteCount, IsoDataQueue.CurrentAvailable, IsoDataQueue.MaximumBufferAvailable);
                }
            }
        }
        /// <summary>
        /// Integer ceiling division: 65535 / 256 gives quotient 255 with remainder 255, so 256 is
        /// returned. An exact 512 / 256 returns 2.
        /// </summary>
        private static int DivideRoundingUp(int x, int y)
        {
            int remainder;
            int quotient = Math.DivRem(x, y, out remainder);
            if (remainder != 0)
                return quotient + 1;
            else
                return quotient;
        }
    }

}
