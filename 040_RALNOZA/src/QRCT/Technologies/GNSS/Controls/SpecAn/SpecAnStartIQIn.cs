using RALNOZA.QRCT.Technologies.GNSS.Common;

namespace RALNOZA.QRCT.Technologies.GNSS.Controls.SpecAn
{
    /// <summary>
    /// Input block for the start/stop IQ command. The Order values set each property's position
    /// when the list passed to CallAPI is sorted, so they must stay unique and keep this sequence.
    /// </summary>
    class SpecAnStartIQIn
    {
        /// <summary>
        /// Its a test control variable used by MPSS to decide adjustments requied in the GPS IQ collect process.
        /// If its value is 0 - Triggers timer
        /// if Its value is 1 - Kill timer and stop QXDM IQ Data content
        /// Applies to: GPS_SARF_Start_IQ_Test and GPS_SARF_GSNS_MD_Start_IQ_Test collects.
        /// </summary>
        [Order(1)]
        public byte nTestControl { get; set; }

        /// <summary>
        /// Its a test control variable used by MPSS to decide adjustments requied in the GPS IQ collect process.
        /// For example- MPSS decids whether short or long format of IQ data is required based on this variable value.
        /// If its value is 0 - MPSS collect GPS IQ data in long data format for IQ and FFT DM process.
        /// if its lsb(len-1) bit value is 1 - MPSS collect GPS IQ data in short data format
        /// FFT DM information selection value is set on next bit(lsb+2). If set to 1, FFT DM information is captured from MPSS
        /// Bit5- collection of center frequency and SPUR filter control
        /// Applies to: GPS_SARF_Start_IQ_Test and GPS_SARF_GSNS_MD_Start_IQ_Test collects.
        /// </summary>
        [Order(2)]
        public ushort nFlag { get; set; }

        /// <summary>
        /// Retransmit Transaction Number is the transaction number used by MPSS to know whether the process is a new IQ-FFT collect or a retransmit collect.
        /// If its value is zero - MPSS know its not a retransmission process. Its a new IQ-FFT collect
        /// If its value is non-zero - MPSS know its a retransmission process.
        /// Applies to: GPS_SARF_Start_IQ_Test and GPS_SARF_GSNS_MD_Start_IQ_Test collects.
        /// </summary>
        [Order(3)]
        public ushort nRetransmitPackNum { get; set; }

        /// <summary>
        /// rf_status_log_rate = frequency of DMSS RF_Status logs generated within the effective collection process
        /// To disable the RF_Status logs generation, set RF_status_log_rate = 0
        /// Applies to: GPS_SARF_Start_IQ_Test and GPS_SARF_GSNS_MD_Start_IQ_Test collects.
        /// </summary>
        [Order(4)]
        public byte nRFStatusLogRate { get; set; }

        /// <summary>
        /// To active statndard normal GPS IQ collect, set The collect mode to 0
        /// To active standard grey node GPS IQ Collect, set The collect mode to 8 or 28
        /// Applies to: GPS_SARF_Start_IQ_Test and GPS_SARF_GSNS_MD_Start_IQ_Test collects.
        /// </summary>
        [Order(5)]
        public byte nCollectMode { get; set; }

        /// <summary>
        /// Only used when nCollectMode is set to 3 for Glonass SARF. Defaults to zero for all other modes
        /// Applies to: GPS_SARF_Start_IQ_Test and GPS_SARF_GSNS_MD_Start_IQ_Test collects.
        /// </summary>
        [Order(6)]
        public sbyte nGloR1Chan { get; set; }

        /// <summary>
        /// Only used when nCollectMode is set to 3 for Glonass SARF. Defaults to zero for all other modes
        /// Applies to: GPS_SARF_Start_IQ_Test and GPS_SARF_GSNS_MD_Start_IQ_Test collects.
        /// </summary>
        [Order(7)]
        public byte nGloHWChan { get; set; }

        /// <summary>
        /// the number of sample to be captured in the cycle is Sample_Count_1K times 1024.
        /// The Sample_Count_1K shoulde be less than 512, to limit the time consumed in this function.
        /// Applies to: GPS_SARF_Start_IQ_Test and GPS_SARF_GSNS_MD_Start_IQ_Test collects.
        /// </summary>
        [Order(8)]
        public ushort nSampleCount1K { get; set; }

        /// <summary>
        /// GPS IQ-FFT collect "iteration" parameter that defines the nunmber of collections to be made for IQ and FFT
        /// Applies to: GPS_SARF_Start_IQ_Test and GPS_SARF_GSNS_MD_Start_IQ_Test collects.
        /// </summary>
        [Order(9)]
        public byte nIntegrations { get; set; }

        /// <summary>
        /// Center frequency for Narrow band IQ
        /// Validated for Beidou and Galileo modes only.
        /// Applies to: GPS_SARF_Start_IQ_Test and GPS_SARF_GSNS_MD_Start_IQ_Test collects.
        /// </summary>
        [Order(10)]
        public int lCenterFreqNBIQ { get; set; }

        /// <summary>
        /// FileName where GPS DM FFT data stream saved on PC.
        /// Applies to: GPS_SARF_Start_IQ_Test and GPS_SARF_GSNS_MD_Start_IQ_Test collects.
        /// </summary>
        [Order(11)]
        public string strFFTFileName { get; set; }

        /// <summary>
        /// FileName where GPS DM IQ data stream saved on PC.
        /// Applies to: GPS_SARF_Start_IQ_Test and GPS_SARF_GSNS_MD_Start_IQ_Test collects.
        /// </summary>
        [Order(12)]
        public string strIQFileName { get; set; }
    }
}
