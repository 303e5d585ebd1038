using RALNOZA.TILib.GenericInterface;
namespace RALNOZA.TILib.WCNTester
{
    using System;
    using System.Collections.Generic;

    public class WCNTester_CMW500WPAN15p4 :  WCNTester_CMW500Common, IOptionalConfigInfo, IWCNTesterInterface_WPAN_15p4, IWCNTester
    {
        private double rfFrequencyMHz = 2405;

        private double expectedPowerDB = 8;

        private double triggerLevelDB = -25;

        private double triggerTimeoutMs = 2000.0;

        private const int SpecMargin_Lower_ResultIndex = 4;

        private const int SpecMargin_Upper_ResultIndex = 7;

        private const int EVM_All_ResultIndex = 10;

        private const int EVM_PSDU_ResultIndex = 6;

        private const int EVM_SHR_PHR_ResultIndex = 8;

        private double externalAttenuationDB;

        #region Enums

        private enum OffsetResultsParameterIndex
        {
            AveragePower = 2,
            SymbolRateErr = 3,
            FreqAccuracy = 5,
            EVMOffset_PSDU = 6,
            EVMOffset_SHR_PHR = 8,
            EVMOffset_All = 10,
            LOLeakage = 12,
        }
        #endregion



        /// <summary>
        /// Measures the TX power, EVM, LOLeakage and FreqError
        /// </summary>
        /// <param name="channel">Channel number&lt;11c-26p&gt;.<para>A valid channel in the WPAN 15.4 for GHz</para></param>
        /// <param name="packetType">ZB (P1) or C2 (60 GHz)</param>
        /// <param name="numberOfAverages">Measurement averaging count.<para>Valid range: [3; 200] count</para></param>
        /// <param name="avgPower">The average power</param>
        /// <param name="EVM_All">EVM TX Measurement result for PSDU and SHR/PHR along with symbols/Tones without GI [%]</param>
        /// <param name="EVM_PSDU">EVM TX Measurement result for PSDU [%]</param>
        /// <param name="EVM_SHR_PHR">EVM TX Measurement result for SHR/PHR [%]</param>
        /// <param name="EVMOffset_All">EVM Offset Measurement result for PSDU and SHR/PHR along with symbols/Tones without GI [%]</param>
        /// <param name="EVMOffset_PSDU">EVM Offset Measurement result for PSDU [%]</param>
        /// <param name="EVMOffset_SHR_PHR">EVM Offset Measurement result for SHR/PHR [%]</param>
        /// <param name="freqError">Measurement frequency Error</param>
        /// <param name="symbolClockError">Average symbol clock error [ppm]</param>
        /// <param name="LOLeakage">LO Leakage Offset [dBc] </param>
        /// <param name="SpecMargin_Lower">Lower margin for spectrum emission mask [dB]</param>
        /// <param name="SpecMargin_Upper">Upper margin for spectrum emission mask [dB]</param>
        public void MeasureTxPowerEVMFreqError(double channel, WPAN_15p4_PacketType packetType, int numberOfAverages, out double avgPower, out double EVM_All, out double EVM_PSDU, out double EVM_SHR_PHR,
                                                    out double EVMOffset_All, out double EVMOffset_PSDU, out double EVMOffset_SHR_PHR, out double freqError, out double symbolClockError, out double LOLeakage, out double SpecMargin_Lower, out double SpecMargin_Upper)
        {
            // Every output starts at -999 so a caller can tell which results were never filled in
            // if a fetch or parse throws partway through.
            avgPower = -999;
            EVM_All = -999;
            EVM_PSDU = -999;
            EVM_SHR_PHR = -999;
            freqError = -999;
            symbolClockError = -999;

            EVMOffset_All = -999;
            EVMOffset_PSDU = -999;
            EVMOffset_SHR_PHR = -999;

            LOLeakage = -999;
            SpecMargin_Lower = -999;
            SpecMargin_Upper = -999;

            // The measurement must be configured and started before the FETC queries below, which
            // read the averaged results of this single-shot run.
            SetupAndInitiateMeasurement(numberOfAverages);

            this.WriteString("FETC:WPAN:MEAS:MEV:MOD:OFFSet:AVER?");
            string offsetResultsString = this.ReadString();
            // Drops the last two characters of the reply before splitting, so the final field is
            // parsed without its line terminator; a reply shorter than two characters throws here.
            offsetResultsString = offsetResultsString.Substring(0, offsetResultsString.Length - 2);
            string[] offsetResults = offsetResultsString.Split(',');

            // Enum values are positions in the comma-separated offset reply, where field 0 is the
            // reliability indicator checked by ParseAndGetEnhancedRateResults.
            OffsetResultsParameterIndex offsetParameter = OffsetResultsParameterIndex.AveragePower;
            avgPower = this.ParseAndGetEnhancedRateResults(offsetResults, offsetParameter);

            offsetParameter = OffsetResultsParameterIndex.SymbolRateErr;  // Is in ppm units Ref: CMXB 3.2.8.8.8 EVM Measurements; results offset for Symbol Error rate signal
            symbolClockError = this.ParseAndGetEnhancedRateResults(offsetResults, offsetParameter);

            offsetParameter = OffsetResultsParameterIndex.EVMOffset_All;
            EVMOffset_All = this.ParseAndGetEnhancedRateResults(offsetResults, offsetParameter);

            offsetParameter = OffsetResultsParameterIndex.EVMOffset_PSDU;
            EVMOffset_PSDU = this.ParseAndGetEnhancedRateResults(offsetResults, offsetParameter);

            offsetParameter = OffsetResultsParameterIndex.EVMOffset_SHR_PHR;
            EVMOffset_SHR_PHR = this.ParseAndGetEnhancedRateResults(offsetResults, offsetParameter);

            offsetParameter = OffsetResultsParameterIndex.LOLeakage;
            LOLeakage = this.ParseAndGetEnhancedRateResults(offsetResults, offsetParameter);

            offsetParameter = OffsetResultsParameterIndex.FreqAccuracy;       // Is in Hz units  Ref: CMXB 3.2.8.8.8 EVM Measurements; results offset for Tx Frequency Error
            freqError = this.ParseAndGetEnhancedRateResults(offsetResults, offsetParameter);

            // The spectrum reply has its own field layout, so it is read with the integer index
            // constants, not the offset enum.
            this.WriteString("FETC:WPAN:MEAS:MEV:SPEC:AVER?");
            string specResultsString = this.ReadString();
            specResultsString = specResultsString.Substring(0, specResultsString.Length - 2);
            string[] specResults = specResultsString.Split(',');

            // Each parse checks the reliability field again, so a failed spectrum capture throws
            // even after the modulation results were stored.
            SpecMargin_Lower = this.ParseAndGetEnhancedRateResults(specResults, WCNTester_CMW500WPAN15p4.SpecMargin_Lower_ResultIndex);
            SpecMargin_Upper = this.ParseAndGetEnhancedRateResults(specResults, WCNTester_CMW500WPAN15p4.SpecMargin_Upper_ResultIndex);


            // The absolute EVM reply shares field positions 6, 8 and 10 with the offset reply,
            // which is why the EVM constants match the enum values.
            this.WriteString("FETC:WPAN:MEAS:MEV:MOD:ABS:AVER?");
            string evmResultsString = this.ReadString();
            evmResultsString = evmResultsString.Substring(0, evmResultsString.Length - 2);
            string[] evmResults = evmResultsString.Split(',');

            EVM_All = this.ParseAndGetEnhancedRateResults(evmResults, WCNTester_CMW500WPAN15p4.EVM_All_ResultIndex);
            EVM_PSDU = this.ParseAndGetEnhancedRateResults(evmResults, WCNTester_CMW500WPAN15p4.EVM_PSDU_ResultIndex);
            EVM_SHR_PHR = this.ParseAndGetEnhancedRateResults(evmResults, WCNTester_CMW500WPAN15p4.EVM_SHR_PHR_ResultIndex);
        }

