using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;
using System.Threading;
using System.Runtime.InteropServices;
using System.IO;

namespace SELSATRO.CYNENIA.BT
{
    /// <summary>
    /// Records received SCO packets to a temporary file through a background writer thread, builds
    /// a WAV file on disconnect, and can send a generated sine tone back one packet per received
    /// packet.
    /// </summary>
    public class SCODataQueue : SELSATRO.Framework.IObserver<PacketBase>
    {
        enum SCODataState
        {
            IDLE, RECEIVING_DATA
        }

        private const double AMPLITUDE_RESOLUTION = 327.0;

        private Queue<SynchronousData> scoDataQueue = new Queue<SynchronousData>();
        private SpecificPacketNotifier specificPacketNotifier;
        private BTAPI btAPI;

        public bool abort = false;
        Logger logger;
        private int currentAvailable;
        public int CurrentAvailable
        {
            get { return currentAvailable; }
        }

        private bool enableTx = false;
        public bool EnableTx
        {
            set { enableTx = value; }
        }

        private List<uint> connectionHandles = new List<uint>();
        private ManualResetEvent parentShutdownEvent;

        private int currentSCOConnectionHandler;
        public int CurrentSCOConnectionHandler
        {
            get { return currentSCOConnectionHandler; }
            set { currentSCOConnectionHandler = value; }
        }


        //write
        private Thread sendScoThread;
        private bool sendSco = false;
        private bool startTx = false;
        private string wavFileLocation = "";
        private List<SynchronousData> scoTxPacketList;
        private int scoTxPacketIndex = 0;
        private uint scoDataLength;

        private uint frequency = 1000;
        private uint amplitude = 100;
        private uint sampleSize = 16;
        private uint sampleRate = 8000;
        private uint durationSec = 30;

        //read
        private volatile bool scoStarted = false;
        private string tempFileLocation;
        private Thread saveReceivedScoToFileThread;
        private FileStream scoReceivedFileStream;
        private Queue<SynchronousData> scoReceivedQueue;

        private ManualResetEvent saveScoToFileEvent = new ManualResetEvent(false);
        private BinaryWriter bw;
        private string remoteBDAddr = "";
        public string RemoteBDAddress
        {
            set { remoteBDAddr = value; }
        }

        private SCODataState scoState;

        // Constructors
        
        /***************************************************
         * Constructors for reading SCO data over HCI
         * 
         * *************************************************/
        public SCODataQueue(int connectionHandle, SpecificPacketNotifier specificPacketNotifier, BTAPI btAPI, Logger logger, ManualResetEvent parentShutdownEvent = null)
        {
            currentSCOConnectionHandler = connectionHandle;
            this.btAPI = btAPI;
            this.parentShutdownEvent = parentShutdownEvent;
            this.logger = logger;
            this.specificPacketNotifier = specificPacketNotifier;

            // The instance registers as an SCO data observer as soon as it is constructed, so
            // packets may reach NotifyObserver before EnableRx is called.
            btAPI.RegisterReceiveSCODataPacketObserver(this);

            // If the Logs folder is missing, the temporary file goes under C:\Temp instead, which
            // is created on demand.
            if (!Directory.Exists("C:\\Talvavan\\SELSATRO\\Logs"))
            {
                // To sometimes fix the Directory not found bug
                if (!Directory.Exists("C:\\Temp"))
                {
                    Directory.CreateDirectory("C:\\Temp");
                    Thread.Sleep(2000);
                }

                tempFileLocation = "C:\\Temp\\SCOoverHCI_" + logger.DutName + DateTime.Now.ToString("ddMMyyHHmmssfff") + ".bin";
            }
            else
            {
                tempFileLocation = "C:\\Talvavan\\SELSATRO\\Logs\\SCOoverHCI_" + logger.DutName + DateTime.Now.ToString("ddMMyyHHmmssfff") + ".bin"; //Temporary location until WAV file is assembled
            }

            scoReceivedQueue = new Queue<SynchronousData>();

            saveReceivedScoToFileThread = new Thread(FileWriteThread);
            saveReceivedScoToFileThread.Name = "SCODataQueue-SaveReceivedSco";
            saveReceivedScoToFileThread.IsBackground = true;
            saveReceivedScoToFileThread.Start();
            
            scoState = SCODataState.IDLE;
        }

