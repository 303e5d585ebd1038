using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Agilent.N4010.WLanTest;
using Agilent.N4010.WLanTest.AWG;
using Agilent.N4010.WLanTest.Enums;
using Agilent.N4010.WLanTest.Measurements;
using Agilent.N4010.WLanTest.Utility;
using RALNOZA.TILib.Logger;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.LibraryManager;

namespace RALNOZA.TILib.WCNTester
{
    public class WCNTester_AgilentN4010AWLAN : WCNTester_AgilentN4010ACommon, IWCNTesterInterface_WLAN
    {
        #region Member Variables
        ChainMask DEFAULT_BLOCKER_CHAIN_MASK = ChainMask.Chain_1;
        private bool demod11aDataOK = false;
        private bool demod11bDataOK = false;
        private bool demod11nDataOK = false;
        private double wlanPathLossDb = 0;
        private double[] frequencyListArray;
        private double[] spectralMaskTraceArray;
        private WLAN_MODE awgWifiMode;
        private string awgSegmentName;
        private string awgSequenceName;
        private string pcSequenceName;
        private double awgPower;
        private bool awgPlayContinuous;
        double[][] spectrumTraceArray = new double[1][];  // save all 4 spectrum traces here
        double wlanChFreqMHz;
        WLAN_RATE wlanRate;
        // TX Quality related members
        private double txq_dsss_peakEvm;
	    private double txq_dsss_avgEvm;
 	    private double txq_dsss_peakEvmPct;
        private double txq_dsss_avgEvmPct;
        private DsssEvmMeasurementMethod txq_dsss_evmMeasurementMethod = DsssEvmMeasurementMethod.Standard1999;
        #endregion

        #region Getters/Setters
        public WLAN_MODE AwgWifiMode
        {
            get { return awgWifiMode; }
            set { awgWifiMode = value; }
        }
        public string AwgSegmentName
        {
            get { return awgSegmentName; }
            set { awgSegmentName = value; }
        }
        public string AwgSequenceName
        {
            get { return awgSequenceName; }
            set { awgSequenceName = value; }
        }
        public string PcSequenceName
        {
            get { return pcSequenceName; }
            set { pcSequenceName = value; }
        }
        public double AwgPower
        {
            get { return awgPower; }
            set { awgPower = value; }
        }
        public bool AwgPlayContinuous
        {
            get { return awgPlayContinuous; }
            set { awgPlayContinuous = value; }
        }
        public double WlanChFreqMHz
        {
            get { return wlanChFreqMHz; }
            set { wlanChFreqMHz = value; }
        }
        public WLAN_RATE WlanRate
        {
            get { return wlanRate; }
            set { wlanRate = value; }
        }
        #endregion

        #region IWCNTester
        #region Instrument Control - Transmitter
        public void VsgSetPortMask(uint vsgPortMask, double frequencyMHz, double signalLeveldBm)
        {
            VSGSet(frequencyMHz, signalLeveldBm); // ignore the portmask
        }
        public void VSGSet(double frequencyMHz, double signalLeveldBm)
        {
            // save off the information for the G19 sequencing - VSGEnableRF()
            WlanChFreqMHz = frequencyMHz;
            AwgPower = signalLeveldBm;
        }
        public void VsgEnableRfPortMask(uint vsgPortMask, bool rfEnable, int numOfFramesZeroForContinuous)
        {
            VSGEnableRF(rfEnable, numOfFramesZeroForContinuous);
        }
        public void VSGEnableRF(bool enable, int numOfFramesZeroForContinuous)
        {
	        const int s11n_HT20_SampleRate = 80000000;
            // Zero frames means continuous play. A positive count means a sequence file that
            // repeats the segment that many times, and a negative count throws.
            AwgPlayContinuous = (numOfFramesZeroForContinuous == 0);
            // turning of first doesn't hurt
            try
            {
                // The AWG is stopped before anything else, so turning the source off, or changing
                // the waveform, always starts from an idle player. Any error from stopping is
                // ignored.
                Inst.AWG.Stop();
            }
            catch
            {
            }
            if (enable == false)
            {
                return;
            }

            Inst.Frequency = WlanChFreqMHz * 1e6;    // value is in mhz., convert to hz.
            int nSamplesPerSec = s11n_HT20_SampleRate; // default sample rate

            WLAN_MODE wifiMode = AwgWifiMode;
            if (wifiMode == WLAN_MODE.WIFI_11N_HT20 ||
                wifiMode == WLAN_MODE.WIFI_11N_40MHz ||
                wifiMode == WLAN_MODE.WIFI_11N_40MHz)
            {
                nSamplesPerSec = Gets11nSampleRate(wifiMode);
            }

            if (numOfFramesZeroForContinuous == 0) // continuous
            {
                switch (wifiMode)
                {
                    case WLAN_MODE.WIFI_11B:
                        Inst.AWG.PlayB(AwgSegmentName, AwgPower, 0.0);
                        break;
                    case WLAN_MODE.WIFI_11AG:
                        Inst.AWG.PlayA(AwgSegmentName, AwgPower, 0.0);
                        break;
                    case WLAN_MODE.WIFI_11N_HT20:
                    case WLAN_MODE.WIFI_11N_40MHz:
                        Inst.AWG.PlayCustom(AwgSegmentName, AwgPower, 0.0, nSamplesPerSec);
                        break;
                }
            }
            else if (numOfFramesZeroForContinuous > 0)
            {
                CreateSequenceFile(numOfFramesZeroForContinuous);
                string lclSequenceName = AwgSequenceName;
                try
                {
                    Inst.AWG.DeleteSequence(lclSequenceName);
                }
                catch
                {
                }

                // the N4010A does not support repeat counts in the sequence file.  So we create a new sequence file name.
                bool bActivateDummySequenceName = false;
                string orgSeqFileName = AwgSequenceName;
                // A sequence name already on the instrument cannot be reused with a different
                // repeat count, so counts above 1 get a separate name. Names longer than 20
                // characters are replaced by a fixed name plus the count.
                if (numOfFramesZeroForContinuous != 1)
                {
                    lclSequenceName = "some" + lclSequenceName;
                    if (lclSequenceName.Length >= 21)  // max length of sequencename is 20 chars
                    {
                        const string seqName = "something";
                        lclSequenceName = seqName + numOfFramesZeroForContinuous + ".SEQ";
                    }
                    AwgSequenceName = lclSequenceName;
                    bActivateDummySequenceName = true;
                }
                Inst.AWG.LoadSequence(PcSequenceName, lclSequenceName);

                switch (wifiMode)
                {
                    case WLAN_MODE.WIFI_11B:
                        Inst.AWG.SelectSequenceB(AwgSequenceName, AwgPower, 0.0);
                        break;
                    case WLAN_MODE.WIFI_11AG:
                        Inst.AWG.SelectSequenceA(AwgSequenceName, AwgPower, 0.0);
                        break;
                    case WLAN_MODE.WIFI_11N_HT20:
                    case WLAN_MODE.WIFI_11N_40MHz:
                        Inst.AWG.SelectSequenceCustom(AwgSequenceName, AwgPower, 0.0, nSamplesPerSec);
                        if (bActivateDummySequenceName == true)
                        {
                            // The original name is restored only in the 11n branch. After an 11a
                            // or 11b multi-frame play, AwgSequenceName keeps the renamed value.
                            AwgSequenceName = orgSeqFileName;
                        }        
                        break;
                }

                // start immediately
                Inst.AWG.TriggerSequence();
            }
            else
            {
                throw new WCNCustomException("Invalid (negative) value for parameter numOfFramesZeroForContinuous in VSGEnableRF()");
            }
        }
        public bool VSGSentDone()
        {
            bool flag = false;
            if (AwgPlayContinuous == true)
            {
                // In continuous mode the result is only a status check and does not wait. In frame
                // mode it polls every 100 ms for up to 20 s and returns false if the sequence is
                // still playing.
                flag = (Inst.AWG.SourceActive == false);
            }
            else
            {
                const int maxTimeMsec = 20000;
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                do
                {
                    Thread.Sleep(100);
                    flag = (Inst.AWG.SequencePlaying == false);
                }
                while (flag == false && stopWatch.ElapsedMilliseconds < maxTimeMsec);
            }
            return flag;
        }

        /// <summary>
        /// Returns the wiFi mode from the wiFi rate
        /// </summary>
        /// <param name="rate">input wiFi rate</param>
        /// <param name="wifiMode">output wiFi mode</param>
        /// <returns>true on success</returns>
        /// <exception cref="WCNCustomException">if rate is not supported</exception>
        private bool getWifiMode(WLAN_RATE rate, out WLAN_MODE wifiMode, out Int32 packetFormat, out double peakToAvg)
        {
            bool retVal;
            try
            {
                packetFormat = 0;
                peakToAvg = 10; // change to a different value for each wiFi rate
                switch (rate)
                {
                    case WLAN_RATE.RATE_11B_LONG_1_MBPS://1000.0f
                    case WLAN_RATE.RATE_11B_LONG_2_MBPS://1000.0f
                    case WLAN_RATE.RATE_11B_LONG_5_5_MBPS://1700.0f
                    case WLAN_RATE.RATE_11B_LONG_11_MBPS://1700.0f
                        wifiMode = WLAN_MODE.WIFI_11B;
                        peakToAvg = 3.0;
                        break;
#if false // the older 11G 6/9/12 Mbps names: 084 names these OFDM rates once (RATE_11A_*), measured as 11a/g below
                    case WLAN_RATE.RATE_11A_6_MBPS: //1300.0f
                    case WLAN_RATE.RATE_11A_9_MBPS://1300.0f
                    case WLAN_RATE.RATE_11A_12_MBPS://1300.0f
                        // These 11g rates are grouped with the 11b modes, so they are measured
                        // with the 11b demodulator and mask.
                        wifiMode = WLAN_MODE.WIFI_11B;
                        peakToAvg = 3.0;
                        break;
#endif
                    case WLAN_RATE.RATE_11A_6_MBPS: //1300.0f
                    case WLAN_RATE.RATE_11A_9_MBPS://1300.0f
                    case WLAN_RATE.RATE_11A_12_MBPS://1300.0f
                    case WLAN_RATE.RATE_11A_18_MBPS://1300.0f
                    case WLAN_RATE.RATE_11A_24_MBPS://1300.0f
                    case WLAN_RATE.RATE_11A_36_MBPS://1300.0f
                    case WLAN_RATE.RATE_11A_48_MBPS://1300.0f
                    case WLAN_RATE.RATE_11A_54_MBPS://1300.0f
                        wifiMode = WLAN_MODE.WIFI_11AG;
                        break;
                    case WLAN_RATE.RATE_11N_HT20_MCS0:    //1300.0f
                    case WLAN_RATE.RATE_11N_HT20_MCS1:    //1300.0f
                    case WLAN_RATE.RATE_11N_HT20_MCS2:    //1300.0f
                    case WLAN_RATE.RATE_11N_HT20_MCS3:    //1300.0f
                    case WLAN_RATE.RATE_11N_HT20_MCS4:    //1300.0f
                    case WLAN_RATE.RATE_11N_HT20_MCS5:    //1300.0f
                    case WLAN_RATE.RATE_11N_HT20_MCS6:    //1700.0f
                    case WLAN_RATE.RATE_11N_HT20_MCS7:    //1700.0f
                        wifiMode = WLAN_MODE.WIFI_11N_HT20;
                        packetFormat = 1;
                        break;
                    case WLAN_RATE.RATE_11N_HT40_MCS0:    //1300.0f
                    case WLAN_RATE.RATE_11N_HT40_MCS1:    //1300.0f
                    case WLAN_RATE.RATE_11N_HT40_MCS2:    //1300.0f
                    case WLAN_RATE.RATE_11N_HT40_MCS3:    //1300.0f
                    case WLAN_RATE.RATE_11N_HT40_MCS4:    //1300.0f
                    case WLAN_RATE.RATE_11N_HT40_MCS5:    //1300.0f
                    case WLAN_RATE.RATE_11N_HT40_MCS6:    //1700.0f
                    case WLAN_RATE.RATE_11N_HT40_MCS7:    //1700.0f
                        wifiMode = WLAN_MODE.WIFI_11N_40MHz;
                        packetFormat = 1;
                        break;
                    default:
                        throw new WCNCustomException("WLAN RATE not supported");
                }
                retVal = true;
            }
            catch (Exception e)
            {
                throw new WCNCustomException("getWifiMode() failed: " + e.ToString());
            }
            return retVal;
        }

