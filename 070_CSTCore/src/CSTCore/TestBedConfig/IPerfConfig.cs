using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using CSTCore;
using CSTCore.CommonEnums;

namespace CSTCore.TestBedConfig
{
    /// <summary>
    /// Holds the server ports for eight iperf streams and the Type of Service values for four
    /// traffic classes plus a fixed Default. Values are stored as set, so callers should run
    /// SanityCheck before using them.
    /// </summary>
    public class IPerfConfig
    {
        #region Public Configurations

        /// <summary>
        /// The IPerf Server Port for Stream 1.
        /// </summary>
        [DisplayName("IPerf Stream 1 Server Port (applies to both PC and device)")]
        public int IPerfStream1ServerPort
        {
            get
            {
                return this.iperfStream1ServerPort;
            }
            // Stores the value unchecked; range and uniqueness are only enforced by SanityCheck.
            set
            {
                this.iperfStream1ServerPort = value;
            }
        }

        /// <summary>
        /// The IPerf Server Port for Stream 2.
        /// </summary>
        [DisplayName("IPerf Stream 2 Server Port (applies to both PC and device)")]
        public int IPerfStream2ServerPort
        {
            get
            {
                return this.iperfStream2ServerPort;
            }
            set
            {
                this.iperfStream2ServerPort = value;
            }
        }

        /// <summary>
        /// The IPerf Server Port for Stream 3.
        /// </summary>
        [DisplayName("IPerf Stream 3 Server Port (applies to both PC and device)")]
        public int IPerfStream3ServerPort
        {
            get
            {
                return this.iperfStream3ServerPort;
            }
            set
            {
                this.iperfStream3ServerPort = value;
            }
        }

        /// <summary>
        /// The IPerf Server Port for Stream 4.
        /// </summary>
        [DisplayName("IPerf Stream 4 Server Port (applies to both PC and device)")]
        public int IPerfStream4ServerPort
        {
            get
            {
                return this.iperfStream4ServerPort;
            }
            set
            {
                this.iperfStream4ServerPort = value;
            }
        }

        /// <summary>
        /// The IPerf Server Port for Stream 5.
        /// </summary>
        [DisplayName("IPerf Stream 5 Server Port (applies to both PC and device)")]
        public int IPerfStream5ServerPort
        {
            get
            {
                return this.iperfStream5ServerPort;
            }
            set
            {
                this.iperfStream5ServerPort = value;
            }
        }

        /// <summary>
        /// The IPerf Server Port for Stream 6.
        /// </summary>
        [DisplayName("IPerf Stream 6 Server Port (applies to both PC and device)")]
        public int IPerfStream6ServerPort
        {
            get
            {
                return this.iperfStream6ServerPort;
            }
            set
            {
                this.iperfStream6ServerPort = value;
            }
        }

        /// <summary>
        /// The IPerf Server Port for Stream 7.
        /// </summary>
        [DisplayName("IPerf Stream 7 Server Port (applies to both PC and device)")]
        public int IPerfStream7ServerPort
        {
            get
            {
                return this.iperfStream7ServerPort;
            }
            set
            {
                this.iperfStream7ServerPort = value;
            }
        }

        /// <summary>
        /// The IPerf Server Port for Stream 8.
        /// </summary>
        [DisplayName("IPerf Stream 8 Server Port (applies to both PC and device)")]
        public int IPerfStream8ServerPort
        {
            get
            {
                return this.iperfStream8ServerPort;
            }
            set
            {
                this.iperfStream8ServerPort = value;
            }
        }

        /// <summary>
        /// Type of Service parameter for Voice packets
        /// </summary>
        [DisplayName("IPerf Type of Service Parameter for Voice Packets (0 to 255 or 0x00 to 0xFF)")]
        public int IperfTypeOfService_Voice
        {
            get
            {
                return iperfTypeOfService_Voice;
            }
            // Any int is stored; values outside 0 to 255 are only rejected by SanityCheck.
            set
            {
                this.iperfTypeOfService_Voice = value;
            }
        }

        /// <summary>
        /// Type of Service parameter for Video packets
        /// </summary>
        [DisplayName("IPerf Type of Service Parameter for Video Packets(0 to 255 or 0x00 to 0xFF)")]
        public int IperfTypeOfService_Video
        {
            get
            {
                return this.iperfTypeOfService_Video;
            }
            set
            {
                this.iperfTypeOfService_Video = value;
            }
        }

        /// <summary>
        /// Type of Service parameter for Best Effort packets
        /// </summary>
        [DisplayName("IPerf Type of Service Parameter for Best Effort Packets (0 to 255 or 0x00 to 0xFF)")]
        public int IperfTypeOfService_BestEffort
        {
            get
            {
                return this.iperfTypeOfService_BestEffort;
            }
            set
            {
                this.iperfTypeOfService_BestEffort = value;
            }
        }