        /***************************************************
         * Constructors for transmitting SCO data over HCI
         * 
         * *************************************************/
        public SCODataQueue(int connectionHandle, SpecificPacketNotifier specificPacketNotifier, BTAPI btAPI,
            Logger logger, string wavFileLocation, ManualResetEvent parentShutdownEvent = null)
            : this(connectionHandle, specificPacketNotifier, btAPI, logger, parentShutdownEvent)
             
        {
            this.wavFileLocation = wavFileLocation;
        }

        private void SendScoThread()
        {
            while (true)
            {
                // The send flag is raised once per received packet in NotifyObserver and cleared
                // here, so transmission runs at the rate of incoming packets, one packet sent per
                // packet received.
                if (sendSco)
                {
                    if (startTx)

                    {
                        sendSco = false;
                        if (scoTxPacketList != null && scoTxPacketList.Count > 0)
                        {
                            btAPI.Send(scoTxPacketList[scoTxPacketIndex++]);

                            // After the last packet is sent, transmission stops and packet
                            // decoding is restored. The list is not replayed.
                            if (scoTxPacketIndex > scoTxPacketList.Count - 1)
                            {
                                StopScoOverHciTx();
                            }
                        }
                        else
                        {
                            logger.Enqueue(new LogMessage(LogMessageType.LOW_CODEC_LEVEL_MSG, "Queue is empty"));
                        }
                    }
                }

            }
        }

        public void StartScoOverHciTx(uint frequency, uint amplitude, uint sampleSize, uint sampleRate, uint durationSec)
        {
            // Transmission is halted and the old list cleared first so the send loop does not
            // send stale packets while the new data is being generated.
            startTx = false;
            scoTxPacketList = null;
            this.frequency = frequency;
            this.amplitude = amplitude;
            this.sampleSize = sampleSize;
            this.sampleRate = sampleRate;
            this.durationSec = durationSec;

            // Speeds it up significantly if data is generated on a separate thread in advance
            new Thread(GenerateTxData) { Name = "SCODataQueue-DataGenerator", IsBackground = true }.Start();

            // Start thread that sends packets
            sendSco = false;


            
            scoTxPacketIndex = 0;

            if (sendScoThread == null)
            {
                sendScoThread = new Thread(SendScoThread);
                sendScoThread.Name = "SCODataQueue-SendSco";
                sendScoThread.IsBackground = true;
                sendScoThread.Start();
            }
        }


        public void StopScoOverHciTx()
        {
            startTx = false;            
            btAPI.SetDecodePacket(true, true, false);
        }

        private void GenerateTxData()
        {
            int index = 0;

            // wait until we received a non-dummy packet so we have the scoDataLength
            while (scoDataLength == 0)
                Thread.Sleep(10);

            uint totalSamples = durationSec * sampleRate;
            short tempSample;
            short[] sampleData = new short[totalSamples];

            index = 0;

            int i = 0;

            // The input is multiplied by 100 before clamping, so any amplitude of 1 or more is
            // clamped to 100 and only 0 gives silence.
            ushort amp = (ushort)(amplitude * 100);
            if (amp > 100)
            { amp = 100; }
            // amp ends up as a percentage (0..100) times AMPLITUDE_RESOLUTION, so 100 gives 32700,
            // just under short.MaxValue (32767); the cast to short in the loop therefore never
            // wraps.
            amp = (ushort)(AMPLITUDE_RESOLUTION * amp);
            // The loop stops one short of the array length, so the last sample stays 0. For 30 s
            // at 8000 Hz this fills 239999 of 240000 samples.
            while (index < sampleData.Length - 1)
            {
                double segment = (2 * Math.PI * frequency) / sampleRate;
                tempSample = (short)(amp * Math.Sin(segment * i));

                sampleData[index++] = tempSample;
                i++;
            }

            AssembleScoPacketData(sampleData);
            startTx = true;
        }

        private void AssembleScoPacketData(short[] data)
        {
            if (data.Length == 0)
                return;
            SynchronousData tempPacket;
            Byte[] bytes = new byte[2] { 0x00, 0x00 };

            // Create a list of SCO packets to send via SCO. Each packet is 
            // the length of scoDataLength, the length of a received packet

            scoTxPacketList = new List<SynchronousData>();

            int count = 0;
            while (count < data.Length)
            {
                tempPacket = new SynchronousData();

                // Each sample becomes two bytes, low byte first, so a packet holds scoDataLength /
                // 2 samples. For example, 60-byte packets hold 30 samples, giving 8000 packets for
                // 240000 samples. The last packet may be shorter.
                for (int i = 0; i < scoDataLength / 2 && count < data.Length; i++)
                {
                    bytes = BitConverter.GetBytes(data[count]);
                    bytes = BitConverter.GetBytes(data[count]);
                    tempPacket._UserFields.DataList.Add((uint)bytes[0]);
                    tempPacket._UserFields.DataList.Add((uint)bytes[1]);
                    count++;
                }
                // DataLength is set from the actual byte count so that a short final packet
                // reports its real size.
                tempPacket._UserFields.DataLength = (uint)tempPacket._UserFields.DataList.Count;
                tempPacket._UserFields.Handle = (uint)currentSCOConnectionHandler;

                scoTxPacketList.Add(tempPacket);
            }
        }

