/* Stand-in for LitePoint's IQmeasure.dll (IQ2010 tester library): the calls the IQ2010 drivers of
   100_RALNOZATILibWCNTester make through DllImport. One tester: the generator (VSG) keeps its
   frequency, level, port, waveform, frame count and RF state, the FM generator its carrier,
   modulation, tone and AM settings; the analyzer (VSA) its frequency, reference level, port and
   trigger. The generator's output is looped to the analyzer: a capture holds what reaches the VSA
   (the VSG's signal when its RF is on, on the same port and within the sampled band, else only the
   noise floor of the sample rate), and each analysis computes its results from that capture:
   power from the level, frequency error from the generator's offset to the analyzer, EVM and SNR
   from the level over the noise floor. A measurement no analysis gave answers NA (-99999.99).
   A WLAN waveform file may name its signal ("bw=20 rate=54 streams=1": channel bandwidth in MHz,
   data rate in Mbps, spatial streams); the WLAN analyses report these, and the spectrum (FFT and
   mask analyses) holds the signal over 52 of each 64 subcarriers of its band plus the noise floor.
   File names take Windows' backslash as a separator. */
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define NA_NUMBER -99999.99
#define PORT_OFF 1
#define NOISE_FIGURE_DB 15.0
#define GENERATOR_EVM_DB -40.0   /* the generator's own modulation quality */
#define ANALYZER_HEADROOM_DB 10.0 /* over the reference level the analyzer's input clips */
#define FM_RF_BANDWIDTH_HZ 200e3
#define GENERATOR_LO_LEAKAGE_DBC -45.0 /* the generator's carrier leakage, relative to its total power */
#define OCCUPIED_SHARE (52.0 / 64) /* of the channel bandwidth, that an OFDM signal fills */
#define MAX_BINS 4096

enum { OK = 0, ERR_NOT_INIT, ERR_NO_TESTER, ERR_FILE, ERR_VSA_NOT_SET, ERR_NO_TRIGGER, ERR_OVERLOAD,
       ERR_NO_CAPTURE, ERR_ANALYSIS, ERR_PORT, ERR_FM_VSA_NOT_SET, ERR_COUNT };

static const char *errors[ERR_COUNT] = {
    "No error", "IQmeasure is not initialized: call LP_Init first", "No tester connected: call LP_InitTester",
    "Cannot open the file", "The VSA is not set up", "Capture timed out: no signal crossed the trigger level",
    "VSA input overload: the signal is above the reference level", "No capture to analyze",
    "Analysis failed: no signal in the capture", "Invalid port", "The FM VSA is not set up" };

static int initialized, connected;
static char testerIp[64];

/* generator */
static double vsgFreqHz = 2412e6, vsgLevelDbm = -100;
static int vsgPort = PORT_OFF, vsgRf, vsgFrames;
static char vsgWaveform[1024];
static double vsgBwMHz = 20, vsgRateMbps = NA_NUMBER;
static int vsgStreams = 1;

/* analyzer */
static int vsaSet, vsaPort = PORT_OFF;
static double vsaFreqHz, vsaRefDbm, vsaExtAttenDb, vsaTriggerDb;

/* what the last capture holds: signal level and offset, noise floor; and what the analysis found */
static int captured, signalPresent;
static double capLevelDbm, capOffsetHz, capNoiseDbm, capSampleHz, capBwMHz, capRateMbps;
static int analyzed, capStreams;
static double fftResBwHz; /* of the last spectrum analysis; 0 when there is none */

/* FM generator, analyzer and the FM capture (also what an audio file holds) */
typedef struct {
    unsigned carrierHz; double powerDbm; int mod, stereo, rds, preEmphasis, am, on;
    unsigned totalDevHz, pilotDevHz, rdsDevHz, amFreqHz, amDepthPct;
    double toneHz, toneAmpPct; int toneChannel;
} FmSignal;
static FmSignal fmVsg;
static int fmVsaSet, fmCaptured, fmRfAnalyzed, fmDemodAnalyzed, fmAudioAnalyzed;
static unsigned fmVsaFreqHz;
static FmSignal fmCapture;

static int ready(void)
{
    if (!initialized) return ERR_NOT_INIT;
    if (!connected) return ERR_NO_TESTER;
    return OK;
}

static int validPort(int port) { return port >= 1 && port <= 3; }

int LP_Init(int iqType, int testerControlMethod)
{
    initialized = 1;
    connected = 0;
    return OK;
}

int LP_InitTester(const char *ipAddress, int connectionType)
{
    if (!initialized) return ERR_NOT_INIT;
    snprintf(testerIp, sizeof testerIp, "%s", ipAddress ? ipAddress : "");
    connected = 1;
    return OK;
}