        /// <summary>
        /// Configures VSA
        /// </summary>
        /// <param name="rfFreqMHz">RF Frequency (in MHz)<para>WPAN Frequency range for CMW500: 2405-2480</para></param>
        /// <param name="expectedPowerLeveldB">Expected  power level in dB.<para>Power range of the CMW500: [-50;30] dBm</para></param>
        /// <param name="externalAttenuation">External attenuation in dB.<para>External Attenuation range in the VSA: [-30;30] dBm</para></param>
        /// <param name="triggerLevelDb">Trigger level for the correct identification of a valid signal [dB]</param>
        /// <param name="triggerPreTime">Trigger pretime value for TX measurements</param>
        public void SetVSA(double rfFreqMHz, double expectedPowerLeveldB, double externalAttenuation, double triggerLevelDb, double triggerPreTime)
        {
            // Only stores the settings; nothing reaches the instrument until
            // SetupAndInitiateMeasurement runs at the next measurement. The triggerPreTime
            // argument is not stored.
            this.rfFrequencyMHz = rfFreqMHz;

            this.expectedPowerDB = expectedPowerLeveldB;

            this.externalAttenuationDB = externalAttenuation;

            this.triggerLevelDB = triggerLevelDb;
        }



        /// <summary>
        /// Sets and configures VSG
        /// </summary>
        public void VSGModulationSet(WPAN_15p4_PacketType packetType)
        {
            this.SetRFPortVSA("WPAN");

            string waveformFileName = "";
            // The packet type name, e.g. its ToString text, is the key used to look up the
            // waveform file in the optional configuration entries.
            waveformFileName = this.GetConfigOptionString(packetType.ToString());

            if (string.IsNullOrEmpty(waveformFileName))
            {
                throw new WCNCustomException("Waveform file not found in instrument configuration XML file");
            }

            this.WriteString("SOUR:GPRF:GEN:LIST OFF");
            this.CheckForError();

            this.WriteString("SOUR:GPRF:GEN:BBM ARB");
            this.CheckForError();

            this.WriteString("TRIG:GPRF:GEN:ARB:RETR OFF");
            this.CheckForError();

            this.WriteString("TRIG:GPRF:GEN:ARB:AUTOSTART ON");
            this.CheckForError();

            // The file name is wrapped in double quotes so names containing spaces or path
            // separators arrive as one SCPI string argument.
            string vsgWaveCmd = string.Format("SOUR:GPRF:GEN:ARB:FILE \"{0}\"", waveformFileName);
            this.WriteString(vsgWaveCmd);
            this.CheckForError();

            // Reads the file date back as a check that the instrument loaded the file; a reply
            // containing "NAV" means it has no valid waveform.
            this.WriteString("SOURce:GPRF:GEN:ARB:FILE:DATE?");
            string waveformStatus = this.ReadString();
            if (waveformStatus.ToUpper().Contains("NAV"))
            {
                throw new WCNCustomException(string.Format("Failed to find waveform {0}", waveformFileName));
            }
        }

