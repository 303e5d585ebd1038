/*
 * Forwards HCI packets that the framework observes to a native live-import library, so they appear
 * in a capture tool as traffic flows. EnableBTLiveLogging must run first. It appends the DLL's
 * folder to the process Path, reads the connection and configuration strings from an ini file,
 * initializes the import and polls for readiness. The two NotifyObserver overloads strip the
 * leading packet-type byte, map it to a drf code and send the rest with a timestamp. A static flag
 * shared by every instance makes a second enable throw until DisableBTLiveLogging runs.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices ;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace SELSATRO.Framework
{
    public class SnoopLiveLogger : IObserver<IncomingPacketData>, IObserver<OutgoingPacketData>
    {
        /// <summary>
        /// Static, so one flag covers all instances in the process; it is set only after readiness
        /// is confirmed and cleared on disable.
        /// </summary>
        static bool connected = false;
        const string liveImportDllName = "LiveImportAPI.dll" ;
        string liveImportIni;
        string liveImportDllPath ;
        string connectionString;
        string configurationString;
        /// <summary>
        /// With the one-second sleep between failed polls, this allows about ten seconds for the
        /// tool to become ready.
        /// </summary>
        const short numRetriesAppReady = 10;

        /// <summary>
        /// P/Invoke loads the DLL on its first call, which is why addDllToPath must run before
        /// InitializeLiveImport is reached.
        /// </summary>
        [DllImport(liveImportDllName, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        static extern int InitializeLiveImport(string connectionString, string configurationString, out bool status);

        [DllImport(liveImportDllName, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        static extern int IsAppReady(out bool isAppReady);

        [DllImport(liveImportDllName, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        static extern int SendFrame(int iOriginalLength, int iIncludedLength, byte[] byteFrame, int iDrf, int iStream, long iTimestamp);

        [DllImport(liveImportDllName, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        static extern int ReleaseLiveImport();

        public SnoopLiveLogger()
        {
        }

        /// <summary>
        /// Returns true or throws; no path returns false. The static flag is set only when a poll
        /// reports ready.
        /// </summary>
        public bool EnableBTLiveLogging( string liveImportDllPath , string liveImportIniPath)
        {
            if (connected == true)
            {
                throw new FrontlineOccupiedException("Frontline already connected to another DUT. Cannot do live import in multiple instances in this release");
            }
            bool boolResult = false;
            bool status = false;
            addDllToPath(liveImportDllPath);
            liveImportIni = liveImportIniPath;
            processLiveImportIniFile(liveImportIni);
            InitializeLiveImport(connectionString, configurationString, out boolResult);
            short i = 0;
            // The status is checked after each poll and the sleep happens only on failure, so a
            // tool that is ready on the third poll costs two seconds.
            while (status == false && i < numRetriesAppReady)
            {
                IsAppReady(out status);
                if (status == false)
                {
                    System.Threading.Thread.Sleep(1000);
                    i++;
                }
            }
            
            if (status == true)
            {
                connected = true;
                return true;
            }
            else 
            {
                throw new AppNotReadyException("Frontline tool not ready to receive data. Please make sure the tool is open, live capture is enabled and that configuration is correct at BT -> BT Snoop Live Import -> BT Snoop Live Import Config.");
            }
            
        }

        /// <summary>
        /// Clears the flag before releasing, so a later EnableBTLiveLogging call is accepted again.
        /// </summary>
        public void DisableBTLiveLogging()
        {
            connected = false;
            ReleaseLiveImport();
        }

        /// <summary>
        /// arg.bytes must hold at least one byte: for an empty array the copy length is -1 and the
        /// array allocation throws. For example, {0x04, 0x0E, 0x01} sends the two-byte frame {0x0E,
        /// 0x01} with drf 8.
        /// </summary>
        public void NotifyObserver(IncomingPacketData arg)
        {
            BTSnoopLiveLogMessage message = new BTSnoopLiveLogMessage();
            message.logData = arg.bytes;
            message.messageType = BTSnoopLiveLogMessage.LogMessageType.InComing;
            message.timeStamp = GetTimeStamp();

            //remove packet type as the first byte is the HCI data length for live import
            byte[] arrByteTemp = new byte[message.logData.Length - 1] ;
            for (int i = 1; i < message.logData.Length; i++)
            {
                arrByteTemp[i - 1] = message.logData[i];
            }

            byte drf;

            // Only 0x03 and 0x04 are remapped; any other type byte, such as 0x02, is passed
            // through unchanged as the drf value.
            if (message.logData[0] == 0x03) //ACL
            {
                drf = 4;
            }
            else if ( message.logData[0] == 0x04 ) //Event
            {
                drf = 8;
            }
            else
            {
                drf = message.logData[0];
            }

            // The original and included lengths are equal because the whole stripped frame is
            // sent; both directions use stream 1.
            SendFrame(message.logData.Length - 1, message.logData.Length - 1, arrByteTemp, drf, 1, message.timeStamp);
        }

        public void NotifyObserver(OutgoingPacketData arg )
        {
            // The stamp is taken before the message object is built, unlike the incoming path.
            long timeStamp = GetTimeStamp(); //this is to make sure that in and out go packets are timestamped with slight difference

            BTSnoopLiveLogMessage message = new BTSnoopLiveLogMessage();
            message.logData = arg.bytes;
            message.messageType = BTSnoopLiveLogMessage.LogMessageType.OutGoing;
            message.timeStamp = timeStamp;
            
            // Notification packets are not forwarded at all; every other outgoing type goes
            // through the same strip-and-map steps as incoming packets.
            if (arg.type != PacketDataType.Notification)
            {
                //remove packet type as the first byte is the HCI data length for live import
                byte[] arrByteTemp = new byte[message.logData.Length - 1];
                for (int i = 1; i < message.logData.Length; i++)
                {
                    arrByteTemp[i - 1] = message.logData[i];
                }

                byte drf;

                if (message.logData[0] == 0x03) //ACL
                {
                    drf = 4;
                }
                else if (message.logData[0] == 0x04) //Event
                {
                    drf = 8;
                }
                else
                {
                    drf = message.logData[0];
                }

                SendFrame(message.logData.Length - 1, message.logData.Length - 1, arrByteTemp, drf, 1, message.timeStamp);
            }
        }

        /// <summary>
        /// Adds the UTC offset to local time, and ToFileTime then subtracts it again when
        /// converting to UTC. The result is local wall-clock time encoded as a FILETIME. For
        /// example, at 12:00 in UTC+2 the value is 14:00 local, which is stored as 12:00 UTC ticks.
        /// </summary>
        private long GetTimeStamp()
        {
            DateTime currentTime = DateTime.Now;
            TimeSpan utcOffset = currentTime - currentTime.ToUniversalTime();
            DateTime currentTimeStamp = currentTime + utcOffset;
            long ts = currentTimeStamp.ToFileTime();
            return ts;
        }

        /// <summary>
        /// Changes only this process's Path, and each call appends the folder again.
        /// </summary>
        private void addDllToPath(string dllPath)
        {
            string envPath = Environment.GetEnvironmentVariable("Path");
            envPath = envPath + ";" + Path.GetDirectoryName(dllPath);
            Environment.SetEnvironmentVariable("Path", envPath);
        }

        /// <summary>
        /// Reads the file line by line, keeping the value after the first '=' of a ConnectionString
        /// line and the lines of the [Configuration] section.
        /// </summary>
        private void processLiveImportIniFile(string fileName)
        {
            using (StreamReader file = new System.IO.StreamReader(fileName))
            {
                StringBuilder lineGrabber = new StringBuilder();

                //Read just the first line. Its a comment
                lineGrabber.Append(file.ReadLine());

                // The loop also runs while a read line is still pending, so the last line of the
                // file is examined too.
                while (lineGrabber.Length > 0 || !file.EndOfStream)
                {
                    // Lines starting with ';' are skipped entirely.
                    if (!lineGrabber.ToString().StartsWith(";"))
                    {
                        if (lineGrabber.ToString().Contains("ConnectionString"))
                        {
                            // Any line containing ConnectionString matches, and a later match
                            // overwrites an earlier one.
                            connectionString = lineGrabber.ToString().Substring(lineGrabber.ToString().IndexOf('=') + 1);
                        }
                        else if (lineGrabber.ToString().Contains("[Configuration]"))
                        {
                            StringBuilder configStringBuilder = new StringBuilder();
                            lineGrabber.Clear();
                            lineGrabber.Append(file.ReadLine());
                            bool firstComment = true;
                            // The block ends at an empty line, a line containing '[', or end of
                            // file, where ReadLine gives null and appending it leaves the builder
                            // empty. The lines are joined with "\n" and no trailing newline.
                            while (lineGrabber.ToString() != "" && !(lineGrabber.ToString().Contains("[")))
                            {
                                if (firstComment == true)
                                {
                                    configStringBuilder.Append(lineGrabber.ToString());
                                    firstComment = false;
                                }
                                else
                                {
                                    configStringBuilder.Append("\n");
                                    configStringBuilder.Append(lineGrabber.ToString());
                                }

                                lineGrabber.Clear();
                                lineGrabber.Append(file.ReadLine());
                            }
                            configurationString = configStringBuilder.ToString();
                        }
                    }
                    // After a configuration block, this also drops the line that ended it without
                    // examining it.
                    lineGrabber.Clear();
                    lineGrabber.Append(file.ReadLine());
                }
            }
        }

        
    }

    /// <summary>
    /// A plain holder that the notify methods fill before sending.
    /// </summary>
    public class BTSnoopLiveLogMessage
    {
        /// <summary>
        /// Gives the nested enum its own XML type name when it is serialized.
        /// </summary>
        [XmlType("BTSnoopLiveLogMessageLogMessageType")]
        public enum LogMessageType
        {
            InComing,
            OutGoing,
        }

        public LogMessageType messageType { get; set; }
        public byte[] logData { get; set; }
        public long timeStamp { get; set; }

    }
}
