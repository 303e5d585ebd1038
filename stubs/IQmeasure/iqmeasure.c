/* Stand-in for LitePoint's IQmeasure.dll (IQ2010 and IQxel tester library): the calls the IQ2010 and
   IQxel drivers of 100_RALNOZATILibWCNTester make through DllImport. Up to four testers (the IQxel's
   NxN calls, one generator and one analyzer each; the single calls drive the first): each generator
   (VSG) keeps its frequency, level, port, waveform, frame count and RF state, the FM generator its
   carrier, modulation, tone and AM settings; each analyzer (VSA) its frequency, reference level, port
   and trigger. A tester's generator is looped to its analyzer through the DUT on its port, which
   sends back the last signal the generator sent it once the generator stops (so a driver that turns
   its generator off before capturing captures the DUT's signal). A capture holds what reaches each
   VSA (the VSG's signal, or the DUT's, on the same port and within the sampled band, else only the
   noise floor of the sample rate), and each analysis computes its results from the capture of one
   VSA: power from the level, frequency error from the generator's offset to the analyzer, EVM and
   SNR from the level over the noise floor. A measurement no analysis gave answers NA (-99999.99).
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
#define MAX_TESTERS 4
#define NO_CARRIER 9999.0 /* the spectral flatness of a subcarrier that carries nothing */

enum { OK = 0, ERR_NOT_INIT, ERR_NO_TESTER, ERR_FILE, ERR_VSA_NOT_SET, ERR_NO_TRIGGER, ERR_OVERLOAD,
       ERR_NO_CAPTURE, ERR_ANALYSIS, ERR_PORT, ERR_FM_VSA_NOT_SET, ERR_COUNT };

static const char *errors[ERR_COUNT] = {
    "No error", "IQmeasure is not initialized: call LP_Init first", "No tester connected: call LP_InitTester",
    "Cannot open the file", "The VSA is not set up", "Capture timed out: no signal crossed the trigger level",
    "VSA input overload: the signal is above the reference level", "No capture to analyze",
    "Analysis failed: no signal in the capture", "Invalid port", "The FM VSA is not set up" };

static int initialized, connected; /* connected: the number of testers */
static char testerIp[64];

/* a signal: each generator's, and what the DUT on its port was last sent */
typedef struct { double freqHz, levelDbm, bwMHz, rateMbps; int port, rf, streams; } Signal;
static Signal vsg[MAX_TESTERS], dut[MAX_TESTERS];
static int vsgFrames;
static char vsgWaveform[1024];

/* analyzers */
typedef struct { int set, port; double freqHz, refDbm, extAttenDb, triggerDb; } Analyzer;
static Analyzer vsa[MAX_TESTERS];

/* what the last capture of each analyzer holds: signal level and offset, noise floor, the signal's waveform */
typedef struct { int present, streams; double levelDbm, offsetHz, noiseDbm, bwMHz, rateMbps; } Capture;
static Capture caps[MAX_TESTERS];
static int captured, analyzed;
static double capSampleHz;
/* the analyzer the last analysis read; the one the demodulating analyses read (the first of their
   preferred signal order), the one the power and spectrum analyses read (their vsaNum) */
static int sel, demodVsa, powerVsa;
#define cap (caps[sel])
static double fftResBwHz; /* of the last spectrum analysis; 0 when there is none */
static int maskTechnology = -1; /* of the last spectrum mask analysis; -1 when there is none */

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

/* A fresh library: generators off at no signal, analyzers not set, nothing captured. */
int LP_Init(int iqType, int testerControlMethod)
{
    int t;
    initialized = 1;
    connected = 0;
    for (t = 0; t < MAX_TESTERS; t++)
    {
        Signal off = { 2412e6, -100, 20, NA_NUMBER, PORT_OFF, 0, 1 };
        vsg[t] = dut[t] = off;
        vsa[t].set = 0;
    }
    captured = analyzed = sel = demodVsa = powerVsa = 0;
    return OK;
}

static int initTesters(int count, const char *ipAddress)
{
    if (!initialized) return ERR_NOT_INIT;
    snprintf(testerIp, sizeof testerIp, "%s", ipAddress ? ipAddress : "");
    connected = count;
    return OK;
}