        // Internally by this class
        public void CreateWavFileFromReceivedPackets(PacketBase packet)
        {
            // Disables the application specific flags (generateOverHci, decodePackets rx)
            btAPI.SetDecodePacket(true, true, false);
            currentSCOConnectionHandler = 0;
            scoStarted = false;

            // decommissions the saveScoToFileThread
            saveScoToFileEvent.Reset();

            // bw is created only on the second received packet, so a link with zero or one packet
            // produces no WAV file.
            if (bw == null) // i.e, no sco data has been received. No need Post process wav file.
            {
                logger.Enqueue(new LogMessage(LogMessageType.HIGH_LEVEL_MSG, "No SCO data received."));
                return;
            }
            logger.Enqueue(new LogMessage(LogMessageType.HIGH_LEVEL_MSG, "SCO transfer completed. Saving to file"));

            // reset the state machine of this queue
            scoState = SCODataState.IDLE;

            // close the stream to the temporary file
            lock (bw)
            {
                scoReceivedFileStream.Close(); 
            }

            // create a new wav file
            string fileName = Path.GetTempFileName();


            // The temporary file length becomes the data chunk size; the RIFF size is 36 + length,
            // which covers the header after "RIFF" and its size field.
            int length = (int)new FileInfo(tempFileLocation).Length;

            // number of WAV channels.  Should always be 1
            Int16 channels = 1;

            // number of bits per sample
            Int16 bitsPerSample = 16;
            using (var stream = new BinaryWriter(File.OpenWrite(fileName)))
            {
                stream.Write(Encoding.ASCII.GetBytes("RIFF"));
                Int32 chunk2Size = 36 + length;
                stream.Write(chunk2Size);
                stream.Write(Encoding.ASCII.GetBytes("WAVE"));
                stream.Write(Encoding.ASCII.GetBytes("fmt "));
                stream.Write(16);                           // fixed format length
                stream.Write((Int16)1);                     // PCM type  (always 1)
                stream.Write(channels);
                // The header uses the sampleRate field, which is 8000 unless StartScoOverHciTx
                // changed it, so the recording's declared rate follows the last transmit setting.
                stream.Write((Int32)sampleRate);
                // Byte rate = rate × channels × bits / 8; for example, 8000 × 1 × 16 / 8 = 16000
                // bytes per second.
                stream.Write((Int32)(sampleRate * channels * bitsPerSample / 8));
                stream.Write((Int16)(channels * bitsPerSample / 8));
                stream.Write(bitsPerSample);
                stream.Write(Encoding.ASCII.GetBytes("data"));
                stream.Write(length);
                using (var input = File.OpenRead(tempFileLocation))
                {
                    input.CopyTo(stream.BaseStream);
                }
            }

            string destFile = "C:\\Talvavan\\SELSATRO\\SCOOverHCI\\" + "SCOoverHCI_Rx_" + logger.DutName + "_Rem" + remoteBDAddr + "_" + DateTime.Now.ToString("MMddyyyy_HHmmss_fff") + ".wav";

            // When a WAV location was given, the recording is saved next to it with that file's
            // name as a prefix; otherwise the fixed SCOOverHCI folder is used.
            if (!string.IsNullOrEmpty(wavFileLocation))
            {
                destFile = Path.Combine(Path.GetDirectoryName(wavFileLocation), Path.GetFileNameWithoutExtension(wavFileLocation) + "_SCOoverHCI_Rx_" + logger.DutName + "_Rem" + remoteBDAddr + "_" + DateTime.Now.ToString("MMddyyyy_HHmmss_fff") + ".wav");
            }
            
            // Creating the directory is a no-op if it already exists; File.Move fails if the
            // destination directory is missing.
            new FileInfo(destFile).Directory.Create();

            File.Move(fileName, destFile);

            logger.Enqueue(new LogMessage(LogMessageType.HIGH_LEVEL_MSG, "SCO transfer completed. File saved: " + destFile));
        }