int LP_Term(void)
{
    initialized = connected = 0;
    vsgRf = 0;
    fmVsg.on = 0;
    return OK;
}

int LP_GetVersion(char *buffer, int size)
{
    if (ready() != OK) return 0;
    snprintf(buffer, size, "IQmeasure stand-in; tester IQ2010 at %s", testerIp);
    return 1;
}

const char *LP_GetErrorString(int code)
{
    return code >= 0 && code < ERR_COUNT ? errors[code] : "Unknown error";
}

int LP_SetVsg(double rfFreqHz, double levelDbm, int port)
{
    int err = ready();
    if (err) return err;
    if (!validPort(port)) return ERR_PORT;
    vsgFreqHz = rfFreqHz;
    vsgLevelDbm = levelDbm;
    vsgPort = port;
    return OK;
}

static FILE *openFile(const char *fileName, const char *mode)
{
    char path[1024], *p;
    snprintf(path, sizeof path, "%s", fileName);
    for (p = path; *p; p++) if (*p == '\\') *p = '/';
    return fopen(path, mode);
}

static double fileValue(const char *text, const char *key, double fallback)
{
    const char *at = strstr(text, key);
    return at ? atof(at + strlen(key)) : fallback;
}

int LP_SetVsgModulation(const char *fileName, int loadInternalWaveform)
{
    int err = ready();
    char text[256] = "";
    FILE *f;
    if (err) return err;
    if (!fileName || !(f = openFile(fileName, "rb"))) return ERR_FILE;
    text[fread(text, 1, sizeof text - 1, f)] = 0;
    fclose(f);
    snprintf(vsgWaveform, sizeof vsgWaveform, "%s", fileName);
    vsgBwMHz = fileValue(text, "bw=", 20);
    vsgRateMbps = fileValue(text, "rate=", NA_NUMBER);
    vsgStreams = (int)fileValue(text, "streams=", 1);
    return OK;
}

int LP_SetFrameCnt(int frames)
{
    int err = ready();
    if (err) return err;
    vsgFrames = frames;
    return OK;
}

int LP_EnableVsgRF(int enabled)
{
    int err = ready();
    if (err) return err;
    vsgRf = enabled != 0;
    return OK;
}

/* A counted burst is sent as soon as RF is on; a continuous one (no count) is never done. */
int LP_TxDone(void)
{
    int err = ready();
    if (err) return err;
    return vsgRf && vsgFrames > 0 ? OK : ERR_NO_CAPTURE;
}

int LP_SetVsa(double rfFreqHz, double rfAmplDb, int port, double extAttenDb, double triggerLevelDb, double triggerPreTime, double freqShiftHz)
{
    int err = ready();
    if (err) return err;
    if (!validPort(port)) return ERR_PORT;
    vsaFreqHz = rfFreqHz + freqShiftHz;
    vsaRefDbm = rfAmplDb;
    vsaPort = port;
    vsaExtAttenDb = extAttenDb;
    vsaTriggerDb = triggerLevelDb;
    vsaSet = 1;
    return OK;
}

int LP_SetVsaBluetooth(double rfFreqHz, double rfAmplDb, int port, double triggerLevelDb, double triggerPreTime)
{
    return LP_SetVsa(rfFreqHz, rfAmplDb, port, 0, triggerLevelDb, triggerPreTime, 0);
}

/* Trigger type 1 runs free; the others wait for the signal to cross the trigger level (dB under
   the reference level). */
int LP_VsaDataCapture(double seconds, int triggerType, double sampleFreqHz, int ht40Mode, int nonBlockingState)
{
    int err = ready();
    if (err) return err;
    if (!vsaSet) return ERR_VSA_NOT_SET;
    captured = analyzed = 0;
    fftResBwHz = 0;
    capSampleHz = sampleFreqHz;
    capBwMHz = vsgBwMHz; capRateMbps = vsgRateMbps; capStreams = vsgStreams;
    capNoiseDbm = -174 + 10 * log10(sampleFreqHz) + NOISE_FIGURE_DB;
    capOffsetHz = vsgFreqHz - vsaFreqHz;
    signalPresent = vsgRf && vsgPort == vsaPort && fabs(capOffsetHz) < sampleFreqHz / 2;
    capLevelDbm = signalPresent ? vsgLevelDbm : capNoiseDbm;
    if (capLevelDbm > vsaRefDbm + ANALYZER_HEADROOM_DB) return ERR_OVERLOAD;
    if (triggerType != 1 && capLevelDbm < vsaRefDbm + vsaTriggerDb) return ERR_NO_TRIGGER;
    captured = 1;
    return OK;
}

