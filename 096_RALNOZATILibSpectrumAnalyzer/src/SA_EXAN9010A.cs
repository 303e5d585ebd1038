/*
 * Drives a spectrum analyzer over the text command link inherited from IEEE488Instrument. Setters
 * write command strings with WriteString, and queries follow a write with ReadString, ReadDouble
 * or ReadInteger and convert the reply. Many setters send *CLS, then the command, then call
 * CheckForError, so the one SYST:ERR? entry read afterwards belongs to that command and an
 * instrument error becomes an InstrumentException. The WCDMA methods come in pairs: a Config
 * method calls EnsureWCDMA and writes the measurement settings, and the matching Measure method
 * triggers or reads and splits the comma-separated reply by field position. Two flags kept between
 * calls cache instrument state: isSAMode lets SetSAMode skip its mode query, and isCPMode lets
 * ConfigureChannelPower send its configure command only once. The center, span, start and stop
 * getters divide the reply by 1e6, and many catch blocks prefix the exception Source with Header
 * and the method name before rethrowing.
 */
using System;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.SpectrumAnalyzer;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
namespace RALNOZA.TILib.SpectrumAnalyzer
{
    /// <summary>
    /// One object serves several analyzer interfaces at once, so the interface families share a
    /// single connection and the two mode flags below. A call made through one interface can change
    /// the application or measurement that a call through another interface then acts on.
    /// </summary>
    public class SA_EXAN9010A : IEEE488Instrument, ISpectrumAnalyzer_ChannelPowerMeasurement, ISpectrumAnalyzer_OBWMeasurement, ISpectrumAnalyzer_WCDMA, ISpectrumAnalyzer_OneButtonMeasurement, ISpectrumAnalyzer
    {
        private const String not_tested = "Method not tested";

        #region ISpectrumAnalyzer Members

        /// <summary>
        /// The fixed limits below are returned as they stand. No method in this class compares its
        /// arguments against them, so they only inform callers.
        /// </summary>
        public double MinFreqRange
        {
            get
            {
                return 10;
            }
        }

        public double MaxFreqRange
        {
            get
            {
                return 26500.0;
            }
        }

        public double MaxRefLevel
        {
            get
            {
                return 30.0;
            }
        }

        /// <summary>
        /// The header text is put in front of exception Source strings in the catch blocks and
        /// inside some error messages. For example, a Source of "X" raised in EnableIntPreamp
        /// becomes "SA_EXAN9010A: EnableIntPreamp X".
        /// </summary>
        public string Header
        {
            get { return "SA_EXAN9010A: "; }

        }
        #endregion

        #region Private
        /// <summary>
        /// Cached result of SetSAMode. It is set only by SetSAMode and cleared only by
        /// SetIntoWCDMAMode. SetIntoSAMode and IsSAinSAMode leave it unchanged, so the flag
        /// reflects only what this class last did through those two paths.
        /// </summary>
        private bool isSAMode;
        /// <summary>
        /// Set on the first ConfigureChannelPower call and never cleared in this class. As a
        /// result, :CONF:CHP and the 500 ms pause after it happen only once for each instance.
        /// </summary>
        private bool isCPMode;
        /// <summary>
        /// Asks which application is selected and tests the reply for the text WCDMA, ignoring
        /// case. The test checks for a substring, not an exact match. When it passes, the method
        /// also writes :RAD:DEV MS, so each positive check re-sends that device setting. A negative
        /// result returns before anything else is written.
        /// </summary>
        private bool IsInWCDMAMode()
        {
            this.WriteString("INST:SEL?");
            string ret = ReadString();
            if (!ret.ToUpper().Contains("WCDMA"))
                return false;
            this.WriteString(":RAD:DEV MS");
            return true;
        }
        /// <summary>
        /// Returns true when the upper-cased reply to the application query contains "SA" anywhere.
        /// This is a substring test, so any selection name holding those two letters counts as a
        /// match.
        /// </summary>
        private bool IsSAinSAMode()
        {
            this.WriteString("INST:SEL?");
            string ret = ReadString();
            if (!ret.ToUpper().Contains("SA"))
                return false;
            return true;
        }
        /// <summary>
        /// Unlike SetIntoSAMode, this selects the SA application only when the query shows it is
        /// not already selected. After that it marks the cache without checking the selection
        /// again.
        /// </summary>
        private void SetSAMode()
        {
            // After the first successful call the flag stays true until SetIntoWCDMAMode clears
            // it. Until then, later calls skip the mode query.
            if (isSAMode)
                return;
            this.WriteString("INST:SEL?");
            string ret = ReadString();
            if (!ret.ToUpper().Contains("SA"))
                this.WriteString("INST:SEL SA");
            isSAMode = true;
        }

        #endregion

        #region WCDMA measurements

        /// <summary>
        /// Reads the catalog of installed applications first and throws when WCDMA is not listed,
        /// so nothing is switched on an instrument without that option. The selection is written
        /// only when the current one differs. The result is then confirmed through IsInWCDMAMode,
        /// which also sends the device setting.
        /// </summary>
        public void SetIntoWCDMAMode()
        {
            this.WriteString("INST:CAT?");
            string ret = this.ReadString();
            if (!ret.ToUpper().Contains("WCDMA"))
                throw new InstrumentException("WCDMA option is not available");
            // Cleared before switching away from SA, so the next SetSAMode call queries the
            // instrument and re-selects SA instead of trusting the old cache.
            isSAMode = false;
            this.WriteString("INST:SEL?");
            ret = this.ReadString();
            if (!ret.ToUpper().Contains("WCDMA"))
                this.WriteString("INST:SEL WCDMA");

            // A failed switch shows up here as an InstrumentException rather than later as odd
            // measurement replies.
            if (!IsInWCDMAMode())
                throw new InstrumentException("Fail to set into WCDMA mode");
        }
        /// <summary>
        /// The first IsInWCDMAMode call returns false without writing anything. In that case
        /// SetIntoWCDMAMode switches and then calls IsInWCDMAMode again, so :RAD:DEV MS is sent
        /// exactly once on either path.
        /// </summary>
        private void EnsureWCDMA()
        {
            if (!IsInWCDMAMode())
                SetIntoWCDMAMode();
        }
        /// <summary>
        /// The WCDMA channel power measurement is selected with :CONF:CHP before its averaging,
        /// bandwidth, span and sweep settings are written. Numbers are joined with the + operator,
        /// which formats them with the current culture. integBW and span are sent as MHz, while
        /// sweepTime goes without a unit suffix.
        /// </summary>
        public void WCDMAConfigChPwr(WCDMAChannelPowerConfig configParam)
        {
            EnsureWCDMA();

            this.WriteString(":CONF:CHP");

            // AveragingMode.REPEAT maps to REP. Every other value, including EXPONENTIAL, maps to
            // EXP.
            this.WriteString(":CHP:AVER:TCON " + (configParam.averageTerminationControl == AveragingMode.REPEAT ? "REP" : "EXP"));
            this.WriteString(":CHP:AVER:COUN " + configParam.averageNum);
            this.WriteString(":CHP:AVER " + (configParam.averageOn ? "ON" : "OFF"));
            this.WriteString(":CHP:BAND:INT " + configParam.integBW + "MHZ");
            this.WriteString(":CHP:FREQ:SPAN " + configParam.span + "MHZ");
            this.WriteString(":CHP:SWE:TIME " + configParam.sweepTime);
            this.WriteString(":CHP:SWE:TIME:AUTO " + (configParam.autoSweepOn ? "ON" : "OFF"));
        }
        /// <summary>
        /// This method does not call EnsureWCDMA, so it relies on WCDMAConfigChPwr having selected
        /// the application and measurement. It starts one measurement, reads the result and uses
        /// the first two comma-separated fields. For example, "-10.5,-75.3" gives channelPower
        /// -10.5 and powerSpectralDensity -75.3. Extra fields are ignored, and fewer than two
        /// throw.
        /// </summary>
        public ChannelPowerResults MeasureWCDMAChannelPower()
        {
            ChannelPowerResults result = new ChannelPowerResults();
            this.WriteString(":INIT:IMM");
            this.WriteString(":READ:CHP?");
            string ret = this.ReadString();

            ret = ret.Replace("\\n", "").Replace("\\r", "");
            string[] items = ret.Split(new char[] { ',' });
            if (items.Length < 2)
                throw new InstrumentException("Invalid result string.");

            result.channelPower = Convert.ToDouble(items[0]);
            result.powerSpectralDensity = Convert.ToDouble(items[1]);
            return result;
        }