        // Internally by this class
        // Packets are placed in a queue. Dequeues are needed as writing to the hard disk
        // can be quite slow and thus hinders performance.
        private void FileWriteThread()
        {
            // We wait for one of these events
            ManualResetEvent[] events = { saveScoToFileEvent };

            // While we are saving a packet, we do not disrupt the
            // saveSCoToFileEvent, i.e. we keep flags there to know we are inside the loop
            var index = -1;
            var tempBranenoPacketSCO = new SynchronousData();

            while (true)
            {
                // Wait for an event
                index = WaitHandle.WaitAny(events);

                if (events[index] == saveScoToFileEvent)
                {
                    // The count is checked inside the locks, and then a single packet is dequeued
                    // per pass.
                    lock (bw)
                    {
                        lock (scoReceivedQueue)
                        {
                            if (scoReceivedQueue.Count == 0)
                                continue;
                            tempBranenoPacketSCO = scoReceivedQueue.Dequeue();
                        }

                        {
                            // Get data minding the endianness
                            try
                            {
                                // Bytes are written in the order they were received. The WAV
                                // header declares 16-bit PCM, so the payload is expected to
                                // already be little-endian 16-bit samples.
                                for (int i = 0; i < tempBranenoPacketSCO.UserFields.DataLength; i++)
                                {
                                    bw.Write((byte)tempBranenoPacketSCO.UserFields.DataList[i]);
                                }
                            }
                            catch (ArgumentException)
                            {
                                logger.Enqueue(new LogMessage(LogMessageType.LOW_CODEC_LEVEL_MSG, "stream not writeable"));
                                continue;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// If the data is empty, the method returns true, so an empty packet counts as dummy.
        /// </summary>
        private bool IsDummyPacket(SynchronousData scoPacket)
        {
            // Assuming that non-dummy packet data does not contain only
            // alternating 0x00 and 0xD5 as well.
            for (int i = 0; i < scoPacket.UserFields.DataLength; i++)
            {
                if (scoPacket.UserFields.DataList[i] != 0x00
                    && scoPacket.UserFields.DataList[i] != 0xD5)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Implemented from IObserver. Called by APIBase.NotifyObservers
        /// </summary>
        /// <param name="packet"></param>
        public void NotifyObserver(PacketBase packet)
        {
            if (!(packet is SynchronousData))
                return;

            // Note the length of a packet, to create sco data to transmit later
            if (scoDataLength == 0)
                scoDataLength = ((SynchronousData)packet).UserFields.DataLength;

            // The first packet after IDLE only switches decoding to SCO-only and is queued. The
            // file and writer thread start on the second packet.
            if (scoState == SCODataState.IDLE)
            {
                // Disables unnecessary decodings (speed up packet decoding) until we're done!
                // we don't want the other packets, otherwise SCO over HCI won't be processed specifically and will cause a bug.
                btAPI.SetDecodePacket(false, false, true);

                // Change the queue's state to the one corresponding to the one 
                scoState = SCODataState.RECEIVING_DATA;

                scoReceivedQueue.Enqueue((SynchronousData)packet);

                return;
            }

            if (scoState == SCODataState.RECEIVING_DATA)
            {
                if (!scoStarted)
                {
                    logger.Enqueue(new LogMessage(LogMessageType.HIGH_LEVEL_MSG, "First non-dummy packet received"));
                    // FileShare.Read allows the finished file to be opened for reading when the
                    // WAV is assembled, while this stream may still be open.
                    scoReceivedFileStream = File.Open(tempFileLocation,
                                                        FileMode.Create, FileAccess.Write, FileShare.Read);
                    bw = new BinaryWriter(scoReceivedFileStream);

                    // Begins the write-to-file thread
                    saveScoToFileEvent.Set();
                    scoStarted = true;
                }

                // Start Tx if enabled. Sends SCO to and replies to peer overhere.
                if (startTx)
                {
                    sendSco = true;
                }

                lock (scoReceivedQueue)
                {
                    scoReceivedQueue.Enqueue((SynchronousData)packet);
                }
            }
        }

        public void EnableRx()
        {
            // The WAV file is assembled when a DisconnectionComplete packet arrives; without this
            // registration, received data stays in the temporary .bin file.
            specificPacketNotifier.AddPacketNotification(typeof(DisconnectionComplete), CreateWavFileFromReceivedPackets);
            scoReceivedQueue.Clear();
        }
    }
}
