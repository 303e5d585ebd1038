// Stand-in for the FTM FM radio and WCNSS audio calls of QC.QMSLPhone.Phone (the managed QMSL wrapper),
// as the FM factory tests (064) call them. The emulated FM core keeps what the commands set (receiver
// and transmitter on, band, station, mute, audio route) and answers from it and from the signal the
// bench puts at its antenna (FmSignalKHz, FmSignalDbm, FmToneHz): RSSI, service, RDS groups counted
// from the time the carrier is heard, and the captured audio as a 48 kHz stereo WAV of the tone.
using System;
using System.Diagnostics;
using System.IO;

namespace QC.QMSLPhone
{
    public partial class Phone
    {
        public enum FM_Bands { FM_US_EU_BAND, FM_JAPAN_STANDARD_BAND, FM_JAPAN_WIDE_BAND, FM_USER_DEFINED_BAND }
        public enum FM_Emphasis { FM_EMPHASIS_75US, FM_EMPHASIS_50US, FM_DE_EMP75 = FM_EMPHASIS_75US }
        public enum FM_ChanSpacing { FM_CHSPACE_200_KHZ, FM_CHSPACE_100_KHZ, FM_CHSPACE_50_KHZ }
        public enum FM_RdsStd { FM_RDS_STD_RBDS, FM_RDS_STD_RDS, FM_RDS_STD_NONE }
        public enum FM_RxMute { NOMUTE, LEFT, RIGHT, BOTH, FM_RX_NOMUTE = NOMUTE }
        public enum FM_RxStereoMode { AUTO, FORCE_MONO, FM_RX_AUTO_MONO_STEREO_MODE = AUTO }
        public enum FM_RxRdsChangeFilter { DISABLED, ENABLED, FTM_FM_RX_RDS_CHANGE_FILTER_DISABLED = DISABLED }
        public enum FM_Hlsi { AUTO, LOW, HIGH, FM_HLSI_AUTO = AUTO }
        public enum FM_SoftMute { DISABLED, ENABLED, FM_RX_SOFTMUTE_DISABLED = DISABLED }
        public enum FM_Antenna { WIRED_HEADSET, PWB, FM_ANTENNA_WIRED_HEADSET = WIRED_HEADSET }
        public enum FM_TxAudioTone { OFF, TONE_1KHZ, FM_TX_AUDIO_TONE_1KHZ_0DBFS_LR = TONE_1KHZ }
        public enum FM_AudioOutput { FM_AUDIO_HEADSET, FM_AUDIO_SPEAKER }
        public enum FM_AudioRoute { ANALOG, DIGITAL, FM_API_AUDIO_OUT_ANALOG_DIGITAL_S }

        /// <summary>The carrier at the FM antenna (kHz, dBm) and its audio tone (Hz); 0 kHz for none.</summary>
        public uint FmSignalKHz = 0;
        public double FmSignalDbm = -130;
        public double FmToneHz = 1000;
        /// <summary>The lowest level at which the receiver finds a service and decodes RDS (dBm).</summary>
        public double FmSensitivityDbm = -105;

        public bool FmRxEnabled { get; private set; }
        public bool FmTxEnabled { get; private set; }
        public uint FmRxStationKHz { get; private set; }
        public uint FmTxStationKHz { get; private set; }
        public FM_Bands FmBand { get; private set; }
        public FM_RxMute FmMute { get; private set; }
        public byte FmAudioOutput { get; private set; }
        public bool FmAudioEnabled { get; private set; }

        private FM_RxStereoMode fmStereoMode;
        private FM_TxAudioTone fmTxTone;
        private readonly Stopwatch fmRdsTime = new Stopwatch();
        private const double RdsGroupsPerSecond = 11.4;

        private bool FmCarrierHeard()
        {
            return FmRxEnabled && FmSignalKHz != 0 && Math.Abs((double)FmSignalKHz - FmRxStationKHz) < 100;
        }

        private void FmConfigure(FM_Bands band, uint bandMinKHz, uint bandMaxKHz)
        {
            FmBand = band;
        }

