/*
 * Drives the CMW500 general-purpose RF generator for FM receiver tests by replaying a waveform
 * file or a CW carrier, and reports every other FM interface call as unsupported with
 * NotSupportedException. Each setup method first switches RF output off, then loads the signal,
 * frequency and level, and only then turns output back on, so nothing is radiated in a
 * half-configured state. Hertz values are divided by one million before going to VSGSet, which
 * takes megahertz. The instrument keeps its settings between calls, so AdjustFmSignalPower and
 * StopFmVsg act on whatever an earlier setup left loaded.
 */
using System;
using System.Collections.Generic;
using RALNOZA.TILib.GenericInterface;
using RALNOZA.TILib.CustomException;

namespace RALNOZA.TILib.WCNTester
{
    public partial class WCNTester_CMW500FM : WCNTester_CMW500Common, IWCNTesterInterface_FM
    {
        public void SetupMonoFmSignal(uint carrierFreqHz, double carrierPowerdBm, uint totalFmDeviationHz, FM_PREEMPHASIS preEmphasis, double audioToneFreqHz)
        {
            SetRFPortVSA("BLUetooth");

            // The waveform name comes from the instrument config file under this key; the
            // deviation, pre-emphasis and tone arguments are not sent to the instrument.
            string key = "FM_WF_Filename";
            string fmWaveForm = GetWavefileName(key);

            // A null or empty lookup throws before any generator command is sent, so the RF output
            // is left as it was.
            if (!(string.IsNullOrEmpty(fmWaveForm)))
            {
                VSGEnableRF(false, 0);
                VSGLoadwaveform(fmWaveForm);
                // Integer Hz becomes MHz here; for example 98100000 Hz gives 98.1.
                VSGSet((carrierFreqHz / 1000000.0), carrierPowerdBm);
                VSGEnableRF(true, 0);
            }
            else
            {
                throw new TILibException(string.Format("Failed to find waveform in instrument config file based this {0}", key));
            }
        }

        public void StopFmVsg()
        {
            // Only the output is switched off; the loaded waveform, frequency and level remain, so
            // a later enable plays the same signal.
            VSGEnableRF(false, 0);
        }

        // The CMW500 plays FM only from a waveform file (FM_WF_Filename); it has no FM audio analyzer
        // or FM signal synthesis, so those calls are not supported.
        public void AdjustFmSignalPower(double carrierPowerdBm)
        {
            // The generator keeps its frequency and waveform; only the level changes.
            string cmd = "SOUR:GPRF:GEN:RFS:LEV " + carrierPowerdBm;
            // CheckForError after the write raises an instrument-side rejection here rather than
            // on a later command.
            WriteString(cmd);
            CheckForError();
        }

        public void EnableCWVSG(double levelDbm, uint frequencyHz, bool enable)
        {
            // Output goes off first in both cases, so calling with enable false simply stops the
            // carrier.
            VSGEnableRF(false, 0);
            if (enable)
            {
                // CW baseband mode replaces any loaded waveform, so SetupMonoFmSignal must run
                // again before FM playback resumes.
                WriteString("SOUR:GPRF:GEN:BBM CW");
                CheckForError();
                VSGSet(frequencyHz / 1000000.0, levelDbm);
                // Output is enabled by this direct command rather than through VSGEnableRF.
                WriteString("SOUR:GPRF:GEN:STAT ON");
                CheckForError();
            }
        }

        public void GetAudioMeasurementConfig(out FM_AUDIOCAPTURESOURCE audioCaptureSource, out double audioCaptureDuration, out string audioWaveFilePath)
        {
            throw new NotSupportedException();
        }

        public void SetupMonoFmWithAmDistortion(uint carrierFreqHz, double carrierPowerdBm, uint totalFmDeviationHz, FM_PREEMPHASIS preEmphasis, double audioToneFreqHz,
            uint amFreqHz, uint amDepthPercent)
        {
            throw new NotSupportedException();
        }

        public void SetupStereoFmSignal(uint carrierFreqHz, double carrierPowerdBm, uint pilotDeviationHz, uint totalFmDeviationHz, FM_PREEMPHASIS preEmphasis, double audioToneFreqHz)
        {
            throw new NotSupportedException();
        }

        public void SetupRdsFmSignal(uint carrierFreqHz, double carrierPowerdBm, uint pilotDeviationHz, uint totalFmDeviationHz, FM_PREEMPHASIS preEmphasis,
            uint rdsDeviationHz, string rdsTransmitString, double audioToneFreqHz)
        {
            throw new NotSupportedException();
        }

        public void CaptureStereoAudioToWavFile(string fileName)
        {
            throw new NotSupportedException();
        }

        public void AnalyzeStereoAudioFromWavFile(string fileName)
        {
            throw new NotSupportedException();
        }

        public void GetRxStereoSNR(out double leftSNR, out double rightSNR)
        {
            throw new NotSupportedException();
        }

        public void GetRxStereoTHD(out double leftTHD, out double rightTHD)
        {
            throw new NotSupportedException();
        }

        public void MeasureRxStereoSNR(string fileName, out double leftSNR, out double rightSNR)
        {
            throw new NotSupportedException();
        }

        public void MeasureRxStereoTHD(string fileName, out double leftTHD, out double rightTHD)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Transmit-side FM measurements are also unavailable on this tester; callers get
        /// NotSupportedException.
        /// </summary>
        public void SetupFmVSA(uint carrierFreqHz)
        {
            throw new NotSupportedException();
        }

        public void MeasureTxOutputPower(out double rfLevel)
        {
            throw new NotSupportedException();
        }

        public void MeasureTxFmDeviation(out double PlusPeakDev, out double MinusPeakDev, out double AvgPeakDev, out double RmsPeakDev, out double Cfo)
        {
            throw new NotSupportedException();
        }

        public void MeasureTxStereoSNR(FM_DEEMPHASIS deEmphasis, out double leftSNR, out double rightSNR)
        {
            throw new NotSupportedException();
        }


        public List<IOptionalConfigInfo_ItemInfo> GetItemInfoList()
        {
            var retList = new List<IOptionalConfigInfo_ItemInfo>();
            var item = new IOptionalConfigInfo_ItemInfo();
            // Each key becomes the item name and its value the default value; an empty map yields
            // an empty list.
            foreach (var keyvaluepair in OptionalConfigureInfoList)
            {
                item.name = keyvaluepair.Key;
                item.defaultValue = keyvaluepair.Value;
                retList.Add(item);
            }
            return retList;
        }
    }
}