        /// <summary>
        /// wait until the measurement is done or timeout exception
        /// </summary>
        /// <param name="measurementName"></param>
        /// <param name="timeoutSec"></param>
        void WaitForMeasurement(string measurementName, double timeoutSec)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            while (Inst.MeasurementRunning == true)
            {
                // Elapsed.Seconds is only the seconds part of the elapsed time, from 0 to 59. It
                // is not the total elapsed time.
                if (stopWatch.Elapsed.Seconds > timeoutSec)
                {
                    stopWatch.Stop();
                    throw new WCNCustomException(string.Format("{0} measurement exceeded {1} second timeout", measurementName, timeoutSec));
                }
                 Thread.Sleep(10); // msec
            }
            stopWatch.Stop();
        }

        /// <summary>
        /// The trigger level is given as average power in dBm and is converted to a peak voltage
        /// into 50 ohms. Example: -10 dBm plus 3.01 gives -6.99 dBm, about 0.100 V, which is then
        /// clamped to the range 10 uV to 3 V.
        /// </summary>
        private double GetTriggerLevelVoltage(double vsaTriggerLevelDBm)
        {
            double triggerLevel = 0.02;
            // The 3.01 dB added here equals a factor of 2 in power, applied before the
            // dBm-to-volts conversion.
            vsaTriggerLevelDBm += 3.01; // adjust for average power vs. peak power
            triggerLevel = dBmToVolts(vsaTriggerLevelDBm, 50);
            triggerLevel = Math.Max(triggerLevel, 0.00001); // lets not let the trigger level go below 10 uVolts
            triggerLevel = Math.Min(triggerLevel, 3.0); // lets not let the trigger level exceed 3.0 Volts
            triggerLevel = Math.Round(triggerLevel, 5);
            return triggerLevel;
        }
        private double dBmToVolts(double dBm, double ohms)
        {
            double dbW = dBm - 30;
            double watts = Math.Pow(10, (dbW / 10));
            double volts = Math.Sqrt((watts * ohms));

            return volts;
        }
        private double percentToDb(double percent)
        {
            // 100 % maps to 0 dB. Example: 5 % gives about -26.0 dB. Zero gives negative infinity.
            return 20 * Math.Log10(percent / 100);
        }
        private double GetBitRate(BitRateEnum bitRate)
        {
            double value = 999;
            switch (bitRate)
            {
                case BitRateEnum.dd55: value = 11; break;
                case BitRateEnum.dd1: value = 1; break;
                // These values come straight from the instrument's enum names. -999 marks a mixed
                // rate and 999 marks an unknown one.
                case BitRateEnum.dd11: value = 11; break;
                case BitRateEnum.dd2: value = 2; break;
                case BitRateEnum.dd33: value = 33; break;
                case BitRateEnum.dd5d5: value = 5.5; break;

                case BitRateEnum.Mbps12: value = 12; break;
                case BitRateEnum.Mbps18: value = 18; break;
                case BitRateEnum.Mbps24: value = 24; break;
                case BitRateEnum.Mbps36: value = 36; break;
                case BitRateEnum.Mbps48: value = 48; break;
                case BitRateEnum.Mbps54: value = 54; break;
                case BitRateEnum.Mbps6: value = 6; break;
                case BitRateEnum.Mbps9: value = 9; break;

                case BitRateEnum._00000: value = -999; break;	// Mixed
                case BitRateEnum.Invalid: value = 999; break;
                default: value = 999; break;
            }
            return value;
        }

        private double GetBitRateFromMCSFor802_11n(int mcsValue, GuardIntervalEnum guardInterval, WLAN_MODE wifiMode)
        {
            double value = 999;
            if (wifiMode == WLAN_MODE.WIFI_11N_HT20)
            {
                switch (mcsValue)
                {
                    // 11n PHY rates in Mbps for one spatial stream. The long guard interval gives
                    // the lower value of each pair. MCS values outside 0 to 7, and non-11n modes,
                    // give 999.
                    case 0: if (guardInterval == GuardIntervalEnum.ddLONG) { value = 6.5; } else { value = 7.2; } break;
                    case 1: if (guardInterval == GuardIntervalEnum.ddLONG) { value = 13; } else { value = 14.4; } break;
                    case 2: if (guardInterval == GuardIntervalEnum.ddLONG) { value = 19.5; } else { value = 21.7; } break;
                    case 3: if (guardInterval == GuardIntervalEnum.ddLONG) { value = 26; } else { value = 28.9; } break;
                    case 4: if (guardInterval == GuardIntervalEnum.ddLONG) { value = 39; } else { value = 43.3; } break;
                    case 5: if (guardInterval == GuardIntervalEnum.ddLONG) { value = 52; } else { value = 57.8; } break;
                    case 6: if (guardInterval == GuardIntervalEnum.ddLONG) { value = 58.5; } else { value = 65; } break;
                    case 7: if (guardInterval == GuardIntervalEnum.ddLONG) { value = 65; } else { value = 72; } break;
                    default: value = 999; break;
                }
            }
            if (wifiMode == WLAN_MODE.WIFI_11N_40MHz ||
                wifiMode == WLAN_MODE.WIFI_11N_40MHz)
            {
                switch (mcsValue)
                {
                    case 0: if (guardInterval == GuardIntervalEnum.ddLONG) { value = 13.5; } else { value = 15; } break;
                    case 1: if (guardInterval == GuardIntervalEnum.ddLONG) { value = 27; } else { value = 30; } break;
                    case 2: if (guardInterval == GuardIntervalEnum.ddLONG) { value = 40.5; } else { value = 45; } break;
                    case 3: if (guardInterval == GuardIntervalEnum.ddLONG) { value = 54; } else { value = 60; } break;
                    case 4: if (guardInterval == GuardIntervalEnum.ddLONG) { value = 81; } else { value = 90; } break;
                    case 5: if (guardInterval == GuardIntervalEnum.ddLONG) { value = 108; } else { value = 120; } break;
                    case 6: if (guardInterval == GuardIntervalEnum.ddLONG) { value = 121.5; } else { value = 135; } break;
                    case 7: if (guardInterval == GuardIntervalEnum.ddLONG) { value = 135; } else { value = 150; } break;
                    default: value = 999; break;
                }
            }
            return value;
        }

        private string GetWavefilePathConfig()
        {
            string path = GetConfigOptionString("WaveFilePath");
            if (string.IsNullOrEmpty(path) == true)
            {
                throw new WCNCustomException("Failed to find wavefilePath.  Please add an entry to the test instrument config file <OptionalConfigInfoList> section : <InfoItem Name=\"WaveFilePath\" Value =\"Full Path Name\" />");
            }
            return path;
        }
        private string GetsSegmentFileName(string rateName)
        {
            string filename = GetConfigOptionString(rateName);
            if (string.IsNullOrEmpty(filename) == true)
            {
                throw new WCNCustomException("Failed to find wavefile name: " + rateName + ".  Please add an entry to the test instrument config file <OptionalConfigInfoList> section : <InfoItem Name=\"" + rateName + "\" Value =\"wave file name\" />");
            }
            return filename.ToUpper();
        }

        private int Gets11nSampleRate(WLAN_MODE wifiMode)
        {
            string sampleRateFile = "";
            if (wifiMode == WLAN_MODE.WIFI_11N_HT20)
            {
                sampleRateFile = GetConfigOptionString("WaveformSampleRate_11N_HT20");
                if (string.IsNullOrEmpty(sampleRateFile) == true)
                {
                    throw new WCNCustomException("Failed to find config item WaveformSampleRate_11N_HT20.  Please add an entry to the test instrument config file <OptionalConfigInfoList> section");
                }

            }
            else if (wifiMode == WLAN_MODE.WIFI_11N_40MHz ||
                     wifiMode == WLAN_MODE.WIFI_11N_40MHz)
            {
                sampleRateFile = GetConfigOptionString("WaveformSampleRate_11N_HT40");
                if (string.IsNullOrEmpty(sampleRateFile) == true)
                {
                    throw new WCNCustomException("Failed to find config item WaveformSampleRate_11N_HT40.  Please add an entry to the test instrument config file <OptionalConfigInfoList> section");
                }
            }
            return (System.Convert.ToInt32(sampleRateFile));
        }
        /// <summary>
        /// Create the segment file to be used on the N4010A waveform player for the G19 test of > 1 frames per command
        /// </summary>
        private void CreateSequenceFile(int repeatCount)
        {
            SequenceFile seq = new SequenceFile();

            // Create new Sequencefile from Segmentname
            string sequenceFileName = AwgSegmentName.ToUpper().Replace(".WF1", "");
            sequenceFileName = "Q" + sequenceFileName + ".SEQ";  // name cannot be the same as format specific keywords.

            AwgSequenceName = sequenceFileName;

            string mySeqPath;
            string wavePath = GetWavefilePathConfig();
            if (wavePath.EndsWith("\\") == false)
            {
                wavePath = wavePath + "\\";
            }
            mySeqPath = wavePath + sequenceFileName;

            PcSequenceName = mySeqPath;
            seq.AddSegment(AwgSegmentName, repeatCount);
            seq.Save(mySeqPath);
        }
 
        private void AutoRange(WLAN_MODE wifiMode)
        {
            // Start autorange
            switch (wifiMode)
            {
                case WLAN_MODE.WIFI_11B:
                    Inst.IEEE802_11b.Autorange.Run();
                    break;
                case WLAN_MODE.WIFI_11AG:
                    Inst.IEEE802_11a.Autorange.Run();
                    break;
                case WLAN_MODE.WIFI_11N_HT20:
                case WLAN_MODE.WIFI_11N_40MHz:
                    Inst.IEEE802_11n.Autorange.Run();
                    break;
                default:
                    throw new WCNCustomException("Unsupported wifi Mode");
            }
            // Wait till autorange is done (timeout sec.)
            bool flag = false;
            const int maxTimeMsec = 10000;
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            do
            {
                Thread.Sleep(100);
                flag = (Inst.AutorangeRunning == false);
            }
            while (flag == false && stopWatch.ElapsedMilliseconds < maxTimeMsec);
            if (flag == false)
            {
                throw new WCNCustomException("AutoRange timed out.");
            }

            switch (wifiMode)
            {
                case WLAN_MODE.WIFI_11B:
                    Inst.PowerRange = Inst.IEEE802_11b.Autorange.PowerRange;
                    Inst.TriggerLevel = Inst.IEEE802_11b.Autorange.TriggerLevel;
                    Inst.MaxPacketLength = Inst.IEEE802_11b.Autorange.MaxPacketLength;
                    break;
                case WLAN_MODE.WIFI_11AG:
                    Inst.PowerRange = Inst.IEEE802_11a.Autorange.PowerRange;
                    Inst.TriggerLevel = Inst.IEEE802_11a.Autorange.TriggerLevel;
                    Inst.MaxPacketLength = Inst.IEEE802_11a.Autorange.MaxPacketLength;
                    Inst.MaxSymbolsUsed = Inst.IEEE802_11a.Autorange.MaxSymbolsUsed;
                    break;
                case WLAN_MODE.WIFI_11N_HT20:
                case WLAN_MODE.WIFI_11N_40MHz:
                    Inst.PowerRange = Inst.IEEE802_11n.Autorange.PowerRange;
                    Inst.TriggerLevel = Inst.IEEE802_11n.Autorange.TriggerLevel;
                    Inst.MaxPacketLength = Inst.IEEE802_11n.Autorange.MaxPacketLength;
                    Inst.MaxSymbolsUsed = Inst.IEEE802_11n.Autorange.MaxSymbolsUsed;
                    break;
                default:
                    throw new WCNCustomException("Unsupported wifi Mode");
            }
        }
        #endregion
        #region Instrument Control - Receiver