int LP_SaveVsaSignalFile(const char *fileName)
{
    FILE *f;
    if (!captured) return ERR_NO_CAPTURE;
    if (!(f = fopen(fileName, "w"))) return ERR_FILE;
    fprintf(f, "level %.3f dBm, offset %.1f Hz, noise %.3f dBm\n", capLevelDbm, capOffsetHz, capNoiseDbm);
    fclose(f);
    return OK;
}

static int analyze(void)
{
    if (!captured) return ERR_NO_CAPTURE;
    analyzed = signalPresent;
    return signalPresent ? OK : ERR_ANALYSIS;
}

int LP_AnalyzeBluetooth(double dataRate, const char *analysisType) { return analyze(); }
int LP_AnalyzeZigbee(void) { return analyze(); }
int LP_Analyze80211b(int eqTaps, int dcRemove, int method) { return analyze(); }
int LP_Analyze80211ag(int phCorr, int chEstimate, int symTimCorr, int freqSync, int amplTrack) { return analyze(); }
int LP_Analyze80211p(int phCorr, int chEstimate, int symTimCorr, int freqSync, int amplTrack, int ofdmMode) { return analyze(); }
int LP_Analyze80211n(const char *type, const char *mode, int phaseCorr, int symTimingCorr, int amplitudeTracking, int decodePsdu,
                     int fullPacketChannelEst, const char *referenceFile, int packetFormat) { return analyze(); }
int LP_AnalyzePower(double tInterval, double maxPowDiffDb) { return analyze(); }
int LP_AnalyzeCWFreq(void) { return analyze(); }

int LP_SetVsaAmplitudeTolerance(double toleranceDb) { return ready(); }
int LP_SetAnalysisParameterInteger(const char *measurement, const char *parameter, int value) { return ready(); }

/* The spectrum of the capture, in bins of the resolution bandwidth across the sampled band. */
int LP_AnalyzeFFT(double nfft, double resBwHz, const char *windowType)
{
    if (!captured) return ERR_NO_CAPTURE;
    fftResBwHz = resBwHz > 0 ? resBwHz : 100e3;
    return OK;
}

int LP_AnalyzeHT40Mask(void) { return LP_AnalyzeFFT(0, 100e3, NULL); }

/* The channel estimate of each stream, interleaved bin by bin: the used subcarriers at unit
   gain, the DC bin holding the generator's carrier leakage against the total of the carriers. */
static int channelEstimate(int bins, int first, int last, int streams, double *re, double *im, int length)
{
    int n = bins * streams, bin, s, k;
    double carriers = 2.0 * (last - first + 1);
    if (n > length) return 0;
    for (k = 0; k < n; k++) re[k] = im[k] = 0;
    for (s = 0; s < streams; s++)
    {
        for (bin = first; bin <= last; bin++) re[streams * bin + s] = re[streams * (bins - bin) + s] = 1;
        re[s] = sqrt(carriers * pow(10, GENERATOR_LO_LEAKAGE_DBC / 10));
    }
    return n;
}

int LP_GetVectorMeasurement(const char *name, double *re, double *im, int length)
{
    int n, k;
    if (strcmp(name, "x") == 0 || strcmp(name, "y") == 0)
    {
        double occupiedHz = capBwMHz * 1e6 * OCCUPIED_SHARE;
        double noiseDbm = -174 + 10 * log10(fftResBwHz) + NOISE_FIGURE_DB;
        double signalDbm = capLevelDbm - 10 * log10(occupiedHz / fftResBwHz);
        if (!analyzed || fftResBwHz <= 0) return 0;
        n = (int)(capSampleHz / fftResBwHz);
        if (n > length) n = length;
        for (k = 0; k < n; k++)
        {
            double f = -capSampleHz / 2 + k * fftResBwHz;
            double p = pow(10, noiseDbm / 10) + (fabs(f - capOffsetHz) <= occupiedHz / 2 ? pow(10, signalDbm / 10) : 0);
            re[k] = name[0] == 'x' ? f : 10 * log10(p);
            im[k] = 0;
        }
        return n;
    }
    if (!analyzed) return 0;
    if (strcmp(name, "hhEst") == 0) return channelEstimate(64, 1, 26, 1, re, im, length);
    if (strcmp(name, "channelEst") == 0)
        return capBwMHz >= 40 ? channelEstimate(128, 2, 58, capStreams, re, im, length) : channelEstimate(64, 1, 28, capStreams, re, im, length);
    if (strcmp(name, "loLeakageDb") == 0 && length > 0)
    {
        re[0] = GENERATOR_LO_LEAKAGE_DBC;
        im[0] = 0;
        return 1;
    }
    return 0;
}