        /// <summary>
        /// Type of Service parameter for Background packets
        /// </summary>
        [DisplayName("IPerf Type of Service Parameter for Background Packets (0 to 255 or 0x00 to 0xFF)")]
        public int IperfTypeOfService_Background
        {
            get
            {
                return this.iperfTypeOfService_Background;
            }
            set
            {
                this.iperfTypeOfService_Background = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds a new map on each call from the current eight ports, so later setter changes do
        /// not reach a map already returned. Duplicate ports are only ruled out if SanityCheck has
        /// passed.
        /// </summary>
        public Dictionary<IPerfStreamIdentifier, int> GetStreamIdentifierToPortMap()
        {
            Dictionary<IPerfStreamIdentifier, int> streamNameToPortMap = new Dictionary<IPerfStreamIdentifier, int>()
            {
                {IPerfStreamIdentifier.IPERF_STREAM_1, this.iperfStream1ServerPort},
                {IPerfStreamIdentifier.IPERF_STREAM_2, this.iperfStream2ServerPort},
                {IPerfStreamIdentifier.IPERF_STREAM_3, this.iperfStream3ServerPort},
                {IPerfStreamIdentifier.IPERF_STREAM_4, this.iperfStream4ServerPort},
                {IPerfStreamIdentifier.IPERF_STREAM_5, this.iperfStream5ServerPort},
                {IPerfStreamIdentifier.IPERF_STREAM_6, this.iperfStream6ServerPort},
                {IPerfStreamIdentifier.IPERF_STREAM_7, this.iperfStream7ServerPort},
                {IPerfStreamIdentifier.IPERF_STREAM_8, this.iperfStream8ServerPort}
            };
            return streamNameToPortMap;
        }

        /// <summary>
        /// Returns a fresh map with five entries. DEFAULT maps to -1 and has no public setter, so
        /// callers must treat -1 as "send no TOS flag" rather than as a byte value.
        /// </summary>
        public Dictionary<IPerfTypeOfService, int> GetTypeOfServiceNameMap()
        {
            Dictionary<IPerfTypeOfService, int> typeOfServiceMap = new Dictionary<IPerfTypeOfService, int>()
            {
                {IPerfTypeOfService.DEFAULT, this.iperfTypeOfService_Default},
                {IPerfTypeOfService.VOICE, this.iperfTypeOfService_Voice},
                {IPerfTypeOfService.VIDEO, this.iperfTypeOfService_Video},
                {IPerfTypeOfService.BEST_EFFORT, this.iperfTypeOfService_BestEffort},
                {IPerfTypeOfService.BACKGROUND, this.iperfTypeOfService_Background}
            };
            return typeOfServiceMap;
        }

        /// <summary>
        /// Throws on the first problem found, in this order: port ranges, duplicate ports, then
        /// Type of Service values. A config with both an out-of-range port and a duplicate
        /// therefore reports only the range error. The setters accept any value, so this is the
        /// only place these rules are enforced.
        /// </summary>
        public void SanityCheck(bool runSpecialChecks)
        {
            // Ports below 1024 are refused, and 65535 is the largest 16-bit port number. The
            // defaults 5001 to 5008 sit inside this range.
            if (this.iperfStream1ServerPort < 1024 || this.iperfStream1ServerPort > 65535)
            {
                throw new Exception("IPerf Server Port 1 out of range (1024-65535)");
            }
            if (this.iperfStream2ServerPort < 1024 || this.iperfStream2ServerPort > 65535)
            {
                throw new Exception("IPerf Server Port 2 out of range (1024-65535)");
            }
            if (this.iperfStream3ServerPort < 1024 || this.iperfStream3ServerPort > 65535)
            {
                throw new Exception("IPerf Server Port 3 out of range (1024-65535)");
            }
            if (this.iperfStream4ServerPort < 1024 || this.iperfStream4ServerPort > 65535)
            {
                throw new Exception("IPerf Server Port 4 out of range (1024-65535)");
            }
            if (this.iperfStream5ServerPort < 1024 || this.iperfStream5ServerPort > 65535)
            {
                throw new Exception("IPerf Server Port 5 out of range (1024-65535)");
            }
            if (this.iperfStream6ServerPort < 1024 || this.iperfStream6ServerPort > 65535)
            {
                throw new Exception("IPerf Server Port 6 out of range (1024-65535)");
            }
            if (this.iperfStream7ServerPort < 1024 || this.iperfStream7ServerPort > 65535)
            {
                throw new Exception("IPerf Server Port 7 out of range (1024-65535)");
            }
            if (this.iperfStream8ServerPort < 1024 || this.iperfStream8ServerPort > 65535)
            {
                throw new Exception("IPerf Server Port 8 out of range (1024-65535)");
            }

            // The list is rebuilt on every call so ports recorded by an earlier check don't count
            // as duplicates now. It must exist before the duplicate checks below, which call
            // Contains on it.
            this.sanityCheckUsedPorts = new List<int>();
            // Each port is recorded as it is checked, so the later stream of a clashing pair is
            // the one that fails. With streams 2 and 5 both on 5002, the check for stream 5 throws
            // naming 5002.
            this.SanityCheckIfPortIsAlreadyUsed(this.iperfStream1ServerPort);
            this.SanityCheckIfPortIsAlreadyUsed(this.iperfStream2ServerPort);
            this.SanityCheckIfPortIsAlreadyUsed(this.iperfStream3ServerPort);
            this.SanityCheckIfPortIsAlreadyUsed(this.iperfStream4ServerPort);
            this.SanityCheckIfPortIsAlreadyUsed(this.iperfStream5ServerPort);
            this.SanityCheckIfPortIsAlreadyUsed(this.iperfStream6ServerPort);
            this.SanityCheckIfPortIsAlreadyUsed(this.iperfStream7ServerPort);
            this.SanityCheckIfPortIsAlreadyUsed(this.iperfStream8ServerPort);

            // Only the four settable classes are checked. The Default value stays -1 on purpose,
            // meaning no TOS flag, and would fail the 0 to 255 range.
            this.SanityCheckIfTypeOfServiceParameterIsValid(this.iperfTypeOfService_Voice);
            this.SanityCheckIfTypeOfServiceParameterIsValid(this.iperfTypeOfService_Video);
            this.SanityCheckIfTypeOfServiceParameterIsValid(this.iperfTypeOfService_BestEffort);
            this.SanityCheckIfTypeOfServiceParameterIsValid(this.iperfTypeOfService_Background);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Requires sanityCheckUsedPorts to have been created by SanityCheck. The first occurrence
        /// of a port is kept and any repeat throws, so the list never holds duplicates.
        /// </summary>
        private void SanityCheckIfPortIsAlreadyUsed(int portNumber)
        {
            if (this.sanityCheckUsedPorts.Contains(portNumber))
            {
                throw new Exception("IPerf Server Port Config has a duplicate port: " + portNumber);
            }
            else
            {
                this.sanityCheckUsedPorts.Add(portNumber);
            }
        }

        /// <summary>
        /// The range is inclusive, 0 to 255, matching the single byte of the IP Type of Service
        /// field. The hex form in the display names describes the same range.
        /// </summary>
        private void SanityCheckIfTypeOfServiceParameterIsValid(int typeOfServiceParameter)
        {
            if (typeOfServiceParameter < 0 || typeOfServiceParameter > 255)
            {
                throw new Exception("IPerf Type of Serivce parameter is invalid. Must be between 0 to 255 or 0x0 to 0xFF.");
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Contains the port numbers used to verify that there's no duplicate entry
        /// </summary>
        private List<int> sanityCheckUsedPorts;

        /// <summary>
        /// The IPerf Server Port for Stream 1.
        /// </summary>
        private int iperfStream1ServerPort = 5001;

        /// <summary>
        /// The IPerf Server Port for Stream 2.
        /// </summary>
        private int iperfStream2ServerPort = 5002;

        /// <summary>
        /// The IPerf Server Port for Stream 3.
        /// </summary>
        private int iperfStream3ServerPort = 5003;

        /// <summary>
        /// The IPerf Server Port for Stream 4.
        /// </summary>
        private int iperfStream4ServerPort = 5004;

        /// <summary>
        /// The IPerf Server Port for Stream 5.
        /// </summary>
        private int iperfStream5ServerPort = 5005;

        /// <summary>
        /// The IPerf Server Port for Stream 6.
        /// </summary>
        private int iperfStream6ServerPort = 5006;

        /// <summary>
        /// The IPerf Server Port for Stream 7.
        /// </summary>
        private int iperfStream7ServerPort = 5007;

        /// <summary>
        /// The IPerf Server Port for Stream 8.
        /// </summary>
        private int iperfStream8ServerPort = 5008;

        /// <summary>
        /// The IPerf Type of Service parameter for DEFAULT packets.
        /// The value of -1 implies that DEFAULT packets don't include the TOS flag.
        /// </summary>
        private int iperfTypeOfService_Default = -1;

        /// <summary>
        /// The IPerf Type of Service parameter for VOICE packets.
        /// </summary>
        private int iperfTypeOfService_Voice = 0xE0;

        /// <summary>
        /// The IPerf Type of Service parameter for VIDEO packets.
        /// </summary>
        private int iperfTypeOfService_Video = 0xA0;

        /// <summary>
        /// The IPerf Type of Service parameter for BestEffort packets.
        /// </summary>
        private int iperfTypeOfService_BestEffort = 0x00;

        /// <summary>
        /// The IPerf Type of Service parameter for Background packets.
        /// </summary>
        private int iperfTypeOfService_Background = 0x20;


        #endregion
    }
}