        /// <summary>
        /// Writes the ACP measurement settings, then three list commands with exactly five entries
        /// each, taken from offsetFreq, offsetOn and offsetBW. Each of those arrays needs at least
        /// five elements, or the indexing throws IndexOutOfRangeException. Entries past the fifth
        /// are never sent.
        /// </summary>
        public void WCDMAConfigACP(WCDMAACPConfig configParam)
        {
            EnsureWCDMA();

            this.WriteString(":CONF:ACP");

            this.WriteString(":ACP:AVER:TCON " + (configParam.averageMode == AveragingMode.REPEAT ? "REP" : "EXP"));
            this.WriteString(":ACP:AVER:COUN " + configParam.averageNum);
            this.WriteString(":ACP:AVER " + (configParam.averageOn ? "ON" : "OFF"));
            this.WriteString(":ACP:BAND:INT " + configParam.intBW + "MHZ");
            this.WriteString(":ACP:FILT:ALPH " + configParam.filterAlpha);
            this.WriteString(":ACP:FILT:RRC " + (configParam.enableRRCFilter ? "ON" : "OFF"));
            string command;

            // The list is built from the first entry, followed by a comma and the next four
            // entries. For example, {5,10,15,20,25} gives ":ACP:OFFS:LIST
            // 5MHz,10MHz,15MHz,20MHz,25MHz".
            command = String.Format(":ACP:OFFS:LIST {0}MHz", configParam.offsetFreq[0]);
            for (int i = 1; i < 5; i++)
                command += String.Format(",{0}MHz", configParam.offsetFreq[i]);
            this.WriteString(command);

            // Offsets are switched on or off as 1 and 0. For example,
            // {true,false,true,false,false} gives ":ACP:OFFS:LIST:STAT 1,0,1,0,0".
            command = String.Format(":ACP:OFFS:LIST:STAT {0}", (configParam.offsetOn[0] ? 1 : 0));
            for (int i = 1; i < 5; i++)
                command += String.Format(",{0}", (configParam.offsetOn[i] ? 1 : 0));
            this.WriteString(command);

            command = String.Format(":ACP:OFFS:LIST:BWID {0}MHz", configParam.offsetBW[0]);
            for (int i = 1; i < 5; i++)
                command += String.Format(",{0}MHz", configParam.offsetBW[i]);
            this.WriteString(command);
        }
        /// <summary>
        /// Triggers one ACP measurement and maps the reply by position. Field 1 is the main channel
        /// power. Fields 0, 2 and 3 are not read. Each of the five offsets then takes four
        /// consecutive fields.
        /// </summary>
        public SAACPResult MeasureWCDMAACP()
        {
            SAACPResult result = new SAACPResult();
            this.WriteString("INIT:IMM");
            this.WriteString("READ:ACP?");
            string ret = this.ReadString();

            ret = ret.Replace("\\n", "").Replace("\\r", "");
            string[] items = ret.Split(new char[] { ',' });
            // The highest index read is 7 + 4*4 = 23 for the fifth offset, so at least 24 fields
            // are required before any parsing starts.
            if (items.Length < 24)
                throw new InstrumentException("Incomplete response string from "+Header);

            result.mainChannelPower = Convert.ToDouble(items[1]);
            result.negOffsetAbsPwr = new double[5];
            result.negOffsetRefPwr = new double[5];
            result.posOffsetAbsPwr = new double[5];
            result.posOffsetRefPwr = new double[5];

            // For offset i the fields are negative reference 4+4i, negative absolute 5+4i,
            // positive reference 6+4i and positive absolute 7+4i. For example, i = 1 reads fields
            // 8, 9, 10 and 11.
            for (int i = 0; i < 5; i++)
            {
                result.negOffsetRefPwr[i] = Convert.ToDouble(items[4 + 4 * i]);
                result.negOffsetAbsPwr[i] = Convert.ToDouble(items[5 + 4 * i]);
                result.posOffsetRefPwr[i] = Convert.ToDouble(items[6 + 4 * i]);
                result.posOffsetAbsPwr[i] = Convert.ToDouble(items[7 + 4 * i]);
            }

            return result;
        }
        /// <summary>
        /// Selects the QPSK EVM measurement and writes its settings. The chip rate is sent in MHz,
        /// filterAlpha is sent as a plain number, and measIntervalChips becomes the sweep point
        /// count.
        /// </summary>
        public void WCDMAConfigQPSKEVM(WCDMAQPSKEVMConfig configParam)
        {
            EnsureWCDMA();

            this.WriteString(":CONF:EVMQ");

            this.WriteString(":EVMQ:AVER:TCON " + (configParam.avgMode == AveragingMode.REPEAT ? "REP" : "EXP"));
            this.WriteString(":EVMQ:AVER:COUN " + configParam.averageNum);
            this.WriteString(":EVMQ:AVER " + (configParam.averageOn ? "ON" : "OFF"));
            this.WriteString(":EVMQ:CRAT " + configParam.chipRateMHz + "MHZ");
            this.WriteString(":EVMQ:ALPH " + configParam.filterAlpha);
            this.WriteString(":EVMQ:SWE:POIN " + configParam.measIntervalChips);
        }

        /// <summary>
        /// Triggers one EVM measurement and copies the first eleven reply fields in order. Most
        /// come in current and maximum pairs: RMS EVM, peak EVM, magnitude error, phase error and
        /// frequency error, followed by the origin offset in field 10. A reply with fewer than
        /// eleven fields throws before any field is parsed.
        /// </summary>
        public WCDMAQPSKEVMResults MeasureWCDMAQPSKEVM()
        {
            WCDMAQPSKEVMResults result = new WCDMAQPSKEVMResults();
            this.WriteString("INIT:IMM");
            this.WriteString("READ:EVMQ?");
            string ret = this.ReadString();

            ret = ret.Replace("\\n", "").Replace("\\r", "");
            string[] items = ret.Split(new char[] { ',' });
            if (items.Length < 11)
                throw new InstrumentException("Incomplete result string from"+Header);
            result.rmsEVM = Convert.ToDouble(items[0]);
            result.maxRmsEVM = Convert.ToDouble(items[1]);
            result.peakEVM = Convert.ToDouble(items[2]);
            result.maxPeakEVM = Convert.ToDouble(items[3]);
            result.magError = Convert.ToDouble(items[4]);
            result.maxMagError = Convert.ToDouble(items[5]);
            result.phaseError = Convert.ToDouble(items[6]);
            result.maxPhaseError = Convert.ToDouble(items[7]);
            result.freqError = Convert.ToDouble(items[8]);
            result.maxFreqError = Convert.ToDouble(items[9]);
            result.originOffset = Convert.ToDouble(items[10]);

            return result;
        }
        /// <summary>
        /// The units differ between settings here: the resolution bandwidth is sent in kHz, while
        /// the span is sent in MHz.
        /// </summary>
        public void WCDMAConfigOBW(WCDMAOBWConfig configParam)
        {
            EnsureWCDMA();

            this.WriteString(":CONF:OBW");

            this.WriteString(":OBW:AVER:TCON " + (configParam.averageTerminationControl == AveragingMode.REPEAT ? "REP" : "EXP"));
            this.WriteString(":OBW:AVER:COUN " + configParam.averageNum);
            this.WriteString(":OBW:AVER " + (configParam.averageOn ? "ON" : "OFF"));
            this.WriteString(":OBW:BAND " + configParam.resBWkHz + "kHz");
            this.WriteString(":OBW:FREQ:SPAN " + configParam.span + "MHZ");
        }
        /// <summary>
        /// Triggers one occupied bandwidth measurement and reads OBW1. This method has no
        /// field-count check, so a reply with fewer than two fields throws IndexOutOfRangeException
        /// at the indexing.
        /// </summary>
        public WCDMAOBWResults MeasureWCDMAOBW()
        {
            WCDMAOBWResults result = new WCDMAOBWResults();
            this.WriteString("INIT:IMM");
            this.WriteString("READ:OBW1?");
            string ret = this.ReadString();

            ret = ret.Replace("\\n", "").Replace("\\r", "");
            string[] items = ret.Split(new char[] { ',' });
            // The bandwidth is scaled from hertz to megahertz, so 4.15e6 becomes 4.15. The total
            // power is kept as the instrument sent it.
            result.occupiedBWMHz = Convert.ToDouble(items[0]) / 1e6;
            result.totalPwr = Convert.ToDouble(items[1]);
            return result;
        }

        #endregion

        #region ISpectrumAnalyzer Members

        public void AdjustRefLevel(double refLevel)
        {
            throw new NotImplementedException();
        }

        public void ApplySelectedCorrectionSets(bool onoff)
        {
            throw new System.NotImplementedException();
        }

        public void AssignMarkerToTrace(int trace, int marker)
        {
            throw new NotImplementedException();
        }

        public void DisplayLimitLine(bool onOff)
        {
            throw new NotImplementedException();
        }

        public void DisplayTitle(string title)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// *CLS empties the error queue first, so the single entry that CheckForError reads
        /// afterwards comes from the averaging command. The same *CLS, command, CheckForError order
        /// is used by the other checked setters below.
        /// </summary>
        public void EnableAveraging(bool onOff)
        {
            this.WriteString("*CLS");
            if (onOff)
            {
                this.WriteString(":AVER ON");
            }
            else
            {
                this.WriteString(":AVER OFF");
            }
            this.CheckForError();
        }