/* EVM of the capture: the generator's own EVM and the noise over the signal, as power ratios. */
static double evmRatio(void)
{
    return sqrt(pow(10, GENERATOR_EVM_DB / 10) + pow(10, (capNoiseDbm - capLevelDbm) / 10));
}

static int endsWith(const char *s, const char *tail)
{
    size_t n = strlen(s), m = strlen(tail);
    return n >= m && strcasecmp(s + n - m, tail) == 0;
}

double LP_GetScalarMeasurement(const char *name, int index)
{
    double powerDbm = capLevelDbm + vsaExtAttenDb;
    if (!analyzed || index != 0) return strcmp(name, "bValid") == 0 ? 0 : NA_NUMBER;
    if (strcmp(name, "bValid") == 0) return 1;
    /* power: in dBm where the name says so, else linear (mW) */
    if (strstr(name, "ower") || strncmp(name, "P_", 2) == 0)
        return endsWith(name, "dBm") || endsWith(name, "Db") || strcmp(name, "rmsPowerNoGap") == 0 ? powerDbm : pow(10, powerDbm / 10);
    if (strcmp(name, "freq_est") == 0 || strcmp(name, "leFreqOffset") == 0 || endsWith(name, "OffsetFineHz")
        || strncmp(name, "freqErr", 7) == 0 || strcmp(name, "frequency") == 0)
        return capOffsetHz;
    /* the WLAN EVMs (evmAll, evmAvgAll; evmPk, the peak of a sine-like error: rms times sqrt 2) in dB */
    if (strncmp(name, "evm", 3) == 0 && !endsWith(name, "Db"))
        return 20 * log10(evmRatio() * (strcmp(name, "evmPk") == 0 ? sqrt(2.0) : 1));
    if (strstr(name, "EVM") || strstr(name, "evm"))
        return endsWith(name, "Db") ? 20 * log10(evmRatio()) : evmRatio();
    if (strcmp(name, "dataRate") == 0 || strcmp(name, "bitRateInMHz") == 0 || strcmp(name, "rateInfo_dataRateMbps") == 0)
        return capRateMbps;
    if (strcmp(name, "rateInfo_spatialStreams") == 0) return capStreams;
    if (strcmp(name, "rateInfo_bandwidthMhz") == 0) return capBwMHz;
    return NA_NUMBER;
}

/* FM */

int LP_FM_SetVsg(unsigned carrierHz, double powerDbm, int mod, unsigned totalDevHz, int stereo, unsigned pilotDevHz,
                 int rds, unsigned rdsDevHz, int preEmphasis, const char *rdsText)
{
    int err = ready();
    if (err) return err;
    fmVsg.carrierHz = carrierHz; fmVsg.powerDbm = powerDbm; fmVsg.mod = mod; fmVsg.totalDevHz = totalDevHz;
    fmVsg.stereo = stereo; fmVsg.pilotDevHz = pilotDevHz; fmVsg.rds = rds; fmVsg.rdsDevHz = rdsDevHz;
    fmVsg.preEmphasis = preEmphasis;
    return OK;
}

int LP_FM_SetAudioSingleTone(double toneHz, int channel, double ampPct, int stereo)
{
    int err = ready();
    if (err) return err;
    fmVsg.toneHz = toneHz; fmVsg.toneChannel = channel; fmVsg.toneAmpPct = ampPct;
    return OK;
}

int LP_FM_SetVsgDistortion(int amEnable, unsigned amFreqHz, unsigned amDepthPct)
{
    int err = ready();
    if (err) return err;
    fmVsg.am = amEnable; fmVsg.amFreqHz = amFreqHz; fmVsg.amDepthPct = amDepthPct;
    return OK;
}

int LP_FM_StartVsg(void) { int err = ready(); if (!err) fmVsg.on = 1; return err; }
int LP_FM_StopVsg(void) { int err = ready(); if (!err) fmVsg.on = 0; return err; }
int LP_FM_StopVsgInterference(void) { return ready(); }

int LP_FM_SetVsa(unsigned carrierHz, double expectedPeakDbm)
{
    int err = ready();
    if (err) return err;
    fmVsaFreqHz = carrierHz;
    fmVsaSet = 1;
    return OK;
}