        public void FTM_FM_RX_ENABLE_RECEIVER(FM_Bands band, FM_Emphasis emphasis, FM_ChanSpacing spacing, FM_RdsStd rdsStd, uint bandMinKHz, uint bandMaxKHz)
        {
            CheckConnected();
            if (FmRxEnabled)
                throw new QC.QMSL.QMSLException("FTM FM: the receiver is already enabled");
            FmRxEnabled = true;
            FmConfigure(band, bandMinKHz, bandMaxKHz);
        }

        public void FTM_FM_RX_CONFIGURE_RECEIVER(FM_Bands band, FM_Emphasis emphasis, FM_ChanSpacing spacing, FM_RdsStd rdsStd, uint bandMinKHz, uint bandMaxKHz)
        {
            CheckConnected();
            if (!FmRxEnabled)
                throw new QC.QMSL.QMSLException("FTM FM: the receiver is not enabled");
            FmConfigure(band, bandMinKHz, bandMaxKHz);
        }

        public void FTM_FM_RX_DISABLE_RECEIVER() { CheckConnected(); FmRxEnabled = false; fmRdsTime.Reset(); }

        public void FTM_FM_RX_SET_STATION(uint freqKHz)
        {
            CheckConnected();
            FmRxStationKHz = freqKHz;
            fmRdsTime.Restart();
        }

        public void FTM_FM_RX_SET_MUTE_MODE(FM_RxMute mute) { CheckConnected(); FmMute = mute; }
        public void FTM_FM_RX_SET_STEREO_MODE(FM_RxStereoMode mode) { CheckConnected(); fmStereoMode = mode; }
        public void FTM_FM_RX_SET_HLSI(FM_Hlsi hlsi) { CheckConnected(); }
        public void FTM_FM_RX_SET_SOFTMUTE(FM_SoftMute softMute) { CheckConnected(); }
        public void FTM_FM_RX_SET_ANTENNA(FM_Antenna antenna) { CheckConnected(); }
        public void FTM_FM_RX_RDS_GROUP_OPTIONS(uint mask, uint groupBufferSize, FM_RxRdsChangeFilter changeFilter) { CheckConnected(); }
        public void FTM_FM_RX_ENABLE_AUDIO(byte output) { CheckConnected(); FmAudioOutput = output; FmAudioEnabled = true; }
        public void FTM_FM_RX_DISABLE_AUDIO() { CheckConnected(); FmAudioEnabled = false; }
        public void FTM_FM_RX_SET_AUDIO_VOLUME(byte volume) { CheckConnected(); }
        public void FTM_FM_SET_ROUTE_AUDIO(FM_AudioRoute route) { CheckConnected(); }
        public void FTM_AUDIO_SET_PATH(ushort path) { CheckConnected(); }
        public void FTM_AUDIO_SET_VOLUME(byte volume) { CheckConnected(); }
        public void FTM_AUDIO_DSP_LOOPBACK(byte on) { CheckConnected(); }
        public void FTM_LOG_StartWCNSSAudio_Log() { CheckConnected(); }
        public void FTM_LOG_StopWCNSSAudio_Log() { CheckConnected(); }

        /// <summary>RSSI as the FM core reports it: dBm + 120 for -120..7 dBm.</summary>
        public void FTM_FM_RX_GET_STATION_PARAMETERS(ref uint stationKHz, ref byte serviceAvailable, ref byte rssiRaw, ref byte stereoProgram, ref byte rdsSync, ref byte mute)
        {
            CheckConnected();
            double level = FmCarrierHeard() ? Math.Max(FmSignalDbm, -120) : -120;
            stationKHz = FmRxStationKHz;
            rssiRaw = (byte)Math.Round(Math.Min(level, 7) + 120);
            bool service = FmCarrierHeard() && FmSignalDbm >= FmSensitivityDbm;
            serviceAvailable = (byte)(service ? 1 : 0);
            stereoProgram = (byte)(service && fmStereoMode == FM_RxStereoMode.AUTO ? 1 : 0);
            rdsSync = (byte)(service ? 1 : 0);
            mute = (byte)FmMute;
        }

