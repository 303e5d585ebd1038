/*
 * Declares shared settings for a SCPI stream instrument driver: the culture and number styles used
 * to read replies, I/O timeouts, fixed special values, SCPI token characters, line-ending strings
 * and trace switches. Every field is static, so all instances share them, and a change one
 * instance makes to a non-readonly flag is seen by every other instance. Two nested types sort
 * items by an integer weight.
 */
using System;
using System.Globalization;
using System.Reflection;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.WCNTester
{
    public partial class WCNTester_CommonSCPICommon : RALNOZA.TILib.Instrument.StreamInstrument
    {
        // instrument spec data - update whenever maintaining the instrument driver
        // we need to support multiple different firmware revs
        private static string _scpiFirmwareRev = "EVNEZO_WLAN_SCPI_revision_2018-08-04";


        // standard values
        protected static readonly string _applicationName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
        /// <summary>
        /// en-US uses '.' as the decimal separator whatever the host culture is, so instrument text
        /// is formatted and parsed the same way on every machine.
        /// </summary>
        protected static readonly IFormatProvider _formatProvider = CultureInfo.CreateSpecificCulture("en-US");
        protected static readonly NumberStyles _numberStyleInt = NumberStyles.Integer;
        /// <summary>
        /// Float accepts a sign, a decimal point and an exponent, so a reply such as 9.9e37 can be
        /// parsed.
        /// </summary>
        protected static readonly NumberStyles _numberStyleFloat = NumberStyles.Float;
        protected static readonly TimeSpan _ioTimeoutConfig = new TimeSpan(0, 0, 0, 60, 0);   // 60s       to accommodate system config operations  
        protected static readonly TimeSpan _ioTimeoutDefault = new TimeSpan(0, 0, 0, 10, 0);  // 10s       to accommodate measurement operations  
        protected static readonly TimeSpan _ioTimeoutReadTrace = new TimeSpan(0, 0, 0, 120, 0);   // 120s       to accommodate Read Trace Operations   

        // specific values
        protected static readonly double _inf = 9.9e37;
        protected static readonly double _nan = 9.91e37;
        protected static readonly double _ninf = -9.9e37;
        protected static readonly int _qsprIntError = -999;
        /// <summary>
        /// This field and _qsprUnUsedPortIndicator both equal -999, so a value of -999 alone does
        /// not show which meaning applies.
        /// </summary>
        protected static readonly double _qsprFloatError = -999;
        protected static readonly double _qsprUnUsedPortIndicator = -999;


        // instrument characteristics
        protected static readonly char _scpiConcatenationToken = ';';
        protected static readonly char _scpiDataSeparatorToken = ',';
        protected static readonly char _scpiHeaderSeparatorToken = ' ';
        protected static readonly char _scpiKeywordSeparatorToken = ':';          
        protected static readonly char _scpiTerminatorToken = '\n';
        /// <summary>
        /// Each line ending appears twice. The verbatim strings are two-character backslash
        /// sequences, and the plain strings are the real control characters, so both forms can be
        /// matched.
        /// </summary>
        private static readonly string[] _eol = { @"\r", @"\n", @"\0", "\r", "\n", "\0" };
        /// <summary>
        /// Verbatim, so this is the two characters backslash and n, not the real newline held in
        /// _scpiTerminatorToken.
        /// </summary>
        private static readonly string _eom = @"\n";
        protected static bool _scpiForm = false;
        protected static bool _scpiLongFormLeadingColon = true;  // the default on create.
        protected static bool _scpiGpibUsbTcp = true;  // true for GPIB, USB, and TCP/IP; false for RS232
        protected static bool _scpiProtocolEnabled = false;
        protected static bool _scpiTraceEnabled = false;
        /// <summary>
        /// A level of "0" is TraceLevel.Off until configuration sets scpiTraceSwitch higher.
        /// </summary>
        protected static System.Diagnostics.TraceSwitch _scpiTraceSwitch = new System.Diagnostics.TraceSwitch("scpiTraceSwitch", "[SCPI] Code Trace Level", "0");


        protected class InfoItem : IComparable < InfoItem >
        {
            /// <summary>
            /// Static, so every InfoItem shares one count.
            /// </summary>
            public static int MimoTxCount { get; set; }
            public static int MimoRxCount { get; set; }
            public int Mode { get; set; }
            public Int32 DutIndex { get; set; }
            public Int32 PortIndex { get; set; }
            public Int32 TerminalIndex { get; set; }
            public string TerminalLabel { get; set; }
            public Int32 SortWeight { get; set; }
            public string Technology { get; set; }
            public string PortNames { get; set; }
            public string Bands { get; set; }
            public string ManagerDescription { get; set; }
            public string CalDbTxPathId { get; set; }    // Cal DB ID strings
            public string CalDbRxPathId { get; set; }

            /// <summary>
            /// Sorts in ascending SortWeight order. A null argument throws NullReferenceException.
            /// </summary>
            public int CompareTo(InfoItem weight)
            {
                return SortWeight.CompareTo(weight.SortWeight);
            }
        }


        protected class MarkerPeaks : IComparable < MarkerPeaks >
        {
            public double PeakAmplitudeMax { get; set; }
            public double PeakFreq { get; set; }
            public double MarkerStartFreq { get; set; }
            public double MarkerStopFreq { get; set; }
            public int SortWeight { get; set; }


            public int CompareTo(MarkerPeaks weight)
            {
                // The operands are swapped, so a sort puts the highest SortWeight first. For
                // weights 3 and 7, the item with 7 comes first.
                return weight.SortWeight.CompareTo(SortWeight);
            }
        }



    }
}
