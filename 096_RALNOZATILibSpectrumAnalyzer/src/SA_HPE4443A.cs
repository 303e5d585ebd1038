/*
 * Controls a spectrum analyzer by building SCPI-style command strings and parsing comma-separated
 * replies. Configure methods copy fields from a parameter structure into a fixed sequence of
 * WriteString calls. Get, Read and Measure methods send a query, read the reply with the inherited
 * ReadString, ReadDouble or ReadInteger, split it, and convert fields by position into result
 * structures or out values. The noise figure, phase noise and demodulation groups first ask
 * INST:SEL? and switch the instrument application only when the reply lacks the expected name.
 * Each query write is paired with the read that directly follows it on the same channel, so that
 * order must be kept. Most methods rethrow a caught exception after putting Header and the method
 * name in front of its Source, while several noise figure methods wrap the message in a new
 * Exception instead.
 */
using System;
using System.Threading;
using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.SpectrumAnalyzer;
using System.IO;

namespace RALNOZA.TILib.SpectrumAnalyzer
{
    /// <summary>
    /// Adds to the inherited spectrum analyzer commands the one-button measurements (power vs time,
    /// channel power, modulation accuracy, occupied bandwidth, code domain power, intermodulation,
    /// ACP), plus noise figure, phase noise and demodulation control. The public string arrays map
    /// enum values to command keywords by position, so enum order and array order must stay in
    /// step. string.Format and the f specifier use the current culture, so numbers are written with
    /// that culture's decimal separator.
    /// </summary>
    public class SA_HPE4443A : SA_HPE44XXB, ISpectrumAnalyzer_NoiseFigure,ISpectrumAnalyzer_OneButtonMeasurement,
        ISpectrumAnalyzer_PhaseNoise,ISpectrumAnalyzer_demodulation
    {
        #region member variables indicating the number of test to be running in the SA.
        /// <summary>
        /// number of test, 1 for normal mode, 10 for PWRV single burst
        /// </summary>
        private int numberOfTest = 1;
        #endregion

        #region Methods for log plot trace.
        /// <summary>
        /// Set the log plot trace smoothing percentage.
        /// </summary>
        /// <param name="smoothingPercentage">smoothing percentage</param>
        public void SetTraceSmoothing(int smoothingPercentage)
        {
            try
            {
                // The percentage is sent as a plain integer with no range check.
                // SetPNZLogPlotSmoothing, by contrast, limits its value to 0 through 16 and writes
                // the shorter :LPL:SMO form.
                string command = string.Format(":SENS:LPL:SMO {0}", smoothingPercentage);
                WriteString(command);
            }
            catch (Exception ex)
            {
                // The caught exception keeps its original type. Only its Source gains Header and
                // the method name in front, giving for example "SA_HPE4443A: SetTraceSmoothing "
                // followed by the old Source, and the same object is then rethrown.
                ex.Source = Header + "SetTraceSmoothing " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Read the log plot decade table into the given array.
        /// </summary>
        /// <param name="doubleArray">array receiving the values</param>
        public void ReadLogPLot(double[] doubleArray)
        {
            try
            {
                // Turns the decade table state on before the query, so the read that follows
                // returns the table values parsed below.
                WriteString(":CALC:LPL:DEC:TABL:STAT ON");
                WriteString(":READ:LPL6?");
                // Passes 1024 to the inherited ReadString overload, and the loop below treats the
                // whole reply as one comma-separated list.
                string rawResult = ReadString(1024);

                int index = 0;
                int start = 0;
                bool lastValue = false;
                // Walks the reply one field at a time. Each pass takes the text between start and
                // the next comma, and the pass that finds no comma takes the rest and ends the
                // loop. For "1.5,2,-3" the array receives 1.5, 2 and -3 in slots 0 to 2. The
                // caller's array must have at least as many slots as the reply has fields, or the
                // store throws IndexOutOfRangeException. Slots past the last field keep their old
                // values.
                do
                {
                    int comma = rawResult.IndexOf(',', start);
                    string value;
                    if (comma < 0)
                    {
                        lastValue = true;
                        value = rawResult.Substring(start);
                    }
                    else
                    {
                        value = rawResult.Substring(start, comma - start);
                    }
                    // An empty or non-numeric field throws FormatException, which stops the read
                    // with the earlier slots already filled.
                    doubleArray[index++] = Convert.ToDouble(value);
                    // On the last pass comma is -1, so start becomes 0, but lastValue has already
                    // ended the loop.
                    start = comma + 1;
                } while (!lastValue);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "ReadLogPlot " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region Methods for configuring/measuring power vs time.
        /// <summary>
        /// three words for pvtMaskReferencePoint.
        /// </summary>
        public string[] pvtMaskReferencePointStr = new string[3]
        { "ACQ", "ACQ25", "TRIG" };
        /// <summary>
        /// All types of PVT trigger source which can be supported by HPE4443A, in the order of TriggerSource.
        /// </summary>
        public string[] triggerSourceStr = new string[7]
        { "EXT1", "EXT2", "FRAM", "IF", "LINE", "IMM", "RFB" };
        /// <summary>
        /// All types of PVT averaging type which can be supported by HPE4443A.
        /// </summary>
        public string[] pvtAveragingTypeStr = new string[6]
        { "LOG", "RMS", "SCAL", "MIN", "MAX", "AMAX" };
        /// <summary>
        /// Configure the HPE4443A's Radio standard for N Busrt PVT measurement
        /// </summary>
        /// <param name="pvtParams">control parameters for power vs time test</param>
        public void ConfigurePowerVsTime(PowerVsTimeParams pvtParams)
        {
            // Sends the PVT settings one command at a time in a fixed order: averaging, resolution
            // bandwidth and filter shape, burst search, limit mask display, active slot mask, the
            // five-segment mask lists, mask reference, slot type and trigger source. Nothing is
            // rolled back. If a lookup or conversion fails part way, the commands already written
            // stay applied on the instrument.
            try
            {
                string command;

                // configure averaging setting.
                command = string.Format(":PVT:AVER:COUNT {0}", pvtParams.numberOfBurstsAveraged);
                WriteString(command);
                // Any nonzero averagingState turns averaging on, and only 0 turns it off. The
                // count above is sent either way.
                if (pvtParams.averagingState == 0)
                {
                    WriteString(":PVT:AVER:STAT OFF");
                }
                else
                {
                    WriteString(":PVT:AVER:STAT ON");
                }

                // Only EXPONENTIAL selects exponential termination, and every other AveragingMode
                // value is sent as repeat.
                if (pvtParams.averagingMode == AveragingMode.EXPONENTIAL)
                {
                    WriteString(":PVT:AVER:TCON EXP");
                }
                else
                {
                    WriteString(":PVT:AVER:TCON REP");
                }
                // The averaging type is used as an index into pvtAveragingTypeStr, so its numeric
                // value must be 0 to 5. For example, 1 sends ":PVT:AVER:TYPE RMS". A larger value
                // throws IndexOutOfRangeException after the earlier averaging commands have
                // already gone out.
                command = string.Format(":PVT:AVER:TYPE {0}",
                    pvtAveragingTypeStr[Convert.ToInt32(pvtParams.averagingType)]);
                WriteString(command);

                // configure resolution bandwidth.
                command = string.Format(":PVT:BAND:RES {0} MHZ", pvtParams.resolutionBW);
                // resolutionBW is written with an MHZ suffix, so 0.5 produces ":PVT:BAND:RES 0.5
                // MHZ".
                WriteString(command);

                // configure resolution filter shape.
                if (pvtParams.rbwFilterType == PvtRBWFilterType.RBW_FLATTOP)
                {
                    // Only RBW_FLATTOP picks the flat-top shape, and every other filter type is
                    // sent as Gaussian.
                    WriteString(":PVT:BAND:RES:TYPE FLAT");
                }
                else
                {
                    WriteString(":PVT:BAND:RES:TYPE GAUS");
                }


                // The three burst search values are passed through unchanged with no unit suffix.
                // They must therefore already be in the units the instrument assumes for these
                // commands.
                command = string.Format(":PVT:BURS:STHR {0}", pvtParams.burstSearchThreshold);
                WriteString(command);

                command = string.Format(":PVT:BURS:SLOP {0}", pvtParams.burstSearchSlope);
                WriteString(command);

                command = string.Format(":PVT:BURS:SLOP:INT:TIME {0}", pvtParams.burstSearchSlopeTime);
                WriteString(command);

                //Display Limit Mask on graph
                if (pvtParams.limitMaskDisplay == 0)
                {
                    // As with averaging, 0 hides the limit mask and any other value shows it.
                    command = string.Format(":PVT:LIM:MASK OFF");
                }
                else
                {
                    command = string.Format(":PVT:LIM:MASK ON");
                }
                WriteString(command);


                // The active slot mask follows the same pattern as the list masks further down: a
                // relative level, plus a test mode where MLT_NONE sends NONE and every other mode
                // sends REL.
                command = string.Format(":PVT:MASK:ASL:LOW:REL {0}", pvtParams.lowerActiveSlotMaskRelativeLevel);
                WriteString(command);


                if (pvtParams.activeSlotMaskLowerLimitTestMode == PvtMaskLimitTestMode.MLT_NONE)
                {
                    command = string.Format(":PVT:MASK:ASL:LOW:TEST NONE");
                }
                else
                {
                    command = string.Format(":PVT:MASK:ASL:LOW:TEST REL");
                }
                WriteString(command);

                // This interval is sent as given with an explicit ms suffix. The list times below
                // are handled differently: they are divided by 1000 and sent without a unit.
                command = string.Format(":PVT:MASK:ASL:SWE:TIME {0} ms", pvtParams.activeSlotMaskTimeInterval);
                WriteString(command);

                if (pvtParams.activeSlotMaskUpperLimitTestMode == PvtMaskLimitTestMode.MLT_NONE)
                {
                    command = string.Format(":PVT:MASK:ASL:UPP:TEST NONE");
                }
                else
                {
                    command = string.Format(":PVT:MASK:ASL:UPP:TEST REL");
                }
                WriteString(command);

                command = string.Format(":PVT:MASK:ASL:UPP:REL {0}", pvtParams.upperActiveSlotMaskRelativeLevel);
                WriteString(command);


                //Set lower limit mask level, low limit mask test, power reference.
                command = string.Format(":PVT:MASK:LIST:LOW:REL {0},{1},{2},{3},{4}",
                    pvtParams.lowerMaskRelativeAmplitudeLevels[0],
                    pvtParams.lowerMaskRelativeAmplitudeLevels[1],
                    pvtParams.lowerMaskRelativeAmplitudeLevels[2],
                    pvtParams.lowerMaskRelativeAmplitudeLevels[3],
                    pvtParams.lowerMaskRelativeAmplitudeLevels[4]);
                // Each five-element list must have at least five entries. Indexes 0 to 4 go out as
                // one comma-separated command, and any further entries are ignored.
                WriteString(command);

                // m0 to m4 are reused: first for the lower test modes, then for the upper test
                // modes, and m0 once more for the slot type.
                String m0, m1, m2, m3, m4;
                if (pvtParams.maskLowerLimitTestMode[0] == PvtMaskLimitTestMode.MLT_NONE)
                { m0 = "NONE"; }
                else
                { m0 = "REL"; }

                if (pvtParams.maskLowerLimitTestMode[1] == PvtMaskLimitTestMode.MLT_NONE)
                { m1 = "NONE"; }
                else
                { m1 = "REL"; }

                if (pvtParams.maskLowerLimitTestMode[2] == PvtMaskLimitTestMode.MLT_NONE)
                { m2 = "NONE"; }
                else
                { m2 = "REL"; }

                if (pvtParams.maskLowerLimitTestMode[3] == PvtMaskLimitTestMode.MLT_NONE)
                { m3 = "NONE"; }
                else
                { m3 = "REL"; }

                if (pvtParams.maskLowerLimitTestMode[4] == PvtMaskLimitTestMode.MLT_NONE)
                { m4 = "NONE"; }
                else
                { m4 = "REL"; }

                // For lower modes NONE, REL, REL, NONE, NONE this sends ":PVT:MASK:LIST:LOW:TEST
                // NONE,REL,REL,NONE,NONE".
                command = string.Format(":PVT:MASK:LIST:LOW:TEST {0},{1},{2},{3},{4}",
                                                                                m0, m1, m2, m3, m4);
                WriteString(command);

                // maskPowerReference is added to the character A, so 0 sends A, 1 sends B and 4
                // sends E. The cast to char makes Format print the letter rather than its numeric
                // code.
                command = string.Format(":PVT:MASK:PREF {0}", (char)('A' + pvtParams.maskPowerReference));
                WriteString(command);


                //Set Sweep Time interval.
                command = string.Format(":PVT:MASK:LIST:SWE:TIME {0},{1},{2},{3},{4}",
                    pvtParams.maskInterval[0] / 1000,
                    pvtParams.maskInterval[1] / 1000,
                    pvtParams.maskInterval[2] / 1000,
                    pvtParams.maskInterval[3] / 1000,
                    pvtParams.maskInterval[4] / 1000);
                // Each interval is divided by 1000 before formatting, so the caller supplies
                // values 1000 times the size of those written. The segment times below are handled
                // the same way.
                WriteString(command);


                //Set mask segment time.
                command = string.Format(":PVT:MASK:LIST:TIME {0},{1},{2},{3},{4}",
                    pvtParams.maskTime[0] / 1000,
                    pvtParams.maskTime[1] / 1000,
                    pvtParams.maskTime[2] / 1000,
                    pvtParams.maskTime[3] / 1000,
                    pvtParams.maskTime[4] / 1000);
                WriteString(command);


                //Sets the upper limit mask level.
                command = string.Format(":PVT:MASK:LIST:UPP:REL {0},{1},{2},{3},{4}",
                    pvtParams.upperMaskRelativeAmplitudeLevels[0],
                    pvtParams.upperMaskRelativeAmplitudeLevels[1],
                    pvtParams.upperMaskRelativeAmplitudeLevels[2],
                    pvtParams.upperMaskRelativeAmplitudeLevels[3],
                    pvtParams.upperMaskRelativeAmplitudeLevels[4]);
                WriteString(command);

                if (pvtParams.maskUpperLimitTestMode[0] == PvtMaskLimitTestMode.MLT_NONE)
                { m0 = "NONE"; }
                else
                { m0 = "REL"; }

                if (pvtParams.maskUpperLimitTestMode[1] == PvtMaskLimitTestMode.MLT_NONE)
                { m1 = "NONE"; }
                else
                { m1 = "REL"; }

                if (pvtParams.maskUpperLimitTestMode[2] == PvtMaskLimitTestMode.MLT_NONE)
                { m2 = "NONE"; }
                else
                { m2 = "REL"; }

                if (pvtParams.maskUpperLimitTestMode[3] == PvtMaskLimitTestMode.MLT_NONE)

                { m3 = "NONE"; }
                else
                { m3 = "REL"; }

                if (pvtParams.maskUpperLimitTestMode[4] == PvtMaskLimitTestMode.MLT_NONE)
                { m4 = "NONE"; }
                else
                { m4 = "REL"; }

                command = string.Format(":PVT:MASK:LIST:UPP:TEST {0},{1},{2},{3},{4}",
                                                                                m0, m1, m2, m3, m4);
                WriteString(command);


                // maskReferencePoint indexes pvtMaskReferencePointStr, so only 0, 1 and 2 are
                // valid. For example, 2 sends TRIG.
                command = string.Format(":PVT:MASK:REF {0}",
                    pvtMaskReferencePointStr[Convert.ToInt32(pvtParams.maskReferencePoint)]);
                WriteString(command);

                command = string.Format(":PVT:MASK:REF:TIME {0}", pvtParams.maskReferencePointOffset);
                WriteString(command);

                // A slotTypeSelection of 0 selects the idle slot, and any other value selects the
                // active slot.
                if (Convert.ToInt32(pvtParams.slotTypeSelection) == 0)
                {
                    m0 = "IDLE";
                }
                else
                {
                    m0 = "ACT";
                }
                command = string.Format(":PVT:SLOT {0}", m0);
                WriteString(command);

                // triggerSource indexes triggerSourceStr, which the modulation accuracy, occupied
                // bandwidth and code domain methods also use. Values 0 to 6 are valid, and 5, for
                // example, sends IMM.
                command = string.Format(":PVT:TRIG:SOUR {0}",
                    triggerSourceStr[Convert.ToInt32(pvtParams.triggerSource)]);
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "ConfigurePowerVsTime " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region Methods for configuring/measuring channel power.
        /// <summary>
        /// Configure the HPE4443A's upper bandchannel power for measurement.
        /// We does not support that in E44XXB
        /// </summary>
        /// <param name="cppParams"></param>
        public void ConfigureChannelPowerUpperBand1Ghz(ChannelPowerParams cppParams)
        {
            // Forwards unchanged to ConfigureChannelPower, so the upper band setup sends exactly
            // the same commands as the normal channel power setup.
            ConfigureChannelPower(cppParams);
        }
        /// <summary>
        /// Configure the HPE4443A's channel power for measurement.
        /// 
        /// </summary>
        /// <param name="cppParams"></param>
        public void ConfigureChannelPower(ChannelPowerParams cppParams)
        {
            try
            {
                string command = "";

                // Selects the channel power measurement first. The CHP settings that follow apply
                // to that measurement, so they must come after this command and the 500 ms pause.
                WriteString(":CONF:CHP");
                Thread.Sleep(500);
                

                command = string.Format(":CHP:AVER {0}", cppParams.averageOn ? "ON" : "OFF");
                WriteString(command);

                // Count and termination mode are sent only when averaging is on. With averaging
                // off, the instrument keeps whatever count it already had.
                if (cppParams.averageOn)
                {
                    command = string.Format(":CHP:AVER:COUNT {0}", cppParams.averageNum);
                    WriteString(command);

                    if (cppParams.averageTerminationControl == AveragingMode.EXPONENTIAL)
                    { command = string.Format(":CHP:AVER:TCON EXP"); }
                    else
                    { command = string.Format(":CHP:AVER:TCON REP"); }
                    WriteString(command);
                }

                // Integration bandwidth and span are both written in MHz. For example, integBW
                // 1.23 and span 2 give ":CHP:BAND:INT 1.23 MHZ" and ":CHP:FREQ:SPAN 2 MHZ".
                command = string.Format(":CHP:BAND:INT {0} MHZ", cppParams.integBW);
                WriteString(command);

                command = string.Format(":CHP:FREQ:SPAN {0} MHZ", cppParams.span);
                WriteString(command);

                command = string.Format(":CHP:FILT {0}", cppParams.rrcFilterOn ? "ON" : "OFF");
                WriteString(command);
                // The root-raised-cosine alpha is written only when the filter is switched on.
                if (cppParams.rrcFilterOn)
                {
                    command = string.Format("CHP:FILT:ALPHA {0}", cppParams.filterAlpha);
                    WriteString(command);
                }
                
                // When optRefLevel is set, a one-time automatic range adjustment is requested as
                // the last step, after all channel settings have been sent.
                if (cppParams.optRefLevel)
                {
                    WriteString(":POW:RANG:AUTO ONCE");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "ConfigureChannelPower " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region Methods for configuring/measuring modulation accuracy.
        /// <summary>
        /// All the modulation types which can be supported by HPE4443A
        /// </summary>
        public string[] channelTypeString = new string[4]
        { "RC1", "RC2", "RC3", "RC4" };

        /// <summary>
        /// All the receive data types which can be supported by HPE4443A.
        /// </summary>
        public string[] rhoDataTypeStr = new string[3]
        { "PIL", "PIL64", "MAC64" };

        /// <summary>
        /// All the ADC ranges which can be supported by HPE4443A.
        /// </summary>
        public string[] adcRangeStr = new string[10];

        /// <summary>
        /// Configure the HPE4443A for modulation accuracy measurement
        /// </summary>
        /// <param name="maParams"> Control parameters for modulation accuracy </param>
        public void ConfigureModulationAccuracy(ModulationAccuracyParams maParams)
        {
            try
            {
                string command;

                // channelType indexes channelTypeString, so 0 to 3 are valid and 2 sends RC3.
                // ConfigureCodeDomainPower uses the same table.
                command = string.Format(":CALC:RHO:TYPE {0}",
                    channelTypeString[Convert.ToInt32(maParams.channelType)]);
                WriteString(command);

                // dataType must be 0, 1 or 2, selecting PIL, PIL64 or MAC64 in that order.
                command = string.Format(":CALC:RHO:TYPE:DATA {0}",
                    rhoDataTypeStr[Convert.ToInt32(maParams.dataType)]);
                WriteString(command);

                command = string.Format(":RHO:ADC:RANGE {0}",
                    adcRangeStr[Convert.ToInt32(maParams.ADCRange)]);
                WriteString(command);

                // averageCount and averageState are written in their default text form with no
                // conversion. Whatever text the state's type produces is what the instrument
                // receives.
                command = string.Format(":RHO:AVER:COUN {0}", maParams.averageCount);
                WriteString(command);

                command = string.Format(":RHO:AVER:STAT {0}", maParams.averageState);
                WriteString(command);

                String modeStr;
                // Termination is chosen by numeric value: 0 means exponential and anything else
                // means repeat. ConfigureOccupiedBandwidth decides the same thing by comparing
                // against AveragingMode.EXPONENTIAL.
                if (Convert.ToInt32(maParams.averageTerminationControl) == 0)
                { modeStr = "EXP"; }
                else
                { modeStr = "REP"; }
                command = string.Format(":RHO:AVER:TCON {0}", modeStr);
                WriteString(command);

                // The chip rate is written in MHz, so 1.2288 gives ":RHO:CRAT 1.2288 MHZ". The
                // multicarrier estimator and PN offset that follow are passed through as given.
                command = string.Format(":RHO:CRAT {0} MHZ", maParams.chipRate);
                WriteString(command);

                command = string.Format(":RHO:MCES {0}", maParams.multiCarrierEstimator);
                WriteString(command);

                command = string.Format(":RHO:PNOF {0}", maParams.PNOffset);
                WriteString(command);

                String strNormOrInvert;
                // 0 keeps the spectrum normal, and any other value inverts it.
                if (Convert.ToInt32(maParams.spectrumNormalOrInvert) == 0)
                { strNormOrInvert = "NORM"; }
                else
                { strNormOrInvert = "INV"; }

                command = string.Format(":RHO:SPEC {0}", strNormOrInvert);
                WriteString(command);

                command = string.Format(":RHO:TRIG:SOUR {0}",
                    triggerSourceStr[Convert.ToInt32(maParams.triggerSource)]);

                WriteString(command);

            }
            catch (Exception ex)
            {
                ex.Source = Header + "ConfigureModulationAccuracy " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region Methods for configuring/measuring occupied bandwidth
        /// <summary>
        /// All types of FFT Window  which can be supported by HPE4443A, in the order of ObFFTWindow.
        /// </summary>
        public string[] obFFTWindowStr = new string[10]
        { "BH4T", "BLAC", "FLAT", "GAUS", "HAMM", "HANN", "KB70", "KB90", "KB110", "UNIF" };

        /// <summary>
        /// Configure the HPE4443A for occupied bandwidth measurement
        /// </summary>
        /// <param name="obParams"></param>
        public void ConfigureOccupiedBandwidth(OccupiedBandwidthParams obParams)
        {
            try
            {
                string command;

                // limitTest, averageCount and averageState are written in their default text form.
                command = string.Format(":CALC:OBW:LIM:TEST {0}", obParams.limitTest);
                WriteString(command);

                command = string.Format(":OBW:AVER:COUN {0}", obParams.averageCount);
                WriteString(command);

                command = string.Format(":OBW:AVER:STAT {0}", obParams.averageState);
                WriteString(command);

                String modeStr;
                if (obParams.averageTerminationControl == AveragingMode.EXPONENTIAL)
                { modeStr = "EXP"; }
                else
                { modeStr = "REP"; }
                command = string.Format(":OBW:AVER:TCON {0}", modeStr);
                WriteString(command);

                // Resolution bandwidth is written in kHz and span in MHz. These match the scaling
                // GetOccupiedBandwidth applies when it reads the values back.
                command = string.Format(":OBW:BAND:RES {0} kHZ", obParams.resolutionBandwidth);
                WriteString(command);

                // fftWindow indexes obFFTWindowStr, whose ten entries follow ObFFTWindow order, so
                // 0 gives BH4T and 9 gives UNIF.
                command = string.Format(":OBW:FFT:WIND {0}", obFFTWindowStr[Convert.ToInt32(obParams.fftWindow)]);
                WriteString(command);

                command = string.Format(":OBW:FREQ:SPAN {0} MHZ", obParams.span);
                WriteString(command);

                command = string.Format(":OBW:TRIG:SOUR {0}", 
                    triggerSourceStr[Convert.ToInt32(obParams.triggerSource)]);
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "ConfigureOccupiedBandwidth " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region Method for configuring/measuring code domain power
        /// <summary>
        /// Sends every code domain setting from one CodeDomainPowerParams in a fixed order. Unlike
        /// ConfigureChannelPower, it does not select the measurement itself, so the instrument must
        /// already be in the matching measurement.
        /// </summary>
        public void ConfigureCodeDomainPower(CodeDomainPowerParams cdpParams)
        {
            try
            {
                string command;

                command = string.Format(":CALC:CDP:CHAN:TYPE {0}",
                    channelTypeString[Convert.ToInt32(cdpParams.channelType)]);
                WriteString(command);

                string sType;
                // computationType 0 selects absolute results, and any other value selects
                // relative.
                if (cdpParams.computationType == 0)
                { sType = "ABS"; }
                else
                { sType = "REL"; }
                command = string.Format(":CALC:CDP:TYPE {0}", sType);
                WriteString(command);

                // The Walsh code, capture time and PN offset are written as given, with no range
                // check.
                command = string.Format(":CALC:CDP:WCOD {0}", cdpParams.walshCode);
                WriteString(command);

                command = string.Format(":CDP:ADC:RANG {0}", adcRangeStr[Convert.ToInt32(cdpParams.ADCRange)]);
                WriteString(command);

                command = string.Format(":CDP:CAPT:TIME {0}", cdpParams.dataCaptureTime);
                WriteString(command);

                command = string.Format(":CDP:CRAT {0} MHZ", cdpParams.chipRate);
                WriteString(command);

                command = string.Format(":CDP:PNOF {0}", cdpParams.PNOffset);
                WriteString(command);

                string strNormOrInvert;
                // 0 keeps the spectrum normal, and any other value inverts it, as in
                // ConfigureModulationAccuracy.
                if (cdpParams.spectrumNormalOrInvert == 0)
                { strNormOrInvert = "NORM"; }
                else
                { strNormOrInvert = "INV"; }
                command = string.Format(":CDP:SPEC {0}", strNormOrInvert);
                WriteString(command);

                command = string.Format(":CDP:TRIG:SOUR {0}", 
                    triggerSourceStr[Convert.ToInt32(cdpParams.triggerSource)]);
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "ConfigureCodeDomainPower " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region Method for configuring/measuring the Inter Modulation
        /// <summary>
        /// All Measure Mode can be supported by HPE4443A when measureing InterModulation.
        /// </summary>
        public string[] imMeasureModeStr = new string[3]
        { "SING", "CONT", "ONCE" };

        /// <summary>
        /// All Measure Reference Mode can be supported by HPE4443A when measureing InterModulation.
        /// </summary>
        public string[] imMeasureRefStr = new string[4]
        { "STAN", "USER", "F2", "INT" };

        /// <summary>
        /// Configures intermodulation from one InterModulationParams. Frequencies, span and
        /// integration bandwidth go out in MHz, except the resolution bandwidth, which is written
        /// in kHz.
        /// </summary>
        public void ConfigureInterModulation(InterModulationParams imParams)
        {
            try
            {
                string command;

                command = string.Format(":IM:AVER:COUN {0}", imParams.averageCount);
                WriteString(command);

                command = string.Format(":IM:AVER:STAT {0}", imParams.averageState);
                WriteString(command);

                String modeStr;
                // As in ConfigureModulationAccuracy, a numeric value of 0 means exponential and
                // anything else means repeat.
                if (Convert.ToInt32(imParams.averageTerminationControl) == 0)
                { modeStr = "EXP"; }
                else
                { modeStr = "REP"; }
                command = string.Format(":IM:AVER:TCON {0}", modeStr);
                WriteString(command);

                command = string.Format(":IM:BAND:INT {0} MHZ", imParams.integrationBandwidth);
                WriteString(command);

                command = string.Format(":IM:BAND {0} kHz", imParams.resolutionBandwidth);
                WriteString(command);

                // The resolution bandwidth and base frequency auto flags are written in their
                // default text form, after the explicit bandwidth value.
                command = string.Format(":IM:BAND:AUTO {0}", imParams.resBandwidthState);
                WriteString(command);

                command = string.Format(":IM:FREQ:AUTO {0}", imParams.baseFrequencyAutoSearch);
                WriteString(command);

                command = string.Format(":IM:FREQ:BASE:DELT {0} MHZ", imParams.baseFreqDelta);
                WriteString(command);

                command = string.Format(":IM:FREQ:BASE:LOW {0} MHZ", imParams.baseLowFreq);
                WriteString(command);

                command = string.Format(":IM:FREQ:BASE:UPP {0} MHZ", imParams.baseUpFreq);
                WriteString(command);

                command = string.Format(":IM:FREQ:SPAN {0} MHZ", imParams.span);
                WriteString(command);

                // measureMode must be 0 to 2 and measureRef 0 to 3, indexing imMeasureModeStr and
                // imMeasureRefStr. For example, mode 1 and ref 2 send CONT and F2.
                command = string.Format(":IM:MODE {0}", 
                    imMeasureModeStr[Convert.ToInt32(imParams.measureMode)]);
                WriteString(command);

                command = string.Format(":IM:REF {0}", 
                    imMeasureRefStr[Convert.ToInt32(imParams.measureRef)]);
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "ConfigureInterModulation " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region Helper Functions for measurement result settings
        /// <summary>
        /// Configure the channel power sweep time mS
        /// </summary>
        /// <param name="time"></param>
        public void ConfigureChannelPowerSweepTimeMS(double time)
        {
            // Delegates to the inherited SetSweepTimeMS, so channel power shares the general sweep
            // time setting rather than having a CHP command of its own.
            SetSweepTimeMS(time);
        }
        #endregion

        #region Methods for getting power versus time results.
        /// <summary>
        /// Reading and parsing PVT PVT measurement data.
        /// </summary>
        /// <param name="pvtResults">Structure for storing PVT measurement data.</param>
        public void GetPowerVsTime(out PowerVsTimeResults pvtResults)
        {
            try
            {
                // The out result is created before parsing. When numberOfTest is neither 1 nor 10,
                // the caller still receives a default-valued structure.
                pvtResults = new PowerVsTimeResults();
                string[] arrayResults = new string[50];
                string[] para = { ",\n" };
                WriteString(":READ:PVT?");
                // Replace removes the two-character text backslash-n from the reply. The split
                // below, however, uses a comma followed by a real newline character as its
                // separator.
                string rawResult = ReadString().Replace("\\n", "");

                // Results are parsed only when numberOfTest is 1 or 10; otherwise pvtResults is
                // left at its defaults.
                if (numberOfTest == 1 || numberOfTest == 10)
                {
                    // Split returns a new array that replaces the 50-slot one created above. Its
                    // length is the number of fields in the reply, so a short reply throws
                    // IndexOutOfRangeException at the first missing field.
                    arrayResults = rawResult.Split(para, StringSplitOptions.None);
                    // The first field is multiplied by 1e9, so a reply of 2.5E-7 is stored as 250.
                    pvtResults.sampleTime = Convert.ToDouble(arrayResults[0])*1.0E9;
                    pvtResults.powerOfSingleBurst = Convert.ToDouble(arrayResults[1]);
                    pvtResults.powerAveraged = Convert.ToDouble(arrayResults[2]);
                    pvtResults.numberOfSamples = Convert.ToInt32(arrayResults[3]);
                    pvtResults.indexStart = Convert.ToInt32(arrayResults[4]);
                    pvtResults.indexStop = Convert.ToInt32(arrayResults[5]);
                    pvtResults.indexT0 = Convert.ToInt32(arrayResults[6]);
                    pvtResults.burstWidth = Convert.ToDouble(arrayResults[7]);
                    pvtResults.maxValue = Convert.ToDouble(arrayResults[8]);
                    pvtResults.minValue = Convert.ToDouble(arrayResults[9]);
                    pvtResults.burstSearchThreshold = Convert.ToDouble(arrayResults[10]);
                    // The application is queried only after the PVT reply has been fully read. The
                    // answer decides which layout the remaining fields follow.
                    WriteString("INST:SEL?");
                    string currentMode = ReadString();
                    // Outside a mode whose name contains 1XEV, or when numberOfTest is 10, only
                    // field 11 is added. Otherwise field 12 and the region table are read and
                    // fields 13 to 15 are skipped. The region table holds six groups of five
                    // regions A to E starting at field 16, so region C relative power is field 16
                    // + 5 + 2 = 23.
                    if ((!currentMode.ToUpper().Contains("1XEV")) || numberOfTest == 10)
                    {
                        
                        pvtResults.IQPointDelta = Convert.ToInt32(arrayResults[11]);
                    }
                    else
                    {
                        pvtResults.averagedNumber = Convert.ToDouble(arrayResults[12]);

                        //Regions screen result
                        pvtResults.regionAAbsPwr = Convert.ToDouble(arrayResults[16]);
                        pvtResults.regionBAbsPwr = Convert.ToDouble(arrayResults[17]);
                        pvtResults.regionCAbsPwr = Convert.ToDouble(arrayResults[18]);
                        pvtResults.regionDAbsPwr = Convert.ToDouble(arrayResults[19]);
                        pvtResults.regionEAbsPwr = Convert.ToDouble(arrayResults[20]);

                        pvtResults.regionARelPwr = Convert.ToDouble(arrayResults[21]);
                        pvtResults.regionBRelPwr = Convert.ToDouble(arrayResults[22]);
                        pvtResults.regionCRelPwr = Convert.ToDouble(arrayResults[23]);
                        pvtResults.regionDRelPwr = Convert.ToDouble(arrayResults[24]);
                        pvtResults.regionERelPwr = Convert.ToDouble(arrayResults[25]);

                        pvtResults.regionAMaxAbsPwr = Convert.ToDouble(arrayResults[26]);
                        pvtResults.regionBMaxAbsPwr = Convert.ToDouble(arrayResults[27]);
                        pvtResults.regionCMaxAbsPwr = Convert.ToDouble(arrayResults[28]);
                        pvtResults.regionDMaxAbsPwr = Convert.ToDouble(arrayResults[29]);
                        pvtResults.regionEMaxAbsPwr = Convert.ToDouble(arrayResults[30]);

                        pvtResults.regionAMaxRelPwr = Convert.ToDouble(arrayResults[31]);
                        pvtResults.regionBMaxRelPwr = Convert.ToDouble(arrayResults[32]);
                        pvtResults.regionCMaxRelPwr = Convert.ToDouble(arrayResults[33]);
                        pvtResults.regionDMaxRelPwr = Convert.ToDouble(arrayResults[34]);
                        pvtResults.regionEMaxRelPwr = Convert.ToDouble(arrayResults[35]);

                        pvtResults.regionAMinAbsPwr = Convert.ToDouble(arrayResults[36]);
                        pvtResults.regionBMinAbsPwr = Convert.ToDouble(arrayResults[37]);
                        pvtResults.regionCMinAbsPwr = Convert.ToDouble(arrayResults[38]);
                        pvtResults.regionDMinAbsPwr = Convert.ToDouble(arrayResults[39]);
                        pvtResults.regionEMinAbsPwr = Convert.ToDouble(arrayResults[40]);

                        pvtResults.regionAMinRelPwr = Convert.ToDouble(arrayResults[41]);
                        pvtResults.regionBMinRelPwr = Convert.ToDouble(arrayResults[42]);
                        pvtResults.regionCMinRelPwr = Convert.ToDouble(arrayResults[43]);
                        pvtResults.regionDMinRelPwr = Convert.ToDouble(arrayResults[44]);
                        pvtResults.regionEMinRelPwr = Convert.ToDouble(arrayResults[45]);
                    }

                    // With numberOfTest 10, field 46 is read as well. That mode also takes the
                    // branch above that skips the region table, yet the reply must still have at
                    // least 47 fields.
                    if (numberOfTest == 10)
                    {
                        pvtResults.triggerToT0Time = Convert.ToDouble(arrayResults[46]);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetPowerVsTime " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region Methods for Getting channel Power results
        /// <summary>
        /// Reading and parsing CHP measurement data for the upper band.
        /// </summary>
        /// <returns> Channel power measurement data structure. </returns>
        public ChannelPowerResults GetChannelPowerUpperBand1Ghz()
        {
            // Forwards to GetChannelPower, so the upper band reply is parsed exactly like the
            // normal channel power reply.
            ChannelPowerResults result = GetChannelPower();
            return result;
        }

        /// <summary>
        /// Reading and parsing CHP measurement data.
        /// </summary>
        /// <returns> Channel power measurement data structure. </returns>
        public ChannelPowerResults GetChannelPower()
        {
            try
            {
                WriteString(":READ:CHP?");
                string rawResult = ReadString().Replace("\\n", "");
                // Unlike most other readers here, this reply is split on a plain comma. Only the
                // first two fields are used, and any further fields are ignored.
                string[] result = rawResult.Split(',');
                // The struct is declared without new. C# allows returning it only once every field
                // has been assigned, so any field added to ChannelPowerResults must also be filled
                // here.
                ChannelPowerResults returnResult;
                returnResult.channelPower = Convert.ToDouble(result[0]);
                returnResult.powerSpectralDensity = Convert.ToDouble(result[1]);
                return (returnResult);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetChannelPower " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region Methods for getting modulation accuracy results

        /// <summary>
        /// Sending commands to HPE4443A and query for the measurement results.
        /// </summary>
        /// <param name="maResults"></param>
        public void GetModulationAccuracy(out ModulationAccuracyResults maResults)
        {
            try
            {
                // The result is created before parsing, so any field not filled below keeps its
                // default value.
                maResults = new ModulationAccuracyResults();
                string[] para = { ",\n" };
                string command = string.Format(":READ:RHO?");
                WriteString(command);
                string rawResult = ReadString();
                string[] results = new string[15];
                // The reply is split on a comma followed by a newline. At least 14 fields are
                // needed, because field 13 is the last one read.
                results = rawResult.Split(para, StringSplitOptions.None);

                maResults.RMS_EVM = Convert.ToDouble(results[0]);
                maResults.peakEVM = Convert.ToDouble(results[1]);
                maResults.magnitudeError = Convert.ToDouble(results[2]);
                maResults.phaseError = Convert.ToDouble(results[3]);
                maResults.IQ_OriginOffset = Convert.ToDouble(results[4]);
                maResults.frequencyError = Convert.ToDouble(results[5]);
                maResults.rho = Convert.ToDouble(results[6]);

                maResults.RMS_EVM2 = Convert.ToDouble(results[4]);
                maResults.peakEVM2 = Convert.ToDouble(results[5]);
                maResults.magnitudeError2 = Convert.ToDouble(results[6]);
                maResults.phaseError2 = Convert.ToDouble(results[7]);
                maResults.IQ_OriginOffset2 = Convert.ToDouble(results[8]);
                maResults.frequencyError2 = Convert.ToDouble(results[9]);
                maResults.rho2 = Convert.ToDouble(results[10]);

                // Fields 11 to 13 hold the active channel counts for pilot, MAC and data, stored
                // as doubles.
                maResults.numActiveChInPilot = Convert.ToDouble(results[11]);
                maResults.numActiveChInMac = Convert.ToDouble(results[12]);
                maResults.numActiveChInData = Convert.ToDouble(results[13]);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetModulationAccuracy " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region Methods for getting occupied bandwidth results
        /// <summary>
        /// Reads the occupied bandwidth result once with READ, which sends and reads in one call
        /// pair, and converts the frequency fields back to the units ConfigureOccupiedBandwidth
        /// uses.
        /// </summary>
        public void GetOccupiedBandwidth(out OccupiedBandwidthResults obResults)
        {
            try
            {
                string[] results = new string[5];
                string[] para = { ",\n" };
                string command = string.Format(":READ:OBW?");
                WriteString(command);
                string rawResult = ReadString();

                // obResults is an out struct assigned field by field, so every one of its fields
                // must be written here before the method returns.
                results = rawResult.Split(para, StringSplitOptions.None);
                // Bandwidth and span are divided by 1e6 and resolution bandwidth by 1e3. For
                // example, 1.25E6 becomes 1.25 and 30000 becomes 30, matching the MHz and kHz
                // units sent during configuration.
                obResults.occupiedBandwidth = Convert.ToDouble(results[0]) / 1000000;
                obResults.absoluteCarrierPower = Convert.ToDouble(results[1]);
                obResults.span=Convert.ToDouble(results[2])/1000000;
                obResults.spectrumTracePoints=Convert.ToInt32(results[3]);
                obResults.resBW = Convert.ToDouble(results[4])/1000;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetOccupiedBandwidth " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region Get Code Domain Power Results
        /// <summary>
        /// Reads the code domain power reply and fills the out struct from eleven fields by
        /// position. Each field of the struct must be assigned here for the method to return.
        /// </summary>
        public void GetCodeDomainPower(out CodeDomainPowerResults cdpResults)
        {
            try
            {
                string[] results = new string[15];
                string[] para = { ",\n" };
                WriteString(":READ:CDP?");
                // Fields 0 to 10 are used, so after the split the reply must have at least eleven
                // entries.
                string rawResult = ReadString().Replace("\\n", "");

                results = rawResult.Split(para, StringSplitOptions.None);
                cdpResults.totalPower = Convert.ToDouble(results[0]);
                cdpResults.totalActivePower = Convert.ToDouble(results[1]);
                cdpResults.maxActivePower = Convert.ToDouble(results[2]);
                cdpResults.aveActivePower = Convert.ToDouble(results[3]);
                cdpResults.maxInactivePower = Convert.ToDouble(results[4]);
                cdpResults.aveInactivePower = Convert.ToDouble(results[5]);
                // Field 6 is converted with Convert.ToInt32, so it must be an integer literal.
                // Text with a decimal point is rejected.
                cdpResults.numActiveChans = Convert.ToInt32(results[6]);

                cdpResults.IChanAveActivePower = Convert.ToDouble(results[7]);
                cdpResults.IChanMaxInactivePower = Convert.ToDouble(results[8]);
                cdpResults.QChanAveActivePower = Convert.ToDouble(results[9]);
                cdpResults.QChanMaxInactiverPower = Convert.ToDouble(results[10]);

            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetCodeDomainPower " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region Get Inter Modulation Results
        /// <summary>
        /// Reads the intermodulation reply and fills the out struct by position. Base, third-order
        /// and fifth-order tones each appear as a lower and an upper group.
        /// </summary>
        public void GetInterModulation(out InterModulationResults imResults)
        {
            try
            {
                string[] results = new string[25];
                string[] para = { ",\n" };
                WriteString(":READ:IM?");
                string rawResult = ReadString().Replace("\\n", "");

                imResults.absRefPwr = 1.5;
                // Twenty-three fields, 0 to 22, are parsed. The frequency fields at 1, 4, 7, 11,
                // 15 and 19 are divided by 1e6, so 1.9E9 becomes 1900, matching the MHz values
                // ConfigureInterModulation sends.
                results = rawResult.Split(para, StringSplitOptions.None);

                //Results for measure mode stand.
                imResults.absRefPwr = Convert.ToDouble(results[0]);
                imResults.baseLowFreq = Convert.ToDouble(results[1]) / 1000000;
                imResults.baseLowAbsPwr = Convert.ToDouble(results[2]);
                imResults.baseLowRelPwr = Convert.ToDouble(results[3]);
                imResults.baseUpFreq = Convert.ToDouble(results[4]) / 1000000;
                imResults.baseUpAbsPwr = Convert.ToDouble(results[5]);
                imResults.baseUpRelPwr = Convert.ToDouble(results[6]);
                imResults.thirdOrderLowFreq = Convert.ToDouble(results[7]) / 1000000;
                imResults.thirdOrderLowAbsPwr = Convert.ToDouble(results[8]);
                imResults.thirdOrderLowRelPwr = Convert.ToDouble(results[9]);
                imResults.thirdOrderLowPwrSpecDensity = Convert.ToDouble(results[10]);
                imResults.thirdOrderUpFreq = Convert.ToDouble(results[11]) / 1000000;
                imResults.thirdOrderUpAbsPwr = Convert.ToDouble(results[12]);
                imResults.thirdOrderUpRelPwr = Convert.ToDouble(results[13]);
                imResults.thirdOrderUpPwrSpecDensity = Convert.ToDouble(results[14]);
                imResults.fifthOrderLowFreq = Convert.ToDouble(results[15]) / 1000000;
                imResults.fifthOrderLowAbsPwr = Convert.ToDouble(results[16]);
                imResults.fifthOrderLowRelPwr = Convert.ToDouble(results[17]);
                imResults.fifthOrderLowPwrSpecDensity = Convert.ToDouble(results[18]);
                imResults.fifthOrderUpFreq = Convert.ToDouble(results[19]) / 1000000;
                imResults.fifthOrderUpAbsPwr = Convert.ToDouble(results[20]);
                imResults.fifthOrderUpRelPwr = Convert.ToDouble(results[21]);
                imResults.fifthOrderUpPwrSpecDensity = Convert.ToDouble(results[22]);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetInterModulation " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region ACP Measurement

        /// <summary>
        /// Configure HPE4443A for all kinds of ACP measurement and capability to 
        /// measurement carrier for no less than/no more than an user-defined threshold.
        /// </summary>
        /// <param name="configParam"></param>
        public void ConfigureOneButtonACP(SAACPConfig configParam)
        {
            try
            {
                // Selects the ACP measurement and waits 500 ms. It then clears the radio standard
                // and fixes the type and method. GetOneButtonACP can only parse the 28-field and
                // 3-field reply layouts.
                WriteString(":CONF:ACP");
                Thread.Sleep(500);
                WriteString(":SENS:RAD:STAN:SEL NONE");
                WriteString(":SENS:ACP:TYPE TPR");
                WriteString(":SENS:ACP:METH IBW");

                // Center frequency and integration bandwidth are written in MHz.
                string command = string.Format(":FREQ:CENT {0} MHZ", configParam.ctrFreq);
                WriteString(command);

                command = string.Format(":ACP:BWID:INT {0} MHZ", configParam.channelIntBW);
                WriteString(command);

                // Builds a six-entry list from offsetFreq[0] to offsetFreq[5]. Offsets 1 to 6 give
                // ":ACP:OFFS:LIST 1MHz,2MHz,3MHz,4MHz,5MHz,6MHz". offsetFreq, offsetOnOff and
                // offsetBW must each hold at least six entries.
                command = string.Format(":ACP:OFFS:LIST {0}MHz", configParam.offsetFreq[0]);
                for (int i = 1; i < 6; ++i)
                {
                    command += string.Format(",{0}MHz", configParam.offsetFreq[i]);
                }
                WriteString(command);

                // Each offset state becomes 1 or 0, so on, on, off, off, off, off sends
                // "1,1,0,0,0,0".
                command = string.Format(":ACP:OFFS:LIST:STATE {0}", (configParam.offsetOnOff[0] ? "1" : "0"));
                for (int i = 1; i < 6; ++i)
                {
                    command += string.Format(",{0}", ((configParam.offsetOnOff[i] ? "1" : "0")));
                }
                WriteString(command);

                command = string.Format(":ACP:OFFS:LIST:BWID {0}MHz", configParam.offsetBW[0]);
                for (int i = 1; i < 6; ++i)
                {
                    command += string.Format(",{0}MHz", configParam.offsetBW[i]);
                }
                WriteString(command);

                // Starts a measurement right after the configuration. The results are collected
                // later by GetOneButtonACP.
                WriteString(":INIT:IMM");

            }
            catch (Exception ex)
            {
                ex.Source = Header + "HPE4443A:ConfigureOneButtonACP " + ex.Source;
                throw ex;
            }
        }

        public void SetOneButtonACPAvgNum(bool onOff, int number, AveragingMode mode)
        {
            try
            {
                // Averaging is sent as 1 or 0. Count and termination mode follow only when
                // averaging is turned on.
                string command = string.Format(":ACP:AVER {0}", (onOff ? "1" : "0"));
                WriteString(command);
                if (onOff)
                {
                    command = string.Format(":ACP:AVER:COUN {0}", number);
                    WriteString(command);

                    // The termination mode is written as the enum member's name, so
                    // AveragingMode.EXPONENTIAL sends ":ACP:AVER:TCON EXPONENTIAL".
                    WriteString(":ACP:AVER:TCON " + mode.ToString());
                }
            }
            catch (Exception ex)
            {
                // Unlike most catches in this class, this one does not put Header in front of
                // Source.
                ex.Source = "HPE4443A:SetOneButtonACPAvgNum " + ex.Source;
                throw ex;
            }
        }

        public void GetOneButtonACPAvgNum(out bool onOff, out int number)
        {
            // Both outputs are given values before the queries, because out parameters need a
            // value on every returning path.
            onOff = false;
            number = 0;
            try
            {
                WriteString(":ACP:AVER?");
                int state = ReadInteger();
                // Any positive state counts as on, and 0 or a negative value counts as off.
                onOff = state > 0 ? true : false;

                // The count is queried even when averaging is off. GetOneButtonACP then replaces
                // it with 1.
                WriteString(":ACP:AVER:COUN?");
                number = ReadInteger();
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4443A:GetOneButtonACPAgNum " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Waits roughly as long as the configured sweeps take, then reads the ACP reply. The
        /// layout is chosen by how many fields the reply has.
        /// </summary>
        public void GetOneButtonACP(out SAACPResult acpResult)
        {
            // The result is created before any query, so the loops below can store into its offset
            // arrays. These arrays must hold at least six entries each.
            acpResult = new SAACPResult();

            try
            {
                // The sweep time is read back in seconds and is used only to size the wait before
                // the reply is read.
                WriteString(":SWE:TIME?");
                double sweepTime = ReadDouble();
                bool avgOnOff;
                int avgNum;

                GetOneButtonACPAvgNum(out avgOnOff, out avgNum);
                // With averaging off, the count is treated as 1, so the wait below covers two
                // sweeps.
                if (!avgOnOff)
                {
                    avgNum = 1;
                }

                // The wait covers one sweep per average plus one extra sweep, in ms. For example, a
                // sweep time of 0.05 s with an average count of 10 gives 0.05 * 11 * 1000 = 550, and
                // 200 more makes a 750 ms sleep before the response is read.
                sweepTime *= (avgNum + 1) * 1000;
                // The query is sent before the sleep, and the reply is read only after the wait.
                WriteString("READ:ACP?");

                //wait for the sweep time
                sweepTime += 200;
                // The cast drops any fractional millisecond. The sleep blocks the calling thread
                // for the whole wait.
                Thread.Sleep((int)sweepTime);

                string result = ReadString();
                // Removes literal backslash-n and backslash-r text, then splits on plain commas.
                result = result.Replace("\\n", "").Replace("\\r", "");
                string[] strs = result.Split(',');

                //determine which type of result self

                if (strs.GetLength(0) < 28 && strs.GetLength(0) != 3)
                {
                    // Only the 3-field and 28-field shapes are parsed. Any count below 28 other
                    // than 3 throws. A reply longer than 28 fields passes this check, matches
                    // neither block below, and leaves the result at its defaults.
                    throw new InstrumentException("Incomplete response string from HPE4443A.");
                }
                #region channel power & relative power offset
                if (strs.GetLength(0) == 28)  //Method=IBW, Type=TPRatio
                {
                    // In the 28-field layout, field 1 is the main channel power. Fields 0, 2 and 3
                    // are not stored.
                    acpResult.mainChannelPower = Convert.ToDouble(strs[1]);
                    for (int i = 0; i < 6; ++i)
                    {
                        // Offset i uses four consecutive fields starting at 4 + 4 * i: negative
                        // reference, negative absolute, positive reference, positive absolute.
                        // Offset 0 uses fields 4 to 7, and offset 5 uses 24 to 27, the last field.
                        acpResult.negOffsetRefPwr[i] = Convert.ToDouble(strs[4 + 4 * i]);
                        acpResult.negOffsetAbsPwr[i] = Convert.ToDouble(strs[5 + 4 * i]);
                        acpResult.posOffsetRefPwr[i] = Convert.ToDouble(strs[6 + 4 * i]);
                        acpResult.posOffsetAbsPwr[i] = Convert.ToDouble(strs[7 + 4 * i]);
                    }
                }
                #endregion

                #region channel power only
                if (strs.GetLength(0) == 3) // Method=IBW, Type=TP
                {
                    // The 3-field layout carries one offset pair only, so fields 1 and 2 fill both
                    // the reference and the absolute slots of offset 0.
                    acpResult.mainChannelPower = Convert.ToDouble(strs[0]);

                    acpResult.negOffsetRefPwr[0] = Convert.ToDouble(strs[1]);
                    acpResult.posOffsetRefPwr[0] = Convert.ToDouble(strs[2]);

                    acpResult.negOffsetAbsPwr[0] = Convert.ToDouble(strs[1]);
                    acpResult.posOffsetAbsPwr[0] = Convert.ToDouble(strs[2]);

                    for (int i = 1; i < 6; i++)
                    {
                        // Offsets 1 to 5 are set to 999.0 in all four arrays. Callers can test for
                        // this value to see that no reading exists for those offsets.
                        acpResult.negOffsetRefPwr[i] = 999.0;
                        acpResult.negOffsetAbsPwr[i] = 999.0;
                        acpResult.posOffsetRefPwr[i] = 999.0;
                        acpResult.posOffsetAbsPwr[i] = 999.0;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4443A:GetOneButtonACP " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region Methods for "indirect" measurements
        public void ConfigureMeasureOff()
        {
            try
            {
                // Selects the SAN measurement. Nothing is queried, so nothing is read back.
                WriteString("CONF:SAN");
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4443A:COnfigureMeasureOff " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region Helper function for channel power
 
        public void ConfigureChannelPowerBW(ChannelPowerBWParams cpbwParams)
        {
            // Sets the resolution bandwidth in kHz, then puts video bandwidth back on auto.
            // Neither call is wrapped, so exceptions from the inherited setters pass through
            // unchanged.
            SetResBW(cpbwParams.rbw,
                SAFrequencyUnit.KHZ);
            SetVidBWAuto();
        }

        public void ConfigureChannelPowerDetectorTraceType(ChannelPowerDTParams cpdtParams)
        {
            // Applies the detector first and then the trace type, through inherited setters with
            // no added error context.
            SetDetectorType(cpdtParams.detector);
            SetTraceType(cpdtParams.trace);
        }
        #endregion



        #region Methods for noise figure measurements

        /// <summary>
        /// Switch the SA into noise figure mode if it is not already there.
        /// </summary>
        public void SetIntoNoiseFigureMode()
        {
            try
            {
                // IsSAinNFMode writes INST:SEL? and reads the reply, so each call costs one query
                // round trip even when no switch is needed.
                if (!IsSAinNFMode())
                {
                    WriteString(":INST:SEL NFIGURE");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + ":SetIntoNoiseFigureMode " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Set DUT as amplifier for noise figure measurements 
        /// </summary>
        public void SetNFDUTAsAmplifier()
        {
            try
            {
                // Each noise figure setter starts by making sure the NFIGURE application is
                // active, so the setters can be called in any order.
                SetIntoNoiseFigureMode();
                WriteString(":CONF:MODE:DUT AMP");
                WriteString(":CONF:MODE:SYST:DOWN OFF");

            }
            catch (Exception ex)
            {
                // This wraps the failure in a new Exception that carries only the message text, so
                // the original exception type is not passed on.
                throw new Exception("SetNFDUTAsAmplifier failed:" + ex.Message);
            }
        }

        /// <summary>
        /// Set HPE4443A as DUT as downconverter for noise figure measurements 
        /// </summary>
        /// <param name="extLOFreq">external LO frequency</param>
        /// <param name="sideBand">lower, upper or both</param>
        /// <param name="freqContext">input, output</param>
        public void SetNFDUTAsDownConverter(double extLOFreq, NFDUTSideBandEnum sideBand, NFDUTFreqContextEnum freqContext)
        {
            try
            {
                SetIntoNoiseFigureMode();
                WriteString(":CONF:MODE:DUT DOWN");
                // The LO frequency is in MHz and formatted with the f specifier, which uses the
                // current culture's default decimals. For example, 1500 gives "1500.00 MHz" under
                // a culture with two decimals.
                WriteString(string.Format(@":CONF:MODE:DOWN:LOSC:FREQ {0:f} MHz", extLOFreq));
                // Only NFDUT_RFDUTInput selects RF as the frequency context, and every other value
                // selects IF.
                WriteString(String.Format(@"CONF:MODE:DOWN:FREQ:CONT {0}",
                    freqContext == NFDUTFreqContextEnum.NFDUT_RFDUTInput ? "RF" : "IF"));
                string s;
                switch (sideBand)
                {
                    case NFDUTSideBandEnum.NFDUT_LSB:
                        s = "LSB";
                        break;
                    case NFDUTSideBandEnum.NFDUT_DSB:
                        s = "DSB";
                        break;
                    case NFDUTSideBandEnum.NFDUT_USB:
                        s = "USB";
                        break;
                    // An unlisted sideband value falls back to LSB, the same as NFDUT_LSB.
                    default:
                        s = "LSB";
                        break;
                }
                WriteString(string.Format(@":CONF:MODE:DOWN:LOSC:OFFS {0}", s));
            }
            catch (Exception ex)
            {
                ex.Source = "SetNFDUTAsDownConverter " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Set NF Fixed Frequency
        /// </summary>
        /// <param name="Freq">Frequency in MHz for NF calibration</param>
        public void SetNFFixedFreq(double Freq)
        {
            try
            {
                SetIntoNoiseFigureMode();
                // Fixed frequency mode is selected before the frequency is written.
                WriteString(":SENS:NFIG:FREQ:MODE FIX");
                WriteString(string.Format(@":FREQ:FIX {0:f} MHz", Freq));
            }
            catch (Exception ex)
            {
                throw new Exception("SetNFFixedFreq failed:" + ex.Message);
            }
        }

        /// <summary>
        /// Set Loss Compensation
        /// </summary>
        /// <param name="lossBeforeDUT">Gain/Loss in dB before the DUT with positive value indicating gain and negative value indicating loss or attenuation. 
        /// If 0 is entered, correction is turned off</param>
        /// <param name="tempBeforeDUT">Temperature in Kelvin before DUT</param>
        /// <param name="lossAfterDUT">Gain/Loss in dB after the DUT with positive value indicating gain and negative value indicating loss or attenuation. 
        /// If 0 is entered, correction is turned off</param>
        /// <param name="tempAfterDUT">Temperature in Kelvin after DUT</param>
        public void SetLossCompensation(double lossBeforeDUT, double tempBeforeDUT, double lossAfterDUT, double tempAfterDUT)
        {
            try
            {
                SetIntoNoiseFigureMode();
                // A loss of exactly 0 turns compensation off for that side, and its temperature is
                // not sent. Any other value, positive for gain or negative for loss, selects fixed
                // mode. For -1.5 dB at 290 K this sends ":CORR:LOSS:BEF:VAL -1.50" and
                // ":CORR:TEMP:BEF 290.00K" under a two-decimal culture.
                if (lossBeforeDUT == 0)
                {
                    WriteString(":CORR:LOSS:BEF OFF");
                }
                else
                {
                    WriteString(":CORR:LOSS:BEF:MODE FIX");
                    WriteString(string.Format(":CORR:LOSS:BEF:VAL {0:f}", lossBeforeDUT));

                    WriteString(string.Format(":CORR:TEMP:BEF {0:f}K", tempBeforeDUT));
                }

                // The after-DUT side follows the same rule on its own, so one side can be on while
                // the other is off.
                if (lossAfterDUT == 0)
                {
                    WriteString(":CORR:LOSS:AFT OFF");
                }
                else
                {
                    WriteString(":CORR:LOSS:AFT:MODE FIX");
                    WriteString(string.Format(":CORR:LOSS:AFT:VAL {0:f}", lossAfterDUT));

                    WriteString(string.Format(":CORR:TEMP:AFT {0:f}K", tempAfterDUT));
                }
            }
            catch (Exception ex)
            {
                throw new Exception("SetLossCompensation failed:" + ex.Message);
            }
        }

        /// <summary>
        /// perform NF calibration using internal noise source
        /// </summary>
        public void CalibrateNF()
        {
            try
            {
                // The mode check runs before the status registers are cleared, so its INST:SEL?
                // exchange is complete before *CLS.
                SetIntoNoiseFigureMode();
                // Send clear status command (*CLS) to clear all event registers and queues.
                WriteString("*CLS");

                // Enable OCAL bit in Standard Event Status Register.
                WriteString("*ESE 1");

                // Send NF calibration (:CORR:COLL:STAN) and block operation command (;*OPC)
                // for the SA to calculate when the calibration is done and to disable
                // receipt of further commands until *OPC is executed.
                WriteString(":CORR:COLL STAN;*OPC");

                // Wait for the NF calibration to be complete.
                int statusByteRegister = 0;
                // Polling runs at most 101 times, each after a one-second sleep, because the
                // post-incremented counter is compared after every pass. If bit 0x20 never
                // appears, the loop ends and the method returns normally.
                const int charLength = 100;
                int count = 0;
                do
                {
                    Thread.Sleep(1000);
                    WriteString("*STB?");
                    // Bit 0x20 of the status byte is the IEEE 488.2 event status summary bit. With
                    // the *ESE 1 mask above, it is set by the operation-complete event that *OPC
                    // raises.
                    statusByteRegister = ReadInteger();
                    // Stop if calibration is done
                    if ((statusByteRegister & 0x20) != 0)
                        break;
                } while (count++ < charLength);
            }
            catch (Exception ex)
            {
                throw new Exception("CalibrateNF failed:" + ex.Message);
            }
        }

        /// <summary>
        /// Get Noise Figure and Gain for Corrected Measurement-a/ Sources-One
        /// </summary>
        /// <param name="gain">Gain</param>
        /// <returns>Noise Figure</returns>
        public double GetNFigGain(out double gain)
        {
            // Both outputs start at -999. The return is inside the try, so on a failure the method
            // throws rather than handing back these values.
            gain = -999;
            double noisefig = -999;
            try
            {
                // FETC returns the last corrected result without starting a new measurement, so
                // one must already have completed.
                WriteString(":FETC:SCAL:CORR:NFIG?");
                noisefig = ReadDouble();
                WriteString(":FETC:SCAL:CORR:GAIN?");
                gain = ReadDouble();

                return noisefig;
            }
            catch (Exception ex)
            {
                throw new Exception("GetNFigGain failed:" + ex.Message);
            }
        }
        #endregion

        #region Methods for phase noise measurements

        public void SetIntoPhaseNoiseMode()
        {
            try
            {
                // Returns early when the reply already names PNOISE, so no application switch is
                // sent.
                if (IsSAinPNZMode()) return;
                WriteString(":INST:SEL PNOISE");
            }
            catch (Exception ex)
            {
                ex.Source = Header + ":SetIntoPhaseNoiseMode " + ex.Source;
                throw ex;
            }
        }

        public void SetPNZMeasureOption(SAPNZMeasureOption option)
        {
            try
            {
                // The option's enum member name is appended directly, so a member named X sends
                // ":CONF:X".
                WriteString(":CONF:" + option);
            }
            catch (Exception ex)
            {
                ex.Source = Header + ":SetPNZMeasureOption " + ex.Source;
                throw ex;
            }
        }

        public void SetPNZCarrierFreq(double carrierFreq)
        {
            try
            {
                // The carrier frequency is written in MHz with the f specifier.
                WriteString(string.Format(":FREQ:CARR {0:f}MHZ", carrierFreq));
            }
            catch (Exception ex)
            {
                ex.Source = Header + ":SetPNZCarrierFreq " + ex.Source;
                throw ex;
            }
        }

        public void SetPNZCarrierSearchSpan(bool auto, double span)
        {
            try
            {
                // With auto on, the span argument is ignored. Otherwise the span is written first,
                // and auto search is turned off after it.
                if (auto)
                {
                    WriteString(":FREQ:CARR:SEAR:AUTO ON");
                }
                else
                {
                    WriteString(string.Format("FREQ:CARR:SEAR:SPAN {0:f}MHz", span));
                    WriteString("FREQ:CARR:SEAR:AUTO OFF");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + ":SetPNZCarrierSearchSpan " + ex.Source;
                throw ex;
            }
        }

        public void SetPNZSFRSpotOffset(double offset)
        {
            try
            {
                // The offset is in MHz, so 0.0001 to 100 covers 100 Hz to 100 MHz. The
                // ArgumentOutOfRangeException is caught by the handler below and rethrown with the
                // prefixed Source, like an instrument error.
                if (offset < 0.0001 || offset > 100) // [100Hz, 100MHz]
                    throw new ArgumentOutOfRangeException("Spot Freq Offset", "Valid frequency offset [100Hz, 100MHz]");
                WriteString(string.Format(":SFR:SOFF {0:f}MHZ", offset));
            }
            catch (Exception ex)
            {
                ex.Source = Header + ":SetPNZSFRSpotOffset " + ex.Source;
                throw ex;
            }
        }

        public void SetPNZSFRSweepTimeMS(bool auto, double sweepTime)
        {
            try
            {
                // The range is checked even when auto is requested, so an out-of-range sweepTime
                // is rejected in auto mode too.
                if (sweepTime > 1000 || sweepTime < 1) // [1, 1000]ms
                    throw new ArgumentOutOfRangeException("sweepTime", "Valid range of sweepTime is [1,1000] in ms.");
                if (auto)
                {
                    WriteString(":SFR:SWE:TIME:AUTO ON");
                }
                else
                {
                    // The manual time is written without a unit, and auto is switched off
                    // afterwards.
                    WriteString(string.Format(":SFR:SWE:TIME {0:f}", sweepTime));
                    WriteString(":SFR:SWE:TIME:AUTO OFF");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + ":SetPNZSFRSweepTime " + ex.Source;
                throw ex;
            }
        }

        public double GetPNZSFRSweepTimeMS()
        {
            try
            {
                WriteString(":SFR:SWE:TIME?");
                // The reply is multiplied by 1000, so 0.05 returns 50. This keeps the getter in
                // the same millisecond unit as SetPNZSFRSweepTimeMS.
                return ReadDouble() * 1000;
            }
            catch (Exception ex)
            {
                ex.Source = Header + ":GetPNZSFRSweepTime " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Runs one spot frequency measurement and returns its six values. Power and noise values
        /// are returned as read, and frequencies are converted to MHz.
        /// </summary>
        public void MeasurePNZSFR(out double carrierPower,
            out double carrierFreq,
            out double initCarrierFreq,
            out double carrierFreqDelta,
            out double ssbNoise,
            out double ssbNoiseAvg)
        {
            try
            {
                // trigger a measurement first
                WriteString(":INIT:SFR");
                // READ follows INIT directly, and the reply is read right after the query.
                WriteString(":READ:SFR?");
                string rawResult = ReadString();
                rawResult = rawResult.Replace("\\n", "").Replace("\\r", "");
                string[] result = rawResult.Split(',');
                // Fewer than six fields throws InstrumentException. Any fields past the sixth are
                // ignored.
                if (result.GetLength(0) < 6)
                {
                    throw new InstrumentException("Incomplete Phase Noise SFR measurement response.");
                }
                carrierPower = Convert.ToDouble(result[0]);
                // The three frequency fields are divided by 1e6, so 1E9 becomes 1000.
                carrierFreq = Convert.ToDouble(result[1]) / 1000000;
                initCarrierFreq = Convert.ToDouble(result[2]) / 1000000;
                carrierFreqDelta = Convert.ToDouble(result[3]) / 1000000;
                ssbNoise = Convert.ToDouble(result[4]);
                ssbNoiseAvg = Convert.ToDouble(result[5]);
            }
            catch (Exception ex)
            {
                ex.Source = Header + ":MeasurePNZSFR " + ex.Source;
                throw ex;
            }
        }

        public void SetPNZSFRAverageNum(bool onOff,int count)
        {
            try
            {
                // The count is checked and written only when averaging is turned on, and it is
                // sent before averaging is enabled. Turning averaging off sends a single command.
                if (onOff)
                {
                    if (count < 1 || count > 1000)
                        throw new ArgumentOutOfRangeException("count", "SFR average count valid range [1,1000]");
                    WriteString(string.Format(":SFR:AVER:COUNT {0}", count));
                    WriteString(":SFR:AVER ON");
                }
                else
                {
                    WriteString(":SFR:AVER OFF");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + ":SetPNZSFRAverageNum " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Runs one log plot measurement and returns carrier data, integrated phase noise and the
        /// offset range. Only the carrier frequency is rescaled.
        /// </summary>
        public void MeasurePNZLogPlot(
          out double carrierPower,
          out double carrierFreq,
          out double rmsPNZdegree,
          out double rmsPNZradian,
          out double residualFM,
          out double startOffsetPNZ,
          out double stopOffsetPNZ)
        {
            try
            {
                // trigger a measurement first
                WriteString("*WAI");
                // *WAI holds the following commands until pending operations finish. INIT then
                // starts a log plot measurement, and FETC reads its result.
                WriteString(":INIT:LPL");
                WriteString(":FETC:LPL?");
                string rawResult = ReadString();
                rawResult = rawResult.Replace("\\n", "").Replace("\\r", "");
                string[] result = rawResult.Split(',');
                // At least seven fields are required, and fields past the seventh are ignored.
                if (result.GetLength(0) < 7)
                    throw new InstrumentException("Incomplete Phase Noise SFR measurement response.");
                carrierPower = Convert.ToDouble(result[0]);
                // Only this field is divided by 1e6. The start and stop offsets below are returned
                // exactly as the instrument sends them.
                carrierFreq = Convert.ToDouble(result[1]) / 1000000;
                rmsPNZdegree = Convert.ToDouble(result[2]);
                rmsPNZradian = Convert.ToDouble(result[3]);
                residualFM = Convert.ToDouble(result[4]);
                startOffsetPNZ = Convert.ToDouble(result[5]);
                stopOffsetPNZ = Convert.ToDouble(result[6]);
            }
            catch (Exception ex)
            {
                ex.Source = Header + ":MeasurePNZLogPlot " + ex.Source;
                throw ex;
            }
        }

        public void SetPNZLogPlotAverageNum(bool onOff, int count)
        {
            try
            {
                // As with SFR averaging, the count is limited to 1 to 1000 and is written before
                // averaging is enabled.
                if (onOff)
                {
                    if (count < 1 || count > 1000)
                        throw new ArgumentOutOfRangeException("count", "LogPlot average count valid range [1,1000]");
                    WriteString(string.Format(":LPL:AVER:COUNT {0}", count));
                    WriteString(":LPL:AVER ON");
                }
                else
                {
                    WriteString(":LPL:AVER OFF");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + ":SetPNZLogPlotAverageNum " + ex.Source;
                throw ex;
            }
        }

        public void SetPNZLogPlotSmoothing(double percentage)
        {
            try
            {
                // Percentages from 0 to 16 inclusive are accepted, including fractions such as
                // 2.5, which are written in the default double format.
                if (percentage < 0 || percentage > 16)
                    throw new ArgumentOutOfRangeException(string.Format("Smoothing percentage {0} is out of range [0, 16]",
                    percentage));
                WriteString(string.Format(":LPL:SMO {0}", percentage));
            }
            catch (Exception ex)
            {
                ex.Source = Header + ":SetPNZLogPlotAverageNum " + ex.Source;
                throw ex;
            }
        }

        public void SetPNZLogPlotFiltering(PNZLogPlotFilteringOption filtering)
        {
            try
            {
                // The filtering option's enum member name is appended right after :LPL:FILT: with
                // no separator.
                WriteString(":LPL:FILT:" + filtering);
            }
            catch (Exception ex)
            {
                ex.Source = Header + ":SetPNZLogPlotFiltering " + ex.Source;
                throw ex;
            }
        }

        public void SetPNZLogPlotSpan(double startOffset, double stopOffset, SAFrequencyUnit freqUnit)
        {
            try
            {
                // This hertz copy of the start offset is used only by the checks. The commands
                // below still send the caller's values and unit.
                double startOffset_lessModi = startOffset;
                switch (freqUnit)
                {
                    case SAFrequencyUnit.GHZ:
                        startOffset_lessModi *= 1E9;
                        break;
                    case SAFrequencyUnit.KHZ:
                        startOffset_lessModi *= 1E3;
                        break;
                    case SAFrequencyUnit.MHZ:
                        startOffset_lessModi *= 1E6;
                        break;
                }
                // Only this check works in hertz; the switch has no case for Hz, so a value
                // already in Hz passes through unscaled. For example, 10 kHz becomes 1e4 Hz here.
                // The decade checks below compare the values in the caller's unit.
                if (startOffset_lessModi < 3)
                    throw new ArgumentOutOfRangeException("Start offset must be greater than 3Hz.");
                // Worked example, start 10 kHz and stop 1000 kHz: 1e4 Hz passes the 3 Hz check, 10
                // is not above 1000 / 10 = 100, and 1000 is not above 10 * 1e9. Then 1000 * (1e4 /
                // 10) = 1e6 Hz is below 6700 * 1e6, so both commands are sent. A zero start offset
                // fails the 3 Hz check first, so the ratio below never divides by zero.
                if (startOffset > stopOffset / 10)
                    throw new ArgumentOutOfRangeException("Start offset must be 1 decade less than Stop offset.");
                // The stop offset is converted to hertz before it is compared with MaxFreqRange,
                // which is in MHz.
                if (stopOffset > (startOffset * 1E9) || stopOffset * (startOffset_lessModi / startOffset) > MaxFreqRange * 1E6)
                    throw new ArgumentOutOfRangeException("Max stop offset is nine decades greater tahn start offset.");

                // The unit is appended as the enum member name right after the number, so 10 with
                // KHZ sends ":LPL:FREQ:OFFS:STAR 10KHZ".
                WriteString(string.Format(":LPL:FREQ:OFFS:STAR {0}{1}", startOffset, freqUnit));
                WriteString(string.Format(":LPL:FREQ:OFFS:STOP {0}{1}", stopOffset, freqUnit));
            }
            catch (Exception ex)
            {
                ex.Source = Header + ":SetPNZLogPlotFiltering " + ex.Source;
                throw ex;
            }
        }

        public double MeasurePNZLogPlotAtOffset(double offset,SAFrequencyUnit freqUnit)
        {
            try
            {
                // Puts the log plot marker in position mode, moves it to the offset and reads its
                // Y value. Here the unit name follows the number after a space.
                WriteString(":CALC:LPL:MARK:MODE POS");
                WriteString(string.Format(":CALC:LPL:MARK:X {0} {1}", offset, freqUnit));
                WriteString(":CALC:LPL:MARK:Y?");
                double PNonOffset = ReadDouble();
                return PNonOffset;
            }
            catch (Exception ex)
            {
                ex.Source = Header + ": " + ex.Source;
                throw ex;
            }
        }

        private bool IsSAinNFMode()
        {
            WriteString("INST:SEL?");

            string currentMode = ReadString();
            // Matching is a case-insensitive substring test on the INST:SEL? reply, so any
            // application name containing NFIGURE counts.
            if (!currentMode.ToUpper().Contains("NFIGURE"))
            {
                //not in noise figure mode
                return false;
            }
            return true;
        }

        private bool IsSAinPNZMode()
        {
            // Uses the same query and substring test as IsSAinNFMode, looking for PNOISE instead.
            WriteString("INST:SEL?");

            string currentMode = ReadString();
            if (!currentMode.ToUpper().Contains("PNOISE"))
            {
                //not in phase noise mode
                return false;
            }
            return true;
        }
        #endregion


        #region Methods for demodulation, based on 89600 VSA.
        public void SetInputAtten(double atten)
        {
            try
            {
                // Attenuation is written in dB with the f specifier.
                WriteString(string.Format(":POW:ATT {0:f} dB", atten));
            }
            catch (Exception ex)
            {
                ex.Source = Header + ":SetInputAtten " + ex.Source;
                throw ex;
            }
        }

        public void SetDemodCenterFreq(double freq)
        {
            try
            {
                // The center frequency is written in MHz with the f specifier.
                WriteString(string.Format(":FREQ:CENT {0:f} MHz", freq));
            }
            catch (Exception ex)
            {
                ex.Source = Header + ":SetDemodCenterFreq " + ex.Source;
                throw ex;
            }
        }

        public void SetAveraging(int numAvg)
        {
            try
            {
                // The d specifier writes the count as a plain integer, so 20 gives ":EVM:AVER:COUN
                // 20".
                WriteString(String.Format(":EVM:AVER:COUN {0:d}", numAvg));
            }
            catch (Exception ex)
            {
                ex.Source = Header + ":SetAveraging " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Measure RHO from demodulation measurement.
        /// </summary>
        /// <returns></returns>
        public double GetRho()
        {
            try
            {
                // Starts an EVM measurement and reads the full EVM reply, of which only field 28
                // is kept. A reply with 28 or fewer fields throws InstrumentException.
                WriteString(":INIT:EVM");
                WriteString(":READ:EVM?");
                string rawResult = ReadString();
                rawResult = rawResult.Replace("\\n", "").Replace("\\r", "");
                string[] result = rawResult.Split(',');
                if (result.GetLength(0) < 29)
                {
                    throw new InstrumentException("Incomplete EVM measurement response.");
                }
                double rho = Convert.ToDouble(result[28]);
                return rho;
            }
            catch (Exception ex)
            {
                ex.Source = Header + ":GetRho " + ex.Source;
                throw ex;
            }
        }

        public void SetIntoDemodMode()
        {
            try
            {
                // Skips the switch when the INST:SEL? reply already names DMODULATION.
                if (IsSAinDModMode()) return;
                WriteString(":INST:SEL DMODULATION");
            }
            catch (Exception ex)
            {
                ex.Source = Header + ":SetIntoDemodMode " + ex.Source;
                throw ex;
            }
        }

        private bool IsSAinDModMode()
        {
            WriteString("INST:SEL?");

            string currentMode = ReadString();
            if (!currentMode.ToUpper().Contains("DMODULATION"))
            {
                //not in demodulation mode
                return false;
            }
            return true;
        }

        private bool IsSAinSAMode()
        {
            WriteString("INST:SEL?");

            string currentMode = ReadString();
            // Any reply that contains the letters SA after upper-casing counts as spectrum
            // analysis mode.
            if (!currentMode.ToUpper().Contains("SA"))
            {
                //not in spectrum analysis mode
                return false;
            }
            return true;
        }

        public void SetDemodDevice(PSADemodDevice device)
        {
            try
            {
                // Only BTS and MS send a command. Any other PSADemodDevice value sends nothing and
                // raises no error.
                switch (device)
                {
                    case PSADemodDevice.BTS:
                        WriteString(":RAD:DEV BTS");
                        break;
                    case PSADemodDevice.MS:
                        WriteString(":RAD:DEV MS");
                        break;
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + ":SetDemodDevice " + ex.Source;
                throw ex;
            }
        }

        public void SetDemodModulationFilterAlpha(double alpha)
        {
            try
            {
                // Alpha must lie between 0.01 and 1 inclusive, and the check throws before
                // anything is written.
                if (alpha < 0.01 || alpha > 1)
                {
                    throw new ArgumentOutOfRangeException("Valid alpha range [0.01, 1]");
                }

                string command = string.Format(":RAD:STAN:ALPH {0}",
                    alpha);
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetDemodModulationFilterAlpha " + ex.Source;
                throw ex;
            }
        }

        public void SetDemodModulationMeasInterval(int symbol)
        {
            try
            {
                // The symbol count must be 10 to 20000 inclusive. It is written as the EVM sweep
                // point count.
                if (symbol < 10 || symbol > 20000)
                {
                    throw new ArgumentOutOfRangeException("Valid symbol range [10,20000]");
                }

                string command = string.Format(":EVM:SWE:POIN {0}",
                    symbol);
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetDemodModulationMeasInterval " + ex.Source;
                throw ex;
            }
        }

        public void SetDemodModulationMeasureFilter(PSADemodModulationMeasFilter filter)
        {
            try
            {
                // The enum member name is the command keyword, so renaming a
                // PSADemodModulationMeasFilter member changes the text sent to the instrument.
                string command = string.Format(":RAD:STAN:FILT:MEAS {0}",
                    filter.ToString());
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetDemodModulationMeasureFilter " + ex.Source;
                throw ex;
            }
        }

        public void SetDemodModulationRefFilter(PSADemodModulationRefFilter filter)
        {
            try
            {
                // As with the measurement filter, the reference filter's member name is sent
                // verbatim.
                string command = string.Format(":RAD:STAN:FILT:REF {0}",
                    filter.ToString());
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetDemodModulationRefFilter " + ex.Source;
                throw ex;
            }
        }

        public void SetDemodModulationSymbolRate(double rateMHz)
        {
            try
            {
                // Rates from 0 to 80 MHz inclusive are accepted, 0 included.
                if (rateMHz < 0 || rateMHz > 80)
                {
                    throw new ArgumentOutOfRangeException("SymbolRate is not valid");
                }

                string command = string.Format(":RAD:STAN:SRAT {0}MHz",
                    rateMHz);
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetDemodModulationSymbolRate " + ex.Source;
                throw ex;
            }
        }

        public void SetDemodModulationType(PSADemodModulationType type)
        {
            try
            {
                // The modulation type's member name is sent verbatim, the same as the filter
                // setters.
                string command = string.Format(":RAD:STAN:MOD {0}",
                    type.ToString());
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetDemodModulationType " + ex.Source;
                throw ex;
            }
        }

        public void SetDemodRadioConfig(PSADemodRadioConfig config)
        {
            try
            {
                // The radio configuration's member name becomes the standard keyword with no
                // lookup table.
                string command = string.Format(":RAD:STAN {0}",
                    config.ToString());
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetDemodRadioConfig " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region Helper functions
        /// <summary>
        /// Polls the Standard Event Status Register through GetESR until bit 0, operation complete,
        /// is set. The register is read up to timeOutMs + 1 times, with a 1 ms sleep after each
        /// re-read. If the bit is still clear at the end, it throws.
        /// </summary>
        private void WaitForCommandComplete(int timeOutMs)
        {
            byte ESR = GetESR();
            int i = 0;

            while (((ESR & 0x01) == 0) && (i++ < timeOutMs))
            {
                ESR = GetESR();
                Thread.Sleep(1);                
            }
            if ((ESR & 0x01) == 0)
            {
                throw new System.Exception("Command not completed.");
            }
        }

        public void SaveScreenToGifFile(string filename, bool reverseBitmap)
        {
            try
            {
                // The screen is first stored to a file on the instrument's drive and then
                // requested back as a data block, so the two commands must run in this order.
                WriteString(":MMEM:STOR:SCR 'C:\\TEMP.GIF'");
                WriteString(":MMEM:DATA? 'C:\\TEMP.GIF'");
                
                // The reply is an IEEE 488.2 definite-length block: '#' (0x23), one digit giving
                // how many length digits follow, the length itself, then the data. For "#3512"
                // followed by 512 bytes, numByteLen is 3, numData is 512, and Read(512) returns
                // the image.
                byte numBytes = ReadByte();
                if (numBytes!=0x23)
                    throw new System.Exception("Invalid first byte");

                int numByteLen = Convert.ToInt32(ReadString(1));
                int numData = Convert.ToInt32(ReadString(numByteLen));
                Byte[] readValue = Read(numData);
                // File.WriteAllBytes creates filename or overwrites an existing file with the
                // received bytes.
                File.WriteAllBytes(filename, readValue);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SaveScreenToGifFile " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Overrides the base class frequency limit. SetPNZLogPlotSpan multiplies MaxFreqRange by
        /// 1e6 to compare it with a hertz value, so 6700 gives a 6.7e9 Hz ceiling.
        /// </summary>
        public override double MinFreqRange
        {
            get
            {
                return 3e-06;
            }
        }
        public override double MaxFreqRange
        {
            get
            {
                return 6700;
            }
        }
        public override double MaxRefLevel
        {
            get
            {
                return 30;
            }
        }
        
        #endregion
        /// <summary>
        /// Get SA Header String
        /// </summary>
        public override string Header
        {
            // Most catch blocks put this text in front of Source, so errors read like
            // "SA_HPE4443A: GetChannelPower ...".
            get
            {
                return "SA_HPE4443A: ";
            }
        }

        /// <summary>
        /// This interface member throws NotSupportedException on this model, so callers using the
        /// shared interface find out only when they call it.
        /// </summary>
        public void SetPNZLogPlotRefLevel(double RefLevel)
        {
            throw new NotSupportedException();
        }

        public void ReadDecadeTable(out double[] doubleArray)
        {
            throw new NotSupportedException();
        }

        public void SetIntRMSdBcMode(double LeftFreq, double RightFreq, SAFrequencyUnit freqUnit, bool NoiseFlooExt, bool MechAttnOverdrive, out double IntRMSPhNoise)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Turns the marker function off. It has no catch, so errors pass through without a
        /// prefixed Source.
        /// </summary>
        public void ConfigureMeasureOffMarker()
        {
            WriteString(":CALC:MARK:FUNC OFF");
        }

        public void SetOneButtonACPNoiseCorrection(bool onOff)
        {
            throw new NotSupportedException();
        }
    }
}