        #region private Methods

        /// <summary>
        /// Both overloads check the reliability indicator in field 0 and throw after reporting it,
        /// so the result values are only parsed from a reply whose status is "0".
        /// </summary>
        private double ParseAndGetEnhancedRateResults(string[] results, OffsetResultsParameterIndex resultLocation)
        {
            if (results[0] != "0")
            {
                GetMeasurementError(results[0]);
                throw new WCNCustomException("Failed to capture the result from the box");
            }

            // Field 0 holds the reliability indicator and must be exactly "0" (no whitespace)
            // before any value is read; an index past the end of the reply throws
            // IndexOutOfRangeException.
            double resultValue = double.Parse(results[(int)resultLocation]);
            return resultValue;
        }

        private double ParseAndGetEnhancedRateResults(string[] results, int resultLocation)
        {
            if (results[0] != "0")
            {
                GetMeasurementError(results[0]);
                throw new WCNCustomException("Failed to capture the result from the box");
            }

            double resultValue = double.Parse(results[resultLocation]);
            return resultValue;
        }

        private void SetPathLossDB(double externalAttenuation)
        {
            this.WriteString("CONFigure:WPAN:MEAS:RFSettings:EATTenuation " + externalAttenuation);
            this.CheckForError();
        }

        private void SetNumberOfAverages(int numberOfAverages)
        {
            // The same count is written to the modulation, power-versus-time and spectrum
            // statistic counts so all three averaged results cover the same number of bursts.
            this.WriteString("CONFigure:WPAN:MEAS:MEV:SCO:MOD " + numberOfAverages);
            this.CheckForError();

            this.WriteString("CONFigure:WPAN:MEAS:MEV:SCO:PVT " + numberOfAverages);
            this.CheckForError();

            this.WriteString("CONFigure:WPAN:MEAS:MEV:SCO:SPEC " + numberOfAverages);
            this.CheckForError();
        }