/* The capture holds the FM generator's signal when it runs within the FM channel of the analyzer. */
int LP_FM_VsaDataCapture(double milliseconds)
{
    int err = ready();
    if (err) return err;
    if (!fmVsaSet) return ERR_FM_VSA_NOT_SET;
    fmCapture = fmVsg;
    fmCapture.on = fmVsg.on && fabs((double)fmVsg.carrierHz - fmVsaFreqHz) < FM_RF_BANDWIDTH_HZ / 2;
    fmCaptured = 1;
    fmRfAnalyzed = fmDemodAnalyzed = fmAudioAnalyzed = 0;
    return OK;
}

int LP_FM_Analyze_RF(int resBwHz, int obwPercent, int powerBwHz, int window)
{
    if (!fmCaptured) return ERR_NO_CAPTURE;
    fmRfAnalyzed = 1;
    return OK;
}

int LP_FM_Analyze_Demod(int resolution)
{
    if (!fmCaptured) return ERR_NO_CAPTURE;
    if (!fmCapture.on) return ERR_ANALYSIS;
    fmDemodAnalyzed = 1;
    return OK;
}

int LP_FM_Analyze_Audio_Stereo(int resolution, int bwStartHz, int bwEndHz, int filter1, int filter2, double filter2Param,
                               int filter3, double filter3Param, int filter4, double filter4Param)
{
    if (!fmCaptured) return ERR_NO_CAPTURE;
    if (!fmCapture.on) return ERR_ANALYSIS;
    fmAudioAnalyzed = 1;
    return OK;
}

/* The audio file keeps the captured signal, so that loading it gives the same analysis. */
int LP_FM_AudioDataCapture(const char *fileName, double milliseconds, int sampleRate, int stereo)
{
    FILE *f;
    int err = LP_FM_VsaDataCapture(milliseconds);
    if (err) return err;
    if (!(f = fopen(fileName, "wb"))) return ERR_FILE;
    fwrite(&fmCapture, sizeof fmCapture, 1, f);
    fclose(f);
    return OK;
}

int LP_FM_LoadAudioCapture(const char *fileName)
{
    FILE *f = fopen(fileName, "rb");
    size_t n;
    if (!f) return ERR_FILE;
    n = fread(&fmCapture, sizeof fmCapture, 1, f);
    fclose(f);
    if (n != 1) return ERR_FILE;
    fmCaptured = 1;
    fmRfAnalyzed = fmDemodAnalyzed = fmAudioAnalyzed = 0;
    return OK;
}

/* Audio of one channel: its share of the tone (0 left only, 1 right only, else both). The SNR is
   the carrier over the noise of the FM channel; AM distortion sets the THD, else the noise does. */
static double audioResult(int right, int thd)
{
    double cnr = fmCapture.powerDbm - (-174 + 10 * log10(FM_RF_BANDWIDTH_HZ) + NOISE_FIGURE_DB);
    int hasTone = fmCapture.mod && fmCapture.toneAmpPct > 0 && fmCapture.toneChannel != (right ? 0 : 1);
    if (!hasTone) return NA_NUMBER;
    if (!thd) return cnr;
    return fmCapture.am && fmCapture.amDepthPct > 0 ? 20 * log10(fmCapture.amDepthPct / 100.0) : -cnr;
}

double LP_FM_GetScalarMeasurement(const char *name, int index)
{
    double dev = fmCapture.mod ? fmCapture.totalDevHz * fmCapture.toneAmpPct / 100.0 : 0;
    if (fmRfAnalyzed && strcmp(name, "totalPower") == 0)
        return fmCapture.on ? fmCapture.powerDbm : -174 + 10 * log10(FM_RF_BANDWIDTH_HZ) + NOISE_FIGURE_DB;
    if (fmDemodAnalyzed)
    {
        if (strcmp(name, "demodPlusPeakDeviation") == 0 || strcmp(name, "demodMinusPeakDeviation") == 0
            || strcmp(name, "demodAveragePeakDeviation") == 0) return dev;
        if (strcmp(name, "demodRmsPeakDeviation") == 0) return dev / sqrt(2.0);
        if (strcmp(name, "demodCfo") == 0) return (double)fmCapture.carrierHz - fmVsaFreqHz;
    }
    if (fmAudioAnalyzed)
    {
        if (strcmp(name, "leftAudioAnaSnr") == 0) return audioResult(0, 0);
        if (strcmp(name, "rightAudioAnaSnr") == 0) return audioResult(1, 0);
        if (strcmp(name, "leftAudioAnaThd") == 0) return audioResult(0, 1);
        if (strcmp(name, "rightAudioAnaThd") == 0) return audioResult(1, 1);
    }
    return NA_NUMBER;
}
