/*
 * Drives an instrument over an IEEE 488 link as a spectrum analyzer, mainly for WCDMA transmitter
 * measurements, by writing text commands with the inherited WriteString and parsing replies with
 * ReadString, ReadInteger and ReadDouble. Each WCDMA measurement is a pair of calls. First a
 * Config method makes sure the set is in WCDMA mode, switches one measurement on, and sends its
 * averaging count and, where it applies, a checked span. Then the matching Measure method sends
 * SWP, polls *OPC? every 100 ms until it reads 1, and parses each result query into a result
 * object. The state these calls share lives in the instrument: the selected standard, the RF
 * output connector and the external-loss settings, which later calls query back with STDSEL? and
 * RFOUT? to choose what to send. Several methods add the Header text to an exception's Source and
 * rethrow it.
 */
using System;
using System.Collections.Generic;
using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.SpectrumAnalyzer
{
    /// <summary>
    /// Summary description for SA_MT8820
    /// </summary>
    public class SA_MT8820 : IEEE488Instrument,
        ISpectrumAnalyzer_WCDMA, ISpectrumAnalyzer_CallBox
    {
        /// <summary>
        /// Min frequency range in MHz
        /// </summary>
        public double MinFreqRange
        {
            get
            {
                // A constant: reading this property sends no query to the instrument.
                return 30;
            }
        }

        /// <summary>
        /// Max frequency range in MHz
        /// </summary>
        public double MaxFreqRange
        {
            get
            {
                // 2.7e3 is 2700, in the same MHz unit as the 30 of MinFreqRange, and is also fixed
                // rather than queried.
                return 2.7e3;
            }
        }

        /// <summary>
        /// Max Ref level
        /// </summary>
        public double MaxRefLevel
        {
           get
            {
                // Fixed at 30 and not read from the instrument.
                return 30;
            }
        }

        /// <summary>
        /// Asks the set which standard is selected and reports whether the reply names WCDMA.
        /// EnsureWCDMA, SetIntoWCDMAMode and SetIntoSAMode all decide on the result of this query.
        /// </summary>
        private bool IsInWCDMAMode()
        {
            WriteString("STDSEL?");
            String result = ReadString();

            // The test is a case-insensitive substring match. A reply of "wcdma" counts, and so
            // does any longer reply that contains those letters; a reply without them gives false.
            if (!result.ToUpper().Contains("WCDMA"))
                return false;               

            return true;
        }

        /// <summary>
        /// Every WCDMA Config method and SetRadioStandard calls this first. It sends the mode
        /// switch only when the set is not already in WCDMA, so the switch and its completion wait
        /// are skipped when they are not needed.
        /// </summary>
        private void EnsureWCDMA()
        {
            if (!IsInWCDMAMode())
                SetIntoWCDMAMode();
        }
        #region ISpectrumAnalyzer_WCDMA Members

        /// <summary>
        /// Prefix that the catch blocks below put in front of an exception's Source, so a Source
        /// reads, for example, "SA_MT8820: SetResBW " followed by the original Source.
        /// </summary>
        public String Header
        {
            get { return "SA_MT8820: "; }
        }

        /// <summary>
        /// RBW text used in two places: WCDMAConfigACP sends it after the span, and SetResBWAuto
        /// sends it as the automatic setting.
        /// </summary>
        string KHZ_30 = "30KHZ";

        /// <summary>
        /// Accepts only the two span values 5.0 and 25.0, compared for exact double equality. For
        /// example 25 passes, while 25.000001 or 24.9 fails and makes the calling Config method
        /// throw.
        /// </summary>
        private bool SpanCheck(double freqspan)
        {
            if (freqspan == 5.0 || freqspan == 25.0)
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Accepts an RBW only when it equals one of 1, 3, 10, 30, 100 or 300 exactly. SetResBW
        /// converts its input to kHz before calling this, so these are kHz values.
        /// </summary>
        private bool RBWCheck(double resbw)
        {
            if (resbw == 1.0 || resbw == 3.0 || resbw == 10.0 || resbw == 30.0 || resbw == 100.0 || resbw == 300.0)
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Selects WCDMA, waits for the instrument to report that the operation is complete, and
        /// then reads the standard back to confirm the switch. If the confirmation fails it throws
        /// InstrumentException instead of returning.
        /// </summary>
        public void SetIntoWCDMAMode()
        {
            int count = 0;
            WriteString("STDSEL WCDMA" );
            // Sleeps 100 ms before each *OPC? query and leaves the loop only when ReadInteger
            // returns exactly 1. Any other reply, 0 for example, causes another round.
            while (count != 1)
            {
                System.Threading.Thread.Sleep(100);
                WriteString("*OPC?");
                count = ReadInteger();
            }
            // The completion poll only says the command finished, so STDSEL? is queried again to
            // check that the selected standard really is WCDMA.
            if (IsInWCDMAMode())
                return;
            else
               throw new InstrumentException("Fail to set into WCDMA mode");
            
        }

        /// <summary>
        /// Prepares the channel power measurement. Mode, on/off state and averaging are sent before
        /// the span is checked, so an invalid span throws only after those three commands have
        /// already reached the instrument.
        /// </summary>
        public void WCDMAConfigChPwr(WCDMAChannelPowerConfig configParam)
        {
            EnsureWCDMA();

            WriteString("PWR_MEAS ON");
          

            // averageNum is appended as its default text with no range check here. Any limits are
            // left to the instrument.
            WriteString("PWR_AVG " + configParam.averageNum);

            // integBW is the value checked and sent as the span. A value of 5 sends "SPMSPAN 5"; a
            // value of 10 throws.
            if (SpanCheck(configParam.integBW))
            {
                WriteString("SPMSPAN " + configParam.integBW);
            }
            else
                throw new InstrumentException("Invalid value for Span. Valid Values are 5 MHz or 25 MHz");
        }

        /// <summary>
        /// Takes one channel power reading. It does not select WCDMA or switch the measurement on,
        /// so WCDMAConfigChPwr has to run first.
        /// </summary>
        public ChannelPowerResults MeasureWCDMAChannelPower()
        {
            ChannelPowerResults measResult = new ChannelPowerResults();
            int status = 0;
            WriteString("SWP");
            // Same completion wait as SetIntoWCDMAMode: sleep, then *OPC?, repeated until the
            // reply is 1. POWER? is queried only after the sweep has finished.
            while (status != 1)
            {
                System.Threading.Thread.Sleep(100);
                WriteString("*OPC?");
                status = ReadInteger();
            }

            WriteString("POWER?");
            String result = ReadString();
            result = result.Replace("\\n", "").Replace("\\r", "");
            measResult.channelPower = Convert.ToDouble(result);

            return measResult;
            
        }

        /// <summary>
        /// Prepares the adjacent channel power measurement. It has the same step order as
        /// WCDMAConfigChPwr and, after a valid span, also fixes the RBW at the KHZ_30 value. An
        /// invalid span throws before the RBW command is sent.
        /// </summary>
        public void WCDMAConfigACP(WCDMAACPConfig configParam)
        {
            EnsureWCDMA();

            WriteString("ADJ_MEAS ON");

            WriteString("ADJ_AVG " + configParam.averageNum );
            bool chk = SpanCheck(configParam.intBW);
            if (chk)
            {
                WriteString("SPMSPAN " + configParam.intBW);
                    // The RBW is set only on the valid-span path, right after the span.
                    WriteString("SPMRBW "+ KHZ_30);
            }
            else
                throw new InstrumentException("Invalid values for Span. Valid Values are 5 MHz or 25 MHz");
        }

      
        /// <summary>
        /// Reads the main channel power and then eight adjacent-channel values, lower and upper at
        /// the "5" and "10" offsets, each in both DB and DBM form. WCDMAConfigACP must have been
        /// called first.
        /// </summary>
        public SAACPResult MeasureWCDMAACP()
        {
            SAACPResult measResult = new SAACPResult();

            WriteString ("SWP");
            int status = 0;
            // This loop queries before it sleeps, so one more 100 ms pause follows the reply of 1
            // before the results are read.
            while (status != 1)
            {
                WriteString("*OPC?");
                        status = ReadInteger();
                        System.Threading.Thread.Sleep(100);
            }

            WriteString("POWER?");
            String power = ReadString().Replace("\\n", "").Replace("\\r", "");

            // All eight query replies are read and stored as strings before any of them is parsed.
            // A reply that cannot be parsed therefore throws only after every query has been sent.
            WriteString("MODPWR? LOW10,DB");
            String lowPwr10Db = ReadString().Replace("\\n", "").Replace("\\r", "");

            WriteString("MODPWR? LOW5,DB");
            String lowPwr5Db = ReadString().Replace("\\n", "").Replace("\\r", "");

            WriteString("MODPWR? LOW10,DBM");
            String lowPwr10Dbm = ReadString().Replace("\\n", "").Replace("\\r", "");

            WriteString("MODPWR? LOW5,DBM");
            String lowPwr5Dbm = ReadString().Replace("\\n", "").Replace("\\r", "");

            WriteString("MODPWR? UP5,DBM");
            String upPwr5Dbm = ReadString().Replace("\\n", "").Replace("\\r", "");

            WriteString("MODPWR? UP10,DBM");
            String upPwr10Dbm = ReadString().Replace("\\n", "").Replace("\\r", "");

            WriteString("MODPWR? UP5,DB");
            String upPwr5Db = ReadString().Replace("\\n", "").Replace("\\r", "");

            WriteString("MODPWR? UP10,DB");
            String upPwr10Db = ReadString().Replace("\\n", "").Replace("\\r", "");

            // The arrays are filled in a fixed index order. Index 0 holds the "5" offset and index
            // 1 the "10" offset. DBM replies go to the Abs arrays and DB replies to the Ref
            // arrays, on the negative (LOW) and positive (UP) sides.
            measResult.mainChannelPower = Convert.ToDouble(power);

            measResult.negOffsetAbsPwr = new Double[2];
            measResult.negOffsetAbsPwr[0] = Convert.ToDouble(lowPwr5Dbm);
            measResult.negOffsetAbsPwr[1] = Convert.ToDouble(lowPwr10Dbm);

            measResult.negOffsetRefPwr = new Double[2];
            measResult.negOffsetRefPwr[0] = Convert.ToDouble(lowPwr5Db);
            measResult.negOffsetRefPwr[1] = Convert.ToDouble(lowPwr10Db);

            measResult.posOffsetAbsPwr = new Double[2];
            measResult.posOffsetAbsPwr[0] = Convert.ToDouble(upPwr5Dbm);
            measResult.posOffsetAbsPwr[1] = Convert.ToDouble(upPwr10Dbm);

            measResult.posOffsetRefPwr = new Double[2];
            measResult.posOffsetRefPwr[0] = Convert.ToDouble(upPwr5Db);
            measResult.posOffsetRefPwr[1] = Convert.ToDouble(upPwr10Db);
            return measResult;
        }

        /// <summary>
        /// Prepares the modulation analysis behind MeasureWCDMAQPSKEVM. Unlike the other Config
        /// methods it sends no span, so nothing here can throw an InstrumentException for bad
        /// input.
        /// </summary>
        public void WCDMAConfigQPSKEVM(WCDMAQPSKEVMConfig configParam)
        {
            EnsureWCDMA();

            WriteString("MOD_MEAS ON" );
            WriteString("MOD_AVG " + configParam.averageNum);
        }

        /// <summary>
        /// Runs a sweep, then reads eleven modulation results one query at a time, each into its
        /// own field. The MAX_ queries fill the max fields that sit beside each present value.
        /// </summary>
        public WCDMAQPSKEVMResults MeasureWCDMAQPSKEVM()
        {
            WCDMAQPSKEVMResults measResult = new WCDMAQPSKEVMResults();
            int status = 0;
            WriteString("SWP");
            while (status != 1)
            {
                WriteString("*OPC?");
                status = ReadInteger();
                System.Threading.Thread.Sleep(100);
            }

            // The evm variable is reused for each reply in turn. Each value is parsed right away,
            // so a bad reply throws before the later queries are sent.
            WriteString("EVM?");
            String evm = ReadString().Replace("\\n", "").Replace("\\r", "");
            measResult.rmsEVM = Convert.ToDouble(evm);

            WriteString("MAX_EVM?");
            evm = ReadString().Replace("\\n", "").Replace("\\r", "");
            measResult.maxRmsEVM = Convert.ToDouble(evm);

            WriteString("PVECTERR?");
            evm = ReadString().Replace("\\n", "").Replace("\\r", "");
            measResult.peakEVM = Convert.ToDouble(evm);

            WriteString("MAX_PVECTERR?");
            evm = ReadString().Replace("\\n", "").Replace("\\r", "");
            measResult.maxPeakEVM = Convert.ToDouble(evm);

            WriteString("MAGTDERR?");
            evm = ReadString().Replace("\\n", "").Replace("\\r", "");
            measResult.magError = Convert.ToDouble(evm);

            WriteString("MAX_MAGTDERR?");
            evm = ReadString().Replace("\\n", "").Replace("\\r", "");
            measResult.maxMagError = Convert.ToDouble(evm);

            WriteString ("PHASEERR?");
            evm = ReadString().Replace("\\n", "").Replace("\\r", "");
            measResult.phaseError = Convert.ToDouble(evm);

            WriteString("MAX_PHASEERR?");
            evm = ReadString().Replace("\\n", "").Replace("\\r", "");
            measResult.maxPhaseError = Convert.ToDouble(evm);

            // The carrier frequency error and its maximum are requested with the Hz unit, so
            // freqError and maxFreqError are stored exactly as the instrument returns them in that
            // unit.
            WriteString("CARRFERR? Hz" );
            evm = ReadString().Replace("\\n", "").Replace("\\r", "");
            measResult.freqError = Convert.ToDouble(evm);

            WriteString("MAX_CARRFERR? Hz");
            evm = ReadString().Replace("\\n", "").Replace("\\r", "");
            measResult.maxFreqError = Convert.ToDouble(evm);

            WriteString("ORGNOFS?" );
            evm = ReadString().Replace("\\n", "").Replace("\\r", "");
            measResult.originOffset = Convert.ToDouble(evm);

            return measResult;
        }

        /// <summary>
        /// Prepares the occupied bandwidth measurement. It follows the same order as
        /// WCDMAConfigChPwr: ensure WCDMA, switch on, averaging, then the span, which is checked
        /// and written from configParam.span.
        /// </summary>
        public void WCDMAConfigOBW(WCDMAOBWConfig configParam)
        {
            EnsureWCDMA();

            WriteString("OBW_MEAS ON");

            WriteString("OBW_AVG " + configParam.averageNum );

            bool chk = SpanCheck(configParam.span);
            if (chk)
            {
                WriteString("SPMSPAN " + configParam.span);
            }
            else
                throw new InstrumentException("Invalid value of Span. Valid values are 5 MHz and 25 MHz"); 
        }

        /// <summary>
        /// Reads the occupied bandwidth and the total power after a completed sweep. WCDMAConfigOBW
        /// must have been called first.
        /// </summary>
        public WCDMAOBWResults MeasureWCDMAOBW()
        {
            WCDMAOBWResults measResult = new WCDMAOBWResults();
            WriteString("SWP" );
            int status = 0;
            while (status != 1)
            {
                WriteString("*OPC?");
                status = ReadInteger();
                System.Threading.Thread.Sleep(100);
            }

            WriteString("OBW?");
            String result = ReadString();
            result = result.Replace("\\n", "").Replace("\\r", "");
            // The OBW reply is divided by 1e6 to give MHz. For example, a reply of 4150000 is
            // stored as 4.15.
            measResult.occupiedBWMHz = Convert.ToDouble(result) / 1e6;

            WriteString("TXPWR?");
            result = ReadString();
            result = result.Replace("\\n", "").Replace("\\r", "");
            // TXPWR? is stored as returned, with no scaling.
            measResult.totalPwr = Convert.ToDouble(result);


            return measResult;
            
        }
        #endregion

        #region ISpectrumAnalyzer Members

        public void EnableAveraging(bool onOff)
        {       
        }

        public void SetPreAmplifire(bool OnOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool GetPreAmplifire()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Always reports RMS. SetAverageType accepts only this value, so the two stay consistent.
        /// </summary>
        public SAAverageType GetAverageType()
        {
            return SAAverageType.RMS;
        }

        /// <summary>
        /// Reads the centre frequency from the OBW frequency query and divides it by 1e6. A reply
        /// of 1950000000 returns 1950.
        /// </summary>
        public double GetCenterFreq()
        {
            WriteString("OBWFREQ? CENTER");
            double result = ReadDouble()/1e6;
            return result;
        }

        /// <summary>
        /// Divides the span reply by 1e6, so a reply of 5000000 returns 5. That is the same number
        /// that SpanCheck and SetFreqSpan use.
        /// </summary>
        public double GetFreqSpan()
        {
            WriteString("SPMSPAN?");
            double result = ReadDouble() / 1e6;
            return result;
        }

        /// <summary>
        /// Unlike GetCenterFreq and GetFreqSpan, the marker frequency is returned without any
        /// scaling.
        /// </summary>
        public double GetMarkerFreq()
        {
            WriteString("ZMKRF_SPM?");
            double result = ReadDouble();
            return result;
        }

        public double GetMarkerLevel()
        {
            WriteString("ZMKRL_SPM?");
            double result = ReadDouble();
            return result;
        }

        /// <summary>
        /// Maps the STDSEL? reply to a RadioStandard by exact match after upper-casing. Unlike
        /// IsInWCDMAMode, a reply that only contains a known name matches no case here.
        /// </summary>
        public RadioStandard GetRadioStandard()
        {
            WriteString("STDSEL?");
            String result = ReadString().Replace("\\n", "").ToUpper();
            switch (result)
            {
                case "NONE":
                    return RadioStandard.NONE;                    
                case "JSTD":
                    return RadioStandard.JSTD;                    
                case "IS95A":
                    return RadioStandard.IS95;                    
                case "GSM":
                    return RadioStandard.GSM;                    
                // Both spellings of the WCDMA standard map to the same W3GPP value.
                case "WCDMA":
                case "W3GPP":
                    return RadioStandard.W3GPP;                    
                case "CDMA2000MC1":
                    return RadioStandard.C2000MC1;                    
                case "NADC":
                    return RadioStandard.NADC;                    
                case "PDC":
                    return RadioStandard.PDC;                    
                case "BLUETOOTH":
                    return RadioStandard.BLUETOOTH;                    
                case "TETRA":
                    return RadioStandard.TETRA;                    
                case "WLD802DOT11A":
                    return RadioStandard.WL802DOT11A;                    
                case "WLD802DOT11B":
                    return RadioStandard.WL802DOT11B;                    
                case "WLD802DOT11G":
                    return RadioStandard.WL802DOT11G;                    
                case "HIPERLAN2":
                    return RadioStandard.HIPERLAN2;                    
                case "DVBTGPN":
                    return RadioStandard.DVBTGPN;                    
                case "DVGTIPN":
                    return RadioStandard.DVBTIPN;                    
                case "FCC15":
                    return RadioStandard.FCC15;                    
                case "SDMBSE":
                    return RadioStandard.SDMBSE;                    
                case "UWBINDOOR":
                    return RadioStandard.UWBINDOOR;                    
                // Any reply not listed above throws InstrumentException instead of returning a
                // value.
                default:
                    throw new InstrumentException("Standard not supported");                   
            }
        }

        /// <summary>
        /// Reference level is read through the input level query ILVL?. SetRefLevel writes the same
        /// setting.
        /// </summary>
        public double GetRefLevel()
        {
            WriteString("ILVL?");
            double result = ReadDouble();
            return result;
        }

        /// <summary>
        /// The RBW reply is returned unscaled, in whatever unit the instrument reports.
        /// </summary>
        public double GetResBW()
        {
            WriteString("SPMRBW?");
            double result = ReadDouble();
            return result;
        }

        /// <summary>
        /// Sends the IEEE 488.2 reset command and does not wait for it to complete.
        /// </summary>
        public void Preset()
        {
            WriteString("*RST" );
        }

        public void SetAverageType(SAAverageType average)
        {
            // Only power (RMS) averaging is accepted; this matches GetAverageType, which always
            // returns RMS.
            if (average != SAAverageType.RMS)
                throw new ArgumentOutOfRangeException("Does not support VID");
        }

        /// <summary>
        /// Writes the frequency as "ULFREQ " followed by the number and a unit suffix. For example,
        /// (1950, MHZ) sends "ULFREQ 1950MHZ". Any enum value outside the four listed units throws
        /// ArgumentException, and nothing is sent.
        /// </summary>
        public void SetCenterFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            string cmdstr = "ULFREQ ";
            switch (freqUnit)
            {
                case SAFrequencyUnit.HZ:
                    // The frequency value is formatted with the invariant culture, so the number
                    // text does not depend on the machine locale.
                    WriteString (cmdstr + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + "HZ");
                    break;
                case SAFrequencyUnit.KHZ:
                    WriteString (cmdstr + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + "KHZ");
                    break;
                case SAFrequencyUnit.MHZ:
                    WriteString (cmdstr + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + "MHZ");
                    break;
                case SAFrequencyUnit.GHZ:
                    WriteString(cmdstr + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + "GHZ");
                    break;
                default:
                    throw new ArgumentException("Unit not supported");                   
            }
        }

        /// <summary>
        /// CONTS and SNGLS, in SetSingleSweep, are the two sweep-mode commands that this driver
        /// sends.
        /// </summary>
        public void SetContinuousSweep()
        {
            WriteString("CONTS" );
        }

        public void SetTraceType(TraceTypeOption traceType)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetTraceType " + ex.Source;
                throw ex;
            }
        }

        public void SetRBWType(RBWType rbwType)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetRBWType " + ex.Source;
                throw ex;
            }
        }

        public void SetFFTWidth(double fftWidth)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetFFTWidth " + ex.Source;
                throw ex;
            }
        }

        public void SetFFTWindowType(FFTWindowType fftWindowType)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetFFTWindowType " + ex.Source;
                throw ex;
            }
        }

        public void SetIFFilter(IFFilterType ifFilterType)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetIFFilter " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Writes the value straight after "SPMSPAN", formatted with the invariant culture and with
        /// no unit suffix. Unlike the Config methods, it does not call SpanCheck.
        /// </summary>
        public void SetFreqSpan(double Frequency, SAFrequencyUnit freqUnit)
        {
            try
            {
                string cmdstr = string.Format(System.Globalization.CultureInfo.InvariantCulture, "SPMSPAN {0}",Frequency);
                WriteString(cmdstr);
            }
            catch (Exception ex)
            {
                // The message text goes into Source, and the original exception is rethrown.
                ex.Source = Header + "Frequency span can only be set to 5 or 25 MHz" + ex.Source;
                throw ex;
            }
            
        }

        /// <summary>
        /// Chooses the measurement mode from the "Standard" entry of the inherited
        /// OptionalConfigureInfoList. When that entry is missing, it returns without sending any
        /// command.
        /// </summary>
        public void SetIntoSAMode()
        {
            string standard = "";

            Dictionary<string, string> optionalConfigInfo = OptionalConfigureInfoList;
            if (!optionalConfigInfo.TryGetValue("Standard", out standard))
            {
                standard = "WCDMA";
                return;
            }

            // The entry is upper-cased first, so "wcdma" and "WCDMA" take the same path. Any other
            // value throws, and no command is sent.
            standard = standard.ToUpper();
            switch(standard)
            {
                case "WCDMA":
                    if (!IsInWCDMAMode())
                        SetIntoWCDMAMode();
                    break;
                default:
                    throw new System.Exception("Standard Not supported");

            }
            
        }

        /// <summary>
        /// Sends, in order: modulation off, spectrum monitor screen, the marker frequency, marker
        /// on, a sweep start and *OPC. It does not wait for the sweep to finish.
        /// </summary>
        public void SetMarker(SAAbsolutePosition absolutePosition, SAPositionOffset offSet, double frequency, SAFrequencyUnit unit)
        {
            WriteString("MOD OFF");
            WriteString("SCRSEL SPMON");
            // The unit is the enum name, so (1950, MHZ) gives "TFREQ 1950MHZ", with the number
            // formatted in the invariant culture.
            String str = String.Format(System.Globalization.CultureInfo.InvariantCulture, "TFREQ {0}{1}",frequency,unit);
            WriteString (str);//command to assign the marker frequency
            WriteString("ZMKR_SPM ON");
            WriteString("SWP"); //Start the sweep
            // Under IEEE 488.2, *OPC (without a question mark) sets the operation-complete bit
            // when pending operations finish and returns no reply, so nothing is read here.
            WriteString("*OPC");

        }

        public void SetNumAverage(int value)
        {
        }

        public void SetRefLevel(double value)
        {
            // Same ILVL setting that GetRefLevel reads, written with the invariant culture.
            WriteString("ILVL " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Converts the RBW to kHz, checks it against the fixed set in RBWCheck, and sends it with
        /// a KHZ suffix. Both the unit and value errors pass through the catch, which prefixes
        /// Source and rethrows.
        /// </summary>
        public void SetResBW(double rbw, SAFrequencyUnit freqUnit)
        {
            try
            {
                double value = rbw;
                // Each unit is scaled to kHz. For example, (30000, HZ) becomes 30000 / 1000 = 30,
                // and (0.1, MHZ) becomes 0.1 * 1000.
                switch (freqUnit)
                {
                    case SAFrequencyUnit.HZ:
                        value = value / 1000;
                        break;
                    case SAFrequencyUnit.KHZ:
                        break;
                    case SAFrequencyUnit.MHZ:
                        value = value * 1000;
                        break;
                    case SAFrequencyUnit.GHZ:
                        value = value * 1e6;
                        break;
                    default:
                        throw new ArgumentException("Unit not supported");
                }
                // A converted value outside 1, 3, 10, 30, 100 or 300 throws ArgumentException
                // "Value not supported" before anything is written. For example, (0.5, MHZ) gives
                // 500 and fails.
                bool rbwcheck = RBWCheck(value);
                if (rbwcheck)
                {
                    // The enum value formats as its name, so a value of 30 sends "SPMRBW 30KHZ".
                    string cmdstr = string.Format(System.Globalization.CultureInfo.InvariantCulture, "SPMRBW {0}{1}", value, SAFrequencyUnit.KHZ);
                    WriteString(cmdstr);
                }
                else
                    throw new ArgumentException("Value not supported");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetResBW " + ex.Source;
                throw ex;
            }
            
        }

        public void SetResBWAuto()
        {
            try
            {
                // Sends the same 30KHZ setting that WCDMAConfigACP uses.
                WriteString("SPMRBW " + KHZ_30);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetResBWAuto " + ex.Source;
            }
        }

        /// <summary>
        /// Switches to single sweep. StartSweep or a Measure method then starts the sweep.
        /// </summary>
        public void SetSingleSweep()
        {
            WriteString("SNGLS");
        }

        public void SetStartFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            throw new NotFiniteNumberException();
        }

        public void SetVidBWAuto()
        {
        }

        public void StartSweep()
        {
            // Starts a sweep and returns at once. Unlike the Measure methods, it does not poll
            // *OPC?, so the caller has to wait for completion itself.
            WriteString( "SWP");
        }

        /// <summary>
        /// Chooses which connector the RF output uses. The setting is read back by
        /// SetInputCorrection, through RFOUT?, to decide which loss commands to send.
        /// </summary>
        public void SetConnectorConfiguration(ConnectionConfiguration conf)
        {
            try
            {
                // CICO (input and output on one connector) is the set's MAIN connector; CIAO
                // takes the output to AUX.
                switch(conf)
                {
                    case ConnectionConfiguration.CIAO:
                        WriteString("RFOUT AUX");
                        break;
                    case ConnectionConfiguration.CICO:
                        WriteString("RFOUT MAIN");
                        break;
                    default:
                        // Any other configuration value throws, and the catch adds the Header
                        // prefix to its Source before it is rethrown.
                        throw new ArgumentOutOfRangeException("Unsupported connector configuration.");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header +" SetConnectorConfiguration " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Turns off the external loss switches for whichever standard is selected, found by
        /// substring tests on the STDSEL? reply. A reply matching none of the three throws.
        /// </summary>
        public void DisableInOutCorrection()
        {
            try
            {
                WriteString("STDSEL?");
                String str = ReadString();
                if (str.Contains("CDMA2K"))
                {
                    // CDMA2K and GSM both use a single loss switch, so both send the same command.
                    WriteString("EXTLOSSW OFF");
                }
                else if (str.Contains("GSM"))
                {
                    WriteString("EXTLOSSW OFF");
                }
                else if (str.Contains("WCDMA"))
                {
                    // WCDMA has three separate loss switches, uplink, downlink and AU, and all
                    // three are turned off.
                    WriteString("ULEXTLOSSW OFF");
                    WriteString("DLEXTLOSSW OFF");
                    WriteString("AUEXTLOSSW OFF");
                }
                else
                    throw new Exception("Unsupported system setting.");
            }
            catch (Exception ex)
            {
                ex.Source = Header + " DisableInOutCorrection " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Writes a loss value into the external-loss settings that match the current connector and
        /// standard, then switches loss correction on. Several paths write nothing, as traced
        /// below.
        /// </summary>
        public void SetInputCorrection(double loss)
        {
            try
            {
                string str;
                ConnectionConfiguration conf = ConnectionConfiguration.CIAO;
                WriteString("RFOUT?");
                str = ReadString();
                // Any RFOUT? reply that does not contain MAIN is treated as the AUX connector
                // (CIAO).
                if (str.Contains("MAIN"))
                    conf = ConnectionConfiguration.CICO;

                WriteString("STDSEL?");
                str = ReadString();
                if (str.Contains("WCDMA"))
                {
                    // In WCDMA only the MAIN connector sends anything. For example, a loss of 1.5
                    // sends "ULEXTLOSS 1.5" and then "ULEXTLOSSW ON". With AUX, the method returns
                    // without writing anything.
                    switch (conf)
                    {
                        case ConnectionConfiguration.CICO:
                            str = string.Format("ULEXTLOSS {0}", loss);
                            WriteString(str);
                            WriteString("ULEXTLOSSW ON");
                            break;
                        default:
                            break;
                    }
                }
                else if (str.Contains("GSM"))
                {
                    // GSM writes the same loss to bands 1 to 3 and switches correction on,
                    // whichever connector is in use.
                    str = string.Format("ULEXTLOSS BAND1,{0}", loss);
                    WriteString(str);
                    str = string.Format("ULEXTLOSS BAND2,{0}", loss);
                    WriteString(str);
                    str = string.Format("ULEXTLOSS BAND3,{0}", loss);
                    WriteString(str);
                    WriteString("EXTLOSSW ON");
                }
                else if (str.Contains("CDMA2K"))
                {
                    // For CDMA2K the switch is turned on first. Entries 0, 1 and 3 then get the
                    // loss, on the OEXTLOSS (MAIN) or AUXEXTLOSS (AUX) table.
                    WriteString("EXTLOSSW ON");
                    switch (conf)
                    {
                        case ConnectionConfiguration.CICO:
                            str = string.Format("OEXTLOSS 0,{0}", loss);
                            WriteString(str);
                            str = string.Format("OEXTLOSS 1,{0}", loss);
                            WriteString(str);
                            str = string.Format("OEXTLOSS 3,{0}", loss);
                            WriteString(str);
                            break;
                        case ConnectionConfiguration.CIAO:
                            str = string.Format("AUXEXTLOSS 0,{0}", loss);
                            WriteString(str);
                            str = string.Format("AUXEXTLOSS 1,{0}", loss);
                            WriteString(str);
                            str = string.Format("AUXEXTLOSS 3,{0}", loss);
                            WriteString(str);
                            break;
                    }
                }
                

                else
                    throw new Exception("Unsupported system setting.");   
                        
            }
            catch (Exception ex)
            {
                ex.Source = Header + " SetOutputCorrection " + ex.Source;
                throw ex;
            }
        }

        public void GetInputCorrection(out double loss)
        {
            // Reads only the uplink loss, ULEXTLOSS, whichever standard or connector is selected.
            WriteString("ULEXTLOSS?");
            loss = ReadDouble();
        }

        public void WaitCommandComplete(int timeOutMs)
        {
            throw new Exception("Not implemented yet.");
        }

        void ISpectrumAnalyzer.Reset()
        {
            // An explicit interface member cannot be called by its simple name, so this call
            // reaches a different Reset on the class or its base.
            Reset();
        }

        /// <summary>
        /// Switches off the measurements this driver switches on.
        /// </summary>
        public void SetMeasOff()
        {
            // Each of the four Config methods switches on one of these measurements. All four OFF
            // commands are sent without checking which ones are on.
            WriteString("PWR_MEAS OFF");
            WriteString("ADJ_MEAS OFF");
            WriteString("MOD_MEAS OFF");
            WriteString("OBW_MEAS OFF");
        }

        /// <summary>
        /// The reference level offset is the set's external loss on the input.
        /// </summary>
        public void SetRefLevelOffset(double refLvlOffset)
        {
            SetInputCorrection(refLvlOffset);
        }

        public double GetRefLevelOffset()
        {
            double loss;
            // In WCDMA with the MAIN connector, a value written by SetRefLevelOffset is the one
            // read back here, because both use ULEXTLOSS.
            GetInputCorrection(out loss);
            return loss;
        }

        /// <summary>
        /// As in SetIntoSAMode, WCDMA (W3GPP) is the only standard this driver selects.
        /// </summary>
        public void SetRadioStandard(RadioStandard RadioStd)
        {
            // Any value other than W3GPP throws before a command is sent. W3GPP goes through
            // EnsureWCDMA, which sends nothing if WCDMA is already selected.
            if (RadioStd != RadioStandard.W3GPP)
                throw new ArgumentOutOfRangeException("RadioStd", RadioStd, "Standard not supported");
            EnsureWCDMA();
        }

        public void SetDetectorType(DetectionTypeOption value)
        {
            throw new NotImplementedException();
        }

        public void EnableIntPreamp(bool onOff)
        {
            throw new NotImplementedException();
        }

        public void SetExtAmpGaindB(double gain)
        {
            throw new NotImplementedException();
        }

        public double GetExtAmpGaindB()
        {
            throw new NotImplementedException();
        }

        public void SetStopFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            throw new NotImplementedException();
        }

        public double GetStartFreq()
        {
            throw new NotImplementedException();
        }

        public double GetStopFreq()
        {
            throw new NotImplementedException();
        }

        public void SetNumberPoints(int NumPts)
        {
            throw new NotImplementedException();
        }

        public int GetNumberPoints()
        {
            throw new NotImplementedException();
        }

        public void SetAmplUNIT(SAAmplitudeUnit type)
        {
            throw new NotImplementedException();
        }

        public SAAmplitudeUnit GetAmplUNIT()
        {
            throw new NotImplementedException();
        }

        public void SetdBperDivision(double value)
        {
            throw new NotImplementedException();
        }

        public double GetdBperDivision()
        {
            throw new NotImplementedException();
        }

        public void AdjustRefLevel(double refLevel)
        {
            throw new NotImplementedException();
        }

        public void SetOptmizedRefLevel()
        {
            throw new NotImplementedException();
        }

        public void SetAttLevelAuto()
        {
            throw new NotImplementedException();
        }

        public void SetAttLevel(double value)
        {
            throw new NotImplementedException();
        }

        public double GetAttLevel()
        {
            throw new NotImplementedException();
        }

        public void SetVidBW(double videoBW, SAFrequencyUnit unit)
        {
            throw new NotImplementedException();
        }

        public double GetVidBW()
        {
            throw new NotImplementedException();
        }

        public void SetVbwRbwRatioAuto()
        {
            throw new NotImplementedException();
        }

        public void SetVbwRbwRatio(double ratio)
        {
            throw new NotImplementedException();
        }

        public double GetVbwRbwRatio()
        {
            throw new NotImplementedException();
        }

        public int GetNumAverage()
        {
            throw new NotImplementedException();
        }

        public bool IsAverageOn()
        {
            throw new NotImplementedException();
        }

        public void StartAveraging()
        {
            throw new NotImplementedException();
        }

        public void SetTraceAverageConfig(int traceId, int firstBin, int lastBin, bool useSigmaLimit, double sigmaLimit)
        {
            throw new NotImplementedException();
        }

        public double GetTraceAverageResults(int traceId)
        {
            throw new NotImplementedException();
        }

        public void SetSweepTimeAuto()
        {
            throw new NotImplementedException();
        }

        public void SetSweepTimeMS(double time)
        {
            throw new NotImplementedException();
        }

        public double GetSweepTimeMS()
        {
            throw new NotImplementedException();
        }

        public void SetVideoTriggerMode(VideoTriggerMode triggerMode, double traceLevel, bool positiveSlope)
        {
            throw new NotImplementedException();
        }

        public double GetVideoTriggerLevel()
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

        public void AssignMarkerToTrace(int trace, int marker)
        {
            throw new NotImplementedException();
        }

        public void SetPeakExcursion(double excursion)
        {
            throw new NotImplementedException();
        }

        public double GetPeakExcursion()
        {
            throw new NotImplementedException();
        }

        public void SetPeakThreshold(double threshold)
        {
            throw new NotImplementedException();
        }

        public double GetPeakThreshold()
        {
            throw new NotImplementedException();
        }

        public void MeasureNoiseLikeSignalWMarkerPairs(double markerCenterFreq, double markerSpan)
        {
            throw new NotImplementedException();
        }

        public void EnableNoiseMarker(bool noiseMarker)
        {
            throw new NotImplementedException();
        }

        public void EnableMarkerSignalTracking(bool onOff)
        {
            throw new NotImplementedException();
        }

        public bool IsMarkerSignalTrackingOn()
        {
            throw new NotImplementedException();
        }

        public void SetMarkerMode(MarkerMode markerMode)
        {
            throw new NotImplementedException();
        }

        public void SetMarkerMode(MarkerNumber marker, MarkerMode markerMode)
        {
            throw new NotImplementedException();
        }

        public void SetMarkerWidth(MarkerNumber marker, double width)
        {
            throw new NotImplementedException();
        }

        public bool LoadCorrectionData(int id, string fname)
        {
            throw new NotImplementedException();
        }

        public void SelectCorrectionSet(int id, bool onoff)
        {
            throw new NotImplementedException();
        }

        public void ApplySelectedCorrectionSets(bool onoff)
        {
            throw new NotImplementedException();
        }

        public void SaveTraceToCsvFile(String namePC, int traceId)
        {
            throw new NotImplementedException();
        }

        public void GetTrace(int numPts, out double[] freqList, out double[] valueList)
        {
            throw new NotImplementedException();
        }

        public void SaveScreenToGifFile(String namePC, bool reverseBitmap)
        {
            throw new NotImplementedException();
        }

        public void SetDisplayLineLevel(double value)
        {
            throw new NotImplementedException();
        }

        public void EnableDisplayLine(bool onOff)
        {
            throw new NotImplementedException();
        }

        public void SetDisplayType(DisplayOption DisplayType)
        {
            throw new NotImplementedException();
        }

        public DisplayOption GetDisplayType()
        {
            throw new NotImplementedException();
        }

        public void DisplayTitle(String title)
        {
            throw new NotImplementedException();
        }

        public void SetLimitLine(string fileName)
        {
            throw new NotImplementedException();
        }

        public void SetLimitLine(double[] freq, double[] amplitude, bool[] connect)
        {
            throw new NotImplementedException();
        }

        public void DisplayLimitLine(bool onOff)
        {
            throw new NotImplementedException();
        }

        public void EnableLimitLineTesting(bool onOff)
        {
            throw new NotImplementedException();
        }

        public bool QueryLimitLineResult()
        {
            throw new NotImplementedException();
        }

        public void SetLLMargin(double margin)
        {
            throw new NotImplementedException();
        }

        public void EnableLLMarginTesting(bool onOff)
        {
            throw new NotImplementedException();
        }

        public bool QueryLLMarginResult()
        {
            throw new NotImplementedException();
        }
        #endregion
    }

}