int LP_InitTester(const char *ipAddress, int connectionType) { return initTesters(1, ipAddress); }
int LP_InitTester2(const char *ip1, const char *ip2, int connectionType) { return initTesters(2, ip1); }
int LP_InitTester3(const char *ip1, const char *ip2, const char *ip3, int connectionType) { return initTesters(3, ip1); }
int LP_InitTester4(const char *ip1, const char *ip2, const char *ip3, const char *ip4, int connectionType) { return initTesters(4, ip1); }

int LP_Term(void)
{
    int t;
    initialized = connected = 0;
    for (t = 0; t < MAX_TESTERS; t++) vsg[t].rf = 0;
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
    vsg[0].freqHz = rfFreqHz;
    vsg[0].levelDbm = levelDbm;
    vsg[0].port = port;
    return OK;
}

/* Each tester's generator at one frequency, its own level and port. */
int LP_SetVsgNxN(double rfFreqHz, const double *levelDbm, const int *port, double freqShiftHz)
{
    int err = ready(), t;
    if (err) return err;
    for (t = 0; t < connected; t++) if (!validPort(port[t])) return ERR_PORT;
    for (t = 0; t < connected; t++)
    {
        vsg[t].freqHz = rfFreqHz + freqShiftHz;
        vsg[t].levelDbm = levelDbm[t];
        vsg[t].port = port[t];
    }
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

/* Every generator plays the waveform. */
int LP_SetVsgModulation(const char *fileName, int loadInternalWaveform)
{
    int err = ready(), t;
    char text[256] = "";
    FILE *f;
    if (err) return err;
    if (!fileName || !(f = openFile(fileName, "rb"))) return ERR_FILE;
    text[fread(text, 1, sizeof text - 1, f)] = 0;
    fclose(f);
    snprintf(vsgWaveform, sizeof vsgWaveform, "%s", fileName);
    for (t = 0; t < MAX_TESTERS; t++)
    {
        vsg[t].bwMHz = fileValue(text, "bw=", 20);
        vsg[t].rateMbps = fileValue(text, "rate=", NA_NUMBER);
        vsg[t].streams = (int)fileValue(text, "streams=", 1);
    }
    return OK;
}

int LP_SetFrameCnt(int frames)
{
    int err = ready();
    if (err) return err;
    vsgFrames = frames;
    return OK;
}

/* A generator that stops leaves its signal with the DUT on its port. */
static void enableVsg(int t, int enabled)
{
    if (vsg[t].rf && !enabled) dut[t] = vsg[t];
    vsg[t].rf = enabled != 0;
}

int LP_EnableVsgRF(int enabled)
{
    int err = ready(), t;
    if (err) return err;
    for (t = 0; t < connected; t++) enableVsg(t, enabled);
    return OK;
}

int LP_EnableVsgRFNxN(int vsg1, int vsg2, int vsg3, int vsg4)
{
    int err = ready(), enabled[MAX_TESTERS] = { vsg1, vsg2, vsg3, vsg4 }, t;
    if (err) return err;
    for (t = 0; t < connected; t++) enableVsg(t, enabled[t]);
    return OK;
}

/* A counted burst is sent as soon as RF is on; a continuous one (no count) is never done. */
int LP_TxDone(void)
{
    int err = ready();
    if (err) return err;
    return vsg[0].rf && vsgFrames > 0 ? OK : ERR_NO_CAPTURE;
}

static void setVsa(int t, double rfFreqHz, double rfAmplDb, int port, double extAttenDb, double triggerLevelDb, double freqShiftHz)
{
    vsa[t].freqHz = rfFreqHz + freqShiftHz;
    vsa[t].refDbm = rfAmplDb;
    vsa[t].port = port;
    vsa[t].extAttenDb = extAttenDb;
    vsa[t].triggerDb = triggerLevelDb;
    vsa[t].set = 1;
}

int LP_SetVsa(double rfFreqHz, double rfAmplDb, int port, double extAttenDb, double triggerLevelDb, double triggerPreTime, double freqShiftHz)
{
    int err = ready();
    if (err) return err;
    if (!validPort(port)) return ERR_PORT;
    setVsa(0, rfFreqHz, rfAmplDb, port, extAttenDb, triggerLevelDb, freqShiftHz);
    return OK;
}

/* Each tester's analyzer at one frequency, its own reference level and port. */
int LP_SetVsaNxN(double rfFreqHz, const double *rfAmplDb, const int *port, double extAttenDb, double triggerLevelDb, double triggerPreTime, double freqShiftHz)
{
    int err = ready(), t;
    if (err) return err;
    for (t = 0; t < connected; t++) if (!validPort(port[t])) return ERR_PORT;
    for (t = 0; t < connected; t++) setVsa(t, rfFreqHz, rfAmplDb[t], port[t], extAttenDb, triggerLevelDb, freqShiftHz);
    return OK;
}

int LP_SetVsaBluetooth(double rfFreqHz, double rfAmplDb, int port, double triggerLevelDb, double triggerPreTime)
{
    return LP_SetVsa(rfFreqHz, rfAmplDb, port, 0, triggerLevelDb, triggerPreTime, 0);
}

/* Every set analyzer captures; trigger type 1 runs free, the others wait for the signal at the first
   analyzer to cross the trigger level (dB under the reference level). */
int LP_VsaDataCapture(double seconds, int triggerType, double sampleFreqHz, int ht40Mode, int nonBlockingState)
{
    int err = ready(), t;
    if (err) return err;
    if (!vsa[0].set) return ERR_VSA_NOT_SET;
    captured = analyzed = 0;
    fftResBwHz = 0;
    maskTechnology = -1;
    capSampleHz = sampleFreqHz;
    for (t = 0; t < connected && vsa[t].set; t++)
    {
        const Signal *s = vsg[t].rf ? &vsg[t] : &dut[t];
        Capture *c = &caps[t];
        c->bwMHz = s->bwMHz; c->rateMbps = s->rateMbps; c->streams = s->streams;
        c->noiseDbm = -174 + 10 * log10(sampleFreqHz) + NOISE_FIGURE_DB;
        c->offsetHz = s->freqHz - vsa[t].freqHz;
        c->present = s->rf && s->port == vsa[t].port && fabs(c->offsetHz) < sampleFreqHz / 2;
        c->levelDbm = c->present ? s->levelDbm : c->noiseDbm;
        if (c->levelDbm > vsa[t].refDbm + ANALYZER_HEADROOM_DB) return ERR_OVERLOAD;
    }
    if (triggerType != 1 && caps[0].levelDbm < vsa[0].refDbm + vsa[0].triggerDb) return ERR_NO_TRIGGER;
    captured = 1;
    return OK;
}

int LP_SaveVsaSignalFile(const char *fileName)
{
    FILE *f;
    if (!captured) return ERR_NO_CAPTURE;
    if (!(f = fopen(fileName, "w"))) return ERR_FILE;
    fprintf(f, "level %.3f dBm, offset %.1f Hz, noise %.3f dBm\n", caps[0].levelDbm, caps[0].offsetHz, caps[0].noiseDbm);
    fclose(f);
    return OK;
}

static int analyzeVsa(int t)
{
    if (!captured) return ERR_NO_CAPTURE;
    sel = t;
    analyzed = cap.present;
    return cap.present ? OK : ERR_ANALYSIS;
}

static int analyze(void) { return analyzeVsa(demodVsa); }

int LP_AnalyzeBluetooth(double dataRate, const char *analysisType) { return analyze(); }
int LP_AnalyzeZigbee(void) { return analyze(); }
int LP_Analyze80211b(int eqTaps, int dcRemove, int method) { return analyze(); }
int LP_Analyze80211ag(int phCorr, int chEstimate, int symTimCorr, int freqSync, int amplTrack) { return analyze(); }
int LP_Analyze80211p(int phCorr, int chEstimate, int symTimCorr, int freqSync, int amplTrack, int ofdmMode) { return analyze(); }
int LP_Analyze80211n(const char *type, const char *mode, int phaseCorr, int symTimingCorr, int amplitudeTracking, int decodePsdu,
                     int fullPacketChannelEst, const char *referenceFile, int packetFormat) { return analyze(); }
int LP_Analyze80211ac(const char *mode, int phaseCorr, int symTimingCorr, int amplitudeTracking, int decodePsdu, int fullPacketChannelEst,
                      int frequencyCorr, const char *referenceFile, int packetFormat, int packets, double prePowStartSec, double prePowStopSec) { return analyze(); }
int LP_AnalyzePower(double tInterval, double maxPowDiffDb) { return analyzeVsa(powerVsa); }
int LP_AnalyzeCWFreq(void) { return analyzeVsa(powerVsa); }

int LP_SetVsaAmplitudeTolerance(double toleranceDb) { return ready(); }

static int demodulating(const char *measurement)
{
    return strncmp(measurement, "Analyze80211", 12) == 0 || strcmp(measurement, "Analyze11b") == 0;
}

/* The power and spectrum analyses read the analyzer of their vsaNum (from 1). */
int LP_SetAnalysisParameterInteger(const char *measurement, const char *parameter, int value)
{
    int err = ready();
    if (err) return err;
    if (strcmp(parameter, "vsaNum") == 0 && !demodulating(measurement))
    {
        if (value < 1 || value > connected) return ERR_VSA_NOT_SET;
        powerVsa = value - 1;
    }
    return OK;
}

/* The demodulating analyses read the first analyzer of their preferred signal order (from 1). */
int LP_SetAnalysisParameterIntegerArray(const char *measurement, const char *parameter, const int *value, int size)
{
    int err = ready();
    if (err) return err;
    if (strcmp(parameter, "prefOrderSignals") == 0 && demodulating(measurement) && size > 0)
    {
        if (value[0] < 1 || value[0] > connected) return ERR_VSA_NOT_SET;
        demodVsa = value[0] - 1;
    }
    return OK;
}

/* The spectrum of the capture, in bins of the resolution bandwidth across the sampled band. */
int LP_AnalyzeFFT(double nfft, double resBwHz, const char *windowType)
{
    if (!captured) return ERR_NO_CAPTURE;
    fftResBwHz = resBwHz > 0 ? resBwHz : 100e3;
    return OK;
}

int LP_AnalyzeHT40Mask(void) { return LP_AnalyzeFFT(0, 100e3, NULL); }

static int spectrumBins(void)
{
    int n = (int)(capSampleHz / fftResBwHz);
    return n > MAX_BINS ? MAX_BINS : n;
}

static double binHz(int k) { return -capSampleHz / 2 + k * fftResBwHz; }

static double binDbm(int k)
{
    double occupiedHz = cap.bwMHz * 1e6 * OCCUPIED_SHARE;
    double noiseDbm = -174 + 10 * log10(fftResBwHz) + NOISE_FIGURE_DB;
    double signalDbm = cap.levelDbm - 10 * log10(occupiedHz / fftResBwHz);
    return 10 * log10(pow(10, noiseDbm / 10) + (fabs(binHz(k) - cap.offsetHz) <= occupiedHz / 2 ? pow(10, signalDbm / 10) : 0));
}

/* The spectral mask of a technology (3: 11b, 2: 11a/g, 1: 11n, 0: 11ac) for a channel of bwMHz: its
   breakpoints (offset in MHz, dB to the spectrum's peak), linear between them, flat past the last. */
static const double *maskTable(int technology, double bwMHz, double *dbr)
{
    static double f[4];
    if (technology == 3)
    {
        static const double f11b[4] = { 11, 11, 22, 22 }, r11b[4] = { 0, -30, -30, -50 };
        memcpy(dbr, r11b, sizeof r11b);
        return f11b;
    }
    f[0] = bwMHz / 2 - 1; f[1] = bwMHz / 2 + 1; f[2] = bwMHz; f[3] = 1.5 * bwMHz;
    dbr[0] = 0; dbr[1] = -20; dbr[2] = -28; dbr[3] = technology == 1 ? -45 : -40;
    return f;
}

/* The mask's segment (0 in band, 1 to 3 between breakpoints, 4 past the last) and its limit at an offset. */
static int maskAt(double offsetMHz, double *limitDbr)
{
    double r[4];
    const double *f = maskTable(maskTechnology, cap.bwMHz, r);
    double a = fabs(offsetMHz);
    int i;
    *limitDbr = r[0];
    if (a <= f[0]) return 0;
    for (i = 1; i < 4; i++)
        if (a <= f[i])
        {
            *limitDbr = r[i - 1] + (r[i] - r[i - 1]) * (a - f[i - 1]) / (f[i] - f[i - 1]);
            return i;
        }
    *limitDbr = r[3];
    return 4;
}

/* The spectrum (FFT at the resolution bandwidth) and its spectral mask for the technology. */
int LP_AnalyzeTechnologyFFT(int technology, double nfft, double resBwHz, const char *windowType)
{
    int err = analyzeVsa(powerVsa);
    if (err) return err;
    fftResBwHz = resBwHz > 0 ? resBwHz : 100e3;
    maskTechnology = technology;
    return OK;
}

int LP_AnalyzeVHT80TechnologyFFT(double nfft, double resBwHz, const char *windowType) { return LP_AnalyzeTechnologyFFT(0, nfft, resBwHz, windowType); }

/* The mask's results over the spectrum: the share of bins over it (in percent), and for each segment
   out of band, lower side then upper, the margin of its worst bin (dB over the mask) and that bin's
   offset (NA for a segment the band does not reach). */
static double maskResults(double *margins, double *offsetsHz)
{
    int n = spectrumBins(), k, over = 0;
    double peak = -1e9, limit;
    for (k = 0; k < n; k++) if (binDbm(k) > peak) peak = binDbm(k);
    for (k = 0; k < 8; k++) margins[k] = offsetsHz[k] = NA_NUMBER;
    for (k = 0; k < n; k++)
    {
        double offsetMHz = binHz(k) / 1e6, margin;
        int segment = maskAt(offsetMHz, &limit), slot = (offsetMHz < 0 ? 4 - segment : 3 + segment);
        margin = binDbm(k) - (peak + limit);
        if (margin > 0) over++;
        if (segment > 0 && (margins[slot] == NA_NUMBER || margin > margins[slot]))
        {
            margins[slot] = margin;
            offsetsHz[slot] = binHz(k);
        }
    }
    return 100.0 * over / n;
}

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

/* The spectral flatness (dB to the average) of the subcarriers from the lowest, or its limits: the
   generator's channel is flat; within +-4 dB near the centre, +4/-6 dB at the band's edges. */
static int flatness(int which, double *re, double *im, int length)
{
    int bins = cap.bwMHz >= 80 ? 256 : cap.bwMHz >= 40 ? 128 : 64;
    int first = bins > 64 ? 2 : 1, last = bins == 256 ? 122 : bins == 128 ? 58 : 26;
    int inner = bins == 256 ? 84 : bins == 128 ? 42 : 16, k;
    if (bins > length) return 0;
    for (k = 0; k < bins; k++)
    {
        int carrier = abs(k - bins / 2);
        re[k] = carrier < first || carrier > last ? NO_CARRIER : which == 0 ? 0 : which > 0 ? 4 : carrier <= inner ? -4 : -6;
        im[k] = 0;
    }
    return bins;
}

int LP_GetVectorMeasurement(const char *name, double *re, double *im, int length)
{
    int n, k;
    double margins[8], offsetsHz[8];
    if (strcmp(name, "x") == 0 || strcmp(name, "y") == 0)
    {
        if (!analyzed || fftResBwHz <= 0) return 0;
        n = spectrumBins();
        if (n > length) n = length;
        for (k = 0; k < n; k++)
        {
            re[k] = name[0] == 'x' ? binHz(k) : binDbm(k);
            im[k] = 0;
        }
        return n;
    }
    if (!analyzed) return 0;
    if (maskTechnology >= 0 && (strcmp(name, "spectrumMarginDb") == 0 || strcmp(name, "spectrumMarginOffsetFreqHz") == 0))
    {
        maskResults(margins, offsetsHz);
        for (k = 0; k < 8 && k < length; k++)
        {
            re[k] = strcmp(name, "spectrumMarginDb") == 0 ? margins[k] : offsetsHz[k];
            im[k] = 0;
        }
        return k;
    }
    if (strcmp(name, "spectralFlatness") == 0) return flatness(0, re, im, length);
    if (strcmp(name, "spectralFlatnessLowLimit") == 0) return flatness(-1, re, im, length);
    if (strcmp(name, "spectralFlatnessHighLimit") == 0) return flatness(1, re, im, length);
    if (strcmp(name, "hhEst") == 0) return channelEstimate(64, 1, 26, 1, re, im, length);
    if (strcmp(name, "channelEst") == 0)
        return cap.bwMHz >= 40 ? channelEstimate(128, 2, 58, cap.streams, re, im, length) : channelEstimate(64, 1, 28, cap.streams, re, im, length);
    if (strcmp(name, "loLeakageDb") == 0 && length > 0)
    {
        re[0] = GENERATOR_LO_LEAKAGE_DBC;
        im[0] = 0;
        return 1;
    }
    return 0;
}

/* EVM of the capture: the generator's own EVM and the noise over the signal, as power ratios. */
static double evmRatio(const Capture *c)
{
    return sqrt(pow(10, GENERATOR_EVM_DB / 10) + pow(10, (c->noiseDbm - c->levelDbm) / 10));
}

static int endsWith(const char *s, const char *tail)
{
    size_t n = strlen(s), m = strlen(tail);
    return n >= m && strcasecmp(s + n - m, tail) == 0;
}

/* Index 0 reads the analysed capture; a higher index, the stream the analyzer of that number (from 0)
   captured, as the analyses of all signals (NxN) give one result a stream. */
double LP_GetScalarMeasurement(const char *name, int index)
{
    const Capture *c = index > 0 && index < connected ? &caps[index] : &cap;
    double powerDbm = c->levelDbm + vsa[index > 0 ? index : sel].extAttenDb, margins[8], offsetsHz[8];
    if (!analyzed || index < 0 || index >= connected || !c->present) return strcmp(name, "bValid") == 0 ? 0 : NA_NUMBER;
    if (strcmp(name, "bValid") == 0) return 1;
    if (strcmp(name, "spectrumAverViolationPercentage") == 0) return maskTechnology >= 0 ? maskResults(margins, offsetsHz) : NA_NUMBER;
    if (strcmp(name, "dcLeakageDbc") == 0) return GENERATOR_LO_LEAKAGE_DBC;
    /* power: in dBm where the name says so, else linear (mW) */
    if (strstr(name, "ower") || strncmp(name, "P_", 2) == 0)
        return endsWith(name, "dBm") || endsWith(name, "Db") || strcmp(name, "rmsPowerNoGap") == 0 ? powerDbm : pow(10, powerDbm / 10);
    if (strcmp(name, "freq_est") == 0 || strcmp(name, "leFreqOffset") == 0 || endsWith(name, "OffsetFineHz")
        || strncmp(name, "freqErr", 7) == 0 || strcmp(name, "frequency") == 0)
        return c->offsetHz;
    /* the WLAN EVMs (evmAll, evmAvgAll; evmPk, the peak of a sine-like error: rms times sqrt 2) in dB */
    if (strncmp(name, "evm", 3) == 0 && !endsWith(name, "Db"))
        return 20 * log10(evmRatio(c) * (strcmp(name, "evmPk") == 0 ? sqrt(2.0) : 1));
    if (strstr(name, "EVM") || strstr(name, "evm"))
        return endsWith(name, "Db") ? 20 * log10(evmRatio(c)) : evmRatio(c);
    if (strcmp(name, "dataRate") == 0 || strcmp(name, "bitRateInMHz") == 0 || strcmp(name, "rateInfo_dataRateMbps") == 0)
        return c->rateMbps;
    if (strcmp(name, "rateInfo_spatialStreams") == 0) return c->streams;
    if (strcmp(name, "rateInfo_bandwidthMhz") == 0) return c->bwMHz;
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

/* The audio interface records the DUT's audio: the generator's signal as the DUT receives it (no
   analyzer set-up needed). The audio file keeps it, so that loading it gives the same analysis. */
int LP_FM_AudioDataCapture(const char *fileName, double milliseconds, int sampleRate, int stereo)
{
    FILE *f;
    int err = ready();
    if (err) return err;
    fmCapture = fmVsg;
    fmCaptured = 1;
    fmRfAnalyzed = fmDemodAnalyzed = fmAudioAnalyzed = 0;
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

/* Audio of one channel: its share of the tone (0 left only, 1 right only, else both; a mono signal,
   stereo off, carries it on both). The SNR is the carrier over the noise of the FM channel; AM
   distortion sets the THD, else the noise does. */
static double audioResult(int right, int thd)
{
    double cnr = fmCapture.powerDbm - (-174 + 10 * log10(FM_RF_BANDWIDTH_HZ) + NOISE_FIGURE_DB);
    int hasTone = fmCapture.mod && fmCapture.toneAmpPct > 0 && (!fmCapture.stereo || fmCapture.toneChannel != (right ? 0 : 1));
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