        private void SetExpectedPowerDB(double expectedPowerdB)
        {
            // Expected power of the measured signal (RMS)
            // Valid range: [-50; 30] dBm

            this.WriteString("CONFigure:WPAN:MEAS:RFSettings:ENPower " + expectedPowerdB);
            this.CheckForError();
        }

        private void SetFrequencyMHz(double rfFreqMHz)
        {
            // RF Frequency to use for TX measurement (MHz)
            // Valid range: [2405; 2480] MHz
            if (rfFreqMHz < 2405 || rfFreqMHz > 2480)
            {
                throw new ArgumentOutOfRangeException(string.Format("WPAN Frequency {0} is not valid, valid range (2405MHz- 2480 MHz)", rfFreqMHz));
            }

            // The instrument takes the frequency in Hz, so 2405 MHz is sent as 2405000000.
            this.WriteString("CONFigure:WPAN:MEAS:RFSettings:FREQuency " + rfFreqMHz * 1E6);
            this.CheckForError();
        }

        private void SetTriggerLevelDB(double triggerLevelDb)
        {
            // Level threshold that is used for the trigger of the measurement
            // Valid range: [-56;0] dB

            this.WriteString("TRIGger:WPAN:MEAS:MEValuation:THREShold " + triggerLevelDb);
            this.CheckForError();
        }

        /// <summary>
        /// Sets up the DUT and test equipment for WPAN measurements
        /// </summary>
        private void SetupAndInitiateMeasurement(int numberOfAverages)
        {
            // The RF port is routed before any RF settings are written, so attenuation, expected
            // power and frequency apply to the WPAN path.
            string RFPort = "WPAN";
            this.SetRFPortVSA(RFPort);
            // The external attenuation in the measurement path.
            SetPathLossDB(externalAttenuationDB);

            // Expected power of the measured signal (RMS) [dBm]
            SetExpectedPowerDB(expectedPowerDB);

            // User margin to be used in expected power [dB]
            this.WriteString("CONFigure:WPAN:MEAS:RFSettings:UMARgin 3");
            this.CheckForError();

            // RF Frequency to use for TX measurement [MHz]
            SetFrequencyMHz(rfFrequencyMHz);
            this.CheckForError();

            // EVM trigger Level
            SetTriggerLevelDB(triggerLevelDB);

            // Time for detection of a signal [ms] 
            this.WriteString(string.Format("CONFigure:WPAN:MEAS:MEV:TOUT {0}", triggerTimeoutMs));
            this.CheckForError();

            // Single-shot repetition mode
            this.WriteString("CONF:WPAN:MEAS:MEV:REP SING");
            this.CheckForError();
            SetNumberOfAverages(numberOfAverages);

            // Stop condition NONE keeps the measurement going to the full statistic count.
            this.WriteString("CONF:WPAN:MEAS:MEV:SCON NONE");
            this.CheckForError();

            // Starts the measurement; this is sent only after all the settings above so they apply
            // to this run.
            this.WriteString("INIT:WPAN:MEAS:MEV");
            this.CheckForError();
        }

        /// <summary>
        /// Gets the ItemInfo list.
        /// </summary>
        /// <returns>Item info list</returns>
        public List<IOptionalConfigInfo_ItemInfo> GetItemInfoList()
        {
            List<IOptionalConfigInfo_ItemInfo> tempList = new List<IOptionalConfigInfo_ItemInfo>();

            // One item instance is created and added on every loop pass, so each list entry refers
            // to the same object if the item type is a class and would end up holding the last key
            // and value; if it is a struct, each Add stores a copy.
            IOptionalConfigInfo_ItemInfo itemInfo = new IOptionalConfigInfo_ItemInfo();
            foreach (KeyValuePair<string, string> entry in this.OptionalConfigureInfoList)
            {
                itemInfo.name = entry.Key;
                itemInfo.defaultValue = entry.Value;

                tempList.Add(itemInfo);
            }

            return tempList;
        }

        public System.Type GetUnderlyingType()
        {
            throw new NotSupportedException();
        }

        public bool IsEntryValid(string key, string value)
        {
            throw new NotSupportedException();
        }

        public void SetItemInfo(string key, string value)
        {
            throw new NotSupportedException();
        }

        public void SetDutIndex(int dutIndex)
        {
            throw new NotSupportedException();
        }

        public void SetExternalRoutingConfigFile(string configurationFilePath)
        {
            throw new NotSupportedException();
        }
        #endregion private Methods

    }
}