        public void EnableDisplayLine(bool onOff)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Switches the internal gain with :POW:GAIN and checks for an error. The catch adds Header
        /// and the method name to the Source and rethrows, so instrument errors from CheckForError
        /// also carry that prefix.
        /// </summary>
        public void EnableIntPreamp(bool onOff)
        {
            this.WriteString("*CLS");

            try
            {
                if (onOff)
                {
                    this.WriteString(":POW:GAIN ON");
                    this.CheckForError();
                }
                else
                {
                    this.WriteString(":POW:GAIN OFF");
                    this.CheckForError();
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "EnableIntPreamp " + ex.Source;
                throw ex;
            }
        }

        public void EnableLLMarginTesting(bool onOff)
        {
            throw new NotImplementedException();
        }

        public void EnableLimitLineTesting(bool onOff)
        {
            throw new NotImplementedException();
        }

        public void EnableMarkerSignalTracking(bool onOff)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Acts on marker 1 only: it either sets the noise marker function or turns marker
        /// functions off, and then checks the error queue.
        /// </summary>
        public void EnableNoiseMarker(bool noiseMarker)
        {
            this.WriteString("*CLS");
            if (noiseMarker)
            {
                this.WriteString(":CALC:MARK1:FUNC NOIS");
                this.CheckForError();
            }
            else
            {
                this.WriteString(":CALC:MARK1:FUNC OFF");
                this.CheckForError();
            }
        }

        /// <summary>
        /// The switch compares the reply exactly and is case-sensitive, so "dbm" or a reply with
        /// extra characters falls through to the default. The default throws an InstrumentException
        /// that includes the reply text.
        /// </summary>
        public SAAmplitudeUnit GetAmplUNIT()
        {
            this.WriteString(":UNIT:Pow? ");
            string ans = this.ReadString().Replace("\\n", "");
            switch (ans)
            {
                case "DBM":
                    return SAAmplitudeUnit.DBM;
                case "DBMV":
                    return SAAmplitudeUnit.DBMV;
                case "DBMA":
                    return SAAmplitudeUnit.DBMA;
                case "V":
                    return SAAmplitudeUnit.V;
                case "W":
                    return SAAmplitudeUnit.W;
                case "A":
                    return SAAmplitudeUnit.A;
                case "DBUV":
                    return SAAmplitudeUnit.DBUV;
                case "DBUA":
                    return SAAmplitudeUnit.DBUA;
                case "DBPW":
                    return SAAmplitudeUnit.DBPW;
                case "DBUVM":
                    return SAAmplitudeUnit.DBUVM;
                case "DBUAM":
                    return SAAmplitudeUnit.DBUAM;
                case "DBPT":
                    return SAAmplitudeUnit.DBPT;
                case "DBG":
                    return SAAmplitudeUnit.DBG;
                default:
                    throw new InstrumentException("Unknown amplitude type: " + ans);
            }
        }

        public double GetAttLevel()
        {
            this.WriteString(":POW:ATT?");
            return ReadDouble();
        }
        /// <summary>
        /// Drives the same gain as EnableIntPreamp, but through POW:GAIN:STATe and without a *CLS
        /// or an error check. An instrument-side rejection therefore does not raise an exception
        /// here.
        /// </summary>
        public void SetPreAmplifire(bool OnOff)
        {
            string s;
            try
            {
                if (OnOff)
                    s = "ON";
                else
                    s = "OFF";

                this.WriteString("POW:GAIN:STATe " + s);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetPreAmplifire " + ex.Source;
                throw ex;
            }
        }
        /// <summary>
        /// Returns true only when the reply is exactly "1". A reply of "ON", or any other text,
        /// returns false.
        /// </summary>
        public bool GetPreAmplifire()
        {
            try
            {
                this.WriteString("POW:GAIN:STATe?");
                string ret = this.ReadString().Replace("\\n", "");
                if (ret == "1")
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetPreAmplifire " + ex.Source;
                throw ex;
            }
        }
        /// <summary>
        /// VID counts as LOG because SetAverageType writes VID for LOG, so a value written by the
        /// setter reads back as the same enum. LOG and VID are tested before RMS. Any other reply
        /// throws a plain Exception.
        /// </summary>
        public SAAverageType GetAverageType()
        {
            this.WriteString(":AVER:TYPE?");
            string ans = this.ReadString();
            if ((ans.ToUpper().Contains("LOG")) || (ans.ToUpper().Contains("VID")))
                return SAAverageType.LOG;
            else if (ans.ToUpper().Contains("RMS"))
                return SAAverageType.RMS;
            throw new Exception("Type not supported" + "\n");
        }

        /// <summary>
        /// The reply is divided by 1e6, so 1.5e9 becomes 1500. SetMarker relies on this when it
        /// writes the value back with a MHZ suffix.
        /// </summary>
        public double GetCenterFreq()
        {
            this.WriteString("FREQ:CENT?");
            return (this.ReadDouble() / 1000000.0);
        }

        public double GetdBperDivision()
        {
            this.WriteString("DISP:WIND:TRAC:Y:PDIV?");
            return this.ReadDouble();
        }

        public DisplayOption GetDisplayType()
        {
            throw new System.NotImplementedException();
        }

        public double GetExtAmpGaindB()
        {
            try
            {
                this.WriteString(":CORR:SA:GAIN?");
                return (this.ReadDouble());
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetExtAmpGaindB " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Scaled by 1e6 in the same way as GetCenterFreq, so a 20e6 reply returns 20.
        /// </summary>
        public double GetFreqSpan()
        {
            this.WriteString("FREQ:SPAN?");
            double result = ReadDouble();
            return result / 1e6;
        }

        /// <summary>
        /// Unlike the center, span, start and stop getters, the marker frequency is returned
        /// without the 1e6 scaling.
        /// </summary>
        public double GetMarkerFreq()
        {
            this.WriteString("CALC:MARK1:X?");
            return (this.ReadDouble());
        }

        public double GetMarkerLevel()
        {
            this.WriteString(":CALC:MARK1:Y?");
            return (this.ReadDouble());
        }

        public int GetNumAverage()
        {
            this.WriteString("AVER:COUN?");
            return (this.ReadInteger());
        }

        /// <summary>
        /// GetTrace calls this method and requires the result to equal the caller's numPts.
        /// </summary>
        public int GetNumberPoints()
        {
            this.WriteString("SWE:POIN?");
            return (this.ReadInteger());
        }

        public double GetPeakExcursion()
        {
            this.WriteString("CALC:MARK:PEAK:EXC?");
            return this.ReadDouble();
        }

        public double GetPeakThreshold()
        {
            this.WriteString("CALC:MARK:PEAK:THR?");
            return (this.ReadDouble());
        }

        /// <summary>
        /// The reply is upper-cased and matched exactly. The abbreviated replies IS95 and TETR map
        /// to IS95A and TETRA, while SetRadioStandard writes the longer forms IS95A and TETRA. Any
        /// reply not listed throws an InstrumentException.
        /// </summary>
        public RadioStandard GetRadioStandard()
        {
            this.WriteString("RAD:STAN?");
            string result = ReadString();
            result = result.Replace("\\n", "");
            result = result.ToUpper();
            switch (result)
            {
                case "NONE":
                    return RadioStandard.NONE;
                case "JSTD":
                    return RadioStandard.JSTD;
                case "IS95":
                    return RadioStandard.IS95A;
                case "GSM":
                    return RadioStandard.GSM;
                case "W3GPP":
                    return RadioStandard.W3GPP;
                case "C20001X":
                    return RadioStandard.C20001X;
                case "NADC":
                    return RadioStandard.NADC;
                case "PDC":
                    return RadioStandard.PDC;
                case "BLUE":
                    return RadioStandard.BLUETOOTH;
                case "TETR":
                    return RadioStandard.TETRA;
                case "WL802DOT11A":
                    return RadioStandard.WL802DOT11A;
                case "WL802DOT11B":
                    return RadioStandard.WL802DOT11B;
                case "WL802DOT11G":
                    return RadioStandard.WL802DOT11G;
                case "HIPERLAN2":
                    return RadioStandard.HIPERLAN2;
                case "DVBTGPN":
                    return RadioStandard.DVBTGPN;
                case "DVBTIPN":
                    return RadioStandard.DVBTIPN;
                case "FCC15":
                    return RadioStandard.FCC15;
                case "SDMBSE":
                    return RadioStandard.SDMBSE;
                case "UWBINDOOR":
                    return RadioStandard.UWBINDOOR;
            }
            throw new InstrumentException("Standard not supported");
        }

        public double GetRefLevel()
        {
            this.WriteString(":DISP:WIND:TRAC:Y:RLEV?");
            return (this.ReadDouble());
        }


        public double GetRefLevelOffset()
        {
            this.WriteString(":DISP:WIND:TRAC:Y:RLEV:OFFS?");
            return (ReadDouble());
        }

        /// <summary>
        /// Returned as the instrument reports it, with no 1e6 scaling, unlike GetStartFreq and
        /// GetStopFreq.
        /// </summary>
        public double GetResBW()
        {
            this.WriteString(":BAND:RES?");
            return (ReadDouble());
        }

        /// <summary>
        /// Start and stop are both reported in MHz. GetTrace uses the pair to rebuild the frequency
        /// axis.
        /// </summary>
        public double GetStartFreq()
        {
            this.WriteString(":FREQ:STAR?");
            double result = ReadDouble();
            return result / 1e6;
        }

        public double GetStopFreq()
        {
            this.WriteString(":FREQ:STOP?");
            double result = ReadDouble();
            return result / 1e6;
        }

        /// <summary>
        /// Seconds are turned into milliseconds, so 0.025 becomes 25. This is the same unit that
        /// SetSweepTimeMS sends.
        /// </summary>
        public double GetSweepTimeMS()
        {
            this.WriteString(":SWE:TIME?");
            return (this.ReadDouble() * 1000.0);
        }

        /// <summary>
        /// Reads trace 1 as ASCII text and pairs each value with a computed frequency. The
        /// instrument's point count must equal numPts, or an ArgumentOutOfRangeException is thrown
        /// before any trace data is requested. The frequencies are not read from the instrument.
        /// They are spread evenly from the start to the stop frequency in MHz.
        /// </summary>
        public void GetTrace(int numPts, out double[] freqList, out double[] valueList)
        {
            try
            {
                Int32 bytePerOctet = 17;
                Int32 numBytes;

                Int32 TotalNumPts = this.GetNumberPoints();
                freqList = new double[TotalNumPts];
                if (TotalNumPts != numPts)
                {
                    throw new ArgumentOutOfRangeException("Input numPts doesnt match with instruments setting of NumberPoints");
                }
                // The read size is the point count times 17. For example, 1001 points gives 17017
                // bytes.
                numBytes = (TotalNumPts) * bytePerOctet;
                valueList = new double[TotalNumPts];

                string s;
                this.WriteString(":FORM:DATA ASC");
                this.WriteString(":TRAC:DATA? TRACE1");
                string trace = this.ReadString(numBytes);

                s = trace.Replace("\\n", "");

                string[] values;

                values = s.Split(new char[] { ',' });

                // Both arrays are reallocated to the number of values actually returned, so their
                // length follows the reply rather than numPts.
                freqList = new double[values.Length];
                valueList = new double[values.Length];
                double start_freq = this.GetStartFreq();
                double stop_freq = this.GetStopFreq();
                // The step is (stop - start) / (count - 1). For example, start 1000, stop 1010 and
                // 11 values give a step of 1 and frequencies 1000, 1001 up to 1010.
                double inc = (stop_freq - start_freq) / (Convert.ToDouble(values.Length - 1));
                for (int i = 0; i < values.Length; i++)
                {
                    freqList[i] = start_freq + inc * i;
                    valueList[i] = Convert.ToDouble(values[i]);
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetTrace " + ex.Source;
                throw ex;
            }
        }
        public double GetTraceAverageResults(int traceId)
        {
            throw new System.NotImplementedException();
        }

        public double GetVbwRbwRatio()
        {
            this.WriteString(":BAND:VID:RAT?");
            return (this.ReadDouble());
        }

        public double GetVidBW()
        {
            this.WriteString(":BAND:VID?");
            return (this.ReadDouble());
        }

        public double GetVideoTriggerLevel()
        {
            this.WriteString(":TRIG:VID:LEV?");
            return (this.ReadDouble());
        }

        /// <summary>
        /// The reply counts as on when its upper-cased form contains "ON" or the raw reply contains
        /// "1". For example, "1" and "ON" return true, while "0" and "OFF" return false.
        /// </summary>
        public bool IsAverageOn()
        {
            this.WriteString(":AVER?");
            string st = this.ReadString();
            // This reads the swept averaging state set by EnableAveraging.
            if (st.ToUpper().Contains("ON") || st.Contains("1"))
                return true;
            else
                return false;
        }

        public bool IsMarkerSignalTrackingOn()
        {
            throw new System.NotImplementedException();
        }

        public bool LoadCorrectionData(int id, string fname)
        {
            throw new System.Exception(not_tested + "\n");
        }

        public void MeasureNoiseLikeSignalWMarkerPairs(double markerCenterFreq, double markerSpan)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Preset sends the system preset. Reset instead clears the status and sends *RST.
        /// </summary>
        public void Preset()
        {
            this.WriteString(":SYST:PRES");
        }

        /// <summary>
        /// *CLS comes first so that old error queue entries do not remain after the reset.
        /// </summary>
        public void Reset()
        {
            this.WriteString("*CLS");
            this.WriteString("*RST");
        }

        public bool QueryLLMarginResult()
        {
            throw new System.Exception(not_tested);
        }

        public bool QueryLimitLineResult()
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Has the instrument save its screen as a PNG on its own drive, then fetches that file as
        /// an IEEE 488.2 definite-length block. The bytes are saved locally in the format given by
        /// the extension. The capture and transfer happen before the extension is checked, so an
        /// unsupported name still costs a full screen transfer.
        /// </summary>
        public void SaveScreenToGifFile(string filename, bool reverseBitmap)
        {
            try
            {

                this.WriteString(":MMEM:STOR:SCR 'C:\\TEMP\\TEMP.PNG'");
                this.WriteString(":MMEM:DATA? 'C:\\TEMP\\TEMP.PNG'");
                // The block header starts with '#'. Next comes one ASCII digit N, then N digits
                // giving the byte count, then the data. For example, "#3512" means three count
                // digits and 512 data bytes.
                if (this.ReadByte() != 0x23)
                    throw new Exception("Invalid first byte");
                Int32 numBytesLength = Convert.ToInt32(this.ReadString(1));
                Int32 numBytes = Convert.ToInt32(this.ReadString(numBytesLength));
                byte[] content = this.Read(numBytes);

                // The extension is taken from the file name part of the path and compared
                // case-insensitively. A name with no extension gives the unsupported extension
                // exception, re-thrown with this method's Source prefix.
                if (Path.GetExtension(filename).ToUpper() == ".PNG")
                {
                    // PNG output is written unchanged, because the instrument already sent a PNG.
                    File.WriteAllBytes(filename, content);
                }
                else if (Path.GetExtension(filename).ToUpper() == ".GIF")
                {
                    // GIF and JPG outputs are decoded from the PNG bytes with System.Drawing and
                    // re-encoded in the requested format.
                    System.IO.MemoryStream ms = new System.IO.MemoryStream(content);
                    Image pngImage = Image.FromStream(ms);
                    pngImage.Save(filename, System.Drawing.Imaging.ImageFormat.Gif);
                }
                else if (Path.GetExtension(filename).ToUpper() == ".JPG")
                {
                    System.IO.MemoryStream ms = new System.IO.MemoryStream(content);
                    Image pngImage = Image.FromStream(ms);
                    pngImage.Save(filename, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                else
                    throw new Exception("Unsupported Extension requested for filename: " + filename + "\r\nSupported extensions are .GIF, .JPG, .PNG");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SaveScreenToGifFile " + ex.Source;
                throw ex;
            }
        }

        public void SaveTraceToCsvFile(string namePC, int traceId)
        {
            throw new System.NotImplementedException();
        }

        public void SelectCorrectionSet(int id, bool onoff)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Field-strength units (DBUVM, DBUAM, DBPT and DBG) switch the correction set on and pick
        /// the antenna unit through :SENS:CORR:CSET:ANT. Every other unit switches the correction
        /// set off and is set with :UNIT:POW. The one CheckForError at the end reads a single error
        /// entry after all of these writes.
        /// </summary>
        public void SetAmplUNIT(SAAmplitudeUnit type)
        {
            this.WriteString("*CLS");
            this.WriteString(":CORR:CSET:ANT?");
            string corr = this.ReadString();
            string str = "NOC";
            Boolean cor = corr.Contains(str);
            if ((type == SAAmplitudeUnit.DBUVM) || (type == SAAmplitudeUnit.DBUAM) || (type == SAAmplitudeUnit.DBPT) || (type == SAAmplitudeUnit.DBG))
            {
                this.WriteString(":SENS:CORR:CSET ON");
            }
            else
            {
                this.WriteString(":SENS:CORR:CSET OFF");
            }

            // The antenna units never send :UNIT:POW, so whatever power unit was set before stays
            // in place alongside the antenna correction.
            switch (type)
            {
                case SAAmplitudeUnit.DBM:
                    this.WriteString(":UNIT:POW DBM");
                    break;
                case SAAmplitudeUnit.DBMV:
                    this.WriteString(":UNIT:POW DBMV");
                    break;
                case SAAmplitudeUnit.DBMA:
                    this.WriteString(":UNIT:POW DBMA");
                    break;
                case SAAmplitudeUnit.V:
                    this.WriteString(":UNIT:POW V");
                    break;
                case SAAmplitudeUnit.W:
                    this.WriteString(":UNIT:POW W");
                    break;
                case SAAmplitudeUnit.A:
                    this.WriteString(":UNIT:POW A");
                    break;
                case SAAmplitudeUnit.DBUV:
                    this.WriteString(":UNIT:POW DBUV");
                    break;
                case SAAmplitudeUnit.DBUA:
                    this.WriteString(":UNIT:POW DBUA");
                    break;
                case SAAmplitudeUnit.DBUVM:
                    this.WriteString(":SENS:CORR:CSET:ANT UVM");
                    break;
                case SAAmplitudeUnit.DBUAM:
                    this.WriteString(":SENS:CORR:CSET:ANT UAM");
                    break;
                case SAAmplitudeUnit.DBPW:
                    this.WriteString(":UNIT:POW DBPW");
                    break;
                case SAAmplitudeUnit.DBPT:
                    this.WriteString(":SENS:CORR:CSET:ANT PTES");
                    break;
                case SAAmplitudeUnit.DBG:
                    this.WriteString(":SENS:CORR:CSET:ANT GAUS");
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Amplitude Unit", type, "Unsupported amplitude Unit");
            }

            this.CheckForError();
        }

        /// <summary>
        /// The value is appended without a unit or error check. The + operator formats it with the
        /// current culture.
        /// </summary>
        public void SetAttLevel(double value)
        {

            this.WriteString(":POW:ATT " + value);
        }

        public virtual void SetAttLevelAuto()
        {
            this.WriteString("*CLS");
            this.WriteString("POW:RF:ATT:AUTO ON");
            this.CheckForError();
        }

        /// <summary>
        /// LOG is written as VID. GetAverageType accepts VID and returns LOG again, so the pair
        /// round-trips.
        /// </summary>
        public void SetAverageType(SAAverageType average)
        {
            string cmdString;
            switch (average)
            {
                case SAAverageType.LOG:
                    cmdString = ":AVERAGE:TYPE VID";
                    break;
                case SAAverageType.RMS:
                    cmdString = ":AVERAGE:TYPE RMS";
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Average Type", average, "Unsupported average type");
            }
            this.WriteString(cmdString);
        }

        /// <summary>
        /// InvariantCulture keeps the decimal point as "." on every machine, so 2.5 with MHZ is
        /// sent as ":FREQ:CENT 2.5 MHz".
        /// </summary>
        public void SetCenterFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            String command = ":FREQ:CENT ";
            switch (freqUnit)
            {
                case SAFrequencyUnit.HZ:
                    this.WriteString(command + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Hz");
                    break;
                case SAFrequencyUnit.KHZ:
                    this.WriteString(command + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + " KHz");
                    break;
                case SAFrequencyUnit.MHZ:
                    this.WriteString(command + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + " MHz");
                    break;
                case SAFrequencyUnit.GHZ:
                    this.WriteString(command + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + " GHz");
                    break;
                default:
                    throw new System.ArgumentException("Unit not supported");

            }
        }

        public void SetContinuousSweep()
        {
            this.WriteString(":INIT:CONT ON");
        }

        /// <summary>
        /// AUTO turns automatic detector selection on instead of naming a function. SMP is written
        /// as SAMP. The other options use their enum names as the function.
        /// </summary>
        public void SetDetectorType(DetectionTypeOption value)
        {
            switch (value)
            {
                case DetectionTypeOption.AUTO:
                    this.WriteString(":DET:AUTO ON");
                    break;
                case DetectionTypeOption.AVE:
                    this.WriteString(":DET:FUNC AVER");
                    break;
                case DetectionTypeOption.EAV:
                    this.WriteString(":DET:FUNC EAV");
                    break;
                case DetectionTypeOption.EPOS:
                    this.WriteString(":DET:FUNC EPOS");
                    break;
                case DetectionTypeOption.MPOS:
                    this.WriteString(":DET:FUNC MPOS");
                    break;
                case DetectionTypeOption.NEG:
                    this.WriteString(":DET:FUNC NEG");
                    break;
                case DetectionTypeOption.NORM:
                    this.WriteString(":DET:FUNC NORM");
                    break;
                case DetectionTypeOption.POS:
                    this.WriteString(":DET:FUNC POS");
                    break;
                case DetectionTypeOption.QPE:
                    this.WriteString(":DET:FUNC QPE");
                    break;
                case DetectionTypeOption.RMS:
                    this.WriteString(":DET:FUNC RMS");
                    break;
                case DetectionTypeOption.SMP:
                    this.WriteString(":DET:FUNC SAMP");
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Input Detector Type not supported");
            }

            this.CheckForError();
        }

        /// <summary>
        /// NORMal is written as WRIT. The other three options use their own names.
        /// </summary>
        public void SetTraceType(TraceTypeOption traceType)
        {
            switch (traceType)
            {
                case TraceTypeOption.NORMal:
                    this.WriteString("TRAC:TYPE WRIT");
                    break;
                case TraceTypeOption.AVER:
                    this.WriteString("TRAC:TYPE AVER");
                    break;
                case TraceTypeOption.MAXH:
                    this.WriteString("TRAC:TYPE MAXH");
                    break;
                case TraceTypeOption.MINH:
                    this.WriteString("TRAC:TYPE MINH");
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Input traceType not supported");
            }

            this.CheckForError();
        }

        /// <summary>
        /// RBW maps to DB6 and IDBC maps to DB3. Three_dB and ENBW throw before anything is
        /// written, with "BidWidth" or "ENBW" in the message.
        /// </summary>
        public void SetRBWType(RBWType rbwType)
        {
            switch (rbwType)
            {
                case RBWType.RBW:
                    this.WriteString(":ACPower:BWIDth:TYPE DB6");
                    break;
                case RBWType.IDBC:
                    this.WriteString(":ACPower:BWIDth:TYPE DB3");
                    break;
                case RBWType.Three_dB:
                case RBWType.ENBW:
                    {
                        string type = rbwType == RBWType.Three_dB ? "BidWidth" : "ENBW";
                        throw new ArgumentOutOfRangeException("Input rbwType (" + type + ") not supported");

                    }
                default:
                    throw new ArgumentOutOfRangeException("Input rbwType not supported");
            }

            this.CheckForError();
        }

        /// <summary>
        /// fftWidth is given in hertz and capped at the widest bandwidth option found in the option
        /// reply. B40 is checked first, then B25, then B10. For example, a request for 30e6 with
        /// B25 is capped to 25e6 and sent as "25MHz". When none of the three is present the cap is
        /// 0, so any positive request is sent as "0kHz".
        /// </summary>
        public void SetFFTWidth(double fftWidth)
        {
            double maxFFTWindow = 0d;
            this.WriteString("*CLS");
            String cmd1 = ":SYST:OPT?";
            this.WriteString(cmd1);
            string reply = this.ReadString();//EXAN A1A B10 B25 B40 PC1 PC2 PC3 PC4
            if (reply.Contains("B40"))
            {
                maxFFTWindow = 40e6;
            }
            else if (reply.Contains("B25"))
            {
                maxFFTWindow = 25e6;
            }
            else if (reply.Contains("B10"))
            {
                maxFFTWindow = 10e6;
            }
            if (fftWidth > maxFFTWindow)
                fftWidth = maxFFTWindow;
            String cmd = ":SWE:FFT:WIDT ";

            string unit;

            // Exactly 1e6 goes to the MHz branch and is sent as "1MHz". A request of 500e3 is sent
            // as "500kHz".
            if (fftWidth >= 1e6)
            {
                fftWidth = fftWidth / 1000000.0;
                unit = "MHz";
            }
            else
            {
                fftWidth = fftWidth / 1000.0;
                unit = "kHz";
            }

            cmd1 = cmd + fftWidth + unit;
            this.WriteString(cmd1);
            this.CheckForError();
        }

        /// <summary>
        /// FlatTop maps to FLAT and every other listed window maps to GAUS. A value that is not
        /// listed writes nothing, but CheckForError still runs.
        /// </summary>
        public void SetFFTWindowType(FFTWindowType fftWindowType)
        {
            this.WriteString("*CLS");
            switch (fftWindowType)
            {
                case FFTWindowType.FlatTop:
                    this.WriteString(":LIST:BAND:RES:TYPE FLAT");
                    break;
                case FFTWindowType.Hamming:
                case FFTWindowType.Hanning:
                case FFTWindowType.BARTLETT:
                case FFTWindowType.Blackman:
                case FFTWindowType.KAISER:
                case FFTWindowType.DOLPH_TCH:
                case FFTWindowType.FLAT_TOP_MIL:
                case FFTWindowType.FLAT_TOP_KEYSIGHT:
                case FFTWindowType.BlackmanHarris:
                    this.WriteString(":LIST:BAND:RES:TYPE GAUS");
                    break;
            }

            this.CheckForError();
        }

        public void SetIFFilter(IFFilterType ifFilterType)
        {
            try
            {
                throw new System.Exception("SetIFFilter() Not implemented yet.");

            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetIFFilter " + ex.Source;
                throw ex;
            }
        }

        public void SetDisplayLineLevel(double value)
        {
            this.WriteString(":DISP:WIND:TRAC:Y:DLIN " + value);
        }

        /// <summary>
        /// Trace letters A, B and C map to traces 1, 2 and 3. CLEAR_A writes the trace and starts a
        /// sweep with INIT. CLEAR_B and CLEAR_C do the same and then blank their trace again.
        /// </summary>
        public void SetDisplayType(DisplayOption DisplayType)
        {
            try
            {
                switch (DisplayType)
                {
                    case DisplayOption.BLANK1:
                        this.WriteString(":TRAC1:MODE BLAN");
                        break;
                    case DisplayOption.BLANK2:
                        this.WriteString(":TRAC2:MODE BLAN");
                        break;
                    case DisplayOption.BLANK3:
                        this.WriteString(":TRAC3:MODE BLAN");
                        break;
                    case DisplayOption.CLEAR_A:
                        this.WriteString(":TRAC1:MODE WRIT");
                        this.WriteString("INIT");
                        break;
                    case DisplayOption.CLEAR_B:
                        this.WriteString(":TRAC2:MODE WRIT");
                        this.WriteString("INIT");
                        this.WriteString(":TRAC2:MODE BLAN");
                        break;
                    case DisplayOption.CLEAR_C:
                        this.WriteString(":TRAC3:MODE WRIT");
                        this.WriteString("INIT");
                        this.WriteString(":TRAC3:MODE BLAN");
                        break;
                    case DisplayOption.VIEW_A:
                        this.WriteString("TRAC1:MODE VIEW");
                        break;
                    case DisplayOption.VIEW_B:
                        this.WriteString("TRAC2:MODE VIEW");
                        break;
                    case DisplayOption.VIEW_C:
                        this.WriteString("TRAC3:MODE VIEW");
                        break;
                    case DisplayOption.WRITE_A:
                        this.WriteString(":TRAC1:MODE WRIT");
                        break;
                    case DisplayOption.WRITE_B:
                        this.WriteString(":TRAC2:MODE WRIT");
                        break;
                    case DisplayOption.WRITE_C:
                        this.WriteString(":TRAC3:MODE WRIT");
                        break;
                    case DisplayOption.MAX_HOLD_A:
                        this.WriteString(":TRAC1:MODE MAXH");
                        break;
                    case DisplayOption.MAX_HOLD_B:
                        this.WriteString(":TRAC2:MODE MAXH");
                        break;
                    case DisplayOption.MAX_HOLD_C:
                        this.WriteString(":TRAC3:MODE MAXH");
                        break;
                    case DisplayOption.MIN_HOLD_A:
                        this.WriteString(":TRAC1:MODE MINH");
                        break;
                    case DisplayOption.MIN_HOLD_B:
                        this.WriteString(":TRAC2:MODE MINH");
                        break;
                    case DisplayOption.MIN_HOLD_C:
                        this.WriteString(":TRAC3:MODE MINH");
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Display Option", DisplayType, "Unsupported display option");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetDisplayType " + ex.Source;
                throw ex;
            }
        }

        public void SetExtAmpGaindB(double gain)
        {
            this.WriteString(":CORR:SA:GAIN " + gain);
        }

        /// <summary>
        /// The unit is the enum member name placed straight after the number, so 20 with MHZ
        /// becomes ":FREQ:SPAN 20MHZ".
        /// </summary>
        public void SetFreqSpan(double Frequency, SAFrequencyUnit freqUnit)
        {
            string command = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":FREQ:SPAN {0}{1}", Frequency, freqUnit);
            this.WriteString(command);
        }

        /// <summary>
        /// Selects SA unconditionally and leaves isSAMode as it is, unlike SetSAMode.
        /// </summary>
        public void SetIntoSAMode()
        {
            this.WriteString("INST:SEL SA");
        }

        public void SetLLMargin(double margin)
        {
            throw new System.NotImplementedException();
        }

        public void SetLimitLine(double[] freq, double[] amplitude, bool[] connect)
        {
            throw new NotImplementedException();
        }

        public void SetLimitLine(string fileName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// markerID must be between 1 and 12 inclusive. NORMAL is replaced with POSITION. The enum
        /// names are formatted straight into the command, so marker 3 in POSITION mode gives
        /// ":CALC:{AmFmPm}:MARKer3:MODE POSITION". Invalid IDs throw a plain Exception, which is
        /// prefixed by the catch.
        /// </summary>
        public void SetMarkerMode(AnalogDemodModeType AmFmPm, int markerID, MarkerMode mode)
        {
            try
            {
                if (markerID < 1 || markerID > 12)
                {
                    throw new System.Exception("Invalid markerID! (valid values are 1-12)");
                }
                else
                {
                    if (mode == MarkerMode.NORMAL)
                    {
                        mode = MarkerMode.POSITION;
                    }
                    string command = string.Format(":CALC:{0}:MARKer{1}:MODE {2}", AmFmPm, markerID, mode);
                    this.WriteString(command);
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetMarkerMode " + ex.Source;
                throw ex;
            }
        }
        public void SetMeasOff()
        {
            throw new System.NotImplementedException();
        }

        public void SetNumAverage(int value)
        {
            this.WriteString("*CLS");
            string command = string.Format(":AVER:COUN {0}", value);
            this.WriteString(command);
            this.CheckForError();
        }

        /// <summary>
        /// GetTrace later requires the caller's numPts to match the count set here.
        /// </summary>
        public void SetNumberPoints(int NumPts)
        {
            this.WriteString("*CLS");
            string command = string.Format(":SWE:POIN  {0}", NumPts);
            this.WriteString(command);
            this.CheckForError();
        }

        public void SetPeakExcursion(double excursion)
        {
            this.WriteString(":CALC:MARK:PEAK:EXC " + excursion);
        }

        public void SetPeakThreshold(double threshold)
        {
            this.WriteString(":CALC:MARK:PEAK:THR " + threshold);
        }

        /// <summary>
        /// Each standard is written by name, except BLUETOOTH, which is written as BLUE. Unlisted
        /// values throw before anything is written.
        /// </summary>
        public void SetRadioStandard(RadioStandard RadioStd)
        {
            String s = ":RAD:STAN ";
            switch (RadioStd)
            {
                case RadioStandard.BLUETOOTH:
                    this.WriteString(s + "BLUE");
                    break;
                case RadioStandard.C20001X:
                    this.WriteString(s + "C20001X");
                    break;
                case RadioStandard.DVBTGPN:
                    this.WriteString(s + "DVBTGPN");
                    break;
                case RadioStandard.DVBTIPN:
                    this.WriteString(s + "DVBTIPN");
                    break;
                case RadioStandard.FCC15:
                    this.WriteString(s + "FCC15");
                    break;
                case RadioStandard.GSM:
                    this.WriteString(s + "GSM");
                    break;
                case RadioStandard.HIPERLAN2:
                    this.WriteString(s + "HIPERLAN2");
                    break;
                case RadioStandard.IS95A:
                    this.WriteString(s + "IS95A");
                    break;
                case RadioStandard.JSTD:
                    this.WriteString(s + "JSTD");
                    break;
                case RadioStandard.NADC:
                    this.WriteString(s + "NADC");
                    break;
                case RadioStandard.NONE:
                    this.WriteString(s + "NONE");
                    break;
                case RadioStandard.PDC:
                    this.WriteString(s + "PDC");
                    break;
                case RadioStandard.TETRA:
                    this.WriteString(s + "TETRA");
                    break;
                case RadioStandard.UWBINDOOR:
                    this.WriteString(s + "UWBINDOOR");
                    break;
                case RadioStandard.W3GPP:
                    this.WriteString(s + "W3GPP");
                    break;
                case RadioStandard.WL802DOT11A:
                    this.WriteString(s + "WL802DOT11A");
                    break;
                case RadioStandard.WL802DOT11B:
                    this.WriteString(s + "WL802DOT11B");
                    break;
                case RadioStandard.WL802DOT11G:
                    this.WriteString(s + "WL802DOT11G");
                    break;
                case RadioStandard.SDMBSE:
                    this.WriteString(s + "SDMBSE");
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Standard not supported");

            }
        }

        /// <summary>
        /// SetSAMode runs first, so the SA application is selected, if the cache says it may not
        /// be, before the error queue is cleared. The level is formatted with InvariantCulture. The
        /// offset setter below uses the current culture instead.
        /// </summary>
        public void SetRefLevel(double value)
        {
            this.SetSAMode();
            this.WriteString("*CLS");
            string command = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":DISP:WIND:TRAC:Y:RLEV {0}", value);
            this.WriteString(command);
            this.CheckForError();
        }

        public void SetRefLevelOffset(double refLvlOffset)
        {
            this.SetSAMode();
            this.WriteString("*CLS");
            string command = string.Format(":DISP:WIND:TRAC:Y:RLEV:OFFS {0}", refLvlOffset);
            this.WriteString(command);
            this.CheckForError();
        }

        /// <summary>
        /// The unit is the enum name after a space, so 3 with KHZ gives ":BAND:RES 3 KHZ".
        /// </summary>
        public void SetResBW(double rbw, SAFrequencyUnit freqUnit)
        {
            this.SetSAMode();
            this.WriteString("*CLS");
            string command = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":BAND:RES {0} {1}", rbw, freqUnit);
            this.WriteString(command);
            this.CheckForError();

        }

        public void SetResBWAuto()
        {
            this.SetSAMode();
            this.WriteString("*CLS");
            this.WriteString("BAND:AUTO ON");
            this.CheckForError();
        }

        /// <summary>
        /// Stops continuous sweeping, starts one sweep, and blocks until the *OPC? reply is read.
        /// That reply arrives when the pending operations have finished.
        /// </summary>
        public void SetSingleSweep()
        {
            this.WriteString(":INIT:CONT 0");
            this.WriteString(":INIT:IMM; *OPC?");
            this.ReadString();
        }

        /// <summary>
        /// Start and stop use the same "value space unit name" format as SetResBW, with
        /// InvariantCulture.
        /// </summary>
        public void SetStartFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            this.WriteString("*CLS");
            string command = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":FREQ:STAR {0} {1}", Frequency, freqUnit);
            this.WriteString(command);
            this.CheckForError();
        }

        public void SetStopFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            this.WriteString("*CLS");
            string command = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":FREQ:STOP {0} {1}", Frequency, freqUnit);
            this.WriteString(command);
            this.CheckForError();
        }

        public void SetSweepTimeAuto()
        {
            this.WriteString("*CLS");
            this.WriteString(":SWE:TIME:AUTO ON");
            this.CheckForError();
        }

        /// <summary>
        /// Sent with an ms suffix, matching the milliseconds returned by GetSweepTimeMS. The value
        /// itself is formatted with the current culture.
        /// </summary>
        public void SetSweepTimeMS(double time)
        {
            this.WriteString("*CLS");
            string command = string.Format(":SWE:TIME {0} ms", time);
            this.WriteString(command);
            this.CheckForError();
        }

        public void SetTraceAverageConfig(int traceId, int firstBin, int lastBin, bool useSigmaLimit, double sigmaLimit)
        {
            throw new System.NotImplementedException();
        }

        public void SetVbwRbwRatio(double ratio)
        {
            this.WriteString("*CLS");
            string command = string.Format(":BAND:VID:RAT {0}", ratio);
            this.WriteString(command);
            this.CheckForError();
        }

        /// <summary>
        /// Unlike SetVbwRbwRatio, this skips *CLS and CheckForError.
        /// </summary>
        public void SetVbwRbwRatioAuto()
        {
            this.WriteString("BAND:VID:RAT:AUTO ON");
        }

        /// <summary>
        /// Like the other bandwidth setters, this calls SetSAMode first and sends the unit as the
        /// enum name after a space.
        /// </summary>
        public void SetVidBW(double videoBW, SAFrequencyUnit unit)
        {
            this.SetSAMode();
            this.WriteString("*CLS");
            string command = String.Format(System.Globalization.CultureInfo.InvariantCulture, "BAND:VID {0} {1}", videoBW, unit);
            this.WriteString(command);
            this.CheckForError();
        }

        public void SetVidBWAuto()
        {
            this.SetSAMode();
            this.WriteString("*CLS");
            this.WriteString("BWID:VID:AUTO ON");
            this.CheckForError();
        }

        public void SetdBperDivision(double value)
        {
            this.WriteString(":DISP:WIND:TRAC:Y:PDIV " + value);
        }
        /// <summary>
        /// Writes the mode without a marker number. NORMAL is not among the accepted modes and
        /// throws, while the MarkerNumber overload below does accept it.
        /// </summary>
        public void SetMarkerMode(MarkerMode markerMode)
        {
            try
            {
                string cmd = "";
                if (markerMode == MarkerMode.POSITION)
                {
                    cmd = "POSITION";
                }
                else if (markerMode == MarkerMode.DELTA)
                {
                    cmd = "DELTA";
                }
                else if (markerMode == MarkerMode.BAND)
                {
                    cmd = "BAND";
                }
                else if (markerMode == MarkerMode.SPAN)
                {
                    cmd = "SPAN";
                }
                else if (markerMode == MarkerMode.OFF)
                {
                    cmd = "OFF";
                }
                else if (markerMode == MarkerMode.FIXed)
                {
                    cmd = "FIX";
                }
                else
                {
                    throw new System.Exception("Unsupported marker mode: " + markerMode.ToString());
                }
                this.WriteString(":CALC:MARK:MODE " + cmd);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetMarkerMode " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Waits 300 ms first, then turns marker 1 on and puts it on trace 1, each step followed by
        /// its own error check. It then moves the marker to an absolute position and applies the
        /// optional peak step. An absolute position not named in the switch sends nothing.
        /// </summary>
        public void SetMarker(SAAbsolutePosition absolutePosition, SAPositionOffset offSet, double frequency, SAFrequencyUnit unit)
        {
            System.Threading.Thread.Sleep(300);

            string command;
            int iOffset = 0;

            this.WriteString("*CLS");
            this.WriteString(":CALC:MARK1:STAT ON");
            this.CheckForError();

            this.WriteString("*CLS");
            this.WriteString(":CALC:MARK1:TRAC 1");
            this.CheckForError();

            this.WriteString("*CLS");
            switch (absolutePosition)
            {
                case SAAbsolutePosition.MIN:
                    this.WriteString(":CALC:MARK1:MIN");
                    break;
                case SAAbsolutePosition.CENTER_FREQ:
                    // Reads the center in MHz and writes it back with a MHZ suffix. For example, a
                    // center of 1500 gives ":CALC:MARK1:X 1500 MHZ".
                    this.WriteString(":CALC:MARK1:X " + GetCenterFreq().ToString(System.Globalization.CultureInfo.InvariantCulture) + " MHZ");
                    break;
                case SAAbsolutePosition.PEAK:
                    this.WriteString(":CALC:MARK1:MAX");
                    break;
                case SAAbsolutePosition.USER_DEFINED_FREQUENCY:
                    // No space before the unit here, so 2.4 with GHZ becomes ":CALC:MARK1:X
                    // 2.4GHZ".
                    command = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":CALC:MARK1:X {0}{1}", frequency, unit);
                    this.WriteString(command);
                    break;
                case SAAbsolutePosition.USER_DEFINED_TRACE_BIN:
                    // The frequency argument is used as a bin index. Convert.ToInt32 rounds to the
                    // nearest integer, with ties going to even, so 10.5 gives 10 and 11.5 gives
                    // 12.
                    iOffset = Convert.ToInt32(frequency);
                    command = string.Format(":CALC:MARK1:X:POS {0}", iOffset);
                    this.WriteString(command);
                    break;
            }

            // The peak step is applied after the absolute positioning above.
            switch (offSet)
            {
                case SAPositionOffset.NEXT_PEAK:
                    this.WriteString(":CALC:MARK1:MAX:NEXT");
                    break;
                case SAPositionOffset.NEXT_PEAK_LEFT:
                    this.WriteString(":CALC:MARK1:MAX:LEFT");
                    break;
                case SAPositionOffset.NEXT_PEAK_RIGHT:
                    this.WriteString(":CALC:MARK1:MAX:RIGHT");
                    break;
                case SAPositionOffset.NONE:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Position Offset", offSet, "Unsupported position offset");
            }
            // One check covers the positioning and peak commands sent since the *CLS at the start
            // of the positioning step.
            this.CheckForError();
            this.WriteString("*WAI");

        }

        /// <summary>
        /// The trigger source is written before the level is range-checked. When the level is out
        /// of range, the source has already changed by the time the exception is thrown. Both range
        /// bounds are exclusive. For example, a level of exactly 5 is rejected for the external
        /// inputs.
        /// </summary>
        public void SetVideoTriggerMode(VideoTriggerMode triggerMode, double traceLevel, bool positiveSlope)
        {
            this.WriteString("*CLS");
            try
            {
                switch (triggerMode)
                {
                    case VideoTriggerMode.EXT2:
                        this.WriteString(":TRIG:SOUR EXT2");
                        if (traceLevel > -5 && traceLevel < 5)
                        {
                            this.WriteString(":TRIG:EXT2:LEV " + traceLevel);
                        }
                        else
                            throw new ArgumentOutOfRangeException("Trace Level", traceLevel, "Trace Level out of range (must be -5 to 5)");
                        if (positiveSlope)
                        {
                            this.WriteString(":TRIG:EXT2:SLOP POS");
                        }
                        else
                        {
                            this.WriteString(":TRIG:EXT2:SLOP NEG");
                        }
                        break;
                    // EXTERNAL selects input 1, and EXT2 selects input 2. Both accept levels
                    // strictly between -5 and 5.
                    case VideoTriggerMode.EXTERNAL:
                        this.WriteString(":TRIG:SOUR EXT1");
                        if (traceLevel > -5 && traceLevel < 5)
                        {
                            this.WriteString(":TRIG:EXT1:LEV " + traceLevel);
                        }
                        else
                            throw new ArgumentOutOfRangeException("Trace Level", traceLevel, "Trace Level out of range (must be -5 to 5)");

                        if (positiveSlope)
                        {
                            this.WriteString(":TRIG:EXT1:SLOP POS");
                        }
                        else
                        {
                            this.WriteString(":TRIG:EXT1:SLOP NEG");
                        }
                        break;
                    // FREE ignores the level and the slope and is the only case with an error
                    // check.
                    case VideoTriggerMode.FREE:
                        this.WriteString(":TRIG:SOUR IMM");
                        this.CheckForError();
                        break;
                    // LINE uses only the slope, and TV below uses neither the level nor the slope.
                    case VideoTriggerMode.LINE:
                        this.WriteString(":TRIG:SOUR LINE");
                        if (positiveSlope)
                        {
                            this.WriteString(":TRIG:LINE:SLOP POS");
                        }
                        else
                        {
                            this.WriteString(":TRIG:LINE:SLOP NEG");
                        }
                        break;
                    // RF burst levels must lie strictly between -200 and 100 and are sent as
                    // absolute levels.
                    case VideoTriggerMode.RFBURST:
                        this.WriteString(":TRIG:SOUR RFB");
                        if (traceLevel > -200 && traceLevel < 100)
                        {
                            this.WriteString(":TRIG:RFB:LEV:ABS " + traceLevel);
                        }
                        else
                            throw new ArgumentOutOfRangeException("Trace Level", traceLevel, "Trace Level out of range (must be -200 to 100)");

                        if (positiveSlope)
                        {
                            this.WriteString(":TRIG:RFB:SLOP POS");
                        }
                        else
                        {
                            this.WriteString(":TRIG:RFB:SLOP NEG");
                        }
                        break;
                    case VideoTriggerMode.TV:
                        this.WriteString(":TRIG:SOUR TV");
                        break;
                    // Video trigger levels must lie strictly between -170 and 30.
                    case VideoTriggerMode.VIDEO:
                        this.WriteString(":TRIG:SOUR VID");
                        if (traceLevel > -170 && traceLevel < 30)
                        {
                            this.WriteString(":TRIG:VID:LEV " + traceLevel);
                        }
                        else
                            throw new ArgumentOutOfRangeException("Trace Level", traceLevel, "Trace Level out of range (must be -170 to 30)");
                        if (positiveSlope)
                        {
                            this.WriteString(":TRIG:VID:SLOP POS");
                        }
                        else
                        {
                            this.WriteString(":TRIG:VID:SLOP NEG");
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Trigger Mode", triggerMode, "Unsupported trigger mode");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetVideoTriggerMode " + ex.Source;
                throw ex;
            }
        }
        public void StartAveraging()
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Starts a sweep and returns at once. *OPC sets the operation complete bit when the sweep
        /// ends, and WaitCommandComplete can poll for that bit.
        /// </summary>
        public void StartSweep()
        {
            this.WriteString("INIT; *OPC");
        }

        #endregion

        #region July 08, 2008 Additional Functions

        public void SetOptmizedRefLevel()
        {
            throw new System.NotImplementedException();
        }
        #endregion

        /// <summary>
        /// The marker enum name goes into the command as it stands, and the width is sent in kHz.
        /// </summary>
        public void SetMarkerWidth(MarkerNumber marker, double widthKHz)
        {
            string command = string.Format(":CALC:{0}:FUNC:SPAN {1}KHZ", marker, widthKHz);
            this.WriteString(command);
        }
        /// <summary>
        /// NORMAL maps to NORM and POSITION maps to POS. The other modes use their own names.
        /// </summary>
        public void SetMarkerMode(MarkerNumber marker, MarkerMode markerMode)
        {
            String command = String.Format("CALC:{0}:MODE ", marker);
            switch (markerMode)
            {
                case MarkerMode.NORMAL:
                    command += "NORM";
                    break;
                case MarkerMode.POSITION:
                    command += "POS";
                    break;
                case MarkerMode.BAND:
                    command += "BAND";
                    break;
                case MarkerMode.DELTA:
                    command += "DELTA";
                    break;
                case MarkerMode.FIXed:
                    command += "FIX";
                    break;
                case MarkerMode.OFF:
                    command += "OFF";
                    break;
                case MarkerMode.SPAN:
                    command += "SPAN";
                    break;
                default:
                    this.WriteString("CALC:MARK1:MODE NORM");
                    break;
            }
            this.WriteString(command);
        }

        #region ISpectrumAnalyzer_ChannelPowerMeasurement Members

        /// <summary>
        /// Only makes sure the SA application is selected. Neither mode flag is touched.
        /// </summary>
        public void SetIntoCHPMode()
        {
            if (!IsSAinSAMode())
                SetIntoSAMode();
        }
        /// <summary>
        /// Averaging count and termination are sent only when averaging is on, and the filter alpha
        /// only when the RRC filter is on. Both integBW and span are taken as MHz. optRefLevel
        /// turns automatic ranging on continuously. The final INIT starts the measurement.
        /// </summary>
        public void ConfigChPwr(ChannelPowerParams Param)
        {
            this.WriteString(":CONF:CHP");
            string cmd = string.Format(":CHP:AVER {0}", Param.averageOn ? "ON" : "OFF");
            this.WriteString(cmd);

            if (Param.averageOn)
            {
                cmd = string.Format(":CHP:AVER:COUNT {0}", Param.averageNum);
                this.WriteString(cmd);

                if (Param.averageTerminationControl == AveragingMode.EXPONENTIAL)
                {
                    cmd = string.Format(":CHP:AVER:TCON EXP");
                }
                else
                {
                    cmd = string.Format(":CHP:AVER:TCON REP");
                }
                this.WriteString(cmd);
            }

            cmd = string.Format(":CHP:BAND:INT {0} MHZ", Param.integBW);
            this.WriteString(cmd);
            cmd = string.Format(":CHP:FREQ:SPAN {0} MHZ", Param.span);
            this.WriteString(cmd);

            cmd = string.Format(":CHP:FILT {0}", Param.rrcFilterOn ? "ON" : "OFF");
            this.WriteString(cmd);

            if (Param.rrcFilterOn)
            {
                cmd = string.Format("CHP:FILT:ALPHA {0}", Param.filterAlpha);
                this.WriteString(cmd);
            }

            if (Param.optRefLevel)
            {
                this.WriteString(":POW:RANG:AUTO ON");
            }

            this.WriteString("INIT");
        }

        /// <summary>
        /// Reads the channel power result without triggering a new measurement. A reply with fewer
        /// than two fields throws IndexOutOfRangeException.
        /// </summary>
        public ChannelPowerResults MeasureChPwr()
        {
            ChannelPowerResults result;
            this.WriteString(":READ:CHP?");
            string ret = this.ReadString().Replace("\\n", "");
            string[] items = ret.Split(new char[] { ',' });
            result.channelPower = Convert.ToDouble(items[0]);
            result.powerSpectralDensity = Convert.ToDouble(items[1]);
            return result;
        }
        #endregion

        #region ISpectrumAnalyzer_OBWMeasurement Members

        public void SetIntoOBWMode()
        {
            if (!IsSAinSAMode())
            {
                SetIntoSAMode();
            }
        }

        /// <summary>
        /// averageState counts as on only when it equals 1. Any other number turns averaging off
        /// and skips the termination and count settings. The span is sent as MHz, and INIT starts
        /// the measurement.
        /// </summary>
        public void ConfigOBW(OccupiedBandwidthParams Param)
        {
            this.WriteString(":CONF:OBW");
            this.WriteString(":OBW:AVER " + (Param.averageState == 1 ? "ON" : "OFF"));

            if (Param.averageState == 1)
            {
                this.WriteString(":OBW:AVER:TCON " + (Param.averageTerminationControl == AveragingMode.REPEAT ? "REP" : "EXP"));
                this.WriteString(":OBW:AVER:COUN " + Param.averageCount);
            }
            this.WriteString(":OBW:FREQ:SPAN " + Param.span + "MHZ");
            this.WriteString("INIT");
        }

        /// <summary>
        /// The bandwidth is divided by 1e6, so 4.2e6 becomes 4.2. The carrier power is stored
        /// unchanged.
        /// </summary>
        public OccupiedBandwidthResults MeasureOBW()
        {
            OccupiedBandwidthResults result = new OccupiedBandwidthResults();
            this.WriteString(":READ:OBW?");
            string ret = this.ReadString().Replace("\\n", "");
            string[] items = ret.Split(new char[] { ',' });

            result.occupiedBandwidth = Convert.ToDouble(items[0]) / 1e6;
            result.absoluteCarrierPower = Convert.ToDouble(items[1]);

            return result;
        }
        /// <summary>
        /// Reads one entry from the instrument's error queue and splits it at commas. Only a code
        /// field whose text is exactly "+0" counts as no error. Otherwise the queue is cleared and
        /// an InstrumentException is thrown with the text of the second field. For example,
        /// "-113,\"Undefined header\"" throws "Error: \"Undefined header\"".
        /// </summary>
        public void CheckForError()
        {
            this.WriteString("SYST:ERR?");
            string ret = ReadString();
            string[] ans = ret.Split(new char[] { ',' });
            if (!ans[0].ToString().Equals("+0"))
            {
                this.WriteString("*CLS");
                throw new InstrumentException("Error: " + ans[1]);
            }
        }

        /// <summary>
        /// A timeout of -1 blocks on *OPC? instead of polling. Otherwise bit 0 of the event status
        /// register, operation complete, is read up to timeOutMs + 1 times with a 1 ms sleep
        /// between reads. Each loop also costs a bus round trip, so the real wait is longer than
        /// timeOutMs. A zero or other negative timeout reads once and throws unless the bit is
        /// already set.
        /// </summary>
        public void WaitCommandComplete(int timeOutMs)
        {
            if (timeOutMs == -1)
            {
                this.WriteString("*OPC?");
                this.ReadString();
                return;
            }

            byte x = this.GetESR();
            int count = 0;
            while ((x & 0x01) == 0 && count++ < timeOutMs)
            {
                x = this.GetESR();
                System.Threading.Thread.Sleep(1);
            }
            if ((x & 0x01) == 0)
                throw new Exception("Command not completed.");
        }


        #endregion


        /// <summary>
        /// Sends :CONF:CHP and waits 500 ms only on the first call for this instance, as tracked by
        /// isCPMode. It then writes the averaging, bandwidth, span and filter settings. Unlike
        /// ConfigChPwr, it does not end with INIT, and it requests automatic ranging only once.
        /// </summary>
        public void ConfigureChannelPower(ChannelPowerParams cppParams)
        {
            try
            {
                if (!isCPMode)
                {
                    isCPMode = true;
                    this.WriteString(":CONF:CHP");
                    System.Threading.Thread.Sleep(500);
                }
                string cmd = string.Format(":CHP:AVER {0}", cppParams.averageOn ? "ON" : "OFF");
                this.WriteString(cmd);

                if (cppParams.averageOn)
                {
                    cmd = string.Format(":CHP:AVER:COUNT {0}", cppParams.averageNum);
                    this.WriteString(cmd);

                    if (cppParams.averageTerminationControl == AveragingMode.EXPONENTIAL)
                    {
                        cmd = string.Format(":CHP:AVER:TCON EXP");
                    }
                    else
                    {
                        cmd = string.Format(":CHP:AVER:TCON REP");
                    }
                    this.WriteString(cmd);
                }

                cmd = string.Format(":CHP:BAND:INT {0} MHZ", cppParams.integBW);
                this.WriteString(cmd);

                // The span is given in hertz and converted here, so 5e6 is sent as "5 MHZ".
                // integBW above is sent unscaled as MHz.
                cmd = string.Format(":CHP:FREQ:SPAN {0} MHZ", cppParams.span / 1e6);
                this.WriteString(cmd);

                cmd = string.Format(":CHP:FILT {0}", cppParams.rrcFilterOn ? "ON" : "OFF");
                this.WriteString(cmd);

                if (cppParams.rrcFilterOn)
                {
                    cmd = string.Format("CHP:FILT:ALPHA {0}", cppParams.filterAlpha);
                    this.WriteString(cmd);
                }

                if (cppParams.optRefLevel)
                {
                    this.WriteString(":POW:RANG:AUTO ONCE");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "ConfigureChannelPower " + ex.Source;
                throw ex;
            }
        }

        public void ConfigureChannelPowerBW(ChannelPowerBWParams cpbwParams)
        {
            throw new NotImplementedException();
        }

        public void ConfigureChannelPowerDetectorTraceType(ChannelPowerDTParams cpdtParams)
        {
            throw new NotImplementedException();
        }

        public void ConfigureChannelPowerSweepTimeMS(double time)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Forwards to ConfigureChannelPower, whose catch has already added its prefix. The prefix
        /// is added a second time here, so a Source of "X" becomes "SA_EXAN9010A:
        /// ConfigureChannelPower SA_EXAN9010A: ConfigureChannelPower X".
        /// </summary>
        public void ConfigureChannelPowerUpperBand1Ghz(ChannelPowerParams cppParams)
        {
            try
            {
                this.ConfigureChannelPower(cppParams);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "ConfigureChannelPower " + ex.Source;
                throw ex;
            }
        }

        public void ConfigureCodeDomainPower(CodeDomainPowerParams cdpParams)
        {
            throw new NotImplementedException();
        }

        public void ConfigureInterModulation(InterModulationParams imParams)
        {
            throw new NotImplementedException();
        }

        public void ConfigureMeasureOff()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This catch adds only the method name to the Source, without Header.
        /// </summary>
        public void ConfigureMeasureOffMarker()
        {
            try
            {
                this.WriteString(":CALC:MARK:FUNC Off");
                this.CheckForError();
            }
            catch (Exception ex)
            {
                ex.Source = "ConfigureMeasureOffMarker " + ex.Source;
                throw ex;
            }
        }

        public void ConfigureModulationAccuracy(ModulationAccuracyParams maParams)
        {
            throw new NotImplementedException();
        }

        public void ConfigureOccupiedBandwidth(OccupiedBandwidthParams obParams)
        {
            throw new NotImplementedException();
        }

        #region ISpectrumAnalyzer_OneButtonMeasurement Members

        public virtual void ConfigureOneButtonACP(SAACPConfig configParam)
        {
            throw new NotImplementedException();
        }

        public void ConfigurePowerVsTime(PowerVsTimeParams pvtParams)
        {
            throw new NotImplementedException();
        }

        public ChannelPowerResults GetChannelPower()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reads the channel power result without triggering a measurement, so it returns whatever
        /// the current channel power setup last produced. Errors are tagged with the name
        /// GetChannelPower.
        /// </summary>
        public ChannelPowerResults GetChannelPowerUpperBand1Ghz()
        {
            try
            {
                this.WriteString(":READ:CHP?");
                string ret = this.ReadString().Replace("\\n", "").Replace("\\r", "");
                string[] items = ret.Split(new char[] { ',' });

                ChannelPowerResults result;
                result.channelPower = Convert.ToDouble(items[0]);
                result.powerSpectralDensity = Convert.ToDouble(items[1]);
                return result;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetChannelPower " + ex.Source;
                throw ex;
            }
        }

        public void GetCodeDomainPower(out CodeDomainPowerResults cdpResults)
        {
            throw new NotImplementedException();
        }

        public void GetInterModulation(out InterModulationResults imResults)
        {
            throw new NotImplementedException();
        }

        public void GetModulationAccuracy(out ModulationAccuracyResults maResults)
        {
            throw new NotImplementedException();
        }

        public void GetOccupiedBandwidth(out OccupiedBandwidthResults obResults)
        {
            throw new NotImplementedException();
        }

        public virtual void GetOneButtonACP(out SAACPResult acpResult)
        {
            throw new NotImplementedException();
        }

        public virtual void GetOneButtonACPAvgNum(out bool onOff, out int number)
        {
            throw new NotImplementedException();
        }

        public void GetPowerVsTime(out PowerVsTimeResults pvtResults)
        {
            throw new NotImplementedException();
        }

        public void SetOneButtonACPNoiseCorrection(bool onOff)
        {
            throw new NotImplementedException();
        }

        public virtual void SetOneButtonACPAvgNum(bool onOff, int number, AveragingMode mode)
        {
            throw new NotImplementedException();
        }

        public void SetTriggerDelay(double seconds)
        {
            throw new NotImplementedException();
        }

        public void SetTriggerDelayState(bool state)
        {
            throw new NotImplementedException();
        }
        #endregion

    }
}