        public void GetDsssPeakEvm(out double peakEvmPct)
        {
            // N4010A only measures EVM in %.
            peakEvmPct = txq_dsss_peakEvmPct;
            if (txq_dsss_evmMeasurementMethod == DsssEvmMeasurementMethod.Standard1999)
            {
                peakEvmPct = peakEvmPct * (Math.Sqrt(2));
            }
        }

        public void SetDsssPeakEvmMeaurementMethod(DsssEvmMeasurementMethod method)
        {
            txq_dsss_evmMeasurementMethod = method; // N4010A does not have a way to change the  measurement method in IEEE 802.11.  So we 'up convert dBs.
        }

        public void GetEVMTxQuality(out double[] freqErrorPPM, out double[] phaseNoise, out double[] clockErrPPM, out double[] ampErrDb, out double[] loLeakage, out double[] phaseImbDeg)
        {
            int indexMIMO = 1;
            freqErrorPPM = new double[] { -999, -999, -999, -999 }; //initial value
            phaseNoise = new double[] { -999, -999, -999, -999 }; //initial value
            clockErrPPM = new double[] { -999, -999, -999, -999 }; //initial value
            ampErrDb = new double[] { -999, -999, -999, -999 }; //initial value
            loLeakage = new double[] { -999, -999, -999, -999 }; //initial value
            phaseImbDeg = new double[] { -999, -999, -999, -999 }; //initial value

            try
            {

                WLAN_MODE wifiMode;
                Int32 packetType;
                double peakToAvg = 10;  // additional number to add to powerLevelDBm for setting the expected RMS power for the WTA
                getWifiMode(WlanRate, out wifiMode, out packetType, out peakToAvg);


                if (indexMIMO == 1) //SISO
                {
                    double freqErr;
                    switch (wifiMode)
                    {
                        case WLAN_MODE.WIFI_11B:
                            if (demod11bDataOK == false)
                            {
                                throw new WCNCustomException("MeasureEVM() needs to be done for 802.11b before GetFreqErr() for data capture");
                            }
                            freqErr = Inst.IEEE802_11b.Demod.FrequencyError;
                            // Hz divided by MHz gives ppm directly. Example: 24120 Hz at 2412 MHz
                            // is 10 ppm.
                            freqErrorPPM[0] = freqErr / WlanChFreqMHz;
                            ampErrDb[0] = 0; // this information is not given in the measurement.
                            phaseNoise[0] = 0; // this information is not given in the measurement.
                            phaseImbDeg[0] = 0; // this information is not given in the measurement.
                            clockErrPPM[0] = Inst.IEEE802_11b.Demod.ChipClockFrequencyError;
                            break;
                        case WLAN_MODE.WIFI_11AG:
                            if (demod11aDataOK == false)
                            {
                                throw new WCNCustomException("MeasureEVM() needs to be done for 802.11a before GetFreqErr() for data capture");
                            }
                            freqErr = Inst.IEEE802_11a.Demod.FrequencyError;
                            freqErrorPPM[0] = freqErr / WlanChFreqMHz;
                            ampErrDb[0] = Inst.IEEE802_11a.Demod.IQGainImbalance;
                            phaseNoise[0] = 0; // this information is not given in the measurement.
                            phaseImbDeg[0] = 0; // this information is not given in the measurement.
                            clockErrPPM[0] = Inst.IEEE802_11a.Demod.SymbolClockFrequencyError;
                            break;
                        case WLAN_MODE.WIFI_11N_HT20:
                        case WLAN_MODE.WIFI_11N_40MHz:
                            if (demod11nDataOK == false)
                            {
                                throw new WCNCustomException("MeasureEVM() needs to be done for 802.11n before GetFreqErr() for data capture");
                            }
                            freqErr = Inst.IEEE802_11n.Demod.FrequencyError;
                            freqErrorPPM[0] = freqErr / WlanChFreqMHz;
                            ampErrDb[0] = Inst.IEEE802_11n.Demod.IQGainImbalanceChannel1;
                            phaseNoise[0] = 0; // this information is not given in the measurement.
                            phaseImbDeg[0] = 0; // this information is not given in the measurement.
                            clockErrPPM[0] = Inst.IEEE802_11n.Demod.SymbolClockFrequencyError;
                            break;
                        default:
                            freqErr = -999;
                            phaseNoise[0] = -999;
                            clockErrPPM[0] = -999;
                            ampErrDb[0] = -999;
                            break;
                    }

                    // The leakage is measured again here, and this also re-runs the 11n demod or
                    // the 11a CFL capture, using the HEADER channel estimation.
                    loLeakage[0] = getLoLeakage(wifiMode, ChannelEstimationOption.preambleOnly, 20);
                }
                else
                {
                    freqErrorPPM[0] = -999;
                    phaseNoise[0] = -999;
                    clockErrPPM[0] = -999;
                    ampErrDb[0] = -999;
                }

            }
            catch (Exception e)
            {
                throw new WCNCustomException("GetFreqErr() failed: " + e.ToString());
            }
        }

