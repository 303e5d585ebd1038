using System;
using System.Collections.Generic;
using System.Globalization;
using RALNOZA.TILib.HWInterface;
using RALNOZA.TILib.CustomException;

namespace RALNOZA.TILib.Instrument
{
    /// <summary>
    /// Base of the drivers that talk to their instrument as a stream of text: the hardware
    /// interface the resource manager hands over, opened on first use, and the reads and writes
    /// the drivers build on.
    /// </summary>
    public class StreamInstrument : IInstrument, ICheckForStop
    {
        protected IHWInterface hwInterface;
        protected IHWStream streamInterface;
        private Dictionary<string, string> optionalConfigureInfoList = new Dictionary<string, string>();
        private CheckForStopDelegate checkForStop;

        public IHWInterface HWInterface
        {
            get { return hwInterface; }
            set
            {
                hwInterface = value;
                streamInterface = value as IHWStream;
            }
        }

        public Dictionary<string, string> OptionalConfigureInfoList
        {
            get { return optionalConfigureInfoList; }
            set { optionalConfigureInfoList = value; }
        }

        public CheckForStopDelegate CheckForStop
        {
            get { return checkForStop; }
            set { checkForStop = value; }
        }

        /// <summary>
        /// The hardware interface as a stream, opened when it is not open yet.
        /// </summary>
        protected IHWStream Stream
        {
            get
            {
                IHWStream stream = streamInterface;
                if (stream == null)
                {
                    throw new InterfaceNotImplementedException(GetType().Name + ": the hardware interface is not an IHWStream.");
                }
                if (!stream.IsOpen())
                {
                    stream.Open();
                }
                return stream;
            }
        }

        public TimeSpan IOTimeout
        {
            get { return Stream.IOTimeout; }
            set { Stream.IOTimeout = value; }
        }

        /// <summary>
        /// Writes one command; a line feed ends it unless the interface adds its own line ending.
        /// </summary>
        public void WriteString(string command)
        {
            IHWStream stream = Stream;
            if (!(stream is ITcpClient) && !command.EndsWith("\n"))
            {
                command = command + "\n";
            }
            stream.WriteString(command);
        }

        public void Write(byte[] data)
        {
            Stream.Write(data);
        }

        public void WriteByte(byte data)
        {
            Stream.WriteByte(data);
        }

        public string ReadString()
        {
            return Stream.ReadString();
        }

        public string ReadString(int count)
        {
            return Stream.ReadString(count);
        }

        public byte[] Read(int count)
        {
            return Stream.Read(count);
        }

        public byte ReadByte()
        {
            return Stream.ReadByte();
        }

        public double ReadDouble()
        {
            return Double.Parse(ReadReply(), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public int ReadInteger()
        {
            return (int)Math.Round(ReadDouble());
        }

        /// <summary>
        /// Reads a reply without its line ending; the interfaces hand line endings over as the
        /// text \n and \r.
        /// </summary>
        private string ReadReply()
        {
            return ReadString().Replace(@"\n", "").Replace(@"\r", "").Trim();
        }

        /// <summary>
        /// Writes a query and returns the reply without its line ending.
        /// </summary>
        public string Query(string command)
        {
            WriteString(command);
            return ReadReply();
        }

        /// <summary>
        /// The value of an optional configuration item, or null when the configuration has none.
        /// </summary>
        public string GetConfigOptionString(string name)
        {
            string value;
            if (optionalConfigureInfoList != null && optionalConfigureInfoList.TryGetValue(name, out value))
            {
                return value;
            }
            return null;
        }
    }
}