        /// <summary>Groups counted at the RDS rate since the station was set; all blocks in error when no service is heard.</summary>
        public void FTM_FM_RX_READ_RDS_GROUP_COUNTERS(byte reset, ref uint blockErrors, ref uint groups, ref uint group0, ref uint group2, ref uint blockB, ref uint processedGroup0, ref uint processedGroup2, ref uint groupFiltered, ref uint changeFiltered)
        {
            CheckConnected();
            groups = (uint)(fmRdsTime.Elapsed.TotalSeconds * RdsGroupsPerSecond);
            bool service = FmCarrierHeard() && FmSignalDbm >= FmSensitivityDbm;
            blockErrors = service ? 0 : 4 * groups;
            group0 = processedGroup0 = service ? groups / 2 : 0;
            group2 = processedGroup2 = service ? groups - groups / 2 : 0;
            blockB = service ? groups : 0;
            groupFiltered = changeFiltered = 0;
            if (reset != 0)
                fmRdsTime.Restart();
        }

        public void FTM_FM_TX_ENABLE_TRANSMITTER(FM_Bands band, FM_Emphasis emphasis, FM_ChanSpacing spacing, FM_RdsStd rdsStd, uint bandMinKHz, uint bandMaxKHz)
        {
            CheckConnected();
            if (FmTxEnabled)
                throw new QC.QMSL.QMSLException("FTM FM: the transmitter is already enabled");
            FmTxEnabled = true;
            FmConfigure(band, bandMinKHz, bandMaxKHz);
        }

        public void FTM_FM_TX_CONFIGURE_TRANSMITTER(FM_Bands band, FM_Emphasis emphasis, FM_ChanSpacing spacing, FM_RdsStd rdsStd, uint bandMinKHz, uint bandMaxKHz)
        {
            CheckConnected();
            if (!FmTxEnabled)
                throw new QC.QMSL.QMSLException("FTM FM: the transmitter is not enabled");
            FmConfigure(band, bandMinKHz, bandMaxKHz);
        }

        public void FTM_FM_TX_DISABLE_TRANSMITTER() { CheckConnected(); FmTxEnabled = false; }
        public void FTM_FM_TX_SET_STATION(uint freqKHz) { CheckConnected(); FmTxStationKHz = freqKHz; }
        public void FTM_FM_TX_SET_INTERNAL_TONE(FM_TxAudioTone tone) { CheckConnected(); fmTxTone = tone; }

        /// <summary>Writes durationMs of received audio (the carrier's tone, silence when not heard or muted) as a 48 kHz 16-bit stereo WAV; one packet is 10 ms.</summary>
        public void WCNSS_Audio_Capture_FM_RX(string fileName, uint durationMs, ref uint missedPackets, ref uint totalPackets)
        {
            CheckConnected();
            const int rate = 48000;
            int samples = (int)(rate * (long)durationMs / 1000);
            double amplitude = FmCarrierHeard() && FmSignalDbm >= FmSensitivityDbm ? 0.5 * short.MaxValue : 0;
            using (BinaryWriter w = new BinaryWriter(File.Create(fileName)))
            {
                int dataBytes = samples * 4;
                w.Write("RIFF".ToCharArray()); w.Write(36 + dataBytes); w.Write("WAVE".ToCharArray());
                w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)2);
                w.Write(rate); w.Write(rate * 4); w.Write((short)4); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(dataBytes);
                for (int i = 0; i < samples; i++)
                {
                    short s = (short)(amplitude * Math.Sin(2 * Math.PI * FmToneHz * i / rate));
                    w.Write(FmMute == FM_RxMute.LEFT || FmMute == FM_RxMute.BOTH ? (short)0 : s);
                    w.Write(FmMute == FM_RxMute.RIGHT || FmMute == FM_RxMute.BOTH ? (short)0 : s);
                }
            }
            totalPackets = durationMs / 10;
            missedPackets = 0;
        }
    }
}