        public void GetNPacketEVMTxPower(WLAN_RATE rate, double chFreqMHz, ChainMask chainMask, double[] pathLossDB, ChannelEstimationOption chEstimationMethod, out double[][] powerPeakArray, out double[][] powerAvgArray, out double[][] evmAvgArray, out double[] evmDataMbArray)
        {
            // Instrument driver method is returning not-supported at this time!
            WCNCustomException ex = new WCNCustomException("GetNPacketEVMTxPower not supported in AgilentN4010A");
            Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "GetNPacketEVMTxPower", ex));
            throw ex;
        }

        public bool MeasureCWFreqErr(double chFreqMHz, double powerLevelDBm, double[] pathLossDB, uint chainMask, out double FreqErrHz)
        {
            throw new WCNCustomException("MeasureCWFreqErr not supported in AgilentN4010A");
        }

        public void GetSignalCodingType(out CodingType codingType)
        {
                // Always reports LDPC, because the instrument cannot detect the coding type.
                codingType = CodingType.LDPC; // N4010 does not support this.  So just assume 11n driver to call MeasureEVM() again from the 11n driver to do the Signal BCC Measurement.
        }
        public void GetSpectrumTrace(out double[][] spectrumTrace, out double[] frequencyList, out double[] spectralMaskTrace)
        {
            spectrumTrace = new double[1][];
            // Returns the traces from the most recent MeasureMask. Before any MeasureMask, element
            // 0 is null, and the frequency and mask lists are null.
            spectrumTrace[0] = spectrumTraceArray[0]; // from MeasureMask
            frequencyList = frequencyListArray;
            spectralMaskTrace = spectralMaskTraceArray;
        }
        public void MeasureEVM(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm, ChainMask chainMask, double[] pathLossDB, double[] vsaTriggerLevelDB, ChannelEstimationOption chEstimationMethod, bool shortGuardInterval, ChainOrStream channelEVM, out double[] evm, out double evmDataMb, out double[] avgTxPower)
        {
            Int32 indexMIMO = 0;
            if (chainMask == ChainMask.Chain_1)
            {
                indexMIMO = 1;
            }
            evm = new double[] { -999, -999, -999, -999 }; //initial value
            avgTxPower = new double[] { -999, -999, -999, -999 }; //initial value
            evmDataMb = -999;

            // AutoRange is used only when the config value is exactly "1". When it runs, it
            // replaces the power range, trigger level and packet settings set just before.
            string useAutoRange = GetConfigOptionString("UseAutoRange");
            bool bolAutoRange = ("1" == useAutoRange);
            demod11aDataOK = false;
            demod11bDataOK = false;
            demod11nDataOK = false;

            const double timeoutSec = 20;
            WlanRate = rate;
            WlanChFreqMHz = chFreqMHz;
            this.wlanPathLossDb = pathLossDB[0];
            try
            {
                WLAN_MODE wifiMode;
                Int32 packetType;
                double peakToAvg = 10;  // additional number to add to powerLevelDBm for setting the expected RMS power for the WTA
                getWifiMode(rate, out wifiMode, out packetType, out peakToAvg);


                if (indexMIMO == 1) //SISO
                {
                    // The frequency is first set to a different channel, so the final assignment
                    // is always a change from the previous value.
                    if (chFreqMHz != 2412)
                    {
                        Inst.Frequency = 2412e6; //initialize
                    }
                    else
                    {
                        Inst.Frequency = 2442e6; //initialize
                    }

                    Inst.Frequency = chFreqMHz * 1e6; // value is in mhz., convert to hz.
                    // The expected input level is the DUT power plus the peak-to-average allowance
                    // minus cable loss. Example: 15 + 10 - 2 gives 23 dBm.
                    Inst.PowerRange = powerLevelDBm + peakToAvg - pathLossDB[0];
                    Inst.MaxPacketLength = 970e-6; // allowed 1000us.  So set us 970 us to end measurement at packet end. 
                    Inst.MaxSymbolsUsed = 16; // set it to number of data symbol
                    Inst.TriggerDelay = -1e-6; // trigger some time before the data starts coming in
                    Inst.TriggerHoldoff = 1e-6; // do not trigger for 1 usecs.  This is to prevent retrigger within WLAN_RATE_11B_1MBPS_DBPSK_MCS_DSSS_1000US_PACKET.  7 us packets are acquired at regular intervals.  So need to ignore trigger during the packet.
                    Inst.TriggerStyle = TriggerStyle.Level;
                    Inst.TriggerLevel = GetTriggerLevelVoltage(vsaTriggerLevelDB[0]);
                    Inst.MeasurementTimeout = timeoutSec;
                    if (bolAutoRange == true)
                    {
                        AutoRange(wifiMode);
                    }

                    switch (wifiMode)
                    {
                        case WLAN_MODE.WIFI_11B:
                            Inst.IEEE802_11b.Demod.TrackPhase = true;
                            Inst.IEEE802_11b.Demod.LeftGatedPowerTime = 0;
                            Inst.IEEE802_11b.Demod.RightGatedPowerTime = 100e-6;
                            Inst.IEEE802_11b.Demod.MeasureGatedPower = true;
                            Inst.IEEE802_11b.Demod.ReferenceFilterType = ReferenceFilterTypeEnum.gaussian24Time;
                            if (chEstimationMethod == ChannelEstimationOption.preambleOnly)
                            {
                                Inst.IEEE802_11b.Demod.EqualizationType = EqualizationTypeEnum.symbolTrainingPreamble;
                            }
                            else
                            {
                                Inst.IEEE802_11b.Demod.EqualizationType = EqualizationTypeEnum.symbolTrainingShortLongPreamble;
                            }
                            // The retry counter counts down from 5 and only throws at 0, so there
                            // are up to six attempts. An overload or a bad burst re-initiates the
                            // capture, and success leaves the loop with a break.
                            for (int retry = 5; ; )
                            {
                                Inst.IEEE802_11b.Demod.Initiate();
                                // wait for it to be done
                                WaitForMeasurement("IEEE802_11b.Demod", timeoutSec);
                                // verify that you didn't overload
                                if (Inst.IEEE802_11b.Demod.Overloaded == true)
                                {
                                    if (retry == 0)
                                    {
                                        throw new WCNCustomException("IEEE802_11b.Demod measurement reported Overload");
                                    }
                                }
                                else
                                {
                                    if (Inst.IEEE802_11b.Demod.BurstGood == true)
                                    {
                                        break; // wait did it 
                                    }
                                    else
                                    {
                                        if (retry == 0)
                                        {
                                            throw new WCNCustomException("IEEE802_11b.Demod measurement reported BurstGood=false");
                                        }
                                    }
                                }
                                retry--;
                            }
                            // GetRMSPower and GetEVMTxQuality refuse to read Demod results unless
                            // this flag is set. All three flags are cleared at the start of every
                            // MeasureEVM.
                            demod11bDataOK = true;

                            double valueRms = Inst.IEEE802_11b.Demod.RmsEVM;
                            double valuePeak = Inst.IEEE802_11b.Demod.PeakEVM;
                            // evm[0] holds peak EVM in dB for 11b. The percentage fields below
                            // store the RMS value, and GetDsssPeakEvm returns that RMS percentage,
                            // multiplied by sqrt(2) in the default method.
                            evm[0] = percentToDb(valuePeak);
                            double tmpValue = percentToDb(valuePeak);
                            txq_dsss_peakEvm = tmpValue;
                            txq_dsss_avgEvm = evm[0];
                            txq_dsss_peakEvmPct = valueRms; // in percentage
                            txq_dsss_avgEvmPct = valueRms; // in percentage
                            BitRateEnum bitRate = Inst.IEEE802_11b.Demod.BitRate;
                            evmDataMb = GetBitRate(bitRate);
                            GetRMSPower(indexMIMO, out avgTxPower[0]);
                            break;
                        case WLAN_MODE.WIFI_11AG:
                            Inst.IEEE802_11a.Demod.TrackAmplitude = true;
                            Inst.IEEE802_11a.Demod.TrackPhase = true;
                            Inst.IEEE802_11a.Demod.TrackTiming = true;
                            Inst.IEEE802_11a.Demod.LeftGatedPowerTime = 0;
                            Inst.IEEE802_11a.Demod.RightGatedPowerTime = 50e-6;
                            Inst.IEEE802_11a.Demod.MeasureGatedPower = true;
                            if (chEstimationMethod == ChannelEstimationOption.preambleOnly)
                            {
                                Inst.IEEE802_11a.Demod.EqualizationType = EqualizationTypeEnum.symbolTrainingPreamble;
                            }
                            else
                            {
                                Inst.IEEE802_11a.Demod.EqualizationType = EqualizationTypeEnum.symbolTrainingShortLongPreamble;
                            }
                            for (int retry = 5; ; )
                            {
                                Inst.IEEE802_11a.Demod.Initiate();
                                // wait for it to be done
                                
                                WaitForMeasurement("IEEE802_11a.Demod", timeoutSec);
                                // verify that you didn't overload
                                if (Inst.IEEE802_11a.Demod.Overloaded == true)
                                {
                                    if (retry == 0)
                                    {
                                        throw new WCNCustomException("IEEE802_11a.Demod measurement reported overload");
                                    }
                                }
                                else
                                {
                                    if (Inst.IEEE802_11a.Demod.BurstGood == true)
                                    {
                                        break; // wait did it 
                                    }
                                    else
                                    {
                                        if (retry == 0)
                                        {
                                            throw new WCNCustomException("IEEE802_11a.Demod measurement reported BurstGood=false");
                                        }
                                    }
                                }
                                retry--;
                            }
                            demod11aDataOK = true;

                            double valueRms1 = Inst.IEEE802_11a.Demod.RmsEVM;
                            evm[0] = percentToDb(valueRms1);
                            BitRateEnum bitRate1 = Inst.IEEE802_11a.Demod.BitRate;
                            evmDataMb = GetBitRate(bitRate1);
                            GetRMSPower(indexMIMO, out avgTxPower[0]);
                            break;
                        case WLAN_MODE.WIFI_11N_HT20:
                            Inst.IEEE802_11n.ExpectedSignalBandwidth = ExpectedSignalBandwidthEnum.ddEXPECTED_SIGNAL_BANDWIDTH_20_MHZ;
                            Inst.IEEE802_11n.Demod.GuardInterval = GuardIntervalEnum.ddLONG;
                            Inst.IEEE802_11n.Demod.TrackAmplitude = true;
                            Inst.IEEE802_11n.Demod.TrackPhase = true;
                            Inst.IEEE802_11n.Demod.TrackTiming = true;
                            Inst.IEEE802_11n.Demod.NumChannels = 1;
                            if (chEstimationMethod == ChannelEstimationOption.preambleOnly)
                            {
                                Inst.IEEE802_11n.Demod.EqualizationType = EqualizationTypeEnum.symbolTrainingPreamble;
                            }
                            else
                            {
                                Inst.IEEE802_11n.Demod.EqualizationType = EqualizationTypeEnum.symbolTrainingShortLongPreamble;
                            }
                            for (int retry = 5; ; )
                            {
                                Inst.IEEE802_11n.Demod.Initiate();
                                // wait for it to be done
                                WaitForMeasurement("IEEE802_11n.Demod", timeoutSec);
                                // verify that you didn't overload
                                if (Inst.IEEE802_11n.Demod.Overloaded == true)
                                {
                                    if (retry == 0)
                                    {
                                        throw new WCNCustomException("IEEE802_11n.Demod measurement reported overload");
                                    }
                                }
                                else
                                {
                                    if (Inst.IEEE802_11n.Demod.BurstGood == true)
                                    {
                                        break; // wait did it 
                                    }
                                    else
                                    {
                                        if (retry == 0)
                                        {
                                            throw new WCNCustomException("IEEE802_11n.Demod measurement reported BurstGood=false");
                                        }
                                    }
                                }
                                retry--;
                            }
                            demod11nDataOK = true;
                            double valueRms2 = Inst.IEEE802_11n.Demod.RmsEVMChannel1;
                            evm[0] = percentToDb(valueRms2);
                            evmDataMb = GetBitRateFromMCSFor802_11n(Inst.IEEE802_11n.Demod.MCS, Inst.IEEE802_11n.Demod.GuardInterval, wifiMode);
                            GetRMSPower(indexMIMO, out avgTxPower[0]);
                            break;
                        case WLAN_MODE.WIFI_11N_40MHz:
                            Inst.IEEE802_11n.Demod.GuardInterval = GuardIntervalEnum.ddLONG;
                            Inst.IEEE802_11n.ExpectedSignalBandwidth = ExpectedSignalBandwidthEnum.ddEXPECTED_SIGNAL_BANDWIDTH_40_MHZ;
                            Inst.IEEE802_11n.Demod.TrackAmplitude = true;
                            Inst.IEEE802_11n.Demod.TrackPhase = true;
                            Inst.IEEE802_11n.Demod.TrackTiming = true;
                            Inst.IEEE802_11n.Demod.NumChannels = 1;
                            for (int retry = 5; ; )
                            {
                                Inst.IEEE802_11n.Demod.Initiate();
                                // wait for it to be done
                                WaitForMeasurement("IEEE802_11n.Demod", timeoutSec);
                                // verify that you didn't overload
                                if (Inst.IEEE802_11n.Demod.Overloaded == true)
                                {
                                    if (retry == 0)
                                    {
                                        throw new WCNCustomException("IEEE802_11n.Demod measurement reported overload");
                                    }
                                }
                                else
                                {
                                    if (Inst.IEEE802_11n.Demod.BurstGood == true)
                                    {
                                        break; // wait did it 
                                    }
                                    else
                                    {
                                        if (retry == 0)
                                        {
                                            throw new WCNCustomException("IEEE802_11n.Demod measurement reported BurstGood=false");
                                        }
                                    }
                                }
                                retry--;
                            }
                            demod11nDataOK = true;
                            double valueRms4 = Inst.IEEE802_11n.Demod.RmsEVMChannel1;
                            evm[0] = percentToDb(valueRms4);
                            evmDataMb = GetBitRateFromMCSFor802_11n(Inst.IEEE802_11n.Demod.MCS, Inst.IEEE802_11n.Demod.GuardInterval, wifiMode);
                            GetRMSPower(indexMIMO, out avgTxPower[0]);
                            break;
                        default:
                            throw new WCNCustomException("Unsupported wifi Mode");
                    }
                }
                else // indexMIMO = 2 not supported yet
                {
                    throw new WCNCustomException("MIMO not supported at this time!");
                }
            }
            catch (Exception e)
            {
                throw new WCNCustomException("MeasureEVM() failed: " + e.ToString());
            }
        }

        public void MeasureMask(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm, ChainMask chainMask, double[] pathLossDB, double[] vsaTriggerLevelDB, bool shortGuardInterval, WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p, out double[] violationPct, out double[] avgTxPower, out double[][] margins, out double[][] frequencies)
        {
            int indexMIMO = 0;
            if (chainMask == ChainMask.Chain_1)
            {
                indexMIMO = 1;
            }

            bool[] pass = new bool[4];   // save test results here
            violationPct = new double[] { -999, -999, -999, -999 }; //initial value
            avgTxPower = new double[] { -999, -999, -999, -999 }; //initial value

            margins = new double[4][];
            frequencies = new double[4][];
            spectrumTraceArray = new double[4][];
            spectrumTraceArray[0] = new double[] { -999 };
            frequencyListArray = new double[] { -999 };
            spectralMaskTraceArray = new double[] { -999 };
            try
            {
                const double timeoutSec = 20;
                string useAutoRange = GetConfigOptionString("UseAutoRange");
                bool bolAutoRange = ("1" == useAutoRange);
                bool bolUseIncreasedDynamicRangeFor11bSpectralMask = ("1" == GetConfigOptionString("UseIncreasedDynamicRangeFor11bSpectralMask"));

                WlanRate = rate;
                WlanChFreqMHz = chFreqMHz;
                this.wlanPathLossDb = pathLossDB[0];

                WLAN_MODE wifiMode;
                Int32 packetType;
                double peakToAvg = 10;  // additional number to add to powerLevelDBm for setting the expected RMS power for the WTA
                getWifiMode(rate, out wifiMode, out packetType, out peakToAvg);
                if (indexMIMO == 1) //SISO
                {
                    if (chFreqMHz != 2412)
                    {
                        Inst.Frequency = 2412e6; //initialize
                    }
                    else
                    {
                        Inst.Frequency = 2442e6; //initialize
                    }

                    Inst.Frequency = chFreqMHz * 1e6; // value is in mhz., convert to hz.
                    Inst.PowerRange = powerLevelDBm + peakToAvg - pathLossDB[0];
                    Inst.MaxPacketLength = 970e-6; // allowed 1000us.  So set us 970 us to end measurement at packet end. 
                    Inst.MaxSymbolsUsed = 16; // set it to number of data symbol
                    Inst.TriggerDelay = -2e-6; // trigger slightly before the data starts coming in
                    Inst.TriggerHoldoff = 1e-6; // do not trigger for 1 usecs.  This is to prevent retrigger within WLAN_RATE_11B_1MBPS_DBPSK_MCS_DSSS_1000US_PACKET.  7 us packets are acquired at regular intervals.  So need to ignore trigger during the packet.
                    Inst.TriggerStyle = TriggerStyle.Level;
                    Inst.TriggerLevel = GetTriggerLevelVoltage(vsaTriggerLevelDB[0]);
                    Inst.MeasurementTimeout = timeoutSec;

                    if (bolAutoRange == true)
                    {
                        AutoRange(wifiMode);
                    }


                    switch (wifiMode)
                    {
                        case WLAN_MODE.WIFI_11B:
                            if (bolUseIncreasedDynamicRangeFor11bSpectralMask == true)
                            {
                                Inst.IEEE802_11b.SpectralMask.Span = 66e6;
                                Inst.IEEE802_11b.SpectralMask.IncreasedDynamicRange = true;
                            }
                            for (int retry = 5; ; )
                            {
                                Inst.IEEE802_11b.SpectralMask.Initiate();
                                // wait for it to be done
                                WaitForMeasurement("IEEE802_11b.SpectralMask", timeoutSec);
                                // verify that you didn't overload
                                if (Inst.IEEE802_11b.SpectralMask.Overloaded == true)
                                {
                                    if (retry == 0)
                                    {
                                        throw new WCNCustomException("IEEE802_11b.SpectralMask measurement reported Overload");
                                    }
                                }
                                else
                                {
                                    break; // wait until you're done
                                }
                                retry--;
                            }
                            double bMargin = Inst.IEEE802_11b.SpectralMask.Margin;
                            // Pass/fail comes from the instrument's own Margin. VerifyPowerMask is
                            // used only to build the traces for GetSpectrumTrace, and its mask
                            // result is discarded.
                            pass[0] = bMargin >= 0;

                            int nPoints11b = Inst.IEEE802_11b.SpectralMask.NumSpectrumPoints;
                            double[] bBuf = new double[nPoints11b];
                            double[] fBuf = new double[nPoints11b];

                            for (Int32 y = 0; y < nPoints11b; y++)
                            {
                                bBuf[y] = Inst.IEEE802_11b.SpectralMask.Amplitude(y);
                                // Frequencies are converted to offsets from the channel centre in
                                // Hz, because VerifyPowerMask expects a spectrum centred on zero.
                                fBuf[y] = Inst.IEEE802_11b.SpectralMask.Frequency(y) - chFreqMHz * 1e6;
                            }
                            double[] bMarginArray;
                            double[] fMarginArray;
                            double[] sFreqList;
                            double[] sPowerList;
                            double[] sMaskList;
                            double[] mFreqList;
                            double temp;
                            bool maskPass;
                            VerifyPowerMask(fBuf, bBuf, wifiMode, chFreqMHz, out maskPass, out temp, out bMarginArray, out fMarginArray, out bMarginArray, out fMarginArray, out sPowerList, out sFreqList, out sMaskList, out mFreqList);
                            spectrumTraceArray[0] = sPowerList;
                            frequencyListArray = sFreqList;
                            spectralMaskTraceArray = sMaskList;
                            break;
                        case WLAN_MODE.WIFI_11AG:

                            for (int retry = 5; ; )
                            {
                                Inst.IEEE802_11a.SpectralMask.Initiate();
                                // wait for it to be done
                                WaitForMeasurement("IEEE802_11a.SpectralMask", timeoutSec);
                                // verify that you didn't overload
                                if (Inst.IEEE802_11a.SpectralMask.Overloaded == true)
                                {
                                    if (retry == 0)
                                    {
                                        throw new WCNCustomException("IEEE802_11a.SpectralMask measurement reported Overload");
                                    }
                                }
                                else
                                {
                                    break; // wait until you're done
                                }
                                retry--;
                            }
                            double aMargin = Inst.IEEE802_11a.SpectralMask.Margin;
                            pass[0] = aMargin >= 0;

                            int nPointsa = Inst.IEEE802_11a.SpectralMask.NumSpectrumPoints;
                            double[] bBufa = new double[nPointsa];
                            double[] fBufa = new double[nPointsa];

                            for (Int32 y = 0; y < nPointsa; y++)
                            {
                                bBufa[y] = Inst.IEEE802_11a.SpectralMask.Amplitude(y);
                                fBufa[y] = Inst.IEEE802_11a.SpectralMask.Frequency(y) - chFreqMHz * 1e6;
                            }
                            double[] bMarginArraya;
                            double[] fMarginArraya;
                            double[] sFreqLista;
                            double[] sPowerLista;
                            double[] sMaskLista;
                            double[] mFreqLista;
                            double temp1;
                            bool maskPassa;

                            VerifyPowerMask(fBufa, bBufa, wifiMode, chFreqMHz, out maskPassa, out temp1, out bMarginArraya, out fMarginArraya, out bMarginArraya, out fMarginArraya, out sPowerLista, out sFreqLista, out sMaskLista, out mFreqLista);
                            spectrumTraceArray[0] = sPowerLista;
                            frequencyListArray = sFreqLista;
                            spectralMaskTraceArray = sMaskLista;
                            break;
                        case WLAN_MODE.WIFI_11N_HT20:
                        case WLAN_MODE.WIFI_11N_40MHz:
                            for (int retry = 5; ; )
                            {
                                Inst.IEEE802_11n.SpectralMask.Initiate();
                                // wait for it to be done
                                WaitForMeasurement("IEEE802_11n.SpectralMask", timeoutSec);
                                // verify that you didn't overload
                                if (Inst.IEEE802_11n.SpectralMask.Overloaded == true)
                                {
                                    if (retry == 0)
                                    {
                                        throw new WCNCustomException("IEEE802_11n.SpectralMask measurement reported Overload");
                                    }
                                }
                                else
                                {
                                    break; // wait until you're done
                                }
                                retry--;
                            }
                            double nMargin = Inst.IEEE802_11n.SpectralMask.Margin;
                            pass[0] = nMargin >= 0;

                            int nPointsn = Inst.IEEE802_11n.SpectralMask.NumSpectrumPoints;
                            double[] bBufn = new double[nPointsn];
                            double[] fBufn = new double[nPointsn];

                            for (Int32 y = 0; y < nPointsn; y++)
                            {
                                bBufn[y] = Inst.IEEE802_11n.SpectralMask.Amplitude(y);
                                fBufn[y] = Inst.IEEE802_11n.SpectralMask.Frequency(y) - chFreqMHz * 1e6;
                            }
                            double[] bMarginArrayn;
                            double[] fMarginArrayn;
                            double[] sFreqListn;
                            double[] sPowerListn;
                            double[] sMaskListn;
                            double[] mFreqListn;
                            double temp2;
                            bool maskPassn;
                            VerifyPowerMask(fBufn, bBufn, wifiMode, chFreqMHz, out maskPassn, out temp2, out bMarginArrayn, out fMarginArrayn, out bMarginArrayn, out fMarginArrayn, out sPowerListn, out sFreqListn, out sMaskListn, out mFreqListn);
                            spectrumTraceArray[0] = sPowerListn;
                            frequencyListArray = sFreqListn;
                            spectralMaskTraceArray = sMaskListn;
                            break;
                        default:
                            break;
                    }
                }
                else // indexMIMO = 2 not supported yet
                {
                    throw new WCNCustomException("MIMO not supported at this time!");
                }
                // convert results
                if (pass[0] == true)
                {
                    violationPct[0] = 0;
                }
                else
                {
                    violationPct[0] = 100;
                }
              
            }
            catch (Exception e)
            {
                throw new WCNCustomException("MeasureMask() failed: " + e.ToString());
            }
            finally
            {
                // Always cleared, even on failure or for non-11b modes, so the increased dynamic
                // range never carries into a later 11b mask measurement.
                Inst.IEEE802_11b.SpectralMask.IncreasedDynamicRange = false;

            }
        }

        public void MeasurePower(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm, ChainMask chainMask, TriggerType triggerType, double[] pathLossDB, double[] vsaTriggerLevelDB, bool shortGuardInterval, out double[] powerAvEachBurst, out double[] powerPkEachBurst)
        {
            int indexMIMO = 0;
            if (chainMask == ChainMask.Chain_1)
            {
                indexMIMO = 1;
            }
            powerAvEachBurst = new double[] { -999, -999, -999, -999 }; //initial value
            powerPkEachBurst = new double[] { -999, -999, -999, -999 }; //initial value
            const double timeoutSec = 20;
            string useAutoRange = GetConfigOptionString("UseAutoRange");
            bool bolAutoRange = ("1" == useAutoRange);
            WlanRate = rate;
            WlanChFreqMHz = chFreqMHz;
            this.wlanPathLossDb = pathLossDB[0];
            try
            {
                WLAN_MODE wifiMode;
                Int32 packetType;
                double peakToAvg = 10;  // additional number to add to powerLevelDBm for setting the expected RMS power for the WTA
                getWifiMode(rate, out wifiMode, out packetType, out peakToAvg);

                switch (wifiMode)
                {
                    case WLAN_MODE.WIFI_11B:
                    case WLAN_MODE.WIFI_11AG:
                    case WLAN_MODE.WIFI_11N_HT20:
                        Inst.IEEE802_11n.ExpectedSignalBandwidth = ExpectedSignalBandwidthEnum.ddEXPECTED_SIGNAL_BANDWIDTH_20_MHZ;
                        break;
                    case WLAN_MODE.WIFI_11N_40MHz:
                        Inst.IEEE802_11n.ExpectedSignalBandwidth = ExpectedSignalBandwidthEnum.ddEXPECTED_SIGNAL_BANDWIDTH_40_MHZ;
                        break;
                    default:
                        throw new WCNCustomException("Mode not supported : " + wifiMode);
                }
                    
                if (indexMIMO == 1) //SISO
                {
                    if (chFreqMHz != 2412)
                    {
                        Inst.Frequency = 2412e6; //initialize
                    }
                    else
                    {
                        Inst.Frequency = 2442e6; //initialize
                    }

                    Inst.Frequency = chFreqMHz * 1e6; // value is in mhz., convert to hz.
                    Inst.PowerRange = powerLevelDBm + peakToAvg - pathLossDB[0];
                    Inst.MaxPacketLength = 970e-6; // allowed 1000us.  So set us 970 us to end measurement at packet end. 
                    Inst.MaxSymbolsUsed = 16; // set it to number of data symbol
                    Inst.TriggerDelay = -2e-6; // trigger some time before the data starts coming in
                    Inst.TriggerHoldoff = 1e-6; // do not trigger for 1 usecs.  This is to prevent retrigger within mcs 15.  Ignore that Hold off trigger.
                    Inst.TriggerStyle = TriggerStyle.Level;
                    Inst.TriggerLevel = GetTriggerLevelVoltage(vsaTriggerLevelDB[0]);
                    Inst.MeasurementTimeout = timeoutSec;
                    // This overrides the 970 us set above, so power is measured with a 50 us
                    // packet length unless AutoRange replaces it.
                    Inst.MaxPacketLength = 50e-6;

                    if (bolAutoRange == true)
                    {
                        AutoRange(wifiMode);
                    }
                    // measure the power
                    Inst.AveragePower.PeakPowerEnable = true;
                    Inst.AveragePower.Initiate();
                    WaitForMeasurement("AveragePower", timeoutSec);
                    // verify that you didn't accidently autorange down to too low of a power with too short a packet (etc.) - if lower than power level, then take a new reading until higher than the set power
                    for (int retry = 5; retry != 0; )
                    {
                        powerAvEachBurst[0] = Inst.AveragePower.Result;
                        // A reading is retried only while it is at or below 0 dBm and also more
                        // than 20 dB under the expected level. Example: 15 dBm target plus 3
                        // peak-to-average minus 10 path loss gives 8, so readings under -12 dBm
                        // are retried, at most five times.
                        if (powerAvEachBurst[0] <= 0 && powerAvEachBurst[0] < powerLevelDBm + peakToAvg - pathLossDB[0] - 20) // hack for Agilent that must be relaxed for MIMO. Replacing (-20) with (-2) did NOT work
                        {
                            System.Threading.Thread.Sleep(100);
                            Inst.AveragePower.Initiate();
                            WaitForMeasurement("AveragePower", timeoutSec);
                            retry--;
                        }
                        else
                        {
                            break;
                        }
                    }
                    // verify that you didn't overload
                    if (Inst.AveragePower.Overloaded == true)
                    {
                        throw new WCNCustomException("AveragePower measurement reported Overload");
                    }
                    // The result is read again after the loop, so the last retry's value is used
                    // even when every retry stayed low. Path loss is added back to refer the value
                    // to the device output.
                    powerAvEachBurst[0] = Inst.AveragePower.Result;
                    powerPkEachBurst[0] = Inst.AveragePower.PeakPower;
                    powerAvEachBurst[0] = powerAvEachBurst[0] + pathLossDB[0];
                    powerPkEachBurst[0] = powerPkEachBurst[0] + pathLossDB[0];
                }
                else // indexMIMO = 2 not supported yet
                {
                    throw new WCNCustomException("MIMO not supported at this time!");
                }
            }
            catch (Exception e)
            {
                throw new WCNCustomException("MeasurePower() failed: " + e.ToString());
            }
        }
        public void MeasureSpectrum(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm, ChainMask chainMask, double[] pathLossDB, double[] vsaTriggerLevelDB, bool shortGuardInterval, out double[] spectrumPower, out int[] carrierNumber, out double[] flatnessMargin, out double[] loLeakage)
        {
            int indexMIMO = 0;
            if (chainMask == ChainMask.Chain_1)
            {
                indexMIMO = 1;
            }
            spectrumPower = new double[] { -999, -999, -999, -999 }; //initial value
            carrierNumber = new int[] { -999, -999, -999, -999 }; //initial value
            flatnessMargin = new double[] { -999, -999, -999, -999 }; //initial value
            loLeakage = new double[] { -999, -999, -999, -999 }; //initial value

            ChannelEstimationOption chEstimationMethod = ChannelEstimationOption.preambleOnly;
            const double timeoutSec = 20;

            string useAutoRange = GetConfigOptionString("UseAutoRange");
            bool bolAutoRange = ("1" == useAutoRange);
            WlanRate = rate;
            WlanChFreqMHz = chFreqMHz;
            this.wlanPathLossDb = pathLossDB[0];

            try
            {
                WLAN_MODE wifiMode;
                Int32 packetType;
                double peakToAvg = 10;  // additional number to add to powerLevelDBm for setting the expected RMS power for the WTA
                getWifiMode(rate, out wifiMode, out packetType, out peakToAvg);

                if (indexMIMO == 1) //SISO
                {
                    if (chFreqMHz != 2412)
                    {
                        Inst.Frequency = 2412e6; //initialize
                    }
                    else
                    {
                        Inst.Frequency = 2442e6; //initialize
                    }

                    Inst.Frequency = chFreqMHz * 1e6; // value is in mhz., convert to hz.
                    Inst.PowerRange = powerLevelDBm + peakToAvg - pathLossDB[0];
                    Inst.MaxPacketLength = 970e-6; // allowed 1000us.  So set us 970 us to end measurement at packet end. 
                    Inst.MaxSymbolsUsed = 16; // set it to number of data symbol
                    Inst.TriggerDelay = -1e-6; // trigger some time before the data starts coming in
                    Inst.TriggerHoldoff = 1e-6; // do not trigger for 1 usecs.  This is to prevent retrigger within mcs 15.  Ignore that Hold off trigger.
                    Inst.TriggerStyle = TriggerStyle.Level;
                    Inst.TriggerLevel = GetTriggerLevelVoltage(vsaTriggerLevelDB[0]);
                    Inst.MeasurementTimeout = timeoutSec;

                    if (bolAutoRange == true)
                    {
                        AutoRange(wifiMode);
                    }

                    switch (wifiMode)
                    {
                        case WLAN_MODE.WIFI_11B:
                            if (chEstimationMethod == ChannelEstimationOption.preambleOnly)
                            {
                                Inst.IEEE802_11b.Demod.EqualizationType = EqualizationTypeEnum.symbolTrainingPreamble;
                            }
                            else
                            {
                                Inst.IEEE802_11b.Demod.EqualizationType = EqualizationTypeEnum.symbolTrainingShortLongPreamble;
                            }

                            for (int retry = 5; ; )
                            {
                                Inst.IEEE802_11b.CarrierSuppression.Initiate();
                                // wait for it to be done
                                WaitForMeasurement("IEEE802_11b.CarrierSuppression", timeoutSec);
                                // verify that you didn't overload
                                if (Inst.IEEE802_11b.CarrierSuppression.Overloaded == true)
                                {
                                    if (retry == 0)
                                    {
                                        throw new WCNCustomException("IEEE802_11b.CarrierSuppression measurement reported Overload");
                                    }
                                }
                                else
                                {
                                    break; // did it work
                                }
                                retry--;
                            }
                            carrierNumber[0] = 0;
                            flatnessMargin[0] = 0;
                            loLeakage[0] = Inst.IEEE802_11b.CarrierSuppression.Result;
                            // Carrier suppression is reported as a positive dB value below the
                            // carrier, so it is negated to give a leakage level in dBc.
                            loLeakage[0] = (-1) * loLeakage[0];
                            break;
                        case WLAN_MODE.WIFI_11AG:
                            Inst.MaxSymbolsUsed = 16;
                            if (chEstimationMethod == ChannelEstimationOption.preambleOnly)
                            {
                                Inst.IEEE802_11a.Demod.EqualizationType = EqualizationTypeEnum.symbolTrainingPreamble;
                            }
                            else
                            {
                                Inst.IEEE802_11a.Demod.EqualizationType = EqualizationTypeEnum.symbolTrainingShortLongPreamble;
                            }
                            for (int retry = 5; ; )
                            {
                                Inst.IEEE802_11a.CFL.Initiate();
                                // wait for it to be done
                                WaitForMeasurement("IEEE802_11a.CFL", timeoutSec);
                                // verify that you didn't overload
                                if (Inst.IEEE802_11a.CFL.Overloaded == true)
                                {
                                    if (retry == 0)
                                    {
                                        throw new WCNCustomException("IEEE802_11a.CFL measurement reported Overload");
                                    }
                                }
                                else
                                {
                                    // A CFL result above 300 is treated as a bad capture and
                                    // measured again. On the last try it throws instead of
                                    // returning the value.
                                    if (Inst.IEEE802_11a.CFL.Result <= 300)
                                    {
                                        break; // did it work
                                    }
                                    else
                                    {
                                        if (retry == 0)
                                        {
                                            throw new WCNCustomException("IEEE802_11a.CFL measurement reported very high loleakage" + Inst.IEEE802_11a.CFL.Result.ToString());
                                        }
                                    }
                                }
                                retry--;
                            }
                            loLeakage[0] = Inst.IEEE802_11a.CFL.Result;
                            for (int retry = 5; ; )
                            {
                                Inst.IEEE802_11a.SpectralFlatness.Initiate();
                                // wait for it to be done
                                WaitForMeasurement("IEEE802_11a.SpectralFlatness", timeoutSec);
                                // verify that you didn't overload
                                if (Inst.IEEE802_11a.SpectralFlatness.Overloaded == true)
                                {
                                    if (retry == 0)
                                    {
                                        throw new WCNCustomException("IEEE802_11a.SpectralFlatness measurement reported Overload");
                                    }
                                }
                                else
                                {
                                    break; // did it work
                                }
                                retry--;
                            }
                            flatnessMargin[0] = Inst.IEEE802_11a.SpectralFlatness.Margin;
                            int numSpectrumPoints = Inst.IEEE802_11a.SpectralFlatness.NumResults; // get carrier number
                            double avg = 0;
                            double avgt = 0;
                            for (Int32 i = 0; i < numSpectrumPoints; i++)
                            {
                                avgt = avgt + Inst.IEEE802_11a.SpectralFlatness.Amplitude(i);
                            }
                            avg = avgt / numSpectrumPoints;//Find the Mean

                            int index = 0;
                            double var = 0;
                            double temp;
                            for (Int32 i = 0; i < numSpectrumPoints; i++)
                            {
                                temp = Math.Abs(Inst.IEEE802_11a.SpectralFlatness.Amplitude(i) - avg);
                                if (temp > var)
                                {
                                    var = temp;
                                    index = i;
                                }
                            }
                            // The sub-carrier that deviates most from the mean amplitude is
                            // reported as an offset from the centre index. Example: index 10 of 52
                            // gives -16. If NumResults is zero, the mean is NaN and index stays 0.
                            int ndex = (index - numSpectrumPoints / 2);
                            carrierNumber[0] = ndex;
                            break;
                        case WLAN_MODE.WIFI_11N_HT20:
                        case WLAN_MODE.WIFI_11N_40MHz:

                            Inst.IEEE802_11n.Demod.TrackAmplitude = true;
                            Inst.IEEE802_11n.Demod.TrackPhase = true;
                            Inst.IEEE802_11n.Demod.TrackTiming = true;
                            Inst.IEEE802_11n.Demod.NumChannels = 1;
                            if (chEstimationMethod == ChannelEstimationOption.preambleOnly)
                            {
                                Inst.IEEE802_11n.Demod.EqualizationType = EqualizationTypeEnum.symbolTrainingPreamble;
                            }
                            else
                            {
                                Inst.IEEE802_11n.Demod.EqualizationType = EqualizationTypeEnum.symbolTrainingShortLongPreamble;
                            }
                            for (int retry = 5; ; )
                            {
                                Inst.IEEE802_11n.Demod.Initiate();
                                // wait for it to be done
                                WaitForMeasurement("IEEE802_11n.Demod", timeoutSec);
                                // verify that you didn't overload
                                if (Inst.IEEE802_11n.Demod.Overloaded == true)
                                {
                                    if (retry == 0)
                                    {
                                        throw new WCNCustomException("IEEE802_11n.Demod measurement reported overload");
                                    }
                                }
                                else
                                {
                                    if (Inst.IEEE802_11n.Demod.BurstGood == true)
                                    {
                                        break; // did it work
                                    }
                                    else
                                    {
                                        if (retry == 0)
                                        {
                                            throw new WCNCustomException("IEEE802_11n.Demod measurement reported BurstGood=false");
                                        }
                                    }
                                }
                                retry--;
                            }

                            flatnessMargin[0] = Inst.IEEE802_11n.Demod.SpectralFlatnessMargin;
                            int numSubcarriers = Inst.IEEE802_11n.Demod.NumSubcarriers; // get carrier number
                            double[] sflat = Inst.IEEE802_11n.Demod.SpectralFlatness; // get carrier number
                            int indexn = 0;
                            double varn = 0;
                            for (Int32 i = 0; i < numSubcarriers; i++)
                            {
                                double p = Math.Abs(sflat[i]);
                                if (p > varn)
                                {
                                    varn = p;
                                    indexn = i;
                                }
                            }
                            // Same centre-relative numbering as the 11a branch, but here the
                            // largest absolute flatness value is used with no mean removed.
                            carrierNumber[0] = indexn - numSubcarriers / 2;
                            loLeakage[0] = Inst.IEEE802_11n.Demod.IQOffsetChannel1;
                            break;
                        default:
                            throw new WCNCustomException("Unsupported wifi Mode");
                    }
                }
                else // indexMIMO = 2 not supported yet
                {
                    throw new WCNCustomException("MIMO not supported at this time!");
                }
            }
            catch (Exception e)
            {
                throw new WCNCustomException("MeasureSpectrum() failed: " + e.ToString());
            }
        }
        public void SetVsgModulationPortMask(uint vsgPortMask, WLAN_RATE rate, uint[] portBonding)
        {
            throw new WCNCustomException("This SetVsgModulationPortMask() for multi-port, is only supported in the SCPI protocol.");
        }
        public void SetVsgModulationPortMask(uint vsgPortMask, WLAN_RATE rate)
        {
            SetVSGModulation(rate, (ChainMask)vsgPortMask);
        }
        public void SetVSGModulation(WLAN_RATE rate, ChainMask chainMask)
        {
            if (chainMask == ChainMask.Chain_1)
            {
                try
                {
                    Inst.AWG.Stop();
                }
                catch
                {
                }
                WLAN_MODE wifiMode;
                Int32 packetType;
                double peakToAvg;
                getWifiMode(rate, out wifiMode, out packetType, out peakToAvg);

                AwgWifiMode = wifiMode;
                string segmentName = GetsSegmentFileName(rate.ToString());
                string waveFilePath = GetWavefilePathConfig();
                AwgSegmentName = segmentName;
                if (waveFilePath.EndsWith("\\") == false)
                {
                    waveFilePath = waveFilePath + "\\";
                }
                string fullWaveFilename = waveFilePath + segmentName;

                // only need to load once, so check the loaded segments 1st.
                string[] wfmLoadedArray = Inst.AWG.LoadedSegments;
                bool bSegmentIsLoaded = false;
                for (Int32 i = 0; i < wfmLoadedArray.Length; i++)
                {
                    if (wfmLoadedArray[i].Equals(segmentName, StringComparison.OrdinalIgnoreCase))
                    {
                        bSegmentIsLoaded = true;
                        break;
                    }
                }
                if (bSegmentIsLoaded == false)
                {
                    Inst.AWG.LoadSegment(fullWaveFilename, segmentName);
                }
            }
            else
            {
                WCNCustomException ex = new WCNCustomException(string.Format("MIMO measurements are not supported on this driver\n"));
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "SetVSGModulation", ex));
                throw ex;
            }
        }

        public void SetVsgModulationModePortMask(uint vsgPortMask, bool FECCodingType, STBC_Enable STBC)
        {
            SetVSGModulationMode(FECCodingType, STBC); // ignore port mask
        }

        public void SetVSGModulationMode(bool FECCodingType, STBC_Enable STBC)
        {
            // Only BCC coding with STBC disabled is accepted. Any other request throws.
            if (FECCodingType == true || STBC > STBC_Enable.STBC_Disabled)
            {
                throw new WCNCustomException("AgilentN4010A : FECCodingType is not set to true or STBC Enabled\n");
            }
        }

        public void SetupVSAForDelayedCapture(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm, double[] pathLossDB, double[] vsaTriggerLevelDB, ChainMask chainMask, double captureTimeSecs, double offsetSec, double timeoutSec)
        {
                // driver is returning not-supported at this time!
                WCNCustomException ex = new WCNCustomException("SetupVSAForDelayedCapture not supported in AgilentN4010A");
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "SetupVSAForDelayedCapture", ex));
                throw ex;
        }

        public void VSASetCaptureTime(double captureTime)
        {
            // driver is returning not-supported at this time!
            WCNCustomException ex = new WCNCustomException("VSASetCaptureTime not supported in AgilentN4010A");
            Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "SetupVSAForDelayedCapture", ex));
            throw ex;
        }
        public void VsgSetPortMask(uint vsgPortMask, double[] frequencyMHz, double[] signalLeveldBm)
        {
            throw new WCNCustomException("This VsgSetPortMask() for multi-port, is only supported in the SCPI protocol.");
        }
        public void VsgSetPortMask(uint vsgPortMask, double frequencyMHz, double[] signalLeveldBm)
        {
            VSGSet(frequencyMHz, signalLeveldBm);
        }
        public void VSGSet(double chFreqMHz, double[] signalLeveldBm)
        {
            WlanChFreqMHz = chFreqMHz;
            AwgPower = signalLeveldBm[0];
        }
        public void GetRMSPower(int indexMIMO, out double evmRmsPowerDBm)
        {
            evmRmsPowerDBm = -999; //initial value
            try
            {
                WLAN_MODE wifiMode;
                Int32 packetType;
                double peakToAvg;  // additional number to add to powerLevelDBm for setting the expected RMS power for the WTA
                getWifiMode(WlanRate, out wifiMode, out packetType, out peakToAvg);

                if (indexMIMO == 1)
                {
                    switch (wifiMode)
                    {
                        case WLAN_MODE.WIFI_11B:
                            if (demod11bDataOK == false)
                            {
                                throw new WCNCustomException("MeasureEVM() needs to be done for 802.11b before GetRMSPower() for data capture");
                            }
                            evmRmsPowerDBm = Inst.IEEE802_11b.Demod.GatedPower;
                            evmRmsPowerDBm = evmRmsPowerDBm + wlanPathLossDb; // to get the measured RMS power
                            break;
                        case WLAN_MODE.WIFI_11AG:
                            if (demod11aDataOK == false)
                            {
                                throw new WCNCustomException("MeasureEVM() needs to be done for 802.11a before GetRMSPower() for data capture");
                            }
                            evmRmsPowerDBm = Inst.IEEE802_11a.Demod.GatedPower;
                            evmRmsPowerDBm = evmRmsPowerDBm + wlanPathLossDb; // to get the measured RMS power
                            break;
                        case WLAN_MODE.WIFI_11N_HT20:
                        case WLAN_MODE.WIFI_11N_40MHz:
                            if (demod11nDataOK == false)
                            {
                                throw new WCNCustomException("MeasureEVM() needs to be done for 802.11n before GetRMSPower() for data capture");
                            }
                            double tempRMS = Inst.IEEE802_11n.Demod.BurstPowerChannel1;
                            evmRmsPowerDBm = tempRMS;
                            evmRmsPowerDBm = evmRmsPowerDBm + wlanPathLossDb; // to get the measured RMS power
                            break;
                        default:
                            evmRmsPowerDBm = -999;
                            break;
                    }
                }
                else
                {
                    evmRmsPowerDBm = -999;
                }
            }
            catch (Exception e)
            {
                evmRmsPowerDBm = -999;
                throw new WCNCustomException("GetRMSPower() failed: " + e.ToString());
            }
        }
        #endregion
        private double getLoLeakage(WLAN_MODE wifiMode, ChannelEstimationOption chEstimationMethod, double measurementTimeoutSec)
        {
            double loLeakage = -999; //initial value
            const int maxRetries = 5;
            switch (wifiMode)
            {
                case WLAN_MODE.WIFI_11B:
                    if (chEstimationMethod == ChannelEstimationOption.preambleOnly)
                    {
                        Inst.IEEE802_11b.Demod.EqualizationType = EqualizationTypeEnum.symbolTrainingPreamble;
                    }
                    else
                    {
                        Inst.IEEE802_11b.Demod.EqualizationType = EqualizationTypeEnum.symbolTrainingShortLongPreamble;
                    }

                    for (int retry = maxRetries; ; )
                    {
                        Inst.IEEE802_11b.CarrierSuppression.Initiate();
                        // wait for it to be done
                        WaitForMeasurement("IEEE802_11b.CarrierSuppression", measurementTimeoutSec);
                        // verify that you didn't overload
                        if (Inst.IEEE802_11b.CarrierSuppression.Overloaded == true)
                        {
                            if (retry == 0)
                            {
                                throw new WCNCustomException("IEEE802_11b.CarrierSuppression measurement reported Overload");
                            }
                        }
                        else
                        {
                            break; // did it work
                        }
                        retry--;
                    }
                    loLeakage = Inst.IEEE802_11b.CarrierSuppression.Result;
                    loLeakage = (-1) * loLeakage;
                    break;
                case WLAN_MODE.WIFI_11AG:
                    Inst.MaxSymbolsUsed = 16;
                    if (chEstimationMethod == ChannelEstimationOption.preambleOnly)
                    {
                        Inst.IEEE802_11a.Demod.EqualizationType = EqualizationTypeEnum.symbolTrainingPreamble;
                    }
                    else
                    {
                        Inst.IEEE802_11a.Demod.EqualizationType = EqualizationTypeEnum.symbolTrainingShortLongPreamble;
                    }
                    for (int retry = maxRetries; ; )
                    {
                        Inst.IEEE802_11a.CFL.Initiate();
                        // wait for it to be done
                        WaitForMeasurement("IEEE802_11a.CFL", measurementTimeoutSec);
                        // verify that you didn't overload
                        if (Inst.IEEE802_11a.CFL.Overloaded == true)
                        {
                            if (retry == 0)
                            {
                                throw new WCNCustomException("IEEE802_11a.CFL measurement reported Overload");
                            }
                        }
                        else
                        {
                            if (Inst.IEEE802_11a.CFL.Result <= 300)
                            {
                                break; // did it work
                            }
                            else
                            {
                                if (retry == 0)
                                {
                                    throw new WCNCustomException("IEEE802_11a.CFL measurement reported very high loleakage" + Inst.IEEE802_11a.CFL.Result.ToString());
                                }
                            }
                        }
                        retry--;
                    }
                    loLeakage = Inst.IEEE802_11a.CFL.Result;
                    for (int retry = maxRetries; ; )
                    {
                        Inst.IEEE802_11a.SpectralFlatness.Initiate();
                        // wait for it to be done
                        WaitForMeasurement("IEEE802_11a.SpectralFlatness", measurementTimeoutSec);
                        // verify that you didn't overload
                        if (Inst.IEEE802_11a.SpectralFlatness.Overloaded == true)
                        {
                            if (retry == 0)
                            {
                                throw new WCNCustomException("IEEE802_11a.SpectralFlatness measurement reported Overload");
                            }
                        }
                        else
                        {
                            break; // did it work
                        }
                        retry--;
                    }
                    break;
                case WLAN_MODE.WIFI_11N_HT20:
                case WLAN_MODE.WIFI_11N_40MHz:

                    Inst.IEEE802_11n.Demod.TrackAmplitude = true;
                    Inst.IEEE802_11n.Demod.TrackPhase = true;
                    Inst.IEEE802_11n.Demod.TrackTiming = true;
                    Inst.IEEE802_11n.Demod.NumChannels = 1;
                    if (chEstimationMethod == ChannelEstimationOption.preambleOnly)
                    {
                        Inst.IEEE802_11n.Demod.EqualizationType = EqualizationTypeEnum.symbolTrainingPreamble;
                    }
                    else
                    {
                        Inst.IEEE802_11n.Demod.EqualizationType = EqualizationTypeEnum.symbolTrainingShortLongPreamble;
                    }
                    for (int retry = maxRetries; ; )
                    {
                        Inst.IEEE802_11n.Demod.Initiate();
                        // wait for it to be done
                        WaitForMeasurement("IEEE802_11n.Demod", measurementTimeoutSec);
                        // verify that you didn't overload
                        if (Inst.IEEE802_11n.Demod.Overloaded == true)
                        {
                            if (retry == 0)
                            {
                                throw new WCNCustomException("IEEE802_11n.Demod measurement reported overload");
                            }
                        }
                        else
                        {
                            if (Inst.IEEE802_11n.Demod.BurstGood == true)
                            {
                                break; // did it work
                            }
                            else
                            {
                                if (retry == 0)
                                {
                                    throw new WCNCustomException("IEEE802_11n.Demod measurement reported BurstGood=false");
                                }
                            }
                        }
                        retry--;
                    }
                    loLeakage = Inst.IEEE802_11n.Demod.IQOffsetChannel1;
                    break;
                default:
                    throw new WCNCustomException("Unsupported wifi Mode");
            }

            return loLeakage;
        }

        public Capabilities getCapabilities()
        {
            Capabilities caps = new Capabilities();

            return caps;
        }

        public bool SetMacAddress1(byte[] macAddr)
        {
            throw new WCNCustomException("This test instrument does not support MAC address override.");
        }

        #region Blocker Methods
        /// <summary>
        /// Set the blocker mode ON
        /// </summary>
        public void BlockerModeOn()
        {
            //nothing happens here
        }
        /// <summary>
        /// Set the blocker mode OFF
        /// </summary>
        public void BlockerModeOff()
        {
            //nothing happens here
        }

        public ChainMask GetBlockerChainMask()
        {
            //returns chain 1
            return DEFAULT_BLOCKER_CHAIN_MASK;
        }
        #endregion
        #region private methods

        /// <summary>
        /// Checks a captured spectrum against the piecewise-linear mask for the mode. freqBuf must
        /// hold at least two points with even spacing, because the step is taken from the first two
        /// points only. Mask levels are relative to the highest point in maskBuf: a point fails
        /// when its power is above maxSpecPow plus the mask offset at its distance from the centre.
        /// </summary>
        private void VerifyPowerMask(double[] freqBuf, double[] maskBuf, WLAN_MODE wifiMode, double chanFreq, out bool maskPass, out double violationPercent, out double[] margin_pos, out double[] margin_neg, out double[] freq_margin_pos, out double[] freq_margin_neg, out double[] spectrum, out double[] spectrumFreqs, out double[] mask, out double[] maskFreqs)
        {
            maskPass = true;
            margin_pos = new double[4];
            margin_neg = new double[4];
            freq_margin_pos = new double[4];
            freq_margin_neg = new double[4];
            spectrum = new double[1];
            spectrumFreqs = new double[1];
            mask = new double[1];
            maskFreqs = new double[1];
            List<WIFI_MASK> wifiMask = new List<WIFI_MASK>();
            double maxSpecPow = Double.NegativeInfinity;
            double[] result = new double[maskBuf.Length];

            //Initalize the frequency points per sample
            double startFreq = freqBuf[0] / 1E6;
            double freqIncrement = (freqBuf[1] - freqBuf[0]) / 1E6;

            double currentFreq;
            double POINT_TO_MATCH = 0;
            double yMax;
            double xMax;
            double yMin;
            double xMin;

            int i;

            //Find the max spec power
            for (i = 0; i < maskBuf.Length; i++)
            {
                if (maskBuf[i] > maxSpecPow)
                {
                    maxSpecPow = maskBuf[i];
                }
            }
            //Populate the mask arrays
            InitializeWifiMask(wifiMode, chanFreq, out wifiMask);

            int maskCheck = 0;
            double outDB2 = 0;
            double difference = 0;

            violationPercent = 0;

            //Initialize the margin arrays
            for (i = 0; i < 4; i++)
            {
                margin_neg[i] = margin_pos[i] = Double.NegativeInfinity;
                freq_margin_neg[i] = freq_margin_pos[i] = Double.NegativeInfinity;
            }

            //start the sweep bandwidth of the analyzer
            currentFreq = startFreq;

            try
            {
                for (i = 0; i < maskBuf.Length; i++)
                {
                    //Offset the frequency sweep point by the difference to the power of
                    //2 needed to consider all points
                    POINT_TO_MATCH = Math.Abs(currentFreq);
                    //Reset the mask pointer to check all masks
                    maskCheck = 0;
                    // Walks the mask breakpoints upward until it finds the segment that holds
                    // |offset|. The loop leaves only through one of the two breaks, so a point
                    // past the last breakpoint takes the last breakpoint's power. An empty mask
                    // list throws, and the catch below turns that into an exception.
                    while (!wifiMask[maskCheck].Equals(wifiMask[wifiMask.Count - 1]))
                    {
                        //Go through the list of available masks and find
                        //where the mask frequency cutoff is higher than
                        //the current sweep frequency
                        if (POINT_TO_MATCH >= wifiMask[maskCheck].freq)
                        {
                            //Move to the next point
                            maskCheck++;

                            //End of the frequency range
                            if (wifiMask[maskCheck].Equals(wifiMask[wifiMask.Count - 1]) && POINT_TO_MATCH >= wifiMask[maskCheck].freq)
                            {
                                outDB2 = wifiMask[maskCheck].power;
                                break;
                            }

                            //If this is the case, then interpolate the power
                            //between two masks the mask
                            if (POINT_TO_MATCH < wifiMask[maskCheck].freq)
                            {
                                xMax = wifiMask[maskCheck].freq;
                                yMax = wifiMask[maskCheck].power;
                                //Subtract the array pointer to get a "start" value
                                maskCheck--;
                                xMin = wifiMask[maskCheck].freq;
                                yMin = wifiMask[maskCheck].power;
                                //Interpolate the power
                                outDB2 = IQInterpolate(yMax, yMin, xMax, xMin, POINT_TO_MATCH);
                                //Get out of the loop
                                break;
                            }
                        }
                    }
                    // Worked example, 11a mask: a point 10 MHz off centre falls between (9, 0) and
                    // (11, -20), giving -10 dBr. With a peak of 5 dBm the limit here is -5 dBm.
                    result[i] = maxSpecPow + outDB2;

                    //margin test - 0 being the rightmost point, i being the leftmost point
                    if (maskCheck != 0)
                    {
                        //save tightest mask values seen so far
                        difference = maskBuf[i] - result[i];
                        // Points above the middle index count as the positive side and the rest as
                        // the negative side. This assumes freqBuf is sorted and centred on the
                        // channel.
                        if (i > (maskBuf.Length / 2))
                        {
                            // maskCheck - 1 is the segment index, from 0 to 3, so each of the four
                            // slots keeps the worst (largest) excess seen in its segment. Points
                            // in the flat in-band segment have maskCheck 0 and are never scored.
                            if (difference > margin_pos[maskCheck - 1])
                            {
                                margin_pos[maskCheck - 1] = difference;
                                freq_margin_pos[maskCheck - 1] = (freqBuf[i] / 1E6) + chanFreq;
                            }
                        }
                        else
                        {
                            if (difference > margin_neg[maskCheck - 1])
                            {
                                margin_neg[maskCheck - 1] = difference;
                                freq_margin_neg[maskCheck - 1] = (freqBuf[i] / 1E6) + chanFreq;
                            }
                        }
                        //Total the violations
                        if (difference > 0)
                        {
                            violationPercent = violationPercent + 1;
                        }
                    }

                    //Update for next sweep
                    currentFreq = currentFreq + freqIncrement;
                }

                //Make sure that something failed
                if (violationPercent > 0)
                {
                    maskPass = false;
                }

                //Make these available in the event of a fail
                mask = new double[result.Length];
                Array.Copy(result, mask, result.Length);
                spectrum = new double[maskBuf.Length];
                Array.Copy(maskBuf, spectrum, maskBuf.Length);
                spectrumFreqs = new double[freqBuf.Length];
                Array.Copy(freqBuf, spectrumFreqs, freqBuf.Length);
                maskFreqs = new double[freqBuf.Length];
                Array.Copy(freqBuf, maskFreqs, freqBuf.Length);
            }
            catch (Exception e)
            {
                //Something went wrong
                WCNCustomException ex = new WCNCustomException("VerifyTXSpectrum() failed: " + e.Message);
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "VerifyPowerMask", ex));
                throw ex;
            }

            //Reset the mask position from the left to the middle
            if (wifiMode == WLAN_MODE.WIFI_11B)
            {
                // The 11b mask has a zero-width step at 11 and at 22 MHz, so segments 1 and 3 are
                // the only ones that can hold points. They are moved into slots 0 and 1, and the
                // unused slots are set to NaN.
                margin_pos[0] = margin_pos[1];
                freq_margin_pos[0] = freq_margin_pos[1];
                margin_neg[0] = margin_neg[1];
                freq_margin_neg[0] = freq_margin_neg[1];
                margin_pos[1] = margin_pos[3];
                freq_margin_pos[1] = freq_margin_pos[3];
                margin_neg[1] = margin_neg[3];
                freq_margin_neg[1] = freq_margin_neg[3];
                margin_pos[2] = Double.NaN;
                freq_margin_pos[2] = Double.NaN;
                margin_neg[2] = Double.NaN;
                freq_margin_neg[2] = Double.NaN;
                margin_pos[3] = Double.NaN;
                freq_margin_pos[3] = Double.NaN;
                margin_neg[3] = Double.NaN;
                freq_margin_neg[3] = Double.NaN;
            }
            // This is the share of sweep points above the mask, not a share of power. Example: 12
            // failing points out of 600 gives 2 percent. An empty maskBuf would already have
            // thrown at freqBuf[1].
            violationPercent = violationPercent / maskBuf.Length * 100; //percent of total power in bandwidth that is over the mask
        }

        //desired output power is (p2-p1)/(f2-f1)*fx+p1
        //Gotten from Wikipedia linear interpolation
        private double IQInterpolate(double yMax, double yMin, double xMax, double xMin, double xVal)
        {
            // Straight-line value between (xMin, yMin) and (xMax, yMax). xMax must differ from
            // xMin, and the caller only interpolates when the point is strictly below xMax and at
            // or above xMin.
            return (yMin + (yMax - yMin) / (xMax - xMin) * (xVal - xMin));
        }

        /// <summary>
        /// Builds the five-point mask, made of offsets in MHz and levels in dBr, for the mode.
        /// Any other mode gets no case and returns an empty list, which makes
        /// VerifyPowerMask fail. For the 11n modes the level table depends on whether the channel
        /// is below 2485 MHz.
        /// </summary>
        private void InitializeWifiMask(WLAN_MODE wifiMode, double freqMHz, out List<WIFI_MASK> wifiMask)
        {
            //Create the list that will store all of the frequency parameters
            List<WIFI_MASK> powerMask = new List<WIFI_MASK>();
            wifiMask = new List<WIFI_MASK>();
            WIFI_MASK mask;

            //Reset in case the same object is used twice
            mask = new WIFI_MASK();

            //Initialize the static masks
            //11b - 802.11b-2010 17.4.7.4, EN 300 328 V1.7.1: dBr gradient applies to all except EN 300 328
            double[] _11bFreq = new double[] { 0, 11, 11, 22, 22 };
            double[] _11bPower = new double[] { 0, 0, -30, -30, -50 };

            //11a - 802.11a-2007 Figure 17-6
            double[] _11aFreq = new double[] { 0, 9, 11, 20, 30 };  // EN 302 567 or EN 300 440-1 V1.6.1
            double[] _11aPower = new double[] { 0, 0, -20, -28, -40 };

            //11b-11nHT20-2.4GHz - 802.11n-2009 20.3.21.1
            double[] _11bToGFreq = new double[] { 0, 9, 11, 20, 30 };
            double[] _11bToGPower = new double[] { 0, 0, -20, -28, -40 };

            //ARIB STD-T33 4.10.4.2
            double[] _5gPower = new double[] { 0, 0, -20, -28, -45 };

            //11nHT20 - 802.11n-2009 20.3.21.1
            double[] _nFreq = new double[] { 0, 9, 11, 20, 30 };
            //802.11n-2009 20.3.21.1
            double[] _11nHT40Freq = new double[] { 0, 19, 21, 40, 60 };

            //Populate the wifi mask with all mask points
            switch (wifiMode)
            {
                case WLAN_MODE.WIFI_11AG:
                    for (int i = 0; i < 5; i++)
                    {
                        mask = new WIFI_MASK(_11aFreq[i], _11aPower[i]);
                        powerMask.Add(mask);
                    }
                    break;
                case WLAN_MODE.WIFI_11B:
                    for (int i = 0; i < 5; i++)
                    {
                        mask = new WIFI_MASK(_11bFreq[i], _11bPower[i]);
                        powerMask.Add(mask);
                    }
                    break;
                case WLAN_MODE.WIFI_11N_HT20:
                    for (int i = 0; i < 5; i++)
                    {
                        if (freqMHz < 2485)
                        {
                            mask = new WIFI_MASK(_nFreq[i], _5gPower[i]);
                        }
                        else
                        {
                            mask = new WIFI_MASK(_11bToGFreq[i], _11bToGPower[i]);
                        }
                        powerMask.Add(mask);
                    }
                    break;
                case WLAN_MODE.WIFI_11N_40MHz:
                    for (int i = 0; i < 5; i++)
                    {
                        if (freqMHz < 2485)
                        {
                            mask = new WIFI_MASK(_11nHT40Freq[i], _5gPower[i]);
                        }
                        else
                        {
                            mask = new WIFI_MASK(_11nHT40Freq[i], _11bToGPower[i]);
                        }
                        powerMask.Add(mask);
                    }
                    break;
            }
            //Return only the select mask being used
            if (powerMask.Count != 0)
            {
                wifiMask = powerMask;
            }
        }
        #endregion

        #region Structures

        private struct WIFI_MASK
        {
            public double freq;
            public double power;

            public WIFI_MASK(double Freq, double Power)
            {
                freq = Freq;
                power = Power;
            }
        }
        #endregion
    }
    #endregion

}
